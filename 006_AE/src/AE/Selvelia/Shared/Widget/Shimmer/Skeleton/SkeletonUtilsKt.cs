/*
 * Binds the Java class SceletonUtilsKt with no callable members, only the plumbing needed to wrap
 * a handle to such an object.
 */
using System;
using Android.Runtime;
using Java.Interop;

#pragma warning disable 1591

	namespace AE.Selvelia.Shared.Widget.Shimmer.Skeleton {
	// Metadata.xml XPath class reference: path="/api/package[@name='ae.selvelia.shared.widget.shimmer.skeleton']/class[@name='SceletonUtilsKt']"
	[global::Android.Runtime.Register ("ae/selvelia/shared/widget/shimmer/skeleton/SceletonUtilsKt", DoNotGenerateAcw=true)]
	public sealed class SceletonUtilsKt : global::Java.Lang.Object {
		/// <summary>
		/// Java class reference, resolved through _members.
		/// </summary>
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
		/// The only constructor wraps a Java object that already exists.
		/// </summary>
		internal SceletonUtilsKt (IntPtr javaReference, global::Android.Runtime.JniHandleOwnership transfer) : base (javaReference, transfer) {}

		/// <summary>
		/// Ties this managed type to the Java class name, which must match that class exactly.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("ae/selvelia/shared/widget/shimmer/skeleton/SceletonUtilsKt", typeof (SceletonUtilsKt));
	}
}
#pragma warning restore 1591
