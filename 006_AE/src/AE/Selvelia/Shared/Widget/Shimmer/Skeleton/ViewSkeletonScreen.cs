/*
 * Wraps a sealed Java skeleton-screen class together with its nested Builder, so that managed code
 * can configure a screen and show it. A caller creates a Builder around a view, then chains Load,
 * Shimmer, Color, Angle and Duration; each of these returns a Builder wrapper for the object that
 * Java returns. Calling Builder.Show produces a ViewSkeletonScreen, whose own Show and Hide
 * implement ISkeletonScreen. The Builder's M-prefixed properties read and write values through
 * Java getters and setters of matching names. The outer type, Builder and Companion each resolve
 * their Java class and methods through their own static peer-member table.
 */
using System;
using System.Runtime.Versioning;
using Android.Runtime;
using Android.Views;
using Java.Interop;

namespace AE.Selvelia.Shared.Widget.Shimmer.Skeleton {
	// Metadata.xml XPath class reference: path="/api/package[@name='ae.selvelia.shared.widget.shimmer.skeleton']/class[@name='ViewSkeletonScreen']"
	[global::Android.Runtime.Register ("ae/selvelia/shared/widget/shimmer/skeleton/ViewSkeletonScreen", DoNotGenerateAcw=true)]
	public sealed partial class ViewSkeletonScreen : global::Java.Lang.Object, global::AE.Selvelia.Shared.Widget.Shimmer.Skeleton.ISkeletonScreen {
		/// <summary>
		/// Binds the outer type to its Java class by JNI name. Hide and Show resolve through this
		/// table, while the nested types use their own tables.
		/// </summary>
		static readonly global::Java.Interop.JniPeerMembers _members = new global::Android.Runtime.XAPeerMembers ("ae/selvelia/shared/widget/shimmer/skeleton/ViewSkeletonScreen", typeof (ViewSkeletonScreen));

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
		/// Wraps a Java screen that already exists. This is how Builder.Show turns its returned
		/// reference into a managed object.
		/// </summary>
		internal ViewSkeletonScreen (global::System.IntPtr javaReference, global::Android.Runtime.JniHandleOwnership transfer) : base (javaReference, transfer) {}


		/// <summary>
		/// Lookup table for the nested Java Builder class. Every Builder member uses this table
		/// rather than the outer _members, so signatures are looked up on the nested class.
		/// </summary>
		static readonly JniPeerMembers _members_AE_Selvelia_Shared_Widget_Shimmer_Skeleton_ViewSkeletonScreen_Builder = new XAPeerMembers ("ae/selvelia/shared/widget/shimmer/skeleton/ViewSkeletonScreen$Builder", typeof (ViewSkeletonScreen.Builder));
		// Metadata.xml XPath class reference: path="/api/package[@name='ae.selvelia.shared.widget.shimmer.skeleton']/class[@name='ViewSkeletonScreen.Builder']"
		[global::Android.Runtime.Register ("ae/selvelia/shared/widget/shimmer/skeleton/ViewSkeletonScreen$Builder", DoNotGenerateAcw=true)]
		public sealed partial class Builder : global::Java.Lang.Object {

			internal static new global::System.IntPtr class_ref {
				get {
					return _members_AE_Selvelia_Shared_Widget_Shimmer_Skeleton_ViewSkeletonScreen_Builder.JniPeerType.PeerReference.Handle;
				}
			}

			public override global::Java.Interop.JniPeerMembers JniPeerMembers {
				get {
					return _members_AE_Selvelia_Shared_Widget_Shimmer_Skeleton_ViewSkeletonScreen_Builder;
				}
			}

			protected override global::System.IntPtr ThresholdClass {
				get {
					return _members_AE_Selvelia_Shared_Widget_Shimmer_Skeleton_ViewSkeletonScreen_Builder.JniPeerType.PeerReference.Handle;
				}
			}

