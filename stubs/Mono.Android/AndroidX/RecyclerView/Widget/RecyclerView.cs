// Android host stand-in: plain replacement of androidx.recyclerview.widget.RecyclerView and its
// nested Adapter, ViewHolder, ItemDecoration, OnScrollListener and LayoutManager; calls answer defaults.
using System;
using Android.Runtime;
using Android.Views;

namespace AndroidX.RecyclerView.Widget
{
	[Register ("androidx/recyclerview/widget/RecyclerView", DoNotGenerateAcw = true)]
	public partial class RecyclerView : ViewGroup
	{
		protected RecyclerView (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) { }

		[Register ("androidx/recyclerview/widget/RecyclerView$Adapter", DoNotGenerateAcw = true)]
		public abstract partial class Adapter : Java.Lang.Object
		{
			protected Adapter (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) { }
			public abstract int ItemCount { get; }
			public abstract void OnBindViewHolder (ViewHolder holder, int position);
			public abstract ViewHolder OnCreateViewHolder (ViewGroup parent, int viewType);
		}

		[Register ("androidx/recyclerview/widget/RecyclerView$ViewHolder", DoNotGenerateAcw = true)]
		public abstract partial class ViewHolder : Java.Lang.Object
		{
			protected ViewHolder (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) { }
		}

		[Register ("androidx/recyclerview/widget/RecyclerView$ItemDecoration", DoNotGenerateAcw = true)]
		public abstract partial class ItemDecoration : Java.Lang.Object
		{
			protected ItemDecoration (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) { }
		}

		[Register ("androidx/recyclerview/widget/RecyclerView$OnScrollListener", DoNotGenerateAcw = true)]
		public abstract partial class OnScrollListener : Java.Lang.Object
		{
			protected OnScrollListener (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) { }
		}

		[Register ("androidx/recyclerview/widget/RecyclerView$LayoutManager", DoNotGenerateAcw = true)]
		public abstract partial class LayoutManager : Java.Lang.Object
		{
			protected LayoutManager (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) { }
		}
	}
}
