/*
 * Supplies the function objects and lazy sequences behind the Search screen's layout. Factory
 * objects create new Grid, ScrollView and ContentView instances, and updater objects hand a
 * previous and current ViewElement plus a target control to ViewBuilders, while some
 * attached-property handlers do nothing. PeerViewCellFactory turns a peer index and id into a cell
 * placed in a grid column, using the model and dispatch it captured. SearchContentSequence yields
 * the screen's child elements and SearchDimensionSequence yields one row size per child; both
 * branch on model.search and must stay aligned by position. ModelModule pulls the shared
 * CommonModel out of the model cases that carry one.
 */
using System.Collections.Generic;
using Microsoft.FSharp.Core;
using Microsoft.FSharp.Core.CompilerServices;
using Fabulous;
using Fabulous.XamarinForms;
using static Fabulous.XamarinForms.InputTypes;
using Xamarin.Forms;
using OptimizedClosures = Microsoft.FSharp.Core.OptimizedClosures;

namespace Messenger.ShareExtension
{
    public static partial class App
    {
        public static partial class Search
        {
            /// <summary>
            /// Three-argument F# function object whose Invoke sends prev, curr and the Grid
            /// straight to ViewBuilders.UpdateGrid; the OptimizedClosures base lets a caller pass
            /// all three arguments in one call instead of applying them one at a time.
            /// </summary>
            internal sealed class GridUpdater2 : OptimizedClosures.FSharpFunc<FSharpValueOption<ViewElement>, ViewElement, Grid, Unit>
            {
                internal GridUpdater2()
                {
                }

                /// <summary>
                /// prev is an F# value option, so it holds either an earlier ViewElement or none;
                /// this method passes it on unchanged and leaves that case to ViewBuilders.
                /// </summary>
                public override Unit Invoke(FSharpValueOption<ViewElement> prev, ViewElement curr, Grid target)
                {
                    ViewBuilders.UpdateGrid(prev, curr, target);
                    // null is how the F# unit value () appears in C#, so returning it just means
                    // the update produced no result.
                    return null;
                }
            }

            /// <summary>
            /// Four-argument function object that forwards an attached-property key, the old and
            /// new elements and an untyped target to ViewBuilders.UpdateGridAttachedProperties.
            /// </summary>
            internal sealed class GridAttachedPropertiesUpdater2 : OptimizedClosures.FSharpFunc<int, FSharpValueOption<ViewElement>, ViewElement, object, Unit>
            {
                internal GridAttachedPropertiesUpdater2()
                {
                }

                public override Unit Invoke(int key, FSharpValueOption<ViewElement> prev, ViewElement curr, object target)
                {
                    ViewBuilders.UpdateGridAttachedProperties(key, prev, curr, target);
                    return null;
                }
            }

            /// <summary>
            /// Constant size provider: Invoke ignores its int argument and gives Dimension.Auto for
            /// every index.
            /// </summary>
            internal sealed class AutoDimensionProviderFirst : FSharpFunc<int, Dimension>
            {
                internal AutoDimensionProviderFirst()
                {
                }

                public override Dimension Invoke(int _arg4)
                {
                    return Dimension.Auto;
                }
            }

            /// <summary>
            /// Same behaviour as AutoDimensionProviderFirst, Auto for any index.
            /// </summary>
            internal sealed class AutoDimensionProviderSecond : FSharpFunc<int, Dimension>
            {
                internal AutoDimensionProviderSecond()
                {
                }

                public override Dimension Invoke(int _arg5)
                {
                    return Dimension.Auto;
                }
            }

            /// <summary>
            /// Builds one cell per peer, taking the position i and the peer id and returning the
            /// peer view tagged with grid placement attributes.
            /// </summary>
            internal sealed class PeerViewCellFactory : OptimizedClosures.FSharpFunc<int, long, ViewElement>
            {
                public SearchModel model;

                /// <summary>
                /// Handed to each peer view as it is built.
                /// </summary>
                public FSharpFunc<Message, Unit> dispatch;

                internal PeerViewCellFactory(SearchModel model, FSharpFunc<Message, Unit> dispatch)
                {
                    this.model = model;
                    this.dispatch = dispatch;
                }

                public override ViewElement Invoke(int i, long id)
                {
                    // The flag passed is whether id is in model.common.selected, and model.common.peers is
                    // passed along as is. The model is captured when the factory is built, so
                    // later model changes need a new factory.
                    ViewElement peerView = toPeerView(dispatch, id, model.common.selected.Contains(id), model.common.peers);
                    // i % 1 is always 0 and i / 1 is i, so cell i goes to row 0, column i; for
                    // example i = 3 gives row 0, column 3.
                    return peerView
                        .WithAttribute(ViewAttributes.RowAttribKey, i % 1)
                        .WithAttribute(ViewAttributes.ColumnAttribKey, i / 1);
                }
            }

