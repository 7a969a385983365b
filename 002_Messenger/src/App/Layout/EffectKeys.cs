/*
 * Declares named attribute keys for a boolean, an offset and a boolean callback, which the
 * keyboard margin effect builder stores and reads.
 */
using Fabulous;

namespace App.Layout
{
    internal static class EffectKeys
    {
        internal static readonly AttributeKey<bool> UseScreenBounds = new AttributeKey<bool>("UseScreenBounds");
        internal static readonly AttributeKey<double> ElementOffset = new AttributeKey<double>("ElementOffset");
        internal static readonly AttributeKey<System.Func<bool>> CanExecute = new AttributeKey<System.Func<bool>>("CanExecute");
    }
}
