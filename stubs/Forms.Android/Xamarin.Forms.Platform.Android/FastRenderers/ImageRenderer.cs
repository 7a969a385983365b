// Xamarin.Forms.Platform.Android stand-in: FastRenderers.ImageRenderer, an Image's renderer that is itself the ImageView. When the
// element's Source changes it asks glidex's handler (Android.Glide.Forms.Handler) to build the load request, as glidex does.
using System;
using System.ComponentModel;
using System.Threading;
using Android.Content;
using AView = Android.Views.View;

namespace Xamarin.Forms.Platform.Android.FastRenderers
{
	public partial class ImageRenderer : global::Android.Widget.ImageView, IVisualElementRenderer
	{
		VisualElementTracker tracker;
		CancellationTokenSource loading;

		public ImageRenderer (Context context) : base (context) { }

		public Image Element { get; private set; }
		VisualElement IVisualElementRenderer.Element => Element;
		public VisualElementTracker Tracker => tracker ??= new VisualElementTracker (this);
		public AView View => this;
		public global::Bumptech.Glide.RequestBuilder LastRequest { get; private set; }

		public event EventHandler<VisualElementChangedEventArgs> ElementChanged;
		public event EventHandler<PropertyChangedEventArgs> ElementPropertyChanged;

		/// <summary>
		/// This stub always reports a 0 by 0 size, while Xamarin.Forms measures the image view
		/// against the constraints.
		/// </summary>
		public SizeRequest GetDesiredSize (int widthConstraint, int heightConstraint) => new SizeRequest (new Size (0, 0));
		/// <summary>
		/// This stub ignores the id, while Xamarin.Forms sets the view's LabelFor from it.
		/// </summary>
		public void SetLabelFor (int? id) { }
		public void UpdateLayout () => Tracker.UpdateLayout ();

		public void SetElement (VisualElement element)
		{
			var old = Element;
			if (old != null)
				old.PropertyChanged -= OnElementPropertyChanged;
			Element = (Image) element;
			if (Element != null)
				Element.PropertyChanged += OnElementPropertyChanged;
			OnElementChanged (new ElementChangedEventArgs<Image> (old, Element));
			ElementChanged?.Invoke (this, new VisualElementChangedEventArgs (old, Element));
			UpdateSource ();
		}

		protected virtual void OnElementChanged (ElementChangedEventArgs<Image> e) { }

		protected virtual void OnElementPropertyChanged (object sender, PropertyChangedEventArgs e)
		{
			if (e.PropertyName == Image.SourceProperty.PropertyName)
				UpdateSource ();
			ElementPropertyChanged?.Invoke (this, e);
		}

		void UpdateSource ()
		{
			loading?.Cancel ();
			loading = new CancellationTokenSource ();
			var source = Element?.Source;
			if (source == null)
				return;
			var builder = new global::Bumptech.Glide.RequestBuilder ();
			if (global::Android.Glide.Forms.Handler?.Build (this, source, builder, loading.Token) == true)
				LastRequest = builder;
		}

		protected override void Dispose (bool disposing)
		{
			if (disposing) {
				loading?.Cancel ();
				if (Element != null) {
					Element.PropertyChanged -= OnElementPropertyChanged;
					Platform.SetRenderer (Element, null);
				}
			}
			base.Dispose (disposing);
		}
	}
}
