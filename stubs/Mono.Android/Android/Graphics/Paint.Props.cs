// Android host stand-in: android.graphics.Paint's colour, text and typeface settings (kept, not drawn).
namespace Android.Graphics
{
	public partial class Paint
	{
		public Paint () : base (Java.Interop.HandleTable.NewHandle (), Android.Runtime.JniHandleOwnership.TransferLocalRef) { }

		public Color Color { get; set; }
		/// <summary>
		/// Kept apart from Color's alpha here; in Android, setting either changes the other.
		/// </summary>
		public int Alpha { get; set; } = 255;
		public ColorFilter ColorFilter { get; private set; }
		public bool FakeBoldText { get; set; }
		public float TextSize { get; set; } = 12f;
		public float TextSkewX { get; set; }
		public Typeface Typeface { get; private set; }
		public virtual ColorFilter SetColorFilter (ColorFilter filter) => ColorFilter = filter;
		public virtual Typeface SetTypeface (Typeface typeface) => Typeface = typeface;
	}
}
