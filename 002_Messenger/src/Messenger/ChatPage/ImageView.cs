/*
 * Builds the parts that a Fabulous view uses to show a chat image and to fetch it. The attribute
 * closures write the bubble frame's Left flag and the image's transformation list into a captured
 * AttributesBuilder. An updater later compares the previous and current Left values and writes
 * them to a BubbleFrameControl. The other part is an async pipeline that turns a photo message
 * into an optional local file path. It reads the message from a shared reference cell when it
 * starts, walks the media down to a photo entry and keeps only PhotoSizeEntry sizes. It then picks
 * one size by a fixed type rank, downloads it through MediaStorage and maps the result to Some
 * path or None. Each Invoke typed to return Unit returns null, which is how F# represents unit.
 */
using Fabulous;
using System.Diagnostics;
using Fabulous.XamarinForms;
using Microsoft.FSharp.Core;
using Microsoft.FSharp.Control;
using Microsoft.FSharp.Collections;
using Messenger.Models.ChatPage;
using Messenger.Models.Media;
using Messenger.Xamarin.BubbleFrame;
using Messenger.Xamarin.ExtendedImage;
using MtProto.Api.Scheme.Common;
using Xamarin.Forms;

namespace Messenger.ChatPage
{
    public static partial class ImageView
    {
        
        internal sealed partial class LeftAttributeAdder : Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Core.FSharpOption<bool>, Microsoft.FSharp.Core.Unit>
        {
            /// <summary>
            /// Builder captured when the closure is created; each Invoke adds one more entry to
            /// this same builder, so attributes for one view element collect in one place.
            /// </summary>
            public Fabulous.AttributesBuilder attribBuilder;

            internal LeftAttributeAdder(Fabulous.AttributesBuilder attribBuilder)
            {
                this.attribBuilder = attribBuilder;
            }

            /// <summary>
            /// Stores the optional Left flag unchanged under the bubble frame's Left attribute key,
            /// so the updater can later read it back with the same key.
            /// </summary>
            public override Microsoft.FSharp.Core.Unit Invoke(Microsoft.FSharp.Core.FSharpOption<bool> x)
            {
                attribBuilder.Add<Microsoft.FSharp.Core.FSharpOption<bool>>(Fabulous.Messenger.BubbleFrame.BubbleFrameExtensions.LeftAttribKey, x);
                return null;
            }
        }
        
