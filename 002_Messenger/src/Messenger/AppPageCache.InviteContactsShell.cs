/*
 * Builds parts of the invite-contacts page for a Fabulous view tree. A lazily generated sequence
 * yields a full-size three-row grid first, then one view for each page extension that passes the
 * filter. Small function objects create and update the AbsoluteLayout and the extended content
 * page settings. Several classes capture the same ref cells (hover page, safe-area padding flag,
 * loop program), so a write through one closure is seen by the others. Safe-area padding changes
 * arrive as page messages, are republished on the app event stream, and are written to the shared
 * flag only when the wrapped function runs.
 */
using System;
using System.Collections.Generic;
using Fabulous;
using Fabulous.XamarinForms;
using Fabulous.Messenger.ExtendedContentPage;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using Microsoft.FSharp.Core.CompilerServices;
using Xamarin.Forms;
using Dimension = Fabulous.XamarinForms.InputTypes.Dimension;
using FormsView = Xamarin.Forms.View;

namespace Messenger
{
    public static partial class AppPageCache
    {
        internal sealed partial class PageGridSequence : GeneratedSequenceBase<ViewElement>
        {
            /// <summary>
            /// Advances a state machine by one element per call, storing it in current and
            /// returning 1, or returning 0 once finished; the first call yields the grid and later
            /// calls yield extension views.
            /// </summary>
            public override int GenerateNext(ref IEnumerable<ViewElement> next)
            {
                bool enumerating;
                // StateIndex 1 opens the extension enumerator, 3 resumes it and 4 means finished;
                // any other value, including the initial one, builds the grid.
                switch (StateIndex)
                {
                    case 1:
                        // SeqModule.Filter is lazy, so MainPageExtensionFilter runs as each
                        // extension is pulled, not all up front.
                        @enum = SeqModule.Filter(new MainPageExtensionFilter(), PageExtensions.extensions).GetEnumerator();
                        StateIndex = 2;
                        // Control falls through to the MoveNext below in this same call, so the
                        // first extension view comes out without an extra empty step.
                        enumerating = true;
                        break;
                    case 2:
                        enumerating = false;
                        break;
                    case 3:
                        enumerating = true;
                        break;
                    case 4:
                        // Once finished, every further call returns 0 and leaves current null.
                        current = null;
                        return 0;
                    default:
                        // StateIndex becomes 1 before the grid is returned, so the next call
                        // starts enumerating extensions.
                        StateIndex = 1;
                        // ToList runs the children sequence to completion here because the grid's
                        // children attribute is given as an array.
                        FSharpList<ViewElement> children = SeqModule.ToList(new InviteContactsChildrenSequence(stickerPanelPage, hoverPage, addContentSafeAreaPadding, navigationPanelPage, loop, dispatch, null, 0, null));
                        // The rows are Auto, 2* and 1*: after the Auto row takes its height, the
                        // rest is split two to one, so 300 units left gives 200 and 100.
                        FSharpList<Dimension> rowDefinitions = FSharpList<Dimension>.Cons(Dimension.Auto, FSharpList<Dimension>.Cons(Dimension.NewStars(2.0), FSharpList<Dimension>.Cons(Dimension.NewStars(1.0), FSharpList<Dimension>.Empty)));
                        // Capacity 3 matches the three attributes added next; layout flags and
                        // bounds are attached afterwards with WithAttribute.
                        var attributes = new AttributesBuilder(3);
                        attributes.Add(ViewAttributes.RowDefinitionsAttribKey, ArrayModule.OfList(rowDefinitions));
                        attributes.Add(ViewAttributes.RowSpacingAttribKey, 0.0);
                        attributes.Add(ViewAttributes.ChildrenAttribKey, ArrayModule.OfList(children));
                        // LayoutFlags All with bounds (0,0,1,1) makes the grid fill its
                        // AbsoluteLayout parent at full width and height.
                        current = ViewElement.Create<Grid>(new InviteContactsGridFactory(), new InviteContactsGridUpdater(), new InviteContactsGridAttachedUpdater(), attributes)
                            .WithAttribute(ViewAttributes.LayoutFlagsAttribKey, AbsoluteLayoutFlags.All)
                            .WithAttribute(ViewAttributes.LayoutBoundsAttribKey, new Rectangle(0.0, 0.0, 1.0, 1.0));
                        return 1;
                }

                // The grid branch has already returned, so only states 1, 2 and 3 reach this
                // point.
                if (enumerating && @enum.MoveNext())
                {
                    MainPageExtension extension = @enum.Current;
                    // State 3 records that the enumerator is open, so Close and CheckClose know it
                    // must be disposed.
                    StateIndex = 3;
                    // Each extension builds its own view when createView is invoked with unit.
                    current = extension.createView.Invoke(null);
                    return 1;
                }

                // When enumeration ends, the enumerator is disposed and cleared, so a later Close
                // finds state 4 and does nothing.
                StateIndex = 4;
                @enum?.Dispose();
                @enum = null;
                StateIndex = 4;
                current = null;
                return 0;
            }

