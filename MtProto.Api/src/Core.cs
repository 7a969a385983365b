// MtProto.Api runtime: the base of all schema types and the reflection codec (one wire convention:
// every object is boxed = its constructor id, then its fields; bool and FSharpOption fields share one
// leading int32 flags word, one bit each in field order; vectors are vector id + count + elements).
using System;
using System.Collections;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Numerics;
using System.Reflection;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using Dec = MtProto.Api.Decoder.Decoder;
using Enc = MtProto.Api.Encoder.Encoder;

namespace MtProto.Api.Core
{
    /// <summary>Constructor id of a record or union case (crc32 of its line in gen/schema.txt).</summary>
    [AttributeUsage(AttributeTargets.Class)]
    public sealed class TlCtorAttribute : Attribute
    {
        /// <summary>
        /// Constructor id written first for each boxed value of the tagged type; PlanOf reads it
        /// into Plan.Id.
        /// </summary>
        public readonly int Id;
        public TlCtorAttribute(int id) { Id = id; }
    }

    public interface ITlObject
    {
        /// <summary>Writes the boxed value (constructor id, then fields).</summary>
        void encode(Enc e);
    }

    /// <summary>
    /// Equality, hashing and ordering here compare serialized bytes, so two values match exactly
    /// when they encode identically; each call re-encodes both sides.
    /// </summary>
    public abstract record TlObject<TSelf> : ITlObject, IStructuralEquatable, IStructuralComparable where TSelf : TlObject<TSelf>
    {
        // F#-style structural members (callers pass a comparer): compare the encoded values.
        public bool Equals(object other, IEqualityComparer comparer) => other is ITlObject o && Tl.Bytes(this).AsSpan().SequenceEqual(Tl.Bytes(o));
        public int GetHashCode(IEqualityComparer comparer) { var h = new HashCode(); h.AddBytes(Tl.Bytes(this)); return h.ToHashCode(); }
        /// <summary>
        /// Lexicographic byte comparison; anything that is not an ITlObject, null included, makes
        /// this return 1.
        /// </summary>
        public int CompareTo(object other, IComparer comparer) => other is ITlObject o ? Tl.Bytes(this).AsSpan().SequenceCompareTo(Tl.Bytes(o)) : 1;
        /// <summary>
        /// Decodes one boxed value from the segment; the decoder is disposed on return.
        /// </summary>
        public static TSelf decode(ArraySegment<byte> buffer) { using var d = new Dec(buffer); return decodeFrom(d); }
        /// <summary>
        /// For an abstract TSelf, the constructor id read from the wire picks which nested case is
        /// built.
        /// </summary>
        public static TSelf decodeFrom(Dec d) => (TSelf)Tl.ReadBoxed(typeof(TSelf), d);
        public static FSharpSet<int> constructorsAll => Tl.Ids(typeof(TSelf));
        public void encode(Enc e) => Tl.WriteBoxed(e, this);
        public byte[] toBytes() { var e = new Enc(); encode(e); return e.ToArray(); }
    }

    /// <summary>
    /// Null items become an empty array, so Length and enumeration never see null.
    /// </summary>
    public sealed class TlVector<T> : IEnumerable<T>
    {
        public T[] Items { get; }
        public TlVector(T[] items) { Items = items ?? Array.Empty<T>(); }
        public int Length => Items.Length;
        public T this[int i] => Items[i];
        public IEnumerator<T> GetEnumerator() => ((IEnumerable<T>)Items).GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => Items.GetEnumerator();
    }

    public static class TypeConstructors
    {
        public static readonly int vector = Tl.Crc32("vector");
        public static readonly FSharpSet<int> tlVectorSet = SetModule.Singleton(vector);
    }

    /// <summary>The codec behind every generated type.</summary>
    public static class Tl
    {
        /// <summary>
        /// Reflected CRC-32 with polynomial 0xEDB88320 over the UTF-8 bytes of s, starting from all
        /// ones and inverting at the end.
        /// </summary>
        public static int Crc32(string s)
        {
            uint c = 0xFFFFFFFF;
            foreach (byte b in System.Text.Encoding.UTF8.GetBytes(s))
            {
                c ^= b;
                for (int k = 0; k < 8; k++) c = (c & 1) != 0 ? (c >> 1) ^ 0xEDB88320 : c >> 1;
            }
            return (int)~c;
        }

