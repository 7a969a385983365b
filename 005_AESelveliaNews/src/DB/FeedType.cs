/*
 * Binds a Java enum with two constants, MEDIA and TOPICS, so C# can read those constants and call
 * the enum's static valueOf and values methods through JNI. Each constant property reads the Java
 * static field again on every access and wraps the result. The static methods go through the same
 * _members table as the fields.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace AE.Selvelia.News.DB {

	[global::Android.Runtime.Register ("ae/selvelia/news/db/FeedType", DoNotGenerateAcw=true)]
	public sealed class FeedType : global::Java.Lang.Enum, global::Java.IO.ISerializable {

		/// <summary>
		/// Looks up the Java enum class; the name must match the one in the Register attribute.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("ae/selvelia/news/db/FeedType", typeof (FeedType));

		[global::Android.Runtime.Register ("MEDIA")]
		public static global::AE.Selvelia.News.DB.FeedType Media {
			get {
				// Reads the static MEDIA field by name and type descriptor; GetObject takes over
				// the returned local reference.
				return global::Java.Lang.Object.GetObject<AE.Selvelia.News.DB.FeedType>(_members.StaticFields.GetObjectValue ("MEDIA.Lae/selvelia/news/db/FeedType;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		[global::Android.Runtime.Register ("TOPICS")]
		public static global::AE.Selvelia.News.DB.FeedType Topics {
			get {
				// Same pattern as Media, reading the TOPICS field instead.
				return global::Java.Lang.Object.GetObject<AE.Selvelia.News.DB.FeedType>(_members.StaticFields.GetObjectValue ("TOPICS.Lae/selvelia/news/db/FeedType;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		internal static new IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		internal FeedType (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		[global::Android.Runtime.Register ("valueOf", "(Ljava/lang/String;)Lae/selvelia/news/db/FeedType;", "")]
		public static unsafe global::AE.Selvelia.News.DB.FeedType ValueOf (string p0)
		{
			// p0 has to spell a constant exactly, such as "MEDIA", because a Java enum's valueOf
			// is case-sensitive and throws for any other name.
			IntPtr native_p0 = global::Android.Runtime.JNIEnv.NewString (p0);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_p0);
				// valueOf is static, so it goes through StaticMethods and has no instance to pass.
				var __r = _members.StaticMethods.InvokeObjectMethod ("valueOf.(Ljava/lang/String;)Lae/selvelia/news/db/FeedType;", __args);
				return global::Java.Lang.Object.GetObject<global::AE.Selvelia.News.DB.FeedType> (__r.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_p0);
			}
		}

		[global::Android.Runtime.Register ("values", "()[Lae/selvelia/news/db/FeedType;", "")]
		public static unsafe global::AE.Selvelia.News.DB.FeedType[] Values ()
		{
			const string __id = "values.()[Lae/selvelia/news/db/FeedType;";
			try {
				var __rm = _members.StaticMethods.InvokeObjectMethod (__id, null);
				// values takes no arguments. JNIEnv.GetArray turns the returned Java array into a
				// managed FeedType array and takes over the reference.
				return (global::AE.Selvelia.News.DB.FeedType[]) global::Android.Runtime.JNIEnv.GetArray (__rm.Handle, JniHandleOwnership.TransferLocalRef, typeof (global::AE.Selvelia.News.DB.FeedType));
			} finally {
			}
		}

	}
}
