/*
 * Keeps one shared help-page model, built from an empty F# list, and a mutable revision counter.
 */
using Microsoft.FSharp.Collections;

namespace App.Layout
{
    internal static class HelpPageState
    {
        internal static readonly Messenger.SettingsPage.HelpPage.Model HelpModel = new Messenger.SettingsPage.HelpPage.Model(FSharpList<string>.Empty);

        /// <summary>
        /// Not readonly, so it starts at zero and any code in the assembly may change it.
        /// </summary>
        internal static int Revision;
    }
}
