// Android host stand-in: plain replacement of Mono.Android's JavaDictionary, a java.util.Map peer.
// Its entries live in a managed dictionary; a handle given to "Java" names that peer.
using System;
using System.Collections.Generic;

namespace Android.Runtime
{
	[Register ("java/util/HashMap", DoNotGenerateAcw = true)]
	public partial class JavaDictionary<K, V> : Java.Lang.Object
	{
		public JavaDictionary (IDictionary<K, V> items) { Items = new Dictionary<K, V> (items); }
		public JavaDictionary (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) { Items = new Dictionary<K, V> (); }
		public Dictionary<K, V> Items { get; }

		public static IntPtr ToLocalJniHandle (IDictionary<K, V> dictionary)
		{
			if (dictionary == null)
				return IntPtr.Zero;
			if (dictionary is Java.Lang.Object peer)
				return peer.Handle;
			return new JavaDictionary<K, V> (dictionary).Handle;
		}
	}
}
