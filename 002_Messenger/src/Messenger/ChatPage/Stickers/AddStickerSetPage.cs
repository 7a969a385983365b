/*
 * Builds Fabulous view elements for a list of sticker documents, using small F# function objects
 * that the view code passes around. StickerListBuilder maps each sticker document through
 * StickerDocumentViewFactory. That factory wraps the sticker's media view in a ContentView when
 * the media is found in the shared file dictionary, and an empty placeholder view when it is not.
 * StickerCountLabel and ErrorTextView build styled Xamarin.Forms labels, one from a format string
 * and a count and the other from a message. Each element built here comes from ViewElement.Create
 * with a control factory, an updater that applies changed attributes to an existing control, and a
 * per-index callback that does nothing. The dispatch function is captured when a builder is
 * constructed and passed unchanged down to each sticker view.
 */
using System;
using System.Collections.Generic;
using Microsoft.FSharp.Core;
using Messenger.Models.Media;

namespace Messenger.ChatPage.Stickers
{
    public static partial class AddStickerSetPage
    {
        /// <summary>
        /// Updater for the count label built in StickerCountLabel. Fabulous calls it with the
        /// previous element, the current element and the live Label, and it lets UpdateLabel apply
        /// only the attributes that differ.
        /// </summary>
        [Serializable]
        internal sealed class LabelUpdater : Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<Microsoft.FSharp.Core.FSharpValueOption<Fabulous.ViewElement>, Fabulous.ViewElement, global::Xamarin.Forms.Label, Microsoft.FSharp.Core.Unit> {
            [System.Diagnostics.DebuggerNonUserCode()]
            internal LabelUpdater() {
            }
            /// <summary>
            /// prev is ValueNone when the Label has just been created, so every attribute gets
            /// applied. It is ValueSome on later renders, so only the attributes that changed get
            /// applied.
            /// </summary>
            public override Microsoft.FSharp.Core.Unit Invoke(Microsoft.FSharp.Core.FSharpValueOption<Fabulous.ViewElement> prev, Fabulous.ViewElement curr, global::Xamarin.Forms.Label target) {
                Fabulous.XamarinForms.ViewBuilders.UpdateLabel(prev, curr, target);
                // Returning null is how F# unit is represented, and callers ignore the value.
                return null;
            }
        }

        /// <summary>
        /// Third argument to ViewElement.Create for the count label. It gets an index, the previous
        /// and current elements and the target object, and deliberately ignores all of them.
        /// </summary>
        [Serializable]
        internal sealed class StickerKeyedNoOp : Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<int, Microsoft.FSharp.Core.FSharpValueOption<Fabulous.ViewElement>, Fabulous.ViewElement, object, Microsoft.FSharp.Core.Unit> {
            [System.Diagnostics.DebuggerNonUserCode()]
            internal StickerKeyedNoOp() {
            }
            public override Microsoft.FSharp.Core.Unit Invoke(int key, Microsoft.FSharp.Core.FSharpValueOption<Fabulous.ViewElement> prev, Fabulous.ViewElement curr, object target) {
                return null;
            }
        }

        /// <summary>
        /// Makes a new, empty ContentView each time Fabulous needs a fresh control for the count
        /// label's wrapper. The margin and the inner label are applied afterwards by
        /// StickerContentUpdater.
        /// </summary>
        [Serializable]
        internal sealed class StickerContentFactory : Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Core.Unit, global::Xamarin.Forms.ContentView> {
            [System.Diagnostics.DebuggerNonUserCode()]
            internal StickerContentFactory() {
            }
            public override global::Xamarin.Forms.ContentView Invoke(Microsoft.FSharp.Core.Unit unitVar) {
                return new global::Xamarin.Forms.ContentView();
            }
        }

