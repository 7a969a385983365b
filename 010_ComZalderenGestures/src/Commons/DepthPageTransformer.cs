/*
 * Wraps a Java ViewPager page transformer so C# code can create one and pass it to an AndroidX
 * ViewPager through the IPageTransformer interface. Calling TransformPage from C# invokes the Java
 * transformPage. When the class is subclassed in C#, Java's calls to transformPage instead enter
 * n_TransformPage_Landroid_view_View_F, which finds the managed wrappers for the transformer and
 * the page and then dispatches to the virtual TransformPage.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Zalderen.Gestures.Commons {

	// Metadata.xml XPath class reference: path="/api/package[@name='com.zalderen.gestures.commons']/class[@name='DepthPageTransformer']"
	[global::Android.Runtime.Register ("com/zalderen/gestures/commons/DepthPageTransformer", DoNotGenerateAcw=true)]
	public class DepthPageTransformer : global::Java.Lang.Object, global::AndroidX.ViewPager.Widget.ViewPager.IPageTransformer {
		/// <summary>
		/// Shared by all instances to resolve the constructor and the transformPage method ID by
		/// signature.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/zalderen/gestures/commons/DepthPageTransformer", typeof (DepthPageTransformer));

		internal static IntPtr class_ref {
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

		protected DepthPageTransformer (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}
		static Delegate cb_transformPage_Landroid_view_View_F;
#pragma warning disable 0169
		static Delegate GetTransformPage_Landroid_view_View_FHandler ()
		{
			if (cb_transformPage_Landroid_view_View_F == null)
				cb_transformPage_Landroid_view_View_F = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, float>) n_TransformPage_Landroid_view_View_F);
			return cb_transformPage_Landroid_view_View_F;
		}

		static void n_TransformPage_Landroid_view_View_F (IntPtr jnienv, IntPtr native__this, IntPtr native_view, float position)
		{
			global::Com.Zalderen.Gestures.Commons.DepthPageTransformer __this = global::Java.Lang.Object.GetObject<global::Com.Zalderen.Gestures.Commons.DepthPageTransformer> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// The page view may have been created outside managed code; GetObject creates or
			// reuses a wrapper for it without taking over the Java caller's reference.
			global::Android.Views.View view = global::Java.Lang.Object.GetObject<global::Android.Views.View> (native_view, JniHandleOwnership.DoNotTransfer);
			__this.TransformPage (view, position);
		}
#pragma warning restore 0169

		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.zalderen.gestures.commons']/class[@name='DepthPageTransformer']/constructor[@name='DepthPageTransformer' and count(parameter)=0]"
		[Register (".ctor", "()V", "")]
		public unsafe DepthPageTransformer () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// Non-zero only when Java constructed this object first, in which case no second Java
			// instance is made.
			if (Handle != IntPtr.Zero)
				return;

			const string __id = "()V";
			try {
				// The no-argument constructor passes null in place of an argument array, both here
				// and in FinishCreateInstance.
				var __r = _members.InstanceMethods.StartCreateInstance (__id, ((object) this).GetType (), null);
				SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance (__id, this, null);
			} finally {
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.zalderen.gestures.commons']/class[@name='DepthPageTransformer']/method[@name='transformPage' and count(parameter)=2 and parameter[1][@type='android.view.View'] and parameter[2][@type='float']]"
		[Register ("transformPage", "(Landroid/view/View;F)V", "GetTransformPage_Landroid_view_View_FHandler")]
		public virtual unsafe void TransformPage (global::Android.Views.View view, float position)
		{
			const string __id = "transformPage.(Landroid/view/View;F)V";
			JniArgumentValue* __args = stackalloc JniArgumentValue [2];
			// A null view is sent to Java as a null reference.
			__args [0] = new JniArgumentValue ((view == null) ? IntPtr.Zero : ((global::Java.Lang.Object) view).Handle);
			__args [1] = new JniArgumentValue (position);
			try {
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
				// Keeps the page wrapper alive until Java returns, even if the call throws.
				global::System.GC.KeepAlive (view);
			}
		}

	}
}
