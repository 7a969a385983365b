// Android host stand-in: androidx.recyclerview.widget.DiffUtil. CalculateDiff compares the lists through the callback; the result
// tells the adapter (or a ListUpdateCallback) what changed: changed contents per kept position, then the sizes' difference.
using System;
using Android.Runtime;

namespace AndroidX.RecyclerView.Widget
{
	[Register ("androidx/recyclerview/widget/DiffUtil", DoNotGenerateAcw = true)]
	public partial class DiffUtil : Java.Lang.Object
	{
		protected DiffUtil (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) { }

		public static DiffResult CalculateDiff (Callback cb) => CalculateDiff (cb, true);
		public static DiffResult CalculateDiff (Callback cb, bool detectMoves) => new DiffResult (cb);

		[Register ("androidx/recyclerview/widget/DiffUtil$Callback", DoNotGenerateAcw = true)]
		public abstract partial class Callback : Java.Lang.Object
		{
			protected Callback () { }
			protected Callback (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) { }
			public abstract int OldListSize { get; }
			public abstract int NewListSize { get; }
			public abstract bool AreItemsTheSame (int oldItemPosition, int newItemPosition);
			public abstract bool AreContentsTheSame (int oldItemPosition, int newItemPosition);
		}

		[Register ("androidx/recyclerview/widget/DiffUtil$DiffResult", DoNotGenerateAcw = true)]
		public partial class DiffResult : Java.Lang.Object
		{
			readonly Callback cb;
			internal DiffResult (Callback cb) : base (Java.Interop.HandleTable.NewHandle (), JniHandleOwnership.TransferLocalRef) { this.cb = cb; }

			/// <summary>
			/// The adapter always gets one full change notice; androidx sends per-item notices.
			/// </summary>
			public void DispatchUpdatesTo (RecyclerView.Adapter adapter) => adapter.NotifyDataSetChanged ();

			public void DispatchUpdatesTo (IListUpdateCallback updateCallback)
			{
				// Items are matched by equal position only, and OnMoved is never sent. For old [A,
				// B] and new [X, A, B], this gives changes at 0 and 1 and an insert at 2; androidx
				// gives one insert at 0.
				int oldSize = cb.OldListSize, newSize = cb.NewListSize, kept = Math.Min (oldSize, newSize);
				for (var i = 0; i < kept; i++)
					if (!cb.AreItemsTheSame (i, i) || !cb.AreContentsTheSame (i, i))
						updateCallback.OnChanged (i, 1, null);
				if (newSize > oldSize)
					updateCallback.OnInserted (oldSize, newSize - oldSize);
				else if (oldSize > newSize)
					updateCallback.OnRemoved (newSize, oldSize - newSize);
			}
		}
	}

	[Register ("androidx/recyclerview/widget/ListUpdateCallback", "", "AndroidX.RecyclerView.Widget.IListUpdateCallbackInvoker")]
	public partial interface IListUpdateCallback : IJavaObject
	{
		void OnChanged (int position, int count, Java.Lang.Object payload);
		void OnInserted (int position, int count);
		void OnMoved (int fromPosition, int toPosition);
		void OnRemoved (int position, int count);
	}
}
