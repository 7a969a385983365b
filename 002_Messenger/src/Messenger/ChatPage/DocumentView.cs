/*
 * Builds the row shown for a document message, and holds the F# closure types and forwarding
 * properties for its cached icon labels. view reads the message once from its ref cell and takes
 * the file name and size from the document. It picks one of three cached icons and a tap handler
 * from the download state, then lays them out beside the info label from
 * DefaultMessageView.messageInfo. formatSize turns the byte count into the size text. The creator,
 * updater and differ classes wrap new Label, ViewBuilders.UpdateLabel and
 * ViewBuilders.UpdateViewAttachedProperties as F# functions, and each property reads its
 * App.Layout.CachedDocumentViews member on every access.
 */
using System.Linq;
using Fabulous;
using Fabulous.XamarinForms;
using Messenger.Models.ChatPage;
using Microsoft.FSharp.Core;
using MtProto.Api.Scheme.Common;
using Label = global::Xamarin.Forms.Label;
using LayoutOptions = global::Xamarin.Forms.LayoutOptions;
using Color = global::Xamarin.Forms.Color;

namespace Messenger.ChatPage
{
    /// <summary>
    /// A document message: its icon (file, or loading while it downloads, with a close icon to
    /// cancel), the file name and size, and the message info; a tap opens the file. The three
    /// icon labels are built once (App.Layout.CachedDocumentViews); the values below, named as there,
    /// are the parts they are built from.
    /// </summary>
    public static partial class DocumentView
    {
        /// <summary>
        /// Returns a keyed horizontal StackLayout holding the icon, then the name and size stacked,
        /// then the info label, placed at Start when placeLeft is true and at End otherwise. The
        /// message is read from refMsg only once, at the start, so a later write to the ref cell
        /// shows only on the next call.
        /// </summary>
        public static ViewElement view<T>(FSharpRef<ChatMessageCommon> refMsg, FSharpFunc<Unit, Unit> onOpen,
            FSharpOption<FSharpFunc<Unit, Unit>> onCancel, bool placeLeft, T contextMenuEffect)
        {
            ChatMessageCommon model = refMsg.contents;
            // Media is an F# option, so null means None; only Item1 of its value goes to document,
            // whose result is also an option. A null at either step leaves name and size as empty
            // strings instead of failing further down.
            FSharpOption<DocumentEntry> document = model.Media == null ? null : Messenger.Shared.SystemTypes.document(model.Media.Value.Item1);
            // OfType skips every attribute that is not a filename attribute, and the first match
            // wins. With no match, FirstOrDefault gives null, and ?? turns that, or a null
            // FileName, into an empty string.
            string name = document == null ? "" :
                document.Value.Attributes.OfType<DocumentAttribute.DocumentAttributeFilename>().Select(a => a.Item.FileName).FirstOrDefault() ?? "";
            // A 1536-byte document gives "1.5 KB"; with no document the size label is empty.
            string size = document == null ? "" : formatSize(document.Value.Size);
            // Three cases: downloading with a cancel handler shows CloseView, downloading without
            // one shows LoadingView, and not downloading shows FileView. The icons are read with
            // no message argument, so only these two conditions pick between them.
            ViewElement icon = model.IsDownloading
                ? (onCancel != null ? global::App.Layout.CachedDocumentViews.CloseView : global::App.Layout.CachedDocumentViews.LoadingView)
                : global::App.Layout.CachedDocumentViews.FileView;
            // Uses the same test as the icon, so the tap cancels only while the close icon is
            // shown. While downloading without onCancel, and whenever not downloading, a tap calls
            // onOpen.
            FSharpFunc<Unit, Unit> tap = model.IsDownloading && onCancel != null ? onCancel.Value : onOpen;
            // onMedia is false here, so the info text is gray.
            ViewElement info = Messenger.SharedControls.DefaultMessageView.messageInfo<int>(model.IsOutgoing, model.SentStatus, model.ViewsCount, model.Date, model.AuthorSignature, false);
            // Name above size; with no document both labels are still created, with empty text.
            ViewElement texts = Fabulous.XamarinForms.View.StackLayout(children: new[]
            {
                Fabulous.XamarinForms.View.Label(text: name, fontSize: Fonts.size(14d), textColor: Color.Black),
                Fabulous.XamarinForms.View.Label(text: size, fontSize: Fonts.size(12d), textColor: Color.Gray),
            });
            // The key joins a fixed prefix with the message Id, so Id 42 gives "document42". Rows
            // for different messages get different keys, and Fabulous can match this row with the
            // same message's earlier row when the list is rebuilt.
            return Fabulous.XamarinForms.View.StackLayout(
                orientation: global::Xamarin.Forms.StackOrientation.Horizontal,
                horizontalOptions: placeLeft ? LayoutOptions.Start : LayoutOptions.End,
                key: "document" + model.Id,
                gestureRecognizers: new[] { Fabulous.XamarinForms.View.TapGestureRecognizer(tap) },
                children: new[] { icon, texts, info });
        }

        /// <summary>
        /// Picks a unit by threshold: under 1024 prints the raw count with B, under 1048576 (1024 ×
        /// 1024) divides by 1024 and adds KB, and anything larger divides by 1048576 and adds MB.
        /// The "0.#" format keeps at most one decimal and drops a zero one, so 2048 gives "2 KB",
        /// 1536 gives "1.5 KB" and 2621440 gives "2.5 MB". Rounding can reach the next threshold:
        /// 1048575 gives "1024 KB". A negative count stays in the B branch. ToString uses the
        /// current culture, so the decimal mark may be a comma.
        /// </summary>
        static string formatSize(int bytes) =>
            bytes < 1024 ? bytes + " B" : bytes < 1048576 ? (bytes / 1024d).ToString("0.#") + " KB" : (bytes / 1048576d).ToString("0.#") + " MB";

