/*
 * Gives C# code access to a Java Android view class for a crop area: managed code constructs it
 * and calls its setters, and each call is passed through JNI to the Java method with the matching
 * name and signature. Calls also travel the other way. When the object's class is a managed
 * subclass, Java calling one of these methods enters a static n_ handler, which finds the managed
 * instance and calls the virtual C# method so that an override runs. One static _members table,
 * shared by all instances, resolves and caches the JNI IDs. The wrapper keeps no instance fields,
 * so all state lives in the Java object.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Zalderen.Gestures.Commons {
	// Metadata.xml XPath class reference: path="/api/package[@name='com.zalderen.gestures.commons']/class[@name='CropAreaView']"
	[global::Android.Runtime.Register ("com/zalderen/gestures/commons/CropAreaView", DoNotGenerateAcw=true)]
	public class CropAreaView : global::Android.Views.View {
		/// <summary>
		/// Peer-member table keyed by the Java class name; each constructor and method below
		/// resolves its JNI ID through it by a name-and-signature string, looked up once and then
		/// reused.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/zalderen/gestures/commons/CropAreaView", typeof (CropAreaView));

		/// <summary>
		/// Exposes the JNI class handle to other code in the same assembly; it returns the same
		/// reference as ThresholdClass.
		/// </summary>
		internal static IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		/// <summary>
		/// ThresholdClass and ThresholdType tell the base Java.Lang.Object which Java class and
		/// managed type this binding stands for; the runtime compares an instance's actual type
		/// against them to tell a plain wrapper from a managed subclass.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Used by the runtime when an existing Java object of this class reaches managed code and
		/// needs a wrapper: it adopts that reference instead of creating a new Java object, and
		/// transfer says whether the wrapper now owns the reference.
		/// </summary>
		protected CropAreaView (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}
		/// <summary>
		/// Cached delegate for the Java-to-managed path of setAspect; it stays null until the
		/// runtime first asks for the handler.
		/// </summary>
		static Delegate cb_setAspect_F;
#pragma warning disable 0169
		/// <summary>
		/// Named as the third argument of the Register attribute on SetAspect, so the runtime can
		/// find it by name when it registers native methods for a managed subclass; the delegate is
		/// built on the first call and reused after that.
		/// </summary>
		static Delegate GetSetAspect_FHandler ()
		{
			// JNINativeWrapper.CreateDelegate wraps n_SetAspect_F with exception handling at the
			// JNI boundary, so that a managed exception does not unwind straight through Java
			// frames.
			if (cb_setAspect_F == null)
				cb_setAspect_F = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, float>) n_SetAspect_F);
			return cb_setAspect_F;
		}

		/// <summary>
		/// Entry point Java calls when setAspect runs on an object whose class is a managed
		/// subclass; jnienv and native__this are the JNI environment and the Java receiver, and
		/// aspect arrives as a raw float.
		/// </summary>
		static void n_SetAspect_F (IntPtr jnienv, IntPtr native__this, float aspect)
		{
			// DoNotTransfer: the reference belongs to the Java caller's frame, so the lookup must
			// not delete it or take it over; it returns the managed peer already tied to that
			// object.
			global::Com.Zalderen.Gestures.Commons.CropAreaView __this = global::Java.Lang.Object.GetObject<global::Com.Zalderen.Gestures.Commons.CropAreaView> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// The call is virtual, so a subclass override of SetAspect runs here rather than the
			// binding's own body.
			__this.SetAspect (aspect);
		}
#pragma warning restore 0169

		/// <summary>
		/// The setBackColor, setBorderColor, setBorderWidth, setRounded, setRulesWidth and update
		/// handlers follow the setAspect pattern; each cache field belongs to one JNI signature,
		/// and its suffix (I, F, Z) must agree with the Register attribute on the matching method.
		/// </summary>
		static Delegate cb_setBackColor_I;
#pragma warning disable 0169
		static Delegate GetSetBackColor_IHandler ()
		{
			if (cb_setBackColor_I == null)
				cb_setBackColor_I = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, int>) n_SetBackColor_I);
			return cb_setBackColor_I;
		}

		static void n_SetBackColor_I (IntPtr jnienv, IntPtr native__this, int color)
		{
			global::Com.Zalderen.Gestures.Commons.CropAreaView __this = global::Java.Lang.Object.GetObject<global::Com.Zalderen.Gestures.Commons.CropAreaView> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.SetBackColor (color);
		}
#pragma warning restore 0169

		static Delegate cb_setBorderColor_I;
#pragma warning disable 0169
		static Delegate GetSetBorderColor_IHandler ()
		{
			if (cb_setBorderColor_I == null)
				cb_setBorderColor_I = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, int>) n_SetBorderColor_I);
			return cb_setBorderColor_I;
		}

		static void n_SetBorderColor_I (IntPtr jnienv, IntPtr native__this, int color)
		{
			global::Com.Zalderen.Gestures.Commons.CropAreaView __this = global::Java.Lang.Object.GetObject<global::Com.Zalderen.Gestures.Commons.CropAreaView> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.SetBorderColor (color);
		}
#pragma warning restore 0169

		static Delegate cb_setBorderWidth_F;
#pragma warning disable 0169
		static Delegate GetSetBorderWidth_FHandler ()
		{
			if (cb_setBorderWidth_F == null)
				cb_setBorderWidth_F = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, float>) n_SetBorderWidth_F);
			return cb_setBorderWidth_F;
		}

		static void n_SetBorderWidth_F (IntPtr jnienv, IntPtr native__this, float width)
		{
			global::Com.Zalderen.Gestures.Commons.CropAreaView __this = global::Java.Lang.Object.GetObject<global::Com.Zalderen.Gestures.Commons.CropAreaView> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.SetBorderWidth (width);
		}
#pragma warning restore 0169

		/// <summary>
		/// This is the only callback in the class that receives an object argument, so its handler
		/// must resolve two references instead of one.
		/// </summary>
		static Delegate cb_setImageView_Lcom_zalderen_gestures_views_GestureImageView_;
#pragma warning disable 0169
		static Delegate GetSetImageView_Lcom_zalderen_gestures_views_GestureImageView_Handler ()
		{
			if (cb_setImageView_Lcom_zalderen_gestures_views_GestureImageView_ == null)
				cb_setImageView_Lcom_zalderen_gestures_views_GestureImageView_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_SetImageView_Lcom_zalderen_gestures_views_GestureImageView_);
			return cb_setImageView_Lcom_zalderen_gestures_views_GestureImageView_;
		}

		static void n_SetImageView_Lcom_zalderen_gestures_views_GestureImageView_ (IntPtr jnienv, IntPtr native__this, IntPtr native_imageView)
		{
			global::Com.Zalderen.Gestures.Commons.CropAreaView __this = global::Java.Lang.Object.GetObject<global::Com.Zalderen.Gestures.Commons.CropAreaView> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// This lookup is also made with DoNotTransfer. A null Java argument comes through as
			// IntPtr.Zero and yields a null imageView, which is passed on unchanged.
			global::Com.Zalderen.Gestures.Views.GestureImageView imageView = global::Java.Lang.Object.GetObject<global::Com.Zalderen.Gestures.Views.GestureImageView> (native_imageView, JniHandleOwnership.DoNotTransfer);
			__this.SetImageView (imageView);
		}
#pragma warning restore 0169

		static Delegate cb_setRounded_Z;
#pragma warning disable 0169
		static Delegate GetSetRounded_ZHandler ()
		{
			if (cb_setRounded_Z == null)
				cb_setRounded_Z = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, bool>) n_SetRounded_Z);
			return cb_setRounded_Z;
		}

		static void n_SetRounded_Z (IntPtr jnienv, IntPtr native__this, bool rounded)
		{
			global::Com.Zalderen.Gestures.Commons.CropAreaView __this = global::Java.Lang.Object.GetObject<global::Com.Zalderen.Gestures.Commons.CropAreaView> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.SetRounded (rounded);
		}
#pragma warning restore 0169

		static Delegate cb_setRulesCount_II;
#pragma warning disable 0169
		static Delegate GetSetRulesCount_IIHandler ()
		{
			if (cb_setRulesCount_II == null)
				cb_setRulesCount_II = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, int, int>) n_SetRulesCount_II);
			return cb_setRulesCount_II;
		}

		/// <summary>
		/// Receives both counts from Java and forwards them in the order they arrive.
		/// </summary>
		static void n_SetRulesCount_II (IntPtr jnienv, IntPtr native__this, int horizontalRules, int verticalRules)
		{
			global::Com.Zalderen.Gestures.Commons.CropAreaView __this = global::Java.Lang.Object.GetObject<global::Com.Zalderen.Gestures.Commons.CropAreaView> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.SetRulesCount (horizontalRules, verticalRules);
		}
#pragma warning restore 0169

		static Delegate cb_setRulesWidth_F;
#pragma warning disable 0169
		static Delegate GetSetRulesWidth_FHandler ()
		{
			if (cb_setRulesWidth_F == null)
				cb_setRulesWidth_F = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, float>) n_SetRulesWidth_F);
			return cb_setRulesWidth_F;
		}

		static void n_SetRulesWidth_F (IntPtr jnienv, IntPtr native__this, float width)
		{
			global::Com.Zalderen.Gestures.Commons.CropAreaView __this = global::Java.Lang.Object.GetObject<global::Com.Zalderen.Gestures.Commons.CropAreaView> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.SetRulesWidth (width);
		}
#pragma warning restore 0169

		static Delegate cb_update_Z;
#pragma warning disable 0169
		static Delegate GetUpdate_ZHandler ()
		{
			if (cb_update_Z == null)
				cb_update_Z = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, bool>) n_Update_Z);
			return cb_update_Z;
		}

		/// <summary>
		/// The Java boolean arrives as a C# bool, because the delegate type declares that parameter
		/// as bool.
		/// </summary>
		static void n_Update_Z (IntPtr jnienv, IntPtr native__this, bool animate)
		{
			global::Com.Zalderen.Gestures.Commons.CropAreaView __this = global::Java.Lang.Object.GetObject<global::Com.Zalderen.Gestures.Commons.CropAreaView> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.Update (animate);
		}
#pragma warning restore 0169

		// Metadata.xml XPath field reference: path="/api/package[@name='com.zalderen.gestures.commons']/class[@name='CropAreaView']/field[@name='ORIGINAL_ASPECT']"
		[Register ("ORIGINAL_ASPECT")]
		public const float OriginalAspect = (float) -1;

		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.zalderen.gestures.commons']/class[@name='CropAreaView']/constructor[@name='CropAreaView' and count(parameter)=1 and parameter[1][@type='android.content.Context']]"
		[Register (".ctor", "(Landroid/content/Context;)V", "")]
		public unsafe CropAreaView (global::Android.Content.Context context) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// Handle is non-zero here only when the Java side created this object first and is now
			// building its managed peer; going on would create a second Java instance for the same
			// managed object.
			if (Handle != IntPtr.Zero)
				return;

			// This signature (one Context, returning void) selects which Java constructor runs.
			const string __id = "(Landroid/content/Context;)V";
			// The argument array is allocated on the stack and is valid only while this
			// constructor runs, so no heap allocation is made per construction.
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			// A null context is sent to Java as a JNI null reference rather than failing here.
			__args [0] = new JniArgumentValue ((context == null) ? IntPtr.Zero : ((global::Java.Lang.Object) context).Handle);
			// Passing the runtime type lets the peer table create an instance of the Java class
			// registered for a managed subclass when this object is one, instead of the plain Java
			// class.
			var __r = _members.InstanceMethods.StartCreateInstance (__id, ((object) this).GetType (), __args);
			// Takes ownership of the new local reference. It runs before FinishCreateInstance so
			// that any override the Java constructor calls back into can already find this managed
			// peer.
			SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
			// Completes construction using the same signature and arguments that were passed to
			// StartCreateInstance.
			_members.InstanceMethods.FinishCreateInstance (__id, this, __args);
			// Keeps the managed context wrapper alive until the JNI calls return, so a finalizer
			// cannot release its handle while the raw value in __args is still in use.
			global::System.GC.KeepAlive (context);
		}

		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.zalderen.gestures.commons']/class[@name='CropAreaView']/constructor[@name='CropAreaView' and count(parameter)=2 and parameter[1][@type='android.content.Context'] and parameter[2][@type='android.util.AttributeSet']]"
		[Register (".ctor", "(Landroid/content/Context;Landroid/util/AttributeSet;)V", "")]
		public unsafe CropAreaView (global::Android.Content.Context context, global::Android.Util.IAttributeSet attrs) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			if (Handle != IntPtr.Zero)
				return;

			const string __id = "(Landroid/content/Context;Landroid/util/AttributeSet;)V";
			JniArgumentValue* __args = stackalloc JniArgumentValue [2];
			__args [0] = new JniArgumentValue ((context == null) ? IntPtr.Zero : ((global::Java.Lang.Object) context).Handle);
			// A non-null attrs must be a Java.Lang.Object; otherwise this cast throws
			// InvalidCastException before any Java object is created.
			__args [1] = new JniArgumentValue ((attrs == null) ? IntPtr.Zero : ((global::Java.Lang.Object) attrs).Handle);
			var __r = _members.InstanceMethods.StartCreateInstance (__id, ((object) this).GetType (), __args);
			SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
			_members.InstanceMethods.FinishCreateInstance (__id, this, __args);
			global::System.GC.KeepAlive (context);
			global::System.GC.KeepAlive (attrs);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.zalderen.gestures.commons']/class[@name='CropAreaView']/method[@name='setAspect' and count(parameter)=1 and parameter[1][@type='float']]"
		[Register ("setAspect", "(F)V", "GetSetAspect_FHandler")]
		public virtual unsafe void SetAspect (float aspect)
		{
			// Method key: the Java name, a dot, then the JNI signature, where (F)V means one float
			// returning void. It must match the Java declaration exactly, or the lookup fails on
			// the first call. OriginalAspect, a C# const of -1, is built into callers' code when
			// they compile.
			const string __id = "setAspect.(F)V";
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			__args [0] = new JniArgumentValue (aspect);
			try {
				// For a plain instance this is a virtual JNI call. For a managed subclass it is
				// non-virtual, so the Java implementation runs and the call does not loop back
				// into the C# override.
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.zalderen.gestures.commons']/class[@name='CropAreaView']/method[@name='setBackColor' and count(parameter)=1 and parameter[1][@type='int']]"
		[Register ("setBackColor", "(I)V", "GetSetBackColor_IHandler")]
		public virtual unsafe void SetBackColor (int color)
		{
			// The color travels as a raw Java int; no conversion to or from a managed color type
			// happens here.
			const string __id = "setBackColor.(I)V";
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			__args [0] = new JniArgumentValue (color);
			try {
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.zalderen.gestures.commons']/class[@name='CropAreaView']/method[@name='setBorderColor' and count(parameter)=1 and parameter[1][@type='int']]"
		[Register ("setBorderColor", "(I)V", "GetSetBorderColor_IHandler")]
		public virtual unsafe void SetBorderColor (int color)
		{
			const string __id = "setBorderColor.(I)V";
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			__args [0] = new JniArgumentValue (color);
			try {
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.zalderen.gestures.commons']/class[@name='CropAreaView']/method[@name='setBorderWidth' and count(parameter)=1 and parameter[1][@type='float']]"
		[Register ("setBorderWidth", "(F)V", "GetSetBorderWidth_FHandler")]
		public virtual unsafe void SetBorderWidth (float width)
		{
			// The width is sent as a float, with no unit conversion on the managed side.
			const string __id = "setBorderWidth.(F)V";
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			__args [0] = new JniArgumentValue (width);
			try {
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.zalderen.gestures.commons']/class[@name='CropAreaView']/method[@name='setImageView' and count(parameter)=1 and parameter[1][@type='com.zalderen.gestures.views.GestureImageView']]"
		[Register ("setImageView", "(Lcom/zalderen/gestures/views/GestureImageView;)V", "GetSetImageView_Lcom_zalderen_gestures_views_GestureImageView_Handler")]
		public virtual unsafe void SetImageView (global::Com.Zalderen.Gestures.Views.GestureImageView imageView)
		{
			const string __id = "setImageView.(Lcom/zalderen/gestures/views/GestureImageView;)V";
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			// A null imageView reaches Java as a null reference.
			__args [0] = new JniArgumentValue ((imageView == null) ? IntPtr.Zero : ((global::Java.Lang.Object) imageView).Handle);
			try {
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
				// Placed in finally so the view wrapper stays alive until Java returns, even if
				// the call throws.
				global::System.GC.KeepAlive (imageView);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.zalderen.gestures.commons']/class[@name='CropAreaView']/method[@name='setRounded' and count(parameter)=1 and parameter[1][@type='boolean']]"
		[Register ("setRounded", "(Z)V", "GetSetRounded_ZHandler")]
		public virtual unsafe void SetRounded (bool rounded)
		{
			const string __id = "setRounded.(Z)V";
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			__args [0] = new JniArgumentValue (rounded);
			try {
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.zalderen.gestures.commons']/class[@name='CropAreaView']/method[@name='setRulesCount' and count(parameter)=2 and parameter[1][@type='int'] and parameter[2][@type='int']]"
		[Register ("setRulesCount", "(II)V", "GetSetRulesCount_IIHandler")]
		public virtual unsafe void SetRulesCount (int horizontalRules, int verticalRules)
		{
			const string __id = "setRulesCount.(II)V";
			JniArgumentValue* __args = stackalloc JniArgumentValue [2];
			// The order in __args must follow the (II)V signature, horizontal count first;
			// swapping the two lines would silently exchange the counts.
			__args [0] = new JniArgumentValue (horizontalRules);
			__args [1] = new JniArgumentValue (verticalRules);
			try {
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.zalderen.gestures.commons']/class[@name='CropAreaView']/method[@name='setRulesWidth' and count(parameter)=1 and parameter[1][@type='float']]"
		[Register ("setRulesWidth", "(F)V", "GetSetRulesWidth_FHandler")]
		public virtual unsafe void SetRulesWidth (float width)
		{
			const string __id = "setRulesWidth.(F)V";
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			__args [0] = new JniArgumentValue (width);
			try {
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.zalderen.gestures.commons']/class[@name='CropAreaView']/method[@name='update' and count(parameter)=1 and parameter[1][@type='boolean']]"
		[Register ("update", "(Z)V", "GetUpdate_ZHandler")]
		public virtual unsafe void Update (bool animate)
		{
			// Only the animate flag crosses to Java; nothing else is read from or stored in this
			// wrapper.
			const string __id = "update.(Z)V";
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			__args [0] = new JniArgumentValue (animate);
			try {
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
			}
		}

	}
}
