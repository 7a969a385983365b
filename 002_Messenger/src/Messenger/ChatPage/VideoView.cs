/*
 * Builds the Fabulous view element for a video message on the chat page. BuildVideoMessageView
 * unpacks the media pair and derives a loading flag. It then picks the content view and an
 * optional video attribute by the media's shape, works out duration and display size, and
 * assembles an AbsoluteLayout thumbnail from child and effect sequences. Finally it wraps that
 * thumbnail with platform-dependent margins through mediaMessage or
 * mediaMessageWithoutContentFrame. The nested classes are small function objects: factories that
 * create Xamarin.Forms controls, updaters that pass diffs to ViewBuilders, child callbacks that do
 * nothing, and setters that each write one PancakeView attribute into a captured
 * AttributesBuilder.
 */
using System;
using System.Diagnostics;
using Fabulous;
using Fabulous.XamarinForms;
using Fabulous.Messenger.PancakeView;
using Microsoft.FSharp.Core;
using Microsoft.FSharp.Collections;
using MtProto.Api.Scheme.Common;
using Xamarin.Forms;
using Xamarin.Forms.PancakeView;
using Messenger.Models.Media;
using Messenger.Models.ChatPage;
using Messenger.Storage;
using GradientStopCollection = Xamarin.Forms.PancakeView.GradientStopCollection;

