// Android host stand-in: plain replacement of Mono.Android's OutputStreamInvoker, a managed Stream over
// a java.io.OutputStream peer. A handle made by OutputStreamAdapter gives back the adapted Stream.
using System;
using System.IO;
using Java.Interop;

namespace Android.Runtime
{
	public partial class OutputStreamInvoker : Stream
	{
		public OutputStreamInvoker (Java.IO.OutputStream stream) { BaseOutputStream = stream; }
		public Java.IO.OutputStream BaseOutputStream { get; }

		public static Stream FromJniHandle (IntPtr handle, JniHandleOwnership transfer)
		{
			var o = HandleTable.Get (handle);
			if (o is OutputStreamAdapter a)
				return a.BaseStream;
			return o is Java.IO.OutputStream s ? new OutputStreamInvoker (s) : null;
		}

		public override bool CanRead => false;
		public override bool CanSeek => false;
		public override bool CanWrite => true;
		public override long Length => throw new NotSupportedException ();
		public override long Position { get => throw new NotSupportedException (); set => throw new NotSupportedException (); }
		public override void Flush () { }
		public override int Read (byte [] buffer, int offset, int count) => throw new NotSupportedException ();
		public override long Seek (long offset, SeekOrigin origin) => throw new NotSupportedException ();
		public override void SetLength (long value) => throw new NotSupportedException ();
		// A write to "Java" is taken and dropped.
		public override void Write (byte [] buffer, int offset, int count) { }
	}
}
