/*
 * Supplies the search bar layout with small F# function objects: value providers for placeholder
 * text, row heights, corner radius and side margin; handlers that turn text-change, focus and
 * cancel events into dispatched messages; adapters that let F# handlers receive .NET events; and
 * create and update pairs that build or patch Label, Grid, TapGestureRecognizer and
 * SearchBarMessage controls from view elements. Each update closure receives an optional previous
 * element and the current one, so a control is made once by its factory and later patched by
 * comparing the two. Corner radius and corner color travel as keyed attributes: the appliers write
 * them into an AttributesBuilder, and SearchBarCommandMapper reads them back and copies them onto
 * the control.
 */
namespace App.Layout
{
    using Fabulous;
    using Fabulous.Messenger.ExtendedSearchBar;
    using Fabulous.XamarinForms;
    using static Fabulous.XamarinForms.InputTypes;
    using Messenger.Models.ChatsInfoPage;
    using Messenger.Xamarin.ExtendedSearchBar;
    using Microsoft.FSharp.Collections;
    using Microsoft.FSharp.Core;
    using Xamarin.Forms;

    internal static class SearchBarClosures
    {
        internal sealed class DefaultPlaceholderProvider : FSharpFunc<Unit, string>
        {
            internal DefaultPlaceholderProvider()
            {
            }

            /// <summary>
            /// F# unit arrives as null from C#, so the argument is ignored and the localized search
            /// resource string is read on every call.
            /// </summary>
            public override string Invoke(Unit _)
            {
                return Localization.Resources.ChatsInfoPage_Search;
            }
        }

        internal sealed class DefaultRowDefinitionsProvider : FSharpFunc<Unit, FSharpList<Dimension>>
        {
            internal DefaultRowDefinitionsProvider()
            {
            }

            /// <summary>
            /// Builds a one-element F# list, so the grid gets exactly one row of absolute height
            /// SearchBar.defaultHeight; Cons onto Empty is the C# spelling of a single-item list.
            /// </summary>
            public override FSharpList<Dimension> Invoke(Unit _)
            {
                return FSharpList<Dimension>.Cons(Dimension.NewAbsolute(Messenger.SharedControls.SearchBar.defaultHeight), FSharpList<Dimension>.Empty);
            }
        }

        internal sealed class HeightToRowDefinitions : FSharpFunc<double, FSharpList<Dimension>>
        {
            internal HeightToRowDefinitions()
            {
            }

            /// <summary>
            /// Same single-row shape as the default provider but with the caller's height; for
            /// example 40.0 yields one absolute row of 40.
            /// </summary>
            public override FSharpList<Dimension> Invoke(double height)
            {
                return FSharpList<Dimension>.Cons(Dimension.NewAbsolute(height), FSharpList<Dimension>.Empty);
            }
        }

        internal sealed class DefaultCornerRadiusProvider : FSharpFunc<Unit, double>
        {
            internal DefaultCornerRadiusProvider()
            {
            }

            public override double Invoke(Unit _)
            {
                return Messenger.SharedControls.SearchBar.defaultCornerRadius;
            }
        }

        /// <summary>
        /// Holds the caller's dispatch function and the mapping from SearchStatus to the caller's
        /// message type, both captured at construction and reused for every text change.
        /// </summary>
        internal sealed class TextChangedDispatcher<TMsg> : FSharpFunc<TextChangedEventArgs, Unit>
        {
            public FSharpFunc<TMsg, Unit> dispatch;
            public FSharpFunc<SearchStatus, TMsg> updateSearchStatusMessage;

            internal TextChangedDispatcher(FSharpFunc<TMsg, Unit> dispatch, FSharpFunc<SearchStatus, TMsg> updateSearchStatusMessage)
            {
                this.dispatch = dispatch;
                this.updateSearchStatusMessage = updateSearchStatusMessage;
            }

