using System;
using System.Collections.Generic;

namespace Messenger.Platform.Dependency
{
    /// <summary>
    /// A platform service as the head registers it.
    /// </summary>
    public interface IDependency<T>
    {
        T Dependency { get; }
    }

    /// <summary>
    /// The platform services by type: each entry is an FSharpFunc&lt;Unit, IDependency&lt;T&gt;&gt;
    /// that the head stores at start (Dependencies.init).
    /// </summary>
    public static class Container
    {
        public static readonly Dictionary<Type, object> deps = new Dictionary<Type, object>();
    }
}
