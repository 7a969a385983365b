/*
 * Builds the chat page's content for a Fabulous Xamarin.Forms view tree and keeps its native page
 * in step with it. PageContentSequence is a resumable lazy sequence: it first yields a three-row
 * grid that fills its absolute-layout parent, then one view per chat extension that passes
 * ChatExtensionFilter. PageViewBuilder, PageLoadClosure and the sequence carry hover-page,
 * safe-area-padding and chat-loop state in FSharpRef cells, which are read when used rather than
 * when captured. The AbsoluteLayout and ExtendedContentPage factories create native controls, and
 * their updaters copy onto them, on each rerender, only the attributes that differ between the
 * previous and current view element. MessageDispatcher and UnitFunctionInvoker are small function
 * objects that forward a single call.
 */
using Fabulous;
using Fabulous.XamarinForms;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using Xamarin.Forms;
using static Fabulous.XamarinForms.ViewAttributes;
using static Fabulous.XamarinForms.ViewBuilders;
using static Fabulous.ViewHelpers;
namespace Messenger
{
public static partial class AppPageCache
{
    /// <summary>
    /// Lazy sequence of the chat page's top-level views, driven by stateIndex. It yields the grid
    /// first, then each filtered extension view, and it holds an extension enumerator that must be
    /// disposed if enumeration stops early.
    /// </summary>
    [global::System.Serializable]
    [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.Closure)]
    internal sealed class PageContentSequence : global::Microsoft.FSharp.Core.CompilerServices.GeneratedSequenceBase<global::Fabulous.ViewElement>
    {
        /// <summary>
        /// Not used by the sequence itself; it is passed unchanged to ChatChildrenSequence when the
        /// grid's children are built.
        /// </summary>
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        public StickerPanelPageContainer stickerPanelPage;

        /// <summary>
        /// Shared mutable cell, passed on as the same reference so the child sequence reads its
        /// current contents rather than a copy.
        /// </summary>
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        public global::Microsoft.FSharp.Core.FSharpRef<global::Microsoft.FSharp.Core.FSharpOption<HoverPageModel>> hoverPage;

        /// <summary>
        /// Shared cell for whether content gets safe-area padding, handed to ChatChildrenSequence
        /// like hoverPage.
        /// </summary>
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        public global::Microsoft.FSharp.Core.FSharpRef<bool> addContentSafeAreaPadding;

        /// <summary>
        /// Optional pair of a navigation panel page and a unit callback; None when there is no
        /// navigation panel.
        /// </summary>
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        public global::Microsoft.FSharp.Core.FSharpOption<global::System.Tuple<global::Messenger.NavigationPanelPage, global::Microsoft.FSharp.Core.FSharpFunc<global::Microsoft.FSharp.Core.Unit, global::Microsoft.FSharp.Core.Unit>>> navigationPanelPage;

        /// <summary>
        /// Cell holding the chat page's loop program; since the cell is passed rather than its
        /// contents, a loop stored in it later is still seen.
        /// </summary>
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        public global::Microsoft.FSharp.Core.FSharpRef<global::FabulousLoop.LoopProgram<global::Messenger.Models.ChatPage.Model, global::Messenger.ChatPage.Model.Message>> loop;

        /// <summary>
        /// Function that sends chat page messages, forwarded to the child sequence.
        /// </summary>
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        public global::Microsoft.FSharp.Core.FSharpFunc<global::Messenger.ChatPage.Model.Message, global::Microsoft.FSharp.Core.Unit> dispatch;

        /// <summary>
        /// Non-null only in states 2 and 3; it is created in state 1 and set back to null whenever
        /// enumeration finishes.
        /// </summary>
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        public global::System.Collections.Generic.IEnumerator<global::Messenger.MainPageExtension> extensionEnumerator;

        /// <summary>
        /// 0 = not started, 1 = grid yielded, 2 = extension enumerator opened, 3 = an extension
        /// view yielded, 4 = finished.
        /// </summary>
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        public int stateIndex;

