// Xamarin.Forms.Platform.Android stand-in: the element-changed event arguments renderers receive.
using System;

namespace Xamarin.Forms.Platform.Android
{
	public partial class ElementChangedEventArgs<TElement> : EventArgs where TElement : Element
	{
		public ElementChangedEventArgs (TElement oldElement, TElement newElement) { OldElement = oldElement; NewElement = newElement; }
		public TElement OldElement { get; }
		public TElement NewElement { get; }
	}

	public partial class VisualElementChangedEventArgs : ElementChangedEventArgs<VisualElement>
	{
		public VisualElementChangedEventArgs (VisualElement oldElement, VisualElement newElement) : base (oldElement, newElement) { }
	}
}
