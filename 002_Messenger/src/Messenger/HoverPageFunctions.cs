/*
 * Drives a view with vertical pan gestures. While a pan runs, the view moves by a platform-scaled
 * offset and two flags record the last direction. When the pan completes, the view either slides
 * near its bottom and calls the done callback, or snaps back to zero. handlePan builds a
 * PanHandler that owns the flags and a lock object and sends every event through HandlePanStatus
 * under that lock. Every animation is fire-and-forget F# async, so no caller waits for it.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using Microsoft.FSharp.Control;
using Microsoft.FSharp.Core;
using Xamarin.Forms;

namespace Messenger
{
    public static partial class HoverPageFunctions
    {
        internal const string PanTag = "HoverPagePan";

        internal static void HandlePanStatus(FSharpOption<VisualElement> element, FSharpFunc<Unit, Unit> doneFn, PanUpdatedEventArgs e, FSharpRef<bool> up, FSharpRef<bool> down, Unit unit)
        {
            // An F# None option is null at runtime, so this returns when no element was supplied.
            if (element == null)
                return;

            var view = element.Value;
            Task<bool> move;

            switch (e.StatusType)
            {
                case GestureStatus.Running:
                {
                    double scaled;
                    // TotalY counts from the start of the gesture, and each event adds it to the
                    // current TranslationY. On iOS the offset is divided down and on Android
                    // multiplied, more strongly near the top. For example, with Height 600 and
                    // TranslationY 50 (below 90) on iOS, a TotalY of 40 scales to 8, giving y =
                    // 58.
                    if (Runtime.isiOS)
                        scaled = view.TranslationY < view.Height * 0.15 ? e.TotalY / 5d : e.TotalY / 10d;
                    else if (Runtime.isAndroid)
                        scaled = view.TranslationY < view.Height * 0.15 ? e.TotalY * 7d : e.TotalY * 4d;
                    else
                        scaled = e.TotalY;

                    // Floor rounds toward negative infinity, so -7.5 becomes -8, not -7.
                    var totalY = (int)Math.Floor(scaled);
                    Log.kprintf<FSharpFunc<int, Unit>>(PanTag, new PrintfFormat<FSharpFunc<int, Unit>, Unit, string, Unit, int>("totalY = %i"), Log.LogType.Trace).Invoke(totalY);

                    var y = view.TranslationY + totalY;
                    Log.kprintf<FSharpFunc<double, Unit>>(PanTag, new PrintfFormat<FSharpFunc<double, Unit>, Unit, string, Unit, double>("y = %f"), Log.LogType.Trace).Invoke(y);

                    // Going above the top animates back to zero and ends the event without
                    // touching the direction flags.
                    if (y < 0d)
                    {
                        move = view.TranslateTo(view.X, 0d, Runtime.isiOS ? 20u : 250u, null);
                        StartIgnored(move);
                        return;
                    }

                    // Moves under 3 units are ignored entirely: no flag change and no translation.
                    // When y equals TranslationY, the flags also keep their earlier values.
                    if (Math.Abs(e.TotalY) >= 3d)
                    {
                        if (y < view.TranslationY)
                        {
                            down.contents = false;
                            up.contents = true;
                        }
                        if (y > view.TranslationY)
                        {
                            up.contents = false;
                            down.contents = true;
                        }

                        var logDirection = Log.kprintf<FSharpFunc<bool, FSharpFunc<bool, Unit>>>(PanTag, new PrintfFormat<FSharpFunc<bool, FSharpFunc<bool, Unit>>, Unit, string, Unit, Tuple<bool, bool>>("direction up = %b down = %b"), Log.LogType.Trace);
                        logDirection.Invoke(up.contents).Invoke(down.contents);

                        move = view.TranslateTo(view.X, y, Runtime.isiOS ? 20u : 250u, null);
                        StartIgnored(move);
                    }
                    return;
                }
                case GestureStatus.Completed:
                {
                    Log.kprintf<FSharpFunc<double, Unit>>(PanTag, new PrintfFormat<FSharpFunc<double, Unit>, Unit, string, Unit, double>("completed y = %f"), Log.LogType.Trace).Invoke(view.TranslationY);

                    // Up is checked before down. If neither flag was ever set, completion does
                    // nothing.
                    if (up.contents)
                    {
                        // The up direction needs the view past 66% of its height to complete. With
                        // Height 600 that is above 396; otherwise the view eases back to zero.
                        if (view.TranslationY > view.Height * 0.66)
                        {
                            Log.trace(PanTag).Invoke("completed on up");
                            CompleteMove(view, doneFn);
                            return;
                        }
                        Log.trace(PanTag).Invoke("reset on up");
                        StartIgnored(view.TranslateTo(view.X, 0d, 225u, Easing.CubicOut));
                        return;
                    }

                    if (down.contents)
                    {
                        // The down direction completes with far less travel, past 10% of height,
                        // which is 60 for Height 600.
                        if (view.TranslationY > view.Height * 0.1)
                        {
                            Log.trace(PanTag).Invoke("completed on down");
                            CompleteMove(view, doneFn);
                            return;
                        }
                        Log.trace(PanTag).Invoke("reset on down");
                        StartIgnored(view.TranslateTo(view.X, 0d, 225u, Easing.CubicOut));
                    }
                    return;
                }
                default:
                    return;
            }
        }

        /// <summary>
        /// Awaits the animation task, discards its bool result and starts it with no cancellation
        /// token, so the caller continues at once.
        /// </summary>
        private static void StartIgnored(Task<bool> move)
        {
            FSharpAsync.Start(FSharpAsync.Ignore(FSharpAsync.AwaitTask(move)), FSharpOption<CancellationToken>.None);
        }

        private static void CompleteMove(VisualElement view, FSharpFunc<Unit, Unit> doneFn)
        {
            // The target Height - 30 leaves the view's top 30 units on screen.
            var move = FSharpAsync.Ignore(FSharpAsync.AwaitTask(view.TranslateTo(view.X, view.Height - 30d, 225u, Easing.CubicOut)));
            // Mapping doneFn over the move makes the callback run only after the slide animation
            // has finished.
            FSharpAsync.Start(global::Async.map<Unit, Unit>(doneFn, move), FSharpOption<CancellationToken>.None);
        }

        public static FSharpFunc<PanUpdatedEventArgs, Unit> handlePan(FSharpOption<VisualElement> element, FSharpFunc<Unit, Unit> doneFn)
        {
            // The flags live as long as the returned handler, so every event it receives reads and
            // writes the same pair.
            var up = new FSharpRef<bool>(false);
            var down = new FSharpRef<bool>(false);
            var sync = new object();
            return new PanHandler(element, doneFn, up, down, sync);
        }

        internal sealed partial class PanHandler : FSharpFunc<PanUpdatedEventArgs, Unit>
        {
            public FSharpOption<VisualElement> element;
            public FSharpFunc<Unit, Unit> doneFn;
            public FSharpRef<bool> up;
            public FSharpRef<bool> down;
            public object obj;

            internal PanHandler(FSharpOption<VisualElement> element, FSharpFunc<Unit, Unit> doneFn, FSharpRef<bool> up, FSharpRef<bool> down, object obj)
            {
                this.element = element;
                this.doneFn = doneFn;
                this.up = up;
                this.down = down;
                this.obj = obj;
            }

            /// <summary>
            /// One pan event at a time: the flags are shared by every event of the gesture.
            /// </summary>
            public override Unit Invoke(PanUpdatedEventArgs e)
            {
                lock (obj)
                    HandlePanStatus(element, doneFn, e, up, down, null);
                // Unit is represented as null at runtime, so null is the unit result.
                return null;
            }
        }
    }
}
