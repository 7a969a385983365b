// Android host stand-in: com.google.android.gms.tasks' Task and its listeners; a task here is already complete and calls its
// success listeners on the main looper.
using System;
using Android.Runtime;

namespace Android.Gms.Tasks
{
	[Register ("com/google/android/gms/tasks/Task", DoNotGenerateAcw = true)]
	public partial class Task : Java.Lang.Object
	{
		public static Task FromResult (Java.Lang.Object result) => new Task { Result = result, IsSuccessful = true, IsComplete = true };
		public Java.Lang.Object Result { get; private set; }
		public bool IsSuccessful { get; private set; }
		public bool IsComplete { get; private set; }
		public Java.Lang.Exception Exception => null;
		public Task AddOnSuccessListener (IOnSuccessListener listener) { if (IsSuccessful) new Android.OS.Handler (Android.OS.Looper.MainLooper).Post (() => listener.OnSuccess (Result)); return this; }
		/// <summary>
		/// The activity is ignored; the library removes the listener when that activity stops.
		/// </summary>
		public Task AddOnSuccessListener (Android.App.Activity activity, IOnSuccessListener listener) => AddOnSuccessListener (listener);
		/// <summary>
		/// The listener is dropped; tasks made here never fail.
		/// </summary>
		public Task AddOnFailureListener (IOnFailureListener listener) => this;
		public Task AddOnCompleteListener (IOnCompleteListener listener) { new Android.OS.Handler (Android.OS.Looper.MainLooper).Post (() => listener.OnComplete (this)); return this; }
	}

	[Register ("com/google/android/gms/tasks/OnSuccessListener", DoNotGenerateAcw = true)]
	public partial interface IOnSuccessListener : IJavaObject { void OnSuccess (Java.Lang.Object result); }

	[Register ("com/google/android/gms/tasks/OnFailureListener", DoNotGenerateAcw = true)]
	public partial interface IOnFailureListener : IJavaObject { void OnFailure (Java.Lang.Exception e); }

	[Register ("com/google/android/gms/tasks/OnCompleteListener", DoNotGenerateAcw = true)]
	public partial interface IOnCompleteListener : IJavaObject { void OnComplete (Task task); }
}
