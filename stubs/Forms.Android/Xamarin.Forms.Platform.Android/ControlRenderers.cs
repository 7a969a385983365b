// Xamarin.Forms.Platform.Android stand-in: the renderers of Label, ProgressBar and SearchBar: each creates its native control
// when it gets an element and keeps the control's text/progress/query equal to the element's.
using System.ComponentModel;
using Android.Content;
using Android.Widget;

namespace Xamarin.Forms.Platform.Android
{
	public partial class LabelRenderer : ViewRenderer<Label, TextView>
	{
		public LabelRenderer (Context context) : base (context) { }
		[System.Obsolete ("Use LabelRenderer(Context) instead.")]
		public LabelRenderer () : base (Forms.Context) { }
		protected override TextView CreateNativeControl () => new TextView (Context);

		protected override void OnElementChanged (ElementChangedEventArgs<Label> e)
		{
			base.OnElementChanged (e);
			if (e.NewElement == null)
				return;
			if (Control == null)
				SetNativeControl (CreateNativeControl ());
			// Only the text is copied to the TextView here. Xamarin.Forms' LabelRenderer also
			// applies text colour, font, alignment and line breaking.
			Control.Text = e.NewElement.FormattedText?.ToString () ?? e.NewElement.Text ?? "";
		}

		protected override void OnElementPropertyChanged (object sender, PropertyChangedEventArgs e)
		{
			base.OnElementPropertyChanged (sender, e);
			if (Control != null && (e.PropertyName == Label.TextProperty.PropertyName || e.PropertyName == Label.FormattedTextProperty.PropertyName))
				Control.Text = Element.FormattedText?.ToString () ?? Element.Text ?? "";
		}
	}

	public partial class ProgressBarRenderer : ViewRenderer<Xamarin.Forms.ProgressBar, global::Android.Widget.ProgressBar>
	{
		public ProgressBarRenderer (Context context) : base (context) { }
		[System.Obsolete ("Use ProgressBarRenderer(Context) instead.")]
		public ProgressBarRenderer () : base (Forms.Context) { }
		protected override global::Android.Widget.ProgressBar CreateNativeControl () => new global::Android.Widget.ProgressBar (Context) { Max = 10000 };

		protected override void OnElementChanged (ElementChangedEventArgs<Xamarin.Forms.ProgressBar> e)
		{
			base.OnElementChanged (e);
			if (e.NewElement == null)
				return;
			if (Control == null)
				SetNativeControl (CreateNativeControl ());
			Control.Progress = (int) (e.NewElement.Progress * 10000);
		}

		protected override void OnElementPropertyChanged (object sender, PropertyChangedEventArgs e)
		{
			base.OnElementPropertyChanged (sender, e);
			// Only Progress is tracked in this stub. Xamarin.Forms' renderer also applies
			// ProgressColor.
			if (Control != null && e.PropertyName == Xamarin.Forms.ProgressBar.ProgressProperty.PropertyName)
				Control.Progress = (int) (Element.Progress * 10000);
		}
	}

	public partial class SearchBarRenderer : ViewRenderer<SearchBar, SearchView>
	{
		public SearchBarRenderer (Context context) : base (context) { }
		[System.Obsolete ("Use SearchBarRenderer(Context) instead.")]
		public SearchBarRenderer () : base (Forms.Context) { }
		protected override SearchView CreateNativeControl () => new SearchView (Context);

		protected override void OnElementChanged (ElementChangedEventArgs<SearchBar> e)
		{
			base.OnElementChanged (e);
			if (e.NewElement == null)
				return;
			if (Control == null)
				SetNativeControl (CreateNativeControl ());
			// Text flows only from the element to the SearchView here. Xamarin.Forms' renderer
			// also listens to the SearchView and writes typed and submitted queries back to the
			// SearchBar.
			Control.SetQuery (e.NewElement.Text, false);
			Control.QueryHint = e.NewElement.Placeholder;
		}

		protected override void OnElementPropertyChanged (object sender, PropertyChangedEventArgs e)
		{
			base.OnElementPropertyChanged (sender, e);
			if (Control == null)
				return;
			if (e.PropertyName == SearchBar.TextProperty.PropertyName)
				Control.SetQuery (Element.Text, false);
			else if (e.PropertyName == SearchBar.PlaceholderProperty.PropertyName)
				Control.QueryHint = Element.Placeholder;
		}
	}
}
