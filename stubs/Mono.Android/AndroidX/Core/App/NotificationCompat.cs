// Android host stand-in: androidx.core.app.NotificationCompat.Action and RemoteInput: a notification action with its icon, title,
// intent and reply input. A reply typed on the host is put in the intent (AddResultsToIntent) as Android does.
using System;
using System.Collections.Generic;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;

namespace AndroidX.Core.App
{
	[Register ("androidx/core/app/NotificationCompat", DoNotGenerateAcw = true)]
	public partial class NotificationCompat : Java.Lang.Object
	{
		protected NotificationCompat (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) { }

		[Register ("androidx/core/app/NotificationCompat$Action", DoNotGenerateAcw = true)]
		public partial class Action : Java.Lang.Object
		{
			internal Action () : base (Java.Interop.HandleTable.NewHandle (), JniHandleOwnership.TransferLocalRef) { }
			public int Icon { get; internal set; }
			public string Title { get; internal set; }
			public PendingIntent ActionIntent { get; internal set; }
			public IList<RemoteInput> RemoteInputs { get; } = new List<RemoteInput> ();
			/// <summary>
			/// Starts false here; AndroidX's Action.Builder starts it true.
			/// </summary>
			public bool AllowGeneratedReplies { get; internal set; }
			public bool ShowsUserInterface { get; internal set; } = true;

			[Register ("androidx/core/app/NotificationCompat$Action$Builder", DoNotGenerateAcw = true)]
			public sealed partial class Builder : Java.Lang.Object
			{
				readonly Action action = new Action ();
				public Builder (int icon, string title, PendingIntent intent) : base (Java.Interop.HandleTable.NewHandle (), JniHandleOwnership.TransferLocalRef)
				{
					action.Icon = icon; action.Title = title; action.ActionIntent = intent;
				}
				public Builder SetAllowGeneratedReplies (bool allow) { action.AllowGeneratedReplies = allow; return this; }
				public Builder SetShowsUserInterface (bool shows) { action.ShowsUserInterface = shows; return this; }
				public Builder AddRemoteInput (RemoteInput remoteInput) { action.RemoteInputs.Add (remoteInput); return this; }
				public Action Build () => action;
			}
		}
	}

	[Register ("androidx/core/app/RemoteInput", DoNotGenerateAcw = true)]
	public sealed partial class RemoteInput : Java.Lang.Object
	{
		const string ResultsKey = "android.remoteinput.resultsData";

		RemoteInput (string resultKey, string label) : base (Java.Interop.HandleTable.NewHandle (), JniHandleOwnership.TransferLocalRef) { ResultKey = resultKey; Label = label; }
		public string ResultKey { get; }
		public string Label { get; }

		public static Bundle GetResultsFromIntent (Intent intent) => intent?.GetBundleExtra (ResultsKey);

		/// <summary>
		/// remoteInputs is ignored and every entry of results is merged into the intent's bundle
		/// extra, which GetResultsFromIntent reads back; AndroidX copies only the keys of the given
		/// inputs and stores them in the intent's clip data.
		/// </summary>
		public static void AddResultsToIntent (RemoteInput [] remoteInputs, Intent intent, Bundle results)
		{
			var bundle = intent.GetBundleExtra (ResultsKey) ?? new Bundle ();
			bundle.PutAll (results);
			intent.PutExtra (ResultsKey, bundle);
		}

		[Register ("androidx/core/app/RemoteInput$Builder", DoNotGenerateAcw = true)]
		public sealed partial class Builder : Java.Lang.Object
		{
			readonly string resultKey;
			string label;
			public Builder (string resultKey) : base (Java.Interop.HandleTable.NewHandle (), JniHandleOwnership.TransferLocalRef) { this.resultKey = resultKey; }
			public Builder SetLabel (string label) { this.label = label; return this; }
			public RemoteInput Build () => new RemoteInput (resultKey, label);
		}
	}
}
