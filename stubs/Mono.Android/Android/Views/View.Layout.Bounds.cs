// Android host stand-in: View.Layout(l, t, r, b): the view takes those edges and runs OnLayout (no drawing follows).
namespace Android.Views
{
	public partial class View
	{
		public void Layout (int l, int t, int r, int b)
		{
			var changed = l != Left || t != Top || r != Right || b != Bottom;
			Left = l; Top = t; Right = r; Bottom = b;
			OnLayout (changed, l, t, r, b);
		}
	}
}
