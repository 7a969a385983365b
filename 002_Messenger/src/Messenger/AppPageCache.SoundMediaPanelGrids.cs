/*
 * Builds Fabulous Grid view elements that stack a content element above a navigation panel, and
 * decides whether a back action should publish a navigation Pop. The five Build…Grid methods take
 * the same inputs and produce the same layout: the caller's content fills a star-sized row 0, and
 * the view of the NavigationPanelPage held in the option sits in an auto-sized row 1, with no
 * spacing. They differ only in the factory, updater and attached-properties updater types passed
 * to ViewElement.Create. The four Should…Pop methods share one rule: a stack longer than one
 * publishes Pop on AppEvents.stream and returns false, and otherwise they return true.
 */
using System;
using Xamarin.Forms;

using Microsoft.FSharp.Core;
using Microsoft.FSharp.Collections;
using Fabulous;
using Fabulous.XamarinForms;


namespace Messenger
{
    public static partial class AppPageCache
    {
		/// <summary>
		///Uses <paramref name="arg"/> and the navigation panel of <paramref name="navigationPanelPage"/> as children of one Grid. 
		///The navigation panel goes in the second row
		/// </summary>
		internal static Fabulous.ViewElement BuildNavigationGrid(FSharpOption<Tuple<NavigationPanelPage, FSharpFunc<Microsoft.FSharp.Core.Unit, Microsoft.FSharp.Core.Unit>>> navigationPanelPage, Fabulous.ViewElement arg, Microsoft.FSharp.Core.Unit unitVar)
		{
			// The option must be Some. F# represents None as null, so reading Value on None throws
			// before any element is built.
			FSharpOption<Tuple<NavigationPanelPage, FSharpFunc<Microsoft.FSharp.Core.Unit, Microsoft.FSharp.Core.Unit>>> pageProp = navigationPanelPage;
			NavigationPanelPage _arg_1 = pageProp.Value.Item1;

			// The content goes first with no Row attribute, so it lands in row 0, and the panel is
			// pinned to row 1. Null is passed to view because F# Unit is null at runtime.
			FSharpList<Fabulous.ViewElement> children = FSharpList<Fabulous.ViewElement>.Cons(arg, FSharpList<Fabulous.ViewElement>.Cons(_arg_1.view.Invoke(null).WithAttribute<int>(ViewAttributes.RowAttribKey, 1), FSharpList<Fabulous.ViewElement>.Empty));
			// A single star column makes both children span the full width of the grid.
			FSharpList<Fabulous.XamarinForms.InputTypes.Dimension> columnDefs = FSharpList<Fabulous.XamarinForms.InputTypes.Dimension>.Cons(Fabulous.XamarinForms.InputTypes.Dimension.Star, FSharpList<Fabulous.XamarinForms.InputTypes.Dimension>.Empty);
			// Row 0 is star-sized and takes whatever height is left, and row 1 is Auto and sizes
			// to the panel. For example, in a grid 800 units tall with a panel 60 units tall, the
			// content gets 740.
			FSharpList<Fabulous.XamarinForms.InputTypes.Dimension> rowDefs = FSharpList<Fabulous.XamarinForms.InputTypes.Dimension>.Cons(Fabulous.XamarinForms.InputTypes.Dimension.Star, FSharpList<Fabulous.XamarinForms.InputTypes.Dimension>.Cons(Fabulous.XamarinForms.InputTypes.Dimension.Auto, FSharpList<Fabulous.XamarinForms.InputTypes.Dimension>.Empty));

			AttributesBuilder attribs;
			// The capacity 5 matches the five Add calls below, so keep the two in step when adding
			// or removing attributes.
			AttributesBuilder builder = new AttributesBuilder(5 /* size */);
			builder.Add<Fabulous.XamarinForms.InputTypes.Dimension[]>(ViewAttributes.ColumnDefinitionsAttribKey, ArrayModule.OfList<Fabulous.XamarinForms.InputTypes.Dimension>(columnDefs));
			builder.Add<double>(ViewAttributes.ColumnSpacingAttribKey, (double)0);
			builder.Add<Fabulous.XamarinForms.InputTypes.Dimension[]>(ViewAttributes.RowDefinitionsAttribKey, ArrayModule.OfList<Fabulous.XamarinForms.InputTypes.Dimension>(rowDefs));
			// With zero row spacing the panel sits flush against the content, and the star row
			// receives the whole remainder.
			builder.Add<double>(ViewAttributes.RowSpacingAttribKey, (double)0);
			// ArrayModule.OfList turns the F# lists into the arrays these attribute keys take. The
			// children array keeps its order: content first, panel second.
			builder.Add<Fabulous.ViewElement[]>(ViewAttributes.ChildrenAttribKey, ArrayModule.OfList<Fabulous.ViewElement>(children));
			attribs = builder;
			// Fabulous calls the factory to create the Grid. It calls the updater with the
			// previous element (ValueNone on first render) and this one to apply attribute
			// changes, and the attached-properties updater per child index to apply values such as
			// Row.
			return Fabulous.ViewElement.Create<Grid>((FSharpFunc<Microsoft.FSharp.Core.Unit, Grid>) new AppPageCache.GridFactory112(), (FSharpFunc<FSharpValueOption<ViewElement>, FSharpFunc<ViewElement, FSharpFunc<Grid, Microsoft.FSharp.Core.Unit>>>) new AppPageCache.GridUpdater112(), (FSharpFunc<int, FSharpFunc<FSharpValueOption<ViewElement>, FSharpFunc<ViewElement, FSharpFunc<object, Microsoft.FSharp.Core.Unit>>>>) new AppPageCache.AttachedPropertiesUpdater12(), attribs);
		}

