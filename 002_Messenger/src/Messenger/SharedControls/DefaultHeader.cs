/*
 * Builds a Fabulous view-element tree for a page header: an AbsoluteLayout holding a back-arrow
 * label, a centred title label and, when an action is supplied, a right-aligned link label.
 * drawHeaderWithAction is the public entry point. It pulls the children from the HeaderElements
 * iterator and wraps them in a layout element with a fixed height, margin and padding. Each child
 * is built by CreateLabel from its own attribute set and then given absolute-layout bounds and
 * flags. The tappable labels also get an element from CreateTapGestureRecognizer. The inset
 * properties pass values through from App.Layout.HeaderInsets, and none of the builders here reads
 * them.
 */
using Fabulous;
using Fabulous.XamarinForms;
using Microsoft.FSharp.Core;
using System;
using System.Collections.Generic;
using System.Linq;
using Xamarin.Forms;
using Rectangle = Xamarin.Forms.Rectangle;

namespace Messenger.SharedControls
{
    [RequireQualifiedAccess]
    public static class DefaultHeader
    {
        /// <summary>
        /// Re-read from HeaderInsets on every access; nothing is cached in this class.
        /// </summary>
        public static Thickness defaultMargin => global::App.Layout.HeaderInsets.FixedTopPadding;

        public static double defaultSafeAreaMarginTop => global::App.Layout.HeaderInsets.HeaderTopOffset;

        internal static Thickness HeaderTitleMargin
        {
            get
            {
                return global::App.Layout.HeaderInsets.SystemSafeAreaInsets;
            }
        }

        internal static Thickness HeaderActionMargin
        {
            get
            {
                return global::App.Layout.HeaderInsets.DefaultHeaderPadding;
            }
        }

        /// <summary>
        /// Returns the pair from HeaderInsets unchanged; this class does not pick either margin
        /// itself.
        /// </summary>
        public static Tuple<Thickness, Thickness> getHeaderMargins
        {
            get
            {
                return global::App.Layout.HeaderInsets.PlatformMarginPair;
            }
        }

        /// <summary>
        /// Attached-property updater for labels and gesture recognizers, which have no children to
        /// position. It does nothing and returns null, which stands for F# unit. One shared
        /// instance avoids building a new closure for every element.
        /// </summary>
        private static readonly FSharpFunc<int, FSharpFunc<FSharpValueOption<ViewElement>, FSharpFunc<ViewElement, FSharpFunc<object, Unit>>>> NoAttachedUpdate =
            FuncConvert.FromFunc<int, FSharpValueOption<ViewElement>, ViewElement, object, Unit>((key, prev, curr, target) => null);

        /// <summary>
        /// Tapping the back arrow invokes dispatch with msg. The action is an optional pair of a
        /// tap callback and link text. When it is None, the layout gets two children instead of
        /// three.
        /// </summary>
        public static ViewElement drawHeaderWithAction<a>(string title, FSharpFunc<a, Unit> dispatch, a msg, FSharpOption<Tuple<FSharpFunc<Unit, Unit>, string>> action)
        {
            // ToArray runs the iterator once, so the children attribute holds a fixed array rather
            // than a lazy sequence.
            var children = HeaderElements(title, dispatch, msg, action).ToArray();

            // Capacity 5 matches the five attributes added below.
            var attribs = new AttributesBuilder(5);
            attribs.Add<double>(ViewAttributes.HeightRequestAttribKey, 29d);
            attribs.Add<LayoutOptions>(ViewAttributes.HorizontalOptionsAttribKey, LayoutOptions.FillAndExpand);
            attribs.Add<Thickness>(ViewAttributes.MarginAttribKey, new Thickness(0, 18, 0, 0));
            attribs.Add<Thickness>(ViewAttributes.PaddingAttribKey, new Thickness(0, 0, 16, 0));
            attribs.Add<ViewElement[]>(ViewAttributes.ChildrenAttribKey, children);

            // The first function creates the control. The second syncs the layout's own attributes
            // on each render through UpdateLayoutOfT. The third applies each child's LayoutBounds
            // and LayoutFlags for the given key through UpdateAbsoluteLayoutAttachedProperties.
            return ViewElement.Create<AbsoluteLayout>(
                FuncConvert.FromFunc<Unit, AbsoluteLayout>(_ => new AbsoluteLayout()),
                FuncConvert.FromFunc<FSharpValueOption<ViewElement>, ViewElement, AbsoluteLayout, Unit>((prev, curr, target) =>
                {
                    ViewBuilders.UpdateLayoutOfT<global::Xamarin.Forms.View>(prev, curr, target);
                    return null;
                }),
                FuncConvert.FromFunc<int, FSharpValueOption<ViewElement>, ViewElement, object, Unit>((key, prev, curr, target) =>
                {
                    ViewBuilders.UpdateAbsoluteLayoutAttachedProperties(key, prev, curr, target);
                    return null;
                }),
                attribs);
        }

