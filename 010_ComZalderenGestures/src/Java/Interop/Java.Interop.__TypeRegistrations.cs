/*
 * Gives the type manager package-to-type mappings; both arrays passed are empty.
 */
using System;
using Android.Runtime;

namespace Java.Interop
{
	internal class __TypeRegistrations
	{

		public static void RegisterPackages ()
		{
			TypeManager.RegisterPackages(
				new string[] {
				},
				new Converter<string, Type>[] {
				}
			);
		}

		static Type Lookup (string[] mappings, string javaType)
		{
			var type = TypeManager.LookupTypeMapping (mappings, javaType);
			// No mapping yields null; otherwise the type name is resolved.
			return type != null ? Type.GetType (type) : null;
		}
	}
}
