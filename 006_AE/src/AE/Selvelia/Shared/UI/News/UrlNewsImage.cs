/*
 * Wraps a Java image type, a subclass of the news image base type, that holds a single URL string.
 * C# code can create one from a string, read the URL back through Url or Component1, and get a new
 * instance with a different URL from Copy. Strings going out become Java strings that are created
 * and deleted here; strings coming back are converted by GetString, which also releases their
 * local references.
 */
using Android.Runtime;
using System;
using Java.Interop;
using AE.Selvelia.Shared.UI.News;
namespace AE.Selvelia.Shared.UI.News {
	// Metadata.xml XPath class reference: path="/api/package[@name='ae.selvelia.shared.ui.news']/class[@name='UrlNewsImage']"
	[global::Android.Runtime.Register ("ae/selvelia/shared/ui/news/UrlNewsImage", DoNotGenerateAcw=true)]
	public sealed partial class UrlNewsImage : global::AE.Selvelia.Shared.UI.News.NewsImage {
		static IntPtr class_ref {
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

		/// <summary>
		/// Wraps an existing Java object instead of creating a new one; only the runtime or this
		/// assembly can use it.
		/// </summary>
		internal UrlNewsImage (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		static readonly Java.Interop.JniPeerMembers _members = new XAPeerMembers ("ae/selvelia/shared/ui/news/UrlNewsImage", typeof (UrlNewsImage));

		// Metadata.xml XPath constructor reference: path="/api/package[@name='ae.selvelia.shared.ui.news']/class[@name='UrlNewsImage']/constructor[@name='UrlNewsImage' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[Register (".ctor", "(Ljava/lang/String;)V", "")]
		public unsafe UrlNewsImage (string url)
			: base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// If a Java object is already attached, the constructor stops here so the wrapper does
			// not get a second one.
			if (Handle != IntPtr.Zero)
				return;

			// NewString creates the Java string for the URL; it is deleted in finally once the
			// Java constructor has used it, whether or not construction throws.
			IntPtr native_url = JNIEnv.NewString (url);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_url);
				var __r = _members.InstanceMethods.StartCreateInstance ("(Ljava/lang/String;)V", GetType (), __args);
				SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance ("(Ljava/lang/String;)V", this, __args);
			} finally {
				JNIEnv.DeleteLocalRef (native_url);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='ae.selvelia.shared.ui.news']/class[@name='UrlNewsImage']/method[@name='getUrl' and count(parameter)=0]"
		public unsafe string Url {
			[Register ("getUrl", "()Ljava/lang/String;", "")]
			get  {
				// GetString turns the returned Java string into a C# string and, because of
				// TransferLocalRef, releases the local reference; a null Java string gives null.
				return JNIEnv.GetString (_members.InstanceMethods.InvokeNonvirtualObjectMethod ("getUrl.()Ljava/lang/String;", this, null).Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='ae.selvelia.shared.ui.news']/class[@name='UrlNewsImage']/method[@name='component1' and count(parameter)=0]"
		[Register ("component1", "()Ljava/lang/String;", "")]
		public unsafe string Component1 ()
		{
			const string __id = "component1.()Ljava/lang/String;";
			// Calls Java component1 rather than getUrl; both return a string, and whether the two
			// agree is decided by the Java class.
			return JNIEnv.GetString (_members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null).Handle, JniHandleOwnership.TransferLocalRef);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='ae.selvelia.shared.ui.news']/class[@name='UrlNewsImage']/method[@name='copy' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[Register ("copy", "(Ljava/lang/String;)Lae/selvelia/shared/ui/news/UrlNewsImage;", "")]
		public unsafe global::AE.Selvelia.Shared.UI.News.UrlNewsImage Copy (string url)
		{
			const string __id = "copy.(Ljava/lang/String;)Lae/selvelia/shared/ui/news/UrlNewsImage;";
			// The new URL is marshalled as in the constructor and deleted in finally; the returned
			// object is wrapped, with GetObject taking over its local reference.
			IntPtr native_url = JNIEnv.NewString (url);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_url);
				var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, __args);
				return global::Java.Lang.Object.GetObject<global::AE.Selvelia.Shared.UI.News.UrlNewsImage> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				JNIEnv.DeleteLocalRef (native_url);
			}
		}

	}
}