        /// <summary>
        /// Per-type reflection result, computed once and cached in plans, giving the constructor,
        /// its parameter types, the matching properties and the flag fields.
        /// </summary>
        sealed class Plan
        {
            public ConstructorInfo Ctor;
            public Type[] Types;
            public PropertyInfo[] Props;
            public bool[] IsFlag;
            public bool HasFlags;
            public bool Singleton;      // union case without fields
            public PropertyInfo Item;   // union case carrying a record
            public int Id;
        }

        /// <summary>
        /// Both caches are keyed by Type and filled on first use; GetOrAdd may run a factory twice
        /// under contention, but both runs build equal results.
        /// </summary>
        static readonly ConcurrentDictionary<Type, Plan> plans = new ConcurrentDictionary<Type, Plan>();
        static readonly ConcurrentDictionary<Type, Dictionary<int, Type>> cases = new ConcurrentDictionary<Type, Dictionary<int, Type>>();

        static bool IsOption(Type t) => t.IsGenericType && t.GetGenericTypeDefinition() == typeof(FSharpOption<>);

        /// <summary>
        /// Takes the public constructor with the most parameters, skipping a copy constructor;
        /// parameter order is the field order on the wire, and properties are matched by name
        /// ignoring case.
        /// </summary>
        static Plan PlanOf(Type t) => plans.GetOrAdd(t, ty =>
        {
            var p = new Plan { Id = ty.GetCustomAttribute<TlCtorAttribute>()?.Id ?? 0 };
            var ctor = ty.GetConstructors().OrderByDescending(c => c.GetParameters().Length).FirstOrDefault(c => !(c.GetParameters().Length == 1 && c.GetParameters()[0].ParameterType == ty));
            var ps = ctor?.GetParameters() ?? new ParameterInfo[0];
            p.Ctor = ctor;
            p.Types = ps.Select(x => x.ParameterType).ToArray();
            p.Props = ps.Select(x => ty.GetProperty(x.Name, BindingFlags.Public | BindingFlags.Instance | BindingFlags.IgnoreCase | BindingFlags.DeclaredOnly) ?? ty.GetProperty(x.Name, BindingFlags.Public | BindingFlags.Instance | BindingFlags.IgnoreCase)).ToArray();
            // A union case is a nested type deriving from the type that contains it.
            bool isCase = ty.IsNested && ty.BaseType != null && ty.BaseType == ty.DeclaringType;
            if (isCase && ps.Length == 0) p.Singleton = true;
            if (isCase && ps.Length == 1 && ps[0].Name == "Item") p.Item = p.Props[0];
            // bool and FSharpOption parameters are flag fields: each takes one bit, counted in
            // parameter order among flag fields only.
            p.IsFlag = p.Types.Select(x => x == typeof(bool) || IsOption(x)).ToArray();
            p.HasFlags = p.IsFlag.Any(x => x);
            return p;
        });

        /// <summary>
        /// For an abstract type, maps each nested subclass that carries TlCtor by its id, where a
        /// repeated id keeps the last one seen; a concrete type maps only itself, and without the
        /// attribute the map is empty, so ReadBoxed rejects every id.
        /// </summary>
        static Dictionary<int, Type> CasesOf(Type t) => cases.GetOrAdd(t, ty =>
        {
            var d = new Dictionary<int, Type>();
            if (ty.IsAbstract)
                foreach (var n in ty.GetNestedTypes())
                { var a = n.GetCustomAttribute<TlCtorAttribute>(); if (a != null && n.IsSubclassOf(ty)) d[a.Id] = n; }
            else { var a = ty.GetCustomAttribute<TlCtorAttribute>(); if (a != null) d[a.Id] = ty; }
            return d;
        });

        public static FSharpSet<int> Ids(Type t) => SetModule.OfSeq(CasesOf(t).Keys);

