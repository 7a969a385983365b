/*
 * Wraps the Java type ae/selvelia/shared/data/network/Response, generic in T, and its two nested
 * cases Error and Success, so managed code can build, read and copy them. Every read goes through
 * JNI: a getter invokes the Java method non-virtually by its signature string and wraps the
 * returned local reference, and a null reference becomes null. Constructors allocate the Java
 * object, bind it to the managed peer, and only then run the Java constructor. T is erased here,
 * so Success.Data comes back as Java.Lang.Object and callers cast it themselves. ResponseInvoker
 * wraps Java instances whose concrete class has no managed binding.
 */
using System;
using Android.Runtime;
using Java.Interop;
using Java.Lang;

namespace AE.Selvelia.Shared.Data.Network
{
	[global::Android.Runtime.Register ("ae/selvelia/shared/data/network/Response", DoNotGenerateAcw=true)]
	[global::Java.Interop.JavaTypeParameters (new string [] {"T", })]
	public abstract class Response : global::Java.Lang.Object {
		// Static per class and redeclared in each nested class, so Error and Success look up their
		// own Java class and method IDs rather than Response's.
		static readonly JniPeerMembers _members = new XAPeerMembers ("ae/selvelia/shared/data/network/Response", typeof (Response));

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

		// ThresholdClass and ThresholdType report this binding's own Java class and managed type,
		// so the shared Java.Lang.Object logic resolves against Response rather than a base class.
		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		// Protected, so only subclasses and the runtime, through ResponseInvoker, can wrap an
		// existing Java reference; Response itself cannot be created from managed code.
		protected Response (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}
		// Error case: a nullable java.lang.Integer code and a Throwable. Its getters call Java
		// non-virtually, because the class is sealed and no managed override can exist.
		[global::Java.Interop.JavaTypeParameters (new string [] {"T", })]
		[global::Android.Runtime.Register ("ae/selvelia/shared/data/network/Response$Error", DoNotGenerateAcw=true)]
		public sealed class Error : global::AE.Selvelia.Shared.Data.Network.Response {
			static readonly JniPeerMembers _members = new XAPeerMembers ("ae/selvelia/shared/data/network/Response$Error", typeof (Error));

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

