/*
 * Supplies the Grid closures that Fabulous view elements call to create and patch Xamarin.Forms
 * grids. All the code sits in three base classes: a factory that ignores its unit argument, an
 * updater that forwards to ViewBuilders.UpdateGrid, and an attached updater that forwards to
 * ViewBuilders.UpdateGridAttachedProperties. Every other class is an empty sealed subclass, 21 for
 * each base, so each one behaves exactly as its base does and differs only as a distinct type.
 */
using Fabulous;
using Fabulous.XamarinForms;
using Microsoft.FSharp.Core;
using Xamarin.Forms;

namespace Messenger
{
    /// <summary>
    /// The grid closures of the navigation-panel layouts (the *PanelGrids pieces of AppPageCache): every factory makes a
    /// new Grid, every updater patches it (ViewBuilders.UpdateGrid), every attached updater places
    /// a child (row/column). The numbered names are the ones the layouts use.
    /// </summary>
    public static partial class AppPageCache
    {
        /// <summary>
        /// An F# function object from unit to Grid, so an instance fits anywhere FSharp.Core
        /// expects that function type.
        /// </summary>
        internal class NavigationGridFactory : FSharpFunc<Unit, Grid>
        {
            /// <summary>
            /// Ignores the unit argument and returns a new Grid on each call, so no two elements
            /// built from it share one Grid.
            /// </summary>
            public override Grid Invoke(Unit unitVar) => new Grid();
        }

        /// <summary>
        /// Derives from the OptimizedClosures three-argument form, so F# callers can pass all three
        /// arguments in one call instead of applying them one at a time.
        /// </summary>
        internal class NavigationGridUpdater : OptimizedClosures.FSharpFunc<FSharpValueOption<ViewElement>, ViewElement, Grid, Unit>
        {
            /// <summary>
            /// prev is a value option: ValueNone when no earlier element is given for this target.
            /// </summary>
            public override Unit Invoke(FSharpValueOption<ViewElement> prev, ViewElement curr, Grid target)
            {
                // ViewBuilders.UpdateGrid receives the three arguments in the same order.
                ViewBuilders.UpdateGrid(prev, curr, target);
                // null is how F# represents the unit value, so this is the ordinary unit return.
                return null;
            }
        }

        /// <summary>
        /// The four-argument form puts an int key first; target is typed object, so the placed
        /// child can be any view.
        /// </summary>
        internal class NavigationGridAttachedUpdater : OptimizedClosures.FSharpFunc<int, FSharpValueOption<ViewElement>, ViewElement, object, Unit>
        {
            public override Unit Invoke(int key, FSharpValueOption<ViewElement> prev, ViewElement curr, object target)
            {
                // Forwards all four arguments unchanged to
                // ViewBuilders.UpdateGridAttachedProperties.
                ViewBuilders.UpdateGridAttachedProperties(key, prev, curr, target);
                return null;
            }
        }

