/*
 * Gives managed code access to a static Kotlin getter on the Java class
 * ResponseFilterToFilterMapperKt, which returns a Function1 object. The class keeps only the JNI
 * peer members needed to find that static method, and uses no instance state.
 */
using System;
using Android.Runtime;

namespace AE.Selvelia.News.DB.Filter {

	[global::Android.Runtime.Register ("ae/selvelia/news/db/filter/ResponseFilterToFilterMapperKt", DoNotGenerateAcw=true)]
	public sealed class ResponseFilterToFilterMapperKt : global::Java.Lang.Object {
		static readonly global::Java.Interop.JniPeerMembers _members = new XAPeerMembers ("ae/selvelia/news/db/filter/ResponseFilterToFilterMapperKt", typeof (ResponseFilterToFilterMapperKt));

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
		/// Used when wrapping an existing Java reference; transfer sets whether the wrapper takes
		/// ownership of it.
		/// </summary>
		internal ResponseFilterToFilterMapperKt (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		public static unsafe global::Kotlin.Jvm.Functions.IFunction1 ResponseFilterToFilterMapper {
			[global::Android.Runtime.Register ("getResponseFilterToFilterMapper", "()Lkotlin/jvm/functions/Function1;", "")]
			get {
				const string __id = "getResponseFilterToFilterMapper.()Lkotlin/jvm/functions/Function1;";
			
				// Every read calls the static Java getter, found by the name and descriptor in
				// __id, with no caching on the managed side. The returned local reference goes to
				// the Function1 wrapper through TransferLocalRef.
				var __rm = _members.StaticMethods.InvokeObjectMethod (__id, null);
				return global::Java.Lang.Object.GetObject<global::Kotlin.Jvm.Functions.IFunction1> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}
	}
}