			protected override global::System.Type ThresholdType {
				get {
					return _members_AE_Selvelia_Shared_Widget_Shimmer_Skeleton_ViewSkeletonScreen_Builder.ManagedPeerType;
				}
			}

			/// <summary>
			/// Wraps a Java Builder that already exists, as happens when a chained call returns
			/// one.
			/// </summary>
			internal Builder (global::System.IntPtr javaReference, global::Android.Runtime.JniHandleOwnership transfer) : base (javaReference, transfer) {}

			// Metadata.xml XPath constructor reference: path="/api/package[@name='ae.selvelia.shared.widget.shimmer.skeleton']/class[@name='ViewSkeletonScreen.Builder']/constructor[@name='ViewSkeletonScreen.Builder' and count(parameter)=1 and parameter[1][@type='android.view.View']]"
			[Register (".ctor", "(Landroid/view/View;)V", "")]
			public unsafe Builder (global::Android.Views.View view)
				: base (global::System.IntPtr.Zero, global::Android.Runtime.JniHandleOwnership.DoNotTransfer)
			{
				const string __id = "(Landroid/view/View;)V";

				// If a handle is already bound, the Java object already exists and no second one
				// is created.
				if (Handle != global::System.IntPtr.Zero)
					return;

				try {
					var __args = stackalloc JniArgumentValue [1];
					// view is declared non-nullable, but a null would still be sent as a zero
					// handle to the Java constructor.
					__args [0] = new JniArgumentValue ((view == null) ? global::System.IntPtr.Zero : ((global::Java.Lang.Object) view).Handle);
					// Creates the Java Builder through its one-argument view constructor, then
					// binds the returned local reference to this wrapper before construction
					// completes.
					global::Java.Interop.JniObjectReference __o = _members_AE_Selvelia_Shared_Widget_Shimmer_Skeleton_ViewSkeletonScreen_Builder.InstanceMethods.StartCreateInstance (__id, GetType (), __args);
					SetHandle (__o.Handle, JniHandleOwnership.TransferLocalRef);
					_members_AE_Selvelia_Shared_Widget_Shimmer_Skeleton_ViewSkeletonScreen_Builder.InstanceMethods.FinishCreateInstance (__id, this, __args);
				} finally {
					// Keeps view reachable until the Java constructor has returned, so its handle
					// stays valid during the call.
					global::System.GC.KeepAlive (view);
				}
			}

			// Metadata.xml XPath method reference: path="/api/package[@name='ae.selvelia.shared.widget.shimmer.skeleton']/class[@name='ViewSkeletonScreen.Builder']/method[@name='getMShimmer' and count(parameter)=0]"
			public unsafe bool MShimmer {
				[Register ("getMShimmer", "()Z", "")]
				get {
					const string __id = "getMShimmer.()Z";
					// Reads the Java boolean through getMShimmer. No value is cached here, so each
					// read crosses JNI.
					return _members_AE_Selvelia_Shared_Widget_Shimmer_Skeleton_ViewSkeletonScreen_Builder.InstanceMethods.InvokeNonvirtualBooleanMethod (__id, this, null);
				}
				[Register ("setMShimmer", "(Z)V", "")]
				set {
					const string __id = "setMShimmer.(Z)V";
					// The setter sends value as the single JNI argument and keeps no managed copy.
					var __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue (value);
					_members_AE_Selvelia_Shared_Widget_Shimmer_Skeleton_ViewSkeletonScreen_Builder.InstanceMethods.InvokeNonvirtualVoidMethod (__id, this, __args);
				}
			}

