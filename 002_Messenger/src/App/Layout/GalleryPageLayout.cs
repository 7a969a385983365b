/*
 * Builds, once, the view tree for a gallery page with Fabulous: a white frame (corner radius 8, no
 * shadow) at row 0 spanning two rows, a white inner grid in row 1, and a root grid whose row
 * definitions and children come from GalleryPage lists. The static constructor adds attributes to
 * shared GalleryPage builders in place and keeps references to those same builders here, so anyone
 * who later reads them sees the added attributes. It also copies per-element attribute slot counts
 * from GalleryPage, adding one in some cases, including when an optional view reference or
 * creation callback is present. An items layout and a default cell size are wrapped in lazy values
 * and are only computed when first forced.
 */
using System;
using Fabulous;
using Fabulous.XamarinForms;
using static Fabulous.XamarinForms.InputTypes;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Control;
using Microsoft.FSharp.Core;
using Messenger;
using Xamarin.Forms;
using Xamarin.Essentials;
namespace App.Layout
{
    /// <summary>
    /// All fields except CurrentIndex are set once by the static constructor, which the runtime
    /// runs a single time, before any static member is first used.
    /// </summary>
    internal static class GalleryPageLayout
    {
        
        /// <summary>
        /// Constructed with a null argument and not read anywhere in this class.
        /// </summary>
        internal static readonly EventStream<Messenger.GalleryPage.Message> MessageStream;
        
        /// <summary>
        /// F# lazy value; the GridItemsLayoutFactory runs only on the first force, and later reads
        /// return the cached layout.
        /// </summary>
        internal static readonly Lazy<GridItemsLayout> LazyItemsLayout;
        
        /// <summary>
        /// Cached the same way as LazyItemsLayout, computed by CellSizeCalculator on first force.
        /// </summary>
        internal static readonly Lazy<double> LazyDefaultSize;
        
        /// <summary>
        /// Root Grid element, built last in the constructor, after every builder it depends on has
        /// been filled.
        /// </summary>
        internal static readonly ViewElement RootGrid;
        
        /// <summary>
        /// Two-item immutable list: the frame first, then the inner grid.
        /// </summary>
        internal static readonly FSharpList<ViewElement> FrameAndGridChildren;

        /// <summary>
        /// Holds the same builder instance as GalleryPage.PageFrameBuilder, not a copy.
        /// </summary>
        internal static readonly AttributesBuilder FrameAttributes;
        
        internal static readonly AttributesBuilder BackgroundColorAttributes;
        
        internal static readonly AttributesBuilder BackgroundColorBuilder;
        
        internal static readonly AttributesBuilder GridBackgroundAttributes;
        
        internal static readonly AttributesBuilder GridBackgroundBuilder;
        /// <summary>
        /// Two rows: a star row that takes the remaining height, then a fixed 8-unit row.
        /// </summary>
        internal static readonly FSharpList<Dimension> GridRowDimensions;
        internal static readonly AttributesBuilder GridAttributes;
        
        /// <summary>
        /// F# represents None as null, so this field and OptionalCreatedCallback are both None.
        /// </summary>
        internal static readonly FSharpOption<ViewRef> OptionalViewRef;
        
        internal static readonly FSharpOption<FSharpFunc<object, Unit>> OptionalCreatedCallback;
        
        /// <summary>
        /// Fixed at zero; CurrentIndex is the index value that can change.
        /// </summary>
        internal static readonly int DefaultIndex;

        /// <summary>
        /// The AttribSlot fields copy the matching GalleryPage.SlotCount values, apart from the
        /// exceptions noted in the constructor.
        /// </summary>
        internal static readonly int AttribSlot01;

        internal static readonly int AttribSlot02;                

        internal static readonly int AttribSlot03;

        internal static readonly int AttribSlot04;

        internal static readonly AttributesBuilder ElementRefAttributes;                

        internal static readonly int AttribSlot05;

        internal static readonly int AttribSlot06;

        internal static readonly int AttribSlot07;

        internal static readonly int AttribSlot08;

        internal static readonly int AttribSlot09;

        internal static readonly int AttribSlot10;

        internal static readonly int AttribSlot11;

        internal static readonly int AttribSlot12;

        internal static readonly int AttribSlot13;

        internal static readonly int AttribSlot14;

        internal static readonly int AttribSlot15;

        internal static readonly int AttribSlot16;

        internal static readonly int AttribSlot17;

        internal static readonly int AttribSlot18;

        internal static readonly int AttribSlot19;

        internal static readonly int AttribSlot20;

