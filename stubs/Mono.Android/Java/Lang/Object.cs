// Android host stand-in: plain replacement of java.lang.Object's managed peer. A peer's handle is
// registered in Java.Interop.HandleTable so GetObject finds the same managed object again.
using System;
using Android.Runtime;
using Java.Interop;

namespace Java.Lang
{
	[Register ("java/lang/Object", DoNotGenerateAcw = true)]
	public partial class Object : IJavaObject, IJavaPeerable, IDisposable
	{
		static readonly JniPeerMembers _members = new XAPeerMembers ("java/lang/Object", typeof (Object));
		IntPtr handle;

		/// <summary>
		/// This stub gives a new peer a HandleTable handle only, where Mono.Android creates a Java
		/// instance through JNI.
		/// </summary>
		public Object () : this (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			if (Handle == IntPtr.Zero)
				SetHandle (HandleTable.NewHandle (), JniHandleOwnership.TransferLocalRef);
		}

		public Object (IntPtr handle, JniHandleOwnership transfer)
		{
			if (handle != IntPtr.Zero)
				SetHandle (handle, transfer);
		}

		public IntPtr Handle => handle;
		public JniObjectReference PeerReference => new JniObjectReference (handle);
		public virtual JniPeerMembers JniPeerMembers => _members;
		protected virtual IntPtr ThresholdClass => IntPtr.Zero;
		protected virtual Type ThresholdType => typeof (Object);

		protected void SetHandle (IntPtr value, JniHandleOwnership transfer)
		{
			handle = value;
			HandleTable.Set (value, this);
		}

		public void Dispose ()
		{
			Dispose (true);
			GC.SuppressFinalize (this);
		}

		protected virtual void Dispose (bool disposing)
		{
			HandleTable.Remove (handle);
			handle = IntPtr.Zero;
		}

		/// <summary>
		/// Name and SimpleName here are the managed type's names, where Java's getClass gives Java
		/// names such as "java.lang.Object".
		/// </summary>
		public Class Class => new Class (GetType ());

		public static T GetObject<T> (IntPtr jnienv, IntPtr handle, JniHandleOwnership transfer) where T : class
			=> GetObject<T> (handle, transfer);

		public static T GetObject<T> (IntPtr handle, JniHandleOwnership transfer) where T : class
			=> (T) GetObject (handle, transfer, typeof (T));

		public static object GetObject (IntPtr handle, JniHandleOwnership transfer, Type type)
		{
			if (handle == IntPtr.Zero)
				return null;
			var existing = HandleTable.Get (handle);
			if (existing != null && type.IsInstanceOfType (existing))
				return existing;
			if (existing is string s && type.IsAssignableFrom (typeof (String)))
				return new String (s);
			// Without a JVM a peer's Java type is its managed type: a peer of another type is not a T.
			if (existing != null)
				throw new InvalidCastException ($"Unable to convert instance of type '{existing.GetType ().FullName}' to type '{type.FullName}'.");
			// Wrap a handle that has no managed peer yet, through the type's own (IntPtr,
			// JniHandleOwnership) constructor or its Invoker for an interface or abstract class.
			var t = type;
			if (t.IsInterface || t.IsAbstract)
				t = t.Assembly.GetType (type.FullName + "Invoker") ?? t;
			if (t.IsInterface || t.IsAbstract)
				return null;
			return Activator.CreateInstance (t, System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic,
				null, new object [] { handle, transfer }, null);
		}

		public T JavaCast<T> () where T : class, IJavaObject => this as T ?? GetObject<T> (Handle, JniHandleOwnership.DoNotTransfer);

		public static implicit operator Object (string value) => value == null ? null : new String (value);
		public static implicit operator Object (int value) => new Integer (value);
		public static implicit operator Object (long value) => new Long (value);
		public static implicit operator Object (bool value) => new Boolean (value);
		public static implicit operator Object (float value) => new Float (value);
		public static implicit operator Object (double value) => new Double (value);
		public static explicit operator string (Object value) => value?.ToString ();
	}

	[Register ("java/lang/Class", DoNotGenerateAcw = true)]
	public sealed partial class Class : Object
	{
		public Class (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) { }
		internal Class (Type type) { Type = type; }
		public Type Type { get; }
		public string Name => Type?.FullName;
		public string SimpleName => Type?.Name;
		public static Class FromType (Type type) => new Class (type);
	}
}