            public override Unit Invoke(TextChangedEventArgs args)
            {
                // Wraps the new text in SearchStatus.Searching, maps it to a message, then
                // dispatches it; an emptied box still sends Searching with the empty text, since
                // only CancelCommand sends Disabled.
                return dispatch.Invoke(updateSearchStatusMessage.Invoke(SearchStatus.NewSearching(args.NewTextValue)));
            }
        }

        internal sealed class FocusHandler : FSharpFunc<FocusEventArgs, Unit>
        {
            public FSharpFunc<Unit, Unit> focused;

            internal FocusHandler(FSharpFunc<Unit, Unit> focused)
            {
                this.focused = focused;
            }

            public override Unit Invoke(FocusEventArgs _)
            {
                // Compiled F# code represents unit as null, so null is the argument the focused
                // callback expects.
                return focused.Invoke(null);
            }
        }

        internal sealed class UnfocusHandler : FSharpFunc<FocusEventArgs, Unit>
        {
            public FSharpOption<FSharpFunc<Unit, Unit>> unfocused;

            internal UnfocusHandler(FSharpOption<FSharpFunc<Unit, Unit>> unfocused)
            {
                this.unfocused = unfocused;
            }

            /// <summary>
            /// The unfocus callback is optional, unlike the focus callback, which is always
            /// invoked.
            /// </summary>
            public override Unit Invoke(FocusEventArgs _)
            {
                // At runtime an F# None option is a null reference, so this branch means no
                // callback was supplied and the event does nothing.
                if (unfocused == null)
                {
                    return null;
                }
                return unfocused.Value.Invoke(null);
            }
        }

        /// <summary>
        /// Adapts an F# handler to the (sender, args) signature of a .NET event handler, so a
        /// delegate over Invoke can be attached to the event; the sender is dropped and only the
        /// args reach the handler.
        /// </summary>
        internal sealed class FocusedEventInvoker
        {
            public FSharpFunc<FocusEventArgs, Unit> Focused;

            public FocusedEventInvoker(FSharpFunc<FocusEventArgs, Unit> focused)
            {
                Focused = focused;
            }

            internal void Invoke(object sender, FocusEventArgs args)
            {
                Focused.Invoke(args);
            }
        }

        /// <summary>
        /// Same adapter pattern as FocusedEventInvoker, used for the unfocus event.
        /// </summary>
        internal sealed class UnfocusedEventInvoker
        {
            public FSharpFunc<FocusEventArgs, Unit> Unfocused;

            public UnfocusedEventInvoker(FSharpFunc<FocusEventArgs, Unit> unfocused)
            {
                Unfocused = unfocused;
            }

            internal void Invoke(object sender, FocusEventArgs args)
            {
                Unfocused.Invoke(args);
            }
        }

        /// <summary>
        /// Same adapter pattern, used for TextChanged; it is the bridge through which
        /// TextChangedDispatcher receives edits.
        /// </summary>
        internal sealed class TextChangedEventInvoker
        {
            public FSharpFunc<TextChangedEventArgs, Unit> TextChanged;

            public TextChangedEventInvoker(FSharpFunc<TextChangedEventArgs, Unit> textChanged)
            {
                TextChanged = textChanged;
            }

            internal void Invoke(object sender, TextChangedEventArgs args)
            {
                TextChanged.Invoke(args);
            }
        }

        internal sealed class NewSearchBarMessageProvider : FSharpFunc<Unit, SearchBarMessage>
        {
            internal NewSearchBarMessageProvider()
            {
            }

            /// <summary>
            /// Returns a new control on each call; SearchBarMessage is also the target type that
            /// SearchBarCommandMapper patches.
            /// </summary>
            public override SearchBarMessage Invoke(Unit _)
            {
                return new SearchBarMessage();
            }
        }

        internal sealed class WidthAttributeApplier : FSharpFunc<double, Unit>
        {
            public AttributesBuilder attribBuilder;

            internal WidthAttributeApplier(AttributesBuilder attribBuilder)
            {
                this.attribBuilder = attribBuilder;
            }