            /// <summary>
            /// Ends enumeration early and disposes the extension enumerator if one was opened.
            /// StateIndex is set to 4 before Dispose, so if Dispose throws, the loop still ends and
            /// the caught exception is rethrown afterwards.
            /// </summary>
            public override void Close()
            {
                Exception error = null;
                while (StateIndex != 4)
                {
                    try
                    {
                        // In states 0 and 1 no enumerator exists yet, so there is nothing to
                        // dispose.
                        if (StateIndex != 0 && StateIndex != 1)
                        {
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
                {
                    throw error;
                }
            }

            /// <summary>
            /// Returns true only in states 2 and 3, where an extension enumerator may be open and
            /// Close has cleanup to do.
            /// </summary>
            public override bool CheckClose
            {
                get
                {
                    switch (StateIndex)
                    {
                        case 0:
                        case 1:
                        case 4:
                            return false;
                        default:
                            return true;
                    }
                }
            }

            /// <summary>
            /// Returns the element stored by the last GenerateNext call, or null after finishing.
            /// </summary>
            public override ViewElement LastGenerated => current;

            /// <summary>
            /// Each new enumeration gets a new sequence over the same captured page state, so the
            /// grid and extension views are generated again.
            /// </summary>
            public override IEnumerator<ViewElement> GetFreshEnumerator()
            {
                return new PageGridSequence(stickerPanelPage, hoverPage, addContentSafeAreaPadding, navigationPanelPage, loop, dispatch, null, 0, null);
            }
        }

        /// <summary>
        /// Returns a new, empty AbsoluteLayout on every call; its attributes are applied afterwards
        /// by the updater.
        /// </summary>
        internal sealed class AbsoluteLayoutFactory4 : FSharpFunc<Unit, AbsoluteLayout>
        {
            internal AbsoluteLayoutFactory4()
            {
            }

            public override AbsoluteLayout Invoke(Unit unitVar)
            {
                return new AbsoluteLayout();
            }
        }

        internal sealed class AbsoluteLayoutUpdater5 : OptimizedClosures.FSharpFunc<FSharpValueOption<ViewElement>, ViewElement, AbsoluteLayout, Unit>
        {
            internal AbsoluteLayoutUpdater5()
            {
            }

            /// <summary>
            /// Passes the previous and current elements to the library layout updater, with
            /// children typed as Xamarin.Forms View; a ValueNone prev means there is no earlier
            /// element to diff against.
            /// </summary>
            public override Unit Invoke(FSharpValueOption<ViewElement> prev, ViewElement curr, AbsoluteLayout target)
            {
                ViewBuilders.UpdateLayoutOfT<FormsView>(prev, curr, target);
                return null;
            }
        }

        internal sealed class AbsoluteLayoutPropertyUpdater3 : OptimizedClosures.FSharpFunc<int, FSharpValueOption<ViewElement>, ViewElement, object, Unit>
        {
            internal AbsoluteLayoutPropertyUpdater3()
            {
            }

            /// <summary>
            /// Forwards a child's attached-property update, identified by its attribute key, to the
            /// library helper; the target is typed only as object here.
            /// </summary>
            public override Unit Invoke(int key, FSharpValueOption<ViewElement> prev, ViewElement curr, object target)
            {
                ViewBuilders.UpdateAbsoluteLayoutAttachedProperties(key, prev, curr, target);
                return null;
            }
        }

        /// <summary>
        /// Holds the values the back handler needs so Invoke can run it later; hoverPage is kept as
        /// the ref cell itself, not its contents.
        /// </summary>
        internal sealed class PageNavigationClosure
        {
            public StickerPanelPageContainer stickerPanelPage;
            public FSharpRef<FSharpOption<HoverPageModel>> hoverPage;
            public string pageId;
            public FSharpOption<FSharpFunc<Unit, bool>> backPressed;
            public int stackLength;

            public PageNavigationClosure(StickerPanelPageContainer stickerPanelPage, FSharpRef<FSharpOption<HoverPageModel>> hoverPage, string pageId, FSharpOption<FSharpFunc<Unit, bool>> backPressed, int stackLength)
            {
                this.stickerPanelPage = stickerPanelPage;
                this.hoverPage = hoverPage;
                this.pageId = pageId;
                this.backPressed = backPressed;
                this.stackLength = stackLength;
            }

            /// <summary>
            /// Passes the captured values to HandleInviteContactsBack and returns its boolean
            /// result unchanged.
            /// </summary>
            internal bool Invoke()
            {
                return AppPageCache.HandleInviteContactsBack(stickerPanelPage, hoverPage, pageId, backPressed, stackLength, null);
            }
        }

        internal sealed class ExtendedContentPageFactory2 : FSharpFunc<Unit, Messenger.Xamarin.ExtendedContentPage.ContentPageSettings>
        {
            public FSharpOption<bool> adjustBottomInset;

            internal ExtendedContentPageFactory2(FSharpOption<bool> adjustBottomInset)
            {
                this.adjustBottomInset = adjustBottomInset;
            }

            /// <summary>
            /// Builds new page settings, using false for the bottom-inset flag when
            /// adjustBottomInset is None.
            /// </summary>
            public override Messenger.Xamarin.ExtendedContentPage.ContentPageSettings Invoke(Unit unitVar0)
            {
                return new Messenger.Xamarin.ExtendedContentPage.ContentPageSettings(OptionModule.DefaultValue(false, adjustBottomInset));
            }
        }

        internal sealed class ContentPageUpdater4 : OptimizedClosures.FSharpFunc<FSharpValueOption<ViewElement>, ViewElement, Messenger.Xamarin.ExtendedContentPage.ContentPageSettings, Unit>
        {
            internal ContentPageUpdater4()
            {
            }

            /// <summary>
            /// Applies the standard content page attributes first, then diffs three extended
            /// attributes: the back-button callback, safe-area use and the safe-area adjustment.
            /// </summary>
            public override Unit Invoke(FSharpValueOption<ViewElement> prev, ViewElement source, Messenger.Xamarin.ExtendedContentPage.ContentPageSettings target)
            {
                ViewBuilders.UpdateContentPage(prev, source, target);

                // The default is a Some holding null, so removing the callback attribute resets
                // the target's callback to null.
                FSharpOption<Func<bool>> defaultBackCallback = FSharpOption<Func<bool>>.Some(null);
                FSharpValueOption<Func<bool>> prevBackCallback = prev.IsSome
                    ? prev.Item.TryGetAttributeKeyed<Func<bool>>(ExtendedContentPageExtensions.OnBackButtonPressed)
                    : FSharpValueOption<Func<bool>>.ValueNone;
                FSharpValueOption<Func<bool>> currBackCallback = source.TryGetAttributeKeyed<Func<bool>>(ExtendedContentPageExtensions.OnBackButtonPressed);
                // Nothing changes when both versions carry equal callbacks under F# generic
                // equality; otherwise a current value wins, and a value present only before is
                // reset to the default.
                if (!(prevBackCallback.IsSome && currBackCallback.IsSome && LanguagePrimitives.HashCompare.GenericEqualityIntrinsic(prevBackCallback.Item, currBackCallback.Item)))
                {
                    if (currBackCallback.IsSome)
                    {
                        target.OnBackButtonPressedCallback = currBackCallback.Item;
                    }
                    else if (prevBackCallback.IsSome)
                    {
                        target.OnBackButtonPressedCallback = Operators.DefaultArg(defaultBackCallback, null);
                    }
                }

                // For example, if the previous element had UseSafeArea true and the current one
                // omits it, the target is reset to false.
                FSharpOption<bool> defaultUseSafeArea = FSharpOption<bool>.Some(false);
                FSharpValueOption<bool> prevUseSafeArea = prev.IsSome
                    ? prev.Item.TryGetAttributeKeyed<bool>(ExtendedContentPageExtensions.UseSafeArea)
                    : FSharpValueOption<bool>.ValueNone;
                FSharpValueOption<bool> currUseSafeArea = source.TryGetAttributeKeyed<bool>(ExtendedContentPageExtensions.UseSafeArea);
                if (!(prevUseSafeArea.IsSome && currUseSafeArea.IsSome && prevUseSafeArea.Item == currUseSafeArea.Item))
                {
                    if (currUseSafeArea.IsSome)
                    {
                        target.UseSafeArea = currUseSafeArea.Item;
                    }
                    else if (prevUseSafeArea.IsSome)
                    {
                        target.UseSafeArea = Operators.DefaultArg(defaultUseSafeArea, false);
                    }
                }

                // The adjustment's default is None, so dropping the attribute clears any earlier
                // Thickness adjustment from the target.
                FSharpOption<Thickness> noAdjustment = null;
                FSharpOption<FSharpOption<Thickness>> defaultAdjustment = FSharpOption<FSharpOption<Thickness>>.Some(noAdjustment);
                FSharpValueOption<FSharpOption<Thickness>> prevAdjustment = prev.IsSome
                    ? prev.Item.TryGetAttributeKeyed<FSharpOption<Thickness>>(ExtendedContentPageExtensions.SafeAreaAdjustment)
                    : FSharpValueOption<FSharpOption<Thickness>>.ValueNone;
                FSharpValueOption<FSharpOption<Thickness>> currAdjustment = source.TryGetAttributeKeyed<FSharpOption<Thickness>>(ExtendedContentPageExtensions.SafeAreaAdjustment);
                // Equal previous and current adjustments leave the target untouched; when both are
                // absent, neither branch below runs either.
                if (prevAdjustment.IsSome && currAdjustment.IsSome && LanguagePrimitives.HashCompare.GenericEqualityIntrinsic(prevAdjustment.Item, currAdjustment.Item))
                {
                    return null;
                }
                if (currAdjustment.IsSome)
                {
                    target.SafeAreaAdjustment = currAdjustment.Item;
                }
                else if (prevAdjustment.IsSome)
                {
                    target.SafeAreaAdjustment = Operators.DefaultArg(defaultAdjustment, null);
                }
                return null;
            }
        }

        internal sealed partial class InviteContactsViewFactory : FSharpFunc<int, ViewElement>
        {
            /// <summary>
            /// These fields hold the values captured for building the page view from an int
            /// argument. hoverPage, addContentSafeAreaPadding and loop are ref cells shared with
            /// other closures, so a write through one holder is seen by every holder of the same
            /// cell.
            /// </summary>
            public StickerPanelPageContainer stickerPanelPage;
            public FSharpRef<FSharpOption<HoverPageModel>> hoverPage;
            public bool useSafeArea;
            public FSharpRef<bool> addContentSafeAreaPadding;
            public bool adjustBottomInset;
            public FSharpOption<Thickness> safeAreaAdjustment;
            public FSharpOption<Tuple<NavigationPanelPage, FSharpFunc<Unit, Unit>>> navigationPanelPage;
            public string pageId;
            public FSharpRef<FabulousLoop.LoopProgram<InviteContactsPage.Model, InviteContactsPage.Message>> loop;
            public FSharpFunc<InviteContactsPage.Message, Unit> dispatch;
            public FSharpOption<FSharpFunc<Unit, bool>> backPressed;

            internal InviteContactsViewFactory(StickerPanelPageContainer stickerPanelPage, FSharpRef<FSharpOption<HoverPageModel>> hoverPage, bool useSafeArea, FSharpRef<bool> addContentSafeAreaPadding, bool adjustBottomInset, FSharpOption<Thickness> safeAreaAdjustment, FSharpOption<Tuple<NavigationPanelPage, FSharpFunc<Unit, Unit>>> navigationPanelPage, string pageId, FSharpRef<FabulousLoop.LoopProgram<InviteContactsPage.Model, InviteContactsPage.Message>> loop, FSharpFunc<InviteContactsPage.Message, Unit> dispatch, FSharpOption<FSharpFunc<Unit, bool>> backPressed)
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
        /// Sends each message to whatever loop program the ref cell holds at call time, so the cell
        /// can be filled after this dispatcher is created.
        /// </summary>
        internal sealed class LoopDispatcher2 : FSharpFunc<InviteContactsPage.Message, Unit>
        {
            public FSharpRef<FabulousLoop.LoopProgram<InviteContactsPage.Model, InviteContactsPage.Message>> loop;

            internal LoopDispatcher2(FSharpRef<FabulousLoop.LoopProgram<InviteContactsPage.Model, InviteContactsPage.Message>> loop)
            {
                this.loop = loop;
            }

            public override Unit Invoke(InviteContactsPage.Message msg)
            {
                // loop.contents is read on every message, so a replaced loop program receives all
                // later messages.
                loop.contents.dispatch(msg);
                return null;
            }
        }

        internal sealed class UnitFunctionInvoker5 : FSharpFunc<FSharpFunc<Unit, Unit>, Unit>
        {
            internal UnitFunctionInvoker5()
            {
            }

            /// <summary>
            /// Runs the given unit-to-unit function and returns its unit result.
            /// </summary>
            public override Unit Invoke(FSharpFunc<Unit, Unit> x)
            {
                return x.Invoke(null);
            }
        }

        internal sealed class TupleSecondSelector3 : FSharpFunc<Tuple<NavigationPanelPage, FSharpFunc<Unit, Unit>>, FSharpFunc<Unit, Unit>>
        {
            internal TupleSecondSelector3()
            {
            }

            /// <summary>
            /// Picks the callback out of a navigation panel pair and drops the page.
            /// </summary>
            public override FSharpFunc<Unit, Unit> Invoke(Tuple<NavigationPanelPage, FSharpFunc<Unit, Unit>> tupledArg)
            {
                return tupledArg.Item2;
            }
        }

        /// <summary>
        /// A deferred write of the safe-area padding flag that carries the message whose value will
        /// be stored.
        /// </summary>
        internal sealed class SafeAreaPaddingUpdate2 : FSharpFunc<Unit, NavigationMessage>
        {
            public FSharpRef<bool> addContentSafeAreaPadding;
            public PageMessage msg;

            internal SafeAreaPaddingUpdate2(FSharpRef<bool> addContentSafeAreaPadding, PageMessage msg)
            {
                this.addContentSafeAreaPadding = addContentSafeAreaPadding;
                this.msg = msg;
            }

            public override NavigationMessage Invoke(Unit unitVar0)
            {
                // The shared flag changes only when this function is invoked, not when it is
                // published; NoOp is returned as its navigation message.
                addContentSafeAreaPadding.contents = msg._addContentSafeAreaPadding;
                return NavigationMessage.NoOp;
            }
        }

        internal sealed class PageMessagePublisher4 : FSharpFunc<PageMessage, Unit>
        {
            public FSharpRef<bool> addContentSafeAreaPadding;

            internal PageMessagePublisher4(FSharpRef<bool> addContentSafeAreaPadding)
            {
                this.addContentSafeAreaPadding = addContentSafeAreaPadding;
            }

            /// <summary>
            /// Wraps each page message in a loop app message and publishes it on the shared app
            /// event stream; the padding flag changes only when the wrapped function later runs.
            /// </summary>
            public override Unit Invoke(PageMessage msg)
            {
                AppEvents.stream.Pub(AppMessage.NewLoop(new SafeAreaPaddingUpdate2(addContentSafeAreaPadding, msg)));
                return null;
            }
        }
    }
}
