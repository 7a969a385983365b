/*
 * Draws a Xamarin.Forms progress bar as a row of vertical bars on a canvas. Each bar is 3dp wide
 * with 3dp spacing. Bars left of the progress point use the light paint; the rest use the dark
 * paint. Changes to the Bars property trigger a redraw.
 */
using System;
using System.ComponentModel;
using System.Linq;
using Android.Content;
using Android.Graphics;
using Messenger.Xamarin.BarsProgressBar;
using Xamarin.Forms.Platform.Android;
using static Messenger.Shared.Utils;

namespace Messenger.Android.Xamarin.Renderers
{
    [Serializable]
    public class BarsProgressBarRenderer : ProgressBarRenderer
    {
        internal Paint paintDark;
        internal Paint paintLight;

        protected override void OnElementChanged(ElementChangedEventArgs<global::Xamarin.Forms.ProgressBar> e)
        {
            base.OnElementChanged(e);

            // Without this, Android skips the Draw override for this view.
            this.SetWillNotDraw(false);

            Invalidate();
        }

        protected override void OnElementPropertyChanged(object s, PropertyChangedEventArgs e)
        {
            base.OnElementPropertyChanged(s, e);

            if (String.Equals(e.PropertyName, BarsProgressBarModule.BarsProperty.PropertyName))
            {
                Invalidate();
            }
        }

        public override void Draw(Canvas canvas)
        {
            var progressBar = (ProgressBarTarget)Element;
            var height = Height;
            var width = Width;
            var barWidth = Core.Graphics.dp(3);
            var barSpacing = Core.Graphics.dp(3);
            var barCenter = height / 2;
            var bars = progressBar.Bars;
            // The count is the number of bar slots minus one. For example, with width 300px and
            // dp(3)=9px, the result is 300/18-1=15. The count is 0 for a zero width or an empty
            // bars array.
            int barsCount = (width == 0 || bars.Length == 0) ? 0 : width / (barWidth + barSpacing) - 1;
            // When there are more samples than slots, they pass through upsample(3, ...) and
            // downsample(barsCount, ...). Otherwise the raw samples are drawn as they are.
            var stream = barsCount < bars.Length ? downsample(barsCount, upsample(3, bars)).ToArray() : bars;

            if (barsCount > 0)
            {

                paintDark.Color = new Color(48, 47, 25);
                paintLight.Color = new Color(255, 225, 122);

                // Progress is clamped to [0,1] and converted to a percentage. For example, 0.5
                // becomes 50.
                var progress = Math.Max(0, Math.Min(1.0, Element.Progress));
                var percent = (progress / 1.0) * 100.0;

                for (int index = 0; index < stream.Length; index++)
                {
                    // Each value is a half-length drawn both ways from the centre, with a minimum
                    // of 1.5 so empty samples stay visible.
                    var bar = Math.Max(stream[index], 1.5);
                    var x = (index * barWidth + index * barSpacing);
                    // A bar is lit when its x position, as a percentage of the width, is at or
                    // below the progress. For example, x=90 on width 300 gives 30%, which is lit
                    // at 50%.
                    var barPercent = ((double)x / width) * 100;
                    var paint = barPercent <= percent ? paintLight : paintDark;

                    canvas.DrawLine(x, (float)(barCenter - bar), x, (float)(barCenter + bar), paint);
                }
            }
        }
    }
}
