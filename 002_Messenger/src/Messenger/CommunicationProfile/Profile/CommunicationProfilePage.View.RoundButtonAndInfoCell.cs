/*
 * Builds Fabulous view elements for the communication profile page: a round icon button with a
 * caption, a copy-aware label and a two-column info cell. Each builder fills an AttributesBuilder
 * whose capacity matches the attributes it adds, then passes it to ViewElement.Create together
 * with creator, updater and attacher objects for the target Xamarin.Forms type. roundButton
 * derives every size from the configured font size and routes taps through a click effect set on
 * the outer StackLayout. infoPanelCell takes its children from a sequence and places them in a
 * grid with a stretching column and an auto-sized column.
 */
using System;
using Fabulous;
using Fabulous.Messenger.Effects.ClickEffect;
using Fabulous.XamarinForms;
using static Fabulous.XamarinForms.InputTypes;
using Messenger.Shared;
using static Messenger.Xamarin.CopyAwareLabel;
using Messenger.Xamarin.Effects;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using Xamarin.Forms;

namespace Messenger.CommunicationProfile.Profile
{
    public static partial class CommunicationProfilePage
    {
        public static partial class View
        {
            public static ViewElement roundButton(string text, double size, string icon, string fontFamily, bool enabled, FSharpList<ViewElement> gestureRecognizers)
            {
                // Scales against a base size of 12: a configured font size of 18 gives 1.5, so a
                // size of 40 becomes an iconSize of 60.
                double fontSizeMultiplier = Config.Current.FontSize / 12d;

                double iconSize = size * fontSizeMultiplier;

                // The capacity of 6 matches the six attributes added below.
                var iconAttributes = new AttributesBuilder(6);
                iconAttributes.Add(ViewAttributes.HorizontalOptionsAttribKey, LayoutOptions.Center);
                iconAttributes.Add(ViewAttributes.VerticalOptionsAttribKey, LayoutOptions.Center);
                iconAttributes.Add(ViewAttributes.FontFamilyAttribKey, fontFamily);
                // The glyph is half the button diameter, so an iconSize of 60 gives a glyph size
                // of 30.
                iconAttributes.Add(ViewAttributes.FontSizeAttribKey, FontSize.Value.NewSize(iconSize / 2d));
                iconAttributes.Add(ViewAttributes.TextAttribKey, icon);
                iconAttributes.Add(ViewAttributes.TextColorAttribKey, Color.Black);
                ViewElement iconLabel = ViewElement.Create<Label>(new LabelCreator(), new LabelUpdater(), new LabelAttacher(), iconAttributes);

                // Thirteen attributes are added here; BorderWidth is attached afterwards through
                // WithAttribute rather than counted in this builder.
                var frameAttributes = new AttributesBuilder(13);
                frameAttributes.Add(ViewAttributes.BackgroundColorAttribKey, Colors.fillObjectWhiteYellow);
                frameAttributes.Add(ViewAttributes.HeightRequestAttribKey, iconSize);
                frameAttributes.Add(ViewAttributes.MinimumHeightRequestAttribKey, iconSize);
                frameAttributes.Add(ViewAttributes.MinimumWidthRequestAttribKey, iconSize);
                // The enabled flag only changes opacity here; the click effect below is attached
                // whatever its value.
                frameAttributes.Add(ViewAttributes.OpacityAttribKey, enabled ? 1d : 0.6);
                frameAttributes.Add(ViewAttributes.WidthRequestAttribKey, iconSize);
                frameAttributes.Add(ViewAttributes.HorizontalOptionsAttribKey, LayoutOptions.Center);
                frameAttributes.Add(ViewAttributes.MarginAttribKey, new Thickness(0d));
                frameAttributes.Add(ViewAttributes.VerticalOptionsAttribKey, LayoutOptions.Center);
                frameAttributes.Add(ViewAttributes.PaddingAttribKey, new Thickness(0d));
                frameAttributes.Add(ViewAttributes.ContentAttribKey, iconLabel);
                // Width and height are both iconSize, so a corner radius of half that value turns
                // the frame into a circle.
                frameAttributes.Add(ViewAttributes.FrameCornerRadiusAttribKey, iconSize / 2d);
                frameAttributes.Add(ViewAttributes.HasShadowAttribKey, false);
                ViewElement button = ViewElement.Create<Frame>(new FrameCreator(), new FrameUpdater(), new FrameAttacher(), frameAttributes)
                    .WithAttribute(ViewAttributes.BorderWidthAttribKey, 0d);

                var captionAttributes = new AttributesBuilder(5);
                captionAttributes.Add(ViewAttributes.HorizontalOptionsAttribKey, LayoutOptions.Center);
                captionAttributes.Add(ViewAttributes.VerticalOptionsAttribKey, LayoutOptions.Center);
                // The caption is a quarter of the button size, so an iconSize of 60 gives a
                // caption size of 15.
                captionAttributes.Add(ViewAttributes.FontSizeAttribKey, FontSize.Value.NewSize(iconSize / 4d));
                captionAttributes.Add(ViewAttributes.TextAttribKey, text);
                captionAttributes.Add(ViewAttributes.TextColorAttribKey, Color.Black);
                ViewElement caption = ViewElement.Create<Label>(new CaptionLabelCreator(), new CaptionLabelUpdater(), new CaptionLabelAttacher(), captionAttributes);

                // List order sets the child order, which puts the round button above its caption
                // in the stack.
                FSharpList<ViewElement> customButtonElements =
                    FSharpList<ViewElement>.Cons(button,
                    FSharpList<ViewElement>.Cons(caption, FSharpList<ViewElement>.Empty));

                var clickAttributes = new AttributesBuilder(1);
                // The click command is an Action bound to the Invoke method of a ClickHandler that
                // holds the gesture recognizers passed in.
                clickAttributes.Add(ClickEffectExtension.ClickCommand, new Action(new ClickHandler(gestureRecognizers).Invoke));
                ViewElement clickEffect = ViewElement.Create<ClickEffectRouter>(
                    new ClickEffectRouterCreator(),
                    new ClickEffectRouterUpdater(),
                    MakeKeyedAttributeUpdater<object>(),
                    clickAttributes);

                // The effect is placed on the StackLayout instead of the frame, so a tap on either
                // the circle or the caption raises the command.
                FSharpList<ViewElement> effects = FSharpList<ViewElement>.Cons(clickEffect, FSharpList<ViewElement>.Empty);

                var stackAttributes = new AttributesBuilder(2);
                // Effects and Children take arrays, so the F# lists are converted with
                // ArrayModule.OfList.
                stackAttributes.Add(ViewAttributes.EffectsAttribKey, ArrayModule.OfList(effects));
                stackAttributes.Add(ViewAttributes.ChildrenAttribKey, ArrayModule.OfList(customButtonElements));

                return ViewElement.Create<StackLayout>(new StackLayoutCreator(), new StackLayoutUpdater(), new NoOpObjectUpdater(), stackAttributes);
            }

