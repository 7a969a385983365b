/*
 * Supplies the function objects that a Fabulous view of the share extension's search header is
 * built from. Factories create the Xamarin.Forms controls; updaters compare the previous
 * ViewElement with the current one and push the differences onto the live control; handlers hold a
 * dispatch function and turn focus, text and tap events into App.Message values. Sizes and
 * spacings are chosen per platform through Runtime.isiOS and Runtime.isAndroid. The search bar
 * updater runs the standard update first and then applies the corner radius and color attributes
 * itself, touching each property only when its value changed.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Xamarin.Forms;
using Microsoft.FSharp.Core;
using Microsoft.FSharp.Core.CompilerServices;
using Microsoft.FSharp.Collections;
using Fabulous;
using Fabulous.XamarinForms;
using static Fabulous.XamarinForms.InputTypes;
using Messenger.Models;
using Messenger.Xamarin.ExtendedSearchBar;

namespace Messenger.ShareExtension {
  public static partial class App {
    public static partial class Search {
      internal sealed partial class GridContentUpdater : OptimizedClosures.FSharpFunc<FSharpValueOption<ViewElement>, ViewElement, Grid, Unit> {
        /// <summary>
        /// Passes the previous element (ValueNone on first render), the new element and the live
        /// Grid to the library's Grid updater, which applies only what differs.
        /// </summary>
        public override Unit Invoke(FSharpValueOption<ViewElement> prev, ViewElement curr, Grid target) {
          ViewBuilders.UpdateGrid(prev, curr, target);
          // F# unit is represented as null, so every Unit-returning Invoke in this file ends by
          // returning null.
          return null;
        }
      }
      
      [Serializable]
      internal sealed class GridAttachedPropertiesUpdater : OptimizedClosures.FSharpFunc<int, FSharpValueOption<ViewElement>, ViewElement, object, Unit> {
        [DebuggerNonUserCode]
        internal GridAttachedPropertiesUpdater() {
        }
        /// <summary>
        /// The key selects which attached property of a child in the Grid is being synchronised;
        /// target is that child, typed as object because any view can sit in a Grid.
        /// </summary>
        public override Unit Invoke(int key, FSharpValueOption<ViewElement> prev, ViewElement curr, object target) {
          ViewBuilders.UpdateGridAttachedProperties(key, prev, curr, target);
          return null;
        }
      }
      
      [Serializable]
      internal sealed class SearchChatIdsGetter : FSharpFunc<ActiveSearch, FSharpList<long>> {
        [DebuggerNonUserCode]
        internal SearchChatIdsGetter() {
        }
        /// <summary>
        /// Returns peerIds unchanged and does not copy it.
        /// </summary>
        public override FSharpList<long> Invoke(ActiveSearch search) {
          return search.peerIds;
        }
      }
      
      [Serializable]
      internal sealed class SearchTextSelector : FSharpFunc<ActiveSearch, string> {
        [DebuggerNonUserCode]
        internal SearchTextSelector() {
        }
        /// <summary>
        /// Returns text as is, which may be null or empty.
        /// </summary>
        public override string Invoke(ActiveSearch search) {
          return search.text;
        }
      }
      
      [Serializable]
      internal sealed class SearchTextGetter : FSharpFunc<ActiveSearch, string> {
        [DebuggerNonUserCode]
        internal SearchTextGetter() {
        }
        /// <summary>
        /// Same projection as SearchTextSelector. Both must keep returning text if either is
        /// changed.
        /// </summary>
        public override string Invoke(ActiveSearch search) {
          return search.text;
        }
      }
      
      [Serializable]
      internal sealed class SearchPlaceholderProvider : FSharpFunc<Unit, string> {
        /// <summary>
        /// Holds no state, so one instance can be reused for every call.
        /// </summary>
        [DebuggerNonUserCode]
        internal SearchPlaceholderProvider() {
        }
        public override string Invoke(Unit unit) {
          // Reads the localized resource on each call, so the placeholder follows the current
          // resource culture at the time the view is built.
          return Localization.Resources.ChatsInfoPage_Search;
        }
      }
      
      [Serializable]
      internal sealed class SearchBarDimensionsProvider : FSharpFunc<Unit, FSharpList<Dimension>> {
        [DebuggerNonUserCode]
        internal SearchBarDimensionsProvider() {
        }
        /// <summary>
        /// Builds a one-element list holding the search bar's row height.
        /// </summary>
        public override FSharpList<Dimension> Invoke(Unit unit) {
          double height;
          // For example, on iOS this yields [Absolute 47], and on Android or any other platform
          // [Absolute 40].
          if (Runtime.isiOS) {
            height = 47d;
          } else {
            height = 40d;
          }
          // Cons onto Empty gives a single-row definition, so the caller's grid gets one
          // fixed-height row.
          return FSharpList<Dimension>.Cons(Dimension.NewAbsolute(height), FSharpList<Dimension>.Empty);
        }
      }
      
      [Serializable]
      internal sealed class AbsoluteDimensionListFactory : FSharpFunc<double, FSharpList<Dimension>> {
        [DebuggerNonUserCode]
        internal AbsoluteDimensionListFactory() {
        }
        /// <summary>
        /// Wraps any height into a one-item list of absolute dimensions, e.g. 30.0 becomes
        /// [Absolute 30].
        /// </summary>
        public override FSharpList<Dimension> Invoke(double h) {
          return FSharpList<Dimension>.Cons(Dimension.NewAbsolute(h), FSharpList<Dimension>.Empty);
        }
      }
      
      [Serializable]
      internal sealed class SearchSpacingProvider : FSharpFunc<Unit, double> {
        [DebuggerNonUserCode]
        internal SearchSpacingProvider() {
        }
        /// <summary>
        /// Gap used around the search area: 24 on iOS, 10 on every other platform.
        /// </summary>
        public override double Invoke(Unit unit) {
          if (Runtime.isiOS) {
            return 24d;
          }
          return 10d;
        }
      }
      
      [Serializable]
      [StructLayout(LayoutKind.Auto, CharSet=CharSet.Auto)]
      [SpecialName]
      [CompilationMapping(SourceConstructFlags.Closure)]
      internal sealed class SearchFocusHandler {
        /// <summary>
        /// Dispatch function taken from the view function; calling it sends a message into the
        /// Elmish update loop.
        /// </summary>
        public FSharpFunc<App.Message, Unit> dispatch;
        
        public SearchFocusHandler(FSharpFunc<App.Message, Unit> dispatch) {
          this.dispatch = dispatch;
        }
        /// <summary>
        /// Sender and event arguments are ignored; every focus event produces the same
        /// SearchFocused message.
        /// </summary>
        internal void Invoke(object _sender, FocusEventArgs _args) {
          dispatch.Invoke(App.Message.SearchFocused);
        }
      }
      
      [Serializable]
      [StructLayout(LayoutKind.Auto, CharSet=CharSet.Auto)]
      [SpecialName]
      [CompilationMapping(SourceConstructFlags.Closure)]
      internal static class NoOpFocusHandler {
        /// <summary>
        /// Used where a focus callback is required but focus should not change the state.
        /// </summary>
        internal static void Invoke(object _sender, FocusEventArgs _args) {
        }
      }
      
      [Serializable]
      [StructLayout(LayoutKind.Auto, CharSet=CharSet.Auto)]
      [SpecialName]
      [CompilationMapping(SourceConstructFlags.Closure)]
      internal sealed class SearchTextChangedHandler {
        public FSharpFunc<App.Message, Unit> dispatch;
        
        public SearchTextChangedHandler(FSharpFunc<App.Message, Unit> dispatch) {
          this.dispatch = dispatch;
        }
        /// <summary>
        /// Each keystroke sends Searching with the box's new text, so the model re-filters on every
        /// change instead of waiting for a submit.
        /// </summary>
        internal void Invoke(object _sender, TextChangedEventArgs _args) {
          dispatch.Invoke(App.Message.NewUpdateSearchStatus(Models.ChatsInfoPage.SearchStatus.NewSearching(_args.NewTextValue)));
        }
      }
      
      [Serializable]
      internal sealed class SearchBarControlFactory : FSharpFunc<Unit, SearchBarMessage> {
        [DebuggerNonUserCode]
        internal SearchBarControlFactory() {
        }
        /// <summary>
        /// A new control is created per call; the framework then keeps it and reuses it through the
        /// updater on later renders.
        /// </summary>
        public override SearchBarMessage Invoke(Unit unit) {
          return new SearchBarMessage();
        }
      }
      
      [Serializable]
      internal sealed class CornerRadiusAttributeSetter : FSharpFunc<double, Unit> {
        /// <summary>
        /// Builder of the element being described; the setter adds the radius to it only when the
        /// caller supplies one.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public AttributesBuilder attribBuilder;
        
        [DebuggerNonUserCode]
        internal CornerRadiusAttributeSetter(AttributesBuilder attribBuilder) {
          this.attribBuilder = attribBuilder;
        }
        /// <summary>
        /// Stores x under CornerRadiusAttribKey so that SearchBarControlUpdater can read it back
        /// from the element on the next diff.
        /// </summary>
        public override Unit Invoke(double x) {
          attribBuilder.Add<double>(Fabulous.Messenger.ExtendedSearchBar.SearchBarExtensions.CornerRadiusAttribKey, x);
          return null;
        }
      }
      
      [Serializable]
      internal sealed class CornerColorAttributeSetter : FSharpFunc<Color, Unit> {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public AttributesBuilder attribBuilder;
        
        [DebuggerNonUserCode]
        internal CornerColorAttributeSetter(AttributesBuilder attribBuilder) {
          this.attribBuilder = attribBuilder;
        }
        /// <summary>
        /// Same pattern as the radius setter, stored under CornerColorAttribKey.
        /// </summary>
        public override Unit Invoke(Color x) {
          attribBuilder.Add<Color>(Fabulous.Messenger.ExtendedSearchBar.SearchBarExtensions.CornerColorAttribKey, x);
          return null;
        }
      }
      
      [Serializable]
      internal sealed class SearchBarControlUpdater : OptimizedClosures.FSharpFunc<FSharpValueOption<ViewElement>, ViewElement, SearchBarMessage, Unit> {
        [DebuggerNonUserCode]
        internal SearchBarControlUpdater() {
        }
        /// <summary>
        /// Brings a SearchBarMessage up to date from the previous and current elements: the common
        /// search bar attributes first, then corner radius, then corner color.
        /// </summary>
        public override Unit Invoke(FSharpValueOption<ViewElement> prev, ViewElement source, SearchBarMessage target) {
          // Fallback color written when a corner color is removed; radiusDefault and colorDefault
          // are always null, so these fallbacks are what DefaultArg yields.
          Color defaultColor = default(Color);
          ViewBuilders.UpdateSearchBar(prev, source, target);
          FSharpOption<double> radiusDefault = null;
          FSharpValueOption<double> previousRadius;
          // Tag 1 means ValueSome: there was an earlier render whose radius can be compared
          // against; on first render the previous radius counts as absent.
          if (prev.Tag == 1) {
            previousRadius = prev.Item.TryGetAttributeKeyed<double>(Fabulous.Messenger.ExtendedSearchBar.SearchBarExtensions.CornerRadiusAttribKey);
          } else {
            previousRadius = FSharpValueOption<double>.ValueNone;
          }
          FSharpValueOption<double> currentRadius = source.TryGetAttributeKeyed<double>(Fabulous.Messenger.ExtendedSearchBar.SearchBarExtensions.CornerRadiusAttribKey);
          double radius;
          // Skips the write when both renders carry the same radius, e.g. 8.0 then 8.0, so the
          // native control is not touched needlessly.
          bool radiusUnchanged = previousRadius.Tag == 1 && currentRadius.Tag == 1 && previousRadius.Item == currentRadius.Item;
          if (!radiusUnchanged) {
            // Radius removed (previous 8.0, current none) resets it to 0; absent in both leaves
            // the control alone; a new value such as 12.0 is written directly.
            if (currentRadius.Tag == 0) {
              if (previousRadius.Tag != 0) {
                radius = Operators.DefaultArg<double>(radiusDefault, 0d);
                target.SetValue(ExtendedSearchBarModule.CornerRadiusProperty, radius);
              }
            } else {
              radius = currentRadius.Item;
              target.SetValue(ExtendedSearchBarModule.CornerRadiusProperty, radius);
            }
          }
          FSharpOption<Color> colorDefault = null;
          FSharpValueOption<Color> previousColor;
          if (prev.Tag == 1) {
            previousColor = prev.Item.TryGetAttributeKeyed<Color>(Fabulous.Messenger.ExtendedSearchBar.SearchBarExtensions.CornerColorAttribKey);
          } else {
            previousColor = FSharpValueOption<Color>.ValueNone;
          }
          FSharpValueOption<Color> currentColor = source.TryGetAttributeKeyed<Color>(Fabulous.Messenger.ExtendedSearchBar.SearchBarExtensions.CornerColorAttribKey);
          Color color;
          // Returns early when the color is unchanged, because the color step is the last one in
          // this method.
          if (previousColor.Tag == 1 && currentColor.Tag == 1 && previousColor.Item == currentColor.Item) {
            return null;
          }
          // Color removed resets the property to default(Color); absent in both writes nothing;
          // otherwise the current color is written.
          if (currentColor.Tag == 0) {
            if (previousColor.Tag == 0) {
              return null;
            }
            color = Operators.DefaultArg<Color>(colorDefault, defaultColor);
            target.SetValue(ExtendedSearchBarModule.CornerColorProperty, color);
            return null;
          }
          color = currentColor.Item;
          target.SetValue(ExtendedSearchBarModule.CornerColorProperty, color);
          return null;
        }
      }
      
      [Serializable]
      internal sealed class SearchDisabledDispatcher : FSharpFunc<Unit, Unit> {
        public FSharpFunc<App.Message, Unit> dispatch;
        
        [DebuggerNonUserCode]
        internal SearchDisabledDispatcher(FSharpFunc<App.Message, Unit> dispatch) {
          this.dispatch = dispatch;
        }
        /// <summary>
        /// Returns whatever dispatch returns; Disabled leaves search mode, for example when a
        /// cancel control is tapped.
        /// </summary>
        public override Unit Invoke(Unit unit) {
          return dispatch.Invoke(App.Message.NewUpdateSearchStatus(Models.ChatsInfoPage.SearchStatus.Disabled));
        }
      }
      
      [Serializable]
      internal sealed class TapGestureRecognizerFactory : FSharpFunc<Unit, TapGestureRecognizer> {
        [DebuggerNonUserCode]
        internal TapGestureRecognizerFactory() {
        }
        /// <summary>
        /// A recognizer is created for each new tappable element and updated in place afterwards.
        /// </summary>
        public override TapGestureRecognizer Invoke(Unit unit) {
          return new TapGestureRecognizer();
        }
      }
      
      [Serializable]
      internal sealed class TapGestureRecognizerUpdater : OptimizedClosures.FSharpFunc<FSharpValueOption<ViewElement>, ViewElement, TapGestureRecognizer, Unit> {
        [DebuggerNonUserCode]
        internal TapGestureRecognizerUpdater() {
        }
        public override Unit Invoke(FSharpValueOption<ViewElement> prev, ViewElement curr, TapGestureRecognizer target) {
          ViewBuilders.UpdateTapGestureRecognizer(prev, curr, target);
          return null;
        }
      }
      
      [Serializable]
      internal sealed class NoOpGridAttachedPropertiesUpdater : OptimizedClosures.FSharpFunc<int, FSharpValueOption<ViewElement>, ViewElement, object, Unit> {
        [DebuggerNonUserCode]
        internal NoOpGridAttachedPropertiesUpdater() {
        }
        /// <summary>
        /// Ignores every attached property, so children using this updater never get Grid row or
        /// column values from it.
        /// </summary>
        public override Unit Invoke(int key, FSharpValueOption<ViewElement> prev, ViewElement curr, object target) {
          return null;
        }
      }
      
      [Serializable]
      internal sealed class LabelFactory : FSharpFunc<Unit, Label> {
        [DebuggerNonUserCode]
        internal LabelFactory() {
        }
        public override Label Invoke(Unit unit) {
          return new Label();
        }
      }
      
      [Serializable]
      internal sealed class LabelUpdater : OptimizedClosures.FSharpFunc<FSharpValueOption<ViewElement>, ViewElement, Label, Unit> {
        [DebuggerNonUserCode]
        internal LabelUpdater() {
        }
        public override Unit Invoke(FSharpValueOption<ViewElement> prev, ViewElement curr, Label target) {
          ViewBuilders.UpdateLabel(prev, curr, target);
          return null;
        }
      }
      
      [Serializable]
      internal sealed class NoOpLabelAttributeUpdater : OptimizedClosures.FSharpFunc<int, FSharpValueOption<ViewElement>, ViewElement, object, Unit> {
        [DebuggerNonUserCode]
        internal NoOpLabelAttributeUpdater() {
        }
        public override Unit Invoke(int key, FSharpValueOption<ViewElement> prev, ViewElement curr, object target) {
          return null;
        }
      }
      
      [Serializable]
      internal sealed class LabelSpacingProvider : FSharpFunc<Unit, double> {
        [DebuggerNonUserCode]
        internal LabelSpacingProvider() {
        }
        /// <summary>
        /// Label spacing: 6 on iOS, 13 elsewhere, which is the opposite way round from the search
        /// spacing above.
        /// </summary>
        public override double Invoke(Unit unit) {
          if (Runtime.isiOS) {
            return 6d;
          }
          return 13d;
        }
      }
      
      [Serializable]
      internal sealed class GridFactory : FSharpFunc<Unit, Grid> {
        [DebuggerNonUserCode]
        internal GridFactory() {
        }
        public override Grid Invoke(Unit unit) {
          return new Grid();
        }
      }
      
      [Serializable]
      internal sealed class GridUpdater : OptimizedClosures.FSharpFunc<FSharpValueOption<ViewElement>, ViewElement, Grid, Unit> {
        [DebuggerNonUserCode]
        internal GridUpdater() {
        }
        public override Unit Invoke(FSharpValueOption<ViewElement> prev, ViewElement curr, Grid target) {
          ViewBuilders.UpdateGrid(prev, curr, target);
          return null;
        }
      }
      
      /// <summary>
      /// Does the same work as GridAttachedPropertiesUpdater, for a different grid in the view.
      /// </summary>
      [Serializable]
      internal sealed class GridAttachedPropertiesSetter : OptimizedClosures.FSharpFunc<int, FSharpValueOption<ViewElement>, ViewElement, object, Unit> {
        [DebuggerNonUserCode]
        internal GridAttachedPropertiesSetter() {
        }
        public override Unit Invoke(int key, FSharpValueOption<ViewElement> prev, ViewElement curr, object target) {
          ViewBuilders.UpdateGridAttachedProperties(key, prev, curr, target);
          return null;
        }
      }
      
      [Serializable]
      internal sealed class GoBackHandler : FSharpFunc<Unit, Unit> {
        public FSharpFunc<App.Message, Unit> dispatch;
        
        [DebuggerNonUserCode]
        internal GoBackHandler(FSharpFunc<App.Message, Unit> dispatch) {
          this.dispatch = dispatch;
        }
        /// <summary>
        /// Sends GoBack to the update loop, which decides how navigation leaves the current page.
        /// </summary>
        public override Unit Invoke(Unit unit) {
          return dispatch.Invoke(App.Message.GoBack);
        }
      }
      
      [Serializable]
      internal sealed class TapRecognizerFactory : FSharpFunc<Unit, TapGestureRecognizer> {
        [DebuggerNonUserCode]
        internal TapRecognizerFactory() {
        }
        public override TapGestureRecognizer Invoke(Unit unit) {
          return new TapGestureRecognizer();
        }
      }
      
      [Serializable]
      internal sealed class TapRecognizerUpdater : OptimizedClosures.FSharpFunc<FSharpValueOption<ViewElement>, ViewElement, TapGestureRecognizer, Unit> {
        [DebuggerNonUserCode]
        internal TapRecognizerUpdater() {
        }
        public override Unit Invoke(FSharpValueOption<ViewElement> prev, ViewElement curr, TapGestureRecognizer target) {
          ViewBuilders.UpdateTapGestureRecognizer(prev, curr, target);
          return null;
        }
      }
      
      [Serializable]
      internal sealed class NoOpTapRecognizerAttachedUpdater : OptimizedClosures.FSharpFunc<int, FSharpValueOption<ViewElement>, ViewElement, object, Unit> {
        [DebuggerNonUserCode]
        internal NoOpTapRecognizerAttachedUpdater() {
        }
        public override Unit Invoke(int key, FSharpValueOption<ViewElement> prev, ViewElement curr, object target) {
          return null;
        }
      }
      
      [Serializable]
      internal sealed class PlainLabelFactory : FSharpFunc<Unit, Label> {
        [DebuggerNonUserCode]
        internal PlainLabelFactory() {
        }
        public override Label Invoke(Unit unit) {
          return new Label();
        }
      }
      
      [Serializable]
      internal sealed class PlainLabelUpdater : OptimizedClosures.FSharpFunc<FSharpValueOption<ViewElement>, ViewElement, Label, Unit> {
        [DebuggerNonUserCode]
        internal PlainLabelUpdater() {
        }
        public override Unit Invoke(FSharpValueOption<ViewElement> prev, ViewElement curr, Label target) {
          ViewBuilders.UpdateLabel(prev, curr, target);
          return null;
        }
      }
      
      [Serializable]
      internal sealed class NoOpLabelPropertyUpdater : OptimizedClosures.FSharpFunc<int, FSharpValueOption<ViewElement>, ViewElement, object, Unit> {
        [DebuggerNonUserCode]
        internal NoOpLabelPropertyUpdater() {
        }
        public override Unit Invoke(int key, FSharpValueOption<ViewElement> prev, ViewElement curr, object target) {
          return null;
        }
      }
      
      /// <summary>
      /// Lazy sequence of exactly one Dimension, used as the size definition for a single grid row
      /// or column.
      /// </summary>
      [Serializable]
      [StructLayout(LayoutKind.Auto, CharSet=CharSet.Auto)]
      [SpecialName]
      [CompilationMapping(SourceConstructFlags.Closure)]
      internal sealed class DimensionSequence : GeneratedSequenceBase<Dimension> {
        /// <summary>
        /// 0 means not started, 1 or 2 that the single value has been yielded, 3 that the sequence
        /// is finished.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public int state;
        
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public Dimension current;
        
        public DimensionSequence(int state, Dimension current) {
          this.state = state;
          this.current = current;
        }
        /// <summary>
        /// From state 0, Android yields Auto and other platforms yield Star; the next call moves 1
        /// or 2 to 3 and ends. A return of 1 tells the F# core that a value was produced, and 0
        /// that the sequence has ended.
        /// </summary>
        public override int GenerateNext(ref IEnumerable<Dimension> next) {
          switch (this.state) {
            case 1:
            case 2: {
              this.state = 3;
              break;
            }
            case 3: {
              break;
            }
            default: {
              if (Runtime.isAndroid) {
                this.state = 1;
                this.current = Dimension.Auto;
                return 1;
              }
              this.state = 2;
              this.current = Dimension.Star;
              return 1;
            }
          }
          // Clears the last value once the end is reached, so LastGenerated does not keep
          // returning the old dimension.
          this.current = null;
          return 0;
        }
        /// <summary>
        /// Jumps straight to the finished state, so a later GenerateNext yields nothing more.
        /// </summary>
        public override void Close() {
          this.state = 3;
        }
        /// <summary>
        /// No resources are held, so nothing needs to run when the sequence is disposed early.
        /// </summary>
        public override bool CheckClose {
          get {
            return false;
          }
        }
        [DebuggerNonUserCode]
        public override Dimension LastGenerated {
          get {
            return this.current;
          }
        }
        [DebuggerNonUserCode]
        public override IEnumerator<Dimension> GetFreshEnumerator() {
          return new DimensionSequence(0, null);
        }
      }
      
      [Serializable]
      internal sealed class RootGridFactory : FSharpFunc<Unit, Grid> {
        [DebuggerNonUserCode]
        internal RootGridFactory() {
        }
        /// <summary>
        /// Outer container of the search view; children are attached to it by the Grid updaters
        /// above.
        /// </summary>
        public override Grid Invoke(Unit unit) {
          return new Grid();
        }
      }
    }
  }
}
