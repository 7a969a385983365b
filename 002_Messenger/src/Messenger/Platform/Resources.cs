/*
 * Exposes the assembly that AssemblyHolder caches during its one-time static initialization.
 */
using System.Reflection;
using App.Layout;

namespace Messenger.Platform
{
    public static class Resources {
        internal static Assembly ResourceAssembly
        {
            get { return AssemblyHolder.CallingAssembly; }
        }
    }
}
