/*
 * Builds the pieces that render a dialog-creation page in a Fabulous Xamarin.Forms view tree.
 * These are factory and updater function objects for an AbsoluteLayout and an extended
 * ContentPage, callbacks that route messages into a page loop or the app event stream, and a
 * generated sequence that yields the page's elements. PageElementsGenerator first yields a Grid
 * that fills its AbsoluteLayout parent, then one view for each MainPageExtension that passes
 * ExtensionVisibleFilter. Several objects hold the same FSharpRef cells (loop, hoverPage,
 * addContentSafeAreaPadding), so a write through one is seen by all of them. ContentPageUpdater
 * writes a native property only when its attribute differs from the previous render.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using Microsoft.FSharp.Core.CompilerServices;
using Fabulous;
using Fabulous.XamarinForms;
using Fabulous.Messenger;
using Fabulous.Messenger.ExtendedContentPage;
using Messenger.Core;
namespace Messenger
{
    public static partial class AppPageCache
    {
        /// <summary>
        /// Function object that creates the native AbsoluteLayout when the view tree first needs
        /// one; its Unit argument carries no data.
        /// </summary>
        [Serializable]
        internal sealed class AbsoluteLayoutFactory : FSharpFunc<Unit, global::Xamarin.Forms.AbsoluteLayout>
        {
            [DebuggerNonUserCode]
            internal AbsoluteLayoutFactory()
            {
            }

            /// <summary>
            /// Each call returns a new, empty layout; no instance is reused between calls.
            /// </summary>
            public override global::Xamarin.Forms.AbsoluteLayout Invoke(Unit unitVar)
            {
                return new global::Xamarin.Forms.AbsoluteLayout();
            }
        }

        /// <summary>
        /// Applies the differences between the previous and current ViewElement to an existing
        /// AbsoluteLayout by delegating to ViewBuilders.UpdateLayoutOfT with View as the child
        /// type.
        /// </summary>
        [Serializable]
        internal sealed class AbsoluteLayoutUpdater2 : OptimizedClosures.FSharpFunc<FSharpValueOption<ViewElement>, ViewElement, global::Xamarin.Forms.AbsoluteLayout, Unit>
        {
            [DebuggerNonUserCode]
            internal AbsoluteLayoutUpdater2()
            {
            }

            public override Unit Invoke(FSharpValueOption<ViewElement> prev, ViewElement curr, global::Xamarin.Forms.AbsoluteLayout target)
            {
                ViewBuilders.UpdateLayoutOfT<global::Xamarin.Forms.View>(prev, curr, target);
                // Unit is represented as null, so returning null is the Unit result.
                return null;
            }
        }

        /// <summary>
        /// Forwards the attached-property update for one child to
        /// ViewBuilders.UpdateAbsoluteLayoutAttachedProperties, passing key, prev, curr and target
        /// through unchanged.
        /// </summary>
        [Serializable]
        internal sealed class AbsoluteLayoutPropertiesUpdater : OptimizedClosures.FSharpFunc<int, FSharpValueOption<ViewElement>, ViewElement, object, Unit>
        {
            [DebuggerNonUserCode]
            internal AbsoluteLayoutPropertiesUpdater()
            {
            }

            public override Unit Invoke(int key, FSharpValueOption<ViewElement> prev, ViewElement curr, object target)
            {
                ViewBuilders.UpdateAbsoluteLayoutAttachedProperties(key, prev, curr, target);
                return null;
            }
        }

        /// <summary>
        /// Holds the five values that TryPopContentPageOnBack needs, so the back-press decision can
        /// be run later through Invoke without arguments.
        /// </summary>
        [CompilationMapping(SourceConstructFlags.Closure)]
        [Serializable]
        [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
        [SpecialName]
        internal sealed class PageInvoker
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public StickerPanelPageContainer stickerPanelPage;

            /// <summary>
            /// The reference cell itself is handed on, not its contents, so TryPopContentPageOnBack
            /// sees whatever the cell holds when Invoke runs.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public FSharpRef<FSharpOption<HoverPageModel>> hoverPage;

            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public string pageId;

            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public FSharpOption<FSharpFunc<Unit, bool>> backPressed;

            /// <summary>
            /// Fixed at construction; if the stack grows or shrinks afterwards, this value is not
            /// updated.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public int stackLength;

            public PageInvoker(StickerPanelPageContainer stickerPanelPage, FSharpRef<FSharpOption<HoverPageModel>> hoverPage, string pageId, FSharpOption<FSharpFunc<Unit, bool>> backPressed, int stackLength)
            {
                this.stickerPanelPage = stickerPanelPage;
                this.hoverPage = hoverPage;
                this.pageId = pageId;
                this.backPressed = backPressed;
                this.stackLength = stackLength;
            }

            /// <summary>
            /// Returns exactly the bool produced by TryPopContentPageOnBack, passing null as its
            /// final argument.
            /// </summary>
            internal bool Invoke()
            {
                return TryPopContentPageOnBack(stickerPanelPage, hoverPage, pageId, backPressed, stackLength, null);
            }
        }

        /// <summary>
        /// Creates the native ContentPageSettings, using the captured adjustBottomInset option with
        /// false as the default. Example: None gives false, Some(true) gives true.
        /// </summary>
        [Serializable]
        internal sealed class ContentPageFactory : FSharpFunc<Unit, Messenger.Xamarin.ExtendedContentPage.ContentPageSettings>
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public FSharpOption<bool> adjustBottomInset;

            [DebuggerNonUserCode]
            internal ContentPageFactory(FSharpOption<bool> adjustBottomInset)
            {
                this.adjustBottomInset = adjustBottomInset;
            }

            /// <summary>
            /// Runs once per native page creation; changing adjustBottomInset afterwards has no
            /// effect on a page that already exists.
            /// </summary>
            public override Messenger.Xamarin.ExtendedContentPage.ContentPageSettings Invoke(Unit unitVar0)
            {
                return new Messenger.Xamarin.ExtendedContentPage.ContentPageSettings(OptionModule.DefaultValue<bool>(false, adjustBottomInset));
            }
        }

        /// <summary>
        /// Runs the standard ContentPage update, then syncs three keyed attributes
        /// (OnBackButtonPressed, UseSafeArea, SafeAreaAdjustment) onto the native settings. The
        /// same old/new comparison is used for each.
        /// </summary>
        [Serializable]
        internal sealed class ContentPageUpdater : OptimizedClosures.FSharpFunc<FSharpValueOption<ViewElement>, ViewElement, Messenger.Xamarin.ExtendedContentPage.ContentPageSettings, Unit>
        {
            [DebuggerNonUserCode]
            internal ContentPageUpdater()
            {
            }

            public override Unit Invoke(FSharpValueOption<ViewElement> prev, ViewElement source, Messenger.Xamarin.ExtendedContentPage.ContentPageSettings target)
            {
                ViewBuilders.UpdateContentPage(prev, source, target);
                // Some(null) makes the DefaultArg call below yield null, so dropping the attribute
                // clears the callback.
                FSharpOption<Func<bool>> a = FSharpOption<Func<bool>>.Some(null);
                FSharpValueOption<Func<bool>> fSharpValueOption;
                // Tag 1 is ValueSome. On the first render prev is ValueNone, so the old value
                // counts as absent and any new value is assigned.
                if (prev.Tag == 1)
                {
                    fSharpValueOption = prev.Item.TryGetAttributeKeyed<Func<bool>>((ExtendedContentPageExtensions.OnBackButtonPressed));
                }
                else
                {
                    fSharpValueOption = FSharpValueOption<Func<bool>>.ValueNone;
                }

                FSharpValueOption<Func<bool>> fSharpValueOption2 = fSharpValueOption;
                FSharpValueOption<Func<bool>> fSharpValueOption3 = source.TryGetAttributeKeyed<Func<bool>>((ExtendedContentPageExtensions.OnBackButtonPressed));
                // The cases work out as follows. Both present and equal: nothing is written. New
                // present: it is assigned. New absent but old present: the default is written.
                // Both absent: nothing is written. Values are compared with F# generic equality.
                if (!(fSharpValueOption2.Tag == 1 && fSharpValueOption3.Tag == 1 && LanguagePrimitives.HashCompare.GenericEqualityIntrinsic<Func<bool>>(fSharpValueOption2.Item, fSharpValueOption3.Item)))
                {
                    if (fSharpValueOption3.Tag == 0)
                    {
                        if (!(fSharpValueOption2.Tag == 0))
                        {
                            // Reached only when the attribute was set last render and is gone now;
                            // this resets the native callback to null.
                            target.OnBackButtonPressedCallback = Operators.DefaultArg<Func<bool>>(a, null);
                        }
                    }
                    else
                    {
                        target.OnBackButtonPressedCallback = fSharpValueOption3.Item;
                    }
                }

                // When UseSafeArea disappears from the element, the native flag falls back to
                // false rather than keeping its last value.
                FSharpOption<bool> a2 = FSharpOption<bool>.Some(false);
                FSharpValueOption<bool> fSharpValueOption4;
                if (prev.Tag == 1)
                {
                    fSharpValueOption4 = prev.Item.TryGetAttributeKeyed<bool>((ExtendedContentPageExtensions.UseSafeArea));
                }
                else
                {
                    fSharpValueOption4 = FSharpValueOption<bool>.ValueNone;
                }

                FSharpValueOption<bool> fSharpValueOption5 = fSharpValueOption4;
                FSharpValueOption<bool> fSharpValueOption6 = source.TryGetAttributeKeyed<bool>((ExtendedContentPageExtensions.UseSafeArea));
                // Plain bool comparison. Example: old ValueSome(true), new ValueSome(true) writes
                // nothing. Old ValueSome(true), new ValueNone writes false.
                if (!(fSharpValueOption5.Tag == 1 && fSharpValueOption6.Tag == 1 && fSharpValueOption5.Item == fSharpValueOption6.Item))
                {
                    if (fSharpValueOption6.Tag == 0)
                    {
                        if (!(fSharpValueOption5.Tag == 0))
                        {
                            target.UseSafeArea = Operators.DefaultArg<bool>(a2, false);
                        }
                    }
                    else
                    {
                        target.UseSafeArea = fSharpValueOption6.Item;
                    }
                }

                // The default is Some(None), so removing the attribute writes null, the F# None,
                // leaving no adjustment on the page.
                FSharpOption<global::Xamarin.Forms.Thickness> item = null;
                FSharpOption<FSharpOption<global::Xamarin.Forms.Thickness>> a3 = FSharpOption<FSharpOption<global::Xamarin.Forms.Thickness>>.Some(item);
                FSharpValueOption<FSharpOption<global::Xamarin.Forms.Thickness>> fSharpValueOption7;
                if (prev.Tag == 1)
                {
                    fSharpValueOption7 = prev.Item.TryGetAttributeKeyed<FSharpOption<global::Xamarin.Forms.Thickness>>((ExtendedContentPageExtensions.SafeAreaAdjustment));
                }
                else
                {
                    fSharpValueOption7 = FSharpValueOption<FSharpOption<global::Xamarin.Forms.Thickness>>.ValueNone;
                }

                FSharpValueOption<FSharpOption<global::Xamarin.Forms.Thickness>> fSharpValueOption8 = fSharpValueOption7;
                FSharpValueOption<FSharpOption<global::Xamarin.Forms.Thickness>> fSharpValueOption9 = source.TryGetAttributeKeyed<FSharpOption<global::Xamarin.Forms.Thickness>>((ExtendedContentPageExtensions.SafeAreaAdjustment));
                // The Thickness options are compared with F# generic equality, so two distinct
                // option objects holding equal values count as unchanged.
                if (!(fSharpValueOption8.Tag == 1 && fSharpValueOption9.Tag == 1 && LanguagePrimitives.HashCompare.GenericEqualityIntrinsic<FSharpOption<global::Xamarin.Forms.Thickness>>(fSharpValueOption8.Item, fSharpValueOption9.Item)))
                {
                    if (fSharpValueOption9.Tag == 0)
                    {
                        if (!(fSharpValueOption8.Tag == 0))
                        {
                            target.SafeAreaAdjustment = Operators.DefaultArg<FSharpOption<global::Xamarin.Forms.Thickness>>(a3, null);
                        }
                    }
                    else
                    {
                        target.SafeAreaAdjustment = fSharpValueOption9.Item;
                    }
                }

                // Unit result; every effect of this updater is a write to target.
                return null;
            }
        }

        [Serializable]
        internal sealed partial class PageViewBuilder2 : FSharpFunc<int, ViewElement>
        {
            /// <summary>
            /// Captured state for building the page view. The reference cells are shared with the
            /// dispatcher, publisher and generator objects, while the plain fields are fixed at
            /// construction.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public StickerPanelPageContainer stickerPanelPage;

            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public FSharpRef<FSharpOption<HoverPageModel>> hoverPage;

            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public bool useSafeArea;

            /// <summary>
            /// A mutable cell rather than a bool, so SafeAreaPaddingNavigation can change it after
            /// this object is created and readers of the cell see the new value.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public FSharpRef<bool> addContentSafeAreaPadding;

            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public bool adjustBottomInset;

            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public FSharpOption<global::Xamarin.Forms.Thickness> safeAreaAdjustment;

            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public FSharpOption<Tuple<NavigationPanelPage, FSharpFunc<Unit, Unit>>> navigationPanelPage;

            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public string pageId;

            /// <summary>
            /// Held in a cell so the loop can be stored after dispatch functions that point at the
            /// cell have already been created.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public FSharpRef<FabulousLoop.LoopProgram<CreateDialogPage.Model, CreateDialogPage.Message>> loop;

            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public FSharpFunc<CreateDialogPage.Message, Unit> dispatch;

            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public FSharpOption<FSharpFunc<Unit, bool>> backPressed;

            [DebuggerNonUserCode]
            internal PageViewBuilder2(StickerPanelPageContainer stickerPanelPage, FSharpRef<FSharpOption<HoverPageModel>> hoverPage, bool useSafeArea, FSharpRef<bool> addContentSafeAreaPadding, bool adjustBottomInset, FSharpOption<global::Xamarin.Forms.Thickness> safeAreaAdjustment, FSharpOption<Tuple<NavigationPanelPage, FSharpFunc<Unit, Unit>>> navigationPanelPage, string pageId, FSharpRef<FabulousLoop.LoopProgram<CreateDialogPage.Model, CreateDialogPage.Message>> loop, FSharpFunc<CreateDialogPage.Message, Unit> dispatch, FSharpOption<FSharpFunc<Unit, bool>> backPressed)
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
        /// Sends each page message into the loop stored in the shared cell.
        /// </summary>
        [Serializable]
        internal sealed class LoopMessageDispatcher : FSharpFunc<CreateDialogPage.Message, Unit>
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public FSharpRef<FabulousLoop.LoopProgram<CreateDialogPage.Model, CreateDialogPage.Message>> loop;

            [DebuggerNonUserCode]
            internal LoopMessageDispatcher(FSharpRef<FabulousLoop.LoopProgram<CreateDialogPage.Model, CreateDialogPage.Message>> loop)
            {
                this.loop = loop;
            }

            public override Unit Invoke(CreateDialogPage.Message msg)
            {
                // The cell is read at each call, not at construction, so the loop may be placed in
                // the cell after this dispatcher exists.
                loop.contents.dispatch(msg);
                return null;
            }
        }

        /// <summary>
        /// Calls the given Unit-to-Unit function and returns its result, letting a stored callback
        /// be run by code that expects a function from callback to Unit.
        /// </summary>
        [Serializable]
        internal sealed class UnitFunctionInvoker2 : FSharpFunc<FSharpFunc<Unit, Unit>, Unit>
        {
            [DebuggerNonUserCode]
            internal UnitFunctionInvoker2()
            {
            }

            public override Unit Invoke(FSharpFunc<Unit, Unit> x)
            {
                return x.Invoke(null);
            }
        }

        /// <summary>
        /// Picks the callback paired with a NavigationPanelPage, discarding the page itself.
        /// </summary>
        [Serializable]
        internal sealed class TupleSecondSelector : FSharpFunc<Tuple<NavigationPanelPage, FSharpFunc<Unit, Unit>>, FSharpFunc<Unit, Unit>>
        {
            [DebuggerNonUserCode]
            internal TupleSecondSelector()
            {
            }

            public override FSharpFunc<Unit, Unit> Invoke(Tuple<NavigationPanelPage, FSharpFunc<Unit, Unit>> tupledArg)
            {
                return tupledArg.Item2;
            }
        }

        /// <summary>
        /// Deferred action: when invoked, it copies the PageMessage's padding flag into the shared
        /// cell. The NavigationMessage.NoOp it returns shows that the write is its only effect.
        /// </summary>
        [Serializable]
        internal sealed class SafeAreaPaddingNavigation : FSharpFunc<Unit, NavigationMessage>
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public FSharpRef<bool> addContentSafeAreaPadding;

            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public PageMessage msg;

            [DebuggerNonUserCode]
            internal SafeAreaPaddingNavigation(FSharpRef<bool> addContentSafeAreaPadding, PageMessage msg)
            {
                this.addContentSafeAreaPadding = addContentSafeAreaPadding;
                this.msg = msg;
            }

            public override NavigationMessage Invoke(Unit unitVar0)
            {
                // The write happens when this function is invoked, not when it is created, so
                // readers of the cell see the old value until then.
                addContentSafeAreaPadding.contents = msg._addContentSafeAreaPadding;
                return NavigationMessage.NoOp;
            }
        }

        /// <summary>
        /// Turns each PageMessage into a SafeAreaPaddingNavigation and publishes it on
        /// AppEvents.stream as a loop message.
        /// </summary>
        [Serializable]
        internal sealed class PageMessagePublisher : FSharpFunc<PageMessage, Unit>
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public FSharpRef<bool> addContentSafeAreaPadding;

            [DebuggerNonUserCode]
            internal PageMessagePublisher(FSharpRef<bool> addContentSafeAreaPadding)
            {
                this.addContentSafeAreaPadding = addContentSafeAreaPadding;
            }

            public override Unit Invoke(PageMessage msg)
            {
                // Invoke does not touch addContentSafeAreaPadding directly. The flag changes only
                // when whoever handles the published message invokes the wrapped function.
                AppEvents.stream.Pub(AppMessage.NewLoop(new AppPageCache.SafeAreaPaddingNavigation(addContentSafeAreaPadding, msg)));
                return null;
            }
        }

        /// <summary>
        /// Hand-written state machine over GeneratedSequenceBase that yields the page's
        /// ViewElements. State 0 yields the Grid and moves to state 1. State 1 opens the filtered
        /// extension enumerator. State 3 yields extension views one at a time. State 4 means
        /// finished.
        /// </summary>
        [CompilationMapping(SourceConstructFlags.Closure)]
        [Serializable]
        [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
        [SpecialName]
        internal sealed class PageElementsGenerator : GeneratedSequenceBase<ViewElement>
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public StickerPanelPageContainer stickerPanelPage;

            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public FSharpRef<FSharpOption<HoverPageModel>> hoverPage;

            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public FSharpRef<bool> addContentSafeAreaPadding;

            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public FSharpOption<Tuple<NavigationPanelPage, FSharpFunc<Unit, Unit>>> navigationPanelPage;

            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public FSharpRef<FabulousLoop.LoopProgram<CreateDialogPage.Model, CreateDialogPage.Message>> loop;

            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public FSharpFunc<CreateDialogPage.Message, Unit> dispatch;

            /// <summary>
            /// Open only from state 1 until the sequence ends or Close runs; both of those paths
            /// dispose it.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public IEnumerator<MainPageExtension> @enum;

            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public int stateIndex;

            /// <summary>
            /// The element most recently yielded, read through LastGenerated; it is cleared to null
            /// when the sequence ends.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public ViewElement current;

            public PageElementsGenerator(StickerPanelPageContainer stickerPanelPage, FSharpRef<FSharpOption<HoverPageModel>> hoverPage, FSharpRef<bool> addContentSafeAreaPadding, FSharpOption<Tuple<NavigationPanelPage, FSharpFunc<Unit, Unit>>> navigationPanelPage, FSharpRef<FabulousLoop.LoopProgram<CreateDialogPage.Model, CreateDialogPage.Message>> loop, FSharpFunc<CreateDialogPage.Message, Unit> dispatch, IEnumerator<MainPageExtension> @enum, int stateIndex, ViewElement current)
            {
                this.stickerPanelPage = stickerPanelPage;
                this.hoverPage = hoverPage;
                this.addContentSafeAreaPadding = addContentSafeAreaPadding;
                this.navigationPanelPage = navigationPanelPage;
                this.loop = loop;
                this.dispatch = dispatch;
                this.@enum = @enum;
                this.stateIndex = stateIndex;
                this.current = current;
            }

            /// <summary>
            /// Returns 1 when current holds a newly yielded element and 0 when the sequence is
            /// over; next is never assigned here.
            /// </summary>
            public override int GenerateNext(ref IEnumerable<ViewElement> next)
            {
                bool moveNext = true;
                switch (stateIndex)
                {
                    case 1:
                        // The filter is lazy: ExtensionVisibleFilter runs on each extension as
                        // MoveNext advances, and the extension list is only read once the Grid has
                        // been consumed.
                        @enum = SeqModule.Filter<MainPageExtension>(new ExtensionVisibleFilter(), PageExtensions.extensions).GetEnumerator();
                        stateIndex = 2;
                        break;
                    case 2:
                        // Skips MoveNext and goes straight to the cleanup below.
                        moveNext = false;
                        break;
                    case 3:
                        // Resumes after a yielded extension view, so the MoveNext below moves on
                        // to the next extension.
                        break;
                    case 4:
                        // Already finished; repeated calls keep returning 0 without touching the
                        // disposed enumerator.
                        current = null;
                        return 0;
                    default:
                        {
                            // Set before yielding so the next call opens the extension enumerator
                            // instead of rebuilding the Grid.
                            stateIndex = 1;
                            // The children sequence is fully materialized with ToList, so every
                            // child element is built before the Grid element exists. It receives
                            // the same shared cells and dispatch function as this generator.
                            FSharpList<ViewElement> children = SeqModule.ToList<ViewElement>(new PageGridChildren(stickerPanelPage, hoverPage, addContentSafeAreaPadding, navigationPanelPage, loop, dispatch, null, 0, null));
                            // Three rows: Auto, then 2* and 1*. Example: if 300 units remain after
                            // the auto row, the second row gets 200 and the third gets 100.
                            FSharpList<Fabulous.XamarinForms.InputTypes.Dimension> rowDefinitions = FSharpList<Fabulous.XamarinForms.InputTypes.Dimension>.Cons(Fabulous.XamarinForms.InputTypes.Dimension.Auto, FSharpList<Fabulous.XamarinForms.InputTypes.Dimension>.Cons(Fabulous.XamarinForms.InputTypes.Dimension.NewStars(2.0), FSharpList<Fabulous.XamarinForms.InputTypes.Dimension>.Cons(Fabulous.XamarinForms.InputTypes.Dimension.NewStars(1.0), FSharpList<Fabulous.XamarinForms.InputTypes.Dimension>.Empty)));
                            // Capacity 3 matches the three attributes added below.
                            AttributesBuilder attributes = new AttributesBuilder(3);
                            attributes.Add<Fabulous.XamarinForms.InputTypes.Dimension[]>(Fabulous.XamarinForms.ViewAttributes.RowDefinitionsAttribKey, ArrayModule.OfList<Fabulous.XamarinForms.InputTypes.Dimension>(rowDefinitions));
                            attributes.Add<double>(Fabulous.XamarinForms.ViewAttributes.RowSpacingAttribKey, 0.0);
                            attributes.Add<ViewElement[]>(Fabulous.XamarinForms.ViewAttributes.ChildrenAttribKey, ArrayModule.OfList<ViewElement>(children));

                            // With LayoutFlags.All, the bounds set below are read as proportions
                            // of the parent AbsoluteLayout.
                            ViewElement grid = ViewElement.Create<global::Xamarin.Forms.Grid>(new PageGridCreator(), new PageGridUpdater(), new PageGridAttachedUpdater(), attributes).WithAttribute<global::Xamarin.Forms.AbsoluteLayoutFlags>(Fabulous.XamarinForms.ViewAttributes.LayoutFlagsAttribKey, global::Xamarin.Forms.AbsoluteLayoutFlags.All);
                            // Proportional bounds of x 0, y 0, width 1, height 1 make the Grid
                            // cover the whole parent AbsoluteLayout.
                            global::Xamarin.Forms.Rectangle rectangle = new global::Xamarin.Forms.Rectangle(0.0, 0.0, 1.0, 1.0);
                            current = grid.WithAttribute<global::Xamarin.Forms.Rectangle>(Fabulous.XamarinForms.ViewAttributes.LayoutBoundsAttribKey, rectangle);
                            return 1;
                        }
                }

                // The && short-circuits, so when moveNext is false, MoveNext is never called and
                // control falls through to cleanup.
                if (moveNext && @enum.MoveNext())
                {
                    MainPageExtension extension = @enum.Current;
                    stateIndex = 3;
                    // createView runs each time the generator reaches this extension, so every
                    // enumeration builds new extension views.
                    current = extension.createView.Invoke(null);
                    return 1;
                }

                // End of sequence: mark finished first, then dispose and drop the enumerator so it
                // is released exactly once on this path.
                stateIndex = 4;
                LanguagePrimitives.IntrinsicFunctions.Dispose<IEnumerator<MainPageExtension>>(@enum);
                @enum = null;
                current = null;
                return 0;
            }

            /// <summary>
            /// Stops an early-abandoned enumeration. States 0 and 1 have no enumerator to release,
            /// so they are only marked finished; any other unfinished state disposes the
            /// enumerator.
            /// </summary>
            public override void Close()
            {
                Exception ex = null;
                while (stateIndex != 4)
                {
                    try
                    {
                        switch (stateIndex)
                        {
                            case 0:
                            case 1:
                                break;
                            default:
                                // The state is set to 4 before Dispose, so if Dispose throws, the
                                // loop condition still ends the loop and the exception is rethrown
                                // below instead of retrying.
                                stateIndex = 4;
                                LanguagePrimitives.IntrinsicFunctions.Dispose<IEnumerator<MainPageExtension>>(@enum);
                                break;
                        }

                        stateIndex = 4;
                        current = null;
                    }
                    catch (Exception obj)
                    {
                        // Non-Exception objects thrown by other languages arrive wrapped;
                        // unwrapping keeps the original object when it is an Exception.
                        Exception ex2 = (obj is RuntimeWrappedException wrapped) ? (Exception)wrapped.WrappedException : obj;
                        ex = ex2;
                    }
                }
                // Only the last captured exception is rethrown, after the state is final.
                if (ex != null)
                {
                    throw ex;
                }
            }

            /// <summary>
            /// True only in states 2 and 3, the only states where an enumerator may still be open;
            /// states 0, 1 and 4 need no cleanup.
            /// </summary>
            public override bool CheckClose
            {
                get
                {
                    switch (stateIndex)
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
            /// Exposes the element from the latest GenerateNext call, or null before the first
            /// yield and after the end.
            /// </summary>
            public override ViewElement LastGenerated
            {
                [DebuggerNonUserCode]
                get
                {
                    return this.current;
                }
            }

            /// <summary>
            /// Starts a new enumeration in state 0 with the same shared cells and dispatch
            /// function, so each enumeration rebuilds the Grid and re-reads the extension list.
            /// </summary>
            [DebuggerNonUserCode]
            public override IEnumerator<ViewElement> GetFreshEnumerator()
            {
                return new PageElementsGenerator(this.stickerPanelPage, this.hoverPage, this.addContentSafeAreaPadding, this.navigationPanelPage, this.loop, this.dispatch, null, 0, null);
            }
        }

    }
}
