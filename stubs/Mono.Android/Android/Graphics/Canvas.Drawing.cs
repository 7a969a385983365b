// Android host stand-in: android.graphics.Canvas's drawing calls; the host draws nothing, the save/restore count is kept.
namespace Android.Graphics
{
	public partial class Canvas
	{
		readonly Bitmap bitmap;
		int saveCount = 1;

		public Canvas () : base (Java.Interop.HandleTable.NewHandle (), Android.Runtime.JniHandleOwnership.TransferLocalRef) { }
		public Canvas (Bitmap bitmap) : this () { this.bitmap = bitmap; }

		public int Width => bitmap?.Width ?? 0;
		public int Height => bitmap?.Height ?? 0;
		public int Save () => saveCount++;
		/// <summary>
		/// Extra restores are ignored, while Android throws IllegalStateException on an unbalanced
		/// restore.
		/// </summary>
		public void Restore () { if (saveCount > 1) saveCount--; }
		public void RestoreToCount (int count) => saveCount = System.Math.Max (1, count);
		public void Translate (float dx, float dy) { }
		public bool ClipPath (Path path) => true;
		public void DrawLine (float startX, float startY, float stopX, float stopY, Paint paint) { }
		public void DrawRoundRect (float left, float top, float right, float bottom, float rx, float ry, Paint paint) { }
		public void DrawTextOnPath (string text, Path path, float hOffset, float vOffset, Paint paint) { }
		public void DrawText (string text, float x, float y, Paint paint) { }
	}
}
