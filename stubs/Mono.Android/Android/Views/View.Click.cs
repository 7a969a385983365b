// Android host stand-in: android.view.View's click: the listener SetOnClickListener set, run by PerformClick (as a tap on
// the view does).
namespace Android.Views
{
	public partial class View
	{
		IOnClickListener clickListener;

		public virtual bool PerformClick ()
		{
			clickListener?.OnClick (this);
			return clickListener != null;
		}
	}
}