        /// <summary>
        /// Diff-and-apply step for a BubbleFrameControl: it first updates the control as a plain
        /// ContentView. It then writes the Left bindable property only when the Left attribute was
        /// added, changed or removed between the previous and current view elements.
        /// </summary>
        [System.Serializable]
        internal sealed class LeftAttributeUpdater : Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<Microsoft.FSharp.Core.FSharpValueOption<Fabulous.ViewElement>, Fabulous.ViewElement, Messenger.Xamarin.BubbleFrame.BubbleFrameControl, Microsoft.FSharp.Core.Unit>
        {
            [System.Diagnostics.DebuggerNonUserCodeAttribute]
            internal LeftAttributeUpdater()
            {
            }
            /// <summary>
            /// prev is ValueNone when there is no earlier element, so prevLeft is ValueNone and any
            /// Left value present on source is written.
            /// </summary>
            public override Microsoft.FSharp.Core.Unit Invoke(Microsoft.FSharp.Core.FSharpValueOption<Fabulous.ViewElement> prev, Fabulous.ViewElement source, Messenger.Xamarin.BubbleFrame.BubbleFrameControl target)
            {
                // The content update runs before the Left comparison because the branches below
                // can return early, and putting it first means no early return ever skips it.
                Fabulous.XamarinForms.ViewBuilders.UpdateContentView(prev, source, (global::Xamarin.Forms.ContentView) target);
                // Starts as None and is only read as the first argument of DefaultArg when the
                // attribute disappears.
                Microsoft.FSharp.Core.FSharpOption<Microsoft.FSharp.Core.FSharpOption<bool>> defaultLeft = null;
                Microsoft.FSharp.Core.FSharpValueOption<Microsoft.FSharp.Core.FSharpOption<bool>> prevLookup;
                
                // Tag 1 is ValueSome; only an existing previous element can supply a previous Left
                // value.
                if (prev.Tag == 1)
                {
                    prevLookup = prev.Item.TryGetAttributeKeyed<Microsoft.FSharp.Core.FSharpOption<bool>>(Fabulous.Messenger.BubbleFrame.BubbleFrameExtensions.LeftAttribKey);
                }
                else
                {
                    prevLookup = Microsoft.FSharp.Core.FSharpValueOption<Microsoft.FSharp.Core.FSharpOption<bool>>.ValueNone;
                }
                Microsoft.FSharp.Core.FSharpValueOption<Microsoft.FSharp.Core.FSharpOption<bool>> prevLeft = prevLookup;
                // Looked up with the same key that LeftAttributeAdder writes, so the two sides
                // compare like with like.
                Microsoft.FSharp.Core.FSharpValueOption<Microsoft.FSharp.Core.FSharpOption<bool>> currLeft = source.TryGetAttributeKeyed<Microsoft.FSharp.Core.FSharpOption<bool>>(Fabulous.Messenger.BubbleFrame.BubbleFrameExtensions.LeftAttribKey);
                
                // Both present and structurally equal, e.g. Some true and Some true, or None and
                // None: the property already holds this value, so SetValue is skipped.
                if ((prevLeft.Tag == 1) && ((currLeft.Tag == 1) && Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericEqualityIntrinsic<Microsoft.FSharp.Core.FSharpOption<bool>>(prevLeft.Item, currLeft.Item)))
                {
                    return null;
                }
                Microsoft.FSharp.Core.FSharpOption<bool> left;
                
                // Tag 0 means the current element has no Left attribute. If the previous one had
                // none either, there is nothing to undo; otherwise the property must be reset.
                if (currLeft.Tag == 0)
                {
                    if (prevLeft.Tag == 0)
                    {
                        return null;
                    }
                    // defaultLeft is None, so DefaultArg returns its fallback, also None. Removing
                    // the attribute therefore sets Left to None instead of leaving the stale
                    // previous value on the control.
                    left = Microsoft.FSharp.Core.Operators.DefaultArg<Microsoft.FSharp.Core.FSharpOption<bool>>(defaultLeft, (Microsoft.FSharp.Core.FSharpOption<bool>) null);
                    ((global::Xamarin.Forms.BindableObject) target).SetValue(Messenger.Xamarin.BubbleFrame.BubbleFrameModule.Left, (object) left);
                    return null;
                }
                // Present now and either new or different, e.g. prev Some false and curr Some
                // true, or prev ValueNone and curr Some true; the current value is written.
                left = currLeft.Item;
                ((global::Xamarin.Forms.BindableObject) target).SetValue(Messenger.Xamarin.BubbleFrame.BubbleFrameModule.Left, (object) left);
                return null;
            }
        }
        
        /// <summary>
        /// Child-update callback that ignores all four arguments (key, previous element, current
        /// element, target) and returns unit, so no child work happens through it.
        /// </summary>
        [System.Serializable]
        internal sealed class ChildUpdateNoOp<TTarget> : Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<int, Microsoft.FSharp.Core.FSharpValueOption<Fabulous.ViewElement>, Fabulous.ViewElement, TTarget, Microsoft.FSharp.Core.Unit>
        {
            [System.Diagnostics.DebuggerNonUserCodeAttribute]
            internal ChildUpdateNoOp()
            {
            }
            public override Microsoft.FSharp.Core.Unit Invoke(int key, Microsoft.FSharp.Core.FSharpValueOption<Fabulous.ViewElement> prev, Fabulous.ViewElement curr, TTarget target)
            {
                return null;
            }
        }
        
