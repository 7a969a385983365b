/*
 * Turns fling gestures over a Xamarin.Forms content view into swipe callbacks on Android. The
 * renderer intercepts touch events and feeds them to a GestureDetector, whose listener picks a
 * direction from the fling's distance and speed. A direction fires only if the element allows it
 * and no RecyclerView nested in the view can still scroll that way, so scrollable lists keep their
 * own gestures. Interception always returns false, so the children still receive every touch.
 */
using System;
using System.ComponentModel;
using System.Linq;
using Android.Content;
using Android.Views;
using AndroidX.RecyclerView.Widget;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using Messenger.Xamarin.SwipeContentView;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;

namespace Messenger.Android.Xamarin.Renderers
{
    public class GestureListener : GestureDetector.SimpleOnGestureListener
    {
        internal Action<Direction> swipeAction;
        internal ViewGroup parent;
        internal float swipeThreshold;
        internal float swipeVelocityThreshold;
        internal FSharpList<Direction> swipeDirections;

        public GestureListener(ViewGroup parent, FSharpList<Direction> swipeDirections, Action<Direction> swipeAction)
        {
            this.parent = parent;
            this.swipeDirections = swipeDirections;
            this.swipeAction = swipeAction;
            // These are in pixels and pixels per second. A fling must travel more than 100 px and
            // move faster than 100 px/s along its chosen axis.
            swipeThreshold = 100.0f;
            swipeVelocityThreshold = 100.0f;
        }

