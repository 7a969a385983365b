/*
 * Draws one bar of an amplitude strip per call, taking a bar index and a byte amplitude, as a
 * rounded rectangle centred vertically on the canvas. Bars before the progress percentage use the
 * renderer's dark paint and the rest its light paint; canvas, sizes, data and percent are captured
 * at construction.
 */
using System;

using Android.Graphics;

using Microsoft.FSharp.Core;

namespace Messenger.Android.Xamarin.Renderers
{
    internal static class BarsRenderingHelpers
    {
        internal sealed class BarDrawClosure : OptimizedClosures.FSharpFunc<int, byte, Unit>
        {
            public BarsProgressBarRenderer Renderer;
            public Canvas canvas;
            public int Height;
            public int barWidth;
            public int spaceBetween;
            public int barHeight;
            public byte[] newBars;
            public double percent;

            internal BarDrawClosure(BarsProgressBarRenderer renderer, Canvas canvas, int height, int barWidth, int spaceBetween, int barHeight, byte[] newBars, double percent)
            {
                Renderer = renderer;
                this.canvas = canvas;
                Height = height;
                this.barWidth = barWidth;
                this.spaceBetween = spaceBetween;
                this.barHeight = barHeight;
                this.newBars = newBars;
                this.percent = percent;
            }

            public override Unit Invoke(int i, byte value)
            {
                // Each bar steps right by its width plus the gap, so index 3 with width 4 and gap
                // 2 starts at 18.
                float left = i * (spaceBetween + barWidth);
                // Position of this bar as a percentage of all bars: index 25 of 100 gives 25.0.
                var bar = (double)i / newBars.Length * 100.0;

                // Scales 0..255 to barHeight with a floor of 5, so silent bars stay visible;
                // barHeight 40 and value 128 give about 20.08.
                var barHalfHeight = Math.Max(5.0, barHeight * (double)value / 255);
                // Height / 2 is integer division, so an odd height centres half a pixel high.
                var bottom = (float)(Height / 2 + barHalfHeight / 2);
                var top = (float)(Height / 2 - barHalfHeight / 2);

                // A bar at or past the progress point is light; earlier bars are dark.
                var paint = bar >= percent
                    ? Renderer.paintLight
                    : Renderer.paintDark;

                canvas.DrawRoundRect(left, top, left + barWidth, bottom, 6F, 6F, paint);
                // F# represents unit as null, so returning null completes the call.
                return null;
            }
        }
    }
}
