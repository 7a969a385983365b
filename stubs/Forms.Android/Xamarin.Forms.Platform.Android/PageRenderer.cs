// Xamarin.Forms.Platform.Android stand-in: PageRenderer, the renderer of a Page (and the one a page without its own gets).
using Android.Content;

namespace Xamarin.Forms.Platform.Android
{
	public partial class PageRenderer : VisualElementRenderer<Page>
	{
		public PageRenderer (Context context) : base (context) { }
		[System.Obsolete ("Use PageRenderer(Context) instead.")]
		public PageRenderer () : base (Forms.Context) { }
	}
}
