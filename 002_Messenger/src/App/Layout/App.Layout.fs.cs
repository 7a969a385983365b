/*
 * Resolves two file-access functions from the shared dependency container once, when this type is
 * first used, and caches them in static fields. For each function, the raw container entry is
 * stored, read back through the matching property on File, unboxed as a function from unit to a
 * dependency wrapper, and invoked; the needed function field is then taken from its Dependency.
 */
using System;
using System.Diagnostics;
using System.IO;
using Microsoft.FSharp.Control;
using Microsoft.FSharp.Core;
using Messenger.Platform.Dependency;

namespace App.Layout
{
    internal static class DependencyBindings
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly FSharpFunc<string, FSharpAsync<FSharpResult<Stream, Exception>>> getFileStreamByUriAsync;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly object getByUriDependency;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly object getByUriDependencyProvider;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly FSharpFunc<string, bool> exists;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly object existsDependency;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly object existsDependencyProvider;

        /// <summary>
        /// The order within each group of three matters: the container entry must be stored first,
        /// because the provider property on File reads that very field back. If an entry is not the
        /// expected function type, UnboxGeneric throws and type initialization fails.
        /// </summary>
        static DependencyBindings()
        {
            DependencyBindings.getByUriDependency = Container.deps[typeof(FileGetByUriAsync)];
            DependencyBindings.getByUriDependencyProvider = Messenger.Platform.File.GetByUriDependency;
            DependencyBindings.getFileStreamByUriAsync = LanguagePrimitives.IntrinsicFunctions.UnboxGeneric<FSharpFunc<Unit, IDependency<FileGetByUriAsync>>>(Messenger.Platform.File.GetByUriDependencyProvider).Invoke(null).Dependency.getFileStreamByUriAsync;
            DependencyBindings.existsDependency = Container.deps[typeof(FileExists)];
            DependencyBindings.existsDependencyProvider = Messenger.Platform.File.ExistsDependency;
            DependencyBindings.exists = LanguagePrimitives.IntrinsicFunctions.UnboxGeneric<FSharpFunc<Unit, IDependency<FileExists>>>(Messenger.Platform.File.ExistsDependencyProvider).Invoke(null).Dependency.fileExists;
        }
    }
}