		/// <summary>
		/// Returns true when stackLength is 1 or less, and false after publishing Pop when it is
		/// more; pageId is passed to the logger with each message. For example, 3 logs "Pop invoked
		/// on page length 3", publishes Pop and returns false; 1 logs the one-item message and
		/// returns true; 0 or a negative value returns true with no log.
		/// </summary>
		internal static bool ShouldHandleBackPop(string pageId, int stackLength, Microsoft.FSharp.Core.Unit unitVar0)
		{
			// The single-entry case is split off first so it can be logged. Values below 1 also
			// enter this branch, fail the next test and return true silently.
			if (stackLength - 1 != 0)
			{
				if (stackLength > 1)
				{
					// Because the format contains %i, kprintf returns a function taking an int,
					// and invoking it with stackLength emits the trace.
					Log.kprintf<FSharpFunc<int, Microsoft.FSharp.Core.Unit>>(pageId, new PrintfFormat<FSharpFunc<int, Microsoft.FSharp.Core.Unit>, Microsoft.FSharp.Core.Unit, string, Microsoft.FSharp.Core.Unit, int>("Pop invoked on page length %i"), Log.LogType.Trace).Invoke(stackLength);
					// The method requests the pop rather than performing it, by publishing a
					// Navigation Pop message to whatever subscribes to AppEvents.stream.
					AppEvents.stream.Pub(AppMessage.NewNavigation(NavigationMessage.Pop));
					// This is the only path that returns false, so false always means a Pop was
					// published.
					return false;
				}
				else
					return true;
			}
			else
			{
				// This format has no placeholders, so the call itself emits the trace and nothing
				// needs invoking.
				Log.kprintf<Microsoft.FSharp.Core.Unit>(pageId, new PrintfFormat<Microsoft.FSharp.Core.Unit, Microsoft.FSharp.Core.Unit, string, Microsoft.FSharp.Core.Unit, Microsoft.FSharp.Core.Unit>("there is 1 item in backstack"), Log.LogType.Trace);
				return true;
			}
		}