        /// <summary>
        /// From here on each sealed class has an empty body; any factory of these names returns a
        /// new Grid exactly as NavigationGridFactory does.
        /// </summary>
        internal sealed class ContainerGridFactory : NavigationGridFactory { }
        internal sealed class ContainerGridViewCreator : NavigationGridFactory { }
        internal sealed class FrameGridFactory : NavigationGridFactory { }
        internal sealed class GridCreator : NavigationGridFactory { }
        internal sealed class GridCreatorAlt : NavigationGridFactory { }
        internal sealed class GridCreatorFourth : NavigationGridFactory { }
        internal sealed class GridCreatorThird : NavigationGridFactory { }
        internal sealed class GridFactory10 : NavigationGridFactory { }
        internal sealed class GridFactory102 : NavigationGridFactory { }
        internal sealed class GridFactory11 : NavigationGridFactory { }
        internal sealed class GridFactory112 : NavigationGridFactory { }
        internal sealed class GridFactory12 : NavigationGridFactory { }
        internal sealed class GridFactory122 : NavigationGridFactory { }
        internal sealed class GridFactory13 : NavigationGridFactory { }
        internal sealed class GridFactory132 : NavigationGridFactory { }
        internal sealed class GridFactory14 : NavigationGridFactory { }
        internal sealed class GridFactory142 : NavigationGridFactory { }
        internal sealed class GridFactory22 : NavigationGridFactory { }
        internal sealed class GridFactory72 : NavigationGridFactory { }
        internal sealed class GridFactory8 : NavigationGridFactory { }
        internal sealed class GridFactory9 : NavigationGridFactory { }
        /// <summary>
        /// These 21 updaters inherit NavigationGridUpdater's Invoke unchanged, so each just calls
        /// ViewBuilders.UpdateGrid.
        /// </summary>
        internal sealed class ContainerGridUpdater : NavigationGridUpdater { }
        internal sealed class ContainerGridViewUpdater : NavigationGridUpdater { }
        internal sealed class FrameGridUpdater : NavigationGridUpdater { }
        internal sealed class GridUpdater : NavigationGridUpdater { }
        internal sealed class GridUpdater10 : NavigationGridUpdater { }
        internal sealed class GridUpdater102 : NavigationGridUpdater { }
        internal sealed class GridUpdater11 : NavigationGridUpdater { }
        internal sealed class GridUpdater112 : NavigationGridUpdater { }
        internal sealed class GridUpdater12 : NavigationGridUpdater { }
        internal sealed class GridUpdater122 : NavigationGridUpdater { }
        internal sealed class GridUpdater13 : NavigationGridUpdater { }
        internal sealed class GridUpdater132 : NavigationGridUpdater { }
        internal sealed class GridUpdater14 : NavigationGridUpdater { }
        internal sealed class GridUpdater142 : NavigationGridUpdater { }
        internal sealed class GridUpdater15 : NavigationGridUpdater { }
        internal sealed class GridUpdater22 : NavigationGridUpdater { }
        internal sealed class GridUpdater32 : NavigationGridUpdater { }
        internal sealed class GridUpdater42 : NavigationGridUpdater { }
        internal sealed class GridUpdater52 : NavigationGridUpdater { }
        internal sealed class GridUpdater72 : NavigationGridUpdater { }
        internal sealed class GridUpdater9 : NavigationGridUpdater { }
        /// <summary>
        /// These 21 attached updaters inherit NavigationGridAttachedUpdater's Invoke unchanged; the
        /// number in a name does not change what it does.
        /// </summary>
        internal sealed class AttachedPropertiesUpdater1 : NavigationGridAttachedUpdater { }
        internal sealed class AttachedPropertiesUpdater10 : NavigationGridAttachedUpdater { }
        internal sealed class AttachedPropertiesUpdater11 : NavigationGridAttachedUpdater { }
        internal sealed class AttachedPropertiesUpdater12 : NavigationGridAttachedUpdater { }
        internal sealed class AttachedPropertiesUpdater13 : NavigationGridAttachedUpdater { }
        internal sealed class AttachedPropertiesUpdater14 : NavigationGridAttachedUpdater { }
        internal sealed class AttachedPropertiesUpdater15 : NavigationGridAttachedUpdater { }
        internal sealed class AttachedPropertiesUpdater2 : NavigationGridAttachedUpdater { }
        internal sealed class AttachedPropertiesUpdater3 : NavigationGridAttachedUpdater { }
        internal sealed class AttachedPropertiesUpdater4 : NavigationGridAttachedUpdater { }
        internal sealed class AttachedPropertiesUpdater5 : NavigationGridAttachedUpdater { }
        internal sealed class AttachedPropertiesUpdater6 : NavigationGridAttachedUpdater { }
        internal sealed class AttachedPropertiesUpdater7 : NavigationGridAttachedUpdater { }
        internal sealed class AttachedPropertiesUpdater8 : NavigationGridAttachedUpdater { }
        internal sealed class AttachedPropertiesUpdater9 : NavigationGridAttachedUpdater { }
        internal sealed class ContainerGridChildAttributeUpdater : NavigationGridAttachedUpdater { }
        internal sealed class GridAttachedPropertiesUpdater10 : NavigationGridAttachedUpdater { }
        internal sealed class GridAttachedPropertiesUpdater11 : NavigationGridAttachedUpdater { }
        internal sealed class GridAttachedPropertiesUpdater12 : NavigationGridAttachedUpdater { }
        internal sealed class GridAttachedPropertiesUpdater14 : NavigationGridAttachedUpdater { }
        internal sealed class GridAttachedPropertiesUpdater9 : NavigationGridAttachedUpdater { }
    }
}