        /// <summary>
        /// Element most recently yielded; reset to null at the end so a finished sequence holds no
        /// view.
        /// </summary>
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        public global::Fabulous.ViewElement current;
        /// <summary>
        /// New enumerations start with stateIndex 0 and null enumerator and current, as
        /// GetFreshEnumerator passes.
        /// </summary>
        public PageContentSequence(StickerPanelPageContainer stickerPanelPage, global::Microsoft.FSharp.Core.FSharpRef<global::Microsoft.FSharp.Core.FSharpOption<HoverPageModel>> hoverPage, global::Microsoft.FSharp.Core.FSharpRef<bool> addContentSafeAreaPadding, global::Microsoft.FSharp.Core.FSharpOption<global::System.Tuple<global::Messenger.NavigationPanelPage, global::Microsoft.FSharp.Core.FSharpFunc<global::Microsoft.FSharp.Core.Unit, global::Microsoft.FSharp.Core.Unit>>> navigationPanelPage, global::Microsoft.FSharp.Core.FSharpRef<global::FabulousLoop.LoopProgram<global::Messenger.Models.ChatPage.Model, global::Messenger.ChatPage.Model.Message>> loop, global::Microsoft.FSharp.Core.FSharpFunc<global::Messenger.ChatPage.Model.Message, global::Microsoft.FSharp.Core.Unit> dispatch, global::System.Collections.Generic.IEnumerator<global::Messenger.MainPageExtension> extensionEnumerator, int stateIndex, global::Fabulous.ViewElement current)
        {
            this.stickerPanelPage = stickerPanelPage;
            this.hoverPage = hoverPage;
            this.addContentSafeAreaPadding = addContentSafeAreaPadding;
            this.navigationPanelPage = navigationPanelPage;
            this.loop = loop;
            this.dispatch = dispatch;
            this.extensionEnumerator = extensionEnumerator;
            this.stateIndex = stateIndex;
            this.current = current;
        }

