/*
 * Supplies the function objects that a Fabulous view of a contacts list uses to build and refresh
 * Xamarin.Forms controls and to turn taps into messages. Controls are described by groups of
 * functions. A factory takes Unit and returns a fresh Label, Grid or TapGestureRecognizer. An
 * updater takes the previous ViewElement option, the current ViewElement and the live control, and
 * hands them to the matching ViewBuilders routine. A keyed function for attached properties either
 * does nothing or forwards to ViewBuilders.UpdateGridAttachedProperties. Dispatch closures capture
 * the dispatch function, and sometimes a message or PeerData, in their constructors and send a
 * message when invoked with Unit; these captured fields are the only state.
 */
using Fabulous;
using Fabulous.XamarinForms;
using Microsoft.FSharp.Core;
using Xamarin.Forms;
using Messenger.Shared.Storage.Types;
using UserStatus = MtProto.Api.Scheme.Common.UserStatus;

namespace Messenger
{
    public static partial class ContactsPage
    {
        internal sealed partial class EmptyKeyedUpdater : OptimizedClosures.FSharpFunc<int, FSharpValueOption<ViewElement>, ViewElement, object, Unit>
        {
            /// <summary>
            /// All four arguments are ignored; the target is typed object because this hook is
            /// shared across parent kinds and is never cast here.
            /// </summary>
            public override Unit Invoke(int key, FSharpValueOption<ViewElement> prev, ViewElement curr, object target)
            {
                // At run time the F# Unit value is represented by null, so returning null is the
                // ordinary way these functions complete.
                return null;
            }
        }

        /// <summary>
        /// Creation function for a Label element; each call yields a new default Label, and every
        /// visible property is left for the matching updater to set.
        /// </summary>
        internal sealed class LabelFactory : FSharpFunc<Unit, Label>
        {
            public override Label Invoke(Unit unit)
            {
                return new Label();
            }
        }

        /// <summary>
        /// Update function paired with a Label creation function; it runs both right after creation
        /// and on each later render of the same element.
        /// </summary>
        internal sealed class LabelUpdater : OptimizedClosures.FSharpFunc<FSharpValueOption<ViewElement>, ViewElement, Label, Unit>
        {
            /// <summary>
            /// prev is ValueNone when the Label was just created and ValueSome of the earlier
            /// description afterwards, so UpdateLabel gets old and new descriptions together with
            /// the live control.
            /// </summary>
            public override Unit Invoke(FSharpValueOption<ViewElement> prev, ViewElement curr, Label target)
            {
                ViewBuilders.UpdateLabel(prev, curr, target);
                return null;
            }
        }

        /// <summary>
        /// Another no-op keyed hook with the same shape as the one above, attached to a different
        /// element in the view tree.
        /// </summary>
        internal sealed class EmptyKeyedBinder : OptimizedClosures.FSharpFunc<int, FSharpValueOption<ViewElement>, ViewElement, object, Unit>
        {
            public override Unit Invoke(int key, FSharpValueOption<ViewElement> prev, ViewElement curr, object target)
            {
                return null;
            }
        }

        /// <summary>
        /// Tap handler for one contact row; it keeps dispatch and that row's PeerData so the
        /// handler needs no arguments when the gesture fires.
        /// </summary>
        internal sealed class ShowProfileDispatcher : FSharpFunc<Unit, Unit>
        {
            public FSharpFunc<ContactsPage.Message, Unit> dispatch;
            public PeerData peerData;

            internal ShowProfileDispatcher(FSharpFunc<ContactsPage.Message, Unit> dispatch, PeerData peerData)
            {
                this.dispatch = dispatch;
                this.peerData = peerData;
            }

            /// <summary>
            /// A fresh ShowProfile message is built from the captured peerData on every tap, and
            /// dispatch's result is returned as this closure's result.
            /// </summary>
            public override Unit Invoke(Unit unit)
            {
                return dispatch.Invoke(ContactsPage.Message.NewShowProfile(peerData));
            }
        }

        /// <summary>
        /// Creates a bare TapGestureRecognizer; the command and tap count come later from the
        /// updater reading the current ViewElement.
        /// </summary>
        internal sealed class TapGestureFactory : FSharpFunc<Unit, TapGestureRecognizer>
        {
            public override TapGestureRecognizer Invoke(Unit unit)
            {
                return new TapGestureRecognizer();
            }
        }

