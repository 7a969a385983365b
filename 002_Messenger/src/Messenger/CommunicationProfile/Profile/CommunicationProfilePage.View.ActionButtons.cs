/*
 * Supplies the tap actions and view plumbing for a profile page's action buttons, where each
 * action turns a user gesture into a `Message` sent through a captured `dispatch` function. The
 * channel menu path runs in this order: `ChannelMenuStarter` starts a delayed async workflow,
 * `ChannelMenuAction` shows a context menu, `AsyncBindStep3` feeds the chosen label to
 * `AsyncStringHandler`, and that handler maps the label to a message. The call, notification and
 * user-actions buttons dispatch their message directly when invoked. Paired factory and updater
 * classes create and refresh the `TapGestureRecognizer` and `Grid` controls behind these
 * `ViewElement`s.
 */
using System;
using System.Diagnostics;
using Fabulous;
using Fabulous.XamarinForms;
using Localization;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Control;
using Microsoft.FSharp.Core;
using Xamarin.Forms;
using static Microsoft.FSharp.Core.ExtraTopLevelOperators;
using static UI.ContextMenu;

namespace Messenger.CommunicationProfile.Profile
{
    public static partial class CommunicationProfilePage
    {
        [RequireQualifiedAccess]
        [CompilationMapping(SourceConstructFlags.Module)]
        public static partial class View
        {
            /// <summary>
            /// Returns a new `GenericNoOpUpdater&lt;T&gt;` as a curried updater taking an attribute
            /// key, the previous element if any, the current element and the target. A new instance
            /// is built on every call, so callers should not rely on getting the same instance
            /// back.
            /// </summary>
            internal static FSharpFunc<int, FSharpFunc<FSharpValueOption<ViewElement>, FSharpFunc<ViewElement, FSharpFunc<T, Unit>>>> MakeKeyedAttributeUpdater<T>()
            {
                return new GenericNoOpUpdater<T>();
            }

            /// <summary>
            /// Looks up the keyed command attribute on each gesture recognizer element and hands
            /// any value found to `InvokeCommandAction`. Elements that have no command attribute
            /// are skipped by `ValueOption.Iterate`. The unit argument is ignored.
            /// </summary>
            internal static void ApplyCommandAttributes(FSharpList<ViewElement> gestureRecognizers, Unit _arg1)
            {
                FSharpList<ViewElement> xs = gestureRecognizers;
                FSharpList<ViewElement> xs2 = xs.TailOrNull;
                // The loop runs while the current list cell has a tail, so it stops at the empty
                // list. For a list of two recognizers it runs twice, and for an empty list it does
                // not run.
                while (xs2 != null)
                {
                    ValueOption.Iterate<FSharpFunc<Unit, Unit>>(new InvokeCommandAction(), xs.HeadOrDefault.TryGetAttributeKeyed<FSharpFunc<Unit, Unit>>(ViewAttributes.CommandAttribKey));
                    FSharpList<ViewElement> tailOrNull = xs.TailOrNull;
                    xs = tailOrNull;
                    xs2 = xs.TailOrNull;
                }
            }
        }

        internal sealed partial class AsyncStringHandler : FSharpFunc<string, FSharpAsync<Unit>>
        {
            /// <summary>
            /// Maps the label returned by the channel menu to a message. Labels are compared by
            /// exact ordinal string equality against the same localized resources the menu was
            /// built from. Any other value, such as the cancel label, dispatches nothing.
            /// </summary>
            public override FSharpAsync<Unit> Invoke(string _arg1)
            {
                // The checks run in order and the first match returns, so if two resources ever
                // held the same text, only the earlier message would be dispatched.
                if (string.Equals(_arg1, Localization.Resources.CommunicationProfilePage_EditChannel))
                {
                    dispatch.Invoke(Messenger.CommunicationProfile.Profile.Message.OpenEditInfoPage);
                    return DefaultAsyncBuilder.Zero();
                }
                if (string.Equals(_arg1, Localization.Resources.CommunicationProfilePage_LeaveChannel))
                {
                    dispatch.Invoke(Messenger.CommunicationProfile.Profile.Message.LeaveFromChannel);
                    return DefaultAsyncBuilder.Zero();
                }
                if (string.Equals(_arg1, Localization.Resources.CommunicationProfilePage_DeleteChannel))
                {
                    dispatch.Invoke(Messenger.CommunicationProfile.Profile.Message.DeleteChannel);
                    return DefaultAsyncBuilder.Zero();
                }
                // Every branch returns an empty async computation, because the dispatch itself
                // happens synchronously before the return.
                return DefaultAsyncBuilder.Zero();
            }
        }

