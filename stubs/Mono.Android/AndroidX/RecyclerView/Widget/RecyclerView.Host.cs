// Android host stand-in: RecyclerView run by the host. The screen has no height limit, so every item is laid out: a layout pass
// (posted to the main looper after SetAdapter or a change notice) makes or reuses a holder per position, binds it and keeps its
// item view as a child in position order. Scrolling moves nothing; the listeners are kept.
using System;
using System.Collections.Generic;
using System.Linq;
using Android.Content;
using Android.OS;
using Android.Views;

namespace AndroidX.RecyclerView.Widget
{
	public partial class RecyclerView
	{
		Adapter adapter;
		LayoutManager layoutManager;
		readonly List<ViewHolder> holders = new List<ViewHolder> ();
		readonly List<OnScrollListener> scrollListeners = new List<OnScrollListener> ();
		bool layoutPosted;

		public RecyclerView (Context context) : base (context) { }

		public bool HasFixedSize { get; set; }
		public Adapter GetAdapter () => adapter;
		public LayoutManager GetLayoutManager () => layoutManager;

		public void SetAdapter (Adapter value)
		{
			adapter?.Detach (this);
			adapter = value;
			adapter?.Attach (this);
			foreach (var h in holders)
				RemoveView (h.ItemView);
			holders.Clear ();
			RequestLayout ();
		}

		public void SetLayoutManager (LayoutManager value)
		{
			layoutManager = value;
			if (value != null)
				value.Recycler = this;
		}

		public void SetItemViewCacheSize (int size) { }
		/// <summary>
		/// The animator is ignored; androidx animates item changes with it.
		/// </summary>
		public void SetItemAnimator (ItemAnimator animator) { }
		public void StopScroll () { }
		public void AddOnScrollListener (OnScrollListener listener) => scrollListeners.Add (listener);
		public void RemoveOnScrollListener (OnScrollListener listener) => scrollListeners.Remove (listener);
		public void ClearOnScrollListeners () => scrollListeners.Clear ();
		public int ComputeVerticalScrollOffset () => 0;
		public int ComputeVerticalScrollRange () => 0;
		public int ComputeHorizontalScrollOffset () => 0;
		public int ComputeHorizontalScrollRange () => 0;
		public bool CanScrollVertically (int direction) => false;
		public bool CanScrollHorizontally (int direction) => false;
		/// <summary>
		/// This always answers null, unlike androidx, which finds the child whose bounds hold the
		/// point.
		/// </summary>
		public View FindChildViewUnder (float x, float y) => null;
		public int GetChildAdapterPosition (View child) => holders.FindIndex (h => h.ItemView == child);
		internal View ViewAt (int position) => position >= 0 && position < holders.Count ? holders [position].ItemView : null;

		public override void RequestLayout ()
		{
			if (layoutPosted)
				return;
			layoutPosted = true;
			new Handler (Looper.MainLooper).Post (LayoutItems);
		}

		void LayoutItems ()
		{
			layoutPosted = false;
			var count = adapter?.ItemCount ?? 0;
			while (holders.Count > count) {
				RemoveView (holders [holders.Count - 1].ItemView);
				holders.RemoveAt (holders.Count - 1);
			}
			for (var position = 0; position < count; position++) {
				var viewType = adapter.GetItemViewType (position);
				if (position == holders.Count || holders [position].ItemViewType != viewType) {
					var holder = adapter.OnCreateViewHolder (this, viewType);
					holder.ItemViewType = viewType;
					if (position == holders.Count)
						holders.Add (holder);
					else {
						RemoveView (holders [position].ItemView);
						holders [position] = holder;
					}
				}
				adapter.OnBindViewHolder (holders [position], position);
				var view = holders [position].ItemView;
				if (view != null && view.Parent != this)
					AddView (view);
			}
			foreach (var listener in scrollListeners.ToArray ())
				listener.OnScrolled (this, 0, 0);
		}

		public partial class Adapter
		{
			readonly List<RecyclerView> attached = new List<RecyclerView> ();
			protected Adapter () { }
			internal void Attach (RecyclerView recycler) => attached.Add (recycler);
			internal void Detach (RecyclerView recycler) => attached.Remove (recycler);
			/// <summary>
			/// There is no check here; androidx throws when stable ids change while observers are
			/// registered.
			/// </summary>
			public bool HasStableIds { get; set; }
			public virtual int GetItemViewType (int position) => 0;
			public virtual long GetItemId (int position) => -1;
			public void NotifyDataSetChanged () { foreach (var r in attached) r.RequestLayout (); }
			/// <summary>
			/// Each item notice becomes a full rebind of every position; androidx updates only the
			/// named range.
			/// </summary>
			public void NotifyItemChanged (int position) => NotifyDataSetChanged ();
			public void NotifyItemInserted (int position) => NotifyDataSetChanged ();
			public void NotifyItemRemoved (int position) => NotifyDataSetChanged ();
			public void NotifyItemMoved (int fromPosition, int toPosition) => NotifyDataSetChanged ();
			public void NotifyItemRangeChanged (int positionStart, int itemCount) => NotifyDataSetChanged ();
			public void NotifyItemRangeInserted (int positionStart, int itemCount) => NotifyDataSetChanged ();
			public void NotifyItemRangeRemoved (int positionStart, int itemCount) => NotifyDataSetChanged ();
		}

		public partial class ViewHolder
		{
			/// <summary>
			/// A null item view is accepted here; androidx throws.
			/// </summary>
			protected ViewHolder (View itemView) : base (Java.Interop.HandleTable.NewHandle (), Android.Runtime.JniHandleOwnership.TransferLocalRef) { ItemView = itemView; }
			public View ItemView { get; set; }
			public int ItemViewType { get; internal set; }
		}

		public partial class OnScrollListener
		{
			protected OnScrollListener () { }
			public virtual void OnScrolled (RecyclerView recyclerView, int dx, int dy) { }
			public virtual void OnScrollStateChanged (RecyclerView recyclerView, int newState) { }
		}

		public partial class LayoutManager
		{
			protected LayoutManager () { }
			internal RecyclerView Recycler { get; set; }
			public virtual Android.OS.IParcelable OnSaveInstanceState () => null;
			public virtual void OnRestoreInstanceState (Android.OS.IParcelable state) { }
			public virtual void ScrollToPosition (int position) { }
			/// <summary>
			/// The scroller is never started, unlike androidx, which runs it.
			/// </summary>
			public virtual void StartSmoothScroll (SmoothScroller smoothScroller) { }
			public virtual View FindViewByPosition (int position) => Recycler?.ViewAt (position);
		}

		[Android.Runtime.Register ("androidx/recyclerview/widget/RecyclerView$ItemAnimator", DoNotGenerateAcw = true)]
		public abstract partial class ItemAnimator : Java.Lang.Object
		{
			protected ItemAnimator () { }
		}

		[Android.Runtime.Register ("androidx/recyclerview/widget/RecyclerView$SmoothScroller", DoNotGenerateAcw = true)]
		public abstract partial class SmoothScroller : Java.Lang.Object
		{
			protected SmoothScroller () { }
			public int TargetPosition { get; set; } = -1;
		}
	}
}

namespace Android.Views
{
	public abstract partial class ViewGroup
	{
		public event EventHandler<ChildViewAddedEventArgs> ChildViewAdded;

		public partial class ChildViewAddedEventArgs : EventArgs
		{
			public ChildViewAddedEventArgs (View parent, View child) { Parent = parent; Child = child; }
			public View Parent { get; }
			public View Child { get; }
		}
	}
}