        /// <summary>
        /// Returns 1 when current holds a new element and 0 when the sequence is finished; next is
        /// never assigned here. With two extensions passing the filter: call 1 yields the grid
        /// (state 1), call 2 opens the enumerator and yields view A (state 3), call 3 yields view
        /// B, call 4 finds no more, disposes and returns 0 (state 4).
        /// </summary>
        public override int GenerateNext(ref global::System.Collections.Generic.IEnumerable<global::Fabulous.ViewElement> next)
        {
            switch (this.stateIndex)
            {
                case 1:
                    // The extension list is filtered and enumerated only now, on the call after
                    // the grid, so each enumeration reads PageExtensions.extensions as it is at
                    // that moment.
                    this.extensionEnumerator = global::Microsoft.FSharp.Collections.SeqModule.Filter<global::Messenger.MainPageExtension>(new AppPageCache.ChatExtensionFilter(), global::Messenger.PageExtensions.extensions).GetEnumerator();
                    this.stateIndex = 2;
                    break;
                case 2:
                    this.stateIndex = 4;
                    global::Microsoft.FSharp.Core.LanguagePrimitives.IntrinsicFunctions.Dispose<global::System.Collections.Generic.IEnumerator<global::Messenger.MainPageExtension>>(this.extensionEnumerator);
                    this.extensionEnumerator = null;
                    this.current = null;
                    return 0;
                // Resumes after the last yielded extension view by falling through to MoveNext
                // below.
                case 3:
                    break;
                // A finished sequence keeps returning 0 on further calls.
                case 4:
                    this.current = null;
                    return 0;
                default:
                    // State moves to 1 before the grid is built, so the next call goes on to the
                    // extensions.
                    this.stateIndex = 1;
                    // The child sequence is fully run into a list here, starting at its own state
                    // 0, because the grid's children attribute needs an array.
                    var children = global::Microsoft.FSharp.Collections.SeqModule.ToList<global::Fabulous.ViewElement>(new AppPageCache.ChatChildrenSequence(this.stickerPanelPage, this.hoverPage, this.addContentSafeAreaPadding, this.navigationPanelPage, this.loop, this.dispatch, (global::Fabulous.ViewElement)null, 0, (global::Fabulous.ViewElement)null));
                    // Rows are Auto, 2*, 1*: the first row takes its content's height and the rest
                    // is split two to one, so 600 units left over give 400 and 200.
                    var rowDefinitions = global::Microsoft.FSharp.Collections.FSharpList<global::Fabulous.XamarinForms.InputTypes.Dimension>.Cons(global::Fabulous.XamarinForms.InputTypes.Dimension.Auto, global::Microsoft.FSharp.Collections.FSharpList<global::Fabulous.XamarinForms.InputTypes.Dimension>.Cons(global::Fabulous.XamarinForms.InputTypes.Dimension.NewStars(2.0), global::Microsoft.FSharp.Collections.FSharpList<global::Fabulous.XamarinForms.InputTypes.Dimension>.Cons(global::Fabulous.XamarinForms.InputTypes.Dimension.NewStars(1.0), global::Microsoft.FSharp.Collections.FSharpList<global::Fabulous.XamarinForms.InputTypes.Dimension>.Empty)));
                    // Capacity 3 matches the three attributes added next; layout flags and bounds
                    // are attached afterwards through WithAttribute.
                    var attributes = new global::Fabulous.AttributesBuilder(3);
                    attributes.Add<global::Fabulous.XamarinForms.InputTypes.Dimension[]>(global::Fabulous.XamarinForms.ViewAttributes.RowDefinitionsAttribKey, global::Microsoft.FSharp.Collections.ArrayModule.OfList<global::Fabulous.XamarinForms.InputTypes.Dimension>(rowDefinitions));
                    // Zero spacing so the three rows sit directly against each other.
                    attributes.Add<double>(global::Fabulous.XamarinForms.ViewAttributes.RowSpacingAttribKey, 0.0);
                    attributes.Add<global::Fabulous.ViewElement[]>(global::Fabulous.XamarinForms.ViewAttributes.ChildrenAttribKey, global::Microsoft.FSharp.Collections.ArrayModule.OfList<global::Fabulous.ViewElement>(children));
                    // LayoutFlags All makes every component of LayoutBounds proportional to the
                    // parent absolute layout.
                    var grid = global::Fabulous.ViewElement.Create<global::Xamarin.Forms.Grid>(new AppPageCache.ChatGridFactory(), new AppPageCache.ChatGridUpdater(), new AppPageCache.ChatGridAttachedUpdater(), attributes).WithAttribute<global::Xamarin.Forms.AbsoluteLayoutFlags>(global::Fabulous.XamarinForms.ViewAttributes.LayoutFlagsAttribKey, global::Xamarin.Forms.AbsoluteLayoutFlags.All);
                    // With proportional flags, (0, 0, 1, 1) places the grid at the top-left corner
                    // with the parent's full width and height.
                    var bounds = new global::Xamarin.Forms.Rectangle(0.0, 0.0, 1.0, 1.0);
                    this.current = grid.WithAttribute<global::Xamarin.Forms.Rectangle>(global::Fabulous.XamarinForms.ViewAttributes.LayoutBoundsAttribKey, bounds);
                    return 1;
            }
            // True means another extension passed the filter and its view is produced; false ends
            // the sequence.
            if (((global::System.Collections.IEnumerator)this.extensionEnumerator).MoveNext())
            {
                global::Messenger.MainPageExtension mainPageExtension = this.extensionEnumerator.Current;
                this.stateIndex = 3;
                // Each extension's view is built only when it is reached, by invoking its
                // createView with unit.
                this.current = mainPageExtension.createView.Invoke(null);
                return 1;
            }
            // The state is set to 4 before Dispose, so that even if Dispose throws the sequence
            // counts as finished and Close will not dispose it again.
            this.stateIndex = 4;
            global::Microsoft.FSharp.Core.LanguagePrimitives.IntrinsicFunctions.Dispose<global::System.Collections.Generic.IEnumerator<global::Messenger.MainPageExtension>>(this.extensionEnumerator);
            this.extensionEnumerator = null;
            this.current = null;
            return 0;
        }

        /// <summary>
        /// Ends an enumeration that stopped early. Every path through the loop body sets stateIndex
        /// to 4, even when Dispose throws, so the loop runs once; a caught exception is held and
        /// rethrown after the state is final.
        /// </summary>
        public override void Close()
        {
            global::System.Exception closeError = null;
            while (this.stateIndex != 4)
            {
                try
                {
                    // In states 0 and 1 no enumerator has been opened yet, so there is nothing to
                    // dispose.
                    if (this.stateIndex != 0 && this.stateIndex != 1)
                    {
                        this.stateIndex = 4;
                        global::Microsoft.FSharp.Core.LanguagePrimitives.IntrinsicFunctions.Dispose<global::System.Collections.Generic.IEnumerator<global::Messenger.MainPageExtension>>(this.extensionEnumerator);
                    }
                    this.stateIndex = 4;
                    this.current = null;
                }
                catch (global::System.Exception e)
                {
                    closeError = e;
                }
            }
            if (closeError != null)
            {
                throw closeError;
            }
        }

