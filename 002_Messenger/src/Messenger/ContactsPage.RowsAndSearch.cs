/*
 * Builds the pieces of the contacts page view: rows for the contact list, the search bar with its
 * handlers and corner styling, the header and its sizes, and the factories and updaters for the
 * page's grids, labels and tap recognizers. ContactRowsGenerator walks the model's filtered peers
 * and yields one drawn row per peer, looking up the peer's status and falling back to a default
 * one. Search input becomes dispatched messages: focus sends SearchFocused, text changes send a
 * Searching status, and the disable action sends Disabled. Each factory creates a fresh control,
 * and each updater hands the previous and current view elements plus the live control to a
 * ViewBuilders update.
 */
using System;
using System.Collections.Generic;
using Fabulous;
using Fabulous.XamarinForms;
using static Fabulous.XamarinForms.InputTypes;
using Fabulous.Messenger.ExtendedSearchBar;
using Localization;
using Messenger.Models.ChatsInfoPage;
using Messenger.Shared.Storage.Types;
using Messenger.Xamarin.ExtendedSearchBar;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using Microsoft.FSharp.Core.CompilerServices;
using MtProto.Api.Scheme.Common;
using Xamarin.Forms;

namespace Messenger
{
    public static partial class ContactsPage
    {
        internal sealed class ContactRowsGenerator : GeneratedSequenceBase<ViewElement>
        {
            /// <summary>
            /// Captured page model; the rows read its filtered peers, statuses and theme.
            /// </summary>
            public Model model;
            public FSharpFunc<Message, Unit> dispatch;
            /// <summary>
            /// Open enumerator over the filtered peers; null before the first step and after
            /// finishing or closing.
            /// </summary>
            public IEnumerator<PeerData> @enum;
            public int pc;
            public ViewElement current;

            public ContactRowsGenerator(Model model, FSharpFunc<Message, Unit> dispatch, IEnumerator<PeerData> @enum, int pc, ViewElement current)
            {
                this.model = model;
                this.dispatch = dispatch;
                this.@enum = @enum;
                this.pc = pc;
                this.current = current;
            }

            /// <summary>
            /// Returns 1 when current holds a new row and 0 when the sequence has ended. Trace for
            /// two peers: pc 0 creates the enumerator, yields row A and sets pc 2; the next call
            /// (pc 2) skips creation and yields row B; the third call finds MoveNext false, falls
            /// through, disposes and sets pc 3; any later call returns 0 at once. Entering with pc
            /// 1 skips creation and MoveNext and goes straight to the finishing step.
            /// </summary>
            public override int GenerateNext(ref IEnumerable<ViewElement> next)
            {
                if (pc == 3)
                {
                    current = null;
                    return 0;
                }
                if (pc != 1)
                {
                    if (pc != 2)
                    {
                        // Peers are read only here, at the start of a run, so a fresh enumeration
                        // sees the model's current filtered list.
                        IEnumerable<PeerData> peers = model.contacts.filteredPeers.Value;
                        @enum = peers.GetEnumerator();
                        pc = 1;
                    }
                    if (@enum.MoveNext())
                    {
                        PeerData peer = @enum.Current;
                        Dictionary<int, UserStatus> statuses = model.statuses;
                        // The status is looked up by the peer's numeric id; when the statuses
                        // dictionary has no entry, DefaultWith runs the EmptyUserStatusFactory so
                        // every row still gets a status.
                        UserStatus status = OptionModule.DefaultWith(
                            new EmptyUserStatusFactory(),
                            Dictionary.tryFind<int, UserStatus>(Messenger.Shared.SystemTypes.Peer.getId(peer.Id), statuses));
                        // pc is set to 2 before returning so the next call resumes at MoveNext
                        // instead of reading the peers again.
                        pc = 2;
                        current = drawContact(dispatch, peer, status, model.theme);
                        return 1;
                    }
                }
                // End of sequence: the enumerator is disposed and cleared so Close and CheckClose
                // see nothing left to release.
                pc = 3;
                @enum?.Dispose();
                @enum = null;
                current = null;
                return 0;
            }

