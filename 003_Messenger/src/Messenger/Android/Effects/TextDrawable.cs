/*
 * Draws a char sequence with its own TextPaint. Each setter that changes measurement calls
 * MeasureContent, which rebuilds a StaticLayout as wide as the text's desired width, records its
 * size in mTextBounds and invalidates the drawable. Draw moves the canvas to the drawable's bounds
 * and draws the layout, or draws the text along mTextPath when a path is set. The text colour
 * comes from a ColorStateList resolved against the current drawable state. CustomTypefaceSpan
 * applies its own typeface and colour to any text it spans.
 */
using Android.Content.Res;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.OS;
using Android.Text;
using Android.Text.Style;
using Android.Util;
using Android.Views;
using Java.Util;
using Microsoft.FSharp.Core;
using Microsoft.FSharp.Data.UnitSystems.SI.UnitNames;
using System;

namespace Messenger.Android.Effects
{
    [Serializable]
    public class TextDrawable : Drawable
    {
        /// <summary>
        /// Defaults are empty text, normal alignment, black text and a raw size of 15 pixels, not
        /// scaled units.
        /// </summary>
        public TextDrawable(global::Android.Content.Context context)
        {
            mResources = context.Resources;
            mTextBounds = new Rect();
            mTextPaint = new TextPaint(PaintFlags.AntiAlias);
            mText = new Java.Lang.String(String.Empty);
            mTextAlignment = global::Android.Text.Layout.Alignment.AlignNormal;
            // The colour is applied for whatever state the drawable reports at this point.
            setTextColor(global::Android.Content.Res.ColorStateList.ValueOf(global::Android.Graphics.Color.Black));
            // Remeasures only if 15 differs from the paint's current size.
            SetRawTextSize(15);
        }

        public void SetTypefaceToTextPaint(Typeface tf)
        {
            // A null typeface is ignored, and so is the typeface the paint already has, which
            // avoids a needless re-layout.
            if (tf != null && mTextPaint.Typeface != tf)
            {
                mTextPaint.SetTypeface(tf);
                MeasureContent();
            }
        }
        public void SetText(Java.Lang.ICharSequence text)
        {
            if (text == null)
            {
                mText = new Java.Lang.String(String.Empty);
            }
            else
            {
                mText = text;
            }
            MeasureContent();
        }
        public void SetTypeface(Typeface tf, global::Android.Graphics.TypefaceStyle style)
        {
            // A style of 0 means plain. For plain text, any fake bold or skew left from an earlier
            // call is cleared.
            if (style > 0)
            {
                var tf1 = tf == null ? Typeface.DefaultFromStyle(style) : Typeface.Create(tf, style);
                SetTypefaceToTextPaint(tf1);

                // now compute what (if any) algorithmic styling is needed
                var typefaceStyle = tf1 == null ? 0 : (int)tf1.Style;
                // Keeps only the style bits the resolved typeface cannot give. For example, with
                // Bold|Italic (3) on a Bold typeface (1), 3 & ~1 = 2, so italic is faked with a
                // skew and bold is not.
                var need = (int)style & ~typefaceStyle;
                mTextPaint.FakeBoldText = (need & (int)global::Android.Graphics.TypefaceStyle.Bold) != 0;
                mTextPaint.TextSkewX = (need & (int)global::Android.Graphics.TypefaceStyle.Italic) != 0 ? -0.25f : 0;
            }
            else
            {
                mTextPaint.FakeBoldText = false;
                mTextPaint.TextSkewX = 0;
                SetTypefaceToTextPaint(tf);
            }
        }
        public void SetTextSize(global::Android.Util.ComplexUnitType unit, double size)
        {
            // Converts to pixels with the display metrics. For example, 10 dip at density 2 gives
            // 20 px, which then goes through the same change check as a raw size.
            SetRawTextSize(TypedValue.ApplyDimension(unit, (float)size, mResources.DisplayMetrics));
        }
        public void SetTextAlign(global::Android.Text.Layout.Alignment align)
        {
            global::Android.Text.Layout.Alignment @align1 = mTextAlignment;
            // Remeasures only when the alignment actually changes.
            if (!Object.Equals(@align1, align))
            {
                mTextAlignment = align;
                MeasureContent();
            }
        }
        public void SetTextColor(global::Android.Graphics.Color color)
        {
            setTextColor(global::Android.Content.Res.ColorStateList.ValueOf(color));
        }

