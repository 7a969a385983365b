/*
 * Runs the page for starting a call, in the Fabulous update/view style. start loads all stored
 * contacts asynchronously and feeds them back as ContactsLoaded. update keys them by id into
 * Model, and view lists them filtered by SearchText. A tap dispatches Call, which creates an
 * outgoing call; on success that emits Navigate, and update turns Navigate into a Push of the call
 * screen, returned as the third element of its result.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Fabulous;
using Fabulous.XamarinForms;
using Messenger.Models.ChatsInfoPage;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Control;
using Microsoft.FSharp.Core;
using MtProto.Api.Scheme.Common;
using Xamarin.Forms;
using View = Fabulous.XamarinForms.View;
using Platform = Messenger.Platform;
using Cmds = Microsoft.FSharp.Collections.FSharpList<Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Core.FSharpFunc<Messenger.NewCallPage.Message, Microsoft.FSharp.Core.Unit>, Microsoft.FSharp.Core.Unit>>;

namespace Messenger
{
    /// <summary>
    /// The page that picks whom to call (the calls page's "new call" row), written from its callers
    /// (AppPageCache.SettingsCallsViews/.HelpCallsModels, App/Layout/NewCallPageDefaults.cs): the contacts, a tap calls one.
    /// </summary>
    public static class NewCallPage
    {
        internal const string Tag = "Messenger/NewCallPage";

        /// <summary>The page the calls page opens.</summary>
        public static AppPage page => AppPage.NewCall;

        /// <summary>
        /// Holds no list of rows; view builds them again from Users on every render.
        /// </summary>
        public sealed class Model
        {
            public Model(Dictionary<int, UserEntry> users, Dictionary<int, UserStatus> statuses, SearchStatus search, string searchText)
            {
                Users = users;
                Statuses = statuses;
                Search = search;
                SearchText = searchText;
            }
            /// <summary>The contacts by user id.</summary>
            public Dictionary<int, UserEntry> Users { get; }
            /// <summary>
            /// Holds an entry only for users whose Status option is set, unwrapped.
            /// </summary>
            public Dictionary<int, UserStatus> Statuses { get; }
            public SearchStatus Search { get; }
            public string SearchText { get; }
        }

        public abstract class Message
        {
            public sealed class ContactsLoaded : Message { public readonly FSharpList<UserEntry> item; public ContactsLoaded(FSharpList<UserEntry> item) { this.item = item; } }
            /// <summary>
            /// video defaults to false, so a plain row tap places an audio call.
            /// </summary>
            public sealed class Call : Message { public readonly int userId; public readonly bool video; public Call(int userId, bool video = false) { this.userId = userId; this.video = video; } }
            public sealed class Navigate : Message { public readonly AppPage page; public Navigate(AppPage page) { this.page = page; } }
            public static Message NewContactsLoaded(FSharpList<UserEntry> item) => new ContactsLoaded(item);
            public static Message NewCall(int userId, bool video = false) => new Call(userId, video);
            public static Message NewNavigate(AppPage page) => new Navigate(page);
        }

        /// <summary>
        /// The initial model is taken from NewCallPageDefaults.DefaultModel.
        /// </summary>
        public static Model empty => global::App.Layout.NewCallPageDefaults.DefaultModel;

        /// <summary>The page's start: loads the contacts from the store.</summary>
        public static Tuple<Cmds, FSharpList<IDisposable>> start(FSharpFunc<Message, Unit> dispatch) =>
            Tuple.Create(Cmd.ofAsyncMsg(global::Async.map(FuncConvert.FromFunc<FSharpList<UserEntry>, Message>(Message.NewContactsLoaded),
                Messenger.Shared.Storage.Contacts.getAllAsync())), FSharpList<IDisposable>.Empty);

        /// <summary>
        /// Pairs a model and its commands with NavigationMessage.NoOp. Every message except
        /// Navigate returns through this helper.
        /// </summary>
        static Tuple<Model, Cmds, NavigationMessage> only(Model m, Cmds cmd) => Tuple.Create(m, cmd, NavigationMessage.NoOp);

        public static Tuple<Model, Cmds, NavigationMessage> update(Message msg, Model model)
        {
            switch (msg)
            {
                case Message.ContactsLoaded m:
                    // Duplicate user ids in the loaded list make ToDictionary throw an
                    // ArgumentException.
                    var users = m.item.ToDictionary(u => u.Id);
                    var statuses = m.item.Where(u => u.Status != null).ToDictionary(u => u.Id, u => u.Status.Value);
                    // The search state and text are carried over, so a list arriving late keeps
                    // what was typed.
                    return only(new Model(users, statuses, model.Search, model.SearchText), Cmd.none<Message>());
                case Message.Call m:
                    // A created call opens its screen; a failure is reported the way the calls page does.
                    var builder = ExtraTopLevelOperators.DefaultAsyncBuilder;
                    // Builds an async chain: an Ok result becomes a Navigate to CallScreen with
                    // the call's id and info. An error is passed to
                    // CallsPage.HandleCreateCallError, whose own message is discarded, and the
                    // chain ends with None.
                    var call = builder.Bind(CallManager.CallInitializer.createOutgoing(m.userId, m.video),
                        FuncConvert.FromFunc((FSharpResult<Tuple<string, Platform.Calls.CallsApi.CallInfo>, Platform.Calls.CallsApi.CreateCallError> r) =>
                            r.IsOk
                                ? builder.Return(FSharpOption<Message>.Some(Message.NewNavigate(AppPage.NewCallScreen(r.ResultValue.Item1, r.ResultValue.Item2))))
                                : builder.Bind(CallsPage.HandleCreateCallError(r, null), FuncConvert.FromFunc((FSharpOption<CallsPage.Message> _) => builder.Return<FSharpOption<Message>>(null)))));
                    // ofAsyncMsgOption dispatches only Some results, so a failed call sends no
                    // message. The model is left unchanged.
                    return only(model, Cmd.ofAsyncMsgOption(call));
                case Message.Navigate m:
                    // Unlike every other message, this returns a Push rather than NoOp, which
                    // hands the navigation to the caller.
                    return Tuple.Create(model, Cmd.none<Message>(), NavigationMessage.NewPush(m.page));
                default:
                    return only(model, Cmd.none<Message>());
            }
        }

        /// <summary>
        /// Joins the present, non-empty name parts with a space. FirstName "Ann" with no LastName
        /// gives "Ann", and both missing gives "".
        /// </summary>
        static string name(UserEntry u) =>
            string.Join(" ", new[] { u.FirstName?.Value, u.LastName?.Value }.Where(s => !string.IsNullOrEmpty(s)));

        /// <summary>
        /// Returns the online label only when the user's stored status is UserStatusOnline. Any
        /// other status, and users with no entry, get "".
        /// </summary>
        static string status(Model model, int id) =>
            model.Statuses.TryGetValue(id, out var s) && s is UserStatus.UserStatusOnline ? global::Localization.Resources.UserStatus_Online : "";

        public static ViewElement view(Model model, FSharpFunc<Message, Unit> dispatch)
        {
            // Skips the user's own entry and keeps names containing SearchText case-insensitively;
            // an empty search keeps all. For example, "an" keeps "Ann Lee" and "Joan". Rows are
            // sorted by name, and each row's key is "new_call_" plus the id.
            var rows = model.Users.Values
                .Where(u => !u.Self && (string.IsNullOrEmpty(model.SearchText) || name(u).IndexOf(model.SearchText, StringComparison.OrdinalIgnoreCase) >= 0))
                .OrderBy(name)
                .Select(u => View.StackLayout(
                    children: new[]
                    {
                        View.Label(text: name(u), fontSize: Fonts.size(17.0), fontFamily: Fonts.mainRegular, textColor: Color.Black),
                        View.Label(text: status(model, u.Id), fontSize: Fonts.size(14.0), fontFamily: Fonts.mainRegular, textColor: Colors.basic_dark06),
                        View.Label(text: "Video call", fontSize: Fonts.size(14.0), fontFamily: Fonts.mainRegular, textColor: Colors.sea_green,
                            gestureRecognizers: new[] { View.TapGestureRecognizer(FuncConvert.FromAction((Unit _) => dispatch.Invoke(Message.NewCall(u.Id, true)))) }),
                    },
                    padding: new Thickness(16.0, 8.0),
                    key: "new_call_" + u.Id,
                    gestureRecognizers: new[] { View.TapGestureRecognizer(FuncConvert.FromAction((Unit _) => dispatch.Invoke(Message.NewCall(u.Id)))) }));
            // The lazy query is evaluated here into a list, once per render.
            return View.ScrollView(content: View.StackLayout(children: rows.ToList(), spacing: 0.0), backgroundColor: Colors.white);
        }
    }
}
