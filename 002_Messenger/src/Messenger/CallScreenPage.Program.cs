/*
 * Runs the call screen as a model–update–view program. create either revives a model stored when
 * the user left the screen during a call or builds a fresh one. While the screen is away, a static
 * subscription keeps that stored model's call state current. start subscribes this screen to its
 * own call's session events and turns them into StateChanged messages. onBack stores the model and
 * shows the return strip. update turns each button message into a new model plus a command that
 * calls the matching CallSession operation. view builds the peer's name and status over a row of
 * round buttons chosen from the model.
 */
using System;
using System.Linq;
using Fabulous;
using Fabulous.XamarinForms;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using Xamarin.Forms;
using View = Fabulous.XamarinForms.View;
using CallInfo = Messenger.Platform.Calls.CallsApi.CallInfo;
using Cmds = Microsoft.FSharp.Collections.FSharpList<Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Core.FSharpFunc<Messenger.CallScreenPage.Message, Microsoft.FSharp.Core.Unit>, Microsoft.FSharp.Core.Unit>>;
using XamarinTapEffect = Messenger.Xamarin.Effects.CustomizableTapEffect;

namespace Messenger
{
    // The call screen's model, update and view, written from their callers (AppPageCache.CallLocationCreateViews/.ContactsCallModels,
    // BackToCallPanel, CallManager) and from the screen's closures (CallScreenPage.cs, .2.cs).
    public static partial class CallScreenPage
    {
        /// <summary>
        /// Immutable: every change goes through with, which copies all fields and replaces only the
        /// ones it is given.
        /// </summary>
        public sealed class Model
        {
            /// <summary>
            /// A new screen starts with the speaker on and the front camera selected unless the
            /// caller says otherwise.
            /// </summary>
            public Model(string internalId, CallInfo info, CallManager.CallState state, bool accepted, bool isMicrophoneOn, bool ended, bool isSpeakerOn = true, bool isFrontCamera = true)
            {
                this.isSpeakerOn = isSpeakerOn;
                this.isFrontCamera = isFrontCamera;
                this.internalId = internalId;
                this.info = info;
                this.state = state;
                this.accepted = accepted;
                this.isMicrophoneOn = isMicrophoneOn;
                this.ended = ended;
            }
            public string internalId { get; }
            public CallInfo info { get; }
            /// <summary>The last state the call manager reported; null before the first.</summary>
            public CallManager.CallState state { get; }
            /// <summary>True once the user accepted the incoming call here.</summary>
            public bool accepted { get; }
            public bool isMicrophoneOn { get; }
            public bool ended { get; }
            public bool isSpeakerOn { get; }
            /// <summary>Which camera a video call sends.</summary>
            public bool isFrontCamera { get; }
        }

        /// <summary>A screen left during its call comes back as it was (its state kept current meanwhile); any other starts anew.</summary>
        public static Model create(string internalId, CallInfo info) => left.TryRemove(internalId, out var kept) ? kept : new Model(internalId, info, null, false, true, false);

        /// <summary>
        /// Models of screens left during a call, keyed by internalId. onBack writes to it, the
        /// static sessionEvents callback writes to it and removes from it, and create removes from
        /// it, so it is a concurrent dictionary.
        /// </summary>
        static readonly System.Collections.Concurrent.ConcurrentDictionary<string, Model> left = new System.Collections.Concurrent.ConcurrentDictionary<string, Model>();
        /// <summary>
        /// Built once with the class's static fields. It only touches ids already in left, so a
        /// call whose screen is open is tracked through that screen's own subscription and not
        /// here.
        /// </summary>
        static readonly IDisposable leftStates = CallManager.sessionEvents.Sub(FuncConvert.FromAction((Tuple<string, CallManager.SessionEvent> e) =>
        {
            // The else belongs to the inner if. Ended drops the kept model, so a later create
            // starts fresh; any other state replaces only the state and keeps accepted,
            // microphone, speaker and camera as the user left them.
            if (e.Item2.IsOnStateChanged && left.TryGetValue(e.Item1, out var kept))
                if (e.Item2.State.Equals(CallManager.CallState.Ended)) left.TryRemove(e.Item1, out _);
                else left[e.Item1] = with(kept, e.Item2.State);
        }));

