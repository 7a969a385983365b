/*
 * Gives managed code access to a Java CameraWrapper object. Two properties read and write its
 * mCamera and mCameraId fields directly through JNI. The static GetWrapper calls the Java
 * getWrapper factory with a camera and an int id, then wraps the object it returns. Every field
 * and method lookup goes through the shared _members table, which is keyed by the Java class name.
 * Managed instances only come from existing Java references, through the protected handle
 * constructor or GetWrapper.
 */
using System;
using Android.Runtime;


namespace ME.Cydavia.Barcodescanner.Core {

	[global::Android.Runtime.Register ("me/cydavia/barcodescanner/core/CameraWrapper", DoNotGenerateAcw=true)]
	public class CameraWrapper : global::Java.Lang.Object {

		[Register ("mCamera")]
		public global::Android.Hardware.Camera MCamera {
			get {
				// The key joins the Java field name with its JNI type. GetObject takes over the
				// local reference that the read returns, so it is not deleted here.
				var __v = _members.InstanceFields.GetObjectValue ("mCamera.Landroid/hardware/Camera;", this);
				return global::Java.Lang.Object.GetObject<global::Android.Hardware.Camera> (__v.Handle, JniHandleOwnership.TransferLocalRef);
			}
			set {
				// ToLocalJniHandle makes a new local reference to the camera. The finally block
				// deletes it even if the field write throws, once the Java field holds the object
				// itself.
				IntPtr native_value = JNIEnv.ToLocalJniHandle (value);
				try {
					_members.InstanceFields.SetValue ("mCamera.Landroid/hardware/Camera;", this, new global::Java.Interop.JniObjectReference (native_value));
				} finally {
					JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}

		[Register ("mCameraId")]
		public int MCameraId {
			get {
				return _members.InstanceFields.GetInt32Value ("mCameraId.I", this);
			}
			set {
				_members.InstanceFields.SetValue ("mCameraId.I", this, value);
			}
		}

		/// <summary>
		/// Shared per-class cache of the Java class reference and the field and method IDs that
		/// every member of this type uses.
		/// </summary>
		static readonly global::Java.Interop.JniPeerMembers _members = new XAPeerMembers ("me/cydavia/barcodescanner/core/CameraWrapper", typeof (CameraWrapper));

		internal static IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Used by the runtime to wrap an existing Java object; transfer says whether this wrapper
		/// takes over the given reference.
		/// </summary>
		protected CameraWrapper (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		static IntPtr id_getWrapper_Landroid_hardware_Camera_I;
		[Register ("getWrapper", "(Landroid/hardware/Camera;I)Lme/cydavia/barcodescanner/core/CameraWrapper;", "")]
		public unsafe static global::ME.Cydavia.Barcodescanner.Core.CameraWrapper GetWrapper (global::Android.Hardware.Camera camera, int cameraId)
		{
			// The static method ID is looked up on first call and cached; the descriptor takes a
			// Camera and an int and returns a CameraWrapper.
			if (id_getWrapper_Landroid_hardware_Camera_I == IntPtr.Zero)
				id_getWrapper_Landroid_hardware_Camera_I = JNIEnv.GetStaticMethodID (class_ref, "getWrapper", "(Landroid/hardware/Camera;I)Lme/cydavia/barcodescanner/core/CameraWrapper;");
			JValue* __args = stackalloc JValue [2];
			__args [0] = new JValue (camera);
			__args [1] = new JValue (cameraId);
			global::ME.Cydavia.Barcodescanner.Core.CameraWrapper __ret = global::Java.Lang.Object.GetObject<global::ME.Cydavia.Barcodescanner.Core.CameraWrapper> (JNIEnv.CallStaticObjectMethod  (class_ref, id_getWrapper_Landroid_hardware_Camera_I, __args), JniHandleOwnership.TransferLocalRef);
			// Keeps the managed camera reachable until the call returns, since the argument array
			// holds only its raw handle.
			GC.KeepAlive (camera);
			return __ret;
		}

	}
}
