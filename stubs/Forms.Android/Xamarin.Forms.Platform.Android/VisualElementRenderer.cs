// Xamarin.Forms.Platform.Android stand-in: VisualElementRenderer<TElement>, the base of every renderer: it holds the element,
// runs the element-changed path and forwards the element's property changes.
using System;
using System.ComponentModel;
using Android.Content;
using AView = Android.Views.View;

namespace Xamarin.Forms.Platform.Android
{
	public abstract partial class VisualElementRenderer<TElement> : global::Android.Views.ViewGroup, IVisualElementRenderer, IEffectControlProvider where TElement : VisualElement
	{
		VisualElementTracker tracker;

		protected VisualElementRenderer (Context context) : base (context) { Context = context; }
		// The old parameterless form (Registrar falls back to it): the context is the one Forms.Init was given.
		protected VisualElementRenderer () : this (Forms.Context) { }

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
			if (oldElement != null) {
				oldElement.PropertyChanged -= OnElementPropertyChanged;
				oldElement.ChildAdded -= OnChildAdded;
				oldElement.ChildRemoved -= OnChildRemoved;
			}
			Element = element;
			if (element != null)
				element.PropertyChanged += OnElementPropertyChanged;
			OnElementChanged (new ElementChangedEventArgs<TElement> (oldElement, element));
			ElementChanged?.Invoke (this, new VisualElementChangedEventArgs (oldElement, element));
			if (element != null) {
				// The element's effects attach to this renderer now that its control exists.
				((IElementController) element).EffectControlProvider = this;
				element.ChildAdded += OnChildAdded;
				element.ChildRemoved += OnChildRemoved;
				foreach (var child in ((IElementController) element).LogicalChildren)
					AddChild (child);
			}
		}

		void OnChildAdded (object sender, ElementEventArgs e) => AddChild (e.Element);

		void OnChildRemoved (object sender, ElementEventArgs e)
		{
			if (e.Element is VisualElement child && Platform.GetRenderer (child) is IVisualElementRenderer renderer) {
				RemoveView (renderer.View);
				renderer.Dispose ();
			}
		}

		// As the packager does: the child's renderer view becomes a child of this view.
		void AddChild (Element child)
		{
			if (child is VisualElement visual && Platform.GetRenderer (visual) == null)
				AddView (Platform.CreateRendererWithContext (visual, Context).View);
		}

		// An effect works on the renderer (container) and its native control (the renderer itself when it has none).
		void IEffectControlProvider.RegisterEffect (Effect effect)
		{
			if (effect is PlatformEffect platformEffect) {
				platformEffect.SetContainer (this);
				platformEffect.SetControl (NativeControl ?? this);
			}
		}

		protected virtual global::Android.Views.View NativeControl => null;

		public void SetLabelFor (int? id) { }
		public void UpdateLayout () => Tracker.UpdateLayout ();

		protected virtual void OnElementChanged (ElementChangedEventArgs<TElement> e) { }

		protected virtual void OnElementPropertyChanged (object sender, PropertyChangedEventArgs e)
			=> ElementPropertyChanged?.Invoke (this, e);

		protected override void Dispose (bool disposing)
		{
			if (disposing && Element != null) {
				Element.PropertyChanged -= OnElementPropertyChanged;
				Element.ChildAdded -= OnChildAdded;
				Element.ChildRemoved -= OnChildRemoved;
				// The children's renderers go with it (VisualElementPackager).
				foreach (var child in ((IElementController) Element).LogicalChildren)
					if (child is VisualElement visual)
						Platform.GetRenderer (visual)?.Dispose ();
				Platform.SetRenderer (Element, null);
			}
			base.Dispose (disposing);
		}
	}
}
