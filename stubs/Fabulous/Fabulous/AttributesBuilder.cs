// Fabulous replacement: collects the attributes of a ViewElement before it is built.
using System.Collections.Generic;

namespace Fabulous
{
    public partial class AttributesBuilder
    {
        internal readonly List<KeyValuePair<int, object>> attribs;

        public AttributesBuilder(int count)
        {
            attribs = new List<KeyValuePair<int, object>>(count);
        }

        public void Add<T>(AttributeKey<T> key, T value)
        {
            attribs.Add(new KeyValuePair<int, object>(key.KeyValue, value));
        }

        public KeyValuePair<int, object>[] Close() => attribs.ToArray();
    }
}
