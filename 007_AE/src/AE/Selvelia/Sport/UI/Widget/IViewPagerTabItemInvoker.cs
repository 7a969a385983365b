/*
 * Wraps a Java object that implements the ViewPagerTabItem interface, so .NET code can call its
 * getTabText and createFragment through JNI. It also supplies static native callbacks that let
 * Java call those methods on a .NET implementation. Method IDs are resolved lazily against a
 * global reference to the object's runtime class, and Dispose releases that reference.
 */
using Android.Content;
using Android.OS;
using Android.Runtime;
using Java.Interop;
using Kotlin.Jvm.Functions;
using System;
using Messenger.Widgets.Android.Sport.Fragment;

namespace AE.Selvelia.Sport.UI.Widget
{
	[Register("ae/selvelia/sport/ui/widget/ViewPagerTabItem", DoNotGenerateAcw = true)]
	internal class IViewPagerTabItemInvoker : Java.Lang.Object, IViewPagerTabItem
	{
		private static readonly JniPeerMembers _members = new XAPeerMembers("ae/selvelia/sport/ui/widget/ViewPagerTabItem", typeof(IViewPagerTabItemInvoker));

		private static Delegate? cb_getTabText;
		private static Delegate? cb_createFragment;

		private IntPtr class_ref;
		private IntPtr id_getTabText;
		private IntPtr id_createFragment;

		private static IntPtr java_class_ref => _members.JniPeerType.PeerReference.Handle;

		public override JniPeerMembers JniPeerMembers => _members;

		protected override IntPtr ThresholdClass => class_ref;

		protected override Type ThresholdType => _members.ManagedPeerType;

		/// <summary>
		/// Validate checks the Java type before the base constructor adopts the handle. The
		/// object's class is then kept as a global reference for method lookups.
		/// </summary>
		public IViewPagerTabItemInvoker(IntPtr handle, JniHandleOwnership transfer) : base(Validate(handle), transfer)
		{
			IntPtr localClass = JNIEnv.GetObjectClass(Handle);
			class_ref = JNIEnv.NewGlobalRef(localClass);
			JNIEnv.DeleteLocalRef(localClass);
		}

		public static IViewPagerTabItem? GetObject(IntPtr handle, JniHandleOwnership transfer)
		{
			return Java.Lang.Object.GetObject<IViewPagerTabItem>(handle, transfer);
		}

		private static IntPtr Validate(IntPtr handle)
		{
			if (!JNIEnv.IsInstanceOf(handle, java_class_ref))
				throw new InvalidCastException(string.Format("Unable to convert instance of type '{0}' to type '{1}'.", JNIEnv.GetClassNameFromInstance(handle), "ae.selvelia.sport.ui.widget.ViewPagerTabItem"));
			return handle;
		}

		protected override void Dispose(bool disposing)
		{
			if (class_ref != IntPtr.Zero)
				JNIEnv.DeleteGlobalRef(class_ref);
			class_ref = IntPtr.Zero;
			base.Dispose(disposing);
		}

		/// <summary>
		/// Caches the wrapped delegate in a static field so it is built only once.
		/// GetCreateFragmentHandler does the same.
		/// </summary>
		private static Delegate GetGetTabTextHandler()
		{
			if (cb_getTabText == null)
				cb_getTabText = JNINativeWrapper.CreateDelegate(new _JniMarshal_PP_L(n_GetTabText));
			return cb_getTabText;
		}

		private static IntPtr n_GetTabText(IntPtr jnienv, IntPtr native__this)
		{
			var item = Java.Lang.Object.GetObject<IViewPagerTabItem>(jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// ToLocalJniHandle turns the managed char sequence into a new local reference, which
			// Java receives as the return value.
			return CharSequence.ToLocalJniHandle(item.TabTextFormatted);
		}

		public Java.Lang.ICharSequence? TabTextFormatted
		{
			get
			{
				if (id_getTabText == IntPtr.Zero)
					id_getTabText = JNIEnv.GetMethodID(class_ref, "getTabText", "()Ljava/lang/CharSequence;");
				// TransferLocalRef hands the returned local reference to the wrapper. GetObject
				// gives null when Java returns null.
				return Java.Lang.Object.GetObject<Java.Lang.ICharSequence>(JNIEnv.CallObjectMethod(Handle, id_getTabText), JniHandleOwnership.TransferLocalRef);
			}
		}

		private static Delegate GetCreateFragmentHandler()
		{
			if (cb_createFragment == null)
				cb_createFragment = JNINativeWrapper.CreateDelegate(new _JniMarshal_PP_L(n_CreateFragment));
			return cb_createFragment;
		}

		private static IntPtr n_CreateFragment(IntPtr jnienv, IntPtr native__this)
		{
			var item = Java.Lang.Object.GetObject<IViewPagerTabItem>(jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// The fragment built by the managed implementation is returned to Java as a local
			// reference.
			return JNIEnv.ToLocalJniHandle(item.CreateFragment());
		}

		public BaseFragment CreateFragment()
		{
			if (id_createFragment == IntPtr.Zero)
				id_createFragment = JNIEnv.GetMethodID(class_ref, "createFragment", "()Lae/selvelia/sport/fragment/BaseFragment;");
			return Java.Lang.Object.GetObject<BaseFragment>(JNIEnv.CallObjectMethod(Handle, id_createFragment), JniHandleOwnership.TransferLocalRef)!;
		}
	}
}
