// Xamarin.Forms.Platform.Android stand-in: VisualElementExtensions, an element's renderer.
namespace Xamarin.Forms.Platform.Android
{
	public static partial class VisualElementExtensions
	{
		public static IVisualElementRenderer GetRenderer (this VisualElement self) => Platform.GetRenderer (self);
	}
}
