/*
 * Supplies the F# function objects that build and refresh Xamarin.Forms Grid controls from
 * Fabulous view elements, plus two small closures for pages and the chat cache. The grid closures
 * come in seven interchangeable sets, each pairing a factory that returns a fresh Grid with an
 * updater that hands a previous and current element to ViewBuilders.UpdateGrid and an
 * attached-property updater that forwards a key to ViewBuilders.UpdateGridAttachedProperties. The
 * classes keep no state of their own apart from the captured page in PageModelLookup, so their
 * instances can be shared. Every Invoke that returns Unit returns null, which is how F# unit
 * appears to C# code.
 */
using Fabulous;
using Fabulous.XamarinForms;
using Microsoft.FSharp.Core;
using Xamarin.Forms;

namespace Messenger
{
    public static partial class AppPageCache
    {
        /// <summary>
        /// Ignores its unit argument and returns a new, empty Grid on every call, so callers never
        /// share one control between views.
        /// </summary>
        internal sealed class GridCreator2 : FSharpFunc<Unit, Grid>
        {
            public override Grid Invoke(Unit unitVar) => new Grid();
        }

        /// <summary>
        /// Deriving from OptimizedClosures.FSharpFunc lets F# code pass all three arguments in one
        /// call instead of going through curried single-argument steps.
        /// </summary>
        internal sealed class GridChildUpdater : OptimizedClosures.FSharpFunc<FSharpValueOption<ViewElement>, ViewElement, Grid, Unit>
        {
            /// <summary>
            /// prev is an F# value option holding the earlier element, or ValueNone when there is
            /// none; curr and the target Grid are passed to ViewBuilders.UpdateGrid unchanged.
            /// </summary>
            public override Unit Invoke(FSharpValueOption<ViewElement> prev, ViewElement curr, Grid target)
            {
                ViewBuilders.UpdateGrid(prev, curr, target);
                // null is the runtime value of F# unit, so this ends the call without producing a
                // result.
                return null;
            }
        }

        /// <summary>
        /// Same shape as the grid updater with an extra int key in front, and the target typed as
        /// object rather than Grid.
        /// </summary>
        internal sealed class GridAttachedPropertiesUpdater : OptimizedClosures.FSharpFunc<int, FSharpValueOption<ViewElement>, ViewElement, object, Unit>
        {
            public override Unit Invoke(int key, FSharpValueOption<ViewElement> prev, ViewElement curr, object target)
            {
                // The key, both elements and the target go straight to
                // ViewBuilders.UpdateGridAttachedProperties with no checks here.
                ViewBuilders.UpdateGridAttachedProperties(key, prev, curr, target);
                return null;
            }
        }

        /// <summary>
        /// Behaves exactly like GridCreator2, returning a new Grid for each call.
        /// </summary>
        internal sealed class GridFactory : FSharpFunc<Unit, Grid>
        {
            public override Grid Invoke(Unit unitVar) => new Grid();
        }

        /// <summary>
        /// Forwards to ViewBuilders.UpdateGrid exactly as GridChildUpdater does.
        /// </summary>
        internal sealed class GridApplier : OptimizedClosures.FSharpFunc<FSharpValueOption<ViewElement>, ViewElement, Grid, Unit>
        {
            public override Unit Invoke(FSharpValueOption<ViewElement> prev, ViewElement curr, Grid target)
            {
                ViewBuilders.UpdateGrid(prev, curr, target);
                return null;
            }
        }

        /// <summary>
        /// Forwards to ViewBuilders.UpdateGridAttachedProperties exactly as
        /// GridAttachedPropertiesUpdater does.
        /// </summary>
        internal sealed class GridAttachedPropertiesApplier : OptimizedClosures.FSharpFunc<int, FSharpValueOption<ViewElement>, ViewElement, object, Unit>
        {
            public override Unit Invoke(int key, FSharpValueOption<ViewElement> prev, ViewElement curr, object target)
            {
                ViewBuilders.UpdateGridAttachedProperties(key, prev, curr, target);
                return null;
            }
        }

        /// <summary>
        /// Another factory identical to GridCreator2.
        /// </summary>
        internal sealed class GridBuilder : FSharpFunc<Unit, Grid>
        {
            public override Grid Invoke(Unit unitVar) => new Grid();
        }

        internal sealed class GridPatcher : OptimizedClosures.FSharpFunc<FSharpValueOption<ViewElement>, ViewElement, Grid, Unit>
        {
            public override Unit Invoke(FSharpValueOption<ViewElement> prev, ViewElement curr, Grid target)
            {
                ViewBuilders.UpdateGrid(prev, curr, target);
                return null;
            }
        }

        /// <summary>
        /// Identical in behaviour to the other attached-property updaters; choosing one over
        /// another changes nothing at run time.
        /// </summary>
        internal sealed class GridAttachedPatcher : OptimizedClosures.FSharpFunc<int, FSharpValueOption<ViewElement>, ViewElement, object, Unit>
        {
            public override Unit Invoke(int key, FSharpValueOption<ViewElement> prev, ViewElement curr, object target)
            {
                ViewBuilders.UpdateGridAttachedProperties(key, prev, curr, target);
                return null;
            }
        }

        internal sealed class GridProvider : FSharpFunc<Unit, Grid>
        {
            public override Grid Invoke(Unit unitVar) => new Grid();
        }

