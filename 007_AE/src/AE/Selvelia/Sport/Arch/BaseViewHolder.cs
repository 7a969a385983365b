/*
 * Lets Java code and .NET code share one view holder type. BaseViewHolder keeps a single JNI peer
 * cache and creates its Java object from a View. Its static handler getter gives Java a delegate,
 * so Java's bind calls run the managed Bind override. BaseViewHolderInvoker wraps Java instances
 * that have no managed subclass. It sends Bind back into Java by calling the Java method on the
 * Java object.
 */
using Android.Runtime;
using Android.Views;
using AndroidX.RecyclerView.Widget;
using Java.Interop;

using System;

namespace AE.Selvelia.Sport.Arch {
	// Metadata.xml XPath class reference: path="/api/package[@name='ae.selvelia.sport.arch']/class[@name='BaseViewHolder']"
	[global::Android.Runtime.Register ("ae/selvelia/sport/arch/BaseViewHolder", DoNotGenerateAcw=true)]
	[global::Java.Interop.JavaTypeParameters (new string [] {"T"})]
	public abstract class BaseViewHolder : global::AndroidX.RecyclerView.Widget.RecyclerView.ViewHolder {
		// Caches the JNI class and method lookups for the Java class. class_ref, ThresholdClass
		// and JniPeerMembers all read through this one object.
		static readonly JniPeerMembers _members = new XAPeerMembers ("ae/selvelia/sport/arch/BaseViewHolder", typeof (BaseViewHolder));

		// Metadata.xml XPath method reference: path="/api/package[@name='ae.selvelia.sport.arch']/class[@name='BaseViewHolder']/method[@name='bind' and count(parameter)=1 and parameter[1][@type='T']]"
		[global::Android.Runtime.Register ("bind", "(Ljava/lang/Object;)V", "GetBind_Ljava_lang_Object_Handler")]
		public abstract void Bind (global::Java.Lang.Object item);

		internal static new IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		// ThresholdClass and ThresholdType together let the base type tell a call on this exact
		// type apart from a call on a managed subclass.
		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		// Only wraps an existing Java object. The transfer value decides whether this wrapper
		// takes ownership of the passed JNI reference.
		protected BaseViewHolder (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{}

		// Metadata.xml XPath constructor reference: path="/api/package[@name='ae.selvelia.sport.arch']/class[@name='BaseViewHolder']/constructor[@name='BaseViewHolder' and count(parameter)=1 and parameter[1][@type='android.view.View']]"
		[global::Android.Runtime.Register (".ctor", "(Landroid/view/View;)V", "")]
		public unsafe BaseViewHolder (global::Android.Views.View itemView)
			: base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// A non-zero handle means a Java peer is already attached, so a second Java instance
			// must not be created.
			if (Handle != IntPtr.Zero)
				return;

			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// A null itemView becomes a null JNI reference instead of throwing here. The Java
				// constructor decides what happens next.
				__args [0] = new JniArgumentValue ((itemView == null) ? IntPtr.Zero : ((global::Java.Lang.Object) itemView).Handle);
				// Passes the runtime type of this, so a managed subclass gets the peer class that
				// matches it. SetHandle must take over the returned local reference before
				// FinishCreateInstance runs, so that the constructor finishes on this object.
				var __r = _members.InstanceMethods.StartCreateInstance ("(Landroid/view/View;)V", ((object) this).GetType (), __args);
				SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance ("(Landroid/view/View;)V", this, __args);
			} finally {
				// Keeps itemView reachable until the JNI calls above have finished using its raw
				// handle.
				GC.KeepAlive (itemView);
			}
		}

#pragma warning disable 0169
		// Holds one delegate that is reused on every request. Because this static field keeps it
		// referenced, it is not collected while Java holds it.
		static Delegate cb_bind_Ljava_lang_Object_;
#pragma warning restore 0169

		// This getter is named in the Register attribute on Bind. It builds the callback on the
		// first request and returns the cached one after that.
		static Delegate GetBind_Ljava_lang_Object_Handler ()
		{
			if (cb_bind_Ljava_lang_Object_ == null)
				cb_bind_Ljava_lang_Object_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_Bind_Ljava_lang_Object_);
			return cb_bind_Ljava_lang_Object_;
		}

		// Java calls this entry point. It finds the managed peers for the Java object and the item
		// without taking ownership of either reference, then dispatches to the Bind override.
		static void n_Bind_Ljava_lang_Object_ (IntPtr jnienv, IntPtr native__this, IntPtr native_item)
		{
			global::AE.Selvelia.Sport.Arch.BaseViewHolder __this = global::Java.Lang.Object.GetObject<global::AE.Selvelia.Sport.Arch.BaseViewHolder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			global::Java.Lang.Object? item = global::Java.Lang.Object.GetObject<global::Java.Lang.Object> (native_item, JniHandleOwnership.DoNotTransfer)!;
			__this.Bind (item);
		}

	}

	/// <summary>
	/// Gives the abstract Bind a body for Java BaseViewHolder instances that have no managed
	/// subclass.
	/// </summary>
	[global::Android.Runtime.Register ("ae/selvelia/sport/arch/BaseViewHolder", DoNotGenerateAcw=true)]
	internal class BaseViewHolderInvoker : BaseViewHolder {

		/// <summary>
		/// A separate cache keyed to the invoker type, so that ManagedPeerType reports the invoker
		/// and not the abstract base.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("ae/selvelia/sport/arch/BaseViewHolder", typeof (BaseViewHolderInvoker));

		public BaseViewHolderInvoker (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) {}

		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='ae.selvelia.sport.arch']/class[@name='BaseViewHolder']/method[@name='bind' and count(parameter)=1 and parameter[1][@type='T']]"
		[global::Android.Runtime.Register ("bind", "(Ljava/lang/Object;)V", "GetBind_Ljava_lang_Object_Handler")]
		public override unsafe void Bind (global::Java.Lang.Object item)
		{
			// Makes a local JNI reference for item. The finally block deletes it, so repeated Bind
			// calls do not fill the local reference table.
			IntPtr native_item = JNIEnv.ToLocalJniHandle (item);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_item);
				// Dispatches virtually on the Java object, which reaches whatever bind its Java
				// class provides.
				_members.InstanceMethods.InvokeAbstractVoidMethod ("bind.(Ljava/lang/Object;)V", this, __args);
			} finally {
				JNIEnv.DeleteLocalRef (native_item);
				GC.KeepAlive (item);
			}
		}

	}
}
