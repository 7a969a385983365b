// Xamarin.Forms.Platform.Android stand-in: Xamarin.Forms.Forms, the Android start-up of Xamarin.Forms. Init installs the
// platform services (main looper dispatch, timers, ticker, named sizes), the device info, the system resources Application
// asks DependencyService for, and registers the renderers/effects the assemblies export, so the real Xamarin.Forms runs headless.
using System;
using Android.Content;
using Android.OS;
using Xamarin.Forms.Internals;
using Xamarin.Forms.Platform.Android;

namespace Xamarin.Forms
{
	public static partial class Forms
	{
		public static bool IsInitialized { get; private set; }
		public static Context Context { get; private set; }

		public static void SetFlags (params string [] flags) => Device.SetFlags (flags);

		public static void Init (Context activity, Bundle bundle)
		{
			Context = activity;
			if (IsInitialized)
				return;
			Device.PlatformServices = new AndroidPlatformServices (activity);
			Device.Info = new AndroidDeviceInfo (activity);
			Device.SetIdiom (TargetIdiom.Phone);
			Device.SetFlowDirection (FlowDirection.LeftToRight);
			DependencyService.Register<ISystemResourcesProvider, ResourcesProvider> ();
			Registrar.RegisterAll (new [] { typeof (ExportRendererAttribute), typeof (ExportFontAttribute) });
			IsInitialized = true;
		}
	}
}
