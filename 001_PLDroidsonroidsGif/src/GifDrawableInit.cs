/*
 * Exposes a Java builder class to C# and lets C# subclasses override its members, with each call
 * crossing JNI in one of two directions. A managed call such as From or Build packs its arguments
 * into JniArgumentValue slots, invokes the Java method of the same name through the shared
 * _members table using a name-plus-signature id, and wraps the returned local reference as a
 * managed peer. A Java call into a member that a C# subclass overrides arrives at the matching
 * static n_ method, which finds the managed peer for the Java this, runs the virtual member and
 * hands the result back as a new local JNI handle. Each n_ method is reached through a delegate
 * that its Get...Handler builds on first use and caches in a static field; the Register attribute
 * on the member names that handler. The setters and From overloads return a GifDrawableInit
 * according to their Java signature, but it is typed here as Java.Lang.Object.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace PL.Droidsonroids.Gif
{
	// Metadata.xml XPath class reference: path="/api/package[@name='pl.droidsonroids.gif']/class[@name='GifDrawableInit']"
	[global::Android.Runtime.Register ("pl/droidsonroids/gif/GifDrawableInit", DoNotGenerateAcw=true)]
	[global::Java.Interop.JavaTypeParameters (new string [] {"T extends pl.droidsonroids.gif.GifDrawableInit<T>"})]
	public abstract class GifDrawableInit : global::Java.Lang.Object {
		// _members holds the Java class reference and looks up method ids by strings such as
		// "build.()Lpl/droidsonroids/gif/GifDrawable;". Every property, method and the constructor
		// below call through it, so the class name here must match the one in the Register
		// attribute.
		static readonly JniPeerMembers _members = new XAPeerMembers ("pl/droidsonroids/gif/GifDrawableInit", typeof (GifDrawableInit));

		// Exposes the raw jclass handle that _members resolved, for other code in the assembly
		// that needs the Java class directly rather than an instance.
		internal static IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		// Returning the static table ties every instance, including subclass instances, to the
		// GifDrawableInit member lookups.
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		// ThresholdClass and ThresholdType both read from _members, so they always describe
		// GifDrawableInit itself, even when the runtime object is a C# subclass.
		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		// The managed type stored in _members, which is typeof(GifDrawableInit) from the field
		// initializer above.
		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		// Wraps a Java object that already exists. transfer says whether this wrapper takes over
		// javaReference (a TransferLocalRef or TransferGlobalRef value) or leaves it with the
		// caller (DoNotTransfer).
		protected GifDrawableInit (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		// Metadata.xml XPath constructor reference: path="/api/package[@name='pl.droidsonroids.gif']/class[@name='GifDrawableInit']/constructor[@name='GifDrawableInit' and count(parameter)=0]"
		[Register (".ctor", "()V", "")]
		public unsafe GifDrawableInit () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// The base constructor receives IntPtr.Zero, so Handle is non-zero here only if a
			// handle was attached during base construction, as when the Java object came first and
			// this peer is being activated for it. In that case no second Java instance is
			// created.
			if (Handle != IntPtr.Zero)
				return;

			try {
				// The class is abstract, so GetType() is always a C# subclass. Passing it lets the
				// Java object be created as that subclass's Java counterpart, and "()V" selects
				// the no-argument Java constructor.
				JniObjectReference __r = _members.InstanceMethods.StartCreateInstance ("()V", ((object) this).GetType (), null);
				// SetHandle runs before FinishCreateInstance, so any call the Java constructor
				// makes back into an overridden member can find this peer. TransferLocalRef lets
				// the wrapper take over and release the local reference returned by
				// StartCreateInstance.
				SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance ("()V", this, null);
			} finally {
			}
		}

		// Cached delegate for n_GetExecutor. It stays null until the runtime asks for it through
		// GetGetExecutorHandler, the handler named in the Register attribute on Executor.
		static Delegate cb_getExecutor;
#pragma warning disable 0169
		// Builds the delegate once and reuses it afterwards. JNINativeWrapper.CreateDelegate wraps
		// n_GetExecutor so that exceptions thrown by managed code pass through the runtime's
		// handling before control returns to Java.
		static Delegate GetGetExecutorHandler ()
		{
			if (cb_getExecutor == null)
				cb_getExecutor = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetExecutor);
			return cb_getExecutor;
		}

		// Runs when Java calls getExecutor on an object whose C# class overrides Executor.
		// DoNotTransfer leaves native__this owned by the Java caller.
		static IntPtr n_GetExecutor (IntPtr jnienv, IntPtr native__this)
		{
			global::PL.Droidsonroids.Gif.GifDrawableInit __this = global::Java.Lang.Object.GetObject<global::PL.Droidsonroids.Gif.GifDrawableInit> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// ToLocalJniHandle returns a new local reference for the Java caller to own, or
			// IntPtr.Zero when the override returns null.
			return JNIEnv.ToLocalJniHandle (__this.Executor);
		}
#pragma warning restore 0169

		// Reads getExecutor on the Java object. A C# subclass may override this property, and Java
		// callers then reach the override through n_GetExecutor.
		public virtual unsafe global::Java.Util.Concurrent.ScheduledThreadPoolExecutor Executor {
			// Metadata.xml XPath method reference: path="/api/package[@name='pl.droidsonroids.gif']/class[@name='GifDrawableInit']/method[@name='getExecutor' and count(parameter)=0]"
			[Register ("getExecutor", "()Ljava/util/concurrent/ScheduledThreadPoolExecutor;", "GetGetExecutorHandler")]
			get {
				// The id is the Java method name, a dot, and its JNI signature; it must match the
				// Register attribute exactly or the lookup fails at run time.
				const string __id = "getExecutor.()Ljava/util/concurrent/ScheduledThreadPoolExecutor;";
				try {
					// InvokeVirtualObjectMethod compares the runtime type of this with the type in
					// _members to choose between virtual and non-virtual dispatch. This keeps a C#
					// override that calls base.Executor from re-entering itself through
					// n_GetExecutor.
					JniObjectReference __result = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
					// GetObject takes over the local reference. It returns the existing peer when
					// one is registered for that Java object, a new wrapper otherwise, and null
					// when Java returned null.
					return global::Java.Lang.Object.GetObject<global::Java.Util.Concurrent.ScheduledThreadPoolExecutor> (__result.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}

		// Cached delegate for n_GetInputSource, created on first request in the same way as
		// cb_getExecutor.
		static Delegate cb_getInputSource;
#pragma warning disable 0169
		static Delegate GetGetInputSourceHandler ()
		{
			if (cb_getInputSource == null)
				cb_getInputSource = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetInputSource);
			return cb_getInputSource;
		}

		// Java-to-managed entry for getInputSource. The result is converted back to a local
		// handle, with null becoming IntPtr.Zero.
		static IntPtr n_GetInputSource (IntPtr jnienv, IntPtr native__this)
		{
			global::PL.Droidsonroids.Gif.GifDrawableInit __this = global::Java.Lang.Object.GetObject<global::PL.Droidsonroids.Gif.GifDrawableInit> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (__this.InputSource);
		}
#pragma warning restore 0169

		// Reads getInputSource from the Java object and wraps the returned reference as an
		// InputSource peer.
		public virtual unsafe global::PL.Droidsonroids.Gif.InputSource InputSource {
			// Metadata.xml XPath method reference: path="/api/package[@name='pl.droidsonroids.gif']/class[@name='GifDrawableInit']/method[@name='getInputSource' and count(parameter)=0]"
			[Register ("getInputSource", "()Lpl/droidsonroids/gif/InputSource;", "GetGetInputSourceHandler")]
			get {
				const string __id = "getInputSource.()Lpl/droidsonroids/gif/InputSource;";
				try {
					// Same call and ownership path as Executor: the local reference returned by
					// Java is taken over by GetObject below.
					JniObjectReference __result = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
					return global::Java.Lang.Object.GetObject<global::PL.Droidsonroids.Gif.InputSource> (__result.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}

		// Cached delegate for n_IsRenderingTriggeredOnDraw; its Func signature ends in bool
		// because the Java method returns a boolean.
		static Delegate cb_isRenderingTriggeredOnDraw;
#pragma warning disable 0169
		static Delegate GetIsRenderingTriggeredOnDrawHandler ()
		{
			if (cb_isRenderingTriggeredOnDraw == null)
				cb_isRenderingTriggeredOnDraw = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, bool>) n_IsRenderingTriggeredOnDraw);
			return cb_isRenderingTriggeredOnDraw;
		}

		// Returns the override's bool directly. Primitives cross JNI as values, so no handle
		// conversion is needed.
		static bool n_IsRenderingTriggeredOnDraw (IntPtr jnienv, IntPtr native__this)
		{
			global::PL.Droidsonroids.Gif.GifDrawableInit __this = global::Java.Lang.Object.GetObject<global::PL.Droidsonroids.Gif.GifDrawableInit> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.IsRenderingTriggeredOnDraw;
		}
#pragma warning restore 0169

		// Reads isRenderingTriggeredOnDraw. This is a third Java method, separate from the two
		// setter-style methods RenderingTriggeredOnDraw and SetRenderingTriggeredOnDraw below.
		public virtual unsafe bool IsRenderingTriggeredOnDraw {
			// Metadata.xml XPath method reference: path="/api/package[@name='pl.droidsonroids.gif']/class[@name='GifDrawableInit']/method[@name='isRenderingTriggeredOnDraw' and count(parameter)=0]"
			[Register ("isRenderingTriggeredOnDraw", "()Z", "GetIsRenderingTriggeredOnDrawHandler")]
			get {
				const string __id = "isRenderingTriggeredOnDraw.()Z";
				try {
					// A boolean comes back as a JNI primitive, so unlike the object getters there
					// is no local reference to wrap or release.
					bool __rm = _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, null);
					return __rm;
				} finally {
				}
			}
		}

		// Cached delegate for n_GetOldDrawable, built lazily like the other handler fields.
		static Delegate cb_getOldDrawable;
#pragma warning disable 0169
		static Delegate GetGetOldDrawableHandler ()
		{
			if (cb_getOldDrawable == null)
				cb_getOldDrawable = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetOldDrawable);
			return cb_getOldDrawable;
		}

		// Java-to-managed entry for getOldDrawable. DoNotTransfer leaves native__this with the
		// caller, and the returned GifDrawable becomes a new local handle.
		static IntPtr n_GetOldDrawable (IntPtr jnienv, IntPtr native__this)
		{
			global::PL.Droidsonroids.Gif.GifDrawableInit __this = global::Java.Lang.Object.GetObject<global::PL.Droidsonroids.Gif.GifDrawableInit> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (__this.OldDrawable);
		}
#pragma warning restore 0169

		// Reads getOldDrawable and wraps the result as a GifDrawable peer, or returns null when
		// Java returns null.
		public virtual unsafe global::PL.Droidsonroids.Gif.GifDrawable OldDrawable {
			// Metadata.xml XPath method reference: path="/api/package[@name='pl.droidsonroids.gif']/class[@name='GifDrawableInit']/method[@name='getOldDrawable' and count(parameter)=0]"
			[Register ("getOldDrawable", "()Lpl/droidsonroids/gif/GifDrawable;", "GetGetOldDrawableHandler")]
			get {
				const string __id = "getOldDrawable.()Lpl/droidsonroids/gif/GifDrawable;";
				try {
					JniObjectReference __result = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
					return global::Java.Lang.Object.GetObject<global::PL.Droidsonroids.Gif.GifDrawable> (__result.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}

		// Cached delegate for n_GetOptions.
		static Delegate cb_getOptions;
#pragma warning disable 0169
		static Delegate GetGetOptionsHandler ()
		{
			if (cb_getOptions == null)
				cb_getOptions = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetOptions);
			return cb_getOptions;
		}

		// Java-to-managed entry for getOptions, forwarding to the possibly overridden Options
		// property.
		static IntPtr n_GetOptions (IntPtr jnienv, IntPtr native__this)
		{
			global::PL.Droidsonroids.Gif.GifDrawableInit __this = global::Java.Lang.Object.GetObject<global::PL.Droidsonroids.Gif.GifDrawableInit> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (__this.Options);
		}
#pragma warning restore 0169

		// Options reads getOptions. The Java method options(GifOptions) is bound separately as
		// InvokeOptions, because C# cannot give a method the same name as this property.
		public virtual unsafe global::PL.Droidsonroids.Gif.GifOptions Options {
			// Metadata.xml XPath method reference: path="/api/package[@name='pl.droidsonroids.gif']/class[@name='GifDrawableInit']/method[@name='getOptions' and count(parameter)=0]"
			[Register ("getOptions", "()Lpl/droidsonroids/gif/GifOptions;", "GetGetOptionsHandler")]
			get {
				// The signature's return type Lpl/droidsonroids/gif/GifOptions; is the Java type
				// that GetObject wraps as GifOptions below.
				const string __id = "getOptions.()Lpl/droidsonroids/gif/GifOptions;";
				try {
					JniObjectReference __result = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
					return global::Java.Lang.Object.GetObject<global::PL.Droidsonroids.Gif.GifOptions> (__result.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}

		// Cached delegate for n_Build.
		static Delegate cb_build;
#pragma warning disable 0169
		static Delegate GetBuildHandler ()
		{
			if (cb_build == null)
				cb_build = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_Build);
			return cb_build;
		}

		// Runs when Java calls build on an object whose C# class overrides Build. The GifDrawable
		// the override returns goes back as a local handle.
		static IntPtr n_Build (IntPtr jnienv, IntPtr native__this)
		{
			global::PL.Droidsonroids.Gif.GifDrawableInit __this = global::Java.Lang.Object.GetObject<global::PL.Droidsonroids.Gif.GifDrawableInit> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (__this.Build ());
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='pl.droidsonroids.gif']/class[@name='GifDrawableInit']/method[@name='build' and count(parameter)=0]"
		[Register ("build", "()Lpl/droidsonroids/gif/GifDrawable;", "GetBuildHandler")]
		public virtual unsafe global::PL.Droidsonroids.Gif.GifDrawable Build ()
		{
			// Unlike the setters, which return Java.Lang.Object, Build returns a typed
			// GifDrawable, wrapped from the local reference that Java returns; a Java null becomes
			// null.
			const string __id = "build.()Lpl/droidsonroids/gif/GifDrawable;";
			try {
				JniObjectReference __result = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
				return global::Java.Lang.Object.GetObject<global::PL.Droidsonroids.Gif.GifDrawable> (__result.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
			}
		}

		// Cached delegate for the two-argument from(ContentResolver, Uri) callback. The field name
		// encodes the Java parameter types, so each from overload keeps its own delegate.
		static Delegate cb_from_Landroid_content_ContentResolver_Landroid_net_Uri_;
#pragma warning disable 0169
		static Delegate GetFrom_Landroid_content_ContentResolver_Landroid_net_Uri_Handler ()
		{
			if (cb_from_Landroid_content_ContentResolver_Landroid_net_Uri_ == null)
				cb_from_Landroid_content_ContentResolver_Landroid_net_Uri_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr, IntPtr>) n_From_Landroid_content_ContentResolver_Landroid_net_Uri_);
			return cb_from_Landroid_content_ContentResolver_Landroid_net_Uri_;
		}

		// Both arguments are wrapped with DoNotTransfer, because their references belong to the
		// Java caller for the duration of the call.
		static IntPtr n_From_Landroid_content_ContentResolver_Landroid_net_Uri_ (IntPtr jnienv, IntPtr native__this, IntPtr native_contentResolver, IntPtr native_uri)
		{
			global::PL.Droidsonroids.Gif.GifDrawableInit __this = global::Java.Lang.Object.GetObject<global::PL.Droidsonroids.Gif.GifDrawableInit> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Android.Content.ContentResolver contentResolver = global::Java.Lang.Object.GetObject<global::Android.Content.ContentResolver> (native_contentResolver, JniHandleOwnership.DoNotTransfer);
			global::Android.Net.Uri uri = global::Java.Lang.Object.GetObject<global::Android.Net.Uri> (native_uri, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (__this.From (contentResolver, uri));
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='pl.droidsonroids.gif']/class[@name='GifDrawableInit']/method[@name='from' and count(parameter)=2 and parameter[1][@type='android.content.ContentResolver'] and parameter[2][@type='android.net.Uri']]"
		[Register ("from", "(Landroid/content/ContentResolver;Landroid/net/Uri;)Lpl/droidsonroids/gif/GifDrawableInit;", "GetFrom_Landroid_content_ContentResolver_Landroid_net_Uri_Handler")]
		public virtual unsafe global::Java.Lang.Object From (global::Android.Content.ContentResolver contentResolver, global::Android.Net.Uri uri)
		{
			// Each of the nine From overloads is a separate Java method, chosen by this signature
			// string. Overriding one of them in C# does not affect calls to the others.
			const string __id = "from.(Landroid/content/ContentResolver;Landroid/net/Uri;)Lpl/droidsonroids/gif/GifDrawableInit;";
			try {
				// The argument block is allocated on the stack for this call only, which is why
				// these members are unsafe. Slot order must follow the parameter order in __id.
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				// A null argument becomes IntPtr.Zero, which Java receives as null. This wrapper
				// does not check for null itself.
				__args [0] = new JniArgumentValue ((contentResolver == null) ? IntPtr.Zero : ((global::Java.Lang.Object) contentResolver).Handle);
				__args [1] = new JniArgumentValue ((uri == null) ? IntPtr.Zero : ((global::Java.Lang.Object) uri).Handle);
				JniObjectReference __result = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
				// The Java signature returns GifDrawableInit, but the result is typed
				// Java.Lang.Object here, so a caller that needs the builder type must cast.
				return global::Java.Lang.Object.GetObject<global::Java.Lang.Object> (__result.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
			}
		}

		// Cached delegate for from(AssetFileDescriptor).
		static Delegate cb_from_Landroid_content_res_AssetFileDescriptor_;
#pragma warning disable 0169
		static Delegate GetFrom_Landroid_content_res_AssetFileDescriptor_Handler ()
		{
			if (cb_from_Landroid_content_res_AssetFileDescriptor_ == null)
				cb_from_Landroid_content_res_AssetFileDescriptor_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr>) n_From_Landroid_content_res_AssetFileDescriptor_);
			return cb_from_Landroid_content_res_AssetFileDescriptor_;
		}

		// Wraps the caller's AssetFileDescriptor reference without taking ownership, then forwards
		// it to the managed From override.
		static IntPtr n_From_Landroid_content_res_AssetFileDescriptor_ (IntPtr jnienv, IntPtr native__this, IntPtr native_assetFileDescriptor)
		{
			global::PL.Droidsonroids.Gif.GifDrawableInit __this = global::Java.Lang.Object.GetObject<global::PL.Droidsonroids.Gif.GifDrawableInit> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Android.Content.Res.AssetFileDescriptor assetFileDescriptor = global::Java.Lang.Object.GetObject<global::Android.Content.Res.AssetFileDescriptor> (native_assetFileDescriptor, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (__this.From (assetFileDescriptor));
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='pl.droidsonroids.gif']/class[@name='GifDrawableInit']/method[@name='from' and count(parameter)=1 and parameter[1][@type='android.content.res.AssetFileDescriptor']]"
		[Register ("from", "(Landroid/content/res/AssetFileDescriptor;)Lpl/droidsonroids/gif/GifDrawableInit;", "GetFrom_Landroid_content_res_AssetFileDescriptor_Handler")]
		public virtual unsafe global::Java.Lang.Object From (global::Android.Content.Res.AssetFileDescriptor assetFileDescriptor)
		{
			// Passes the descriptor's existing handle, so Java works on the same object that the
			// managed wrapper refers to.
			const string __id = "from.(Landroid/content/res/AssetFileDescriptor;)Lpl/droidsonroids/gif/GifDrawableInit;";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue ((assetFileDescriptor == null) ? IntPtr.Zero : ((global::Java.Lang.Object) assetFileDescriptor).Handle);
				JniObjectReference __result = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
				return global::Java.Lang.Object.GetObject<global::Java.Lang.Object> (__result.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
			}
		}

		// Cached delegate for from(AssetManager, String).
		static Delegate cb_from_Landroid_content_res_AssetManager_Ljava_lang_String_;
#pragma warning disable 0169
		static Delegate GetFrom_Landroid_content_res_AssetManager_Ljava_lang_String_Handler ()
		{
			if (cb_from_Landroid_content_res_AssetManager_Ljava_lang_String_ == null)
				cb_from_Landroid_content_res_AssetManager_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr, IntPtr>) n_From_Landroid_content_res_AssetManager_Ljava_lang_String_);
			return cb_from_Landroid_content_res_AssetManager_Ljava_lang_String_;
		}

		// Java-to-managed entry: the Java String argument is turned into a managed string before
		// the override is called.
		static IntPtr n_From_Landroid_content_res_AssetManager_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_assetManager, IntPtr native_assetName)
		{
			global::PL.Droidsonroids.Gif.GifDrawableInit __this = global::Java.Lang.Object.GetObject<global::PL.Droidsonroids.Gif.GifDrawableInit> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Android.Content.Res.AssetManager assetManager = global::Java.Lang.Object.GetObject<global::Android.Content.Res.AssetManager> (native_assetManager, JniHandleOwnership.DoNotTransfer);
			// GetString copies the Java string's characters into a managed string and leaves the
			// caller's reference alone.
			string assetName = JNIEnv.GetString (native_assetName, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (__this.From (assetManager, assetName));
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='pl.droidsonroids.gif']/class[@name='GifDrawableInit']/method[@name='from' and count(parameter)=2 and parameter[1][@type='android.content.res.AssetManager'] and parameter[2][@type='java.lang.String']]"
		[Register ("from", "(Landroid/content/res/AssetManager;Ljava/lang/String;)Lpl/droidsonroids/gif/GifDrawableInit;", "GetFrom_Landroid_content_res_AssetManager_Ljava_lang_String_Handler")]
		public virtual unsafe global::Java.Lang.Object From (global::Android.Content.Res.AssetManager assetManager, string assetName)
		{
			// NewString creates a Java copy of assetName as a local reference. The outer finally
			// deletes it even when the Java method throws, so repeated calls do not pile up local
			// references.
			IntPtr native_assetName = JNIEnv.NewString (assetName);
			try {
				const string __id = "from.(Landroid/content/res/AssetManager;Ljava/lang/String;)Lpl/droidsonroids/gif/GifDrawableInit;";
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [2];
					__args [0] = new JniArgumentValue ((assetManager == null) ? IntPtr.Zero : ((global::Java.Lang.Object) assetManager).Handle);
					// The string slot holds the new local reference, not a managed object handle,
					// so no null check on a wrapper is needed here.
					__args [1] = new JniArgumentValue (native_assetName);
					JniObjectReference __result = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
					return global::Java.Lang.Object.GetObject<global::Java.Lang.Object> (__result.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			} finally {
				JNIEnv.DeleteLocalRef (native_assetName);
			}
		}

		// Cached delegate for from(Resources, int); the int in the Func signature carries the
		// resource id as a primitive.
		static Delegate cb_from_Landroid_content_res_Resources_I;
#pragma warning disable 0169
		static Delegate GetFrom_Landroid_content_res_Resources_IHandler ()
		{
			if (cb_from_Landroid_content_res_Resources_I == null)
				cb_from_Landroid_content_res_Resources_I = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, int, IntPtr>) n_From_Landroid_content_res_Resources_I);
			return cb_from_Landroid_content_res_Resources_I;
		}

		// resourceId arrives as a plain int, so only the Resources reference needs wrapping.
		static IntPtr n_From_Landroid_content_res_Resources_I (IntPtr jnienv, IntPtr native__this, IntPtr native_resources, int resourceId)
		{
			global::PL.Droidsonroids.Gif.GifDrawableInit __this = global::Java.Lang.Object.GetObject<global::PL.Droidsonroids.Gif.GifDrawableInit> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Android.Content.Res.Resources resources = global::Java.Lang.Object.GetObject<global::Android.Content.Res.Resources> (native_resources, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (__this.From (resources, resourceId));
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='pl.droidsonroids.gif']/class[@name='GifDrawableInit']/method[@name='from' and count(parameter)=2 and parameter[1][@type='android.content.res.Resources'] and parameter[2][@type='int']]"
		[Register ("from", "(Landroid/content/res/Resources;I)Lpl/droidsonroids/gif/GifDrawableInit;", "GetFrom_Landroid_content_res_Resources_IHandler")]
		public virtual unsafe global::Java.Lang.Object From (global::Android.Content.Res.Resources resources, int resourceId)
		{
			// Java signature "(Landroid/content/res/Resources;I)": the second argument is a
			// primitive int.
			const string __id = "from.(Landroid/content/res/Resources;I)Lpl/droidsonroids/gif/GifDrawableInit;";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue ((resources == null) ? IntPtr.Zero : ((global::Java.Lang.Object) resources).Handle);
				// The id is passed by value as given; this wrapper does no range check, so zero or
				// negative ids reach Java unchanged.
				__args [1] = new JniArgumentValue (resourceId);
				JniObjectReference __result = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
				return global::Java.Lang.Object.GetObject<global::Java.Lang.Object> (__result.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
			}
		}

		// Cached delegate for from(byte[]).
		static Delegate cb_from_arrayB;
#pragma warning disable 0169
		static Delegate GetFrom_arrayBHandler ()
		{
			if (cb_from_arrayB == null)
				cb_from_arrayB = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr>) n_From_arrayB);
			return cb_from_arrayB;
		}

		static IntPtr n_From_arrayB (IntPtr jnienv, IntPtr native__this, IntPtr native_bytes)
		{
			global::PL.Droidsonroids.Gif.GifDrawableInit __this = global::Java.Lang.Object.GetObject<global::PL.Droidsonroids.Gif.GifDrawableInit> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// GetArray copies the Java array into a new managed byte[]. The override therefore
			// works on a copy, not on the Java array itself.
			byte[] bytes = (byte[]) JNIEnv.GetArray (native_bytes, JniHandleOwnership.DoNotTransfer, typeof (byte));
			IntPtr __ret = JNIEnv.ToLocalJniHandle (__this.From (bytes));
			// After the override returns, its changes are copied back into the Java array, so a
			// 4-byte array whose second element the override sets to 0 also ends with 0 there on
			// the Java side. Nothing is copied when the array is null.
			if (bytes != null)
				JNIEnv.CopyArray (bytes, native_bytes);
			return __ret;
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='pl.droidsonroids.gif']/class[@name='GifDrawableInit']/method[@name='from' and count(parameter)=1 and parameter[1][@type='byte[]']]"
		[Register ("from", "([B)Lpl/droidsonroids/gif/GifDrawableInit;", "GetFrom_arrayBHandler")]
		public virtual unsafe global::Java.Lang.Object From (byte[] bytes)
		{
			// NewArray copies bytes into a new Java byte[] held as a local reference, and the Java
			// method reads and writes that copy.
			IntPtr native_bytes = JNIEnv.NewArray (bytes);
			try {
				const string __id = "from.([B)Lpl/droidsonroids/gif/GifDrawableInit;";
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue (native_bytes);
					JniObjectReference __result = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
					return global::Java.Lang.Object.GetObject<global::Java.Lang.Object> (__result.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			} finally {
				// Java-side changes are copied back into bytes so the managed caller sees them,
				// and then the local reference is deleted. Both steps happen only when bytes is
				// not null.
				if (bytes != null) {
					JNIEnv.CopyArray (native_bytes, bytes);
					JNIEnv.DeleteLocalRef (native_bytes);
				}
			}
		}

		// Cached delegate for from(File).
		static Delegate cb_from_Ljava_io_File_;
#pragma warning disable 0169
		static Delegate GetFrom_Ljava_io_File_Handler ()
		{
			if (cb_from_Ljava_io_File_ == null)
				cb_from_Ljava_io_File_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr>) n_From_Ljava_io_File_);
			return cb_from_Ljava_io_File_;
		}

		// Wraps the caller's java.io.File reference without taking ownership, then calls the
		// managed From(File) override.
		static IntPtr n_From_Ljava_io_File_ (IntPtr jnienv, IntPtr native__this, IntPtr native_file)
		{
			global::PL.Droidsonroids.Gif.GifDrawableInit __this = global::Java.Lang.Object.GetObject<global::PL.Droidsonroids.Gif.GifDrawableInit> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Java.IO.File file = global::Java.Lang.Object.GetObject<global::Java.IO.File> (native_file, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (__this.From (file));
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='pl.droidsonroids.gif']/class[@name='GifDrawableInit']/method[@name='from' and count(parameter)=1 and parameter[1][@type='java.io.File']]"
		[Register ("from", "(Ljava/io/File;)Lpl/droidsonroids/gif/GifDrawableInit;", "GetFrom_Ljava_io_File_Handler")]
		public virtual unsafe global::Java.Lang.Object From (global::Java.IO.File file)
		{
			// The File's existing handle is passed through, so Java receives the same object, or
			// null when file is null.
			const string __id = "from.(Ljava/io/File;)Lpl/droidsonroids/gif/GifDrawableInit;";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue ((file == null) ? IntPtr.Zero : ((global::Java.Lang.Object) file).Handle);
				JniObjectReference __result = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
				return global::Java.Lang.Object.GetObject<global::Java.Lang.Object> (__result.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
			}
		}

		// Cached delegate for from(FileDescriptor).
		static Delegate cb_from_Ljava_io_FileDescriptor_;
#pragma warning disable 0169
		static Delegate GetFrom_Ljava_io_FileDescriptor_Handler ()
		{
			if (cb_from_Ljava_io_FileDescriptor_ == null)
				cb_from_Ljava_io_FileDescriptor_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr>) n_From_Ljava_io_FileDescriptor_);
			return cb_from_Ljava_io_FileDescriptor_;
		}

		// Java-to-managed entry for the FileDescriptor overload; ownership of
		// native_fileDescriptor stays with the Java caller.
		static IntPtr n_From_Ljava_io_FileDescriptor_ (IntPtr jnienv, IntPtr native__this, IntPtr native_fileDescriptor)
		{
			global::PL.Droidsonroids.Gif.GifDrawableInit __this = global::Java.Lang.Object.GetObject<global::PL.Droidsonroids.Gif.GifDrawableInit> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Java.IO.FileDescriptor fileDescriptor = global::Java.Lang.Object.GetObject<global::Java.IO.FileDescriptor> (native_fileDescriptor, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (__this.From (fileDescriptor));
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='pl.droidsonroids.gif']/class[@name='GifDrawableInit']/method[@name='from' and count(parameter)=1 and parameter[1][@type='java.io.FileDescriptor']]"
		[Register ("from", "(Ljava/io/FileDescriptor;)Lpl/droidsonroids/gif/GifDrawableInit;", "GetFrom_Ljava_io_FileDescriptor_Handler")]
		public virtual unsafe global::Java.Lang.Object From (global::Java.IO.FileDescriptor fileDescriptor)
		{
			// Passes the FileDescriptor's handle unchanged. Nothing is opened, closed or copied by
			// this wrapper.
			const string __id = "from.(Ljava/io/FileDescriptor;)Lpl/droidsonroids/gif/GifDrawableInit;";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue ((fileDescriptor == null) ? IntPtr.Zero : ((global::Java.Lang.Object) fileDescriptor).Handle);
				JniObjectReference __result = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
				return global::Java.Lang.Object.GetObject<global::Java.Lang.Object> (__result.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
			}
		}

		// Cached delegate for from(InputStream). The managed override receives a System.IO.Stream
		// instead of a Java stream type.
		static Delegate cb_from_Ljava_io_InputStream_;
#pragma warning disable 0169
		static Delegate GetFrom_Ljava_io_InputStream_Handler ()
		{
			if (cb_from_Ljava_io_InputStream_ == null)
				cb_from_Ljava_io_InputStream_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr>) n_From_Ljava_io_InputStream_);
			return cb_from_Ljava_io_InputStream_;
		}

		static IntPtr n_From_Ljava_io_InputStream_ (IntPtr jnienv, IntPtr native__this, IntPtr native_inputStream)
		{
			global::PL.Droidsonroids.Gif.GifDrawableInit __this = global::Java.Lang.Object.GetObject<global::PL.Droidsonroids.Gif.GifDrawableInit> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// InputStreamInvoker.FromJniHandle presents the caller's Java InputStream as a
			// System.IO.Stream, so reads by the override go to that Java stream.
			global::System.IO.Stream inputStream = global::Android.Runtime.InputStreamInvoker.FromJniHandle (native_inputStream, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (__this.From (inputStream));
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='pl.droidsonroids.gif']/class[@name='GifDrawableInit']/method[@name='from' and count(parameter)=1 and parameter[1][@type='java.io.InputStream']]"
		[Register ("from", "(Ljava/io/InputStream;)Lpl/droidsonroids/gif/GifDrawableInit;", "GetFrom_Ljava_io_InputStream_Handler")]
		public virtual unsafe global::Java.Lang.Object From (global::System.IO.Stream inputStream)
		{
			// InputStreamAdapter.ToLocalJniHandle wraps inputStream in a Java InputStream that
			// reads from it, so Java reads go to the managed stream. The outer finally deletes
			// that local reference after the call.
			IntPtr native_inputStream = global::Android.Runtime.InputStreamAdapter.ToLocalJniHandle (inputStream);
			try {
				const string __id = "from.(Ljava/io/InputStream;)Lpl/droidsonroids/gif/GifDrawableInit;";
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue (native_inputStream);
					JniObjectReference __result = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
					return global::Java.Lang.Object.GetObject<global::Java.Lang.Object> (__result.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			} finally {
				JNIEnv.DeleteLocalRef (native_inputStream);
			}
		}

		// Cached delegate for from(String), which takes a file path.
		static Delegate cb_from_Ljava_lang_String_;
#pragma warning disable 0169
		static Delegate GetFrom_Ljava_lang_String_Handler ()
		{
			if (cb_from_Ljava_lang_String_ == null)
				cb_from_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr>) n_From_Ljava_lang_String_);
			return cb_from_Ljava_lang_String_;
		}

		// The Java path string is copied into a managed string before the override is called; the
		// caller's reference is not deleted.
		static IntPtr n_From_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_filePath)
		{
			global::PL.Droidsonroids.Gif.GifDrawableInit __this = global::Java.Lang.Object.GetObject<global::PL.Droidsonroids.Gif.GifDrawableInit> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			string filePath = JNIEnv.GetString (native_filePath, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (__this.From (filePath));
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='pl.droidsonroids.gif']/class[@name='GifDrawableInit']/method[@name='from' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[Register ("from", "(Ljava/lang/String;)Lpl/droidsonroids/gif/GifDrawableInit;", "GetFrom_Ljava_lang_String_Handler")]
		public virtual unsafe global::Java.Lang.Object From (string filePath)
		{
			// NewString creates a Java copy of filePath as a local reference, and the outer
			// finally deletes it whether the call returns or throws.
			IntPtr native_filePath = JNIEnv.NewString (filePath);
			try {
				const string __id = "from.(Ljava/lang/String;)Lpl/droidsonroids/gif/GifDrawableInit;";
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue (native_filePath);
					JniObjectReference __result = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
					return global::Java.Lang.Object.GetObject<global::Java.Lang.Object> (__result.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			} finally {
				JNIEnv.DeleteLocalRef (native_filePath);
			}
		}

		// Cached delegate for from(ByteBuffer).
		static Delegate cb_from_Ljava_nio_ByteBuffer_;
#pragma warning disable 0169
		static Delegate GetFrom_Ljava_nio_ByteBuffer_Handler ()
		{
			if (cb_from_Ljava_nio_ByteBuffer_ == null)
				cb_from_Ljava_nio_ByteBuffer_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr>) n_From_Ljava_nio_ByteBuffer_);
			return cb_from_Ljava_nio_ByteBuffer_;
		}

		// Wraps the caller's ByteBuffer reference as a managed peer without taking ownership.
		static IntPtr n_From_Ljava_nio_ByteBuffer_ (IntPtr jnienv, IntPtr native__this, IntPtr native_byteBuffer)
		{
			global::PL.Droidsonroids.Gif.GifDrawableInit __this = global::Java.Lang.Object.GetObject<global::PL.Droidsonroids.Gif.GifDrawableInit> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Java.Nio.ByteBuffer byteBuffer = global::Java.Lang.Object.GetObject<global::Java.Nio.ByteBuffer> (native_byteBuffer, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (__this.From (byteBuffer));
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='pl.droidsonroids.gif']/class[@name='GifDrawableInit']/method[@name='from' and count(parameter)=1 and parameter[1][@type='java.nio.ByteBuffer']]"
		[Register ("from", "(Ljava/nio/ByteBuffer;)Lpl/droidsonroids/gif/GifDrawableInit;", "GetFrom_Ljava_nio_ByteBuffer_Handler")]
		public virtual unsafe global::Java.Lang.Object From (global::Java.Nio.ByteBuffer byteBuffer)
		{
			// The buffer is passed by reference, so unlike From(byte[]) nothing is copied in
			// either direction by this wrapper.
			const string __id = "from.(Ljava/nio/ByteBuffer;)Lpl/droidsonroids/gif/GifDrawableInit;";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue ((byteBuffer == null) ? IntPtr.Zero : ((global::Java.Lang.Object) byteBuffer).Handle);
				JniObjectReference __result = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
				return global::Java.Lang.Object.GetObject<global::Java.Lang.Object> (__result.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
			}
		}

		// Cached delegate for the Java method options(GifOptions), exposed in C# as InvokeOptions.
		static Delegate cb_options_Lpl_droidsonroids_gif_GifOptions_;
#pragma warning disable 0169
		static Delegate GetInvokeOptions_Lpl_droidsonroids_gif_GifOptions_Handler ()
		{
			if (cb_options_Lpl_droidsonroids_gif_GifOptions_ == null)
				cb_options_Lpl_droidsonroids_gif_GifOptions_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr>) n_InvokeOptions_Lpl_droidsonroids_gif_GifOptions_);
			return cb_options_Lpl_droidsonroids_gif_GifOptions_;
		}

		// Runs when Java calls options on an object whose C# class overrides InvokeOptions.
		static IntPtr n_InvokeOptions_Lpl_droidsonroids_gif_GifOptions_ (IntPtr jnienv, IntPtr native__this, IntPtr native_options)
		{
			global::PL.Droidsonroids.Gif.GifDrawableInit __this = global::Java.Lang.Object.GetObject<global::PL.Droidsonroids.Gif.GifDrawableInit> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::PL.Droidsonroids.Gif.GifOptions options = global::Java.Lang.Object.GetObject<global::PL.Droidsonroids.Gif.GifOptions> (native_options, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (__this.InvokeOptions (options));
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='pl.droidsonroids.gif']/class[@name='GifDrawableInit']/method[@name='options' and count(parameter)=1 and parameter[1][@type='pl.droidsonroids.gif.GifOptions']]"
		[Register ("options", "(Lpl/droidsonroids/gif/GifOptions;)Lpl/droidsonroids/gif/GifDrawableInit;", "GetInvokeOptions_Lpl_droidsonroids_gif_GifOptions_Handler")]
		public virtual unsafe global::Java.Lang.Object InvokeOptions (global::PL.Droidsonroids.Gif.GifOptions options)
		{
			// Calls the Java method named options. The Register attribute maps that name to
			// InvokeOptions, so the signature must keep the Java name.
			const string __id = "options.(Lpl/droidsonroids/gif/GifOptions;)Lpl/droidsonroids/gif/GifDrawableInit;";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue ((options == null) ? IntPtr.Zero : ((global::Java.Lang.Object) options).Handle);
				JniObjectReference __result = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
				return global::Java.Lang.Object.GetObject<global::Java.Lang.Object> (__result.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
			}
		}

		// Cached delegate for renderingTriggeredOnDraw(boolean).
		static Delegate cb_renderingTriggeredOnDraw_Z;
#pragma warning disable 0169
		static Delegate GetRenderingTriggeredOnDraw_ZHandler ()
		{
			if (cb_renderingTriggeredOnDraw_Z == null)
				cb_renderingTriggeredOnDraw_Z = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, bool, IntPtr>) n_RenderingTriggeredOnDraw_Z);
			return cb_renderingTriggeredOnDraw_Z;
		}

		// The bool argument arrives as a primitive and is passed straight to the override.
		static IntPtr n_RenderingTriggeredOnDraw_Z (IntPtr jnienv, IntPtr native__this, bool isRenderingTriggeredOnDraw)
		{
			global::PL.Droidsonroids.Gif.GifDrawableInit __this = global::Java.Lang.Object.GetObject<global::PL.Droidsonroids.Gif.GifDrawableInit> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (__this.RenderingTriggeredOnDraw (isRenderingTriggeredOnDraw));
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='pl.droidsonroids.gif']/class[@name='GifDrawableInit']/method[@name='renderingTriggeredOnDraw' and count(parameter)=1 and parameter[1][@type='boolean']]"
		[Register ("renderingTriggeredOnDraw", "(Z)Lpl/droidsonroids/gif/GifDrawableInit;", "GetRenderingTriggeredOnDraw_ZHandler")]
		public virtual unsafe global::Java.Lang.Object RenderingTriggeredOnDraw (bool isRenderingTriggeredOnDraw)
		{
			// Binds the Java method renderingTriggeredOnDraw. SetRenderingTriggeredOnDraw binds a
			// differently named Java method with the same argument, so overriding one in C# leaves
			// calls to the other unchanged.
			const string __id = "renderingTriggeredOnDraw.(Z)Lpl/droidsonroids/gif/GifDrawableInit;";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// The bool goes into the slot as a JNI boolean value; no reference is created or
				// released for it.
				__args [0] = new JniArgumentValue (isRenderingTriggeredOnDraw);
				JniObjectReference __result = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
				return global::Java.Lang.Object.GetObject<global::Java.Lang.Object> (__result.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
			}
		}

		// Cached delegate for sampleSize(int).
		static Delegate cb_sampleSize_I;
#pragma warning disable 0169
		static Delegate GetSampleSize_IHandler ()
		{
			if (cb_sampleSize_I == null)
				cb_sampleSize_I = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, int, IntPtr>) n_SampleSize_I);
			return cb_sampleSize_I;
		}

		// Java-to-managed entry: the int is forwarded unchanged to the SampleSize override.
		static IntPtr n_SampleSize_I (IntPtr jnienv, IntPtr native__this, int sampleSize)
		{
			global::PL.Droidsonroids.Gif.GifDrawableInit __this = global::Java.Lang.Object.GetObject<global::PL.Droidsonroids.Gif.GifDrawableInit> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (__this.SampleSize (sampleSize));
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='pl.droidsonroids.gif']/class[@name='GifDrawableInit']/method[@name='sampleSize' and count(parameter)=1 and parameter[1][@type='int']]"
		[Register ("sampleSize", "(I)Lpl/droidsonroids/gif/GifDrawableInit;", "GetSampleSize_IHandler")]
		public virtual unsafe global::Java.Lang.Object SampleSize (int sampleSize)
		{
			// sampleSize is passed as given. This wrapper does no range check, so values such as 0
			// or negatives reach Java unchanged.
			const string __id = "sampleSize.(I)Lpl/droidsonroids/gif/GifDrawableInit;";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (sampleSize);
				JniObjectReference __result = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
				return global::Java.Lang.Object.GetObject<global::Java.Lang.Object> (__result.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
			}
		}

		// Cached delegate for n_Self, which Java needs whenever it calls self on an instance of a
		// C# subclass.
		static Delegate cb_self;
#pragma warning disable 0169
		static Delegate GetSelfHandler ()
		{
			if (cb_self == null)
				cb_self = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_Self);
			return cb_self;
		}

		// Self is abstract, so each concrete C# subclass must implement it; this callback is how
		// Java's calls to self reach that implementation.
		static IntPtr n_Self (IntPtr jnienv, IntPtr native__this)
		{
			global::PL.Droidsonroids.Gif.GifDrawableInit __this = global::Java.Lang.Object.GetObject<global::PL.Droidsonroids.Gif.GifDrawableInit> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// The self-bounded parameter T named in the JavaTypeParameters attribute has no
			// counterpart in this class, so Self returns Java.Lang.Object, which is converted to a
			// local handle here.
			return JNIEnv.ToLocalJniHandle (__this.Self ());
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='pl.droidsonroids.gif']/class[@name='GifDrawableInit']/method[@name='self' and count(parameter)=0]"
		[Register ("self", "()Lpl/droidsonroids/gif/GifDrawableInit;", "GetSelfHandler")]
		protected abstract global::Java.Lang.Object Self ();

		// Cached delegate for setRenderingTriggeredOnDraw(boolean).
		static Delegate cb_setRenderingTriggeredOnDraw_Z;
#pragma warning disable 0169
		static Delegate GetSetRenderingTriggeredOnDraw_ZHandler ()
		{
			if (cb_setRenderingTriggeredOnDraw_Z == null)
				cb_setRenderingTriggeredOnDraw_Z = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, bool, IntPtr>) n_SetRenderingTriggeredOnDraw_Z);
			return cb_setRenderingTriggeredOnDraw_Z;
		}

		// Java-to-managed entry for setRenderingTriggeredOnDraw. It dispatches to
		// SetRenderingTriggeredOnDraw, not to RenderingTriggeredOnDraw.
		static IntPtr n_SetRenderingTriggeredOnDraw_Z (IntPtr jnienv, IntPtr native__this, bool isRenderingTriggeredOnDraw)
		{
			global::PL.Droidsonroids.Gif.GifDrawableInit __this = global::Java.Lang.Object.GetObject<global::PL.Droidsonroids.Gif.GifDrawableInit> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (__this.SetRenderingTriggeredOnDraw (isRenderingTriggeredOnDraw));
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='pl.droidsonroids.gif']/class[@name='GifDrawableInit']/method[@name='setRenderingTriggeredOnDraw' and count(parameter)=1 and parameter[1][@type='boolean']]"
		[Register ("setRenderingTriggeredOnDraw", "(Z)Lpl/droidsonroids/gif/GifDrawableInit;", "GetSetRenderingTriggeredOnDraw_ZHandler")]
		public virtual unsafe global::Java.Lang.Object SetRenderingTriggeredOnDraw (bool isRenderingTriggeredOnDraw)
		{
			// Same argument handling as RenderingTriggeredOnDraw, but this id selects the Java
			// method named setRenderingTriggeredOnDraw.
			const string __id = "setRenderingTriggeredOnDraw.(Z)Lpl/droidsonroids/gif/GifDrawableInit;";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (isRenderingTriggeredOnDraw);
				JniObjectReference __result = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
				return global::Java.Lang.Object.GetObject<global::Java.Lang.Object> (__result.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
			}
		}

		// Cached delegate for taskExecutor(ScheduledThreadPoolExecutor).
		static Delegate cb_taskExecutor_Ljava_util_concurrent_ScheduledThreadPoolExecutor_;
#pragma warning disable 0169
		static Delegate GetTaskExecutor_Ljava_util_concurrent_ScheduledThreadPoolExecutor_Handler ()
		{
			if (cb_taskExecutor_Ljava_util_concurrent_ScheduledThreadPoolExecutor_ == null)
				cb_taskExecutor_Ljava_util_concurrent_ScheduledThreadPoolExecutor_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr>) n_TaskExecutor_Ljava_util_concurrent_ScheduledThreadPoolExecutor_);
			return cb_taskExecutor_Ljava_util_concurrent_ScheduledThreadPoolExecutor_;
		}

		// Wraps the caller's executor reference without taking ownership before calling the
		// TaskExecutor override.
		static IntPtr n_TaskExecutor_Ljava_util_concurrent_ScheduledThreadPoolExecutor_ (IntPtr jnienv, IntPtr native__this, IntPtr native_executor)
		{
			global::PL.Droidsonroids.Gif.GifDrawableInit __this = global::Java.Lang.Object.GetObject<global::PL.Droidsonroids.Gif.GifDrawableInit> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Java.Util.Concurrent.ScheduledThreadPoolExecutor executor = global::Java.Lang.Object.GetObject<global::Java.Util.Concurrent.ScheduledThreadPoolExecutor> (native_executor, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (__this.TaskExecutor (executor));
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='pl.droidsonroids.gif']/class[@name='GifDrawableInit']/method[@name='taskExecutor' and count(parameter)=1 and parameter[1][@type='java.util.concurrent.ScheduledThreadPoolExecutor']]"
		[Register ("taskExecutor", "(Ljava/util/concurrent/ScheduledThreadPoolExecutor;)Lpl/droidsonroids/gif/GifDrawableInit;", "GetTaskExecutor_Ljava_util_concurrent_ScheduledThreadPoolExecutor_Handler")]
		public virtual unsafe global::Java.Lang.Object TaskExecutor (global::Java.Util.Concurrent.ScheduledThreadPoolExecutor executor)
		{
			// The executor's existing handle is passed, or IntPtr.Zero for null. The object
			// returned comes from Java and is not the executor argument.
			const string __id = "taskExecutor.(Ljava/util/concurrent/ScheduledThreadPoolExecutor;)Lpl/droidsonroids/gif/GifDrawableInit;";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue ((executor == null) ? IntPtr.Zero : ((global::Java.Lang.Object) executor).Handle);
				JniObjectReference __result = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
				return global::Java.Lang.Object.GetObject<global::Java.Lang.Object> (__result.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
			}
		}

		// Cached delegate for threadPoolSize(int).
		static Delegate cb_threadPoolSize_I;
#pragma warning disable 0169
		static Delegate GetThreadPoolSize_IHandler ()
		{
			if (cb_threadPoolSize_I == null)
				cb_threadPoolSize_I = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, int, IntPtr>) n_ThreadPoolSize_I);
			return cb_threadPoolSize_I;
		}

		// Java-to-managed entry forwarding the int to the ThreadPoolSize override.
		static IntPtr n_ThreadPoolSize_I (IntPtr jnienv, IntPtr native__this, int threadPoolSize)
		{
			global::PL.Droidsonroids.Gif.GifDrawableInit __this = global::Java.Lang.Object.GetObject<global::PL.Droidsonroids.Gif.GifDrawableInit> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (__this.ThreadPoolSize (threadPoolSize));
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='pl.droidsonroids.gif']/class[@name='GifDrawableInit']/method[@name='threadPoolSize' and count(parameter)=1 and parameter[1][@type='int']]"
		[Register ("threadPoolSize", "(I)Lpl/droidsonroids/gif/GifDrawableInit;", "GetThreadPoolSize_IHandler")]
		public virtual unsafe global::Java.Lang.Object ThreadPoolSize (int threadPoolSize)
		{
			// threadPoolSize is passed as given. No check is made here, so zero or negative sizes
			// reach the Java method as they are.
			const string __id = "threadPoolSize.(I)Lpl/droidsonroids/gif/GifDrawableInit;";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (threadPoolSize);
				JniObjectReference __result = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
				return global::Java.Lang.Object.GetObject<global::Java.Lang.Object> (__result.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
			}
		}

		// Cached delegate for with(GifDrawable).
		static Delegate cb_with_Lpl_droidsonroids_gif_GifDrawable_;
#pragma warning disable 0169
		static Delegate GetWith_Lpl_droidsonroids_gif_GifDrawable_Handler ()
		{
			if (cb_with_Lpl_droidsonroids_gif_GifDrawable_ == null)
				cb_with_Lpl_droidsonroids_gif_GifDrawable_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr>) n_With_Lpl_droidsonroids_gif_GifDrawable_);
			return cb_with_Lpl_droidsonroids_gif_GifDrawable_;
		}

		// Wraps the caller's GifDrawable reference with DoNotTransfer, so the Java caller keeps
		// ownership while the override runs.
		static IntPtr n_With_Lpl_droidsonroids_gif_GifDrawable_ (IntPtr jnienv, IntPtr native__this, IntPtr native_drawable)
		{
			global::PL.Droidsonroids.Gif.GifDrawableInit __this = global::Java.Lang.Object.GetObject<global::PL.Droidsonroids.Gif.GifDrawableInit> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::PL.Droidsonroids.Gif.GifDrawable drawable = global::Java.Lang.Object.GetObject<global::PL.Droidsonroids.Gif.GifDrawable> (native_drawable, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (__this.With (drawable));
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='pl.droidsonroids.gif']/class[@name='GifDrawableInit']/method[@name='with' and count(parameter)=1 and parameter[1][@type='pl.droidsonroids.gif.GifDrawable']]"
		[Register ("with", "(Lpl/droidsonroids/gif/GifDrawable;)Lpl/droidsonroids/gif/GifDrawableInit;", "GetWith_Lpl_droidsonroids_gif_GifDrawable_Handler")]
		public virtual unsafe global::Java.Lang.Object With (global::PL.Droidsonroids.Gif.GifDrawable drawable)
		{
			// The drawable's own handle is passed, so Java receives the same object that the
			// managed GifDrawable wraps; a null drawable reaches Java as null.
			const string __id = "with.(Lpl/droidsonroids/gif/GifDrawable;)Lpl/droidsonroids/gif/GifDrawableInit;";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue ((drawable == null) ? IntPtr.Zero : ((global::Java.Lang.Object) drawable).Handle);
				JniObjectReference __result = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
				return global::Java.Lang.Object.GetObject<global::Java.Lang.Object> (__result.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
			}
		}

	}
}