        /// <summary>
        /// Child-insert callback with the same shape as ChildUpdateNoOp; it likewise ignores its
        /// arguments and does nothing.
        /// </summary>
        [System.Serializable]
        internal sealed class ChildInsertNoOp<TTarget> : Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<int, Microsoft.FSharp.Core.FSharpValueOption<Fabulous.ViewElement>, Fabulous.ViewElement, TTarget, Microsoft.FSharp.Core.Unit>
        {
            [System.Diagnostics.DebuggerNonUserCodeAttribute]
            internal ChildInsertNoOp()
            {
            }
            public override Microsoft.FSharp.Core.Unit Invoke(int key, Microsoft.FSharp.Core.FSharpValueOption<Fabulous.ViewElement> prev, Fabulous.ViewElement curr, TTarget target)
            {
                return null;
            }
        }
        
        /// <summary>
        /// Child-remove callback that ignores its arguments and does nothing.
        /// </summary>
        [System.Serializable]
        internal sealed class ChildRemoveNoOp<TTarget> : Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<int, Microsoft.FSharp.Core.FSharpValueOption<Fabulous.ViewElement>, Fabulous.ViewElement, TTarget, Microsoft.FSharp.Core.Unit>
        {
            [System.Diagnostics.DebuggerNonUserCodeAttribute]
            internal ChildRemoveNoOp()
            {
            }
            public override Microsoft.FSharp.Core.Unit Invoke(int key, Microsoft.FSharp.Core.FSharpValueOption<Fabulous.ViewElement> prev, Fabulous.ViewElement curr, TTarget target)
            {
                return null;
            }
        }
        
        /// <summary>
        /// Child-replace callback that ignores its arguments and does nothing.
        /// </summary>
        [System.Serializable]
        internal sealed class ChildReplaceNoOp<TTarget> : Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<int, Microsoft.FSharp.Core.FSharpValueOption<Fabulous.ViewElement>, Fabulous.ViewElement, TTarget, Microsoft.FSharp.Core.Unit>
        {
            [System.Diagnostics.DebuggerNonUserCodeAttribute]
            internal ChildReplaceNoOp()
            {
            }
            public override Microsoft.FSharp.Core.Unit Invoke(int key, Microsoft.FSharp.Core.FSharpValueOption<Fabulous.ViewElement> prev, Fabulous.ViewElement curr, TTarget target)
            {
                return null;
            }
        }
        
        /// <summary>
        /// Chooser for Seq.choose: turns the PhotoSizeEntry case of PhotoSize into Some entry and
        /// every other case into None, so only sized entries survive.
        /// </summary>
        [System.Serializable]
        internal sealed class PhotoSizeEntrySelector : Microsoft.FSharp.Core.FSharpFunc<MtProto.Api.Scheme.Common.PhotoSize, Microsoft.FSharp.Core.FSharpOption<MtProto.Api.Scheme.Common.PhotoSizeEntry>>
        {
            [System.Diagnostics.DebuggerNonUserCodeAttribute]
            internal PhotoSizeEntrySelector()
            {
            }
            public override Microsoft.FSharp.Core.FSharpOption<MtProto.Api.Scheme.Common.PhotoSizeEntry> Invoke(MtProto.Api.Scheme.Common.PhotoSize size)
            {
                
                // Tag 1 identifies the PhotoSizeEntry case, so the cast below cannot fail.
                if (size.Tag == 1)
                {
                    MtProto.Api.Scheme.Common.PhotoSize.PhotoSizeEntry sizeEntry = (MtProto.Api.Scheme.Common.PhotoSize.PhotoSizeEntry) size;
                    return Microsoft.FSharp.Core.FSharpOption<MtProto.Api.Scheme.Common.PhotoSizeEntry>.Some(sizeEntry.Item);
                }
                
                return null;
            }
        }
        
        /// <summary>
        /// Fallback for Option.defaultWith; it runs only when TryHead over the rank-sorted sizes
        /// found no element.
        /// </summary>
        [System.Serializable]
        internal sealed class DefaultSizeProvider : Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Core.Unit, MtProto.Api.Scheme.Common.PhotoSizeEntry>
        {
            /// <summary>
            /// The filtered array of PhotoSizeEntry values, captured from the workflow so the
            /// fallback sees the same array that was sorted.
            /// </summary>
            public  MtProto.Api.Scheme.Common.PhotoSizeEntry[] sizes;
            [System.Diagnostics.DebuggerNonUserCodeAttribute]
            internal DefaultSizeProvider(MtProto.Api.Scheme.Common.PhotoSizeEntry[] sizes)
            {
                this.sizes = sizes;
            }