            /// <summary>
            /// Releases the enumerator if the sequence stopped early. pc 0 means no enumerator was
            /// created, so nothing is disposed. pc is set to 3 before Dispose, so the loop ends
            /// after one pass even if Dispose throws; that exception is kept and rethrown after the
            /// loop.
            /// </summary>
            public override void Close()
            {
                Exception error = null;
                while (pc != 3)
                {
                    try
                    {
                        if (pc != 0)
                        {
                            pc = 3;
                            @enum?.Dispose();
                        }
                        pc = 3;
                        current = null;
                    }
                    catch (Exception e)
                    {
                        error = e;
                    }
                }
                if (error != null)
                {
                    throw error;
                }
            }

            /// <summary>
            /// True only in states 1 and 2, where an enumerator may still be open and Close has
            /// work to do.
            /// </summary>
            public override bool CheckClose => pc != 0 && pc != 3;

            public override ViewElement LastGenerated => current;

            /// <summary>
            /// Each new enumeration starts from pc 0 with no enumerator, sharing only the captured
            /// model and dispatch.
            /// </summary>
            public override IEnumerator<ViewElement> GetFreshEnumerator()
            {
                return new ContactRowsGenerator(model, dispatch, null, 0, null);
            }
        }

        /// <summary>
        /// Supplies the localized search placeholder, read from resources on every call.
        /// </summary>
        internal sealed class SearchPlaceholderText : FSharpFunc<Unit, string>
        {
            internal SearchPlaceholderText()
            {
            }

            public override string Invoke(Unit _arg1)
            {
                return Resources.ChatsInfoPage_Search;
            }
        }

        /// <summary>
        /// One-row height list for the header: 47 on iOS, 40 elsewhere, as an absolute Dimension.
        /// </summary>
        internal sealed class HeaderHeightDimensions : FSharpFunc<Unit, FSharpList<Dimension>>
        {
            internal HeaderHeightDimensions()
            {
            }

            public override FSharpList<Dimension> Invoke(Unit _arg2)
            {
                double height;
                if (Runtime.isiOS)
                {
                    height = 47d;
                }
                else
                {
                    height = 40d;
                }
                return FSharpList<Dimension>.Cons(Dimension.NewAbsolute(height), FSharpList<Dimension>.Empty);
            }
        }

        /// <summary>
        /// Wraps any given height in a single-element absolute Dimension list, e.g. 40 becomes
        /// [Absolute 40].
        /// </summary>
        internal sealed class AbsoluteDimensionList : FSharpFunc<double, FSharpList<Dimension>>
        {
            internal AbsoluteDimensionList()
            {
            }

            public override FSharpList<Dimension> Invoke(double h)
            {
                return FSharpList<Dimension>.Cons(Dimension.NewAbsolute(h), FSharpList<Dimension>.Empty);
            }
        }

        /// <summary>
        /// Spacing value that depends on the platform: 24 on iOS, 10 elsewhere.
        /// </summary>
        internal sealed class PlatformSpacing : FSharpFunc<Unit, double>
        {
            internal PlatformSpacing()
            {
            }

            public override double Invoke(Unit _arg4)
            {
                if (Runtime.isiOS)
                {
                    return 24d;
                }
                return 10d;
            }
        }

        /// <summary>
        /// Focus handler that turns the search bar's focus event into a SearchFocused message; the
        /// event arguments are ignored.
        /// </summary>
        internal sealed class SearchFocusHandler
        {
            public FSharpFunc<Message, Unit> dispatch;

            public SearchFocusHandler(FSharpFunc<Message, Unit> dispatch)
            {
                this.dispatch = dispatch;
            }

            internal void Invoke(object _sender, FocusEventArgs _args)
            {
                dispatch.Invoke(Message.SearchFocused);
            }
        }

        /// <summary>
        /// Focus handler with no effect, for an event that needs a handler but no reaction.
        /// </summary>
        internal static class EmptyFocusHandler
        {
            internal static void Invoke(object _sender, FocusEventArgs _args)
            {
            }
        }

        /// <summary>
        /// Converts each text change into a Searching status carrying the new text, so the model's
        /// search text follows every keystroke.
        /// </summary>
        internal sealed class SearchTextChangedHandler
        {
            public FSharpFunc<Message, Unit> dispatch;

            public SearchTextChangedHandler(FSharpFunc<Message, Unit> dispatch)
            {
                this.dispatch = dispatch;
            }