        internal static readonly int AttribSlot21;

        internal static readonly int AttribSlot22;

        internal static readonly int AttribSlot23;

        internal static readonly int AttribSlot24;

        internal static readonly int AttribSlot25;

        internal static readonly int AttribSlot26;

        internal static readonly int AttribSlot27;

        internal static readonly int AttribSlot28;

        internal static readonly int AttribSlot29;

        internal static readonly int AttribSlot30;

        internal static readonly int AttribSlot31;

        internal static readonly int AttribSlot32;

        internal static readonly int AttribSlot33;

        internal static readonly int AttribSlot34;
        internal static readonly int AttribSlot35;
        
        internal static readonly int AttribSlot36;
        internal static readonly int AttribSlot37;
        
        internal static readonly int AttribSlot38;
        internal static readonly int AttribSlot39;
        
        internal static readonly int AttribSlot40;
        internal static readonly int AttribSlot41;
        
        internal static readonly int AttribSlot42;
        internal static readonly int AttribSlot43;
        
        internal static readonly int AttribSlot44;
        internal static readonly int AttribSlot45;
        
        internal static readonly int AttribSlot46;
        internal static readonly int AttribSlot47;
        
        internal static readonly int AttribSlot48;
        internal static readonly int AttribSlot49;
        
        internal static readonly int AttribSlot50;
        internal static readonly int AttribSlot51;
        
        internal static readonly int AttribSlot52;
        internal static readonly int AttribSlot53;
        
        internal static readonly int AttribSlot54;
        internal static readonly int AttribSlot55;
        
        internal static readonly int AttribSlot56;
        internal static readonly int AttribSlot57;
        
        internal static readonly int AttribSlot58;
        internal static readonly int AttribSlot59;
        
        internal static readonly int AttribSlot60;
        internal static readonly int AttribSlot61;
        
        internal static readonly int AttribSlot62;
        internal static readonly int AttribSlot63;
        
        internal static readonly int AttribSlot64;
        internal static readonly int AttribSlot65;
        
        internal static readonly int AttribSlot66;
        internal static readonly int AttribSlot67;
        
        internal static readonly int AttribSlot68;
        internal static readonly int AttribSlot69;
        
        internal static readonly int AttribSlot70;
        internal static readonly int AttribSlot71;
        
        internal static readonly int AttribSlot72;
        
        /// <summary>
        /// New builder sized to GalleryPage.TotalAttribCount; the constructor adds no attributes to
        /// it.
        /// </summary>
        internal static readonly AttributesBuilder SpacingAttributes;
        
        /// <summary>
        /// The only mutable field. The constructor never assigns it, so it starts at the default of
        /// zero.
        /// </summary>
        internal static int CurrentIndex;