namespace Messenger.ChatPage
{
	public static partial class VideoView
	{
		/// <summary>
		/// Precondition: matchValue must be Some, because an F# None option is null at runtime and
		/// reading .Value on it throws. The pair's first item is the protocol media and its second
		/// is the stored media file, and both drive everything below.
		/// </summary>
		internal static ViewElement BuildVideoMessageView(FSharpRef<ChatMessageCommon> refMsg, FSharpFunc<Unit, Unit> startDownload, FSharpFunc<Unit, Unit> onTapped, string automationId, ChatMessageCommon model, FSharpOption<Tuple<MessageMedia, Messenger.Models.Media.MediaFile>> matchValue, Unit unitVar)
		{
			FSharpOption<Tuple<MessageMedia, Messenger.Models.Media.MediaFile>> _arg5 = matchValue;
			Messenger.Models.Media.MediaFile media = _arg5.Value.Item2;
			MessageMedia messageMedia = _arg5.Value.Item1;
			bool isLoading;
			// isLoading is true only when media.file is Some, its State is Some, and that state is
			// Loading; every missing level counts as not loading.
			FSharpOption<Messenger.Models.Media.MediaFileItem> _arg14 = media.file;
			FSharpOption<Messenger.Models.Media.MediaFileItem> _arg13;
			Messenger.Models.Media.MediaFileItem _arg15;
			FSharpOption<Messenger.Models.Media.MediaFileItemState> _arg16;
			FSharpOption<Messenger.Models.Media.MediaFileItemState> f;
			bool _arg17;
			// A null FSharpOption is None, so each null test here is the None branch of the match.
			if (_arg14 != null)
			{
				_arg13 = _arg14;
				_arg15 = _arg13.Value;
				_arg16 = _arg15.State;
				if (_arg16 != null)
				{
					f = _arg16;
					_arg17 = f.Value is Messenger.Models.Media.MediaFileItemState.Loading;
				}
				else
				{
					_arg17 = false;
				}
			}
			else
			{
				_arg17 = false;
			}
			isLoading = _arg17;
			Tuple<FSharpOption<DocumentAttributeVideo>, ViewElement> matchValue_1;
			MessageMedia media_1;
			MessageMedia.MessageMediaDocument _arg1;
			MessageMediaDocument _arg2;
			FSharpOption<Document> document;
			FSharpOption<Document> _arg3;
			Document _arg4;
			DocumentEntry _arg23;
			// There are three outcomes. Document media holding a DocumentEntry goes through
			// visualMessage with the loading flag. Document media with no document or another
			// Document case falls back to defaultVisualMessage. Any other media kind uses
			// otherMediaVisualMessage. Each returns an optional video attribute paired with a
			// content view.
			if (messageMedia.IsMessageMediaDocument)
			{
				media_1 = messageMedia;
				_arg1 = (MessageMedia.MessageMediaDocument)media_1;
				_arg2 = _arg1.Item;
				document = _arg2.Document;
				if ((document != null))
				{
					_arg3 = document;
					if (_arg3.Value is Document.DocumentEntry)
					{
						_arg4 = _arg3.Value;
						_arg23 = ((Document.DocumentEntry)_arg4).Item;
						matchValue_1 = visualMessage(model, isLoading, _arg23, default(Unit));
					}
					else
					{
						matchValue_1 = defaultVisualMessage(default(Unit));
					}
				}
				else
				{
					matchValue_1 = defaultVisualMessage(default(Unit));
				}
			}
			else
			{
				matchValue_1 = otherMediaVisualMessage(default(Unit));
			}
			FSharpOption<DocumentAttributeVideo> attr = matchValue_1.Item1;
			ViewElement content = matchValue_1.Item2;
			byte _arg7;
			DocumentAttributeVideo _arg6 = attr != null ? attr.Value : null;
			// With no video attribute, duration is 0.
			int duration = _arg6 != null ? _arg6.Duration : 0;
			Size _arg8;
			FSharpOption<DocumentAttributeVideo> attr_1;
			Size _arg11, _arg11_1;
			// The attribute's W and H are used only when both are positive. For example, W=640 and
			// H=360 go to calculateMediaSize, while W=640 and H=0, or a missing attribute, fall
			// back to getImageSizeFromFile(media).
			if (attr != null)
			{
				attr_1 = attr;
				_arg6 = attr_1.Value;
				bool __paIsMatch;
				if(_arg6.W > 0) {
					__paIsMatch = _arg6.H > 0;
				} else {
					__paIsMatch = false;
				}
				if (__paIsMatch)
				{
					_arg6 = attr_1.Value;
					// Both sides are scaled together through MediaCommon.calculateMediaSize
					// against MediaCommon.size, and only its size is kept.
					_arg11 = new Size((double)_arg6.W, (double)_arg6.H);
					_arg11_1 = MediaCommon.calculateMediaSize(MediaCommon.size, _arg11).size;
				}
				else
				{
					_arg11_1 = getImageSizeFromFile(media);
				}
			}
			else
			{
				_arg11_1 = getImageSizeFromFile(media);
			}

			_arg8 = _arg11_1;
			// This is the capacity later given to the AttributesBuilder, and it matches the four
			// attributes added to it: effects, height, width and children.
			_arg7 = 4;
			// The message info row built from the model's status fields is passed into
			// ChildViewsSequence, so it ends up among the thumbnail's children.
			ViewElement bottomView = SharedControls.DefaultMessageView.messageInfo<int>(model.IsOutgoing, model.SentStatus, model.ViewsCount, model.Date, model.AuthorSignature, true);
			ViewElement thumbView;
			// ChildViewsSequence receives the content, loading flag, duration, computed size and
			// info row, and it is turned into a list once so the children array is built from a
			// fixed set.
			FSharpList<ViewElement> _arg9 = SeqModule.ToList<ViewElement>(new ChildViewsSequence(automationId, model, media, isLoading, content, duration, _arg8, bottomView, 0, null));
			// The effects get the message reference and the download and tap callbacks, so
			// interaction is attached to the thumbnail layout itself.
			FSharpList<ViewElement> _arg10 = SeqModule.ToList<ViewElement>(new EffectsSequence(refMsg, startDownload, onTapped, 0, null));
			// The size is read out here because _arg12 and _arg18 are reused further down to hold
			// margin values.
			double _arg12 = _arg8.Height;
			double _arg18 = _arg8.Width;


			AttributesBuilder _arg21;
			// _arg19, _arg21 and _arg22 all name this one builder, so every Add below goes into
			// the same attribute set passed to ViewElement.Create.
			AttributesBuilder _arg19 = new AttributesBuilder(_arg7);
			_arg19.Add(ViewAttributes.EffectsAttribKey, SeqModule.ToArray<ViewElement>(_arg10));
			_arg21 = _arg19;
			// Height and width are taken from the computed size.
			_arg21.Add(ViewAttributes.HeightRequestAttribKey, _arg12);
			_arg21.Add(ViewAttributes.WidthRequestAttribKey, _arg18);

			AttributesBuilder _arg20;
			AttributesBuilder _arg22 = _arg21;
			_arg22.Add(ViewAttributes.ChildrenAttribKey, SeqModule.ToArray<ViewElement>(_arg9));
			_arg20 = _arg22;
			// The thumbnail is an AbsoluteLayout whose own properties are updated by
			// AbsoluteLayoutUpdater, with a child callback that does nothing.
			thumbView = ViewElement.Create<global::Xamarin.Forms.AbsoluteLayout>(new AbsoluteLayoutFactory(), new AbsoluteLayoutUpdater(), new AbsoluteLayoutChildNoOp(), _arg20);

			double zero;
			// Margin values differ by platform. Android gives 12, 12 and 0; other platforms give
			// 16, 6 and 8. From here on _arg12 and _arg18 hold margins, not the thumbnail size.
			if (Runtime.isAndroid)
			{
				zero = 12.0;
			}
			else
			{
				zero = 16.0;
			}
			_arg12 = zero;
			double zero_1;
			if (Runtime.isAndroid)
			{
				zero_1 = 12.0;
			}
			else
			{
				zero_1 = 6.0;
			}
			_arg18 = zero_1;
			double zero_2;
			if (Runtime.isAndroid)
			{
				zero_2 = 0.0;
			}
			else
			{
				zero_2 = 8.0;
			}
			Thickness _arg25;
			double _arg24 = zero_2;
			// Margins apply only when model.Text has visible text. With model.IsOutgoing set, only the
			// right side gets _arg12. Otherwise the left gets _arg18 and the right gets _arg24, so
			// off Android that is Thickness(6, 0, 8, 0).
			if (!string.IsNullOrWhiteSpace(model.Text))
			{
				Thickness _arg26;
				if (model.IsOutgoing)
				{
					// For an outgoing message with text, this gives Thickness(0, 0, 12, 0) on
					// Android and Thickness(0, 0, 16, 0) elsewhere. An incoming message on Android
					// gets Thickness(12, 0, 0, 0).
					_arg26 = new Thickness(0.0, 0.0, _arg12, 0.0);
				}
				else
				{
					_arg26 = new Thickness(_arg18, 0.0, _arg24, 0.0);
				}
				_arg25 = _arg26;
			}
			else
			{
				// Without visible text the margin is always zero on every side.
				_arg25 = new Thickness(0.0);
			}
			// The same whitespace test picks the wrapper. Without text, mediaMessage also receives
			// the model; with text, mediaMessageWithoutContentFrame gets only the thumbnail and
			// margin.
			if (string.IsNullOrWhiteSpace(model.Text))
			{
				return mediaMessage(model, thumbView, _arg25, default(Unit));
			}
			else
			{
				return mediaMessageWithoutContentFrame(thumbView, _arg25, default(Unit));
			}
			
		}
		/// <summary>
		/// Returns a ContentView element built with zero attributes, so no content or property is
		/// set on it.
		/// </summary>
		internal static ViewElement BuildEmptyContentView(Unit unitVar)
		{
			AttributesBuilder _arg41_1;
			int attribCount = 0;
			int allocSize = attribCount;
			AttributesBuilder attribBuilder = new AttributesBuilder(allocSize);
			_arg41_1 = attribBuilder;
			return ViewElement.Create<global::Xamarin.Forms.ContentView>(new ContentViewFactory(), new ContentViewUpdater(), new ContentViewChildNoOp(), _arg41_1);
		}
		/// <summary>
		/// Creates a new Frame on each call, for use as the factory of a Frame ViewElement.
		/// </summary>
		[Serializable]
		internal sealed class FrameFactory : FSharpFunc<Unit, Frame>
		{
			[DebuggerNonUserCode]
			internal FrameFactory()
			{
			}
			public override Frame Invoke(Unit unitVar)
			{
				return new Frame();
			}
		}
		/// <summary>
		/// Applies the difference between the previous element, which is empty when there is none,
		/// and the current element to the target Frame through ViewBuilders.UpdateFrame. Returning
		/// null is how Unit is represented.
		/// </summary>
		[Serializable]
		internal sealed class FrameUpdater : OptimizedClosures.FSharpFunc<FSharpValueOption<ViewElement>, ViewElement, Frame, Unit>
		{
			[DebuggerNonUserCode]
			internal FrameUpdater()
			{
			}
			public override Unit Invoke(FSharpValueOption<ViewElement> prev, ViewElement curr, Frame target)
			{
				ViewBuilders.UpdateFrame(prev, curr, target);
				return null;
			}
		}
		/// <summary>
		/// Ignores every argument, so a Frame built with it does no per-child update work.
		/// </summary>
		[Serializable]
		internal sealed class FrameChildNoOp : OptimizedClosures.FSharpFunc<int, FSharpValueOption<ViewElement>, ViewElement, object, Unit>
		{
			[DebuggerNonUserCode]
			internal FrameChildNoOp()
			{
			}
			public override Unit Invoke(int key, FSharpValueOption<ViewElement> prev, ViewElement curr, object target)
			{
				return null;
			}
		}
		/// <summary>
		/// Selects the optional size of a media file item.
		/// </summary>
		[Serializable]
		internal sealed class FileItemSizeSelector : FSharpFunc<MediaFileItem, FSharpOption<Size>>
		{
			[DebuggerNonUserCode]
			internal FileItemSizeSelector()
			{
			}
			/// <summary>
			/// Returns the item's size option unchanged, so an unknown size stays None. A null item
			/// throws on the field read.
			/// </summary>
			public override FSharpOption<Size> Invoke(MediaFileItem x)
			{
				return x.size;
			}
		}
		[Serializable]
		internal sealed partial class OptionalFileItemSizeSelector : FSharpFunc<FSharpOption<MediaFileItem>, FSharpOption<Size>>
		{
			[DebuggerNonUserCode]
			internal OptionalFileItemSizeSelector()
			{
			}
		}
		/// <summary>
		/// Creates a new Label on each call.
		/// </summary>
		[Serializable]
		internal sealed class LabelFactory : FSharpFunc<Unit, Label>
		{
			[DebuggerNonUserCode]
			internal LabelFactory()
			{
			}
			public override Label Invoke(Unit unitVar)
			{
				return new Label();
			}
		}
		/// <summary>
		/// Passes the previous and current elements to ViewBuilders.UpdateLabel against the target
		/// Label.
		/// </summary>
		[Serializable]
		internal sealed class LabelUpdater : OptimizedClosures.FSharpFunc<FSharpValueOption<ViewElement>, ViewElement, Label, Unit>
		{
			[DebuggerNonUserCode]
			internal LabelUpdater()
			{
			}
			public override Unit Invoke(FSharpValueOption<ViewElement> prev, ViewElement curr, Label target)
			{
				ViewBuilders.UpdateLabel(prev, curr, target);
				return null;
			}
		}
		/// <summary>
		/// Child callback for labels that ignores all its arguments.
		/// </summary>
		[Serializable]
		internal sealed class LabelChildNoOp : OptimizedClosures.FSharpFunc<int, FSharpValueOption<ViewElement>, ViewElement, object, Unit>
		{
			[DebuggerNonUserCode]
			internal LabelChildNoOp()
			{
			}
			public override Unit Invoke(int key, FSharpValueOption<ViewElement> prev, ViewElement curr, object target)
			{
				return null;
			}
		}
		/// <summary>
		/// Behaves the same as LabelFactory and returns a new Label.
		/// </summary>
		[Serializable]
		internal sealed class SecondLabelFactory : FSharpFunc<Unit, Label>
		{
			[DebuggerNonUserCode]
			internal SecondLabelFactory()
			{
			}
			public override Label Invoke(Unit unitVar)
			{
				return new Label();
			}
		}
		/// <summary>
		/// Behaves the same as LabelUpdater.
		/// </summary>
		[Serializable]
		internal sealed class SecondLabelUpdater : OptimizedClosures.FSharpFunc<FSharpValueOption<ViewElement>, ViewElement, Label, Unit>
		{
			[DebuggerNonUserCode]
			internal SecondLabelUpdater()
			{
			}
			public override Unit Invoke(FSharpValueOption<ViewElement> prev, ViewElement curr, Label target)
			{
				ViewBuilders.UpdateLabel(prev, curr, target);
				return null;
			}
		}
		/// <summary>
		/// Behaves the same as LabelChildNoOp.
		/// </summary>
		[Serializable]
		internal sealed class SecondLabelChildNoOp : OptimizedClosures.FSharpFunc<int, FSharpValueOption<ViewElement>, ViewElement, object, Unit>
		{
			[DebuggerNonUserCode]
			internal SecondLabelChildNoOp()
			{
			}
			public override Unit Invoke(int key, FSharpValueOption<ViewElement> prev, ViewElement curr, object target)
			{
				return null;
			}
		}
		/// <summary>
		/// Behaves the same as LabelFactory and returns a new Label.
		/// </summary>
		[Serializable]
		internal sealed class ThirdLabelFactory : FSharpFunc<Unit, Label>
		{
			[DebuggerNonUserCode]
			internal ThirdLabelFactory()
			{
			}
			public override Label Invoke(Unit unitVar)
			{
				return new Label();
			}
		}
		/// <summary>
		/// Behaves the same as LabelUpdater.
		/// </summary>
		[Serializable]
		internal sealed class ThirdLabelUpdater : OptimizedClosures.FSharpFunc<FSharpValueOption<ViewElement>, ViewElement, Label, Unit>
		{
			[DebuggerNonUserCode]
			internal ThirdLabelUpdater()
			{
			}
			public override Unit Invoke(FSharpValueOption<ViewElement> prev, ViewElement curr, Label target)
			{
				ViewBuilders.UpdateLabel(prev, curr, target);
				return null;
			}
		}
		/// <summary>
		/// Behaves the same as LabelChildNoOp.
		/// </summary>
		[Serializable]
		internal sealed class ThirdLabelChildNoOp : OptimizedClosures.FSharpFunc<int, FSharpValueOption<ViewElement>, ViewElement, object, Unit>
		{
			[DebuggerNonUserCode]
			internal ThirdLabelChildNoOp()
			{
			}
			public override Unit Invoke(int key, FSharpValueOption<ViewElement> prev, ViewElement curr, object target)
			{
				return null;
			}
		}
		/// <summary>
		/// The factory used by BuildEmptyContentView; it creates a new ContentView per call.
		/// </summary>
		[Serializable]
		internal sealed class ContentViewFactory : FSharpFunc<Unit, ContentView>
		{
			[DebuggerNonUserCode]
			internal ContentViewFactory()
			{
			}
			public override ContentView Invoke(Unit unitVar)
			{
				return new ContentView();
			}
		}
		/// <summary>
		/// Applies element changes to the ContentView through ViewBuilders.UpdateContentView.
		/// </summary>
		[Serializable]
		internal sealed class ContentViewUpdater : OptimizedClosures.FSharpFunc<FSharpValueOption<ViewElement>, ViewElement, ContentView, Unit>
		{
			[DebuggerNonUserCode]
			internal ContentViewUpdater()
			{
			}
			public override Unit Invoke(FSharpValueOption<ViewElement> prev, ViewElement curr, ContentView target)
			{
				ViewBuilders.UpdateContentView(prev, curr, target);
				return null;
			}
		}
		/// <summary>
		/// Used by BuildEmptyContentView, so the empty ContentView gets no child handling.
		/// </summary>
		[Serializable]
		internal sealed class ContentViewChildNoOp : OptimizedClosures.FSharpFunc<int, FSharpValueOption<ViewElement>, ViewElement, object, Unit>
		{
			[DebuggerNonUserCode]
			internal ContentViewChildNoOp()
			{
			}
			public override Unit Invoke(int key, FSharpValueOption<ViewElement> prev, ViewElement curr, object target)
			{
				return null;
			}
		}
		/// <summary>
		/// Each setter below captures one AttributesBuilder at construction and, when invoked, adds
		/// its value under a single PancakeView key. This one stores the background gradient angle
		/// as an int.
		/// </summary>
		[Serializable]
		internal sealed class BackgroundGradientAngleSetter : FSharpFunc<int, Unit>
		{
			/// <summary>
			/// The builder is held by reference, so whoever created the setter sees the added
			/// attribute when building the element.
			/// </summary>
			[DebuggerBrowsable(DebuggerBrowsableState.Never)]
			public AttributesBuilder attribs;

