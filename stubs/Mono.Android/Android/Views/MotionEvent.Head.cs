// Android host stand-in: android.view.MotionEvent's action and coordinates, made by the host for a touch.
namespace Android.Views
{
	public enum MotionEventActions { Down = 0, Up = 1, Move = 2, Cancel = 3, Outside = 4, PointerDown = 5, PointerUp = 6, Mask = 255 }

	public sealed partial class MotionEvent
	{
		MotionEvent () : base (Java.Interop.HandleTable.NewHandle (), Android.Runtime.JniHandleOwnership.TransferLocalRef) { }

		/// <summary>
		/// metaState is ignored, and GetX and GetY equal the raw coordinates here, unlike Android,
		/// where they are relative to the view.
		/// </summary>
		public static MotionEvent Obtain (long downTime, long eventTime, MotionEventActions action, float x, float y, int metaState)
			=> new MotionEvent { DownTime = downTime, EventTime = eventTime, Action = action, RawX = x, RawY = y };

		public long DownTime { get; private set; }
		public long EventTime { get; private set; }
		public MotionEventActions Action { get; private set; }
		public MotionEventActions ActionMasked => Action & MotionEventActions.Mask;
		public float RawX { get; private set; }
		public float RawY { get; private set; }
		public float GetX () => RawX;
		public float GetY () => RawY;
	}
}