        /// <summary>
        /// Update function for a tap recognizer; it passes the previous and current descriptions to
        /// UpdateTapGestureRecognizer, which applies them to the live recognizer.
        /// </summary>
        internal sealed class TapGestureUpdater : OptimizedClosures.FSharpFunc<FSharpValueOption<ViewElement>, ViewElement, TapGestureRecognizer, Unit>
        {
            public override Unit Invoke(FSharpValueOption<ViewElement> prev, ViewElement curr, TapGestureRecognizer target)
            {
                ViewBuilders.UpdateTapGestureRecognizer(prev, curr, target);
                return null;
            }
        }

        /// <summary>
        /// No-op keyed hook for the tap recognizer's position in its parent, so the recognizer
        /// receives no attached properties.
        /// </summary>
        internal sealed class EmptyKeyedPatcher : OptimizedClosures.FSharpFunc<int, FSharpValueOption<ViewElement>, ViewElement, object, Unit>
        {
            public override Unit Invoke(int key, FSharpValueOption<ViewElement> prev, ViewElement curr, object target)
            {
                return null;
            }
        }

        /// <summary>
        /// Creation function for a Grid; rows, columns and children are filled in by the Grid
        /// updater, not here.
        /// </summary>
        internal sealed class GridFactory : FSharpFunc<Unit, Grid>
        {
            public override Grid Invoke(Unit unit)
            {
                return new Grid();
            }
        }

        /// <summary>
        /// Applies the Grid's own properties and child list from curr, using prev (ValueNone on
        /// first render) to work out what changed.
        /// </summary>
        internal sealed class GridUpdater : OptimizedClosures.FSharpFunc<FSharpValueOption<ViewElement>, ViewElement, Grid, Unit>
        {
            public override Unit Invoke(FSharpValueOption<ViewElement> prev, ViewElement curr, Grid target)
            {
                ViewBuilders.UpdateGrid(prev, curr, target);
                return null;
            }
        }

        /// <summary>
        /// Keyed hook for a Grid child; the integer key, both descriptions and the target are
        /// passed straight to UpdateGridAttachedProperties, which sets the grid-related attached
        /// values such as row and column on the child.
        /// </summary>
        internal sealed class GridAttachedPropertiesPatcher : OptimizedClosures.FSharpFunc<int, FSharpValueOption<ViewElement>, ViewElement, object, Unit>
        {
            public override Unit Invoke(int key, FSharpValueOption<ViewElement> prev, ViewElement curr, object target)
            {
                ViewBuilders.UpdateGridAttachedProperties(key, prev, curr, target);
                return null;
            }
        }

        /// <summary>
        /// Unlike the profile handler, this closure captures a complete message, so every
        /// invocation sends the same Message instance rather than building a new one.
        /// </summary>
        internal sealed class MessageDispatcher : FSharpFunc<Unit, Unit>
        {
            public FSharpFunc<ContactsPage.Message, Unit> dispatch;
            public ContactsPage.Message msg;

            internal MessageDispatcher(FSharpFunc<ContactsPage.Message, Unit> dispatch, ContactsPage.Message msg)
            {
                this.dispatch = dispatch;
                this.msg = msg;
            }

            /// <summary>
            /// No checks are made on msg; whatever was captured, including a null, is passed to
            /// dispatch unchanged.
            /// </summary>
            public override Unit Invoke(Unit unit)
            {
                return dispatch.Invoke(msg);
            }
        }

        /// <summary>
        /// Separate creation function for a second tap recognizer; it behaves the same as the other
        /// tap factories and returns a new instance on each call.
        /// </summary>
        internal sealed class TapGestureCreator : FSharpFunc<Unit, TapGestureRecognizer>
        {
            public override TapGestureRecognizer Invoke(Unit unit)
            {
                return new TapGestureRecognizer();
            }
        }

