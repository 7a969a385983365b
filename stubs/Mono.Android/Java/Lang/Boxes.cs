// Android host stand-in: plain replacement of java.lang's boxed values and String, holding the
// managed value.
using System;
using Android.Runtime;

namespace Java.Lang
{
	public partial interface ICharSequence : IJavaObject { }

	public sealed partial class String : Object, ICharSequence
	{
		readonly string value;
		public String (string value) { this.value = value; }
		public String (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) { value = Android.Runtime.JNIEnv.GetString (handle, transfer); }
		public override string ToString () => value;
		public int Length () => value?.Length ?? 0;
	}

	public sealed partial class Integer : Object
	{
		public Integer (int value) { Value = value; }
		/// <summary>
		/// Built from a handle, Value stays 0 in this stub, where Mono.Android reads the int from
		/// the Java object.
		/// </summary>
		public Integer (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) { }
		public int Value { get; }
		public int IntValue () => Value;
		public static Integer ValueOf (int value) => new Integer (value);
		public override string ToString () => Value.ToString ();
	}

	public sealed partial class Long : Object
	{
		public Long (long value) { Value = value; }
		public Long (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) { }
		public long Value { get; }
		public long LongValue () => Value;
		public override string ToString () => Value.ToString ();
	}

	public sealed partial class Boolean : Object
	{
		public Boolean (bool value) { Value = value; }
		public Boolean (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) { }
		public bool Value { get; }
		public bool BooleanValue () => Value;
		public override string ToString () => Value ? "true" : "false";
	}

	public sealed partial class Float : Object
	{
		public Float (float value) { Value = value; }
		public Float (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) { }
		public float Value { get; }
		public float FloatValue () => Value;
	}

	public sealed partial class Double : Object
	{
		public Double (double value) { Value = value; }
		public Double (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) { }
		public double Value { get; }
		public double DoubleValue () => Value;
	}
}
