// Android host stand-in: Drawable's bounds, state and invalidation (a drawable made in managed code starts with empty bounds).
namespace Android.Graphics.Drawables
{
	public abstract partial class Drawable
	{
		Rect bounds;

		protected Drawable () : base (Java.Interop.HandleTable.NewHandle (), Android.Runtime.JniHandleOwnership.TransferLocalRef) { }

		public Rect Bounds => bounds ??= new Rect ();
		public void SetBounds (int left, int top, int right, int bottom) => Bounds.Set (left, top, right, bottom);
		public virtual int [] GetState () => new int [0];
		public virtual void InvalidateSelf () { }
	}
}