			[DebuggerNonUserCode]
			internal BackgroundGradientAngleSetter(AttributesBuilder attribs)
			{
				this.attribs = attribs;
			}

			public override Unit Invoke(int v)
			{
				attribs.Add<int>(PancakeViewExtensions.backgroundGradientAngleKey, v);
				return null;
			}
		}
		/// <summary>
		/// Adds the background gradient stops under the background gradient stops key.
		/// </summary>
		[Serializable]
		internal sealed class BackgroundGradientStopsSetter : FSharpFunc<GradientStopCollection, Unit>
		{
			[DebuggerBrowsable(DebuggerBrowsableState.Never)]
			public AttributesBuilder attribs;

			[DebuggerNonUserCode]
			internal BackgroundGradientStopsSetter(AttributesBuilder attribs)
			{
				this.attribs = attribs;
			}

			public override Unit Invoke(GradientStopCollection v)
			{
				attribs.Add<GradientStopCollection>(PancakeViewExtensions.backgroundGradientStopsAttribKey, v);
				return null;
			}
		}
		/// <summary>
		/// Adds the border color under the border color key.
		/// </summary>
		[Serializable]
		internal sealed class BorderColorSetter : FSharpFunc<Color, Unit>
		{
			[DebuggerBrowsable(DebuggerBrowsableState.Never)]
			public AttributesBuilder attribs;