            public override Unit Invoke(double x)
            {
                // Stores the value under the corner radius key, the same key
                // SearchBarCommandMapper reads to set CornerRadius; returning null is returning
                // unit.
                attribBuilder.Add<double>(SearchBarExtensions.CornerRadiusAttribKey, x);
                return null;
            }
        }

        internal sealed class OptionalColorAttributeApplier : FSharpFunc<Color, Unit>
        {
            public AttributesBuilder attribBuilder;

            internal OptionalColorAttributeApplier(AttributesBuilder attribBuilder)
            {
                this.attribBuilder = attribBuilder;
            }

            public override Unit Invoke(Color x)
            {
                // Stores the color under the corner color key, which SearchBarCommandMapper reads
                // to set CornerColor.
                attribBuilder.Add<Color>(SearchBarExtensions.CornerColorAttribKey, x);
                return null;
            }
        }

        /// <summary>
        /// Two-argument OptimizedClosures form, so the mapper can pass the target and the value in
        /// a single call rather than through curried Invoke steps.
        /// </summary>
        internal sealed class CornerRadiusSetter : OptimizedClosures.FSharpFunc<SearchBarMessage, double, Unit>
        {
            internal CornerRadiusSetter()
            {
            }

            public override Unit Invoke(SearchBarMessage x, double v)
            {
                x.CornerRadius = v;
                return null;
            }
        }

        internal sealed class CornerColorSetter : OptimizedClosures.FSharpFunc<SearchBarMessage, Color, Unit>
        {
            internal CornerColorSetter()
            {
            }

            public override Unit Invoke(SearchBarMessage x, Color v)
            {
                x.CornerColor = v;
                return null;
            }
        }

        internal sealed class SearchBarCommandMapper : OptimizedClosures.FSharpFunc<FSharpValueOption<ViewElement>, ViewElement, SearchBarMessage, Unit>
        {
            internal SearchBarCommandMapper()
            {
            }

            /// <summary>
            /// Runs the standard search bar update first, then compares the two custom attributes
            /// between prev and source, touching the control only when a value changed, appeared or
            /// disappeared.
            /// </summary>
            public override Unit Invoke(FSharpValueOption<ViewElement> prev, ViewElement source, SearchBarMessage target)
            {
                ViewBuilders.UpdateSearchBar(prev, source, target);

                var setCornerRadius = new CornerRadiusSetter();
                // On first render prev is ValueNone, so any radius present in source is applied.
                FSharpValueOption<double> prevRadius = prev.IsSome
                    ? prev.Value.TryGetAttributeKeyed<double>(SearchBarExtensions.CornerRadiusAttribKey)
                    : FSharpValueOption<double>.ValueNone;
                FSharpValueOption<double> currRadius = source.TryGetAttributeKeyed<double>(SearchBarExtensions.CornerRadiusAttribKey);
                // Worked cases: prev 8 and source 12 sets 12; prev 12 and source 12 does nothing;
                // prev 12 and source missing sets 0; both missing does nothing.
                if (currRadius.IsSome)
                {
                    if (!(prevRadius.IsSome && prevRadius.Value == currRadius.Value))
                    {
                        setCornerRadius.Invoke(target, currRadius.Value);
                    }
                }
                else if (prevRadius.IsSome)
                {
                    // A radius that was removed from the element is reset to 0 rather than left at
                    // its old value.
                    setCornerRadius.Invoke(target, 0d);
                }

                var setCornerColor = new CornerColorSetter();
                FSharpValueOption<Color> prevColor = prev.IsSome
                    ? prev.Value.TryGetAttributeKeyed<Color>(SearchBarExtensions.CornerColorAttribKey)
                    : FSharpValueOption<Color>.ValueNone;
                FSharpValueOption<Color> currColor = source.TryGetAttributeKeyed<Color>(SearchBarExtensions.CornerColorAttribKey);
                if (currColor.IsSome)
                {
                    // Color is compared through Equals, so a color that is unchanged since the
                    // last render is skipped.
                    if (!(prevColor.IsSome && prevColor.Value.Equals(currColor.Value)))
                    {
                        setCornerColor.Invoke(target, currColor.Value);
                    }
                }
                else if (prevColor.IsSome)
                {
                    // A removed color is reset to default(Color), which mirrors the reset to 0 for
                    // the radius.
                    setCornerColor.Invoke(target, default(Color));
                }

                return null;
            }
        }

