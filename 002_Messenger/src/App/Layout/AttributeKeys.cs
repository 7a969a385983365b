/*
 * Declares one shared Fabulous attribute key, named "Source", that carries string values.
 */
using Fabulous;
using Octane.Xamarin.Forms.VideoPlayer;
using Xamarin.Forms;

namespace App.Layout
{
    internal static class AttributeKeys
    {
        /// <summary>
        /// Being static readonly, this key is created once and every reference shares it.
        /// </summary>
        internal static readonly AttributeKey<string> SourceKey = new AttributeKey<string>("Source");
    }
}
