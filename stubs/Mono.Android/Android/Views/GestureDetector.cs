// Android host stand-in: android.view.GestureDetector over the host's touches: a quick down-up is a single tap, a down-up that
// moved is a fling with the velocity of the move (pixels per second).
using System;
using Android.Content;
using Android.Runtime;

namespace Android.Views
{
	[Register ("android/view/GestureDetector", DoNotGenerateAcw = true)]
	public partial class GestureDetector : Java.Lang.Object
	{
		readonly IOnGestureListener listener;
		MotionEvent down;

		public GestureDetector (Context context, IOnGestureListener listener) : base (Java.Interop.HandleTable.NewHandle (), JniHandleOwnership.TransferLocalRef)
		{
			this.listener = listener;
		}

		public virtual bool OnTouchEvent (MotionEvent ev)
		{
			if (ev == null || listener == null)
				return false;
			// Only down and up are read here, so OnScroll, OnLongPress and OnShowPress are never
			// raised, unlike Android.
			switch (ev.ActionMasked) {
			case MotionEventActions.Down:
				down = ev;
				return listener.OnDown (ev);
			case MotionEventActions.Up:
				if (down == null)
					return false;
				var start = down;
				down = null;
				float dx = ev.GetX () - start.GetX (), dy = ev.GetY () - start.GetY ();
				// Any move of 10 pixels or more flings here whatever its speed; Android also needs
				// a minimum fling velocity.
				if (Math.Abs (dx) < 10 && Math.Abs (dy) < 10)
					return listener.OnSingleTapUp (ev);
				var seconds = Math.Max (1, ev.EventTime - start.EventTime) / 1000f;
				return listener.OnFling (start, ev, dx / seconds, dy / seconds);
			}
			return false;
		}

		[Register ("android/view/GestureDetector$OnGestureListener", "", "Android.Views.GestureDetector/IOnGestureListenerInvoker")]
		public partial interface IOnGestureListener : IJavaObject
		{
			bool OnDown (MotionEvent e);
			bool OnFling (MotionEvent e1, MotionEvent e2, float velocityX, float velocityY);
			void OnLongPress (MotionEvent e);
			bool OnScroll (MotionEvent e1, MotionEvent e2, float distanceX, float distanceY);
			void OnShowPress (MotionEvent e);
			bool OnSingleTapUp (MotionEvent e);
		}

		[Register ("android/view/GestureDetector$SimpleOnGestureListener", DoNotGenerateAcw = true)]
		public partial class SimpleOnGestureListener : Java.Lang.Object, IOnGestureListener
		{
			public SimpleOnGestureListener () { }
			protected SimpleOnGestureListener (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) { }
			public virtual bool OnDown (MotionEvent e) => false;
			public virtual bool OnFling (MotionEvent e1, MotionEvent e2, float velocityX, float velocityY) => false;
			public virtual void OnLongPress (MotionEvent e) { }
			public virtual bool OnScroll (MotionEvent e1, MotionEvent e2, float distanceX, float distanceY) => false;
			public virtual void OnShowPress (MotionEvent e) { }
			public virtual bool OnSingleTapUp (MotionEvent e) => false;
		}
	}
}