            /// <summary>
            /// Each call returns a new Grid, so no control instance is shared between calls.
            /// </summary>
            internal sealed class GridFactory2 : FSharpFunc<Unit, Grid>
            {
                internal GridFactory2()
                {
                }

                public override Grid Invoke(Unit unitVar)
                {
                    return new Grid();
                }
            }

            /// <summary>
            /// Same body as GridUpdater2: forwards to ViewBuilders.UpdateGrid and returns unit.
            /// </summary>
            internal sealed class GridElementUpdater : OptimizedClosures.FSharpFunc<FSharpValueOption<ViewElement>, ViewElement, Grid, Unit>
            {
                internal GridElementUpdater()
                {
                }

                public override Unit Invoke(FSharpValueOption<ViewElement> prev, ViewElement curr, Grid target)
                {
                    ViewBuilders.UpdateGrid(prev, curr, target);
                    return null;
                }
            }

            /// <summary>
            /// Same body as GridAttachedPropertiesUpdater2, forwarding to
            /// ViewBuilders.UpdateGridAttachedProperties.
            /// </summary>
            internal sealed class GridAttachedPropsUpdater : OptimizedClosures.FSharpFunc<int, FSharpValueOption<ViewElement>, ViewElement, object, Unit>
            {
                internal GridAttachedPropsUpdater()
                {
                }

                public override Unit Invoke(int key, FSharpValueOption<ViewElement> prev, ViewElement curr, object target)
                {
                    ViewBuilders.UpdateGridAttachedProperties(key, prev, curr, target);
                    return null;
                }
            }

            /// <summary>
            /// Gives a new ScrollView on every call.
            /// </summary>
            internal sealed class ScrollViewFactory : FSharpFunc<Unit, ScrollView>
            {
                internal ScrollViewFactory()
                {
                }

                public override ScrollView Invoke(Unit unitVar)
                {
                    return new ScrollView();
                }
            }

            /// <summary>
            /// Passes the element pair and the ScrollView to ViewBuilders.UpdateScrollView.
            /// </summary>
            internal sealed class ScrollViewUpdater : OptimizedClosures.FSharpFunc<FSharpValueOption<ViewElement>, ViewElement, ScrollView, Unit>
            {
                internal ScrollViewUpdater()
                {
                }

                public override Unit Invoke(FSharpValueOption<ViewElement> prev, ViewElement curr, ScrollView target)
                {
                    ViewBuilders.UpdateScrollView(prev, curr, target);
                    return null;
                }
            }

            /// <summary>
            /// No-op attached-property handler: for any key, elements and target it changes nothing
            /// and returns unit.
            /// </summary>
            internal sealed class IgnoreGridAttachedProps : OptimizedClosures.FSharpFunc<int, FSharpValueOption<ViewElement>, ViewElement, object, Unit>
            {
                internal IgnoreGridAttachedProps()
                {
                }

                public override Unit Invoke(int key, FSharpValueOption<ViewElement> prev, ViewElement curr, object target)
                {
                    return null;
                }
            }

            /// <summary>
            /// Resumable sequence that yields pre-built child elements one per GenerateNext call;
            /// the elements come in through the constructor, and only the choice of which to yield
            /// depends on model.search.
            /// </summary>
            internal sealed class SearchContentSequence : GeneratedSequenceBase<ViewElement>
            {
                public SearchModel model;
                public ViewElement header;
                public ViewElement recentHeader;
                public ViewElement peopleHeader;
                public ViewElement recent;
                public ViewElement people;
                /// <summary>
                /// Resume point: 0 before the first element, 1 to 5 after each yield, 6 once
                /// finished.
                /// </summary>
                public int pc;
                /// <summary>
                /// Element yielded by the latest step; null before the first step and after the
                /// end.
                /// </summary>
                public ViewElement current;

                public SearchContentSequence(SearchModel model, ViewElement header, ViewElement recentHeader, ViewElement peopleHeader, ViewElement recent, ViewElement people, int pc, ViewElement current)
                {
                    this.model = model;
                    this.header = header;
                    this.recentHeader = recentHeader;
                    this.peopleHeader = peopleHeader;
                    this.recent = recent;
                    this.people = people;
                    this.pc = pc;
                    this.current = current;
                }

