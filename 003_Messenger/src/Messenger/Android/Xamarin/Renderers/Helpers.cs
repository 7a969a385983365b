/*
 * Bridges the shared list model and an Android RecyclerView driven by a LinearLayoutManager: it
 * converts stored scroll states to pixels, captures the current scroll state, performs
 * programmatic scrolls and publishes scroll events to the FastListView. scrollTo either jumps or
 * hands off to FastListScroller. For an End target whose view is not yet laid out, it first
 * scrolls the item into view and then waits, through AwaitEvent with a 2-second timeout, for the
 * recycler to add that child before calling apv. getScrollState and scrolled both read the visible
 * range and swap first and last when the list uses reverse layout.
 */
using AndroidX.RecyclerView.Widget;
using Microsoft.FSharp.Core;
using Microsoft.FSharp.Core.CompilerServices;
using Microsoft.FSharp.Control;
using System;
using Xamarin.Forms;
using System.Threading;
using System.Threading.Tasks;
using ChildViewAddedEventArgs = Android.Views.ViewGroup.ChildViewAddedEventArgs;

namespace Messenger.Android.Xamarin.Renderers
{
  public static partial class Helpers
  {
    /// <summary>
    /// Log tag passed to every logging call in these helpers.
    /// </summary>
    public const string Tag = "Messenger/Android/FastListRenderer";
    /// <summary>
    /// Read lazily on first use, when a scroll state is first converted: the app's display density
    /// (DeviceModule, from the display Forms.Init reads; Xamarin.Essentials' DeviceDisplay is not
    /// implemented in its netstandard build).
    /// </summary>
    public static Lazy<double> density { get; } = new Lazy<double>(() => global::Messenger.Platform.DeviceModule.density.Value);
    /// <summary>
    /// Only the offset is converted, from density-independent units to pixels: offset 10 at density
    /// 2.5 becomes 25.0. Index and position pass through unchanged.
    /// </summary>
    public static Tuple<int, double, ScrollToPosition> readSharedScrollState(Messenger.Xamarin.FastList.FastListScrollState state)
    {
      return new Tuple<int, double, ScrollToPosition>(state.Index, state.Offset * density.Value, state.ScrollPosition);
    }

    /// <summary>
    /// Hit-tests the child under the given point and falls back to firstVisibleItemIndex when no
    /// child is there, such as over padding or a gap between items.
    /// </summary>
    internal static int FindCenterItemIndex(RecyclerView recyclerView, int firstVisibleItemIndex, int centerX, int centerY)
    {
      var centerChildView = recyclerView.FindChildViewUnder(centerX, centerY);
      var index =
          centerChildView != null ? recyclerView.GetChildAdapterPosition(centerChildView) : firstVisibleItemIndex;
      return index;
    }

    /// <summary>
    /// Returns a curried function, so the event can be supplied later; each invocation subscribes
    /// again and yields its own task.
    /// </summary>
    internal static FSharpFunc<IEvent<EventHandler<T>, T>, Task<Unit>> CreateEventAwaiter<T>(CancellationToken cancellationToken, FSharpFunc<T, bool> fn) =>
      FuncConvert.FromFunc<IEvent<EventHandler<T>, T>, Task<Unit>>(event_ => AwaitEvent(event_, cancellationToken, fn));

    /// <summary>
    /// The task completes when an event argument satisfies fn. It is cancelled after 2000 ms or
    /// when the caller's token is cancelled, whichever comes first.
    /// </summary>
    private static Task<Unit> AwaitEvent<T>(IEvent<EventHandler<T>, T> event_, CancellationToken cancellationToken, FSharpFunc<T, bool> fn)
    {
      TaskCompletionSource<Unit> taskCompletionSource = new TaskCompletionSource<Unit>();
      // Linked source, so either the caller's token or the timeout below cancels the wait.
      CancellationTokenSource timeout = CancellationTokenSource.CreateLinkedTokenSource(new CancellationToken[] { cancellationToken });
      timeout.CancelAfter(2000);
      timeout.Token.Register(() => taskCompletionSource.TrySetCanceled());
      {
        // Declared before assignment so the handler can dispose its own subscription.
        IDisposable sub = null;
        sub = CommonExtensions.SubscribeToObservable<T>(event_, FuncConvert.FromAction<T>(v =>
        {
          // Once the task has completed or been cancelled, later events are ignored and fn is not
          // called.
          if (!taskCompletionSource.Task.IsCompleted && fn.Invoke(v))
          {
            // TrySetResult rather than SetResult, because the timeout may have cancelled the task
            // concurrently.
            taskCompletionSource.TrySetResult(null);
            try
            {
              sub.Dispose();
              sub = null;
            }
            catch (Exception)
            {
            }
          }
        }));
        return taskCompletionSource.Task;
      }
    }

