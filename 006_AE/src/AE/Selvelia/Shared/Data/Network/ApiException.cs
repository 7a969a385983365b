/*
 * Wraps a Java throwable so C# code can create it with a message and throw or catch it as a Java
 * exception. The message is copied into a Java string, passed to the Java constructor and released
 * once construction ends.
 */
using Android.Runtime;
using System;
using Java.Interop;
using AE.Selvelia.Shared.Data.Network;
namespace AE.Selvelia.Shared.Data.Network {
	// Metadata.xml XPath class reference: path="/api/package[@name='ae.selvelia.shared.data.network']/class[@name='ApiException']"
	[global::Android.Runtime.Register ("ae/selvelia/shared/data/network/ApiException", DoNotGenerateAcw=true)]
	public sealed partial class ApiException : global::Java.Lang.Throwable {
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
		/// Wraps an existing Java exception object instead of creating one; only the runtime or
		/// this assembly can call it.
		/// </summary>
		internal ApiException (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		static readonly Java.Interop.JniPeerMembers _members = new XAPeerMembers ("ae/selvelia/shared/data/network/ApiException", typeof (ApiException));

		// Metadata.xml XPath constructor reference: path="/api/package[@name='ae.selvelia.shared.data.network']/class[@name='ApiException']/constructor[@name='ApiException' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[Register (".ctor", "(Ljava/lang/String;)V", "")]
		public unsafe ApiException (string message)
			: base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// If a Java object is already attached, construction stops here so no second one is
			// created.
			if (Handle != IntPtr.Zero)
				return;

			// NewString creates a local Java string reference owned by this constructor; it is
			// deleted in finally whether or not creating the Java object throws.
			IntPtr native_message = JNIEnv.NewString (message);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_message);
				// The message argument goes to both creation steps, since each one is matched to
				// the Java constructor by the same signature.
				var __r = _members.InstanceMethods.StartCreateInstance ("(Ljava/lang/String;)V", GetType (), __args);
				SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance ("(Ljava/lang/String;)V", this, __args);
			} finally {
				JNIEnv.DeleteLocalRef (native_message);
			}
		}

	}
}
