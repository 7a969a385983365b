/*
 * Managed peer for the Java NewsContentDialogFragment, a Material bottom sheet dialog fragment
 * that also implements ILiveDataObserveProtocol. The class is sealed, and Observe is registered
 * with no connector, so Java calls to observe run the Java implementation and do not come back
 * into managed code. The public constructor creates a new Java instance, and the internal one
 * wraps an existing instance.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace AE.Selvelia.News.Fragment.Newscontent {
	[global::Android.Runtime.Register ("ae/selvelia/news/fragment/newscontent/NewsContentDialogFragment", DoNotGenerateAcw=true)]
	public sealed class NewsContentDialogFragment : global::Google.Android.Material.BottomSheet.BottomSheetDialogFragment, global::AE.Selvelia.News.Arch.Livedata.ILiveDataObserveProtocol {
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


		[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("Trimming", "IL2026:RequiresUnreferencedCode", Justification = "Base types are consumed based on JNI managed type.")]
		internal NewsContentDialogFragment (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		[Register (".ctor", "()V", "")]
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("Trimming", "IL2026:RequiresUnreferencedCode", Justification = "Reflection dependent code is handled at JcwGen design time.")]
		public unsafe NewsContentDialogFragment () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// An existing handle means the Java side already made the object, so no second
			// instance is created.
			if (Handle != IntPtr.Zero)
				return;

			global::Java.Interop.JniObjectReference reference;
			reference = _members.InstanceMethods.StartCreateInstance ("()V", this.GetType (), null);
			SetHandle (reference.Handle, JniHandleOwnership.TransferLocalRef);
			_members.InstanceMethods.FinishCreateInstance ("()V", this, null);
		}

		[global::Java.Interop.JavaTypeParameters (new string [] {"T",})]
		[Register ("observe", "(Landroidx/lifecycle/LiveData;Lkotlin/jvm/functions/Function1;)V", "")]
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("Trimming", "IL2026:RequiresUnreferencedCode", Justification = "Reflection dependent code is handled at JcwGen design time.")]
		public unsafe void Observe (global::AndroidX.Lifecycle.LiveData data, global::Kotlin.Jvm.Functions.IFunction1 observer)
		{
			const string __id = "observe.(Landroidx/lifecycle/LiveData;Lkotlin/jvm/functions/Function1;)V";
			try {
				// A null LiveData or observer is sent as a Java null.
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue ((data == null) ? IntPtr.Zero : ((global::Java.Lang.Object) data).Handle);
				__args [1] = new JniArgumentValue ((observer == null) ? IntPtr.Zero : ((global::Java.Lang.Object) observer).Handle);
				// InvokeAbstractVoidMethod dispatches through the Java object's class, so the Java
				// implementation of observe runs.
				_members.InstanceMethods.InvokeAbstractVoidMethod (__id, this, __args);
			} finally {
				// Both wrappers are kept alive until the call returns, so their handles stay valid
				// during the call.
				global::System.GC.KeepAlive (data);
				global::System.GC.KeepAlive (observer);
			}
		}

		/// <summary>
		/// Cache for this fragment's Java class and method IDs.
		/// </summary>
		static readonly global::Java.Interop.JniPeerMembers _members = new XAPeerMembers ("ae/selvelia/news/fragment/newscontent/NewsContentDialogFragment", typeof (NewsContentDialogFragment));
	}
}
