// Android host stand-in: plain replacement of Java.Interop's peer-member lookups. There is no JVM:
// a created instance gets a fresh handle from HandleTable, and a call into Java answers the
// default of its return type.
using System;
using System.Runtime.InteropServices;

namespace Java.Interop
{
	public enum JniObjectReferenceType { Invalid, Local, Global, WeakGlobal }

	public partial struct JniObjectReference
	{
		public IntPtr Handle { get; }
		public JniObjectReferenceType Type { get; }
		public bool IsValid => Handle != IntPtr.Zero;
		public JniObjectReference (IntPtr handle, JniObjectReferenceType type = JniObjectReferenceType.Local)
		{
			Handle = handle;
			Type = type;
		}
	}

	// Unmanaged, like the real one, so that the bindings can stackalloc it.
	[StructLayout (LayoutKind.Explicit)]
	public partial struct JniArgumentValue
	{
		[FieldOffset (0)] public readonly long J;
		[FieldOffset (0)] public readonly double D;
		[FieldOffset (0)] public readonly IntPtr L;
		public JniArgumentValue (bool value) : this () { J = value ? 1 : 0; }
		public JniArgumentValue (sbyte value) : this () { J = value; }
		public JniArgumentValue (char value) : this () { J = value; }
		public JniArgumentValue (short value) : this () { J = value; }
		public JniArgumentValue (int value) : this () { J = value; }
		public JniArgumentValue (long value) : this () { J = value; }
		/// <summary>
		/// A float is widened into the double slot D, not kept in a float field F as in
		/// Java.Interop.
		/// </summary>
		public JniArgumentValue (float value) : this () { D = value; }
		public JniArgumentValue (double value) : this () { D = value; }
		public JniArgumentValue (IntPtr value) : this () { L = value; }
		public JniArgumentValue (JniObjectReference value) : this () { L = value.Handle; }
		public JniArgumentValue (IJavaPeerable value) : this () { L = value == null ? IntPtr.Zero : value.Handle; }
	}

	public partial interface IJavaPeerable : IDisposable
	{
		// The stand-in's peers are identified by their handle, which the bindings read through this interface.
		IntPtr Handle { get; }
		JniPeerMembers JniPeerMembers { get; }
		JniObjectReference PeerReference { get; }
	}

	public partial class JniType
	{
		/// <summary>
		/// Any name is accepted: the name string itself goes into HandleTable as a global
		/// reference, where Java.Interop's JniType looks the class up and throws for one that does
		/// not exist.
		/// </summary>
		public JniType (string name) { Name = name; PeerReference = new JniObjectReference (HandleTable.Add (name), JniObjectReferenceType.Global); }
		public string Name { get; }
		public JniObjectReference PeerReference { get; }
	}

	[AttributeUsage (AttributeTargets.Class | AttributeTargets.Interface | AttributeTargets.Method, AllowMultiple = false)]
	public partial class JavaTypeParametersAttribute : Attribute
	{
		public JavaTypeParametersAttribute (string [] typeParameters) { TypeParameters = typeParameters; }
		public string [] TypeParameters { get; }
	}

	public unsafe partial class JniPeerMembers
	{
		public JniPeerMembers (string jniPeerTypeName, Type managedPeerType)
		{
			JniPeerTypeName = jniPeerTypeName;
			ManagedPeerType = managedPeerType;
			JniPeerType = new JniType (jniPeerTypeName);
			InstanceMethods = new JniInstanceMethods ();
			StaticMethods = new JniStaticMethods (jniPeerTypeName);
			InstanceFields = new JniInstanceFields ();
			StaticFields = new JniStaticFields ();
		}

		public string JniPeerTypeName { get; }
		public Type ManagedPeerType { get; }
		public JniType JniPeerType { get; }
		public JniInstanceMethods InstanceMethods { get; }
		public JniStaticMethods StaticMethods { get; }
		public JniInstanceFields InstanceFields { get; }
		public JniStaticFields StaticFields { get; }

		public sealed partial class JniInstanceMethods
		{
			public JniObjectReference StartCreateInstance (string constructorSignature, Type declaringType, JniArgumentValue* parameters)
				=> new JniObjectReference (HandleTable.NewHandle ());
			public void FinishCreateInstance (string constructorSignature, IJavaPeerable self, JniArgumentValue* parameters) { }

