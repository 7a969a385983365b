// Android host stand-in: android.view.View's window side (parent, insets, system-window fitting, focus).
namespace Android.Views
{
	public partial class View
	{
		public IViewParent Parent { get; internal set; }
		public WindowInsets RootWindowInsets => new WindowInsets ();
		public Android.OS.IBinder WindowToken => null;
		public bool FitsSystemWindows { get; set; }
		public StatusBarVisibility SystemUiVisibility { get; set; }
		public void SetFitsSystemWindows (bool fitSystemWindows) => FitsSystemWindows = fitSystemWindows;
		public bool IsFocused { get; internal set; }
		/// <summary>
		/// Always succeeds here; Android returns false for a view that cannot take focus.
		/// </summary>
		public virtual bool RequestFocus () => IsFocused = true;
		public virtual void ClearFocus () => IsFocused = false;
	}

	public partial interface IViewParent : Android.Runtime.IJavaObject { }
}
