// Android host stand-in: android.view.View's haptic feedback and HapticFeedbackConstants; the host has no vibrator.
namespace Android.Views
{
	public enum FeedbackConstants { LongPress = 0, VirtualKey = 1, KeyboardTap = 3, ClockTick = 4, ContextClick = 6, KeyboardPress = 3, KeyboardRelease = 7, VirtualKeyRelease = 8, TextHandleMove = 9 }

	public partial class View
	{
		public bool PerformHapticFeedback (FeedbackConstants feedbackConstant) => true;
	}
}
