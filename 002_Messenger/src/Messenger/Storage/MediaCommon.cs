namespace Messenger.Storage
{
    using System;
    using System.Collections.Generic;
    using System.IO;
    using Messenger.Models.Media;
    using Microsoft.FSharp.Control;
    using Microsoft.FSharp.Core;
    using MtProto.Api.Scheme.Common;
    using Size = global::Xamarin.Forms.Size;
    using Storage = Messenger.Shared.Storage.Storage;

    /// <summary>Sizes of media in the chat and the media files already on the device.</summary>
    public static class MediaCommon
    {
        /// <summary>The screen width in device units (read once).</summary>
        public static readonly Lazy<double> screenWidth = new Lazy<double>(() => Messenger.Platform.DeviceModule.getLandscapeIndependentScreenSize().Width);

        /// <summary>The largest box a photo or video takes in a message.</summary>
        public static Size size => new Size(screenWidth.Value * 0.7, screenWidth.Value * 0.7);

        /// <summary>A media size fitted into a box; size is the fitted size.</summary>
        public sealed class MediaSize
        {
            public MediaSize(Size size) { this.size = size; }
            public readonly Size size;
        }

        /// <summary>Scales size down (keeping its ratio) so it fits into max.</summary>
        public static MediaSize calculateMediaSize(Size max, Size size)
        {
            if (size.Width <= 0 || size.Height <= 0) return new MediaSize(max);
            double k = Math.Min(1d, Math.Min(max.Width / size.Width, max.Height / size.Height));
            return new MediaSize(new Size(size.Width * k, size.Height * k));
        }

        /// <summary>
        /// For every media message (isMedia), the media file already stored on the device, keyed
        /// by the message's media hash; progress is told each one found.
        /// </summary>
        public static FSharpAsync<List<Tuple<string, MediaFileUpdateField>>> getLoadedMediaAsync<T>(IEnumerable<T> messages,
            FSharpFunc<T, bool> isMedia, FSharpFunc<T, Tuple<long, MessageMedia>> media, FSharpFunc<Tuple<string, MediaFileUpdateField>, Unit> progress) =>
            ExtraTopLevelOperators.DefaultAsyncBuilder.Delay(FuncConvert.FromFunc<Unit, FSharpAsync<List<Tuple<string, MediaFileUpdateField>>>>(_ =>
            {
                var result = new List<Tuple<string, MediaFileUpdateField>>();
                foreach (T message in messages)
                {
                    if (!isMedia.Invoke(message)) continue;
                    Tuple<long, MessageMedia> m = media.Invoke(message);
                    FSharpOption<string> key = FSharpFunc<long, MessageMedia>.InvokeFast(MediaStorage.getMessageMediaHash, m.Item1, m.Item2);
                    if (key == null) continue;
                    bool isPhoto = m.Item2 is MessageMedia.MessageMediaPhoto;
                    FSharpOption<string> path = (isPhoto ? Storage.Images : Storage.Documents).Get(key.Value);
                    if (path == null) continue;
                    var item = new MediaFileItem(FSharpOption<MediaFileItemState>.Some(MediaFileItemState.Loaded), FSharpOption<MediaLocation>.Some(MediaLocation.NewLocal(path.Value)));
                    var entry = Tuple.Create(key.Value, new MediaFileUpdateField(isPhoto ? 0 : 2, item));
                    progress.Invoke(entry);
                    result.Add(entry);
                }
                return ExtraTopLevelOperators.DefaultAsyncBuilder.Return(result);
            }));

        /// <summary>Reads a text asset (a local path, or a file shipped with the app) as a string.</summary>
        public static FSharpAsync<string> unpackStringFromAssetAsync(MediaLocation location) =>
            ExtraTopLevelOperators.DefaultAsyncBuilder.Delay(FuncConvert.FromFunc<Unit, FSharpAsync<string>>(_ =>
            {
                string path = location is MediaLocation.Local l ? l.Item : ((MediaLocation.LocalWithThumb)location).Item1;
                if (!File.Exists(path)) path = Path.Combine(AppContext.BaseDirectory, path);
                return ExtraTopLevelOperators.DefaultAsyncBuilder.Return(File.ReadAllText(path));
            }));
    }
}
