// Android host stand-in: android.app.Activity's lifecycle, window and intent. The host (the start example)
// drives the lifecycle through the Perform* methods, as Android's ActivityThread does, on the main looper.
using System;
using Android.Content;
using Android.Content.PM;
using Android.OS;
using Android.Views;

namespace Android.App
{
	public partial class Activity
	{
		Intent intent;
		Window window;
		public virtual Intent Intent { get => intent ??= new Intent (Intent.ActionMain); set => intent = value; }
		public virtual Window Window => window ??= new Window (this);
		public virtual ScreenOrientation RequestedOrientation { get; set; }
		/// <summary>
		/// Always null here; Android returns the view that has focus.
		/// </summary>
		public virtual View CurrentFocus => null;
		public Application Application => Application.Current;
		public bool IsFinishing { get; private set; }
		public virtual bool RequestWindowFeature (WindowFeatures featureId) => true;
		public bool ShowWhenLocked { get; private set; }
		public bool TurnScreenOn { get; private set; }
		public void SetShowWhenLocked (bool showWhenLocked) => ShowWhenLocked = showWhenLocked;
		public void SetTurnScreenOn (bool turnScreenOn) => TurnScreenOn = turnScreenOn;

		protected virtual void OnCreate (Bundle savedInstanceState) { }
		protected virtual void OnStart () { }
		protected virtual void OnResume () { }
		protected virtual void OnPause () { }
		protected virtual void OnStop () { }
		protected virtual void OnDestroy () { }
		protected virtual void OnNewIntent (Intent intent) { }
		public virtual void OnAttachedToWindow () { }
		public virtual void OnConfigurationChanged (Android.Content.Res.Configuration newConfig) { }
		public virtual void OnLowMemory () { }
		public virtual void OnBackPressed () => Finish ();
		public virtual void OnRequestPermissionsResult (int requestCode, string [] permissions, [Android.Runtime.GeneratedEnum] Permission [] grantResults) { }
		public virtual bool DispatchTouchEvent (MotionEvent ev) => false;
		public virtual void SetContentView (View view) => Window.DecorView = view;
		/// <summary>
		/// Only sets the flag; on Android the activity is then paused, stopped and destroyed.
		/// </summary>
		public virtual void Finish () => IsFinishing = true;
		public void RunOnUiThread (Action action) => new Handler (Looper.MainLooper).Post (action);
		/// <summary>
		/// Runs pause and stop at once and reports success; Android moves the task and calls back
		/// later.
		/// </summary>
		public virtual bool MoveTaskToBack (bool nonRoot) { PerformPause (); PerformStop (); return true; }
		// The host has no one to ask: every permission asked for is granted, answered on the main looper.
		public void RequestPermissions (string [] permissions, int requestCode)
			=> RunOnUiThread (() => OnRequestPermissionsResult (requestCode, permissions, Array.ConvertAll (permissions, _ => Permission.Granted)));

		// The host's side (android.app.ActivityThread): each runs the callback, then tells the application's listeners.
		public void PerformCreate (Bundle savedInstanceState) { AttachBaseContext (Application.Context); OnCreate (savedInstanceState); Application.Notify (c => c.OnActivityCreated (this, savedInstanceState)); OnAttachedToWindow (); }
		public void PerformStart () { OnStart (); Application.Notify (c => c.OnActivityStarted (this)); }
		public void PerformResume () { OnResume (); Application.Notify (c => c.OnActivityResumed (this)); }
		public void PerformPause () { OnPause (); Application.Notify (c => c.OnActivityPaused (this)); }
		public void PerformStop () { OnStop (); Application.Notify (c => c.OnActivityStopped (this)); }
		public void PerformDestroy () { OnDestroy (); Application.Notify (c => c.OnActivityDestroyed (this)); }
		public void PerformNewIntent (Intent intent) => OnNewIntent (intent);
	}
}
