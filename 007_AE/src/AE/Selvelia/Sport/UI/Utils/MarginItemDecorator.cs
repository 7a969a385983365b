/*
 * Wraps a Java RecyclerView item decoration built from two integers and lets managed code read
 * them back. The constructor creates the Java object through JNI from the two ints. LeftRight and
 * TopBottom call the Java getters on every read, so the values always come from the Java object
 * and are never cached on the managed side.
 */
using System;
using AndroidX.RecyclerView.Widget;
using Android.Runtime;
using Java.Interop;

namespace AE.Selvelia.Sport.UI.Utils {

	// Metadata.xml XPath class reference: path="/package[@name='ae.selvelia.sport.ui.utils']/class[@name='MarginItemDecorator']"
	[global::Android.Runtime.Register ("ae/selvelia/sport/ui/utils/MarginItemDecorator", DoNotGenerateAcw=true)]
	public sealed partial class MarginItemDecorator : global::AndroidX.RecyclerView.Widget.RecyclerView.ItemDecoration {

		static readonly JniPeerMembers _members = new XAPeerMembers ("ae/selvelia/sport/ui/utils/MarginItemDecorator", typeof (MarginItemDecorator));

		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		internal static IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		internal MarginItemDecorator (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		// Metadata.xml XPath constructor reference: path="/package[@name='ae.selvelia.sport.ui.utils']/class[@name='MarginItemDecorator']/constructor[@name='MarginItemDecorator' and count(parameter)=2 and parameter[1][@type='int'] and parameter[2][@type='int']]"
		[global::Android.Runtime.Register (".ctor", "(II)V", "")]
		public unsafe MarginItemDecorator (int topBottom, int leftRight) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// A handle is already set when this peer is being attached to an existing Java object,
			// so no second object is created.
			if (((global::Java.Lang.Object) this).Handle != IntPtr.Zero)
				return;

			// Only ints are passed, so unlike the object-taking constructors there is nothing to
			// keep alive and no try/finally.
			JniArgumentValue* __args = stackalloc JniArgumentValue [2];
			// The order, topBottom then leftRight, must match the Java (II)V constructor. Swapping
			// the arguments would still compile and would silently swap the values.
			__args [0] = new JniArgumentValue (topBottom);
			__args [1] = new JniArgumentValue (leftRight);
			var __r = _members.InstanceMethods.StartCreateInstance ("(II)V", this.GetType (), __args);
			SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
			_members.InstanceMethods.FinishCreateInstance ("(II)V", this, __args);
		}

		// Metadata.xml XPath method reference: path="/package[@name='ae.selvelia.sport.ui.utils']/class[@name='MarginItemDecorator']/method[@name='getLeftRight' and count(parameter)=0]"
		public unsafe int LeftRight {
			[global::Android.Runtime.Register ("getLeftRight", "()I", "")]
			get {
				const string __id = "getLeftRight.()I";
				// Passes null arguments because the getter takes none. The int comes back
				// directly, with no JNI reference to release.
				var __rm = _members.InstanceMethods.InvokeNonvirtualInt32Method (__id, this, null);
				return __rm;
			}
		}

		// Metadata.xml XPath method reference: path="/package[@name='ae.selvelia.sport.ui.utils']/class[@name='MarginItemDecorator']/method[@name='getTopBottom' and count(parameter)=0]"
		public unsafe int TopBottom {
			[global::Android.Runtime.Register ("getTopBottom", "()I", "")]
			get {
				const string __id = "getTopBottom.()I";
				// Like LeftRight, each read is a fresh JNI call. Code that reads this in a hot
				// loop pays that call every time.
				var __rm = _members.InstanceMethods.InvokeNonvirtualInt32Method (__id, this, null);
				return __rm;
			}
		}
	}
}
