// Xamarin.Forms.Platform.Android stand-in: the system resources Application asks DependencyService for: the Device.Styles
// (title, subtitle, body, caption, list item) as Label styles with Android's sizes.
using Xamarin.Forms.Internals;

namespace Xamarin.Forms.Platform.Android
{
	public partial class ResourcesProvider : ISystemResourcesProvider
	{
		ResourceDictionary dictionary;

		public IResourceDictionary GetSystemResources ()
		{
			if (dictionary != null)
				return dictionary;
			dictionary = new ResourceDictionary ();
			Add (Device.Styles.TitleStyleKey, 24);
			Add (Device.Styles.SubtitleStyleKey, 16);
			Add (Device.Styles.BodyStyleKey, 14);
			Add (Device.Styles.CaptionStyleKey, 12);
			Add (Device.Styles.ListItemTextStyleKey, 16);
			Add (Device.Styles.ListItemDetailTextStyleKey, 14);
			return dictionary;
		}

		void Add (string key, double size)
		{
			var style = new Style (typeof (Label));
			style.Setters.Add (new Setter { Property = Label.FontSizeProperty, Value = size });
			dictionary [key] = style;
		}
	}
}