        /// <summary>
        /// True only in states 2 and 3, the states in which the extension enumerator is open and
        /// needs Close.
        /// </summary>
        public override bool CheckClose
        {
            get
            {
                switch (this.stateIndex)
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
        /// The element last returned by GenerateNext, or null before the first element and after
        /// the end.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCode()]
        public override global::Fabulous.ViewElement LastGenerated
        {
            get => this.current;
        }

        /// <summary>
        /// Every new enumeration is a new instance at state 0 sharing the same captured values, so
        /// it builds a new grid and re-reads the extension list rather than replaying earlier
        /// results.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCode()]
        public override global::System.Collections.Generic.IEnumerator<global::Fabulous.ViewElement> GetFreshEnumerator()
        {
            return new AppPageCache.PageContentSequence(this.stickerPanelPage, this.hoverPage, this.addContentSafeAreaPadding, this.navigationPanelPage, this.loop, this.dispatch, null, 0, null);
        }
    }

    /// <summary>
    /// Factory for the native control: each invocation returns a new, empty AbsoluteLayout and
    /// ignores its unit argument.
    /// </summary>
    [global::System.Serializable()]
    internal sealed class AbsoluteLayoutCreator : global::Microsoft.FSharp.Core.FSharpFunc<global::Microsoft.FSharp.Core.Unit, global::Xamarin.Forms.AbsoluteLayout>
    {
        [global::System.Diagnostics.DebuggerNonUserCode()]
        internal AbsoluteLayoutCreator()
        {
        }

        public override global::Xamarin.Forms.AbsoluteLayout Invoke(global::Microsoft.FSharp.Core.Unit unitVar)
        {
            return new global::Xamarin.Forms.AbsoluteLayout();
        }
    }

    /// <summary>
    /// Update step for the absolute layout, delegated to UpdateLayoutOfT over View children; prev
    /// is ValueNone on the first render.
    /// </summary>
    [global::System.Serializable()]
    internal sealed class AbsoluteLayoutUpdater : global::Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<global::Microsoft.FSharp.Core.FSharpValueOption<global::Fabulous.ViewElement>, global::Fabulous.ViewElement, global::Xamarin.Forms.AbsoluteLayout, global::Microsoft.FSharp.Core.Unit>
    {
        [global::System.Diagnostics.DebuggerNonUserCode()]
        internal AbsoluteLayoutUpdater()
        {
        }

        public override global::Microsoft.FSharp.Core.Unit Invoke(global::Microsoft.FSharp.Core.FSharpValueOption<global::Fabulous.ViewElement> prev, global::Fabulous.ViewElement curr, global::Xamarin.Forms.AbsoluteLayout target)
        {
            global::Fabulous.XamarinForms.ViewBuilders.UpdateLayoutOfT<global::Xamarin.Forms.View>(prev, curr, target);
            return (global::Microsoft.FSharp.Core.Unit)null;
        }
    }

    /// <summary>
    /// Forwards key, previous and current elements and target to
    /// UpdateAbsoluteLayoutAttachedProperties, which handles absolute-layout attached properties
    /// such as the LayoutFlags and LayoutBounds that PageContentSequence sets on its grid.
    /// </summary>
    [global::System.Serializable()]
    internal sealed class AbsoluteLayoutPropertyUpdater : global::Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<int, global::Microsoft.FSharp.Core.FSharpValueOption<global::Fabulous.ViewElement>, global::Fabulous.ViewElement, object, global::Microsoft.FSharp.Core.Unit>
    {
        [global::System.Diagnostics.DebuggerNonUserCode()]
        internal AbsoluteLayoutPropertyUpdater()
        {
        }

        public override global::Microsoft.FSharp.Core.Unit Invoke(int key, global::Microsoft.FSharp.Core.FSharpValueOption<global::Fabulous.ViewElement> prev, global::Fabulous.ViewElement curr, object target)
        {
            global::Fabulous.XamarinForms.ViewBuilders.UpdateAbsoluteLayoutAttachedProperties(key, prev, curr, target);
            return (global::Microsoft.FSharp.Core.Unit)null;
        }
    }

    /// <summary>
    /// Holds five values and, despite its name, only forwards them to HandleBackForChatPage and
    /// returns that bool. pageId and stackLength are copied at construction, so they reflect the
    /// moment it was built, while hoverPage is a shared cell.
    /// </summary>
    [global::System.Serializable()]
    [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.Closure)]
    internal sealed class PageLoadClosure
    {
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        public StickerPanelPageContainer stickerPanelPage;

        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        public global::Microsoft.FSharp.Core.FSharpRef<global::Microsoft.FSharp.Core.FSharpOption<HoverPageModel>> hoverPage;

        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        public string pageId;

