// Android host stand-in: the app's resources as files. An id is found in the app's Resource class (its nested Layout, Id,
// Navigation... classes of int constants, as aapt writes it) and names the file Resources/<kind>/<name>.xml next to the program.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Xml.Linq;

namespace Android.Content.Res
{
	internal static class ResourceFiles
	{
		internal static readonly XNamespace AndroidNs = "http://schemas.android.com/apk/res/android";
		internal static readonly XNamespace AppNs = "http://schemas.android.com/apk/res-auto";
		static Dictionary<int, (string Kind, string Name)> byId;

		static Dictionary<int, (string Kind, string Name)> Table ()
		{
			if (byId != null)
				return byId;
			var table = new Dictionary<int, (string, string)> ();
			foreach (var assembly in AppDomain.CurrentDomain.GetAssemblies ()) {
				Type [] types;
				try { types = assembly.GetTypes (); } catch (ReflectionTypeLoadException e) { types = e.Types.Where (t => t != null).ToArray (); }
				foreach (var resource in types.Where (t => t.Name == "Resource" && !t.IsNested))
					foreach (var kind in resource.GetNestedTypes ())
						foreach (var field in kind.GetFields (BindingFlags.Public | BindingFlags.Static).Where (f => f.IsLiteral && f.FieldType == typeof (int)))
							table [(int) field.GetRawConstantValue ()] = (kind.Name.ToLowerInvariant (), field.Name);
			}
			return byId = table;
		}

		internal static int IdOfKnown (string kind, string name)
		{
			foreach (var entry in Table ())
				if (entry.Value.Kind == kind && entry.Value.Name == name)
					return entry.Key;
			return 0;
		}

		internal static string NameOf (int id) => Table ().TryGetValue (id, out var r) ? r.Name : null;

		// The id of "@+id/name" / "@id/name" (an id the Resource class doesn't hold gets a fresh one, as aapt would give).
		internal static int IdOf (string reference)
		{
			if (string.IsNullOrEmpty (reference))
				return -1;
			var name = reference.Substring (reference.IndexOf ('/') + 1);
			foreach (var entry in Table ())
				if (entry.Value.Kind == "id" && entry.Value.Name == name)
					return entry.Key;
			var id = Android.Views.View.GenerateViewId ();
			Table () [id] = ("id", name);
			return id;
		}

		internal static XElement Load (int id)
		{
			if (!Table ().TryGetValue (id, out var r))
				throw new Resources.NotFoundException ($"Resource ID #0x{id:x}");
			var path = Path.Combine (AppContext.BaseDirectory, "Resources", r.Kind, r.Name + ".xml");
			if (!File.Exists (path))
				throw new Resources.NotFoundException ($"Resource ID #0x{id:x} ({r.Kind}/{r.Name}): no file {path}");
			return XDocument.Load (path).Root;
		}

		// The managed peer type of a Java class name (dotted), by its Register attribute.
		internal static Type TypeOf (string javaName)
		{
			var jni = javaName.Replace ('.', '/');
			foreach (var assembly in AppDomain.CurrentDomain.GetAssemblies ()) {
				Type [] types;
				try { types = assembly.GetTypes (); } catch (ReflectionTypeLoadException e) { types = e.Types.Where (t => t != null).ToArray (); }
				foreach (var type in types) {
					var register = type.GetCustomAttribute<Android.Runtime.RegisterAttribute> (false);
					if (register != null && (register.Name == jni || register.Name == javaName) && !type.IsInterface)
						return type;
				}
			}
			return null;
		}
	}
}
