/*
 * Defines a shared Fabulous attribute key that carries a GIF image source string.
 */
using Fabulous;

namespace App.Layout
{
    internal static class ViewAttributeKeys
    {
        internal static readonly AttributeKey<string> GifImageSourceKey = new AttributeKey<string>("GifImageSource_View");
        internal static int KeyCount;
    }
}
