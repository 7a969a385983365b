/*
 * Holds five copies each of two helpers. The first kind checks whether a page's back request can
 * go ahead, based on how many pages are on the navigation stack. When more than one page is
 * present it logs the length, publishes a Pop navigation message on AppEvents.stream and returns
 * false. The second kind builds a Fabulous Xamarin.Forms Grid with one column and two rows. It
 * puts the caller's view above the view produced by a navigation panel page, with no spacing
 * between them. The copies match line for line, except that each grid builder hands
 * ViewElement.Create its own creator, updater and attached-property updater instances.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using Fabulous;
using Fabulous.XamarinForms;
using static Fabulous.XamarinForms.View;
using Microsoft.FSharp.Core;
using Microsoft.FSharp.Collections;

namespace Messenger
{
    public static partial class AppPageCache
    {
        /// <summary>
        /// Returns true when no Pop was published and false after publishing one. With stackLength
        /// 1 it only logs a trace and returns true. With 3 it logs the length, publishes
        /// NavigationMessage.Pop and returns false. With 0 or a negative length nothing is logged
        /// or published and it returns true. The unit parameter is not read.
        /// </summary>
        internal static bool CanPopBackstack(string pageId, int stackLength, Microsoft.FSharp.Core.Unit unitVar0)
        {
            // Subtracting one makes case 0 match a stack of exactly one page; all other lengths,
            // including 0 and negatives, fall into the default branch.
            switch (stackLength - 1)
            {
                case 0:
                    {
                        // The format has no placeholders, so kprintf is typed over Unit and the
                        // message is logged without a further Invoke.
                        Log.kprintf<Microsoft.FSharp.Core.Unit>(pageId, (Microsoft.FSharp.Core.PrintfFormat<Microsoft.FSharp.Core.Unit, Microsoft.FSharp.Core.Unit, string, Microsoft.FSharp.Core.Unit>)new Microsoft.FSharp.Core.PrintfFormat<Microsoft.FSharp.Core.Unit, Microsoft.FSharp.Core.Unit, string, Microsoft.FSharp.Core.Unit, Microsoft.FSharp.Core.Unit>("there is 1 item in backstack"), Log.LogType.Trace);
                        return true;
                    }
                default:
                    {
                        // The default branch also covers stackLength 0 or below, so this test
                        // keeps an empty or invalid stack from publishing a Pop.
                        if (stackLength > 1)
                        {
                            // The %i placeholder makes kprintf return a function over int, and the
                            // trailing Invoke supplies stackLength. A length of 4 is logged as
                            // "Pop invoked on page length 4".
                            Log.kprintf<Microsoft.FSharp.Core.FSharpFunc<int, Microsoft.FSharp.Core.Unit>>(pageId, (Microsoft.FSharp.Core.PrintfFormat<Microsoft.FSharp.Core.FSharpFunc<int, Microsoft.FSharp.Core.Unit>, Microsoft.FSharp.Core.Unit, string, Microsoft.FSharp.Core.Unit>)new Microsoft.FSharp.Core.PrintfFormat<Microsoft.FSharp.Core.FSharpFunc<int, Microsoft.FSharp.Core.Unit>, Microsoft.FSharp.Core.Unit, string, Microsoft.FSharp.Core.Unit, int>("Pop invoked on page length %i"), Log.LogType.Trace).Invoke(stackLength);
                            // The pop is not performed here; it is published as an AppMessage on
                            // the shared event stream, and whatever subscribes to that stream
                            // carries it out.
                            AppEvents.stream.Pub(AppMessage.NewNavigation(NavigationMessage.Pop));
                            // Returning false after publishing tells the caller a Pop has already
                            // been sent for this request.
                            return false;
                        }
                        else
                            return true;
                    }
            }
        }
        /// <summary>
        /// Stacks arg in row 0 and the navigation panel page's view in row 1 of a Grid. The Grid
        /// fills the available width and gives row 0 whatever height the panel does not need. Only
        /// Item1 of the tuple is read. The unit parameter is not read.
        /// </summary>
        internal static ViewElement BuildNavigationGrid2(FSharpOption<Tuple<NavigationPanelPage, FSharpFunc<Unit, Unit>>> navigationPanelPage, ViewElement arg, Microsoft.FSharp.Core.Unit unitVar)
        {
            FSharpOption<Tuple<NavigationPanelPage, FSharpFunc<Unit, Unit>>> _pat0 = navigationPanelPage;
            // The option is unwrapped with .Value and no check, so callers must pass Some. In
            // compiled F#, None is null, and this line would then throw.
            NavigationPanelPage navigationPanelPage_ = _pat0.Value.Item1;
            // The list order is arg first, then the panel view, and that becomes the order of the
            // Grid's Children array. arg gets no row attribute here, so it stays in the row it
            // already carries, which is row 0 by Xamarin.Forms default.
            FSharpList<ViewElement> children = FSharpList<ViewElement>.Cons(arg, FSharpList<ViewElement>.Cons(((Func<ViewElement>)(() =>
            {
                // Passing null calls the panel's view function with F#'s unit value, since
                // compiled F# represents unit as null. A new ViewElement is built on every call.
                ViewElement arg_1 = navigationPanelPage_.view.Invoke(null);
                AttributeKey<int> propKey = ViewAttributes.RowAttribKey;
                // Row index 1 puts the panel view in the second, Auto-sized row defined below.
                int t = 1;
                return arg_1.WithAttribute<int>(propKey, t);
            }))(), FSharpList<ViewElement>.Empty));
            // A single Star column means both children span the full width of the grid.
            FSharpList<Fabulous.XamarinForms.InputTypes.Dimension> colDefs = FSharpList<Fabulous.XamarinForms.InputTypes.Dimension>.Cons(Fabulous.XamarinForms.InputTypes.Dimension.Star, FSharpList<Fabulous.XamarinForms.InputTypes.Dimension>.Empty);
            // Row 0 is Star and row 1 is Auto, so the panel takes only its measured height and row
            // 0 gets the rest. With 800 units of height and a 60-unit panel, row 0 gets 740 and
            // row 1 gets 60, because row spacing is zero.
            FSharpList<Fabulous.XamarinForms.InputTypes.Dimension> rowDefs = FSharpList<Fabulous.XamarinForms.InputTypes.Dimension>.Cons(Fabulous.XamarinForms.InputTypes.Dimension.Star, FSharpList<Fabulous.XamarinForms.InputTypes.Dimension>.Cons(Fabulous.XamarinForms.InputTypes.Dimension.Auto, FSharpList<Fabulous.XamarinForms.InputTypes.Dimension>.Empty));
            AttributesBuilder viewAttributes = ((Func<AttributesBuilder>)(() =>
            {
                // The capacity of 5 matches the five attributes added below: column definitions,
                // column spacing, row definitions, row spacing and children.
                AttributesBuilder attribBuilder = new AttributesBuilder(5);
                // ArrayModule.OfList turns the F# lists into the arrays these attribute keys
                // expect. The same applies to the row definitions and the children.
                attribBuilder.Add<Fabulous.XamarinForms.InputTypes.Dimension[]>(ViewAttributes.ColumnDefinitionsAttribKey, ArrayModule.OfList<Fabulous.XamarinForms.InputTypes.Dimension>(colDefs));
                // Zero column and row spacing lets the two children touch with no gap.
                attribBuilder.Add<double>(ViewAttributes.ColumnSpacingAttribKey, 0.0);
                attribBuilder.Add<Fabulous.XamarinForms.InputTypes.Dimension[]>(ViewAttributes.RowDefinitionsAttribKey, ArrayModule.OfList<Fabulous.XamarinForms.InputTypes.Dimension>(rowDefs));
                attribBuilder.Add<double>(ViewAttributes.RowSpacingAttribKey, 0.0);
                attribBuilder.Add<ViewElement[]>(ViewAttributes.ChildrenAttribKey, ArrayModule.OfList<ViewElement>(children));
                return attribBuilder;
            }))();
            // ViewElement.Create pairs the attributes with this builder's own creator, updater and
            // attached-property updater instances. Those instances decide how the Grid control is
            // built and later patched when the view is diffed.
            return ViewElement.Create<global::Xamarin.Forms.Grid>(new AppPageCache.GridCreator(), new AppPageCache.GridUpdater(), new AppPageCache.AttachedPropertiesUpdater7(), viewAttributes);
        }
        /// <summary>
        /// Behaves exactly like CanPopBackstack. A stack of 1 logs and returns true, a stack above
        /// 1 logs, publishes Pop and returns false, and any other length returns true silently.
        /// </summary>
        internal static bool CanPopBackstackAlt(string pageId, int stackLength, Microsoft.FSharp.Core.Unit unitVar0)
        {
            switch (stackLength - 1)
            {
                case 0:
                    {
                        Log.kprintf<Microsoft.FSharp.Core.Unit>(pageId, (Microsoft.FSharp.Core.PrintfFormat<Microsoft.FSharp.Core.Unit, Microsoft.FSharp.Core.Unit, string, Microsoft.FSharp.Core.Unit>)new Microsoft.FSharp.Core.PrintfFormat<Microsoft.FSharp.Core.Unit, Microsoft.FSharp.Core.Unit, string, Microsoft.FSharp.Core.Unit, Microsoft.FSharp.Core.Unit>("there is 1 item in backstack"), Log.LogType.Trace);
                        return true;
                    }
                default:
                    {
                        // As in the first copy, this test keeps stack lengths of 0 or below from
                        // publishing a Pop.
                        if (stackLength > 1)
                        {
                            Log.kprintf<Microsoft.FSharp.Core.FSharpFunc<int, Microsoft.FSharp.Core.Unit>>(pageId, (Microsoft.FSharp.Core.PrintfFormat<Microsoft.FSharp.Core.FSharpFunc<int, Microsoft.FSharp.Core.Unit>, Microsoft.FSharp.Core.Unit, string, Microsoft.FSharp.Core.Unit>)new Microsoft.FSharp.Core.PrintfFormat<Microsoft.FSharp.Core.FSharpFunc<int, Microsoft.FSharp.Core.Unit>, Microsoft.FSharp.Core.Unit, string, Microsoft.FSharp.Core.Unit, int>("Pop invoked on page length %i"), Log.LogType.Trace).Invoke(stackLength);
                            // Publishes the same Pop navigation message on the shared stream as
                            // the other copies.
                            AppEvents.stream.Pub(AppMessage.NewNavigation(NavigationMessage.Pop));
                            return false;
                        }
                        else
                            return true;
                    }
            }
        }
        /// <summary>
        /// Builds the same two-row, one-column Grid as BuildNavigationGrid2. The option must be
        /// Some, since .Value is read without a check. arg fills the Star row and the panel view
        /// goes in the Auto row.
        /// </summary>
        internal static ViewElement BuildNavigationGridAlt(FSharpOption<Tuple<NavigationPanelPage, FSharpFunc<Unit, Unit>>> navigationPanelPage, ViewElement arg, Microsoft.FSharp.Core.Unit unitVar)
        {
            FSharpOption<Tuple<NavigationPanelPage, FSharpFunc<Unit, Unit>>> _pat0 = navigationPanelPage;
            NavigationPanelPage navigationPanelPage_ = _pat0.Value.Item1;
            FSharpList<ViewElement> children = FSharpList<ViewElement>.Cons(arg, FSharpList<ViewElement>.Cons(((Func<ViewElement>)(() =>
            {
                // The panel view function is called with null as the unit value. Its result is
                // placed in row 1.
                ViewElement arg_1 = navigationPanelPage_.view.Invoke(null);
                AttributeKey<int> propKey = ViewAttributes.RowAttribKey;
                int t = 1;
                return arg_1.WithAttribute<int>(propKey, t);
            }))(), FSharpList<ViewElement>.Empty));
            FSharpList<Fabulous.XamarinForms.InputTypes.Dimension> colDefs = FSharpList<Fabulous.XamarinForms.InputTypes.Dimension>.Cons(Fabulous.XamarinForms.InputTypes.Dimension.Star, FSharpList<Fabulous.XamarinForms.InputTypes.Dimension>.Empty);
            // Row 0 is Star and row 1 is Auto, the same split as in BuildNavigationGrid2.
            FSharpList<Fabulous.XamarinForms.InputTypes.Dimension> rowDefs = FSharpList<Fabulous.XamarinForms.InputTypes.Dimension>.Cons(Fabulous.XamarinForms.InputTypes.Dimension.Star, FSharpList<Fabulous.XamarinForms.InputTypes.Dimension>.Cons(Fabulous.XamarinForms.InputTypes.Dimension.Auto, FSharpList<Fabulous.XamarinForms.InputTypes.Dimension>.Empty));
            AttributesBuilder viewAttributes = ((Func<AttributesBuilder>)(() =>
            {
                // The capacity of 5 again matches the number of attributes added.
                AttributesBuilder attribBuilder = new AttributesBuilder(5);
                attribBuilder.Add<Fabulous.XamarinForms.InputTypes.Dimension[]>(ViewAttributes.ColumnDefinitionsAttribKey, ArrayModule.OfList<Fabulous.XamarinForms.InputTypes.Dimension>(colDefs));
                attribBuilder.Add<double>(ViewAttributes.ColumnSpacingAttribKey, 0.0);
                attribBuilder.Add<Fabulous.XamarinForms.InputTypes.Dimension[]>(ViewAttributes.RowDefinitionsAttribKey, ArrayModule.OfList<Fabulous.XamarinForms.InputTypes.Dimension>(rowDefs));
                attribBuilder.Add<double>(ViewAttributes.RowSpacingAttribKey, 0.0);
                attribBuilder.Add<ViewElement[]>(ViewAttributes.ChildrenAttribKey, ArrayModule.OfList<ViewElement>(children));
                return attribBuilder;
            }))();
            // The only difference from BuildNavigationGrid2 is the trio of GridCreatorAlt,
            // GridUpdater52 and AttachedPropertiesUpdater6 passed to ViewElement.Create.
            return ViewElement.Create<global::Xamarin.Forms.Grid>(new AppPageCache.GridCreatorAlt(), new AppPageCache.GridUpdater52(), new AppPageCache.AttachedPropertiesUpdater6(), viewAttributes);
        }
        /// <summary>
        /// A third copy of the pop check. True means nothing was published, and false means a Pop
        /// message went out because the stack held more than one page.
        /// </summary>
        internal static bool CanPopBackstackThird(string pageId, int stackLength, Microsoft.FSharp.Core.Unit unitVar0)
        {
            switch (stackLength - 1)
            {
                case 0:
                    {
                        Log.kprintf<Microsoft.FSharp.Core.Unit>(pageId, (Microsoft.FSharp.Core.PrintfFormat<Microsoft.FSharp.Core.Unit, Microsoft.FSharp.Core.Unit, string, Microsoft.FSharp.Core.Unit>)new Microsoft.FSharp.Core.PrintfFormat<Microsoft.FSharp.Core.Unit, Microsoft.FSharp.Core.Unit, string, Microsoft.FSharp.Core.Unit, Microsoft.FSharp.Core.Unit>("there is 1 item in backstack"), Log.LogType.Trace);
                        return true;
                    }
                default:
                    {
                        // As in the other copies, lengths of 0 or below skip the Pop and return
                        // true.
                        if (stackLength > 1)
                        {
                            Log.kprintf<Microsoft.FSharp.Core.FSharpFunc<int, Microsoft.FSharp.Core.Unit>>(pageId, (Microsoft.FSharp.Core.PrintfFormat<Microsoft.FSharp.Core.FSharpFunc<int, Microsoft.FSharp.Core.Unit>, Microsoft.FSharp.Core.Unit, string, Microsoft.FSharp.Core.Unit>)new Microsoft.FSharp.Core.PrintfFormat<Microsoft.FSharp.Core.FSharpFunc<int, Microsoft.FSharp.Core.Unit>, Microsoft.FSharp.Core.Unit, string, Microsoft.FSharp.Core.Unit, int>("Pop invoked on page length %i"), Log.LogType.Trace).Invoke(stackLength);
                            // Publishing goes through AppEvents.stream, so the actual pop happens
                            // wherever that stream is consumed.
                            AppEvents.stream.Pub(AppMessage.NewNavigation(NavigationMessage.Pop));
                            return false;
                        }
                        else
                            return true;
                    }
            }
        }
        /// <summary>
        /// The same layout as the other grid builders: arg stacked above the panel view in a
        /// Star/Auto two-row Grid with no spacing. It throws if the option is None.
        /// </summary>
        internal static ViewElement BuildNavigationGridThird(FSharpOption<Tuple<NavigationPanelPage, FSharpFunc<Unit, Unit>>> navigationPanelPage, ViewElement arg, Microsoft.FSharp.Core.Unit unitVar)
        {
            FSharpOption<Tuple<NavigationPanelPage, FSharpFunc<Unit, Unit>>> _pat0 = navigationPanelPage;
            NavigationPanelPage navigationPanelPage_ = _pat0.Value.Item1;
            FSharpList<ViewElement> children = FSharpList<ViewElement>.Cons(arg, FSharpList<ViewElement>.Cons(((Func<ViewElement>)(() =>
            {
                // Invoking the view function with null, the unit value, builds a new panel
                // ViewElement on each call.
                ViewElement arg_1 = navigationPanelPage_.view.Invoke(null);
                AttributeKey<int> propKey = ViewAttributes.RowAttribKey;
                int t = 1;
                return arg_1.WithAttribute<int>(propKey, t);
            }))(), FSharpList<ViewElement>.Empty));
            FSharpList<Fabulous.XamarinForms.InputTypes.Dimension> colDefs = FSharpList<Fabulous.XamarinForms.InputTypes.Dimension>.Cons(Fabulous.XamarinForms.InputTypes.Dimension.Star, FSharpList<Fabulous.XamarinForms.InputTypes.Dimension>.Empty);
            // Row 1 is Auto, so its height follows the panel's content. Row 0, the Star row,
            // absorbs any change in that height.
            FSharpList<Fabulous.XamarinForms.InputTypes.Dimension> rowDefs = FSharpList<Fabulous.XamarinForms.InputTypes.Dimension>.Cons(Fabulous.XamarinForms.InputTypes.Dimension.Star, FSharpList<Fabulous.XamarinForms.InputTypes.Dimension>.Cons(Fabulous.XamarinForms.InputTypes.Dimension.Auto, FSharpList<Fabulous.XamarinForms.InputTypes.Dimension>.Empty));
            AttributesBuilder viewAttributes = ((Func<AttributesBuilder>)(() =>
            {
                AttributesBuilder attribBuilder = new AttributesBuilder(5);
                attribBuilder.Add<Fabulous.XamarinForms.InputTypes.Dimension[]>(ViewAttributes.ColumnDefinitionsAttribKey, ArrayModule.OfList<Fabulous.XamarinForms.InputTypes.Dimension>(colDefs));
                attribBuilder.Add<double>(ViewAttributes.ColumnSpacingAttribKey, 0.0);
                attribBuilder.Add<Fabulous.XamarinForms.InputTypes.Dimension[]>(ViewAttributes.RowDefinitionsAttribKey, ArrayModule.OfList<Fabulous.XamarinForms.InputTypes.Dimension>(rowDefs));
                attribBuilder.Add<double>(ViewAttributes.RowSpacingAttribKey, 0.0);
                attribBuilder.Add<ViewElement[]>(ViewAttributes.ChildrenAttribKey, ArrayModule.OfList<ViewElement>(children));
                return attribBuilder;
            }))();
            // Uses GridCreatorThird, GridUpdater42 and AttachedPropertiesUpdater5. All other
            // attributes match the other builders.
            return ViewElement.Create<global::Xamarin.Forms.Grid>(new AppPageCache.GridCreatorThird(), new AppPageCache.GridUpdater42(), new AppPageCache.AttachedPropertiesUpdater5(), viewAttributes);
        }
        /// <summary>
        /// A fourth copy of the pop check, with the same outcomes: a stack of 1 returns true, a
        /// larger stack publishes Pop and returns false, and 0 or below returns true.
        /// </summary>
        internal static bool CanPopBackstackFourth(string pageId, int stackLength, Microsoft.FSharp.Core.Unit unitVar0)
        {
            switch (stackLength - 1)
            {
                case 0:
                    {
                        Log.kprintf<Microsoft.FSharp.Core.Unit>(pageId, (Microsoft.FSharp.Core.PrintfFormat<Microsoft.FSharp.Core.Unit, Microsoft.FSharp.Core.Unit, string, Microsoft.FSharp.Core.Unit>)new Microsoft.FSharp.Core.PrintfFormat<Microsoft.FSharp.Core.Unit, Microsoft.FSharp.Core.Unit, string, Microsoft.FSharp.Core.Unit, Microsoft.FSharp.Core.Unit>("there is 1 item in backstack"), Log.LogType.Trace);
                        return true;
                    }
                default:
                    {
                        if (stackLength > 1)
                        {
                            // For a stack of 2 this logs "Pop invoked on page length 2" before the
                            // Pop is published.
                            Log.kprintf<Microsoft.FSharp.Core.FSharpFunc<int, Microsoft.FSharp.Core.Unit>>(pageId, (Microsoft.FSharp.Core.PrintfFormat<Microsoft.FSharp.Core.FSharpFunc<int, Microsoft.FSharp.Core.Unit>, Microsoft.FSharp.Core.Unit, string, Microsoft.FSharp.Core.Unit>)new Microsoft.FSharp.Core.PrintfFormat<Microsoft.FSharp.Core.FSharpFunc<int, Microsoft.FSharp.Core.Unit>, Microsoft.FSharp.Core.Unit, string, Microsoft.FSharp.Core.Unit, int>("Pop invoked on page length %i"), Log.LogType.Trace).Invoke(stackLength);
                            AppEvents.stream.Pub(AppMessage.NewNavigation(NavigationMessage.Pop));
                            return false;
                        }
                        else
                            return true;
                    }
            }
        }
        /// <summary>
        /// Same grid as the other builders. The option must be Some, and Item2 of the tuple is not
        /// used.
        /// </summary>
        internal static ViewElement BuildNavigationGridFourth(FSharpOption<Tuple<NavigationPanelPage, FSharpFunc<Unit, Unit>>> navigationPanelPage, ViewElement arg, Microsoft.FSharp.Core.Unit unitVar)
        {
            FSharpOption<Tuple<NavigationPanelPage, FSharpFunc<Unit, Unit>>> _pat0 = navigationPanelPage;
            NavigationPanelPage navigationPanelPage_ = _pat0.Value.Item1;
            FSharpList<ViewElement> children = FSharpList<ViewElement>.Cons(arg, FSharpList<ViewElement>.Cons(((Func<ViewElement>)(() =>
            {
                // The panel view is rebuilt from its function on every call, using null as the
                // unit argument.
                ViewElement arg_1 = navigationPanelPage_.view.Invoke(null);
                AttributeKey<int> propKey = ViewAttributes.RowAttribKey;
                int t = 1;
                return arg_1.WithAttribute<int>(propKey, t);
            }))(), FSharpList<ViewElement>.Empty));
            FSharpList<Fabulous.XamarinForms.InputTypes.Dimension> colDefs = FSharpList<Fabulous.XamarinForms.InputTypes.Dimension>.Cons(Fabulous.XamarinForms.InputTypes.Dimension.Star, FSharpList<Fabulous.XamarinForms.InputTypes.Dimension>.Empty);
            // A Star row above an Auto row, matching the other builders.
            FSharpList<Fabulous.XamarinForms.InputTypes.Dimension> rowDefs = FSharpList<Fabulous.XamarinForms.InputTypes.Dimension>.Cons(Fabulous.XamarinForms.InputTypes.Dimension.Star, FSharpList<Fabulous.XamarinForms.InputTypes.Dimension>.Cons(Fabulous.XamarinForms.InputTypes.Dimension.Auto, FSharpList<Fabulous.XamarinForms.InputTypes.Dimension>.Empty));
            AttributesBuilder viewAttributes = ((Func<AttributesBuilder>)(() =>
            {
                // Five attributes are added, matching the builder capacity.
                AttributesBuilder attribBuilder = new AttributesBuilder(5);
                attribBuilder.Add<Fabulous.XamarinForms.InputTypes.Dimension[]>(ViewAttributes.ColumnDefinitionsAttribKey, ArrayModule.OfList<Fabulous.XamarinForms.InputTypes.Dimension>(colDefs));
                attribBuilder.Add<double>(ViewAttributes.ColumnSpacingAttribKey, 0.0);
                attribBuilder.Add<Fabulous.XamarinForms.InputTypes.Dimension[]>(ViewAttributes.RowDefinitionsAttribKey, ArrayModule.OfList<Fabulous.XamarinForms.InputTypes.Dimension>(rowDefs));
                attribBuilder.Add<double>(ViewAttributes.RowSpacingAttribKey, 0.0);
                attribBuilder.Add<ViewElement[]>(ViewAttributes.ChildrenAttribKey, ArrayModule.OfList<ViewElement>(children));
                return attribBuilder;
            }))();
            // The distinct trio here is GridCreatorFourth, GridUpdater32 and
            // AttachedPropertiesUpdater4.
            return ViewElement.Create<global::Xamarin.Forms.Grid>(new AppPageCache.GridCreatorFourth(), new AppPageCache.GridUpdater32(), new AppPageCache.AttachedPropertiesUpdater4(), viewAttributes);
        }
        /// <summary>
        /// The fifth copy of the pop check, with the same three outcomes. A length of 1 returns
        /// true with a trace log, a length above 1 publishes Pop and returns false, and 0 or below
        /// returns true without logging.
        /// </summary>
        internal static bool CanPopBackstackFifth(string pageId, int stackLength, Microsoft.FSharp.Core.Unit unitVar0)
        {
            switch (stackLength - 1)
            {
                case 0:
                    {
                        Log.kprintf<Microsoft.FSharp.Core.Unit>(pageId, (Microsoft.FSharp.Core.PrintfFormat<Microsoft.FSharp.Core.Unit, Microsoft.FSharp.Core.Unit, string, Microsoft.FSharp.Core.Unit>)new Microsoft.FSharp.Core.PrintfFormat<Microsoft.FSharp.Core.Unit, Microsoft.FSharp.Core.Unit, string, Microsoft.FSharp.Core.Unit, Microsoft.FSharp.Core.Unit>("there is 1 item in backstack"), Log.LogType.Trace);
                        return true;
                    }
                default:
                    {
                        // This test stops an empty or negative stack length from triggering a Pop
                        // through the default branch.
                        if (stackLength > 1)
                        {
                            Log.kprintf<Microsoft.FSharp.Core.FSharpFunc<int, Microsoft.FSharp.Core.Unit>>(pageId, (Microsoft.FSharp.Core.PrintfFormat<Microsoft.FSharp.Core.FSharpFunc<int, Microsoft.FSharp.Core.Unit>, Microsoft.FSharp.Core.Unit, string, Microsoft.FSharp.Core.Unit>)new Microsoft.FSharp.Core.PrintfFormat<Microsoft.FSharp.Core.FSharpFunc<int, Microsoft.FSharp.Core.Unit>, Microsoft.FSharp.Core.Unit, string, Microsoft.FSharp.Core.Unit, int>("Pop invoked on page length %i"), Log.LogType.Trace).Invoke(stackLength);
                            // The Pop is published only after the trace log has recorded the stack
                            // length.
                            AppEvents.stream.Pub(AppMessage.NewNavigation(NavigationMessage.Pop));
                            return false;
                        }
                        else
                            return true;
                    }
            }
        }
    }
}
