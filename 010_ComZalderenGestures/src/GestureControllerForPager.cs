/*
 * Lets managed code create a Java gesture-controller object for a given view and call its two
 * instance methods through JNI, and routes Java-side calls to those methods back to managed
 * overrides. One static member table, built from the Java class name, supplies the class handle,
 * constructor and method lookups that every member uses. Outgoing calls pack their arguments into
 * a stack-allocated array and invoke virtually, while incoming calls go through a lazily cached
 * delegate per method that finds the managed peer and calls the virtual method.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Zalderen.Gestures {
	// Metadata.xml XPath class reference: path="/api/package[@name='com.zalderen.gestures']/class[@name='GestureControllerForPager']"
	[global::Android.Runtime.Register ("com/zalderen/gestures/GestureControllerForPager", DoNotGenerateAcw=true)]
	public partial class GestureControllerForPager : global::Com.Zalderen.Gestures.GestureController {

		/// <summary>
		/// Hides the base member so that this type's own Java class handle is reported, not the
		/// parent's.
		/// </summary>
		internal static new IntPtr class_ref {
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

		/// <summary>
		/// Wraps an existing Java reference; the ownership argument decides whether this object
		/// takes over that reference or leaves it with the caller.
		/// </summary>
		protected GestureControllerForPager (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		static readonly global::Java.Interop.JniPeerMembers _members = new XAPeerMembers ("com/zalderen/gestures/GestureControllerForPager", typeof (GestureControllerForPager));

		[global::Android.Runtime.Register (".ctor", "(Landroid/view/View;)V", "")]
		public unsafe GestureControllerForPager (global::Android.Views.View view)
			: base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// A nonzero handle means the Java peer already exists, so making another one would
			// leave the wrapper bound to the wrong object.
			if (Handle != IntPtr.Zero)
				return;

			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue ((view == null) ? IntPtr.Zero : ((global::Java.Lang.Object) view).Handle);
				// Construction runs in three steps, and their order matters: allocate the Java
				// object, adopt its local reference as this wrapper's handle, then run the Java
				// constructor with the view argument.
				var __r = _members.InstanceMethods.StartCreateInstance ("(Landroid/view/View;)V", GetType (), __args);
				SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance ("(Landroid/view/View;)V", this, __args);
			} finally {
				// Only the view's raw handle was passed to Java, so the view is kept alive until
				// the call has finished.
				global::System.GC.KeepAlive (view);
			}
		}

		static Delegate cb_disableViewPager_Z;
		static Delegate GetDisableViewPager_ZHandler ()
		{
			// Created on first request and reused afterwards, so the native registration keeps
			// referring to one delegate.
			if (cb_disableViewPager_Z == null)
				cb_disableViewPager_Z = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, bool>) n_DisableViewPager_Z);
			return cb_disableViewPager_Z;
		}

		static void n_DisableViewPager_Z (IntPtr jnienv, IntPtr native__this, bool disable)
		{
			// DoNotTransfer leaves ownership of the incoming reference with the Java caller.
			var __this = global::Java.Lang.Object.GetObject<Com.Zalderen.Gestures.GestureControllerForPager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.DisableViewPager (disable);
		}

		[global::Android.Runtime.Register ("disableViewPager", "(Z)V", "GetDisableViewPager_ZHandler")]
		public virtual unsafe void DisableViewPager (bool disable)
		{
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			__args [0] = new JniArgumentValue (disable);
			// Virtual invocation lets a Java subclass override take effect.
			_members.InstanceMethods.InvokeVirtualVoidMethod ("disableViewPager.(Z)V", this, __args);
		}

		static Delegate cb_enableScrollInViewPager_Landroidx_viewpager_widget_ViewPager_;
		static Delegate GetEnableScrollInViewPager_Landroidx_viewpager_widget_ViewPager_Handler ()
		{
			if (cb_enableScrollInViewPager_Landroidx_viewpager_widget_ViewPager_ == null)
				cb_enableScrollInViewPager_Landroidx_viewpager_widget_ViewPager_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_EnableScrollInViewPager_Landroidx_viewpager_widget_ViewPager_);
			return cb_enableScrollInViewPager_Landroidx_viewpager_widget_ViewPager_;
		}

		static void n_EnableScrollInViewPager_Landroidx_viewpager_widget_ViewPager_ (IntPtr jnienv, IntPtr native__this, IntPtr native_pager)
		{
			var __this = global::Java.Lang.Object.GetObject<Com.Zalderen.Gestures.GestureControllerForPager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			var pager = global::Java.Lang.Object.GetObject<AndroidX.ViewPager.Widget.ViewPager> (native_pager, JniHandleOwnership.DoNotTransfer);
			__this.EnableScrollInViewPager (pager);
		}

		[global::Android.Runtime.Register ("enableScrollInViewPager", "(Landroidx/viewpager/widget/ViewPager;)V", "GetEnableScrollInViewPager_Landroidx_viewpager_widget_ViewPager_Handler")]
		public virtual unsafe void EnableScrollInViewPager (AndroidX.ViewPager.Widget.ViewPager pager)
		{
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			// A null pager is passed as a zero handle, which Java receives as null.
			__args [0] = new JniArgumentValue ((pager == null) ? IntPtr.Zero : ((global::Java.Lang.Object) pager).Handle);
			_members.InstanceMethods.InvokeVirtualVoidMethod ("enableScrollInViewPager.(Landroidx/viewpager/widget/ViewPager;)V", this, __args);
			// Kept alive so that the pager's handle stays valid for the whole call.
			global::System.GC.KeepAlive (pager);
		}

	}
}
