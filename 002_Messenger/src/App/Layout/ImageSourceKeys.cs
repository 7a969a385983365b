/*
 * Declares one string-typed Fabulous attribute key, assigned once when the static class first
 * initializes.
 */
using System;
using Fabulous;
using Xamarin.Forms;

namespace App.Layout
{
    static class ImageSourceKeys
    {
        internal static readonly AttributeKey<String> ImageSource;

        static ImageSourceKeys()
        {
            ImageSource = new AttributeKey<String>("SelveliaImageSource");
        }
    }
}