        /// <summary>
        /// Optional back handler; None means no custom handler was supplied.
        /// </summary>
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        public global::Microsoft.FSharp.Core.FSharpOption<global::Microsoft.FSharp.Core.FSharpFunc<global::Microsoft.FSharp.Core.Unit, bool>> backPressed;

        /// <summary>
        /// Stack length copied at construction and not updated afterwards.
        /// </summary>
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        public int stackLength;
        public PageLoadClosure(StickerPanelPageContainer stickerPanelPage, global::Microsoft.FSharp.Core.FSharpRef<global::Microsoft.FSharp.Core.FSharpOption<HoverPageModel>> hoverPage, string pageId, global::Microsoft.FSharp.Core.FSharpOption<global::Microsoft.FSharp.Core.FSharpFunc<global::Microsoft.FSharp.Core.Unit, bool>> backPressed, int stackLength)
        {
            this.stickerPanelPage = stickerPanelPage;
            this.hoverPage = hoverPage;
            this.pageId = pageId;
            this.backPressed = backPressed;
            this.stackLength = stackLength;
        }

        /// <summary>
        /// Runs the chat page's back handling with the stored values and passes its result back.
        /// </summary>
        internal bool Invoke()
        {
            return AppPageCache.HandleBackForChatPage(this.stickerPanelPage, this.hoverPage, this.pageId, this.backPressed, this.stackLength, (global::Microsoft.FSharp.Core.Unit)null);
        }
    }

    /// <summary>
    /// Factory for the native page settings object; adjustBottomInset is fixed when the factory is
    /// created.
    /// </summary>
    [global::System.Serializable()]
    internal sealed class ExtendedContentPageFactory : global::Microsoft.FSharp.Core.FSharpFunc<global::Microsoft.FSharp.Core.Unit, global::Messenger.Xamarin.ExtendedContentPage.ContentPageSettings>
    {
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        public global::Microsoft.FSharp.Core.FSharpOption<bool> adjustBottomInset;

        [global::System.Diagnostics.DebuggerNonUserCode()]
        internal ExtendedContentPageFactory(global::Microsoft.FSharp.Core.FSharpOption<bool> adjustBottomInset)
        {
            this.adjustBottomInset = adjustBottomInset;
        }

        public override global::Messenger.Xamarin.ExtendedContentPage.ContentPageSettings Invoke(global::Microsoft.FSharp.Core.Unit unitVar0)
        {
            // An absent option becomes false: None gives false, Some true gives true.
            return new global::Messenger.Xamarin.ExtendedContentPage.ContentPageSettings(global::Microsoft.FSharp.Core.OptionModule.DefaultValue<bool>((bool)false, this.adjustBottomInset));
        }
    }

    /// <summary>
    /// Rerender step for the extended content page. It updates the standard content page
    /// attributes, then diffs three extra attributes by the same rule: unchanged means no write,
    /// removed means reset to a default, present and changed means copy the new value.
    /// </summary>
    [global::System.Serializable()]
    internal sealed class ExtendedContentPageUpdater : global::Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<global::Microsoft.FSharp.Core.FSharpValueOption<global::Fabulous.ViewElement>, global::Fabulous.ViewElement, global::Messenger.Xamarin.ExtendedContentPage.ContentPageSettings, global::Microsoft.FSharp.Core.Unit>
    {
        [global::System.Diagnostics.DebuggerNonUserCode()]
        internal ExtendedContentPageUpdater()
        {
        }

