/*
 * Picks per-platform base folders, each computed once on first use. Documents and Db choose a
 * root: the current directory on Windows or unrecognised runtimes, the Personal folder on Android,
 * and a registered container URL on iOS. Logs, Tmp and Shared are subfolders of Documents.
 */
using Messenger.Platform.Dependency;

namespace Messenger.Environment
{
    using System;
    using System.Linq;
    using System.IO;
    using Microsoft.FSharp.Core;

    [RequireQualifiedAccess]
    public static class SystemPath
    {
        /// <summary>
        /// The Windows check runs first, so on Windows the runtime name is never consulted.
        /// </summary>
        public static Lazy<string> Documents { get; } =
            new Lazy<string>(() =>
            {
                if (new[] { PlatformID.Win32NT, PlatformID.Win32Windows }.Contains(System.Environment.OSVersion.Platform))
                    return System.Environment.CurrentDirectory;

                if (String.Equals(Runtime.runtime, "Android"))
                    return System.Environment.GetFolderPath(System.Environment.SpecialFolder.Personal);

                if (String.Equals(Runtime.runtime, "iOS"))
                    return ((FSharpFunc<Unit, IDependency<ContainerUrl>>)Container.deps[typeof(ContainerUrl)]).Invoke(null).Dependency.item;

                return System.Environment.CurrentDirectory;
            });


        public static Lazy<string> Db { get; } =
            new Lazy<string>(() =>
            {
                if (new[] { PlatformID.Win32NT, PlatformID.Win32Windows }.Contains(System.Environment.OSVersion.Platform))
                    return System.Environment.CurrentDirectory;

                if (String.Equals(Runtime.runtime, "Android"))
                    return System.Environment.GetFolderPath(System.Environment.SpecialFolder.Personal);

                if (String.Equals(Runtime.runtime, "iOS"))
                {
                    var item = ((FSharpFunc<Unit, IDependency<ContainerUrl>>)Container.deps[typeof(ContainerUrl)]).Invoke(null).Dependency.item;

                    // Only on iOS does Db differ from Documents, adding a Library subfolder to the
                    // container root.
                    var path = Path.Combine(item, "Library");
                    Log.trace("Messenger/Library").Invoke(path);
                    return path;
                }

                return System.Environment.CurrentDirectory;
            });

        /// <summary>
        /// Reading this forces Documents, so logs sit under the Documents root, not under Db.
        /// </summary>
        public static Lazy<string> Logs { get; } =
            new Lazy<string>(() => Path.Combine(Documents.Value, "logs"));

        public static Lazy<string> Tmp { get; } =
            new Lazy<string>(() => Path.Combine(Documents.Value, "tmp"));

        public static Lazy<string> Shared { get; } =
            new Lazy<string>(() => Path.Combine(Documents.Value, "shared"));
    }
}
