namespace Messenger.ChatPage
{
    public static partial class MessageView
    {
    }
}
