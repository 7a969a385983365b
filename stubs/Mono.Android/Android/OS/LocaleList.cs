// Android host stand-in: plain replacement of android.os.LocaleList.
using System;
using Android.Runtime;

namespace Android.OS
{
	[Register ("android/os/LocaleList", DoNotGenerateAcw = true)]
	public sealed partial class LocaleList : Java.Lang.Object
	{
		readonly Java.Util.Locale [] list;
		public LocaleList (params Java.Util.Locale [] list) { this.list = list; }
		public static LocaleList Default { get; set; } = new LocaleList (Java.Util.Locale.Default);
		public int Size () => list.Length;
		public Java.Util.Locale Get (int index) => list [index];
	}
}
