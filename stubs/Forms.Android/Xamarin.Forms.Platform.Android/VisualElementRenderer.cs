// Xamarin.Forms.Platform.Android stand-in: VisualElementRenderer<TElement>, the base of every renderer: it holds the element,
// runs the element-changed path and forwards the element's property changes.
using System;
using System.ComponentModel;
using Android.Content;
using AView = Android.Views.View;

namespace Xamarin.Forms.Platform.Android
{
	public abstract partial class VisualElementRenderer<TElement> : global::Android.Views.ViewGroup, IVisualElementRenderer where TElement : VisualElement
	{
		VisualElementTracker tracker;

		protected VisualElementRenderer (Context context) : base (context) { Context = context; }

		public new Context Context { get; }
		public TElement Element { get; private set; }
		public VisualElementTracker Tracker => tracker ??= new VisualElementTracker (this);
		VisualElement IVisualElementRenderer.Element => Element;
		AView IVisualElementRenderer.View => this;

		public event EventHandler<VisualElementChangedEventArgs> ElementChanged;
		public event EventHandler<PropertyChangedEventArgs> ElementPropertyChanged;

		public virtual SizeRequest GetDesiredSize (int widthConstraint, int heightConstraint) => new SizeRequest (new Size (0, 0));

		void IVisualElementRenderer.SetElement (VisualElement element) => SetElement ((TElement) element);

		public void SetElement (TElement element)
		{
			var oldElement = Element;
			if (oldElement != null)
				oldElement.PropertyChanged -= OnElementPropertyChanged;
			Element = element;
			if (element != null)
				element.PropertyChanged += OnElementPropertyChanged;
			OnElementChanged (new ElementChangedEventArgs<TElement> (oldElement, element));
			ElementChanged?.Invoke (this, new VisualElementChangedEventArgs (oldElement, element));
		}

		public void SetLabelFor (int? id) { }
		public void UpdateLayout () => Tracker.UpdateLayout ();

		protected virtual void OnElementChanged (ElementChangedEventArgs<TElement> e) { }

		protected virtual void OnElementPropertyChanged (object sender, PropertyChangedEventArgs e)
			=> ElementPropertyChanged?.Invoke (this, e);

		protected override void Dispose (bool disposing)
		{
			if (disposing && Element != null) {
				Element.PropertyChanged -= OnElementPropertyChanged;
				Platform.SetRenderer (Element, null);
			}
			base.Dispose (disposing);
		}
	}
}