		/// <summary>
		/// Builds the same two-row grid as BuildNavigationGrid: arg above, the panel's view in an
		/// Auto row 1. navigationPanelPage must be Some, or reading Value throws.
		/// </summary>
		internal static Fabulous.ViewElement BuildPanelGrid(FSharpOption<Tuple<NavigationPanelPage, FSharpFunc<Microsoft.FSharp.Core.Unit, Microsoft.FSharp.Core.Unit>>> navigationPanelPage, Fabulous.ViewElement arg, Microsoft.FSharp.Core.Unit unitVar)
		{
			FSharpOption<Tuple<NavigationPanelPage, FSharpFunc<Microsoft.FSharp.Core.Unit, Microsoft.FSharp.Core.Unit>>> pageProp = navigationPanelPage;
			// Only the panel page is needed to render the second child; its view is called with
			// null, which is F# Unit at runtime.
			NavigationPanelPage _arg_1 = pageProp.Value.Item1;

			FSharpList<Fabulous.ViewElement> children = FSharpList<Fabulous.ViewElement>.Cons(arg, FSharpList<Fabulous.ViewElement>.Cons(_arg_1.view.Invoke(null).WithAttribute<int>(Fabulous.XamarinForms.ViewAttributes.RowAttribKey, 1), FSharpList<Fabulous.ViewElement>.Empty));
			FSharpList<Fabulous.XamarinForms.InputTypes.Dimension> columnDefs = FSharpList<Fabulous.XamarinForms.InputTypes.Dimension>.Cons(Fabulous.XamarinForms.InputTypes.Dimension.Star, FSharpList<Fabulous.XamarinForms.InputTypes.Dimension>.Empty);
			// Star then Auto: the content absorbs spare height and the panel keeps its natural
			// height at the bottom.
			FSharpList<Fabulous.XamarinForms.InputTypes.Dimension> rowDefs = FSharpList<Fabulous.XamarinForms.InputTypes.Dimension>.Cons(Fabulous.XamarinForms.InputTypes.Dimension.Star, FSharpList<Fabulous.XamarinForms.InputTypes.Dimension>.Cons(Fabulous.XamarinForms.InputTypes.Dimension.Auto, FSharpList<Fabulous.XamarinForms.InputTypes.Dimension>.Empty));

			AttributesBuilder attribs;
			// Five slots for the five attributes added below.
			AttributesBuilder builder = new AttributesBuilder(5 /* size */);
			builder.Add<Fabulous.XamarinForms.InputTypes.Dimension[]>(ViewAttributes.ColumnDefinitionsAttribKey, ArrayModule.OfList<Fabulous.XamarinForms.InputTypes.Dimension>(columnDefs));
			builder.Add<double>(ViewAttributes.ColumnSpacingAttribKey, (double)0);
			builder.Add<Fabulous.XamarinForms.InputTypes.Dimension[]>(ViewAttributes.RowDefinitionsAttribKey, ArrayModule.OfList<Fabulous.XamarinForms.InputTypes.Dimension>(rowDefs));
			builder.Add<double>(ViewAttributes.RowSpacingAttribKey, (double)0);
			builder.Add<Fabulous.ViewElement[]>(ViewAttributes.ChildrenAttribKey, ArrayModule.OfList<Fabulous.ViewElement>(children));
			attribs = builder;
			// The GridFactory102, GridUpdater102 and AttachedPropertiesUpdater11 instances are
			// what Fabulous uses to create this Grid, update it and apply children's attached
			// values.
			return Fabulous.ViewElement.Create<Grid>((FSharpFunc<Microsoft.FSharp.Core.Unit, Grid>) new AppPageCache.GridFactory102(), (FSharpFunc<FSharpValueOption<ViewElement>, FSharpFunc<ViewElement, FSharpFunc<Grid, Microsoft.FSharp.Core.Unit>>>) new AppPageCache.GridUpdater102(), (FSharpFunc<int, FSharpFunc<FSharpValueOption<ViewElement>, FSharpFunc<ViewElement, FSharpFunc<object, Microsoft.FSharp.Core.Unit>>>>) new AppPageCache.AttachedPropertiesUpdater11(), attribs);
		}

