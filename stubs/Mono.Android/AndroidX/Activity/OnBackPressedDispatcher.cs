// Android host stand-in: androidx.activity's back-press dispatch (OnBackPressedDispatcher, OnBackPressedCallback): the last added
// enabled callback handles a back press; with none, the activity's default runs.
using System;
using System.Collections.Generic;
using Android.Runtime;

namespace AndroidX.Activity
{
	[Register ("androidx/activity/OnBackPressedDispatcher", DoNotGenerateAcw = true)]
	public sealed partial class OnBackPressedDispatcher : Java.Lang.Object
	{
		readonly List<OnBackPressedCallback> callbacks = new List<OnBackPressedCallback> ();
		readonly Action fallback;
		public OnBackPressedDispatcher (Action fallback) { this.fallback = fallback; }
		public void AddCallback (OnBackPressedCallback onBackPressedCallback) { callbacks.Add (onBackPressedCallback); onBackPressedCallback.dispatcher = this; }
		/// <summary>
		/// The owner is ignored: the callback is added at once and stays, unlike AndroidX, which
		/// adds it only while the owner is started and removes it when the owner is destroyed.
		/// </summary>
		public void AddCallback (AndroidX.Lifecycle.ILifecycleOwner owner, OnBackPressedCallback onBackPressedCallback) => AddCallback (onBackPressedCallback);
		internal void Remove (OnBackPressedCallback callback) => callbacks.Remove (callback);
		public bool HasEnabledCallbacks () => callbacks.Exists (c => c.Enabled);
		public void OnBackPressed ()
		{
			for (int i = callbacks.Count - 1; i >= 0; i--)
				if (callbacks [i].Enabled) { callbacks [i].HandleOnBackPressed (); return; }
			fallback?.Invoke ();
		}
	}

	[Register ("androidx/activity/OnBackPressedCallback", DoNotGenerateAcw = true)]
	public abstract partial class OnBackPressedCallback : Java.Lang.Object
	{
		internal OnBackPressedDispatcher dispatcher;
		protected OnBackPressedCallback (bool enabled) { Enabled = enabled; }
		protected OnBackPressedCallback (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) { }
		public bool Enabled { get; set; }
		public abstract void HandleOnBackPressed ();
		public void Remove () => dispatcher?.Remove (this);
	}
}