        /// <summary>
        /// Async step that runs the menu computation and then passes its string result to the
        /// binder within the same async activation context.
        /// </summary>
        [Serializable]
        internal sealed class AsyncBindStep3 : FSharpFunc<AsyncActivation<Unit>, AsyncReturn>
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public FSharpAsync<string> computation;

            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public FSharpFunc<string, FSharpAsync<Unit>> binder;

            [DebuggerNonUserCode]
            internal AsyncBindStep3(FSharpAsync<string> computation, FSharpFunc<string, FSharpAsync<Unit>> binder)
            {
                this.computation = computation;
                this.binder = binder;
            }
            /// <summary>
            /// `AsyncPrimitives.Bind` continues with `binder` only after `computation` produces its
            /// string, so the handler never sees a label before the menu has returned one.
            /// </summary>
            public override AsyncReturn Invoke(AsyncActivation<Unit> ctxt)
            {
                return AsyncPrimitives.Bind<Unit, string>(ctxt, computation, binder);
            }
        }
        /// <summary>
        /// Builds the async workflow that shows the channel options menu and handles the user's
        /// choice.
        /// </summary>
        [Serializable]
        internal sealed class ChannelMenuAction : FSharpFunc<Unit, FSharpAsync<Unit>>
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public FSharpFunc<Messenger.CommunicationProfile.Profile.Message, Unit> dispatch;

