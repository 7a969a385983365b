/*
 * Shares media state across the app: one event stream pairs uploaded media with its document
 * entry, another carries batches of string-keyed file update fields, alongside a fixed thumbnail
 * size, a lazy sticker count and a writable upload counter.
 */
namespace App.Layout {
    using Fabulous;
    using Fabulous.XamarinForms;
    using Messenger;
    using Messenger.ChatPage.Stickers;
    using Messenger.Models.Media;
    using Microsoft.FSharp.Collections;
    using Microsoft.FSharp.Control;
    using Microsoft.FSharp.Core;
    using MtProto.Api.Scheme.Common;
    using System;
    using System.Collections.Generic;
    using System.Diagnostics;
    using System.Runtime.CompilerServices;
    using Xamarin.Forms;

    internal static class MediaStreams {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly EventStream<Tuple<InputMedia, DocumentEntry>> MediaUploaded;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly EventStream<IEnumerable<Tuple<string, MediaFileUpdateField>>> MediaFileUpdated;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly Size ThumbnailSize;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly Lazy<int> StickerCount;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static int UploadCount;

        static MediaStreams() {
            MediaUploaded = new EventStream<Tuple<InputMedia, DocumentEntry>>((FSharpOption<bool>)null);
            MediaFileUpdated = new EventStream<IEnumerable<Tuple<string, MediaFileUpdateField>>>((FSharpOption<bool>)null);
            // Thumbnails are square, 74 by 74 units.
            ThumbnailSize = new Size(74.0, 74.0);
            StickerCount = LazyExtensions.Create<int>(new StickerPage.StickersPerRow());
        }
    }
}
