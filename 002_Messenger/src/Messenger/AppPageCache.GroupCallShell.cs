/*
 * Builds the group call page as a Fabulous view tree. GroupCallView2.Invoke makes a content page
 * whose content is an AbsoluteLayout; its children come from GridChildrenSequence, a hand-written
 * state machine that yields a full-size grid first and then one view per visible page extension.
 * The grid's own children come from GroupCallContentSequence: the call view, an open sticker panel
 * and a hover page. ContentPageUpdater3 diffs the previous and current page elements to set the
 * back callback and the safe-area values. State is shared through F# refs: the loop, read on each
 * dispatch, the padding flag, written when a published loop message runs, and the hover page, read
 * when children are enumerated.
 */
namespace Messenger
{
    using System;
    using System.Collections.Generic;
    using Fabulous;
    using Fabulous.XamarinForms;
    using Messenger.Shared;
    using Microsoft.FSharp.Collections;
    using Microsoft.FSharp.Core;
    using Microsoft.FSharp.Core.CompilerServices;
    using AbsolutePanel = global::Xamarin.Forms.AbsoluteLayout;
    using ContentPageKeys = global::Fabulous.Messenger.ExtendedContentPage.ExtendedContentPageExtensions;
    using ContentPageSettings = global::Messenger.Xamarin.ExtendedContentPage.ContentPageSettings;
    using Grid = global::Xamarin.Forms.Grid;

    public static partial class AppPageCache
    {
        internal sealed partial class GridChildrenSequence : GeneratedSequenceBase<ViewElement>
        {
            /// <summary>
            /// Moves the sequence on by one step per call. A return of 1 means current holds the
            /// next element, and a return of 0 ends the sequence. StateIndex records where the next
            /// call resumes. It is 0 before the first call and 1 after the grid has been yielded.
            /// It is 2 or 3 while the extension enumerator is open, and 4 once the sequence is
            /// finished.
            /// </summary>
            public override int GenerateNext(ref IEnumerable<ViewElement> next)
            {
                // Cleared only in state 2, so a call that starts in that state skips MoveNext and
                // falls through to the final state.
                bool advance = true;
                switch (StateIndex)
                {
                    case 1:
                        // Reached on the call after the grid was yielded; only extensions that
                        // pass the group-call filter are enumerated, in their list order.
                        @enum = SeqModule.Filter<MainPageExtension>(new GroupCallExtensionFilter(), PageExtensions.extensions).GetEnumerator();
                        StateIndex = 2;
                        break;
                    case 2:
                        advance = false;
                        break;
                    // State 3 means an extension view was yielded last; the call falls through to
                    // MoveNext to fetch the next one.
                    case 3:
                        break;
                    case 4:
                        // State 4 is final: every further call reports no more elements.
                        current = null;
                        return 0;
                    // State 0, the first call. StateIndex moves to 1 before the grid is returned,
                    // so the following call starts on the extensions instead of building the grid
                    // again.
                    default:
                        StateIndex = 1;
                        // The content sequence is turned into a list because the children
                        // attribute is stored as an array.
                        var children = SeqModule.ToList<ViewElement>(new GroupCallContentSequence(stickerPanelPage, hoverPage, addContentSafeAreaPadding, navigationPanelPage, loop, dispatch, null, 0, null));
                        // Auto row first, then the remaining height split 2:1. For example, 300
                        // units left after the auto row gives 200 and 100.
                        var rows = FSharpList<InputTypes.Dimension>.Cons(InputTypes.Dimension.Auto,
                            FSharpList<InputTypes.Dimension>.Cons(InputTypes.Dimension.NewStars(2.0),
                            FSharpList<InputTypes.Dimension>.Cons(InputTypes.Dimension.NewStars(1.0),
                            FSharpList<InputTypes.Dimension>.Empty)));
                        // The capacity of 3 matches the three Add calls that follow.
                        var attributes = new AttributesBuilder(3);
                        attributes.Add(ViewAttributes.RowDefinitionsAttribKey, ArrayModule.OfList(rows));
                        attributes.Add(ViewAttributes.RowSpacingAttribKey, 0.0);
                        attributes.Add(ViewAttributes.ChildrenAttribKey, ArrayModule.OfList(children));
                        // Proportional bounds (0,0,1,1) with AbsoluteLayoutFlags.All make the grid
                        // fill the whole AbsoluteLayout. It is yielded first, so extension views
                        // come after it in child order and draw over it.
                        current = ViewElement.Create<Grid>(new GroupCallGridFactory(), new GroupCallGridUpdater(), new GroupCallGridAttachedUpdater(), attributes)
                            .WithAttribute(ViewAttributes.LayoutFlagsAttribKey, global::Xamarin.Forms.AbsoluteLayoutFlags.All)
                            .WithAttribute(ViewAttributes.LayoutBoundsAttribKey, new global::Xamarin.Forms.Rectangle(0.0, 0.0, 1.0, 1.0));
                        // Returning here skips the MoveNext block, so no extension is read in the
                        // same call that yields the grid.
                        return 1;
                }
                // Each successful MoveNext yields one extension view. When the enumerator runs
                // out, the sequence ends in state 4 and the enumerator is disposed and dropped.
                if (advance && @enum.MoveNext())
                {
                    // Tells the next call that the enumerator is still open and should be advanced
                    // again.
                    StateIndex = 3;
                    // Filter is lazy, so isVisible for each extension is evaluated inside the
                    // MoveNext above, just before this extension's view is created with unit.
                    current = @enum.Current.createView.Invoke(null);
                    return 1;
                }
                // Reached when the enumerator is exhausted or when the call started in state 2;
                // the null-conditional call covers an enumerator that was never created.
                StateIndex = 4;
                @enum?.Dispose();
                @enum = null;
                current = null;
                return 0;
            }

