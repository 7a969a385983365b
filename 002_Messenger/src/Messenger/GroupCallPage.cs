/*
 * Drives one group-call page through an update/view pair. The model holds the chat's group id and
 * the user name. view turns them into a GroupCallView element with three keyed attributes, and
 * Updater copies those attributes onto the native control whenever Fabulous creates or refreshes
 * it. The control's ConferenceEnded callback dispatches the single message. update answers it by
 * keeping the model, issuing no command and popping the page.
 */
using System;
using Fabulous;
using Fabulous.XamarinForms;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using GroupCallControl = Messenger.Xamarin.GroupCallView.GroupCallView;
using Keys = Fabulous.Messenger.GroupCallView.GroupCallViewExtensions;
using Cmds = Microsoft.FSharp.Collections.FSharpList<Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Core.FSharpFunc<Messenger.GroupCallPage.Message, Microsoft.FSharp.Core.Unit>, Microsoft.FSharp.Core.Unit>>;

namespace Messenger
{
    /// <summary>
    /// The group call of a chat, written from its callers (AppPage.GroupCallPage, AppPageCache.CallLocationCreateViews/.ContactsCallModels/.GroupCallShell):
    /// the conference view (GroupCallView) for the chat's group as the user's name; when the
    /// conference ends the page closes.
    /// </summary>
    public static class GroupCallPage
    {
        public sealed class Model
        {
            public Model(long groupId, string username)
            {
                this.groupId = groupId;
                this.username = username;
            }
            public long groupId { get; }
            public string username { get; }
        }

        public sealed class Message
        {
            /// <summary>
            /// The constructor is private, so ConferenceEnded is the only instance and any Message
            /// can be compared by reference.
            /// </summary>
            Message() { }
            public static Message ConferenceEnded { get; } = new Message();
            public override string ToString() => "ConferenceEnded";
        }

        /// <summary>
        /// msg is not inspected because only one message exists: every dispatch leaves the model as
        /// it is, runs no command and pops the page.
        /// </summary>
        public static Tuple<Model, Cmds, NavigationMessage> update(Message msg, Model model) =>
            Tuple.Create(model, Cmd.none<Message>(), NavigationMessage.Pop);

        /// <summary>The conference's name: one per chat.</summary>
        public static string groupName(Model model) => "group" + model.groupId;

        /// <summary>
        /// Runs the standard view update first, then assigns all three keyed attributes from curr
        /// on every update, not only when they differ from prev.
        /// </summary>
        sealed class Updater : OptimizedClosures.FSharpFunc<FSharpValueOption<ViewElement>, ViewElement, GroupCallControl, Unit>
        {
            public override Unit Invoke(FSharpValueOption<ViewElement> prev, ViewElement curr, GroupCallControl target)
            {
                ViewBuilders.UpdateView(prev, curr, target);
                // view always adds these three keys, so each lookup here finds the value that view
                // set.
                target.GroupName = curr.TryGetAttributeKeyed(Keys.GroupName).Item;
                target.Username = curr.TryGetAttributeKeyed(Keys.Username).Item;
                target.ConferenceEnded = curr.TryGetAttributeKeyed(Keys.ConferenceEnded).Item;
                // F# unit is represented as null in C#.
                return null;
            }
        }

        public static ViewElement view(Model model, FSharpFunc<Message, Unit> dispatch)
        {
            // The capacity of 3 matches the three attributes added below.
            var attribs = new AttributesBuilder(3);
            // For a model with groupId 42, groupName gives "group42", so every user of the same
            // chat joins the same conference name.
            attribs.Add(Keys.GroupName, groupName(model));
            attribs.Add(Keys.Username, model.username);
            // Wrapping dispatch in an Action<Unit> lets the control signal the end of the call;
            // invoking it dispatches ConferenceEnded, which update turns into a Pop.
            attribs.Add(Keys.ConferenceEnded, new Action<Unit>(_ => dispatch.Invoke(Message.ConferenceEnded)));
            // The factory makes a fresh GroupCallView, Updater fills its properties, and attached
            // properties such as grid rows are left to ViewBuilders.
            return ViewElement.Create<GroupCallControl>(FuncConvert.FromFunc(() => new GroupCallControl()), new Updater(),
                FuncConvert.FromAction((int k, FSharpValueOption<ViewElement> p, ViewElement c, object t) => ViewBuilders.UpdateViewAttachedProperties(k, p, c, t)),
                attribs);
        }
    }
}