        /// <summary>
        /// Yields the back label, the title and the optional link, in that order. In an
        /// AbsoluteLayout, later children are drawn above earlier ones.
        /// </summary>
        private static IEnumerable<ViewElement> HeaderElements<a>(string title, FSharpFunc<a, Unit> dispatch, a msg, FSharpOption<Tuple<FSharpFunc<Unit, Unit>, string>> action)
        {
            var backGesture = new AttributesBuilder(1);
            // The command closes over dispatch and msg, so every tap sends the same message.
            backGesture.Add<FSharpFunc<Unit, Unit>>(ViewAttributes.CommandAttribKey, FuncConvert.FromFunc<Unit, Unit>(_ => dispatch.Invoke(msg)));

            // Capacity 9 matches the nine attributes added below.
            var backAttribs = new AttributesBuilder(9);
            backAttribs.Add<ViewElement[]>(ViewAttributes.GestureRecognizersAttribKey, new[] { CreateTapGestureRecognizer(backGesture) });
            backAttribs.Add<LayoutOptions>(ViewAttributes.HorizontalOptionsAttribKey, LayoutOptions.Start);
            backAttribs.Add<Thickness>(ViewAttributes.MarginAttribKey, new Thickness(0));
            backAttribs.Add<LayoutOptions>(ViewAttributes.VerticalOptionsAttribKey, LayoutOptions.Center);
            // Icons.arrowLeft is a pair: Item2 is used as the font family and Item1 as the glyph
            // text.
            backAttribs.Add<string>(ViewAttributes.FontFamilyAttribKey, Icons.arrowLeft.Item2);
            backAttribs.Add(ViewAttributes.FontSizeAttribKey, Fonts.size(24d));
            backAttribs.Add<Thickness>(ViewAttributes.PaddingAttribKey, new Thickness(10, 0));
            backAttribs.Add<string>(ViewAttributes.TextAttribKey, Icons.arrowLeft.Item1);
            backAttribs.Add<Color>(ViewAttributes.TextColorAttribKey, Color.Black);

            // With HeightProportional, only the height of 1 is proportional and means the full
            // header height. The x, y and width stay absolute, giving a 50-unit-wide strip at the
            // left edge.
            yield return CreateLabel(backAttribs)
                .WithAttribute<Rectangle>(ViewAttributes.LayoutBoundsAttribKey, new Rectangle(0, 0, 50, 1))
                .WithAttribute<AbsoluteLayoutFlags>(ViewAttributes.LayoutFlagsAttribKey, AbsoluteLayoutFlags.HeightProportional);

            var titleAttribs = new AttributesBuilder(6);
            titleAttribs.Add<LayoutOptions>(ViewAttributes.HorizontalOptionsAttribKey, LayoutOptions.CenterAndExpand);
            titleAttribs.Add<LayoutOptions>(ViewAttributes.VerticalOptionsAttribKey, LayoutOptions.Center);
            titleAttribs.Add<string>(ViewAttributes.FontFamilyAttribKey, Fonts.mainSemibold);
            // The title size is 17 on iOS and 20 elsewhere, passed through Fonts.size.
            titleAttribs.Add(ViewAttributes.FontSizeAttribKey, Fonts.size(Runtime.isiOS ? 17d : 20d));
            titleAttribs.Add<string>(ViewAttributes.TextAttribKey, title);
            titleAttribs.Add<Color>(ViewAttributes.TextColorAttribKey, Color.Black);

            // With All flags, every value in (0.5, 0, 1, 1) is proportional. Width and height fill
            // the header, and x 0.5 centres it.
            yield return CreateLabel(titleAttribs)
                .WithAttribute<Rectangle>(ViewAttributes.LayoutBoundsAttribKey, new Rectangle(0.5, 0, 1, 1))
                .WithAttribute<AbsoluteLayoutFlags>(ViewAttributes.LayoutFlagsAttribKey, AbsoluteLayoutFlags.All);

            // An F# None option is represented as null, so a missing action yields null here and
            // the link is skipped.
            var actionLink = OptionModule.Map(FuncConvert.FromFunc<Tuple<FSharpFunc<Unit, Unit>, string>, ViewElement>(ActionLinkElement), action);
            if (actionLink != null)
            {
                yield return actionLink.Value;
            }
        }

