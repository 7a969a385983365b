// Android host stand-in: LinearLayoutManager over the host's RecyclerView (every item laid out, nothing scrolled: the first
// visible item is the first one, the last visible the last one); its SavedState is read from a parcel as Android writes it.
using System;
using Android.Content;
using Android.OS;
using Android.Runtime;

namespace AndroidX.RecyclerView.Widget
{
	public partial class LinearLayoutManager
	{
		public LinearLayoutManager (Context context) { }
		/// <summary>
		/// The orientation is ignored here; androidx lays items out along it.
		/// </summary>
		public LinearLayoutManager (Context context, int orientation, bool reverseLayout) { ReverseLayout = reverseLayout; }

		public bool ReverseLayout { get; set; }
		public int FindFirstVisibleItemPosition () => (Recycler?.GetAdapter ()?.ItemCount ?? 0) > 0 ? 0 : -1;
		public int FindLastVisibleItemPosition () => (Recycler?.GetAdapter ()?.ItemCount ?? 0) - 1;
		public virtual void ScrollToPositionWithOffset (int position, int offset) { }

		[Register ("androidx/recyclerview/widget/LinearLayoutManager$SavedState", DoNotGenerateAcw = true)]
		public partial class SavedState : Java.Lang.Object, IParcelable
		{
			SavedState () : base (Java.Interop.HandleTable.NewHandle (), JniHandleOwnership.TransferLocalRef) { }
			public int AnchorPosition { get; private set; }
			public int AnchorOffset { get; private set; }
			public bool AnchorLayoutFromEnd { get; private set; }
			public int DescribeContents () => 0;
			public void WriteToParcel (Parcel dest, ParcelableWriteFlags flags)
			{
				dest.WriteInt (AnchorPosition);
				dest.WriteInt (AnchorOffset);
				dest.WriteInt (AnchorLayoutFromEnd ? 1 : 0);
			}

			public static IParcelableCreator Creator { get; } = new SavedStateCreator ();

			sealed class SavedStateCreator : Java.Lang.Object, IParcelableCreator
			{
				public Java.Lang.Object CreateFromParcel (Parcel source)
					=> new SavedState { AnchorPosition = source.ReadInt (), AnchorOffset = source.ReadInt (), AnchorLayoutFromEnd = source.ReadInt () != 0 };
				public Java.Lang.Object [] NewArray (int size) => new Java.Lang.Object [size];
			}
		}
	}

	[Register ("androidx/recyclerview/widget/LinearSmoothScroller", DoNotGenerateAcw = true)]
	public partial class LinearSmoothScroller : RecyclerView.SmoothScroller
	{
		public LinearSmoothScroller (Context context) { }
		/// <summary>
		/// Both snap preferences always answer 0 (snap to any); androidx picks start or end from
		/// the scroll direction when it knows one.
		/// </summary>
		protected virtual int VerticalSnapPreference => 0;
		protected virtual int HorizontalSnapPreference => 0;
		public virtual int CalculateDtToFit (int viewStart, int viewEnd, int boxStart, int boxEnd, int snapPreference)
		{
			switch (snapPreference) {
			case -1: return boxStart - viewStart;
			case 1: return boxEnd - viewEnd;
			// Other values act as 0 here; androidx throws for anything but -1, 0 or 1.
			default:
				var dtStart = boxStart - viewStart;
				if (dtStart > 0)
					return dtStart;
				var dtEnd = boxEnd - viewEnd;
				return dtEnd < 0 ? dtEnd : 0;
			}
		}
	}
}
