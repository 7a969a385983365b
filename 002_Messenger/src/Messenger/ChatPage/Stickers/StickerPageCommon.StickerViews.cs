using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;
using Fabulous;
using Fabulous.XamarinForms;
using Microsoft.FSharp.Core;
using MtProto.Api.Scheme.Common;
using Messenger.Models.Media;
using Messenger.Xamarin.ExtendedImage;
using Messenger.Xamarin.LottieView;
using static Fabulous.Messenger.ExtendedImage.ExtendedImageExtensions;
using Xamarin.Forms;

namespace Messenger.ChatPage.Stickers
{
    /// <summary>
    /// Sticker views: a static sticker is an ExtendedImage of the stored file (or of its preview
    /// while the file downloads); an animated one (.tgs) plays in an AnimatedStickerView. A tap
    /// runs onTapped through a tap gesture (the platform sequences pick the platform's gestures).
    /// </summary>
    public static partial class StickerPageCommon
    {
        /// <summary>A sticker document is animated when it carries the Animated attribute.</summary>
        internal sealed class AnimatedAttributeTest : FSharpFunc<DocumentAttribute, FSharpOption<bool>>
        {
            public override FSharpOption<bool> Invoke(DocumentAttribute attribute) =>
                attribute.IsDocumentAttributeAnimated ? FSharpOption<bool>.Some(true) : null;
        }

        static IEnumerable<ViewElement> tapGestures(FSharpOption<FSharpFunc<Unit, Unit>> onTapped) =>
            onTapped == null ? Enumerable.Empty<ViewElement>() : new[] { Fabulous.XamarinForms.View.TapGestureRecognizer(onTapped.Value) };

        internal static IEnumerable<ViewElement> yyk(FSharpOption<FSharpFunc<Unit, Unit>> onTapped, Unit unitVar) => tapGestures(onTapped);
        internal static IEnumerable<ViewElement> yyj(FSharpOption<FSharpFunc<Unit, Unit>> onTapped, Unit unitVar) => tapGestures(onTapped);
        internal static IEnumerable<ViewElement> yyi(FSharpOption<FSharpFunc<Unit, Unit>> onTapped, Unit unitVar) => tapGestures(onTapped);
        internal static IEnumerable<ViewElement> yyh(FSharpOption<FSharpFunc<Unit, Unit>> onTapped, Unit unitVar) => tapGestures(onTapped);
        internal static IEnumerable<ViewElement> yyf(FSharpOption<FSharpFunc<Unit, Unit>> onTapped, Unit unitVar) => tapGestures(onTapped);
        internal static IEnumerable<ViewElement> yyy(FSharpOption<FSharpFunc<Unit, Unit>> onTapped, Unit unitVar) => tapGestures(onTapped);
        internal static IEnumerable<ViewElement> yyw(FSharpOption<FSharpFunc<Unit, Unit>> onTapped, Unit unitVar) => tapGestures(onTapped);
        internal static IEnumerable<ViewElement> yyv(FSharpOption<FSharpFunc<Unit, Unit>> onTapped, Unit unitVar) => tapGestures(onTapped);

        /// <summary>The gestures of a sticker on this platform (one sequence answers per platform).</summary>
        static ViewElement[] gestures(FSharpOption<FSharpFunc<Unit, Unit>> onTapped) =>
            new IosPrimaryStickerSequence(onTapped, 0, null).Concat(new AndroidPrimaryStickerSequence(onTapped, 0, null)).ToArray();

        static FSharpOption<ViewElement> stickerImage<TKey>(TKey key, FSharpOption<FSharpFunc<Unit, Unit>> onTapped, Size size, MediaFileItem item, double opacity)
        {
            FSharpOption<string> path = item.localPath;
            if (path == null) return null;
            var attribs = new AttributesBuilder(7);
            attribs.Add(ViewElement.KeyAttribKey, key.ToString());
            attribs.Add(ViewAttributes.ImageSourceAttribKey, Fabulous.XamarinForms.InputTypes.Image.Value.NewImagePath(path.Value));
            attribs.Add(AttributeKeys.LocalFilePath, path.Value);
            attribs.Add(ViewAttributes.WidthRequestAttribKey, size.Width);
            attribs.Add(ViewAttributes.HeightRequestAttribKey, size.Height);
            attribs.Add(ViewAttributes.OpacityAttribKey, opacity);
            attribs.Add(ViewAttributes.GestureRecognizersAttribKey, gestures(onTapped));
            return FSharpOption<ViewElement>.Some(ViewElement.Create<ExtendedImageView>(new ExtendedImageFactory(), new ExtendedImageUpdater(),
                FuncConvert.FromAction((int k, FSharpValueOption<ViewElement> p, ViewElement c, object t) => ViewBuilders.UpdateViewAttachedProperties(k, p, c, t)), attribs));
        }

