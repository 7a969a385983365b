/*
 * Holds two kinds of helpers used around page navigation. The check methods take a page id and a
 * stack length; when the stack holds more than one entry they log a trace and publish a Pop
 * navigation message on the shared AppEvents stream. The builder methods place a content element
 * above the view produced by a NavigationPanelPage, inside a one-column, two-row Xamarin.Forms
 * Grid description. The five checks have identical bodies, and so do the four builders, which
 * differ only in the creator and updater objects passed to ViewElement.Create. The methods keep no
 * state of their own, and the trailing Unit parameters carry no data.
 */
using Fabulous;
using Fabulous.XamarinForms;
using Microsoft.FSharp.Core;
using System;
using Xamarin.Forms;
using Microsoft.FSharp.Collections;
using static Fabulous.XamarinForms.InputTypes;
using Messenger.Shared;
using Messenger.Core;

namespace Messenger {

    public static partial class AppPageCache
    {
        /// <summary>
        /// Returns false when it publishes a Pop and true when it does not. Switching on
        /// stackLength - 1 makes case 0 the single-entry stack, so stackLength 1 only logs a trace
        /// and returns true. For stackLength 3 the default branch sees 3 &gt; 1, logs "Pop invoked
        /// on page length 3", publishes the Pop and returns false.
        /// </summary>
        internal static bool ValidatePop(string pageId, int stackLength, Microsoft.FSharp.Core.Unit unitVar0)
        {
            // Unless the project turns on overflow checking, stackLength equal to int.MinValue
            // wraps to int.MaxValue here, which still lands in default and then in the else
            // branch.
            switch (-1 + stackLength)
            {
                case 0:
                    {
                        // The format has no placeholders and its function type is Unit, so no
                        // Invoke follows.
                        Log.kprintf(pageId, new Microsoft.FSharp.Core.PrintfFormat<Unit, Unit, string, Unit, Unit>("there is 1 item in backstack"), Log.LogType.Trace);
                        return true;
                    }
                default:
                    {
                        if ((stackLength > 1))
                        {
                            // The FSharpFunc<int, Unit> type argument makes kprintf return a
                            // function, and Invoke supplies stackLength for the %i placeholder.
                            Log.kprintf(pageId, new Microsoft.FSharp.Core.PrintfFormat<Microsoft.FSharp.Core.FSharpFunc<int, Unit>, Unit, string, Unit, int>("Pop invoked on page length %i"), Log.LogType.Trace).Invoke(stackLength);
                            // The pop is requested through the app-wide event stream rather than
                            // done here, so the actual navigation is left to subscribers of
                            // AppEvents.stream.
                            AppEvents.stream.Pub(AppMessage.NewNavigation(NavigationMessage.Pop));
                            return false;
                        }
                        else
                        {
                            // Reached only for zero or negative lengths, which return true without
                            // logging or publishing.
                            return true;
                        }
                    }
            }
        }

