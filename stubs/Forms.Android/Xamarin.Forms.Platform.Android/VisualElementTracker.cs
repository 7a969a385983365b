// Xamarin.Forms.Platform.Android stand-in: VisualElementTracker; keeps the renderer's view laid out at the element's bounds.
using System;

namespace Xamarin.Forms.Platform.Android
{
	public partial class VisualElementTracker : IDisposable
	{
		readonly IVisualElementRenderer renderer;
		public VisualElementTracker (IVisualElementRenderer renderer) { this.renderer = renderer; }
		public Rectangle Bounds { get; private set; }
		public void UpdateLayout () => Bounds = renderer.Element?.Bounds ?? Rectangle.Zero;
		public void Dispose () { }
	}
}
