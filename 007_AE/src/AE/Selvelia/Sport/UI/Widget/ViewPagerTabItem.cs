/*
 * Declares the .NET face of a Java interface with a tab text getter and a fragment factory, plus
 * an invoker that wraps Java implementers. Java calls reach managed implementations through
 * n_GetTabText and n_CreateFragment, which turn the managed result into a new local JNI reference
 * for Java to receive. Managed calls into Java go through the invoker. It caches method IDs per
 * instance, looked up against a global reference to the object's class that is taken at
 * construction and released in Dispose.
 */
using Android.Runtime;
using Java.Interop;

using System;

namespace AE.Selvelia.Sport.UI.Widget {
	// Metadata.xml XPath interface reference: path="/api/package[@name='ae.selvelia.sport.ui.widget']/interface[@name='ViewPagerTabItem']"
	[Register ("ae/selvelia/sport/ui/widget/ViewPagerTabItem", "", "AE.Selvelia.Sport.UI.Widget.IViewPagerTabItemInvoker")]
	public interface IViewPagerTabItem : IJavaObject {

		/// <summary>
		/// A property whose getter maps to Java's getTabText. Its type is ICharSequence, not
		/// string, so styled text can pass through.
		/// </summary>
		Java.Lang.ICharSequence? TabTextFormatted {
			// Metadata.xml XPath method reference: path="/api/package[@name='ae.selvelia.sport.ui.widget']/interface[@name='ViewPagerTabItem']/method[@name='getTabText' and count(parameter)=0]"
			[Register ("getTabText", "()Ljava/lang/CharSequence;", "GetGetTabTextHandler:AE.Selvelia.Sport.UI.Widget.IViewPagerTabItemInvoker, Messenger.Widgets.Android.Sport")] get;
		}
		// Metadata.xml XPath method reference: path="/api/package[@name='ae.selvelia.sport.ui.widget']/interface[@name='ViewPagerTabItem']/method[@name='createFragment' and count(parameter)=0]"
		[Register ("createFragment", "()Lae/selvelia/sport/fragment/BaseFragment;", "GetCreateFragmentHandler:AE.Selvelia.Sport.UI.Widget.IViewPagerTabItemInvoker, Messenger.Widgets.Android.Sport")]
		global::Messenger.Widgets.Android.Sport.Fragment.BaseFragment CreateFragment ();

	}

	[global::Android.Runtime.Register ("ae/selvelia/sport/ui/widget/ViewPagerTabItem", DoNotGenerateAcw=true)]
	internal class IViewPagerTabItemInvoker : global::Java.Lang.Object, IViewPagerTabItem {

		/// <summary>
		/// Looked up once, when the type is initialized. Validate checks handles against it before
		/// an invoker is built.
		/// </summary>
		static IntPtr java_class_ref = JNIEnv.FindClass ("ae/selvelia/sport/ui/widget/ViewPagerTabItem", true);

		/// <summary>
		/// Holds the object's own class, so the method IDs taken from it resolve to that
		/// implementation.
		/// </summary>
		IntPtr class_ref;

		public static new IViewPagerTabItem? GetObject (IntPtr handle, JniHandleOwnership transfer)
		{
			return global::Java.Lang.Object.GetObject<IViewPagerTabItem> (handle, transfer);
		}

		/// <summary>
		/// Runs before the base constructor receives the handle. A non-implementing object
		/// therefore throws an InvalidCastException naming its Java class, and no wrapper is built.
		/// </summary>
		static IntPtr Validate (IntPtr handle)
		{
			if (!JNIEnv.IsInstanceOf (handle, java_class_ref))
				throw new InvalidCastException (string.Format ("Unable to convert instance of type '{0}' to type '{1}'.",
							JNIEnv.GetClassNameFromInstance (handle), "ae.selvelia.sport.ui.widget.ViewPagerTabItem"));
			return handle;
		}

		/// <summary>
		/// Deletes the global class reference once and zeroes the field, so a repeated Dispose does
		/// nothing more.
		/// </summary>
		protected override void Dispose (bool disposing)
		{
			if (this.class_ref != IntPtr.Zero)
				JNIEnv.DeleteGlobalRef (this.class_ref);
			this.class_ref = IntPtr.Zero;
			base.Dispose (disposing);
		}

