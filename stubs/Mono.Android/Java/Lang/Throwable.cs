// Android host stand-in: plain replacement of java.lang.Throwable and the common exceptions. As in
// Mono.Android, a Java throwable is a managed exception that also is a Java peer.
using System;
using Android.Runtime;
using Java.Interop;

namespace Java.Lang
{
	[Register ("java/lang/Throwable", DoNotGenerateAcw = true)]
	public partial class Throwable : System.Exception, IJavaObject, IJavaPeerable
	{
		static readonly JniPeerMembers _members = new XAPeerMembers ("java/lang/Throwable", typeof (Throwable));
		IntPtr handle;
		readonly string message;

		public Throwable () : this (IntPtr.Zero, JniHandleOwnership.DoNotTransfer) { }
		public Throwable (string message) : base (message) { this.message = message; }
		public Throwable (string message, Throwable cause) : base (message, cause) { this.message = message; }
		/// <summary>
		/// Message is the cause's message here, where Java uses cause.toString(), which includes
		/// the class name.
		/// </summary>
		public Throwable (Throwable cause) : base (cause?.Message, cause) { }
		public Throwable (IntPtr handle, JniHandleOwnership transfer)
		{
			if (handle != IntPtr.Zero)
				SetHandle (handle, transfer);
		}

		public IntPtr Handle => handle;
		public JniObjectReference PeerReference => new JniObjectReference (handle);
		public virtual JniPeerMembers JniPeerMembers => _members;
		protected virtual IntPtr ThresholdClass => IntPtr.Zero;
		protected virtual Type ThresholdType => typeof (Throwable);
		public virtual string LocalizedMessage => Message;
		public Throwable Cause => InnerException as Throwable;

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
		/// Only the message is kept here; Mono.Android wraps the exception itself in a proxy
		/// throwable.
		/// </summary>
		public static Throwable FromException (System.Exception e) => e as Throwable ?? new Throwable (e.Message);
	}

	[Register ("java/lang/Exception", DoNotGenerateAcw = true)]
	public partial class Exception : Throwable
	{
		public Exception () { }
		public Exception (string message) : base (message) { }
		public Exception (string message, Throwable cause) : base (message, cause) { }
		public Exception (Throwable cause) : base (cause) { }
		protected Exception (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) { }
	}

	[Register ("java/lang/RuntimeException", DoNotGenerateAcw = true)]
	public partial class RuntimeException : Exception
	{
		public RuntimeException () { }
		public RuntimeException (string message) : base (message) { }
		public RuntimeException (string message, Throwable cause) : base (message, cause) { }
		public RuntimeException (Throwable cause) : base (cause) { }
		protected RuntimeException (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) { }
	}

	[Register ("java/lang/IllegalStateException", DoNotGenerateAcw = true)]
	public partial class IllegalStateException : RuntimeException
	{
		public IllegalStateException () { }
		public IllegalStateException (string message) : base (message) { }
		protected IllegalStateException (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) { }
	}

	[Register ("java/lang/IllegalArgumentException", DoNotGenerateAcw = true)]
	public partial class IllegalArgumentException : RuntimeException
	{
		public IllegalArgumentException () { }
		public IllegalArgumentException (string message) : base (message) { }
		protected IllegalArgumentException (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) { }
	}

	[Register ("java/lang/UnsupportedOperationException", DoNotGenerateAcw = true)]
	public partial class UnsupportedOperationException : RuntimeException
	{
		public UnsupportedOperationException () { }
		public UnsupportedOperationException (string message) : base (message) { }
		protected UnsupportedOperationException (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) { }
	}
}