			[DebuggerNonUserCode]
			internal BorderColorSetter(AttributesBuilder attribs)
			{
				this.attribs = attribs;
			}

			public override Unit Invoke(Color v)
			{
				attribs.Add<Color>(PancakeViewExtensions.borderColorAttribKey, v);
				return null;
			}
		}
		/// <summary>
		/// Adds the border gradient angle as an int under its own key, separate from the background
		/// angle.
		/// </summary>
		[Serializable]
		internal sealed class BorderGradientAngleSetter : FSharpFunc<int, Unit>
		{
			[DebuggerBrowsable(DebuggerBrowsableState.Never)]
			public AttributesBuilder attribs;

			[DebuggerNonUserCode]
			internal BorderGradientAngleSetter(AttributesBuilder attribs)
			{
				this.attribs = attribs;
			}

			public override Unit Invoke(int v)
			{
				attribs.Add<int>(PancakeViewExtensions.borderGradientAngleAttribKey, v);
				return null;
			}
		}
		/// <summary>
		/// Adds the border gradient stops under the border gradient stops key.
		/// </summary>
		[Serializable]
		internal sealed class BorderGradientStopsSetter : FSharpFunc<GradientStopCollection, Unit>
		{
			[DebuggerBrowsable(DebuggerBrowsableState.Never)]
			public AttributesBuilder attribs;

