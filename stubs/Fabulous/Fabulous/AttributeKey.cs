// Fabulous replacement: typed key of a ViewElement attribute; keys with the same name and type share one id.
using System.Collections.Generic;

namespace Fabulous
{
    public partial class AttributeKey<T>
    {
        public AttributeKey(string name)
        {
            Name = name;
            KeyValue = AttributeKeyIds.Of(name + "|" + typeof(T).FullName);
        }

        public string Name { get; }

        public int KeyValue { get; }

        public override string ToString() => Name;
    }

    internal static partial class AttributeKeyIds
    {
        static readonly Dictionary<string, int> ids = new Dictionary<string, int>();

        internal static int Of(string name)
        {
            lock (ids)
            {
                if (!ids.TryGetValue(name, out var id))
                {
                    id = ids.Count + 1;
                    ids[name] = id;
                }
                return id;
            }
        }
    }
}
