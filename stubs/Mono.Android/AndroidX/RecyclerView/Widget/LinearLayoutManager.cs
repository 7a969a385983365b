// Android host stand-in: plain replacement of androidx.recyclerview.widget.LinearLayoutManager.
using System;
using Android.Runtime;

namespace AndroidX.RecyclerView.Widget
{
	[Register ("androidx/recyclerview/widget/LinearLayoutManager", DoNotGenerateAcw = true)]
	public partial class LinearLayoutManager : RecyclerView.LayoutManager
	{
		protected LinearLayoutManager (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) { }
	}
}
