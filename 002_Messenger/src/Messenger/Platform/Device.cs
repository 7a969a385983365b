using System;
using System.Globalization;
using Microsoft.FSharp.Core;
using MtProto.Api.Scheme.Params;
using Xamarin.Forms;
using XDevice = Xamarin.Forms.Device;

namespace Messenger.Platform
{
    /// <summary>
    /// The insets the page content keeps clear of: the system's (status and navigation bars, set
    /// by the platform head when they change) and the app's own.
    /// </summary>
    public static class Device
    {
        public static Thickness SystemSafeAreaInsets { get; set; }

        public static Thickness AdditionalSafeAreaInsets { get; set; }
    }

    /// <summary>
    /// The screen as Xamarin.Forms' platform services report it (Device.Info), and how this device
    /// introduces itself to the server.
    /// </summary>
    [CompilationMapping(SourceConstructFlags.Module)]
    public static class DeviceModule
    {
        /// <summary>
        /// The app's id at the server.
        /// </summary>
        public const int apiId = 1;

        /// <summary>
        /// Pixels per device-independent unit.
        /// </summary>
        public static readonly Lazy<double> density = new Lazy<double>(() => info() == null ? 3.0 : info().ScalingFactor);

        /// <summary>
        /// Xamarin.Forms' device info; none before Forms.Init (then a 360x640 screen at density 3
        /// stands in, as on a common phone).
        /// </summary>
        static global::Xamarin.Forms.Internals.DeviceInfo info()
        {
            try
            {
                return XDevice.Info;
            }
            catch (InvalidOperationException)
            {
                return null;
            }
        }

        static Size scaledScreenSize() => info() == null ? new Size(360.0, 640.0) : info().ScaledScreenSize;

        /// <summary>
        /// The screen in pixels.
        /// </summary>
        public static readonly Lazy<Size> screenSize = new Lazy<Size>(() =>
        {
            Size scaled = scaledScreenSize();
            return new Size(scaled.Width * density.Value, scaled.Height * density.Value);
        });

        /// <summary>
        /// The screen in device-independent units as in portrait (width the shorter side).
        /// </summary>
        public static Size getLandscapeIndependentScreenSize()
        {
            Size scaled = scaledScreenSize();
            return new Size(Math.Min(scaled.Width, scaled.Height), Math.Max(scaled.Width, scaled.Height));
        }

        /// <summary>
        /// The initConnection wrapper of a connection's first request.
        /// </summary>
        public static InitConnection getInitConnection(byte[] query)
        {
            string langCode = CultureInfo.CurrentUICulture.TwoLetterISOLanguageName;
            string appVersion = typeof(DeviceModule).Assembly.GetName().Version?.ToString() ?? "1.0";
            return new InitConnection(apiId, Runtime.runtime ?? "unknown", System.Environment.OSVersion.VersionString, appVersion, langCode, string.Empty, langCode, query);
        }
    }
}