        /// <summary>
        /// Updater for that second recognizer, forwarding to UpdateTapGestureRecognizer exactly as
        /// the first one does.
        /// </summary>
        internal sealed class TapGestureApplier : OptimizedClosures.FSharpFunc<FSharpValueOption<ViewElement>, ViewElement, TapGestureRecognizer, Unit>
        {
            public override Unit Invoke(FSharpValueOption<ViewElement> prev, ViewElement curr, TapGestureRecognizer target)
            {
                ViewBuilders.UpdateTapGestureRecognizer(prev, curr, target);
                return null;
            }
        }

        /// <summary>
        /// No-op keyed hook; returns Unit without touching the target or reading the key.
        /// </summary>
        internal sealed class EmptyKeyedSetter : OptimizedClosures.FSharpFunc<int, FSharpValueOption<ViewElement>, ViewElement, object, Unit>
        {
            public override Unit Invoke(int key, FSharpValueOption<ViewElement> prev, ViewElement curr, object target)
            {
                return null;
            }
        }

        /// <summary>
        /// Creates the Label for another text element; styling and text come from LabelApplier.
        /// </summary>
        internal sealed class LabelCreator : FSharpFunc<Unit, Label>
        {
            public override Label Invoke(Unit unit)
            {
                return new Label();
            }
        }

        /// <summary>
        /// Applies the current Label description to the target, with prev telling UpdateLabel
        /// whether this is a first render.
        /// </summary>
        internal sealed class LabelApplier : OptimizedClosures.FSharpFunc<FSharpValueOption<ViewElement>, ViewElement, Label, Unit>
        {
            public override Unit Invoke(FSharpValueOption<ViewElement> prev, ViewElement curr, Label target)
            {
                ViewBuilders.UpdateLabel(prev, curr, target);
                return null;
            }
        }

        internal sealed class EmptyKeyedApplier : OptimizedClosures.FSharpFunc<int, FSharpValueOption<ViewElement>, ViewElement, object, Unit>
        {
            public override Unit Invoke(int key, FSharpValueOption<ViewElement> prev, ViewElement curr, object target)
            {
                return null;
            }
        }

        /// <summary>
        /// Holds dispatch and a prebuilt message; invoking it with Unit sends that message, the
        /// same behaviour as MessageDispatcher, for a different tap site.
        /// </summary>
        internal sealed class MessageForwarder : FSharpFunc<Unit, Unit>
        {
            public FSharpFunc<ContactsPage.Message, Unit> dispatch;
            public ContactsPage.Message msg;

            internal MessageForwarder(FSharpFunc<ContactsPage.Message, Unit> dispatch, ContactsPage.Message msg)
            {
                this.dispatch = dispatch;
                this.msg = msg;
            }

            /// <summary>
            /// Returns dispatch's Unit result directly, so the tap handler completes once dispatch
            /// returns.
            /// </summary>
            public override Unit Invoke(Unit unit)
            {
                return dispatch.Invoke(msg);
            }
        }

        /// <summary>
        /// Tap recognizer factory for the element served by MessageForwarder.
        /// </summary>
        internal sealed class TapGestureMaker : FSharpFunc<Unit, TapGestureRecognizer>
        {
            public override TapGestureRecognizer Invoke(Unit unit)
            {
                return new TapGestureRecognizer();
            }
        }

        /// <summary>
        /// Keeps that recognizer in step with its current description by delegating to
        /// UpdateTapGestureRecognizer.
        /// </summary>
        internal sealed class TapGestureSetter : OptimizedClosures.FSharpFunc<FSharpValueOption<ViewElement>, ViewElement, TapGestureRecognizer, Unit>
        {
            public override Unit Invoke(FSharpValueOption<ViewElement> prev, ViewElement curr, TapGestureRecognizer target)
            {
                ViewBuilders.UpdateTapGestureRecognizer(prev, curr, target);
                return null;
            }
        }

        internal sealed class EmptyKeyedRefresher : OptimizedClosures.FSharpFunc<int, FSharpValueOption<ViewElement>, ViewElement, object, Unit>
        {
            public override Unit Invoke(int key, FSharpValueOption<ViewElement> prev, ViewElement curr, object target)
            {
                return null;
            }
        }

        /// <summary>
        /// Label factory for a further text element; a new Label is returned on every call.
        /// </summary>
        internal sealed class LabelMaker : FSharpFunc<Unit, Label>
        {
            public override Label Invoke(Unit unit)
            {
                return new Label();
            }
        }

