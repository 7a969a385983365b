/*
 * Supports the Android renderer of a fast list. It turns item elements into measured pixel
 * heights, walks the element tree up to the nearest page, hands out item ids, and wraps renderer
 * work as F# function objects that F# code can call. Most nested classes hold one captured value
 * and do their work only when Invoke runs, so building one has no effect by itself. The curry
 * classes apply one argument at a time and return the next class in a chain, so applying every
 * argument reaches the wrapped function with those arguments unchanged. Several handlers read
 * renderer state, such as the recycler, the element and F# ref cells, only when they run, not when
 * they are built.
 */
namespace Messenger.Android.Xamarin.Renderers
{
    using global::Android.OS;
    using AndroidX.RecyclerView.Widget;
    using Fabulous;
    using Messenger.Xamarin.FastList;
    using Microsoft.FSharp.Control;
    using Microsoft.FSharp.Core;
    using System;
    using System.Diagnostics;
    using System.Threading;
    using global::Xamarin.Forms;
    using global::Xamarin.Forms.Platform.Android;
    using View = global::Xamarin.Forms.View;

    /// <summary>
    /// All fields are static, so every renderer in the process shares the same lazy density and
    /// counter.
    /// </summary>
    internal static class FastListHelpers
    {
        /// <summary>
        /// Wraps a Helpers.DensityGetter in a Lazy, so the value is computed on the first read of
        /// Value and reused after that.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly Lazy<double> Density;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static int CachedValue;

        /// <summary>
        /// Runs once, before any static member is first used, so Density is already assigned
        /// whenever it is read.
        /// </summary>
        static FastListHelpers()
        {
            Density = LazyExtensions.Create<double>(new Messenger.Android.Xamarin.Renderers.Helpers.DensityGetter());
        }

        /// <summary>
        /// Converts the item at index into a pixel height and returns the renderer's height minus
        /// that amount. It uses the element's fixed height when there is one, and otherwise builds
        /// and measures the item's view. The Unit argument is ignored. index must be a valid
        /// position in items, or the array access throws.
        /// </summary>
        internal static int MeasureItemHeight(FastListRenderer renderer, int index, Fabulous.ViewElement[] items, Unit _unit)
        {
            // A value option. When the list declares a fixed item height, no view is built or
            // measured, so measuring stays cheap for uniform rows.
            FSharpValueOption<double> fixedHeight = renderer.Element.FixedItemHeight;
            double height;
            if (fixedHeight.IsValueSome)
            {
                height = fixedHeight.Item;
            }
            else
            {
                // Create builds a new Forms view from the element each time, so measuring never
                // touches a view that is already on screen.
                View view = (View) items[index].Create();
                // A platform renderer is obtained for the new view before it is measured and is
                // disposed once the layout pass is done.
                IVisualElementRenderer viewRenderer = Messenger.Android.Xamarin.Renderers.Helpers.getOrCreateRenderer(view, renderer.ctx);
                // Recycler width is in pixels and Forms measures in device-independent units, so
                // it is divided by density. For example, 1080 px at density 2.625 gives about
                // 411.4 units. A recycler not yet laid out has width 0, so the view's
                // MinimumWidthRequest is used instead.
                double width = renderer.recycler.Width == 0
                    ? view.MinimumWidthRequest
                    : renderer.recycler.Width / Messenger.Android.Xamarin.Renderers.Helpers.density.Value;
                // Height is unconstrained, so the request gives the content's natural height at
                // the chosen width.
                SizeRequest size = view.Measure(width, double.PositiveInfinity, MeasureFlags.None);
                // Lays the view out at its measured size before the renderer is released.
                view.Layout(new Rectangle(0.0, 0.0, width, size.Request.Height));
                viewRenderer.Dispose();
                // Margins are not part of the size request, so they are added here. For example, a
                // request of 60 with top and bottom margins of 4 gives 68 units.
                height = size.Request.Height + view.Margin.Top + view.Margin.Bottom;
            }

            // Converts units back to pixels. The cast truncates toward zero: 68 units at density
            // 2.625 is 178.5, which becomes 178.
            int pixels = (int) (height * Messenger.Android.Xamarin.Renderers.Helpers.density.Value);
            // With a renderer height of 1920 px and an item of 178 px, this returns 1742.
            return renderer.Height - pixels;
        }

        /// <summary>
        /// Returns the first Page found by walking up the Parent chain, starting with view itself,
        /// so a Page argument is returned as it is. A null result is F#'s None and means no
        /// ancestor is a Page. A null view throws when its Parent is read.
        /// </summary>
        internal static FSharpOption<Page> FindParentPage(Element view)
        {
            // The type test is repeated on every step, so the loop stops at the nearest page, not
            // the root.
            while (!(view is Page))
            {
                if (view.Parent == null)
                {
                    return null;
                }

                view = view.Parent;
            }

            // The loop only exits once view is a Page, so this cast cannot fail.
            return FSharpOption<Page>.Some((Page) view);
        }

        /// <summary>
        /// Produces ids for list items from the adapter's shared counter. The string argument is
        /// ignored.
        /// </summary>
        [Serializable]
        internal sealed class NextItemIdFunc
        {
            public Adapter adapter;

