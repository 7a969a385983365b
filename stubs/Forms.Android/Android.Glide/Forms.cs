// glidex.forms stand-in: Android.Glide.Forms (Glide as the Xamarin.Forms image loader) and IGlideHandler; Init keeps the
// activity and the app's handler, which image renderers ask to build their requests.
using System.Threading;
using Android.App;
using Android.Widget;
using Bumptech.Glide;
using Xamarin.Forms;

namespace Android.Glide
{
	public static partial class Forms
	{
		public static Activity Activity { get; private set; }
		public static IGlideHandler Handler { get; private set; }
		public static bool Debug { get; private set; }
		public static void Init (Activity activity, IGlideHandler handler = null, bool debug = false)
		{
			Activity = activity;
			Handler = handler;
			Debug = debug;
		}
	}

	public partial interface IGlideHandler
	{
		bool Build (ImageView imageView, ImageSource source, RequestBuilder builder, CancellationToken token);
	}
}
