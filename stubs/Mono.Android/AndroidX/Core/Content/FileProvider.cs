// Android host stand-in: plain replacement of androidx.core.content.FileProvider; a file's content URI is its file: URI.
using System;
using Android.Runtime;

namespace AndroidX.Core.Content
{
	[Register ("androidx/core/content/FileProvider", DoNotGenerateAcw = true)]
	public partial class FileProvider : Java.Lang.Object
	{
		public static Android.Net.Uri GetUriForFile (Android.Content.Context context, string authority, Java.IO.File file)
			=> Android.Net.Uri.Parse ("file://" + file.AbsolutePath);
	}
}
