// Android host stand-in: android.text.Layout / StaticLayout / TextPaint: a laid-out text measured as one line per text line,
// a character TextSize * 0.5 wide and a line TextSize * 1.2 high (the host has no fonts); drawing draws nothing.
using System;
using System.Linq;
using Android.Graphics;
using Android.Runtime;

namespace Android.Text
{
	[Register ("android/text/TextPaint", DoNotGenerateAcw = true)]
	public partial class TextPaint : Paint
	{
		public TextPaint () { }
		/// <summary>
		/// The flags are ignored here, whereas Android sets them on the paint.
		/// </summary>
		public TextPaint (PaintFlags flags) { }
	}

	[Flags]
	public enum PaintFlags { AntiAlias = 1, FilterBitmap = 2, Dither = 4 }

	[Register ("android/text/Layout", DoNotGenerateAcw = true)]
	public abstract partial class Layout : Java.Lang.Object
	{
		public enum Alignment { AlignNormal = 0, AlignOpposite = 1, AlignCenter = 2 }

		protected Layout (Java.Lang.ICharSequence text, TextPaint paint, int width, Alignment align)
			: base (Java.Interop.HandleTable.NewHandle (), JniHandleOwnership.TransferLocalRef)
		{
			Text = text; Paint = paint; Width = width; Alignment_ = align;
			var lines = (text?.ToString () ?? "").Split ('\n');
			Height = (int) Math.Ceiling (lines.Length * (paint?.TextSize ?? 12f) * 1.2f);
		}

		public Java.Lang.ICharSequence Text { get; }
		public TextPaint Paint { get; }
		public int Width { get; }
		public int Height { get; }
		internal Alignment Alignment_ { get; }

		public virtual void Draw (Canvas c) { }

		public static float GetDesiredWidth (Java.Lang.ICharSequence source, TextPaint paint)
			=> (source?.ToString () ?? "").Split ('\n').Max (l => l.Length) * (paint?.TextSize ?? 12f) * 0.5f;
	}

	[Register ("android/text/StaticLayout", DoNotGenerateAcw = true)]
	public partial class StaticLayout : Layout
	{
		StaticLayout (Java.Lang.ICharSequence text, TextPaint paint, int width, Alignment align) : base (text, paint, width, align) { }

		[Register ("android/text/StaticLayout$Builder", DoNotGenerateAcw = true)]
		public sealed partial class Builder : Java.Lang.Object
		{
			Java.Lang.ICharSequence text;
			TextPaint paint;
			int width;
			Alignment alignment;

			Builder () : base (Java.Interop.HandleTable.NewHandle (), JniHandleOwnership.TransferLocalRef) { }

			public static Builder Obtain (Java.Lang.ICharSequence source, int start, int end, TextPaint paint, int width)
				=> new Builder { text = new Java.Lang.String ((source?.ToString () ?? "").Substring (start, end - start)), paint = paint, width = width };

			public Builder SetAlignment (Alignment alignment) { this.alignment = alignment; return this; }
			/// <summary>
			/// Ignored here, so Height always uses 1.2 times the text size, while Android applies
			/// the added and multiplied spacing to each line.
			/// </summary>
			public Builder SetLineSpacing (float spacingAdd, float spacingMult) => this;
			/// <summary>
			/// Ignored as well, whereas Android adds font padding above and below when this is set.
			/// </summary>
			public Builder SetIncludePad (bool includePad) => this;
			public StaticLayout Build () => new StaticLayout (text, paint, width, alignment);
		}
	}
}

namespace Android.Text.Style
{
	[Register ("android/text/style/TypefaceSpan", DoNotGenerateAcw = true)]
	public partial class TypefaceSpan : Java.Lang.Object
	{
		public TypefaceSpan (string family) : base (Java.Interop.HandleTable.NewHandle (), JniHandleOwnership.TransferLocalRef) { Family = family; }
		public string Family { get; }
		public virtual void UpdateDrawState (TextPaint ds) { }
		public virtual void UpdateMeasureState (TextPaint paint) { }
	}
}