        /// <summary>
        /// Wraps arg in a Grid with the panel view beneath it. The first row is Star, so the
        /// content takes whatever height is left after the Auto second row is sized to the panel
        /// view. The single Star column stretches both children across the full width.
        /// </summary>
        internal static Fabulous.ViewElement BuildPageGrid(
            Microsoft.FSharp.Core.FSharpOption<Tuple<NavigationPanelPage, Microsoft.FSharp.Core.FSharpFunc<Unit, Unit>>> navigationPanelPage,
            Fabulous.ViewElement arg,
            Microsoft.FSharp.Core.Unit unitVar)
        {
            var tupledArg = navigationPanelPage;
            // navigationPanelPage must be Some: F# represents None as null, so reading Value on
            // None throws a NullReferenceException.
            var backButton = tupledArg.Value.Item1;
            // The content gets no Row attribute, so it sits in row 0; the panel is set to row 1.
            // The null argument is F#'s unit value passed to view.
            FSharpList<ViewElement> children = FSharpList<ViewElement>.Cons(arg, FSharpList<ViewElement>.Cons(backButton.view.Invoke(null).WithAttribute<int>(ViewAttributes.RowAttribKey, 1), (FSharpList<ViewElement>.Empty)));
            FSharpList<Dimension> columnDefinitions = FSharpList<Dimension>.Cons(Dimension.Star, (FSharpList<Dimension>.Empty));
            FSharpList<Dimension> rowDefinitions = FSharpList<Dimension>.Cons(Dimension.Star, FSharpList<Dimension>.Cons(Dimension.Auto, (FSharpList<Dimension>.Empty)));
            // The capacity of 5 matches the five attributes added below.
            var attribs = new Fabulous.AttributesBuilder(5);
            attribs.Add<Dimension[]>(ViewAttributes.ColumnDefinitionsAttribKey, Microsoft.FSharp.Collections.ArrayModule.OfList(columnDefinitions));
            // Zero column and row spacing keeps the content and the panel flush against each
            // other.
            attribs.Add<double>(ViewAttributes.ColumnSpacingAttribKey, 0d);
            attribs.Add<Dimension[]>(ViewAttributes.RowDefinitionsAttribKey, Microsoft.FSharp.Collections.ArrayModule.OfList(rowDefinitions));
            attribs.Add<double>(ViewAttributes.RowSpacingAttribKey, 0d);
            // The children array follows list order, with content first and panel second; their
            // rows come from the Row attribute, not from this order.
            attribs.Add<ViewElement[]>(ViewAttributes.ChildrenAttribKey, Microsoft.FSharp.Collections.ArrayModule.OfList(children));
            // The creator, child updater and attached-property updater instances are the only part
            // that differs between the builders in this class.
            return ViewElement.Create<Grid>(new GridCreator2(), new GridChildUpdater(), new GridAttachedPropertiesUpdater(), attribs);
        }
        /// <summary>
        /// Same body as ValidatePop: stackLength 1 logs and returns true, more than 1 publishes a
        /// Pop and returns false, and anything lower returns true silently.
        /// </summary>
        internal static bool ValidateStackPop(string pageId, int stackLength, Microsoft.FSharp.Core.Unit unitVar0)
        {
            switch (-1 + stackLength)
            {
                case 0:
                    {
                        Log.kprintf(pageId, new Microsoft.FSharp.Core.PrintfFormat<Unit, Unit, string, Unit, Unit>("there is 1 item in backstack"), Log.LogType.Trace);
                        return true;
                    }
                default:
                    {
                        if ((stackLength > 1))
                        {
                            Log.kprintf(pageId, new Microsoft.FSharp.Core.PrintfFormat<Microsoft.FSharp.Core.FSharpFunc<int, Unit>, Unit, string, Unit, int>("Pop invoked on page length %i"), Log.LogType.Trace).Invoke(stackLength);
                            // Nothing guards against repeated calls, so each call with stackLength
                            // above 1 publishes another Pop.
                            AppEvents.stream.Pub(AppMessage.NewNavigation(NavigationMessage.Pop));
                            return false;
                        }
                        else
                        {
                            return true;
                        }
                    }
            }
        }

        /// <summary>
        /// Builds the same Star/Auto row layout as BuildPageGrid, with the content in row 0 and the
        /// panel view in row 1.
        /// </summary>
        internal static Fabulous.ViewElement BuildStackPageGrid(
            Microsoft.FSharp.Core.FSharpOption<Tuple<NavigationPanelPage, Microsoft.FSharp.Core.FSharpFunc<Unit, Unit>>> navigationPanelPage,
            Fabulous.ViewElement arg,
            Microsoft.FSharp.Core.Unit unitVar)
        {
            var tupledArg = navigationPanelPage;
            // Like the other builders, this requires Some, because None is null.
            var backButton = tupledArg.Value.Item1;
            FSharpList<ViewElement> children = FSharpList<ViewElement>.Cons(arg, FSharpList<ViewElement>.Cons(backButton.view.Invoke(null).WithAttribute<int>(ViewAttributes.RowAttribKey, 1), (FSharpList<ViewElement>.Empty)));
            FSharpList<Dimension> columnDefinitions = FSharpList<Dimension>.Cons(Dimension.Star, (FSharpList<Dimension>.Empty));
            FSharpList<Dimension> rowDefinitions = FSharpList<Dimension>.Cons(Dimension.Star, FSharpList<Dimension>.Cons(Dimension.Auto, (FSharpList<Dimension>.Empty)));
            var attribs = new Fabulous.AttributesBuilder(5);
            attribs.Add<Dimension[]>(ViewAttributes.ColumnDefinitionsAttribKey, Microsoft.FSharp.Collections.ArrayModule.OfList(columnDefinitions));
            attribs.Add<double>(ViewAttributes.ColumnSpacingAttribKey, 0d);
            attribs.Add<Dimension[]>(ViewAttributes.RowDefinitionsAttribKey, Microsoft.FSharp.Collections.ArrayModule.OfList(rowDefinitions));
            attribs.Add<double>(ViewAttributes.RowSpacingAttribKey, 0d);
            attribs.Add<ViewElement[]>(ViewAttributes.ChildrenAttribKey, Microsoft.FSharp.Collections.ArrayModule.OfList(children));
            // GridFactory142, GridUpdater142 and AttachedPropertiesUpdater15 are the three parts
            // that set this builder apart from the others.
            return ViewElement.Create<Grid>(new GridFactory142(), new GridUpdater142(), new AttachedPropertiesUpdater15(), attribs);
        }
        /// <summary>
        /// Same behaviour as the other checks: for stackLength 2 it logs "Pop invoked on page
        /// length 2", publishes one Pop and returns false.
        /// </summary>
        internal static bool ValidateStackDepth(string pageId, int stackLength, Microsoft.FSharp.Core.Unit unitVar0)
        {
            switch (-1 + stackLength)
            {
                case 0:
                    {
                        Log.kprintf(pageId, new Microsoft.FSharp.Core.PrintfFormat<Unit, Unit, string, Unit, Unit>("there is 1 item in backstack"), Log.LogType.Trace);
                        return true;
                    }
                default:
                    {
                        if ((stackLength > 1))
                        {
                            Log.kprintf(pageId, new Microsoft.FSharp.Core.PrintfFormat<Microsoft.FSharp.Core.FSharpFunc<int, Unit>, Unit, string, Unit, int>("Pop invoked on page length %i"), Log.LogType.Trace).Invoke(stackLength);
                            AppEvents.stream.Pub(AppMessage.NewNavigation(NavigationMessage.Pop));
                            // false signals that a Pop has been published for this call.
                            return false;
                        }
                        else
                        {
                            return true;
                        }
                    }
            }
        }



