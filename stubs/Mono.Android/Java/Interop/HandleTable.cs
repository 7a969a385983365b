// Android host stand-in: the table that plays the JVM's references. A handle names a managed
// peer, a string or an array; handles are never reused while the process runs.
using System;
using System.Collections.Concurrent;
using System.Threading;

namespace Java.Interop
{
	public static class HandleTable
	{
		static long next;
		static readonly ConcurrentDictionary<IntPtr, object> objects = new ConcurrentDictionary<IntPtr, object> ();

		public static IntPtr NewHandle () => new IntPtr (Interlocked.Increment (ref next));

		public static IntPtr Add (object value)
		{
			if (value == null)
				return IntPtr.Zero;
			var h = NewHandle ();
			objects [h] = value;
			return h;
		}

		public static void Set (IntPtr handle, object value)
		{
			if (handle != IntPtr.Zero)
				objects [handle] = value;
		}

		public static object Get (IntPtr handle) => handle != IntPtr.Zero && objects.TryGetValue (handle, out var v) ? v : null;

		public static void Remove (IntPtr handle) => objects.TryRemove (handle, out _);
	}
}