			// Metadata.xml XPath method reference: path="/api/package[@name='ae.selvelia.shared.widget.shimmer.skeleton']/class[@name='ViewSkeletonScreen.Builder']/method[@name='getMShimmerAngle' and count(parameter)=0]"
			public unsafe int MShimmerAngle {
				[Register ("getMShimmerAngle", "()I", "")]
				get {
					const string __id = "getMShimmerAngle.()I";
					// The angle is returned as a Java int without conversion. No range is checked
					// on the managed side.
					return _members_AE_Selvelia_Shared_Widget_Shimmer_Skeleton_ViewSkeletonScreen_Builder.InstanceMethods.InvokeNonvirtualInt32Method (__id, this, null);
				}
				[Register ("setMShimmerAngle", "(I)V", "")]
				set {
					const string __id = "setMShimmerAngle.(I)V";
					// Passes the int through unchanged. Any limits are left to the Java setter.
					var __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue (value);
					_members_AE_Selvelia_Shared_Widget_Shimmer_Skeleton_ViewSkeletonScreen_Builder.InstanceMethods.InvokeNonvirtualVoidMethod (__id, this, __args);
				}
			}

			// Metadata.xml XPath method reference: path="/api/package[@name='ae.selvelia.shared.widget.shimmer.skeleton']/class[@name='ViewSkeletonScreen.Builder']/method[@name='getMShimmerColor' and count(parameter)=0]"
			public unsafe int MShimmerColor {
				[Register ("getMShimmerColor", "()I", "")]
				get {
					const string __id = "getMShimmerColor.()I";
					// The colour is read and written as a plain int, with no conversion in either
					// direction.
					return _members_AE_Selvelia_Shared_Widget_Shimmer_Skeleton_ViewSkeletonScreen_Builder.InstanceMethods.InvokeNonvirtualInt32Method (__id, this, null);
				}
				[Register ("setMShimmerColor", "(I)V", "")]
				set {
					const string __id = "setMShimmerColor.(I)V";
					var __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue (value);
					_members_AE_Selvelia_Shared_Widget_Shimmer_Skeleton_ViewSkeletonScreen_Builder.InstanceMethods.InvokeNonvirtualVoidMethod (__id, this, __args);
				}
			}

			// Metadata.xml XPath method reference: path="/api/package[@name='ae.selvelia.shared.widget.shimmer.skeleton']/class[@name='ViewSkeletonScreen.Builder']/method[@name='getMShimmerDuration' and count(parameter)=0]"
			public unsafe int MShimmerDuration {
				[Register ("getMShimmerDuration", "()I", "")]
				get {
					const string __id = "getMShimmerDuration.()I";
					// The duration is an int passed through unchanged. The managed side attaches
					// no unit or bounds to it.
					return _members_AE_Selvelia_Shared_Widget_Shimmer_Skeleton_ViewSkeletonScreen_Builder.InstanceMethods.InvokeNonvirtualInt32Method (__id, this, null);
				}
				[Register ("setMShimmerDuration", "(I)V", "")]
				set {
					const string __id = "setMShimmerDuration.(I)V";
					var __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue (value);
					_members_AE_Selvelia_Shared_Widget_Shimmer_Skeleton_ViewSkeletonScreen_Builder.InstanceMethods.InvokeNonvirtualVoidMethod (__id, this, __args);
				}
			}

			// Metadata.xml XPath method reference: path="/api/package[@name='ae.selvelia.shared.widget.shimmer.skeleton']/class[@name='ViewSkeletonScreen.Builder']/method[@name='getMSkeletonLayoutResID' and count(parameter)=0]"
			public unsafe int MSkeletonLayoutResID {
				[Register ("getMSkeletonLayoutResID", "()I", "")]
				get {
					const string __id = "getMSkeletonLayoutResID.()I";
					// The layout resource ID is an int and is not validated before being sent or
					// after being read.
					return _members_AE_Selvelia_Shared_Widget_Shimmer_Skeleton_ViewSkeletonScreen_Builder.InstanceMethods.InvokeNonvirtualInt32Method (__id, this, null);
				}
				[Register ("setMSkeletonLayoutResID", "(I)V", "")]
				set {
					const string __id = "setMSkeletonLayoutResID.(I)V";
					var __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue (value);
					_members_AE_Selvelia_Shared_Widget_Shimmer_Skeleton_ViewSkeletonScreen_Builder.InstanceMethods.InvokeNonvirtualVoidMethod (__id, this, __args);
				}
			}