        /// <summary>Only the preview is on the device: the preview.</summary>
        internal static FSharpOption<ViewElement> previewView<TKey>(TKey key, FSharpOption<FSharpFunc<Unit, Unit>> onTapped, MediaFile file, Size size, MediaFileItem thumbnail, Unit unitVar) =>
            stickerImage(key, onTapped, size, thumbnail, 1d);

        /// <summary>The full file is on the device: the sticker itself.</summary>
        internal static FSharpOption<ViewElement> fullFileView<TKey>(TKey key, FSharpOption<FSharpFunc<Unit, Unit>> onTapped, MediaFile file, Size size, MediaFileItem fileData, Unit unitVar) =>
            stickerImage(key, onTapped, size, fileData, 1d);

        /// <summary>The full file is still coming: the preview, dimmed.</summary>
        internal static FSharpOption<ViewElement> dimmedPreviewView<TKey>(TKey key, FSharpOption<FSharpFunc<Unit, Unit>> onTapped, MediaFile file, Size size, MediaFileItem thumbnail, Unit unitVar) =>
            stickerImage(key, onTapped, size, thumbnail, 0.6d);

        /// <summary>An animated sticker from its stored .tgs (gzip of the animation json); None before it is on the device.</summary>
        internal static FSharpOption<ViewElement> animatedStickerView(string key, FSharpOption<FSharpFunc<Unit, Unit>> onTapped, MediaFile file, Size size)
        {
            FSharpOption<string> path = file.fileData == null ? null : file.fileData.Value.localPath;
            if (path == null || !File.Exists(path.Value)) return viewStaticSticker(key, onTapped, file, size);
            string json;
            using (var stream = new GZipStream(File.OpenRead(path.Value), CompressionMode.Decompress))
            using (var reader = new StreamReader(stream))
                json = reader.ReadToEnd();
            return FSharpOption<ViewElement>.Some(Fabulous.Messenger.AnimatedStickerView.AnimatedStickerViewExtensions.CreateAnimatedStickerView<object, object, object>(
                animationSource: FSharpOption<LottieViewSource>.Some(LottieViewSource.NewJson(json)),
                key: FSharpOption<string>.Some(key),
                gestureRecognizers: FSharpOption<Microsoft.FSharp.Collections.FSharpList<ViewElement>>.Some(Microsoft.FSharp.Collections.ListModule.OfArray(gestures(onTapped))),
                height: FSharpOption<double>.Some(size.Height),
                width: FSharpOption<double>.Some(size.Width)));
        }

        /// <summary>A sticker document as the (id, date, message media) the downloads take.</summary>
        public static Tuple<long, int, MessageMedia> documentEntryToMessageMedia(DocumentEntry doc) =>
            Tuple.Create(doc.Id, doc.Date, MessageMedia.NewMessageMediaDocument(new MessageMediaDocument(FSharpOption<Document>.Some(Document.NewDocumentEntry(doc)), null)));

        /// <summary>The media file of a sticker among the stored ones (keyed by the media hash), None when not there.</summary>
        public static FSharpOption<MediaFile> getStickerMedia(DocumentEntry doc, Dictionary<string, MediaFile> files)
        {
            var m = documentEntryToMessageMedia(doc);
            FSharpOption<string> key = FSharpFunc<long, MessageMedia>.InvokeFast(Messenger.Storage.MediaStorage.getMessageMediaHash, m.Item1, m.Item3);
            return key != null && files != null && files.TryGetValue(key.Value, out MediaFile file) ? FSharpOption<MediaFile>.Some(file) : null;
        }

        internal sealed partial class ImageUpdateClosure
        {
            public override Unit Invoke(FSharpValueOption<ViewElement> prev, ViewElement curr, ExtendedImageView target) =>
                new ExtendedImageUpdater().Invoke(prev, curr, target);
        }

        internal sealed partial class AndroidTertiaryStickerSequence
        {
            public override IEnumerator<ViewElement> GetFreshEnumerator() => new AndroidTertiaryStickerSequence(onTapped, 0, null);
        }
    }
}