            public override MtProto.Api.Scheme.Common.PhotoSizeEntry Invoke(Microsoft.FSharp.Core.Unit unitVar) => sizes[0];
        }
        
        /// <summary>
        /// Sort key used to choose one photo size; a lower number wins, because the workflow takes
        /// only the head of the sorted sequence.
        /// </summary>
        [System.Serializable]
        internal sealed class PhotoSizeRank : Microsoft.FSharp.Core.FSharpFunc<MtProto.Api.Scheme.Common.PhotoSizeEntry, int>
        {
            [System.Diagnostics.DebuggerNonUserCodeAttribute]
            internal PhotoSizeRank()
            {
            }
            /// <summary>
            /// Maps Type "w" to 0, "y" to 1, "x" to 2, and anything else, including null, to 3.
            /// Example: types m, x, y rank 3, 2, 1, so y is chosen. Entries with the same rank keep
            /// their array order, because Seq.sortBy is stable.
            /// </summary>
            public override int Invoke(MtProto.Api.Scheme.Common.PhotoSizeEntry s)
            {
                string sizeType = s.Type;
                
                if (string.Equals(sizeType, "w"))
                {
                    return 0;
                }
                else
                {
                    if (string.Equals(sizeType, "y"))
                    {
                        return 1;
                    }
                    else
                    {
                        if (string.Equals(sizeType, "x"))
                        {
                            return 2;
                        }
                        else
                        {
                            return 3;
                        }
                    }
                }
            }
        }
        
        /// <summary>
        /// Location factory passed to MediaStorage.downloadPhotoSize; given an id, an access hash
        /// and a size type, it wraps an InputPhotoFileLocation in the InputFileLocation union case.
        /// </summary>
        [System.Serializable]
        internal sealed class PhotoFileLocationFactory : Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<long, long, string, MtProto.Api.Scheme.Common.InputFileLocation>
        {
            [System.Diagnostics.DebuggerNonUserCodeAttribute]
            internal PhotoFileLocationFactory()
            {
            }
            /// <summary>
            /// Forwards id, hash and typ in the same order, with a new empty byte array in the
            /// third slot.
            /// </summary>
            public override MtProto.Api.Scheme.Common.InputFileLocation Invoke(long id, long hash, string typ)
            {
                return MtProto.Api.Scheme.Common.InputFileLocation.NewInputPhotoFileLocation(new MtProto.Api.Scheme.Common.InputPhotoFileLocation(id, hash, new byte[]{}, typ));
            }
        }
        
        /// <summary>
        /// Async body that completes at once by passing its captured value to OnSuccess; the Ok
        /// branch of DownloadResultMapper uses it with Some path.
        /// </summary>
        [System.Serializable]
        internal sealed class StringOptionSuccess : Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Control.AsyncActivation<Microsoft.FSharp.Core.FSharpOption<string>>, Microsoft.FSharp.Control.AsyncReturn>
        {
            [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
            public  Microsoft.FSharp.Core.FSharpOption<string> value;
            [System.Diagnostics.DebuggerNonUserCodeAttribute]
            internal StringOptionSuccess(Microsoft.FSharp.Core.FSharpOption<string> value)
            {
                this.value = value;
            }
            public override Microsoft.FSharp.Control.AsyncReturn Invoke(Microsoft.FSharp.Control.AsyncActivation<Microsoft.FSharp.Core.FSharpOption<string>> ctxt)
            {
                // Calls the continuation directly, so no thread switch or wait happens here.
                return ctxt.OnSuccess(value);
            }
        }
        
