/*
 * Builds Xamarin.Forms Grid view elements for Fabulous that stack a caller-supplied view above a
 * navigation panel's view, and decides how a back or pop request should be handled for a page's
 * navigation stack. The five Build methods share one body: they take the panel from the option
 * tuple, render it, place it in the bottom row of a one-column, two-row grid, and put the caller's
 * element in the top row. They differ only in the factory, updater and attached-property updater
 * objects passed to ViewElement.Create. The four Handle methods are also identical: they log a
 * trace keyed by the page id, publish a Pop navigation message on AppEvents.stream only when more
 * than one page is stacked, and return a flag telling the caller whether a pop was published.
 */
using Fabulous;
using Fabulous.XamarinForms;
using static Fabulous.XamarinForms.InputTypes;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using System;
using Xamarin.Forms;
namespace Messenger {
  public static partial class AppPageCache {
    /// <summary>
    /// The option must be Some, because the body reads Value directly. Only Item1 of the tuple is
    /// used, so the function in Item2 is ignored here. The trailing Unit parameter lets F# callers
    /// invoke this as a thunk.
    /// </summary>
    internal static Fabulous.ViewElement BuildNavigationGridView(FSharpOption<Tuple<NavigationPanelPage, FSharpFunc<Unit, Unit>>> navigationPanelPage, Fabulous.ViewElement arg, Unit unitVar) {
      var a = navigationPanelPage;
      NavigationPanelPage b = a.Value.Item1;
      FSharpList<Fabulous.ViewElement> viewElementList;
      FSharpList<Fabulous.ViewElement> d = FSharpList<Fabulous.ViewElement>.Empty;
      // The panel's view function is called with null, which is how F# represents unit. Row 1 pins
      // the panel to the second, Auto-sized row.
      Fabulous.ViewElement d1 = b.view.Invoke(null).WithAttribute<int>(ViewAttributes.RowAttribKey, 1);
      viewElementList = FSharpList<Fabulous.ViewElement>.Cons(d1, d);
      Fabulous.ViewElement d2 = arg;
      // Consing arg in front gives the children list [arg; panel]. arg gets no Row attribute, so
      // the Grid default of row 0 places it in the Star row, where it fills whatever height the
      // panel leaves.
      FSharpList<Fabulous.ViewElement> fvesChildren = FSharpList<Fabulous.ViewElement>.Cons(d2, viewElementList);
      FSharpList<Dimension> coldefs;
      FSharpList<Dimension> d3 = FSharpList<Dimension>.Empty;
      Dimension d4 = Dimension.Star;
      coldefs = FSharpList<Dimension>.Cons(d4, d3);
      FSharpList<Dimension> rowdefs;
      FSharpList<Dimension> d5 = FSharpList<Dimension>.Empty;
      Dimension d6 = Dimension.Auto;
      FSharpList<Dimension> d7 = FSharpList<Dimension>.Cons(d6, d5);
      Dimension d8 = Dimension.Star;
      // Cons builds the list front to back, so rowdefs is [Star; Auto]: row 0 stretches and row 1
      // sizes to the panel's content. Swapping these calls would put the panel in the stretching
      // row.
      rowdefs = FSharpList<Dimension>.Cons(d8, d7);
      AttributesBuilder attribBuilder;
      // The capacity of 5 matches the five Add calls below. Adding another attribute means raising
      // this number.
      AttributesBuilder d9 = new AttributesBuilder(5);
      d9.Add<Dimension[]>(ViewAttributes.ColumnDefinitionsAttribKey, ArrayModule.OfList<Dimension>(coldefs));
      // Zero column and row spacing lets the two children touch with no gap between them.
      d9.Add<double>(ViewAttributes.ColumnSpacingAttribKey, 0.0);
      d9.Add<Dimension[]>(ViewAttributes.RowDefinitionsAttribKey, ArrayModule.OfList<Dimension>(rowdefs));
      d9.Add<double>(ViewAttributes.RowSpacingAttribKey, 0.0);
      d9.Add<Fabulous.ViewElement[]>(ViewAttributes.ChildrenAttribKey, ArrayModule.OfList<Fabulous.ViewElement>(fvesChildren));
      attribBuilder = d9;
      // The three objects passed here are what set this method apart from the other Build methods.
      // The attribute builder carries the grid definitions and the children.
      return Fabulous.ViewElement.Create<Grid>(new GridFactory22(), new GridUpdater22(), new AttachedPropertiesUpdater3(), attribBuilder);
    }
    /// <summary>
    /// The switch value is stackLength - 1, so case 0 means exactly one entry. For example,
    /// stackLength 1 takes case 0, logs, and returns true without publishing.
    /// </summary>
    internal static bool HandlePopRequest(string pageId, int stackLength, Unit unitVar0) {
      switch (stackLength - 1) {
        case 0: {
          // Only a trace is written for the single-entry case. No navigation message is sent, so
          // the last page is never popped by this method.
          Log.kprintf<Unit>(pageId, new PrintfFormat<Unit, Unit, string, Unit>( @"there is 1 item in backstack"), Log.LogType.Trace);
          return true;
        }
        default: {
          // The default branch is reached for any stackLength other than 1. With stackLength 3,
          // the switch value is 2, the check passes, the trace reads "Pop invoked on page length
          // 3", a Pop is published, and the method returns false.
          if (stackLength > 1) {
            // kprintf returns a curried function for the %i placeholder, and Invoke supplies
            // stackLength to complete the message.
            Log.kprintf<FSharpFunc<int, Unit>>(pageId, new PrintfFormat<FSharpFunc<int, Unit>, Unit, string, Unit, int>( @"Pop invoked on page length %i"), Log.LogType.Trace).Invoke(stackLength);
            // The pop is requested asynchronously through the app-wide event stream rather than
            // done here. The returned false is the caller's signal that a Pop message went out.
            AppEvents.stream.Pub(AppMessage.NewNavigation(NavigationMessage.Pop));
            return false;
          } else {
            // Zero or negative lengths fall through to here, for example stackLength 0 gives a
            // switch value of -1. They return true silently, with no log and no publish.
            return true;
          }
        }
      }
    }
    /// <summary>
    /// Same layout as BuildNavigationGridView: caller view in the Star row 0, panel in the Auto row
    /// 1, one Star column, zero spacing, and Item1 of a Some option required.
    /// </summary>
    internal static Fabulous.ViewElement BuildNavigationGridLayout(FSharpOption<Tuple<NavigationPanelPage, FSharpFunc<Unit, Unit>>> navigationPanelPage, Fabulous.ViewElement arg, Unit unitVar) {
      var a = navigationPanelPage;
      NavigationPanelPage b = a.Value.Item1;
      FSharpList<Fabulous.ViewElement> viewElementList;
      FSharpList<Fabulous.ViewElement> d = FSharpList<Fabulous.ViewElement>.Empty;
      Fabulous.ViewElement d1 = b.view.Invoke(null).WithAttribute<int>(ViewAttributes.RowAttribKey, 1);
      viewElementList = FSharpList<Fabulous.ViewElement>.Cons(d1, d);
      Fabulous.ViewElement d2 = arg;
      FSharpList<Fabulous.ViewElement> fvesChildren = FSharpList<Fabulous.ViewElement>.Cons(d2, viewElementList);
      FSharpList<Dimension> coldefs;
      FSharpList<Dimension> d3 = FSharpList<Dimension>.Empty;
      Dimension d4 = Dimension.Star;
      coldefs = FSharpList<Dimension>.Cons(d4, d3);
      FSharpList<Dimension> rowdefs;
      FSharpList<Dimension> d5 = FSharpList<Dimension>.Empty;
      Dimension d6 = Dimension.Auto;
      FSharpList<Dimension> d7 = FSharpList<Dimension>.Cons(d6, d5);
      Dimension d8 = Dimension.Star;
      rowdefs = FSharpList<Dimension>.Cons(d8, d7);
      AttributesBuilder attribBuilder;
      AttributesBuilder d9 = new AttributesBuilder(5);
      d9.Add<Dimension[]>(ViewAttributes.ColumnDefinitionsAttribKey, ArrayModule.OfList<Dimension>(coldefs));
      d9.Add<double>(ViewAttributes.ColumnSpacingAttribKey, 0.0);
      d9.Add<Dimension[]>(ViewAttributes.RowDefinitionsAttribKey, ArrayModule.OfList<Dimension>(rowdefs));
      d9.Add<double>(ViewAttributes.RowSpacingAttribKey, 0.0);
      d9.Add<Fabulous.ViewElement[]>(ViewAttributes.ChildrenAttribKey, ArrayModule.OfList<Fabulous.ViewElement>(fvesChildren));
      attribBuilder = d9;
      // This method uses GridFactory12, GridUpdater13 and AttachedPropertiesUpdater2.
      return Fabulous.ViewElement.Create<Grid>(new GridFactory12(), new GridUpdater13(), new AttachedPropertiesUpdater2(), attribBuilder);
    }
    /// <summary>
    /// Same decision table as HandlePopRequest. A length of 1 or less returns true without
    /// publishing, and a length greater than 1 publishes Pop and returns false.
    /// </summary>
    internal static bool HandleBackRequest(string pageId, int stackLength, Unit unitVar0) {
      switch (stackLength - 1) {
        case 0: {
          Log.kprintf<Unit>(pageId, new PrintfFormat<Unit, Unit, string, Unit>( @"there is 1 item in backstack"), Log.LogType.Trace);
          return true;
        }
        default: {
          if (stackLength > 1) {
            Log.kprintf<FSharpFunc<int, Unit>>(pageId, new PrintfFormat<FSharpFunc<int, Unit>, Unit, string, Unit, int>( @"Pop invoked on page length %i"), Log.LogType.Trace).Invoke(stackLength);
            AppEvents.stream.Pub(AppMessage.NewNavigation(NavigationMessage.Pop));
            return false;
          } else {
            return true;
          }
        }
      }
    }
    /// <summary>
    /// Builds the same two-row grid as the other Build methods, with the panel in the Auto row 1
    /// and arg in the Star row 0.
    /// </summary>
    internal static Fabulous.ViewElement BuildNavigationGridPanel(FSharpOption<Tuple<NavigationPanelPage, FSharpFunc<Unit, Unit>>> navigationPanelPage, Fabulous.ViewElement arg, Unit unitVar) {
      var a = navigationPanelPage;
      NavigationPanelPage b = a.Value.Item1;
      FSharpList<Fabulous.ViewElement> viewElementList;
      FSharpList<Fabulous.ViewElement> d = FSharpList<Fabulous.ViewElement>.Empty;
      Fabulous.ViewElement d1 = b.view.Invoke(null).WithAttribute<int>(ViewAttributes.RowAttribKey, 1);
      viewElementList = FSharpList<Fabulous.ViewElement>.Cons(d1, d);
      Fabulous.ViewElement d2 = arg;
      FSharpList<Fabulous.ViewElement> fvesChildren = FSharpList<Fabulous.ViewElement>.Cons(d2, viewElementList);
      FSharpList<Dimension> coldefs;
      FSharpList<Dimension> d3 = FSharpList<Dimension>.Empty;
      Dimension d4 = Dimension.Star;
      coldefs = FSharpList<Dimension>.Cons(d4, d3);
      FSharpList<Dimension> rowdefs;
      FSharpList<Dimension> d5 = FSharpList<Dimension>.Empty;
      Dimension d6 = Dimension.Auto;
      FSharpList<Dimension> d7 = FSharpList<Dimension>.Cons(d6, d5);
      Dimension d8 = Dimension.Star;
      rowdefs = FSharpList<Dimension>.Cons(d8, d7);
      AttributesBuilder attribBuilder;
      AttributesBuilder d9 = new AttributesBuilder(5);
      d9.Add<Dimension[]>(ViewAttributes.ColumnDefinitionsAttribKey, ArrayModule.OfList<Dimension>(coldefs));
      d9.Add<double>(ViewAttributes.ColumnSpacingAttribKey, 0.0);
      d9.Add<Dimension[]>(ViewAttributes.RowDefinitionsAttribKey, ArrayModule.OfList<Dimension>(rowdefs));
      d9.Add<double>(ViewAttributes.RowSpacingAttribKey, 0.0);
      d9.Add<Fabulous.ViewElement[]>(ViewAttributes.ChildrenAttribKey, ArrayModule.OfList<Fabulous.ViewElement>(fvesChildren));
      attribBuilder = d9;
      // Only the factory, updater and attached-property updater objects differ from the other
      // Build methods.
      return Fabulous.ViewElement.Create<Grid>(new GridFactory14(), new GridUpdater15(), new AttachedPropertiesUpdater1(), attribBuilder);
    }
    /// <summary>
    /// Same behavior as HandlePopRequest. Callers of any of the four Handle methods get identical
    /// results for identical inputs.
    /// </summary>
    internal static bool HandleBackButtonPress(string pageId, int stackLength, Unit unitVar0) {
      switch (stackLength - 1) {
        case 0: {
          Log.kprintf<Unit>(pageId, new PrintfFormat<Unit, Unit, string, Unit>( @"there is 1 item in backstack"), Log.LogType.Trace);
          return true;
        }
        default: {
          if (stackLength > 1) {
            Log.kprintf<FSharpFunc<int, Unit>>(pageId, new PrintfFormat<FSharpFunc<int, Unit>, Unit, string, Unit, int>( @"Pop invoked on page length %i"), Log.LogType.Trace).Invoke(stackLength);
            AppEvents.stream.Pub(AppMessage.NewNavigation(NavigationMessage.Pop));
            return false;
          } else {
            return true;
          }
        }
      }
    }
    /// <summary>
    /// Builds the same grid structure as BuildNavigationGridView. The option must carry a value.
    /// </summary>
    internal static Fabulous.ViewElement BuildNavigationGridContainer(FSharpOption<Tuple<NavigationPanelPage, FSharpFunc<Unit, Unit>>> navigationPanelPage, Fabulous.ViewElement arg, Unit unitVar) {
      var a = navigationPanelPage;
      NavigationPanelPage b = a.Value.Item1;
      FSharpList<Fabulous.ViewElement> viewElementList;
      FSharpList<Fabulous.ViewElement> d = FSharpList<Fabulous.ViewElement>.Empty;
      Fabulous.ViewElement d1 = b.view.Invoke(null).WithAttribute<int>(ViewAttributes.RowAttribKey, 1);
      viewElementList = FSharpList<Fabulous.ViewElement>.Cons(d1, d);
      Fabulous.ViewElement d2 = arg;
      FSharpList<Fabulous.ViewElement> fvesChildren = FSharpList<Fabulous.ViewElement>.Cons(d2, viewElementList);
      FSharpList<Dimension> coldefs;
      FSharpList<Dimension> d3 = FSharpList<Dimension>.Empty;
      Dimension d4 = Dimension.Star;
      coldefs = FSharpList<Dimension>.Cons(d4, d3);
      FSharpList<Dimension> rowdefs;
      FSharpList<Dimension> d5 = FSharpList<Dimension>.Empty;
      Dimension d6 = Dimension.Auto;
      FSharpList<Dimension> d7 = FSharpList<Dimension>.Cons(d6, d5);
      Dimension d8 = Dimension.Star;
      rowdefs = FSharpList<Dimension>.Cons(d8, d7);
      AttributesBuilder attribBuilder;
      AttributesBuilder d9 = new AttributesBuilder(5);
      d9.Add<Dimension[]>(ViewAttributes.ColumnDefinitionsAttribKey, ArrayModule.OfList<Dimension>(coldefs));
      d9.Add<double>(ViewAttributes.ColumnSpacingAttribKey, 0.0);
      d9.Add<Dimension[]>(ViewAttributes.RowDefinitionsAttribKey, ArrayModule.OfList<Dimension>(rowdefs));
      d9.Add<double>(ViewAttributes.RowSpacingAttribKey, 0.0);
      d9.Add<Fabulous.ViewElement[]>(ViewAttributes.ChildrenAttribKey, ArrayModule.OfList<Fabulous.ViewElement>(fvesChildren));
      attribBuilder = d9;
      // This method pairs GridFactory13 and GridUpdater14 with GridAttachedPropertiesUpdater14.
      return Fabulous.ViewElement.Create<Grid>(new GridFactory13(), new GridUpdater14(), new GridAttachedPropertiesUpdater14(), attribBuilder);
    }
    /// <summary>
    /// Same logic as the other Handle methods. Only a length strictly greater than 1 publishes a
    /// Pop message.
    /// </summary>
    internal static bool HandleBackGesture(string pageId, int stackLength, Unit unitVar0) {
      switch (stackLength - 1) {
        case 0: {
          Log.kprintf<Unit>(pageId, new PrintfFormat<Unit, Unit, string, Unit>( @"there is 1 item in backstack"), Log.LogType.Trace);
          return true;
        }
        default: {
          if (stackLength > 1) {
            Log.kprintf<FSharpFunc<int, Unit>>(pageId, new PrintfFormat<FSharpFunc<int, Unit>, Unit, string, Unit, int>( @"Pop invoked on page length %i"), Log.LogType.Trace).Invoke(stackLength);
            AppEvents.stream.Pub(AppMessage.NewNavigation(NavigationMessage.Pop));
            return false;
          } else {
            return true;
          }
        }
      }
    }
    /// <summary>
    /// Builds the same layout once more: caller element on top in the Star row, panel view below in
    /// the Auto row, and a single Star column.
    /// </summary>
    internal static Fabulous.ViewElement BuildNavigationGridRoot(FSharpOption<Tuple<NavigationPanelPage, FSharpFunc<Unit, Unit>>> navigationPanelPage, Fabulous.ViewElement arg, Unit unitVar) {
      var a = navigationPanelPage;
      NavigationPanelPage b = a.Value.Item1;
      FSharpList<Fabulous.ViewElement> viewElementList;
      FSharpList<Fabulous.ViewElement> d = FSharpList<Fabulous.ViewElement>.Empty;
      Fabulous.ViewElement d1 = b.view.Invoke(null).WithAttribute<int>(ViewAttributes.RowAttribKey, 1);
      viewElementList = FSharpList<Fabulous.ViewElement>.Cons(d1, d);
      Fabulous.ViewElement d2 = arg;
      FSharpList<Fabulous.ViewElement> fvesChildren = FSharpList<Fabulous.ViewElement>.Cons(d2, viewElementList);
      FSharpList<Dimension> coldefs;
      FSharpList<Dimension> d3 = FSharpList<Dimension>.Empty;
      Dimension d4 = Dimension.Star;
      coldefs = FSharpList<Dimension>.Cons(d4, d3);
      FSharpList<Dimension> rowdefs;
      FSharpList<Dimension> d5 = FSharpList<Dimension>.Empty;
      Dimension d6 = Dimension.Auto;
      FSharpList<Dimension> d7 = FSharpList<Dimension>.Cons(d6, d5);
      Dimension d8 = Dimension.Star;
      rowdefs = FSharpList<Dimension>.Cons(d8, d7);
      AttributesBuilder attribBuilder;
      AttributesBuilder d9 = new AttributesBuilder(5);
      d9.Add<Dimension[]>(ViewAttributes.ColumnDefinitionsAttribKey, ArrayModule.OfList<Dimension>(coldefs));
      d9.Add<double>(ViewAttributes.ColumnSpacingAttribKey, 0.0);
      d9.Add<Dimension[]>(ViewAttributes.RowDefinitionsAttribKey, ArrayModule.OfList<Dimension>(rowdefs));
      d9.Add<double>(ViewAttributes.RowSpacingAttribKey, 0.0);
      d9.Add<Fabulous.ViewElement[]>(ViewAttributes.ChildrenAttribKey, ArrayModule.OfList<Fabulous.ViewElement>(fvesChildren));
      attribBuilder = d9;
      // Container-named creator, updater and child-attribute updater objects take the place of the
      // numbered grid types used by the other Build methods.
      return Fabulous.ViewElement.Create<Grid>(new ContainerGridViewCreator(), new ContainerGridViewUpdater(), new ContainerGridChildAttributeUpdater(), attribBuilder);
    }
  }
}