			internal Error (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

			// Either argument may be null; it is then passed to the Java constructor as a null
			// reference.
			[global::Android.Runtime.Register (".ctor", "(Ljava/lang/Integer;Ljava/lang/Throwable;)V", "")]
			public unsafe Error (global::Java.Lang.Integer code, global::Java.Lang.Throwable error) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
			{
				// Handle is already set when Java created the object first and is now activating
				// this managed peer; creating again would make a second Java instance.
				if (Handle != IntPtr.Zero)
					return;

				try {
					// The two JNI arguments live on the stack only for this block; the pointer
					// must not outlive it.
					JniArgumentValue* __args = stackalloc JniArgumentValue [2];
					__args [0] = new JniArgumentValue ((code == null) ? IntPtr.Zero : ((global::Java.Lang.Object) code).Handle);
					__args [1] = new JniArgumentValue ((error == null) ? IntPtr.Zero : ((global::Java.Lang.Throwable) error).Handle);
					// StartCreateInstance allocates the Java object for GetType(), and SetHandle
					// binds it to this peer before FinishCreateInstance runs the Java constructor,
					// so a callback made during construction already finds the peer.
					// TransferLocalRef makes the peer take over the local reference.
					var __r = _members.InstanceMethods.StartCreateInstance ("(Ljava/lang/Integer;Ljava/lang/Throwable;)V", GetType (), __args);
					SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
					_members.InstanceMethods.FinishCreateInstance ("(Ljava/lang/Integer;Ljava/lang/Throwable;)V", this, __args);
				} finally {
					// Keeps the argument wrappers reachable until the JNI call returns, so a
					// finalizer cannot release their handles while Java still uses them.
					GC.KeepAlive (code);
					GC.KeepAlive (error);
				}
			}

			// Returns null when the Java code is null; otherwise a boxed java.lang.Integer that
			// callers unbox with IntValue().
			public unsafe global::Java.Lang.Integer Code {
				[global::Android.Runtime.Register ("getCode", "()Ljava/lang/Integer;", "")]
				get {
					const string __id = "getCode.()Ljava/lang/Integer;";
					var __v = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
					// TransferLocalRef hands the returned local reference to the wrapper; a zero
					// handle yields null.
					return global::Java.Lang.Object.GetObject<global::Java.Lang.Integer> (__v.Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			[global::Android.Runtime.Register ("component1", "()Ljava/lang/Integer;", "")]
			public unsafe global::Java.Lang.Integer Component1 ()
			{
				const string __id = "component1.()Ljava/lang/Integer;";
				var __v = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
				return global::Java.Lang.Object.GetObject<global::Java.Lang.Integer> (__v.Handle, JniHandleOwnership.TransferLocalRef);
			}

			[global::Android.Runtime.Register ("component2", "()Ljava/lang/Throwable;", "")]
			public unsafe global::Java.Lang.Throwable Component2 ()
			{
				const string __id = "component2.()Ljava/lang/Throwable;";
				var __v = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
				return global::Java.Lang.Object.GetObject<global::Java.Lang.Throwable> (__v.Handle, JniHandleOwnership.TransferLocalRef);
			}

			// Passes both values to the Java copy method, marshalled as in the constructor with
			// nulls sent as null references, and wraps the returned Response$Error with ownership
			// of its local reference.
			[global::Android.Runtime.Register ("copy", "(Ljava/lang/Integer;Ljava/lang/Throwable;)Lae/selvelia/shared/data/network/Response$Error;", "")]
			public unsafe global::AE.Selvelia.Shared.Data.Network.Response.Error Copy (global::Java.Lang.Integer code, global::Java.Lang.Throwable error)
			{
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [2];
					__args [0] = new JniArgumentValue ((code == null) ? IntPtr.Zero : ((global::Java.Lang.Object) code).Handle);
					__args [1] = new JniArgumentValue ((error == null) ? IntPtr.Zero : ((global::Java.Lang.Throwable) error).Handle);
					const string __id = "copy.(Ljava/lang/Integer;Ljava/lang/Throwable;)Lae/selvelia/shared/data/network/Response$Error;";
					var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, __args);
					return global::Java.Lang.Object.GetObject<global::AE.Selvelia.Shared.Data.Network.Response.Error> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
					GC.KeepAlive (code);
					GC.KeepAlive (error);
				}
			}

			[global::Android.Runtime.Register ("getError", "()Ljava/lang/Throwable;", "")]
			public unsafe global::Java.Lang.Throwable GetError ()
			{
				const string __id = "getError.()Ljava/lang/Throwable;";
				var __v = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
				return global::Java.Lang.Object.GetObject<global::Java.Lang.Throwable> (__v.Handle, JniHandleOwnership.TransferLocalRef);
			}

		}
		// Success case: a primitive int code and a data object of Java type T, erased here to
		// Java.Lang.Object.
		[global::Java.Interop.JavaTypeParameters (new string [] {"T", })]
		[global::Android.Runtime.Register ("ae/selvelia/shared/data/network/Response$Success", DoNotGenerateAcw=true)]
		public sealed class Success : global::AE.Selvelia.Shared.Data.Network.Response {
			static readonly JniPeerMembers _members = new XAPeerMembers ("ae/selvelia/shared/data/network/Response$Success", typeof (Success));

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

			internal Success (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

			// Unlike Error, code is an int and cannot be null; a null data is passed as a Java
			// null reference.
			[global::Android.Runtime.Register (".ctor", "(ILjava/lang/Object;)V", "")]
			public unsafe Success (int code, global::Java.Lang.Object data) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
			{
				if (Handle != IntPtr.Zero)
					return;

				// ToLocalJniHandle makes a new local reference owned by this constructor, which is
				// why the finally block deletes it; Error passes its wrappers' own handles instead
				// and deletes nothing.
				IntPtr native_data = global::Android.Runtime.JNIEnv.ToLocalJniHandle (data);

				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [2];
					__args [0] = new JniArgumentValue (code);
					__args [1] = new JniArgumentValue (native_data);
					var __r = _members.InstanceMethods.StartCreateInstance ("(ILjava/lang/Object;)V", GetType (), __args);
					SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
					_members.InstanceMethods.FinishCreateInstance ("(ILjava/lang/Object;)V", this, __args);
				} finally {
					global::Android.Runtime.JNIEnv.DeleteLocalRef (native_data);
					GC.KeepAlive (data);
				}
			}

			// Read with InvokeNonvirtualInt32Method, so the int comes back directly with no
			// reference to release.
			public unsafe int Code {
				[global::Android.Runtime.Register ("getCode", "()I", "")]
				get {
					const string __id = "getCode.()I";
					var __rm = _members.InstanceMethods.InvokeNonvirtualInt32Method (__id, this, null);
					return __rm;
				}
			}

			// Declared T in Java; cast the result with JavaCast or as, for example
			// Data.JavaCast<Java.Lang.String>() when T is String.
			public unsafe global::Java.Lang.Object Data {
				[global::Android.Runtime.Register ("getData", "()Ljava/lang/Object;", "")]
				get {
					const string __id = "getData.()Ljava/lang/Object;";
					var __v = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
					return global::Java.Lang.Object.GetObject<global::Java.Lang.Object> (__v.Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			[global::Android.Runtime.Register ("component1", "()I", "")]
			public unsafe int Component1 ()
			{
				const string __id = "component1.()I";
				var __rm = _members.InstanceMethods.InvokeNonvirtualInt32Method (__id, this, null);
				return __rm;
			}

			[global::Android.Runtime.Register ("component2", "()Ljava/lang/Object;", "")]
			public unsafe global::Java.Lang.Object Component2 ()
			{
				const string __id = "component2.()Ljava/lang/Object;";
				var __v = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
				return global::Java.Lang.Object.GetObject<global::Java.Lang.Object> (__v.Handle, JniHandleOwnership.TransferLocalRef);
			}

			// Marshals code and data like the constructor and likewise deletes its own local
			// reference to data afterwards.
			[global::Android.Runtime.Register ("copy", "(ILjava/lang/Object;)Lae/selvelia/shared/data/network/Response$Success;", "")]
			public unsafe global::AE.Selvelia.Shared.Data.Network.Response.Success Copy (int code, global::Java.Lang.Object data)
			{
				IntPtr native_data = global::Android.Runtime.JNIEnv.ToLocalJniHandle (data);
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [2];
					__args [0] = new JniArgumentValue (code);
					__args [1] = new JniArgumentValue (native_data);
					const string __id = "copy.(ILjava/lang/Object;)Lae/selvelia/shared/data/network/Response$Success;";
					var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, __args);
					return global::Java.Lang.Object.GetObject<global::AE.Selvelia.Shared.Data.Network.Response.Success> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
					global::Android.Runtime.JNIEnv.DeleteLocalRef (native_data);
					GC.KeepAlive (data);
				}
			}

		}
	}

	/// <summary>
	/// Concrete wrapper the runtime uses for a Java Response whose runtime class has no managed
	/// binding of its own; it exposes only the base members.
	/// </summary>
	[global::Android.Runtime.Register ("ae/selvelia/shared/data/network/Response", DoNotGenerateAcw=true)]
	internal class ResponseInvoker : Response {

		public ResponseInvoker (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) {}

		static readonly JniPeerMembers _members = new XAPeerMembers ("ae/selvelia/shared/data/network/Response", typeof (ResponseInvoker));

		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

	}
}