            /// <summary>
            /// Drives the state to 4 so that the extension enumerator is released when enumeration
            /// stops early. A sequence still in state 0 or 1 has no enumerator yet, so it just
            /// moves to 4 without disposing anything.
            /// </summary>
            public override void Close()
            {
                // Keeps the exception from a failed step so the loop can finish the cleanup before
                // the exception surfaces.
                Exception error = null;
                while (StateIndex != 4)
                {
                    try
                    {
                        if (StateIndex == 2 || StateIndex == 3)
                        {
                            // StateIndex is set to 4 before Dispose so that a throwing Dispose
                            // still ends the loop; the exception is kept and rethrown only after
                            // the sequence counts as closed.
                            StateIndex = 4;
                            @enum?.Dispose();
                        }
                        StateIndex = 4;
                        current = null;
                    }
                    catch (Exception e)
                    {
                        error = e;
                    }
                }
                if (error != null)
                    throw error;
            }

            /// <summary>
            /// Only states 2 and 3 hold an open enumerator that Close must dispose.
            /// </summary>
            public override bool CheckClose => StateIndex == 2 || StateIndex == 3;

            /// <summary>
            /// Null before the first step and after the end, because GenerateNext clears current in
            /// both final paths.
            /// </summary>
            public override ViewElement LastGenerated => current;

            public override IEnumerator<ViewElement> GetFreshEnumerator()
            {
                // A fresh copy starts from state 0, so each enumeration rebuilds the grid and
                // re-reads PageExtensions.extensions.
                return new GridChildrenSequence(stickerPanelPage, hoverPage, addContentSafeAreaPadding, navigationPanelPage, loop, dispatch, null, 0, null);
            }
        }

        /// <summary>
        /// Creates an empty AbsoluteLayout for a new element; its children and per-child layout
        /// values come from the attributes applied by the updaters passed next to it in
        /// GroupCallView2.Invoke.
        /// </summary>
        [Serializable]
        internal sealed class AbsoluteLayoutFactory3 : FSharpFunc<Unit, AbsolutePanel>
        {
            internal AbsoluteLayoutFactory3() { }

            public override AbsolutePanel Invoke(Unit unitVar)
            {
                return new AbsolutePanel();
            }
        }

