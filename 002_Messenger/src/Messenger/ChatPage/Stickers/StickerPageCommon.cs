/*
 * Builds Fabulous view elements for chat stickers. viewSticker checks a document's attributes to
 * choose an animated or a static view, and derives the view key from the document's structural
 * hash. viewStaticSticker then picks a preview, full or dimmed image based on which media data is
 * already stored locally. Five small sequence classes each hand over to the view sequence built by
 * yyk, yyj, yyi, yyh or yyf, but only on the matching platform and only when a tap handler is
 * supplied; otherwise they yield nothing. The remaining closures create ExtendedImageView
 * controls, store transformations in an attribute builder, and push attribute changes onto an
 * existing view by comparing the previous and current elements.
 */
using System;
using System.Collections.Generic;
using Fabulous;
using Fabulous.XamarinForms;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Control;
using Microsoft.FSharp.Core;
using Microsoft.FSharp.Core.CompilerServices;
using MtProto.Api.Scheme.Common;
using Messenger.Models.Media;
using static Fabulous.Messenger.ExtendedImage.ExtendedImageExtensions;
using Xamarin.Forms;
using Messenger.Xamarin.ExtendedImage;

namespace Messenger.ChatPage.Stickers
{
    public static partial class StickerPageCommon
    {
        /// <summary>
        /// Returns F# None (null) when no case matches, so callers get no view rather than an empty
        /// placeholder.
        /// </summary>
        internal static FSharpOption<ViewElement> viewStaticSticker<TKey>(TKey key,
            FSharpOption<FSharpFunc<Unit, Unit>> onTapped, MediaFile file, Size size)
        {
            var thumbnail = file.thumbnailData;
            var fileData = file.fileData;

            // Case one: only a thumbnail exists and it is on disk, so the preview is shown.
            if (thumbnail != null && fileData == null && thumbnail.Value.localPath != null)
                return previewView(key, onTapped, file, size, thumbnail.Value, null);

            // Case two: the full file is on disk, so it wins whatever the thumbnail state is. For
            // example, thumbnail local and file local gives the full view, not the preview.
            if (fileData != null && fileData.Value.localPath != null)
                return fullFileView(key, onTapped, file, size, fileData.Value, null);

            // Case three: both records exist, but only the thumbnail has been stored locally, so
            // the preview is shown dimmed until the file arrives.
            if (thumbnail != null && fileData != null
                && thumbnail.Value.localPath != null && fileData.Value.localPath == null)
                return dimmedPreviewView(key, onTapped, file, size, thumbnail.Value, null);

            // Reached when neither record has a local path, or when only a non-local file record
            // exists with no thumbnail.
            return null;
        }

        /// <summary>
        /// TryPick yields None when no attribute passes AnimatedAttributeTest, and DefaultValue
        /// turns that into false, so entries without attributes render as static. Both keys use the
        /// structural ER hash, so structurally equal entries map to the same key. The different
        /// prefixes keep an animated and a static view of one entry from sharing a key.
        /// </summary>
        public static FSharpOption<ViewElement> viewSticker(DocumentEntry documentEntry,
            FSharpOption<FSharpFunc<Unit, Unit>> onTapped, MediaFile file, Size size)
            => OptionModule.DefaultValue(false,
                   SeqModule.TryPick(new AnimatedAttributeTest(), documentEntry.Attributes))
                ? animatedStickerView(
                    $"animated_sticker_{documentEntry.GetHashCode(LanguagePrimitives.GenericEqualityERComparer)}",
                    onTapped, file, size)
                : viewStaticSticker($"sticker_{documentEntry.GetHashCode(LanguagePrimitives.GenericEqualityERComparer)}",
                    onTapped, file, size);

        /// <summary>
        /// Lazy sequence that yields the elements from yyk only on iOS and only when a tap handler
        /// is given; otherwise it is empty.
        /// </summary>
        [Serializable]
        internal sealed class IosPrimaryStickerSequence : GeneratedSequenceBase<ViewElement>
        {
            public FSharpOption<FSharpFunc<Unit, Unit>> onTapped;
            /// <summary>
            /// 0 means not started, 1 means handed over to the next sequence, and 2 means finished.
            /// </summary>
            public int resumeState;
            /// <summary>
            /// Only ever set to null here, so LastGenerated reports null unless a non-null element
            /// was passed to the constructor.
            /// </summary>
            public ViewElement current;

            public IosPrimaryStickerSequence(FSharpOption<FSharpFunc<Unit, Unit>> onTapped, int resumeState,
                ViewElement current)
            {
                this.onTapped = onTapped;
                this.resumeState = resumeState;
                this.current = current;
            }