        /// <summary>The screen's start: the states of its call come as StateChanged.</summary>
        public static Tuple<Cmds, FSharpList<IDisposable>> start(Model model, FSharpFunc<Message, Unit> dispatch)
        {
            // Events for every call arrive here; only this screen's internalId and only state
            // changes become messages.
            IDisposable sub = CallManager.sessionEvents.Sub(FuncConvert.FromAction((Tuple<string, CallManager.SessionEvent> e) =>
            {
                if (e.Item1 == model.internalId && e.Item2.IsOnStateChanged) dispatch.Invoke(Message.NewStateChanged(e.Item2.State));
            }));
            // The screen shows its call: no strip to return to it.
            BackToCallPanel.post.Invoke(BackToCallPanel.Message.HideCall);
            // No command at start; the subscription is returned in the list beside the command so
            // the screen's owner can dispose it.
            return Tuple.Create(Cmd.none<Message>(), FSharpList<IDisposable>.Cons(sub, FSharpList<IDisposable>.Empty));
        }

        /// <summary>Back leaves the screen; during the call the strip over the pages brings it back.</summary>
        public static bool onBack(Model model, FSharpFunc<Message, Unit> dispatch)
        {
            // An ended call is not kept, so reopening it after the end goes through create and
            // gets a fresh model.
            if (!model.ended)
            {
                left[model.internalId] = model;
                BackToCallPanel.post.Invoke(BackToCallPanel.Message.NewShowCall(model.internalId, model.info));
            }
            // True on both paths, ended or not.
            return true;
        }

        /// <summary>
        /// Arguments left null keep the current value, so state can never be set back to null
        /// through this helper.
        /// </summary>
        static Model with(Model m, CallManager.CallState state = null, bool? accepted = null, bool? isMicrophoneOn = null, bool? ended = null, bool? isSpeakerOn = null, bool? isFrontCamera = null) =>
            new Model(m.internalId, m.info, state ?? m.state, accepted ?? m.accepted, isMicrophoneOn ?? m.isMicrophoneOn, ended ?? m.ended, isSpeakerOn ?? m.isSpeakerOn, isFrontCamera ?? m.isFrontCamera);

        /// <summary>
        /// Wraps a side effect as a command: the action runs when the command executes, after
        /// update has returned, and it produces no message.
        /// </summary>
        static Cmds run(Action action) => Cmd.ofAsyncMsgOption(ExtraTopLevelOperators.DefaultAsyncBuilder.Delay(FuncConvert.FromFunc((Unit _) =>
        {
            action();
            return ExtraTopLevelOperators.DefaultAsyncBuilder.Return<FSharpOption<Message>>(null);
        })));