        public override void Draw(Canvas canvas)
        {
            Rect r = Bounds;

            // Save and RestoreToCount make sure the translation does not leak to later drawing on
            // the same canvas.
            int restore = canvas.Save();
            // The layout draws from (0,0), so the canvas is shifted to the drawable's top-left
            // corner.
            canvas.Translate(r.Left, r.Top);
            if (mTextPath == null)
            {
                (mTextLayout as global::Android.Text.Layout).Draw(canvas);
            }
            else
            {
                // Only the plain string is drawn on the path, so spans in mText are not applied
                // here.
                canvas.DrawTextOnPath(mText.ToString(), mTextPath, 0, 0, mTextPaint);
            }
            canvas.RestoreToCount(restore);
        }
        public override int Opacity { get => mTextPaint.Alpha; }
        public override void SetAlpha(int alpha)
        {
            if (mTextPaint.Alpha != alpha)
            {
                mTextPaint.Alpha = alpha;
            }
        }
        public override void SetColorFilter(global::Android.Graphics.ColorFilter filter)
        {
            var filter1 = mTextPaint.ColorFilter;
            // Sets the filter only when it differs from the paint's current one.
            if (!Object.Equals(filter1, filter))
            {
                filter1 = mTextPaint.SetColorFilter(filter);
            }
        }

        internal void MeasureContent()
        {
            // In path mode nothing is laid out, so the layout is dropped and the bounds are set to
            // empty.
            if (mTextPath != null)
            {
                mTextLayout = null;
                mTextBounds.SetEmpty();
            }
            else
            {
                // Rounds the single-line width up so the text is not wrapped. For example, a
                // desired width of 40.3 px gives a layout 41 px wide.
                int maxWidth = (int)Java.Lang.Math.Ceil(global::Android.Text.Layout.GetDesiredWidth(mText, mTextPaint));
                mTextLayout = global::Android.Text.StaticLayout.Builder.Obtain(mText, 0, mText.Length(), mTextPaint, maxWidth)
                        .SetAlignment((global::Android.Text.Layout.Alignment)mTextAlignment)
                        .SetLineSpacing(0, 1f)
                        .SetIncludePad(false)
                        .Build();
                mTextBounds.Set(0, 0, (mTextLayout as global::Android.Text.Layout).Width, (mTextLayout as global::Android.Text.Layout).Height);
            }
            // Each remeasure asks for a redraw, whichever branch ran.
            InvalidateSelf();
        }
        internal bool UpdateTextColors(int[] stateSet)
        {
            // Falls back to white when the state set has no matching entry. Returns true only when
            // the paint colour actually changed.
            int color = mTextColors.GetColorForState(stateSet, global::Android.Graphics.Color.White);
            if (mTextPaint.Color != new global::Android.Graphics.Color(color))
            {
                mTextPaint.Color = new global::Android.Graphics.Color(color);
                return true;
            }
            return false;
        }
        /// <summary>
        /// Stores the list so that later state changes can resolve colours from it, then applies
        /// the colour for the current state at once.
        /// </summary>
        internal bool setTextColor(global::Android.Content.Res.ColorStateList colorStateList)
        {
            mTextColors = colorStateList;
            return UpdateTextColors(GetState());
        }

        internal void SetRawTextSize(float size)
        {
            if (size != mTextPaint.TextSize)
            {
                mTextPaint.TextSize = size;
                MeasureContent();
            }
        }

        /// <summary>
        /// Kept from the constructor's context so that SetTextSize can convert units with the
        /// display metrics.
        /// </summary>
        internal global::Android.Content.Res.Resources mResources;

        internal TextPaint mTextPaint;

        /// <summary>
        /// Built by MeasureContent. It is null while a text path is set.
        /// </summary>
        internal StaticLayout mTextLayout;

        internal global::Android.Text.Layout.Alignment mTextAlignment;

        /// <summary>
        /// When this is non-null, Draw follows the path instead of using the layout.
        /// </summary>
        internal global::Android.Graphics.Path mTextPath;

        internal global::Android.Content.Res.ColorStateList mTextColors;

        /// <summary>
        /// Holds the layout's width and height, or is empty in path mode.
        /// </summary>
        internal global::Android.Graphics.Rect mTextBounds;

        internal Java.Lang.ICharSequence mText;
    }

    [Serializable]
    public partial class CustomTypefaceSpan : TypefaceSpan
    {
        /// <summary>
        /// These values are applied after the base span, so this span's colour and typeface
        /// override whatever the base set.
        /// </summary>
        public override void UpdateDrawState(TextPaint ds)
        {
            base.UpdateDrawState(ds);
            ds.Color = color;
            ds.SetTypeface(typeface);
        }
        /// <summary>
        /// Measuring uses the same typeface as drawing, so the measured width matches the drawn
        /// glyphs.
        /// </summary>
        public override void UpdateMeasureState(TextPaint paint)
        {
            base.UpdateMeasureState(paint);
            paint.SetTypeface(typeface);
        }
        internal Typeface typeface;
        internal global::Android.Graphics.Color color;
    }
}