        /// <summary>
        /// Delegates to UpdateLabel with the old and new descriptions and the live Label.
        /// </summary>
        internal sealed class LabelSetter : OptimizedClosures.FSharpFunc<FSharpValueOption<ViewElement>, ViewElement, Label, Unit>
        {
            public override Unit Invoke(FSharpValueOption<ViewElement> prev, ViewElement curr, Label target)
            {
                ViewBuilders.UpdateLabel(prev, curr, target);
                return null;
            }
        }

        internal sealed class EmptyKeyedSynchronizer : OptimizedClosures.FSharpFunc<int, FSharpValueOption<ViewElement>, ViewElement, object, Unit>
        {
            public override Unit Invoke(int key, FSharpValueOption<ViewElement> prev, ViewElement curr, object target)
            {
                return null;
            }
        }

        /// <summary>
        /// Only dispatch is captured because RequestAddContact carries no data; each invocation
        /// sends that same message case.
        /// </summary>
        internal sealed class AddContactRequester : FSharpFunc<Unit, Unit>
        {
            public FSharpFunc<ContactsPage.Message, Unit> dispatch;

            internal AddContactRequester(FSharpFunc<ContactsPage.Message, Unit> dispatch)
            {
                this.dispatch = dispatch;
            }

            public override Unit Invoke(Unit unit)
            {
                // RequestAddContact is read from the Message type itself, so no message object is
                // stored in this closure.
                return dispatch.Invoke(ContactsPage.Message.RequestAddContact);
            }
        }

        /// <summary>
        /// Creates the recognizer that AddContactRequester is wired to.
        /// </summary>
        internal sealed class TapGestureProvider : FSharpFunc<Unit, TapGestureRecognizer>
        {
            public override TapGestureRecognizer Invoke(Unit unit)
            {
                return new TapGestureRecognizer();
            }
        }

        internal sealed class TapGestureSynchronizer : OptimizedClosures.FSharpFunc<FSharpValueOption<ViewElement>, ViewElement, TapGestureRecognizer, Unit>
        {
            public override Unit Invoke(FSharpValueOption<ViewElement> prev, ViewElement curr, TapGestureRecognizer target)
            {
                ViewBuilders.UpdateTapGestureRecognizer(prev, curr, target);
                return null;
            }
        }

        /// <summary>
        /// No-op keyed hook; no attached properties are applied to its target.
        /// </summary>
        internal sealed class EmptyKeyedHandler : OptimizedClosures.FSharpFunc<int, FSharpValueOption<ViewElement>, ViewElement, object, Unit>
        {
            public override Unit Invoke(int key, FSharpValueOption<ViewElement> prev, ViewElement curr, object target)
            {
                return null;
            }
        }

        /// <summary>
        /// Label factory for the element next to the add-contact tap target.
        /// </summary>
        internal sealed class LabelProvider : FSharpFunc<Unit, Label>
        {
            public override Label Invoke(Unit unit)
            {
                return new Label();
            }
        }

        internal sealed class LabelSynchronizer : OptimizedClosures.FSharpFunc<FSharpValueOption<ViewElement>, ViewElement, Label, Unit>
        {
            public override Unit Invoke(FSharpValueOption<ViewElement> prev, ViewElement curr, Label target)
            {
                ViewBuilders.UpdateLabel(prev, curr, target);
                return null;
            }
        }

        internal sealed class EmptyKeyedReconciler : OptimizedClosures.FSharpFunc<int, FSharpValueOption<ViewElement>, ViewElement, object, Unit>
        {
            public override Unit Invoke(int key, FSharpValueOption<ViewElement> prev, ViewElement curr, object target)
            {
                return null;
            }
        }

        /// <summary>
        /// Second add-contact trigger with the same behaviour as AddContactRequester, so two
        /// separate controls can each send RequestAddContact.
        /// </summary>
        internal sealed class AddContactForwarder : FSharpFunc<Unit, Unit>
        {
            public FSharpFunc<ContactsPage.Message, Unit> dispatch;

            internal AddContactForwarder(FSharpFunc<ContactsPage.Message, Unit> dispatch)
            {
                this.dispatch = dispatch;
            }

