// Android host stand-in: the other app that answers a file picker (GET_CONTENT / OPEN_DOCUMENT started for a result):
// it picks the newest file of the intent's type (*/*: any; video/*, image/*, audio/*: by extension) in the folder the
// MESSENGER_MEDIA_DIR environment variable names and answers through OnActivityResult with its file:// uri
// (no folder or no such file: Canceled, as when the user backs out).
using System;
using System.IO;
using System.Linq;
using Android.Content;
using Android.OS;

namespace Android.App
{
	public partial class Activity
	{
		partial void AnswerPicker (Intent intent)
		{
			if (intent.Action != Intent.ActionGetContent && intent.Action != "android.intent.action.OPEN_DOCUMENT")
				return;
			var file = PickedFile (intent.Type);
			new Handler (Looper.MainLooper).Post (() => SetPendingResult (file == null ? Result.Canceled : Result.Ok,
				file == null ? null : new Intent ().SetData (Android.Net.Uri.FromFile (new Java.IO.File (file.FullName)))));
		}

		static FileInfo PickedFile (string type)
		{
			var dir = System.Environment.GetEnvironmentVariable ("MESSENGER_MEDIA_DIR");
			if (string.IsNullOrEmpty (dir) || !Directory.Exists (dir))
				return null;
			var kind = type == null || type.StartsWith ("*") ? null : type.Split ('/')[0];
			return new DirectoryInfo (dir).GetFiles ()
				.Where (f => kind == null || Array.IndexOf (Extensions (kind), f.Extension.ToLowerInvariant ()) >= 0)
				.OrderByDescending (f => f.LastWriteTimeUtc).FirstOrDefault ();
		}

		static string[] Extensions (string kind) => kind switch {
			"video" => new[] { ".mp4", ".mov", ".3gp", ".mkv", ".webm" },
			"image" => new[] { ".jpg", ".jpeg", ".png", ".gif", ".webp", ".bmp" },
			"audio" => new[] { ".mp3", ".ogg", ".oga", ".m4a", ".wav", ".aac" },
			_ => new string[0],
		};
	}
}
