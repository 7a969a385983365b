// UI.MediaPath and UI.FileType: a picked or shot media file (photo, video) as the pickers hand it to the pages;
// written from the callers (MediaPicker, GalleryPage, StartPage, ProfilePage, CreateChannelPage, ChatPage).
using System;
using System.IO;
using Microsoft.FSharp.Core;

namespace UI
{
    /// <summary>What kind of media a MediaPath holds. Videos carry their duration in seconds.</summary>
    public abstract class FileType
    {
        public static class Tags { public const int Unknown = 0, Photo = 1, Video = 2; }
        public abstract int Tag { get; }
        sealed class Simple : FileType { readonly int tag; public Simple(int tag) { this.tag = tag; } public override int Tag => tag; }
        public sealed class Video : FileType { public readonly double duration; public Video(double duration) { this.duration = duration; } public override int Tag => Tags.Video; }
        public static FileType Unknown { get; } = new Simple(Tags.Unknown);
        public static FileType Photo { get; } = new Simple(Tags.Photo);
        public static FileType NewVideo(double duration) => new Video(duration);
        public bool IsVideo => this is Video;
    }

    /// <summary>
    /// A media file on the device: its kind, its file name and path, and two stream openers (the picture
    /// to show, which is the preview for a video, and the whole file).
    /// </summary>
    [Serializable]
    public sealed class MediaPath
    {
        public readonly FileType fileType;
        public readonly string FileName;
        public readonly string Path;
        public readonly FSharpFunc<Unit, Stream> OpenStream;
        public readonly FSharpFunc<Unit, Stream> OpenFileStream;
        public readonly string localImage;

        public MediaPath(FileType fileType, string fileName, string path, FSharpFunc<Unit, Stream> openStream, FSharpFunc<Unit, Stream> openFileStream, string localImage)
        {
            this.fileType = fileType;
            FileName = fileName;
            Path = path;
            OpenStream = openStream;
            OpenFileStream = openFileStream;
            this.localImage = localImage;
        }

        /// <summary>The image cache's signature of this file: the md5 of its local path.</summary>
        public string md5 => Convert.ToHexString(Messenger.Core.Hash.md5(localImage ?? string.Empty));
    }
}
