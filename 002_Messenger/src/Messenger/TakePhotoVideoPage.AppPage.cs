using System;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;

namespace Messenger
{
    /// <summary>The camera page and the chosen-images page as pages of the app (AppPageCache.MediaInviteModels.cs builds them).</summary>
    public abstract partial class AppPage
    {
        public static AppPage NewTakePhotoVideo(long peerId, FSharpFunc<Tuple<string, string>, Unit> send, FSharpFunc<Unit, Unit> onPageClosed, bool isImageMode) =>
            new TakePhotoVideo(peerId, send, onPageClosed, isImageMode);

        public static AppPage NewImages(string title, UI.MediaPath[] paths, int index, FSharpList<UI.MediaPath> selected, FSharpFunc<FSharpList<UI.MediaPath>, Unit> onDone) =>
            new Images(title, paths, index, selected, onDone);

        /// <summary>item1: the chat, item2: sends (file, caption), item4: runs when the page closes.</summary>
        public sealed class TakePhotoVideo : AppPage
        {
            public readonly long item1;
            public readonly FSharpFunc<Tuple<string, string>, Unit> item2;
            public readonly FSharpFunc<Unit, Unit> item4;
            public readonly bool isImageMode;
            internal TakePhotoVideo(long item1, FSharpFunc<Tuple<string, string>, Unit> item2, FSharpFunc<Unit, Unit> item4, bool isImageMode) : base(Tags.TakePhotoVideo, "take_photo_video_page")
            {
                this.item1 = item1; this.item2 = item2; this.item4 = item4; this.isImageMode = isImageMode;
            }
        }

        /// <summary>item1: title, item2: the files, item3: the one shown first, item4: the checked ones, item5: gets the checked ones on Send.</summary>
        public sealed class Images : AppPage
        {
            public readonly string item1;
            public readonly UI.MediaPath[] item2;
            public readonly int item3;
            public readonly FSharpList<UI.MediaPath> item4;
            public readonly FSharpFunc<FSharpList<UI.MediaPath>, Unit> item5;
            internal Images(string item1, UI.MediaPath[] item2, int item3, FSharpList<UI.MediaPath> item4, FSharpFunc<FSharpList<UI.MediaPath>, Unit> item5) : base(Tags.Images, "images_page")
            {
                this.item1 = item1; this.item2 = item2; this.item3 = item3; this.item4 = item4; this.item5 = item5;
            }
        }
    }
}
