/*
 * Defines the abstract page type. Every page carries an int Tag and a StaticKey that the internal
 * constructor sets once, and Key defaults to StaticKey unless a case overrides it. Pages without
 * arguments are shared Simple instances exposed as static properties, while pages with arguments
 * are built by the New factories, which create the nested sealed case classes. ToString returns
 * Key, and IsMainPage and IsStart are derived from Tag alone.
 */
using System;
using Microsoft.FSharp.Core;

namespace Messenger
{
    /// <summary>
    /// The pages of the app, laid out as an F# union: one nested class per case. Tag numbers the
    /// cases; StaticKey names the kind of page (one Xamarin.Forms page is cached per StaticKey);
    /// Key also names the page's arguments where two pages of one kind can stand in the stack.
    /// Cases whose models belong to pages not yet in the build stand in AppPage.Pages.cs.
    /// </summary>
    [Serializable]
    [CompilationMapping(SourceConstructFlags.SumType)]
    public abstract partial class AppPage
    {
        /// <summary>
        /// These tags take the values 0 to 22, and the web page tags continue at 80. Tags are
        /// matched by value, so any new constant must not reuse an existing number.
        /// </summary>
        public static class Tags
        {
            public const int Start = 0, Sync = 1, ChatsInfoPage = 2, Calls = 3, Contacts = 4, Chat = 5, ChatProfile = 6,
                Avatar = 7, CallScreen = 8, GroupCallPage = 9, DataStorage = 10, SoundSelection = 11, SelectPrivacyRules = 12,
                SelectPrivacyUsers = 13, TakePhotoVideo = 14, Images = 15, AudioPanel = 16, BackToCallPanel = 17,
                ConnectingPanel = 18, CreateGroup = 19, CreateChannel = 20, CreateDialog = 21, InviteContacts = 22;
        }

        /// <summary>
        /// Because the constructor is internal, cases can only be declared inside this assembly;
        /// tag and staticKey cannot change after construction.
        /// </summary>
        internal AppPage(int tag, string staticKey)
        {
            Tag = tag;
            StaticKey = staticKey;
        }

        public int Tag { get; }

        public string StaticKey { get; }

        /// <summary>
        /// Cases whose arguments must tell pages apart override this. Chat, for example, adds its
        /// id, while Sync keeps "sync_page" whatever its bool.
        /// </summary>
        public virtual string Key => StaticKey;

        /// <summary>
        /// The tab roots: the chats list, calls and contacts.
        /// </summary>
        public bool IsMainPage => Tag == Tags.ChatsInfoPage || Tag == Tags.Calls || Tag == Tags.Contacts;

        /// <summary>
        /// Any logging or string interpolation of a page therefore shows its key.
        /// </summary>
        public override string ToString() => Key;

        /// <summary>
        /// The key of the chat page of a peer.
        /// </summary>
        internal static string ChatKey(long peerId) => "chat_page_" + peerId;

        /// <summary>
        /// Each of these instances is created once during static initialization and returned as the
        /// same object on every access.
        /// </summary>
        public static AppPage Start { get; } = new Simple(Tags.Start, "start_page");
        public static AppPage AudioPanel { get; } = new Simple(Tags.AudioPanel, "audio_panel");
        public static AppPage BackToCallPanel { get; } = new Simple(Tags.BackToCallPanel, "back_to_call_panel");
        public static AppPage ConnectingPanel { get; } = new Simple(Tags.ConnectingPanel, "connecting_panel");
        public static AppPage Contacts { get; } = new Simple(Tags.Contacts, "contacts_page");
        public static AppPage CreateGroup { get; } = new Simple(Tags.CreateGroup, "create_group_page");
        public static AppPage CreateChannel { get; } = new Simple(Tags.CreateChannel, "create_channel_page");
        public static AppPage CreateDialog { get; } = new Simple(Tags.CreateDialog, "create_dialog_page");
        public static AppPage InviteContacts { get; } = new Simple(Tags.InviteContacts, "invite_contacts_page");

        /// <summary>
        /// True only for the Start case, which has tag 0.
        /// </summary>
        public bool IsStart => Tag == Tags.Start;

        /// <summary>
        /// Sync's bool does not enter its key, so every Sync page has the key "sync_page".
        /// </summary>
        public static AppPage NewSync(bool item) => new Sync(item);

        /// <summary>
        /// There is no Key override, so every ChatsInfoPage has the key "chats_info_page" whatever
        /// its type and id; its tag also makes it a main page.
        /// </summary>
        public static AppPage NewChatsInfoPage(Models.ChatsInfoPage.CommunicationType item1, long item2) => new ChatsInfoPage(item1, item2);

        /// <summary>
        /// The call's id and info do not enter the key, so every call screen has the key
        /// "call_screen_page".
        /// </summary>
        public static AppPage NewCallScreen(string internalId, Platform.Calls.CallsApi.CallInfo info) => new CallScreen(internalId, info);

        public static AppPage NewGroupCallPage(long groupId, string username) => new GroupCallPage(groupId, username);

        /// <summary>
        /// Simple has no fields of its own, so its instances are told apart only by Tag and
        /// StaticKey.
        /// </summary>
        internal sealed class Simple : AppPage
        {
            internal Simple(int tag, string staticKey) : base(tag, staticKey) { }
        }

        public sealed class Sync : AppPage
        {
            public readonly bool item;
            internal Sync(bool item) : base(Tags.Sync, "sync_page") { this.item = item; }
            /// <summary>
            /// Read-only property access to the same value as the public field.
            /// </summary>
            public bool Item => item;
        }

        public sealed class ChatsInfoPage : AppPage
        {
            public readonly Models.ChatsInfoPage.CommunicationType item1;
            public readonly long item2;
            internal ChatsInfoPage(Models.ChatsInfoPage.CommunicationType item1, long item2) : base(Tags.ChatsInfoPage, "chats_info_page")
            {
                this.item1 = item1;
                this.item2 = item2;
            }
        }

        public sealed class CallScreen : AppPage
        {
            public readonly string _internalId;
            public readonly Platform.Calls.CallsApi.CallInfo _info;
            internal CallScreen(string internalId, Platform.Calls.CallsApi.CallInfo info) : base(Tags.CallScreen, "call_screen_page")
            {
                _internalId = internalId;
                _info = info;
            }
            public string internalId => _internalId;
            public Platform.Calls.CallsApi.CallInfo info => _info;
        }

        /// <summary>
        /// There is no Key override, so the group id and username do not enter the key and every
        /// group call page has the key "group_call_page".
        /// </summary>
        public sealed class GroupCallPage : AppPage
        {
            public readonly long _groupId;
            public readonly string _username;
            internal GroupCallPage(long groupId, string username) : base(Tags.GroupCallPage, "group_call_page")
            {
                _groupId = groupId;
                _username = username;
            }
        }
    }
}