            internal void Invoke(object _sender, TextChangedEventArgs _args)
            {
                dispatch.Invoke(Message.NewUpdateSearchStatus(SearchStatus.NewSearching(_args.NewTextValue)));
            }
        }

        /// <summary>
        /// Creates the search bar control when the view first needs one.
        /// </summary>
        internal sealed class SearchBarFactory : FSharpFunc<Unit, SearchBarMessage>
        {
            internal SearchBarFactory()
            {
            }

            public override SearchBarMessage Invoke(Unit unitVar0)
            {
                return new SearchBarMessage();
            }
        }

        /// <summary>
        /// Stores a corner radius in the view element's attributes under the search bar's radius
        /// key, for SearchBarUpdater to read. Unit results are returned as null, as F# represents
        /// unit.
        /// </summary>
        internal sealed class CornerRadiusSetter : FSharpFunc<double, Unit>
        {
            public AttributesBuilder attribBuilder;

            internal CornerRadiusSetter(AttributesBuilder attribBuilder)
            {
                this.attribBuilder = attribBuilder;
            }

            public override Unit Invoke(double x)
            {
                attribBuilder.Add<double>(SearchBarExtensions.CornerRadiusAttribKey, x);
                return null;
            }
        }

        /// <summary>
        /// Stores the corner color under the search bar's color key, the counterpart of
        /// CornerRadiusSetter.
        /// </summary>
        internal sealed class CornerColorSetter : FSharpFunc<Color, Unit>
        {
            public AttributesBuilder attribBuilder;

            internal CornerColorSetter(AttributesBuilder attribBuilder)
            {
                this.attribBuilder = attribBuilder;
            }

            public override Unit Invoke(Color x)
            {
                attribBuilder.Add<Color>(SearchBarExtensions.CornerColorAttribKey, x);
                return null;
            }
        }

        /// <summary>
        /// After the standard search bar update, applies the two corner attributes only when they
        /// changed. For the radius: previous 8 and current 8 leaves the control alone; current 12
        /// sets 12; previous 8 and no current resets to 0. The color follows the same rules,
        /// resetting to default(Color) when removed.
        /// </summary>
        internal sealed class SearchBarUpdater : OptimizedClosures.FSharpFunc<FSharpValueOption<ViewElement>, ViewElement, SearchBarMessage, Unit>
        {
            internal SearchBarUpdater()
            {
            }

            public override Unit Invoke(FSharpValueOption<ViewElement> prev, ViewElement source, SearchBarMessage target)
            {
                // Runs first so the base properties are current before the corner properties are
                // applied.
                ViewBuilders.UpdateSearchBar(prev, source, target);

                // With no previous element (first render) the previous value counts as absent, so
                // any current value is applied.
                FSharpValueOption<double> prevRadius = prev.IsSome
                    ? prev.Item.TryGetAttributeKeyed<double>(SearchBarExtensions.CornerRadiusAttribKey)
                    : FSharpValueOption<double>.ValueNone;
                FSharpValueOption<double> currRadius = source.TryGetAttributeKeyed<double>(SearchBarExtensions.CornerRadiusAttribKey);
                if (prevRadius.IsSome && currRadius.IsSome && prevRadius.Item == currRadius.Item)
                {
                }
                else if (currRadius.IsSome)
                {
                    target.SetValue(ExtendedSearchBarModule.CornerRadiusProperty, currRadius.Item);
                }
                else if (prevRadius.IsSome)
                {
                    target.SetValue(ExtendedSearchBarModule.CornerRadiusProperty, 0d);
                }

                FSharpValueOption<Color> prevColor = prev.IsSome
                    ? prev.Item.TryGetAttributeKeyed<Color>(SearchBarExtensions.CornerColorAttribKey)
                    : FSharpValueOption<Color>.ValueNone;
                FSharpValueOption<Color> currColor = source.TryGetAttributeKeyed<Color>(SearchBarExtensions.CornerColorAttribKey);
                // Unchanged color: the method ends here, since the radius work above is already
                // done.
                if (prevColor.IsSome && currColor.IsSome && prevColor.Item.Equals(currColor.Item))
                {
                    return null;
                }
                if (currColor.IsSome)
                {
                    target.SetValue(ExtendedSearchBarModule.CornerColorProperty, currColor.Item);
                }
                else if (prevColor.IsSome)
                {
                    target.SetValue(ExtendedSearchBarModule.CornerColorProperty, default(Color));
                }
                return null;
            }
        }