			[DebuggerNonUserCode]
			internal BorderGradientStopsSetter(AttributesBuilder attribs)
			{
				this.attribs = attribs;
			}

			public override Unit Invoke(GradientStopCollection v)
			{
				attribs.Add<GradientStopCollection>(PancakeViewExtensions.borderGradientStopsAttribKey, v);
				return null;
			}
		}
		/// <summary>
		/// Adds the border dash pattern under the border dash pattern key.
		/// </summary>
		[Serializable]
		internal sealed class BorderDashPatternSetter : FSharpFunc<DashPattern, Unit>
		{
			[DebuggerBrowsable(DebuggerBrowsableState.Never)]
			public AttributesBuilder attribs;

			[DebuggerNonUserCode]
			internal BorderDashPatternSetter(AttributesBuilder attribs)
			{
				this.attribs = attribs;
			}

			public override Unit Invoke(DashPattern v)
			{
				attribs.Add<DashPattern>(PancakeViewExtensions.borderDashPatternAttribKey, v);
				return null;
			}
		}
		/// <summary>
		/// Adds the border thickness as a float, unlike the double offset angle below.
		/// </summary>
		[Serializable]
		internal sealed class BorderThicknessSetter : FSharpFunc<float, Unit>
		{
			[DebuggerBrowsable(DebuggerBrowsableState.Never)]
			public AttributesBuilder attribs;

