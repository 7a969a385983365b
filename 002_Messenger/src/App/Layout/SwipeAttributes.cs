/*
 * Declares Fabulous attribute keys for a swipe layout: one holds a callback that receives a
 * Xamarin.Forms SwipeDirection, the other an F# list of swipe directions.
 */
using Xamarin.Forms;
using System;
using Microsoft.FSharp.Collections;
using Fabulous;
using Fabulous.XamarinForms;

namespace App.Layout
{
    static class SwipeAttributes
    {
        /// <summary>
        /// Key named "SwipedCommand" whose value is an Action taking one SwipeDirection; the
        /// DebuggerBrowsable attribute keeps it out of debugger views.
        /// </summary>
        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly Fabulous.AttributeKey<System.Action<global::Xamarin.Forms.SwipeDirection>> SwipedCommand
          = new Fabulous.AttributeKey<System.Action<global::Xamarin.Forms.SwipeDirection>>("SwipedCommand");
        /// <summary>
        /// Key named "SwipeDirections" whose value is an immutable F# list, so a new list replaces
        /// the value instead of the old one being edited.
        /// </summary>
        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly Fabulous.AttributeKey<Microsoft.FSharp.Collections.FSharpList<global::Xamarin.Forms.SwipeDirection>> SwipeDirections
          = new Fabulous.AttributeKey<Microsoft.FSharp.Collections.FSharpList<global::Xamarin.Forms.SwipeDirection>>("SwipeDirections");

        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static int init;
    }
}
