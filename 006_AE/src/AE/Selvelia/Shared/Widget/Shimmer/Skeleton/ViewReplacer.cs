/*
 * Forwards managed calls to a sealed Java class built around a source view. The constructor
 * creates the Java object for that view. Three properties read back the source, target and current
 * views. Two Replace overloads, one taking a view and one taking an int resource ID, and Restore
 * call the Java methods of those names. The getters, Replace and Restore all use nonvirtual
 * dispatch through the static _members table. A nested Companion type wraps the Java companion
 * class through its own table, and Java holds all the state.
 */
using System;
using System.Runtime.Versioning;
using Android.Runtime;
using Android.Views;
using Java.Interop;

namespace AE.Selvelia.Shared.Widget.Shimmer.Skeleton {
	// Metadata.xml XPath class reference: path="/api/package[@name='ae.selvelia.shared.widget.shimmer.skeleton']/class[@name='ViewReplacer']"
	[global::Android.Runtime.Register ("ae/selvelia/shared/widget/shimmer/skeleton/ViewReplacer", DoNotGenerateAcw=true)]
	public sealed partial class ViewReplacer : global::Java.Lang.Object {
		/// <summary>
		/// Binds this type to its Java class by JNI name. The constructor, getters and methods
		/// below all resolve through it.
		/// </summary>
		static readonly global::Java.Interop.JniPeerMembers _members = new global::Android.Runtime.XAPeerMembers ("ae/selvelia/shared/widget/shimmer/skeleton/ViewReplacer", typeof (ViewReplacer));

		internal static new global::System.IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get {
				return _members;
			}
		}

