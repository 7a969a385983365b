using System;
using System.Diagnostics;
using System.Threading.Tasks;
using Android;
using Android.Content;
using AndroidX.AppCompat.App;

namespace Messenger.Android {
	internal static class ActivityBootstrap {
		[DebuggerBrowsable (DebuggerBrowsableState.Never)]
		internal static readonly System.Collections.Generic.List<TaskCompletionSource<AppCompatActivity>> PendingActivityResults = new System.Collections.Generic.List<TaskCompletionSource<AppCompatActivity>> ();
		[DebuggerBrowsable (DebuggerBrowsableState.Never)]
		internal static readonly TaskCompletionSource<AppCompatActivity> ActivitySource = new TaskCompletionSource<AppCompatActivity> ();
		/// <summary>
		/// Static field initializers run in textual order before the static constructor body. This
		/// source is therefore registered before contexts and the init stages are set.
		/// </summary>
		[DebuggerBrowsable (DebuggerBrowsableState.Never)]
		internal static readonly Task<AppCompatActivity> ActivityTask = RegisterCurrentActivitySource ();
		[DebuggerBrowsable (DebuggerBrowsableState.Never)]
		internal static Microsoft.FSharp.Core.FSharpOption<global::Xamarin.Forms.Application> CurrentApplication;
		[DebuggerBrowsable (DebuggerBrowsableState.Never)]
		internal static readonly Type MainActivityType = Messenger.Android.StaticModule.getType ("MainActivity");
		[DebuggerBrowsable (DebuggerBrowsableState.Never)]
		internal static readonly Type SplashActivityType = Messenger.Android.StaticModule.getType ("SplashActivity");
		[DebuggerBrowsable (DebuggerBrowsableState.Never)]
		internal static bool IsInitialized = true;

		/// <summary>
		/// Each field is set before its stage number is published. The volatile writes let a thread
		/// that reads initStage see the fields of that stage already written.
		/// </summary>
		static ActivityBootstrap () {
			Messenger.Android.Static.contexts = new System.Collections.Generic.HashSet<global::Android.Content.Context> ();
			System.Threading.Volatile.Write (ref Messenger.Android.Static.initStage, 1);
			Messenger.Android.Static.currentActivity = default;
			System.Threading.Volatile.Write (ref Messenger.Android.Static.initStage, 2);
			Messenger.Android.Static.currentApp = default;
			System.Threading.Volatile.Write (ref Messenger.Android.Static.initStage, 3);
		}

		static Task<AppCompatActivity> RegisterCurrentActivitySource () {
			// ActivityTask is the task of the shared CurrentActivitySource, which is also kept in
			// taskCompletionSources.
			Messenger.Android.StaticModule.taskCompletionSources.Add (Messenger.Android.StaticModule.CurrentActivitySource);
			return Messenger.Android.StaticModule.CurrentActivitySource.Task;
		}

		[Serializable]
		internal sealed class PendingActivitySetter : Microsoft.FSharp.Core.FSharpFunc<TaskCompletionSource<AppCompatActivity>, Microsoft.FSharp.Core.Unit> {
			public Microsoft.FSharp.Core.FSharpOption<AppCompatActivity> Activity;
			[DebuggerNonUserCode]
			internal PendingActivitySetter (Microsoft.FSharp.Core.FSharpOption<AppCompatActivity> activity) {
				this.Activity = activity;
			}
			/// <summary>
			/// Activity must be Some, since Value on None throws. Returning null stands for F#'s
			/// unit.
			/// </summary>
			public override Microsoft.FSharp.Core.Unit Invoke (TaskCompletionSource<AppCompatActivity> x) {
				// TrySetResult leaves a source that has already completed as it is.
				x.TrySetResult (Activity.Value);
				return null;
			}
		}
		[DebuggerBrowsable (DebuggerBrowsableState.Never)]
		internal static int InitStage;
	}
}
namespace Messenger.Android {
	[Microsoft.FSharp.Core.RequireQualifiedAccess]
	public static class Runtime {
		/// <summary>
		/// Reads FeatureFlags.hasChannels on every access.
		/// </summary>
		public static bool hasChannels => FeatureFlags.hasChannels;
	}
}
