// Xamarin.Forms.Platform.Android stand-in: the renderers of Entry and Editor: each creates its FormsEditText when it gets an
// element and keeps the field's text and hint equal to the element's Text and Placeholder.
using System.ComponentModel;
using Android.Content;

namespace Xamarin.Forms.Platform.Android
{
	public partial class EntryRenderer : ViewRenderer<Entry, FormsEditText>
	{
		public EntryRenderer (Context context) : base (context) { }
		[System.Obsolete ("Use EntryRenderer(Context) instead.")]
		public EntryRenderer () : base (Forms.Context) { }
		protected override FormsEditText CreateNativeControl () => new FormsEditText (Context);

		/// <summary>
		/// This stub only copies Text and Placeholder to the field, while Xamarin.Forms also maps
		/// font, color and keyboard, and writes typed text back to Text.
		/// </summary>
		protected override void OnElementChanged (ElementChangedEventArgs<Entry> e)
		{
			base.OnElementChanged (e);
			if (e.NewElement == null)
				return;
			if (Control == null)
				SetNativeControl (CreateNativeControl ());
			Control.Text = e.NewElement.Text ?? "";
			Control.Hint = e.NewElement.Placeholder;
		}

		protected override void OnElementPropertyChanged (object sender, PropertyChangedEventArgs e)
		{
			base.OnElementPropertyChanged (sender, e);
			if (Control == null)
				return;
			if (e.PropertyName == Entry.TextProperty.PropertyName)
				Control.Text = Element.Text ?? "";
			else if (e.PropertyName == Entry.PlaceholderProperty.PropertyName)
				Control.Hint = Element.Placeholder;
		}
	}

	public partial class EditorRenderer : ViewRenderer<Editor, FormsEditText>
	{
		public EditorRenderer (Context context) : base (context) { }
		[System.Obsolete ("Use EditorRenderer(Context) instead.")]
		public EditorRenderer () : base (Forms.Context) { }
		protected override FormsEditText CreateNativeControl () => new FormsEditText (Context);

		/// <summary>
		/// As in EntryRenderer, typing in this field does not update the element's Text here,
		/// unlike Xamarin.Forms.
		/// </summary>
		protected override void OnElementChanged (ElementChangedEventArgs<Editor> e)
		{
			base.OnElementChanged (e);
			if (e.NewElement == null)
				return;
			if (Control == null)
				SetNativeControl (CreateNativeControl ());
			Control.Text = e.NewElement.Text ?? "";
			Control.Hint = e.NewElement.Placeholder;
		}

		protected override void OnElementPropertyChanged (object sender, PropertyChangedEventArgs e)
		{
			base.OnElementPropertyChanged (sender, e);
			if (Control == null)
				return;
			if (e.PropertyName == Editor.TextProperty.PropertyName)
				Control.Text = Element.Text ?? "";
			else if (e.PropertyName == Editor.PlaceholderProperty.PropertyName)
				Control.Hint = Element.Placeholder;
		}
	}
}
