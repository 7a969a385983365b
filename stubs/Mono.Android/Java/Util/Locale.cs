// Android host stand-in: plain replacement of java.util.Locale over a language tag.
using System;
using Android.Runtime;

namespace Java.Util
{
	[Register ("java/util/Locale", DoNotGenerateAcw = true)]
	public sealed partial class Locale : Java.Lang.Object
	{
		public Locale (string language) { Language = language; }
		public Locale (string language, string country) { Language = language; Country = country; }
		public string Language { get; }
		public string Country { get; } = "";
		/// <summary>
		/// Fixed at en_US in this stub, where Java starts from the device's locale.
		/// </summary>
		public static Locale Default { get; set; } = new Locale ("en", "US");
		public override string ToString () => Country == "" ? Language : Language + "_" + Country;
	}
}