        public static int IdOf(object o) => PlanOf(o.GetType()).Id;
        public static byte[] Bytes(ITlObject o) { var e = new Enc(); o.encode(e); return e.ToArray(); }
        public static int IdOfType(Type t) => PlanOf(t).Id;

        /// <summary>
        /// Writes the id, then nothing for a field-less case, the wrapped record's fields for an
        /// Item case (without that record's own id), or else this object's fields.
        /// </summary>
        public static void WriteBoxed(Enc e, object o)
        {
            if (o == null) throw new ArgumentNullException(nameof(o), "a schema value is null");
            var p = PlanOf(o.GetType());
            e.WriteInt32(p.Id);
            if (p.Singleton) return;
            if (p.Item != null) { WriteFields(e, p.Item.GetValue(o)); return; }
            WriteFields(e, o);
        }

        /// <summary>
        /// Example: fields (bool a, int b, FSharpOption&lt;string&gt; c, bool d) with a true, c
        /// Some and d false give flags 3 (a is bit 0, c bit 1, d bit 2); then b and the string
        /// inside c follow, while a and d exist only as bits.
        /// </summary>
        static void WriteFields(Enc e, object o)
        {
            var p = PlanOf(o.GetType());
            var vals = p.Props.Select(x => x.GetValue(o)).ToArray();
            if (p.HasFlags)
            {
                int flags = 0, bit = 0;
                for (int i = 0; i < vals.Length; i++)
                {
                    if (!p.IsFlag[i]) continue;
                    // A bool field is on when true; an option field is on when it is not None,
                    // which F# represents as null.
                    bool on = p.Types[i] == typeof(bool) ? (bool)vals[i] : vals[i] != null;
                    if (on) flags |= 1 << bit;
                    bit++;
                }
                e.WriteInt32(flags);
            }
            for (int i = 0; i < vals.Length; i++)
            {
                if (p.Types[i] == typeof(bool)) continue;
                if (p.IsFlag[i])
                {
                    // Only the value inside Some is written, typed by the option's generic
                    // argument.
                    if (vals[i] != null) WriteValue(e, p.Types[i].GetGenericArguments()[0], p.Types[i].GetProperty("Value").GetValue(vals[i]));
                }
                else WriteValue(e, p.Types[i], vals[i]);
            }
        }

        /// <summary>
        /// Writes bare values in field or element position; anything not matched below is a schema
        /// object and is written boxed, with its id.
        /// </summary>
        public static void WriteValue(Enc e, Type t, object v)
        {
            // A bool reaching here, such as a vector element, goes out as int32 1 or 0; a null
            // byte[] is written as empty.
            if (t == typeof(int)) e.WriteInt32((int)v);
            else if (t == typeof(long)) e.WriteInt64((long)v);
            else if (t == typeof(double)) e.WriteDouble((double)v);
            else if (t == typeof(string)) e.WriteString((string)v);
            else if (t == typeof(byte[])) e.WriteBytes((byte[])v ?? Array.Empty<byte>());
            else if (t == typeof(BigInteger)) e.WriteBigInteger((BigInteger)v);
            else if (t == typeof(bool)) e.WriteInt32((bool)v ? 1 : 0);
            else if (t == typeof(Types.TlInt32)) e.WriteInt32(((Types.TlInt32)v).Value);
            else if (t == typeof(Types.TlInt64)) e.WriteInt64(((Types.TlInt64)v).Value);
            else if (t.IsArray || (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(TlVector<>)))
            {
                var et = t.IsArray ? t.GetElementType() : t.GetGenericArguments()[0];
                // A null array or vector is written as count 0, the same bytes as an empty one.
                var items = v == null ? Array.Empty<object>() : ((IEnumerable)v).Cast<object>().ToArray();
                e.WriteVectorSize(items.Length);
                foreach (var x in items) WriteValue(e, et, x);
            }
            else WriteBoxed(e, v);
        }

