/*
 * Concrete wrapper for Java BaseThemeFragment instances that have no known managed subclass. Its
 * LayoutId calls the Java getLayoutId through the object's own class, so the Java implementation
 * supplies the value.
 */
using System;
using Android.Runtime;

namespace AE.Selvelia.News.Fragment {

	[Register ("ae/selvelia/news/fragment/BaseThemeFragment", DoNotGenerateAcw=true)]
	internal class BaseThemeFragmentInvoker : BaseThemeFragment {
		public BaseThemeFragmentInvoker (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) {}

		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}
		static readonly global::Java.Interop.JniPeerMembers _members = new XAPeerMembers ("ae/selvelia/news/fragment/BaseThemeFragment", typeof (BaseThemeFragmentInvoker));
		protected override unsafe int LayoutId {
			[Register ("getLayoutId", "()I", "GetGetLayoutIdHandler")]
			get {
				const string __id = "getLayoutId.()I";
				// The int comes straight back from Java, with nothing to wrap or free.
				return _members.InstanceMethods.InvokeAbstractInt32Method (__id, this, null);
			}
		}

	}
}