		/// <summary>
		/// Applies the same rule as ShouldHandleBackPop. For example, stackLength 2 logs "Pop
		/// invoked on page length 2", publishes one Pop and returns false, while 1 logs "there is 1
		/// item in backstack" and returns true.
		/// </summary>
		internal static bool ShouldHandleNavPop(string pageId, int stackLength, Microsoft.FSharp.Core.Unit unitVar0)
		{
			if (stackLength - 1 != 0)
			{
				// Reached for any length other than 1; only lengths of 2 or more publish.
				if (stackLength > 1)
				{
					Log.kprintf<FSharpFunc<int, Microsoft.FSharp.Core.Unit>>(pageId, new PrintfFormat<FSharpFunc<int, Microsoft.FSharp.Core.Unit>, Microsoft.FSharp.Core.Unit, string, Microsoft.FSharp.Core.Unit, int>("Pop invoked on page length %i"), Log.LogType.Trace).Invoke(stackLength);
					// Each call on this path publishes exactly one Pop message, whatever the stack
					// length.
					AppEvents.stream.Pub(AppMessage.NewNavigation(NavigationMessage.Pop));
					return false;
				}
				else
					return true;
			}
			else
			{
				// The single-entry case is logged and returns true without publishing anything.
				Log.kprintf<Microsoft.FSharp.Core.Unit>(pageId, new PrintfFormat<Microsoft.FSharp.Core.Unit, Microsoft.FSharp.Core.Unit, string, Microsoft.FSharp.Core.Unit, Microsoft.FSharp.Core.Unit>("there is 1 item in backstack"), Log.LogType.Trace);
				return true;
			}
		}

		/// <summary>
		/// Builds the same two-row layout, with content in the star row and the panel in the Auto
		/// row beneath it. navigationPanelPage must be Some.
		/// </summary>
		internal static Fabulous.ViewElement BuildFrameGrid(FSharpOption<Tuple<NavigationPanelPage, FSharpFunc<Microsoft.FSharp.Core.Unit, Microsoft.FSharp.Core.Unit>>> navigationPanelPage, Fabulous.ViewElement arg, Microsoft.FSharp.Core.Unit unitVar)
		{
			FSharpOption<Tuple<NavigationPanelPage, FSharpFunc<Microsoft.FSharp.Core.Unit, Microsoft.FSharp.Core.Unit>>> pageProp = navigationPanelPage;
			NavigationPanelPage _arg_1 = pageProp.Value.Item1;

			// The panel view gets Row 1 explicitly, while arg keeps its own attributes and
			// therefore the grid's default row 0.
			FSharpList<Fabulous.ViewElement> children = FSharpList<Fabulous.ViewElement>.Cons(arg, FSharpList<Fabulous.ViewElement>.Cons(_arg_1.view.Invoke(null).WithAttribute<int>(Fabulous.XamarinForms.ViewAttributes.RowAttribKey, 1), FSharpList<Fabulous.ViewElement>.Empty));
			FSharpList<Fabulous.XamarinForms.InputTypes.Dimension> columnDefs = FSharpList<Fabulous.XamarinForms.InputTypes.Dimension>.Cons(Fabulous.XamarinForms.InputTypes.Dimension.Star, FSharpList<Fabulous.XamarinForms.InputTypes.Dimension>.Empty);
			FSharpList<Fabulous.XamarinForms.InputTypes.Dimension> rowDefs = FSharpList<Fabulous.XamarinForms.InputTypes.Dimension>.Cons(Fabulous.XamarinForms.InputTypes.Dimension.Star, FSharpList<Fabulous.XamarinForms.InputTypes.Dimension>.Cons(Fabulous.XamarinForms.InputTypes.Dimension.Auto, FSharpList<Fabulous.XamarinForms.InputTypes.Dimension>.Empty));

			AttributesBuilder attribs;
			// Capacity 5 covers the column definitions, column spacing, row definitions, row
			// spacing and children added next.
			AttributesBuilder builder = new AttributesBuilder(5 /* size */);
			builder.Add<Fabulous.XamarinForms.InputTypes.Dimension[]>(ViewAttributes.ColumnDefinitionsAttribKey, ArrayModule.OfList<Fabulous.XamarinForms.InputTypes.Dimension>(columnDefs));
			builder.Add<double>(ViewAttributes.ColumnSpacingAttribKey, (double)0);
			builder.Add<Fabulous.XamarinForms.InputTypes.Dimension[]>(ViewAttributes.RowDefinitionsAttribKey, ArrayModule.OfList<Fabulous.XamarinForms.InputTypes.Dimension>(rowDefs));
			builder.Add<double>(ViewAttributes.RowSpacingAttribKey, (double)0);
			builder.Add<Fabulous.ViewElement[]>(ViewAttributes.ChildrenAttribKey, ArrayModule.OfList<Fabulous.ViewElement>(children));
			attribs = builder;
			// FrameGridFactory, FrameGridUpdater and AttachedPropertiesUpdater10 are the create,
			// update and attached-property callbacks for this element.
			return Fabulous.ViewElement.Create<Grid>((FSharpFunc<Microsoft.FSharp.Core.Unit, Grid>) new AppPageCache.FrameGridFactory(), (FSharpFunc<FSharpValueOption<ViewElement>, FSharpFunc<ViewElement, FSharpFunc<Grid, Microsoft.FSharp.Core.Unit>>>) new AppPageCache.FrameGridUpdater(), (FSharpFunc<int, FSharpFunc<FSharpValueOption<ViewElement>, FSharpFunc<ViewElement, FSharpFunc<object, Microsoft.FSharp.Core.Unit>>>>) new AppPageCache.AttachedPropertiesUpdater10(), attribs);
		}