        public override global::Microsoft.FSharp.Core.Unit Invoke(global::Microsoft.FSharp.Core.FSharpValueOption<global::Fabulous.ViewElement> prev, global::Fabulous.ViewElement source, global::Messenger.Xamarin.ExtendedContentPage.ContentPageSettings target)
        {
            // Standard ContentPage attributes go first; the three extension attributes below are
            // handled separately.
            global::Fabulous.XamarinForms.ViewBuilders.UpdateContentPage(prev, source, target);

            // Default used when the attribute is removed: Some(null), so DefaultArg yields null
            // and clears the callback.
            global::Microsoft.FSharp.Core.FSharpOption<global::System.Func<bool>> onBackButtonPressed = global::Microsoft.FSharp.Core.FSharpOption<global::System.Func<bool>>.Some((global::System.Func<bool>)null);
            // prev.Tag == 1 means there is a previous element; on the first render every previous
            // value is ValueNone, so any current value is written.
            global::Microsoft.FSharp.Core.FSharpValueOption<global::System.Func<bool>> prevOnBackButtonPressed = prev.Tag == 1 ? prev.Item.TryGetAttributeKeyed<global::System.Func<bool>>(global::Fabulous.Messenger.ExtendedContentPage.ExtendedContentPageExtensions.OnBackButtonPressed) : global::Microsoft.FSharp.Core.FSharpValueOption<global::System.Func<bool>>.ValueNone;
            global::Microsoft.FSharp.Core.FSharpValueOption<global::System.Func<bool>> currOnBackButtonPressed = source.TryGetAttributeKeyed<global::System.Func<bool>>(global::Fabulous.Messenger.ExtendedContentPage.ExtendedContentPageExtensions.OnBackButtonPressed);
            // Present in both with equal delegates: the native callback is left as is.
            if (prevOnBackButtonPressed.Tag == 1 && currOnBackButtonPressed.Tag == 1 && global::Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericEqualityIntrinsic<global::System.Func<bool>>(prevOnBackButtonPressed.Item, currOnBackButtonPressed.Item))
            {
            }
            else if (currOnBackButtonPressed.Tag == 0)
            {
                // Removed since the previous render: reset to null. If it was never set at all,
                // the native value is not touched.
                if (prevOnBackButtonPressed.Tag != 0)
                {
                    target.OnBackButtonPressedCallback = global::Microsoft.FSharp.Core.Operators.DefaultArg<global::System.Func<bool>>(onBackButtonPressed, (global::System.Func<bool>)null);
                }
            }
            else
            {
                target.OnBackButtonPressedCallback = currOnBackButtonPressed.Item;
            }

            // Default used when UseSafeArea is removed is false.
            global::Microsoft.FSharp.Core.FSharpOption<bool> useSafeArea = global::Microsoft.FSharp.Core.FSharpOption<bool>.Some(false);
            global::Microsoft.FSharp.Core.FSharpValueOption<bool> prevUseSafeArea = prev.Tag == 1 ? prev.Item.TryGetAttributeKeyed<bool>(global::Fabulous.Messenger.ExtendedContentPage.ExtendedContentPageExtensions.UseSafeArea) : global::Microsoft.FSharp.Core.FSharpValueOption<bool>.ValueNone;
            global::Microsoft.FSharp.Core.FSharpValueOption<bool> currUseSafeArea = source.TryGetAttributeKeyed<bool>(global::Fabulous.Messenger.ExtendedContentPage.ExtendedContentPageExtensions.UseSafeArea);
            // Example: previous true and current absent gives false; previous absent and current
            // true gives true; both true writes nothing.
            if (prevUseSafeArea.Tag == 1 && currUseSafeArea.Tag == 1 && prevUseSafeArea.Item == currUseSafeArea.Item)
            {
            }
            else if (currUseSafeArea.Tag == 0)
            {
                if (prevUseSafeArea.Tag != 0)
                {
                    target.UseSafeArea = global::Microsoft.FSharp.Core.Operators.DefaultArg<bool>(useSafeArea, false);
                }
            }
            else
            {
                target.UseSafeArea = currUseSafeArea.Item;
            }

            // Default used when the adjustment is removed is Some(None), so the target is reset to
            // None, which F# represents as null.
            global::Microsoft.FSharp.Core.FSharpOption<global::Microsoft.FSharp.Core.FSharpOption<global::Xamarin.Forms.Thickness>> safeAreaAdjustment = global::Microsoft.FSharp.Core.FSharpOption<global::Microsoft.FSharp.Core.FSharpOption<global::Xamarin.Forms.Thickness>>.Some((global::Microsoft.FSharp.Core.FSharpOption<global::Xamarin.Forms.Thickness>)null);
            global::Microsoft.FSharp.Core.FSharpValueOption<global::Microsoft.FSharp.Core.FSharpOption<global::Xamarin.Forms.Thickness>> prevSafeAreaAdjustment = prev.Tag == 1 ? prev.Item.TryGetAttributeKeyed<global::Microsoft.FSharp.Core.FSharpOption<global::Xamarin.Forms.Thickness>>(global::Fabulous.Messenger.ExtendedContentPage.ExtendedContentPageExtensions.SafeAreaAdjustment) : global::Microsoft.FSharp.Core.FSharpValueOption<global::Microsoft.FSharp.Core.FSharpOption<global::Xamarin.Forms.Thickness>>.ValueNone;
            global::Microsoft.FSharp.Core.FSharpValueOption<global::Microsoft.FSharp.Core.FSharpOption<global::Xamarin.Forms.Thickness>> currSafeAreaAdjustment = source.TryGetAttributeKeyed<global::Microsoft.FSharp.Core.FSharpOption<global::Xamarin.Forms.Thickness>>(global::Fabulous.Messenger.ExtendedContentPage.ExtendedContentPageExtensions.SafeAreaAdjustment);
            // This is the last attribute, so each outcome returns at once instead of falling
            // through.
            if (prevSafeAreaAdjustment.Tag == 1 && currSafeAreaAdjustment.Tag == 1 && global::Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericEqualityIntrinsic<global::Microsoft.FSharp.Core.FSharpOption<global::Xamarin.Forms.Thickness>>(prevSafeAreaAdjustment.Item, currSafeAreaAdjustment.Item))
            {
                return null;
            }
            if (currSafeAreaAdjustment.Tag == 0)
            {
                // Absent in both renders: nothing to write.
                if (prevSafeAreaAdjustment.Tag == 0)
                {
                    return null;
                }
                target.SafeAreaAdjustment = global::Microsoft.FSharp.Core.Operators.DefaultArg<global::Microsoft.FSharp.Core.FSharpOption<global::Xamarin.Forms.Thickness>>(safeAreaAdjustment, (global::Microsoft.FSharp.Core.FSharpOption<global::Xamarin.Forms.Thickness>)null);
                return null;
            }
            // New or changed adjustment, including a change to None, is copied as is.
            target.SafeAreaAdjustment = currSafeAreaAdjustment.Item;
            return null;
        }
    }