			public void InvokeVirtualVoidMethod (string encodedMember, IJavaPeerable self, JniArgumentValue* parameters) { }
			public void InvokeNonvirtualVoidMethod (string encodedMember, IJavaPeerable self, JniArgumentValue* parameters) { }
			public void InvokeAbstractVoidMethod (string encodedMember, IJavaPeerable self, JniArgumentValue* parameters) { }
			public JniObjectReference InvokeVirtualObjectMethod (string encodedMember, IJavaPeerable self, JniArgumentValue* parameters) => default;
			public JniObjectReference InvokeNonvirtualObjectMethod (string encodedMember, IJavaPeerable self, JniArgumentValue* parameters) => default;
			public JniObjectReference InvokeAbstractObjectMethod (string encodedMember, IJavaPeerable self, JniArgumentValue* parameters) => default;
			public bool InvokeVirtualBooleanMethod (string encodedMember, IJavaPeerable self, JniArgumentValue* parameters) => false;
			public bool InvokeNonvirtualBooleanMethod (string encodedMember, IJavaPeerable self, JniArgumentValue* parameters) => false;
			public bool InvokeAbstractBooleanMethod (string encodedMember, IJavaPeerable self, JniArgumentValue* parameters) => false;
			public sbyte InvokeVirtualSByteMethod (string encodedMember, IJavaPeerable self, JniArgumentValue* parameters) => 0;
			public sbyte InvokeNonvirtualSByteMethod (string encodedMember, IJavaPeerable self, JniArgumentValue* parameters) => 0;
			public sbyte InvokeAbstractSByteMethod (string encodedMember, IJavaPeerable self, JniArgumentValue* parameters) => 0;
			public char InvokeVirtualCharMethod (string encodedMember, IJavaPeerable self, JniArgumentValue* parameters) => '\0';
			public char InvokeNonvirtualCharMethod (string encodedMember, IJavaPeerable self, JniArgumentValue* parameters) => '\0';
			public char InvokeAbstractCharMethod (string encodedMember, IJavaPeerable self, JniArgumentValue* parameters) => '\0';
			public short InvokeVirtualInt16Method (string encodedMember, IJavaPeerable self, JniArgumentValue* parameters) => 0;
			public short InvokeNonvirtualInt16Method (string encodedMember, IJavaPeerable self, JniArgumentValue* parameters) => 0;
			public short InvokeAbstractInt16Method (string encodedMember, IJavaPeerable self, JniArgumentValue* parameters) => 0;
			public int InvokeVirtualInt32Method (string encodedMember, IJavaPeerable self, JniArgumentValue* parameters) => 0;
			public int InvokeNonvirtualInt32Method (string encodedMember, IJavaPeerable self, JniArgumentValue* parameters) => 0;
			public int InvokeAbstractInt32Method (string encodedMember, IJavaPeerable self, JniArgumentValue* parameters) => 0;
			public long InvokeVirtualInt64Method (string encodedMember, IJavaPeerable self, JniArgumentValue* parameters) => 0;
			public long InvokeNonvirtualInt64Method (string encodedMember, IJavaPeerable self, JniArgumentValue* parameters) => 0;
			public long InvokeAbstractInt64Method (string encodedMember, IJavaPeerable self, JniArgumentValue* parameters) => 0;
			public float InvokeVirtualSingleMethod (string encodedMember, IJavaPeerable self, JniArgumentValue* parameters) => 0;
			public float InvokeNonvirtualSingleMethod (string encodedMember, IJavaPeerable self, JniArgumentValue* parameters) => 0;
			public float InvokeAbstractSingleMethod (string encodedMember, IJavaPeerable self, JniArgumentValue* parameters) => 0;
			public double InvokeVirtualDoubleMethod (string encodedMember, IJavaPeerable self, JniArgumentValue* parameters) => 0;
			public double InvokeNonvirtualDoubleMethod (string encodedMember, IJavaPeerable self, JniArgumentValue* parameters) => 0;
			public double InvokeAbstractDoubleMethod (string encodedMember, IJavaPeerable self, JniArgumentValue* parameters) => 0;
		}

		public sealed partial class JniStaticMethods
		{
			readonly string declaringType;
			/// <summary>
			/// Kept for the newInstance check below: with declaringType "java/io/File",
			/// "newInstance.(Ljava/lang/String;)Ljava/io/File;" gives a fresh handle, while
			/// "getParentFile.()Ljava/io/File;" gives a zero reference.
			/// </summary>
			internal JniStaticMethods (string declaringType) { this.declaringType = declaringType; }