        /// <summary>
        /// Applies the wrapper's Margin and Content attributes to an existing ContentView through
        /// UpdateContentView. This is how the inner label element gets attached or replaced.
        /// </summary>
        [Serializable]
        internal sealed class StickerContentUpdater : Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<Microsoft.FSharp.Core.FSharpValueOption<Fabulous.ViewElement>, Fabulous.ViewElement, global::Xamarin.Forms.ContentView, Microsoft.FSharp.Core.Unit> {
            [System.Diagnostics.DebuggerNonUserCode()]
            internal StickerContentUpdater() {
            }
            public override Microsoft.FSharp.Core.Unit Invoke(Microsoft.FSharp.Core.FSharpValueOption<Fabulous.ViewElement> prev, Fabulous.ViewElement curr, global::Xamarin.Forms.ContentView target) {
                Fabulous.XamarinForms.ViewBuilders.UpdateContentView(prev, curr, target);
                return null;
            }
        }

        /// <summary>
        /// Per-index callback for the count label's wrapper. Like the other keyed no-op classes
        /// here, it has no effect.
        /// </summary>
        [Serializable]
        internal sealed class ContentKeyedNoOp : Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<int, Microsoft.FSharp.Core.FSharpValueOption<Fabulous.ViewElement>, Fabulous.ViewElement, object, Microsoft.FSharp.Core.Unit> {
            [System.Diagnostics.DebuggerNonUserCode()]
            internal ContentKeyedNoOp() {
            }
            public override Microsoft.FSharp.Core.Unit Invoke(int key, Microsoft.FSharp.Core.FSharpValueOption<Fabulous.ViewElement> prev, Fabulous.ViewElement curr, object target) {
                return null;
            }
        }

        /// <summary>
        /// Builds the row that shows how many stickers there are. It returns a ContentView holding
        /// a single Label, placed at row 1, column 0 of a parent Grid. The first argument only
        /// satisfies the dependsOn signature and is never read, so the output depends solely on the
        /// (format, count) tuple.
        /// </summary>
        [Serializable]
        internal sealed class StickerCountLabel : Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<Fabulous.SimplerHelpers.DoNotUseModelInsideDependsOn, Tuple<string, int>, Fabulous.ViewElement> {
            [System.Diagnostics.DebuggerNonUserCode()]
            internal StickerCountLabel() {
            }
            /// <summary>
            /// tupledArg.Item1 is a composite format string and Item2 the count that fills its {0}
            /// slot.
            /// </summary>
            public override Fabulous.ViewElement Invoke(Fabulous.SimplerHelpers.DoNotUseModelInsideDependsOn dependency, Tuple<string, int> tupledArg) {
                string format = tupledArg.Item1;
                int count = tupledArg.Item2;
                // For example, a format of "{0} stickers" with a count of 5 gives "5 stickers". A
                // format with no placeholder leaves the count out, and a format that refers to {1}
                // or higher makes string.Format throw FormatException.
                string text = string.Format(format, (object)count);
                Fabulous.XamarinForms.InputTypes.FontSize.Value fontSize = Fonts.size(12);
                // The text colour comes from a fixed hex literal and does not depend on the model.
                global::Xamarin.Forms.Color textColor = global::Xamarin.Forms.Color.FromHex("#3c3c43");

                // The capacity of 6 matches the six Add calls below. Adding more attributes means
                // raising this number as well.
                Fabulous.AttributesBuilder labelAttribs = new Fabulous.AttributesBuilder(6);
                labelAttribs.Add<string>(Fabulous.XamarinForms.ViewAttributes.FontFamilyAttribKey, Fonts.mainRegular);
                labelAttribs.Add<Fabulous.XamarinForms.InputTypes.FontSize.Value>(Fabulous.XamarinForms.ViewAttributes.FontSizeAttribKey, fontSize);
                // Text is aligned to the start horizontally and centred vertically, so a short
                // count hugs the left margin of its row.
                labelAttribs.Add<global::Xamarin.Forms.TextAlignment>(Fabulous.XamarinForms.ViewAttributes.HorizontalTextAlignmentAttribKey, global::Xamarin.Forms.TextAlignment.Start);
                labelAttribs.Add<string>(Fabulous.XamarinForms.ViewAttributes.TextAttribKey, text);
                labelAttribs.Add<global::Xamarin.Forms.Color>(Fabulous.XamarinForms.ViewAttributes.TextColorAttribKey, textColor);
                labelAttribs.Add<global::Xamarin.Forms.TextAlignment>(Fabulous.XamarinForms.ViewAttributes.VerticalTextAlignmentAttribKey, global::Xamarin.Forms.TextAlignment.Center);
                // LabelUpdater and StickerKeyedNoOp supply the update and per-index steps for this
                // label.
                Fabulous.ViewElement label = Fabulous.ViewElement.Create<global::Xamarin.Forms.Label>(new LabelFactory(), new LabelUpdater(), new StickerKeyedNoOp(), labelAttribs);

                // Capacity 2 matches the Margin and Content entries added next. Row and Column are
                // appended afterwards through WithAttribute, so they don't need room here.
                Fabulous.AttributesBuilder contentAttribs = new Fabulous.AttributesBuilder(2);
                // Xamarin Thickness takes left, top, right and bottom in that order. The label is
                // therefore inset 16 from the left, 4 above and 4 below, with nothing on the
                // right.
                contentAttribs.Add<global::Xamarin.Forms.Thickness>(Fabulous.XamarinForms.ViewAttributes.MarginAttribKey, new global::Xamarin.Forms.Thickness(16, 4, 0, 4));
                contentAttribs.Add<Fabulous.ViewElement>(Fabulous.XamarinForms.ViewAttributes.ContentAttribKey, label);
                // WithAttribute returns an element with the extra attribute added. Row 1 and
                // Column 0 take effect only when the parent is a Grid, which places the count
                // beneath whatever sits in row 0.
                return Fabulous.ViewElement.Create<global::Xamarin.Forms.ContentView>(new StickerContentFactory(), new StickerContentUpdater(), new ContentKeyedNoOp(), contentAttribs)
                    .WithAttribute<int>(Fabulous.XamarinForms.ViewAttributes.RowAttribKey, 1)
                    .WithAttribute<int>(Fabulous.XamarinForms.ViewAttributes.ColumnAttribKey, 0);
            }
        }

