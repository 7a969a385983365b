/*
 * Binds three class-level boolean switches on a Java class. Each is a static property whose getter
 * calls the matching static Java is-method and whose setter calls the set-method, all through JNI
 * with no instance needed.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Zalderen.Gestures.Internal {
	/// <java-name>com/zalderen/gestures/internal/GestureDebug</java-name>
	[global::Android.Runtime.Register ("com/zalderen/gestures/internal/GestureDebug", DoNotGenerateAcw=true)]
	public class GestureDebug : global::Java.Lang.Object {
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

		/// <summary>
		/// This constructor only wraps an existing Java object; the switches are reached through
		/// the static properties without any instance.
		/// </summary>
		protected GestureDebug (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		public static unsafe bool DebugAnimator {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.zalderen.gestures.internal']/class[@name='GestureDebug']/method[@name='isDebugAnimator' and count(parameter)=0]"
			[Register ("isDebugAnimator", "()Z", "")]
			get {
				const string __id = "isDebugAnimator.()Z";
				// StaticMethods resolves the call against the class itself, so no object handle is
				// needed. null stands for the empty argument list of ()Z.
				return _members.StaticMethods.InvokeBooleanMethod (__id, null);
			}
			// Metadata.xml XPath method reference: path="/api/package[@name='com.zalderen.gestures.internal']/class[@name='GestureDebug']/method[@name='setDebugAnimator' and count(parameter)=1 and parameter[1][@type='boolean']]"
			[Register ("setDebugAnimator", "(Z)V", "")]
			set {
				const string __id = "setDebugAnimator.(Z)V";
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					// The bool is marshalled as a JNI boolean for the (Z)V setter. The value is
					// kept on the Java side, so the getter returns whatever Java holds, including
					// changes made from Java code.
					__args [0] = new JniArgumentValue (value);
					_members.StaticMethods.InvokeVoidMethod (__id, __args);
				} finally {
				}
			}
		}

		public static unsafe bool DebugFps {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.zalderen.gestures.internal']/class[@name='GestureDebug']/method[@name='isDebugFps' and count(parameter)=0]"
			[Register ("isDebugFps", "()Z", "")]
			get {
				const string __id = "isDebugFps.()Z";
				return _members.StaticMethods.InvokeBooleanMethod (__id, null);
			}
			// Metadata.xml XPath method reference: path="/api/package[@name='com.zalderen.gestures.internal']/class[@name='GestureDebug']/method[@name='setDebugFps' and count(parameter)=1 and parameter[1][@type='boolean']]"
			[Register ("setDebugFps", "(Z)V", "")]
			set {
				const string __id = "setDebugFps.(Z)V";
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					// Same one-slot pattern as the other setters; only the member id differs.
					__args [0] = new JniArgumentValue (value);
					_members.StaticMethods.InvokeVoidMethod (__id, __args);
				} finally {
				}
			}
		}

		public static unsafe bool DrawDebugOverlay {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.zalderen.gestures.internal']/class[@name='GestureDebug']/method[@name='isDrawDebugOverlay' and count(parameter)=0]"
			[Register ("isDrawDebugOverlay", "()Z", "")]
			get {
				const string __id = "isDrawDebugOverlay.()Z";
				return _members.StaticMethods.InvokeBooleanMethod (__id, null);
			}
			// Metadata.xml XPath method reference: path="/api/package[@name='com.zalderen.gestures.internal']/class[@name='GestureDebug']/method[@name='setDrawDebugOverlay' and count(parameter)=1 and parameter[1][@type='boolean']]"
			[Register ("setDrawDebugOverlay", "(Z)V", "")]
			set {
				const string __id = "setDrawDebugOverlay.(Z)V";
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue (value);
					_members.StaticMethods.InvokeVoidMethod (__id, __args);
				} finally {
				}
			}
		}

		/// <summary>
		/// Member table keyed by the Java class name; each static getter and setter above resolves
		/// its id through it.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/zalderen/gestures/internal/GestureDebug", typeof (GestureDebug));
	}
}
