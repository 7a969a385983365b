/*
 * Exposes two static Java helpers that take a Context and a float and return a float; one of them
 * also takes an int. Each forwards over JNI and returns the Java result unchanged.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Zalderen.Gestures.Internal {
	/// <java-name>com/zalderen/gestures/internal/UnitsUtils</java-name>
	[global::Android.Runtime.Register ("com/zalderen/gestures/internal/UnitsUtils", DoNotGenerateAcw=true)]
	public class UnitsUtils : global::Java.Lang.Object {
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

		protected UnitsUtils (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.zalderen.gestures.internal']/class[@name='UnitsUtils']/method[@name='toPixels' and count(parameter)=2 and parameter[1][@type='android.content.Context'] and parameter[2][@type='float']]"
		[Register ("toPixels", "(Landroid/content/Context;F)F", "")]
		public static unsafe float ToPixels (global::Android.Content.Context context, float value)
		{
			// (Landroid/content/Context;F)F takes a Context and a float and returns a float. The
			// full descriptor, not the name alone, picks this overload.
			const string __id = "toPixels.(Landroid/content/Context;F)F";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				// A null context is passed to Java as null; this wrapper does not check it.
				__args [0] = new JniArgumentValue ((context == null) ? IntPtr.Zero : ((global::Java.Lang.Object) context).Handle);
				__args [1] = new JniArgumentValue (value);
				// InvokeSingleMethod is the float-returning static call; Single is the .NET name
				// for the 32-bit float that F denotes.
				float __rm = _members.StaticMethods.InvokeSingleMethod (__id, __args);
				return __rm;
			} finally {
				// KeepAlive holds the context reachable until Java returns, so its raw handle
				// stays valid.
				global::System.GC.KeepAlive (context);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.zalderen.gestures.internal']/class[@name='UnitsUtils']/method[@name='toPixels' and count(parameter)=3 and parameter[1][@type='android.content.Context'] and parameter[2][@type='int'] and parameter[3][@type='float']]"
		[Register ("toPixels", "(Landroid/content/Context;IF)F", "")]
		public static unsafe float ToPixels (global::Android.Content.Context context, int type, float value)
		{
			const string __id = "toPixels.(Landroid/content/Context;IF)F";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [3];
				__args [0] = new JniArgumentValue ((context == null) ? IntPtr.Zero : ((global::Java.Lang.Object) context).Handle);
				// type is passed as a JNI int, I, between the context and the value, in the fixed
				// order the descriptor gives.
				__args [1] = new JniArgumentValue (type);
				__args [2] = new JniArgumentValue (value);
				float __rm = _members.StaticMethods.InvokeSingleMethod (__id, __args);
				return __rm;
			} finally {
				global::System.GC.KeepAlive (context);
			}
		}

		/// <summary>
		/// Member table keyed by the Java class name; both ToPixels overloads resolve their static
		/// ids through it.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/zalderen/gestures/internal/UnitsUtils", typeof (UnitsUtils));
	}
}
