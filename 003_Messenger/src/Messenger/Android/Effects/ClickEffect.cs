/*
 * Runs when this Android effect is attached to a Forms element: it searches that element's effects
 * for a ClickEffectRouter and hands the first match to AttachClickEffect. Any exception raised
 * while attaching is logged as an error and not rethrown. On detach, it runs the cleanup function
 * held in detached, if there is one, and then clears it.
 */
using System;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using Xamarin.Forms;
using AView = Android.Views.View;
using Xamarin.Forms.Platform.Android;
using Microsoft.FSharp.Core;

namespace Messenger.Android.Effects
{
    [Serializable]
    public partial class ClickEffect : PlatformEffect
    {
        /// <summary>
        /// F# represents None as null, so a null here means OnDetached has no cleanup to run.
        /// </summary>
        FSharpOption<FSharpFunc<Unit, Unit>> detached = null;

        protected override void OnAttached()
        {
            try
            {
                var effects = Element.Effects;
                // Looks for the ClickEffectRouter in the element's effects; when there is none
                // nothing is attached.
                var sfAvatar = Microsoft.FSharp.Collections.SeqModule.TryFind(FSharpFunc<Effect, bool>.FromConverter(v => v is global::Messenger.Xamarin.Effects.ClickEffectRouter), effects);

                Microsoft.FSharp.Core.OptionModule.Iterate(FSharpFunc<Effect, Unit>.FromConverter(v =>
                {
                    AttachClickEffect(v);
                    // Returns null because that is the runtime value of F# unit, which
                    // FSharpFunc<Effect, Unit> requires.
                    return null;
                }), sfAvatar);
            }
            catch (Exception ex)
            {
                // With the %A format, kprintf returns a function that takes the exception, so the
                // error entry is only written when Invoke is called.
                global::Log.kprintf<FSharpFunc<Exception, Unit>>(
                    "Messenger/Android/ClickEffect",
                    new PrintfFormat<FSharpFunc<Exception, Unit>, Unit, string, Unit, Exception>("Could not attach CustomizableTapEffect: %A"),
                    global::Log.LogType.Error).Invoke(ex);
            }
        }

        protected override void OnDetached()
        {
            Microsoft.FSharp.Core.OptionModule.Iterate(FSharpFunc<FSharpFunc<Unit, Unit>, Unit>.FromConverter(v => v.Invoke(null)), detached);
            // Resetting to None means a repeated detach finds no cleanup and runs nothing a second
            // time.
            detached = null;
        }
    }
}
