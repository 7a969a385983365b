namespace Messenger.Platform.Calls
{
    /// <summary>
    /// The calls API. Only the name of a call is written here (the start carries it to the call
    /// screen); its members come with the calls part.
    /// </summary>
    public static partial class CallsApi
    {
        public sealed partial class CallInfo
        {
        }
    }
}