        /// <summary>
        /// Control factory for the placeholder shown while a sticker's media is missing. It yields
        /// a blank ContentView.
        /// </summary>
        [Serializable]
        internal sealed class PlaceholderContentFactory : Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Core.Unit, global::Xamarin.Forms.ContentView> {
            [System.Diagnostics.DebuggerNonUserCode()]
            internal PlaceholderContentFactory() {
            }
            public override global::Xamarin.Forms.ContentView Invoke(Microsoft.FSharp.Core.Unit unitVar) {
                return new global::Xamarin.Forms.ContentView();
            }
        }

        /// <summary>
        /// Diffs placeholder attributes onto the existing ContentView. With the empty attribute set
        /// used in PlaceholderViewFactory, there is nothing for it to change.
        /// </summary>
        [Serializable]
        internal sealed class PlaceholderContentUpdater : Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<Microsoft.FSharp.Core.FSharpValueOption<Fabulous.ViewElement>, Fabulous.ViewElement, global::Xamarin.Forms.ContentView, Microsoft.FSharp.Core.Unit> {
            [System.Diagnostics.DebuggerNonUserCode()]
            internal PlaceholderContentUpdater() {
            }
            public override Microsoft.FSharp.Core.Unit Invoke(Microsoft.FSharp.Core.FSharpValueOption<Fabulous.ViewElement> prev, Fabulous.ViewElement curr, global::Xamarin.Forms.ContentView target) {
                Fabulous.XamarinForms.ViewBuilders.UpdateContentView(prev, curr, target);
                return null;
            }
        }

        /// <summary>
        /// Per-index callback for the placeholder. It ignores its arguments and returns unit.
        /// </summary>
        [Serializable]
        internal sealed class PlaceholderKeyedNoOp : Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<int, Microsoft.FSharp.Core.FSharpValueOption<Fabulous.ViewElement>, Fabulous.ViewElement, object, Microsoft.FSharp.Core.Unit> {
            [System.Diagnostics.DebuggerNonUserCode()]
            internal PlaceholderKeyedNoOp() {
            }
            public override Microsoft.FSharp.Core.Unit Invoke(int key, Microsoft.FSharp.Core.FSharpValueOption<Fabulous.ViewElement> prev, Fabulous.ViewElement curr, object target) {
                return null;
            }
        }

