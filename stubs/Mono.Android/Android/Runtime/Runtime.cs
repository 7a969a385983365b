// Android host stand-in: plain replacement of Mono.Android's Android.Runtime (JNI access, the
// Register attribute, handle ownership). There is no JVM: strings and arrays handed to "Java" are
// kept in Java.Interop.HandleTable and read back from it; method calls answer defaults.
using System;
using System.Runtime.InteropServices;
using Java.Interop;

namespace Android.Runtime
{
	public enum JniHandleOwnership { DoNotTransfer = 0, TransferLocalRef = 1, TransferGlobalRef = 2, DoNotRegister = 16 }

	public partial interface IJavaObject : IDisposable
	{
		IntPtr Handle { get; }
	}

	[AttributeUsage (AttributeTargets.Class | AttributeTargets.Interface | AttributeTargets.Method | AttributeTargets.Property | AttributeTargets.Constructor | AttributeTargets.Field, AllowMultiple = false)]
	public sealed partial class RegisterAttribute : Attribute
	{
		public RegisterAttribute (string name) { Name = name; }
		public RegisterAttribute (string name, string signature, string connector) : this (name) { Signature = signature; Connector = connector; }
		public RegisterAttribute (string name, string signature, string connector, string additionalProperties) : this (name, signature, connector) { }
		public string Name { get; }
		public string Signature { get; set; }
		public string Connector { get; set; }
		public bool DoNotGenerateAcw { get; set; }
		public int ApiSince { get; set; }
	}

	[AttributeUsage (AttributeTargets.Parameter | AttributeTargets.ReturnValue | AttributeTargets.Property)]
	public sealed partial class GeneratedEnumAttribute : Attribute { }

	public partial class XAPeerMembers : JniPeerMembers
	{
		public XAPeerMembers (string jniPeerTypeName, Type managedPeerType) : base (jniPeerTypeName, managedPeerType) { }
		public XAPeerMembers (string jniPeerTypeName, Type managedPeerType, bool isInterface) : base (jniPeerTypeName, managedPeerType) { }
	}

	[StructLayout (LayoutKind.Explicit)]
	public partial struct JValue
	{
		[FieldOffset (0)] public readonly long J;
		[FieldOffset (0)] public readonly double D;
		[FieldOffset (0)] public readonly IntPtr L;
		public static readonly JValue Zero = new JValue (0);
		public JValue (bool value) : this () { J = value ? 1 : 0; }
		public JValue (sbyte value) : this () { J = value; }
		public JValue (char value) : this () { J = value; }
		public JValue (short value) : this () { J = value; }
		public JValue (int value) : this () { J = value; }
		public JValue (long value) : this () { J = value; }
		public JValue (float value) : this () { D = value; }
		public JValue (double value) : this () { D = value; }
		public JValue (IntPtr value) : this () { L = value; }
		public JValue (IJavaObject value) : this () { L = value == null ? IntPtr.Zero : value.Handle; }
	}

	public static partial class JNINativeWrapper
	{
		/// <summary>
		/// Returns the delegate itself, unlike Mono.Android, which wraps it so that an exception
		/// thrown on the way into Java is caught and passed to the runtime's unhandled-exception
		/// handling.
		/// </summary>
		public static Delegate CreateDelegate (Delegate dlg) => dlg;
	}

	public static unsafe partial class JNIEnv
	{
		public static IntPtr Handle => IntPtr.Zero;

		public static void DeleteLocalRef (IntPtr handle) { }
		public static void DeleteGlobalRef (IntPtr handle) { }
		/// <summary>
		/// No JNI references exist here, so the same handle comes back, where JNI's NewGlobalRef
		/// makes a separate reference that must be deleted later.
		/// </summary>
		public static IntPtr NewGlobalRef (IntPtr handle) => handle;
		public static IntPtr NewLocalRef (IntPtr handle) => handle;

		public static IntPtr NewString (string value) => HandleTable.Add (value);
		public static IntPtr NewString (Java.Lang.ICharSequence value) => value == null ? IntPtr.Zero : HandleTable.Add (value.ToString ());
		public static string GetString (IntPtr value, JniHandleOwnership transfer)
		{
			var o = HandleTable.Get (value);
			return o == null ? null : o.ToString ();
		}

		public static IntPtr ToLocalJniHandle (IJavaObject value) => value == null ? IntPtr.Zero : value.Handle;
		public static IntPtr ToJniHandle (IJavaObject value) => value == null ? IntPtr.Zero : value.Handle;

		public static IntPtr FindClass (string classname) => HandleTable.Add (classname);
		public static IntPtr GetObjectClass (IntPtr jobject) => HandleTable.Add (GetClassNameFromInstance (jobject));
		/// <summary>
		/// Names the managed type of whatever the table holds for the handle, such as
		/// System.String, not a Java class name, and gives null where the table holds nothing.
		/// </summary>
		public static string GetClassNameFromInstance (IntPtr jobject) => HandleTable.Get (jobject)?.GetType ().FullName;
		/// <summary>
		/// Always true here, whereas JNI tests the object's class against the given class.
		/// </summary>
		public static bool IsInstanceOf (IntPtr jobject, IntPtr jclass) => true;
		public static IntPtr GetMethodID (IntPtr kls, string name, string signature) => HandleTable.Add (name + signature);
		public static IntPtr GetStaticMethodID (IntPtr kls, string name, string signature) => HandleTable.Add (name + signature);

