// Android host stand-in: android.net.Uri over a string (Parse, ToString, Scheme, Path).
using Android.OS;

namespace Android.Net
{
	public abstract partial class Uri : IParcelable
	{
		protected Uri () { }
		public static Uri Parse (string uriString) => new StringUri (uriString);
		public static Uri FromFile (Java.IO.File file) => new StringUri ("file://" + file.AbsolutePath);
		public virtual string Scheme => null;
		public virtual string Path => null;
		public int DescribeContents () => 0;
		/// <summary>
		/// Writes nothing, unlike Android, which writes the address into the parcel.
		/// </summary>
		public void WriteToParcel (Parcel dest, ParcelableWriteFlags flags) { }

		sealed class StringUri : Uri
		{
			readonly string text;
			public StringUri (string text) { this.text = text; }
			public override string Scheme { get { int i = text.IndexOf (':'); return i < 0 ? null : text.Substring (0, i); } }
			public override string Path => System.Uri.TryCreate (text, System.UriKind.Absolute, out var u) ? System.Uri.UnescapeDataString (u.AbsolutePath) : text;
			public override string ToString () => text;
		}
	}
}
