/*
 * Decides whether a page's own navigation should pop, and builds a two-row grid that puts a page's
 * content above a navigation panel. Every TryPopBackstack variant has the same logic: a stack
 * length of one is logged and returns true, a length above one is logged, publishes a Pop
 * navigation message on AppEvents.stream and returns false, and zero or negative lengths return
 * true without logging. Every grid builder takes the panel out of a Some option and lays its view
 * under the given element. The builders differ only in the factory and updater instances they pass
 * to ViewElement.Create.
 */
using System;
using Fabulous;
using Xamarin.Forms;
using static Fabulous.XamarinForms.View;
using System.Diagnostics;
using Xamarin.Forms.Internals;
using Fabulous.XamarinForms;
using System.Collections.Concurrent;
using Microsoft.FSharp.Core;
using Microsoft.FSharp.Collections;
using System.Diagnostics.CodeAnalysis;

namespace Messenger {
	public static partial class AppPageCache
	{
		/// <summary>
		/// Returns false only when it has itself asked for a pop, so true means no Pop message was
		/// published by this call; pageId is used only as the logging tag.
		/// </summary>
		internal static bool TryPopBackstack(string pageId, int stackLength, Unit unitVar0)
		{
			// With a length of 1 there is nothing beneath the current page, so no Pop is sent and
			// the caller gets true.
			if (stackLength == 1)
			{
				Log.kprintf<Unit>(pageId, new PrintfFormat<Unit, Unit, string, Unit, Unit>("there is 1 item in backstack"), Log.LogType.Trace);
				return true;
			}
			if (stackLength > 1)
			{
				// The format takes one integer, so kprintf returns a function that is then given
				// stackLength; for a length of 3 it logs "Pop invoked on page length 3".
				Log.kprintf<FSharpFunc<int, Unit>>(pageId, new PrintfFormat<FSharpFunc<int, Unit>, Unit, string, Unit, int>("Pop invoked on page length %i"), Log.LogType.Trace).Invoke(stackLength);
				// The pop is only published here, so the stack changes when a subscriber of the
				// stream handles the message, not before this method returns.
				AppEvents.stream.Pub(AppMessage.NewNavigation(NavigationMessage.Pop));
				return false;
			}
			// Reached for zero or negative lengths, which are treated like a single item but are
			// not logged.
			return true;
		}

		/// <summary>
		/// Precondition: the option must be Some, because F# represents None as null and reading
		/// Value then throws; the unit arguments are ignored.
		/// </summary>
		internal static ViewElement BuildNavigationGrid3(FSharpOption<Tuple<NavigationPanelPage, FSharpFunc<Unit, Unit>>> navigationPanelPage, ViewElement arg, Unit unitVar)
		{
			NavigationPanelPage panel = navigationPanelPage.Value.Item1;
			// The panel's view function is called with null as its unit argument; arg carries no
			// row attribute and so sits in the grid's default row 0, while the panel is placed in
			// row 1.
			ViewElement[] children = { arg, panel.view.Invoke(null).WithAttribute(ViewAttributes.RowAttribKey, 1) };
			InputTypes.Dimension[] columns = { InputTypes.Dimension.Star };
			// The Star row takes all height the Auto row leaves, so the content fills the page and
			// the panel keeps only the height it measures.
			InputTypes.Dimension[] rows = { InputTypes.Dimension.Star, InputTypes.Dimension.Auto };
			// The capacity of 5 matches the five attributes added below.
			var attribs = new AttributesBuilder(5);
			attribs.Add(ViewAttributes.ColumnDefinitionsAttribKey, columns);
			// Zero column and row spacing keep the panel flush against the content with no gap.
			attribs.Add(ViewAttributes.ColumnSpacingAttribKey, 0d);
			attribs.Add(ViewAttributes.RowDefinitionsAttribKey, rows);
			attribs.Add(ViewAttributes.RowSpacingAttribKey, 0d);
			attribs.Add(ViewAttributes.ChildrenAttribKey, children);
			// The factory creates the Xamarin Forms Grid, and the two updaters apply the
			// attributes and the children's row values on later view updates.
			return ViewElement.Create<global::Xamarin.Forms.Grid>(new GridFactory11(), new GridUpdater12(), new GridAttachedPropertiesUpdater12(), attribs);
		}

