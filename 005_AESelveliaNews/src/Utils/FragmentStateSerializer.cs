/*
 * Wraps a Java object that converts a Fragment.SavedState to a string and a string back to a
 * SavedState. The managed constructor creates the Java instance. Serialize and Deserialize each
 * call their Java method non-virtually on that instance. The string travels through a JNI local
 * reference and the SavedState through its handle.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace AE.Selvelia.News.Utils
{

	[global::Android.Runtime.RegisterAttribute("ae/selvelia/news/utils/FragmentStateSerializer", DoNotGenerateAcw=true)]
	public sealed unsafe partial class FragmentStateSerializer : global::Java.Lang.Object {

		static readonly JniPeerMembers _members = new XAPeerMembers ("ae/selvelia/news/utils/FragmentStateSerializer", typeof (FragmentStateSerializer));

		internal static IntPtr class_ref {
			get { return _members.JniPeerType.PeerReference.Handle; }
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

		internal FragmentStateSerializer (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		// Metadata.xml XPath constructor reference: path="/api/package[@name='ae.selvelia.news.utils']/class[@name='FragmentStateSerializer']/constructor[@name='FragmentStateSerializer' and count(parameter)=0]"
		[Register (".ctor", "()V", "")]
		public FragmentStateSerializer () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// A handle is already set when this wrapper is being built for an existing Java
			// object; returning avoids allocating a second one.
			if (((global::Java.Lang.Object) this).Handle != IntPtr.Zero)
				return;

			// Allocate, bind the handle, then run the ()V constructor, in that order, so the Java
			// object belongs to this wrapper before its constructor code runs.
			global::Java.Interop.JniObjectReference o = _members.InstanceMethods.StartCreateInstance ("()V", this.GetType (), null);
			SetHandle (o.Handle, JniHandleOwnership.TransferLocalRef);
			_members.InstanceMethods.FinishCreateInstance ("()V", this, null);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='ae.selvelia.news.utils']/class[@name='FragmentStateSerializer']/method[@name='deserialize' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[Register ("deserialize", "(Ljava/lang/String;)Landroidx/fragment/app/Fragment$SavedState;", "")]
		public unsafe global::AndroidX.Fragment.App.Fragment.SavedState? Deserialize (string? serializedState)
		{
			// Local string reference owned by this method; it is freed in finally whether
			// deserialize returns or throws.
			IntPtr native_serializedState = global::Android.Runtime.JNIEnv.NewString (serializedState);
			try {
				global::Java.Interop.JniArgumentValue* __args = stackalloc global::Java.Interop.JniArgumentValue [1];
				__args [0] = new global::Java.Interop.JniArgumentValue (native_serializedState);
				var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod ("deserialize.(Ljava/lang/String;)Landroidx/fragment/app/Fragment$SavedState;", this, __args);
				// A null result from Java becomes null; otherwise the local reference is handed to
				// the managed SavedState peer.
				return global::Java.Lang.Object.GetObject<global::AndroidX.Fragment.App.Fragment.SavedState> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_serializedState);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='ae.selvelia.news.utils']/class[@name='FragmentStateSerializer']/method[@name='serialize' and count(parameter)=1 and parameter[1][@type='androidx.fragment.app.Fragment.SavedState']]"
		[Register ("serialize", "(Landroidx/fragment/app/Fragment$SavedState;)Ljava/lang/String;", "")]
		public unsafe string? Serialize (global::AndroidX.Fragment.App.Fragment.SavedState? state)
		{
			try {
				global::Java.Interop.JniArgumentValue* __args = stackalloc global::Java.Interop.JniArgumentValue [1];
				// A null state is sent as a Java null reference.
				__args [0] = new global::Java.Interop.JniArgumentValue ((state == null) ? IntPtr.Zero : ((global::Java.Lang.Object) state).Handle);
				var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod ("serialize.(Landroidx/fragment/app/Fragment$SavedState;)Ljava/lang/String;", this, __args);
				// GetString copies the Java string into a managed string and, because of
				// TransferLocalRef, releases the returned local reference.
				return global::Android.Runtime.JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				// Keeps state alive until serialize has returned, since only its handle went
				// through JNI.
				global::System.GC.KeepAlive (state);
			}
		}
		
	}
}
