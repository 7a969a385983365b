/*
 * Wraps the Java view SelveliaImageView, a GestureImageView subclass, so managed code can create
 * it from a Context and hand it a GestureController. Outgoing calls go through the peer-member
 * table. When Java calls setGestureController on an instance with a managed subclass, the call
 * comes back through the cached delegate and the static n_ method, which finds the managed peer
 * and dispatches to the virtual SetGestureController.
 */
using System;
using Android.Content;
using Android.Runtime;
using Java.Interop;

namespace Selvelia.Messenger
{
	[global::Android.Runtime.Register("selvelia/messenger/SelveliaImageView", DoNotGenerateAcw=true)]
	public class SelveliaImageView : global::Com.Zalderen.Gestures.Views.GestureImageView
	{
		/// <summary>
		/// The Register attribute on SetGestureController names the getter that fills this field on
		/// first request, and it is reused after that.
		/// </summary>
		static Delegate cb_setGestureController_Lcom_zalderen_gestures_GestureController_;
#pragma warning disable 0169
		static Delegate GetSetGestureController_Lcom_zalderen_gestures_GestureController_Handler ()
		{
			if (cb_setGestureController_Lcom_zalderen_gestures_GestureController_ == null)
				cb_setGestureController_Lcom_zalderen_gestures_GestureController_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_SetGestureController_Lcom_zalderen_gestures_GestureController_);
			return cb_setGestureController_Lcom_zalderen_gestures_GestureController_;
		}

		static void n_SetGestureController_Lcom_zalderen_gestures_GestureController_ (IntPtr jnienv, IntPtr native__this, IntPtr native_controller)
		{
			// DoNotTransfer leaves ownership of both incoming references with the caller, so the
			// wrappers do not release them.
			var __this = global::Java.Lang.Object.GetObject<global::Selvelia.Messenger.SelveliaImageView> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			var controller = global::Java.Lang.Object.GetObject<global::Com.Zalderen.Gestures.GestureController> (native_controller, JniHandleOwnership.DoNotTransfer);
			// Because this call is virtual, a managed override receives the controller.
			__this.SetGestureController (controller);
		}
#pragma warning restore 0169

		static readonly JniPeerMembers _members = new XAPeerMembers ("selvelia/messenger/SelveliaImageView", typeof (SelveliaImageView));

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

		/// <summary>
		/// Used when an existing Java object is wrapped, so no Java constructor runs.
		/// </summary>
		protected SelveliaImageView (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		[global::Android.Runtime.Register (".ctor", "(Landroid/content/Context;)V", "")]
		public unsafe SelveliaImageView (Context context) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			if (Handle != IntPtr.Zero)
				return;

			var __args = stackalloc JniArgumentValue [1];
			// A null context is passed to Java as a null reference.
			__args [0] = new JniArgumentValue ((context == null) ? IntPtr.Zero : ((global::Java.Lang.Object) context).Handle);
			var __r = _members.InstanceMethods.StartCreateInstance ("(Landroid/content/Context;)V", GetType (), __args);
			SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
			_members.InstanceMethods.FinishCreateInstance ("(Landroid/content/Context;)V", this, __args);
			// Keeps the context wrapper reachable until after the Java constructor has used its
			// handle.
			GC.KeepAlive (context);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='selvelia.messenger']/class[@name='SelveliaImageView']/method[@name='setGestureController' and count(parameter)=1 and parameter[1][@type='com.zalderen.gestures.GestureController']]"
		[global::Android.Runtime.Register ("setGestureController", "(Lcom/zalderen/gestures/GestureController;)V", "GetSetGestureController_Lcom_zalderen_gestures_GestureController_Handler")]
		public virtual unsafe void SetGestureController (global::Com.Zalderen.Gestures.GestureController controller)
		{
			// The Java method name and JNI signature together identify the target, and they must
			// match the Java declaration.
			const string __id = "setGestureController.(Lcom/zalderen/gestures/GestureController;)V";

			var __args = stackalloc JniArgumentValue [1];
			__args [0] = new JniArgumentValue ((controller == null) ? IntPtr.Zero : ((global::Java.Lang.Object) controller).Handle);
			// Java-side virtual dispatch means an override in a Java subclass runs instead.
			_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			GC.KeepAlive (controller);
		}

	}
}