        public static Tuple<Model, Cmds, NavigationMessage> update(Message msg, Model model)
        {
            // StateChanged is matched by type before the switch; its tag is 3, which would
            // otherwise fall into the default branch.
            if (msg is Message.StateChanged changed)
            {
                // The call ended elsewhere (the other side, the notification): the screen closes once.
                bool close = changed.state.Equals(CallManager.CallState.Ended) && !model.ended;
                // Example: ended is false and Ended arrives, so the model becomes ended and the
                // screen pops. A second Ended gives close false and NoOp. If the user already
                // pressed End, ended is true and nothing pops again.
                return Tuple.Create(with(model, changed.state, ended: model.ended || changed.state.Equals(CallManager.CallState.Ended)), Cmd.none<Message>(), close ? NavigationMessage.Pop : NavigationMessage.NoOp);
            }
            switch (msg.Tag)
            {
                // Accept (tag 0) marks the model accepted right away, which hides the Accept
                // button. acceptIncoming's result is mapped to no message.
                case 0:
                    return Tuple.Create(with(model, accepted: true),
                        Cmd.ofAsyncMsgOption(global::Async.map(FuncConvert.FromFunc((Unit _) => (FSharpOption<Message>)null), CallManager.CallInitializer.acceptIncoming(model.internalId))),
                        NavigationMessage.NoOp);
                // End (tag 1): a repeated tap on an ended screen does nothing.
                case 1:
                    if (model.ended)
                        return Tuple.Create(model, Cmd.none<Message>(), NavigationMessage.NoOp);
                    // ended is set before endCall runs, so the StateChanged Ended that follows
                    // does not pop the page a second time.
                    return Tuple.Create(with(model, ended: true), run(() => CallManager.CallSession.endCall(model.internalId)), NavigationMessage.Pop);
                case 4:
                    // The new value is computed once and captured, so the command sends the same
                    // value the model now shows.
                    bool speaker = !model.isSpeakerOn;
                    return Tuple.Create(with(model, isSpeakerOn: speaker), run(() => CallManager.CallSession.setSpeaker(model.internalId, speaker)), NavigationMessage.NoOp);
                case 5:
                    // As with the speaker, the camera choice in the model and the one sent to
                    // switchCamera are the same captured value.
                    bool front = !model.isFrontCamera;
                    return Tuple.Create(with(model, isFrontCamera: front), run(() => CallManager.CallSession.switchCamera(model.internalId, front)), NavigationMessage.NoOp);
                // With StateChanged handled above, only ToggleMicrophone (tag 2) reaches this
                // branch.
                default:
                    bool on = !model.isMicrophoneOn;
                    return Tuple.Create(with(model, isMicrophoneOn: on), run(() => CallManager.CallSession.setMicrophone(model.internalId, on)), NavigationMessage.NoOp);
            }
        }

        /// <summary>One round button of the bottom row: its circle (first child, recoloured while pressed), its icon, and its caption below.</summary>
        static ViewElement roundButton(Tuple<string, string> icon, Color color, string caption, FSharpFunc<Unit, Unit> onTap, int column)
        {
            // The button's width and height in layout units, taken from the shared call-screen
            // layout.
            double size = global::App.Layout.CallScreenLayout.buttonSize;
            var circleAttribs = new AttributesBuilder(2);
            circleAttribs.Add(ViewAttributes.BackgroundColorAttribKey, color);
            // A corner radius of half the size turns the square frame into a circle.
            circleAttribs.Add(ViewAttributes.FrameCornerRadiusAttribKey, size / 2.0);
            var circle = ViewElement.Create<Frame>(new FrameFactory(), new FrameUpdater(), new FrameKeyedNoOp(), circleAttribs)
                .WithAttribute(ViewAttributes.LayoutFlagsAttribKey, AbsoluteLayoutFlags.All)
                .WithAttribute(ViewAttributes.LayoutBoundsAttribKey, new Rectangle(0.0, 0.0, 1.0, 1.0));

            var glyphAttribs = new AttributesBuilder(6);
            glyphAttribs.Add(ViewAttributes.FontFamilyAttribKey, icon.Item2);
            // The glyph is half the button size; icon.Item1 is its text and icon.Item2 its font
            // family.
            glyphAttribs.Add(ViewAttributes.FontSizeAttribKey, Fonts.size(size / 2.0));
            glyphAttribs.Add(ViewAttributes.TextAttribKey, icon.Item1);
            glyphAttribs.Add(ViewAttributes.TextColorAttribKey, Color.White);
            glyphAttribs.Add(ViewAttributes.HorizontalTextAlignmentAttribKey, TextAlignment.Center);
            glyphAttribs.Add(ViewAttributes.VerticalTextAlignmentAttribKey, TextAlignment.Center);
            var glyph = ViewElement.Create<Label>(new LabelFactory(), new LabelUpdater(), new LabelKeyedNoOp(), glyphAttribs)
                .WithAttribute(ViewAttributes.LayoutFlagsAttribKey, AbsoluteLayoutFlags.All)
                .WithAttribute(ViewAttributes.LayoutBoundsAttribKey, new Rectangle(0.0, 0.0, 1.0, 1.0));

            var effectAttribs = new AttributesBuilder(2);
            // The pressed colour is the button colour at 80% luminosity, for example 0.5 becomes
            // 0.4. The reset applier restores the original colour on release.
            new ApplyStyleAttributeBuilder(effectAttribs).Invoke(new TappedColorApplier(color.WithLuminosity(color.Luminosity * 0.8)));
            new ResetStyleAttributeBuilder(effectAttribs).Invoke(new BackgroundColorApplier(color));
            var effect = ViewElement.Create<XamarinTapEffect>(new CustomizableTapEffectFactory(), new CustomizableTapEffectStyleUpdater(), new TapGestureKeyedNoOp(), effectAttribs);

            var tapAttribs = new AttributesBuilder(1);
            tapAttribs.Add(ViewAttributes.CommandAttribKey, onTap);
            var tap = ViewElement.Create<TapGestureRecognizer>(new TapGestureRecognizerFactory(), new TapGestureRecognizerUpdater(), new TapGestureKeyedNoOp(), tapAttribs);

            var buttonAttribs = new AttributesBuilder(5);
            // Children draw in order, so the glyph sits on top of the circle.
            buttonAttribs.Add(ViewAttributes.ChildrenAttribKey, new[] { circle, glyph });
            buttonAttribs.Add(ViewAttributes.EffectsAttribKey, new[] { effect });
            buttonAttribs.Add(ViewAttributes.WidthRequestAttribKey, size);
            buttonAttribs.Add(ViewAttributes.HeightRequestAttribKey, size);
            buttonAttribs.Add(ViewAttributes.HorizontalOptionsAttribKey, LayoutOptions.Center);
            var button = ViewElement.Create<AbsoluteLayout>(new AbsoluteLayoutFactory(), new AbsoluteLayoutUpdater(), new AbsoluteLayoutAttachedPropertiesUpdater(), buttonAttribs);

            var captionAttribs = new AttributesBuilder(4);
            captionAttribs.Add(ViewAttributes.TextAttribKey, caption);
            captionAttribs.Add(ViewAttributes.TextColorAttribKey, Color.White);
            captionAttribs.Add(ViewAttributes.FontSizeAttribKey, Fonts.size(13.0));
            captionAttribs.Add(ViewAttributes.HorizontalTextAlignmentAttribKey, TextAlignment.Center);
            var captionLabel = ViewElement.Create<Label>(new CaptionLabelFactory(), new CaptionLabelUpdater(), new CaptionLabelAttachedPropertiesNoOp(), captionAttribs);

            // The tap is on the button with its caption, so either reacts.
            return View.StackLayout(children: new[] { button, captionLabel }, spacing: 8.0, gestureRecognizers: new[] { tap }).WithColumn(column);
        }