        /// <summary>
        /// Same immediate completion as StringOptionSuccess; the Error branch uses it with None.
        /// </summary>
        [System.Serializable]
        internal sealed class StringOptionFallback : Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Control.AsyncActivation<Microsoft.FSharp.Core.FSharpOption<string>>, Microsoft.FSharp.Control.AsyncReturn>
        {
            [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
            public  Microsoft.FSharp.Core.FSharpOption<string> value;
            [System.Diagnostics.DebuggerNonUserCodeAttribute]
            internal StringOptionFallback(Microsoft.FSharp.Core.FSharpOption<string> value)
            {
                this.value = value;
            }
            public override Microsoft.FSharp.Control.AsyncReturn Invoke(Microsoft.FSharp.Control.AsyncActivation<Microsoft.FSharp.Core.FSharpOption<string>> ctxt)
            {
                return ctxt.OnSuccess(value);
            }
        }
        
        /// <summary>
        /// Continuation after the download: Ok path becomes Some path and Error becomes None. The
        /// exception value is not rethrown and does not travel on, so callers see only whether a
        /// path exists.
        /// </summary>
        [System.Serializable]
        internal sealed class DownloadResultMapper : Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Core.FSharpResult<string, System.Exception>, Microsoft.FSharp.Control.FSharpAsync<Microsoft.FSharp.Core.FSharpOption<string>>>
        {
            [System.Diagnostics.DebuggerNonUserCodeAttribute]
            internal DownloadResultMapper()
            {
            }
            public override Microsoft.FSharp.Control.FSharpAsync<Microsoft.FSharp.Core.FSharpOption<string>> Invoke(Microsoft.FSharp.Core.FSharpResult<string, System.Exception> result)
            {
                
                // Tag 0 is the Ok case of FSharpResult.
                if (result.Tag == 0)
                {
                    string path = result.ResultValue;
                    Microsoft.FSharp.Core.FSharpOption<string> pathOption = Microsoft.FSharp.Core.FSharpOption<string>.Some(path);
                    return Microsoft.FSharp.Control.AsyncPrimitives.MakeAsync<Microsoft.FSharp.Core.FSharpOption<string>>((Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Control.AsyncActivation<Microsoft.FSharp.Core.FSharpOption<string>>, Microsoft.FSharp.Control.AsyncReturn>) new ImageView.StringOptionSuccess(pathOption));
                }
                else
                {
                    // null is the F# None, which is the outcome when the download failed.
                    Microsoft.FSharp.Core.FSharpOption<string> pathOption = null;
                    return Microsoft.FSharp.Control.AsyncPrimitives.MakeAsync<Microsoft.FSharp.Core.FSharpOption<string>>((Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Control.AsyncActivation<Microsoft.FSharp.Core.FSharpOption<string>>, Microsoft.FSharp.Control.AsyncReturn>) new ImageView.StringOptionFallback(pathOption));
                }
            }
        }
        
        /// <summary>
        /// Async body that runs req and feeds its Result into binder; both run under the activation
        /// context that the caller supplies.
        /// </summary>
        [System.Serializable]
        internal sealed class DownloadBindStep : Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Control.AsyncActivation<Microsoft.FSharp.Core.FSharpOption<string>>, Microsoft.FSharp.Control.AsyncReturn>
        {
            /// <summary>
            /// The pending download async; it is started only when this body is invoked.
            /// </summary>
            public  Microsoft.FSharp.Control.FSharpAsync<Microsoft.FSharp.Core.FSharpResult<string, System.Exception>> req;
            [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
            public  Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Core.FSharpResult<string, System.Exception>, Microsoft.FSharp.Control.FSharpAsync<Microsoft.FSharp.Core.FSharpOption<string>>> binder;
            [System.Diagnostics.DebuggerNonUserCodeAttribute]
            internal DownloadBindStep(Microsoft.FSharp.Control.FSharpAsync<Microsoft.FSharp.Core.FSharpResult<string, System.Exception>> req, Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Core.FSharpResult<string, System.Exception>, Microsoft.FSharp.Control.FSharpAsync<Microsoft.FSharp.Core.FSharpOption<string>>> binder)
            {
                this.req = req;
                this.binder = binder;
            }
            public override Microsoft.FSharp.Control.AsyncReturn Invoke(Microsoft.FSharp.Control.AsyncActivation<Microsoft.FSharp.Core.FSharpOption<string>> ctxt)
            {
                // Bind starts req with ctxt and continues with binder's async, so the outer async
                // completes with whatever DownloadResultMapper produces.
                return Microsoft.FSharp.Control.AsyncPrimitives.Bind<Microsoft.FSharp.Core.FSharpOption<string>, Microsoft.FSharp.Core.FSharpResult<string, System.Exception>>(ctxt, req, binder);
            }
        }
        
