// Android host stand-in: plain replacement of android.view.Window; holds the flags, colours and decor view set on it.
using System;
using Android.Content;
using Android.Runtime;

namespace Android.Views
{
	[Register ("android/view/Window", DoNotGenerateAcw = true)]
	public partial class Window : Java.Lang.Object
	{
		/// <summary>
		/// Window can be constructed directly here, unlike Android, where it is abstract.
		/// </summary>
		public Window (Context context) { Context = context; }
		protected Window (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) { }
		public Context Context { get; }
		public WindowManagerLayoutParams Attributes { get; set; } = new WindowManagerLayoutParams ();
		public View DecorView { get; set; }
		public int NavigationBarColor { get; set; } = unchecked ((int) 0xFF000000);
		public int StatusBarColor { get; set; } = unchecked ((int) 0xFF000000);
		public WindowManagerFlags Flags => Attributes.Flags;
		public void AddFlags (WindowManagerFlags flags) => Attributes.Flags |= flags;
		public void ClearFlags (WindowManagerFlags flags) => Attributes.Flags &= ~flags;
		public void SetFlags (WindowManagerFlags flags, WindowManagerFlags mask) => Attributes.Flags = (Attributes.Flags & ~mask) | (flags & mask);
		public void SetSoftInputMode (SoftInput mode) => Attributes.SoftInputMode = mode;
		public void SetNavigationBarColor (Android.Graphics.Color color) => NavigationBarColor = color.ToArgb ();
		public void SetStatusBarColor (Android.Graphics.Color color) => StatusBarColor = color.ToArgb ();
	}

	[Register ("android/view/WindowManager$LayoutParams", DoNotGenerateAcw = true)]
	public partial class WindowManagerLayoutParams : ViewGroup.LayoutParams
	{
		public WindowManagerLayoutParams () : base (-1, -1) { }
		public WindowManagerFlags Flags { get; set; }
		public SoftInput SoftInputMode { get; set; }
		public LayoutInDisplayCutoutMode LayoutInDisplayCutoutMode { get; set; }
		public float ScreenBrightness { get; set; } = -1;
	}

	public enum LayoutInDisplayCutoutMode { Default = 0, ShortEdges = 1, Never = 2, Always = 3 }

	public enum WindowFeatures { OptionsPanel = 0, NoTitle = 1, Progress = 2, ActionBar = 8, ActionBarOverlay = 9, ActionModeOverlay = 10 }

	[Flags]
	public enum WindowManagerFlags
	{
		AllowLockWhileScreenOn = 1, DimBehind = 2, NotFocusable = 8, NotTouchable = 16, KeepScreenOn = 128, LayoutInScreen = 256,
		LayoutNoLimits = 512, Fullscreen = 1024, ForceNotFullscreen = 2048, Secure = 8192, ShowWhenLocked = 524288,
		ShowWallpaper = 1048576, TurnScreenOn = 2097152, DismissKeyguard = 4194304, TranslucentStatus = 67108864,
		TranslucentNavigation = 134217728, DrawsSystemBarBackgrounds = int.MinValue,
	}

	[Flags]
	public enum SystemUiFlags { Visible = 0, LowProfile = 1, HideNavigation = 2, Fullscreen = 4, LayoutStable = 256, LayoutHideNavigation = 512, LayoutFullscreen = 1024, Immersive = 2048, ImmersiveSticky = 4096, LightStatusBar = 8192, LightNavigationBar = 16 }

	[Flags]
	public enum StatusBarVisibility { Visible = 0, Hidden = 1, LowProfile = 1 }

	[Flags]
	public enum SoftInput
	{
		StateUnspecified = 0, StateUnchanged = 1, StateHidden = 2, StateAlwaysHidden = 3, StateVisible = 4, StateAlwaysVisible = 5,
		AdjustUnspecified = 0, AdjustResize = 16, AdjustPan = 32, AdjustNothing = 48,
	}
}
