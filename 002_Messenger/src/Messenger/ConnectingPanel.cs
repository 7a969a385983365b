/*
 * Shows a full-width label at the top of a page while the current messaging client is not
 * connected. init subscribes to connection changes, and on each one it dispatches
 * ConnectionChanged with the state read fresh from Shared.Client.current, not the emitted value.
 * It also runs the initial commands once. update turns that state into the flags the Model holds,
 * and view reads those flags to decide visibility and wording.
 */
using System;
using Fabulous;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Control;
using Microsoft.FSharp.Core;
using Xamarin.Forms;
using ConnectionState = MtProto.Client.Client.ConnectionState;
using FView = Fabulous.XamarinForms.View;

namespace Messenger
{
    /// <summary>
    /// The strip over every page that shows while the current client is not connected.
    /// isVisible: the strip shows.
    /// </summary>
    [CompilationMapping(SourceConstructFlags.Module)]
    public static class ConnectingPanel
    {
        internal const string Tag = "Messenger/ConnectingPanel";

        public sealed class Model
        {
            public readonly ConnectionState connectionState;
            public readonly bool isVisible;
            /// <summary>
            /// Incremented by one on every update, so it counts the connection changes handled.
            /// </summary>
            public readonly int changes;
            /// <summary>
            /// True for Disconnected or Failed, which switches the text to the waiting-for-network
            /// wording; any other unconnected state shows the connecting wording.
            /// </summary>
            public readonly bool networkLost;

            public Model(ConnectionState connectionState, bool isVisible, int changes, bool networkLost)
            {
                this.connectionState = connectionState;
                this.isVisible = isVisible;
                this.changes = changes;
                this.networkLost = networkLost;
            }
        }

        public abstract class Message
        {
            public static Message NewConnectionChanged(ConnectionState item) => new ConnectionChanged(item);

            public sealed class ConnectionChanged : Message
            {
                public readonly ConnectionState Item;
                internal ConnectionChanged(ConnectionState item) { Item = item; }
            }
        }

        /// <summary>
        /// With no current client the state is reported as New, which update treats as not
        /// connected, so the strip shows.
        /// </summary>
        static ConnectionState currentState()
        {
            Shared.Client.MessengerClient client = Shared.Client.current;
            return client == null ? ConnectionState.New : client.ConnectionState;
        }

        /// <summary>
        /// The first command: the state of the current client now.
        /// </summary>
        [Serializable]
        internal sealed class ConnectWorkflow : FSharpFunc<Unit, FSharpAsync<Message>>
        {
            public override FSharpAsync<Message> Invoke(Unit unitVar) =>
                ExtraTopLevelOperators.DefaultAsyncBuilder.Return(Message.NewConnectionChanged(currentState()));
        }

        /// <summary>
        /// Follows every connection change (the current client's state is read again each time).
        /// </summary>
        public static Tuple<FSharpList<FSharpFunc<FSharpFunc<T, Unit>, Unit>>, FSharpList<IDisposable>> init<T>(FSharpFunc<Message, Unit> dispatch)
        {
            // The emitted value is ignored and the current client is read again on each
            // notification, so a client swapped since subscribing is still reflected. The
            // subscription goes back in the disposables list so the caller can end it.
            IDisposable changes = ObservableModule.Subscribe(
                FuncConvert.FromAction((ConnectionState _) => dispatch.Invoke(Message.NewConnectionChanged(currentState()))),
                ConnectionState.Connected.Observe());
            // Each initial command is invoked right away with this dispatch, before init returns,
            // rather than being handed back; the returned command list is always empty.
            FSharpList<FSharpFunc<FSharpFunc<Message, Unit>, Unit>> first = global::App.Layout.ConnectingPanelState.initialCommand;
            foreach (FSharpFunc<FSharpFunc<Message, Unit>, Unit> command in first)
                command.Invoke(dispatch);
            return Tuple.Create(FSharpList<FSharpFunc<FSharpFunc<T, Unit>, Unit>>.Empty, FSharpList<IDisposable>.Cons(changes, FSharpList<IDisposable>.Empty));
        }

        public static Tuple<Model, FSharpList<FSharpFunc<FSharpFunc<Message, Unit>, Unit>>, NavigationMessage> update(Message msg, Model model)
        {
            // ConnectionChanged is the only message case, so the cast holds for every message
            // built by NewConnectionChanged. Example: Disconnected gives shows true and
            // networkLost true, while Connected gives both false and hides the strip.
            ConnectionState state = ((Message.ConnectionChanged)msg).Item;
            bool shows = state.Tag != ConnectionState.Connected.Tag;
            bool networkLost = state.Tag == ConnectionState.Disconnected.Tag || state.Tag == ConnectionState.Failed.Tag;
            return Tuple.Create(new Model(state, shows, model.changes + 1, networkLost), FSharpList<FSharpFunc<FSharpFunc<Message, Unit>, Unit>>.Empty, NavigationMessage.NoOp);
        }

        /// <summary>
        /// Kept at the top by LayoutOptions.Start; when connected it is hidden through isVisible
        /// rather than removed.
        /// </summary>
        public static ViewElement view(Model model, FSharpFunc<Message, Unit> dispatch) =>
            FView.Label(
                text: model.networkLost ? global::Localization.Resources.ConnectingPanel_WaitingForNetwork : global::Localization.Resources.ConnectingPanel_Connecting,
                horizontalTextAlignment: TextAlignment.Center,
                verticalOptions: LayoutOptions.Start,
                padding: new Thickness(4.0),
                textColor: Color.White,
                backgroundColor: Color.FromHex("#5A8BD6"),
                isVisible: model.isVisible);
    }
}