    [global::System.Serializable()]
    internal sealed partial class PageViewBuilder : global::Microsoft.FSharp.Core.FSharpFunc<int, global::Fabulous.ViewElement>
    {
        /// <summary>
        /// PageViewBuilder is a function from int to view element; its fields hold the page
        /// settings plus the same kinds of shared cells and functions that PageContentSequence and
        /// PageLoadClosure take.
        /// </summary>
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        public StickerPanelPageContainer stickerPanelPage;

        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        public global::Microsoft.FSharp.Core.FSharpRef<global::Microsoft.FSharp.Core.FSharpOption<HoverPageModel>> hoverPage;

        /// <summary>
        /// Plain value copied at construction, unlike the FSharpRef fields whose contents can
        /// change later.
        /// </summary>
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        public bool useSafeArea;

        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        public global::Microsoft.FSharp.Core.FSharpRef<bool> addContentSafeAreaPadding;

        /// <summary>
        /// Plain copy of the bottom-inset flag, the same setting ExtendedContentPageFactory takes
        /// as an option.
        /// </summary>
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        public bool adjustBottomInset;

        /// <summary>
        /// Optional thickness; None when no adjustment is given.
        /// </summary>
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        public global::Microsoft.FSharp.Core.FSharpOption<global::Xamarin.Forms.Thickness> safeAreaAdjustment;

        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        public global::Microsoft.FSharp.Core.FSharpOption<global::System.Tuple<global::Messenger.NavigationPanelPage, global::Microsoft.FSharp.Core.FSharpFunc<global::Microsoft.FSharp.Core.Unit, global::Microsoft.FSharp.Core.Unit>>> navigationPanelPage;

        /// <summary>
        /// Page identifier, the same kind of value PageLoadClosure passes to HandleBackForChatPage.
        /// </summary>
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        public string pageId;

        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        public global::Microsoft.FSharp.Core.FSharpRef<global::FabulousLoop.LoopProgram<global::Messenger.Models.ChatPage.Model, global::Messenger.ChatPage.Model.Message>> loop;

        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        public global::Microsoft.FSharp.Core.FSharpFunc<global::Messenger.ChatPage.Model.Message, global::Microsoft.FSharp.Core.Unit> dispatch;