        /// <summary>
        /// Produces the placeholder element: a ContentView with no content, size or colour set.
        /// </summary>
        [Serializable]
        internal sealed class PlaceholderViewFactory : Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Core.Unit, Fabulous.ViewElement> {
            [System.Diagnostics.DebuggerNonUserCode()]
            internal PlaceholderViewFactory() {
            }
            public override Fabulous.ViewElement Invoke(Microsoft.FSharp.Core.Unit unitVar) {
                // Capacity 0, because no attributes are added before Create.
                Fabulous.AttributesBuilder attribs = new Fabulous.AttributesBuilder(0);
                return Fabulous.ViewElement.Create<global::Xamarin.Forms.ContentView>(new PlaceholderContentFactory(), new PlaceholderContentUpdater(), new PlaceholderKeyedNoOp(), attribs);
            }
        }

        /// <summary>
        /// Thunk given to DefaultWith in StickerDocumentViewFactory. It runs only when no media
        /// file is found for a sticker.
        /// </summary>
        [Serializable]
        internal sealed class PlaceholderFixedView : Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Core.Unit, Fabulous.ViewElement> {
            [System.Diagnostics.DebuggerNonUserCode()]
            internal PlaceholderFixedView() {
            }
            public override Fabulous.ViewElement Invoke(Microsoft.FSharp.Core.Unit unitVar0) {
                // Passes the factory to Fabulous's fix helper. fix marks the resulting element as
                // independent of any model value, so it can be reused instead of rebuilt on later
                // renders.
                return Fabulous.SimplerHelpers.fix<Fabulous.ViewElement>(new PlaceholderViewFactory());
            }
        }

        /// <summary>
        /// Called once a sticker's media file is found. It forwards the captured dispatch and
        /// document, together with that file, to viewSticker.
        /// </summary>
        [Serializable]
        internal sealed class StickerMediaViewFactory : Microsoft.FSharp.Core.FSharpFunc<MediaFile, Fabulous.ViewElement> {
            /// <summary>
            /// Dispatch function for page messages, kept so that views built by viewSticker can
            /// send messages.
            /// </summary>
            public Microsoft.FSharp.Core.FSharpFunc<Messages, Microsoft.FSharp.Core.Unit> dispatch;
            /// <summary>
            /// Sticker document that this factory renders. A new factory is created for each
            /// document in StickerDocumentViewFactory.
            /// </summary>
            public MtProto.Api.Scheme.Common.DocumentEntry doc;
            [System.Diagnostics.DebuggerNonUserCode()]
            internal StickerMediaViewFactory(Microsoft.FSharp.Core.FSharpFunc<Messages, Microsoft.FSharp.Core.Unit> dispatch, MtProto.Api.Scheme.Common.DocumentEntry doc) {
                this.dispatch = dispatch;
                this.doc = doc;
            }
            public override Fabulous.ViewElement Invoke(MediaFile mediaFile) {
                // The type argument names the dispatch function's type explicitly. The method's
                // result is returned without change.
                return AddStickerSetPage.viewSticker<Microsoft.FSharp.Core.FSharpFunc<Messages, Microsoft.FSharp.Core.Unit>>(dispatch, doc, mediaFile);
            }
        }

        /// <summary>
        /// Control factory for the outer ContentView that wraps each sticker, whether it holds real
        /// media or the placeholder.
        /// </summary>
        [Serializable]
        internal sealed class ContentWrapperFactory : Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Core.Unit, global::Xamarin.Forms.ContentView> {
            [System.Diagnostics.DebuggerNonUserCode()]
            internal ContentWrapperFactory() {
            }
            public override global::Xamarin.Forms.ContentView Invoke(Microsoft.FSharp.Core.Unit unitVar) {
                return new global::Xamarin.Forms.ContentView();
            }
        }