        /// <summary>
        /// Item1 is the tap callback, passed straight through as the gesture command, and Item2 is
        /// the link text.
        /// </summary>
        private static ViewElement ActionLinkElement(Tuple<FSharpFunc<Unit, Unit>, string> link)
        {
            var onTap = link.Item1;
            var text = link.Item2;
            // The link text is 15 on iOS and 18 elsewhere, slightly smaller than the title.
            var fontSize = Fonts.size(Runtime.isiOS ? 15d : 18d);

            var gesture = new AttributesBuilder(1);
            gesture.Add<FSharpFunc<Unit, Unit>>(ViewAttributes.CommandAttribKey, onTap);

            var attribs = new AttributesBuilder(7);
            attribs.Add<ViewElement[]>(ViewAttributes.GestureRecognizersAttribKey, new[] { CreateTapGestureRecognizer(gesture) });
            attribs.Add<string>(ViewAttributes.FontFamilyAttribKey, Fonts.mainSemibold);
            attribs.Add(ViewAttributes.FontSizeAttribKey, fontSize);
            attribs.Add<TextAlignment>(ViewAttributes.HorizontalTextAlignmentAttribKey, TextAlignment.End);
            attribs.Add<string>(ViewAttributes.TextAttribKey, text);
            attribs.Add<Color>(ViewAttributes.TextColorAttribKey, Colors.greenSwitch);
            attribs.Add<TextAlignment>(ViewAttributes.VerticalTextAlignmentAttribKey, TextAlignment.Center);

            // With All flags, (1, 0, 0.3, 1) gives a label 30% of the header wide. The
            // proportional x of 1 pins its right edge to the layout's right edge. End alignment
            // keeps the text flush right inside it.
            return CreateLabel(attribs)
                .WithAttribute<Rectangle>(ViewAttributes.LayoutBoundsAttribKey, new Rectangle(1, 0, 0.3, 1))
                .WithAttribute<AbsoluteLayoutFlags>(ViewAttributes.LayoutFlagsAttribKey, AbsoluteLayoutFlags.All);
        }

        /// <summary>
        /// The updater compares the previous and current attributes through UpdateLabel on each
        /// render. Labels position no children, so the no-op attached updater is used.
        /// </summary>
        private static ViewElement CreateLabel(AttributesBuilder attribs)
        {
            return ViewElement.Create<Label>(
                FuncConvert.FromFunc<Unit, Label>(_ => new Label()),
                FuncConvert.FromFunc<FSharpValueOption<ViewElement>, ViewElement, Label, Unit>((prev, curr, target) =>
                {
                    ViewBuilders.UpdateLabel(prev, curr, target);
                    return null;
                }),
                NoAttachedUpdate,
                attribs);
        }

        /// <summary>
        /// Builds the recognizer element placed in a label's GestureRecognizers list.
        /// UpdateTapGestureRecognizer keeps its command in step with the attributes on each render.
        /// </summary>
        private static ViewElement CreateTapGestureRecognizer(AttributesBuilder attribs)
        {
            return ViewElement.Create<TapGestureRecognizer>(
                FuncConvert.FromFunc<Unit, TapGestureRecognizer>(_ => new TapGestureRecognizer()),
                FuncConvert.FromFunc<FSharpValueOption<ViewElement>, ViewElement, TapGestureRecognizer, Unit>((prev, curr, target) =>
                {
                    ViewBuilders.UpdateTapGestureRecognizer(prev, curr, target);
                    return null;
                }),
                NoAttachedUpdate,
                attribs);
        }
    }
}
