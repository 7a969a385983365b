/*
 * Supplies the function objects that Fabulous.XamarinForms uses to build and refresh parts of the
 * communication profile page. Factories create new Xamarin.Forms controls (Label, ContentView,
 * Grid, TapGestureRecognizer), and updaters hand the previous and current ViewElement to Fabulous
 * ViewBuilders so an existing control is brought up to date rather than rebuilt. Keyed updaters
 * take an int key and an untyped target for attached properties; only the Grid one does any work.
 * Tap commands hold the page's dispatch function and turn a tap into a Message: opening
 * add-members (subject to invite rights), toggling silent notifications, showing chat actions, or
 * returning. The values they hold are captured at construction, and every function returns F# unit
 * as null.
 */
namespace Messenger.CommunicationProfile.Profile
{
using System;
using Microsoft.FSharp.Core;
using Messenger;
using Fabulous.XamarinForms;
using global::Xamarin.Forms;
using Microsoft.FSharp.Collections;
public static partial class CommunicationProfilePage
{
    /// <summary>
    /// Converts a plain double into the FontSize input value Fabulous expects, so a numeric size
    /// can be passed where a FontSize is required.
    /// </summary>
    [System.Serializable()]
    internal sealed class SizeToFontSize : Microsoft.FSharp.Core.FSharpFunc<double, Fabulous.XamarinForms.InputTypes.FontSize.Value>
    {
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        internal SizeToFontSize()
        {
        }
        public override Fabulous.XamarinForms.InputTypes.FontSize.Value Invoke(double value)
        {
            // The number is wrapped unchanged as the Size case, with no scaling or clamping; for
            // example 17.0 becomes Size 17.0, and 0 or a negative value is passed through as
            // given.
            return Fabulous.XamarinForms.InputTypes.FontSize.Value.NewSize(value);
        }
    }
    /// <summary>
    /// Factory that Fabulous calls when a Label must be created for a view element that has no
    /// existing control to reuse.
    /// </summary>
    [System.Serializable()]
    internal sealed class LabelFactory2 : Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Core.Unit, global::Xamarin.Forms.Label>
    {
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        internal LabelFactory2()
        {
        }
        /// <summary>
        /// The unit argument carries no data; each call returns a new, unconfigured Label, and all
        /// properties are applied afterwards by the updater.
        /// </summary>
        public override global::Xamarin.Forms.Label Invoke(Microsoft.FSharp.Core.Unit unitVar)
        {
            return new global::Xamarin.Forms.Label();
        }
    }
    /// <summary>
    /// Updater paired with the Label factory: it applies the differences between the previous and
    /// current view element onto the live Label.
    /// </summary>
    [System.Serializable()]
    internal sealed class LabelUpdater3 : Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<Microsoft.FSharp.Core.FSharpValueOption<Fabulous.ViewElement>, Fabulous.ViewElement, global::Xamarin.Forms.Label, Microsoft.FSharp.Core.Unit>
    {
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        internal LabelUpdater3()
        {
        }
        public override Microsoft.FSharp.Core.Unit Invoke(Microsoft.FSharp.Core.FSharpValueOption<Fabulous.ViewElement> prev, Fabulous.ViewElement curr, global::Xamarin.Forms.Label target)
        {
            // prev is a value option, so the first render can pass no previous element and
            // UpdateLabel then applies all attributes of curr; on later renders only changed
            // attributes need touching.
            Fabulous.XamarinForms.ViewBuilders.UpdateLabel(prev, curr, target);
            // F# unit is represented as null, so returning null here is the normal "no result"
            // value, not a failure.
            return null;
        }
    }
    /// <summary>
    /// Keyed attached-property updater that ignores all of its arguments, so children placed under
    /// this element get no attached properties applied.
    /// </summary>
    [System.Serializable()]
    internal sealed class KeyedNoOpUpdater : Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<int, Microsoft.FSharp.Core.FSharpValueOption<Fabulous.ViewElement>, Fabulous.ViewElement, object, Microsoft.FSharp.Core.Unit>
    {
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        internal KeyedNoOpUpdater()
        {
        }
        /// <summary>
        /// key, prev, curr and target are all unused; calling this any number of times has no
        /// effect.
        /// </summary>
        public override Microsoft.FSharp.Core.Unit Invoke(int key, Microsoft.FSharp.Core.FSharpValueOption<Fabulous.ViewElement> prev, Fabulous.ViewElement curr, object target)
        {
            return null;
        }
    }
    /// <summary>
    /// Configurator run against a created control to let it take first-responder status on iOS,
    /// which the platform requires before a view can receive focus-related events.
    /// </summary>
    [System.Serializable()]
    internal sealed class FirstResponderSetter : Microsoft.FSharp.Core.FSharpFunc<object, Microsoft.FSharp.Core.Unit>
    {
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        internal FirstResponderSetter()
        {
        }
        public override Microsoft.FSharp.Core.Unit Invoke(object target)
        {
            // The target arrives as object and is cast directly, so passing anything other than a
            // ContentView (or a subclass) throws InvalidCastException.
            var targetCasted = ((global::Xamarin.Forms.ContentView)(target));
            // Uses the iOS-specific platform configuration; the attached value is stored on the
            // element and only matters when the app runs on iOS.
            global::Xamarin.Forms.PlatformConfiguration.iOSSpecific.VisualElement.SetCanBecomeFirstResponder(targetCasted, true);
            return null;
        }
    }
    /// <summary>
    /// Factory producing a fresh ContentView each time Fabulous needs a new one; the
    /// first-responder configurators above cast their target to this type.
    /// </summary>
    [System.Serializable()]
    internal sealed class ContentViewFactory : Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Core.Unit, global::Xamarin.Forms.ContentView>
    {
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        internal ContentViewFactory()
        {
        }
        public override global::Xamarin.Forms.ContentView Invoke(Microsoft.FSharp.Core.Unit unitVar)
        {
            return new global::Xamarin.Forms.ContentView();
        }
    }
    /// <summary>
    /// Brings an existing ContentView in line with the current view element by delegating to
    /// UpdateContentView with the previous element, if any.
    /// </summary>
    [System.Serializable()]
    internal sealed class ContentViewUpdater2 : Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<Microsoft.FSharp.Core.FSharpValueOption<Fabulous.ViewElement>, Fabulous.ViewElement, global::Xamarin.Forms.ContentView, Microsoft.FSharp.Core.Unit>
    {
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        internal ContentViewUpdater2()
        {
        }
        /// <summary>
        /// target is the control created by the matching factory or kept from an earlier render;
        /// this method mutates it in place and returns unit.
        /// </summary>
        public override Microsoft.FSharp.Core.Unit Invoke(Microsoft.FSharp.Core.FSharpValueOption<Fabulous.ViewElement> prev, Fabulous.ViewElement curr, global::Xamarin.Forms.ContentView target)
        {
            Fabulous.XamarinForms.ViewBuilders.UpdateContentView(prev, curr, target);
            return null;
        }
    }
    /// <summary>
    /// Keyed updater for ContentView children that deliberately applies nothing for any key or
    /// element pair.
    /// </summary>
    [System.Serializable()]
    internal sealed class ContentViewHandler : Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<int, Microsoft.FSharp.Core.FSharpValueOption<Fabulous.ViewElement>, Fabulous.ViewElement, object, Microsoft.FSharp.Core.Unit>
    {
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        internal ContentViewHandler()
        {
        }
        public override Microsoft.FSharp.Core.Unit Invoke(int key, Microsoft.FSharp.Core.FSharpValueOption<Fabulous.ViewElement> prev, Fabulous.ViewElement curr, object target)
        {
            return null;
        }
    }
    /// <summary>
    /// Tap command for the add-person action; it captures the model and dispatch function present
    /// when the view was built and decides at tap time whether to send a message.
    /// </summary>
    [System.Serializable()]
    internal sealed class AddPersonCommand : Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Core.Unit, Microsoft.FSharp.Core.Unit>
    {
        /// <summary>
        /// Snapshot of the page model; its admin rights decide whether a tap does anything, and it
        /// is not refreshed until a new command instance is built.
        /// </summary>
        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        public Messenger.CommunicationProfile.Profile.Model model;
        /// <summary>
        /// The page's dispatch function; invoking it feeds a Message into the page's update loop.
        /// </summary>
        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        public Microsoft.FSharp.Core.FSharpFunc<Messenger.CommunicationProfile.Profile.Message, Microsoft.FSharp.Core.Unit> dispatch;
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        internal AddPersonCommand(Messenger.CommunicationProfile.Profile.Model model, Microsoft.FSharp.Core.FSharpFunc<Messenger.CommunicationProfile.Profile.Message, Microsoft.FSharp.Core.Unit> dispatch)
        {
            this.model = model;
            this.dispatch = dispatch;
        }
        /// <summary>
        /// The unit argument is ignored; the result is whatever dispatch returns, or null when
        /// nothing is sent.
        /// </summary>
        public override Microsoft.FSharp.Core.Unit Invoke(Microsoft.FSharp.Core.Unit _arg4)
        {
            // Only users whose admin rights allow inviting get the add-members screen, so a tap by
            // someone without that right is silently dropped.
            if (model.adminRights.canInviteUsers) {
                return dispatch.Invoke(Messenger.CommunicationProfile.Profile.Message.OpenAddMembers);
            }
            else {
                // Without invite rights no message is dispatched and unit is returned, so the tap
                // has no visible effect.
                return null;
            }
        }
    }
    /// <summary>
    /// Creates the tap recognizer attached to the add-person control; a new instance is returned on
    /// every call.
    /// </summary>
    [System.Serializable()]
    internal sealed class AddPersonTapFactory : Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Core.Unit, global::Xamarin.Forms.TapGestureRecognizer>
    {
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        internal AddPersonTapFactory()
        {
        }
        public override global::Xamarin.Forms.TapGestureRecognizer Invoke(Microsoft.FSharp.Core.Unit unitVar)
        {
            return new global::Xamarin.Forms.TapGestureRecognizer();
        }
    }
    /// <summary>
    /// Keeps the add-person tap recognizer in sync with the current view element, which is how a
    /// changed command reaches the existing recognizer.
    /// </summary>
    [System.Serializable()]
    internal sealed class AddPersonTapUpdater : Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<Microsoft.FSharp.Core.FSharpValueOption<Fabulous.ViewElement>, Fabulous.ViewElement, global::Xamarin.Forms.TapGestureRecognizer, Microsoft.FSharp.Core.Unit>
    {
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        internal AddPersonTapUpdater()
        {
        }
        public override Microsoft.FSharp.Core.Unit Invoke(Microsoft.FSharp.Core.FSharpValueOption<Fabulous.ViewElement> prev, Fabulous.ViewElement curr, global::Xamarin.Forms.TapGestureRecognizer target)
        {
            Fabulous.XamarinForms.ViewBuilders.UpdateTapGestureRecognizer(prev, curr, target);
            return null;
        }
    }
    /// <summary>
    /// Keyed updater for the add-person recognizer that applies nothing, whatever the key.
    /// </summary>
    [System.Serializable()]
    internal sealed class AddPersonTapHandler : Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<int, Microsoft.FSharp.Core.FSharpValueOption<Fabulous.ViewElement>, Fabulous.ViewElement, object, Microsoft.FSharp.Core.Unit>
    {
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        internal AddPersonTapHandler()
        {
        }
        public override Microsoft.FSharp.Core.Unit Invoke(int key, Microsoft.FSharp.Core.FSharpValueOption<Fabulous.ViewElement> prev, Fabulous.ViewElement curr, object target)
        {
            return null;
        }
    }
    /// <summary>
    /// Tap command that flips the silent-notification setting by sending the opposite of the value
    /// captured when the command was built.
    /// </summary>
    [System.Serializable()]
    internal sealed class ChangeNotificationSilentDispatcher : Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Core.Unit, Microsoft.FSharp.Core.Unit>
    {
        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        public Microsoft.FSharp.Core.FSharpFunc<Messenger.CommunicationProfile.Profile.Message, Microsoft.FSharp.Core.Unit> dispatch;
        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        public bool notificationsDisabled;
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        internal ChangeNotificationSilentDispatcher(Microsoft.FSharp.Core.FSharpFunc<Messenger.CommunicationProfile.Profile.Message, Microsoft.FSharp.Core.Unit> dispatch, bool notificationsDisabled)
        {
            this.dispatch = dispatch;
            this.notificationsDisabled = notificationsDisabled;
        }
        public override Microsoft.FSharp.Core.Unit Invoke(Microsoft.FSharp.Core.Unit unitVar0)
        {
            // With notificationsDisabled true the message carries false, and with false it carries
            // true; because the flag is fixed at construction, each tap sends the same value until
            // a new instance is built from fresh state.
            return dispatch.Invoke(Messenger.CommunicationProfile.Profile.Message.NewChangeNotificationSilent(!notificationsDisabled));
        }
    }
    /// <summary>
    /// Factory for the tap recognizer on the notification toggle.
    /// </summary>
    [System.Serializable()]
    internal sealed class NotificationToggleTapFactory : Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Core.Unit, global::Xamarin.Forms.TapGestureRecognizer>
    {
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        internal NotificationToggleTapFactory()
        {
        }
        public override global::Xamarin.Forms.TapGestureRecognizer Invoke(Microsoft.FSharp.Core.Unit unitVar)
        {
            return new global::Xamarin.Forms.TapGestureRecognizer();
        }
    }
    /// <summary>
    /// Updater for the notification toggle's recognizer; like the other tap updaters it defers all
    /// diffing to UpdateTapGestureRecognizer.
    /// </summary>
    [System.Serializable()]
    internal sealed class NotificationToggleTapUpdater : Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<Microsoft.FSharp.Core.FSharpValueOption<Fabulous.ViewElement>, Fabulous.ViewElement, global::Xamarin.Forms.TapGestureRecognizer, Microsoft.FSharp.Core.Unit>
    {
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        internal NotificationToggleTapUpdater()
        {
        }
        /// <summary>
        /// The previous element may be absent on the first render, in which case every attribute of
        /// curr is applied to target.
        /// </summary>
        public override Microsoft.FSharp.Core.Unit Invoke(Microsoft.FSharp.Core.FSharpValueOption<Fabulous.ViewElement> prev, Fabulous.ViewElement curr, global::Xamarin.Forms.TapGestureRecognizer target)
        {
            Fabulous.XamarinForms.ViewBuilders.UpdateTapGestureRecognizer(prev, curr, target);
            return null;
        }
    }
    /// <summary>
    /// Keyed updater for the notification toggle's recognizer that performs no work.
    /// </summary>
    [System.Serializable()]
    internal sealed class KeyedNoOpGesture : Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<int, Microsoft.FSharp.Core.FSharpValueOption<Fabulous.ViewElement>, Fabulous.ViewElement, object, Microsoft.FSharp.Core.Unit>
    {
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        internal KeyedNoOpGesture()
        {
        }
        public override Microsoft.FSharp.Core.Unit Invoke(int key, Microsoft.FSharp.Core.FSharpValueOption<Fabulous.ViewElement> prev, Fabulous.ViewElement curr, object target)
        {
            return null;
        }
    }
    /// <summary>
    /// Tap command that asks the page to show its chat actions; it needs no model state, only the
    /// dispatch function.
    /// </summary>
    [System.Serializable()]
    internal sealed class MoreCommand : Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Core.Unit, Microsoft.FSharp.Core.Unit>
    {
        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        public Microsoft.FSharp.Core.FSharpFunc<Messenger.CommunicationProfile.Profile.Message, Microsoft.FSharp.Core.Unit> dispatch;
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        internal MoreCommand(Microsoft.FSharp.Core.FSharpFunc<Messenger.CommunicationProfile.Profile.Message, Microsoft.FSharp.Core.Unit> dispatch)
        {
            this.dispatch = dispatch;
        }
        public override Microsoft.FSharp.Core.Unit Invoke(Microsoft.FSharp.Core.Unit unitVar0)
        {
            // No condition guards this dispatch, so each tap sends the message once.
            return dispatch.Invoke(Messenger.CommunicationProfile.Profile.Message.ShowChatActions);
        }
    }
    /// <summary>
    /// Creates the tap recognizer for the control that shows chat actions.
    /// </summary>
    [System.Serializable()]
    internal sealed class MoreTapFactory : Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Core.Unit, global::Xamarin.Forms.TapGestureRecognizer>
    {
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        internal MoreTapFactory()
        {
        }
        public override global::Xamarin.Forms.TapGestureRecognizer Invoke(Microsoft.FSharp.Core.Unit unitVar)
        {
            return new global::Xamarin.Forms.TapGestureRecognizer();
        }
    }
    /// <summary>
    /// Applies the current element's tap settings onto the chat-actions recognizer.
    /// </summary>
    [System.Serializable()]
    internal sealed class MoreTapUpdater : Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<Microsoft.FSharp.Core.FSharpValueOption<Fabulous.ViewElement>, Fabulous.ViewElement, global::Xamarin.Forms.TapGestureRecognizer, Microsoft.FSharp.Core.Unit>
    {
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        internal MoreTapUpdater()
        {
        }
        /// <summary>
        /// prev, curr and target are passed through unchanged; this class adds no logic of its own.
        /// </summary>
        public override Microsoft.FSharp.Core.Unit Invoke(Microsoft.FSharp.Core.FSharpValueOption<Fabulous.ViewElement> prev, Fabulous.ViewElement curr, global::Xamarin.Forms.TapGestureRecognizer target)
        {
            Fabulous.XamarinForms.ViewBuilders.UpdateTapGestureRecognizer(prev, curr, target);
            return null;
        }
    }
    /// <summary>
    /// Keyed updater for the chat-actions recognizer with no effect for any input.
    /// </summary>
    [System.Serializable()]
    internal sealed class KeyedNoOpRecognizer : Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<int, Microsoft.FSharp.Core.FSharpValueOption<Fabulous.ViewElement>, Fabulous.ViewElement, object, Microsoft.FSharp.Core.Unit>
    {
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        internal KeyedNoOpRecognizer()
        {
        }
        public override Microsoft.FSharp.Core.Unit Invoke(int key, Microsoft.FSharp.Core.FSharpValueOption<Fabulous.ViewElement> prev, Fabulous.ViewElement curr, object target)
        {
            return null;
        }
    }
    /// <summary>
    /// Factory for the Grid that lays out the controls; a new Grid is returned each call.
    /// </summary>
    [System.Serializable()]
    internal sealed class GridFactory2 : Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Core.Unit, global::Xamarin.Forms.Grid>
    {
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        internal GridFactory2()
        {
        }
        public override global::Xamarin.Forms.Grid Invoke(Microsoft.FSharp.Core.Unit unitVar)
        {
            return new global::Xamarin.Forms.Grid();
        }
    }
    /// <summary>
    /// Updates an existing Grid from the current view element, covering the Grid's own properties
    /// and children as handled by UpdateGrid.
    /// </summary>
    [System.Serializable()]
    internal sealed class GridUpdater3 : Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<Microsoft.FSharp.Core.FSharpValueOption<Fabulous.ViewElement>, Fabulous.ViewElement, global::Xamarin.Forms.Grid, Microsoft.FSharp.Core.Unit>
    {
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        internal GridUpdater3()
        {
        }
        /// <summary>
        /// target is the live Grid; it is changed in place and unit is returned.
        /// </summary>
        public override Microsoft.FSharp.Core.Unit Invoke(Microsoft.FSharp.Core.FSharpValueOption<Fabulous.ViewElement> prev, Fabulous.ViewElement curr, global::Xamarin.Forms.Grid target)
        {
            Fabulous.XamarinForms.ViewBuilders.UpdateGrid(prev, curr, target);
            return null;
        }
    }
    /// <summary>
    /// The only keyed updater in this set that does real work: it applies Grid attached properties
    /// to a child target.
    /// </summary>
    [System.Serializable()]
    internal sealed class GridAttachedPropertiesUpdater3 : Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<int, Microsoft.FSharp.Core.FSharpValueOption<Fabulous.ViewElement>, Fabulous.ViewElement, object, Microsoft.FSharp.Core.Unit>
    {
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        internal GridAttachedPropertiesUpdater3()
        {
        }
        /// <summary>
        /// key is forwarded as given, so it must identify the child in the way
        /// UpdateGridAttachedProperties expects; target stays untyped here and is interpreted by
        /// that method.
        /// </summary>
        public override Microsoft.FSharp.Core.Unit Invoke(int key, Microsoft.FSharp.Core.FSharpValueOption<Fabulous.ViewElement> prev, Fabulous.ViewElement curr, object target)
        {
            // Placement values held on curr, such as row and column, are copied onto the child;
            // without this call a child would keep its old placement after a change.
            Fabulous.XamarinForms.ViewBuilders.UpdateGridAttachedProperties(key, prev, curr, target);
            return null;
        }
    }
    /// <summary>
    /// Tap command that sends the Return message, with no condition and no other state.
    /// </summary>
    [System.Serializable()]
    internal sealed class ReturnDispatcher : Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Core.Unit, Microsoft.FSharp.Core.Unit>
    {
        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        public Microsoft.FSharp.Core.FSharpFunc<Messenger.CommunicationProfile.Profile.Message, Microsoft.FSharp.Core.Unit> dispatch;
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        internal ReturnDispatcher(Microsoft.FSharp.Core.FSharpFunc<Messenger.CommunicationProfile.Profile.Message, Microsoft.FSharp.Core.Unit> dispatch)
        {
            this.dispatch = dispatch;
        }
        public override Microsoft.FSharp.Core.Unit Invoke(Microsoft.FSharp.Core.Unit unitVar0)
        {
            // Each invocation dispatches Return exactly once and returns whatever dispatch
            // returns.
            return dispatch.Invoke(Messenger.CommunicationProfile.Profile.Message.Return);
        }
    }
    /// <summary>
    /// Creates the tap recognizer used by the return action.
    /// </summary>
    [System.Serializable()]
    internal sealed class TapRecognizerMaker : Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Core.Unit, global::Xamarin.Forms.TapGestureRecognizer>
    {
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        internal TapRecognizerMaker()
        {
        }
        public override global::Xamarin.Forms.TapGestureRecognizer Invoke(Microsoft.FSharp.Core.Unit unitVar)
        {
            return new global::Xamarin.Forms.TapGestureRecognizer();
        }
    }
    /// <summary>
    /// Keeps the return action's recognizer up to date from the current view element.
    /// </summary>
    [System.Serializable()]
    internal sealed class TapRecognizerRefresher : Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<Microsoft.FSharp.Core.FSharpValueOption<Fabulous.ViewElement>, Fabulous.ViewElement, global::Xamarin.Forms.TapGestureRecognizer, Microsoft.FSharp.Core.Unit>
    {
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        internal TapRecognizerRefresher()
        {
        }
        /// <summary>
        /// Behaves the same as the other tap updaters: a straight pass-through to
        /// UpdateTapGestureRecognizer.
        /// </summary>
        public override Microsoft.FSharp.Core.Unit Invoke(Microsoft.FSharp.Core.FSharpValueOption<Fabulous.ViewElement> prev, Fabulous.ViewElement curr, global::Xamarin.Forms.TapGestureRecognizer target)
        {
            Fabulous.XamarinForms.ViewBuilders.UpdateTapGestureRecognizer(prev, curr, target);
            return null;
        }
    }
    /// <summary>
    /// Keyed updater for the return recognizer that applies no attached properties.
    /// </summary>
    [System.Serializable()]
    internal sealed class KeyedNoOpTapRecognizer : Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<int, Microsoft.FSharp.Core.FSharpValueOption<Fabulous.ViewElement>, Fabulous.ViewElement, object, Microsoft.FSharp.Core.Unit>
    {
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        internal KeyedNoOpTapRecognizer()
        {
        }
        public override Microsoft.FSharp.Core.Unit Invoke(int key, Microsoft.FSharp.Core.FSharpValueOption<Fabulous.ViewElement> prev, Fabulous.ViewElement curr, object target)
        {
            return null;
        }
    }
    /// <summary>
    /// Second converter from double to FontSize; it produces the same Size value as SizeToFontSize
    /// for the same input.
    /// </summary>
    [System.Serializable()]
    internal sealed class FontSizeFromDouble2 : Microsoft.FSharp.Core.FSharpFunc<double, Fabulous.XamarinForms.InputTypes.FontSize.Value>
    {
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        internal FontSizeFromDouble2()
        {
        }
        public override Fabulous.XamarinForms.InputTypes.FontSize.Value Invoke(double value)
        {
            // For example 14.5 becomes Size 14.5; no rounding or limit is applied.
            return Fabulous.XamarinForms.InputTypes.FontSize.Value.NewSize(value);
        }
    }
    /// <summary>
    /// Creates a new Label for a second label element on the page.
    /// </summary>
    [System.Serializable()]
    internal sealed class LabelBuilder : Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Core.Unit, global::Xamarin.Forms.Label>
    {
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        internal LabelBuilder()
        {
        }
        public override global::Xamarin.Forms.Label Invoke(Microsoft.FSharp.Core.Unit unitVar)
        {
            return new global::Xamarin.Forms.Label();
        }
    }
    /// <summary>
    /// Updates that second Label from the previous and current view elements through UpdateLabel.
    /// </summary>
    [System.Serializable()]
    internal sealed class LabelRefresher : Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<Microsoft.FSharp.Core.FSharpValueOption<Fabulous.ViewElement>, Fabulous.ViewElement, global::Xamarin.Forms.Label, Microsoft.FSharp.Core.Unit>
    {
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        internal LabelRefresher()
        {
        }
        /// <summary>
        /// On the first render prev can be empty, so all of curr's attributes are applied; later
        /// only changes are written to target.
        /// </summary>
        public override Microsoft.FSharp.Core.Unit Invoke(Microsoft.FSharp.Core.FSharpValueOption<Fabulous.ViewElement> prev, Fabulous.ViewElement curr, global::Xamarin.Forms.Label target)
        {
            Fabulous.XamarinForms.ViewBuilders.UpdateLabel(prev, curr, target);
            return null;
        }
    }
    /// <summary>
    /// Keyed updater for the second label that does nothing for any key.
    /// </summary>
    [System.Serializable()]
    internal sealed class KeyedNoOpLabelUpdater : Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<int, Microsoft.FSharp.Core.FSharpValueOption<Fabulous.ViewElement>, Fabulous.ViewElement, object, Microsoft.FSharp.Core.Unit>
    {
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        internal KeyedNoOpLabelUpdater()
        {
        }
        public override Microsoft.FSharp.Core.Unit Invoke(int key, Microsoft.FSharp.Core.FSharpValueOption<Fabulous.ViewElement> prev, Fabulous.ViewElement curr, object target)
        {
            return null;
        }
    }
    /// <summary>
    /// Second configurator allowing a ContentView to become first responder on iOS, with the same
    /// effect as FirstResponderSetter.
    /// </summary>
    [System.Serializable()]
    internal sealed class FirstResponderEnabler : Microsoft.FSharp.Core.FSharpFunc<object, Microsoft.FSharp.Core.Unit>
    {
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        internal FirstResponderEnabler()
        {
        }
        public override Microsoft.FSharp.Core.Unit Invoke(object target)
        {
            // A target that is not a ContentView makes this cast throw before any property is set.
            var targetCasted = ((global::Xamarin.Forms.ContentView)(target));
            // Sets the iOS CanBecomeFirstResponder flag to true; the value is never reset to false
            // here.
            global::Xamarin.Forms.PlatformConfiguration.iOSSpecific.VisualElement.SetCanBecomeFirstResponder(targetCasted, true);
            return null;
        }
    }
    /// <summary>
    /// Creates a second ContentView; the FirstResponderEnabler configurator expects a target of
    /// this type.
    /// </summary>
    [System.Serializable()]
    internal sealed class ContentViewBuilder : Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Core.Unit, global::Xamarin.Forms.ContentView>
    {
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        internal ContentViewBuilder()
        {
        }
        public override global::Xamarin.Forms.ContentView Invoke(Microsoft.FSharp.Core.Unit unitVar)
        {
            return new global::Xamarin.Forms.ContentView();
        }
    }
    /// <summary>
    /// Brings the second ContentView up to date with the current element via UpdateContentView.
    /// </summary>
    [System.Serializable()]
    internal sealed class ContentViewRefresher : Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<Microsoft.FSharp.Core.FSharpValueOption<Fabulous.ViewElement>, Fabulous.ViewElement, global::Xamarin.Forms.ContentView, Microsoft.FSharp.Core.Unit>
    {
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        internal ContentViewRefresher()
        {
        }
        /// <summary>
        /// Mutates target in place; the returned null is F# unit.
        /// </summary>
        public override Microsoft.FSharp.Core.Unit Invoke(Microsoft.FSharp.Core.FSharpValueOption<Fabulous.ViewElement> prev, Fabulous.ViewElement curr, global::Xamarin.Forms.ContentView target)
        {
            Fabulous.XamarinForms.ViewBuilders.UpdateContentView(prev, curr, target);
            return null;
        }
    }
    /// <summary>
    /// Keyed updater for the second ContentView's children that applies nothing.
    /// </summary>
    [System.Serializable()]
    internal sealed class KeyedNoOpContentView : Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<int, Microsoft.FSharp.Core.FSharpValueOption<Fabulous.ViewElement>, Fabulous.ViewElement, object, Microsoft.FSharp.Core.Unit>
    {
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        internal KeyedNoOpContentView()
        {
        }
        public override Microsoft.FSharp.Core.Unit Invoke(int key, Microsoft.FSharp.Core.FSharpValueOption<Fabulous.ViewElement> prev, Fabulous.ViewElement curr, object target)
        {
            return null;
        }
    }
    /// <summary>
    /// Second tap command toggling silent notifications; it sends the negation of the flag captured
    /// at construction, exactly as ChangeNotificationSilentDispatcher does.
    /// </summary>
    [System.Serializable()]
    internal sealed class NotificationSilentDispatcher : Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Core.Unit, Microsoft.FSharp.Core.Unit>
    {
        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        public Microsoft.FSharp.Core.FSharpFunc<Messenger.CommunicationProfile.Profile.Message, Microsoft.FSharp.Core.Unit> dispatch;
        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        public bool notificationsDisabled;
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        internal NotificationSilentDispatcher(Microsoft.FSharp.Core.FSharpFunc<Messenger.CommunicationProfile.Profile.Message, Microsoft.FSharp.Core.Unit> dispatch, bool notificationsDisabled)
        {
            this.dispatch = dispatch;
            this.notificationsDisabled = notificationsDisabled;
        }
        public override Microsoft.FSharp.Core.Unit Invoke(Microsoft.FSharp.Core.Unit unitVar0)
        {
            // Example: notificationsDisabled false gives ChangeNotificationSilent(true); the
            // page's update logic decides what that message does.
            return dispatch.Invoke(Messenger.CommunicationProfile.Profile.Message.NewChangeNotificationSilent(!notificationsDisabled));
        }
    }
    /// <summary>
    /// Creates the tap recognizer for the second notification toggle.
    /// </summary>
    [System.Serializable()]
    internal sealed class TapRecognizerProducer : Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Core.Unit, global::Xamarin.Forms.TapGestureRecognizer>
    {
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        internal TapRecognizerProducer()
        {
        }
        public override global::Xamarin.Forms.TapGestureRecognizer Invoke(Microsoft.FSharp.Core.Unit unitVar)
        {
            return new global::Xamarin.Forms.TapGestureRecognizer();
        }
    }
    /// <summary>
    /// Applies the current element's settings onto the second toggle's recognizer through
    /// UpdateTapGestureRecognizer.
    /// </summary>
    [System.Serializable()]
    internal sealed class TapRecognizerSynchronizer : Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<Microsoft.FSharp.Core.FSharpValueOption<Fabulous.ViewElement>, Fabulous.ViewElement, global::Xamarin.Forms.TapGestureRecognizer, Microsoft.FSharp.Core.Unit>
    {
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        internal TapRecognizerSynchronizer()
        {
        }
        /// <summary>
        /// Works on first render with no previous element as well as on later diffs, since prev is
        /// a value option.
        /// </summary>
        public override Microsoft.FSharp.Core.Unit Invoke(Microsoft.FSharp.Core.FSharpValueOption<Fabulous.ViewElement> prev, Fabulous.ViewElement curr, global::Xamarin.Forms.TapGestureRecognizer target)
        {
            Fabulous.XamarinForms.ViewBuilders.UpdateTapGestureRecognizer(prev, curr, target);
            return null;
        }
    }
    /// <summary>
    /// Keyed updater for the second toggle's recognizer; every argument is ignored.
    /// </summary>
    [System.Serializable()]
    internal sealed class KeyedNoOpGestureUpdater : Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<int, Microsoft.FSharp.Core.FSharpValueOption<Fabulous.ViewElement>, Fabulous.ViewElement, object, Microsoft.FSharp.Core.Unit>
    {
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        internal KeyedNoOpGestureUpdater()
        {
        }
        public override Microsoft.FSharp.Core.Unit Invoke(int key, Microsoft.FSharp.Core.FSharpValueOption<Fabulous.ViewElement> prev, Fabulous.ViewElement curr, object target)
        {
            return null;
        }
    }
    [System.Serializable()]
    internal sealed partial class AsyncStringHandler : Microsoft.FSharp.Core.FSharpFunc<string, Microsoft.FSharp.Control.FSharpAsync<Microsoft.FSharp.Core.Unit>>
    {
        /// <summary>
        /// Dispatch function captured when the handler is built; it is what lets this
        /// string-to-async function send page Messages.
        /// </summary>
        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        public Microsoft.FSharp.Core.FSharpFunc<Messenger.CommunicationProfile.Profile.Message, Microsoft.FSharp.Core.Unit> dispatch;
        /// <summary>
        /// Stores the dispatch function; no other state is captured, so any input must arrive
        /// through the string argument.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        internal AsyncStringHandler(Microsoft.FSharp.Core.FSharpFunc<Messenger.CommunicationProfile.Profile.Message, Microsoft.FSharp.Core.Unit> dispatch)
        {
            this.dispatch = dispatch;
        }
    }
}
}
