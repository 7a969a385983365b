// Android host stand-in: android.graphics.Typeface: a named font with a style; assets are not read.
using System;
using Android.Runtime;

namespace Android.Graphics
{
	[Flags]
	public enum TypefaceStyle { Normal = 0, Bold = 1, Italic = 2, BoldItalic = 3 }

	[Register ("android/graphics/Typeface", DoNotGenerateAcw = true)]
	public partial class Typeface : Java.Lang.Object
	{
		protected Typeface (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) { }
		Typeface (string family, TypefaceStyle style) : this (Java.Interop.HandleTable.NewHandle (), JniHandleOwnership.TransferLocalRef) { Family = family; Style = style; }

		public string Family { get; }
		public TypefaceStyle Style { get; }
		public bool IsBold => (Style & TypefaceStyle.Bold) != 0;
		public bool IsItalic => (Style & TypefaceStyle.Italic) != 0;

		public static Typeface Default { get; } = new Typeface ("sans-serif", TypefaceStyle.Normal);
		public static Typeface DefaultBold { get; } = new Typeface ("sans-serif", TypefaceStyle.Bold);
		public static Typeface DefaultFromStyle (TypefaceStyle style) => new Typeface ("sans-serif", style);
		public static Typeface Create (Typeface family, TypefaceStyle style) => new Typeface (family?.Family ?? "sans-serif", style);
		public static Typeface Create (string familyName, TypefaceStyle style) => new Typeface (familyName, style);
		/// <summary>
		/// The asset is never read and the path becomes Family, unlike Android, which loads the
		/// font file and fails when it is missing.
		/// </summary>
		public static Typeface CreateFromAsset (Android.Content.Res.AssetManager mgr, string path) => new Typeface (path, TypefaceStyle.Normal);
	}
}
