/*
 * Captures one assembly through reflection when the type is first initialized and keeps it for
 * later lookups.
 */
using System.Reflection;

namespace App.Layout
{
    internal static class AssemblyHolder
    {
        internal static readonly Assembly CallingAssembly;

        static AssemblyHolder()
        {
            CallingAssembly = Assembly.GetCallingAssembly();
        }
    }
}
