// Android host stand-in: Bundle's char sequences and nested bundles, and Intent.GetBundleExtra.
namespace Android.OS
{
	public partial class Bundle
	{
		/// <summary>
		/// Only the text is kept; Android keeps the sequence itself, styling included.
		/// </summary>
		public void PutCharSequence (string key, Java.Lang.ICharSequence value) => Put (key, value?.ToString ());
		public string GetCharSequence (string key) => GetString (key) ?? (Get (key) as Java.Lang.ICharSequence)?.ToString ();
		public Java.Lang.ICharSequence GetCharSequenceFormatted (string key) => GetCharSequence (key) is string s ? new Java.Lang.String (s) : null;
		internal Bundle GetBundle (string key) => values.TryGetValue (key, out var v) ? v as Bundle : null;
	}
}

namespace Android.Content
{
	public partial class Intent
	{
		public Android.OS.Bundle GetBundleExtra (string name) => extras?.GetBundle (name);
	}
}