			[DebuggerNonUserCode]
			internal BorderThicknessSetter(AttributesBuilder attribs)
			{
				this.attribs = attribs;
			}

			public override Unit Invoke(float v)
			{
				attribs.Add<float>(PancakeViewExtensions.borderThicknessAttribKey, v);
				return null;
			}
		}
		/// <summary>
		/// Adds the drop shadow under the shadow key.
		/// </summary>
		[Serializable]
		internal sealed class ShadowSetter : FSharpFunc<DropShadow, Unit>
		{
			[DebuggerBrowsable(DebuggerBrowsableState.Never)]
			public AttributesBuilder attribs;

			[DebuggerNonUserCode]
			internal ShadowSetter(AttributesBuilder attribs)
			{
				this.attribs = attribs;
			}

			public override Unit Invoke(DropShadow v)
			{
				attribs.Add<DropShadow>(PancakeViewExtensions.shadowAttribKey, v);
				return null;
			}
		}
		/// <summary>
		/// Adds the offset angle as a double under the offset angle key.
		/// </summary>
		[Serializable]
		internal sealed class OffsetAngleSetter : FSharpFunc<double, Unit>
		{
			[DebuggerBrowsable(DebuggerBrowsableState.Never)]
			public AttributesBuilder attribs;

			[DebuggerNonUserCode]
			internal OffsetAngleSetter(AttributesBuilder attribs)
			{
				this.attribs = attribs;
			}

