// The head's renderers and effects joined to the shared controls (Forms.Init registers what the assembly exports).
using Xamarin.Forms;
using Messenger.Android.Effects;
using Messenger.Android.Renderers;
using Messenger.Android.Xamarin.Renderers;
using X = Messenger.Xamarin;

[assembly: ExportRenderer(typeof(X.FastList.FastListView), typeof(FastListRenderer))]
[assembly: ExportRenderer(typeof(X.NavigationContainer.NavigationContainer), typeof(NavigationContainerRenderer))]
[assembly: ExportRenderer(typeof(X.SwipeContentView.SwipeContentView), typeof(SwipeContentViewRenderer))]
[assembly: ExportRenderer(typeof(X.BubbleFrame.BubbleFrameControl), typeof(BubbleFrameRenderer))]
[assembly: ExportRenderer(typeof(X.TextEditor.TextEditorView), typeof(TextEditorRenderer))]
[assembly: ExportRenderer(typeof(X.ExtendedSearchBar.SearchBarMessage), typeof(ExtendedSearchBarRenderer))]
[assembly: ExportRenderer(typeof(X.ExtendedContentPage.ContentPageSettings), typeof(ExtendedContentPageRenderer))]
[assembly: ExportRenderer(typeof(X.ExtendedMapView.ExtendedMapBindings), typeof(ExtendedMapRenderer))]
[assembly: ExportRenderer(typeof(X.ExtendedMediaPlayerView), typeof(ExtendedMediaPlayerRenderer))]
[assembly: ExportRenderer(typeof(X.Views.Components.CustomVideoPlayer), typeof(CustomVideoPlayerRenderer))]
[assembly: ExportRenderer(typeof(X.RtcVideoFrame.RtcVideoFrame), typeof(RtcVideoFrameRenderer))]
[assembly: ExportRenderer(typeof(X.GroupCallView.GroupCallView), typeof(GroupCallViewRenderer))]
[assembly: ExportRenderer(typeof(X.Digest.Digest), typeof(DigestRenderer))]
[assembly: ExportRenderer(typeof(X.LottieView.LottieAnimationView), typeof(LottieViewRenderer))]
[assembly: ExportRenderer(typeof(X.AnimatedStickerView.AnimatedStickerView), typeof(AnimatedStickerViewRenderer))]
[assembly: ExportRenderer(typeof(X.GifImage.GifImage), typeof(GifImageRenderer))]
[assembly: ExportRenderer(typeof(X.GifVideo.GifVideoView), typeof(GifVideoRenderer))]
[assembly: ExportRenderer(typeof(X.SelveliaImage.SelveliaImage), typeof(SelveliaImageRenderer))]
[assembly: ExportRenderer(typeof(X.ProgressLabel.ProgressLabelView), typeof(ProgressLabelRenderer))]
[assembly: ExportRenderer(typeof(X.BarsProgressBar.ProgressBarTarget), typeof(BarsProgressBarRenderer))]
[assembly: ExportRenderer(typeof(X.CopyAwareLabel.CopyAwareLabelAndroid), typeof(CopyAwareLabelRenderer))]
[assembly: ExportRenderer(typeof(Label), typeof(CustomLabelRenderer))]
[assembly: ExportRenderer(typeof(X.ExtendedImage.ExtendedImageView), typeof(Messenger.Xamarin.Renderers.ExtendedImageRenderer))]

[assembly: ResolutionGroupName("Messenger")]
[assembly: ExportEffect(typeof(ClickEffect), "ClickEffect")]
[assembly: ExportEffect(typeof(ContextMenuEffect), "ContextMenuEffect")]
[assembly: ExportEffect(typeof(SwipeEffect), "SwipeEffect")]
[assembly: ExportEffect(typeof(ViewRefUpdaterEffect), "ViewRefUpdaterEffect")]
[assembly: ExportEffect(typeof(EnableAutoCompleteEffect), "EnableAutoCompleteEffect")]
[assembly: ExportEffect(typeof(CustomizableTapEffectDroid), "CustomizableTapEffect")]
