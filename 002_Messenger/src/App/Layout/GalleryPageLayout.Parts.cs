/*
 * Holds the shared pieces behind the gallery page's frame. There are three AttributesBuilder
 * instances, each exposed under more than one name, so attributes added through either name go
 * into the same builder. Values forwarded from App.Layout.GalleryPageLayout are read on each
 * access. The factories and updaters are the create and update functions for the frame, inner grid
 * and root grid. All three updaters pass straight to Fabulous's ViewBuilders.
 */
using Fabulous;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using Xamarin.Forms;
using Dimension = Fabulous.XamarinForms.InputTypes.Dimension;
using Layout = App.Layout.GalleryPageLayout;

namespace Messenger
{
    /// <summary>
    /// The parts of the gallery page's frame that App.Layout.GalleryPageLayout builds once: the
    /// white rounded frame, the strip under it and the root grid holding both. Each element has
    /// one attribute builder (read under the names its steps use); the slot counts number its
    /// attributes as they are added.
    /// </summary>
    public static partial class GalleryPage
    {
        /// <summary>
        /// One builder of capacity 3, exposed below as both PageFrameBackgroundBuilder and
        /// PageFrameBuilder. Adding through one name is visible through the other, so the frame's
        /// attributes from both steps must fit this one builder.
        /// </summary>
        internal static readonly AttributesBuilder PageFrameAttributes = new AttributesBuilder(3);
        internal static AttributesBuilder PageFrameBackgroundBuilder => PageFrameAttributes;
        internal static AttributesBuilder PageFrameBuilder => PageFrameAttributes;

        /// <summary>
        /// Capacity 1. PageInnerGridBackgroundBuilder is its only alias.
        /// </summary>
        internal static readonly AttributesBuilder PageInnerGridAttributes = new AttributesBuilder(1);
        internal static AttributesBuilder PageInnerGridBackgroundBuilder => PageInnerGridAttributes;

        /// <summary>
        /// Capacity 4, shared by PageElementRefBuilder and PageRootGridBuilder. The element-ref
        /// step and the root-grid step fill the same builder.
        /// </summary>
        internal static readonly AttributesBuilder PageRootGridAttributes = new AttributesBuilder(4);
        internal static AttributesBuilder PageElementRefBuilder => PageRootGridAttributes;
        internal static AttributesBuilder PageRootGridBuilder => PageRootGridAttributes;

