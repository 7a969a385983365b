/*
 * Builds and refreshes parts of the profile media page view. Updater closures copy changed
 * attributes from a Fabulous view element onto a live Xamarin.Forms control, factory closures
 * create new controls, and tap handlers dispatch an open-photo message for one peer and message
 * id. Each updater gets the previous element as an optional value plus the new element, and writes
 * to the target only what differs; on a first render, with no previous element, every attribute
 * that is present gets written. The keyed skip closures take the same inputs but leave their
 * target as it is. Two lazy sequences keep their own enumeration state: one turns a chunk of photo
 * entries into pairs of index and optional media file, and one holds the peer id, dispatcher and
 * file list for a sequence of view elements.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using Fabulous;
using Fabulous.Messenger.ExtendedImage;
using Messenger.Xamarin.ExtendedImage;
using MtProto.Api.Scheme;
using MtProto.Api.Scheme.Common;
using Xamarin.Forms;

namespace Messenger.CommunicationProfile.Profile
{
    public static partial class CommunicationProfilePage
    {
        public static partial class View
        {
            public static partial class MenuPanel
            {
                public static partial class MediaPage
                {

                    internal sealed partial class ExtendedImageUpdater : Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<Microsoft.FSharp.Core.FSharpValueOption<Fabulous.ViewElement>, Fabulous.ViewElement, Messenger.Xamarin.ExtendedImage.ExtendedImageView, Microsoft.FSharp.Core.Unit>
                    {
                        /// <summary>
                        /// Reconciles an extended image control with the new element and returns F#
                        /// unit, which is represented as null. Four extended attributes are handled
                        /// one after another: Transformations, FetchFullImage, LocalFilePath and
                        /// Signature. Each uses the same three-way rule: unchanged means no write,
                        /// present in the new element means write that value, and present only in
                        /// the previous element means reset to a default.
                        /// </summary>
                        public override Microsoft.FSharp.Core.Unit Invoke(Microsoft.FSharp.Core.FSharpValueOption<Fabulous.ViewElement> prev, Fabulous.ViewElement source, Messenger.Xamarin.ExtendedImage.ExtendedImageView target) {
                            // The library updater applies the ordinary image properties first, and
                            // the extended attributes are layered on top of them afterwards.
                            Fabulous.XamarinForms.ViewBuilders.UpdateImage(prev, source, target);

                            // This empty list is the value written when a previous element had
                            // transformations and the new one has none, so the control is cleared
                            // rather than keeping stale transformations.
                            Microsoft.FSharp.Collections.FSharpList<Messenger.Xamarin.ExtendedImage.Transformation> noTransformations = Microsoft.FSharp.Collections.FSharpList<Messenger.Xamarin.ExtendedImage.Transformation>.Empty;
                            Microsoft.FSharp.Core.FSharpOption<Microsoft.FSharp.Collections.FSharpList<Messenger.Xamarin.ExtendedImage.Transformation>> defaultTransformations = Microsoft.FSharp.Core.FSharpOption<Microsoft.FSharp.Collections.FSharpList<Messenger.Xamarin.ExtendedImage.Transformation>>.Some(noTransformations);
                            Microsoft.FSharp.Core.FSharpValueOption<Microsoft.FSharp.Collections.FSharpList<Messenger.Xamarin.ExtendedImage.Transformation>> prevTransformations;
                            // Tag 1 is ValueSome, which means a previous element exists. Without
                            // one, every previous value is ValueNone, so the unchanged test below
                            // fails and any current value is written.
                            if (prev.Tag == 1) {
                                prevTransformations = prev.Item.TryGetAttributeKeyed<Microsoft.FSharp.Collections.FSharpList<Messenger.Xamarin.ExtendedImage.Transformation>>(Fabulous.Messenger.ExtendedImage.ExtendedImageExtensions.AttributeKeys.Transformations);
                            }
                            else {
                                prevTransformations = Microsoft.FSharp.Core.FSharpValueOption<Microsoft.FSharp.Collections.FSharpList<Messenger.Xamarin.ExtendedImage.Transformation>>.ValueNone;
                            }
                            Microsoft.FSharp.Core.FSharpValueOption<Microsoft.FSharp.Collections.FSharpList<Messenger.Xamarin.ExtendedImage.Transformation>> currTransformations = source.TryGetAttributeKeyed<Microsoft.FSharp.Collections.FSharpList<Messenger.Xamarin.ExtendedImage.Transformation>>(Fabulous.Messenger.ExtendedImage.ExtendedImageExtensions.AttributeKeys.Transformations);
                            // This is structural list equality. For example, previous [a; b] and
                            // current [a; b] count as unchanged and are skipped, while previous
                            // [a] and current [a; b] are written. If either side is missing, the
                            // result is false and the branches below decide.
                            bool transformationsUnchanged = prevTransformations.Tag == 1 && currTransformations.Tag == 1 && prevTransformations.Item.Equals(currTransformations.Item, Microsoft.FSharp.Core.LanguagePrimitives.GenericEqualityComparer);
                            if (!transformationsUnchanged) {
                                // When the current element has the attribute, its value wins,
                                // whatever the previous element held.
                                if (currTransformations.Tag == 1) {
                                    target.SetValue(Messenger.Xamarin.ExtendedImage.ExtendedImageModule.Transformations, currTransformations.Item);
                                }
                                else if (prevTransformations.Tag == 1) {
                                    // DefaultArg on Some returns the wrapped value, so this yields
                                    // the empty list from above and the null fallback is never
                                    // reached.
                                    Microsoft.FSharp.Collections.FSharpList<Messenger.Xamarin.ExtendedImage.Transformation> transformations = Microsoft.FSharp.Core.Operators.DefaultArg<Microsoft.FSharp.Collections.FSharpList<Messenger.Xamarin.ExtendedImage.Transformation>>(defaultTransformations, null);
                                    target.SetValue(Messenger.Xamarin.ExtendedImage.ExtendedImageModule.Transformations, transformations);
                                }
                            }

                            // The reset value for a removed fetch function is a null delegate,
                            // wrapped in Some so that DefaultArg below returns null.
                            Microsoft.FSharp.Core.FSharpOption<System.Func<int, Microsoft.FSharp.Control.FSharpAsync<Microsoft.FSharp.Core.FSharpOption<string>>>> defaultFetchFullImage = Microsoft.FSharp.Core.FSharpOption<System.Func<int, Microsoft.FSharp.Control.FSharpAsync<Microsoft.FSharp.Core.FSharpOption<string>>>>.Some(null);
                            Microsoft.FSharp.Core.FSharpValueOption<System.Func<int, Microsoft.FSharp.Control.FSharpAsync<Microsoft.FSharp.Core.FSharpOption<string>>>> prevFetchFullImage;
                            if (prev.Tag == 1) {
                                prevFetchFullImage = prev.Item.TryGetAttributeKeyed<System.Func<int, Microsoft.FSharp.Control.FSharpAsync<Microsoft.FSharp.Core.FSharpOption<string>>>>(Fabulous.Messenger.ExtendedImage.ExtendedImageExtensions.AttributeKeys.FetchFullImage);
                            }
                            else {
                                prevFetchFullImage = Microsoft.FSharp.Core.FSharpValueOption<System.Func<int, Microsoft.FSharp.Control.FSharpAsync<Microsoft.FSharp.Core.FSharpOption<string>>>>.ValueNone;
                            }
                            Microsoft.FSharp.Core.FSharpValueOption<System.Func<int, Microsoft.FSharp.Control.FSharpAsync<Microsoft.FSharp.Core.FSharpOption<string>>>> currFetchFullImage = source.TryGetAttributeKeyed<System.Func<int, Microsoft.FSharp.Control.FSharpAsync<Microsoft.FSharp.Core.FSharpOption<string>>>>(Fabulous.Messenger.ExtendedImage.ExtendedImageExtensions.AttributeKeys.FetchFullImage);
                            // The two functions are compared with F# generic equality, so a
                            // function value that does not compare equal to the previous one is
                            // written again even if it behaves the same.
                            bool fetchFullImageUnchanged = prevFetchFullImage.Tag == 1 && currFetchFullImage.Tag == 1 && Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericEqualityIntrinsic<System.Func<int, Microsoft.FSharp.Control.FSharpAsync<Microsoft.FSharp.Core.FSharpOption<string>>>>(prevFetchFullImage.Item, currFetchFullImage.Item);
                            if (!fetchFullImageUnchanged) {
                                if (currFetchFullImage.Tag == 1) {
                                    target.SetValue(Messenger.Xamarin.ExtendedImage.ExtendedImageModule.FetchFullImage, currFetchFullImage.Item);
                                }
                                else if (prevFetchFullImage.Tag == 1) {
                                    System.Func<int, Microsoft.FSharp.Control.FSharpAsync<Microsoft.FSharp.Core.FSharpOption<string>>> fetchFullImage = Microsoft.FSharp.Core.Operators.DefaultArg<System.Func<int, Microsoft.FSharp.Control.FSharpAsync<Microsoft.FSharp.Core.FSharpOption<string>>>>(defaultFetchFullImage, null);
                                    target.SetValue(Messenger.Xamarin.ExtendedImage.ExtendedImageModule.FetchFullImage, fetchFullImage);
                                }
                            }

                            // Removing LocalFilePath resets the control to an empty string rather
                            // than null, unlike the Signature and FetchFullImage resets.
                            Microsoft.FSharp.Core.FSharpOption<string> defaultLocalFilePath = Microsoft.FSharp.Core.FSharpOption<string>.Some(string.Empty);
                            Microsoft.FSharp.Core.FSharpValueOption<string> prevLocalFilePath;
                            if (prev.Tag == 1) {
                                prevLocalFilePath = prev.Item.TryGetAttributeKeyed<string>(Fabulous.Messenger.ExtendedImage.ExtendedImageExtensions.AttributeKeys.LocalFilePath);
                            }
                            else {
                                prevLocalFilePath = Microsoft.FSharp.Core.FSharpValueOption<string>.ValueNone;
                            }
                            Microsoft.FSharp.Core.FSharpValueOption<string> currLocalFilePath = source.TryGetAttributeKeyed<string>(Fabulous.Messenger.ExtendedImage.ExtendedImageExtensions.AttributeKeys.LocalFilePath);
                            // string.Equals compares ordinally. For example, "a.jpg" and "a.jpg"
                            // are skipped, and "a.jpg" and "A.jpg" are written.
                            bool localFilePathUnchanged = prevLocalFilePath.Tag == 1 && currLocalFilePath.Tag == 1 && string.Equals(prevLocalFilePath.Item, currLocalFilePath.Item);
                            if (!localFilePathUnchanged) {
                                if (currLocalFilePath.Tag == 1) {
                                    target.SetValue(Messenger.Xamarin.ExtendedImage.ExtendedImageModule.LocalFilePath, currLocalFilePath.Item);
                                }
                                else if (prevLocalFilePath.Tag == 1) {
                                    string localFilePath = Microsoft.FSharp.Core.Operators.DefaultArg<string>(defaultLocalFilePath, null);
                                    target.SetValue(Messenger.Xamarin.ExtendedImage.ExtendedImageModule.LocalFilePath, localFilePath);
                                }
                            }

                            // A removed Signature is reset to null, through the same Some and
                            // DefaultArg pattern as the other attributes.
                            Microsoft.FSharp.Core.FSharpOption<string> defaultSignature = Microsoft.FSharp.Core.FSharpOption<string>.Some(null);
                            Microsoft.FSharp.Core.FSharpValueOption<string> prevSignature;
                            if (prev.Tag == 1) {
                                prevSignature = prev.Item.TryGetAttributeKeyed<string>(Fabulous.Messenger.ExtendedImage.ExtendedImageExtensions.AttributeKeys.Signature);
                            }
                            else {
                                prevSignature = Microsoft.FSharp.Core.FSharpValueOption<string>.ValueNone;
                            }
                            Microsoft.FSharp.Core.FSharpValueOption<string> currSignature = source.TryGetAttributeKeyed<string>(Fabulous.Messenger.ExtendedImage.ExtendedImageExtensions.AttributeKeys.Signature);
                            // An unchanged signature returns immediately. Signature is the last
                            // attribute handled, so this early exit skips no other update.
                            if (prevSignature.Tag == 1 && currSignature.Tag == 1 && string.Equals(prevSignature.Item, currSignature.Item)) {
                                return null;
                            }
                            if (currSignature.Tag == 1) {
                                target.SetValue(Messenger.Xamarin.ExtendedImage.ExtendedImageModule.Signature, currSignature.Item);
                            }
                            else if (prevSignature.Tag == 1) {
                                string signature = Microsoft.FSharp.Core.Operators.DefaultArg<string>(defaultSignature, null);
                                target.SetValue(Messenger.Xamarin.ExtendedImage.ExtendedImageModule.Signature, signature);
                            }
                            // Unit is returned as null, matching every other closure in this file.
                            return null;
                        }

                    }

                    /// <summary>
                    /// Factory that returns a brand-new BoxView on each call. It takes unit, so it
                    /// carries no state and can be shared.
                    /// </summary>
                    [Serializable]
                    internal sealed class BoxViewFactory : Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Core.Unit, global::Xamarin.Forms.BoxView>
                    {
                        public override global::Xamarin.Forms.BoxView Invoke(Microsoft.FSharp.Core.Unit unit) {
                            return new global::Xamarin.Forms.BoxView();
                        }

                    }

                    /// <summary>
                    /// Hands the whole BoxView diff to the Fabulous library updater and adds no
                    /// attributes of its own.
                    /// </summary>
                    [Serializable]
                    internal sealed class BoxViewUpdater : Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<Microsoft.FSharp.Core.FSharpValueOption<Fabulous.ViewElement>, Fabulous.ViewElement, global::Xamarin.Forms.BoxView, Microsoft.FSharp.Core.Unit>
                    {
                        public override Microsoft.FSharp.Core.Unit Invoke(Microsoft.FSharp.Core.FSharpValueOption<Fabulous.ViewElement> prev, Fabulous.ViewElement curr, global::Xamarin.Forms.BoxView target) {
                            Fabulous.XamarinForms.ViewBuilders.UpdateBoxView(prev, curr, target);
                            return null;
                        }

                    }

                    /// <summary>
                    /// Accepts an attribute key, optional previous element, new element and target,
                    /// and returns unit without reading any of them. As a result, the target is
                    /// left unchanged for whatever key is routed here.
                    /// </summary>
                    [Serializable]
                    internal sealed class SkipKeyedObjectUpdate : Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<int, Microsoft.FSharp.Core.FSharpValueOption<Fabulous.ViewElement>, Fabulous.ViewElement, object, Microsoft.FSharp.Core.Unit>
                    {
                        public override Microsoft.FSharp.Core.Unit Invoke(int key, Microsoft.FSharp.Core.FSharpValueOption<Fabulous.ViewElement> prev, Fabulous.ViewElement curr, object target) {
                            return null;
                        }

                    }

                    /// <summary>
                    /// Tap handler closure. It captures one photo's peer and message ids together
                    /// with the page's dispatch function, so invoking it with unit sends an
                    /// OpenPhotoAndroid message for exactly that photo.
                    /// </summary>
                    [Serializable]
                    internal sealed class OpenPhotoDispatcher : Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Core.Unit, Microsoft.FSharp.Core.Unit>
                    {
                        /// <summary>
                        /// The captured ids are plain fields copied in by the constructor. They are
                        /// passed unchanged, in peerId then messageId order, into the message.
                        /// </summary>
                        public long peerId;

                        public long messageId;

                        /// <summary>
                        /// This dispatch function receives the built message, and its unit result
                        /// is returned as this closure's result.
                        /// </summary>
                        public Microsoft.FSharp.Core.FSharpFunc<Message, Microsoft.FSharp.Core.Unit> dispatch;

                        internal OpenPhotoDispatcher(long peerId, long messageId, Microsoft.FSharp.Core.FSharpFunc<Message, Microsoft.FSharp.Core.Unit> dispatch) {
                            this.peerId = peerId;
                            this.messageId = messageId;
                            this.dispatch = dispatch;
                        }

                        public override Microsoft.FSharp.Core.Unit Invoke(Microsoft.FSharp.Core.Unit unit) {
                            // A new message instance is created on each tap, so repeated taps
                            // dispatch repeated messages.
                            return dispatch.Invoke(Message.NewOpenPhotoAndroid(peerId, messageId));
                        }

                    }

                    /// <summary>
                    /// Creates a new TapGestureRecognizer per call. Configuration is left to the
                    /// updater that follows.
                    /// </summary>
                    [Serializable]
                    internal sealed class TapGestureRecognizerFactory : Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Core.Unit, global::Xamarin.Forms.TapGestureRecognizer>
                    {
                        public override global::Xamarin.Forms.TapGestureRecognizer Invoke(Microsoft.FSharp.Core.Unit unit) {
                            return new global::Xamarin.Forms.TapGestureRecognizer();
                        }

                    }

                    /// <summary>
                    /// Delegates tap recognizer diffing to the Fabulous library updater, with no
                    /// extra attributes.
                    /// </summary>
                    [Serializable]
                    internal sealed class TapGestureRecognizerUpdater : Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<Microsoft.FSharp.Core.FSharpValueOption<Fabulous.ViewElement>, Fabulous.ViewElement, global::Xamarin.Forms.TapGestureRecognizer, Microsoft.FSharp.Core.Unit>
                    {
                        public override Microsoft.FSharp.Core.Unit Invoke(Microsoft.FSharp.Core.FSharpValueOption<Fabulous.ViewElement> prev, Fabulous.ViewElement curr, global::Xamarin.Forms.TapGestureRecognizer target) {
                            Fabulous.XamarinForms.ViewBuilders.UpdateTapGestureRecognizer(prev, curr, target);
                            return null;
                        }

                    }

                    /// <summary>
                    /// Same shape as SkipKeyedObjectUpdate: it ignores the key, both elements and
                    /// the target, and returns unit.
                    /// </summary>
                    [Serializable]
                    internal sealed class SkipKeyedObjectChange : Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<int, Microsoft.FSharp.Core.FSharpValueOption<Fabulous.ViewElement>, Fabulous.ViewElement, object, Microsoft.FSharp.Core.Unit>
                    {
                        public override Microsoft.FSharp.Core.Unit Invoke(int key, Microsoft.FSharp.Core.FSharpValueOption<Fabulous.ViewElement> prev, Fabulous.ViewElement curr, object target) {
                            return null;
                        }

                    }

                    /// <summary>
                    /// Generic form of the keyed skip, for a target typed as T instead of object;
                    /// it also returns unit without touching the target.
                    /// </summary>
                    [Serializable]
                    internal sealed class SkipKeyedGenericUpdate<T> : Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<int, Microsoft.FSharp.Core.FSharpValueOption<Fabulous.ViewElement>, Fabulous.ViewElement, T, Microsoft.FSharp.Core.Unit>
                    {
                        public override Microsoft.FSharp.Core.Unit Invoke(int key, Microsoft.FSharp.Core.FSharpValueOption<Fabulous.ViewElement> prev, Fabulous.ViewElement curr, T target) {
                            return null;
                        }

                    }

                    /// <summary>
                    /// Behaves identically to OpenPhotoDispatcher: the same captured fields, and
                    /// the same OpenPhotoAndroid message built from peerId and messageId.
                    /// </summary>
                    [Serializable]
                    internal sealed class OpenPhotoDispatcherAlt : Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Core.Unit, Microsoft.FSharp.Core.Unit>
                    {
                        public long peerId;

                        public long messageId;

                        public Microsoft.FSharp.Core.FSharpFunc<Message, Microsoft.FSharp.Core.Unit> dispatch;

                        internal OpenPhotoDispatcherAlt(long peerId, long messageId, Microsoft.FSharp.Core.FSharpFunc<Message, Microsoft.FSharp.Core.Unit> dispatch) {
                            this.peerId = peerId;
                            this.messageId = messageId;
                            this.dispatch = dispatch;
                        }

                        public override Microsoft.FSharp.Core.Unit Invoke(Microsoft.FSharp.Core.Unit unit) {
                            return dispatch.Invoke(Message.NewOpenPhotoAndroid(peerId, messageId));
                        }

                    }

                    /// <summary>
                    /// Creates a new TapGestureRecognizer per call, the same as
                    /// TapGestureRecognizerFactory.
                    /// </summary>
                    [Serializable]
                    internal sealed class TapGestureRecognizerCreator : Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Core.Unit, global::Xamarin.Forms.TapGestureRecognizer>
                    {
                        public override global::Xamarin.Forms.TapGestureRecognizer Invoke(Microsoft.FSharp.Core.Unit unit) {
                            return new global::Xamarin.Forms.TapGestureRecognizer();
                        }

                    }

                    /// <summary>
                    /// Forwards to the same library tap recognizer updater as
                    /// TapGestureRecognizerUpdater.
                    /// </summary>
                    [Serializable]
                    internal sealed class TapGestureRecognizerRefresher : Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<Microsoft.FSharp.Core.FSharpValueOption<Fabulous.ViewElement>, Fabulous.ViewElement, global::Xamarin.Forms.TapGestureRecognizer, Microsoft.FSharp.Core.Unit>
                    {
                        public override Microsoft.FSharp.Core.Unit Invoke(Microsoft.FSharp.Core.FSharpValueOption<Fabulous.ViewElement> prev, Fabulous.ViewElement curr, global::Xamarin.Forms.TapGestureRecognizer target) {
                            Fabulous.XamarinForms.ViewBuilders.UpdateTapGestureRecognizer(prev, curr, target);
                            return null;
                        }

                    }

                    /// <summary>
                    /// Keyed skip over an object target that returns unit and changes nothing.
                    /// </summary>
                    [Serializable]
                    internal sealed class SkipKeyedObjectApply : Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<int, Microsoft.FSharp.Core.FSharpValueOption<Fabulous.ViewElement>, Fabulous.ViewElement, object, Microsoft.FSharp.Core.Unit>
                    {
                        public override Microsoft.FSharp.Core.Unit Invoke(int key, Microsoft.FSharp.Core.FSharpValueOption<Fabulous.ViewElement> prev, Fabulous.ViewElement curr, object target) {
                            return null;
                        }

                    }

                    /// <summary>
                    /// Generic keyed skip over a T target that returns unit and changes nothing.
                    /// </summary>
                    [Serializable]
                    internal sealed class SkipKeyedGenericApply<T> : Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<int, Microsoft.FSharp.Core.FSharpValueOption<Fabulous.ViewElement>, Fabulous.ViewElement, T, Microsoft.FSharp.Core.Unit>
                    {
                        public override Microsoft.FSharp.Core.Unit Invoke(int key, Microsoft.FSharp.Core.FSharpValueOption<Fabulous.ViewElement> prev, Fabulous.ViewElement curr, T target) {
                            return null;
                        }

                    }

                    /// <summary>
                    /// Lazy sequence that walks mediaChunk in order and yields, for each entry, its
                    /// index paired with the optional media file that Media.getPhotoEntryMediaFile
                    /// resolves from the entry and the mediaFiles dictionary. Nothing is resolved
                    /// until the sequence is enumerated.
                    /// </summary>
                    [Serializable]
                    [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
                    [global::System.Runtime.CompilerServices.SpecialName]
                    [Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.Closure)]
                    internal sealed class MediaChunkSequence : Microsoft.FSharp.Core.CompilerServices.GeneratedSequenceBase<global::System.Tuple<int, Microsoft.FSharp.Core.FSharpOption<Messenger.Models.Media.MediaFile>>>
                    {
                        /// <summary>
                        /// Lookup dictionary keyed by string. It is shared with every fresh
                        /// enumerator and passed unchanged to each resolve call.
                        /// </summary>
                        public Dictionary<string, Messenger.Models.Media.MediaFile> mediaFiles;

                        /// <summary>
                        /// Source entries as (index, int, PhotoEntry) triples. All three items are
                        /// forwarded to the resolver, and the first one is also reused as the
                        /// yielded index.
                        /// </summary>
                        public global::System.Tuple<int, int, MtProto.Api.Scheme.Common.PhotoEntry>[] mediaChunk;

                        /// <summary>
                        /// Enumerator over mediaChunk. It is created lazily on the first
                        /// GenerateNext, and it is disposed and set to null once the sequence
                        /// finishes.
                        /// </summary>
                        public IEnumerator<global::System.Tuple<int, int, MtProto.Api.Scheme.Common.PhotoEntry>> @enum;

                        /// <summary>
                        /// Position in the iteration: 0 not started, 1 enumerator just created, 2
                        /// an item has been yielded, 3 finished. GenerateNext, Close and CheckClose
                        /// all branch on these values.
                        /// </summary>
                        public int StateIndex;

                        /// <summary>
                        /// The most recently yielded pair, read through LastGenerated. It is set
                        /// back to null whenever the sequence ends or is closed.
                        /// </summary>
                        public global::System.Tuple<int, Microsoft.FSharp.Core.FSharpOption<Messenger.Models.Media.MediaFile>> current;

                        public MediaChunkSequence(Dictionary<string, Messenger.Models.Media.MediaFile> mediaFiles, global::System.Tuple<int, int, MtProto.Api.Scheme.Common.PhotoEntry>[] mediaChunk, IEnumerator<global::System.Tuple<int, int, MtProto.Api.Scheme.Common.PhotoEntry>> @enum, int stateIndex, global::System.Tuple<int, Microsoft.FSharp.Core.FSharpOption<Messenger.Models.Media.MediaFile>> current) {
                            this.mediaFiles = mediaFiles;
                            this.mediaChunk = mediaChunk;
                            this.@enum = @enum;
                            this.StateIndex = stateIndex;
                            this.current = current;
                        }

                        /// <summary>
                        /// Returns 1 when a new pair has been stored in current and 0 when the
                        /// sequence is done; it never assigns next. For example, a chunk of [(0, x,
                        /// p0); (1, y, p1)] gives (0, resolve 0) on the first call and (1, resolve
                        /// 1) on the second, and the third call disposes the enumerator and returns
                        /// 0.
                        /// </summary>
                        public override int GenerateNext(ref IEnumerable<global::System.Tuple<int, Microsoft.FSharp.Core.FSharpOption<Messenger.Models.Media.MediaFile>>> next) {
                            // A finished sequence keeps returning 0, so calling it again after the
                            // end is harmless.
                            if (StateIndex == 3) {
                                current = null;
                                return 0;
                            }
                            // This is computed from the entry state before the state changes. Only
                            // entering in state 1 skips MoveNext, and that goes straight to the
                            // finishing path.
                            bool advance = StateIndex != 1;
                            // State 0 opens the enumerator over the array. State 2 reuses the
                            // existing one, so iteration resumes where the last item left off.
                            if (StateIndex != 1 && StateIndex != 2) {
                                @enum = ((IEnumerable<global::System.Tuple<int, int, MtProto.Api.Scheme.Common.PhotoEntry>>)mediaChunk).GetEnumerator();
                                StateIndex = 1;
                            }
                            if (advance && @enum.MoveNext()) {
                                global::System.Tuple<int, int, MtProto.Api.Scheme.Common.PhotoEntry> entry = @enum.Current;
                                int index = entry.Item1;
                                // Moving to state 2 before returning makes the next call continue
                                // with MoveNext instead of reopening the array.
                                StateIndex = 2;
                                // Each result is computed here on demand. An entry with no
                                // matching media file still yields its index, paired with None or
                                // whatever the resolver returns.
                                current = new global::System.Tuple<int, Microsoft.FSharp.Core.FSharpOption<Messenger.Models.Media.MediaFile>>(index, Media.getPhotoEntryMediaFile(entry.Item1, entry.Item2, entry.Item3, mediaFiles));
                                return 1;
                            }
                            // The state is set to 3 before disposal, so later calls and Close see
                            // the sequence as finished even if disposal throws.
                            StateIndex = 3;
                            Microsoft.FSharp.Core.LanguagePrimitives.IntrinsicFunctions.Dispose<IEnumerator<global::System.Tuple<int, int, MtProto.Api.Scheme.Common.PhotoEntry>>>(@enum);
                            @enum = null;
                            current = null;
                            return 0;
                        }

                        /// <summary>
                        /// Ends enumeration early. It disposes the enumerator if one was started,
                        /// loops until the state is 3, and rethrows the last caught exception once
                        /// the state is settled.
                        /// </summary>
                        public override void Close() {
                            Exception error = null;
                            while (StateIndex != 3) {
                                try {
                                    // State 0 never opened an enumerator, so it is marked finished
                                    // without disposing anything.
                                    if (StateIndex != 0) {
                                        // The state is set to 3 before Dispose, so if Dispose
                                        // throws, the loop condition still ends the loop after the
                                        // catch.
                                        StateIndex = 3;
                                        Microsoft.FSharp.Core.LanguagePrimitives.IntrinsicFunctions.Dispose<IEnumerator<global::System.Tuple<int, int, MtProto.Api.Scheme.Common.PhotoEntry>>>(@enum);
                                    }
                                    StateIndex = 3;
                                    current = null;
                                }
                                catch (Exception e) {
                                    // A RuntimeWrappedException is unwrapped to its inner object,
                                    // so the error rethrown below is the original one rather than
                                    // the wrapper.
                                    object wrapped = e is global::System.Runtime.CompilerServices.RuntimeWrappedException runtimeWrapped ? runtimeWrapped.WrappedException : e;
                                    error = (Exception)wrapped;
                                }
                            }
                            // The error is thrown only after the state reached 3, so the sequence
                            // is already marked finished when the caller sees the exception.
                            if (error != null) {
                                throw error;
                            }
                        }

                        /// <summary>
                        /// True only in states 1 and 2, which are the states where an enumerator is
                        /// open and Close has something to dispose.
                        /// </summary>
                        public override bool CheckClose {
                            get {
                                return StateIndex != 0 && StateIndex != 3;
                            }
                        }

                        [global::System.Diagnostics.DebuggerNonUserCode]
                        public override global::System.Tuple<int, Microsoft.FSharp.Core.FSharpOption<Messenger.Models.Media.MediaFile>> LastGenerated {
                            get {
                                // Holds the pair stored by the last successful GenerateNext, or
                                // null before the first item and after the end.
                                return current;
                            }
                        }

                        [global::System.Diagnostics.DebuggerNonUserCode]
                        public override IEnumerator<global::System.Tuple<int, Microsoft.FSharp.Core.FSharpOption<Messenger.Models.Media.MediaFile>>> GetFreshEnumerator() {
                            // Each enumeration gets its own instance in state 0 with no
                            // enumerator, so separate enumerations share only the read-only inputs
                            // mediaFiles and mediaChunk.
                            return new CommunicationProfilePage.View.MenuPanel.MediaPage.MediaChunkSequence(mediaFiles, mediaChunk, null, 0, null);
                        }

                    }

                    [Serializable]
                    [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
                    [global::System.Runtime.CompilerServices.SpecialName]
                    [Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.Closure)]
                    internal sealed partial class MediaCellSequence : Microsoft.FSharp.Core.CompilerServices.GeneratedSequenceBase<Fabulous.ViewElement>
                    {
                        /// <summary>
                        /// The peer id is passed into the sequence, presumably alongside dispatch
                        /// so that each yielded element can send messages for this peer.
                        /// </summary>
                        public long peerId;

                        public Microsoft.FSharp.Core.FSharpFunc<Message, Microsoft.FSharp.Core.Unit> dispatch;

                        /// <summary>
                        /// F# list of index and optional media file pairs, the same shape that
                        /// MediaChunkSequence yields.
                        /// </summary>
                        public Microsoft.FSharp.Collections.FSharpList<global::System.Tuple<int, Microsoft.FSharp.Core.FSharpOption<Messenger.Models.Media.MediaFile>>> files;

                        /// <summary>
                        /// Enumerator over the files list.
                        /// </summary>
                        public IEnumerator<global::System.Tuple<int, Microsoft.FSharp.Core.FSharpOption<Messenger.Models.Media.MediaFile>>> @enum;

                        /// <summary>
                        /// A second enumerator, over view elements.
                        /// </summary>
                        public IEnumerator<Fabulous.ViewElement> enum0;

                        /// <summary>
                        /// Enumeration position for this sequence, starting from the value given to
                        /// the constructor.
                        /// </summary>
                        public int StateIndex;

                        /// <summary>
                        /// The last yielded view element.
                        /// </summary>
                        public Fabulous.ViewElement current;

                        /// <summary>
                        /// Copies all inputs into the public fields with no checks. Null
                        /// enumerators and a null current are accepted as given.
                        /// </summary>
                        public MediaCellSequence(long peerId, Microsoft.FSharp.Core.FSharpFunc<Message, Microsoft.FSharp.Core.Unit> dispatch, Microsoft.FSharp.Collections.FSharpList<global::System.Tuple<int, Microsoft.FSharp.Core.FSharpOption<Messenger.Models.Media.MediaFile>>> files, IEnumerator<global::System.Tuple<int, Microsoft.FSharp.Core.FSharpOption<Messenger.Models.Media.MediaFile>>> @enum, IEnumerator<Fabulous.ViewElement> enum0, int stateIndex, Fabulous.ViewElement current) {
                            this.peerId = peerId;
                            this.dispatch = dispatch;
                            this.files = files;
                            this.@enum = @enum;
                            this.enum0 = enum0;
                            this.StateIndex = stateIndex;
                            this.current = current;
                        }

                    }

                }

            }

        }

    }

}