        /// <summary>
        /// The update function for the AbsoluteLayout element built in GroupCallView2.Invoke.
        /// </summary>
        [Serializable]
        internal sealed class AbsoluteLayoutUpdater4 : OptimizedClosures.FSharpFunc<FSharpValueOption<ViewElement>, ViewElement, AbsolutePanel, Unit>
        {
            internal AbsoluteLayoutUpdater4() { }

            public override Unit Invoke(FSharpValueOption<ViewElement> prev, ViewElement curr, AbsolutePanel target)
            {
                // Updates the layout from the previous and current elements; prev is ValueNone on
                // first creation.
                ViewBuilders.UpdateLayoutOfT<global::Xamarin.Forms.View>(prev, curr, target);
                // Null is how F# unit is represented when returned from C#.
                return null;
            }
        }

        /// <summary>
        /// Same body as GroupCallGridAttachedUpdater. GroupCallView2.Invoke passes this instance
        /// for the AbsoluteLayout element, and the grid element gets the other one.
        /// </summary>
        [Serializable]
        internal sealed class AttachedPropertyUpdater : OptimizedClosures.FSharpFunc<int, FSharpValueOption<ViewElement>, ViewElement, object, Unit>
        {
            internal AttachedPropertyUpdater() { }

            public override Unit Invoke(int key, FSharpValueOption<ViewElement> prev, ViewElement curr, object target)
            {
                // Applies per-child absolute-layout attached properties, such as the flags and
                // bounds set on the grid.
                ViewBuilders.UpdateAbsoluteLayoutAttachedProperties(key, prev, curr, target);
                return null;
            }
        }

        /// <summary>
        /// Holds the values needed to handle one back press on the group call page.
        /// GroupCallView2.Invoke builds a new one on each render and wraps it in the page's
        /// OnBackButtonPressed delegate.
        /// </summary>
        [Serializable]
        internal sealed class PageBackHandler2
        {
            public StickerPanelPageContainer stickerPanelPage;
            /// <summary>
            /// The ref itself is stored, so whatever reads it at press time sees the hover page
            /// current then. stackLength, by contrast, is a copied int.
            /// </summary>
            public FSharpRef<FSharpOption<HoverPageModel>> hoverPage;
            public string pageId;
            public FSharpOption<FSharpFunc<Unit, bool>> backPressed;
            public int stackLength;

            public PageBackHandler2(StickerPanelPageContainer stickerPanelPage, FSharpRef<FSharpOption<HoverPageModel>> hoverPage, string pageId, FSharpOption<FSharpFunc<Unit, bool>> backPressed, int stackLength)
            {
                this.stickerPanelPage = stickerPanelPage;
                this.hoverPage = hoverPage;
                this.pageId = pageId;
                this.backPressed = backPressed;
                this.stackLength = stackLength;
            }

            internal bool Invoke()
            {
                // stackLength is the value captured when this handler was built, not a value read
                // at back-press time.
                return AppPageCache.TryPopPageOnBack(stickerPanelPage, hoverPage, pageId, backPressed, stackLength, null);
            }
        }

        /// <summary>
        /// Creates the page's settings object for a new element. adjustBottomInset is only given to
        /// the constructor here, and none of ContentPageUpdater3's keyed steps change it later.
        /// </summary>
        [Serializable]
        internal sealed class ContentPageFactory3 : FSharpFunc<Unit, ContentPageSettings>
        {
            public FSharpOption<bool> adjustBottomInset;

            internal ContentPageFactory3(FSharpOption<bool> adjustBottomInset)
            {
                this.adjustBottomInset = adjustBottomInset;
            }

            public override ContentPageSettings Invoke(Unit unitVar)
            {
                // A missing adjustBottomInset means false.
                return new ContentPageSettings(OptionModule.DefaultValue(false, adjustBottomInset));
            }
        }

        /// <summary>
        /// Brings a ContentPageSettings in line with the current element. Standard content-page
        /// attributes go through UpdateContentPage, and then three keyed attributes are compared
        /// with the previous element, each one written only when it was added, changed or removed.
        /// </summary>
        [Serializable]
        internal sealed class ContentPageUpdater3 : OptimizedClosures.FSharpFunc<FSharpValueOption<ViewElement>, ViewElement, ContentPageSettings, Unit>
        {
            internal ContentPageUpdater3() { }

