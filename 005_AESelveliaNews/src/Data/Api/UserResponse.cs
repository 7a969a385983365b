/*
 * Mirrors a Java result type with two cases, both sealed subclasses of the abstract UserResponse:
 * Error carries a Throwable, and Success carries an untyped result object. The public constructors
 * build the matching Java object through JNI and attach its handle to the managed instance, while
 * the internal (IntPtr, JniHandleOwnership) constructors wrap Java objects that already exist.
 * Accessors and Copy make nonvirtual JNI calls against the Java class registered in each type's
 * own member table. UserResponseInvoker is a concrete subclass for wrapping a Java UserResponse
 * reference, since the abstract base cannot be instantiated.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace AE.Selvelia.News.Data.Api
{
	[global::Android.Runtime.RegisterAttribute ("ae/selvelia/news/data/api/UserResponse", DoNotGenerateAcw=true)]
	[global::Java.Interop.JavaTypeParameters (new string [] {"TResult"})]
	public abstract class UserResponse : global::Java.Lang.Object
	{
		// Member table for the base class. Each nested class declares its own, so lookups there
		// resolve against the nested Java class name.
		static readonly JniPeerMembers _members = new XAPeerMembers ("ae/selvelia/news/data/api/UserResponse", typeof (UserResponse));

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

		// Protected so only subclasses can wrap an existing Java reference. The transfer value
		// says whether the wrapper takes over the handle.
		protected UserResponse (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		[global::Android.Runtime.RegisterAttribute ("ae/selvelia/news/data/api/UserResponse$Error", DoNotGenerateAcw=true)]
		[global::Java.Interop.JavaTypeParameters (new string [] {"TResult"})]
		public sealed class Error : global::AE.Selvelia.News.Data.Api.UserResponse
		{
			static readonly JniPeerMembers _members = new XAPeerMembers ("ae/selvelia/news/data/api/UserResponse$Error", typeof (Error));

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

			internal Error (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

			[global::Android.Runtime.Register (".ctor", "(Ljava/lang/Throwable;)V", "")]
			public unsafe Error (global::Java.Lang.Throwable error)
				: base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
			{
				const string __id = "(Ljava/lang/Throwable;)V";
				// Handle is already set when this instance is being activated for an existing Java
				// object, and returning here avoids creating a second Java object.
				if (Handle != IntPtr.Zero)
					return;

				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue ((error == null) ? IntPtr.Zero : ((global::Java.Lang.Throwable) error).Handle);
					// Creation runs in two steps around SetHandle. StartCreateInstance allocates
					// the Java object, SetHandle binds it to this instance, and
					// FinishCreateInstance then runs the Java constructor with the same arguments,
					// so this instance is already linked when that constructor runs.
					var __r = _members.InstanceMethods.StartCreateInstance (__id, this.GetType (), __args);
					SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
					_members.InstanceMethods.FinishCreateInstance (__id, this, __args);
				} finally {
					GC.KeepAlive (error);
				}
			}

			[global::Android.Runtime.Register ("component1", "()Ljava/lang/Throwable;", "")]
			public unsafe global::Java.Lang.Throwable Component1 ()
			{
				const string __id = "component1.()Ljava/lang/Throwable;";
			try {
					// Passes no arguments. The returned Throwable reference is owned by the
					// wrapper that GetObject returns.
					return global::Java.Lang.Object.GetObject<global::Java.Lang.Throwable> (_members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null).Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
			}
			}

			[global::Android.Runtime.Register ("copy", "(Ljava/lang/Throwable;)Lae/selvelia/news/data/api/UserResponse$Error;", "")]
			public unsafe global::AE.Selvelia.News.Data.Api.UserResponse.Error Copy (global::Java.Lang.Throwable error)
			{
				const string __id = "copy.(Ljava/lang/Throwable;)Lae/selvelia/news/data/api/UserResponse$Error;";
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue ((error == null) ? IntPtr.Zero : ((global::Java.Lang.Throwable) error).Handle);
					// A nonvirtual call on this Java object that returns whatever Error the Java
					// copy method produces, wrapped as a managed peer.
					var __r = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, __args);
					return global::Java.Lang.Object.GetObject<global::AE.Selvelia.News.Data.Api.UserResponse.Error> (__r.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
					global::System.GC.KeepAlive (error);
				}
			}

			[global::Android.Runtime.Register ("getError", "()Ljava/lang/Throwable;", "")]
			public unsafe global::Java.Lang.Throwable GetError ()
			{
				const string __id = "getError.()Ljava/lang/Throwable;";
			try {
					return global::Java.Lang.Object.GetObject<global::Java.Lang.Throwable> (_members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null).Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
			}
			}

		}

		[global::Android.Runtime.RegisterAttribute ("ae/selvelia/news/data/api/UserResponse$Success", DoNotGenerateAcw=true)]
		[global::Java.Interop.JavaTypeParameters (new string [] {"TResult"})]
		public sealed unsafe class Success : global::AE.Selvelia.News.Data.Api.UserResponse
		{
			static readonly JniPeerMembers _members = new XAPeerMembers ("ae/selvelia/news/data/api/UserResponse$Success", typeof (Success));

			// Typed as Java.Lang.Object because the Java type parameter TResult is erased, so any
			// cast to a concrete type is left to the caller.
			public global::Java.Lang.Object Result {
				[global::Android.Runtime.Register ("getResult", "()Ljava/lang/Object;", "")]
				get {
					const string __id = "getResult.()Ljava/lang/Object;";
					return global::Java.Lang.Object.GetObject<global::Java.Lang.Object> (_members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null).Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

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

			internal Success (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

			[global::Android.Runtime.Register (".ctor", "(Ljava/lang/Object;)V", "")]
			public unsafe Success (global::Java.Lang.Object result)
				: base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
			{
				const string __id = "(Ljava/lang/Object;)V";
				if (Handle != IntPtr.Zero)
					return;

				// ToLocalJniHandle creates a new local reference for result, and the finally block
				// deletes it after the constructor call.
				IntPtr native_result = JNIEnv.ToLocalJniHandle (result);
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue ((native_result));
					var __r = _members.InstanceMethods.StartCreateInstance (__id, this.GetType (), __args);
					SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
					_members.InstanceMethods.FinishCreateInstance (__id, this, __args);
				} finally {
					global::Android.Runtime.JNIEnv.DeleteLocalRef (native_result);
					GC.KeepAlive (result);
				}
			}

			[global::Android.Runtime.Register ("component1", "()Ljava/lang/Object;", "")]
			public unsafe global::Java.Lang.Object Component1 ()
			{
				const string __id = "component1.()Ljava/lang/Object;";
					return global::Java.Lang.Object.GetObject<global::Java.Lang.Object> (_members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null).Handle, JniHandleOwnership.TransferLocalRef);
			}

			[global::Android.Runtime.Register ("copy", "(Ljava/lang/Object;)Lae/selvelia/news/data/api/UserResponse$Success;", "")]
			public unsafe global::AE.Selvelia.News.Data.Api.UserResponse.Success Copy (global::Java.Lang.Object result)
			{
				const string __id = "copy.(Ljava/lang/Object;)Lae/selvelia/news/data/api/UserResponse$Success;";
				// As in the constructor, a fresh local reference carries result into the call and
				// is released afterwards, whether or not the call throws.
				IntPtr native_result = JNIEnv.ToLocalJniHandle (result);
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue ((native_result));
					var __r = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, __args);
					return global::Java.Lang.Object.GetObject<global::AE.Selvelia.News.Data.Api.UserResponse.Success> (__r.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
					global::Android.Runtime.JNIEnv.DeleteLocalRef (native_result);
					global::System.GC.KeepAlive (result);
				}
			}

		}

	}

	/// <summary>
	/// Registered under the same Java class name as the abstract base, so it can stand in for any
	/// Java UserResponse object.
	/// </summary>
	[global::Android.Runtime.RegisterAttribute ("ae/selvelia/news/data/api/UserResponse", DoNotGenerateAcw=true)]
	internal class UserResponseInvoker : UserResponse
	{
		/// <summary>
		/// Its own member table, keyed to the invoker type, serves the overrides below.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("ae/selvelia/news/data/api/UserResponse", typeof (UserResponseInvoker));

		public UserResponseInvoker (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) {}

		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}
	}
}
