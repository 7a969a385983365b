/*
 * Maps Java class names from two Java packages to the C# types that wrap them, so the runtime can
 * find the right managed wrapper for a Java object. RegisterPackages gives TypeManager the package
 * prefixes and one lookup delegate per package. On first use, each delegate builds its mapping
 * table, and Lookup then resolves a name through TypeManager.LookupTypeMapping and Type.GetType.
 */
#pragma warning disable 1591

namespace Java.Interop {
	internal class __TypeRegistrations {
		static string[] package_ae_selvelia_shared_mappings;
		static string[] package_ae_selvelia_shared_digest_mappings;

		public static void RegisterPackages ()
		{
			TypeManager.RegisterPackages (
					new string[] {
						"ae/selvelia/shared",
						"ae/selvelia/shared/digest",
					},
					new global::System.Converter<string, global::System.Type>[] {
						lookup_ae_selvelia_shared_package,
						lookup_ae_selvelia_shared_digest_package,
					}
			);
		}

		static global::System.Type Lookup (string[] mappings, string javaType)
		{
			var n = TypeManager.LookupTypeMapping (mappings, javaType);
			// An unmapped Java name returns null here and never reaches Type.GetType.
			if (n == null)
				return null;
			return global::System.Type.GetType (n);
		}

		static global::System.Type lookup_ae_selvelia_shared_package (string klass)
		{
			// Each entry is the Java name, a colon, then the managed type name. The table is built
			// on the first lookup and reused afterwards.
			if (package_ae_selvelia_shared_mappings == null)
				package_ae_selvelia_shared_mappings = new string[] {
					"ae/selvelia/shared/BuildConfig:Messenger.Widgets.Android.Shared.BuildConfig",
				};
			return Lookup (package_ae_selvelia_shared_mappings, klass);
		}

		static global::System.Type lookup_ae_selvelia_shared_digest_package (string klass)
		{
			if (package_ae_selvelia_shared_digest_mappings == null)
				package_ae_selvelia_shared_digest_mappings = new string[] {
					"ae/selvelia/shared/digest/OnSwipeRefreshListener$Callback:Messenger.Widgets.Android.Shared.Digest.OnSwipeRefreshListenerCallback",
					"ae/selvelia/shared/digest/SwipeRefreshManager:Messenger.Widgets.Android.Shared.Digest.SwipeRefreshManager",
				};
			return Lookup (package_ae_selvelia_shared_digest_mappings, klass);
		}
	}
}

#pragma warning restore 1591
