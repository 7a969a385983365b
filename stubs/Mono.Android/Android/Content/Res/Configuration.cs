// Android host stand-in: plain replacement of android.content.res.Configuration; holds the values set on it.
using System;
using Android.Runtime;

namespace Android.Content.Res
{
	[Register ("android/content/res/Configuration", DoNotGenerateAcw = true)]
	public partial class Configuration : Java.Lang.Object
	{
		public Configuration () { }
		/// <summary>
		/// Copies only font scale and locales, unlike Android, which copies every field.
		/// </summary>
		public Configuration (Configuration o) { if (o != null) { FontScale = o.FontScale; Locale = o.Locale; Locales = o.Locales; } }
		protected Configuration (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) { }
		public float FontScale { get; set; } = 1;
		public Java.Util.Locale Locale { get; set; }
		public Android.OS.LocaleList Locales { get; set; }
		public void SetToDefaults () { FontScale = 1; Locale = null; Locales = null; }
		public void SetLocale (Java.Util.Locale loc) => Locale = loc;
	}
}
