// Android host stand-in: plain replacement of com.aghajari.rlottie.AXrLottie (rlottie's entry point); Init only records the context.
using System;
using Android.Runtime;

namespace Com.Aghajari.Rlottie
{
	[Register ("com/aghajari/rlottie/AXrLottie", DoNotGenerateAcw = true)]
	public partial class AXrLottie : Java.Lang.Object
	{
		public static Android.Content.Context Context { get; private set; }
		public static void Init (Android.Content.Context context) => Context = context;
	}
}
