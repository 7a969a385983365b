using System.Collections.Generic;
using Fabulous;
using Xamarin.Forms;

namespace App.Layout
{
    /// <summary>
    /// The app-wide caches behind XFPageCache: the Xamarin.Forms page of each page kind
    /// (AppPage.StaticKey) and the view element it was last updated with. The panels' loops stand
    /// in PageRegistry.Panels.cs.
    /// </summary>
    internal static partial class PageRegistry
    {
        internal static readonly Dictionary<string, Page> CachedPages = new Dictionary<string, Page>();

        internal static readonly Dictionary<string, ViewElement> CachedViewElements = new Dictionary<string, ViewElement>();
    }
}