        /// <summary>
        /// Same forwarding to ViewBuilders.UpdateGrid as the other grid updaters.
        /// </summary>
        internal sealed class GridSynchronizer : OptimizedClosures.FSharpFunc<FSharpValueOption<ViewElement>, ViewElement, Grid, Unit>
        {
            public override Unit Invoke(FSharpValueOption<ViewElement> prev, ViewElement curr, Grid target)
            {
                ViewBuilders.UpdateGrid(prev, curr, target);
                return null;
            }
        }

        internal sealed class GridAttachedSynchronizer : OptimizedClosures.FSharpFunc<int, FSharpValueOption<ViewElement>, ViewElement, object, Unit>
        {
            public override Unit Invoke(int key, FSharpValueOption<ViewElement> prev, ViewElement curr, object target)
            {
                ViewBuilders.UpdateGridAttachedProperties(key, prev, curr, target);
                return null;
            }
        }

        /// <summary>
        /// Factory with the same behaviour as GridCreator2.
        /// </summary>
        internal sealed class GridSource : FSharpFunc<Unit, Grid>
        {
            public override Grid Invoke(Unit unitVar) => new Grid();
        }

        internal sealed class GridReconciler : OptimizedClosures.FSharpFunc<FSharpValueOption<ViewElement>, ViewElement, Grid, Unit>
        {
            public override Unit Invoke(FSharpValueOption<ViewElement> prev, ViewElement curr, Grid target)
            {
                ViewBuilders.UpdateGrid(prev, curr, target);
                return null;
            }
        }

        /// <summary>
        /// Forwards its four arguments to ViewBuilders.UpdateGridAttachedProperties like the other
        /// attached-property closures.
        /// </summary>
        internal sealed class GridAttachedReconciler : OptimizedClosures.FSharpFunc<int, FSharpValueOption<ViewElement>, ViewElement, object, Unit>
        {
            public override Unit Invoke(int key, FSharpValueOption<ViewElement> prev, ViewElement curr, object target)
            {
                ViewBuilders.UpdateGridAttachedProperties(key, prev, curr, target);
                return null;
            }
        }

        internal sealed class GridInstantiator : FSharpFunc<Unit, Grid>
        {
            public override Grid Invoke(Unit unitVar) => new Grid();
        }

        /// <summary>
        /// Same forwarding to ViewBuilders.UpdateGrid as the other updaters.
        /// </summary>
        internal sealed class GridDiffer : OptimizedClosures.FSharpFunc<FSharpValueOption<ViewElement>, ViewElement, Grid, Unit>
        {
            public override Unit Invoke(FSharpValueOption<ViewElement> prev, ViewElement curr, Grid target)
            {
                ViewBuilders.UpdateGrid(prev, curr, target);
                return null;
            }
        }

        internal sealed class GridAttachedDiffer : OptimizedClosures.FSharpFunc<int, FSharpValueOption<ViewElement>, ViewElement, object, Unit>
        {
            public override Unit Invoke(int key, FSharpValueOption<ViewElement> prev, ViewElement curr, object target)
            {
                ViewBuilders.UpdateGridAttachedProperties(key, prev, curr, target);
                return null;
            }
        }

        /// <summary>
        /// Last of the seven Grid factories, identical to the rest.
        /// </summary>
        internal sealed class GridMaker : FSharpFunc<Unit, Grid>
        {
            public override Grid Invoke(Unit unitVar) => new Grid();
        }

        internal sealed class GridRenderer : OptimizedClosures.FSharpFunc<FSharpValueOption<ViewElement>, ViewElement, Grid, Unit>
        {
            public override Unit Invoke(FSharpValueOption<ViewElement> prev, ViewElement curr, Grid target)
            {
                ViewBuilders.UpdateGrid(prev, curr, target);
                return null;
            }
        }

        /// <summary>
        /// Forwards to ViewBuilders.UpdateGridAttachedProperties like the other attached-property
        /// closures.
        /// </summary>
        internal sealed class GridAttachedRenderer : OptimizedClosures.FSharpFunc<int, FSharpValueOption<ViewElement>, ViewElement, object, Unit>
        {
            public override Unit Invoke(int key, FSharpValueOption<ViewElement> prev, ViewElement curr, object target)
            {
                ViewBuilders.UpdateGridAttachedProperties(key, prev, curr, target);
                return null;
            }
        }

        internal sealed partial class PageModelLookup : FSharpFunc<Unit, FSharpOption<PageModel>>
        {
            /// <summary>
            /// Public mutable field, so the captured page can be read or swapped after the closure
            /// is built.
            /// </summary>
            public AppPage page;

            /// <summary>
            /// Stores the given page as it is, without a null check.
            /// </summary>
            internal PageModelLookup(AppPage page)
            {
                this.page = page;
            }
        }

        /// <summary>
        /// Wraps resetChatPageCache as an F# function from a long peer id to unit, so F# code can
        /// pass it around as a value.
        /// </summary>
        internal sealed class PeerCacheResetter : FSharpFunc<long, Unit>
        {
            public override Unit Invoke(long peerId)
            {
                // All work is done by resetChatPageCache; this closure adds nothing before or
                // after the call.
                resetChatPageCache(peerId);
                return null;
            }
        }
    }
}
