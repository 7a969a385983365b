// Xamarin.Essentials stand-in: the Android part of the Essentials members the app calls that need Android (Clipboard.SetTextAsync,
// Share.RequestAsync with a text). The served Xamarin.Essentials 1.8.1 is its netstandard build, whose platform methods throw
// NotImplementedInReferenceAssemblyException; Platform.Init (MainActivity calls it, as Essentials asks) points those methods
// here once (Harmony), where the host keeps the clipboard's text and what was handed to its share sheet (the start prints both).
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using HarmonyLib;

namespace Xamarin.Essentials
{
	public static partial class Platform
	{
		/// <summary>The host's clipboard: the text copied last (null: nothing copied yet).</summary>
		public static string ClipboardText { get; private set; }

		/// <summary>The host's share sheet: each text shared, in order, as "title: text".</summary>
		public static readonly List<string> Shared = new List<string> ();

		static bool hostInstalled;

		static void InstallHost ()
		{
			if (hostInstalled)
				return;
			hostInstalled = true;
			var harmony = new Harmony ("Xamarin.Essentials.Platform");
			harmony.Patch (AccessTools.Method (typeof (Clipboard), "PlatformSetTextAsync"), new HarmonyMethod (typeof (Platform), nameof (SetText)));
			harmony.Patch (AccessTools.Method (typeof (Share), "PlatformRequestAsync", new[] { typeof (ShareTextRequest) }), new HarmonyMethod (typeof (Platform), nameof (ShareText)));
		}

		static bool SetText (string text, ref Task __result)
		{
			ClipboardText = text;
			__result = Task.CompletedTask;
			return false;
		}

		static bool ShareText (ShareTextRequest request, ref Task __result)
		{
			lock (Shared)
				Shared.Add ($"{request.Title}: {string.Join (" ", new[] { request.Subject, request.Text, request.Uri }.Where (x => !string.IsNullOrWhiteSpace (x)))}");
			__result = Task.CompletedTask;
			return false;
		}
	}
}
