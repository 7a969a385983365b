// SyncPage: the page signing in ends on (AppPage.Sync, pushed by StartPage.updateNext); written from
// its callers (AppPageCache.ViewSyncPage: Model, Message, view). It runs the first load and then
// opens the chats list in place of the sign-in pages.
using System;
using Fabulous;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Control;
using Microsoft.FSharp.Core;
using Xamarin.Forms;

namespace Messenger
{
    public static class SyncPage
    {
        public sealed class Model
        {
            /// <summary>AppPage.Sync's flag, and the first load's last reported state.</summary>
            public readonly bool item;
            public readonly FSharpOption<FirstLoad.LoadingState> state;
            public Model(bool item, FSharpOption<FirstLoad.LoadingState> state) { this.item = item; this.state = state; }
        }

        public abstract class Message
        {
            public static class Tags { public const int SetState = 0, Loaded = 1; }
            public abstract int Tag { get; }
            public sealed class SetState : Message { public readonly FirstLoad.LoadingState Item; public SetState(FirstLoad.LoadingState item) { Item = item; } public override int Tag => Tags.SetState; }
            sealed class Simple : Message { public override int Tag => Tags.Loaded; }
            public static Message Loaded { get; } = new Simple();
            public static Message NewSetState(FirstLoad.LoadingState item) => new SetState(item);
        }

        public static Model initModel(bool item) => new Model(item, null);

        /// <summary>Starts the first load; its states come back as SetState and its end as Loaded.</summary>
        public static FSharpList<FSharpFunc<FSharpFunc<Message, Unit>, Unit>> init(FSharpFunc<Message, Unit> dispatch)
        {
            var updateState = FSharpOption<FSharpFunc<FirstLoad.LoadingState, Unit>>.Some(FuncConvert.FromAction<FirstLoad.LoadingState>(s => dispatch.Invoke(Message.NewSetState(s))));
            var load = FirstLoad.load(updateState, Shared.Client.current);
            return Fabulous.Cmd.ofAsyncMsg(ExtraTopLevelOperators.DefaultAsyncBuilder.Bind(load, FuncConvert.FromFunc((Unit _) => ExtraTopLevelOperators.DefaultAsyncBuilder.Return(Message.Loaded))));
        }

        public static Tuple<Model, FSharpList<FSharpFunc<FSharpFunc<Message, Unit>, Unit>>, NavigationMessage> update(Message msg, Model model)
        {
            var none = FSharpList<FSharpFunc<FSharpFunc<Message, Unit>, Unit>>.Empty;
            if (msg is Message.SetState s)
                return Tuple.Create(new Model(model.item, FSharpOption<FirstLoad.LoadingState>.Some(s.Item)), none, NavigationMessage.NoOp);
            // Signed in: notifications and the push token are registered as a signed-in start does (MainPage).
            Runtime.registerNotifications.Invoke(null);
            PushTokenApi.registerDeviceForPushNotifications(Shared.Client.current);
            // The chats list replaces the sign-in pages, so back cannot return into them.
            long selfPeerId = (uint)Shared.Config.Current.SelfId | 4294967296L;
            return Tuple.Create(model, none, NavigationMessage.NewPushAndClear(AppPage.NewChatsInfoPage(Models.ChatsInfoPage.CommunicationType.Dialogs, selfPeerId)));
        }

        public static ViewElement view(Model model, FSharpFunc<Message, Unit> dispatch) =>
            Fabulous.XamarinForms.View.StackLayout(verticalOptions: LayoutOptions.Center, children: new[]
            {
                Fabulous.XamarinForms.View.Label(text: global::Localization.Resources.SyncPage_Syncing, horizontalTextAlignment: TextAlignment.Center),
                Fabulous.XamarinForms.View.Label(text: model.state == null ? string.Empty : model.state.Value.ToString(), horizontalTextAlignment: TextAlignment.Center),
            });
    }
}
