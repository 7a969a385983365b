// Android host stand-in: plain replacement of android.app.Application; the host creates it, calls OnCreate and it is the app context.
using System;
using System.Collections.Generic;
using Android.Runtime;

namespace Android.App
{
	[Register ("android/app/Application", DoNotGenerateAcw = true)]
	public partial class Application : Android.Content.ContextWrapper
	{
		static Application current;
		internal readonly List<IActivityLifecycleCallbacks> callbacks = new List<IActivityLifecycleCallbacks> ();

		public Application () : base ((Android.Content.Context) null) { current = this; }
		protected Application (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) { current = this; }

		/// <summary>
		/// Returns the Application constructed last, or null before any is constructed.
		/// </summary>
		public static Android.Content.Context Context => current;
		internal static Application Current => current;

		public virtual void OnCreate () { }
		public virtual void OnTerminate () { }
		public virtual void OnLowMemory () { }
		public virtual void OnTrimMemory (Android.Content.TrimMemory level) { }

		public void RegisterActivityLifecycleCallbacks (IActivityLifecycleCallbacks callback) => callbacks.Add (callback);
		public void UnregisterActivityLifecycleCallbacks (IActivityLifecycleCallbacks callback) => callbacks.Remove (callback);

		internal static void Notify (Action<IActivityLifecycleCallbacks> call)
		{
			if (current != null)
				foreach (var c in current.callbacks.ToArray ())
					call (c);
		}

		public partial interface IActivityLifecycleCallbacks : IJavaObject
		{
			void OnActivityCreated (Activity activity, Android.OS.Bundle savedInstanceState);
			void OnActivityStarted (Activity activity);
			void OnActivityResumed (Activity activity);
			void OnActivityPaused (Activity activity);
			void OnActivityStopped (Activity activity);
			void OnActivitySaveInstanceState (Activity activity, Android.OS.Bundle outState);
			void OnActivityDestroyed (Activity activity);
		}
	}
}