			// Metadata.xml XPath method reference: path="/api/package[@name='ae.selvelia.shared.widget.shimmer.skeleton']/class[@name='ViewSkeletonScreen.Builder']/method[@name='getMView' and count(parameter)=0]"
			public unsafe global::Android.Views.View? MView {
				// Only a getter is bound, so the view is read-only from managed code.
				[Register ("getMView", "()Landroid/view/View;", "")]
				get {
					const string __id = "getMView.()Landroid/view/View;";
					var __rm = _members_AE_Selvelia_Shared_Widget_Shimmer_Skeleton_ViewSkeletonScreen_Builder.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
					// A null Java result gives null. Otherwise the wrapper takes ownership of the
					// returned local reference.
					return global::Java.Lang.Object.GetObject<global::Android.Views.View> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath method reference: path="/api/package[@name='ae.selvelia.shared.widget.shimmer.skeleton']/class[@name='ViewSkeletonScreen.Builder']/method[@name='angle' and count(parameter)=1 and parameter[1][@type='int']]"
			[Register ("angle", "(I)Lae/selvelia/shared/widget/shimmer/skeleton/ViewSkeletonScreen$Builder;", "")]
			public unsafe global::AE.Selvelia.Shared.Widget.Shimmer.Skeleton.ViewSkeletonScreen.Builder Angle (int shimmerAngle)
			{
				const string __id = "angle.(I)Lae/selvelia/shared/widget/shimmer/skeleton/ViewSkeletonScreen$Builder;";
				var __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (shimmerAngle);
				// Sends the angle, then wraps whatever Builder reference Java returns. This lets
				// calls be chained.
				var __rm = _members_AE_Selvelia_Shared_Widget_Shimmer_Skeleton_ViewSkeletonScreen_Builder.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, __args);
				// The null-forgiving operator means a null return from Java is not caught here.
				return global::Java.Lang.Object.GetObject<global::AE.Selvelia.Shared.Widget.Shimmer.Skeleton.ViewSkeletonScreen.Builder> (__rm.Handle, JniHandleOwnership.TransferLocalRef)!;
			}

			// Metadata.xml XPath method reference: path="/api/package[@name='ae.selvelia.shared.widget.shimmer.skeleton']/class[@name='ViewSkeletonScreen.Builder']/method[@name='color' and count(parameter)=1 and parameter[1][@type='int']]"
			[Register ("color", "(I)Lae/selvelia/shared/widget/shimmer/skeleton/ViewSkeletonScreen$Builder;", "")]
			public unsafe global::AE.Selvelia.Shared.Widget.Shimmer.Skeleton.ViewSkeletonScreen.Builder Color (int shimmerColor)
			{
				const string __id = "color.(I)Lae/selvelia/shared/widget/shimmer/skeleton/ViewSkeletonScreen$Builder;";
				var __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (shimmerColor);
				// Same chaining pattern as Angle, with the colour int as the only argument.
				var __rm = _members_AE_Selvelia_Shared_Widget_Shimmer_Skeleton_ViewSkeletonScreen_Builder.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, __args);
				return global::Java.Lang.Object.GetObject<global::AE.Selvelia.Shared.Widget.Shimmer.Skeleton.ViewSkeletonScreen.Builder> (__rm.Handle, JniHandleOwnership.TransferLocalRef)!;
			}

