/*
 * Declares two Fabulous attribute keys for search bar corners: a double radius and a Xamarin.Forms
 * Color, each built once with its own string name.
 */
using System.Diagnostics;
using Fabulous;
using Xamarin.Forms;
namespace App.Layout
{
    static class SearchBarAttributeKeys
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly AttributeKey<double> CornerRadiusKey;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly AttributeKey<Color> CornerColorKey;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static int Counter;
        /// <summary>
        /// Runs before the class's static members are first used, so both keys are created before
        /// anything reads them.
        /// </summary>
        static SearchBarAttributeKeys()
        {
            SearchBarAttributeKeys.CornerRadiusKey = new AttributeKey<double>("SearchBar_CornerRadius");
            SearchBarAttributeKeys.CornerColorKey = new AttributeKey<Color>("SearchBar_CornerColor");
        }
    }
}