        /// <summary>
        /// The caller supplies the factory, updater and attached-property closures, so the header
        /// and footer labels are built through their own closure types while sharing these
        /// attributes.
        /// </summary>
        static ViewElement label(string text, double size, FSharpFunc<Unit, Label> factory, OptimizedClosures.FSharpFunc<FSharpValueOption<ViewElement>, ViewElement, Label, Unit> updater,
            OptimizedClosures.FSharpFunc<int, FSharpValueOption<ViewElement>, ViewElement, object, Unit> noOp)
        {
            var attribs = new AttributesBuilder(4);
            attribs.Add(ViewAttributes.TextAttribKey, text);
            attribs.Add(ViewAttributes.TextColorAttribKey, Color.White);
            attribs.Add(ViewAttributes.FontSizeAttribKey, Fonts.size(size));
            attribs.Add(ViewAttributes.HorizontalTextAlignmentAttribKey, TextAlignment.Center);
            return ViewElement.Create<Label>(factory, updater, noOp, attribs);
        }

        /// <summary>
        /// The peer's name and the call's state over the buttons: Accept (an incoming call not yet
        /// accepted), the microphone and End.
        /// </summary>
        public static ViewElement view(Model model, FSharpFunc<Message, Unit> dispatch)
        {
            // Before any state arrives the call type is shown; Connecting is shown as the
            // localized text, and any other state as its ToString.
            var state = model.state;
            string status = state == null
                ? model.info.Type.ToString()
                : state.Equals(CallManager.CallState.Connecting) ? global::Localization.Resources.ConnectingPanel_Connecting : state.ToString();
            var header = View.StackLayout(
                children: new[]
                {
                    label(model.info.Name, 28.0, new HeaderLabelFactory(), new HeaderLabelUpdater(), new HeaderLabelAttachedPropertiesNoOp()),
                    label(status, 17.0, new FooterLabelFactory(), new FooterLabelUpdater(), new FooterLabelAttachedPropertiesNoOp()),
                },
                spacing: 8.0, verticalOptions: LayoutOptions.Center);

            // Accept is offered only for an incoming call that has not been accepted and has no
            // state reported yet; once any state arrives, Accept disappears even if it was never
            // pressed.
            bool canAccept = model.info.Type.IsIncoming && !model.accepted && state == null;
            // Incoming calls get Accept and End in columns 0 and 1. Otherwise microphone, speaker
            // and End use columns 0 to 2, and a video call adds the camera switch in column 3.
            var buttons = canAccept
                ? new[]
                {
                    roundButton(Icons.incomingCallCircuit, Colors.succeedCall, "Accept", new AcceptDispatcher(dispatch), 0),
                    roundButton(Icons.dropCallCircuit, Colors.failedCall, "End", new EndMessageDispatcher(dispatch), 1),
                }
                : new[]
                {
                    roundButton(Icons.micCircuit, model.isMicrophoneOn ? Colors.sea_green : Color.Gray, model.isMicrophoneOn ? "Microphone on" : "Microphone off", new ToggleMicrophoneDispatcher(dispatch), 0),
                    roundButton(Icons.notificationCircuit, model.isSpeakerOn ? Colors.sea_green : Color.Gray, model.isSpeakerOn ? "Speaker on" : "Speaker off",
                        FuncConvert.FromAction((Unit _) => dispatch.Invoke(Message.ToggleSpeaker)), 1),
                    roundButton(Icons.dropCallCircuit, Colors.failedCall, "End", new EndMessageDispatcher(dispatch), 2),
                }.Concat(model.info.IsVideo
                    ? new[] { roundButton(Icons.arrowRight, Color.Gray, model.isFrontCamera ? "Front camera" : "Back camera", FuncConvert.FromAction((Unit _) => dispatch.Invoke(Message.SwitchCamera)), 3) }
                    : new ViewElement[0]).ToArray();
            var rowAttribs = new AttributesBuilder(5);
            // One star column per button gives 2, 3 or 4 equal columns to match the buttons.
            rowAttribs.Add(ViewAttributes.ColumnDefinitionsAttribKey, buttons.Select(_ => InputTypes.Dimension.Star).ToArray());
            rowAttribs.Add(ViewAttributes.ColumnSpacingAttribKey, global::App.Layout.CallScreenLayout.buttonSpacing);
            // Only bottom padding is set: the 16-unit spacing plus the bottom safe-area inset on
            // iOS, for example 16 + 34 = 50 with a 34 inset, and 16 elsewhere.
            rowAttribs.Add(ViewAttributes.PaddingAttribKey, new Thickness(0.0, 0.0, 0.0, Size.spacingBetweenButtons + Size.safeAreaOffset));
            rowAttribs.Add(ViewAttributes.ChildrenAttribKey, buttons);
            // Puts the button row in the screen grid's second row.
            rowAttribs.Add(ViewAttributes.RowAttribKey, 1);
            var row = ViewElement.Create<Grid>(new GridFactory(), new GridUpdater(), new GridAttachedPropertiesUpdater(), rowAttribs);

            var screenAttribs = new AttributesBuilder(3);
            // The header takes the star row and fills the space left over; the buttons' auto row
            // sizes to its content at the bottom.
            screenAttribs.Add(ViewAttributes.RowDefinitionsAttribKey, new[] { InputTypes.Dimension.Star, InputTypes.Dimension.Auto });
            screenAttribs.Add(ViewAttributes.BackgroundColorAttribKey, Colors.basic_dark87);
            screenAttribs.Add(ViewAttributes.ChildrenAttribKey, new[] { header, row });
            return ViewElement.Create<Grid>(new GridFactory(), new GridUpdater(), new GridAttachedPropertiesUpdater(), screenAttribs);
        }
    }
}