		public IViewPagerTabItemInvoker (IntPtr handle, JniHandleOwnership transfer) : base (Validate (handle), transfer)
		{
			// Promotes the short-lived local class reference to a global one for this invoker's
			// lifetime, then deletes the local reference.
			IntPtr local_ref = JNIEnv.GetObjectClass (((global::Java.Lang.Object) this).Handle);
			this.class_ref = JNIEnv.NewGlobalRef (local_ref);
			JNIEnv.DeleteLocalRef (local_ref);
		}

		/// <summary>
		/// Built on the first handler request and shared after that.
		/// </summary>
		static Delegate? cb_getTabText;
#pragma warning disable 0169
		static Delegate GetGetTabTextHandler ()
		{
			if (cb_getTabText == null)
				cb_getTabText = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetTabText);
			return cb_getTabText;
		}

		/// <summary>
		/// Java's getTabText call lands here. It returns a new local reference to the managed text;
		/// a null text gives a null reference.
		/// </summary>
		static IntPtr n_GetTabText (IntPtr jnienv, IntPtr native__this)
		{
			IViewPagerTabItem? __this = global::Java.Lang.Object.GetObject<AE.Selvelia.Sport.UI.Widget.IViewPagerTabItem> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (__this!.TabTextFormatted);
		}
#pragma warning restore 0169

		static Delegate? cb_createFragment;
#pragma warning disable 0169
		static Delegate GetCreateFragmentHandler ()
		{
			if (cb_createFragment == null)
				cb_createFragment = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_CreateFragment);
			return cb_createFragment;
		}

		/// <summary>
		/// Hands Java a new local reference to the fragment made by the managed CreateFragment.
		/// </summary>
		static IntPtr n_CreateFragment (IntPtr jnienv, IntPtr native__this)
		{
			IViewPagerTabItem? __this = global::Java.Lang.Object.GetObject<AE.Selvelia.Sport.UI.Widget.IViewPagerTabItem> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (__this!.CreateFragment ());
		}
#pragma warning restore 0169

		IntPtr id_createFragment;
		// Metadata.xml XPath method reference: path="/api/package[@name='ae.selvelia.sport.ui.widget']/interface[@name='ViewPagerTabItem']/method[@name='createFragment' and count(parameter)=0]"
		[Register ("createFragment", "()Lae/selvelia/sport/fragment/BaseFragment;", "GetCreateFragmentHandler:AE.Selvelia.Sport.UI.Widget.IViewPagerTabItemInvoker, Messenger.Widgets.Android.Sport")]
		public unsafe global::Messenger.Widgets.Android.Sport.Fragment.BaseFragment CreateFragment ()
		{
			// The JNI signature must keep the Java class name
			// ae/selvelia/sport/fragment/BaseFragment, even though the managed return type lives
			// in another namespace.
			if (id_createFragment == IntPtr.Zero)
				id_createFragment = JNIEnv.GetMethodID (class_ref, "createFragment", "()Lae/selvelia/sport/fragment/BaseFragment;");
			// The Java method takes no arguments, so no JValue array is built.
			var __rm = JNIEnv.CallObjectMethod (((global::Java.Lang.Object) this).Handle, id_createFragment);
			// TransferLocalRef makes the wrapper own the returned reference and release it later.
			return global::Java.Lang.Object.GetObject<global::Messenger.Widgets.Android.Sport.Fragment.BaseFragment> (__rm, JniHandleOwnership.TransferLocalRef)!;
		}

		/// <summary>
		/// Stays zero until the first read of TabTextFormatted on this invoker.
		/// </summary>
		IntPtr id_getTabText;
		public Java.Lang.ICharSequence? TabTextFormatted {
			// Metadata.xml XPath method reference: path="/api/package[@name='ae.selvelia.sport.ui.widget']/interface[@name='ViewPagerTabItem']/method[@name='getTabText' and count(parameter)=0]"
			[Register ("getTabText", "()Ljava/lang/CharSequence;", "GetGetTabTextHandler:AE.Selvelia.Sport.UI.Widget.IViewPagerTabItemInvoker, Messenger.Widgets.Android.Sport")]
			get {
				if (id_getTabText == IntPtr.Zero)
					id_getTabText = JNIEnv.GetMethodID (class_ref, "getTabText", "()Ljava/lang/CharSequence;");
				// Calls the object's getTabText with no arguments.
				var __rm = JNIEnv.CallObjectMethod (((global::Java.Lang.Object) this).Handle, id_getTabText);
				// The wrapper takes over the local reference, so it is not deleted here.
				return global::Java.Lang.Object.GetObject<Java.Lang.ICharSequence> (__rm, JniHandleOwnership.TransferLocalRef)!;
			}
		}

	}
}
