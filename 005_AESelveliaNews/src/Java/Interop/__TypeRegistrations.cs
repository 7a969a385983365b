/*
 * Maps Java class names under six application packages to managed types, so the runtime can find
 * the managed peer for a Java object. RegisterPackages gives TypeManager two parallel arrays:
 * package prefixes and lookup delegates. The delegate at index i serves the prefix at index i.
 * Each delegate builds its package's mapping table on first use and keeps it in a static field. It
 * then passes that table and the requested Java name to Lookup, which resolves the mapped managed
 * name through reflection.
 */
using System;
using System.Linq;
using Android.Runtime;

namespace Java.Interop {
	class __TypeRegistrations {

		/// <summary>
		/// Registers the prefixes with their delegates; a Java name under these packages can be
		/// resolved through this class only after this call has run.
		/// </summary>
		public static void RegisterPackages ()
		{
			// The two arrays are matched by position. Adding a package means adding its prefix and
			// its delegate at the same index in both. For example, index 2 pairs
			// "ae/selvelia/news/db/channel" with lookup_ae_selvelia_news_db_channel_package.
			TypeManager.RegisterPackages (
					new string[]{
						"ae/selvelia/news/arch/livedata",
						"ae/selvelia/news",
						"ae/selvelia/news/db/channel",
						"ae/selvelia/news/db/filter",
						"ae/selvelia/news/db/news",
						"ae/selvelia/news/fragment/digest",
					},
					new Converter<string, Type>[] {
						new Converter<string, Type> (lookup_ae_selvelia_news_arch_livedata_package),
						new Converter<string, Type> (lookup_ae_selvelia_news_package),
						new Converter<string, Type> (lookup_ae_selvelia_news_db_channel_package),
						new Converter<string, Type> (lookup_ae_selvelia_news_db_filter_package),
						new Converter<string, Type> (lookup_ae_selvelia_news_db_news_package),
						new Converter<string, Type> (lookup_ae_selvelia_news_fragment_digest_package),
					}
			);
		}

	
		/// <summary>
		/// Returns null in two cases: the Java name has no entry in mappings, or Type.GetType
		/// cannot load the managed type name it maps to.
		/// </summary>
		static Type Lookup (string[] mappings, string javaType)
		{
			// Each entry has the form JavaName:ManagedName; the lookup yields the managed part for
			// a matching Java part, or null.
			var managedType = TypeManager.LookupTypeMapping (mappings, javaType);
			if (managedType == null)
				return null;
			return Type.GetType (managedType);
		}

		/// <summary>
		/// Per-package tables, each null until its lookup delegate first runs and then reused by
		/// every later call.
		/// </summary>
		static string[] package_ae_selvelia_news_arch_livedata_mappings;
		static string[] package_ae_selvelia_news_mappings;
		static string[] package_ae_selvelia_news_db_channel_mappings;
		static string[] package_ae_selvelia_news_db_filter_mappings;
		static string[] package_ae_selvelia_news_db_news_mappings;
		static string[] package_ae_selvelia_news_fragment_digest_mappings;

		static Type lookup_ae_selvelia_news_arch_livedata_package (string klass)
		{
			if (package_ae_selvelia_news_arch_livedata_mappings == null) {
				// Nested Java classes keep their $ separator on the Java side; here
				// LiveDataObserveProtocol$DefaultImpls maps to a flat managed type name.
				package_ae_selvelia_news_arch_livedata_mappings = new string[] {
					"ae/selvelia/news/arch/livedata/LiveDataObserveProtocol$DefaultImpls:AE.Selvelia.News.Arch.Livedata.LiveDataObserveProtocolDefaultImpls",
				};
			}
			return Lookup (package_ae_selvelia_news_arch_livedata_mappings, klass);
		}