            public override int GenerateNext(ref IEnumerable<ViewElement> next)
            {
                // Return value 2 makes the base class continue with the sequence placed in next. 0
                // ends the sequence. Nothing is ever yielded directly from this class.
                if (resumeState == 0 && Runtime.isiOS && onTapped != null)
                {
                    resumeState = 1;
                    next = yyk(onTapped, null);
                    return 2;
                }

                // Any later call, or a call with the condition false, marks the sequence finished.
                resumeState = 2;
                current = null;
                return 0;
            }

            public override void Close()
            {
                resumeState = 2;
            }

            /// <summary>
            /// False because no resource is held, so Close needs no cleanup pass.
            /// </summary>
            public override bool CheckClose => false;

            public override ViewElement LastGenerated => current;

            /// <summary>
            /// Restarts from state 0 so each enumeration re-checks the platform and handler.
            /// </summary>
            public override IEnumerator<ViewElement> GetFreshEnumerator()
                => new IosPrimaryStickerSequence(onTapped, 0, null);
        }

        /// <summary>
        /// Same pattern as the iOS primary sequence, but gated on Android and handing over to yyj.
        /// </summary>
        [Serializable]
        internal sealed class AndroidPrimaryStickerSequence : GeneratedSequenceBase<ViewElement>
        {
            public FSharpOption<FSharpFunc<Unit, Unit>> onTapped;
            public int resumeState;
            public ViewElement current;

            public AndroidPrimaryStickerSequence(FSharpOption<FSharpFunc<Unit, Unit>> onTapped, int resumeState,
                ViewElement current)
            {
                this.onTapped = onTapped;
                this.resumeState = resumeState;
                this.current = current;
            }

            public override int GenerateNext(ref IEnumerable<ViewElement> next)
            {
                if (resumeState == 0 && Runtime.isAndroid && onTapped != null)
                {
                    resumeState = 1;
                    next = yyj(onTapped, null);
                    return 2;
                }

                resumeState = 2;
                current = null;
                return 0;
            }

            public override void Close()
            {
                resumeState = 2;
            }

            public override bool CheckClose => false;

            public override ViewElement LastGenerated => current;

            public override IEnumerator<ViewElement> GetFreshEnumerator()
                => new AndroidPrimaryStickerSequence(onTapped, 0, null);
        }

        /// <summary>
        /// Android-gated sequence that hands over to yyi when a tap handler exists.
        /// </summary>
        [Serializable]
        internal sealed class AndroidSecondaryStickerSequence : GeneratedSequenceBase<ViewElement>
        {
            public FSharpOption<FSharpFunc<Unit, Unit>> onTapped;
            public int resumeState;
            public ViewElement current;

            public AndroidSecondaryStickerSequence(FSharpOption<FSharpFunc<Unit, Unit>> onTapped, int resumeState,
                ViewElement current)
            {
                this.onTapped = onTapped;
                this.resumeState = resumeState;
                this.current = current;
            }

            public override int GenerateNext(ref IEnumerable<ViewElement> next)
            {
                if (resumeState == 0 && Runtime.isAndroid && onTapped != null)
                {
                    resumeState = 1;
                    next = yyi(onTapped, null);
                    return 2;
                }

                resumeState = 2;
                current = null;
                return 0;
            }

            public override void Close()
            {
                resumeState = 2;
            }

            public override bool CheckClose => false;

            public override ViewElement LastGenerated => current;

            public override IEnumerator<ViewElement> GetFreshEnumerator()
                => new AndroidSecondaryStickerSequence(onTapped, 0, null);
        }

        /// <summary>
        /// iOS-gated sequence that hands over to yyh when a tap handler exists.
        /// </summary>
        [Serializable]
        internal sealed class IosSecondaryStickerSequence : GeneratedSequenceBase<ViewElement>
        {
            public FSharpOption<FSharpFunc<Unit, Unit>> onTapped;
            public int resumeState;
            public ViewElement current;

            public IosSecondaryStickerSequence(FSharpOption<FSharpFunc<Unit, Unit>> onTapped, int resumeState,
                ViewElement current)
            {
                this.onTapped = onTapped;
                this.resumeState = resumeState;
                this.current = current;
            }

            public override int GenerateNext(ref IEnumerable<ViewElement> next)
            {
                if (resumeState == 0 && Runtime.isiOS && onTapped != null)
                {
                    resumeState = 1;
                    next = yyh(onTapped, null);
                    return 2;
                }

                resumeState = 2;
                current = null;
                return 0;
            }

            public override void Close()
            {
                resumeState = 2;
            }

            public override bool CheckClose => false;

            public override ViewElement LastGenerated => current;

            public override IEnumerator<ViewElement> GetFreshEnumerator()
                => new IosSecondaryStickerSequence(onTapped, 0, null);
        }

        /// <summary>
        /// F# function value that writes the given transformation list into the captured builder
        /// under the Transformations key.
        /// </summary>
        [Serializable]
        internal sealed class TransformationsAttributeSetter : FSharpFunc<FSharpList<Transformation>, Unit>
        {
            public AttributesBuilder attribBuilder;

