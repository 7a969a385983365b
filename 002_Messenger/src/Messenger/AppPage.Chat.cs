/*
 * Adds the Chat page case, whose key includes the chat model's Id so each chat has its own key.
 */
namespace Messenger
{
    public abstract partial class AppPage
    {
        public static AppPage NewChat(Models.ChatPage.Model item) => new Chat(item);

        /// <summary>
        /// A chat, opened with its page model.
        /// </summary>
        public sealed class Chat : AppPage
        {
            public readonly Models.ChatPage.Model item;
            internal Chat(Models.ChatPage.Model item) : base(Tags.Chat, "chat_page") { this.item = item; }
            /// <summary>
            /// Same format as ChatKey; for example, Id 42 gives "chat_page_42".
            /// </summary>
            public override string Key => ChatKey(item.Id);
        }
    }
}
