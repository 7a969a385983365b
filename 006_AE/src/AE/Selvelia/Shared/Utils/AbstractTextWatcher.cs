/*
 * Wraps a Java text-watcher class so that managed code can subclass it and receive its three
 * text-change callbacks. The constructor and the Java-bound methods look up their class,
 * constructor and method IDs through the single static _members table. Calls travel in both
 * directions. When Java calls afterTextChanged, beforeTextChanged or onTextChanged, a cached
 * static delegate receives the raw JNI handles, finds the managed peer and calls the matching
 * virtual method, so a subclass override runs. When managed code calls a method that is not
 * overridden, the method marshals its arguments and invokes the Java method with virtual dispatch.
 * The string overloads wrap the text in a Java string and then take the same path.
 */
using System;
using Android.Runtime;
using Android.Text;
using Java.Interop;
using Java.Lang;

namespace AE.Selvelia.Shared.Utils {
	// Metadata.xml XPath class reference: path="/api/package[@name='ae.selvelia.shared.utils']/class[@name='AbstractTextWatcher']"
	[global::Android.Runtime.Register ("ae/selvelia/shared/utils/AbstractTextWatcher", DoNotGenerateAcw=true)]
	public abstract partial class AbstractTextWatcher : global::Java.Lang.Object, global::Android.Text.ITextWatcher {
		/// <summary>
		/// Binds this type to its Java class by JNI name. The class handle, the constructor and
		/// every Java method lookup in this type go through this one table.
		/// </summary>
		static readonly global::Java.Interop.JniPeerMembers _members = new global::Android.Runtime.XAPeerMembers ("ae/selvelia/shared/utils/AbstractTextWatcher", typeof (AbstractTextWatcher));

		internal static new global::System.IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get {
				return _members;
			}
		}

