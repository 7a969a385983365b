/*
 * Builds the Fabulous view tree of a video message bubble from the chat message model. view reads
 * the message from its ref and returns an empty view when there is no media. Otherwise it hands
 * off to BuildVideoMessageView and puts the tap handler on the result. visualMessage picks the
 * video attribute and a local picture for the thumbnail. ChildViewsSequence stacks the thumbnail's
 * layers in drawing order, and mediaMessage or mediaMessageWithoutContentFrame wraps the result.
 * The static attribute builders are shared by every use, and the AbsoluteLayout factory and
 * updater classes create and refresh an AbsoluteLayout element.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Fabulous;
using Fabulous.XamarinForms;
using Messenger.Models.ChatPage;
using Messenger.Models.Media;
using Messenger.Storage;
using Microsoft.FSharp.Core;
using MtProto.Api.Scheme.Common;
using Xamarin.Forms;

namespace Messenger.ChatPage
{
	/// <summary>
	/// The rest of the video bubble: the entry point, the thumbnail, the layers over it (play
	/// circle or progress, duration, message info) and the frame around it. The play circle's
	/// attributes are filled once by App.Layout.VideoStyles.
	/// </summary>
	public static partial class VideoView
	{
		/// <summary>
		/// A single static instance shared by every bubble, sized for 3 attributes.
		/// </summary>
		internal static readonly AttributesBuilder LayoutAttributesBuilder = new AttributesBuilder(3);
		internal static readonly AttributesBuilder TextAttributesBuilder = new AttributesBuilder(5);
		/// <summary>
		/// This is the same builder object as TextAttributesBuilder, not a second one, so anything
		/// added through either name is seen through both.
		/// </summary>
		internal static readonly AttributesBuilder CircleAttributes = TextAttributesBuilder;
		internal static LayoutOptions HorizontalCenter => LayoutOptions.Center;
		internal static LayoutOptions VerticalCenter => LayoutOptions.Center;
		internal static Thickness IconMargin => new Thickness(0d);
		/// <summary>
		/// Thickness takes left, top, right, bottom: the glyph gets 2 units of padding on the left
		/// and top and none on the right and bottom.
		/// </summary>
		internal static Thickness IconPadding => new Thickness(2d, 2d, 0d, 0d);
		/// <summary>
		/// Icons.selveliaPlayFilled is a pair: Item1 is the glyph text and Item2 the font family
		/// that draws it.
		/// </summary>
		internal static string PlayIconText => Icons.selveliaPlayFilled.Item1;
		internal static string PlayIconFont => Icons.selveliaPlayFilled.Item2;
		internal static Fabulous.XamarinForms.InputTypes.FontSize.Value PlayIconSize => Fonts.size(24d);

		/// <summary>The play glyph in a round dark frame, centred over the thumbnail.</summary>
		internal static ViewElement circle(ViewElement label)
		{
			// A 48 by 48 frame with corner radius 24, half its side, draws as a circle; the 8
			// units of padding leave 32 by 32 for the label, over black at half opacity.
			return Fabulous.XamarinForms.View.Frame(content: label, cornerRadius: 24d, hasShadow: false, padding: new Thickness(8d),
				backgroundColor: Color.FromRgba(0, 0, 0, 0.5), horizontalOptions: LayoutOptions.Center, verticalOptions: LayoutOptions.Center,
				heightRequest: 48d, widthRequest: 48d);
		}

		public static ViewElement view(FSharpRef<ChatMessageCommon> refMsg, FSharpFunc<Unit, Unit> startDownload, FSharpFunc<Unit, Unit> onTapped, string automationId)
		{
			ChatMessageCommon model = refMsg.contents;
			// Without media the early return also skips the tap recognizer added below, so the
			// empty view does not react to taps.
			if (model.Media == null) return BuildEmptyContentView(null);
			// The tap recognizer is set as the finished bubble's GestureRecognizers attribute, so
			// a tap anywhere on the bubble calls onTapped.
			return BuildVideoMessageView(refMsg, startDownload, onTapped, automationId, model, model.Media, null)
				.WithAttribute(ViewAttributes.GestureRecognizersAttribKey, new[] { Fabulous.XamarinForms.View.TapGestureRecognizer(onTapped) });
		}

		/// <summary>
		/// F# None reaches C# as null, so a missing item gives null; otherwise the item's own
		/// localPath option, which can itself be None.
		/// </summary>
		static FSharpOption<string> localPath(FSharpOption<MediaFileItem> item) => item == null ? null : item.Value.localPath;

		/// <summary>The video attribute of the document and its thumbnail (the downloaded thumbnail or file picture).</summary>
		internal static Tuple<FSharpOption<DocumentAttributeVideo>, ViewElement> visualMessage(ChatMessageCommon model, bool isLoading, DocumentEntry doc, Unit unitVar)
		{
			// Only the first video attribute counts; with none, FirstOrDefault gives null and the
			// returned attribute is None.
			DocumentAttributeVideo video = doc.Attributes.OfType<DocumentAttribute.DocumentAttributeVideo>().Select(a => a.Item).FirstOrDefault();
			// Precondition: model.Media must be Some, because .Value is read without a check.
			MediaFile file = model.Media.Value.Item2;
			// The thumbnail's local path wins; the photo's is used only when the thumbnail has
			// none, and with neither the layer is an empty content view.
			FSharpOption<string> path = localPath(file.thumbnail) ?? localPath(file.photo);
			ViewElement content = path == null ? BuildEmptyContentView(null) : thumbnail(path.Value);
			return Tuple.Create(video == null ? null : FSharpOption<DocumentAttributeVideo>.Some(video), content);
		}

		/// <summary>
		/// With no document to read, no video attribute (so no duration) and an empty view are
		/// returned.
		/// </summary>
		internal static Tuple<FSharpOption<DocumentAttributeVideo>, ViewElement> defaultVisualMessage(Unit unitVar) =>
			Tuple.Create((FSharpOption<DocumentAttributeVideo>)null, BuildEmptyContentView(null));

		internal static Tuple<FSharpOption<DocumentAttributeVideo>, ViewElement> otherMediaVisualMessage(Unit unitVar) =>
			Tuple.Create((FSharpOption<DocumentAttributeVideo>)null, BuildEmptyContentView(null));

		static ViewElement thumbnail(string path)
		{
			// Sized for the two attributes added below.
			var attribs = new AttributesBuilder(2);
			attribs.Add(ViewAttributes.ImageSourceAttribKey, Fabulous.XamarinForms.InputTypes.Image.Value.NewImagePath(path));
			// AspectFill covers the whole box and crops what overflows, so the picture fills its
			// layer whatever its proportions.
			attribs.Add(ViewAttributes.ImageAspectAttribKey, Aspect.AspectFill);
			// The factory creates a new Image; on each later render ViewBuilders.UpdateImage
			// applies the differences between the previous and current element to it.
			return ViewElement.Create<Image>(FuncConvert.FromFunc(() => new Image()),
				FuncConvert.FromAction((FSharpValueOption<ViewElement> prev, ViewElement curr, Image target) => ViewBuilders.UpdateImage(prev, curr, target)),
				new KeyedNoOpUpdater(), attribs);
		}

		/// <summary>The size of the stored picture of the video, fitted to the media box (the box itself when unknown).</summary>
		internal static Size getImageSizeFromFile(MediaFile media)
		{
			// The thumbnail's size is tried first, then the full file's; each selector gives None
			// for an item that is missing.
			FSharpOption<Size> size = new OptionalFileItemSizeSelector().Invoke(media.thumbnail) ?? new OptionalFileItemSizeSelector().Invoke(media.file);
			return size == null ? MediaCommon.size : MediaCommon.calculateMediaSize(MediaCommon.size, size.Value).size;
		}

		internal sealed partial class OptionalFileItemSizeSelector
		{
			/// <summary>
			/// None stays None; only a present item reaches FileItemSizeSelector.
			/// </summary>
			public override FSharpOption<Size> Invoke(FSharpOption<MediaFileItem> item) => item == null ? null : new FileItemSizeSelector().Invoke(item.Value);
		}

		/// <summary>Bubble without text: the thumbnail in a rounded frame.</summary>
		internal static ViewElement mediaMessage(ChatMessageCommon model, ViewElement thumbView, Thickness margin, Unit unitVar) =>
			Fabulous.XamarinForms.View.Frame(content: thumbView, cornerRadius: 8d, hasShadow: false, padding: new Thickness(0d), margin: margin,
				horizontalOptions: model.IsOutgoing ? LayoutOptions.End : LayoutOptions.Start, backgroundColor: Color.Transparent);

		/// <summary>Bubble with text: the caller's frame holds the text, so the thumbnail only gets its margin.</summary>
		internal static ViewElement mediaMessageWithoutContentFrame(ViewElement thumbView, Thickness margin, Unit unitVar) =>
			Fabulous.XamarinForms.View.ContentView(content: thumbView, margin: margin);

		/// <summary>The layers of the thumbnail: picture, play circle or progress, duration, message info.</summary>
		internal sealed class ChildViewsSequence : IEnumerable<ViewElement>
		{
			/// <summary>
			/// The iterator below reads these fields, so each enumeration builds its layers anew
			/// from the values given to the constructor.
			/// </summary>
			readonly string automationId; readonly ChatMessageCommon model; readonly MediaFile media; readonly bool isLoading;
			readonly ViewElement content; readonly int duration; readonly Size size; readonly ViewElement bottomView;

			internal ChildViewsSequence(string automationId, ChatMessageCommon model, MediaFile media, bool isLoading, ViewElement content, int duration, Size size, ViewElement bottomView, int pc, ViewElement current)
			{
				this.automationId = automationId; this.model = model; this.media = media; this.isLoading = isLoading;
				this.content = content; this.duration = duration; this.size = size; this.bottomView = bottomView;
			}

			public IEnumerator<ViewElement> GetEnumerator()
			{
				// The picture comes first and gets the computed size; in a Xamarin.Forms layout
				// later children are drawn over earlier ones, so every following layer lies on top
				// of it.
				yield return content.WithAttribute(ViewAttributes.WidthRequestAttribKey, size.Width).WithAttribute(ViewAttributes.HeightRequestAttribKey, size.Height);
				// While loading, a box of the thumbnail's size holding an ellipsis label takes the
				// play circle's place; otherwise the one CircleLabel element from
				// App.Layout.VideoStyles is yielded.
				yield return isLoading
					? Fabulous.XamarinForms.View.ContentView(content: Fabulous.XamarinForms.View.Label(text: "…", textColor: Color.White), widthRequest: size.Width, heightRequest: size.Height)
					: global::App.Layout.VideoStyles.CircleLabel;
				// Below an hour the format is m:ss, from an hour up h:mm:ss: a duration of 75
				// gives 1:15 and 3725 gives 1:02:05.
				yield return Fabulous.XamarinForms.View.Label(text: TimeSpan.FromSeconds(duration).ToString(duration >= 3600 ? @"h\:mm\:ss" : @"m\:ss"),
					textColor: Color.White, fontSize: Fonts.size(12d), margin: new Thickness(6d), backgroundColor: Color.FromRgba(0, 0, 0, 0.4));
				// bottomView is yielded last, so it is the topmost layer.
				yield return bottomView;
			}

			IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
		}

		/// <summary>No effects on the thumbnail: taps are handled by the bubble (view).</summary>
		internal sealed class EffectsSequence : IEnumerable<ViewElement>
		{
			internal EffectsSequence(FSharpRef<ChatMessageCommon> refMsg, FSharpFunc<Unit, Unit> startDownload, FSharpFunc<Unit, Unit> onTapped, int pc, ViewElement current) { }
			/// <summary>
			/// An empty iterator: enumerating it ends at once.
			/// </summary>
			public IEnumerator<ViewElement> GetEnumerator() { yield break; }
			IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
		}

		internal sealed class AbsoluteLayoutFactory : FSharpFunc<Unit, AbsoluteLayout>
		{
			/// <summary>
			/// Called to create the native layout the first time the element is rendered.
			/// </summary>
			public override AbsoluteLayout Invoke(Unit unitVar) => new AbsoluteLayout();
		}

		internal sealed class AbsoluteLayoutUpdater : OptimizedClosures.FSharpFunc<FSharpValueOption<ViewElement>, ViewElement, AbsoluteLayout, Unit>
		{
			/// <summary>
			/// Applies the current element's attributes to the layout through
			/// ViewBuilders.UpdateAbsoluteLayout, comparing with the previous element when there is
			/// one; null is how F# unit is returned from C#.
			/// </summary>
			public override Unit Invoke(FSharpValueOption<ViewElement> prev, ViewElement curr, AbsoluteLayout target)
			{
				ViewBuilders.UpdateAbsoluteLayout(prev, curr, target);
				return null;
			}
		}

		internal sealed class AbsoluteLayoutChildNoOp : OptimizedClosures.FSharpFunc<int, FSharpValueOption<ViewElement>, ViewElement, object, Unit>
		{
			/// <summary>
			/// Receives a child's index, its previous and current element and its target, and does
			/// nothing with any of them.
			/// </summary>
			public override Unit Invoke(int key, FSharpValueOption<ViewElement> prev, ViewElement curr, object target) => null;
		}
	}
}