		/// <summary>
		/// Same checks and results as TryPopBackstack: true for lengths of one or less, false after
		/// publishing Pop for longer stacks.
		/// </summary>
		internal static bool TryPopBackstackSecond(string pageId, int stackLength, Unit unitVar0)
		{
			if (stackLength == 1)
			{
				Log.kprintf<Unit>(pageId, new PrintfFormat<Unit, Unit, string, Unit, Unit>("there is 1 item in backstack"), Log.LogType.Trace);
				return true;
			}
			if (stackLength > 1)
			{
				Log.kprintf<FSharpFunc<int, Unit>>(pageId, new PrintfFormat<FSharpFunc<int, Unit>, Unit, string, Unit, int>("Pop invoked on page length %i"), Log.LogType.Trace).Invoke(stackLength);
				AppEvents.stream.Pub(AppMessage.NewNavigation(NavigationMessage.Pop));
				return false;
			}
			return true;
		}

		/// <summary>
		/// Same layout as BuildNavigationGrid3; only the factory and updater instances passed to
		/// Create differ.
		/// </summary>
		internal static ViewElement BuildNavigationGridSecond(FSharpOption<Tuple<NavigationPanelPage, FSharpFunc<Unit, Unit>>> navigationPanelPage, ViewElement arg, Unit unitVar)
		{
			NavigationPanelPage panel = navigationPanelPage.Value.Item1;
			ViewElement[] children = { arg, panel.view.Invoke(null).WithAttribute(ViewAttributes.RowAttribKey, 1) };
			InputTypes.Dimension[] columns = { InputTypes.Dimension.Star };
			InputTypes.Dimension[] rows = { InputTypes.Dimension.Star, InputTypes.Dimension.Auto };
			var attribs = new AttributesBuilder(5);
			attribs.Add(ViewAttributes.ColumnDefinitionsAttribKey, columns);
			attribs.Add(ViewAttributes.ColumnSpacingAttribKey, 0d);
			attribs.Add(ViewAttributes.RowDefinitionsAttribKey, rows);
			attribs.Add(ViewAttributes.RowSpacingAttribKey, 0d);
			attribs.Add(ViewAttributes.ChildrenAttribKey, children);
			return ViewElement.Create<global::Xamarin.Forms.Grid>(new GridFactory10(), new GridUpdater11(), new GridAttachedPropertiesUpdater11(), attribs);
		}

		/// <summary>
		/// Same logic as TryPopBackstack, including the unlogged true for lengths below one.
		/// </summary>
		internal static bool TryPopBackstackThird(string pageId, int stackLength, Unit unitVar0)
		{
			if (stackLength == 1)
			{
				Log.kprintf<Unit>(pageId, new PrintfFormat<Unit, Unit, string, Unit, Unit>("there is 1 item in backstack"), Log.LogType.Trace);
				return true;
			}
			if (stackLength > 1)
			{
				Log.kprintf<FSharpFunc<int, Unit>>(pageId, new PrintfFormat<FSharpFunc<int, Unit>, Unit, string, Unit, int>("Pop invoked on page length %i"), Log.LogType.Trace).Invoke(stackLength);
				AppEvents.stream.Pub(AppMessage.NewNavigation(NavigationMessage.Pop));
				return false;
			}
			return true;
		}