        static GalleryPageLayout()
        {
            // Every field is assigned in this constructor, which is what allows them to be
            // readonly.
            MessageStream = new EventStream<Messenger.GalleryPage.Message>(null);
            // Passing a factory object to LazyExtensions.Create keeps the work out of the
            // constructor until the value is first forced.
            LazyItemsLayout = LazyExtensions.Create<GridItemsLayout>(new GalleryPage.GridItemsLayoutFactory());
            LazyDefaultSize = LazyExtensions.Create<double>(new GalleryPage.CellSizeCalculator());

            // This new builder, sized 3, is stored as-is; the white background below goes into the
            // shared GalleryPage.PageFrameBackgroundBuilder instead.
            BackgroundColorBuilder = new AttributesBuilder(3);
            GalleryPage.PageFrameBackgroundBuilder.Add<Color>(ViewAttributes.BackgroundColorAttribKey, Colors.white);
            // Stores a reference to the shared builder, so the white background added above is
            // visible through either name.
            BackgroundColorAttributes = GalleryPage.PageFrameBackgroundBuilder;

            // Both frame attributes are added to the shared builder before the frame element is
            // created just below.
            GalleryPage.PageFrameBuilder.Add<double>(ViewAttributes.FrameCornerRadiusAttribKey, 8.0);
            GalleryPage.PageFrameBuilder.Add<bool>(ViewAttributes.HasShadowAttribKey, false);
            FrameAttributes = GalleryPage.PageFrameBuilder;

            // Row 0 with RowSpan 2 makes the frame cover both grid rows, so it also sits behind
            // anything placed in row 1.
            ViewElement frame = ViewElement.Create<Frame>(
                    new GalleryPage.FrameFactory(),
                    new GalleryPage.FrameUpdater(),
                    new GalleryPage.FrameAttachedUpdater(),
                    GalleryPage.PageFrameAttributes)
                .WithAttribute<int>(ViewAttributes.RowAttribKey, 0)
                .WithAttribute<int>(ViewAttributes.RowSpanAttribKey, 2);

            GridBackgroundBuilder = new AttributesBuilder(1);
            GalleryPage.PageInnerGridBackgroundBuilder.Add<Color>(ViewAttributes.BackgroundColorAttribKey, Colors.white);
            GridBackgroundAttributes = GalleryPage.PageInnerGridBackgroundBuilder;

            // Placed in row 1 only, which is the fixed 8-unit row if GridRowDimensions is the
            // grid's row list.
            ViewElement innerGrid = ViewElement.Create<Grid>(
                    new GalleryPage.InnerGridFactory(),
                    new GalleryPage.InnerGridUpdater(),
                    new GalleryPage.InnerGridAttachedUpdater(),
                    GalleryPage.PageInnerGridAttributes)
                .WithAttribute<int>(ViewAttributes.RowAttribKey, 1);

            // Cons puts each item in front of the one after it, so the list reads [frame;
            // innerGrid].
            FrameAndGridChildren = FSharpList<ViewElement>.Cons(frame,
                FSharpList<ViewElement>.Cons(innerGrid, FSharpList<ViewElement>.Empty));

            // Dimension.NewAbsolute(8.0) produces a fixed-size row, unlike Star, which shares out
            // the remaining space.
            GridRowDimensions = FSharpList<Dimension>.Cons(Dimension.Star,
                FSharpList<Dimension>.Cons(Dimension.NewAbsolute(8.0), FSharpList<Dimension>.Empty));

            // null is the .NET form of F# None for both option fields.
            OptionalViewRef = null;
            OptionalCreatedCallback = null;
            DefaultIndex = 0;

            // Each slot count is read from GalleryPage at class initialisation and never changes
            // afterwards.
            AttribSlot01 = GalleryPage.SlotCount01;
            // AttribSlot02 and AttribSlot04 are always one more than their GalleryPage counts,
            // with no condition attached.
            AttribSlot02 = GalleryPage.SlotCount02 + 1;
            AttribSlot03 = GalleryPage.SlotCount03;
            AttribSlot04 = GalleryPage.SlotCount04 + 1;
            AttribSlot05 = GalleryPage.SlotCount05;
            AttribSlot06 = GalleryPage.SlotCount06;
            AttribSlot07 = GalleryPage.SlotCount07;
            AttribSlot08 = GalleryPage.SlotCount08;
            AttribSlot09 = GalleryPage.SlotCount09;
            AttribSlot10 = GalleryPage.SlotCount10;
            AttribSlot11 = GalleryPage.SlotCount11;
            AttribSlot12 = GalleryPage.SlotCount12;
            AttribSlot13 = GalleryPage.SlotCount13;
            AttribSlot14 = GalleryPage.SlotCount14;
            AttribSlot15 = GalleryPage.SlotCount15;
            AttribSlot16 = GalleryPage.SlotCount16;
            AttribSlot17 = GalleryPage.SlotCount17;
            AttribSlot18 = GalleryPage.SlotCount18;
            AttribSlot19 = GalleryPage.SlotCount19;
            AttribSlot20 = GalleryPage.SlotCount20;
            AttribSlot21 = GalleryPage.SlotCount21;
            AttribSlot22 = GalleryPage.SlotCount22;
            AttribSlot23 = GalleryPage.SlotCount23;
            AttribSlot24 = GalleryPage.SlotCount24;
            AttribSlot25 = GalleryPage.SlotCount25;
            AttribSlot26 = GalleryPage.SlotCount26;
            AttribSlot27 = GalleryPage.SlotCount27;
            AttribSlot28 = GalleryPage.SlotCount28;
            AttribSlot29 = GalleryPage.SlotCount29;
            AttribSlot30 = GalleryPage.SlotCount30;
            AttribSlot31 = GalleryPage.SlotCount31;
            AttribSlot32 = GalleryPage.SlotCount32;
            AttribSlot33 = GalleryPage.SlotCount33;
            AttribSlot34 = GalleryPage.SlotCount34;
            AttribSlot35 = GalleryPage.SlotCount35;
            AttribSlot36 = GalleryPage.SlotCount36;
            AttribSlot37 = GalleryPage.SlotCount37;
            AttribSlot38 = GalleryPage.SlotCount38;
            AttribSlot39 = GalleryPage.SlotCount39;
            AttribSlot40 = GalleryPage.SlotCount40;
            AttribSlot41 = GalleryPage.SlotCount41;
            AttribSlot42 = GalleryPage.SlotCount42;
            AttribSlot43 = GalleryPage.SlotCount43;
            AttribSlot44 = GalleryPage.SlotCount44;
            AttribSlot45 = GalleryPage.SlotCount45;
            AttribSlot46 = GalleryPage.SlotCount46;
            AttribSlot47 = GalleryPage.SlotCount47;
            AttribSlot48 = GalleryPage.SlotCount48;
            AttribSlot49 = GalleryPage.SlotCount49;
            AttribSlot50 = GalleryPage.SlotCount50;
            AttribSlot51 = GalleryPage.SlotCount51;
            AttribSlot52 = GalleryPage.SlotCount52;
            AttribSlot53 = GalleryPage.SlotCount53;
            AttribSlot54 = GalleryPage.SlotCount54;
            AttribSlot55 = GalleryPage.SlotCount55;
            AttribSlot56 = GalleryPage.SlotCount56;
            AttribSlot57 = GalleryPage.SlotCount57;
            AttribSlot58 = GalleryPage.SlotCount58;
            AttribSlot59 = GalleryPage.SlotCount59;
            AttribSlot60 = GalleryPage.SlotCount60;
            AttribSlot61 = GalleryPage.SlotCount61;
            AttribSlot62 = GalleryPage.SlotCount62;
            AttribSlot63 = GalleryPage.SlotCount63;
            AttribSlot64 = GalleryPage.SlotCount64;
            AttribSlot65 = GalleryPage.SlotCount65;
            AttribSlot66 = GalleryPage.SlotCount66;
            AttribSlot67 = GalleryPage.SlotCount67;
            AttribSlot68 = GalleryPage.SlotCount68;
            // When GalleryPage.PageViewRef is Some, one extra slot is counted for the Ref
            // attribute added further down. For example, a SlotCount69 of 3 gives 4 with a ref and
            // 3 without.
            AttribSlot69 = GalleryPage.PageViewRef == null
                ? GalleryPage.SlotCount69
                : GalleryPage.SlotCount69 + 1;
            AttribSlot70 = GalleryPage.SlotCount70;
            AttribSlot71 = GalleryPage.SlotCount71;
            // Same rule as AttribSlot69, applied to the optional creation callback added to
            // PageElementRefBuilder below.
            AttribSlot72 = GalleryPage.PageCreatedCallback == null
                ? GalleryPage.SlotCount72
                : GalleryPage.SlotCount72 + 1;

            // Sized with GalleryPage.TotalAttribCount, so the builder starts with that capacity.
            SpacingAttributes = new AttributesBuilder(GalleryPage.TotalAttribCount);

            // A null option is None, so the ref attribute is added only when a ViewRef value is
            // present; .Value unwraps it.
            if (GalleryPage.PageViewRef != null)
            {
                GalleryPage.PageElementRefBuilder.Add<ViewRef>(ViewElement.RefAttribKey, GalleryPage.PageViewRef.Value);
            }
            // The Created callback receives the created object and returns unit; it is added only
            // when the option holds a function.
            if (GalleryPage.PageCreatedCallback != null)
            {
                GalleryPage.PageElementRefBuilder.Add<FSharpFunc<object, Unit>>(ViewElement.CreatedAttribKey, GalleryPage.PageCreatedCallback.Value);
            }
            // Captured after both conditional adds, so this field's builder already holds
            // whichever of the two attributes were present.
            ElementRefAttributes = GalleryPage.PageElementRefBuilder;

            // ArrayModule.OfList turns the F# lists into arrays in list order, so the row and
            // child order given by GalleryPage is kept.
            GalleryPage.PageRootGridBuilder.Add<Dimension[]>(ViewAttributes.RowDefinitionsAttribKey, ArrayModule.OfList(GalleryPage.PageRowDefinitions));
            GalleryPage.PageRootGridBuilder.Add<ViewElement[]>(ViewAttributes.ChildrenAttribKey, ArrayModule.OfList(GalleryPage.PageRootChildren));
            GridAttributes = GalleryPage.PageRootGridBuilder;

            // Built from GalleryPage.PageRootGridAttributes; the row and children attributes are
            // added to PageRootGridBuilder just above, before this element is created.
            RootGrid = ViewElement.Create<Grid>(
                new GalleryPage.RootGridFactory(),
                new GalleryPage.RootGridUpdater(),
                new GalleryPage.RootGridAttachedUpdater(),
                GalleryPage.PageRootGridAttributes);
        }
    }
}
