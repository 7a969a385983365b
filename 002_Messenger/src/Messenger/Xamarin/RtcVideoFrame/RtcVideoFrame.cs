/*
 * Declares the bindable properties of a call's video view, and the view itself. MediaOverlay and
 * IsCameraPreview are boolean flags stored through the module's properties and default to false.
 * Sink has only a getter, so the view gets the sink in two ways: the value stored under
 * SinkProperty, and the SinkCreated event that PublishSinkCreated raises.
 */
using System;
using Microsoft.FSharp.Core;
using Xamarin.Forms;
using IVideoSink = Messenger.Platform.Calls.WebRtc.IVideoSink;

namespace Messenger.Xamarin.RtcVideoFrame
{
    [RequireQualifiedAccess]
    [CompilationMapping(SourceConstructFlags.Module)]
    public static class RtcVideoFrameModule
    {
        /// <summary>
        /// Its default is null, so Sink reads null until some code stores a sink under this
        /// property.
        /// </summary>
        public static readonly BindableProperty SinkProperty = BindableProperty.Create("Sink", typeof(IVideoSink), typeof(RtcVideoFrame), null);
        public static readonly BindableProperty MediaOverlayProperty = BindableProperty.Create("MediaOverlay", typeof(bool), typeof(RtcVideoFrame), false);
        public static readonly BindableProperty IsCameraPreviewProperty = BindableProperty.Create("IsCameraPreview", typeof(bool), typeof(RtcVideoFrame), false);
    }

    /// <summary>
    /// Shows a call's video. The platform renderer creates the video sink and announces it through
    /// SinkCreated.
    /// </summary>
    public class RtcVideoFrame : View
    {
        public event EventHandler<IVideoSink> SinkCreated;

        /// <summary>
        /// There is no setter here, so a value can only get in through SetValue with SinkProperty.
        /// </summary>
        public IVideoSink Sink => (IVideoSink)GetValue(RtcVideoFrameModule.SinkProperty);

        public bool MediaOverlay
        {
            get => (bool)GetValue(RtcVideoFrameModule.MediaOverlayProperty);
            set => SetValue(RtcVideoFrameModule.MediaOverlayProperty, value);
        }

        public bool IsCameraPreview
        {
            get => (bool)GetValue(RtcVideoFrameModule.IsCameraPreviewProperty);
            set => SetValue(RtcVideoFrameModule.IsCameraPreviewProperty, value);
        }

        /// <summary>
        /// With no subscriber, the null-conditional call raises nothing and the sink is not kept by
        /// the view.
        /// </summary>
        public void PublishSinkCreated(IVideoSink sink) => SinkCreated?.Invoke(this, sink);
    }
}