            public override Unit Invoke(FSharpValueOption<ViewElement> prev, ViewElement source, ContentPageSettings target)
            {
                ViewBuilders.UpdateContentPage(prev, source, target);
                // Some(null) makes DefaultArg yield null, the "no callback" value.
                var defaultCallback = FSharpOption<Func<bool>>.Some(null);
                // prev is ValueNone on the first render, so every keyed attribute present on
                // source counts as added and is written.
                var previousCallback = prev.IsSome
                    ? prev.Value.TryGetAttributeKeyed<Func<bool>>(ContentPageKeys.OnBackButtonPressed)
                    : FSharpValueOption<Func<bool>>.ValueNone;
                // GroupCallView2.Invoke creates a new delegate over a new PageBackHandler2 on
                // every render. The two callbacks therefore compare unequal, and the new delegate,
                // carrying that render's stackLength, is written on each update.
                var currentCallback = source.TryGetAttributeKeyed<Func<bool>>(ContentPageKeys.OnBackButtonPressed);
                // A keyed value is written only when it changed: equal on both sides leaves the
                // target alone, absent on both sides leaves it alone too.
                if (!(previousCallback.IsSome && currentCallback.IsSome && LanguagePrimitives.HashCompare.GenericEqualityIntrinsic(previousCallback.Value, currentCallback.Value)))
                    if (!currentCallback.IsSome)
                    {
                        // A callback present before but absent now resets the target to null.
                        if (previousCallback.IsSome)
                            target.OnBackButtonPressedCallback = Operators.DefaultArg(defaultCallback, null);
                    }
                    else
                        target.OnBackButtonPressedCallback = currentCallback.Value;

                var defaultUseSafeArea = FSharpOption<bool>.Some(false);
                var previousUseSafeArea = prev.IsSome
                    ? prev.Value.TryGetAttributeKeyed<bool>(ContentPageKeys.UseSafeArea)
                    : FSharpValueOption<bool>.ValueNone;
                var currentUseSafeArea = source.TryGetAttributeKeyed<bool>(ContentPageKeys.UseSafeArea);
                // Bools compare by value. For example, true before and true now writes nothing,
                // while true before and false now writes false.
                if (!(previousUseSafeArea.IsSome && currentUseSafeArea.IsSome && previousUseSafeArea.Value == currentUseSafeArea.Value))
                    if (!currentUseSafeArea.IsSome)
                    {
                        // A removed UseSafeArea resets the target to false.
                        if (previousUseSafeArea.IsSome)
                            target.UseSafeArea = Operators.DefaultArg(defaultUseSafeArea, false);
                    }
                    else
                        target.UseSafeArea = currentUseSafeArea.Value;

                FSharpOption<global::Xamarin.Forms.Thickness> noAdjustment = null;
                // Some(None) makes DefaultArg yield None, the "no adjustment" value.
                var defaultAdjustment = FSharpOption<FSharpOption<global::Xamarin.Forms.Thickness>>.Some(noAdjustment);
                var previousAdjustment = prev.IsSome
                    ? prev.Value.TryGetAttributeKeyed<FSharpOption<global::Xamarin.Forms.Thickness>>(ContentPageKeys.SafeAreaAdjustment)
                    : FSharpValueOption<FSharpOption<global::Xamarin.Forms.Thickness>>.ValueNone;
                // Options compare structurally. None against None, or Some against Some with equal
                // Thickness values, counts as unchanged.
                var currentAdjustment = source.TryGetAttributeKeyed<FSharpOption<global::Xamarin.Forms.Thickness>>(ContentPageKeys.SafeAreaAdjustment);
                // Same shape as the two blocks above, but an unchanged adjustment returns at once,
                // as it is the last step.
                if (previousAdjustment.IsSome && currentAdjustment.IsSome && LanguagePrimitives.HashCompare.GenericEqualityIntrinsic(previousAdjustment.Value, currentAdjustment.Value))
                    return null;
                else if (!currentAdjustment.IsSome)
                {
                    // An adjustment present before but absent now resets the target to None.
                    if (previousAdjustment.IsSome)
                        target.SafeAreaAdjustment = Operators.DefaultArg(defaultAdjustment, noAdjustment);
                }
                else
                    target.SafeAreaAdjustment = currentAdjustment.Value;
                return null;
            }
        }

