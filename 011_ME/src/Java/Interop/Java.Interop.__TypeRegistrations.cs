/*
 * Registers an empty set of package mappings with TypeManager, and resolves a Java type name to a
 * managed Type through a mapping array, or returns null.
 */
using System;
using Android.Runtime;

namespace Java.Interop {

	internal class __TypeRegistrations {
		public static void RegisterPackages ()
		{
			TypeManager.RegisterPackages (
				new string [0],
				new global::System.Converter<string, global::System.Type> [0]
			);
		}

		static Type Lookup (string[] mappings, string javaType)
		{
			string t = TypeManager.LookupTypeMapping (mappings, javaType);
			if (t == null)
				return null;
			return global::System.Type.GetType (t);
		}
	}
}
