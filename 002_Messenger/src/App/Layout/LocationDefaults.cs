/*
 * Static defaults: one read-only Model built from two zeros, and a shared counter starting at
 * zero.
 */
using System.Diagnostics;

namespace App.Layout
{
    internal static class LocationDefaults
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly Messenger.LocationPage.Model Origin;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static int Counter;

        /// <summary>
        /// Runs once before the class is first used, so every caller gets the same Origin instance.
        /// </summary>
        static LocationDefaults()
        {
            Origin = new Messenger.LocationPage.Model(0d, 0d);
        }
    }
}