        internal sealed class ObjectSpecializer : FSharpTypeFunc
        {
            internal ObjectSpecializer()
            {
            }

            /// <summary>
            /// An F# type function: each request for a concrete T yields an attached-property
            /// updater for that target type, and the updater receives this instance as its
            /// TypeFunc.
            /// </summary>
            public override object Specialize<T>()
            {
                return new EditorAttachedPropertiesUpdater<T>(this);
            }
        }

        internal sealed class EditorAttachedPropertiesUpdater<T> : OptimizedClosures.FSharpFunc<int, FSharpValueOption<ViewElement>, ViewElement, T, Unit>
        {
            public ObjectSpecializer TypeFunc;

            internal EditorAttachedPropertiesUpdater(ObjectSpecializer typeFunc)
            {
                TypeFunc = typeFunc;
            }

            /// <summary>
            /// key selects the attached property slot; the key, both elements and the target are
            /// passed unchanged to ViewBuilders, and null is returned as unit.
            /// </summary>
            public override Unit Invoke(int key, FSharpValueOption<ViewElement> prev, ViewElement curr, T target)
            {
                ViewBuilders.UpdateEditorAttachedProperties(key, prev, curr, target);
                return null;
            }
        }

        /// <summary>
        /// Uses the same dispatch and message mapping as TextChangedDispatcher but takes no input
        /// and sends only the Disabled status.
        /// </summary>
        internal sealed class CancelCommand<TMsg> : FSharpFunc<Unit, Unit>
        {
            public FSharpFunc<TMsg, Unit> dispatch;
            public FSharpFunc<SearchStatus, TMsg> updateSearchStatusMessage;

            internal CancelCommand(FSharpFunc<TMsg, Unit> dispatch, FSharpFunc<SearchStatus, TMsg> updateSearchStatusMessage)
            {
                this.dispatch = dispatch;
                this.updateSearchStatusMessage = updateSearchStatusMessage;
            }

            public override Unit Invoke(Unit _)
            {
                // The mapping is applied before dispatch, so the caller's reducer receives its own
                // message type and never a raw SearchStatus.
                return dispatch.Invoke(updateSearchStatusMessage.Invoke(SearchStatus.Disabled));
            }
        }

        /// <summary>
        /// Creates the tap gesture recognizer on first render; TapGestureRecognizerUpdater patches
        /// it on later renders.
        /// </summary>
        internal sealed class TapGestureRecognizerFactory : FSharpFunc<Unit, TapGestureRecognizer>
        {
            internal TapGestureRecognizerFactory()
            {
            }

            public override TapGestureRecognizer Invoke(Unit _)
            {
                return ViewBuilders.CreateTapGestureRecognizer();
            }
        }

        internal sealed class TapGestureRecognizerUpdater : OptimizedClosures.FSharpFunc<FSharpValueOption<ViewElement>, ViewElement, TapGestureRecognizer, Unit>
        {
            internal TapGestureRecognizerUpdater()
            {
            }

            /// <summary>
            /// Forwards to ViewBuilders with prev first, so on the first render (prev is ValueNone)
            /// the update sees no previous element.
            /// </summary>
            public override Unit Invoke(FSharpValueOption<ViewElement> prev, ViewElement curr, TapGestureRecognizer target)
            {
                ViewBuilders.UpdateTapGestureRecognizer(prev, curr, target);
                return null;
            }
        }

        internal sealed class TapGestureRecognizerAttributeApplier : OptimizedClosures.FSharpFunc<int, FSharpValueOption<ViewElement>, ViewElement, object, Unit>
        {
            internal TapGestureRecognizerAttributeApplier()
            {
            }

