/*
 * Runs the return-to-call strip as a small Fabulous loop: post raises a private event, init
 * subscribes dispatch to it, update records or clears the running call and toggles the shared
 * hidden flag, and view draws a green label. A tap sends ReturnToCall, which update turns into a
 * navigation message for the call screen of the stored call.
 */
using System;
using Fabulous;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Control;
using Microsoft.FSharp.Core;
using Xamarin.Forms;
using CallInfo = Messenger.Platform.Calls.CallsApi.CallInfo;
using FView = Fabulous.XamarinForms.View;

namespace Messenger
{
    /// <summary>
    /// The strip over every page while a call runs and its screen is not shown; a tap opens the
    /// call screen again. The calls part posts ShowCall / HideCall (post). isHidden: the strip is hidden.
    /// </summary>
    [CompilationMapping(SourceConstructFlags.Module)]
    public static class BackToCallPanel
    {
        public sealed class Model
        {
            /// <summary>
            /// One ref is shared by every Model built from initial, so update flips it in place and
            /// view reads the current value.
            /// </summary>
            public readonly FSharpRef<bool> isHidden;
            /// <summary>
            /// Internal id and call info of the shown call; None after HideCall.
            /// </summary>
            public readonly FSharpOption<Tuple<string, CallInfo>> call;

            public Model(FSharpRef<bool> isHidden, FSharpOption<Tuple<string, CallInfo>> call)
            {
                this.isHidden = isHidden;
                this.call = call;
            }
        }

        public abstract class Message
        {
            public static Message NewShowCall(string internalId, CallInfo info) => new ShowCall(internalId, info);
            public static Message HideCall { get; } = new _HideCall();
            public static Message ReturnToCall { get; } = new _ReturnToCall();

            public sealed class ShowCall : Message
            {
                public readonly string internalId;
                public readonly CallInfo info;
                internal ShowCall(string internalId, CallInfo info) { this.internalId = internalId; this.info = info; }
            }

            internal sealed class _HideCall : Message { }

            internal sealed class _ReturnToCall : Message { }
        }

        /// <summary>
        /// Starts hidden, with no call.
        /// </summary>
        public static Model initial { get; } = new Model(new FSharpRef<bool>(true), null);

        static readonly FSharpEvent<Message> messages = new FSharpEvent<Message>();

        /// <summary>
        /// FSharpEvent keeps no messages, so a message posted before init has subscribed reaches no
        /// one.
        /// </summary>
        public static FSharpFunc<Message, Unit> post { get; } = FuncConvert.FromAction((Message msg) => messages.Trigger(msg));

        public static Tuple<FSharpList<FSharpFunc<FSharpFunc<T, Unit>, Unit>>, FSharpList<IDisposable>> init<T>(FSharpFunc<Message, Unit> dispatch)
        {
            // The subscription goes back with the loop's disposables; disposing it stops posted
            // messages from reaching dispatch.
            IDisposable subscription = ObservableModule.Subscribe(dispatch, messages.Publish);
            return Tuple.Create(FSharpList<FSharpFunc<FSharpFunc<T, Unit>, Unit>>.Empty, FSharpList<IDisposable>.Cons(subscription, FSharpList<IDisposable>.Empty));
        }

        public static Tuple<Model, FSharpList<FSharpFunc<FSharpFunc<Message, Unit>, Unit>>, NavigationMessage> update<T>(Message msg, Model model)
        {
            FSharpList<FSharpFunc<FSharpFunc<Message, Unit>, Unit>> none = FSharpList<FSharpFunc<FSharpFunc<Message, Unit>, Unit>>.Empty;
            switch (msg)
            {
                case Message.ShowCall show:
                    // A new ShowCall replaces any stored call.
                    model.isHidden.Value = false;
                    return Tuple.Create(new Model(model.isHidden, FSharpOption<Tuple<string, CallInfo>>.Some(Tuple.Create(show.internalId, show.info))), none, NavigationMessage.NoOp);
                case Message._HideCall _:
                    model.isHidden.Value = true;
                    return Tuple.Create(new Model(model.isHidden, null), none, NavigationMessage.NoOp);
                // ReturnToCall: with no stored call it does nothing; otherwise it asks to push the
                // call screen.
                default:
                    if (model.call == null)
                        return Tuple.Create(model, none, NavigationMessage.NoOp);
                    // The function given with the push receives the current page and returns None
                    // when that page is already the CallScreen with this internal id, otherwise
                    // Some of the new screen; for example, tapping on the chat list yields the
                    // screen, while tapping again on call "a"'s own screen yields None.
                    AppPage callScreen = AppPage.NewCallScreen(model.call.Value.Item1, model.call.Value.Item2);
                    // The call screen of this call is not pushed twice.
                    return Tuple.Create(model, none, NavigationMessage.NewPushOrUpdate(callScreen,
                        FuncConvert.FromFunc((AppPage current) => current is AppPage.CallScreen shown && shown.internalId == model.call.Value.Item1 ? null : FSharpOption<AppPage>.Some(callScreen))));
            }
        }

        /// <summary>
        /// The label shows while isHidden is false, and its tap recognizer dispatches ReturnToCall.
        /// </summary>
        public static ViewElement view(Model model, FSharpFunc<Message, Unit> dispatch) =>
            FView.Label(
                text: global::Localization.Resources.BackToCallPanel_ReturnToCall,
                horizontalTextAlignment: TextAlignment.Center,
                verticalOptions: LayoutOptions.Start,
                padding: new Thickness(6.0),
                textColor: Color.White,
                backgroundColor: Color.FromHex("#3CB371"),
                isVisible: !model.isHidden.Value,
                gestureRecognizers: new[] { FView.TapGestureRecognizer(FuncConvert.FromAction((Unit _) => dispatch.Invoke(Message.ReturnToCall))) });
    }
}
