namespace Messenger.Models.Media
{
    /// <summary>
    /// A media file of a chat message (the chat model keeps them by key). The chat's text part names the
    /// type only; its members come with the media issue (partial).
    /// </summary>
    [System.Serializable]
    public sealed partial class MediaFile
    {
    }

    /// <summary>A change of a media file's state (download/upload progress); members come with the media issue.</summary>
    [System.Serializable]
    public sealed partial class MediaFileUpdateField
    {
    }
}