            internal TransformationsAttributeSetter(AttributesBuilder attribBuilder)
            {
                this.attribBuilder = attribBuilder;
            }

            public override Unit Invoke(FSharpList<Transformation> value)
            {
                attribBuilder.Add(AttributeKeys.Transformations, value);
                // Null is F#'s unit value.
                return null;
            }
        }

        /// <summary>
        /// Factory closure that Fabulous calls to create a fresh ExtendedImageView each time a new
        /// element must be materialised.
        /// </summary>
        [Serializable]
        internal sealed class ExtendedImageFactory : FSharpFunc<Unit, ExtendedImageView>
        {
            internal ExtendedImageFactory()
            {
            }

            public override ExtendedImageView Invoke(Unit unitVar0)
            {
                return new ExtendedImageView();
            }
        }

        [Serializable]
        internal sealed class ExtendedImageUpdater
            : OptimizedClosures.FSharpFunc<FSharpValueOption<ViewElement>, ViewElement, ExtendedImageView, Unit>
        {
            internal ExtendedImageUpdater()
            {
            }

            /// <summary>
            /// Runs the standard image update first, then syncs the four extended properties that
            /// the standard update does not cover.
            /// </summary>
            public override Unit Invoke(FSharpValueOption<ViewElement> prev, ViewElement source,
                ExtendedImageView target)
            {
                ViewBuilders.UpdateImage(prev, source, target);

                UpdateProperty(prev, source, target, AttributeKeys.Transformations,
                    ExtendedImageModule.Transformations, FSharpList<Transformation>.Empty);
                UpdateProperty<Func<int, FSharpAsync<FSharpOption<string>>>>(prev, source, target,
                    AttributeKeys.FetchFullImage, ExtendedImageModule.FetchFullImage, null);
                UpdateProperty(prev, source, target, AttributeKeys.LocalFilePath,
                    ExtendedImageModule.LocalFilePath, string.Empty);
                UpdateProperty<string>(prev, source, target, AttributeKeys.Signature,
                    ExtendedImageModule.Signature, null);

                return null;
            }

            /// <summary>
            /// Compares the attribute on the previous and current elements. It writes the target
            /// only when the value was added or changed, or when it was removed. For example, if
            /// prev has path "a" and source has "a", nothing is set; if source has "b", "b" is set;
            /// if source lacks the key, defaultValue is set.
            /// </summary>
            private static void UpdateProperty<T>(FSharpValueOption<ViewElement> prev, ViewElement source,
                BindableObject target, AttributeKey<T> key, BindableProperty property, T defaultValue)
            {
                // With no previous element, every present attribute counts as new and is applied.
                var prevValue = prev.IsSome
                    ? prev.Item.TryGetAttributeKeyed(key)
                    : FSharpValueOption<T>.ValueNone;
                var currValue = source.TryGetAttributeKeyed(key);

                // Uses F# structural equality, so an equal but separately built list or value does
                // not trigger a SetValue.
                if (prevValue.IsSome && currValue.IsSome
                    && LanguagePrimitives.HashCompare.GenericEqualityIntrinsic(prevValue.Item, currValue.Item))
                    return;

                // When neither element carries the attribute, the property is left untouched.
                if (currValue.IsSome)
                    target.SetValue(property, currValue.Item);
                else if (prevValue.IsSome)
                    target.SetValue(property, defaultValue);
            }
        }

        [Serializable]
        internal sealed partial class AndroidTertiaryStickerSequence : GeneratedSequenceBase<ViewElement>
        {
            public FSharpOption<FSharpFunc<Unit, Unit>> onTapped;
            public int resumeState;
            public ViewElement current;

            public AndroidTertiaryStickerSequence(FSharpOption<FSharpFunc<Unit, Unit>> onTapped, int resumeState,
                ViewElement current)
            {
                this.onTapped = onTapped;
                this.resumeState = resumeState;
                this.current = current;
            }

            /// <summary>
            /// Uses the same state machine as the other sequences: state 0 with the condition met
            /// goes to 1 and returns 2 with next set; any other call goes to 2 and returns 0.
            /// </summary>
            public override int GenerateNext(ref IEnumerable<ViewElement> next)
            {
                if (resumeState == 0 && Runtime.isAndroid && onTapped != null)
                {
                    resumeState = 1;
                    next = yyf(onTapped, null);
                    return 2;
                }

                resumeState = 2;
                current = null;
                return 0;
            }

            public override void Close()
            {
                // Forces the finished state so any further GenerateNext call returns 0.
                resumeState = 2;
            }

            public override bool CheckClose => false;

            /// <summary>
            /// Returns the last stored element, which this class only ever resets to null.
            /// </summary>
            public override ViewElement LastGenerated => current;
        }
    }
}
