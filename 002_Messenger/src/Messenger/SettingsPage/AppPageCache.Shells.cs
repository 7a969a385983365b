/*
 * Assembles every page shell. PageShell builds the content-page element whose content is an
 * absolute layout over the given children. PageContent renders a page's view from the current loop
 * state, wrapped in its navigation panel and padded when asked. PageGridItems lazily yields the
 * grid rows a page shows. The small closure classes adapt Grid and AbsoluteLayout creation and
 * updates to the F# function types that ViewElement.Create expects.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Fabulous;
using Fabulous.XamarinForms;
using FabulousLoop;
using Microsoft.FSharp.Core;
using Xamarin.Forms;
using ContentPageSettings = Messenger.Xamarin.ExtendedContentPage.ContentPageSettings;
using PageKeys = Fabulous.Messenger.ExtendedContentPage.ExtendedContentPageExtensions;
using Prev = Microsoft.FSharp.Core.FSharpValueOption<Fabulous.ViewElement>;
using Panel = Microsoft.FSharp.Core.FSharpOption<System.Tuple<Messenger.NavigationPanelPage, Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Core.Unit, Microsoft.FSharp.Core.Unit>>>;

namespace Messenger
{
    /// <summary>
    /// The page shells of AppPageCache.HoverPageClosures.cs to AppPageCache.NotificationAndSoundShell.cs: a content page holding an absolute layout whose first child
    /// is the page's grid (its view over all rows, the sticker panel in the last row, the hover page on top)
    /// and then the visible panels every page shows (PageExtensions).
    /// </summary>
    public static partial class AppPageCache
    {
        /// <summary>
        /// back becomes the page's back-button handler. useSafeArea and safeAreaAdjustment are
        /// passed to the page unchanged.
        /// </summary>
        internal static ViewElement PageShell(IEnumerable<ViewElement> layoutChildren,
            FSharpFunc<Unit, AbsoluteLayout> layoutCreate, FSharpFunc<Prev, FSharpFunc<ViewElement, FSharpFunc<AbsoluteLayout, Unit>>> layoutUpdate,
            FSharpFunc<int, FSharpFunc<Prev, FSharpFunc<ViewElement, FSharpFunc<object, Unit>>>> layoutAttached,
            FSharpFunc<Unit, ContentPageSettings> pageCreate, FSharpFunc<Prev, FSharpFunc<ViewElement, FSharpFunc<ContentPageSettings, Unit>>> pageUpdate,
            Func<bool> back, bool useSafeArea, FSharpOption<Thickness> safeAreaAdjustment)
        {
            AttributesBuilder layout = new AttributesBuilder(1);
            // ToArray enumerates the children now. A lazy sequence such as PageGridItems therefore
            // reads its refs at this call, not when the page is updated later.
            layout.Add(ViewAttributes.ChildrenAttribKey, layoutChildren.ToArray());
            // Sized for the four page attributes added below.
            AttributesBuilder attribs = new AttributesBuilder(4);
            attribs.Add(ViewAttributes.ContentAttribKey, ViewElement.Create(layoutCreate, layoutUpdate, layoutAttached, layout));
            attribs.Add(PageKeys.OnBackButtonPressed, back);
            attribs.Add(PageKeys.UseSafeArea, useSafeArea);
            attribs.Add(PageKeys.SafeAreaAdjustment, safeAreaAdjustment);
            // The page's attached properties are updated through
            // ViewBuilders.UpdateContentPageAttachedProperties, wrapped as a curried F# function.
            return ViewElement.Create(pageCreate, pageUpdate,
                FuncConvert.FromAction((int key, Prev prev, ViewElement curr, object target) => ViewBuilders.UpdateContentPageAttachedProperties(key, prev, curr, target)), attribs);
        }

        /// <summary>A page's view over its navigation panel, padded by the system insets when the page asks for it.</summary>
        internal static ViewElement PageContent<TModel, TMsg>(Func<TModel, FSharpFunc<TMsg, Unit>, ViewElement> view, Panel panel, FSharpFunc<TMsg, Unit> dispatch,
            FSharpRef<bool> addPadding, FSharpRef<LoopProgram<TModel, TMsg>> loop)
        {
            // Reads the model from the loop's state ref at call time, so each build sees the
            // current state, not the state at construction.
            ViewElement content = view(loop.contents.state.contents, dispatch);
            // A null Panel is F# None; the view is then returned without the navigation grid.
            if (panel != null) content = BuildNavigationGrid(panel, content, null);
            // The system inset padding is added only while the ref holds true; otherwise the
            // element is returned as built.
            return addPadding.contents ? content.WithAttribute(ViewAttributes.PaddingAttribKey, Messenger.Platform.Device.SystemSafeAreaInsets) : content;
        }

        /// <summary>The rows of a page's grid: its view, the open sticker panel, the hover page.</summary>
        internal class PageGridItems<TModel, TMsg> : IEnumerable<ViewElement>
        {
            /// <summary>
            /// Captured at construction; the refs among them are read again on each enumeration.
            /// </summary>
            readonly StickerPanelPageContainer stickerPanel;
            readonly FSharpRef<FSharpOption<HoverPageModel>> hoverPage;
            readonly FSharpRef<bool> addPadding;
            readonly Panel panel;
            readonly FSharpRef<LoopProgram<TModel, TMsg>> loop;
            readonly FSharpFunc<TMsg, Unit> dispatch;
            /// <summary>
            /// Builds the page's own view from the panel, dispatch, padding ref and loop, for
            /// example PageContent over a page's view function.
            /// </summary>
            readonly Func<Panel, FSharpFunc<TMsg, Unit>, FSharpRef<bool>, FSharpRef<LoopProgram<TModel, TMsg>>, ViewElement> content;

            internal PageGridItems(StickerPanelPageContainer stickerPanel, FSharpRef<FSharpOption<HoverPageModel>> hoverPage, FSharpRef<bool> addPadding, Panel panel,
                FSharpRef<LoopProgram<TModel, TMsg>> loop, FSharpFunc<TMsg, Unit> dispatch,
                Func<Panel, FSharpFunc<TMsg, Unit>, FSharpRef<bool>, FSharpRef<LoopProgram<TModel, TMsg>>, ViewElement> content)
            {
                this.stickerPanel = stickerPanel; this.hoverPage = hoverPage; this.addPadding = addPadding; this.panel = panel;
                this.loop = loop; this.dispatch = dispatch; this.content = content;
            }

            /// <summary>
            /// Nothing is built until this is enumerated, and each enumeration builds fresh
            /// elements from the refs' current contents: one element at least, three at most.
            /// </summary>
            public IEnumerator<ViewElement> GetEnumerator()
            {
                // The page view spans grid rows 0 to 2.
                yield return content(panel, dispatch, addPadding, loop).WithAttribute(ViewAttributes.RowSpanAttribKey, 3);
                // A null model is F# None. The panel is yielded only when a model exists and the
                // container reports it open, and it occupies row 2 only.
                if (stickerPanel.model != null && stickerPanel.IsOpen)
                    yield return stickerPanel.model.Value.view.Invoke(null).WithAttribute(ViewAttributes.RowAttribKey, 2);
                // A null contents is F# None, so a hover page is yielded only while the ref holds
                // one.
                if (hoverPage.contents != null)
                    yield return hoverPage.contents.Value.getView.Invoke(null).WithAttribute(ViewAttributes.RowSpanAttribKey, 3);
            }

            /// <summary>
            /// The non-generic enumerator reuses the generic one.
            /// </summary>
            IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
        }

        /// <summary>
        /// Visibility predicate over an extension: it calls the extension's own isVisible function,
        /// passing null as F# unit.
        /// </summary>
        internal class VisibleExtension : FSharpFunc<MainPageExtension, bool>
        {
            public override bool Invoke(MainPageExtension extension) => extension.isVisible.Invoke(null);
        }

        /// <summary>
        /// Each call creates a new Grid.
        /// </summary>
        internal class GridCreate : FSharpFunc<Unit, Grid> { public override Grid Invoke(Unit unitVar) => new Grid(); }

        internal class GridUpdate : OptimizedClosures.FSharpFunc<Prev, ViewElement, Grid, Unit>
        {
            /// <summary>
            /// Applies the difference between prev and curr to the target grid, then returns null,
            /// which is F# unit.
            /// </summary>
            public override Unit Invoke(Prev prev, ViewElement curr, Grid target) { ViewBuilders.UpdateGrid(prev, curr, target); return null; }
        }

        /// <summary>The grid's own place in the absolute layout (its bounds and flags).</summary>
        internal class GridPlace : OptimizedClosures.FSharpFunc<int, Prev, ViewElement, object, Unit>
        {
            /// <summary>
            /// key selects the attached property being updated; the work is delegated to
            /// ViewBuilders.
            /// </summary>
            public override Unit Invoke(int key, Prev prev, ViewElement curr, object target) { ViewBuilders.UpdateAbsoluteLayoutAttachedProperties(key, prev, curr, target); return null; }
        }

        /// <summary>
        /// The AbsoluteLayout counterpart of GridCreate.
        /// </summary>
        internal class AbsoluteCreate : FSharpFunc<Unit, AbsoluteLayout> { public override AbsoluteLayout Invoke(Unit unitVar) => new AbsoluteLayout(); }

        internal class AbsoluteUpdate : OptimizedClosures.FSharpFunc<Prev, ViewElement, AbsoluteLayout, Unit>
        {
            /// <summary>
            /// Applies the difference between prev and curr to the layout through ViewBuilders,
            /// then returns null as unit.
            /// </summary>
            public override Unit Invoke(Prev prev, ViewElement curr, AbsoluteLayout target) { ViewBuilders.UpdateAbsoluteLayout(prev, curr, target); return null; }
        }
    }
}