		protected override global::System.IntPtr ThresholdClass {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		protected override global::System.Type ThresholdType {
			get {
				return _members.ManagedPeerType;
			}
		}

		/// <summary>
		/// Wraps a Java instance that already exists, for example one returned from a Java call.
		/// The transfer argument decides whether this wrapper takes over the reference.
		/// </summary>
		internal ViewReplacer (global::System.IntPtr javaReference, global::Android.Runtime.JniHandleOwnership transfer) : base (javaReference, transfer) {}


		/// <summary>
		/// Lookup table for the nested Java companion class. It is declared on the outer type and
		/// used by every Companion member.
		/// </summary>
		static readonly JniPeerMembers _members_AE_Selvelia_Shared_Widget_Shimmer_Skeleton_ViewReplacer_Companion = new XAPeerMembers ("ae/selvelia/shared/widget/shimmer/skeleton/ViewReplacer$Companion", typeof (ViewReplacer.Companion));
		// Metadata.xml XPath class reference: path="/api/package[@name='ae.selvelia.shared.widget.shimmer.skeleton']/class[@name='ViewReplacer.Companion']"
		[global::Android.Runtime.Register ("ae/selvelia/shared/widget/shimmer/skeleton/ViewReplacer$Companion", DoNotGenerateAcw=true)]
		public sealed partial class Companion : global::Java.Lang.Object {

			internal static new global::System.IntPtr class_ref {
				get {
					return _members_AE_Selvelia_Shared_Widget_Shimmer_Skeleton_ViewReplacer_Companion.JniPeerType.PeerReference.Handle;
				}
			}

			public override global::Java.Interop.JniPeerMembers JniPeerMembers {
				get {
					return _members_AE_Selvelia_Shared_Widget_Shimmer_Skeleton_ViewReplacer_Companion;
				}
			}

			protected override global::System.IntPtr ThresholdClass {
				get {
					return _members_AE_Selvelia_Shared_Widget_Shimmer_Skeleton_ViewReplacer_Companion.JniPeerType.PeerReference.Handle;
				}
			}

			protected override global::System.Type ThresholdType {
				get {
					return _members_AE_Selvelia_Shared_Widget_Shimmer_Skeleton_ViewReplacer_Companion.ManagedPeerType;
				}
			}

			/// <summary>
			/// Companion has only this internal constructor, so instances come only from wrapping
			/// Java references that already exist.
			/// </summary>
			internal Companion (global::System.IntPtr javaReference, global::Android.Runtime.JniHandleOwnership transfer) : base (javaReference, transfer) {}

		}

		// Metadata.xml XPath constructor reference: path="/api/package[@name='ae.selvelia.shared.widget.shimmer.skeleton']/class[@name='ViewReplacer']/constructor[@name='ViewReplacer' and count(parameter)=1 and parameter[1][@type='android.view.View']]"
		[Register (".ctor", "(Landroid/view/View;)V", "")]
		public unsafe ViewReplacer (global::Android.Views.View? sourceView)
			: base (global::System.IntPtr.Zero, global::Android.Runtime.JniHandleOwnership.DoNotTransfer)
		{
			const string __id = "(Landroid/view/View;)V";

			// If a handle is already bound, the Java object already exists and no second one is
			// created.
			if (Handle != global::System.IntPtr.Zero)
				return;

			try {
				var __args = stackalloc JniArgumentValue [1];
				// A null sourceView is sent as a zero handle, so the Java constructor receives
				// null.
				__args [0] = new JniArgumentValue ((sourceView == null) ? global::System.IntPtr.Zero : ((global::Java.Lang.Object) sourceView).Handle);
				// Creates the Java object through its one-argument view constructor and binds the
				// returned local reference to this wrapper.
				global::Java.Interop.JniObjectReference __o = _members.InstanceMethods.StartCreateInstance (__id, GetType (), __args);
				SetHandle (__o.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance (__id, this, __args);
			} finally {
				// Keeps sourceView reachable until construction finishes, so its handle stays
				// valid.
				global::System.GC.KeepAlive (sourceView);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='ae.selvelia.shared.widget.shimmer.skeleton']/class[@name='ViewReplacer']/method[@name='getCurrentView' and count(parameter)=0]"
		public unsafe global::Android.Views.View? CurrentView {
			[Register ("getCurrentView", "()Landroid/view/View;", "")]
			get {
				const string __id = "getCurrentView.()Landroid/view/View;";
		
				// Nonvirtual dispatch fits the sealed Java class. The wrapper takes ownership of
				// the returned local reference, and a null Java result gives null.
				var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
				return global::Java.Lang.Object.GetObject<global::Android.Views.View> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='ae.selvelia.shared.widget.shimmer.skeleton']/class[@name='ViewReplacer']/method[@name='getSourceView' and count(parameter)=0]"
		public unsafe global::Android.Views.View? SourceView {
			[Register ("getSourceView", "()Landroid/view/View;", "")]
			get {
				const string __id = "getSourceView.()Landroid/view/View;";
		
				// Each read calls Java afresh. No view is cached on the managed side, so
				// successive reads reflect the Java object's current state.
				var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
				return global::Java.Lang.Object.GetObject<global::Android.Views.View> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='ae.selvelia.shared.widget.shimmer.skeleton']/class[@name='ViewReplacer']/method[@name='getTargetView' and count(parameter)=0]"
		public unsafe global::Android.Views.View? TargetView {
			[Register ("getTargetView", "()Landroid/view/View;", "")]
			get {
				const string __id = "getTargetView.()Landroid/view/View;";
		
				var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
				return global::Java.Lang.Object.GetObject<global::Android.Views.View> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='ae.selvelia.shared.widget.shimmer.skeleton']/class[@name='ViewReplacer']/method[@name='replace' and count(parameter)=1 and parameter[1][@type='android.view.View']]"
		[Register ("replace", "(Landroid/view/View;)V", "")]
		public unsafe void Replace (global::Android.Views.View? targetView)
		{
			const string __id = "replace.(Landroid/view/View;)V";
			try {
				var __args = stackalloc JniArgumentValue [1];
				// A null targetView is sent as a zero handle. The finally block keeps the view
				// alive until the call returns.
				__args [0] = new JniArgumentValue ((targetView == null) ? global::System.IntPtr.Zero : ((global::Java.Lang.Object) targetView).Handle);
				_members.InstanceMethods.InvokeNonvirtualVoidMethod (__id, this, __args);
			} finally {
				global::System.GC.KeepAlive (targetView);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='ae.selvelia.shared.widget.shimmer.skeleton']/class[@name='ViewReplacer']/method[@name='replace' and count(parameter)=1 and parameter[1][@type='int']]"
		[Register ("replace", "(I)V", "")]
		public unsafe void Replace (int targetViewResID)
		{
			// This overload passes the resource ID as a JNI int. No object reference is involved,
			// so nothing needs to be kept alive.
			const string __id = "replace.(I)V";
			var __args = stackalloc JniArgumentValue [1];
			__args [0] = new JniArgumentValue (targetViewResID);
			_members.InstanceMethods.InvokeNonvirtualVoidMethod (__id, this, __args);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='ae.selvelia.shared.widget.shimmer.skeleton']/class[@name='ViewReplacer']/method[@name='restore' and count(parameter)=0]"
		[Register ("restore", "()V", "")]
		public unsafe void Restore ()
		{
			const string __id = "restore.()V";
			// Restore takes no arguments, so null is passed in place of an argument array.
			_members.InstanceMethods.InvokeNonvirtualVoidMethod (__id, this, null);
		}
	}
}
