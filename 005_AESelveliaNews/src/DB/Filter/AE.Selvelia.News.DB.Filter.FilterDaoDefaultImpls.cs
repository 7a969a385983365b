/*
 * Lets managed code call three static Java methods of the registered Java class. Each wrapper
 * turns the DAO and its Filter arguments into JNI handles, then calls the Java method through the
 * shared `_members` table using its JNI name and signature. The managed arguments are kept alive
 * until the call returns. The list overloads first copy the managed list into a local Java list
 * reference and delete that reference in `finally`.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace AE.Selvelia.News.DB.Filter
{
	[global::Android.Runtime.Register ("ae/selvelia/news/db/filter/FilterDao$DefaultImpls", DoNotGenerateAcw=true)]
	public sealed class FilterDaoDefaultImpls : global::Java.Lang.Object {
		/// <summary>
		/// JNI class handle, taken from the same peer-member table the static calls use.
		/// </summary>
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
		/// <summary>
		/// Links the Java class name to this managed type. Every static call and threshold property
		/// goes through it, so its name must match the `Register` attribute.
		/// </summary>
		static readonly global::Java.Interop.JniPeerMembers _members = new global::Android.Runtime.XAPeerMembers ("ae/selvelia/news/db/filter/FilterDao$DefaultImpls", typeof (FilterDaoDefaultImpls));

		/// <summary>
		/// The runtime uses this to wrap an existing Java handle; `transfer` says who owns that
		/// reference.
		/// </summary>
		internal FilterDaoDefaultImpls (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		[Register ("insertReplace", "(Lae/selvelia/news/db/filter/FilterDao;Lae/selvelia/news/db/filter/Filter;)V", "")]
		public static unsafe void InsertReplace (global::AE.Selvelia.News.DB.Filter.IFilterDao _this, global::AE.Selvelia.News.DB.Filter.Filter filter)
		{
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				// A null `_this` or `filter` is sent as a null JNI reference (`IntPtr.Zero`), and
				// the Java side decides how to handle it.
				__args [0] = new JniArgumentValue ((_this == null) ? IntPtr.Zero : ((global::Java.Lang.Object) _this).Handle);
				__args [1] = new JniArgumentValue ((filter == null) ? IntPtr.Zero : ((global::Java.Lang.Object) filter).Handle);
				_members.StaticMethods.InvokeVoidMethod ("insertReplace.(Lae/selvelia/news/db/filter/FilterDao;Lae/selvelia/news/db/filter/Filter;)V", __args);
			} finally {
				// Stops the GC from collecting a wrapper whose raw handle was passed to Java while
				// the call was still running.
				global::System.GC.KeepAlive (_this);
				global::System.GC.KeepAlive (filter);
			}
		}

		[Register ("insertReplace", "(Lae/selvelia/news/db/filter/FilterDao;Ljava/util/List;)V", "")]
		public static unsafe void InsertReplace (global::AE.Selvelia.News.DB.Filter.IFilterDao _this, global::System.Collections.Generic.IList<global::AE.Selvelia.News.DB.Filter.Filter> filters)
		{
			// Builds a Java list from `filters` and returns a local reference, which must be
			// deleted after the call.
			var native_filters = global::Android.Runtime.JavaList<global::AE.Selvelia.News.DB.Filter.Filter>.ToLocalJniHandle (filters);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue ((_this == null) ? IntPtr.Zero : ((global::Java.Lang.Object) _this).Handle);
				__args [1] = new JniArgumentValue (native_filters);
				_members.StaticMethods.InvokeVoidMethod ("insertReplace.(Lae/selvelia/news/db/filter/FilterDao;Ljava/util/List;)V", __args);
			} finally {
				// Runs in `finally`, so the local reference is released even when the Java call
				// throws; leaking one per call could fill the JNI local reference table.
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_filters);
				global::System.GC.KeepAlive (_this);
				global::System.GC.KeepAlive (filters);
			}
		}

		/// <summary>
		/// Marshals its arguments the same way as the list overload of `InsertReplace`; only the
		/// Java method it calls is different.
		/// </summary>
		[Register ("replaceAll", "(Lae/selvelia/news/db/filter/FilterDao;Ljava/util/List;)V", "")]
		public static unsafe void ReplaceAll (global::AE.Selvelia.News.DB.Filter.IFilterDao _this, global::System.Collections.Generic.IList<global::AE.Selvelia.News.DB.Filter.Filter> filters)
		{
			var native_filters = global::Android.Runtime.JavaList<global::AE.Selvelia.News.DB.Filter.Filter>.ToLocalJniHandle (filters);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue ((_this == null) ? IntPtr.Zero : ((global::Java.Lang.Object) _this).Handle);
				__args [1] = new JniArgumentValue (native_filters);
				_members.StaticMethods.InvokeVoidMethod ("replaceAll.(Lae/selvelia/news/db/filter/FilterDao;Ljava/util/List;)V", __args);
			} finally {
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_filters);
				global::System.GC.KeepAlive (_this);
				global::System.GC.KeepAlive (filters);
			}
		}

	}
}
