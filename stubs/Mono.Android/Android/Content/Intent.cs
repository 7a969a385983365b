// Android host stand-in: plain replacement of android.content.Intent; holds its action, type, flags, data and extras.
using System;
using System.Collections.Generic;
using Android.OS;
using Android.Runtime;

namespace Android.Content
{
	[Register ("android/content/Intent", DoNotGenerateAcw = true)]
	public partial class Intent : Java.Lang.Object, IParcelable
	{
		public const string ActionMain = "android.intent.action.MAIN";
		public const string ActionView = "android.intent.action.VIEW";
		public const string ActionSend = "android.intent.action.SEND";
		public const string ActionSendMultiple = "android.intent.action.SEND_MULTIPLE";
		public const string ActionDial = "android.intent.action.DIAL";
		public const string ActionBootCompleted = "android.intent.action.BOOT_COMPLETED";
		public const string ActionGetContent = "android.intent.action.GET_CONTENT";
		public const string CategoryDefault = "android.intent.category.DEFAULT";
		public const string CategoryBrowsable = "android.intent.category.BROWSABLE";
		public const string CategoryLauncher = "android.intent.category.LAUNCHER";
		public const string ExtraText = "android.intent.extra.TEXT";
		public const string ExtraStream = "android.intent.extra.STREAM";
		public const string ExtraSubject = "android.intent.extra.SUBJECT";

		Bundle extras;
		public Intent () { }
		public Intent (string action) { Action = action; }
		public Intent (string action, Android.Net.Uri uri) { Action = action; Data = uri; }
		public Intent (Context packageContext, Type type) { Component = type; }
		public Intent (Intent o) { if (o != null) { Action = o.Action; Type = o.Type; Flags = o.Flags; Data = o.Data; Component = o.Component; if (o.extras != null) extras = new Bundle (o.extras); } }
		protected Intent (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) { }

		public string Action { get; set; }
		public string Type { get; set; }
		public ActivityFlags Flags { get; set; }
		public Android.Net.Uri Data { get; set; }
		public Type Component { get; set; }
		// Like Android: null while the intent has no extras.
		public Bundle Extras => extras == null || extras.IsEmpty ? null : new Bundle (extras);
		Bundle X => extras ??= new Bundle ();

		public Intent SetAction (string action) { Action = action; return this; }
		/// <summary>
		/// Only sets the type, while Android's setType also clears any data set before.
		/// </summary>
		public Intent SetType (string type) { Type = type; return this; }
		/// <summary>
		/// Only sets the data, while Android's setData also clears any type set before.
		/// </summary>
		public Intent SetData (Android.Net.Uri data) { Data = data; return this; }
		public Intent SetDataAndType (Android.Net.Uri data, string type) { Data = data; Type = type; return this; }
		public Intent SetFlags (ActivityFlags flags) { Flags = flags; return this; }
		public Intent AddFlags (ActivityFlags flags) { Flags |= flags; return this; }
		public bool HasExtra (string name) => extras != null && extras.ContainsKey (name);
		public string GetStringExtra (string name) => extras?.GetString (name);
		public int GetIntExtra (string name, int defaultValue) => extras == null ? defaultValue : extras.GetInt (name, defaultValue);
		public long GetLongExtra (string name, long defaultValue) => extras == null ? defaultValue : extras.GetLong (name, defaultValue);
		public bool GetBooleanExtra (string name, bool defaultValue) => extras == null ? defaultValue : extras.GetBoolean (name, defaultValue);
		public Intent PutExtra (string name, string value) { X.Put (name, value); return this; }
		public Intent PutExtra (string name, int value) { X.Put (name, value); return this; }
		public Intent PutExtra (string name, long value) { X.Put (name, value); return this; }
		public Intent PutExtra (string name, bool value) { X.Put (name, value); return this; }
		public Intent PutExtra (string name, IParcelable value) { X.Put (name, value); return this; }
		public Intent PutExtra (string name, Bundle value) { X.Put (name, value); return this; }
		public Intent PutExtras (Bundle extras) { if (extras != null) X.PutAll (extras); return this; }
		public Intent PutParcelableArrayListExtra (string name, IList<IParcelable> value) { X.Put (name, value); return this; }
		public void RemoveExtra (string name) => extras?.Remove (name);
		public int DescribeContents () => 0;
		/// <summary>
		/// Writes nothing, unlike Android, which writes the intent into the parcel.
		/// </summary>
		public void WriteToParcel (Parcel dest, ParcelableWriteFlags flags) { }
	}
}