			// Metadata.xml XPath method reference: path="/api/package[@name='ae.selvelia.shared.widget.shimmer.skeleton']/class[@name='ViewSkeletonScreen.Builder']/method[@name='duration' and count(parameter)=1 and parameter[1][@type='int']]"
			[Register ("duration", "(I)Lae/selvelia/shared/widget/shimmer/skeleton/ViewSkeletonScreen$Builder;", "")]
			public unsafe global::AE.Selvelia.Shared.Widget.Shimmer.Skeleton.ViewSkeletonScreen.Builder Duration (int shimmerDuration)
			{
				const string __id = "duration.(I)Lae/selvelia/shared/widget/shimmer/skeleton/ViewSkeletonScreen$Builder;";
				var __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (shimmerDuration);
				// Same chaining pattern, with the duration int as the only argument.
				var __rm = _members_AE_Selvelia_Shared_Widget_Shimmer_Skeleton_ViewSkeletonScreen_Builder.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, __args);
				return global::Java.Lang.Object.GetObject<global::AE.Selvelia.Shared.Widget.Shimmer.Skeleton.ViewSkeletonScreen.Builder> (__rm.Handle, JniHandleOwnership.TransferLocalRef)!;
			}

			// Metadata.xml XPath method reference: path="/api/package[@name='ae.selvelia.shared.widget.shimmer.skeleton']/class[@name='ViewSkeletonScreen.Builder']/method[@name='load' and count(parameter)=1 and parameter[1][@type='int']]"
			[Register ("load", "(I)Lae/selvelia/shared/widget/shimmer/skeleton/ViewSkeletonScreen$Builder;", "")]
			public unsafe global::AE.Selvelia.Shared.Widget.Shimmer.Skeleton.ViewSkeletonScreen.Builder Load (int skeletonLayoutResID)
			{
				const string __id = "load.(I)Lae/selvelia/shared/widget/shimmer/skeleton/ViewSkeletonScreen$Builder;";
				var __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (skeletonLayoutResID);
				// Same chaining pattern, sending the skeleton layout resource ID.
				var __rm = _members_AE_Selvelia_Shared_Widget_Shimmer_Skeleton_ViewSkeletonScreen_Builder.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, __args);
				return global::Java.Lang.Object.GetObject<global::AE.Selvelia.Shared.Widget.Shimmer.Skeleton.ViewSkeletonScreen.Builder> (__rm.Handle, JniHandleOwnership.TransferLocalRef)!;
			}