        /// <summary>
        /// Immediate-result body that the workflow uses when the message has no downloadable photo.
        /// </summary>
        [System.Serializable]
        internal sealed class StringOptionResult : Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Control.AsyncActivation<Microsoft.FSharp.Core.FSharpOption<string>>, Microsoft.FSharp.Control.AsyncReturn>
        {
            [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
            public  Microsoft.FSharp.Core.FSharpOption<string> value;
            [System.Diagnostics.DebuggerNonUserCodeAttribute]
            internal StringOptionResult(Microsoft.FSharp.Core.FSharpOption<string> value)
            {
                this.value = value;
            }
            public override Microsoft.FSharp.Control.AsyncReturn Invoke(Microsoft.FSharp.Control.AsyncActivation<Microsoft.FSharp.Core.FSharpOption<string>> ctxt)
            {
                return ctxt.OnSuccess(value);
            }
        }
        
        /// <summary>
        /// Body of the delayed download async. It checks, layer by layer, that the message carries
        /// a photo with sizes, and returns either the download chain or an async that yields None.
        /// </summary>
        [System.Serializable]
        internal sealed class PhotoDownloadWorkflow : Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Core.Unit, Microsoft.FSharp.Control.FSharpAsync<Microsoft.FSharp.Core.FSharpOption<string>>>
        {
            [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
            public  Microsoft.FSharp.Core.FSharpRef<Messenger.Models.ChatPage.ChatMessageCommon> refMsg;
            [System.Diagnostics.DebuggerNonUserCodeAttribute]
            internal PhotoDownloadWorkflow(Microsoft.FSharp.Core.FSharpRef<Messenger.Models.ChatPage.ChatMessageCommon> refMsg)
            {
                this.refMsg = refMsg;
            }
            /// <summary>
            /// Runs each time the delayed async is started, so every start builds a fresh download
            /// request.
            /// </summary>
            public override Microsoft.FSharp.Control.FSharpAsync<Microsoft.FSharp.Core.FSharpOption<string>> Invoke(Microsoft.FSharp.Core.Unit unitVar)
            {
                // Reading contents at this point means that any update to the shared cell made
                // before the async starts is the one that gets downloaded.
                Messenger.Models.ChatPage.ChatMessageCommon message = refMsg.contents;
                Microsoft.FSharp.Core.FSharpOption<System.Tuple<MtProto.Api.Scheme.Common.MessageMedia, Messenger.Models.Media.MediaFile>> media = message.Media;
                Microsoft.FSharp.Core.FSharpOption<System.Tuple<MtProto.Api.Scheme.Common.MessageMedia, Messenger.Models.Media.MediaFile>> someMedia;
                MtProto.Api.Scheme.Common.MessageMedia.MessageMediaPhoto photoMedia;
                MtProto.Api.Scheme.Common.MessageMediaPhoto photoPayload;
                Microsoft.FSharp.Core.FSharpOption<MtProto.Api.Scheme.Common.Photo> photo;
                MtProto.Api.Scheme.Common.PhotoEntry photoEntry;
                MtProto.Api.Scheme.Common.PhotoSizeEntry bestSize;
                MtProto.Api.Scheme.Common.PhotoSizeEntry[] sizes;
                MtProto.Api.Scheme.Common.PhotoSize[] rawSizes;
                Microsoft.FSharp.Control.FSharpAsync<Microsoft.FSharp.Core.FSharpResult<string, System.Exception>> download;
                Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Core.FSharpResult<string, System.Exception>, Microsoft.FSharp.Control.FSharpAsync<Microsoft.FSharp.Core.FSharpOption<string>>> onResult;
                
                // Each nested check narrows one level; failing any of them falls through to the
                // None result at the end.
                if (media != null)
                {
                    someMedia = media;
                    // Tag 1 is the photo case of MessageMedia, which makes the cast below valid.
                    if (someMedia.Value.Item1.Tag == 1)
                    {
                        photoMedia = (MtProto.Api.Scheme.Common.MessageMedia.MessageMediaPhoto) someMedia.Value.Item1;
                        photoPayload = photoMedia.Item;
                        // Photo is an F# option where null means None, so a photo message without
                        // a photo yields no path.
                        if (photoPayload.Photo != null)
                        {
                            photoPayload = photoMedia.Item;
                            photo = photoPayload.Photo;
                            
                            // Only the PhotoEntry case carries sizes, an id and an access hash;
                            // any other Photo case yields None.
                            if (photo.Value is MtProto.Api.Scheme.Common.Photo.PhotoEntry)
                            {
                                photoEntry = ((MtProto.Api.Scheme.Common.Photo.PhotoEntry)photo.Value).Item;
                                rawSizes = photoEntry.Sizes;
                                // Keeps the PhotoSizeEntry values from rawSizes in their original
                                // order and drops every other size case.
                                sizes = Microsoft.FSharp.Collections.ArrayModule.OfSeq<MtProto.Api.Scheme.Common.PhotoSizeEntry>(Microsoft.FSharp.Collections.SeqModule.Choose<MtProto.Api.Scheme.Common.PhotoSize, MtProto.Api.Scheme.Common.PhotoSizeEntry>((Microsoft.FSharp.Core.FSharpFunc<MtProto.Api.Scheme.Common.PhotoSize, Microsoft.FSharp.Core.FSharpOption<MtProto.Api.Scheme.Common.PhotoSizeEntry>>) new ImageView.PhotoSizeEntrySelector(), (System.Collections.Generic.IEnumerable<MtProto.Api.Scheme.Common.PhotoSize>) rawSizes));
                                // Sorts by PhotoSizeRank and takes the first entry;
                                // DefaultSizeProvider runs only when there is no first. Example:
                                // entries typed m and y rank 3 and 1, so the y entry is chosen.
                                bestSize = Microsoft.FSharp.Core.OptionModule.DefaultWith<MtProto.Api.Scheme.Common.PhotoSizeEntry>((Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Core.Unit, MtProto.Api.Scheme.Common.PhotoSizeEntry>) new ImageView.DefaultSizeProvider(sizes), Microsoft.FSharp.Collections.SeqModule.TryHead<MtProto.Api.Scheme.Common.PhotoSizeEntry>(Microsoft.FSharp.Collections.SeqModule.SortBy<MtProto.Api.Scheme.Common.PhotoSizeEntry, int>((Microsoft.FSharp.Core.FSharpFunc<MtProto.Api.Scheme.Common.PhotoSizeEntry, int>) new ImageView.PhotoSizeRank(), (System.Collections.Generic.IEnumerable<MtProto.Api.Scheme.Common.PhotoSizeEntry>) sizes)));
                                // Builds the download async without starting it, from the image
                                // storage, the chosen size, the photo's id and access hash, the
                                // location factory, a new cancellation source and the media
                                // client.
                                download = Messenger.Storage.MediaStorage.downloadPhotoSize(Messenger.Shared.Storage.Storage.Images, bestSize, photoEntry.Id, photoEntry.AccessHash, new ImageView.PhotoFileLocationFactory(), new System.Threading.CancellationTokenSource(), Messenger.Shared.Client.getMediaClient());
                                onResult = new ImageView.DownloadResultMapper();
                                // The download starts only when the returned async runs, through
                                // DownloadBindStep.
                                return Microsoft.FSharp.Control.AsyncPrimitives.MakeAsync<Microsoft.FSharp.Core.FSharpOption<string>>((Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Control.AsyncActivation<Microsoft.FSharp.Core.FSharpOption<string>>, Microsoft.FSharp.Control.AsyncReturn>) new ImageView.DownloadBindStep(download, onResult));
                            }
                        }
                    }
                }
                // null is None: there is no photo to download.
                Microsoft.FSharp.Core.FSharpOption<string> noPath = null;
                return Microsoft.FSharp.Control.AsyncPrimitives.MakeAsync<Microsoft.FSharp.Core.FSharpOption<string>>((Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Control.AsyncActivation<Microsoft.FSharp.Core.FSharpOption<string>>, Microsoft.FSharp.Control.AsyncReturn>) new ImageView.StringOptionResult(noPath));
            }
        }
        
