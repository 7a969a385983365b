// Xamarin.Forms.Platform.Android stand-in: DefaultRenderer, the renderer of an element no registered renderer handles.
using Android.Content;

namespace Xamarin.Forms.Platform.Android
{
	public partial class DefaultRenderer : VisualElementRenderer<VisualElement>
	{
		public DefaultRenderer (Context context) : base (context) { }
	}
}
