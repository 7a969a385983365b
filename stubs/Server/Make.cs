// Messenger server replacement: builds a schema object from named values (the schema is still growing, so a field
// the server does not set gets an empty default: false, 0, "", empty vector, None, or an empty nested object).
using System;
using System.Collections.Generic;
using System.Linq;
using System.Numerics;
using MtProto.Api.Core;
using Microsoft.FSharp.Core;

namespace Messenger.Server
{
    public static class Make
    {
        /// <summary>T from the properties of values (an anonymous object), matched to the fields by name.</summary>
        public static T Of<T>(object values = null) => (T)Build(typeof(T), Fields(values), 0);

        /// <summary>The case named caseName of union T (a singleton, or its record built from values); T itself when the
        /// schema has no such case yet.</summary>
        public static T Case<T>(string caseName, object values = null)
        {
            var c = typeof(T).GetNestedTypes().FirstOrDefault(n => n.IsSubclassOf(typeof(T)) && (n.Name == caseName || n.Name == "_" + caseName));
            if (c == null) return Of<T>(values);
            var k = c.GetConstructors().FirstOrDefault(x => x.GetParameters().Length == 1 && x.GetParameters()[0].Name == "Item");
            if (k == null) return (T)Activator.CreateInstance(c);
            return (T)k.Invoke(new[] { Build(k.GetParameters()[0].ParameterType, Fields(values), 0) });
        }

        /// <summary>The field name of o, looked up by name also inside a union case's Item (null when the schema lacks it).</summary>
        public static object Get(object o, string name)
        {
            for (int i = 0; o != null && i < 3; i++)
            {
                var p = o.GetType().GetProperty(name);
                if (p != null) return p.GetValue(o);
                o = o.GetType().GetProperty("Item")?.GetValue(o);
            }
            return null;
        }

        static Dictionary<string, object> Fields(object values) =>
            values == null ? new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase)
            : values.GetType().GetProperties().ToDictionary(p => p.Name, p => p.GetValue(values), StringComparer.OrdinalIgnoreCase);

        /// <summary>A union becomes its "Entry" case (else its first case carrying a record, else its first case).</summary>
        static object Build(Type t, Dictionary<string, object> values, int depth)
        {
            if (depth > 6) return null;
            if (t.IsAbstract)
            {
                var cases = t.GetNestedTypes().Where(n => n.IsSubclassOf(t)).ToArray();
                var withItem = cases.Where(c => c.GetConstructors().Any(k => k.GetParameters().Length == 1 && k.GetParameters()[0].Name == "Item")).ToArray();
                var pick = withItem.FirstOrDefault(c => c.Name == t.Name + "Entry") ?? withItem.FirstOrDefault();
                if (pick == null) return Activator.CreateInstance(cases[0]);
                var k1 = pick.GetConstructors().First(k => k.GetParameters().Length == 1 && k.GetParameters()[0].Name == "Item");
                return k1.Invoke(new[] { Build(k1.GetParameters()[0].ParameterType, values, depth) });
            }
            var ctor = t.GetConstructors().OrderByDescending(c => c.GetParameters().Length)
                .First(c => !(c.GetParameters().Length == 1 && c.GetParameters()[0].ParameterType == t));
            return ctor.Invoke(ctor.GetParameters().Select(p =>
                values.TryGetValue(p.Name, out var v) ? Convert(v, p.ParameterType, depth) : Default(p.ParameterType, depth)).ToArray());
        }

        static bool IsOption(Type t) => t.IsGenericType && t.GetGenericTypeDefinition() == typeof(FSharpOption<>);
        static bool IsVector(Type t) => t.IsGenericType && t.GetGenericTypeDefinition() == typeof(TlVector<>);

        static object Convert(object v, Type t, int depth)
        {
            if (v == null) return Default(t, depth);
            if (t.IsInstanceOfType(v)) return v;
            if (t == typeof(MtProto.Api.Scheme.Common.Bool) && v is bool b) return b ? MtProto.Api.Scheme.Common.Bool.BoolTrue : MtProto.Api.Scheme.Common.Bool.BoolFalse;
            if (IsOption(t)) return Activator.CreateInstance(t, Convert(v, t.GetGenericArguments()[0], depth));
            if ((t.IsArray || IsVector(t)) && v is System.Collections.IEnumerable items && !(v is string))
            {
                var et = t.IsArray ? t.GetElementType() : t.GetGenericArguments()[0];
                var list = items.Cast<object>().Select(x => Convert(x, et, depth)).ToArray();
                var a = Array.CreateInstance(et, list.Length);
                for (int i = 0; i < list.Length; i++) a.SetValue(list[i], i);
                return t.IsArray ? a : Activator.CreateInstance(t, a);
            }
            if (typeof(ITlObject).IsAssignableFrom(t) && v.GetType().Name.Contains("AnonymousType")) return Build(t, Fields(v), depth + 1);
            if (typeof(ITlObject).IsAssignableFrom(t) && v is ITlObject) return Build(t, Fields(v), depth + 1);
            try { return System.Convert.ChangeType(v, t); } catch (Exception) { return Default(t, depth); }
        }

        static object Default(Type t, int depth)
        {
            if (t == typeof(string)) return "";
            if (t == typeof(byte[])) return Array.Empty<byte>();
            if (t.IsArray) return Array.CreateInstance(t.GetElementType(), 0);
            if (IsVector(t)) return Activator.CreateInstance(t, Array.CreateInstance(t.GetGenericArguments()[0], 0));
            if (IsOption(t)) return null;
            if (t.IsValueType) return Activator.CreateInstance(t);
            return Build(t, Fields(null), depth + 1);
        }
    }
}
