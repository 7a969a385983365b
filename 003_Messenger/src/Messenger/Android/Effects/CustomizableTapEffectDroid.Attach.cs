using Xamarin.Forms;

namespace Messenger.Android.Effects
{
    public partial class CustomizableTapEffectDroid
    {
        // Attaches through the effect's closure (AudioState TapEffectBindings).
        void AttachTapEffect(Effect effect) => new global::AudioState.TapEffectBindings.TapEffectAttacher { @this = this }.Invoke(effect);
    }
}