        /// <summary>
        /// Dispatches a Disabled search status when invoked, with no argument needed.
        /// </summary>
        internal sealed class DisableSearchAction : FSharpFunc<Unit, Unit>
        {
            public FSharpFunc<Message, Unit> dispatch;

            internal DisableSearchAction(FSharpFunc<Message, Unit> dispatch)
            {
                this.dispatch = dispatch;
            }

            public override Unit Invoke(Unit _arg7)
            {
                return dispatch.Invoke(Message.NewUpdateSearchStatus(SearchStatus.Disabled));
            }
        }

        /// <summary>
        /// Creates the tap recognizer control; TapGestureRecognizerUpdater fills in its properties.
        /// </summary>
        internal sealed class TapGestureRecognizerFactory : FSharpFunc<Unit, TapGestureRecognizer>
        {
            internal TapGestureRecognizerFactory()
            {
            }

            public override TapGestureRecognizer Invoke(Unit unitVar)
            {
                return new TapGestureRecognizer();
            }
        }

        internal sealed class TapGestureRecognizerUpdater : OptimizedClosures.FSharpFunc<FSharpValueOption<ViewElement>, ViewElement, TapGestureRecognizer, Unit>
        {
            internal TapGestureRecognizerUpdater()
            {
            }

            public override Unit Invoke(FSharpValueOption<ViewElement> prev, ViewElement curr, TapGestureRecognizer target)
            {
                ViewBuilders.UpdateTapGestureRecognizer(prev, curr, target);
                return null;
            }
        }

        /// <summary>
        /// Attached-property updater with no effect: key, elements and target are ignored.
        /// </summary>
        internal sealed class NoOpObjectAttributeUpdater : OptimizedClosures.FSharpFunc<int, FSharpValueOption<ViewElement>, ViewElement, object, Unit>
        {
            internal NoOpObjectAttributeUpdater()
            {
            }

            public override Unit Invoke(int key, FSharpValueOption<ViewElement> prev, ViewElement curr, object target)
            {
                return null;
            }
        }

        internal sealed class LabelFactory2 : FSharpFunc<Unit, Label>
        {
            internal LabelFactory2()
            {
            }

            public override Label Invoke(Unit unitVar)
            {
                return new Label();
            }
        }

        /// <summary>
        /// Updates a label control by forwarding the previous and current elements to ViewBuilders.
        /// </summary>
        internal sealed class LabelUpdater2 : OptimizedClosures.FSharpFunc<FSharpValueOption<ViewElement>, ViewElement, Label, Unit>
        {
            internal LabelUpdater2()
            {
            }

            public override Unit Invoke(FSharpValueOption<ViewElement> prev, ViewElement curr, Label target)
            {
                ViewBuilders.UpdateLabel(prev, curr, target);
                return null;
            }
        }

        /// <summary>
        /// A second updater with no effect and the same signature as NoOpObjectAttributeUpdater.
        /// </summary>
        internal sealed class NoOpKeyedAttributeUpdater : OptimizedClosures.FSharpFunc<int, FSharpValueOption<ViewElement>, ViewElement, object, Unit>
        {
            internal NoOpKeyedAttributeUpdater()
            {
            }

            public override Unit Invoke(int key, FSharpValueOption<ViewElement> prev, ViewElement curr, object target)
            {
                return null;
            }
        }

        /// <summary>
        /// Inset value that depends on the platform: 6 on iOS, 13 elsewhere.
        /// </summary>
        internal sealed class PlatformInset : FSharpFunc<Unit, double>
        {
            internal PlatformInset()
            {
            }

            public override double Invoke(Unit _arg3)
            {
                if (Runtime.isiOS)
                {
                    return 6d;
                }
                return 13d;
            }
        }

        internal sealed class RootGridFactory : FSharpFunc<Unit, Grid>
        {
            internal RootGridFactory()
            {
            }

            public override Grid Invoke(Unit unitVar)
            {
                return new Grid();
            }
        }

