using System;
using Fabulous;
using Microsoft.FSharp.Collections;
using Direction = Messenger.Xamarin.SwipeContentView.Direction;

namespace App.Layout
{
    /// <summary>
    /// The attribute keys of the swipe content view, shared by its builder and updater.
    /// </summary>
    internal static class SwipeKeys
    {
        internal static readonly AttributeKey<FSharpList<Direction>> SwipeDirections = new AttributeKey<FSharpList<Direction>>("SwipeContentView_SwipeDirections");
        internal static readonly AttributeKey<Action<Direction>> SwipeAction = new AttributeKey<Action<Direction>>("SwipeContentView_SwipeAction");
    }
}