        /// <summary>
        /// Each access reads the current value from GalleryPageLayout, not a copy taken when this
        /// class was set up.
        /// </summary>
        internal static FSharpOption<ViewRef> PageViewRef => Layout.OptionalViewRef;
        internal static FSharpOption<FSharpFunc<object, Unit>> PageCreatedCallback => Layout.OptionalCreatedCallback;
        /// <summary>
        /// These row definitions and the children (the frame and the strip) feed the root grid.
        /// </summary>
        internal static FSharpList<Dimension> PageRowDefinitions => Layout.GridRowDimensions;
        internal static FSharpList<ViewElement> PageRootChildren => Layout.FrameAndGridChildren;
        /// <summary>
        /// Each slot count reads a GalleryPageLayout field with the index shifted by one.
        /// SlotCount01 reads DefaultIndex, and SlotCount n reads AttribSlot n−1. For example,
        /// SlotCount10 reads AttribSlot09 and SlotCount72 reads AttribSlot71. Inserting or removing
        /// a slot in the layout means shifting every entry after it.
        /// </summary>
        internal static int SlotCount01 => global::App.Layout.GalleryPageLayout.DefaultIndex;
        internal static int SlotCount02 => global::App.Layout.GalleryPageLayout.AttribSlot01;
        internal static int SlotCount03 => global::App.Layout.GalleryPageLayout.AttribSlot02;
        internal static int SlotCount04 => global::App.Layout.GalleryPageLayout.AttribSlot03;
        internal static int SlotCount05 => global::App.Layout.GalleryPageLayout.AttribSlot04;
        internal static int SlotCount06 => global::App.Layout.GalleryPageLayout.AttribSlot05;
        internal static int SlotCount07 => global::App.Layout.GalleryPageLayout.AttribSlot06;
        internal static int SlotCount08 => global::App.Layout.GalleryPageLayout.AttribSlot07;
        internal static int SlotCount09 => global::App.Layout.GalleryPageLayout.AttribSlot08;
        internal static int SlotCount10 => global::App.Layout.GalleryPageLayout.AttribSlot09;
        internal static int SlotCount11 => global::App.Layout.GalleryPageLayout.AttribSlot10;
        internal static int SlotCount12 => global::App.Layout.GalleryPageLayout.AttribSlot11;
        internal static int SlotCount13 => global::App.Layout.GalleryPageLayout.AttribSlot12;
        internal static int SlotCount14 => global::App.Layout.GalleryPageLayout.AttribSlot13;
        internal static int SlotCount15 => global::App.Layout.GalleryPageLayout.AttribSlot14;
        internal static int SlotCount16 => global::App.Layout.GalleryPageLayout.AttribSlot15;
        internal static int SlotCount17 => global::App.Layout.GalleryPageLayout.AttribSlot16;
        internal static int SlotCount18 => global::App.Layout.GalleryPageLayout.AttribSlot17;
        internal static int SlotCount19 => global::App.Layout.GalleryPageLayout.AttribSlot18;
        internal static int SlotCount20 => global::App.Layout.GalleryPageLayout.AttribSlot19;
        internal static int SlotCount21 => global::App.Layout.GalleryPageLayout.AttribSlot20;
        internal static int SlotCount22 => global::App.Layout.GalleryPageLayout.AttribSlot21;
        internal static int SlotCount23 => global::App.Layout.GalleryPageLayout.AttribSlot22;
        internal static int SlotCount24 => global::App.Layout.GalleryPageLayout.AttribSlot23;
        internal static int SlotCount25 => global::App.Layout.GalleryPageLayout.AttribSlot24;
        internal static int SlotCount26 => global::App.Layout.GalleryPageLayout.AttribSlot25;
        internal static int SlotCount27 => global::App.Layout.GalleryPageLayout.AttribSlot26;
        internal static int SlotCount28 => global::App.Layout.GalleryPageLayout.AttribSlot27;
        internal static int SlotCount29 => global::App.Layout.GalleryPageLayout.AttribSlot28;
        internal static int SlotCount30 => global::App.Layout.GalleryPageLayout.AttribSlot29;
        internal static int SlotCount31 => global::App.Layout.GalleryPageLayout.AttribSlot30;
        internal static int SlotCount32 => global::App.Layout.GalleryPageLayout.AttribSlot31;
        internal static int SlotCount33 => global::App.Layout.GalleryPageLayout.AttribSlot32;
        internal static int SlotCount34 => global::App.Layout.GalleryPageLayout.AttribSlot33;
        internal static int SlotCount35 => global::App.Layout.GalleryPageLayout.AttribSlot34;
        internal static int SlotCount36 => global::App.Layout.GalleryPageLayout.AttribSlot35;
        internal static int SlotCount37 => global::App.Layout.GalleryPageLayout.AttribSlot36;
        internal static int SlotCount38 => global::App.Layout.GalleryPageLayout.AttribSlot37;
        internal static int SlotCount39 => global::App.Layout.GalleryPageLayout.AttribSlot38;
        internal static int SlotCount40 => global::App.Layout.GalleryPageLayout.AttribSlot39;
        internal static int SlotCount41 => global::App.Layout.GalleryPageLayout.AttribSlot40;
        internal static int SlotCount42 => global::App.Layout.GalleryPageLayout.AttribSlot41;
        internal static int SlotCount43 => global::App.Layout.GalleryPageLayout.AttribSlot42;
        internal static int SlotCount44 => global::App.Layout.GalleryPageLayout.AttribSlot43;
        internal static int SlotCount45 => global::App.Layout.GalleryPageLayout.AttribSlot44;
        internal static int SlotCount46 => global::App.Layout.GalleryPageLayout.AttribSlot45;
        internal static int SlotCount47 => global::App.Layout.GalleryPageLayout.AttribSlot46;
        internal static int SlotCount48 => global::App.Layout.GalleryPageLayout.AttribSlot47;
        internal static int SlotCount49 => global::App.Layout.GalleryPageLayout.AttribSlot48;
        internal static int SlotCount50 => global::App.Layout.GalleryPageLayout.AttribSlot49;
        internal static int SlotCount51 => global::App.Layout.GalleryPageLayout.AttribSlot50;
        internal static int SlotCount52 => global::App.Layout.GalleryPageLayout.AttribSlot51;
        internal static int SlotCount53 => global::App.Layout.GalleryPageLayout.AttribSlot52;
        internal static int SlotCount54 => global::App.Layout.GalleryPageLayout.AttribSlot53;
        internal static int SlotCount55 => global::App.Layout.GalleryPageLayout.AttribSlot54;
        internal static int SlotCount56 => global::App.Layout.GalleryPageLayout.AttribSlot55;
        internal static int SlotCount57 => global::App.Layout.GalleryPageLayout.AttribSlot56;
        internal static int SlotCount58 => global::App.Layout.GalleryPageLayout.AttribSlot57;
        internal static int SlotCount59 => global::App.Layout.GalleryPageLayout.AttribSlot58;
        internal static int SlotCount60 => global::App.Layout.GalleryPageLayout.AttribSlot59;
        internal static int SlotCount61 => global::App.Layout.GalleryPageLayout.AttribSlot60;
        internal static int SlotCount62 => global::App.Layout.GalleryPageLayout.AttribSlot61;
        internal static int SlotCount63 => global::App.Layout.GalleryPageLayout.AttribSlot62;
        internal static int SlotCount64 => global::App.Layout.GalleryPageLayout.AttribSlot63;
        internal static int SlotCount65 => global::App.Layout.GalleryPageLayout.AttribSlot64;
        internal static int SlotCount66 => global::App.Layout.GalleryPageLayout.AttribSlot65;
        internal static int SlotCount67 => global::App.Layout.GalleryPageLayout.AttribSlot66;
        internal static int SlotCount68 => global::App.Layout.GalleryPageLayout.AttribSlot67;
        internal static int SlotCount69 => global::App.Layout.GalleryPageLayout.AttribSlot68;
        internal static int SlotCount70 => global::App.Layout.GalleryPageLayout.AttribSlot69;
        internal static int SlotCount71 => global::App.Layout.GalleryPageLayout.AttribSlot70;
        internal static int SlotCount72 => global::App.Layout.GalleryPageLayout.AttribSlot71;
        /// <summary>
        /// Reads AttribSlot72, the slot just after the one SlotCount72 uses, as the total.
        /// </summary>
        internal static int TotalAttribCount => global::App.Layout.GalleryPageLayout.AttribSlot72;

