// Android host stand-in: the host's content resolver. The host has no content providers: a query finds nothing,
// and only file: uris are opened (the file itself); their type is unknown (null), as for a provider that names none.
using System;
using System.IO;
using Android.Database;

namespace Android.Content
{
	public abstract partial class ContentResolver
	{
		protected ContentResolver () { }
		internal static readonly ContentResolver Host = new HostResolver ();

		public virtual ICursor Query (Android.Net.Uri uri, string [] projection, string selection, string [] selectionArgs, string sortOrder) => null;
		public virtual string GetType (Android.Net.Uri uri) => null;
		public virtual Stream OpenInputStream (Android.Net.Uri uri) =>
			uri?.Scheme == "file" ? File.OpenRead (uri.Path) : throw new FileNotFoundException (uri?.ToString ());

		sealed class HostResolver : ContentResolver { }
	}
}