			// Metadata.xml XPath method reference: path="/api/package[@name='ae.selvelia.shared.widget.shimmer.skeleton']/class[@name='ViewSkeletonScreen.Builder']/method[@name='shimmer' and count(parameter)=1 and parameter[1][@type='boolean']]"
			[Register ("shimmer", "(Z)Lae/selvelia/shared/widget/shimmer/skeleton/ViewSkeletonScreen$Builder;", "")]
			public unsafe global::AE.Selvelia.Shared.Widget.Shimmer.Skeleton.ViewSkeletonScreen.Builder Shimmer (bool shimmer)
			{
				const string __id = "shimmer.(Z)Lae/selvelia/shared/widget/shimmer/skeleton/ViewSkeletonScreen$Builder;";
				var __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (shimmer);
				// Same chaining pattern, sending the boolean as a JNI boolean.
				var __rm = _members_AE_Selvelia_Shared_Widget_Shimmer_Skeleton_ViewSkeletonScreen_Builder.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, __args);
				return global::Java.Lang.Object.GetObject<global::AE.Selvelia.Shared.Widget.Shimmer.Skeleton.ViewSkeletonScreen.Builder> (__rm.Handle, JniHandleOwnership.TransferLocalRef)!;
			}

			// Metadata.xml XPath method reference: path="/api/package[@name='ae.selvelia.shared.widget.shimmer.skeleton']/class[@name='ViewSkeletonScreen.Builder']/method[@name='show' and count(parameter)=0]"
			[Register ("show", "()Lae/selvelia/shared/widget/shimmer/skeleton/ViewSkeletonScreen;", "")]
			public unsafe global::AE.Selvelia.Shared.Widget.Shimmer.Skeleton.ViewSkeletonScreen Show ()
			{
				const string __id = "show.()Lae/selvelia/shared/widget/shimmer/skeleton/ViewSkeletonScreen;";
				// Calls the Java show method on the Builder and wraps the ViewSkeletonScreen it
				// returns, taking ownership of the local reference. This is separate from the
				// screen's own Show.
				var __rm = _members_AE_Selvelia_Shared_Widget_Shimmer_Skeleton_ViewSkeletonScreen_Builder.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
				return global::Java.Lang.Object.GetObject<global::AE.Selvelia.Shared.Widget.Shimmer.Skeleton.ViewSkeletonScreen> (__rm.Handle, JniHandleOwnership.TransferLocalRef)!;
			}

		}

		/// <summary>
		/// Lookup table for the nested Java companion class. It is declared on the outer type and
		/// used by every Companion member.
		/// </summary>
		static readonly JniPeerMembers _members_AE_Selvelia_Shared_Widget_Shimmer_Skeleton_ViewSkeletonScreen_Companion = new XAPeerMembers ("ae/selvelia/shared/widget/shimmer/skeleton/ViewSkeletonScreen$Companion", typeof (ViewSkeletonScreen.Companion));
		// Metadata.xml XPath class reference: path="/api/package[@name='ae.selvelia.shared.widget.shimmer.skeleton']/class[@name='ViewSkeletonScreen.Companion']"
		[global::Android.Runtime.Register ("ae/selvelia/shared/widget/shimmer/skeleton/ViewSkeletonScreen$Companion", DoNotGenerateAcw=true)]
		public sealed partial class Companion : global::Java.Lang.Object {

			internal static new global::System.IntPtr class_ref {
				get {
					return _members_AE_Selvelia_Shared_Widget_Shimmer_Skeleton_ViewSkeletonScreen_Companion.JniPeerType.PeerReference.Handle;
				}
			}

			public override global::Java.Interop.JniPeerMembers JniPeerMembers {
				get {
					return _members_AE_Selvelia_Shared_Widget_Shimmer_Skeleton_ViewSkeletonScreen_Companion;
				}
			}

			protected override global::System.IntPtr ThresholdClass {
				get {
					return _members_AE_Selvelia_Shared_Widget_Shimmer_Skeleton_ViewSkeletonScreen_Companion.JniPeerType.PeerReference.Handle;
				}
			}

			protected override global::System.Type ThresholdType {
				get {
					return _members_AE_Selvelia_Shared_Widget_Shimmer_Skeleton_ViewSkeletonScreen_Companion.ManagedPeerType;
				}
			}

			/// <summary>
			/// Companion has only this internal constructor, so instances come only from wrapping
			/// Java references that already exist.
			/// </summary>
			internal Companion (global::System.IntPtr javaReference, global::Android.Runtime.JniHandleOwnership transfer) : base (javaReference, transfer) {}

		}

		// Metadata.xml XPath interface reference: path="/api/package[@name='ae.selvelia.shared.widget.shimmer.skeleton']/interface[@name='ISkeletonScreen']/method[@name='hide' and count(parameter)=0]"
		[Register ("hide", "()V", "")]
		public unsafe void Hide ()
		{
			const string __id = "hide.()V";
			// Implements ISkeletonScreen.Hide through the abstract-method path, so the call is
			// dispatched on the Java object. No arguments are sent.
			_members.InstanceMethods.InvokeAbstractVoidMethod (__id, this, null);
		}

		// Metadata.xml XPath interface reference: path="/api/package[@name='ae.selvelia.shared.widget.shimmer.skeleton']/interface[@name='ISkeletonScreen']/method[@name='show' and count(parameter)=0]"
		[Register ("show", "()V", "")]
		public unsafe void Show ()
		{
			const string __id = "show.()V";
			// Implements ISkeletonScreen.Show in the same way as Hide. Unlike Builder.Show, it
			// returns nothing and acts on an existing screen.
			_members.InstanceMethods.InvokeAbstractVoidMethod (__id, this, null);
		}
	}
}
