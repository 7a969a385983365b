// Xamarin.Forms.Platform.Android stand-in: IVisualElementRenderer, what the platform knows of an element's renderer.
using System;
using System.ComponentModel;
using AView = Android.Views.View;

namespace Xamarin.Forms.Platform.Android
{
	public partial interface IVisualElementRenderer : IRegisterable, IDisposable
	{
		VisualElement Element { get; }
		VisualElementTracker Tracker { get; }
		AView View { get; }
		event EventHandler<VisualElementChangedEventArgs> ElementChanged;
		event EventHandler<PropertyChangedEventArgs> ElementPropertyChanged;
		SizeRequest GetDesiredSize (int widthConstraint, int heightConstraint);
		void SetElement (VisualElement element);
		void SetLabelFor (int? id);
		void UpdateLayout ();
	}
}
