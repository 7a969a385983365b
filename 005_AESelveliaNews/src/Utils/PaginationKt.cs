/*
 * Exposes one static Java function that takes a RecyclerView and returns a
 * RecyclerViewPaginationListener, so managed code can obtain that listener without constructing
 * it. The class is sealed and only the runtime can wrap an instance, so it serves purely as a
 * holder for the static call.
 */
using Android.Runtime;
using AndroidX.RecyclerView.Widget;
using Java.Interop;
using System;

namespace AE.Selvelia.News.Utils
{
	[Register("ae/selvelia/news/utils/PaginationKt", DoNotGenerateAcw = true)]
	public sealed class PaginationKt : Java.Lang.Object
	{
		internal static IntPtr class_ref {
			get => _members.JniPeerType.PeerReference.Handle;
		}

		public override JniPeerMembers JniPeerMembers {
			get => _members;
		}

		protected override IntPtr ThresholdClass {
			get => _members.JniPeerType.PeerReference.Handle;
		}

		protected override global::System.Type ThresholdType {
			get => _members.ManagedPeerType;
		}

		internal PaginationKt (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		static readonly JniPeerMembers _members = new XAPeerMembers ("ae/selvelia/news/utils/PaginationKt", typeof (PaginationKt));

		/// <summary>
		/// Calls the Java static method through the class handle in _members; the id string joins
		/// the method name and JNI signature, and a null view is passed as a null reference.
		/// </summary>
		[Register ("getPagination", "(Landroidx/recyclerview/widget/RecyclerView;)Lae/selvelia/news/utils/RecyclerViewPaginationListener;", "")]
		public static unsafe RecyclerViewPaginationListener GetPagination (RecyclerView obj)
		{
			const string __id = "getPagination.(Landroidx/recyclerview/widget/RecyclerView;)Lae/selvelia/news/utils/RecyclerViewPaginationListener;";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue ((obj == null) ? IntPtr.Zero : ((Java.Lang.Object) obj).Handle);
				var __rm = _members.StaticMethods.InvokeObjectMethod (__id, __args);
				// GetObject takes ownership of the returned local reference, reuses an existing
				// wrapper for that Java object if there is one, and returns null when Java returns
				// null.
				return Java.Lang.Object.GetObject<RecyclerViewPaginationListener> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				GC.KeepAlive (obj);
			}
		}

	}
}