		/// <summary>
		/// Applies the same rule as the other Should…Pop methods: true for a length of 1 or less,
		/// and false after publishing Pop for a greater length.
		/// </summary>
		internal static bool ShouldHandleStackPop(string pageId, int stackLength, Microsoft.FSharp.Core.Unit unitVar0)
		{
			// int.MinValue - 1 wraps to int.MaxValue, which still differs from 0 and then fails
			// the > 1 test, so it returns true.
			if (stackLength - 1 != 0)
			{
				if (stackLength > 1)
				{
					Log.kprintf<FSharpFunc<int, Microsoft.FSharp.Core.Unit>>(pageId, new PrintfFormat<FSharpFunc<int, Microsoft.FSharp.Core.Unit>, Microsoft.FSharp.Core.Unit, string, Microsoft.FSharp.Core.Unit, int>("Pop invoked on page length %i"), Log.LogType.Trace).Invoke(stackLength);
					// Publishing happens after the trace, so the log line precedes any handling of
					// the Pop message.
					AppEvents.stream.Pub(AppMessage.NewNavigation(NavigationMessage.Pop));
					return false;
				}
				else
					return true;
			}
			else
			{
				// This message is the one that distinguishes a length of exactly 1 from lengths
				// below 1, which are not logged.
				Log.kprintf<Microsoft.FSharp.Core.Unit>(pageId, new PrintfFormat<Microsoft.FSharp.Core.Unit, Microsoft.FSharp.Core.Unit, string, Microsoft.FSharp.Core.Unit, Microsoft.FSharp.Core.Unit>("there is 1 item in backstack"), Log.LogType.Trace);
				return true;
			}
		}

