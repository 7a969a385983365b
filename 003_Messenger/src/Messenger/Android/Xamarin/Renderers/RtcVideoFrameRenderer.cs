/*
 * Android renderer that shows WebRTC video frames for an RtcVideoFrame element in a
 * SurfaceViewRenderer. When the element changes, it creates the native surface once, wraps it in a
 * SharedVideoSink, stores that sink on the element and announces it, then applies visibility,
 * overlay and mirroring. Later property changes re-apply only the setting that changed, and
 * Dispose releases the surface.
 */
using System.ComponentModel;
using Android.Content;
using Android.Views;
using Messenger.Xamarin.RtcVideoFrame;
using Org.Webrtc;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;
using RtcVideoFrame = Messenger.Xamarin.RtcVideoFrame.RtcVideoFrame;

namespace Messenger.Android.Xamarin.Renderers {
    public class RtcVideoFrameRenderer : ViewRenderer<RtcVideoFrame, SurfaceViewRenderer> {
        internal Context ctx;

        protected override void OnElementChanged(ElementChangedEventArgs<RtcVideoFrame> e) {
            base.OnElementChanged(e);

            if (Control == null) {
                // Created only when there is no Control yet. Later element swaps reuse the same
                // surface.
                var d = new SurfaceViewRenderer(ctx);
                d.LayoutParameters =
                    new ViewGroup.LayoutParams(ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.MatchParent);
                d.Visibility = ViewStates.Visible;
                // Initialises rendering with the EGL context held by WebRtc.eglBase and no
                // renderer events.
                d.Init(global::Messenger.Android.Platform.Calls.WebRtc.eglBase.Value.EglBaseContext, null);
                d.SetEnableHardwareScaler(true);
                SetNativeControl(d);
            }

            if (e.NewElement != null) {
                // Each new element gets a new sink wrapping the same Control.
                var sink = new global::Messenger.Android.Platform.Calls.WebRtc.SharedVideoSink(Control);

                e.NewElement.SetValue(RtcVideoFrameModule.SinkProperty, (global::Messenger.Platform.Calls.WebRtc.IVideoSink)sink);
                // The sink is stored in SinkProperty before PublishSinkCreated runs, so listeners
                // can already read it from the element.
                e.NewElement.PublishSinkCreated(sink);
                updateVisibility();
                updateMediaOverlay();
                updateIsCameraPreview();
            }
        }

        protected override void OnElementPropertyChanged(object sender, PropertyChangedEventArgs e) {
            base.OnElementPropertyChanged(sender, e);

            if (e.PropertyName == VisualElement.IsVisibleProperty.PropertyName) {
                updateVisibility();
            }

            if (e.PropertyName == RtcVideoFrameModule.MediaOverlayProperty.PropertyName) {
                updateMediaOverlay();
            }

            if (e.PropertyName == RtcVideoFrameModule.IsCameraPreviewProperty.PropertyName) {
                updateIsCameraPreview();
            }
        }

        protected override void Dispose(bool disposing) {
            if (Control != null) {
                if (disposing) {
                    // Releases the renderer only on an explicit dispose, before the base class
                    // tears down the view.
                    Control.Release();
                }
            }
            base.Dispose(disposing);
        }

        internal void updateVisibility() {
            if (Control != null && Element != null) {
                // Uses Gone rather than Invisible, so a hidden frame takes up no layout space.
                Control.Visibility = Element.IsVisible ? ViewStates.Visible : ViewStates.Gone;
            }
        }

        internal void updateMediaOverlay() {
            if (Control != null && Element != null) {
                // Sets whether this surface is stacked as a media overlay above other surface
                // views.
                Control.SetZOrderMediaOverlay(Element.MediaOverlay);
            }
        }

        internal void updateIsCameraPreview() {
            if (Control != null && Element != null) {
                // Mirrors the video when the element marks it as a camera preview.
                Control.SetMirror(Element.IsCameraPreview);
            }
        }
    }
}