        /// <summary>
        /// An F# function of four curried arguments, subclassed through OptimizedClosures so that a
        /// caller can supply all four in a single Invoke call instead of applying them one at a
        /// time.
        /// </summary>
        internal class LabelDiffer : OptimizedClosures.FSharpFunc<int, FSharpValueOption<ViewElement>, ViewElement, object, Unit>
        {
            /// <summary>
            /// Passes key, previous element (ValueNone when there is none), current element and
            /// target unchanged to ViewBuilders.UpdateViewAttachedProperties. It returns null,
            /// which is how F# represents the unit value. The target is typed object, so no cast to
            /// Label happens here.
            /// </summary>
            public override Unit Invoke(int key, FSharpValueOption<ViewElement> prev, ViewElement curr, object target)
            {
                ViewBuilders.UpdateViewAttachedProperties(key, prev, curr, target);
                return null;
            }
        }

        /// <summary>
        /// Each creator ignores its unit argument and returns a new Label with default properties
        /// on every call. The three creators are identical apart from their type, so no loading,
        /// close or file look is set here; anything the icon shows has to be set on the label
        /// afterwards, such as through the matching updater.
        /// </summary>
        internal sealed class LoadingViewCreator : FSharpFunc<Unit, Label> { public override Label Invoke(Unit unitVar) => new Label(); }
        internal sealed class CloseViewCreator : FSharpFunc<Unit, Label> { public override Label Invoke(Unit unitVar) => new Label(); }
        internal sealed class FileViewCreator : FSharpFunc<Unit, Label> { public override Label Invoke(Unit unitVar) => new Label(); }

        /// <summary>
        /// A three-argument F# function that passes the previous element (ValueNone for a new
        /// label), the current element and the target Label to ViewBuilders.UpdateLabel, then
        /// returns null as unit.
        /// </summary>
        internal sealed class LoadingViewUpdater : OptimizedClosures.FSharpFunc<FSharpValueOption<ViewElement>, ViewElement, Label, Unit>
        {
            public override Unit Invoke(FSharpValueOption<ViewElement> prev, ViewElement curr, Label target) { ViewBuilders.UpdateLabel(prev, curr, target); return null; }
        }
        /// <summary>
        /// Same body as LoadingViewUpdater. The three updaters share no base class, so a change to
        /// how one icon label is updated has to be copied into each of them.
        /// </summary>
        internal sealed class CloseViewUpdater : OptimizedClosures.FSharpFunc<FSharpValueOption<ViewElement>, ViewElement, Label, Unit>
        {
            public override Unit Invoke(FSharpValueOption<ViewElement> prev, ViewElement curr, Label target) { ViewBuilders.UpdateLabel(prev, curr, target); return null; }
        }
        internal sealed class FileViewUpdater : OptimizedClosures.FSharpFunc<FSharpValueOption<ViewElement>, ViewElement, Label, Unit>
        {
            public override Unit Invoke(FSharpValueOption<ViewElement> prev, ViewElement curr, Label target) { ViewBuilders.UpdateLabel(prev, curr, target); return null; }
        }

