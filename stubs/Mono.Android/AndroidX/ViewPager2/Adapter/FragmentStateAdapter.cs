// Android host stand-in: plain replacement of androidx.viewpager2.adapter.FragmentStateAdapter.
using System;
using Android.Runtime;
using Android.Views;

namespace AndroidX.ViewPager2.Adapter
{
	[Register ("androidx/viewpager2/adapter/FragmentStateAdapter", DoNotGenerateAcw = true)]
	public abstract partial class FragmentStateAdapter : AndroidX.RecyclerView.Widget.RecyclerView.Adapter
	{
		protected FragmentStateAdapter (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) { }
		public abstract AndroidX.Fragment.App.Fragment CreateFragment (int position);
		public override void OnBindViewHolder (AndroidX.RecyclerView.Widget.RecyclerView.ViewHolder holder, int position) { }
		/// <summary>
		/// Returns null here, while AndroidX creates a FragmentViewHolder to host the page's
		/// fragment.
		/// </summary>
		public override AndroidX.RecyclerView.Widget.RecyclerView.ViewHolder OnCreateViewHolder (ViewGroup parent, int viewType) => null;
	}
}
