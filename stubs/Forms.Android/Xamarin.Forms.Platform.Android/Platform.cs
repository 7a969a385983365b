// Xamarin.Forms.Platform.Android stand-in: Platform's renderer lookup: the registered renderer of an element's type
// (ExportRenderer), else PageRenderer for a page, else DefaultRenderer; the renderer is attached to the element, and each
// renderer makes the renderers of its element's children (VisualElementRenderer's packager).
using Android.Content;
using Xamarin.Forms.Internals;

namespace Xamarin.Forms.Platform.Android
{
	public partial class Platform
	{
		public static readonly BindableProperty RendererProperty = BindableProperty.CreateAttached ("Renderer", typeof (IVisualElementRenderer), typeof (Platform), default (IVisualElementRenderer));

		public static IVisualElementRenderer GetRenderer (VisualElement bindable) => (IVisualElementRenderer) bindable?.GetValue (RendererProperty);

		// As on Android, an element with a renderer is platform-enabled (it lays out, shows its dialogs).
		public static void SetRenderer (VisualElement bindable, IVisualElementRenderer value)
		{
			bindable.SetValue (RendererProperty, value);
			bindable.IsPlatformEnabled = value != null;
		}

		public static IVisualElementRenderer CreateRendererWithContext (VisualElement element, Context context)
		{
			var renderer = Registrar.Registered.GetHandlerForObject<IVisualElementRenderer> (element, context)
				?? (element is Page ? new PageRenderer (context) : new DefaultRenderer (context));
			SetRenderer (element, renderer);
			renderer.SetElement (element);
			return renderer;
		}
	}
}