		/// <summary>
		/// ThresholdClass and ThresholdType give the base object the Java class and the managed
		/// type that this binding stands for.
		/// </summary>
		protected override global::System.IntPtr ThresholdClass {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		protected override global::System.Type ThresholdType {
			get {
				return _members.ManagedPeerType;
			}
		}

		/// <summary>
		/// Wraps a Java instance that already exists. The transfer argument says whether this
		/// wrapper takes over the reference it is given.
		/// </summary>
		protected AbstractTextWatcher (global::System.IntPtr javaReference, global::Android.Runtime.JniHandleOwnership transfer) : base (javaReference, transfer) {}

		// Metadata.xml XPath constructor reference: path="/api/package[@name='ae.selvelia.shared.utils']/class[@name='AbstractTextWatcher']/constructor[@name='AbstractTextWatcher' and count(parameter)=0]"
		[Register (".ctor", "()V", "")]
		public unsafe AbstractTextWatcher ()
			: base (global::System.IntPtr.Zero, global::Android.Runtime.JniHandleOwnership.DoNotTransfer)
		{
			const string __id = "()V";

			// If a handle is already bound, the Java object already exists and is not created a
			// second time.
			if (Handle != global::System.IntPtr.Zero)
				return;

			try {
				// Passing GetType() lets a managed subclass be created against its own runtime
				// type. The returned local reference is bound to this wrapper before
				// FinishCreateInstance completes construction.
				global::Java.Interop.JniObjectReference __o = _members.InstanceMethods.StartCreateInstance (__id, GetType (), null);
				SetHandle (__o.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance (__id, this, null);
			} finally {
			}
		}

		/// <summary>
		/// Delegate that Java's afterTextChanged reaches. It is built on first request and then
		/// reused.
		/// </summary>
		static Delegate? cb_afterTextChanged_Landroid_text_Editable_;
#pragma warning disable 0169
		/// <summary>
		/// This method is named as the connector in the Register attribute on AfterTextChanged. It
		/// creates the delegate only when the cache is still null.
		/// </summary>
		static Delegate GetAfterTextChanged_Landroid_text_Editable_Handler ()
		{
			if (cb_afterTextChanged_Landroid_text_Editable_ == null)
				cb_afterTextChanged_Landroid_text_Editable_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_AfterTextChanged_Landroid_text_Editable_);
			return cb_afterTextChanged_Landroid_text_Editable_;
		}

		/// <summary>
		/// Native entry point. It finds the managed peer for native__this and wraps the editable
		/// without taking ownership of either reference, because both belong to the caller. It then
		/// calls the virtual method so that any override runs. A zero native_s becomes a null s.
		/// </summary>
		static void n_AfterTextChanged_Landroid_text_Editable_ (global::System.IntPtr jnienv, global::System.IntPtr native__this, global::System.IntPtr native_s)
		{
			global::AE.Selvelia.Shared.Utils.AbstractTextWatcher __this = global::Java.Lang.Object.GetObject<global::AE.Selvelia.Shared.Utils.AbstractTextWatcher> (jnienv, native__this, global::Android.Runtime.JniHandleOwnership.DoNotTransfer)!;
			global::Android.Text.IEditable? s = global::Java.Lang.Object.GetObject<global::Android.Text.IEditable> (native_s, JniHandleOwnership.DoNotTransfer);
			__this.AfterTextChanged (s);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='ae.selvelia.shared.utils']/class[@name='AbstractTextWatcher']/method[@name='afterTextChanged' and count(parameter)=1 and parameter[1][@type='android.text.Editable']]"
		[Register ("afterTextChanged", "(Landroid/text/Editable;)V", "GetAfterTextChanged_Landroid_text_Editable_Handler")]
		public virtual unsafe void AfterTextChanged (global::Android.Text.IEditable? s)
		{
			const string __id = "afterTextChanged.(Landroid/text/Editable;)V";
			try {
				var __args = stackalloc JniArgumentValue [1];
				// A null s is sent as a zero handle, which Java receives as null.
				__args [0] = new JniArgumentValue (((global::Java.Lang.Object) s) == null ? IntPtr.Zero : ((global::Java.Lang.Object) s).Handle);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
				// Keeps s reachable until the Java call returns, so its handle stays valid for the
				// whole call.
				global::System.GC.KeepAlive (s);
			}
		}

		static Delegate? cb_beforeTextChanged_Ljava_lang_CharSequence_III;
#pragma warning disable 0169
		static Delegate GetBeforeTextChanged_Ljava_lang_CharSequence_IIIHandler ()
		{
			if (cb_beforeTextChanged_Ljava_lang_CharSequence_III == null)
				cb_beforeTextChanged_Ljava_lang_CharSequence_III = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLIII_V) n_BeforeTextChanged_Ljava_lang_CharSequence_III);
			return cb_beforeTextChanged_Ljava_lang_CharSequence_III;
		}

		/// <summary>
		/// Works the same way as the afterTextChanged entry point. start, count and after pass
		/// through unchanged as plain ints.
		/// </summary>
		static void n_BeforeTextChanged_Ljava_lang_CharSequence_III (global::System.IntPtr jnienv, global::System.IntPtr native__this, global::System.IntPtr native_s, int start, int count, int after)
		{
			global::AE.Selvelia.Shared.Utils.AbstractTextWatcher __this = global::Java.Lang.Object.GetObject<global::AE.Selvelia.Shared.Utils.AbstractTextWatcher> (jnienv, native__this, global::Android.Runtime.JniHandleOwnership.DoNotTransfer)!;
			global::Java.Lang.ICharSequence? s = global::Java.Lang.Object.GetObject<global::Java.Lang.ICharSequence> (native_s, JniHandleOwnership.DoNotTransfer);
			__this.BeforeTextChanged (s, start, count, after);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='ae.selvelia.shared.utils']/class[@name='AbstractTextWatcher']/method[@name='beforeTextChanged' and count(parameter)=4 and parameter[1][@type='java.lang.CharSequence'] and parameter[2][@type='int'] and parameter[3][@type='int'] and parameter[4][@type='int']]"
		[Register ("beforeTextChanged", "(Ljava/lang/CharSequence;III)V", "GetBeforeTextChanged_Ljava_lang_CharSequence_IIIHandler")]
		public virtual unsafe void BeforeTextChanged (global::Java.Lang.ICharSequence? s, int start, int count, int after)
		{
			const string __id = "beforeTextChanged.(Ljava/lang/CharSequence;III)V";
			// Creates a local reference for s, which is zero when s is null. The finally block
			// deletes it, so repeated calls do not pile up local references.
			IntPtr native_s = CharSequence.ToLocalJniHandle (s);
			try {
				var __args = stackalloc JniArgumentValue [4];
				__args [0] = new JniArgumentValue (native_s);
				__args [1] = new JniArgumentValue (start);
				__args [2] = new JniArgumentValue (count);
				__args [3] = new JniArgumentValue (after);
				// Virtual dispatch lets the Java class's own implementation, or a Java subclass's,
				// handle the call.
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
				JNIEnv.DeleteLocalRef (native_s);
				global::System.GC.KeepAlive (s);
			}
		}

		public void BeforeTextChanged (string? s, int start, int count, int after)
		{
			// The Java string exists only for the length of the call and is disposed afterwards. A
			// null string is passed on as a null sequence.
			var native_s = s == null ? null : new Java.Lang.String (s);
			BeforeTextChanged (native_s, start, count, after);
			if (native_s != null)
				native_s.Dispose ();
		}

		static Delegate? cb_onTextChanged_Ljava_lang_CharSequence_III;