        /// <summary>
        /// Updater for the per-sticker wrapper. It swaps the Content attribute onto the live
        /// ContentView when the inner element changes, for example from placeholder to media view.
        /// </summary>
        [Serializable]
        internal sealed class ContentWrapperUpdater : Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<Microsoft.FSharp.Core.FSharpValueOption<Fabulous.ViewElement>, Fabulous.ViewElement, global::Xamarin.Forms.ContentView, Microsoft.FSharp.Core.Unit> {
            [System.Diagnostics.DebuggerNonUserCode()]
            internal ContentWrapperUpdater() {
            }
            public override Microsoft.FSharp.Core.Unit Invoke(Microsoft.FSharp.Core.FSharpValueOption<Fabulous.ViewElement> prev, Fabulous.ViewElement curr, global::Xamarin.Forms.ContentView target) {
                Fabulous.XamarinForms.ViewBuilders.UpdateContentView(prev, curr, target);
                return null;
            }
        }

        /// <summary>
        /// Per-index callback for the per-sticker wrapper. It does nothing.
        /// </summary>
        [Serializable]
        internal sealed class ContentWrapperKeyedNoOp : Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<int, Microsoft.FSharp.Core.FSharpValueOption<Fabulous.ViewElement>, Fabulous.ViewElement, object, Microsoft.FSharp.Core.Unit> {
            [System.Diagnostics.DebuggerNonUserCode()]
            internal ContentWrapperKeyedNoOp() {
            }
            public override Microsoft.FSharp.Core.Unit Invoke(int key, Microsoft.FSharp.Core.FSharpValueOption<Fabulous.ViewElement> prev, Fabulous.ViewElement curr, object target) {
                return null;
            }
        }

        /// <summary>
        /// Turns one sticker document into a ContentView element. It captures dispatch and the file
        /// dictionary from StickerListBuilder so that every sticker in a list reads the same
        /// dictionary.
        /// </summary>
        [Serializable]
        internal sealed class StickerDocumentViewFactory : Microsoft.FSharp.Core.FSharpFunc<MtProto.Api.Scheme.Common.DocumentEntry, Fabulous.ViewElement> {
            public Microsoft.FSharp.Core.FSharpFunc<Messages, Microsoft.FSharp.Core.Unit> dispatch;
            /// <summary>
            /// Dictionary handed to getStickerMedia, which returns an F# option for the media of a
            /// given document.
            /// </summary>
            public Dictionary<string, Messenger.Models.Media.MediaFile> stickerFiles;
            [System.Diagnostics.DebuggerNonUserCode()]
            internal StickerDocumentViewFactory(Microsoft.FSharp.Core.FSharpFunc<Messages, Microsoft.FSharp.Core.Unit> dispatch, Dictionary<string, Messenger.Models.Media.MediaFile> stickerFiles) {
                this.dispatch = dispatch;
                this.stickerFiles = stickerFiles;
            }
            /// <summary>
            /// Some media file yields viewSticker's element, and None yields the fixed empty
            /// placeholder. Either way the result is wrapped in one more ContentView, so each list
            /// item has the same outer control type.
            /// </summary>
            public override Fabulous.ViewElement Invoke(MtProto.Api.Scheme.Common.DocumentEntry doc) {
                // OptionModule.Map applies StickerMediaViewFactory only to Some. DefaultWith calls
                // PlaceholderFixedView only when the mapped option is None, so no placeholder is
                // built for stickers that have media.
                Fabulous.ViewElement content = Microsoft.FSharp.Core.OptionModule.DefaultWith<Fabulous.ViewElement>(
                    new PlaceholderFixedView(),
                    Microsoft.FSharp.Core.OptionModule.Map<MediaFile, Fabulous.ViewElement>(new StickerMediaViewFactory(dispatch, doc), StickerPageCommon.getStickerMedia(doc, stickerFiles)));

                // Capacity 1, for the single Content attribute.
                Fabulous.AttributesBuilder attribs = new Fabulous.AttributesBuilder(1);
                attribs.Add<Fabulous.ViewElement>(Fabulous.XamarinForms.ViewAttributes.ContentAttribKey, content);
                return Fabulous.ViewElement.Create<global::Xamarin.Forms.ContentView>(new ContentWrapperFactory(), new ContentWrapperUpdater(), new ContentWrapperKeyedNoOp(), attribs);
            }
        }