        [Serializable]
        internal sealed partial class GroupCallView2 : FSharpFunc<int, ViewElement>
        {
            /// <summary>
            /// Values captured for building the group call page. Invoke, declared further down in
            /// this class, reads them on every render together with the stack length it is given.
            /// </summary>
            public StickerPanelPageContainer stickerPanelPage;
            public FSharpRef<FSharpOption<HoverPageModel>> hoverPage;
            public bool useSafeArea;
            /// <summary>
            /// The same ref is handed to GridChildrenSequence, then to GroupCallContentSequence and
            /// on to BuildGroupCallView, so a write through it is seen the next time the children
            /// are enumerated.
            /// </summary>
            public FSharpRef<bool> addContentSafeAreaPadding;
            public bool adjustBottomInset;
            public FSharpOption<global::Xamarin.Forms.Thickness> safeAreaAdjustment;
            public FSharpOption<Tuple<NavigationPanelPage, FSharpFunc<Unit, Unit>>> navigationPanelPage;
            public string pageId;
            /// <summary>
            /// Passed as a ref rather than a value, so code that reads it later gets whatever loop
            /// is stored at that time.
            /// </summary>
            public FSharpRef<FabulousLoop.LoopProgram<GroupCallPage.Model, GroupCallPage.Message>> loop;
            public FSharpFunc<GroupCallPage.Message, Unit> dispatch;
            /// <summary>
            /// Only passed on to PageBackHandler2, together with pageId.
            /// </summary>
            public FSharpOption<FSharpFunc<Unit, bool>> backPressed;

            internal GroupCallView2(StickerPanelPageContainer stickerPanelPage, FSharpRef<FSharpOption<HoverPageModel>> hoverPage, bool useSafeArea, FSharpRef<bool> addContentSafeAreaPadding, bool adjustBottomInset, FSharpOption<global::Xamarin.Forms.Thickness> safeAreaAdjustment, FSharpOption<Tuple<NavigationPanelPage, FSharpFunc<Unit, Unit>>> navigationPanelPage, string pageId, FSharpRef<FabulousLoop.LoopProgram<GroupCallPage.Model, GroupCallPage.Message>> loop, FSharpFunc<GroupCallPage.Message, Unit> dispatch, FSharpOption<FSharpFunc<Unit, bool>> backPressed)
            {
                this.stickerPanelPage = stickerPanelPage;
                this.hoverPage = hoverPage;
                this.useSafeArea = useSafeArea;
                this.addContentSafeAreaPadding = addContentSafeAreaPadding;
                this.adjustBottomInset = adjustBottomInset;
                this.safeAreaAdjustment = safeAreaAdjustment;
                this.navigationPanelPage = navigationPanelPage;
                this.pageId = pageId;
                this.loop = loop;
                this.dispatch = dispatch;
                this.backPressed = backPressed;
            }
        }

        /// <summary>
        /// Forwards each group call message to the loop program held in the ref at call time.
        /// </summary>
        [Serializable]
        internal sealed class MessageDispatcher2 : FSharpFunc<GroupCallPage.Message, Unit>
        {
            public FSharpRef<FabulousLoop.LoopProgram<GroupCallPage.Model, GroupCallPage.Message>> loop;

            internal MessageDispatcher2(FSharpRef<FabulousLoop.LoopProgram<GroupCallPage.Model, GroupCallPage.Message>> loop)
            {
                this.loop = loop;
            }

            public override Unit Invoke(GroupCallPage.Message msg)
            {
                // The ref is read on every dispatch, so a loop stored in it after this closure was
                // built is still the one that receives messages.
                loop.contents.dispatch(msg);
                return null;
            }
        }

        /// <summary>
        /// Applies a unit-to-unit function to unit and returns its result.
        /// </summary>
        [Serializable]
        internal sealed class UnitFunctionInvoker4 : FSharpFunc<FSharpFunc<Unit, Unit>, Unit>
        {
            internal UnitFunctionInvoker4() { }

