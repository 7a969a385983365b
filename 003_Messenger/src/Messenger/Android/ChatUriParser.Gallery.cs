using System.Collections.Generic;
using System.IO;
using Android.Database;
using Microsoft.FSharp.Control;
using Microsoft.FSharp.Core;
using UI;

namespace Messenger.Android
{
    using GalleryPage = global::UI.Streams.GalleryPage;

    internal static partial class ChatUriParser
    {
        /// <summary>
        /// The gallery's photos and videos from a media store cursor (columns _data, media_type,
        /// duration in ms), in the cursor's order.
        /// </summary>
        internal static IEnumerable<MediaPath> ReadMediaPaths(ICursor cursor)
        {
            var paths = new List<MediaPath>();
            int data = cursor.GetColumnIndex("_data"), type = cursor.GetColumnIndex("media_type"), duration = cursor.GetColumnIndex("duration");
            while (cursor.MoveToNext())
            {
                var path = cursor.GetString(data);
                FileType fileType = cursor.GetLong(type) == 3L ? FileType.NewVideo(cursor.GetLong(duration) / 1000.0) : FileType.Photo;
                paths.Add(new MediaPath(fileType, Path.GetFileName(path), path, new StreamUriWithType(path, fileType), new OpenReadStream(path), path));
            }
            return paths;
        }

        internal sealed partial class ConstructedMediaQuery
        {
            /// <summary>
            /// Queries the device's media store for the photos and videos (newest first) and publishes
            /// them to the gallery; a store that answers nothing publishes an empty gallery.
            /// </summary>
            public override FSharpAsync<Unit> Invoke(Unit unitVar)
            {
                ICursor cursor = global::Android.App.Application.Context.ContentResolver.Query(
                    global::Android.Net.Uri.Parse("content://media/external/file"), new[] { "_data", "media_type", "duration" }, this.query, null, "date_added DESC");
                if (cursor != null)
                    return new CursorMediaSaver().Invoke(cursor);
                GalleryPage.mediaStream.Pub(new System.Tuple<IEnumerable<MediaPath>, FSharpOption<FSharpFunc<Unit, Unit>>>(new MediaPath[0], null));
                return ExtraTopLevelOperators.DefaultAsyncBuilder.Zero();
            }
        }

        internal sealed partial class StreamUriWithType
        {
            /// <summary>
            /// The picture the gallery shows for the file: a photo itself. A video's frame needs a
            /// decoder the host lacks, so a video shows none (an empty stream).
            /// </summary>
            public override Stream Invoke(Unit unitVar)
            {
                return this.fileType.IsVideo ? Stream.Null : File.OpenRead(this.uri.Trim('"'));
            }
        }
    }
}