			public void InvokeVoidMethod (string encodedMember, JniArgumentValue* parameters) { }
			// A static factory of the class itself (newInstance(...) returning the declaring type) answers a new instance, as a
			// constructor does (a fresh handle; the binding's GetObject makes its managed peer); other calls answer null.
			public JniObjectReference InvokeObjectMethod (string encodedMember, JniArgumentValue* parameters)
				=> encodedMember.StartsWith ("newInstance.", StringComparison.Ordinal) && encodedMember.EndsWith (")L" + declaringType + ";", StringComparison.Ordinal)
					? new JniObjectReference (HandleTable.NewHandle ())
					: default;
			public bool InvokeBooleanMethod (string encodedMember, JniArgumentValue* parameters) => false;
			public sbyte InvokeSByteMethod (string encodedMember, JniArgumentValue* parameters) => 0;
			public char InvokeCharMethod (string encodedMember, JniArgumentValue* parameters) => '\0';
			public short InvokeInt16Method (string encodedMember, JniArgumentValue* parameters) => 0;
			public int InvokeInt32Method (string encodedMember, JniArgumentValue* parameters) => 0;
			public long InvokeInt64Method (string encodedMember, JniArgumentValue* parameters) => 0;
			public float InvokeSingleMethod (string encodedMember, JniArgumentValue* parameters) => 0;
			public double InvokeDoubleMethod (string encodedMember, JniArgumentValue* parameters) => 0;
		}

		// Fields of a peer live in a managed table keyed by handle and field name.
		public sealed partial class JniInstanceFields
		{
			readonly System.Collections.Concurrent.ConcurrentDictionary<(IntPtr, string), object> values = new System.Collections.Concurrent.ConcurrentDictionary<(IntPtr, string), object> ();
			/// <summary>
			/// An unset field reads as the type's default, and a value is read back only as the
			/// type it was stored as, so an int stored by SetValue and read through GetInt64Value
			/// throws InvalidCastException. Handles are never reused, so a new peer never sees an
			/// old peer's entries.
			/// </summary>
			T Get<T> (string f, IJavaPeerable self) => values.TryGetValue ((self.Handle, f), out var v) ? (T) v : default;
			public JniObjectReference GetObjectValue (string encodedMember, IJavaPeerable self) => new JniObjectReference (Get<IntPtr> (encodedMember, self));
			public bool GetBooleanValue (string encodedMember, IJavaPeerable self) => Get<bool> (encodedMember, self);
			public int GetInt32Value (string encodedMember, IJavaPeerable self) => Get<int> (encodedMember, self);
			public long GetInt64Value (string encodedMember, IJavaPeerable self) => Get<long> (encodedMember, self);
			public float GetSingleValue (string encodedMember, IJavaPeerable self) => Get<float> (encodedMember, self);
			public double GetDoubleValue (string encodedMember, IJavaPeerable self) => Get<double> (encodedMember, self);
			public void SetValue (string encodedMember, IJavaPeerable self, JniObjectReference value) => values [(self.Handle, encodedMember)] = value.Handle;
			public void SetValue (string encodedMember, IJavaPeerable self, bool value) => values [(self.Handle, encodedMember)] = value;
			public void SetValue (string encodedMember, IJavaPeerable self, int value) => values [(self.Handle, encodedMember)] = value;
			public void SetValue (string encodedMember, IJavaPeerable self, long value) => values [(self.Handle, encodedMember)] = value;
			public void SetValue (string encodedMember, IJavaPeerable self, float value) => values [(self.Handle, encodedMember)] = value;
			public void SetValue (string encodedMember, IJavaPeerable self, double value) => values [(self.Handle, encodedMember)] = value;
		}

		public sealed partial class JniStaticFields
		{
			/// <summary>
			/// Static fields are not stored and there are no setters, unlike Java.Interop: each
			/// read gives the default, so a static int reads 0.
			/// </summary>
			public JniObjectReference GetObjectValue (string encodedMember) => default;
			public bool GetBooleanValue (string encodedMember) => false;
			public int GetInt32Value (string encodedMember) => 0;
			public long GetInt64Value (string encodedMember) => 0;
			public float GetSingleValue (string encodedMember) => 0;
			public double GetDoubleValue (string encodedMember) => 0;
		}
	}
}