			public override Unit Invoke(double v)
			{
				attribs.Add<double>(PancakeViewExtensions.offsetAngleAttribKey, v);
				return null;
			}
		}
		/// <summary>
		/// Adds the sides count as an int under the sides key.
		/// </summary>
		[Serializable]
		internal sealed class SidesSetter : FSharpFunc<int, Unit>
		{
			[DebuggerBrowsable(DebuggerBrowsableState.Never)]
			public AttributesBuilder attribs;

			[DebuggerNonUserCode]
			internal SidesSetter(AttributesBuilder attribs)
			{
				this.attribs = attribs;
			}

			public override Unit Invoke(int v)
			{
				attribs.Add<int>(PancakeViewExtensions.sidesAttribKey, v);
				return null;
			}
		}
		/// <summary>
		/// Adds a child ViewElement as the PancakeView content, so the nested element is stored in
		/// the same attribute set as the other setters' values.
		/// </summary>
		[Serializable]
		internal sealed class PancakeContentSetter : FSharpFunc<ViewElement, Unit>
		{
			[DebuggerBrowsable(DebuggerBrowsableState.Never)]
			public AttributesBuilder attribs;

			[DebuggerNonUserCode]
			internal PancakeContentSetter(AttributesBuilder attribs)
			{
				this.attribs = attribs;
			}

			public override Unit Invoke(ViewElement v)
			{
				attribs.Add<ViewElement>(PancakeViewExtensions.pancakeContentAttribKey, v);
				return null;
			}
		}
	}
}
