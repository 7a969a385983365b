/*
 * Binds the abstract Java class ae/selvelia/shared/data/network/ServerModel, whose two methods
 * take a body string in (fromResponse) and produce a request string (toRequest). Both work in both
 * directions: managed code calls them through JNI, and when a managed subclass overrides one, Java
 * calls reach the override through the handler named in its Register attribute, which converts the
 * JNI arguments and invokes the virtual C# method. ServerModelInvoker wraps Java instances whose
 * class has no managed binding.
 */
using System;
using Android.Runtime;
using Java.Interop;
using Java.Lang;

namespace AE.Selvelia.Shared.Data.Network
{
	[global::Android.Runtime.Register ("ae/selvelia/shared/data/network/ServerModel", DoNotGenerateAcw=true)]
	public abstract class ServerModel : global::Java.Lang.Object {
		static readonly JniPeerMembers _members = new XAPeerMembers ("ae/selvelia/shared/data/network/ServerModel", typeof (ServerModel));

		internal static new IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get {
				return _members;
			}
		}

		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		protected ServerModel (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		/// <summary>
		/// For a managed subclass, GetType() selects that subclass's Java class, so the new Java
		/// object routes fromResponse and toRequest back to the overrides.
		/// </summary>
		[global::Android.Runtime.Register (".ctor", "()V", "")]
		public unsafe ServerModel () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			if (Handle != IntPtr.Zero)
				return;

			var __r = _members.InstanceMethods.StartCreateInstance ("()V", GetType (), null);
			SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
			_members.InstanceMethods.FinishCreateInstance ("()V", this, null);
		}

		/// <summary>
		/// Built lazily the first time the runtime asks for the handler named in Register, then
		/// reused for every later registration.
		/// </summary>
		static Delegate cb_fromResponse_Ljava_lang_String_;
#pragma warning disable 0169
		/// <summary>
		/// Reached by name through the connector string in the Register attribute below rather than
		/// called directly, which is why the unused-member warning is silenced around it.
		/// </summary>
		static Delegate GetFromResponse_Ljava_lang_String_Handler ()
		{
			if (cb_fromResponse_Ljava_lang_String_ == null)
				cb_fromResponse_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_FromResponse_Ljava_lang_String_);
			return cb_fromResponse_Ljava_lang_String_;
		}

		/// <summary>
		/// Runs when Java calls fromResponse on an object backed by a managed subclass; both JNI
		/// references are borrowed from the caller, hence DoNotTransfer, and the body is copied
		/// into a .NET string before the virtual FromResponse runs.
		/// </summary>
		static void n_FromResponse_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_body)
		{
			var __this = global::Java.Lang.Object.GetObject<global::AE.Selvelia.Shared.Data.Network.ServerModel> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			string body = JNIEnv.GetString (native_body, JniHandleOwnership.DoNotTransfer)!;
			__this.FromResponse (body);
		}
#pragma warning restore 0169

		[global::Android.Runtime.Register ("fromResponse", "(Ljava/lang/String;)V", "GetFromResponse_Ljava_lang_String_Handler")]
		public virtual unsafe void FromResponse (string body)
		{
			IntPtr native_body = JNIEnv.NewString (body);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_body);
				const string __id = "fromResponse.(Ljava/lang/String;)V";
				// InvokeVirtualVoidMethod calls Java non-virtually when this is a managed
				// subclass, so an override that calls base.FromResponse reaches the Java
				// implementation instead of looping back into itself.
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
				// NewString created a local reference nothing else owns; deleting it keeps
				// repeated calls from filling the JNI local reference table.
				JNIEnv.DeleteLocalRef (native_body);
			}
		}

		static Delegate cb_toRequest;
#pragma warning disable 0169
		static Delegate GetToRequestHandler ()
		{
			if (cb_toRequest == null)
				cb_toRequest = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_ToRequest);
			return cb_toRequest;
		}

		static IntPtr n_ToRequest (IntPtr jnienv, IntPtr native__this)
		{
			var __this = global::Java.Lang.Object.GetObject<global::AE.Selvelia.Shared.Data.Network.ServerModel> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// The new local reference from NewString is returned to Java, the caller, which takes
			// it over.
			return JNIEnv.NewString (__this.ToRequest ());
		}
#pragma warning restore 0169

		[global::Android.Runtime.Register ("toRequest", "()Ljava/lang/String;", "GetToRequestHandler")]
		public virtual unsafe string ToRequest ()
		{
			const string __id = "toRequest.()Ljava/lang/String;";
			var __v = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
			// TransferLocalRef frees the returned reference once its text is copied into the .NET
			// string.
			return JNIEnv.GetString (__v.Handle, JniHandleOwnership.TransferLocalRef)!;
		}

	}

	/// <summary>
	/// Concrete wrapper the runtime uses for Java ServerModel instances with no managed binding;
	/// its methods are the base calls into Java.
	/// </summary>
	[global::Android.Runtime.Register ("ae/selvelia/shared/data/network/ServerModel", DoNotGenerateAcw=true)]
	internal class ServerModelInvoker : ServerModel {

		public ServerModelInvoker (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) {}

		static readonly JniPeerMembers _members = new XAPeerMembers ("ae/selvelia/shared/data/network/ServerModel", typeof (ServerModelInvoker));

		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

	}
}