            /// <summary>
            /// The target is typed object because attached properties may sit on any view; the call
            /// is forwarded as is.
            /// </summary>
            public override Unit Invoke(int key, FSharpValueOption<ViewElement> prev, ViewElement curr, object target)
            {
                ViewBuilders.UpdateTapGestureRecognizerAttachedProperties(key, prev, curr, target);
                return null;
            }
        }

        internal sealed class LabelFactory : FSharpFunc<Unit, Label>
        {
            internal LabelFactory()
            {
            }

            /// <summary>
            /// Factory half of the Label pair; the next two closures update the label and its
            /// attached properties.
            /// </summary>
            public override Label Invoke(Unit _)
            {
                return ViewBuilders.CreateLabel();
            }
        }

        internal sealed class LabelUpdater : OptimizedClosures.FSharpFunc<FSharpValueOption<ViewElement>, ViewElement, Label, Unit>
        {
            internal LabelUpdater()
            {
            }

            /// <summary>
            /// Applies the differences between prev and curr to the existing label instead of
            /// rebuilding it.
            /// </summary>
            public override Unit Invoke(FSharpValueOption<ViewElement> prev, ViewElement curr, Label target)
            {
                ViewBuilders.UpdateLabel(prev, curr, target);
                return null;
            }
        }

        internal sealed class LabelAttributeApplier : OptimizedClosures.FSharpFunc<int, FSharpValueOption<ViewElement>, ViewElement, object, Unit>
        {
            internal LabelAttributeApplier()
            {
            }

            /// <summary>
            /// Forwards the attached-property key and both elements so the label's attached values
            /// are updated against the previous render.
            /// </summary>
            public override Unit Invoke(int key, FSharpValueOption<ViewElement> prev, ViewElement curr, object target)
            {
                ViewBuilders.UpdateLabelAttachedProperties(key, prev, curr, target);
                return null;
            }
        }

        internal sealed class DefaultSideMarginProvider : FSharpFunc<Unit, double>
        {
            internal DefaultSideMarginProvider()
            {
            }

            /// <summary>
            /// Reads Messenger.Runtime.isiOS on each call and returns 6 when it is true and 13
            /// otherwise.
            /// </summary>
            public override double Invoke(Unit _)
            {
                return Messenger.Runtime.isiOS ? 6d : 13d;
            }
        }

        internal sealed class GridFactory : FSharpFunc<Unit, Grid>
        {
            internal GridFactory()
            {
            }

            /// <summary>
            /// Factory half of the Grid pair, which hosts the rows produced by the row-definition
            /// providers above.
            /// </summary>
            public override Grid Invoke(Unit _)
            {
                return ViewBuilders.CreateGrid();
            }
        }

        internal sealed class GridUpdater : OptimizedClosures.FSharpFunc<FSharpValueOption<ViewElement>, ViewElement, Grid, Unit>
        {
            internal GridUpdater()
            {
            }

            /// <summary>
            /// Patches the existing grid from the differences between prev and curr; the grid is
            /// not replaced.
            /// </summary>
            public override Unit Invoke(FSharpValueOption<ViewElement> prev, ViewElement curr, Grid target)
            {
                ViewBuilders.UpdateGrid(prev, curr, target);
                return null;
            }
        }

        internal sealed class GridAttributeApplier : OptimizedClosures.FSharpFunc<int, FSharpValueOption<ViewElement>, ViewElement, object, Unit>
        {
            internal GridAttributeApplier()
            {
            }

            /// <summary>
            /// The last of the attached-property forwarders, with the same key, prev, curr and
            /// object target shape as the label and tap gesture versions.
            /// </summary>
            public override Unit Invoke(int key, FSharpValueOption<ViewElement> prev, ViewElement curr, object target)
            {
                ViewBuilders.UpdateGridAttachedProperties(key, prev, curr, target);
                return null;
            }
        }
    }
}