                /// <summary>
                /// Yields header, then recentHeader and recent only while model.search is null, then
                /// peopleHeader and people: 5 children when null, 3 otherwise. pc holds the resume
                /// point, and 6 is the finished state.
                /// </summary>
                public override int GenerateNext(ref IEnumerable<ViewElement> next)
                {
                    // Returning 1 means current holds a new element and 0 means the sequence is
                    // over. Trace with search null: pc 0 gives header, 1 gives recentHeader, 2
                    // gives recent, 3 falls through to peopleHeader, 4 gives people, 5 ends. With
                    // search set, pc 1 falls through straight to peopleHeader.
                    switch (pc)
                    {
                        case 1:
                            // search is read when the sequence reaches this step, not when it is
                            // created, so a re-enumeration can see a different value.
                            if (model.search == null)
                            {
                                pc = 2;
                                current = recentHeader;
                                return 1;
                            }
                            break;
                        case 2:
                            pc = 3;
                            current = recent;
                            return 1;
                        case 3:
                            break;
                        case 4:
                            pc = 5;
                            current = people;
                            return 1;
                        case 5:
                        case 6:
                            pc = 6;
                            current = null;
                            return 0;
                        // Catches pc 0, the start state set by GetFreshEnumerator, and so yields
                        // header first.
                        default:
                            pc = 1;
                            current = header;
                            return 1;
                    }

                    // Both break paths meet here: case 1 when search is set and case 3 after
                    // recent, so peopleHeader always follows whichever elements came before it.
                    pc = 4;
                    current = peopleHeader;
                    return 1;
                }

                /// <summary>
                /// Moving pc to 6 makes any later GenerateNext land in the finished case and return
                /// 0.
                /// </summary>
                public override void Close()
                {
                    pc = 6;
                }

                public override bool CheckClose => false;

                public override ViewElement LastGenerated => current;

                /// <summary>
                /// Builds a separate instance at pc 0 with current null, so each enumeration keeps
                /// its own position while reusing the same model and element references.
                /// </summary>
                public override IEnumerator<ViewElement> GetFreshEnumerator()
                {
                    return new SearchContentSequence(model, header, recentHeader, peopleHeader, recent, people, 0, null);
                }
            }

            internal sealed class SearchDimensionSequence : GeneratedSequenceBase<Dimension>
            {
                public SearchModel model;
                /// <summary>
                /// Resume point: 0 at start, 1 or 2 after the first size depending on platform, 3
                /// to 6 for later rows, 7 finished.
                /// </summary>
                public int pc;
                public Dimension current;

                public SearchDimensionSequence(SearchModel model, int pc, Dimension current)
                {
                    this.model = model;
                    this.pc = pc;
                    this.current = current;
                }

                /// <summary>
                /// Must stay in step with SearchContentSequence, giving one row size per child.
                /// With search null it gives first, 28, Auto, 28, Star (5 rows). Otherwise it gives
                /// first, 28, Star (3 rows).
                /// </summary>
                public override int GenerateNext(ref IEnumerable<Dimension> next)
                {
                    // Trace with search null: pc 0 yields the first size, 1 or 2 yields 28, 3
                    // yields Auto, 4 falls through to 28, 5 yields Star, 6 ends. Paired by
                    // position with SearchContentSequence, header gets the first size,
                    // recentHeader 28, recent Auto, peopleHeader 28 and people Star.
                    switch (pc)
                    {
                        // Both first-row branches lead here, so the rest of the sequence is the
                        // same on every platform.
                        case 1:
                        case 2:
                            if (model.search == null)
                            {
                                pc = 3;
                                current = Dimension.NewAbsolute(28.0);
                                return 1;
                            }
                            break;
                        case 3:
                            pc = 4;
                            current = Dimension.Auto;
                            return 1;
                        case 4:
                            break;
                        case 5:
                            pc = 6;
                            current = Dimension.Star;
                            return 1;
                        case 6:
                        case 7:
                            pc = 7;
                            current = null;
                            return 0;
                        default:
                            // The first row size depends on the platform: Auto when
                            // Runtime.isAndroid is true, otherwise a fixed height of 86 scaled by
                            // heightRatio.
                            if (Runtime.isAndroid)
                            {
                                pc = 1;
                                current = Dimension.Auto;
                            }
                            else
                            {
                                pc = 2;
                                // Example: a heightRatio of 1.5 gives an absolute height of 129.
                                current = Dimension.NewAbsolute(86.0 * heightRatio);
                            }
                            return 1;
                    }

                    // Both break paths meet here: case 1 or 2 when search is set, and case 4 after
                    // the Auto row; either way the people header row is 28.
                    pc = 5;
                    current = Dimension.NewAbsolute(28.0);
                    return 1;
                }

                /// <summary>
                /// Setting pc to 7 makes the next GenerateNext return 0 from the finished case.
                /// </summary>
                public override void Close()
                {
                    pc = 7;
                }

