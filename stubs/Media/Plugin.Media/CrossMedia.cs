// Plugin.Media replacement: CrossMedia.Current; on this machine picking (the gallery: a photo or a video), taking a
// photo and taking a video all hand over the newest matching file of the folder the MESSENGER_MEDIA_DIR environment
// variable names (no folder or no such file: null, as when the user cancels).
using System;
using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Plugin.Media.Abstractions;

namespace Plugin.Media
{
    public static partial class CrossMedia
    {
        public static IMedia Current { get; set; } = new FolderMedia();

        sealed class FolderMedia : IMedia
        {
            static readonly string[] photos = { ".jpg", ".jpeg", ".png", ".gif", ".webp", ".bmp" };
            static readonly string[] videos = { ".mp4", ".mov", ".3gp", ".mkv", ".webm" };

            public Task<MediaFile> PickPhotoAsync(PickMediaOptions options = null, CancellationToken token = default) => Task.FromResult(Newest(photos.Concat(videos).ToArray()));
            public Task<MediaFile> TakePhotoAsync(StoreCameraMediaOptions options, CancellationToken token = default) => Task.FromResult(Newest(photos));
            public Task<MediaFile> TakeVideoAsync(StoreVideoOptions options, CancellationToken token = default) => Task.FromResult(Newest(videos));

            static MediaFile Newest(string[] extensions)
            {
                var dir = Environment.GetEnvironmentVariable("MESSENGER_MEDIA_DIR");
                if (string.IsNullOrEmpty(dir) || !Directory.Exists(dir)) return null;
                var file = new DirectoryInfo(dir).GetFiles()
                    .Where(f => extensions.Contains(f.Extension.ToLowerInvariant()))
                    .OrderByDescending(f => f.LastWriteTimeUtc).FirstOrDefault();
                return file == null ? null : new MediaFile(file.FullName);
            }
        }
    }
}
