/*
 * Exposes PageRegistry's page and view-element dictionaries, both keyed by string, and records a
 * current view element under a key.
 */
using System.Collections.Generic;
using App.Layout;
using Fabulous;
using Xamarin.Forms;

namespace Messenger
{
    public static class XFPageCache
    {
        internal static Dictionary<string, Page> pageCache => PageRegistry.CachedPages;
        internal static Dictionary<string, ViewElement> currentViewElementCache => PageRegistry.CachedViewElements;
        /// <summary>
        /// Indexer assignment overwrites, so a repeated key keeps only the latest element.
        /// </summary>
        public static void putCurrentViewElement(string key, ViewElement viewElement) => currentViewElementCache[key]=viewElement;
    }
}