                public override bool CheckClose => false;

                public override Dimension LastGenerated => current;

                /// <summary>
                /// A fresh enumerator starts at pc 0 and re-runs the platform check and the search
                /// test.
                /// </summary>
                public override IEnumerator<Dimension> GetFreshEnumerator()
                {
                    return new SearchDimensionSequence(model, 0, null);
                }
            }

            /// <summary>
            /// Another Grid factory, again returning a new Grid for every call.
            /// </summary>
            internal sealed class GridCreator : FSharpFunc<Unit, Grid>
            {
                internal GridCreator()
                {
                }

                public override Grid Invoke(Unit unitVar)
                {
                    return new Grid();
                }
            }

            /// <summary>
            /// Same forwarding to ViewBuilders.UpdateGrid as GridUpdater2 and GridElementUpdater.
            /// </summary>
            internal sealed class GridLayoutUpdater : OptimizedClosures.FSharpFunc<FSharpValueOption<ViewElement>, ViewElement, Grid, Unit>
            {
                internal GridLayoutUpdater()
                {
                }

                public override Unit Invoke(FSharpValueOption<ViewElement> prev, ViewElement curr, Grid target)
                {
                    ViewBuilders.UpdateGrid(prev, curr, target);
                    return null;
                }
            }

            /// <summary>
            /// Same forwarding to ViewBuilders.UpdateGridAttachedProperties as the other Grid
            /// attached-property updaters.
            /// </summary>
            internal sealed class GridAttachedPropertyApplier : OptimizedClosures.FSharpFunc<int, FSharpValueOption<ViewElement>, ViewElement, object, Unit>
            {
                internal GridAttachedPropertyApplier()
                {
                }

                public override Unit Invoke(int key, FSharpValueOption<ViewElement> prev, ViewElement curr, object target)
                {
                    ViewBuilders.UpdateGridAttachedProperties(key, prev, curr, target);
                    return null;
                }
            }

            /// <summary>
            /// Gives a new ContentView on every call.
            /// </summary>
            internal sealed class ContentViewFactory : FSharpFunc<Unit, ContentView>
            {
                internal ContentViewFactory()
                {
                }

                public override ContentView Invoke(Unit unitVar)
                {
                    return new ContentView();
                }
            }

            /// <summary>
            /// Passes the element pair and the ContentView to ViewBuilders.UpdateContentView.
            /// </summary>
            internal sealed class ContentViewUpdater : OptimizedClosures.FSharpFunc<FSharpValueOption<ViewElement>, ViewElement, ContentView, Unit>
            {
                internal ContentViewUpdater()
                {
                }

                public override Unit Invoke(FSharpValueOption<ViewElement> prev, ViewElement curr, ContentView target)
                {
                    ViewBuilders.UpdateContentView(prev, curr, target);
                    return null;
                }
            }

            /// <summary>
            /// Does nothing for any key or target and returns unit.
            /// </summary>
            internal sealed class IgnoreAttachedProps : OptimizedClosures.FSharpFunc<int, FSharpValueOption<ViewElement>, ViewElement, object, Unit>
            {
                internal IgnoreAttachedProps()
                {
                }

                public override Unit Invoke(int key, FSharpValueOption<ViewElement> prev, ViewElement curr, object target)
                {
                    return null;
                }
            }

            /// <summary>
            /// Generic no-op handler: for any target type TTarget it ignores every argument and
            /// returns unit.
            /// </summary>
            internal sealed class GenericTargetUpdater<TTarget> : OptimizedClosures.FSharpFunc<int, FSharpValueOption<ViewElement>, ViewElement, TTarget, Unit>
            {
                internal GenericTargetUpdater()
                {
                }

                public override Unit Invoke(int key, FSharpValueOption<ViewElement> prev, ViewElement curr, TTarget target)
                {
                    return null;
                }
            }
        }

        /// <summary>
        /// F# callers must qualify this module's members by its name.
        /// </summary>
        [RequireQualifiedAccess]
        public static class ModelModule
        {
            /// <summary>
            /// Selecting and Searching each keep the shared state in their common field.
            /// Any other case gives null, which is None for an F# option.
            /// </summary>
            public static FSharpOption<CommonModel> tryGetCommonModel(Model model)
            {
                if (model is Model.Selecting selecting)
                {
                    // The Selecting case keeps its state in item, and its common field is wrapped
                    // in Some.
                    return FSharpOption<CommonModel>.Some(selecting.item.common);
                }

                if (model is Model.Searching searching)
                {
                    // The Searching case reaches common through item in the same way.
                    return FSharpOption<CommonModel>.Some(searching.item.common);
                }

                return null;
            }
        }
    }
}
