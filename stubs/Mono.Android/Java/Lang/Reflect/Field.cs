// Android host stand-in: java.lang.reflect.Field / Method over the managed peer's members (Java's peers are the managed objects
// here): a field by its exact name, a method by its Java name with the first letter raised ("setForceShowIcon" -> SetForceShowIcon).
using System;
using System.Linq;
using System.Reflection;

namespace Java.Lang.Reflect
{
	public sealed partial class Field : Java.Lang.Object
	{
		readonly FieldInfo info;
		internal Field (FieldInfo info) { this.info = info; }
		public bool Accessible { get; set; }
		public string Name => info.Name;
		public Java.Lang.Object Get (Java.Lang.Object obj) => info.GetValue (obj) as Java.Lang.Object;
	}

	public sealed partial class Method : Java.Lang.Object
	{
		readonly MethodInfo method;
		internal Method (MethodInfo method) { this.method = method; }
		public bool Accessible { get; set; }
		public string Name => method.Name;

		public Java.Lang.Object Invoke (Java.Lang.Object obj, params Java.Lang.Object [] args)
		{
			var parameters = method.GetParameters ();
			var values = (args ?? new Java.Lang.Object [0]).Select ((a, i) => i < parameters.Length ? Unbox (a, parameters [i].ParameterType) : a).ToArray ();
			return method.Invoke (obj, values) as Java.Lang.Object;
		}

		static object Unbox (Java.Lang.Object value, Type type)
			=> value is Java.Lang.Boolean b && type == typeof (bool) ? b.Value : value is Java.Lang.Integer i && type == typeof (int) ? i.IntValue () : value;
	}
}

namespace Java.Lang
{
	public sealed partial class Class
	{
		const BindingFlags Members = BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic;

		public Reflect.Field GetDeclaredField (string name)
		{
			// This stub also searches base types, where Java's getDeclaredField throws for a field
			// that is only inherited.
			for (var t = Type; t != null; t = t.BaseType) {
				var f = t.GetField (name, Members | BindingFlags.DeclaredOnly);
				if (f != null)
					return new Reflect.Field (f);
			}
			throw new NoSuchFieldException (name);
		}

		public Reflect.Method GetDeclaredMethod (string name, params Class [] parameterTypes)
		{
			var managed = char.ToUpperInvariant (name [0]) + name.Substring (1);
			// Only the parameter count is matched, and the first overload found wins; Java matches
			// each parameter type.
			var m = Type?.GetMethods (Members).FirstOrDefault (x => (x.Name == managed || x.Name == name) && x.GetParameters ().Length == (parameterTypes?.Length ?? 0));
			return m != null ? new Reflect.Method (m) : throw new NoSuchMethodException (name);
		}
	}

	public partial class ReflectiveOperationException : Exception
	{
		public ReflectiveOperationException (string message) : base (message) { }
	}

	public partial class NoSuchFieldException : ReflectiveOperationException
	{
		public NoSuchFieldException (string message) : base (message) { }
	}

	public partial class NoSuchMethodException : ReflectiveOperationException
	{
		public NoSuchMethodException (string message) : base (message) { }
	}

	public sealed partial class Boolean
	{
		public static Class Type { get; } = Class.FromType (typeof (bool));
	}
}
