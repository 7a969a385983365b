using Android.Database;

namespace Messenger.Android
{
    internal static partial class ChatUriParser
    {
        /// <summary>
        /// The chat id a contact card's chat link holds (its "data1" column), or -1 when the
        /// provider has no row for it.
        /// </summary>
        internal static long ParseChatId(global::Android.Net.Uri uri)
        {
            ICursor cursor = global::Android.App.Application.Context.ContentResolver.Query(uri, new[] { "data1" }, null, null, null);
            if (cursor == null)
                return -1L;
            long chatId = new ReadFirstPhoneData().Invoke(cursor);
            new CloseCursor().Invoke(cursor);
            return chatId;
        }
    }
}
