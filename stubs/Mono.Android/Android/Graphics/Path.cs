// Android host stand-in: android.graphics.Path, the segments a shape is built from (kept, not drawn).
using System;
using Android.Runtime;

namespace Android.Graphics
{
	[Register ("android/graphics/Path", DoNotGenerateAcw = true)]
	public partial class Path : Java.Lang.Object
	{
		public Path () { }
		protected Path (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) { }

		public int SegmentCount { get; private set; }
		public virtual void Reset () => SegmentCount = 0;
		/// <summary>
		/// These only count segments and drop the points, unlike Android's Path, which keeps them.
		/// </summary>
		public virtual void MoveTo (float x, float y) => SegmentCount++;
		public virtual void LineTo (float x, float y) => SegmentCount++;
		public virtual void QuadTo (float x1, float y1, float x2, float y2) => SegmentCount++;
		public virtual void CubicTo (float x1, float y1, float x2, float y2, float x3, float y3) => SegmentCount++;
		public virtual void Close () { }
	}
}