    /// <summary>
    /// The non-animated path picks a layout-manager action from pos and invokes onDone, directly or
    /// through apv. The animated path passes only pos and index to FastListScroller. Any exception,
    /// including a layout manager that is not a LinearLayoutManager, ends the call in the catch
    /// below.
    /// </summary>
    [CompilationArgumentCounts(new int[]
    {
        1,
        1,
        1,
        1,
        1,
        1,
        1
    })]
    public static void scrollTo(RecyclerView recycler, int index, double offset, ScrollToPosition pos, bool animate, double diuPerSecond, FSharpFunc<Unit, Unit> onDone)
    {
      try
      {
        global::Log.kprintf<FSharpFunc<int, FSharpFunc<double, FSharpFunc<ScrollToPosition, FSharpFunc<bool, FSharpFunc<double, Unit>>>>>>(Tag, new PrintfFormat<FSharpFunc<int, FSharpFunc<double, FSharpFunc<ScrollToPosition, FSharpFunc<bool, FSharpFunc<double, Unit>>>>>, Unit, string, Unit, Tuple<int, double, ScrollToPosition, bool, double>>("Scroll to invoked: index = %A, offset = %A, pos = %A, animate = %A, diuPerSecond = %A"), global::Log.LogType.Trace).Invoke(index).Invoke(offset).Invoke(pos).Invoke(animate).Invoke(diuPerSecond);
        LinearLayoutManager lm = (LinearLayoutManager)recycler.GetLayoutManager();
        Microsoft.FSharp.Control.FSharpAsync<Unit> task;
        if (!animate)
        {
          int posIdx;
          // Reverse layout flips the visual edges, so Start and End are swapped; MakeVisible and
          // Center stay as given.
          if (!lm.ReverseLayout)
          {
            posIdx = (int)pos;
          }
          else if (pos == ScrollToPosition.End)
          {
            posIdx = (int)ScrollToPosition.Start;
          }
          else if (pos == ScrollToPosition.Start)
          {
            posIdx = (int)ScrollToPosition.End;
          }
          else
          {
            posIdx = (int)pos;
          }
          // These values are the Xamarin.Forms ScrollToPosition members: 0 MakeVisible, 1 Start, 2
          // Center, 3 End.
          switch (posIdx)
          {
            case 0:
            case 1:
              // The offset is truncated to whole pixels and applied from the start edge.
              lm.ScrollToPositionWithOffset(index, (int)offset);
              onDone.Invoke(null);
              break;
            case 2:
              // Center is recast as End with half the recycler height added: height 800 and offset
              // 0 recurse with End and offset 400. Height / 2 is integer division, so height 801
              // also gives 400. In reverse layout, End maps back to Start on the recursive call.
              scrollTo(recycler, index, offset + recycler.Height / 2, ScrollToPosition.End, animate, diuPerSecond, onDone);
              break;
            case 3:
              // The target view has not been laid out yet, so it must be brought into the layout
              // before apv can be given it.
              if (object.Equals(lm.FindViewByPosition(index), null))
              {
                var builder = ExtraTopLevelOperators.DefaultAsyncBuilder;
                task = builder.Delay<Unit>(FuncConvert.FromFunc<Unit, FSharpAsync<Unit>>(unitVar =>
                  builder.Bind<CancellationToken, Unit>(FSharpAsync.CancellationToken, FuncConvert.FromFunc<CancellationToken, FSharpAsync<Unit>>(cancellationToken =>
                  {
                    // Wraps the recycler's ChildViewAdded event as an F# event so that AwaitEvent
                    // can subscribe and unsubscribe its handler.
                    var childViewAdded = RuntimeHelpers.CreateEvent<EventHandler<ChildViewAddedEventArgs>, ChildViewAddedEventArgs>(
                      FuncConvert.FromAction<EventHandler<ChildViewAddedEventArgs>>(handler => recycler.ChildViewAdded += handler),
                      FuncConvert.FromAction<EventHandler<ChildViewAddedEventArgs>>(handler => recycler.ChildViewAdded -= handler),
                      FuncConvert.FromFunc<FSharpFunc<object, FSharpFunc<ChildViewAddedEventArgs, Unit>>, EventHandler<ChildViewAddedEventArgs>>(callback =>
                        (sender, args) => FSharpFunc<object, ChildViewAddedEventArgs>.InvokeFast<Unit>(callback, sender, args)));
                    // The subscription is made here, before the scroll is posted below, so a child
                    // added by that layout pass cannot be missed. The predicate ignores every
                    // added child until the target index itself can be found.
                    var childAdded = FSharpAsync.AwaitTask<Unit>(
                      CreateEventAwaiter<ChildViewAddedEventArgs>(
                        cancellationToken,
                        FuncConvert.FromFunc<ChildViewAddedEventArgs, bool>(x => lm.FindViewByPosition(index) != null))
                      .Invoke(childViewAdded));
                    // FSharpAsync.Start runs this workflow off the UI thread, so view calls are
                    // posted back to the main thread.
                    Device.BeginInvokeOnMainThread(() => lm.ScrollToPosition(index));
                    // Continues only after the awaited task succeeds; a timeout or cancellation
                    // cancels the workflow before this point.
                    return builder.Bind<Unit, Unit>(childAdded, FuncConvert.FromFunc<Unit, FSharpAsync<Unit>>(added =>
                    {
                      Device.BeginInvokeOnMainThread(() => apv<Unit>(recycler, index, offset, onDone, null));
                      return builder.Zero();
                    }));
                  }))));
                // A null token makes the workflow use the default cancellation token.
                FSharpAsync.Start(task, null);
              }
              else
              {
                // The view is already present, so scrolling and apv run synchronously on the
                // calling thread.
                lm.ScrollToPosition(index);
                apv<Unit>(recycler, index, offset, onDone, null);
              }
              break;
          }
        }
        else
        {
          FastListScroller smoothScroller = new FastListScroller(recycler.Context, pos);
          smoothScroller.TargetPosition = index;
          lm.StartSmoothScroll(smoothScroller);
        }
      }
      catch (Exception _exn)
      {
      }
    }