        /// <summary>
        /// Builds the item list for the sticker collection. Each element of the sticker array
        /// becomes one wrapped ContentView element, in array order.
        /// </summary>
        [Serializable]
        internal sealed class StickerListBuilder : Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<Fabulous.SimplerHelpers.DoNotUseModelInsideDependsOn, Tuple<MtProto.Api.Scheme.Common.DocumentEntry[], Dictionary<string, Messenger.Models.Media.MediaFile>, long>, Microsoft.FSharp.Collections.FSharpList<Fabulous.ViewElement>> {
            /// <summary>
            /// Dispatch function, passed to every StickerDocumentViewFactory this builder creates.
            /// </summary>
            public Microsoft.FSharp.Core.FSharpFunc<Messages, Microsoft.FSharp.Core.Unit> dispatch;
            [System.Diagnostics.DebuggerNonUserCode()]
            internal StickerListBuilder(Microsoft.FSharp.Core.FSharpFunc<Messages, Microsoft.FSharp.Core.Unit> dispatch) {
                this.dispatch = dispatch;
            }
            /// <summary>
            /// The first argument is the dependsOn marker and is not read. The sticker array and
            /// the file dictionary come from the tuple.
            /// </summary>
            public override Microsoft.FSharp.Collections.FSharpList<Fabulous.ViewElement> Invoke(Fabulous.SimplerHelpers.DoNotUseModelInsideDependsOn model, Tuple<MtProto.Api.Scheme.Common.DocumentEntry[], Dictionary<string, Messenger.Models.Media.MediaFile>, long> tupledArg) {
                MtProto.Api.Scheme.Common.DocumentEntry[] stickers = tupledArg.Item1;
                Dictionary<string, Messenger.Models.Media.MediaFile> stickerFiles = tupledArg.Item2;
                // SeqModule.Map is lazy, so no sticker view is built on this line.
                IEnumerable<Fabulous.ViewElement> views = Microsoft.FSharp.Collections.SeqModule.Map<MtProto.Api.Scheme.Common.DocumentEntry, Fabulous.ViewElement>(new StickerDocumentViewFactory(dispatch, stickerFiles), stickers);
                // ToList forces the sequence, so every sticker view is created here, before Invoke
                // returns. An empty array gives an empty list.
                return Microsoft.FSharp.Collections.SeqModule.ToList<Fabulous.ViewElement>(views);
            }
        }

        /// <summary>
        /// Control factory for the sticker collection. It creates Fabulous's CustomCollectionView
        /// and returns it typed as a Xamarin CollectionView.
        /// </summary>
        [Serializable]
        internal sealed class StickerCollectionFactory : Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Core.Unit, global::Xamarin.Forms.CollectionView> {
            [System.Diagnostics.DebuggerNonUserCode()]
            internal StickerCollectionFactory() {
            }
            public override global::Xamarin.Forms.CollectionView Invoke(Microsoft.FSharp.Core.Unit unitVar) {
                // Returning the CustomCollectionView subclass rather than a plain CollectionView
                // keeps the control compatible with the Fabulous updater used below.
                return new Fabulous.XamarinForms.CustomCollectionView();
            }
        }

        /// <summary>
        /// Updater for the sticker collection. UpdateGroupableItemsView handles the collection
        /// view's attributes, including its item elements, against the existing control.
        /// </summary>
        [Serializable]
        internal sealed class CollectionViewUpdater : Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<Microsoft.FSharp.Core.FSharpValueOption<Fabulous.ViewElement>, Fabulous.ViewElement, global::Xamarin.Forms.CollectionView, Microsoft.FSharp.Core.Unit> {
            [System.Diagnostics.DebuggerNonUserCode()]
            internal CollectionViewUpdater() {
            }
            public override Microsoft.FSharp.Core.Unit Invoke(Microsoft.FSharp.Core.FSharpValueOption<Fabulous.ViewElement> prev, Fabulous.ViewElement curr, global::Xamarin.Forms.CollectionView target) {
                // prev is ValueNone on the first render of the collection and ValueSome on later
                // ones, where only the changes are applied.
                Fabulous.XamarinForms.ViewBuilders.UpdateGroupableItemsView(prev, curr, target);
                return null;
            }
        }

