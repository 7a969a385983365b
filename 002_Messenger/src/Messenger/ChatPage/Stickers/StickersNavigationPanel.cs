/*
 * Defines serializable F# function objects that Fabulous view code can pass as creation and update
 * callbacks. Two of them pass the previous and current view elements to the ViewBuilders update
 * routine for a StackLayout or a ScrollView. One constructs a new ScrollView, and two keyed
 * updaters ignore all of their arguments.
 */
using System;

using Fabulous;
using Fabulous.XamarinForms;
using Microsoft.FSharp.Core;

using Xamarin.Forms;


namespace Messenger.ChatPage.Stickers
{
    public static partial class StickersNavigationPanel
    {
        /// <summary>
        /// Subclassing the three-argument optimized closure lets callers pass prev, curr and target
        /// in one call instead of through curried application.
        /// </summary>
        [Serializable]
        internal sealed class StackLayoutUpdater : OptimizedClosures.FSharpFunc<FSharpValueOption<ViewElement>, ViewElement, StackLayout, Unit>
        {
            public override Unit Invoke(FSharpValueOption<ViewElement> prev, ViewElement curr, StackLayout target)
            {
                ViewBuilders.UpdateStackLayout(prev, curr, target);
                // F# represents the unit value as null at runtime, so null is the normal result
                // here.
                return null;
            }
        }

        [Serializable]
        internal sealed class NoOpKeyedUpdater : OptimizedClosures.FSharpFunc<int, FSharpValueOption<ViewElement>, ViewElement, object, Unit>
        {
            /// <summary>
            /// The key, both elements and the untyped target are accepted, and none of them is
            /// used.
            /// </summary>
            public override Unit Invoke(int key, FSharpValueOption<ViewElement> prev, ViewElement curr, object target)
            {
                return null;
            }
        }

        [Serializable]
        internal sealed class ScrollViewFactory : FSharpFunc<Unit, ScrollView>
        {
            /// <summary>
            /// The unit argument is ignored, and each call returns a separate new ScrollView.
            /// </summary>
            public override ScrollView Invoke(Unit unitVar)
            {
                return new ScrollView();
            }
        }

        [Serializable]
        internal sealed class ScrollViewUpdater : OptimizedClosures.FSharpFunc<FSharpValueOption<ViewElement>, ViewElement, ScrollView, Unit>
        {
            public override Unit Invoke(FSharpValueOption<ViewElement> prev, ViewElement curr, ScrollView target)
            {
                ViewBuilders.UpdateScrollView(prev, curr, target);
                return null;
            }
        }

        [Serializable]
        internal sealed class NoOpKeyedUpdaterAlt : OptimizedClosures.FSharpFunc<int, FSharpValueOption<ViewElement>, ViewElement, object, Unit>
        {
            public override Unit Invoke(int key, FSharpValueOption<ViewElement> prev, ViewElement curr, object target)
            {
                return null;
            }
        }
    }
}