            /// <summary>
            /// Returns a new curried F# function object for each call, typed to the attribute value
            /// type T.
            /// </summary>
            internal static FSharpFunc<int, FSharpFunc<FSharpValueOption<ViewElement>, FSharpFunc<ViewElement, FSharpFunc<T, Unit>>>> GenericAttacher<T>()
            {
                return new GenericAttacher2<T>();
            }

            internal static FSharpFunc<int, FSharpFunc<FSharpValueOption<ViewElement>, FSharpFunc<ViewElement, FSharpFunc<T, Unit>>>> GenericUpdater<T>()
            {
                return new GenericUpdater2<T>();
            }

            internal static ViewElement CopyAwareLabel(
                string text,
                FSharpOption<double> fontSize,
                FontAttributes fontAttributes, Color textColor, LayoutOptions horizontalOptions, LayoutOptions verticalOptions, double width, Unit unit)
            {
                // OptionModule.Map turns a supplied size into a FontSize.Value and leaves an
                // absent size absent; F# represents None as null, which the checks below rely on.
                FSharpOption<FontSize.Value> newFontSizeOpt = OptionModule.Map<double, FontSize.Value>(new FontSizeMapper(), fontSize);

                // The builder capacity grows by one only when a font size will be added.
                int newFontSizeCount = newFontSizeOpt == null ? 0 : 1;

                // Six attributes are always added; the seventh is FontSize, present only when a
                // size was given.
                var attribCount = new AttributesBuilder(newFontSizeCount + 6);

                attribCount.Add(ViewAttributes.WidthRequestAttribKey, width);
                attribCount.Add(ViewAttributes.HorizontalOptionsAttribKey, horizontalOptions);
                attribCount.Add(ViewAttributes.VerticalOptionsAttribKey, verticalOptions);
                attribCount.Add(ViewAttributes.FontAttributesAttribKey, fontAttributes);

                // When no size is supplied, no FontSize attribute is set, so the label keeps its
                // default font size.
                if (newFontSizeOpt != null)
                {
                    attribCount.Add(ViewAttributes.FontSizeAttribKey, newFontSizeOpt.Value);
                }

                attribCount.Add(ViewAttributes.TextAttribKey, text);
                attribCount.Add(ViewAttributes.TextColorAttribKey, textColor);

                // The label is created as CopyAwareLabelAndroid and uses the generic attacher with
                // an object value type.
                return ViewElement.Create<CopyAwareLabelAndroid>(new CopyAwareLabelCreator(), new CopyAwareLabelUpdater2(), GenericAttacher<object>(), attribCount);
            }

            public static ViewElement infoPanelCell(string title, string text, bool copyAvailable)
            {
                // The child elements come from a sequence built from the title, text and copy
                // flag, and are gathered into an F# list so they can become the Children array.
                FSharpList<ViewElement> elements = SeqModule.ToList<ViewElement>(new CommunicationProfileSequence(title, text, copyAvailable, 0, null));

                // The first column is Star and takes the remaining width; the second is Auto and
                // sizes to its content.
                FSharpList<Dimension> columnRows =
                    FSharpList<Dimension>.Cons(Dimension.Star,
                    FSharpList<Dimension>.Cons(Dimension.Auto, FSharpList<Dimension>.Empty));

                // Both rows are Auto, so the cell is only as tall as its content.
                FSharpList<Dimension> rowDefinitions =
                    FSharpList<Dimension>.Cons(Dimension.Auto,
                    FSharpList<Dimension>.Cons(Dimension.Auto, FSharpList<Dimension>.Empty));

                var attribCount = new AttributesBuilder(6);
                attribCount.Add(ViewAttributes.MarginAttribKey, new Thickness(0d));
                attribCount.Add(ViewAttributes.PaddingAttribKey, new Thickness(0d));
                attribCount.Add(ViewAttributes.ColumnDefinitionsAttribKey, ArrayModule.OfList(columnRows));
                // Zero column spacing, together with zero margin and padding, keeps the two
                // columns flush with each other and with the cell edges.
                attribCount.Add(ViewAttributes.ColumnSpacingAttribKey, 0d);
                attribCount.Add(ViewAttributes.RowDefinitionsAttribKey, ArrayModule.OfList(rowDefinitions));
                attribCount.Add(ViewAttributes.ChildrenAttribKey, ArrayModule.OfList(elements));

                return ViewElement.Create<Grid>(new GridCreator(), new GridUpdater(), new GridAttachedPropertiesUpdater(), attribCount);
            }
        }
    }
}
