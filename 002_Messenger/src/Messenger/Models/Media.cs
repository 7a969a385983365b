using Microsoft.FSharp.Core;

namespace Messenger.Models.Media
{
    /// <summary>Where a media file is: a local path, or a local path with its thumbnail path.</summary>
    [System.Serializable]
    public abstract partial class MediaLocation
    {
        public abstract int Tag { get; }

        public static MediaLocation NewLocal(string item) => new Local(item);

        public static MediaLocation NewLocalWithThumb(string item1, string item2) => new LocalWithThumb(item1, item2);

        public sealed class Local : MediaLocation
        {
            internal readonly string item;
            public Local(string item) { this.item = item; }
            public string Item => item;
            public override int Tag => 0;
        }

        public sealed class LocalWithThumb : MediaLocation
        {
            internal readonly string item1;
            internal readonly string item2;
            public LocalWithThumb(string item1, string item2) { this.item1 = item1; this.item2 = item2; }
            public string Item1 => item1;
            public string Item2 => item2;
            public override int Tag => 1;
        }
    }

    /// <summary>Download/upload state of one media item: Loading (with progress), Loaded or Cancelled.</summary>
    [System.Serializable]
    public abstract partial class MediaFileItemState
    {
        public abstract int Tag { get; }

        public static MediaFileItemState NewLoading(double item) => new Loading(item);
        public static MediaFileItemState Loaded { get; } = new Simple(1);
        public static MediaFileItemState Cancelled { get; } = new Simple(2);

        public sealed class Loading : MediaFileItemState
        {
            public Loading(double item) { Item = item; }
            public double Item { get; }
            public override int Tag => 0;
        }

        private sealed class Simple : MediaFileItemState
        {
            private readonly int tag;
            internal Simple(int tag) { this.tag = tag; }
            public override int Tag => tag;
        }
    }

    /// <summary>One part of a media file (photo, thumbnail, file, voice): its state and location.</summary>
    [System.Serializable]
    public sealed partial class MediaFileItem
    {
        public MediaFileItem(FSharpOption<MediaFileItemState> state, FSharpOption<MediaLocation> uri, FSharpOption<global::Xamarin.Forms.Size> size = null, FSharpOption<string> name = null)
        {
            State = state;
            this.uri = uri;
            this.size = size;
            this.name = name;
        }

        /// <summary>The file's own name when it has one (documents), None otherwise.</summary>
        public readonly FSharpOption<string> name;

        /// <summary>The picture size of the item when known (photo/video thumbnail).</summary>
        public readonly FSharpOption<global::Xamarin.Forms.Size> size;

        public FSharpOption<MediaFileItemState> State { get; }
        public readonly FSharpOption<MediaLocation> uri;
        public FSharpOption<MediaLocation> Location => uri;

        /// <summary>The local path of the item once it is on the device (None before).</summary>
        public FSharpOption<string> localPath =>
            uri == null ? null
            : uri.Value is MediaLocation.Local l ? FSharpOption<string>.Some(l.Item)
            : FSharpOption<string>.Some(((MediaLocation.LocalWithThumb)uri.Value).Item1);
    }

    public sealed partial class MediaFile
    {
        public MediaFile(FSharpOption<MediaFileItem> photo, FSharpOption<MediaFileItem> thumbnail, FSharpOption<MediaFileItem> file, FSharpOption<MediaFileItem> voice)
        {
            this.photo = photo;
            this.thumbnail = thumbnail;
            this.file = file;
            this.voice = voice;
        }

        public readonly FSharpOption<MediaFileItem> photo;
        public readonly FSharpOption<MediaFileItem> thumbnail;
        public readonly FSharpOption<MediaFileItem> file;
        public readonly FSharpOption<MediaFileItem> voice;

        public FSharpOption<MediaFileItem> thumbnailData => thumbnail;
        public FSharpOption<MediaFileItem> fileData => file;
        public FSharpOption<MediaFileItem> CurrentState => voice;

        /// <summary>This media file with one part replaced.</summary>
        public MediaFile updateField(MediaFileUpdateField field) => field.Apply(this);
    }

    /// <summary>A changed part of a media file: Tag 0 photo, 1 thumbnail, 2 file, 3 voice.</summary>
    public sealed partial class MediaFileUpdateField
    {
        public MediaFileUpdateField(int tag, MediaFileItem item)
        {
            Tag = tag;
            Item = item;
        }

        public int Tag { get; }
        public MediaFileItem Item { get; }

        /// <summary>The media file with this part replaced.</summary>
        public MediaFile Apply(MediaFile f)
        {
            var some = FSharpOption<MediaFileItem>.Some(Item);
            return Tag switch
            {
                0 => new MediaFile(some, f.thumbnail, f.file, f.voice),
                1 => new MediaFile(f.photo, some, f.file, f.voice),
                2 => new MediaFile(f.photo, f.thumbnail, some, f.voice),
                _ => new MediaFile(f.photo, f.thumbnail, f.file, some),
            };
        }
    }
}