		/// <summary>
		/// Same two-row layout, created through GridFactory9 and its matching updaters.
		/// </summary>
		internal static ViewElement BuildNavigationGridThird2(FSharpOption<Tuple<NavigationPanelPage, FSharpFunc<Unit, Unit>>> navigationPanelPage, ViewElement arg, Unit unitVar)
		{
			NavigationPanelPage panel = navigationPanelPage.Value.Item1;
			ViewElement[] children = { arg, panel.view.Invoke(null).WithAttribute(ViewAttributes.RowAttribKey, 1) };
			InputTypes.Dimension[] columns = { InputTypes.Dimension.Star };
			InputTypes.Dimension[] rows = { InputTypes.Dimension.Star, InputTypes.Dimension.Auto };
			var attribs = new AttributesBuilder(5);
			attribs.Add(ViewAttributes.ColumnDefinitionsAttribKey, columns);
			attribs.Add(ViewAttributes.ColumnSpacingAttribKey, 0d);
			attribs.Add(ViewAttributes.RowDefinitionsAttribKey, rows);
			attribs.Add(ViewAttributes.RowSpacingAttribKey, 0d);
			attribs.Add(ViewAttributes.ChildrenAttribKey, children);
			return ViewElement.Create<global::Xamarin.Forms.Grid>(new GridFactory9(), new GridUpdater10(), new GridAttachedPropertiesUpdater10(), attribs);
		}

		/// <summary>
		/// Same logic as TryPopBackstack: a Pop message is published only when more than one page
		/// is on the stack.
		/// </summary>
		internal static bool TryPopBackstackFourth(string pageId, int stackLength, Unit unitVar0)
		{
			if (stackLength == 1)
			{
				Log.kprintf<Unit>(pageId, new PrintfFormat<Unit, Unit, string, Unit, Unit>("there is 1 item in backstack"), Log.LogType.Trace);
				return true;
			}
			if (stackLength > 1)
			{
				Log.kprintf<FSharpFunc<int, Unit>>(pageId, new PrintfFormat<FSharpFunc<int, Unit>, Unit, string, Unit, int>("Pop invoked on page length %i"), Log.LogType.Trace).Invoke(stackLength);
				AppEvents.stream.Pub(AppMessage.NewNavigation(NavigationMessage.Pop));
				return false;
			}
			return true;
		}

		/// <summary>
		/// Same two-row layout, created through GridFactory8 and its matching updaters; a None
		/// option fails in the same way.
		/// </summary>
		internal static ViewElement BuildNavigationGridFourth2(FSharpOption<Tuple<NavigationPanelPage, FSharpFunc<Unit, Unit>>> navigationPanelPage, ViewElement arg, Unit unitVar)
		{
			NavigationPanelPage panel = navigationPanelPage.Value.Item1;
			ViewElement[] children = { arg, panel.view.Invoke(null).WithAttribute(ViewAttributes.RowAttribKey, 1) };
			InputTypes.Dimension[] columns = { InputTypes.Dimension.Star };
			InputTypes.Dimension[] rows = { InputTypes.Dimension.Star, InputTypes.Dimension.Auto };
			var attribs = new AttributesBuilder(5);
			attribs.Add(ViewAttributes.ColumnDefinitionsAttribKey, columns);
			attribs.Add(ViewAttributes.ColumnSpacingAttribKey, 0d);
			attribs.Add(ViewAttributes.RowDefinitionsAttribKey, rows);
			attribs.Add(ViewAttributes.RowSpacingAttribKey, 0d);
			attribs.Add(ViewAttributes.ChildrenAttribKey, children);
			return ViewElement.Create<global::Xamarin.Forms.Grid>(new GridFactory8(), new GridUpdater9(), new GridAttachedPropertiesUpdater9(), attribs);
		}

		/// <summary>
		/// Same logic as TryPopBackstack; callers should read false as "a pop was requested".
		/// </summary>
		internal static bool TryPopBackstackFifth(string pageId, int stackLength, Unit unitVar0)
		{
			if (stackLength == 1)
			{
				Log.kprintf<Unit>(pageId, new PrintfFormat<Unit, Unit, string, Unit, Unit>("there is 1 item in backstack"), Log.LogType.Trace);
				return true;
			}
			if (stackLength > 1)
			{
				Log.kprintf<FSharpFunc<int, Unit>>(pageId, new PrintfFormat<FSharpFunc<int, Unit>, Unit, string, Unit, int>("Pop invoked on page length %i"), Log.LogType.Trace).Invoke(stackLength);
				AppEvents.stream.Pub(AppMessage.NewNavigation(NavigationMessage.Pop));
				return false;
			}
			return true;
		}
	}
}
