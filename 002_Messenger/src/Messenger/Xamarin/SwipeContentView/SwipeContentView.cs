/*
 * Defines four swipe directions and a content view with two bindable properties: the directions to
 * report and the callback that receives a swipe. Both properties are declared in
 * SwipeContentViewModule and are read and written through GetValue and SetValue. By default the
 * list is empty and the callback is null.
 */
using System;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using Xamarin.Forms;

namespace Messenger.Xamarin.SwipeContentView
{
    /// <summary>
    /// The members get the values 0 to 3 in the order they are declared.
    /// </summary>
    [Serializable]
    public enum Direction
    {
        Left,
        Right,
        Up,
        Down
    }

    [RequireQualifiedAccess]
    [CompilationMapping(SourceConstructFlags.Module)]
    public static class SwipeContentViewModule
    {
        /// <summary>
        /// The default is the empty F# list rather than null, so the list can be walked without a
        /// null check unless null is set on purpose.
        /// </summary>
        public static readonly BindableProperty SwipeDirections = BindableProperty.Create("SwipeDirections", typeof(FSharpList<Direction>), typeof(SwipeContentView), FSharpList<Direction>.Empty);
        /// <summary>
        /// The default is null, so there is no callback to invoke until one is set.
        /// </summary>
        public static readonly BindableProperty SwipeAction = BindableProperty.Create("SwipeAction", typeof(Action<Direction>), typeof(SwipeContentView), null);
    }

    /// <summary>
    /// A content view that reports swipes in the allowed directions through SwipeAction.
    /// </summary>
    public class SwipeContentView : ContentView
    {
        public FSharpList<Direction> SwipeDirections
        {
            get => (FSharpList<Direction>)GetValue(SwipeContentViewModule.SwipeDirections);
            set => SetValue(SwipeContentViewModule.SwipeDirections, value);
        }

        public Action<Direction> SwipeAction
        {
            get => (Action<Direction>)GetValue(SwipeContentViewModule.SwipeAction);
            set => SetValue(SwipeContentViewModule.SwipeAction, value);
        }
    }
}