            public NextItemIdFunc(Adapter adapter)
            {
                this.adapter = adapter;
            }

            internal long Invoke(string _arg)
            {
                // Interlocked.Increment makes concurrent callers each get a distinct value. If
                // currentItemId is 5, this call stores 6 and returns 6.
                return Interlocked.Increment(ref this.adapter.currentItemId);
            }
        }

        /// <summary>
        /// Always returns the same captured element instance. It never builds a new one.
        /// </summary>
        [Serializable]
        internal sealed class ElementProvider : FSharpFunc<Unit, Fabulous.ViewElement>
        {
            public Fabulous.ViewElement item;

            [DebuggerNonUserCode]
            internal ElementProvider(Fabulous.ViewElement item)
            {
                this.item = item;
            }

            /// <summary>
            /// The unit argument is ignored. Each call returns the reference stored at
            /// construction.
            /// </summary>
            public override Fabulous.ViewElement Invoke(Unit _unit)
            {
                return this.item;
            }
        }

        /// <summary>
        /// Builds a fresh Forms view from the captured element every time it is invoked.
        /// </summary>
        [Serializable]
        internal sealed class ViewCreator : FSharpFunc<Unit, View>
        {
            public Fabulous.ViewElement currentElement;

            [DebuggerNonUserCode]
            internal ViewCreator(Fabulous.ViewElement currentElement)
            {
                this.currentElement = currentElement;
            }

            public override View Invoke(Unit _unit)
            {
                // Create runs on each call, so two calls give two separate views. The cast throws
                // if the element does not create a View.
                return (View) this.currentElement.Create();
            }
        }

        /// <summary>
        /// Last link of a two-int chain. It passes its argument to the partially applied function
        /// unchanged and returns that function's result.
        /// </summary>
        [Serializable]
        internal sealed class IntActionForwarder : FSharpFunc<int, Unit>
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public FSharpFunc<int, Unit> InnerFunc;

            [DebuggerNonUserCode]
            internal IntActionForwarder(FSharpFunc<int, Unit> innerFunc)
            {
                this.InnerFunc = innerFunc;
            }

            public override Unit Invoke(int arg)
            {
                return this.InnerFunc.Invoke(arg);
            }
        }

        /// <summary>
        /// First link of a two-int chain. Calling Invoke(a) and then Invoke(b) on the result runs
        /// the wrapped function with a and b.
        /// </summary>
        [Serializable]
        internal sealed class IntActionCurry : FSharpFunc<int, FSharpFunc<int, Unit>>
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public FSharpFunc<int, FSharpFunc<int, Unit>> InnerFunc;

            [DebuggerNonUserCode]
            internal IntActionCurry(FSharpFunc<int, FSharpFunc<int, Unit>> innerFunc)
            {
                this.InnerFunc = innerFunc;
            }

