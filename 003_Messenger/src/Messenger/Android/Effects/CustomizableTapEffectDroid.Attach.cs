using Xamarin.Forms;

namespace Messenger.Android.Effects
{
    public partial class CustomizableTapEffectDroid
    {
        // Attaches through the effect's closure (TapEffectBindings).
        void AttachTapEffect(Effect effect) => new TapEffectBindings.TapEffectAttacher { @this = this }.Invoke(effect);
    }
}