#pragma warning disable 0169
		static Delegate GetOnTextChanged_Ljava_lang_CharSequence_IIIHandler ()
		{
			if (cb_onTextChanged_Ljava_lang_CharSequence_III == null)
				cb_onTextChanged_Ljava_lang_CharSequence_III = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLIII_V) n_OnTextChanged_Ljava_lang_CharSequence_III);
			return cb_onTextChanged_Ljava_lang_CharSequence_III;
		}

		/// <summary>
		/// Mirrors the beforeTextChanged entry point, but the ints arrive in the order start,
		/// before, count.
		/// </summary>
		static void n_OnTextChanged_Ljava_lang_CharSequence_III (global::System.IntPtr jnienv, global::System.IntPtr native__this, global::System.IntPtr native_s, int start, int before, int count)
		{
			global::AE.Selvelia.Shared.Utils.AbstractTextWatcher __this = global::Java.Lang.Object.GetObject<global::AE.Selvelia.Shared.Utils.AbstractTextWatcher> (jnienv, native__this, global::Android.Runtime.JniHandleOwnership.DoNotTransfer)!;
			global::Java.Lang.ICharSequence? s = global::Java.Lang.Object.GetObject<global::Java.Lang.ICharSequence> (native_s, JniHandleOwnership.DoNotTransfer);
			__this.OnTextChanged (s, start, before, count);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='ae.selvelia.shared.utils']/class[@name='AbstractTextWatcher']/method[@name='onTextChanged' and count(parameter)=4 and parameter[1][@type='java.lang.CharSequence'] and parameter[2][@type='int'] and parameter[3][@type='int'] and parameter[4][@type='int']]"
		[Register ("onTextChanged", "(Ljava/lang/CharSequence;III)V", "GetOnTextChanged_Ljava_lang_CharSequence_IIIHandler")]
		public virtual unsafe void OnTextChanged (global::Java.Lang.ICharSequence? s, int start, int before, int count)
		{
			const string __id = "onTextChanged.(Ljava/lang/CharSequence;III)V";
			// This local reference is deleted in the finally block, just as in BeforeTextChanged.
			IntPtr native_s = CharSequence.ToLocalJniHandle (s);
			try {
				var __args = stackalloc JniArgumentValue [4];
				__args [0] = new JniArgumentValue (native_s);
				__args [1] = new JniArgumentValue (start);
				__args [2] = new JniArgumentValue (before);
				__args [3] = new JniArgumentValue (count);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
				JNIEnv.DeleteLocalRef (native_s);
				global::System.GC.KeepAlive (s);
			}
		}

		public void OnTextChanged (string? s, int start, int before, int count)
		{
			// Same wrap, call and dispose sequence as the string overload of BeforeTextChanged.
			var native_s = s == null ? null : new Java.Lang.String (s);
			OnTextChanged (native_s, start, before, count);
			if (native_s != null)
				native_s.Dispose ();
		}

	}
}