            [DebuggerNonUserCode]
            internal ChannelMenuAction(FSharpFunc<Messenger.CommunicationProfile.Profile.Message, Unit> dispatch)
            {
                this.dispatch = dispatch;
            }
            public override FSharpAsync<Unit> Invoke(Unit unitVar)
            {
                // Edit and Leave are offered as normal options, Delete goes in the destructive
                // slot and Cancel in the cancel slot. `AsyncStringHandler` must compare against
                // these same resource strings, or a choice would fall through to its do-nothing
                // branch.
                FSharpAsync<string> computation = 
                    showAsyncWithDestructButton(
                        new[]
                        {
                            Localization.Resources.CommunicationProfilePage_EditChannel,
                            Localization.Resources.CommunicationProfilePage_LeaveChannel
                        },
                        Localization.Resources.CommunicationProfilePage_DeleteChannel,
                        Localization.Resources.Common_Cancel);
                // The handler captures the same `dispatch` so that the selected action reaches the
                // page's update loop.
                FSharpFunc<string, FSharpAsync<Unit>> binder = new AsyncStringHandler(dispatch);
                // Wraps the bind step as an F# async value. Nothing runs until the workflow is
                // started.
                return AsyncPrimitives.MakeAsync<Unit>(new AsyncBindStep3(computation, binder));
            }
        }
        /// <summary>
        /// Entry point used as the channel button's tap action, starting the menu workflow and
        /// returning immediately.
        /// </summary>
        [Serializable]
        internal sealed class ChannelMenuStarter : FSharpFunc<Unit, Unit>
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public FSharpFunc<Messenger.CommunicationProfile.Profile.Message, Unit> dispatch;

            [DebuggerNonUserCode]
            internal ChannelMenuStarter(FSharpFunc<Messenger.CommunicationProfile.Profile.Message, Unit> dispatch)
            {
                this.dispatch = dispatch;
            }
            public override Unit Invoke(Unit unitVar0)
            {
                // `Delay` defers building the menu until the workflow starts, so each tap creates
                // and shows a fresh menu.
                FSharpAsync<Unit> workflow = DefaultAsyncBuilder.Delay<Unit>(new ChannelMenuAction(dispatch));
                // A null cancellation token makes `FSharpAsync.Start` use the default token. The
                // tap handler does not wait for the menu to finish.
                FSharpAsync.Start(workflow, null);
                return null;
            }
        }

        /// <summary>
        /// Factory and updater pair for the first action button's tap recognizer. Each factory call
        /// creates a new `TapGestureRecognizer`.
        /// </summary>
        [Serializable] 
        internal sealed class TapRecognizerFactoryA : FSharpFunc<Unit, TapGestureRecognizer>
        {
            [DebuggerNonUserCode]
            internal TapRecognizerFactoryA()
            {
            }
            public override TapGestureRecognizer Invoke(Unit unitVar)
            {
                return new TapGestureRecognizer();
            }
        }
        [Serializable]
        internal sealed class TapRecognizerUpdaterA : OptimizedClosures.FSharpFunc<FSharpValueOption<ViewElement>, ViewElement, TapGestureRecognizer, Unit>
        {
            [DebuggerNonUserCode]
            internal TapRecognizerUpdaterA()
            {
            }
            public override Unit Invoke(FSharpValueOption<ViewElement> prev, ViewElement curr, TapGestureRecognizer target)
            {
                // Delegates to the Fabulous builder, which applies differences between the
                // previous and current elements to the existing recognizer.
                Fabulous.XamarinForms.ViewBuilders.UpdateTapGestureRecognizer(prev, curr, target);
                return null;
            }
        }
        /// <summary>
        /// Keyed attached-property updater for the tap element, which ignores all of its arguments
        /// and changes nothing.
        /// </summary>
        [Serializable] 
        internal sealed class NoOpAttributeUpdaterA : OptimizedClosures.FSharpFunc<int, FSharpValueOption<ViewElement>, ViewElement, object, Unit>
        {
            [DebuggerNonUserCode]
            internal NoOpAttributeUpdaterA()
            {
            }
            public override Unit Invoke(int key, FSharpValueOption<ViewElement> prev, ViewElement curr, object target)
            {
                return null;
            }
        }

        /// <summary>
        /// Creates and updates the `Grid` that lays out the action buttons. The updater delegates
        /// to the Fabulous diffing for the grid's own properties.
        /// </summary>
        [Serializable] 
        internal sealed class GridFactory3 : FSharpFunc<Unit, Grid>
        {
            [DebuggerNonUserCode]
            internal GridFactory3()
            {
            }
            public override Grid Invoke(Unit unitVar)
            {
                return new Grid();
            }
        }
        [Serializable]
        internal sealed class GridUpdater4 : OptimizedClosures.FSharpFunc<FSharpValueOption<ViewElement>, ViewElement, Grid, Unit>
        {
            [DebuggerNonUserCode]
            internal GridUpdater4() {}
            public override Unit Invoke(FSharpValueOption<ViewElement> prev, ViewElement curr, Grid target)
            {
                Fabulous.XamarinForms.ViewBuilders.UpdateGrid(prev, curr, target);
                return null;
            }
        }
        /// <summary>
        /// Applies attached grid properties, such as a child's row or column, for the attribute key
        /// passed in, through the Fabulous grid helper.
        /// </summary>
        [Serializable]
        internal sealed class GridAttachedPropertiesUpdater4 : OptimizedClosures.FSharpFunc<int, FSharpValueOption<ViewElement>, ViewElement, object, Unit>
        {
            [DebuggerNonUserCode]
            internal GridAttachedPropertiesUpdater4() {}
            public override Unit Invoke(int key, FSharpValueOption<ViewElement> prev, ViewElement curr, object target)
            {
                Fabulous.XamarinForms.ViewBuilders.UpdateGridAttachedProperties(key, prev, curr, target);
                return null;
            }
        }

        /// <summary>
        /// Tap action for the call button, which dispatches a `MakeCall` message each time it runs.
        /// </summary>
        [Serializable] 
        internal sealed class MakeCallAction : FSharpFunc<Unit, Unit>
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public FSharpFunc<Messenger.CommunicationProfile.Profile.Message, Unit> dispatch;

            [DebuggerNonUserCode]
            internal MakeCallAction(FSharpFunc<Messenger.CommunicationProfile.Profile.Message, Unit> dispatch)
            {
                this.dispatch = dispatch;
            }
            public override Unit Invoke(Unit _arg3)
            {
                // The call message is always built with `false` here.
                Messenger.CommunicationProfile.Profile.Message arg = Messenger.CommunicationProfile.Profile.Message.NewMakeCall(false);
                return dispatch.Invoke(arg);
            }
        }

        /// <summary>
        /// Second set of tap recognizer factory, updater and do-nothing attached-property updater,
        /// matching the first set.
        /// </summary>
        [Serializable]
        internal sealed class TapRecognizerFactoryB : FSharpFunc<Unit, TapGestureRecognizer>
        {
            [DebuggerNonUserCode]
            internal TapRecognizerFactoryB()
            {
            }
            public override TapGestureRecognizer Invoke(Unit unitVar)
            {
                return new TapGestureRecognizer();
            }
        }
        [Serializable]
        internal sealed class TapRecognizerUpdaterB : OptimizedClosures.FSharpFunc<FSharpValueOption<ViewElement>, ViewElement, TapGestureRecognizer, Unit>
        {
            [DebuggerNonUserCode]
            internal TapRecognizerUpdaterB()
            {
            }
            public override Unit Invoke(FSharpValueOption<ViewElement> prev, ViewElement curr, TapGestureRecognizer target)
            {
                Fabulous.XamarinForms.ViewBuilders.UpdateTapGestureRecognizer(prev, curr, target);
                return null;
            }
        }
        [Serializable] 
        internal sealed class NoOpAttributeUpdaterB : OptimizedClosures.FSharpFunc<int, FSharpValueOption<ViewElement>, ViewElement, object, Unit>
        {
            [DebuggerNonUserCode]
            internal NoOpAttributeUpdaterB()
            {
            }
            public override Unit Invoke(int key, FSharpValueOption<ViewElement> prev, ViewElement curr, object target)
            {
                return null;
            }
        }
        
        /// <summary>
        /// Tap action that toggles the notification setting, using the state captured when the view
        /// was built.
        /// </summary>
        [Serializable] 
        internal sealed class ChangeNotificationSilentAction : FSharpFunc<Unit, Unit>
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public FSharpFunc<Messenger.CommunicationProfile.Profile.Message, Unit> dispatch;

            /// <summary>
            /// This value is a snapshot taken at view-build time, so the toggle is only correct if
            /// the view is rebuilt after each change.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public bool notificationsDisabled;

            [DebuggerNonUserCode]
            internal ChangeNotificationSilentAction(FSharpFunc<Messenger.CommunicationProfile.Profile.Message, Unit> dispatch, bool notificationsDisabled)
            {
                this.dispatch = dispatch;
                this.notificationsDisabled = notificationsDisabled;
            }
            public override Unit Invoke(Unit _arg1)
            {
                // The message carries the inverted value: with `notificationsDisabled` true, it
                // sends `NewChangeNotificationSilent(false)`, and with false it sends `true`.
                Messenger.CommunicationProfile.Profile.Message arg = Messenger.CommunicationProfile.Profile.Message.NewChangeNotificationSilent(!notificationsDisabled);
                return dispatch.Invoke(arg);
            }
        }
        /// <summary>
        /// Third set of tap recognizer factory, updater and do-nothing attached-property updater.
        /// </summary>
        [Serializable]
        internal sealed class TapRecognizerFactoryC : FSharpFunc<Unit, TapGestureRecognizer>
        {
            [DebuggerNonUserCode]
            internal TapRecognizerFactoryC()
            {
            }
            public override TapGestureRecognizer Invoke(Unit unitVar)
            {
                return new TapGestureRecognizer();
            }
        }
        [Serializable]
        internal sealed class TapRecognizerUpdaterC : OptimizedClosures.FSharpFunc<FSharpValueOption<ViewElement>, ViewElement, TapGestureRecognizer, Unit>
        {
            [DebuggerNonUserCode]
            internal TapRecognizerUpdaterC()
            {
            }
            public override Unit Invoke(FSharpValueOption<ViewElement> prev, ViewElement curr, TapGestureRecognizer target)
            {
                Fabulous.XamarinForms.ViewBuilders.UpdateTapGestureRecognizer(prev, curr, target);
                return null;
            }
        }
        [Serializable]
        internal sealed class NoOpAttributeUpdaterC : OptimizedClosures.FSharpFunc<int, FSharpValueOption<ViewElement>, ViewElement, object, Unit>
        {
            [DebuggerNonUserCode]
            internal NoOpAttributeUpdaterC()
            {
            }
            public override Unit Invoke(int key, FSharpValueOption<ViewElement> prev, ViewElement curr, object target)
            {
                return null;
            }
        }

        /// <summary>
        /// Tap action that dispatches `ShowUserActions` and returns the unit result of `dispatch`.
        /// </summary>
        [Serializable]
        internal sealed class ShowUserActionsAction : FSharpFunc<Unit, Unit>
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public FSharpFunc<Messenger.CommunicationProfile.Profile.Message, Unit> dispatch;

            [DebuggerNonUserCode]
            internal ShowUserActionsAction(FSharpFunc<Messenger.CommunicationProfile.Profile.Message, Unit> dispatch)
            {
                this.dispatch = dispatch;
            }
            public override Unit Invoke(Unit unitVar0)
            {
                return dispatch.Invoke(Messenger.CommunicationProfile.Profile.Message.ShowUserActions);
            }
        }

        /// <summary>
        /// Fourth set of tap recognizer factory and updater, following the same pattern as the
        /// other sets.
        /// </summary>
        [Serializable]
        internal sealed class TapRecognizerFactoryD : FSharpFunc<Unit, TapGestureRecognizer>
        {
            [DebuggerNonUserCode]
            internal TapRecognizerFactoryD()
            {
            }
            public override TapGestureRecognizer Invoke(Unit unitVar)
            {
                return new TapGestureRecognizer();
            }
        }
        [Serializable]
        internal sealed class TapRecognizerUpdaterD : OptimizedClosures.FSharpFunc<FSharpValueOption<ViewElement>, ViewElement, TapGestureRecognizer, Unit>
        {
            [DebuggerNonUserCode]
            internal TapRecognizerUpdaterD()
            {
            }
            public override Unit Invoke(FSharpValueOption<ViewElement> prev, ViewElement curr, TapGestureRecognizer target)
            {
                Fabulous.XamarinForms.ViewBuilders.UpdateTapGestureRecognizer(prev, curr, target);
                return null;
            }
        }
        /// <summary>
        /// Keyed updater for the fourth tap element, which returns null as unit without touching
        /// the target.
        /// </summary>
        [Serializable]
        internal sealed class NoOpAttributeUpdaterD : OptimizedClosures.FSharpFunc<int, FSharpValueOption<ViewElement>, ViewElement, object, Unit>
        {
            [DebuggerNonUserCode]
            internal NoOpAttributeUpdaterD()
            {
            }
            public override Unit Invoke(int key, FSharpValueOption<ViewElement> prev, ViewElement curr, object target)
            {
                return null;
            }
        }
    }
}
