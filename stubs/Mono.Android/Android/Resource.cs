// Android host stand-in: android.R's attribute ids the code names (Android.Resource in the bindings).
namespace Android
{
	public sealed partial class Resource
	{
		public sealed partial class Attribute
		{
			public const int PopupMenuStyle = 16843520;
		}
	}
}