        /// <summary>
        /// Declares no members, so it diffs exactly as LabelDiffer does. The close and file differs
        /// below are the same, and a change to LabelDiffer.Invoke reaches all three at once.
        /// </summary>
        internal sealed class LoadingViewDiffer : LabelDiffer { }
        internal sealed class CloseViewDiffer : LabelDiffer { }
        internal sealed class FileViewDiffer : LabelDiffer { }
        /// <summary>
        /// From here to the end the properties form three groups, loading, close and file, each
        /// listing the same members in the same order. Each is an expression-bodied getter that
        /// reads its CachedDocumentViews member on every access and stores nothing in this class,
        /// so it always returns the source's current value. view reads CachedDocumentViews' icon
        /// elements directly and does not go through these properties.
        /// </summary>
        internal static string LoadingIconSource => global::App.Layout.CachedDocumentViews.LoadingIconSource;
        internal static string LoadingIconGlyph => global::App.Layout.CachedDocumentViews.LoadingIconGlyph;
        /// <summary>
        /// Returns the FontSize.Value case from the source as it is, with no conversion to a plain
        /// number.
        /// </summary>
        internal static global::Fabulous.XamarinForms.InputTypes.FontSize.Value LoadingFontSize => global::App.Layout.CachedDocumentViews.LoadingFontSize;
        internal static global::Xamarin.Forms.LayoutOptions LoadingHorizontalAlignment => global::App.Layout.CachedDocumentViews.LoadingHorizontalAlignment;
        /// <summary>
        /// Margin and padding are separate Thickness values, read from two different source
        /// members.
        /// </summary>
        internal static global::Xamarin.Forms.Thickness LoadingMargin => global::App.Layout.CachedDocumentViews.LoadingMargin;
        internal static global::Xamarin.Forms.Thickness LoadingPadding => global::App.Layout.CachedDocumentViews.LoadingPadding;
        internal static global::Xamarin.Forms.Color LoadingTextColor => global::App.Layout.CachedDocumentViews.LoadingTextColor;
        internal static global::Xamarin.Forms.LayoutOptions LoadingVerticalAlignment => global::App.Layout.CachedDocumentViews.LoadingVerticalAlignment;
        /// <summary>
        /// The loading label's base attribute builder. LoadingTextAttributes,
        /// LoadingLayoutAttributes and LoadingRefAttributes return this same source member rather
        /// than members of their own, so all four names reach one builder.
        /// </summary>
        internal static global::Fabulous.AttributesBuilder LoadingBaseAttributes => global::App.Layout.CachedDocumentViews.LoadingBaseAttributes;
        /// <summary>
        /// An F# option, so None reaches C# as null; test for null before reading Value.
        /// </summary>
        internal static global::Microsoft.FSharp.Core.FSharpOption<global::Fabulous.ViewRef> LoadingViewRef => global::App.Layout.CachedDocumentViews.LoadingViewRef;
        /// <summary>
        /// An optional callback that takes the created object typed as object; null stands for
        /// None, so a caller must check before invoking it.
        /// </summary>
        internal static global::Microsoft.FSharp.Core.FSharpOption<global::Microsoft.FSharp.Core.FSharpFunc<object, global::Microsoft.FSharp.Core.Unit>> LoadingCreatedCallback => global::App.Layout.CachedDocumentViews.LoadingCreatedCallback;
        /// <summary>
        /// Each loading key is an int read straight from the source key with the same number. No
        /// arithmetic or offset is applied, and no key value is set in this class.
        /// </summary>
        internal static int LoadingKey01 => global::App.Layout.CachedDocumentViews.LoadingKey01;
        internal static int LoadingKey02 => global::App.Layout.CachedDocumentViews.LoadingKey02;
        internal static int LoadingKey03 => global::App.Layout.CachedDocumentViews.LoadingKey03;
        internal static int LoadingKey04 => global::App.Layout.CachedDocumentViews.LoadingKey04;
        internal static int LoadingKey05 => global::App.Layout.CachedDocumentViews.LoadingKey05;
        internal static int LoadingKey06 => global::App.Layout.CachedDocumentViews.LoadingKey06;
        internal static int LoadingKey07 => global::App.Layout.CachedDocumentViews.LoadingKey07;
        internal static int LoadingKey08 => global::App.Layout.CachedDocumentViews.LoadingKey08;
        internal static int LoadingKey09 => global::App.Layout.CachedDocumentViews.LoadingKey09;
        internal static int LoadingKey10 => global::App.Layout.CachedDocumentViews.LoadingKey10;
        internal static int LoadingKey11 => global::App.Layout.CachedDocumentViews.LoadingKey11;
        internal static int LoadingKey12 => global::App.Layout.CachedDocumentViews.LoadingKey12;
        internal static int LoadingKey13 => global::App.Layout.CachedDocumentViews.LoadingKey13;
        internal static int LoadingKey14 => global::App.Layout.CachedDocumentViews.LoadingKey14;
        internal static int LoadingKey15 => global::App.Layout.CachedDocumentViews.LoadingKey15;
        internal static int LoadingKey16 => global::App.Layout.CachedDocumentViews.LoadingKey16;
        /// <summary>
        /// Although it is named for text, this returns LoadingBaseAttributes, not a text-specific
        /// source member.
        /// </summary>
        internal static global::Fabulous.AttributesBuilder LoadingTextAttributes => global::App.Layout.CachedDocumentViews.LoadingBaseAttributes;
        /// <summary>
        /// Numbering picks up at 17 after the attribute property, so the keys stay continuous
        /// across the interleaved builders: 16 before the text attributes, 4 before the layout
        /// attributes and 61 before the ref attributes, 81 in all.
        /// </summary>
        internal static int LoadingKey17 => global::App.Layout.CachedDocumentViews.LoadingKey17;
        internal static int LoadingKey18 => global::App.Layout.CachedDocumentViews.LoadingKey18;
        internal static int LoadingKey19 => global::App.Layout.CachedDocumentViews.LoadingKey19;
        internal static int LoadingKey20 => global::App.Layout.CachedDocumentViews.LoadingKey20;
        /// <summary>
        /// Also returns LoadingBaseAttributes, the same builder as the base and text properties.
        /// </summary>
        internal static global::Fabulous.AttributesBuilder LoadingLayoutAttributes => global::App.Layout.CachedDocumentViews.LoadingBaseAttributes;
        internal static int LoadingKey21 => global::App.Layout.CachedDocumentViews.LoadingKey21;
        internal static int LoadingKey22 => global::App.Layout.CachedDocumentViews.LoadingKey22;
        internal static int LoadingKey23 => global::App.Layout.CachedDocumentViews.LoadingKey23;
        internal static int LoadingKey24 => global::App.Layout.CachedDocumentViews.LoadingKey24;
        internal static int LoadingKey25 => global::App.Layout.CachedDocumentViews.LoadingKey25;
        internal static int LoadingKey26 => global::App.Layout.CachedDocumentViews.LoadingKey26;
        internal static int LoadingKey27 => global::App.Layout.CachedDocumentViews.LoadingKey27;
        internal static int LoadingKey28 => global::App.Layout.CachedDocumentViews.LoadingKey28;
        internal static int LoadingKey29 => global::App.Layout.CachedDocumentViews.LoadingKey29;
        internal static int LoadingKey30 => global::App.Layout.CachedDocumentViews.LoadingKey30;
        internal static int LoadingKey31 => global::App.Layout.CachedDocumentViews.LoadingKey31;
        internal static int LoadingKey32 => global::App.Layout.CachedDocumentViews.LoadingKey32;
        internal static int LoadingKey33 => global::App.Layout.CachedDocumentViews.LoadingKey33;
        internal static int LoadingKey34 => global::App.Layout.CachedDocumentViews.LoadingKey34;
        /// <summary>
        /// The keys keep forwarding one to one by number, with no gaps, up to LoadingKey81.
        /// </summary>
        internal static int LoadingKey35 => global::App.Layout.CachedDocumentViews.LoadingKey35;
        internal static int LoadingKey36 => global::App.Layout.CachedDocumentViews.LoadingKey36;
        internal static int LoadingKey37 => global::App.Layout.CachedDocumentViews.LoadingKey37;
        internal static int LoadingKey38 => global::App.Layout.CachedDocumentViews.LoadingKey38;
        internal static int LoadingKey39 => global::App.Layout.CachedDocumentViews.LoadingKey39;
        internal static int LoadingKey40 => global::App.Layout.CachedDocumentViews.LoadingKey40;
        internal static int LoadingKey41 => global::App.Layout.CachedDocumentViews.LoadingKey41;
        internal static int LoadingKey42 => global::App.Layout.CachedDocumentViews.LoadingKey42;
        internal static int LoadingKey43 => global::App.Layout.CachedDocumentViews.LoadingKey43;
        internal static int LoadingKey44 => global::App.Layout.CachedDocumentViews.LoadingKey44;
        internal static int LoadingKey45 => global::App.Layout.CachedDocumentViews.LoadingKey45;
        internal static int LoadingKey46 => global::App.Layout.CachedDocumentViews.LoadingKey46;
        internal static int LoadingKey47 => global::App.Layout.CachedDocumentViews.LoadingKey47;
        internal static int LoadingKey48 => global::App.Layout.CachedDocumentViews.LoadingKey48;
        internal static int LoadingKey49 => global::App.Layout.CachedDocumentViews.LoadingKey49;
        internal static int LoadingKey50 => global::App.Layout.CachedDocumentViews.LoadingKey50;
        internal static int LoadingKey51 => global::App.Layout.CachedDocumentViews.LoadingKey51;
        internal static int LoadingKey52 => global::App.Layout.CachedDocumentViews.LoadingKey52;
        internal static int LoadingKey53 => global::App.Layout.CachedDocumentViews.LoadingKey53;
        internal static int LoadingKey54 => global::App.Layout.CachedDocumentViews.LoadingKey54;
        internal static int LoadingKey55 => global::App.Layout.CachedDocumentViews.LoadingKey55;
        internal static int LoadingKey56 => global::App.Layout.CachedDocumentViews.LoadingKey56;
        internal static int LoadingKey57 => global::App.Layout.CachedDocumentViews.LoadingKey57;
        internal static int LoadingKey58 => global::App.Layout.CachedDocumentViews.LoadingKey58;
        internal static int LoadingKey59 => global::App.Layout.CachedDocumentViews.LoadingKey59;
        internal static int LoadingKey60 => global::App.Layout.CachedDocumentViews.LoadingKey60;
        internal static int LoadingKey61 => global::App.Layout.CachedDocumentViews.LoadingKey61;
        internal static int LoadingKey62 => global::App.Layout.CachedDocumentViews.LoadingKey62;
        internal static int LoadingKey63 => global::App.Layout.CachedDocumentViews.LoadingKey63;
        internal static int LoadingKey64 => global::App.Layout.CachedDocumentViews.LoadingKey64;
        internal static int LoadingKey65 => global::App.Layout.CachedDocumentViews.LoadingKey65;
        internal static int LoadingKey66 => global::App.Layout.CachedDocumentViews.LoadingKey66;
        internal static int LoadingKey67 => global::App.Layout.CachedDocumentViews.LoadingKey67;
        internal static int LoadingKey68 => global::App.Layout.CachedDocumentViews.LoadingKey68;
        internal static int LoadingKey69 => global::App.Layout.CachedDocumentViews.LoadingKey69;
        internal static int LoadingKey70 => global::App.Layout.CachedDocumentViews.LoadingKey70;
        internal static int LoadingKey71 => global::App.Layout.CachedDocumentViews.LoadingKey71;
        internal static int LoadingKey72 => global::App.Layout.CachedDocumentViews.LoadingKey72;
        internal static int LoadingKey73 => global::App.Layout.CachedDocumentViews.LoadingKey73;
        internal static int LoadingKey74 => global::App.Layout.CachedDocumentViews.LoadingKey74;
        internal static int LoadingKey75 => global::App.Layout.CachedDocumentViews.LoadingKey75;
        internal static int LoadingKey76 => global::App.Layout.CachedDocumentViews.LoadingKey76;
        internal static int LoadingKey77 => global::App.Layout.CachedDocumentViews.LoadingKey77;
        internal static int LoadingKey78 => global::App.Layout.CachedDocumentViews.LoadingKey78;
        internal static int LoadingKey79 => global::App.Layout.CachedDocumentViews.LoadingKey79;
        internal static int LoadingKey80 => global::App.Layout.CachedDocumentViews.LoadingKey80;
        internal static int LoadingKey81 => global::App.Layout.CachedDocumentViews.LoadingKey81;
        /// <summary>
        /// The last loading member, which again returns the base builder. It closes the loading
        /// group after LoadingKey81.
        /// </summary>
        internal static global::Fabulous.AttributesBuilder LoadingRefAttributes => global::App.Layout.CachedDocumentViews.LoadingBaseAttributes;
        /// <summary>
        /// The close group repeats the loading group's member list and order, and each member reads
        /// the Close-prefixed source member.
        /// </summary>
        internal static string CloseIconSource => global::App.Layout.CachedDocumentViews.CloseIconSource;
        internal static string CloseIconGlyph => global::App.Layout.CachedDocumentViews.CloseIconGlyph;
        internal static global::Fabulous.XamarinForms.InputTypes.FontSize.Value CloseFontSize => global::App.Layout.CachedDocumentViews.CloseFontSize;
        internal static global::Xamarin.Forms.LayoutOptions CloseHorizontalAlignment => global::App.Layout.CachedDocumentViews.CloseHorizontalAlignment;
        internal static global::Xamarin.Forms.Thickness CloseMargin => global::App.Layout.CachedDocumentViews.CloseMargin;
        internal static global::Xamarin.Forms.Thickness ClosePadding => global::App.Layout.CachedDocumentViews.ClosePadding;
        internal static global::Xamarin.Forms.Color CloseTextColor => global::App.Layout.CachedDocumentViews.CloseTextColor;
        internal static global::Xamarin.Forms.LayoutOptions CloseVerticalAlignment => global::App.Layout.CachedDocumentViews.CloseVerticalAlignment;
        /// <summary>
        /// CloseTextAttributes, CloseLayoutAttributes and CloseRefAttributes all return this same
        /// CloseBaseAttributes member.
        /// </summary>
        internal static global::Fabulous.AttributesBuilder CloseBaseAttributes => global::App.Layout.CachedDocumentViews.CloseBaseAttributes;
        /// <summary>
        /// Null stands for None here, as with LoadingViewRef; check before reading Value.
        /// </summary>
        internal static global::Microsoft.FSharp.Core.FSharpOption<global::Fabulous.ViewRef> CloseViewRef => global::App.Layout.CachedDocumentViews.CloseViewRef;
        /// <summary>
        /// Null when the source holds None; check it before invoking.
        /// </summary>
        internal static global::Microsoft.FSharp.Core.FSharpOption<global::Microsoft.FSharp.Core.FSharpFunc<object, global::Microsoft.FSharp.Core.Unit>> CloseCreatedCallback => global::App.Layout.CachedDocumentViews.CloseCreatedCallback;
        /// <summary>
        /// CloseKey01 to CloseKey81 forward one to one by number, with the same 16, 4 and 61 split
        /// around the attribute properties as in the loading group.
        /// </summary>
        internal static int CloseKey01 => global::App.Layout.CachedDocumentViews.CloseKey01;
        internal static int CloseKey02 => global::App.Layout.CachedDocumentViews.CloseKey02;
        internal static int CloseKey03 => global::App.Layout.CachedDocumentViews.CloseKey03;
        internal static int CloseKey04 => global::App.Layout.CachedDocumentViews.CloseKey04;
        internal static int CloseKey05 => global::App.Layout.CachedDocumentViews.CloseKey05;
        internal static int CloseKey06 => global::App.Layout.CachedDocumentViews.CloseKey06;
        internal static int CloseKey07 => global::App.Layout.CachedDocumentViews.CloseKey07;
        internal static int CloseKey08 => global::App.Layout.CachedDocumentViews.CloseKey08;
        internal static int CloseKey09 => global::App.Layout.CachedDocumentViews.CloseKey09;
        internal static int CloseKey10 => global::App.Layout.CachedDocumentViews.CloseKey10;
        internal static int CloseKey11 => global::App.Layout.CachedDocumentViews.CloseKey11;
        internal static int CloseKey12 => global::App.Layout.CachedDocumentViews.CloseKey12;
        internal static int CloseKey13 => global::App.Layout.CachedDocumentViews.CloseKey13;
        internal static int CloseKey14 => global::App.Layout.CachedDocumentViews.CloseKey14;
        internal static int CloseKey15 => global::App.Layout.CachedDocumentViews.CloseKey15;
        internal static int CloseKey16 => global::App.Layout.CachedDocumentViews.CloseKey16;
        /// <summary>
        /// Returns CloseBaseAttributes, as the layout and ref properties of this group also do.
        /// </summary>
        internal static global::Fabulous.AttributesBuilder CloseTextAttributes => global::App.Layout.CachedDocumentViews.CloseBaseAttributes;
        internal static int CloseKey17 => global::App.Layout.CachedDocumentViews.CloseKey17;
        internal static int CloseKey18 => global::App.Layout.CachedDocumentViews.CloseKey18;
        internal static int CloseKey19 => global::App.Layout.CachedDocumentViews.CloseKey19;
        internal static int CloseKey20 => global::App.Layout.CachedDocumentViews.CloseKey20;
        /// <summary>
        /// Also CloseBaseAttributes.
        /// </summary>
        internal static global::Fabulous.AttributesBuilder CloseLayoutAttributes => global::App.Layout.CachedDocumentViews.CloseBaseAttributes;
        internal static int CloseKey21 => global::App.Layout.CachedDocumentViews.CloseKey21;
        internal static int CloseKey22 => global::App.Layout.CachedDocumentViews.CloseKey22;
        internal static int CloseKey23 => global::App.Layout.CachedDocumentViews.CloseKey23;
        internal static int CloseKey24 => global::App.Layout.CachedDocumentViews.CloseKey24;
        internal static int CloseKey25 => global::App.Layout.CachedDocumentViews.CloseKey25;
        internal static int CloseKey26 => global::App.Layout.CachedDocumentViews.CloseKey26;
        internal static int CloseKey27 => global::App.Layout.CachedDocumentViews.CloseKey27;
        internal static int CloseKey28 => global::App.Layout.CachedDocumentViews.CloseKey28;
        internal static int CloseKey29 => global::App.Layout.CachedDocumentViews.CloseKey29;
        internal static int CloseKey30 => global::App.Layout.CachedDocumentViews.CloseKey30;
        internal static int CloseKey31 => global::App.Layout.CachedDocumentViews.CloseKey31;
        internal static int CloseKey32 => global::App.Layout.CachedDocumentViews.CloseKey32;
        internal static int CloseKey33 => global::App.Layout.CachedDocumentViews.CloseKey33;
        internal static int CloseKey34 => global::App.Layout.CachedDocumentViews.CloseKey34;
        internal static int CloseKey35 => global::App.Layout.CachedDocumentViews.CloseKey35;
        internal static int CloseKey36 => global::App.Layout.CachedDocumentViews.CloseKey36;
        internal static int CloseKey37 => global::App.Layout.CachedDocumentViews.CloseKey37;
        internal static int CloseKey38 => global::App.Layout.CachedDocumentViews.CloseKey38;
        internal static int CloseKey39 => global::App.Layout.CachedDocumentViews.CloseKey39;
        internal static int CloseKey40 => global::App.Layout.CachedDocumentViews.CloseKey40;
        internal static int CloseKey41 => global::App.Layout.CachedDocumentViews.CloseKey41;
        internal static int CloseKey42 => global::App.Layout.CachedDocumentViews.CloseKey42;
        internal static int CloseKey43 => global::App.Layout.CachedDocumentViews.CloseKey43;
        internal static int CloseKey44 => global::App.Layout.CachedDocumentViews.CloseKey44;
        internal static int CloseKey45 => global::App.Layout.CachedDocumentViews.CloseKey45;
        internal static int CloseKey46 => global::App.Layout.CachedDocumentViews.CloseKey46;
        internal static int CloseKey47 => global::App.Layout.CachedDocumentViews.CloseKey47;
        internal static int CloseKey48 => global::App.Layout.CachedDocumentViews.CloseKey48;
        internal static int CloseKey49 => global::App.Layout.CachedDocumentViews.CloseKey49;
        internal static int CloseKey50 => global::App.Layout.CachedDocumentViews.CloseKey50;
        internal static int CloseKey51 => global::App.Layout.CachedDocumentViews.CloseKey51;
        internal static int CloseKey52 => global::App.Layout.CachedDocumentViews.CloseKey52;
        internal static int CloseKey53 => global::App.Layout.CachedDocumentViews.CloseKey53;
        internal static int CloseKey54 => global::App.Layout.CachedDocumentViews.CloseKey54;
        internal static int CloseKey55 => global::App.Layout.CachedDocumentViews.CloseKey55;
        internal static int CloseKey56 => global::App.Layout.CachedDocumentViews.CloseKey56;
        internal static int CloseKey57 => global::App.Layout.CachedDocumentViews.CloseKey57;
        internal static int CloseKey58 => global::App.Layout.CachedDocumentViews.CloseKey58;
        internal static int CloseKey59 => global::App.Layout.CachedDocumentViews.CloseKey59;
        internal static int CloseKey60 => global::App.Layout.CachedDocumentViews.CloseKey60;
        internal static int CloseKey61 => global::App.Layout.CachedDocumentViews.CloseKey61;
        internal static int CloseKey62 => global::App.Layout.CachedDocumentViews.CloseKey62;
        internal static int CloseKey63 => global::App.Layout.CachedDocumentViews.CloseKey63;
        internal static int CloseKey64 => global::App.Layout.CachedDocumentViews.CloseKey64;
        internal static int CloseKey65 => global::App.Layout.CachedDocumentViews.CloseKey65;
        internal static int CloseKey66 => global::App.Layout.CachedDocumentViews.CloseKey66;
        internal static int CloseKey67 => global::App.Layout.CachedDocumentViews.CloseKey67;
        internal static int CloseKey68 => global::App.Layout.CachedDocumentViews.CloseKey68;
        internal static int CloseKey69 => global::App.Layout.CachedDocumentViews.CloseKey69;
        internal static int CloseKey70 => global::App.Layout.CachedDocumentViews.CloseKey70;
        internal static int CloseKey71 => global::App.Layout.CachedDocumentViews.CloseKey71;
        internal static int CloseKey72 => global::App.Layout.CachedDocumentViews.CloseKey72;
        internal static int CloseKey73 => global::App.Layout.CachedDocumentViews.CloseKey73;
        internal static int CloseKey74 => global::App.Layout.CachedDocumentViews.CloseKey74;
        internal static int CloseKey75 => global::App.Layout.CachedDocumentViews.CloseKey75;
        internal static int CloseKey76 => global::App.Layout.CachedDocumentViews.CloseKey76;
        internal static int CloseKey77 => global::App.Layout.CachedDocumentViews.CloseKey77;
        internal static int CloseKey78 => global::App.Layout.CachedDocumentViews.CloseKey78;
        internal static int CloseKey79 => global::App.Layout.CachedDocumentViews.CloseKey79;
        internal static int CloseKey80 => global::App.Layout.CachedDocumentViews.CloseKey80;
        internal static int CloseKey81 => global::App.Layout.CachedDocumentViews.CloseKey81;
        /// <summary>
        /// The last close member, returning the base builder once more after CloseKey81.
        /// </summary>
        internal static global::Fabulous.AttributesBuilder CloseRefAttributes => global::App.Layout.CachedDocumentViews.CloseBaseAttributes;
        /// <summary>
        /// The file group is the third copy of the same member list and order, and each member
        /// reads the File-prefixed source member.
        /// </summary>
        internal static string FileIconSource => global::App.Layout.CachedDocumentViews.FileIconSource;
        internal static string FileIconGlyph => global::App.Layout.CachedDocumentViews.FileIconGlyph;
        internal static global::Fabulous.XamarinForms.InputTypes.FontSize.Value FileFontSize => global::App.Layout.CachedDocumentViews.FileFontSize;
        internal static global::Xamarin.Forms.LayoutOptions FileHorizontalAlignment => global::App.Layout.CachedDocumentViews.FileHorizontalAlignment;
        internal static global::Xamarin.Forms.Thickness FileMargin => global::App.Layout.CachedDocumentViews.FileMargin;
        internal static global::Xamarin.Forms.Thickness FilePadding => global::App.Layout.CachedDocumentViews.FilePadding;
        internal static global::Xamarin.Forms.Color FileTextColor => global::App.Layout.CachedDocumentViews.FileTextColor;
        internal static global::Xamarin.Forms.LayoutOptions FileVerticalAlignment => global::App.Layout.CachedDocumentViews.FileVerticalAlignment;
        /// <summary>
        /// FileTextAttributes, FileLayoutAttributes and FileRefAttributes resolve to this same
        /// FileBaseAttributes member.
        /// </summary>
        internal static global::Fabulous.AttributesBuilder FileBaseAttributes => global::App.Layout.CachedDocumentViews.FileBaseAttributes;
        /// <summary>
        /// An F# option, so None is null; check before reading Value.
        /// </summary>
        internal static global::Microsoft.FSharp.Core.FSharpOption<global::Fabulous.ViewRef> FileViewRef => global::App.Layout.CachedDocumentViews.FileViewRef;
        /// <summary>
        /// Null stands for None; check before invoking.
        /// </summary>
        internal static global::Microsoft.FSharp.Core.FSharpOption<global::Microsoft.FSharp.Core.FSharpFunc<object, global::Microsoft.FSharp.Core.Unit>> FileCreatedCallback => global::App.Layout.CachedDocumentViews.FileCreatedCallback;
        /// <summary>
        /// FileKey01 to FileKey81 forward one to one by number, with the same split around the
        /// attribute properties as the other two groups.
        /// </summary>
        internal static int FileKey01 => global::App.Layout.CachedDocumentViews.FileKey01;
        internal static int FileKey02 => global::App.Layout.CachedDocumentViews.FileKey02;
        internal static int FileKey03 => global::App.Layout.CachedDocumentViews.FileKey03;
        internal static int FileKey04 => global::App.Layout.CachedDocumentViews.FileKey04;
        internal static int FileKey05 => global::App.Layout.CachedDocumentViews.FileKey05;
        internal static int FileKey06 => global::App.Layout.CachedDocumentViews.FileKey06;
        internal static int FileKey07 => global::App.Layout.CachedDocumentViews.FileKey07;
        internal static int FileKey08 => global::App.Layout.CachedDocumentViews.FileKey08;
        internal static int FileKey09 => global::App.Layout.CachedDocumentViews.FileKey09;
        internal static int FileKey10 => global::App.Layout.CachedDocumentViews.FileKey10;
        internal static int FileKey11 => global::App.Layout.CachedDocumentViews.FileKey11;
        internal static int FileKey12 => global::App.Layout.CachedDocumentViews.FileKey12;
        internal static int FileKey13 => global::App.Layout.CachedDocumentViews.FileKey13;
        internal static int FileKey14 => global::App.Layout.CachedDocumentViews.FileKey14;
        internal static int FileKey15 => global::App.Layout.CachedDocumentViews.FileKey15;
        internal static int FileKey16 => global::App.Layout.CachedDocumentViews.FileKey16;
        /// <summary>
        /// Returns FileBaseAttributes, not a text-specific member.
        /// </summary>
        internal static global::Fabulous.AttributesBuilder FileTextAttributes => global::App.Layout.CachedDocumentViews.FileBaseAttributes;
        internal static int FileKey17 => global::App.Layout.CachedDocumentViews.FileKey17;
        internal static int FileKey18 => global::App.Layout.CachedDocumentViews.FileKey18;
        internal static int FileKey19 => global::App.Layout.CachedDocumentViews.FileKey19;
        internal static int FileKey20 => global::App.Layout.CachedDocumentViews.FileKey20;
        /// <summary>
        /// Also FileBaseAttributes.
        /// </summary>
        internal static global::Fabulous.AttributesBuilder FileLayoutAttributes => global::App.Layout.CachedDocumentViews.FileBaseAttributes;
        internal static int FileKey21 => global::App.Layout.CachedDocumentViews.FileKey21;
        internal static int FileKey22 => global::App.Layout.CachedDocumentViews.FileKey22;
        internal static int FileKey23 => global::App.Layout.CachedDocumentViews.FileKey23;
        internal static int FileKey24 => global::App.Layout.CachedDocumentViews.FileKey24;
        internal static int FileKey25 => global::App.Layout.CachedDocumentViews.FileKey25;
        internal static int FileKey26 => global::App.Layout.CachedDocumentViews.FileKey26;
        internal static int FileKey27 => global::App.Layout.CachedDocumentViews.FileKey27;
        internal static int FileKey28 => global::App.Layout.CachedDocumentViews.FileKey28;
        internal static int FileKey29 => global::App.Layout.CachedDocumentViews.FileKey29;
        internal static int FileKey30 => global::App.Layout.CachedDocumentViews.FileKey30;
        internal static int FileKey31 => global::App.Layout.CachedDocumentViews.FileKey31;
        internal static int FileKey32 => global::App.Layout.CachedDocumentViews.FileKey32;
        internal static int FileKey33 => global::App.Layout.CachedDocumentViews.FileKey33;
        internal static int FileKey34 => global::App.Layout.CachedDocumentViews.FileKey34;
        internal static int FileKey35 => global::App.Layout.CachedDocumentViews.FileKey35;
        internal static int FileKey36 => global::App.Layout.CachedDocumentViews.FileKey36;
        internal static int FileKey37 => global::App.Layout.CachedDocumentViews.FileKey37;
        internal static int FileKey38 => global::App.Layout.CachedDocumentViews.FileKey38;
        internal static int FileKey39 => global::App.Layout.CachedDocumentViews.FileKey39;
        internal static int FileKey40 => global::App.Layout.CachedDocumentViews.FileKey40;
        internal static int FileKey41 => global::App.Layout.CachedDocumentViews.FileKey41;
        internal static int FileKey42 => global::App.Layout.CachedDocumentViews.FileKey42;
        internal static int FileKey43 => global::App.Layout.CachedDocumentViews.FileKey43;
        internal static int FileKey44 => global::App.Layout.CachedDocumentViews.FileKey44;
        internal static int FileKey45 => global::App.Layout.CachedDocumentViews.FileKey45;
        internal static int FileKey46 => global::App.Layout.CachedDocumentViews.FileKey46;
        internal static int FileKey47 => global::App.Layout.CachedDocumentViews.FileKey47;
        internal static int FileKey48 => global::App.Layout.CachedDocumentViews.FileKey48;
        internal static int FileKey49 => global::App.Layout.CachedDocumentViews.FileKey49;
        internal static int FileKey50 => global::App.Layout.CachedDocumentViews.FileKey50;
        internal static int FileKey51 => global::App.Layout.CachedDocumentViews.FileKey51;
        internal static int FileKey52 => global::App.Layout.CachedDocumentViews.FileKey52;
        internal static int FileKey53 => global::App.Layout.CachedDocumentViews.FileKey53;
        internal static int FileKey54 => global::App.Layout.CachedDocumentViews.FileKey54;
        internal static int FileKey55 => global::App.Layout.CachedDocumentViews.FileKey55;
        internal static int FileKey56 => global::App.Layout.CachedDocumentViews.FileKey56;
        internal static int FileKey57 => global::App.Layout.CachedDocumentViews.FileKey57;
        internal static int FileKey58 => global::App.Layout.CachedDocumentViews.FileKey58;
        internal static int FileKey59 => global::App.Layout.CachedDocumentViews.FileKey59;
        internal static int FileKey60 => global::App.Layout.CachedDocumentViews.FileKey60;
        internal static int FileKey61 => global::App.Layout.CachedDocumentViews.FileKey61;
        internal static int FileKey62 => global::App.Layout.CachedDocumentViews.FileKey62;
        internal static int FileKey63 => global::App.Layout.CachedDocumentViews.FileKey63;
        internal static int FileKey64 => global::App.Layout.CachedDocumentViews.FileKey64;
        internal static int FileKey65 => global::App.Layout.CachedDocumentViews.FileKey65;
        internal static int FileKey66 => global::App.Layout.CachedDocumentViews.FileKey66;
        internal static int FileKey67 => global::App.Layout.CachedDocumentViews.FileKey67;
        internal static int FileKey68 => global::App.Layout.CachedDocumentViews.FileKey68;
        internal static int FileKey69 => global::App.Layout.CachedDocumentViews.FileKey69;
        internal static int FileKey70 => global::App.Layout.CachedDocumentViews.FileKey70;
        internal static int FileKey71 => global::App.Layout.CachedDocumentViews.FileKey71;
        internal static int FileKey72 => global::App.Layout.CachedDocumentViews.FileKey72;
        internal static int FileKey73 => global::App.Layout.CachedDocumentViews.FileKey73;
        internal static int FileKey74 => global::App.Layout.CachedDocumentViews.FileKey74;
        internal static int FileKey75 => global::App.Layout.CachedDocumentViews.FileKey75;
        internal static int FileKey76 => global::App.Layout.CachedDocumentViews.FileKey76;
        internal static int FileKey77 => global::App.Layout.CachedDocumentViews.FileKey77;
        internal static int FileKey78 => global::App.Layout.CachedDocumentViews.FileKey78;
        internal static int FileKey79 => global::App.Layout.CachedDocumentViews.FileKey79;
        internal static int FileKey80 => global::App.Layout.CachedDocumentViews.FileKey80;
        internal static int FileKey81 => global::App.Layout.CachedDocumentViews.FileKey81;
        /// <summary>
        /// The last file member, which returns the base builder and ends the third group after
        /// FileKey81.
        /// </summary>
        internal static global::Fabulous.AttributesBuilder FileRefAttributes => global::App.Layout.CachedDocumentViews.FileBaseAttributes;
    }
}
