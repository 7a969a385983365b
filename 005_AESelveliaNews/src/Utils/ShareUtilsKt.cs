/*
 * Exposes one static Java function, share, that takes an Android Context and two strings. The
 * managed method converts the strings into Java strings, passes them with the context handle, and
 * releases them afterwards. Only the runtime can create an instance of the sealed class, so it
 * exists to hold the static call.
 */
using Android.Runtime;
using Java.Interop;
using System;
using AndroidX.Fragment.App;
using Kotlin.Jvm.Functions;
using AndroidX.Navigation;

namespace AE.Selvelia.News.Utils
{
	[Register("ae/selvelia/news/utils/ShareUtilsKt", DoNotGenerateAcw = true)]
	public sealed class ShareUtilsKt : Java.Lang.Object
	{
		internal static IntPtr class_ref
		{
			get => _members.JniPeerType.PeerReference.Handle;
		}

		public override JniPeerMembers JniPeerMembers
		{
			get => _members;
		}

		protected override IntPtr ThresholdClass
		{
			get => _members.JniPeerType.PeerReference.Handle;
		}

		protected override global::System.Type ThresholdType
		{
			get => _members.ManagedPeerType;
		}

		internal ShareUtilsKt(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
		{
		}

		static readonly JniPeerMembers _members = new XAPeerMembers("ae/selvelia/news/utils/ShareUtilsKt", typeof(ShareUtilsKt));

		[Register("share", "(Landroid/content/Context;Ljava/lang/String;Ljava/lang/String;)V", "")]
		public static unsafe void Share(global::Android.Content.Context context, string title, string text)
		{
			const string __id = "share.(Landroid/content/Context;Ljava/lang/String;Ljava/lang/String;)V";
			// Each NewString creates a JNI local reference to a Java copy of the managed string,
			// which the finally block deletes.
			IntPtr native_title = JNIEnv.NewString(title);
			IntPtr native_text = JNIEnv.NewString(text);
			try
			{
				// Arguments follow the signature order: context, title, text; a null context is
				// sent as a null reference.
				JniArgumentValue *__args = stackalloc JniArgumentValue[3];
				__args[0] = new JniArgumentValue((context == null) ? IntPtr.Zero : ((global::Java.Lang.Object)context).Handle);
				__args[1] = new JniArgumentValue(native_title);
				__args[2] = new JniArgumentValue(native_text);
				_members.StaticMethods.InvokeVoidMethod(__id, __args);
			}
			finally
			{
				// Local references are limited per JNI frame, so deleting them right after the
				// call keeps repeated calls to Share from managed code from piling them up.
				JNIEnv.DeleteLocalRef(native_title);
				JNIEnv.DeleteLocalRef(native_text);
				GC.KeepAlive(context);
			}
		}

	}
}