        /// <summary>
        /// Updates the page's root grid from the previous and current view elements.
        /// </summary>
        internal sealed class RootGridUpdater : OptimizedClosures.FSharpFunc<FSharpValueOption<ViewElement>, ViewElement, Grid, Unit>
        {
            internal RootGridUpdater()
            {
            }

            public override Unit Invoke(FSharpValueOption<ViewElement> prev, ViewElement curr, Grid target)
            {
                ViewBuilders.UpdateGrid(prev, curr, target);
                return null;
            }
        }

        /// <summary>
        /// Forwards the attached-property key to the grid's attached update, so children placed in
        /// the root grid get their grid settings, such as row and column, applied.
        /// </summary>
        internal sealed class RootGridAttachedUpdater : OptimizedClosures.FSharpFunc<int, FSharpValueOption<ViewElement>, ViewElement, object, Unit>
        {
            internal RootGridAttachedUpdater()
            {
            }

            public override Unit Invoke(int key, FSharpValueOption<ViewElement> prev, ViewElement curr, object target)
            {
                ViewBuilders.UpdateGridAttachedProperties(key, prev, curr, target);
                return null;
            }
        }

        internal sealed partial class HeaderRowsGenerator : GeneratedSequenceBase<ViewElement>
        {
            public Model model;
            public FSharpFunc<Message, Unit> dispatch;
            public double scale;
            /// <summary>
            /// Prebuilt header views, carried into every fresh enumeration unchanged.
            /// </summary>
            public ViewElement[] views;
            public Thickness headerMargin;
            public int pc;
            public ViewElement current;

            public HeaderRowsGenerator(Model model, FSharpFunc<Message, Unit> dispatch, double scale, ViewElement[] views, Thickness headerMargin, int pc, ViewElement current)
            {
                this.model = model;
                this.dispatch = dispatch;
                this.scale = scale;
                this.views = views;
                this.headerMargin = headerMargin;
                this.pc = pc;
                this.current = current;
            }

            /// <summary>
            /// Marks the header sequence finished by moving pc to 7; there is no enumerator or
            /// other resource to release.
            /// </summary>
            public override void Close()
            {
                pc = 7;
            }

            /// <summary>
            /// Always false, so callers never need to call Close to release resources.
            /// </summary>
            public override bool CheckClose => false;

            public override ViewElement LastGenerated => current;

            /// <summary>
            /// A fresh enumeration reuses the captured values and restarts from pc 0 with no
            /// current element.
            /// </summary>
            public override IEnumerator<ViewElement> GetFreshEnumerator()
            {
                return new HeaderRowsGenerator(model, dispatch, scale, views, headerMargin, 0, null);
            }
        }

        internal sealed class ContentGridFactory : FSharpFunc<Unit, Grid>
        {
            internal ContentGridFactory()
            {
            }

            public override Grid Invoke(Unit unitVar)
            {
                return new Grid();
            }
        }

        /// <summary>
        /// Same forwarding as RootGridUpdater, used for the content grid.
        /// </summary>
        internal sealed class ContentGridUpdater : OptimizedClosures.FSharpFunc<FSharpValueOption<ViewElement>, ViewElement, Grid, Unit>
        {
            internal ContentGridUpdater()
            {
            }

            public override Unit Invoke(FSharpValueOption<ViewElement> prev, ViewElement curr, Grid target)
            {
                ViewBuilders.UpdateGrid(prev, curr, target);
                return null;
            }
        }

        /// <summary>
        /// Content grid counterpart of RootGridAttachedUpdater, forwarding the attached-property
        /// key in the same way.
        /// </summary>
        internal sealed class ContentGridAttachedUpdater : OptimizedClosures.FSharpFunc<int, FSharpValueOption<ViewElement>, ViewElement, object, Unit>
        {
            internal ContentGridAttachedUpdater()
            {
            }

            public override Unit Invoke(int key, FSharpValueOption<ViewElement> prev, ViewElement curr, object target)
            {
                ViewBuilders.UpdateGridAttachedProperties(key, prev, curr, target);
                return null;
            }
        }

        [Serializable]
        internal sealed partial class GenericAttributeUpdater<T> : OptimizedClosures.FSharpFunc<int, FSharpValueOption<ViewElement>, ViewElement, T, Unit>
        {
            internal GenericAttributeUpdater()
            {
            }
        }
    }
}