        /// <summary>
        /// Holds the shared message cell and produces the download async whenever one is asked for.
        /// </summary>
        [System.Serializable]
        [Microsoft.FSharp.Core.CompilationMappingAttribute(Microsoft.FSharp.Core.SourceConstructFlags.Closure)]
        internal sealed class PhotoDownloadInvoker
        {
            [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
            public  Microsoft.FSharp.Core.FSharpRef<Messenger.Models.ChatPage.ChatMessageCommon> refMsg;
            public PhotoDownloadInvoker(Microsoft.FSharp.Core.FSharpRef<Messenger.Models.ChatPage.ChatMessageCommon> refMsg)
            {
                this.refMsg = refMsg;
            }
            /// <summary>
            /// The int argument is never read. Delay wraps the workflow, so nothing runs until the
            /// returned async starts, and each start reads the current message again.
            /// </summary>
            internal Microsoft.FSharp.Control.FSharpAsync<Microsoft.FSharp.Core.FSharpOption<string>> Invoke(int i)
            {
                return Microsoft.FSharp.Core.ExtraTopLevelOperators.DefaultAsyncBuilder.Delay<Microsoft.FSharp.Core.FSharpOption<string>>((Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Core.Unit, Microsoft.FSharp.Control.FSharpAsync<Microsoft.FSharp.Core.FSharpOption<string>>>) new ImageView.PhotoDownloadWorkflow(refMsg));
            }
        }
        
