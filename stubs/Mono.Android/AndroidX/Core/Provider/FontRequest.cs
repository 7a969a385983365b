// Android host stand-in: plain replacement of androidx.core.provider.FontRequest; holds its values.
using System;
using Android.Runtime;

namespace AndroidX.Core.Provider
{
	[Register ("androidx/core/provider/FontRequest", DoNotGenerateAcw = true)]
	public sealed partial class FontRequest : Java.Lang.Object
	{
		/// <summary>
		/// The certificates id is dropped; AndroidX keeps it (getCertificatesArrayResId).
		/// </summary>
		public FontRequest (string providerAuthority, string providerPackage, string query, int certificates)
		{
			ProviderAuthority = providerAuthority; ProviderPackage = providerPackage; Query = query;
		}
		public string ProviderAuthority { get; }
		public string ProviderPackage { get; }
		public string Query { get; }
	}
}
