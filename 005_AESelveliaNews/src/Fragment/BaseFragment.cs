/*
 * Managed peer for the Java class ae/selvelia/news/fragment/BaseFragment and its nested Config
 * class. Each member forwards to the Java method named in its Register attribute through the
 * static _members table, and wraps any returned Java object or string before handing it back.
 * Construction first creates the Java object for the actual runtime type and attaches its handle
 * to this instance, and only then runs the Java constructor. Observe is the one method here that a
 * managed subclass can override: Java calls to observe reach that override through
 * GetObserve_..._Handler and n_Observe, while managed calls go out to Java through Observe itself.
 * Config carries one boolean, HandleBackPress, and GetConfig and SetConfig read and replace the
 * Config.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace AE.Selvelia.News.Fragment
{
	/// <summary>
	/// Abstract because LayoutId, inherited from BaseThemeFragment, has no body here;
	/// BaseFragmentInvoker is the concrete type used when a Java BaseFragment has to be wrapped
	/// without a known managed subclass.
	/// </summary>
	[global::Android.Runtime.Register ("ae/selvelia/news/fragment/BaseFragment", DoNotGenerateAcw=true)]
	public abstract class BaseFragment : AE.Selvelia.News.Fragment.BaseThemeFragment, AE.Selvelia.News.Arch.Livedata.ILiveDataObserveProtocol
	{
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("Trimming", "IL2026:RequiresUnreferencedCode", Justification = "__RegisterMethodName should only be used by generated code")]
		unsafe static System.Delegate? cb_observe_Landroidx_lifecycle_LiveData_Lkotlin_jvm_functions_Function1_;
		/// <summary>
		/// Handle of the Java class looked up by _members, shared by all instances rather than held
		/// per object.
		/// </summary>
		internal static new IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		/// <summary>
		/// Returning this type's own table makes InstanceMethods resolve method IDs against
		/// BaseFragment's Java class and not against a base class.
		/// </summary>
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		/// <summary>
		/// ThresholdClass and ThresholdType give the base Java.Lang.Object the Java class and
		/// managed type of this peer, so calls made on a managed subclass can be told apart from
		/// calls on BaseFragment itself.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}


		/// <summary>
		/// Wraps an existing Java object. The transfer argument says whether this wrapper takes
		/// over the given reference or leaves it with the caller.
		/// </summary>
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("Trimming", "IL2026:RequiresUnreferencedCode", Justification = "Base types are consumed based on JNI managed type.")]
		protected BaseFragment (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		[Register (".ctor", "()V", "")]
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("Trimming", "IL2026:RequiresUnreferencedCode", Justification = "Reflection dependent code is handled at JcwGen design time.")]
		public unsafe BaseFragment () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// A nonzero Handle means the Java object already exists, for example when Java created
			// it and is only attaching this managed peer, so a second Java object must not be
			// created.
			if (Handle != IntPtr.Zero)
				return;

			global::Java.Interop.JniObjectReference reference;
			// Passing GetType() instead of typeof(BaseFragment) lets a managed subclass create an
			// instance of its own Java class.
			reference = _members.InstanceMethods.StartCreateInstance ("()V", this.GetType (), null);
			// The handle is attached before FinishCreateInstance runs the Java constructor, so any
			// callback the constructor makes into managed code can find this instance.
			// TransferLocalRef makes the wrapper own and release the local reference.
			SetHandle (reference.Handle, JniHandleOwnership.TransferLocalRef);
			_members.InstanceMethods.FinishCreateInstance ("()V", this, null);
		}

		/// <summary>
		/// Each read calls the Java getter again and wraps whatever MutableLiveData it returns;
		/// nothing is cached on the managed side.
		/// </summary>
		public unsafe global::AndroidX.Lifecycle.MutableLiveData Resumed {
			[Register ("getResumed", "()Landroidx/lifecycle/MutableLiveData;", "")]
			get {
			        const string __id = "getResumed.()Landroidx/lifecycle/MutableLiveData;";
				// Nonvirtual call: BaseFragment's own Java getResumed runs even when a Java
				// subclass overrides it.
				var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
			// GetObject takes ownership of the returned local reference, and a Java null comes
			// back as null.
			return global::Java.Lang.Object.GetObject<global::AndroidX.Lifecycle.MutableLiveData> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		/// <summary>
		/// Reads the fragment's Config through the nonvirtual Java getConfig; SetConfig below is
		/// its counterpart.
		/// </summary>
		[Register ("getConfig", "()Lae/selvelia/news/fragment/BaseFragment$Config;", "")]
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("Trimming", "IL2026:RequiresUnreferencedCode", Justification = "Reflection dependent code is handled at JcwGen design time.")]
		protected unsafe global::AE.Selvelia.News.Fragment.BaseFragment.Config GetConfig ()
		{
			const string __id = "getConfig.()Lae/selvelia/news/fragment/BaseFragment$Config;";
			var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
			return global::Java.Lang.Object.GetObject<global::AE.Selvelia.News.Fragment.BaseFragment.Config> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
		}

		#pragma warning disable 0169
		/// <summary>
		/// Found by name through the Register attribute on Observe. It builds the delegate on the
		/// first request and hands back the cached one on every later request.
		/// </summary>
		static Delegate GetObserve_Landroidx_lifecycle_LiveData_Lkotlin_jvm_functions_Function1_Handler ()
		{
			if (cb_observe_Landroidx_lifecycle_LiveData_Lkotlin_jvm_functions_Function1_ == null)
				cb_observe_Landroidx_lifecycle_LiveData_Lkotlin_jvm_functions_Function1_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLL_V) n_Observe_Landroidx_lifecycle_LiveData_Lkotlin_jvm_functions_Function1_);
			return cb_observe_Landroidx_lifecycle_LiveData_Lkotlin_jvm_functions_Function1_;
		}

		/// <summary>
		/// Entry point for Java calls to observe. It turns the raw JNI handles back into managed
		/// wrappers and calls the virtual Observe, so a managed override runs.
		/// </summary>
		static void n_Observe_Landroidx_lifecycle_LiveData_Lkotlin_jvm_functions_Function1_ (IntPtr jnienv, IntPtr native__this, IntPtr native_data, IntPtr native_observer)
		{
			// DoNotTransfer because these references belong to the JNI call frame, and the
			// wrappers must not release them.
			global::AE.Selvelia.News.Fragment.BaseFragment __this = global::Java.Lang.Object.GetObject<global::AE.Selvelia.News.Fragment.BaseFragment> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			global::AndroidX.Lifecycle.LiveData data = global::Java.Lang.Object.GetObject<global::AndroidX.Lifecycle.LiveData> (native_data, JniHandleOwnership.DoNotTransfer)!;
			global::Kotlin.Jvm.Functions.IFunction1 observer = global::Java.Lang.Object.GetObject<global::Kotlin.Jvm.Functions.IFunction1> (native_observer, JniHandleOwnership.DoNotTransfer)!;
			__this.Observe (data, observer);
		}
		#pragma warning restore 0169

		/// <summary>
		/// T is the Java type parameter of observe. The managed signature takes the raw LiveData
		/// and IFunction1, so the element type is not checked on this side.
		/// </summary>
		[global::Java.Interop.JavaTypeParameters (new string [] {"T",})]
		[Register ("observe", "(Landroidx/lifecycle/LiveData;Lkotlin/jvm/functions/Function1;)V", "GetObserve_Landroidx_lifecycle_LiveData_Lkotlin_jvm_functions_Function1_Handler")]
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("Trimming", "IL2026:RequiresUnreferencedCode", Justification = "Reflection dependent code is handled at JcwGen design time.")]
		public virtual unsafe void Observe (global::AndroidX.Lifecycle.LiveData data, global::Kotlin.Jvm.Functions.IFunction1 observer)
		{
			const string __id = "observe.(Landroidx/lifecycle/LiveData;Lkotlin/jvm/functions/Function1;)V";
			try {
				// The argument array lives on the stack for this call only. A null LiveData or
				// observer is passed as a Java null.
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue ((data == null) ? IntPtr.Zero : ((global::Java.Lang.Object) data).Handle);
				__args [1] = new JniArgumentValue ((observer == null) ? IntPtr.Zero : ((global::Java.Lang.Object) observer).Handle);
				// Virtual dispatch through the Java object lets a Java subclass's override of
				// observe run.
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
				// KeepAlive stops the wrappers from being collected, which would free their Java
				// references, before the JNI call has finished with the handles.
				global::System.GC.KeepAlive (data);
				global::System.GC.KeepAlive (observer);
			}
		}

		[Register ("setConfig", "(Lae/selvelia/news/fragment/BaseFragment$Config;)V", "")]
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("Trimming", "IL2026:RequiresUnreferencedCode", Justification = "Reflection dependent code is handled at JcwGen design time.")]
		protected unsafe void SetConfig (global::AE.Selvelia.News.Fragment.BaseFragment.Config? value)
		{
			// A null value is passed through as a Java null, so Java receives no Config at all.
			const string __id = "setConfig.(Lae/selvelia/news/fragment/BaseFragment$Config;)V";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue ((value == null) ? IntPtr.Zero : value.Handle);
				_members.InstanceMethods.InvokeNonvirtualVoidMethod (__id, this, __args);
			} finally {
				global::System.GC.KeepAlive (value);
			}
		}

		/// <summary>
		/// startDp and endDp go to Java unchanged as ints.
		/// </summary>
		[Register ("setupSwipeRefresh", "(Landroidx/swiperefreshlayout/widget/SwipeRefreshLayout;II)V", "")]
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("Trimming", "IL2026:RequiresUnreferencedCode", Justification = "Reflection dependent code is handled at JcwGen design time.")]
		protected unsafe void SetupSwipeRefresh (global::AndroidX.SwipeRefreshLayout.Widget.SwipeRefreshLayout swipeRefreshLayout, int startDp, int endDp)
		{
			const string __id = "setupSwipeRefresh.(Landroidx/swiperefreshlayout/widget/SwipeRefreshLayout;II)V";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [3];
				__args [0] = new JniArgumentValue ((swipeRefreshLayout == null) ? IntPtr.Zero : ((global::Java.Lang.Object) swipeRefreshLayout).Handle);
				__args [1] = new JniArgumentValue (startDp);
				__args [2] = new JniArgumentValue (endDp);
				_members.InstanceMethods.InvokeNonvirtualVoidMethod (__id, this, __args);
			} finally {
				// Only the layout needs KeepAlive, because the two ints carry no reference.
				global::System.GC.KeepAlive (swipeRefreshLayout);
			}
		}

		/// <summary>
		/// Per-class cache of the Java class reference and of method IDs keyed by the
		/// name.signature strings used above; every member of BaseFragment goes through it.
		/// </summary>
		static readonly global::Java.Interop.JniPeerMembers _members = new XAPeerMembers ("ae/selvelia/news/fragment/BaseFragment", typeof (BaseFragment));

		/// <summary>
		///  <para>Simple model fro configuring fragment </para>
		/// </summary>
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("Trimming", "IL2026:RequiresUnreferencedCode", Justification = "Types preserved by [Register]")]
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("Trimming", "IL2070:UnrecognizedReflectionPattern", Justification = "Type known to be Java Callable Wrapper")]
		[global::Android.Runtime.Register ("ae/selvelia/news/fragment/BaseFragment$Config", DoNotGenerateAcw=true)]
		public sealed class Config : global::Java.Lang.Object {
			internal new static IntPtr class_ref {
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
			/// Used when Java hands back a Config, as GetConfig and Copy do, so that the returned
			/// handle can be wrapped.
			/// </summary>
			[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("Trimming", "IL2026:RequiresUnreferencedCode", Justification = "Base types are consumed based on JNI managed type.")]
			internal Config (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

			[Register (".ctor", "()V", "")]
			[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("Trimming", "IL2026:RequiresUnreferencedCode", Justification = "Reflection dependent code is handled at JcwGen design time.")]
			public unsafe Config () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
			{
				// Same guard as the fragment constructor: if the Java object already exists, only
				// this peer is being attached.
				if (Handle != IntPtr.Zero)
					return;

				global::Java.Interop.JniObjectReference reference;
				reference = _members.InstanceMethods.StartCreateInstance ("()V", this.GetType (), null);
				SetHandle (reference.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance ("()V", this, null);
			}

			/// <summary>
			/// Passes handleBackPress to the Java (Z)V constructor. The same stack array serves
			/// both StartCreateInstance and FinishCreateInstance.
			/// </summary>
			[Register (".ctor", "(Z)V", "")]
			[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("Trimming", "IL2026:RequiresUnreferencedCode", Justification = "Reflection dependent code is handled at JcwGen design time.")]
			public unsafe Config (bool handleBackPress) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
			{
				if (Handle != IntPtr.Zero)
					return;

				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (handleBackPress);
				var __r = _members.InstanceMethods.StartCreateInstance ("(Z)V", this.GetType (), __args);
				SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance ("(Z)V", this, __args);
			}

			/// <summary>
			/// Every get and set is a round trip to the Java object; the value is never stored on
			/// the managed side.
			/// </summary>
			public unsafe bool HandleBackPress {
				[Register ("getHandleBackPress", "()Z", "")]
				get {
				        const string __id = "getHandleBackPress.()Z";
					// The Java boolean arrives directly as a bool, with no reference to free.
					return _members.InstanceMethods.InvokeNonvirtualBooleanMethod (__id, this, null);
				}
				[Register ("setHandleBackPress", "(Z)V", "")]
				set {
				        const string __id = "setHandleBackPress.(Z)V";
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue (value);
					_members.InstanceMethods.InvokeNonvirtualVoidMethod (__id, this, __args);
				}
			}

			/// <summary>
			///  <para>Returns the first element </para>
			/// </summary>
			[Register ("component1", "()Z", "")]
			[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("Trimming", "IL2026:RequiresUnreferencedCode", Justification = "Reflection dependent code is handled at JcwGen design time.")]
			public unsafe bool Component1 ()
			{
				// The result is a plain boolean read through Java component1.
				const string __id = "component1.()Z";
				return _members.InstanceMethods.InvokeNonvirtualBooleanMethod (__id, this, null);
			}

			/// <summary>
			///  <para>Copy the Entity object </para>
			/// </summary>
			[Register ("copy", "(Z)Lae/selvelia/news/fragment/BaseFragment$Config;", "")]
			[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("Trimming", "IL2026:RequiresUnreferencedCode", Justification = "Reflection dependent code is handled at JcwGen design time.")]
			public unsafe global::AE.Selvelia.News.Fragment.BaseFragment.Config Copy (bool handleBackPress)
			{
				// Sends handleBackPress to Java copy and wraps the Config it returns; the wrapper
				// takes ownership of the returned local reference.
				const string __id = "copy.(Z)Lae/selvelia/news/fragment/BaseFragment$Config;";
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (handleBackPress);
				var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, __args);
				return global::Java.Lang.Object.GetObject<global::AE.Selvelia.News.Fragment.BaseFragment.Config> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}

			/// <summary>
			/// Separate cache for the nested Java class BaseFragment$Config, so its method IDs are
			/// not looked up in the outer fragment's table.
			/// </summary>
			static readonly global::Java.Interop.JniPeerMembers _members = new XAPeerMembers ("ae/selvelia/news/fragment/BaseFragment$Config", typeof (Config));
		}

	}
}
