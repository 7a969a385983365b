/*
 * Positions the native video view inside the renderer according to the element's fill mode. It
 * recomputes the placement once the player is prepared and again on every layout pass. Resize
 * mode, or a missing player, stretches the control over the whole renderer. The aspect modes scale
 * the video's own size and center the result.
 */
using System;
using Octane.Xamarin.Forms.VideoPlayer;
using Octane.Xamarin.Forms.VideoPlayer.Android.Renderers;
using Xamarin.Forms.Platform.Android;
using FillMode = Octane.Xamarin.Forms.VideoPlayer.Constants.FillMode;

namespace Messenger.Android.Xamarin.Renderers
{
    public class CustomVideoPlayerRenderer : VideoPlayerRenderer
    {
        internal void UpdateVideoSize()
        {
            if (this.Element.FillMode == FillMode.Resize || this.Control.Player == null)
            {
                this.Control.Layout(0, 0, this.Width, this.Height);
            }
            else
            {
                int width = this.Control.Player.VideoWidth;
                int height = this.Control.Player.VideoHeight;
                // These are the factors that would make the video exactly fill each axis. A
                // 1920x1080 video in a 1080x1920 renderer gives 0.5625 and about 1.78.
                double scaleX = (double)this.Width / width;
                double scaleY = (double)this.Height / height;

                double scale;
                switch (this.Element.FillMode)
                {
                    case FillMode.ResizeAspect:
                        // The smaller factor keeps the whole video visible, leaving bands on the
                        // other axis. In the example above the video becomes 1080x608.
                        scale = Math.Min(scaleX, scaleY);
                        break;
                    case FillMode.ResizeAspectFill:
                        // The larger factor covers the whole renderer and overflows it on one
                        // axis.
                        scale = Math.Max(scaleX, scaleY);
                        break;
                    default:
                        // Any other mode keeps the video's own pixel size.
                        scale = 1.0;
                        break;
                }

                int newWidth = (int)Math.Round(width * scale);
                int newHeight = (int)Math.Round(height * scale);

                // Centers the video. In the 1080x608 example, top is (1920 - 608) / 2 = 656.
                // Offsets turn negative when the scaled video is larger than the renderer.
                int left = (this.Width - newWidth) / 2;
                int top = (this.Height - newHeight) / 2;

                int right = left + newWidth;
                int bottom = top + newHeight;

                this.Control.Layout(left, top, right, bottom);
            }
        }

        protected override void OnElementChanged(ElementChangedEventArgs<VideoPlayer> e)
        {
            base.OnElementChanged(e);

            var newElement = e.NewElement;
            if (newElement != null)
            {
                var control = this.Control;
                // Video dimensions are known only after preparation, so placement is recomputed
                // when the player reports Prepared.
                control.Prepared += (sender, args) => this.UpdateVideoSize();
            }
        }

        protected override void OnLayout(bool changed, int left, int top, int right, int bottom)
        {
            base.OnLayout(changed, left, top, right, bottom);

            // Runs after the base layout so that placement uses the renderer's new bounds.
            this.UpdateVideoSize();
        }
    }
}