        /// <summary>
        /// Produces the same two-row, one-column grid; only the factory and updater types passed at
        /// the end differ.
        /// </summary>
        internal static Fabulous.ViewElement BuildPanelPageGrid(
            Microsoft.FSharp.Core.FSharpOption<Tuple<NavigationPanelPage, Microsoft.FSharp.Core.FSharpFunc<Unit, Unit>>> navigationPanelPage,
            Fabulous.ViewElement arg,
            Microsoft.FSharp.Core.Unit unitVar)
        {
            var tupledArg = navigationPanelPage;
            // Requires Some, because reading Value on None fails.
            var backButton = tupledArg.Value.Item1;
            FSharpList<ViewElement> children = FSharpList<ViewElement>.Cons(arg, FSharpList<ViewElement>.Cons(backButton.view.Invoke(null).WithAttribute<int>(ViewAttributes.RowAttribKey, 1), (FSharpList<ViewElement>.Empty)));
            FSharpList<Dimension> columnDefinitions = FSharpList<Dimension>.Cons(Dimension.Star, (FSharpList<Dimension>.Empty));
            FSharpList<Dimension> rowDefinitions = FSharpList<Dimension>.Cons(Dimension.Star, FSharpList<Dimension>.Cons(Dimension.Auto, (FSharpList<Dimension>.Empty)));
            var attribs = new Fabulous.AttributesBuilder(5);
            attribs.Add<Dimension[]>(ViewAttributes.ColumnDefinitionsAttribKey, Microsoft.FSharp.Collections.ArrayModule.OfList(columnDefinitions));
            attribs.Add<double>(ViewAttributes.ColumnSpacingAttribKey, 0d);
            attribs.Add<Dimension[]>(ViewAttributes.RowDefinitionsAttribKey, Microsoft.FSharp.Collections.ArrayModule.OfList(rowDefinitions));
            attribs.Add<double>(ViewAttributes.RowSpacingAttribKey, 0d);
            attribs.Add<ViewElement[]>(ViewAttributes.ChildrenAttribKey, Microsoft.FSharp.Collections.ArrayModule.OfList(children));
            // Passes GridFactory132, GridUpdater132 and AttachedPropertiesUpdater14 to create and
            // update the native Grid.
            return ViewElement.Create<Grid>(new GridFactory132(), new GridUpdater132(), new AttachedPropertiesUpdater14(), attribs);
        }
        /// <summary>
        /// Same decision as the other checks: a single-entry stack logs and returns true, a deeper
        /// stack publishes a Pop and returns false, and an empty or negative length returns true.
        /// </summary>
        internal static bool ValidatePageStack(string pageId, int stackLength, Microsoft.FSharp.Core.Unit unitVar0)
        {
            switch (-1 + stackLength)
            {
                case 0:
                    {
                        Log.kprintf(pageId, new Microsoft.FSharp.Core.PrintfFormat<Unit, Unit, string, Unit, Unit>("there is 1 item in backstack"), Log.LogType.Trace);
                        return true;
                    }
                default:
                    {
                        if ((stackLength > 1))
                        {
                            Log.kprintf(pageId, new Microsoft.FSharp.Core.PrintfFormat<Microsoft.FSharp.Core.FSharpFunc<int, Unit>, Unit, string, Unit, int>("Pop invoked on page length %i"), Log.LogType.Trace).Invoke(stackLength);
                            // The Pop message carries no target, so every Pop published here asks
                            // for one step back, whatever the page id.
                            AppEvents.stream.Pub(AppMessage.NewNavigation(NavigationMessage.Pop));
                            return false;
                        }
                        else
                        {
                            return true;
                        }
                    }
            }
        }
        /// <summary>
        /// Lays out arg over the panel view in the same Star/Auto rows with zero spacing as the
        /// other builders.
        /// </summary>
        internal static Fabulous.ViewElement BuildHeaderPageGrid(
            Microsoft.FSharp.Core.FSharpOption<Tuple<NavigationPanelPage, Microsoft.FSharp.Core.FSharpFunc<Unit, Unit>>> navigationPanelPage,
            Fabulous.ViewElement arg,
            Microsoft.FSharp.Core.Unit unitVar)
        {
            var tupledArg = navigationPanelPage;
            // Requires Some, because None is null.
            var backButton = tupledArg.Value.Item1;
            FSharpList<ViewElement> children = FSharpList<ViewElement>.Cons(arg, FSharpList<ViewElement>.Cons(backButton.view.Invoke(null).WithAttribute<int>(ViewAttributes.RowAttribKey, 1), (FSharpList<ViewElement>.Empty)));
            FSharpList<Dimension> columnDefinitions = FSharpList<Dimension>.Cons(Dimension.Star, (FSharpList<Dimension>.Empty));
            FSharpList<Dimension> rowDefinitions = FSharpList<Dimension>.Cons(Dimension.Star, FSharpList<Dimension>.Cons(Dimension.Auto, (FSharpList<Dimension>.Empty)));
            var attribs = new Fabulous.AttributesBuilder(5);
            attribs.Add<Dimension[]>(ViewAttributes.ColumnDefinitionsAttribKey, Microsoft.FSharp.Collections.ArrayModule.OfList(columnDefinitions));
            attribs.Add<double>(ViewAttributes.ColumnSpacingAttribKey, 0d);
            attribs.Add<Dimension[]>(ViewAttributes.RowDefinitionsAttribKey, Microsoft.FSharp.Collections.ArrayModule.OfList(rowDefinitions));
            attribs.Add<double>(ViewAttributes.RowSpacingAttribKey, 0d);
            attribs.Add<ViewElement[]>(ViewAttributes.ChildrenAttribKey, Microsoft.FSharp.Collections.ArrayModule.OfList(children));
            // GridFactory122, GridUpdater122 and AttachedPropertiesUpdater13 are the parts that
            // differ from the other builders.
            return ViewElement.Create<Grid>(new GridFactory122(), new GridUpdater122(), new AttachedPropertiesUpdater13(), attribs);
        }
        /// <summary>
        /// Same body as the other checks. pageId is used only as the log key, so it does not change
        /// which branch runs.
        /// </summary>
        internal static bool ValidateNavigationStack(string pageId, int stackLength, Microsoft.FSharp.Core.Unit unitVar0)
        {
            switch (-1 + stackLength)
            {
                case 0:
                    {
                        Log.kprintf(pageId, new Microsoft.FSharp.Core.PrintfFormat<Unit, Unit, string, Unit, Unit>("there is 1 item in backstack"), Log.LogType.Trace);
                        return true;
                    }
                default:
                    {
                        if ((stackLength > 1))
                        {
                            Log.kprintf(pageId, new Microsoft.FSharp.Core.PrintfFormat<Microsoft.FSharp.Core.FSharpFunc<int, Unit>, Unit, string, Unit, int>("Pop invoked on page length %i"), Log.LogType.Trace).Invoke(stackLength);
                            // A Pop is published only when stackLength is greater than 1, which
                            // leaves a single root page in place.
                            AppEvents.stream.Pub(AppMessage.NewNavigation(NavigationMessage.Pop));
                            return false;
                        }
                        else
                        {
                            return true;
                        }
                    }
            }
        }
    }
}