            public override Unit Invoke(FSharpFunc<Unit, Unit> x)
            {
                return x.Invoke(null);
            }
        }

        /// <summary>
        /// Its result has the same function type that UnitFunctionInvoker4 accepts.
        /// </summary>
        [Serializable]
        internal sealed class SecondItemSelector : FSharpFunc<Tuple<NavigationPanelPage, FSharpFunc<Unit, Unit>>, FSharpFunc<Unit, Unit>>
        {
            internal SecondItemSelector() { }

            public override FSharpFunc<Unit, Unit> Invoke(Tuple<NavigationPanelPage, FSharpFunc<Unit, Unit>> tupledArg)
            {
                // Picks the callback out of the navigation panel tuple; the page itself is
                // ignored.
                return tupledArg.Item2;
            }
        }

        /// <summary>
        /// A write of the padding flag that is held back until it runs. PageMessagePublisher3
        /// builds it from the page message's value.
        /// </summary>
        [Serializable]
        internal sealed class SafeAreaPaddingUpdate : FSharpFunc<Unit, NavigationMessage>
        {
            public FSharpRef<bool> addContentSafeAreaPadding;
            public PageMessage msg;

            internal SafeAreaPaddingUpdate(FSharpRef<bool> addContentSafeAreaPadding, PageMessage msg)
            {
                this.addContentSafeAreaPadding = addContentSafeAreaPadding;
                this.msg = msg;
            }

            public override NavigationMessage Invoke(Unit unitVar)
            {
                // Writing the shared ref lets anything else holding the same ref read the new
                // value; NoOp means this update triggers no navigation.
                addContentSafeAreaPadding.contents = msg._addContentSafeAreaPadding;
                return NavigationMessage.NoOp;
            }
        }

        /// <summary>
        /// Reacts to a PageMessage by publishing a loop message on AppEvents.stream, carrying the
        /// shared flag ref and the message.
        /// </summary>
        [Serializable]
        internal sealed class PageMessagePublisher3 : FSharpFunc<PageMessage, Unit>
        {
            public FSharpRef<bool> addContentSafeAreaPadding;

            internal PageMessagePublisher3(FSharpRef<bool> addContentSafeAreaPadding)
            {
                this.addContentSafeAreaPadding = addContentSafeAreaPadding;
            }

            public override Unit Invoke(PageMessage msg)
            {
                // The flag is not written here; it is written only when the published loop message
                // runs SafeAreaPaddingUpdate.
                AppEvents.stream.Pub(AppMessage.NewLoop(new SafeAreaPaddingUpdate(addContentSafeAreaPadding, msg)));
                return null;
            }
        }
            // The rest of the group call page's closures, written from their use above and in
        // AppPageCache.ContactsCallModels.cs: the state machine's fields, its content, its grid and the page view.
        internal sealed partial class GridChildrenSequence
        {
            /// <summary>
            /// The same captured values as GroupCallView2, minus those only the page itself uses.
            /// They are handed unchanged to GroupCallContentSequence and to fresh copies.
            /// </summary>
            public StickerPanelPageContainer stickerPanelPage;
            public FSharpRef<FSharpOption<HoverPageModel>> hoverPage;
            public FSharpRef<bool> addContentSafeAreaPadding;
            public FSharpOption<Tuple<NavigationPanelPage, FSharpFunc<Unit, Unit>>> navigationPanelPage;
            public FSharpRef<FabulousLoop.LoopProgram<GroupCallPage.Model, GroupCallPage.Message>> loop;
            public FSharpFunc<GroupCallPage.Message, Unit> dispatch;
            /// <summary>
            /// The filtered extension enumerator. It is null in states 0, 1 and 4, and open in
            /// states 2 and 3.
            /// </summary>
            public IEnumerator<MainPageExtension> @enum;
            public int StateIndex;
            /// <summary>
            /// The element yielded by the last step, which LastGenerated returns.
            /// </summary>
            public ViewElement current;