        /// <summary>
        /// Each Invoke returns a new Frame. The unit argument is ignored.
        /// </summary>
        internal sealed class FrameFactory : FSharpFunc<Unit, Frame> { public override Frame Invoke(Unit unitVar) => new Frame(); }
        /// <summary>
        /// Makes a new Grid for the inner grid each time it is called.
        /// </summary>
        internal sealed class InnerGridFactory : FSharpFunc<Unit, Grid> { public override Grid Invoke(Unit unitVar) => new Grid(); }
        /// <summary>
        /// Builds a separate Grid for the root, kept as its own type apart from the inner grid
        /// factory.
        /// </summary>
        internal sealed class RootGridFactory : FSharpFunc<Unit, Grid> { public override Grid Invoke(Unit unitVar) => new Grid(); }

        /// <summary>
        /// prev is ValueNone on the first render. UpdateFrame then applies all of curr's attributes
        /// to target, and after that only the differences. null is returned as F#'s unit value.
        /// </summary>
        internal sealed class FrameUpdater : OptimizedClosures.FSharpFunc<FSharpValueOption<ViewElement>, ViewElement, Frame, Unit>
        {
            public override Unit Invoke(FSharpValueOption<ViewElement> prev, ViewElement curr, Frame target) { Fabulous.XamarinForms.ViewBuilders.UpdateFrame(prev, curr, target); return null; }
        }
        /// <summary>
        /// Same pattern as FrameUpdater, but UpdateGrid works on a Grid.
        /// </summary>
        internal sealed class InnerGridUpdater : OptimizedClosures.FSharpFunc<FSharpValueOption<ViewElement>, ViewElement, Grid, Unit>
        {
            public override Unit Invoke(FSharpValueOption<ViewElement> prev, ViewElement curr, Grid target) { Fabulous.XamarinForms.ViewBuilders.UpdateGrid(prev, curr, target); return null; }
        }
        /// <summary>
        /// The same body as InnerGridUpdater, kept as a separate type for the root grid.
        /// </summary>
        internal sealed class RootGridUpdater : OptimizedClosures.FSharpFunc<FSharpValueOption<ViewElement>, ViewElement, Grid, Unit>
        {
            public override Unit Invoke(FSharpValueOption<ViewElement> prev, ViewElement curr, Grid target) { Fabulous.XamarinForms.ViewBuilders.UpdateGrid(prev, curr, target); return null; }
        }

        /// <summary>
        /// Common body for the three attached-property updaters. Each call forwards key, prev, curr
        /// and target unchanged to UpdateViewAttachedProperties.
        /// </summary>
        internal class AttachedUpdater : OptimizedClosures.FSharpFunc<int, FSharpValueOption<ViewElement>, ViewElement, object, Unit>
        {
            public override Unit Invoke(int key, FSharpValueOption<ViewElement> prev, ViewElement curr, object target) { Fabulous.XamarinForms.ViewBuilders.UpdateViewAttachedProperties(key, prev, curr, target); return null; }
        }
        /// <summary>
        /// The three sealed subclasses add no behaviour. They only give the frame, inner grid and
        /// root grid distinct types.
        /// </summary>
        internal sealed class FrameAttachedUpdater : AttachedUpdater { }
        internal sealed class InnerGridAttachedUpdater : AttachedUpdater { }
        internal sealed class RootGridAttachedUpdater : AttachedUpdater { }
    }
}
