/*
 * Builds the chat page's selection-mode button row, one element per call, as a resumable sequence.
 * It produces four 48-unit-high rounded BoxViews, each with a tap command, and lays an icon or
 * text Label over each. The first call picks the foreground and background colors from whether any
 * message is selected and stores them in fields that later steps reuse, so the steps must run in
 * order from the start. resumePoint records which element comes next. GenerateNext advances it,
 * puts the element in current and returns 1, then returns 0 once all eight elements are out.
 */
using System;
using System.Collections.Generic;
using Fabulous;
using Fabulous.XamarinForms;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using Microsoft.FSharp.Core.CompilerServices;
using Xamarin.Forms;

namespace Messenger.ChatPage {
    public static partial class ChatPage {
        public static partial class Selection {
            internal sealed partial class ChatPageViewSequence : GeneratedSequenceBase<ViewElement> {
                /// <summary>
                /// Each call runs exactly one case and sets resumePoint to the next case before it
                /// finishes. A fresh sequence starts in the default branch, then goes through cases
                /// 1 to 7 in order, so eight elements come out in all. Cases 8 and 9 end the
                /// sequence.
                /// </summary>
                public override int GenerateNext(ref IEnumerable<ViewElement> next) {
                    switch (resumePoint) {
                    // Icon label for the first button. It carries no column attribute, so it lands
                    // in the same cell as the background box from the default branch, with no
                    // column set.
                    case 1: {
                        // Icons.forwardCircuit is a pair: the glyph text and the font family that
                        // draws it. Both go into the label below.
                        var (forwardIcon, forwardFont) = Icons.forwardCircuit;
                        resumePoint = 2;
                        Fabulous.XamarinForms.InputTypes.FontSize.Value fontSize = Fonts.size(24d);
                        // The builder is created with room for seven attributes, which matches the
                        // seven Add calls that follow. Keep the two in step when adding or
                        // removing an attribute.
                        var labelAttribs = new AttributesBuilder(7);
                        // With input transparency on, a tap passes through the label to the box
                        // underneath, whose TapGestureRecognizer carries the command. Without it,
                        // taps on the icon would be swallowed.
                        labelAttribs.Add(ViewAttributes.InputTransparentAttribKey, true);
                        labelAttribs.Add(ViewAttributes.FontFamilyAttribKey, forwardFont);
                        labelAttribs.Add(ViewAttributes.FontSizeAttribKey, fontSize);
                        labelAttribs.Add(ViewAttributes.HorizontalTextAlignmentAttribKey, TextAlignment.Center);
                        labelAttribs.Add(ViewAttributes.TextAttribKey, forwardIcon);
                        // fgColor was set in the default branch, so this icon takes the enabled or
                        // disabled foreground color according to the current selection.
                        labelAttribs.Add(ViewAttributes.TextColorAttribKey, fgColor);
                        labelAttribs.Add(ViewAttributes.VerticalTextAlignmentAttribKey, TextAlignment.Center);
                        current = ViewElement.Create<Label>(new SelectionIconLabelFactory(), new SelectionIconLabelAttributes(), new SelectionIconLabelUpdater(), labelAttribs);
                        return 1;
                    }
                    // Share button box in column 1. Its command handler gets both dispatch and
                    // model, so it can act on the current selection.
                    case 2: {
                        resumePoint = 3;
                        // A radius of half the 48 height (48 / 2 = 24) rounds the short ends
                        // fully, which gives a pill-shaped or circular button.
                        CornerRadius cornerRadius = new CornerRadius(48d / 2d);
                        FSharpFunc<Unit, Unit> command = new ShareCommandHandler(dispatch, model);
                        var tapAttribs = new AttributesBuilder(1);
                        tapAttribs.Add(ViewAttributes.CommandAttribKey, command);
                        // The gesture recognizer list holds a single element. It is turned into an
                        // array below, because that is the form the GestureRecognizers attribute
                        // is given in.
                        FSharpList<ViewElement> gestureRecognizers = FSharpList<ViewElement>.Cons(ViewElement.Create<TapGestureRecognizer>(new ShareTapRecognizer(), new ShareTapRecognizerAttributes(), new ShareTapRecognizerUpdater(), tapAttribs), FSharpList<ViewElement>.Empty);
                        LayoutOptions hFill = LayoutOptions.Fill;
                        LayoutOptions vCenter = LayoutOptions.Center;
                        var boxAttribs = new AttributesBuilder(7);
                        boxAttribs.Add(ViewAttributes.BackgroundColorAttribKey, bgColor);
                        boxAttribs.Add(ViewAttributes.HeightRequestAttribKey, 48d);
                        // Only this box and its icon label in case 3 depend on isSharingVisible.
                        // The other buttons are always added visible.
                        boxAttribs.Add(ViewAttributes.IsVisibleAttribKey, isSharingVisible);
                        boxAttribs.Add(ViewAttributes.GestureRecognizersAttribKey, ArrayModule.OfList(gestureRecognizers));
                        boxAttribs.Add(ViewAttributes.HorizontalOptionsAttribKey, hFill);
                        boxAttribs.Add(ViewAttributes.VerticalOptionsAttribKey, vCenter);
                        boxAttribs.Add(ViewAttributes.BoxViewCornerRadiusAttribKey, cornerRadius);
                        // Column 1 is applied on top of the built attributes through
                        // WithAttribute, so this box shares a cell with the share icon label that
                        // follows.
                        current = ViewElement.Create<BoxView>(new ShareBoxFactory(), new ShareBoxAttributes(), new ShareBoxUpdater(), boxAttribs).WithAttribute(ViewAttributes.ColumnAttribKey, 1);
                        return 1;
                    }
                    case 3: {
                        // Share glyph and its font, taken as a pair just like the forward icon.
                        var (shareIcon, shareFont) = Icons.shareCircuit;
                        resumePoint = 4;
                        Fabulous.XamarinForms.InputTypes.FontSize.Value fontSize = Fonts.size(24d);
                        var labelAttribs = new AttributesBuilder(8);
                        labelAttribs.Add(ViewAttributes.InputTransparentAttribKey, true);
                        // Its visibility matches the share box in case 2, so the icon never shows
                        // without its button and never stays hidden while the button shows.
                        labelAttribs.Add(ViewAttributes.IsVisibleAttribKey, isSharingVisible);
                        labelAttribs.Add(ViewAttributes.FontFamilyAttribKey, shareFont);
                        labelAttribs.Add(ViewAttributes.FontSizeAttribKey, fontSize);
                        labelAttribs.Add(ViewAttributes.HorizontalTextAlignmentAttribKey, TextAlignment.Center);
                        labelAttribs.Add(ViewAttributes.TextAttribKey, shareIcon);
                        labelAttribs.Add(ViewAttributes.TextColorAttribKey, fgColor);
                        labelAttribs.Add(ViewAttributes.VerticalTextAlignmentAttribKey, TextAlignment.Center);
                        current = ViewElement.Create<Label>(new ShareIconLabelFactory(), new ShareIconLabelAttributes(), new ShareIconLabelUpdater(), labelAttribs).WithAttribute(ViewAttributes.ColumnAttribKey, 1);
                        return 1;
                    }
                    // Delete button box in column 2. It has six attributes because there is no
                    // IsVisible entry, and it still uses the selection-dependent bgColor.
                    case 4: {
                        resumePoint = 5;
                        CornerRadius cornerRadius = new CornerRadius(48d / 2d);
                        // Like the share handler, the delete handler captures dispatch and model,
                        // so it works on whichever messages are selected when it is built.
                        FSharpFunc<Unit, Unit> command = new DeleteCommandHandler(dispatch, model);
                        var tapAttribs = new AttributesBuilder(1);
                        tapAttribs.Add(ViewAttributes.CommandAttribKey, command);
                        FSharpList<ViewElement> gestureRecognizers = FSharpList<ViewElement>.Cons(ViewElement.Create<TapGestureRecognizer>(new DeleteTapRecognizer(), new DeleteTapRecognizerAttributes(), new DeleteTapRecognizerUpdater(), tapAttribs), FSharpList<ViewElement>.Empty);
                        LayoutOptions hFill = LayoutOptions.Fill;
                        LayoutOptions vCenter = LayoutOptions.Center;
                        var boxAttribs = new AttributesBuilder(6);
                        boxAttribs.Add(ViewAttributes.BackgroundColorAttribKey, bgColor);
                        boxAttribs.Add(ViewAttributes.HeightRequestAttribKey, 48d);
                        boxAttribs.Add(ViewAttributes.GestureRecognizersAttribKey, ArrayModule.OfList(gestureRecognizers));
                        boxAttribs.Add(ViewAttributes.HorizontalOptionsAttribKey, hFill);
                        boxAttribs.Add(ViewAttributes.VerticalOptionsAttribKey, vCenter);
                        boxAttribs.Add(ViewAttributes.BoxViewCornerRadiusAttribKey, cornerRadius);
                        // Column 2 pairs this box with the delete icon label that comes next.
                        current = ViewElement.Create<BoxView>(new DeleteBoxFactory(), new DeleteBoxAttributes(), new DeleteBoxUpdater(), boxAttribs).WithAttribute(ViewAttributes.ColumnAttribKey, 2);
                        return 1;
                    }
                    // Delete icon label, drawn with the same size, alignment and foreground color
                    // as the other icons.
                    case 5: {
                        var (deleteIcon, deleteFont) = Icons.deleteCircuit;
                        resumePoint = 6;
                        Fabulous.XamarinForms.InputTypes.FontSize.Value fontSize = Fonts.size(24d);
                        var labelAttribs = new AttributesBuilder(7);
                        labelAttribs.Add(ViewAttributes.InputTransparentAttribKey, true);
                        labelAttribs.Add(ViewAttributes.FontFamilyAttribKey, deleteFont);
                        labelAttribs.Add(ViewAttributes.FontSizeAttribKey, fontSize);
                        labelAttribs.Add(ViewAttributes.HorizontalTextAlignmentAttribKey, TextAlignment.Center);
                        labelAttribs.Add(ViewAttributes.TextAttribKey, deleteIcon);
                        labelAttribs.Add(ViewAttributes.TextColorAttribKey, fgColor);
                        labelAttribs.Add(ViewAttributes.VerticalTextAlignmentAttribKey, TextAlignment.Center);
                        // It is emitted after its box, so in the same column 2 cell it comes later
                        // than the box it labels.
                        current = ViewElement.Create<Label>(new DeleteIconLabelFactory(), new DeleteIconLabelAttributes(), new DeleteIconLabelUpdater(), labelAttribs).WithAttribute(ViewAttributes.ColumnAttribKey, 2);
                        return 1;
                    }
                    // Cancel-selection button box in column 4. Unlike the other boxes, its
                    // background is fixed to the enabled color whether or not anything is
                    // selected.
                    case 6: {
                        resumePoint = 7;
                        CornerRadius cornerRadius = new CornerRadius(48d / 2d);
                        // This handler receives only dispatch and not the model, so clearing the
                        // selection does not depend on which messages are selected.
                        FSharpFunc<Unit, Unit> command = new ClearSelectionCommandHandler(dispatch);
                        var tapAttribs = new AttributesBuilder(1);
                        tapAttribs.Add(ViewAttributes.CommandAttribKey, command);
                        FSharpList<ViewElement> gestureRecognizers = FSharpList<ViewElement>.Cons(ViewElement.Create<TapGestureRecognizer>(new ClearSelectionTapRecognizer(), new ClearSelectionTapRecognizerAttributes(), new ClearSelectionTapRecognizerUpdater(), tapAttribs), FSharpList<ViewElement>.Empty);
                        LayoutOptions hFill = LayoutOptions.Fill;
                        LayoutOptions vCenter = LayoutOptions.Center;
                        var boxAttribs = new AttributesBuilder(6);
                        boxAttribs.Add(ViewAttributes.BackgroundColorAttribKey, Colors.cbBgEnabledColor);
                        boxAttribs.Add(ViewAttributes.HeightRequestAttribKey, 48d);
                        boxAttribs.Add(ViewAttributes.GestureRecognizersAttribKey, ArrayModule.OfList(gestureRecognizers));
                        boxAttribs.Add(ViewAttributes.HorizontalOptionsAttribKey, hFill);
                        boxAttribs.Add(ViewAttributes.VerticalOptionsAttribKey, vCenter);
                        boxAttribs.Add(ViewAttributes.BoxViewCornerRadiusAttribKey, cornerRadius);
                        current = ViewElement.Create<BoxView>(new BoxViewFactory(), new BoxViewUpdater(), new ClearSelectionBoxUpdater(), boxAttribs).WithAttribute(ViewAttributes.ColumnAttribKey, 4);
                        return 1;
                    }
                    // Text label for the cancel button. It takes its text from localized resources
                    // and uses the main regular font at size 17 instead of an icon glyph.
                    case 7: {
                        resumePoint = 8;
                        string str = global::Localization.Resources.ChatPage_CancelSelection;
                        Fabulous.XamarinForms.InputTypes.FontSize.Value fontSize = Fonts.size(17d);
                        var labelAttribs = new AttributesBuilder(7);
                        labelAttribs.Add(ViewAttributes.InputTransparentAttribKey, true);
                        labelAttribs.Add(ViewAttributes.FontFamilyAttribKey, Fonts.mainRegular);
                        labelAttribs.Add(ViewAttributes.FontSizeAttribKey, fontSize);
                        labelAttribs.Add(ViewAttributes.HorizontalTextAlignmentAttribKey, TextAlignment.Center);
                        labelAttribs.Add(ViewAttributes.TextAttribKey, str);
                        // Its foreground is also fixed to the enabled color, so the cancel button
                        // looks the same whether or not anything is selected.
                        labelAttribs.Add(ViewAttributes.TextColorAttribKey, Colors.cbFgEnabledColor);
                        labelAttribs.Add(ViewAttributes.VerticalTextAlignmentAttribKey, TextAlignment.Center);
                        current = ViewElement.Create<Label>(new CancelLabelFactory(), new CancelLabelAttributes(), new CancelLabelUpdater(), labelAttribs).WithAttribute(ViewAttributes.ColumnAttribKey, 4);
                        return 1;
                    }
                    // All eight elements are out. The color fields are cleared, the machine moves
                    // to the finished state, and returning 0 with a null current marks the end.
                    case 8:
                        bgColor = default(Color);
                        fgColor = default(Color);
                        resumePoint = 9;
                        current = null;
                        return 0;
                    // Finished state. Every later call keeps returning 0 with no element, so
                    // enumerating again past the end yields nothing.
                    case 9:
                        current = null;
                        return 0;
                    // Entry step, reached when resumePoint is not yet one of 1 to 9. It chooses
                    // the colors that cases 1 to 5 depend on, then emits the first button's
                    // background box.
                    default: {
                        Tuple<Color, Color> scrutinee;
                        // If one or more messages are selected, the enabled pair is used. If none
                        // are, the disabled pair is used. Item1 is the foreground color and Item2
                        // the background.
                        if (model.selectedMessages.Count > 0) {
                            scrutinee = new Tuple<Color, Color>(Colors.cbFgEnabledColor, Colors.cbBgEnabledColor);
                        }
                        else {
                            scrutinee = new Tuple<Color, Color>(Colors.cbFgDisabledColor, Colors.cbBgDisabledColor);
                        }
                        fgColor = scrutinee.Item1;
                        bgColor = scrutinee.Item2;
                        // Set before the element is built, so the next call resumes at the forward
                        // icon label even though this branch returns right afterward.
                        resumePoint = 1;
                        CornerRadius cornerRadius = new CornerRadius(48d / 2d);
                        // Tapping this box sends the toggle-sharing command, built from dispatch
                        // and the same model whose selection count chose the colors above.
                        FSharpFunc<Unit, Unit> command = new ToggleSharingCommand(dispatch, model);
                        var tapAttribs = new AttributesBuilder(1);
                        tapAttribs.Add(ViewAttributes.CommandAttribKey, command);
                        FSharpList<ViewElement> gestureRecognizers = FSharpList<ViewElement>.Cons(ViewElement.Create<TapGestureRecognizer>(new SelectionTapRecognizer(), new SelectionTapRecognizerAttributes(), new SelectionTapRecognizerUpdater(), tapAttribs), FSharpList<ViewElement>.Empty);
                        LayoutOptions hFill = LayoutOptions.Fill;
                        LayoutOptions vCenter = LayoutOptions.Center;
                        var boxAttribs = new AttributesBuilder(6);
                        boxAttribs.Add(ViewAttributes.BackgroundColorAttribKey, bgColor);
                        boxAttribs.Add(ViewAttributes.HeightRequestAttribKey, 48d);
                        boxAttribs.Add(ViewAttributes.GestureRecognizersAttribKey, ArrayModule.OfList(gestureRecognizers));
                        boxAttribs.Add(ViewAttributes.HorizontalOptionsAttribKey, hFill);
                        boxAttribs.Add(ViewAttributes.VerticalOptionsAttribKey, vCenter);
                        boxAttribs.Add(ViewAttributes.BoxViewCornerRadiusAttribKey, cornerRadius);
                        // No column attribute is applied, unlike the later boxes. The forward icon
                        // label from case 1 is likewise left without one.
                        current = ViewElement.Create<BoxView>(new SelectionBackgroundBoxFactory(), new SelectionBackgroundBoxAttributes(), new SelectionBackgroundBoxUpdater(), boxAttribs);
                        return 1;
                    }
                    }
                }
                /// <summary>
                /// Closing moves the machine straight to the finished state. Any GenerateNext call
                /// after that returns 0, even if not all elements were produced.
                /// </summary>
                public override void Close() {
                    resumePoint = 9;
                }
                /// <summary>
                /// Returns false.
                /// </summary>
                public override bool CheckClose => false;
                /// <summary>
                /// Returns the element produced by the latest GenerateNext call, or null once the
                /// sequence has ended.
                /// </summary>
                [System.Diagnostics.DebuggerNonUserCodeAttribute()]
                public override ViewElement LastGenerated => current;
            }
        }
    }
}
