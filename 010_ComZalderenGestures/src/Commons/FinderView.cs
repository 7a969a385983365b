/*
 * Exposes a Java Android view class for a finder frame to C#, so managed code can create it, set
 * its colors, border, rounding and settings object, and ask it to update. Each method passes its
 * arguments through JNI to the Java method whose signature string it names. In the other
 * direction, for a managed subclass, Java calls enter static n_ handlers that look up the managed
 * instance and call the virtual C# method. The class holds no instance state of its own, so values
 * live in the Java object. Two methods have overloads, each with its own signature string and
 * handler.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Zalderen.Gestures.Commons {

	// Metadata.xml XPath class reference: path="/api/package[@name='com.zalderen.gestures.commons']/class[@name='FinderView']"
	[Obsolete ("This class is obsoleted in this android platform")]
	[global::Android.Runtime.Register ("com/zalderen/gestures/commons/FinderView", DoNotGenerateAcw=true)]
	public class FinderView : global::Android.Views.View {
		/// <summary>
		/// One peer-member table for every FinderView wrapper; each ID lookup below goes through it
		/// and is cached after the first use.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/zalderen/gestures/commons/FinderView", typeof (FinderView));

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
		/// Lets the runtime wrap a Java object that already exists without constructing another
		/// one; transfer states who owns the passed reference.
		/// </summary>
		protected FinderView (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		/// <summary>
		/// Cache fields and handlers exist per JNI signature, not per C# name, which is why the
		/// overloads of setBorderWidth and update each have their own.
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
			global::Com.Zalderen.Gestures.Commons.FinderView __this = global::Java.Lang.Object.GetObject<global::Com.Zalderen.Gestures.Commons.FinderView> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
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
			global::Com.Zalderen.Gestures.Commons.FinderView __this = global::Java.Lang.Object.GetObject<global::Com.Zalderen.Gestures.Commons.FinderView> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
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
			global::Com.Zalderen.Gestures.Commons.FinderView __this = global::Java.Lang.Object.GetObject<global::Com.Zalderen.Gestures.Commons.FinderView> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.SetBorderWidth (width);
		}
#pragma warning restore 0169

		/// <summary>
		/// Paired with the (IF)V overload; the int comes first and the float second, in both the
		/// delegate type and the Java signature.
		/// </summary>
		static Delegate cb_setBorderWidth_IF;
#pragma warning disable 0169
		static Delegate GetSetBorderWidth_IFHandler ()
		{
			if (cb_setBorderWidth_IF == null)
				cb_setBorderWidth_IF = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, int, float>) n_SetBorderWidth_IF);
			return cb_setBorderWidth_IF;
		}

		/// <summary>
		/// Parameters arrive in Java order, unit then width, and are forwarded in the same order,
		/// so overload resolution picks SetBorderWidth(int, float).
		/// </summary>
		static void n_SetBorderWidth_IF (IntPtr jnienv, IntPtr native__this, int unit, float width)
		{
			global::Com.Zalderen.Gestures.Commons.FinderView __this = global::Java.Lang.Object.GetObject<global::Com.Zalderen.Gestures.Commons.FinderView> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.SetBorderWidth (unit, width);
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
			global::Com.Zalderen.Gestures.Commons.FinderView __this = global::Java.Lang.Object.GetObject<global::Com.Zalderen.Gestures.Commons.FinderView> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.SetRounded (rounded);
		}
#pragma warning restore 0169

		/// <summary>
		/// Handler for setSettings, which receives an object argument and so resolves a second
		/// reference.
		/// </summary>
		static Delegate cb_setSettings_Lcom_zalderen_gestures_Settings_;
#pragma warning disable 0169
		static Delegate GetSetSettings_Lcom_zalderen_gestures_Settings_Handler ()
		{
			if (cb_setSettings_Lcom_zalderen_gestures_Settings_ == null)
				cb_setSettings_Lcom_zalderen_gestures_Settings_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_SetSettings_Lcom_zalderen_gestures_Settings_);
			return cb_setSettings_Lcom_zalderen_gestures_Settings_;
		}

		static void n_SetSettings_Lcom_zalderen_gestures_Settings_ (IntPtr jnienv, IntPtr native__this, IntPtr native_settings)
		{
			global::Com.Zalderen.Gestures.Commons.FinderView __this = global::Java.Lang.Object.GetObject<global::Com.Zalderen.Gestures.Commons.FinderView> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// A null Java settings argument becomes a null managed settings, which is passed on
			// unchanged.
			global::Com.Zalderen.Gestures.Settings settings = global::Java.Lang.Object.GetObject<global::Com.Zalderen.Gestures.Settings> (native_settings, JniHandleOwnership.DoNotTransfer);
			__this.SetSettings (settings);
		}
#pragma warning restore 0169

		/// <summary>
		/// Handler for the parameterless update; its delegate has only the environment and receiver
		/// parameters.
		/// </summary>
		static Delegate cb_update;
#pragma warning disable 0169
		static Delegate GetUpdateHandler ()
		{
			if (cb_update == null)
				cb_update = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr>) n_Update);
			return cb_update;
		}

		static void n_Update (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Zalderen.Gestures.Commons.FinderView __this = global::Java.Lang.Object.GetObject<global::Com.Zalderen.Gestures.Commons.FinderView> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.Update ();
		}
#pragma warning restore 0169

		/// <summary>
		/// Handler for update with a flag, kept separate from the parameterless one because the JNI
		/// signatures differ.
		/// </summary>
		static Delegate cb_update_Z;
#pragma warning disable 0169
		static Delegate GetUpdate_ZHandler ()
		{
			if (cb_update_Z == null)
				cb_update_Z = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, bool>) n_Update_Z);
			return cb_update_Z;
		}

		static void n_Update_Z (IntPtr jnienv, IntPtr native__this, bool animate)
		{
			global::Com.Zalderen.Gestures.Commons.FinderView __this = global::Java.Lang.Object.GetObject<global::Com.Zalderen.Gestures.Commons.FinderView> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.Update (animate);
		}
#pragma warning restore 0169

		// Metadata.xml XPath field reference: path="/api/package[@name='com.zalderen.gestures.commons']/class[@name='FinderView']/field[@name='DEFAULT_BACK_COLOR']"
		[Register ("DEFAULT_BACK_COLOR")]
		public static int DefaultBackColor {
			// Unlike the two constants below, this value is not a C# const: every read makes a JNI
			// static-field call, so it always reflects the Java class's current value.
			get {
				const string __id = "DEFAULT_BACK_COLOR.I";
			
					var __v = _members.StaticFields.GetInt32Value (__id);
					return __v;
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.zalderen.gestures.commons']/class[@name='FinderView']/field[@name='DEFAULT_BORDER_COLOR']"
		[Register ("DEFAULT_BORDER_COLOR")]
		public const int DefaultBorderColor = (int) -1;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.zalderen.gestures.commons']/class[@name='FinderView']/field[@name='DEFAULT_BORDER_WIDTH']"
		[Register ("DEFAULT_BORDER_WIDTH")]
		public const float DefaultBorderWidth = (float) 2.0;

		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.zalderen.gestures.commons']/class[@name='FinderView']/constructor[@name='FinderView' and count(parameter)=1 and parameter[1][@type='android.content.Context']]"
		[Register (".ctor", "(Landroid/content/Context;)V", "")]
		public unsafe FinderView (global::Android.Content.Context context) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// Non-zero only when the Java side created the object first and is building its
			// managed peer; skipping avoids a second Java instance.
			if (Handle != IntPtr.Zero)
				return;

			const string __id = "(Landroid/content/Context;)V";
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			// A null context is sent as a JNI null reference.
			__args [0] = new JniArgumentValue ((context == null) ? IntPtr.Zero : ((global::Java.Lang.Object) context).Handle);
			// The runtime type decides whether the plain Java class or the one registered for a
			// managed subclass is instantiated.
			var __r = _members.InstanceMethods.StartCreateInstance (__id, ((object) this).GetType (), __args);
			// Takes ownership of the new reference before FinishCreateInstance, so callbacks made
			// during the Java constructor can already find this peer.
			SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
			_members.InstanceMethods.FinishCreateInstance (__id, this, __args);
			// Keeps the context wrapper alive until the JNI calls return, so its handle is not
			// released while __args still holds it.
			global::System.GC.KeepAlive (context);
		}

		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.zalderen.gestures.commons']/class[@name='FinderView']/constructor[@name='FinderView' and count(parameter)=2 and parameter[1][@type='android.content.Context'] and parameter[2][@type='android.util.AttributeSet']]"
		[Register (".ctor", "(Landroid/content/Context;Landroid/util/AttributeSet;)V", "")]
		public unsafe FinderView (global::Android.Content.Context context, global::Android.Util.IAttributeSet attrs) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			if (Handle != IntPtr.Zero)
				return;

			const string __id = "(Landroid/content/Context;Landroid/util/AttributeSet;)V";
			JniArgumentValue* __args = stackalloc JniArgumentValue [2];
			__args [0] = new JniArgumentValue ((context == null) ? IntPtr.Zero : ((global::Java.Lang.Object) context).Handle);
			// A non-null attrs must be a Java.Lang.Object, or the cast throws InvalidCastException
			// before construction starts.
			__args [1] = new JniArgumentValue ((attrs == null) ? IntPtr.Zero : ((global::Java.Lang.Object) attrs).Handle);
			var __r = _members.InstanceMethods.StartCreateInstance (__id, ((object) this).GetType (), __args);
			SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
			_members.InstanceMethods.FinishCreateInstance (__id, this, __args);
			global::System.GC.KeepAlive (context);
			global::System.GC.KeepAlive (attrs);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.zalderen.gestures.commons']/class[@name='FinderView']/method[@name='setBackColor' and count(parameter)=1 and parameter[1][@type='int']]"
		[Register ("setBackColor", "(I)V", "GetSetBackColor_IHandler")]
		public virtual unsafe void SetBackColor (int color)
		{
			// The color is sent as a raw Java int, with no conversion here.
			const string __id = "setBackColor.(I)V";
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			__args [0] = new JniArgumentValue (color);
			try {
				// Virtual for a plain instance and non-virtual for a managed subclass, so a base
				// call from a C# override reaches the Java code instead of re-entering the
				// override.
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.zalderen.gestures.commons']/class[@name='FinderView']/method[@name='setBorderColor' and count(parameter)=1 and parameter[1][@type='int']]"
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

		// Metadata.xml XPath method reference: path="/api/package[@name='com.zalderen.gestures.commons']/class[@name='FinderView']/method[@name='setBorderWidth' and count(parameter)=1 and parameter[1][@type='float']]"
		[Register ("setBorderWidth", "(F)V", "GetSetBorderWidth_FHandler")]
		public virtual unsafe void SetBorderWidth (float width)
		{
			// The single-float overload, matched by its (F)V key.
			const string __id = "setBorderWidth.(F)V";
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			__args [0] = new JniArgumentValue (width);
			try {
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.zalderen.gestures.commons']/class[@name='FinderView']/method[@name='setBorderWidth' and count(parameter)=2 and parameter[1][@type='int'] and parameter[2][@type='float']]"
		[Register ("setBorderWidth", "(IF)V", "GetSetBorderWidth_IFHandler")]
		public virtual unsafe void SetBorderWidth (int unit, float width)
		{
			// The (IF)V key selects the two-argument Java overload; the unit is passed as an int
			// with no check on the managed side.
			const string __id = "setBorderWidth.(IF)V";
			JniArgumentValue* __args = stackalloc JniArgumentValue [2];
			// The order in __args must follow the signature: unit first, then width.
			__args [0] = new JniArgumentValue (unit);
			__args [1] = new JniArgumentValue (width);
			try {
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.zalderen.gestures.commons']/class[@name='FinderView']/method[@name='setRounded' and count(parameter)=1 and parameter[1][@type='boolean']]"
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

		// Metadata.xml XPath method reference: path="/api/package[@name='com.zalderen.gestures.commons']/class[@name='FinderView']/method[@name='setSettings' and count(parameter)=1 and parameter[1][@type='com.zalderen.gestures.Settings']]"
		[Register ("setSettings", "(Lcom/zalderen/gestures/Settings;)V", "GetSetSettings_Lcom_zalderen_gestures_Settings_Handler")]
		public virtual unsafe void SetSettings (global::Com.Zalderen.Gestures.Settings settings)
		{
			const string __id = "setSettings.(Lcom/zalderen/gestures/Settings;)V";
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			// A null settings argument reaches Java as a null reference.
			__args [0] = new JniArgumentValue ((settings == null) ? IntPtr.Zero : ((global::Java.Lang.Object) settings).Handle);
			try {
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
				// Placed in finally so the settings wrapper stays alive until Java returns, even
				// when the call throws.
				global::System.GC.KeepAlive (settings);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.zalderen.gestures.commons']/class[@name='FinderView']/method[@name='update' and count(parameter)=0]"
		[Register ("update", "()V", "GetUpdateHandler")]
		public virtual unsafe void Update ()
		{
			// The parameterless overload, keyed update.()V.
			const string __id = "update.()V";
			try {
				// With no parameters, null is passed instead of an argument array.
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, null);
			} finally {
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.zalderen.gestures.commons']/class[@name='FinderView']/method[@name='update' and count(parameter)=1 and parameter[1][@type='boolean']]"
		[Register ("update", "(Z)V", "GetUpdate_ZHandler")]
		public virtual unsafe void Update (bool animate)
		{
			// Keyed update.(Z)V, which is distinct from the parameterless overload above.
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