        /// <summary>
        /// Per-index callback for the collection view. It ignores its arguments and returns unit.
        /// </summary>
        [Serializable]
        internal sealed class CollectionKeyedNoOp : Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<int, Microsoft.FSharp.Core.FSharpValueOption<Fabulous.ViewElement>, Fabulous.ViewElement, object, Microsoft.FSharp.Core.Unit> {
            [System.Diagnostics.DebuggerNonUserCode()]
            internal CollectionKeyedNoOp() {
            }
            public override Microsoft.FSharp.Core.Unit Invoke(int key, Microsoft.FSharp.Core.FSharpValueOption<Fabulous.ViewElement> prev, Fabulous.ViewElement curr, object target) {
                return null;
            }
        }

        /// <summary>
        /// Control factory for the error label built in ErrorTextView. It yields a new, empty
        /// Label.
        /// </summary>
        [Serializable]
        internal sealed class StickerLabelFactory : Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Core.Unit, global::Xamarin.Forms.Label> {
            [System.Diagnostics.DebuggerNonUserCode()]
            internal StickerLabelFactory() {
            }
            public override global::Xamarin.Forms.Label Invoke(Microsoft.FSharp.Core.Unit unitVar) {
                return new global::Xamarin.Forms.Label();
            }
        }

        /// <summary>
        /// Updater for the error label. It applies font, alignment, text and colour changes through
        /// UpdateLabel.
        /// </summary>
        [Serializable]
        internal sealed class StickerLabelUpdater : Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<Microsoft.FSharp.Core.FSharpValueOption<Fabulous.ViewElement>, Fabulous.ViewElement, global::Xamarin.Forms.Label, Microsoft.FSharp.Core.Unit> {
            [System.Diagnostics.DebuggerNonUserCode()]
            internal StickerLabelUpdater() {
            }
            public override Microsoft.FSharp.Core.Unit Invoke(Microsoft.FSharp.Core.FSharpValueOption<Fabulous.ViewElement> prev, Fabulous.ViewElement curr, global::Xamarin.Forms.Label target) {
                Fabulous.XamarinForms.ViewBuilders.UpdateLabel(prev, curr, target);
                return null;
            }
        }

        /// <summary>
        /// Per-index callback for the error label. It has no effect.
        /// </summary>
        [Serializable]
        internal sealed class LabelKeyedNoOp : Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<int, Microsoft.FSharp.Core.FSharpValueOption<Fabulous.ViewElement>, Fabulous.ViewElement, object, Microsoft.FSharp.Core.Unit> {
            [System.Diagnostics.DebuggerNonUserCode()]
            internal LabelKeyedNoOp() {
            }
            public override Microsoft.FSharp.Core.Unit Invoke(int key, Microsoft.FSharp.Core.FSharpValueOption<Fabulous.ViewElement> prev, Fabulous.ViewElement curr, object target) {
                return null;
            }
        }

