/*
 * Runs when this Android effect is attached: it looks for a CustomizableTapEffect among the
 * element's Forms effects and passes the first match to AttachTapEffect. Exceptions raised while
 * attaching are logged at Trace level. On detach, the cleanup stored in detached is run once and
 * then cleared.
 */
using Android.Content;
using Android.Graphics;
using Android.OS;
using Android.Views;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;
using Microsoft.FSharp.Core;
using Microsoft.FSharp.Collections;
using System;

namespace Messenger.Android.Effects
{
    [Serializable]
    public partial class CustomizableTapEffectDroid : PlatformEffect
    {
        /// <summary>
        /// A null value here is F# None, which means no cleanup is pending.
        /// </summary>
        internal FSharpOption<FSharpFunc<Unit, Unit>> detached = null;

        protected override void OnAttached()
        {
            try
            {
                var effects = Element.Effects;
                // The test is exact type equality, so a subclass of CustomizableTapEffect does not
                // match and no tap handling is attached for it.
                var sfAvatar = Microsoft.FSharp.Collections.SeqModule.TryFind(FSharpFunc<Effect, bool>.FromConverter(v => v.GetType() == typeof(global::Messenger.Xamarin.Effects.CustomizableTapEffect)), effects);

                Microsoft.FSharp.Core.OptionModule.Iterate(FSharpFunc<Effect, Unit>.FromConverter(v =>
                {
                    AttachTapEffect(v);
                    return null;
                }), sfAvatar);
            }
            catch (Exception ex)
            {
                // This is logged at Trace level, so a failed attach leaves only a trace entry and
                // the element gets no tap handling.
                global::Log.kprintf<FSharpFunc<Exception, Unit>>(
                    "Messenger/Android/CustomizableTapEffectDroid",
                    new PrintfFormat<FSharpFunc<Exception, Unit>, Unit, string, Unit, Exception>("Could not attach CustomizableTapEffect: %A"),
                    global::Log.LogType.Trace).Invoke(ex);
            }
        }

        protected override void OnDetached()
        {
            Microsoft.FSharp.Core.OptionModule.Iterate(FSharpFunc<FSharpFunc<Unit, Unit>, Unit>.FromConverter(v => v.Invoke(null)), detached);
            // Clearing after invoking means a later detach runs no cleanup.
            detached = null;
        }
    }
}
