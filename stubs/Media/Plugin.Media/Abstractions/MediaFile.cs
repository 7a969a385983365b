// Plugin.Media replacement: a picked or taken media file.
using System;
using System.IO;

namespace Plugin.Media.Abstractions
{
    public partial class MediaFile : IDisposable
    {
        public MediaFile(string path) { Path = path; }

        public string Path { get; }

        public Stream GetStream() => File.OpenRead(Path);

        public void Dispose() { }
    }
}
