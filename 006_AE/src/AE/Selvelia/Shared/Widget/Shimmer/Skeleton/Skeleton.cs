/*
 * Exposes a Java class through two members. Its static INSTANCE field holds a shared Skeleton
 * object, and its Bind method takes a view and returns a ViewSkeletonScreen.Builder. Managed code
 * gets the object through Instance and calls Bind on it, because the only constructor here
 * attaches to an existing handle.
 */
using System;
using Android.Runtime;
using Java.Interop;

#pragma warning disable 1591

	namespace AE.Selvelia.Shared.Widget.Shimmer.Skeleton {
	// Metadata.xml XPath class reference: path="/api/package[@name='ae.selvelia.shared.widget.shimmer.skeleton']/class[@name='Skeleton']"
	[global::Android.Runtime.Register ("ae/selvelia/shared/widget/shimmer/skeleton/Skeleton", DoNotGenerateAcw=true)]
	public sealed class Skeleton : global::Java.Lang.Object {

		/// <summary>
		/// Lookup table for the Java class; both the static field read and Bind resolve through it.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("ae/selvelia/shared/widget/shimmer/skeleton/Skeleton", typeof (Skeleton));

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
		/// Attaches a wrapper to an existing Java object; transfer says whether that wrapper takes
		/// over the reference.
		/// </summary>
		internal Skeleton (IntPtr javaReference, global::Android.Runtime.JniHandleOwnership transfer) : base (javaReference, transfer) {}
		// Metadata.xml XPath field reference: path="/api/package[@name='ae.selvelia.shared.widget.shimmer.skeleton']/class[@name='Skeleton']/field[@name='INSTANCE']"
		[global::Android.Runtime.Register ("INSTANCE")]
		public static global::AE.Selvelia.Shared.Widget.Shimmer.Skeleton.Skeleton Instance {
			get {
				// The field key combines the field name with its JNI type signature.
				const string __id = "INSTANCE.Lae/selvelia/shared/widget/shimmer/skeleton/Skeleton;";
			
				// The static field is read anew on every access. The value is wrapped as a
				// Skeleton, and ownership of the local reference passes to that wrapper.
				var __v = _members.StaticFields.GetObjectValue (__id);
				return global::Java.Lang.Object.GetObject<global::AE.Selvelia.Shared.Widget.Shimmer.Skeleton.Skeleton> (__v.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='ae.selvelia.shared.widget.shimmer.skeleton']/class[@name='Skeleton']/method[@name='bind' and count(parameter)=1 and parameter[1][@type='android.view.View']]"
		[global::Android.Runtime.Register ("bind", "(Landroid/view/View;)Lae/selvelia/shared/widget/shimmer/skeleton/ViewSkeletonScreen$Builder;", "")]
		public unsafe global::AE.Selvelia.Shared.Widget.Shimmer.Skeleton.ViewSkeletonScreen.Builder Bind (global::Android.Views.View view)
		{
			const string __id = "bind.(Landroid/view/View;)Lae/selvelia/shared/widget/shimmer/skeleton/ViewSkeletonScreen$Builder;";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// Although the parameter is not declared nullable, a null view is still passed to
				// Java as null rather than rejected here.
				__args [0] = new JniArgumentValue ((view == null) ? IntPtr.Zero : ((global::Java.Lang.Object) view).Handle);
				var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, __args);
				// The returned Java builder is wrapped as a ViewSkeletonScreen.Builder that owns
				// the local reference.
				return global::Java.Lang.Object.GetObject<global::AE.Selvelia.Shared.Widget.Shimmer.Skeleton.ViewSkeletonScreen.Builder> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				// Keeps the view wrapper alive until the Java call returns, so that its handle
				// stays valid during the call.
				GC.KeepAlive (view);
			}
		}

	}
}
#pragma warning restore 1591