		/// <summary>
		/// Builds the same content-over-panel grid. navigationPanelPage must be Some; arg is placed
		/// unchanged in row 0.
		/// </summary>
		internal static Fabulous.ViewElement BuildContainerGrid(FSharpOption<Tuple<NavigationPanelPage, FSharpFunc<Microsoft.FSharp.Core.Unit, Microsoft.FSharp.Core.Unit>>> navigationPanelPage, Fabulous.ViewElement arg, Microsoft.FSharp.Core.Unit unitVar)
		{
			FSharpOption<Tuple<NavigationPanelPage, FSharpFunc<Microsoft.FSharp.Core.Unit, Microsoft.FSharp.Core.Unit>>> pageProp = navigationPanelPage;
			NavigationPanelPage _arg_1 = pageProp.Value.Item1;

			// Child order decides the array order only; vertical placement comes from the Row
			// attributes, not from position in the list.
			FSharpList<Fabulous.ViewElement> children = FSharpList<Fabulous.ViewElement>.Cons(arg, FSharpList<Fabulous.ViewElement>.Cons(_arg_1.view.Invoke(null).WithAttribute<int>(Fabulous.XamarinForms.ViewAttributes.RowAttribKey, 1), FSharpList<Fabulous.ViewElement>.Empty));
			FSharpList<Fabulous.XamarinForms.InputTypes.Dimension> columnDefs = FSharpList<Fabulous.XamarinForms.InputTypes.Dimension>.Cons(Fabulous.XamarinForms.InputTypes.Dimension.Star, FSharpList<Fabulous.XamarinForms.InputTypes.Dimension>.Empty);
			// Two row definitions match the two children: row 0 Star, row 1 Auto.
			FSharpList<Fabulous.XamarinForms.InputTypes.Dimension> rowDefs = FSharpList<Fabulous.XamarinForms.InputTypes.Dimension>.Cons(Fabulous.XamarinForms.InputTypes.Dimension.Star, FSharpList<Fabulous.XamarinForms.InputTypes.Dimension>.Cons(Fabulous.XamarinForms.InputTypes.Dimension.Auto, FSharpList<Fabulous.XamarinForms.InputTypes.Dimension>.Empty));

			AttributesBuilder attribs;
			AttributesBuilder builder = new AttributesBuilder(5 /* size */);
			builder.Add<Fabulous.XamarinForms.InputTypes.Dimension[]>(ViewAttributes.ColumnDefinitionsAttribKey, ArrayModule.OfList<Fabulous.XamarinForms.InputTypes.Dimension>(columnDefs));
			builder.Add<double>(ViewAttributes.ColumnSpacingAttribKey, (double)0);
			builder.Add<Fabulous.XamarinForms.InputTypes.Dimension[]>(ViewAttributes.RowDefinitionsAttribKey, ArrayModule.OfList<Fabulous.XamarinForms.InputTypes.Dimension>(rowDefs));
			builder.Add<double>(ViewAttributes.RowSpacingAttribKey, (double)0);
			builder.Add<Fabulous.ViewElement[]>(ViewAttributes.ChildrenAttribKey, ArrayModule.OfList<Fabulous.ViewElement>(children));
			attribs = builder;
			// ContainerGridFactory, ContainerGridUpdater and AttachedPropertiesUpdater9 are the
			// create, update and attached-property callbacks Fabulous uses for this Grid.
			return Fabulous.ViewElement.Create<Grid>((FSharpFunc<Microsoft.FSharp.Core.Unit, Grid>) new AppPageCache.ContainerGridFactory(), (FSharpFunc<FSharpValueOption<ViewElement>, FSharpFunc<ViewElement, FSharpFunc<Grid, Microsoft.FSharp.Core.Unit>>>) new AppPageCache.ContainerGridUpdater(), (FSharpFunc<int, FSharpFunc<FSharpValueOption<ViewElement>, FSharpFunc<ViewElement, FSharpFunc<object, Microsoft.FSharp.Core.Unit>>>>) new AppPageCache.AttachedPropertiesUpdater9(), attribs);
		}

		/// <summary>
		/// Applies the same decision as the other Should…Pop methods. For example, stackLength 5
		/// publishes Pop and returns false, and stackLength 1 returns true after logging.
		/// </summary>
		internal static bool ShouldHandleLastPop(string pageId, int stackLength, Microsoft.FSharp.Core.Unit unitVar0)
		{
			if (stackLength - 1 != 0)
			{
				if (stackLength > 1)
				{
					// kprintf is given pageId, the format and the Trace level, and the returned
					// int function is applied to stackLength.
					Log.kprintf<FSharpFunc<int, Microsoft.FSharp.Core.Unit>>(pageId, new PrintfFormat<FSharpFunc<int, Microsoft.FSharp.Core.Unit>, Microsoft.FSharp.Core.Unit, string, Microsoft.FSharp.Core.Unit, int>("Pop invoked on page length %i"), Log.LogType.Trace).Invoke(stackLength);
					AppEvents.stream.Pub(AppMessage.NewNavigation(NavigationMessage.Pop));
					return false;
				}
				else
					return true;
			}
			else
			{
				Log.kprintf<Microsoft.FSharp.Core.Unit>(pageId, new PrintfFormat<Microsoft.FSharp.Core.Unit, Microsoft.FSharp.Core.Unit, string, Microsoft.FSharp.Core.Unit, Microsoft.FSharp.Core.Unit>("there is 1 item in backstack"), Log.LogType.Trace);
				// True here means no Pop was published for this call.
				return true;
			}
		}