		static Type lookup_ae_selvelia_news_package (string klass)
		{
			if (package_ae_selvelia_news_mappings == null) {
				// Managed names here live in a namespace that differs from the Java package, so
				// resolution depends only on this table, not on matching names. Nested Companion
				// types are written with a / before the nested name.
				package_ae_selvelia_news_mappings = new string[] {
					"ae/selvelia/news/BuildConfig:Messenger.Widgets.Android.News.BuildConfig",
					"ae/selvelia/news/GlideApp:Messenger.Widgets.Android.News.GlideApp",
					"ae/selvelia/news/GlideOptions:Messenger.Widgets.Android.News.GlideOptions",
					"ae/selvelia/news/GlideRequest:Messenger.Widgets.Android.News.GlideRequest",
					"ae/selvelia/news/GlideRequests:Messenger.Widgets.Android.News.GlideRequests",
					"ae/selvelia/news/TwNewsGlideModule:Messenger.Widgets.Android.News.TwNewsGlideModule",
					"ae/selvelia/news/TwnewsNavGraphDirections:Messenger.Widgets.Android.News.TwnewsNavGraphDirections",
					"ae/selvelia/news/TwnewsNavGraphDirections$Companion:Messenger.Widgets.Android.News.TwnewsNavGraphDirections/Companion",
				};
			}
			return Lookup (package_ae_selvelia_news_mappings, klass);
		}


		static Type lookup_ae_selvelia_news_db_channel_package (string klass)
		{
			if (package_ae_selvelia_news_db_channel_mappings == null) {
				package_ae_selvelia_news_db_channel_mappings = new string[] {
					"ae/selvelia/news/db/channel/ChannelDao$DefaultImpls:AE.Selvelia.News.DB.Channel.ChannelDaoDefaultImpls",
				};
			}
			return Lookup (package_ae_selvelia_news_db_channel_mappings, klass);
		}


		static Type lookup_ae_selvelia_news_db_filter_package (string klass)
		{
			if (package_ae_selvelia_news_db_filter_mappings == null) {
				package_ae_selvelia_news_db_filter_mappings = new string[] {
					"ae/selvelia/news/db/filter/FilterDao$DefaultImpls:AE.Selvelia.News.DB.Filter.FilterDaoDefaultImpls",
				};
			}
			return Lookup (package_ae_selvelia_news_db_filter_mappings, klass);
		}


		static Type lookup_ae_selvelia_news_db_news_package (string klass)
		{
			if (package_ae_selvelia_news_db_news_mappings == null) {
				package_ae_selvelia_news_db_news_mappings = new string[] {
					"ae/selvelia/news/db/news/NewsDao$DefaultImpls:AE.Selvelia.News.DB.News.NewsDaoDefaultImpls",
				};
			}
			return Lookup (package_ae_selvelia_news_db_news_mappings, klass);
		}


		static Type lookup_ae_selvelia_news_fragment_digest_package (string klass)
		{
			if (package_ae_selvelia_news_fragment_digest_mappings == null) {
				// Only the six listed classes resolve; any other Java name in this package makes
				// Lookup return null.
				package_ae_selvelia_news_fragment_digest_mappings = new string[] {
					"ae/selvelia/news/fragment/digest/DigestFragment:Messenger.Widgets.Android.News.Fragment.Digest.DigestFragment",
					"ae/selvelia/news/fragment/digest/DigestFragment$Companion:Messenger.Widgets.Android.News.Fragment.Digest.DigestFragment/Companion",
					"ae/selvelia/news/fragment/digest/DigestFragmentDirections:Messenger.Widgets.Android.News.Fragment.Digest.DigestFragmentDirections",
					"ae/selvelia/news/fragment/digest/DigestFragmentDirections$Companion:Messenger.Widgets.Android.News.Fragment.Digest.DigestFragmentDirections/Companion",
					"ae/selvelia/news/fragment/digest/DigestNewsAdapter:Messenger.Widgets.Android.News.Fragment.Digest.DigestNewsAdapter",
					"ae/selvelia/news/fragment/digest/DigestNewsAdapter$Companion:Messenger.Widgets.Android.News.Fragment.Digest.DigestNewsAdapter/Companion",
				};
			}
			return Lookup (package_ae_selvelia_news_fragment_digest_mappings, klass);
		}
	}
}
