/*
 * Keeps static media-picker state: a stream of selected media paths, two deferred F# async
 * workflows and an integer counter.
 */
using System.Diagnostics;

namespace App.Layout
{
    internal static class MediaPickerState
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly EventStream<UI.MediaPath> MediaSelected = new EventStream<UI.MediaPath>(null);

        /// <summary>
        /// Delay defers the wrapped function until the workflow starts, so nothing runs during type
        /// initialization and every start runs it again.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly Microsoft.FSharp.Control.FSharpAsync<Microsoft.FSharp.Core.Unit> InitializeAsync = Microsoft.FSharp.Core.ExtraTopLevelOperators.DefaultAsyncBuilder.Delay<Microsoft.FSharp.Core.Unit>(new Messenger.MediaPicker.RequestGalleryPermission());

        /// <summary>
        /// Same deferral; its result is an F# option of a media path.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly Microsoft.FSharp.Control.FSharpAsync<Microsoft.FSharp.Core.FSharpOption<UI.MediaPath>> PickAsync = Microsoft.FSharp.Core.ExtraTopLevelOperators.DefaultAsyncBuilder.Delay<Microsoft.FSharp.Core.FSharpOption<UI.MediaPath>>(new Messenger.MediaPicker.RequestVideoPermission());

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static int Counter;
    }
}