		/// <summary>
		/// Gives a fresh handle without running any Java constructor, and FinishCreateInstance
		/// below does nothing either.
		/// </summary>
		public static IntPtr StartCreateInstance (string jniClassName, string signature, params JValue [] constructorParameters) => HandleTable.NewHandle ();
		public static IntPtr StartCreateInstance (Type type, string signature, params JValue [] constructorParameters) => HandleTable.NewHandle ();
		public static IntPtr StartCreateInstance (IntPtr jclass, string signature, params JValue [] constructorParameters) => HandleTable.NewHandle ();
		public static void FinishCreateInstance (IntPtr instance, string signature, params JValue [] constructorParameters) { }
		public static void FinishCreateInstance (IntPtr instance, IntPtr jclass, string signature, params JValue [] constructorParameters) { }

		public static void CallVoidMethod (IntPtr jobject, IntPtr jmethod) { }
		public static void CallVoidMethod (IntPtr jobject, IntPtr jmethod, JValue* parms) { }
		public static void CallVoidMethod (IntPtr jobject, IntPtr jmethod, params JValue [] parms) { }
		public static IntPtr CallObjectMethod (IntPtr jobject, IntPtr jmethod) => IntPtr.Zero;
		public static IntPtr CallObjectMethod (IntPtr jobject, IntPtr jmethod, JValue* parms) => IntPtr.Zero;
		public static IntPtr CallObjectMethod (IntPtr jobject, IntPtr jmethod, params JValue [] parms) => IntPtr.Zero;
		public static int CallIntMethod (IntPtr jobject, IntPtr jmethod) => 0;
		public static int CallIntMethod (IntPtr jobject, IntPtr jmethod, JValue* parms) => 0;
		public static int CallIntMethod (IntPtr jobject, IntPtr jmethod, params JValue [] parms) => 0;
		public static bool CallBooleanMethod (IntPtr jobject, IntPtr jmethod) => false;
		public static bool CallBooleanMethod (IntPtr jobject, IntPtr jmethod, JValue* parms) => false;
		public static bool CallBooleanMethod (IntPtr jobject, IntPtr jmethod, params JValue [] parms) => false;
		public static IntPtr CallStaticObjectMethod (IntPtr jclass, IntPtr jmethod) => IntPtr.Zero;
		public static IntPtr CallStaticObjectMethod (IntPtr jclass, IntPtr jmethod, JValue* parms) => IntPtr.Zero;
		public static IntPtr CallStaticObjectMethod (IntPtr jclass, IntPtr jmethod, params JValue [] parms) => IntPtr.Zero;
		public static int CallStaticIntMethod (IntPtr jclass, IntPtr jmethod) => 0;
		public static int CallStaticIntMethod (IntPtr jclass, IntPtr jmethod, JValue* parms) => 0;
		public static int CallStaticIntMethod (IntPtr jclass, IntPtr jmethod, params JValue [] parms) => 0;

		// Arrays handed to Java are copies kept in the handle table; CopyArray moves elements both ways.
		public static IntPtr NewArray<T> (T [] array) => array == null ? IntPtr.Zero : HandleTable.Add (array.Clone ());
		public static IntPtr NewArray (Array array, Type elementType = null) => array == null ? IntPtr.Zero : HandleTable.Add (array.Clone ());
		public static Array GetArray (IntPtr array_ptr, JniHandleOwnership transfer, Type element_type)
		{
			var a = HandleTable.Get (array_ptr) as Array;
			if (a == null)
				return null;
			var r = Array.CreateInstance (element_type, a.Length);
			Array.Copy (a, r, a.Length);
			return r;
		}
		public static T [] GetArray<T> (IntPtr array_ptr) => (T []) GetArray (array_ptr, JniHandleOwnership.DoNotTransfer, typeof (T));
		public static void CopyArray<T> (IntPtr src, T [] dest)
		{
			if (HandleTable.Get (src) is Array a && dest != null)
				Array.Copy (a, dest, Math.Min (a.Length, dest.Length));
		}
		public static void CopyArray<T> (T [] src, IntPtr dest)
		{
			if (HandleTable.Get (dest) is Array a && src != null)
				Array.Copy (src, a, Math.Min (a.Length, src.Length));
		}
		/// <summary>
		/// A handle with no array behind it counts as length zero here, where JNI needs a valid
		/// array reference.
		/// </summary>
		public static int GetArrayLength (IntPtr array_ptr) => (HandleTable.Get (array_ptr) as Array)?.Length ?? 0;
	}
}
