// Android host stand-in: java.io.FileInputStream and FileOutputStream over the machine's files.
using System;
using Android.Runtime;

namespace Java.IO
{
	[Register ("java/io/FileInputStream", DoNotGenerateAcw = true)]
	public partial class FileInputStream : InputStream
	{
		readonly System.IO.FileStream stream;
		/// <summary>
		/// A missing file throws System.IO.FileNotFoundException here, not Java's
		/// FileNotFoundException, so a catch for Java.IO exceptions misses it.
		/// </summary>
		public FileInputStream (string name) { stream = System.IO.File.OpenRead (name); }
		public FileInputStream (File file) : this (file.Path) { }
		public virtual int Available () => (int) System.Math.Min (int.MaxValue, stream.Length - stream.Position);
		// Like Java: -1 at the end of the file.
		public virtual int Read (byte [] b) { int n = stream.Read (b, 0, b.Length); return n == 0 && b.Length > 0 ? -1 : n; }
		public virtual int Read (byte [] b, int off, int len) { int n = stream.Read (b, off, len); return n == 0 && len > 0 ? -1 : n; }
		public virtual void Close () => stream.Dispose ();
		protected override void Dispose (bool disposing) { if (disposing) stream.Dispose (); base.Dispose (disposing); }
	}

	[Register ("java/io/FileOutputStream", DoNotGenerateAcw = true)]
	public partial class FileOutputStream : OutputStream
	{
		readonly System.IO.FileStream stream;
		public FileOutputStream (string name) { stream = System.IO.File.Create (name); }
		public FileOutputStream (File file) : this (file.Path) { }
		public virtual void Write (byte [] b) => stream.Write (b, 0, b.Length);
		public virtual void Write (byte [] b, int off, int len) => stream.Write (b, off, len);
		public virtual void Flush () => stream.Flush ();
		public virtual void Close () => stream.Dispose ();
		protected override void Dispose (bool disposing) { if (disposing) stream.Dispose (); base.Dispose (disposing); }
	}
}
