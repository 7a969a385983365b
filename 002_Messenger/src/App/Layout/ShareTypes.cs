using System;

namespace Messenger
{
    // What another app shares into this one (F# single-case unions over a string): a text, and per
    // shared file its mime type and path.

    [Serializable]
    public sealed class ShareText
    {
        public readonly string item;
        ShareText(string item) { this.item = item; }
        public string Item => item;
        public static ShareText NewShareText(string item) => new ShareText(item);
    }

    [Serializable]
    public sealed class ShareMimeType
    {
        public readonly string item;
        ShareMimeType(string item) { this.item = item; }
        public string Item => item;
        public static ShareMimeType NewShareMimeType(string item) => new ShareMimeType(item);
    }

    [Serializable]
    public sealed class ShareFilePath
    {
        public readonly string item;
        ShareFilePath(string item) { this.item = item; }
        public string Item => item;
        public static ShareFilePath NewShareFilePath(string item) => new ShareFilePath(item);
    }
}
