/*
 * Holds one Fabulous attribute key whose value is an observable string stream.
 */
using System;
using Fabulous;

namespace App.Layout
{
    static class ValueChangedKeys
    {
        /// <summary>
        /// Static readonly, so all code reads and writes through this one key instance.
        /// </summary>
        internal static readonly AttributeKey<IObservable<string>> ValueChanged = new AttributeKey<IObservable<string>>("ValueChanged");
    }
}
