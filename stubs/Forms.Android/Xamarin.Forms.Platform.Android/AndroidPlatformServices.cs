// Xamarin.Forms.Platform.Android stand-in: IPlatformServices over the Android host stand-in. Main-thread work runs on the
// main looper's one thread; timers post their callback there; sizes are Android's named font sizes.
using System;
using System.IO;
using System.Net.Http;
using System.Reflection;
using System.Security.Cryptography;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using Android.Content;
using Android.OS;
using Xamarin.Forms.Internals;

namespace Xamarin.Forms.Platform.Android
{
	public partial class AndroidPlatformServices : IPlatformServices
	{
		readonly Context context;
		readonly Handler handler = new Handler (Looper.MainLooper);
		public AndroidPlatformServices (Context context) { this.context = context; }

		public bool IsInvokeRequired => !Looper.MainLooper.IsCurrentThread;
		/// <summary>
		/// Always Light in this stub. Xamarin.Forms reads the night-mode flag from the Android
		/// configuration.
		/// </summary>
		public OSAppTheme RequestedTheme => OSAppTheme.Light;
		public string RuntimePlatform => Device.Android;

		public void BeginInvokeOnMainThread (Action action) => handler.Post (action);
		public Ticker CreateTicker () => new AndroidTicker ();
		public Assembly [] GetAssemblies () => AppDomain.CurrentDomain.GetAssemblies ();
		public string GetHash (string input) => GetMD5Hash (input);
		public string GetMD5Hash (string input)
		{
			var sb = new StringBuilder ();
			foreach (var b in MD5.HashData (Encoding.UTF8.GetBytes (input)))
				sb.Append (b.ToString ("x2"));
			return sb.ToString ();
		}

		public double GetNamedSize (NamedSize size, Type targetElementType, bool useOldSizes) => size switch {
			NamedSize.Micro => 10, NamedSize.Small => 14, NamedSize.Medium => 17, NamedSize.Large => 22,
			NamedSize.Body => 16, NamedSize.Caption => 12, NamedSize.Header => 96, NamedSize.Subtitle => 16, NamedSize.Title => 24,
			_ => 14,
		};

		/// <summary>
		/// Every name gives Color.Default here. Xamarin.Forms looks the name up among Android's
		/// colour resources.
		/// </summary>
		public Color GetNamedColor (string name) => Color.Default;

		public async Task<Stream> GetStreamAsync (Uri uri, CancellationToken cancellationToken)
		{
			using var client = new HttpClient ();
			var response = await client.GetAsync (uri, cancellationToken).ConfigureAwait (false);
			if (!response.IsSuccessStatusCode)
				return null;
			return await response.Content.ReadAsStreamAsync ().ConfigureAwait (false);
		}

		public IIsolatedStorageFile GetUserStoreForApplication () => new FolderStorage (context.FilesDir.AbsolutePath);

		public void OpenUriAction (Uri uri) => context.StartActivity (new Intent (Intent.ActionView, global::Android.Net.Uri.Parse (uri.ToString ())));

		public void StartTimer (TimeSpan interval, Func<bool> callback)
		{
			Timer timer = null;
			timer = new Timer (_ => handler.Post (() => {
				if (!callback ())
					timer.Dispose ();
			}), null, interval, interval);
		}

		public void QuitApplication () => (Forms.Context as global::Android.App.Activity)?.Finish ();

		// There is no native view to measure: text is sized at half its font size per character, one line high.
		public SizeRequest GetNativeSize (VisualElement view, double widthConstraint, double heightConstraint)
		{
			string text = null;
			double fontSize = 14;
			switch (view) {
			case Label l: text = l.Text; fontSize = l.FontSize; break;
			case Button b: text = b.Text; fontSize = b.FontSize; break;
			case Entry e: text = string.IsNullOrEmpty (e.Text) ? e.Placeholder : e.Text; fontSize = e.FontSize; break;
			case Editor ed: text = ed.Text; fontSize = ed.FontSize; break;
			}
			var width = Math.Min ((text?.Length ?? 0) * fontSize * 0.5, double.IsInfinity (widthConstraint) ? double.MaxValue : widthConstraint);
			return new SizeRequest (new Size (width, fontSize * 1.2));
		}

		sealed class FolderStorage : IIsolatedStorageFile
		{
			readonly string root;
			public FolderStorage (string root) { this.root = root; }
			string P (string path) => Path.Combine (root, path);
			public Task CreateDirectoryAsync (string path) { Directory.CreateDirectory (P (path)); return Task.CompletedTask; }
			public Task<bool> GetDirectoryExistsAsync (string path) => Task.FromResult (Directory.Exists (P (path)));
			public Task<bool> GetFileExistsAsync (string path) => Task.FromResult (File.Exists (P (path)));
			public Task<DateTimeOffset> GetLastWriteTimeAsync (string path) => Task.FromResult ((DateTimeOffset) File.GetLastWriteTimeUtc (P (path)));
			public Task<Stream> OpenFileAsync (string path, FileMode mode, FileAccess access) => Task.FromResult<Stream> (new FileStream (P (path), mode, access));
			public Task<Stream> OpenFileAsync (string path, FileMode mode, FileAccess access, FileShare share) => Task.FromResult<Stream> (new FileStream (P (path), mode, access, share));
		}
	}
}
