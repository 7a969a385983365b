/*
 * Concrete wrapper the runtime can instantiate when Java hands over a BaseFragment whose managed
 * subclass is unknown. Its LayoutId asks the Java object for getLayoutId instead of supplying a
 * value of its own.
 */
using System;
using Android.Runtime;

namespace AE.Selvelia.News.Fragment {

	[Register ("ae/selvelia/news/fragment/BaseFragment", DoNotGenerateAcw=true)]
	internal class BaseFragmentInvoker : BaseFragment {
		public BaseFragmentInvoker (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) {}

		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}
		static readonly global::Java.Interop.JniPeerMembers _members = new XAPeerMembers ("ae/selvelia/news/fragment/BaseFragment", typeof (BaseFragmentInvoker));
		protected override unsafe int LayoutId {
			[Register ("getLayoutId", "()I", "GetGetLayoutIdHandler")]
			get {
				const string __id = "getLayoutId.()I";
				// Abstract invoke dispatches through the object's Java class, which reaches
				// whatever getLayoutId that class implements.
				return _members.InstanceMethods.InvokeAbstractInt32Method (__id, this, null);
			}
		}

	}
}
