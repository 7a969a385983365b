// Android host stand-in: android.graphics.Rect's edges.
namespace Android.Graphics
{
	public sealed partial class Rect
	{
		public Rect () : base (Java.Interop.HandleTable.NewHandle (), Android.Runtime.JniHandleOwnership.TransferLocalRef) { }
		public Rect (int left, int top, int right, int bottom) : this () => Set (left, top, right, bottom);

		public int Left { get; set; }
		public int Top { get; set; }
		public int Right { get; set; }
		public int Bottom { get; set; }
		public int Width () => Right - Left;
		public int Height () => Bottom - Top;
		public void Set (int left, int top, int right, int bottom) { Left = left; Top = top; Right = right; Bottom = bottom; }
		public void SetEmpty () => Set (0, 0, 0, 0);
	}
}