		/// <summary>
		/// Builds the same star-over-Auto grid with content above and panel below.
		/// navigationPanelPage must be Some, since its Value is read without a check.
		/// </summary>
		internal static Fabulous.ViewElement BuildLayoutGrid(FSharpOption<Tuple<NavigationPanelPage, FSharpFunc<Microsoft.FSharp.Core.Unit, Microsoft.FSharp.Core.Unit>>> navigationPanelPage, Fabulous.ViewElement arg, Microsoft.FSharp.Core.Unit unitVar)
		{
			FSharpOption<Tuple<NavigationPanelPage, FSharpFunc<Microsoft.FSharp.Core.Unit, Microsoft.FSharp.Core.Unit>>> pageProp = navigationPanelPage;
			NavigationPanelPage _arg_1 = pageProp.Value.Item1;

			// The panel's view is produced fresh on each call by invoking its view function with
			// null (F# Unit).
			FSharpList<Fabulous.ViewElement> children = FSharpList<Fabulous.ViewElement>.Cons(arg, FSharpList<Fabulous.ViewElement>.Cons(_arg_1.view.Invoke(null).WithAttribute<int>(Fabulous.XamarinForms.ViewAttributes.RowAttribKey, 1), FSharpList<Fabulous.ViewElement>.Empty));
			FSharpList<Fabulous.XamarinForms.InputTypes.Dimension> columnDefs = FSharpList<Fabulous.XamarinForms.InputTypes.Dimension>.Cons(Fabulous.XamarinForms.InputTypes.Dimension.Star, FSharpList<Fabulous.XamarinForms.InputTypes.Dimension>.Empty);
			FSharpList<Fabulous.XamarinForms.InputTypes.Dimension> rowDefs = FSharpList<Fabulous.XamarinForms.InputTypes.Dimension>.Cons(Fabulous.XamarinForms.InputTypes.Dimension.Star, FSharpList<Fabulous.XamarinForms.InputTypes.Dimension>.Cons(Fabulous.XamarinForms.InputTypes.Dimension.Auto, FSharpList<Fabulous.XamarinForms.InputTypes.Dimension>.Empty));

			AttributesBuilder attribs;
			// Five attributes follow, filling the builder's capacity exactly.
			AttributesBuilder builder = new AttributesBuilder(5 /* size */);
			builder.Add<Fabulous.XamarinForms.InputTypes.Dimension[]>(ViewAttributes.ColumnDefinitionsAttribKey, ArrayModule.OfList<Fabulous.XamarinForms.InputTypes.Dimension>(columnDefs));
			builder.Add<double>(ViewAttributes.ColumnSpacingAttribKey, (double)0);
			builder.Add<Fabulous.XamarinForms.InputTypes.Dimension[]>(ViewAttributes.RowDefinitionsAttribKey, ArrayModule.OfList<Fabulous.XamarinForms.InputTypes.Dimension>(rowDefs));
			builder.Add<double>(ViewAttributes.RowSpacingAttribKey, (double)0);
			builder.Add<Fabulous.ViewElement[]>(ViewAttributes.ChildrenAttribKey, ArrayModule.OfList<Fabulous.ViewElement>(children));
			attribs = builder;
			// GridFactory72, GridUpdater72 and AttachedPropertiesUpdater8 are the create, update
			// and attached-property callbacks for this element; the layout attributes are the same
			// as in the other builders.
			return Fabulous.ViewElement.Create<Grid>((FSharpFunc<Microsoft.FSharp.Core.Unit, Grid>) new AppPageCache.GridFactory72(), (FSharpFunc<FSharpValueOption<ViewElement>, FSharpFunc<ViewElement, FSharpFunc<Grid, Microsoft.FSharp.Core.Unit>>>) new AppPageCache.GridUpdater72(), (FSharpFunc<int, FSharpFunc<FSharpValueOption<ViewElement>, FSharpFunc<ViewElement, FSharpFunc<object, Microsoft.FSharp.Core.Unit>>>>) new AppPageCache.AttachedPropertiesUpdater8(), attribs);
		}
	}
}