        public override bool OnFling(MotionEvent e1, MotionEvent e2, float velocityX, float velocityY)
        {
            try
            {
                // Without both a start and an end event no distance can be measured, so nothing
                // fires.
                if (e1 != null && e2 != null)
                {
                    var childRecyclers = getChildRecyclers(parent);
                    // Left is blocked while any nested list can still scroll in the negative
                    // horizontal direction (-1), and right while any can scroll in the positive
                    // one (1). Up and down follow the same rule vertically.
                    var left = swipeDirections.Contains(Direction.Left)
                               && (childRecyclers.Length == 0 || !childRecyclers.Any(x => x.CanScrollHorizontally(-1)));
                    var right = swipeDirections.Contains(Direction.Right)
                                && (childRecyclers.Length == 0 || !childRecyclers.Any(x => x.CanScrollHorizontally(1)));
                    var up = swipeDirections.Contains(Direction.Up)
                             && (childRecyclers.Length == 0 || !childRecyclers.Any(x => x.CanScrollVertically(-1)));
                    var down = swipeDirections.Contains(Direction.Down)
                               && (childRecyclers.Length == 0 || !childRecyclers.Any(x => x.CanScrollVertically(1)));

                    var diffY = e2.GetY() - e1.GetY();
                    var diffX = e2.GetX() - e1.GetX();
                    // The axis with the larger travel wins. For example, diffX = -150, diffY = 40
                    // and velocityX = -300 is horizontal, passes both thresholds and fires Left if
                    // allowed. When neither left nor right is allowed, a mostly horizontal fling
                    // is still tested for up or down.
                    if ((left || right) && Math.Abs(diffX) > Math.Abs(diffY))
                    {
                        if (Math.Abs(diffX) > swipeThreshold && Math.Abs(velocityX) > swipeVelocityThreshold)
                        {
                            // Screen x grows to the right, so a positive difference means the
                            // finger moved right.
                            if (diffX > 0.0f)
                            {
                                if (right) swipeAction.Invoke(Direction.Right);
                            }
                            else
                            {
                                if (left) swipeAction.Invoke(Direction.Left);
                            }
                        }
                    }
                    else if ((up || down) && Math.Abs(diffY) > swipeThreshold && Math.Abs(velocityY) > swipeVelocityThreshold)
                    {
                        // Screen y grows downward, so a positive difference means Down.
                        if (diffY > 0.0f)
                        {
                            if (down) swipeAction.Invoke(Direction.Down);
                        }
                        else
                        {
                            if (up) swipeAction.Invoke(Direction.Up);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Errors are logged at Trace level and swallowed, so a failing fling only loses
                // that one gesture.
                global::Log.kprintf<FSharpFunc<Exception, Unit>>(
                    "Messenger/Android/SwipeEffect/GestureListener",
                    new PrintfFormat<FSharpFunc<Exception, Unit>, Unit, string, Unit, Exception>("Fling error: %A"),
                    global::Log.LogType.Trace).Invoke(ex);
            }

            // Returning false leaves the fling unconsumed.
            return false;
        }

        /// <summary>
        /// Collects every RecyclerView below the given group depth-first, without descending into a
        /// RecyclerView's own children. The order does not matter, because callers only use Any.
        /// </summary>
        internal FSharpList<RecyclerView> getChildRecyclers(ViewGroup viewGroup)
        {
            var result = FSharpList<RecyclerView>.Empty;
            for (var i = 0; i <= viewGroup.ChildCount; i++)
            {
                var child = viewGroup.GetChildAt(i);
                if (child is RecyclerView recyclerView)
                {
                    result = FSharpList<RecyclerView>.Cons(recyclerView, result);
                }
                else if (child is ViewGroup childGroup)
                {
                    result = ListModule.Append(getChildRecyclers(childGroup), result);
                }
            }
            return result;
        }
    }

    public class SwipeContentViewRenderer : ViewRenderer<SwipeContentView, ViewGroup>
    {
        internal Context context;
        internal FSharpList<Direction> swipeDirections = FSharpList<Direction>.Empty;
        internal Action<Direction> swipeAction;
        internal GestureListener swipeListener;
        internal GestureDetector swipeGestureDetector;

        public SwipeContentViewRenderer(Context context) : base(context)
        {
            this.context = context;
        }

        protected override void OnElementChanged(global::Xamarin.Forms.Platform.Android.ElementChangedEventArgs<SwipeContentView> e)
        {
            base.OnElementChanged(e);
            if (e.NewElement != null)
            {
                // The directions and the callback are read once per new element. Later, only the
                // directions are refreshed, so a changed SwipeAction property is not picked up.
                swipeDirections = Element.GetPropertyIfSet(SwipeContentViewModule.SwipeDirections, FSharpList<Direction>.Empty);
                swipeAction = Element.GetPropertyIfSet<Action<Direction>>(SwipeContentViewModule.SwipeAction, null);
                // The renderer itself is passed as the parent, so nested lists are searched from
                // this view downward.
                swipeListener = new GestureListener(this, swipeDirections, swipeAction);
                swipeGestureDetector = new GestureDetector(context, swipeListener);
            }
        }

        protected override void OnElementPropertyChanged(object s, PropertyChangedEventArgs e)
        {
            base.OnElementPropertyChanged(s, e);
            if (string.Equals(e.PropertyName, SwipeContentViewModule.SwipeDirections.PropertyName))
            {
                swipeDirections = Element.GetPropertyIfSet(SwipeContentViewModule.SwipeDirections, FSharpList<Direction>.Empty);
                if (swipeListener != null)
                {
                    // The listener reads this field on every fling, so the new directions apply
                    // from the next gesture.
                    swipeListener.swipeDirections = swipeDirections;
                }
            }
        }

        public override bool OnInterceptTouchEvent(MotionEvent ev)
        {
            // The detector only watches the events that pass through here. Returning false never
            // steals the gesture from the children, and a swipe is reported through the callback
            // instead.
            base.OnInterceptTouchEvent(ev);

            if (swipeDirections.Length > 0)
            {
                if (swipeAction != null)
                {
                    // A non-null swipeAction was set in OnElementChanged alongside the detector,
                    // so the detector exists here.
                    swipeGestureDetector.OnTouchEvent(ev);
                }
            }

            return false;
        }

        /// <summary>
        /// This empty override ignores children's requests to stop interception and does not pass
        /// them on to parents. The detector therefore keeps seeing events even while a nested list
        /// scrolls.
        /// </summary>
        public override void RequestDisallowInterceptTouchEvent(bool disallowIntercept)
        {
        }
    }
}