    /// <summary>
    /// Describes the position as the end-anchored index of the last visible item plus its pixel
    /// distance from the recycler's edge. Callers may supply verticalOffset or lastVisibleIndex;
    /// any absent value is measured from the recycler. On any failure, such as no laid-out view at
    /// that index, the state falls back to index 0, offset 0, End.
    /// </summary>
    [CompilationArgumentCounts(new int[] { 1, 1, 1, 1 })]
    public static Messenger.Xamarin.FastList.FastListScrollState getScrollState(RecyclerView recycler, Messenger.Xamarin.FastList.FastListView fastList, FSharpValueOption<int> verticalOffset, FSharpValueOption<int> lastVisibleIndex)
    {
      try
      {
        global::Log.verbosef<FSharpFunc<FSharpValueOption<int>, FSharpFunc<FSharpValueOption<int>, Unit>>>(Tag, new PrintfFormat<FSharpFunc<FSharpValueOption<int>, FSharpFunc<FSharpValueOption<int>, Unit>>, Unit, string, Unit, Tuple<FSharpValueOption<int>, FSharpValueOption<int>>>("Getting scroll state... (verticalOffset = %A, lastVisibleIndex = %A)")).Invoke(verticalOffset).Invoke(lastVisibleIndex);
        int verticalOffsetValue =
            ValueOption.DefaultWith<int>(
              FuncConvert.FromFunc<Unit, int>(unitVar =>
              {
                // The default is the distance left to the bottom: range 5000, height 1000 and
                // offset 3500 give 500.
                int verticalRange = recycler.ComputeVerticalScrollRange() - recycler.Height;
                return verticalRange - recycler.ComputeVerticalScrollOffset();
              }), verticalOffset);
        int lastVisibleIndexValue =
            ValueOption.DefaultWith<int>(
              FuncConvert.FromFunc<Unit, int>(unitVar =>
              {
                LinearLayoutManager layoutManager = (LinearLayoutManager)recycler.GetLayoutManager();
                int first = layoutManager.FindFirstVisibleItemPosition();
                int last = layoutManager.FindLastVisibleItemPosition();
                // The center index is computed only for the trace log below.
                int center = calculateCenterItemIndex(recycler, first, layoutManager, false);
                Tuple<int, int> visible;
                // In reverse layout the adapter's first visible position is the one shown last, so
                // the pair is swapped.
                if (fastList.ReverseLayout)
                {
                  visible = new Tuple<int, int>(last, first);
                }
                else
                {
                  visible = new Tuple<int, int>(first, last);
                }
                int firstIndex = visible.Item1;
                int lastIndex = visible.Item2;
                global::Log.tracef<FSharpFunc<int, FSharpFunc<int, FSharpFunc<int, Unit>>>>(Tag, new PrintfFormat<FSharpFunc<int, FSharpFunc<int, FSharpFunc<int, Unit>>>, Unit, string, Unit, Tuple<int, int, int>>("Got visible indices: first = %i, last = %i, center = %i")).Invoke(firstIndex).Invoke(lastIndex).Invoke(center);
                return lastIndex;
              }), lastVisibleIndex);
        LinearLayoutManager lm = (LinearLayoutManager)recycler.GetLayoutManager();
        // FindViewByPosition returns null when the index is not laid out; v.Bottom then throws,
        // and the catch returns the fallback state.
        var v = lm.FindViewByPosition(lastVisibleIndexValue);
        int decoratedPos;
        if (fastList.ReverseLayout)
        {
          decoratedPos = verticalOffsetValue - (v.Bottom - recycler.Bottom) + recycler.PaddingBottom;
        }
        else
        {
          decoratedPos = verticalOffsetValue - (v.Top - recycler.Top) + recycler.PaddingTop;
        }
        // verticalOffsetValue cancels out, so offset equals v.Top minus recycler.Top minus
        // PaddingTop. For example, 120, 0 and 20 give 100. In reverse layout it equals
        // recycler.Bottom minus v.Bottom plus PaddingBottom: 1000, 900 and 16 give 116.
        double offset = (double)(decoratedPos - verticalOffsetValue) * (fastList.ReverseLayout ? 1.0 : -1.0);
        global::Log.verbosef<FSharpFunc<int, FSharpFunc<int, FSharpFunc<int, FSharpFunc<int, FSharpFunc<int, FSharpFunc<int, Unit>>>>>>>(Tag, new PrintfFormat<FSharpFunc<int, FSharpFunc<int, FSharpFunc<int, FSharpFunc<int, FSharpFunc<int, FSharpFunc<int, Unit>>>>>>, Unit, string, Unit, Tuple<int, int, int, int, int, int>>("Intermediate scroll state data: verticalOffset = %i, decoratedPos = %i, v.Bottom = %i, v.Top = %i, r.Bottom = %i, r.Top = %i")).Invoke(verticalOffsetValue).Invoke(decoratedPos).Invoke(v.Bottom).Invoke(v.Top).Invoke(recycler.Bottom).Invoke(recycler.Top);
        global::Log.verbosef<FSharpFunc<int, FSharpFunc<double, Unit>>>(Tag, new PrintfFormat<FSharpFunc<int, FSharpFunc<double, Unit>>, Unit, string, Unit, Tuple<int, double>>("Got scroll state! (offsetIdx = %i, offset = %f)")).Invoke(lastVisibleIndexValue).Invoke(offset);
        return createSharedScrollState(lastVisibleIndexValue, offset, ScrollToPosition.End);
      }
      catch (Exception _exn)
      {
        return createSharedScrollState(0, 0.0, ScrollToPosition.End);
      }
    }