        /// <summary>
        /// Builds a Label that shows the given message centred both horizontally and vertically.
        /// The dependsOn marker argument is ignored, so the element depends only on the text.
        /// </summary>
        [Serializable]
        internal sealed class ErrorTextView : Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<Fabulous.SimplerHelpers.DoNotUseModelInsideDependsOn, string, Fabulous.ViewElement> {
            [System.Diagnostics.DebuggerNonUserCode()]
            internal ErrorTextView() {
            }
            public override Fabulous.ViewElement Invoke(Fabulous.SimplerHelpers.DoNotUseModelInsideDependsOn dependency, string text) {
                // Size 17, larger than the count label's 12, so the message stands out on its own.
                Fabulous.XamarinForms.InputTypes.FontSize.Value fontSize = Fonts.size(17);
                // The text colour is a fixed hex literal and is the same for every message.
                global::Xamarin.Forms.Color textColor = global::Xamarin.Forms.Color.FromHex("#FF3A45");

                // Capacity 6 matches the six attributes added below.
                Fabulous.AttributesBuilder attribs = new Fabulous.AttributesBuilder(6);
                attribs.Add<string>(Fabulous.XamarinForms.ViewAttributes.FontFamilyAttribKey, Fonts.mainRegular);
                attribs.Add<Fabulous.XamarinForms.InputTypes.FontSize.Value>(Fabulous.XamarinForms.ViewAttributes.FontSizeAttribKey, fontSize);
                // Unlike the count label, the text is centred horizontally as well as vertically.
                attribs.Add<global::Xamarin.Forms.TextAlignment>(Fabulous.XamarinForms.ViewAttributes.HorizontalTextAlignmentAttribKey, global::Xamarin.Forms.TextAlignment.Center);
                attribs.Add<string>(Fabulous.XamarinForms.ViewAttributes.TextAttribKey, text);
                attribs.Add<global::Xamarin.Forms.Color>(Fabulous.XamarinForms.ViewAttributes.TextColorAttribKey, textColor);
                attribs.Add<global::Xamarin.Forms.TextAlignment>(Fabulous.XamarinForms.ViewAttributes.VerticalTextAlignmentAttribKey, global::Xamarin.Forms.TextAlignment.Center);
                // StickerLabelFactory, StickerLabelUpdater and LabelKeyedNoOp supply the create,
                // update and per-index steps for this Label.
                return Fabulous.ViewElement.Create<global::Xamarin.Forms.Label>(new StickerLabelFactory(), new StickerLabelUpdater(), new LabelKeyedNoOp(), attribs);
            }
        }

        /// <summary>
        /// Makes a new, empty Label. Its attributes are filled in afterwards by TextLabelUpdater.
        /// </summary>
        [Serializable]
        internal sealed class TextLabelFactory : Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Core.Unit, global::Xamarin.Forms.Label> {
            [System.Diagnostics.DebuggerNonUserCode()]
            internal TextLabelFactory() {
            }
            public override global::Xamarin.Forms.Label Invoke(Microsoft.FSharp.Core.Unit unitVar) {
                return new global::Xamarin.Forms.Label();
            }
        }

        /// <summary>
        /// Diffs a text label's attributes onto an existing Label through UpdateLabel, in the same
        /// way as the other label updaters.
        /// </summary>
        [Serializable]
        internal sealed class TextLabelUpdater : Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<Microsoft.FSharp.Core.FSharpValueOption<Fabulous.ViewElement>, Fabulous.ViewElement, global::Xamarin.Forms.Label, Microsoft.FSharp.Core.Unit> {
            [System.Diagnostics.DebuggerNonUserCode()]
            internal TextLabelUpdater() {
            }
            public override Microsoft.FSharp.Core.Unit Invoke(Microsoft.FSharp.Core.FSharpValueOption<Fabulous.ViewElement> prev, Fabulous.ViewElement curr, global::Xamarin.Forms.Label target) {
                Fabulous.XamarinForms.ViewBuilders.UpdateLabel(prev, curr, target);
                return null;
            }
        }

        /// <summary>
        /// Per-index callback for text labels. It ignores its arguments and returns unit.
        /// </summary>
        [Serializable]
        internal sealed class TextLabelKeyedNoOp : Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<int, Microsoft.FSharp.Core.FSharpValueOption<Fabulous.ViewElement>, Fabulous.ViewElement, object, Microsoft.FSharp.Core.Unit> {
            [System.Diagnostics.DebuggerNonUserCode()]
            internal TextLabelKeyedNoOp() {
            }
            public override Microsoft.FSharp.Core.Unit Invoke(int key, Microsoft.FSharp.Core.FSharpValueOption<Fabulous.ViewElement> prev, Fabulous.ViewElement curr, object target) {
                return null;
            }
        }

        [Serializable]
        internal sealed partial class StickerHeaderBuilder : Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<Fabulous.SimplerHelpers.DoNotUseModelInsideDependsOn, string, Fabulous.ViewElement> {
            /// <summary>
            /// Parameterless constructor, so an instance holds no captured values, and every header
            /// it builds depends only on the string passed to it.
            /// </summary>
            [System.Diagnostics.DebuggerNonUserCode()]
            internal StickerHeaderBuilder() {
            }
        }
    }
}
