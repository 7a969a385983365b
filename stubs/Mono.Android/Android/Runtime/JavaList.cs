// Android host stand-in: plain replacement of Mono.Android's JavaList and JavaList<T>, java.util.List
// peers. Their elements live in a managed list; a handle given to "Java" names that peer in the HandleTable.
using System;
using System.Collections;
using System.Collections.Generic;
using Java.Interop;

namespace Android.Runtime
{
	[Register ("java/util/ArrayList", DoNotGenerateAcw = true)]
	public partial class JavaList<T> : Java.Lang.Object, IList<T>
	{
		readonly List<T> items;

		public JavaList (IEnumerable<T> items) { this.items = new List<T> (items ?? Array.Empty<T> ()); }
		/// <summary>
		/// A list made from a handle starts empty here, unlike Mono.Android, where it shows the
		/// elements of the Java list behind that handle.
		/// </summary>
		public JavaList (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) { items = new List<T> (); }

		public static IntPtr ToLocalJniHandle (IList<T> list)
		{
			if (list == null)
				return IntPtr.Zero;
			if (list is Java.Lang.Object peer)
				return peer.Handle;
			return new JavaList<T> (list).Handle;
		}

		public static IList<T> FromJniHandle (IntPtr handle, JniHandleOwnership transfer)
		{
			if (handle == IntPtr.Zero)
				return null;
			return HandleTable.Get (handle) as IList<T> ?? new JavaList<T> (handle, transfer);
		}

		public T this [int index] { get => items [index]; set => items [index] = value; }
		public int Count => items.Count;
		public bool IsReadOnly => false;
		public void Add (T item) => items.Add (item);
		public void Clear () => items.Clear ();
		public bool Contains (T item) => items.Contains (item);
		public void CopyTo (T [] array, int arrayIndex) => items.CopyTo (array, arrayIndex);
		public IEnumerator<T> GetEnumerator () => items.GetEnumerator ();
		IEnumerator IEnumerable.GetEnumerator () => items.GetEnumerator ();
		public int IndexOf (T item) => items.IndexOf (item);
		public void Insert (int index, T item) => items.Insert (index, item);
		public bool Remove (T item) => items.Remove (item);
		public void RemoveAt (int index) => items.RemoveAt (index);
	}

	[Register ("java/util/ArrayList", DoNotGenerateAcw = true)]
	public partial class JavaList : Java.Lang.Object, IList
	{
		readonly ArrayList items;

		public JavaList (IEnumerable items) { this.items = new ArrayList (); if (items != null) foreach (var i in items) this.items.Add (i); }
		/// <summary>
		/// A list made from a handle starts empty here too, instead of showing the Java list's
		/// elements.
		/// </summary>
		public JavaList (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) { items = new ArrayList (); }

		public static IntPtr ToLocalJniHandle (IList list)
		{
			if (list == null)
				return IntPtr.Zero;
			if (list is Java.Lang.Object peer)
				return peer.Handle;
			return new JavaList (list).Handle;
		}

		public static IList FromJniHandle (IntPtr handle, JniHandleOwnership transfer)
		{
			if (handle == IntPtr.Zero)
				return null;
			return HandleTable.Get (handle) as IList ?? new JavaList (handle, transfer);
		}

		public object this [int index] { get => items [index]; set => items [index] = value; }
		public int Count => items.Count;
		public bool IsFixedSize => false;
		public bool IsReadOnly => false;
		public bool IsSynchronized => false;
		public object SyncRoot => items.SyncRoot;
		public int Add (object value) => items.Add (value);
		public void Clear () => items.Clear ();
		public bool Contains (object value) => items.Contains (value);
		public void CopyTo (Array array, int index) => items.CopyTo (array, index);
		public IEnumerator GetEnumerator () => items.GetEnumerator ();
		public int IndexOf (object value) => items.IndexOf (value);
		public void Insert (int index, object value) => items.Insert (index, value);
		public void Remove (object value) => items.Remove (value);
		public void RemoveAt (int index) => items.RemoveAt (index);
	}
}
