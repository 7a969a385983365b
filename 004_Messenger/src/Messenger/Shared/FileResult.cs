using System;

namespace Messenger.Shared
{
    /// <summary>Progress of a file being prepared (Compression) or sent/fetched (UploadDownload), in percent.</summary>
    public abstract class FileEvent
    {
        public sealed class Compression : FileEvent { public int Item { get; } public Compression(int item) { Item = item; } }
        public sealed class UploadDownload : FileEvent { public int Item { get; } public UploadDownload(int item) { Item = item; } }

        public static FileEvent NewCompression(int item) => new Compression(item);
        public static FileEvent NewUploadDownload(int item) => new UploadDownload(item);
    }

    /// <summary>A file fetched from the server, where it was written.</summary>
    public sealed record FileResult(string FilePath);
}
