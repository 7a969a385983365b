/*
 * Points a Fabulous ViewRef at the Forms element when the effect attaches, taking the reference
 * from the router effects on that element.
 */
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;
using Android.Webkit;
using Android.Runtime;
using Microsoft.FSharp.Core;
using Fabulous;
using Android.Content.Res;
using Xamarin.Forms.Internals;

namespace Messenger.Android.Effects
{
    public class ViewRefUpdaterEffect : PlatformEffect
    {
        /// <summary>
        /// Starts as None, so if no router effect is found the iter below does nothing and no
        /// reference is set.
        /// </summary>
        private FSharpValueOption<Fabulous.ViewRef> @ref = FSharpValueOption<ViewRef>.None;

        protected override void OnAttached()
        {
            var xs = RouterModule.mkList(
                FuncConvert.FromFunc(
                    (global::Xamarin.Forms.Effect e) => {
                        return e is Messenger.Xamarin.Effects.ViewRefUpdaterEffectRouter;
                    }
                )
                , this.Element.Effects
            );
            xs.iter_(FuncConvert.FromAction(
                (global::Xamarin.Forms.Effect e) => {
                    var s = Microsoft.FSharp.Core.LanguagePrimitives.IntrinsicFunctions.UnboxGeneric<Messenger.Xamarin.Effects.ViewRefUpdaterEffectRouter>(e);
                    // Each matching router overwrites the value, so with several routers the last
                    // one in the list wins.
                    @ref = FSharpValueOption<ViewRef>.NewValueSome(s.Ref);
                }
            ));

            @ref.iter(FuncConvert.FromAction((ViewRef @ref) => {
                @ref.Set(this.Element);
            }));
        }

        protected override void OnDetached()
        {
            
        }
    }
}