            /// <summary>
            /// Every caller in this file passes null, 0 and null for the last three arguments, so
            /// each new instance starts in state 0 with no enumerator.
            /// </summary>
            public GridChildrenSequence(StickerPanelPageContainer stickerPanelPage, FSharpRef<FSharpOption<HoverPageModel>> hoverPage, FSharpRef<bool> addContentSafeAreaPadding,
                FSharpOption<Tuple<NavigationPanelPage, FSharpFunc<Unit, Unit>>> navigationPanelPage, FSharpRef<FabulousLoop.LoopProgram<GroupCallPage.Model, GroupCallPage.Message>> loop,
                FSharpFunc<GroupCallPage.Message, Unit> dispatch, IEnumerator<MainPageExtension> @enum, int stateIndex, ViewElement current)
            {
                this.stickerPanelPage = stickerPanelPage;
                this.hoverPage = hoverPage;
                this.addContentSafeAreaPadding = addContentSafeAreaPadding;
                this.navigationPanelPage = navigationPanelPage;
                this.loop = loop;
                this.dispatch = dispatch;
                this.@enum = @enum;
                this.StateIndex = stateIndex;
                this.current = current;
            }
        }

        /// <summary>The panels shown over the group call: the visible ones.</summary>
        internal sealed class GroupCallExtensionFilter : FSharpFunc<MainPageExtension, bool>
        {
            /// <summary>
            /// isVisible is invoked with unit each time the extensions are enumerated, so
            /// visibility reflects the moment of the render.
            /// </summary>
            public override bool Invoke(MainPageExtension extension) => extension.isVisible.Invoke(null);
        }

        /// <summary>The grid's children: the page over all rows, an open sticker panel in the last row, an open hover page over all.</summary>
        internal sealed class GroupCallContentSequence : IEnumerable<ViewElement>
        {
            /// <summary>
            /// The ref contents and the sticker panel state are read only when GetEnumerator runs,
            /// so each enumeration reflects the state at that time, not at construction.
            /// </summary>
            readonly StickerPanelPageContainer stickerPanelPage;
            readonly FSharpRef<FSharpOption<HoverPageModel>> hoverPage;
            readonly FSharpRef<bool> addContentSafeAreaPadding;
            readonly FSharpOption<Tuple<NavigationPanelPage, FSharpFunc<Unit, Unit>>> navigationPanelPage;
            readonly FSharpRef<FabulousLoop.LoopProgram<GroupCallPage.Model, GroupCallPage.Message>> loop;
            readonly FSharpFunc<GroupCallPage.Message, Unit> dispatch;

            internal GroupCallContentSequence(StickerPanelPageContainer stickerPanelPage, FSharpRef<FSharpOption<HoverPageModel>> hoverPage, FSharpRef<bool> addContentSafeAreaPadding,
                FSharpOption<Tuple<NavigationPanelPage, FSharpFunc<Unit, Unit>>> navigationPanelPage, FSharpRef<FabulousLoop.LoopProgram<GroupCallPage.Model, GroupCallPage.Message>> loop,
                FSharpFunc<GroupCallPage.Message, Unit> dispatch, object @enum, int pc, ViewElement current)
            {
                this.stickerPanelPage = stickerPanelPage;
                this.hoverPage = hoverPage;
                this.addContentSafeAreaPadding = addContentSafeAreaPadding;
                this.navigationPanelPage = navigationPanelPage;
                this.loop = loop;
                this.dispatch = dispatch;
            }

            public IEnumerator<ViewElement> GetEnumerator()
            {
                // The call view spans all three rows and is yielded first, so the sticker panel
                // and hover page follow it in child order and draw over it.
                yield return BuildGroupCallView(navigationPanelPage, dispatch, addContentSafeAreaPadding, loop, null).WithAttribute(ViewAttributes.RowSpanAttribKey, 3);
                // model is an F# option in which null means None. The panel is shown only when a
                // model exists and IsOpen is set. Row index 2 is the third row, the 1-star one.
                if (stickerPanelPage.model != null && stickerPanelPage.IsOpen)
                    yield return stickerPanelPage.model.Value.view.Invoke(null).WithAttribute(ViewAttributes.RowAttribKey, 2);
                // A null contents value means None. When present, the hover view spans all rows
                // and is yielded last, so it sits above the call view and the panel.
                if (hoverPage.contents != null)
                    yield return hoverPage.contents.Value.getView.Invoke(null).WithAttribute(ViewAttributes.RowSpanAttribKey, 3);
            }

