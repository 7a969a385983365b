/*
 * Exposes static Java methods that convert between dp and pixel values, with float and int
 * overloads, by calling them through JNI. Each wrapper packs its single argument into a
 * stack-allocated argument array and invokes the static method found by name and signature in the
 * shared member table. The conversion math runs on the Java side.
 */
using System;
using Android.Runtime;

namespace AE.Selvelia.Shared.Utils {
	//
	// The methods in this file provide methods to convert dp to pixels and pixels to dp
	//
	[global::Android.Runtime.Register ("ae/selvelia/shared/utils/DimensionsKt", DoNotGenerateAcw=true)]
	public sealed class DimensionsKt : global::Java.Lang.Object {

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

		internal DimensionsKt (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		[global::Android.Runtime.Register ("toDp", "(F)F", "")]
		public static unsafe float ToDp (float obj)
		{
			// Name and JNI signature joined; (F)F means one float in and a float back, and it must
			// match the Register attribute above.
			const string __id = "toDp.(F)F";
			// The stack buffer avoids a heap allocation and lives only for this call, which is why
			// the method is unsafe.
			var __args = stackalloc global::Java.Interop.JniArgumentValue [1];
			__args [0] = new global::Java.Interop.JniArgumentValue (obj);
			var __rm = _members.StaticMethods.InvokeSingleMethod (__id, __args);
			return __rm;
		}

		[global::Android.Runtime.Register ("toDp", "(I)I", "")]
		public static unsafe int ToDp (int obj)
		{
			const string __id = "toDp.(I)I";
			var __args = stackalloc global::Java.Interop.JniArgumentValue [1];
			__args [0] = new global::Java.Interop.JniArgumentValue (obj);
			var __rm = _members.StaticMethods.InvokeInt32Method (__id, __args);
			return __rm;
		}

		[global::Android.Runtime.Register ("toPx", "(F)F", "")]
		public static unsafe float ToPx (float obj)
		{
			const string __id = "toPx.(F)F";
			var __args = stackalloc global::Java.Interop.JniArgumentValue [1];
			__args [0] = new global::Java.Interop.JniArgumentValue (obj);
			var __rm = _members.StaticMethods.InvokeSingleMethod (__id, __args);
			return __rm;
		}

		[global::Android.Runtime.Register ("toPx", "(I)I", "")]
		public static unsafe int ToPx (int obj)
		{
			const string __id = "toPx.(I)I";
			var __args = stackalloc global::Java.Interop.JniArgumentValue [1];
			__args [0] = new global::Java.Interop.JniArgumentValue (obj);
			var __rm = _members.StaticMethods.InvokeInt32Method (__id, __args);
			return __rm;
		}

		/// <summary>
		/// Built once for the type and shared by every wrapper call.
		/// </summary>
		static readonly global::Java.Interop.JniPeerMembers _members =  new XAPeerMembers ("ae/selvelia/shared/utils/DimensionsKt", typeof (DimensionsKt));
	}
}