        /// <summary>
        /// Optional back handler; None when the caller supplied none.
        /// </summary>
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        public global::Microsoft.FSharp.Core.FSharpOption<global::Microsoft.FSharp.Core.FSharpFunc<global::Microsoft.FSharp.Core.Unit, bool>> backPressed;

        /// <summary>
        /// Stores eleven values. hoverPage, addContentSafeAreaPadding and loop are shared cells, so
        /// later writes to them are visible through this instance.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCode()]
        internal PageViewBuilder(StickerPanelPageContainer stickerPanelPage, global::Microsoft.FSharp.Core.FSharpRef<global::Microsoft.FSharp.Core.FSharpOption<HoverPageModel>> hoverPage, bool useSafeArea, global::Microsoft.FSharp.Core.FSharpRef<bool> addContentSafeAreaPadding, bool adjustBottomInset, global::Microsoft.FSharp.Core.FSharpOption<global::Xamarin.Forms.Thickness> safeAreaAdjustment, global::Microsoft.FSharp.Core.FSharpOption<global::System.Tuple<global::Messenger.NavigationPanelPage, global::Microsoft.FSharp.Core.FSharpFunc<global::Microsoft.FSharp.Core.Unit, global::Microsoft.FSharp.Core.Unit>>> navigationPanelPage, string pageId, global::Microsoft.FSharp.Core.FSharpRef<global::FabulousLoop.LoopProgram<global::Messenger.Models.ChatPage.Model, global::Messenger.ChatPage.Model.Message>> loop, global::Microsoft.FSharp.Core.FSharpFunc<global::Messenger.ChatPage.Model.Message, global::Microsoft.FSharp.Core.Unit> dispatch, global::Microsoft.FSharp.Core.FSharpOption<global::Microsoft.FSharp.Core.FSharpFunc<global::Microsoft.FSharp.Core.Unit, bool>> backPressed)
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
    /// Function object that sends a chat page message to whichever loop program is in the shared
    /// cell.
    /// </summary>
    [global::System.Serializable()]
    internal sealed class MessageDispatcher : global::Microsoft.FSharp.Core.FSharpFunc<global::Messenger.ChatPage.Model.Message, global::Microsoft.FSharp.Core.Unit>
    {
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        public global::Microsoft.FSharp.Core.FSharpRef<global::FabulousLoop.LoopProgram<global::Messenger.Models.ChatPage.Model, global::Messenger.ChatPage.Model.Message>> loop;

        [global::System.Diagnostics.DebuggerNonUserCode()]
        internal MessageDispatcher(global::Microsoft.FSharp.Core.FSharpRef<global::FabulousLoop.LoopProgram<global::Messenger.Models.ChatPage.Model, global::Messenger.ChatPage.Model.Message>> loop)
        {
            this.loop = loop;
        }

        public override global::Microsoft.FSharp.Core.Unit Invoke(global::Messenger.ChatPage.Model.Message msg)
        {
            // loop.contents is read on each call, not at construction, so a loop placed in the
            // cell after this object was made still receives messages; if the cell is still empty,
            // this throws a NullReferenceException.
            this.loop.contents.dispatch(msg);
            return null;
        }
    }

    /// <summary>
    /// Function object that takes a unit-to-unit function and runs it.
    /// </summary>
    [global::System.Serializable()]
    internal sealed class UnitFunctionInvoker : global::Microsoft.FSharp.Core.FSharpFunc<global::Microsoft.FSharp.Core.FSharpFunc<global::Microsoft.FSharp.Core.Unit, global::Microsoft.FSharp.Core.Unit>, global::Microsoft.FSharp.Core.Unit>
    {
        [global::System.Diagnostics.DebuggerNonUserCode()]
        internal UnitFunctionInvoker()
        {
        }

        public override global::Microsoft.FSharp.Core.Unit Invoke(global::Microsoft.FSharp.Core.FSharpFunc<global::Microsoft.FSharp.Core.Unit, global::Microsoft.FSharp.Core.Unit> x)
        {
            // Calls the given function with unit, represented as null, and returns its unit
            // result.
            return (global::Microsoft.FSharp.Core.Unit)x.Invoke((global::Microsoft.FSharp.Core.Unit)null);
        }
    }
}
}