            System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() => GetEnumerator();
        }

        /// <summary>
        /// Creates an empty Grid; its rows, spacing and children come from the attributes set in
        /// GridChildrenSequence.
        /// </summary>
        internal sealed class GroupCallGridFactory : FSharpFunc<Unit, Grid>
        {
            public override Grid Invoke(Unit unitVar) => new Grid();
        }

        /// <summary>
        /// The update function for the grid element built in GridChildrenSequence.
        /// </summary>
        internal sealed class GroupCallGridUpdater : OptimizedClosures.FSharpFunc<FSharpValueOption<ViewElement>, ViewElement, Grid, Unit>
        {
            public override Unit Invoke(FSharpValueOption<ViewElement> prev, ViewElement curr, Grid target) { ViewBuilders.UpdateGrid(prev, curr, target); return null; }
        }

        /// <summary>
        /// Applied to the grid element, which is a child of the AbsoluteLayout, so the grid's
        /// LayoutFlags and LayoutBounds attributes are handled here.
        /// </summary>
        internal sealed class GroupCallGridAttachedUpdater : OptimizedClosures.FSharpFunc<int, FSharpValueOption<ViewElement>, ViewElement, object, Unit>
        {
            public override Unit Invoke(int key, FSharpValueOption<ViewElement> prev, ViewElement curr, object target) { ViewBuilders.UpdateAbsoluteLayoutAttachedProperties(key, prev, curr, target); return null; }
        }

        internal sealed partial class GroupCallView2
        {
            /// <summary>
            /// The group call page for a stack of stackLength pages: the grid and the visible panels in
            /// an absolute layout; back goes to TryPopPageOnBack (true there lets the platform go on).
            /// </summary>
            public override ViewElement Invoke(int stackLength)
            {
                // A new list is built on every render. Its first child is the full-size grid,
                // followed by one view per visible extension.
                var children = SeqModule.ToList(new GridChildrenSequence(stickerPanelPage, hoverPage, addContentSafeAreaPadding, navigationPanelPage, loop, dispatch, null, 0, null));
                // The capacity of 1 matches the single Add below; the page attributes further down
                // use 4 for their four Add calls.
                var layoutAttributes = new AttributesBuilder(1);
                layoutAttributes.Add(ViewAttributes.ChildrenAttribKey, ArrayModule.OfList(children));
                var content = ViewElement.Create<AbsolutePanel>(new AbsoluteLayoutFactory3(), new AbsoluteLayoutUpdater4(), new AttachedPropertyUpdater(), layoutAttributes);
                // stackLength is copied into the handler here, so a back press uses the stack
                // length of this render.
                var onBack = new PageBackHandler2(stickerPanelPage, hoverPage, pageId, backPressed, stackLength);
                var attributes = new AttributesBuilder(4);
                attributes.Add(ViewAttributes.ContentAttribKey, content);
                // The handler's result is negated. If TryPopPageOnBack returns true the callback
                // returns false, and if it returns false the callback returns true.
                attributes.Add(ContentPageKeys.OnBackButtonPressed, new Func<bool>(() => !onBack.Invoke()));
                attributes.Add(ContentPageKeys.UseSafeArea, useSafeArea);
                attributes.Add(ContentPageKeys.SafeAreaAdjustment, safeAreaAdjustment);
                // adjustBottomInset is wrapped in Some, so ContentPageFactory3's false default is
                // not used for this page. The attached-property updater is built inline from a
                // lambda that calls UpdateContentPageAttachedProperties.
                return ViewElement.Create<ContentPageSettings>(new ContentPageFactory3(FSharpOption<bool>.Some(adjustBottomInset)), new ContentPageUpdater3(),
                    FuncConvert.FromAction((int k, FSharpValueOption<ViewElement> p, ViewElement c, object t) => ViewBuilders.UpdateContentPageAttachedProperties(k, p, c, t)),
                    attributes);
            }
        }
    }
}
