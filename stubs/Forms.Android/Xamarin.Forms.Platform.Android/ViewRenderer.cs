// Xamarin.Forms.Platform.Android stand-in: ViewRenderer<TView, TNativeView>, a renderer wrapping one native control.
using Android.Content;
using AView = Android.Views.View;

namespace Xamarin.Forms.Platform.Android
{
	public abstract partial class ViewRenderer<TView, TNativeView> : VisualElementRenderer<TView> where TView : View where TNativeView : AView
	{
		protected ViewRenderer (Context context) : base (context) { }
		protected ViewRenderer () { }
		public TNativeView Control { get; private set; }
		protected virtual TNativeView CreateNativeControl () => default;
		protected void SetNativeControl (TNativeView control)
		{
			if (Control != null)
				RemoveView (Control);
			Control = control;
			if (control != null)
				AddView (control);
		}
		protected override AView NativeControl => Control;
	}

	public abstract partial class ViewRenderer : ViewRenderer<View, AView>
	{
		protected ViewRenderer (Context context) : base (context) { }
		protected ViewRenderer () { }
	}
}
