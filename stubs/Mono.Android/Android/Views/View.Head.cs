// Android host stand-in: the members of android.view.View the head's renderers and effects use: its context, id, visibility,
// offsets and touch event; measuring answers nothing (the host neither lays out nor draws).
using System;
using System.Threading;
using Android.Content;

namespace Android.Views
{
	public enum ViewStates { Visible = 0, Invisible = 4, Gone = 8 }
	public enum TextDirection { Inherit = 0, FirstStrong = 1, AnyRtl = 2, Ltr = 3, Rtl = 4, Locale = 5 }
	public enum LayerType { None = 0, Software = 1, Hardware = 2 }

	public partial class View
	{
		static int nextId;

		public Context Context { get; private set; }
		public virtual int Id { get; set; } = -1;
		public virtual ViewStates Visibility { get; set; }
		public float TranslationX { get; set; }
		public float TranslationY { get; set; }
		public float Alpha { get; set; } = 1f;
		public TextDirection TextDirection { get; set; }
		public int Top { get; set; }
		public int Bottom { get; set; }
		public int Left { get; set; }
		public int Right { get; set; }
		public int PaddingTop { get; private set; }
		public int PaddingBottom { get; private set; }
		public int PaddingLeft { get; private set; }
		public int PaddingRight { get; private set; }

		public static int GenerateViewId () => Interlocked.Increment (ref nextId);

		public virtual void SetPadding (int left, int top, int right, int bottom)
		{
			PaddingLeft = left; PaddingTop = top; PaddingRight = right; PaddingBottom = bottom;
		}

		public void SetWillNotDraw (bool willNotDraw) { }
		public void SetLayerType (LayerType layerType, Android.Graphics.Paint paint) { }
		public void Measure (int widthMeasureSpec, int heightMeasureSpec) => OnMeasure (widthMeasureSpec, heightMeasureSpec);
		protected virtual void OnMeasure (int widthMeasureSpec, int heightMeasureSpec) { }
		protected virtual void OnSizeChanged (int w, int h, int oldw, int oldh) { }
		public virtual bool OnTouchEvent (MotionEvent e) => false;

		public event EventHandler<TouchEventArgs> Touch;

		// The host's touch: raises Touch as Android's dispatch does, else OnTouchEvent.
		public virtual bool DispatchTouchEvent (MotionEvent e)
		{
			var touch = Touch;
			if (touch == null)
				return OnTouchEvent (e);
			// A handler that sets Handled to false does not lead to OnTouchEvent here, unlike
			// Android, which falls back to it when the touch listener returns false.
			var args = new TouchEventArgs (true, e);
			touch (this, args);
			return args.Handled;
		}

		public partial class TouchEventArgs : EventArgs
		{
			public TouchEventArgs (bool handled, MotionEvent e) { Handled = handled; Event = e; }
			public bool Handled { get; set; }
			public MotionEvent Event { get; }
		}
	}
}