        /// <summary>
        /// Reads the id first and resolves it only against t's cases, so an id valid for another
        /// type is still rejected.
        /// </summary>
        public static object ReadBoxed(Type t, Dec d)
        {
            int id = d.ReadInt32();
            if (!CasesOf(t).TryGetValue(id, out var ct))
                throw new Decoder.DecodeException($"bad constructor 0x{id:x8} for {t.Name}");
            var p = PlanOf(ct);
            if (p.Singleton) return p.Ctor.Invoke(null);
            // The Item case's inner record is read field by field without an id, then passed to
            // the case constructor.
            if (p.Item != null) return p.Ctor.Invoke(new[] { ReadFields(p.Types[0], d) });
            return ReadFields(ct, d);
        }

        static object ReadFields(Type t, Dec d)
        {
            var p = PlanOf(t);
            // Bits are consumed in the same order WriteFields assigned them, so moving a field or
            // retyping it between bool, option and plain shifts every later bit.
            int flags = p.HasFlags ? d.ReadInt32() : 0, bit = 0;
            var args = new object[p.Types.Length];
            for (int i = 0; i < args.Length; i++)
            {
                var ft = p.Types[i];
                if (ft == typeof(bool)) { args[i] = (flags & (1 << bit++)) != 0; continue; }
                if (p.IsFlag[i])
                {
                    bool on = (flags & (1 << bit++)) != 0;
                    // An option that is on is rebuilt as Some by calling FSharpOption's
                    // constructor with the decoded value; off leaves null, which is None.
                    args[i] = on ? Activator.CreateInstance(ft, ReadValue(ft.GetGenericArguments()[0], d)) : null;
                    continue;
                }
                args[i] = ReadValue(ft, d);
            }
            return p.Ctor.Invoke(args);
        }

        public static object ReadValue(Type t, Dec d)
        {
            if (t == typeof(int)) return d.ReadInt32();
            if (t == typeof(long)) return d.ReadInt64();
            if (t == typeof(double)) return d.ReadDouble();
            if (t == typeof(string)) return d.ReadString();
            if (t == typeof(byte[])) return d.ReadBytes();
            if (t == typeof(BigInteger)) return d.ReadBigInteger();
            if (t == typeof(bool)) return d.ReadInt32() != 0;
            if (t == typeof(Types.TlInt32)) return Types.TlInt32.decodeFrom(d);
            if (t == typeof(Types.TlInt64)) return Types.TlInt64.decodeFrom(d);
            if (t.IsArray || (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(TlVector<>)))
            {
                var et = t.IsArray ? t.GetElementType() : t.GetGenericArguments()[0];
                int n = d.ReadVectorSize();
                // Rejects a count larger than the bytes left before allocating: a count of 1000
                // with 12 bytes remaining fails at once.
                if (n > d.Remaining) throw new Decoder.DecodeException($"short buffer: vector of {n}");
                var a = Array.CreateInstance(et, n);
                for (int i = 0; i < n; i++) a.SetValue(ReadValue(et, d), i);
                return t.IsArray ? a : Activator.CreateInstance(t, a);
            }
            return ReadBoxed(t, d);
        }

        /// <summary>Decodes a whole reply that is a vector of T.</summary>
        public static TlVector<T> decodeVector<T>(ArraySegment<byte> buffer)
        {
            using var d = new Dec(buffer);
            // Reads the reply as a bare vector through ReadValue's vector branch, with T as the
            // element type.
            return (TlVector<T>)ReadValue(typeof(TlVector<T>), d);
        }
    }
}

namespace MtProto.Api.Types
{
    /// <summary>
    /// Written and read as a plain int32 with no constructor id, unlike boxed schema objects; it
    /// converts implicitly to int.
    /// </summary>
    public readonly record struct TlInt32(int Value)
    {
        public static TlInt32 decodeFrom(MtProto.Api.Decoder.Decoder d) => new TlInt32(d.ReadInt32());
        public static implicit operator int(TlInt32 v) => v.Value;
    }

    public readonly record struct TlInt64(long Value)
    {
        public static TlInt64 decodeFrom(MtProto.Api.Decoder.Decoder d) => new TlInt64(d.ReadInt64());
        public static implicit operator long(TlInt64 v) => v.Value;
    }
}
