// Android host stand-in: android.view.View's layout, drawing and tag lookup; the host neither lays out nor draws.
namespace Android.Views
{
	public partial class View
	{
		public Java.Lang.Object Tag { get; set; }
		public bool VerticalScrollBarEnabled { get; set; }
		protected virtual void OnLayout (bool changed, int left, int top, int right, int bottom) { }
		public virtual void Draw (Android.Graphics.Canvas canvas) { }
		public virtual void Invalidate () { }
		public virtual void RequestLayout () { }
		public View FindViewWithTag (Java.Lang.Object tag) => Tag != null && tag != null && Tag.ToString () == tag.ToString () ? this : null;
	}
}