            public override Unit Invoke(Unit unit)
            {
                return dispatch.Invoke(ContactsPage.Message.RequestAddContact);
            }
        }

        /// <summary>
        /// Creates the recognizer paired with AddContactForwarder.
        /// </summary>
        internal sealed class TapGestureBuilder : FSharpFunc<Unit, TapGestureRecognizer>
        {
            public override TapGestureRecognizer Invoke(Unit unit)
            {
                return new TapGestureRecognizer();
            }
        }

        /// <summary>
        /// Refreshes that recognizer from curr via UpdateTapGestureRecognizer.
        /// </summary>
        internal sealed class TapGestureRefresher : OptimizedClosures.FSharpFunc<FSharpValueOption<ViewElement>, ViewElement, TapGestureRecognizer, Unit>
        {
            public override Unit Invoke(FSharpValueOption<ViewElement> prev, ViewElement curr, TapGestureRecognizer target)
            {
                ViewBuilders.UpdateTapGestureRecognizer(prev, curr, target);
                return null;
            }
        }

        internal sealed class EmptyKeyedMerger : OptimizedClosures.FSharpFunc<int, FSharpValueOption<ViewElement>, ViewElement, object, Unit>
        {
            public override Unit Invoke(int key, FSharpValueOption<ViewElement> prev, ViewElement curr, object target)
            {
                return null;
            }
        }

        /// <summary>
        /// Label factory; text and layout come from LabelRefresher.
        /// </summary>
        internal sealed class LabelBuilder : FSharpFunc<Unit, Label>
        {
            public override Label Invoke(Unit unit)
            {
                return new Label();
            }
        }

        /// <summary>
        /// Applies the current Label description, with prev marking a first render by ValueNone.
        /// </summary>
        internal sealed class LabelRefresher : OptimizedClosures.FSharpFunc<FSharpValueOption<ViewElement>, ViewElement, Label, Unit>
        {
            public override Unit Invoke(FSharpValueOption<ViewElement> prev, ViewElement curr, Label target)
            {
                ViewBuilders.UpdateLabel(prev, curr, target);
                return null;
            }
        }

        internal sealed class EmptyKeyedCommitter : OptimizedClosures.FSharpFunc<int, FSharpValueOption<ViewElement>, ViewElement, object, Unit>
        {
            public override Unit Invoke(int key, FSharpValueOption<ViewElement> prev, ViewElement curr, object target)
            {
                return null;
            }
        }

        /// <summary>
        /// Creation function for a second Grid, separate from GridFactory; the result starts empty.
        /// </summary>
        internal sealed class GridProvider : FSharpFunc<Unit, Grid>
        {
            public override Grid Invoke(Unit unit)
            {
                return new Grid();
            }
        }

        /// <summary>
        /// Fills that Grid's properties and children from curr, comparing against prev when it is
        /// present.
        /// </summary>
        internal sealed class GridSynchronizer : OptimizedClosures.FSharpFunc<FSharpValueOption<ViewElement>, ViewElement, Grid, Unit>
        {
            public override Unit Invoke(FSharpValueOption<ViewElement> prev, ViewElement curr, Grid target)
            {
                ViewBuilders.UpdateGrid(prev, curr, target);
                return null;
            }
        }

        /// <summary>
        /// Passes the key and both descriptions to UpdateGridAttachedProperties so each child of
        /// this Grid gets its row or column values.
        /// </summary>
        internal sealed class GridAttachedPropertiesUpdater : OptimizedClosures.FSharpFunc<int, FSharpValueOption<ViewElement>, ViewElement, object, Unit>
        {
            public override Unit Invoke(int key, FSharpValueOption<ViewElement> prev, ViewElement curr, object target)
            {
                ViewBuilders.UpdateGridAttachedProperties(key, prev, curr, target);
                return null;
            }
        }

        /// <summary>
        /// Yields UserStatus.UserStatusEmpty on every call, whatever the input, wherever a function
        /// from Unit to a status is needed.
        /// </summary>
        internal sealed class EmptyUserStatusFactory : FSharpFunc<Unit, UserStatus>
        {
            public override UserStatus Invoke(Unit unit)
            {
                return UserStatus.UserStatusEmpty;
            }
        }
    }
}
