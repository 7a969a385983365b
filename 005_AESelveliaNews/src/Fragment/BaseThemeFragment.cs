/*
 * Managed peer for the abstract Java class BaseThemeFragment, an AndroidX Fragment whose
 * subclasses must supply an int LayoutId. When Java calls getLayoutId on an instance of a managed
 * subclass, the call reaches that subclass's LayoutId override through GetGetLayoutIdHandler and
 * n_GetLayoutId. The constructor creates the Java object for the actual runtime type, then
 * attaches the handle before the Java constructor runs.
 */
using System;
using Android.Runtime;

namespace AE.Selvelia.News.Fragment
{
	[global::Android.Runtime.Register ("ae/selvelia/news/fragment/BaseThemeFragment", DoNotGenerateAcw=true)]
	public abstract class BaseThemeFragment : global::AndroidX.Fragment.App.Fragment {
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("Trimming", "IL2026:RequiresUnreferencedCode", Justification = "__RegisterMethodName should only be used by generated code")]
		static Delegate? cb_getLayoutId;
		protected abstract int LayoutId { [Register ("getLayoutId", "()I", "GetGetLayoutIdHandler")] get; }
		internal static new IntPtr class_ref {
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
		protected BaseThemeFragment (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		[Register (".ctor", "()V", "")]
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("Trimming", "IL2026:RequiresUnreferencedCode", Justification = "Reflection dependent code is handled at JcwGen design time.")]
		public unsafe BaseThemeFragment () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// Skipped when the Java object already exists and only this peer is being attached to
			// it.
			if (Handle != IntPtr.Zero)
				return;

			global::Java.Interop.JniObjectReference reference;
			reference = _members.InstanceMethods.StartCreateInstance ("()V", this.GetType (), null);
			SetHandle (reference.Handle, JniHandleOwnership.TransferLocalRef);
			_members.InstanceMethods.FinishCreateInstance ("()V", this, null);
		}

		#pragma warning disable 0169
		static Delegate GetGetLayoutIdHandler ()
		{
			if (cb_getLayoutId == null)
				cb_getLayoutId = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_I) n_GetLayoutId);
			return cb_getLayoutId;
		}

		/// <summary>
		/// Java-to-managed path for getLayoutId. It wraps the caller without taking over its
		/// reference and returns the override's int unchanged.
		/// </summary>
		static int n_GetLayoutId (IntPtr jnienv, IntPtr native__this)
		{
			global::AE.Selvelia.News.Fragment.BaseThemeFragment __this = global::Java.Lang.Object.GetObject<global::AE.Selvelia.News.Fragment.BaseThemeFragment> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return __this.LayoutId;
		}
		#pragma warning restore 0169

		/// <summary>
		/// Class reference and method ID cache for BaseThemeFragment.
		/// </summary>
		static readonly global::Java.Interop.JniPeerMembers _members = new XAPeerMembers ("ae/selvelia/news/fragment/BaseThemeFragment", typeof (BaseThemeFragment));
	}
}