        /// <summary>
        /// Records the image's transformation list under the ExtendedImage Transformations
        /// attribute key in the captured builder.
        /// </summary>
        [System.Serializable]
        internal sealed class TransformationsAttribSetter : Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Collections.FSharpList<Messenger.Xamarin.ExtendedImage.Transformation>, Microsoft.FSharp.Core.Unit>
        {
            [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
            public  Fabulous.AttributesBuilder attribBuilder;
            [System.Diagnostics.DebuggerNonUserCodeAttribute]
            internal TransformationsAttribSetter(Fabulous.AttributesBuilder attribBuilder)
            {
                this.attribBuilder = attribBuilder;
            }
            public override Microsoft.FSharp.Core.Unit Invoke(Microsoft.FSharp.Collections.FSharpList<Messenger.Xamarin.ExtendedImage.Transformation> value)
            {
                // The list is stored as given; an empty list is stored as an empty list rather
                // than being skipped.
                attribBuilder.Add<Microsoft.FSharp.Collections.FSharpList<Messenger.Xamarin.ExtendedImage.Transformation>>(Fabulous.Messenger.ExtendedImage.ExtendedImageExtensions.AttributeKeys.Transformations, value);
                return null;
            }
        }
        
        /// <summary>
        /// Create function for the image control: each call returns a new ExtendedImageView with
        /// default settings.
        /// </summary>
        [System.Serializable]
        internal sealed class ExtendedImageFactory : Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Core.Unit, Messenger.Xamarin.ExtendedImage.ExtendedImageView>
        {
            [System.Diagnostics.DebuggerNonUserCodeAttribute]
            internal ExtendedImageFactory()
            {
            }
            public override Messenger.Xamarin.ExtendedImage.ExtendedImageView Invoke(Microsoft.FSharp.Core.Unit unitVar0)
            {
                return new Messenger.Xamarin.ExtendedImage.ExtendedImageView();
            }
        }
        
        internal sealed partial class ExtendedImageUpdater : Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<Microsoft.FSharp.Core.FSharpValueOption<Fabulous.ViewElement>, Fabulous.ViewElement, Messenger.Xamarin.ExtendedImage.ExtendedImageView, Microsoft.FSharp.Core.Unit>
        {
            /// <summary>
            /// Holds no captured values, so one instance behaves the same wherever it is used.
            /// </summary>
            [System.Diagnostics.DebuggerNonUserCodeAttribute]
            internal ExtendedImageUpdater()
            {
            }
        }
    }
}
