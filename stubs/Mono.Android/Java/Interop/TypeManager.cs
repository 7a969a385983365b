// Android host stand-in: plain replacement of Mono.Android's Java.Interop.TypeManager, the table
// from Java package names to the binding assemblies' lookups.
using System;
using System.Collections.Generic;

namespace Java.Interop
{
	public static partial class TypeManager
	{
		static readonly Dictionary<string, Converter<string, Type>> packages = new Dictionary<string, Converter<string, Type>> ();

		public static void RegisterPackages (string [] packages, Converter<string, Type> [] lookups)
		{
			lock (TypeManager.packages)
				for (int i = 0; i < packages.Length; i++)
					TypeManager.packages [packages [i]] = lookups [i];
		}

		// Entries are "java/name:Managed.Type"; answers the managed name of javaType, or null.
		public static string LookupTypeMapping (string [] mappings, string javaType)
		{
			foreach (var m in mappings) {
				int c = m.IndexOf (':');
				if (c == javaType.Length && string.CompareOrdinal (m, 0, javaType, 0, c) == 0)
					return m.Substring (c + 1);
			}
			return null;
		}
	}
}
