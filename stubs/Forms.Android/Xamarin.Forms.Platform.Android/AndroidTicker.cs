// Xamarin.Forms.Platform.Android stand-in: the animation ticker; while enabled it signals every 16 ms on the main looper.
using System.Threading;
using Android.OS;
using Xamarin.Forms.Internals;

namespace Xamarin.Forms.Platform.Android
{
	internal partial class AndroidTicker : Ticker
	{
		readonly Handler handler = new Handler (Looper.MainLooper);
		Timer timer;
		protected override void EnableTimer () => timer ??= new Timer (_ => handler.Post (() => SendSignals ()), null, 0, 16);
		protected override void DisableTimer () { timer?.Dispose (); timer = null; }
	}
}