            public override FSharpFunc<int, Unit> Invoke(int arg)
            {
                // The first argument is applied right away, so any work the wrapped function does
                // on its first argument happens here, before the second argument arrives.
                FSharpFunc<int, Unit> inner = this.InnerFunc.Invoke(arg);
                return new FastListHelpers.IntActionForwarder(inner);
            }
        }

        /// <summary>
        /// Last link of the second two-int chain. It forwards its int unchanged.
        /// </summary>
        [Serializable]
        internal sealed class IntActionForwarder2 : FSharpFunc<int, Unit>
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public FSharpFunc<int, Unit> InnerFunc;

            [DebuggerNonUserCode]
            internal IntActionForwarder2(FSharpFunc<int, Unit> innerFunc)
            {
                this.InnerFunc = innerFunc;
            }

            public override Unit Invoke(int arg)
            {
                return this.InnerFunc.Invoke(arg);
            }
        }

        /// <summary>
        /// Same shape as IntActionCurry: applies the first int and wraps the result in
        /// IntActionForwarder2.
        /// </summary>
        [Serializable]
        internal sealed class IntActionCurry2 : FSharpFunc<int, FSharpFunc<int, Unit>>
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public FSharpFunc<int, FSharpFunc<int, Unit>> InnerFunc;

            [DebuggerNonUserCode]
            internal IntActionCurry2(FSharpFunc<int, FSharpFunc<int, Unit>> innerFunc)
            {
                this.InnerFunc = innerFunc;
            }

            public override FSharpFunc<int, Unit> Invoke(int arg)
            {
                FSharpFunc<int, Unit> inner = this.InnerFunc.Invoke(arg);
                return new FastListHelpers.IntActionForwarder2(inner);
            }
        }

        /// <summary>
        /// Last link of the third two-int chain. It forwards its int unchanged.
        /// </summary>
        [Serializable]
        internal sealed class IntActionForwarder3 : FSharpFunc<int, Unit>
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public FSharpFunc<int, Unit> InnerFunc;

            [DebuggerNonUserCode]
            internal IntActionForwarder3(FSharpFunc<int, Unit> innerFunc)
            {
                this.InnerFunc = innerFunc;
            }

            public override Unit Invoke(int arg)
            {
                return this.InnerFunc.Invoke(arg);
            }
        }

        /// <summary>
        /// Applies the first int and wraps the partial result in IntActionForwarder3.
        /// </summary>
        [Serializable]
        internal sealed class IntActionCurry3 : FSharpFunc<int, FSharpFunc<int, Unit>>
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public FSharpFunc<int, FSharpFunc<int, Unit>> InnerFunc;

            [DebuggerNonUserCode]
            internal IntActionCurry3(FSharpFunc<int, FSharpFunc<int, Unit>> innerFunc)
            {
                this.InnerFunc = innerFunc;
            }

            public override FSharpFunc<int, Unit> Invoke(int arg)
            {
                FSharpFunc<int, Unit> inner = this.InnerFunc.Invoke(arg);
                return new FastListHelpers.IntActionForwarder3(inner);
            }
        }

        /// <summary>
        /// Last link of the fourth two-int chain. It forwards its int unchanged.
        /// </summary>
        [Serializable]
        internal sealed class IntActionForwarder4 : FSharpFunc<int, Unit>
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public FSharpFunc<int, Unit> InnerFunc;

            [DebuggerNonUserCode]
            internal IntActionForwarder4(FSharpFunc<int, Unit> innerFunc)
            {
                this.InnerFunc = innerFunc;
            }

            public override Unit Invoke(int arg)
            {
                return this.InnerFunc.Invoke(arg);
            }
        }

        /// <summary>
        /// Applies the first int and wraps the partial result in IntActionForwarder4.
        /// </summary>
        [Serializable]
        internal sealed class IntActionCurry4 : FSharpFunc<int, FSharpFunc<int, Unit>>
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public FSharpFunc<int, FSharpFunc<int, Unit>> InnerFunc;

            [DebuggerNonUserCode]
            internal IntActionCurry4(FSharpFunc<int, FSharpFunc<int, Unit>> innerFunc)
            {
                this.InnerFunc = innerFunc;
            }

            public override FSharpFunc<int, Unit> Invoke(int arg)
            {
                FSharpFunc<int, Unit> inner = this.InnerFunc.Invoke(arg);
                return new FastListHelpers.IntActionForwarder4(inner);
            }
        }

        /// <summary>
        /// Last link of the int, double, ScrollToPosition chain. It passes the scroll position
        /// through unchanged.
        /// </summary>
        [Serializable]
        internal sealed class ScrollPositionForwarder : FSharpFunc<ScrollToPosition, Unit>
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public FSharpFunc<ScrollToPosition, Unit> InnerFunc;

            [DebuggerNonUserCode]
            internal ScrollPositionForwarder(FSharpFunc<ScrollToPosition, Unit> innerFunc)
            {
                this.InnerFunc = innerFunc;
            }

            public override Unit Invoke(ScrollToPosition arg)
            {
                return this.InnerFunc.Invoke(arg);
            }
        }

        /// <summary>
        /// Middle link: applies the double and wraps what remains in ScrollPositionForwarder.
        /// </summary>
        [Serializable]
        internal sealed class DoubleScrollCurry : FSharpFunc<double, FSharpFunc<ScrollToPosition, Unit>>
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public FSharpFunc<double, FSharpFunc<ScrollToPosition, Unit>> InnerFunc;

            [DebuggerNonUserCode]
            internal DoubleScrollCurry(FSharpFunc<double, FSharpFunc<ScrollToPosition, Unit>> innerFunc)
            {
                this.InnerFunc = innerFunc;
            }

            public override FSharpFunc<ScrollToPosition, Unit> Invoke(double arg)
            {
                FSharpFunc<ScrollToPosition, Unit> inner = this.InnerFunc.Invoke(arg);
                return new FastListHelpers.ScrollPositionForwarder(inner);
            }
        }

        /// <summary>
        /// Entry of a three-argument chain. Invoke(i), then Invoke(d), then Invoke(p) runs the
        /// wrapped function with i, d and p in that order.
        /// </summary>
        [Serializable]
        internal sealed class IntDoubleScrollCurry : FSharpFunc<int, FSharpFunc<double, FSharpFunc<ScrollToPosition, Unit>>>
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public FSharpFunc<int, FSharpFunc<double, FSharpFunc<ScrollToPosition, Unit>>> InnerFunc;

            [DebuggerNonUserCode]
            internal IntDoubleScrollCurry(FSharpFunc<int, FSharpFunc<double, FSharpFunc<ScrollToPosition, Unit>>> innerFunc)
            {
                this.InnerFunc = innerFunc;
            }

            public override FSharpFunc<double, FSharpFunc<ScrollToPosition, Unit>> Invoke(int arg)
            {
                FSharpFunc<double, FSharpFunc<ScrollToPosition, Unit>> inner = this.InnerFunc.Invoke(arg);
                return new FastListHelpers.DoubleScrollCurry(inner);
            }
        }

        /// <summary>
        /// Last link of the int, int, ScrollToPosition chain. It passes the scroll position through
        /// unchanged.
        /// </summary>
        [Serializable]
        internal sealed class ScrollPositionForwarder2 : FSharpFunc<ScrollToPosition, Unit>
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public FSharpFunc<ScrollToPosition, Unit> InnerFunc;

            [DebuggerNonUserCode]
            internal ScrollPositionForwarder2(FSharpFunc<ScrollToPosition, Unit> innerFunc)
            {
                this.InnerFunc = innerFunc;
            }

            public override Unit Invoke(ScrollToPosition arg)
            {
                return this.InnerFunc.Invoke(arg);
            }
        }

        /// <summary>
        /// Middle link: applies the second int and wraps what remains in ScrollPositionForwarder2.
        /// </summary>
        [Serializable]
        internal sealed class IntScrollCurry : FSharpFunc<int, FSharpFunc<ScrollToPosition, Unit>>
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public FSharpFunc<int, FSharpFunc<ScrollToPosition, Unit>> InnerFunc;

            [DebuggerNonUserCode]
            internal IntScrollCurry(FSharpFunc<int, FSharpFunc<ScrollToPosition, Unit>> innerFunc)
            {
                this.InnerFunc = innerFunc;
            }

            public override FSharpFunc<ScrollToPosition, Unit> Invoke(int arg)
            {
                FSharpFunc<ScrollToPosition, Unit> inner = this.InnerFunc.Invoke(arg);
                return new FastListHelpers.ScrollPositionForwarder2(inner);
            }
        }

        /// <summary>
        /// Entry of a chain taking two ints and a ScrollToPosition, applied one at a time through
        /// IntScrollCurry and ScrollPositionForwarder2.
        /// </summary>
        [Serializable]
        internal sealed class IntIntScrollCurry : FSharpFunc<int, FSharpFunc<int, FSharpFunc<ScrollToPosition, Unit>>>
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public FSharpFunc<int, FSharpFunc<int, FSharpFunc<ScrollToPosition, Unit>>> InnerFunc;

            [DebuggerNonUserCode]
            internal IntIntScrollCurry(FSharpFunc<int, FSharpFunc<int, FSharpFunc<ScrollToPosition, Unit>>> innerFunc)
            {
                this.InnerFunc = innerFunc;
            }

            public override FSharpFunc<int, FSharpFunc<ScrollToPosition, Unit>> Invoke(int arg)
            {
                FSharpFunc<int, FSharpFunc<ScrollToPosition, Unit>> inner = this.InnerFunc.Invoke(arg);
                return new FastListHelpers.IntScrollCurry(inner);
            }
        }

        /// <summary>
        /// Timer-style callback that reports the renderer's current scroll position through
        /// Helpers.scrolled with both deltas at zero.
        /// </summary>
        [Serializable]
        internal sealed class DelayedScrollHandler
        {
            public FastListRenderer renderer;

            public DelayedScrollHandler(FastListRenderer renderer)
            {
                this.renderer = renderer;
            }

            /// <summary>
            /// Returning false tells Device.StartTimer not to repeat, so a scheduled handler fires
            /// only once.
            /// </summary>
            internal bool Invoke()
            {
                // Recycler, element, width and height are read from the renderer at the moment of
                // the call, not when the handler was built.
                Messenger.Android.Xamarin.Renderers.Helpers.scrolled(this.renderer.recycler, this.renderer.Element, this.renderer.Width, this.renderer.Height, 0, 0);
                return false;
            }
        }

        /// <summary>
        /// Disposes whatever it is given and returns unit. A null argument throws when Dispose is
        /// called.
        /// </summary>
        [Serializable]
        internal sealed class DisposeFunc : FSharpFunc<IDisposable, Unit>
        {
            [DebuggerNonUserCode]
            internal DisposeFunc()
            {
            }

            public override Unit Invoke(IDisposable disposable)
            {
                disposable.Dispose();
                return null;
            }
        }

        /// <summary>
        /// Like DelayedScrollHandler, but it reports the scroll only when scrolling is enabled at
        /// the moment the timer fires.
        /// </summary>
        [Serializable]
        internal sealed class ConditionalScrollHandler
        {
            public FastListRenderer renderer;

            public ConditionalScrollHandler(FastListRenderer renderer)
            {
                this.renderer = renderer;
            }

            internal bool Invoke()
            {
                // scrollEnabled is a ref cell read at tick time, so a flag turned off during the
                // delay suppresses the report.
                if (this.renderer.scrollEnabled.contents)
                {
                    Messenger.Android.Xamarin.Renderers.Helpers.scrolled(this.renderer.recycler, this.renderer.Element, this.renderer.Width, this.renderer.Height, 0, 0);
                }

                // Returns false whether or not it reported, so the timer never repeats.
                return false;
            }
        }

        /// <summary>
        /// Schedules a single scroll report 150 ms after it is invoked. Each Invoke starts a
        /// separate timer, so repeated calls lead to repeated reports.
        /// </summary>
        [Serializable]
        internal sealed class ScrollTimerStarter : FSharpFunc<Unit, Unit>
        {
            public FastListRenderer renderer;

            [DebuggerNonUserCode]
            internal ScrollTimerStarter(FastListRenderer renderer)
            {
                this.renderer = renderer;
            }

            public override Unit Invoke(Unit _unit)
            {
                // A new ConditionalScrollHandler is built per call and bound to the renderer
                // captured here.
                Device.StartTimer(TimeSpan.FromMilliseconds(150.0), new FastListHelpers.ConditionalScrollHandler(this.renderer).Invoke);
                return null;
            }
        }

        /// <summary>
        /// Last link of a chain over two optional ints. It passes the value option through
        /// unchanged, whether it has a value or not.
        /// </summary>
        [Serializable]
        internal sealed class OptionalIntForwarder : FSharpFunc<FSharpValueOption<int>, Unit>
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public FSharpFunc<FSharpValueOption<int>, Unit> InnerFunc;

            [DebuggerNonUserCode]
            internal OptionalIntForwarder(FSharpFunc<FSharpValueOption<int>, Unit> innerFunc)
            {
                this.InnerFunc = innerFunc;
            }

            public override Unit Invoke(FSharpValueOption<int> arg)
            {
                return this.InnerFunc.Invoke(arg);
            }
        }

        /// <summary>
        /// Applies the first optional int and wraps the partial result in OptionalIntForwarder.
        /// </summary>
        [Serializable]
        internal sealed class OptionalIntCurry : FSharpFunc<FSharpValueOption<int>, FSharpFunc<FSharpValueOption<int>, Unit>>
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public FSharpFunc<FSharpValueOption<int>, FSharpFunc<FSharpValueOption<int>, Unit>> InnerFunc;

            [DebuggerNonUserCode]
            internal OptionalIntCurry(FSharpFunc<FSharpValueOption<int>, FSharpFunc<FSharpValueOption<int>, Unit>> innerFunc)
            {
                this.InnerFunc = innerFunc;
            }

            public override FSharpFunc<FSharpValueOption<int>, Unit> Invoke(FSharpValueOption<int> arg)
            {
                FSharpFunc<FSharpValueOption<int>, Unit> inner = this.InnerFunc.Invoke(arg);
                return new FastListHelpers.OptionalIntForwarder(inner);
            }
        }

        /// <summary>
        /// Returns how many pixels are left to scroll before the bottom of the recycler's content.
        /// </summary>
        [Serializable]
        internal sealed class VerticalScrollRemainder : FSharpFunc<Unit, int>
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public RecyclerView recycler;

            [DebuggerNonUserCode]
            internal VerticalScrollRemainder(RecyclerView recycler)
            {
                this.recycler = recycler;
            }

            public override int Invoke(Unit _unit)
            {
                // Range minus visible height minus offset. With a range of 5000, a height of 1800
                // and an offset of 3000, the result is 200. It is 0 at the bottom, and can be
                // negative if the content is shorter than the view.
                return this.recycler.ComputeVerticalScrollRange() - this.recycler.Height - this.recycler.ComputeVerticalScrollOffset();
            }
        }

        /// <summary>
        /// Last link of a three-int chain that starts at IntActionCurry6. It forwards its int
        /// unchanged.
        /// </summary>
        [Serializable]
        internal sealed class IntActionForwarder5 : FSharpFunc<int, Unit>
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public FSharpFunc<int, Unit> InnerFunc;

            [DebuggerNonUserCode]
            internal IntActionForwarder5(FSharpFunc<int, Unit> innerFunc)
            {
                this.InnerFunc = innerFunc;
            }

            public override Unit Invoke(int arg)
            {
                return this.InnerFunc.Invoke(arg);
            }
        }

        /// <summary>
        /// Second link of the three-int chain: applies an int and wraps the rest in
        /// IntActionForwarder5.
        /// </summary>
        [Serializable]
        internal sealed class IntActionCurry5 : FSharpFunc<int, FSharpFunc<int, Unit>>
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public FSharpFunc<int, FSharpFunc<int, Unit>> InnerFunc;

            [DebuggerNonUserCode]
            internal IntActionCurry5(FSharpFunc<int, FSharpFunc<int, Unit>> innerFunc)
            {
                this.InnerFunc = innerFunc;
            }

            public override FSharpFunc<int, Unit> Invoke(int arg)
            {
                FSharpFunc<int, Unit> inner = this.InnerFunc.Invoke(arg);
                return new FastListHelpers.IntActionForwarder5(inner);
            }
        }

        /// <summary>
        /// Entry of a three-int chain: IntActionCurry6, then IntActionCurry5, then
        /// IntActionForwarder5.
        /// </summary>
        [Serializable]
        internal sealed class IntActionCurry6 : FSharpFunc<int, FSharpFunc<int, FSharpFunc<int, Unit>>>
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public FSharpFunc<int, FSharpFunc<int, FSharpFunc<int, Unit>>> InnerFunc;

            [DebuggerNonUserCode]
            internal IntActionCurry6(FSharpFunc<int, FSharpFunc<int, FSharpFunc<int, Unit>>> innerFunc)
            {
                this.InnerFunc = innerFunc;
            }

            public override FSharpFunc<int, FSharpFunc<int, Unit>> Invoke(int arg)
            {
                FSharpFunc<int, FSharpFunc<int, Unit>> inner = this.InnerFunc.Invoke(arg);
                return new FastListHelpers.IntActionCurry5(inner);
            }
        }

        /// <summary>
        /// Reads the first, last and center visible positions from the recycler, logs them at trace
        /// level and returns the second index of the ordered pair.
        /// </summary>
        [Serializable]
        internal sealed class VisibleIndicesLogger : FSharpFunc<Unit, int>
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public RecyclerView recycler;

            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public FastListView fastList;

            [DebuggerNonUserCode]
            internal VisibleIndicesLogger(RecyclerView recycler, FastListView fastList)
            {
                this.recycler = recycler;
                this.fastList = fastList;
            }

            public override int Invoke(Unit _unit)
            {
                // The cast throws InvalidCastException if the recycler uses a layout manager that
                // is not a LinearLayoutManager.
                LinearLayoutManager manager = (LinearLayoutManager) this.recycler.GetLayoutManager();
                int num = manager.FindFirstVisibleItemPosition();
                int num2 = manager.FindLastVisibleItemPosition();
                // The center index is computed from the first visible position and is only logged,
                // never returned.
                int item = Messenger.Android.Xamarin.Renderers.Helpers.calculateCenterItemIndex(this.recycler, num, manager, false);
                Tuple<int, int> intIndex;
                // With ReverseLayout the pair is swapped. Positions 3 to 9 then log as first = 9,
                // last = 3, and 3 is returned. Without it they log as 3 and 9, and 9 is returned.
                if (this.fastList.ReverseLayout)
                {
                    intIndex = new Tuple<int, int>(num2, num);
                }
                else
                {
                    intIndex = new Tuple<int, int>(num, num2);
                }

                Tuple<int, int> tuple = intIndex;
                int item2 = tuple.Item1;
                int item3 = tuple.Item2;
                // kprintf builds a curried logger from the format string. Its three %i slots are
                // filled by the three Invoke calls in order: first, last, center.
                Log.kprintf<FSharpFunc<int, FSharpFunc<int, FSharpFunc<int, Unit>>>>("Messenger/Android/FastListRenderer", new PrintfFormat<FSharpFunc<int, FSharpFunc<int, FSharpFunc<int, Unit>>>, Unit, string, Unit, Tuple<int, int, int>>("Got visible indices: first = %i, last = %i, center = %i"), Log.LogType.Trace).Invoke(item2).Invoke(item3).Invoke(item);
                return item3;
            }
        }

        /// <summary>
        /// Last link of a six-int chain that starts at IntActionCurry11. It forwards its int
        /// unchanged.
        /// </summary>
        [Serializable]
        internal sealed class IntActionForwarder6 : FSharpFunc<int, Unit>
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public FSharpFunc<int, Unit> InnerFunc;

            [DebuggerNonUserCode]
            internal IntActionForwarder6(FSharpFunc<int, Unit> innerFunc)
            {
                this.InnerFunc = innerFunc;
            }

            public override Unit Invoke(int arg)
            {
                return this.InnerFunc.Invoke(arg);
            }
        }

        /// <summary>
        /// Fifth link of the six-int chain: applies an int and wraps the rest in
        /// IntActionForwarder6.
        /// </summary>
        [Serializable]
        internal sealed class IntActionCurry7 : FSharpFunc<int, FSharpFunc<int, Unit>>
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public FSharpFunc<int, FSharpFunc<int, Unit>> InnerFunc;

            [DebuggerNonUserCode]
            internal IntActionCurry7(FSharpFunc<int, FSharpFunc<int, Unit>> innerFunc)
            {
                this.InnerFunc = innerFunc;
            }

            public override FSharpFunc<int, Unit> Invoke(int arg)
            {
                FSharpFunc<int, Unit> inner = this.InnerFunc.Invoke(arg);
                return new FastListHelpers.IntActionForwarder6(inner);
            }
        }

        /// <summary>
        /// Fourth link: applies an int and wraps the remaining two-int function in IntActionCurry7.
        /// </summary>
        [Serializable]
        internal sealed class IntActionCurry8 : FSharpFunc<int, FSharpFunc<int, FSharpFunc<int, Unit>>>
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public FSharpFunc<int, FSharpFunc<int, FSharpFunc<int, Unit>>> InnerFunc;

            [DebuggerNonUserCode]
            internal IntActionCurry8(FSharpFunc<int, FSharpFunc<int, FSharpFunc<int, Unit>>> innerFunc)
            {
                this.InnerFunc = innerFunc;
            }

            public override FSharpFunc<int, FSharpFunc<int, Unit>> Invoke(int arg)
            {
                FSharpFunc<int, FSharpFunc<int, Unit>> inner = this.InnerFunc.Invoke(arg);
                return new FastListHelpers.IntActionCurry7(inner);
            }
        }

        /// <summary>
        /// Third link: applies an int and wraps the remaining three-int function in
        /// IntActionCurry8.
        /// </summary>
        [Serializable]
        internal sealed class IntActionCurry9 : FSharpFunc<int, FSharpFunc<int, FSharpFunc<int, FSharpFunc<int, Unit>>>>
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public FSharpFunc<int, FSharpFunc<int, FSharpFunc<int, FSharpFunc<int, Unit>>>> InnerFunc;

            [DebuggerNonUserCode]
            internal IntActionCurry9(FSharpFunc<int, FSharpFunc<int, FSharpFunc<int, FSharpFunc<int, Unit>>>> innerFunc)
            {
                this.InnerFunc = innerFunc;
            }

            public override FSharpFunc<int, FSharpFunc<int, FSharpFunc<int, Unit>>> Invoke(int arg)
            {
                FSharpFunc<int, FSharpFunc<int, FSharpFunc<int, Unit>>> inner = this.InnerFunc.Invoke(arg);
                return new FastListHelpers.IntActionCurry8(inner);
            }
        }

        /// <summary>
        /// Second link: applies an int and wraps the remaining four-int function in
        /// IntActionCurry9.
        /// </summary>
        [Serializable]
        internal sealed class IntActionCurry10 : FSharpFunc<int, FSharpFunc<int, FSharpFunc<int, FSharpFunc<int, FSharpFunc<int, Unit>>>>>
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public FSharpFunc<int, FSharpFunc<int, FSharpFunc<int, FSharpFunc<int, FSharpFunc<int, Unit>>>>> InnerFunc;

            [DebuggerNonUserCode]
            internal IntActionCurry10(FSharpFunc<int, FSharpFunc<int, FSharpFunc<int, FSharpFunc<int, FSharpFunc<int, Unit>>>>> innerFunc)
            {
                this.InnerFunc = innerFunc;
            }

            public override FSharpFunc<int, FSharpFunc<int, FSharpFunc<int, FSharpFunc<int, Unit>>>> Invoke(int arg)
            {
                FSharpFunc<int, FSharpFunc<int, FSharpFunc<int, FSharpFunc<int, Unit>>>> inner = this.InnerFunc.Invoke(arg);
                return new FastListHelpers.IntActionCurry9(inner);
            }
        }

        /// <summary>
        /// Entry of a six-int chain. Each Invoke applies one int and returns the next link, from
        /// IntActionCurry10 down to IntActionForwarder6.
        /// </summary>
        [Serializable]
        internal sealed class IntActionCurry11 : FSharpFunc<int, FSharpFunc<int, FSharpFunc<int, FSharpFunc<int, FSharpFunc<int, FSharpFunc<int, Unit>>>>>>
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public FSharpFunc<int, FSharpFunc<int, FSharpFunc<int, FSharpFunc<int, FSharpFunc<int, FSharpFunc<int, Unit>>>>>> InnerFunc;

            [DebuggerNonUserCode]
            internal IntActionCurry11(FSharpFunc<int, FSharpFunc<int, FSharpFunc<int, FSharpFunc<int, FSharpFunc<int, FSharpFunc<int, Unit>>>>>> innerFunc)
            {
                this.InnerFunc = innerFunc;
            }

            public override FSharpFunc<int, FSharpFunc<int, FSharpFunc<int, FSharpFunc<int, FSharpFunc<int, Unit>>>>> Invoke(int arg)
            {
                FSharpFunc<int, FSharpFunc<int, FSharpFunc<int, FSharpFunc<int, FSharpFunc<int, Unit>>>>> inner = this.InnerFunc.Invoke(arg);
                return new FastListHelpers.IntActionCurry10(inner);
            }
        }

        /// <summary>
        /// Last link of the int, double chain. It forwards the double unchanged.
        /// </summary>
        [Serializable]
        internal sealed class DoubleActionForwarder : FSharpFunc<double, Unit>
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public FSharpFunc<double, Unit> InnerFunc;

            [DebuggerNonUserCode]
            internal DoubleActionForwarder(FSharpFunc<double, Unit> innerFunc)
            {
                this.InnerFunc = innerFunc;
            }

            public override Unit Invoke(double arg)
            {
                return this.InnerFunc.Invoke(arg);
            }
        }

        /// <summary>
        /// Applies the int and wraps the remaining double function in DoubleActionForwarder.
        /// </summary>
        [Serializable]
        internal sealed class IntDoubleActionCurry : FSharpFunc<int, FSharpFunc<double, Unit>>
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public FSharpFunc<int, FSharpFunc<double, Unit>> InnerFunc;

            [DebuggerNonUserCode]
            internal IntDoubleActionCurry(FSharpFunc<int, FSharpFunc<double, Unit>> innerFunc)
            {
                this.InnerFunc = innerFunc;
            }

            public override FSharpFunc<double, Unit> Invoke(int arg)
            {
                FSharpFunc<double, Unit> inner = this.InnerFunc.Invoke(arg);
                return new FastListHelpers.DoubleActionForwarder(inner);
            }
        }

        /// <summary>
        /// Applies a saved scroll state to the renderer and clears the pending state first.
        /// </summary>
        [Serializable]
        internal sealed class ScrollStateRestorer : FSharpFunc<FastListScrollState, Unit>
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public FastListRenderer @this;

            internal ScrollStateRestorer(FastListRenderer @this)
            {
                this.@this = @this;
            }

            public override Unit Invoke(FastListScrollState state)
            {
                // Logs the state with %A, F#'s structural formatter, at trace level before
                // anything changes.
                Log.kprintf<FSharpFunc<FastListScrollState, Unit>>("Messenger/Android/FastListRenderer", new PrintfFormat<FSharpFunc<FastListScrollState, Unit>, Unit, string, Unit, FastListScrollState>("Trying to restore scroll: (cur = %A)"), Log.LogType.Trace).Invoke(state);
                // Setting the ref cell to null stores F#'s None. Because this happens before the
                // restore call, the pending state counts as consumed even if the restore throws.
                this.@this.pendingScrollState.contents = null;
                // Goes through the renderer's self-reference cell. CheckThis throws if that
                // reference is still null, which is the case before construction has finished.
                Microsoft.FSharp.Core.LanguagePrimitives.IntrinsicFunctions.CheckThis<FastListRenderer>(this.@this.@this.contents).RestoreScrollState(state);
                return null;
            }
        }

        /// <summary>
        /// Holds a layout manager and a saved parcel so the restore can be run later, when Invoke
        /// is called.
        /// </summary>
        [Serializable]
        internal sealed class LayoutStateRestorer : FSharpFunc<Unit, Unit>
        {
            public RecyclerView.LayoutManager layoutManager;

            public IParcelable state;

            [DebuggerNonUserCode]
            internal LayoutStateRestorer(RecyclerView.LayoutManager layoutManager, IParcelable state)
            {
                this.layoutManager = layoutManager;
                this.state = state;
            }

            public override Unit Invoke(Unit _unit)
            {
                // The state is applied at call time, not at construction, so the caller chooses
                // when the layout manager is restored.
                this.layoutManager.OnRestoreInstanceState(this.state);
                return null;
            }
        }

        /// <summary>
        /// Does nothing and returns unit, for callers that must supply a unit-to-unit function.
        /// </summary>
        [Serializable]
        internal sealed class NoOpUnitFunc : FSharpFunc<Unit, Unit>
        {
            [DebuggerNonUserCode]
            internal NoOpUnitFunc()
            {
            }

            public override Unit Invoke(Unit _unit)
            {
                return null;
            }
        }

        /// <summary>
        /// Attaches the given handler to the captured page's Appearing event.
        /// </summary>
        [Serializable]
        internal sealed class PageAppearingSubscriber : FSharpFunc<EventHandler, Unit>
        {
            public Page page;

            [DebuggerNonUserCode]
            internal PageAppearingSubscriber(Page page)
            {
                this.page = page;
            }

            public override Unit Invoke(EventHandler eventDelegate)
            {
                // Each call adds another subscription. Passing the same handler twice makes it run
                // twice per Appearing.
                this.page.Appearing += eventDelegate;
                return null;
            }
        }

        /// <summary>
        /// Detaches a handler from the captured page's Appearing event.
        /// </summary>
        [Serializable]
        internal sealed class PageAppearingUnsubscriber : FSharpFunc<EventHandler, Unit>
        {
            public Page page;

            [DebuggerNonUserCode]
            internal PageAppearingUnsubscriber(Page page)
            {
                this.page = page;
            }

            public override Unit Invoke(EventHandler eventDelegate)
            {
                // Removal compares delegates, so only the same EventHandler instance that was
                // added is removed. An unmatched handler is ignored.
                this.page.Appearing -= eventDelegate;
                return null;
            }
        }

        /// <summary>
        /// Adapts a curried F# callback that takes a sender and then the event args to the
        /// EventHandler signature.
        /// </summary>
        [Serializable]
        internal sealed class EventCallbackBridge
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public FSharpFunc<object, FSharpFunc<EventArgs, Unit>> callback;

            public EventCallbackBridge(FSharpFunc<object, FSharpFunc<EventArgs, Unit>> callback)
            {
                this.callback = callback;
            }

            internal void Invoke(object sender, EventArgs args)
            {
                // InvokeFast applies sender and args together instead of making two separate
                // Invoke calls.
                FSharpFunc<object, EventArgs>.InvokeFast<Unit>(this.callback, sender, args);
            }
        }

        /// <summary>
        /// Turns a curried F# callback into a .NET EventHandler by wrapping it in a new
        /// EventCallbackBridge.
        /// </summary>
        [Serializable]
        internal sealed class EventHandlerFactory : FSharpFunc<FSharpFunc<object, FSharpFunc<EventArgs, Unit>>, EventHandler>
        {
            [DebuggerNonUserCode]
            internal EventHandlerFactory()
            {
            }

            public override EventHandler Invoke(FSharpFunc<object, FSharpFunc<EventArgs, Unit>> callback)
            {
                // Every call builds a new bridge, so two handlers made from the same callback are
                // not equal. The exact instance that was subscribed must be kept so it can later
                // be removed.
                return new EventHandler(new FastListHelpers.EventCallbackBridge(callback).Invoke);
            }
        }

        /// <summary>
        /// Checks that the renderer has finished initializing before an event is handled. The event
        /// args are ignored.
        /// </summary>
        [Serializable]
        internal sealed class InitializationGuard : FSharpFunc<EventArgs, Unit>
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public FastListRenderer @this;

            internal InitializationGuard(FastListRenderer @this)
            {
                this.@this = @this;
            }

            public override Unit Invoke(EventArgs _args)
            {
                // Reads the renderer through its self-reference cell. CheckThis throws if that
                // cell has not been filled yet.
                FastListRenderer fastListRenderer = Microsoft.FSharp.Core.LanguagePrimitives.IntrinsicFunctions.CheckThis<FastListRenderer>(this.@this.@this.contents);
                // Volatile.Read makes sure the latest initState written by another thread is seen.
                // Any value below 1 means initialization has not completed.
                if (Volatile.Read(ref fastListRenderer.initState) < 1)
                {
                    // FailInit throws, so nothing after this runs when the object is not yet
                    // initialized.
                    Microsoft.FSharp.Core.LanguagePrimitives.IntrinsicFunctions.FailInit();
                }

                return null;
            }
        }
    }
}
