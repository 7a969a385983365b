/*
 * Wraps a sealed Java class whose only managed entry point is a constructor taking a BaseFragment
 * and a PagerController. C# creates the Java object and then holds it by handle, and no methods
 * are exposed beyond the peer plumbing shared through _members.
 */
using System;
using System.CodeDom.Compiler;
using System.Runtime.CompilerServices;
using Android.Runtime;
using AE.Selvelia.Shared.Utils.Paging;
using AndroidX.Navigation;
using Java.Interop;
using Kotlin.Jvm.Functions;

namespace AE.Selvelia.News.Shared
{
	[Register("ae/selvelia/news/shared/PagerRetryController", DoNotGenerateAcw = true)]
	public sealed class PagerRetryController : Java.Lang.Object
	{
		internal static IntPtr class_ref => _members.JniPeerType.PeerReference.Handle;

		public override Java.Interop.JniPeerMembers JniPeerMembers => _members;

		protected override IntPtr ThresholdClass => _members.JniPeerType.PeerReference.Handle;

		protected override global::System.Type ThresholdType => _members.ManagedPeerType;

		/// <summary>
		/// Internal, so only the runtime uses it, to wrap a PagerRetryController returned from
		/// Java.
		/// </summary>
		internal PagerRetryController (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		static readonly JniPeerMembers _members = new XAPeerMembers ("ae/selvelia/news/shared/PagerRetryController", typeof (PagerRetryController));

		[Register (".ctor", "(Lae/selvelia/news/fragment/BaseFragment;Lae/selvelia/shared/utils/paging/PagerController;)V", "")]
		public unsafe PagerRetryController (AE.Selvelia.News.Fragment.BaseFragment fragment, AE.Selvelia.Shared.Utils.Paging.PagerController pagerController) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// An already-attached peer means the Java object exists, so no second one is created.
			if (Handle != IntPtr.Zero)
				return;

			const string __id = "(Lae/selvelia/news/fragment/BaseFragment;Lae/selvelia/shared/utils/paging/PagerController;)V";

			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue ((fragment == null) ? IntPtr.Zero : ((global::Java.Lang.Object) fragment).Handle);
				__args [1] = new JniArgumentValue ((pagerController == null) ? IntPtr.Zero : ((global::Java.Lang.Object) pagerController).Handle);
				// Both arguments go in the order the JNI signature declares; either may be null
				// and is then sent as a null Java reference. Because the class is sealed,
				// GetType() here is always PagerRetryController.
				var __r = _members.InstanceMethods.StartCreateInstance (__id, ((object) this).GetType (), __args);
				SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance (__id, this, __args);
			} finally {
				// Both wrappers stay reachable until construction returns, so their handles remain
				// valid during the call.
				GC.KeepAlive (fragment);
				GC.KeepAlive (pagerController);
			}
		}

	}
}