    /// <summary>
    /// Runs the same visible-range logic as getScrollState, using the supplied width and height. It
    /// then publishes the deltas and remaining offsets in density-independent units, with
    /// exceptions discarded.
    /// </summary>
    [CompilationArgumentCounts(new int[] { 1, 1, 1, 1, 1, 1 })]
    public static void scrolled(RecyclerView recycler, Messenger.Xamarin.FastList.FastListView fastList, int w, int h, int dx, int dy)
    {
      try
      {
        LinearLayoutManager lm = (LinearLayoutManager)recycler.GetLayoutManager();
        int first = lm.FindFirstVisibleItemPosition();
        int last = lm.FindLastVisibleItemPosition();
        int center = calculateCenterItemIndex(recycler, first, lm, false);
        Tuple<int, int> visible;
        if (fastList.ReverseLayout)
        {
          visible = new Tuple<int, int>(last, first);
        }
        else
        {
          visible = new Tuple<int, int>(first, last);
        }
        int firstIndex = visible.Item1;
        int lastIndex = visible.Item2;
        // Despite the names, these hold the maximum scroll extents; subtracting the current
        // offsets below gives the distance remaining to the end.
        int verticalOffset = recycler.ComputeVerticalScrollRange() - h;
        int horizontalOffset = recycler.ComputeHorizontalScrollRange() - w;
        int xOffset = horizontalOffset - recycler.ComputeHorizontalScrollOffset();
        int yOffset = verticalOffset - recycler.ComputeVerticalScrollOffset();
        int clampedYOffset;
        // Overscroll can make yOffset negative: range 5000, h 1000 and offset 4200 give -200,
        // which is clamped to 0. xOffset is not clamped.
        if (yOffset < 0)
        {
          clampedYOffset = 0;
        }
        else
        {
          clampedYOffset = yOffset;
        }
        // FromPixels divides by the display density, so dy 30 at density 3 is published as 10.
        fastList.PublishScrolled(
          new Messenger.Xamarin.FastList.FastListScrolledEventArgs(
            global::Xamarin.Forms.Platform.Android.ContextExtensions.FromPixels(
              recycler.Context,
              (double)dx),
              global::Xamarin.Forms.Platform.Android.ContextExtensions.FromPixels(
                recycler.Context,
                (double)dy),
                global::Xamarin.Forms.Platform.Android.ContextExtensions.FromPixels(
                  recycler.Context,
                  (double)xOffset),
                  global::Xamarin.Forms.Platform.Android.ContextExtensions.FromPixels(
                    recycler.Context,
                    (double)clampedYOffset),
                    firstIndex,
                    center,
                    lastIndex)
                  );
      }
      catch (Exception _exn)
      {
      }
    }
  }
}
