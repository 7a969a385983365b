/*
 * Builds the Fabulous view elements for one title/text pair laid out in a grid: a sequence yields
 * a title label in row 0, then a value label in row 1. The value label is a copy-aware label when
 * copyAvailable is set and a plain, tail-truncated Xamarin.Forms Label otherwise. Small function
 * objects supply what ViewElement.Create needs: a factory that makes the control, an updater that
 * applies the previous-to-current difference through ViewBuilders, and an attached-property
 * updater. Grid counterparts, a command invoker and setters that each add one CopyAwareLabel
 * property to a held AttributesBuilder complete the set, and Runtime platform checks pick font
 * weight, size and colour.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Runtime.InteropServices;
using Fabulous;
using Fabulous.XamarinForms;
using Messenger.CommunicationProfile;
using Microsoft.FSharp.Core;
using Xamarin.Forms;

namespace Messenger.CommunicationProfile.Profile {
    public static partial class CommunicationProfilePage {
        public static partial class View {
            /// <summary>
            /// Attached-property updater for an untyped target that ignores all four arguments and
            /// returns null, which is how F# represents the Unit value.
            /// </summary>
            [Serializable]
            internal sealed class NoOpObjectUpdater
                : OptimizedClosures.FSharpFunc<int, FSharpValueOption<ViewElement>, ViewElement, object, Unit> {
                [DebuggerNonUserCode]
                internal NoOpObjectUpdater() {
                }

                /// <summary>
                /// The key, previous element, current element and target are all ignored, so no
                /// attached property is ever touched.
                /// </summary>
                public override Unit Invoke(int key, FSharpValueOption<ViewElement> prev, ViewElement curr, object target) {
                    return null;
                }
            }

            /// <summary>
            /// Generic form of the no-op attached-property updater, for targets typed as T rather
            /// than object; it also returns null as the Unit result.
            /// </summary>
            [Serializable]
            internal sealed class GenericNoOpUpdater<T>
                : OptimizedClosures.FSharpFunc<int, FSharpValueOption<ViewElement>, ViewElement, T, Unit> {
                [DebuggerNonUserCode]
                internal GenericNoOpUpdater() {
                }

                public override Unit Invoke(int key, FSharpValueOption<ViewElement> prev, ViewElement curr, T target) {
                    return null;
                }
            }

            /// <summary>
            /// Factory passed to ViewElement.Create for the title label; each call returns a new,
            /// unconfigured Label, and the attributes are applied afterwards by the paired updater.
            /// </summary>
            [Serializable]
            internal sealed class LabelFactory
                : FSharpFunc<Unit, global::Xamarin.Forms.Label> {
                [DebuggerNonUserCode]
                internal LabelFactory() {
                }

                public override global::Xamarin.Forms.Label Invoke(Unit unitVar) {
                    return new global::Xamarin.Forms.Label();
                }
            }

            /// <summary>
            /// Updater for the title label: it hands the previous element (if any), the current
            /// element and the live Label to ViewBuilders.UpdateLabel, which applies the
            /// attributes.
            /// </summary>
            [Serializable]
            internal sealed class LabelUpdater2
                : OptimizedClosures.FSharpFunc<FSharpValueOption<ViewElement>, ViewElement, global::Xamarin.Forms.Label, Unit> {
                [DebuggerNonUserCode]
                internal LabelUpdater2() {
                }

                /// <summary>
                /// When prev holds no value the Label is being set up for the first time; otherwise
                /// only the differences between prev and curr need applying.
                /// </summary>
                public override Unit Invoke(FSharpValueOption<ViewElement> prev, ViewElement curr, global::Xamarin.Forms.Label target) {
                    ViewBuilders.UpdateLabel(prev, curr, target);
                    return null;
                }
            }

            /// <summary>
            /// Attached-property updater used with the title label; it does nothing, so the grid
            /// column and row set through WithAttribute are not applied here.
            /// </summary>
            [Serializable]
            internal sealed class NoOpUntypedUpdater
                : OptimizedClosures.FSharpFunc<int, FSharpValueOption<ViewElement>, ViewElement, object, Unit> {
                [DebuggerNonUserCode]
                internal NoOpUntypedUpdater() {
                }

                public override Unit Invoke(int key, FSharpValueOption<ViewElement> prev, ViewElement curr, object target) {
                    return null;
                }
            }

            /// <summary>
            /// Factory for the plain value label built when copying is not available; like
            /// LabelFactory, it returns a fresh Label on every call.
            /// </summary>
            [Serializable]
            internal sealed class PlainLabelFactory
                : FSharpFunc<Unit, global::Xamarin.Forms.Label> {
                [DebuggerNonUserCode]
                internal PlainLabelFactory() {
                }

                public override global::Xamarin.Forms.Label Invoke(Unit unitVar) {
                    return new global::Xamarin.Forms.Label();
                }
            }

            /// <summary>
            /// Updater for the plain value label; it forwards to ViewBuilders.UpdateLabel exactly
            /// as LabelUpdater2 does.
            /// </summary>
            [Serializable]
            internal sealed class PlainLabelUpdater
                : OptimizedClosures.FSharpFunc<FSharpValueOption<ViewElement>, ViewElement, global::Xamarin.Forms.Label, Unit> {
                [DebuggerNonUserCode]
                internal PlainLabelUpdater() {
                }

                public override Unit Invoke(FSharpValueOption<ViewElement> prev, ViewElement curr, global::Xamarin.Forms.Label target) {
                    ViewBuilders.UpdateLabel(prev, curr, target);
                    return null;
                }
            }

            /// <summary>
            /// No-op attached-property updater paired with the plain value label; it returns null
            /// as Unit.
            /// </summary>
            [Serializable]
            internal sealed class NoOpKeyedUpdater
                : OptimizedClosures.FSharpFunc<int, FSharpValueOption<ViewElement>, ViewElement, object, Unit> {
                [DebuggerNonUserCode]
                internal NoOpKeyedUpdater() {
                }

                public override Unit Invoke(int key, FSharpValueOption<ViewElement> prev, ViewElement curr, object target) {
                    return null;
                }
            }

            /// <summary>
            /// Lazy sequence of exactly two view elements, driven by programCounter: 0 yields the
            /// title, 1 yields the value label and moves to 2 or 3, 2 or 3 moves to 4 and ends, and
            /// 4 stays ended.
            /// </summary>
            [Serializable]
            [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
            [CompilationMapping(SourceConstructFlags.Closure)]
            internal sealed class CommunicationProfileSequence
                : Microsoft.FSharp.Core.CompilerServices.GeneratedSequenceBase<Fabulous.ViewElement> {
                /// <summary>
                /// Text of the row-0 label.
                /// </summary>
                public string title;
                /// <summary>
                /// Text of the row-1 label, passed to whichever label variant copyAvailable
                /// selects.
                /// </summary>
                public string text;
                /// <summary>
                /// Chooses between the copy-aware label (true) and the plain truncating label
                /// (false) for row 1.
                /// </summary>
                public bool copyAvailable;
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                public int programCounter;
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                public ViewElement current;

                /// <summary>
                /// All state is passed in; GetFreshEnumerator calls this with programCounter 0 and
                /// current null so each enumeration starts from the title.
                /// </summary>
                public CommunicationProfileSequence(string title, string text, bool copyAvailable, int programCounter, ViewElement current) {
                    this.title = title;
                    this.text = text;
                    this.copyAvailable = copyAvailable;
                    this.programCounter = programCounter;
                    this.current = current;
                }

                /// <summary>
                /// Returning 1 means current holds a new element, and returning 0 means the
                /// sequence is done; next is never assigned here, so no inner sequence is spliced
                /// in.
                /// </summary>
                public override int GenerateNext(ref IEnumerable<ViewElement> next) {
                    switch (programCounter) {
                        // Second step: the value label goes in column 0, row 1, below the title.
                        case 1:
                            // With copyAvailable, state 2 is recorded before yielding so the next
                            // call ends the sequence.
                            if (copyAvailable) {
                                programCounter = 2;
                                var self2 = this;

                                var copyText = FSharpOption<string>.Some(text);
                                // On Android the copy label uses normal weight; on every other
                                // platform it is bold.
                                global::Xamarin.Forms.FontAttributes copyFontAttributes =
                                    Runtime.isAndroid
                                        ? global::Xamarin.Forms.FontAttributes.None
                                        : global::Xamarin.Forms.FontAttributes.Bold;
                                var copyFontAttributesOption =
                                    FSharpOption<global::Xamarin.Forms.FontAttributes>.Some(copyFontAttributes);
                                var copyFontFamily = FSharpOption<string>.None;
                                // Font size is 16 on Android and 17 elsewhere, wrapped in Some for
                                // the iOS builder and passed unwrapped to the other builder.
                                var copyFontSize = FSharpOption<double>.Some(Runtime.isAndroid
                                    ? 16.0
                                    : 17.0);
                                var copyColor = global::Xamarin.Forms.Color.Black;
                                var copyColorOption = FSharpOption<global::Xamarin.Forms.Color>.Some(copyColor);
                                var copyStart = global::Xamarin.Forms.LayoutOptions.Start;
                                var copyCenter = global::Xamarin.Forms.LayoutOptions.Center;
                                // The label width is 80% of the stored screen width; for example,
                                // a width of 400 gives 320.
                                double defaultWidth = Messenger.Storage.MediaCommon.screenWidth.Value * 0.8;

                                ViewElement label;
                                // iOS uses a separate builder that takes option-wrapped text, font
                                // attributes, font family (None here) and colour; the null last
                                // argument is passed to both builders.
                                if (Runtime.isiOS) {
                                    label = View.IosCopyAwareLabel(copyText, copyFontAttributesOption, copyFontFamily,
                                        copyFontSize, copyColorOption, copyStart, copyCenter, defaultWidth, null);
                                } else {
                                    // Non-iOS platforms take the raw text, size, font attributes
                                    // and colour, with no font family argument.
                                    label = View.CopyAwareLabel(text, copyFontSize, copyFontAttributes, copyColor,
                                        copyStart, copyCenter, defaultWidth, null);
                                }

                                // Grid placement is attached after the element is built, so both
                                // label variants land in column 0, row 1.
                                self2.current = label
                                    .WithAttribute(ViewAttributes.ColumnAttribKey, 0)
                                    .WithAttribute(ViewAttributes.RowAttribKey, 1);
                                return 1;
                            }
                            // State 3 marks the plain-label path; like state 2, it ends the
                            // sequence on the next call.
                            programCounter = 3;
                            var self3 = this;
                            // Font weight follows the same platform rule as the copy-aware branch:
                            // normal on Android, bold elsewhere.
                            global::Xamarin.Forms.FontAttributes fontAttributes =
                                Runtime.isAndroid ? global::Xamarin.Forms.FontAttributes.None : global::Xamarin.Forms.FontAttributes.Bold;
                            // The size comes from LabelParams.getFontSize with 16 and 17, the same
                            // pair the copy-aware branch picks between by platform.
                            var fontSize = global::Messenger.StartPage.LabelParams.getFontSize(16.0, 17.0);
                            var start2 = global::Xamarin.Forms.LayoutOptions.Start;
                            var black2 = global::Xamarin.Forms.Color.Black;
                            var center2 = global::Xamarin.Forms.LayoutOptions.Center;
                            // The capacity of 7 matches the seven attributes added below: two
                            // layout options, font attributes, font size, line break mode, text
                            // and text colour.
                            var attribBuilder5 = new AttributesBuilder(7);
                            attribBuilder5.Add(ViewAttributes.HorizontalOptionsAttribKey, start2);
                            attribBuilder5.Add(ViewAttributes.VerticalOptionsAttribKey, center2);
                            var attribBuilder4 = attribBuilder5;
                            attribBuilder4.Add(ViewAttributes.FontAttributesAttribKey, fontAttributes);
                            attribBuilder4.Add(ViewAttributes.FontSizeAttribKey, fontSize);
                            // Long values are cut at the end instead of wrapping, keeping the row
                            // to one line.
                            attribBuilder4.Add(ViewAttributes.LineBreakModeAttribKey,
                                global::Xamarin.Forms.LineBreakMode.TailTruncation);
                            attribBuilder4.Add(ViewAttributes.TextAttribKey, text);
                            attribBuilder4.Add(ViewAttributes.TextColorAttribKey, black2);
                            var attribBuilder6 =
                                attribBuilder4;

                            // ViewElement.Create takes the control factory, the attribute updater,
                            // the attached-property updater and the collected attributes, and the
                            // grid position is added on top.
                            self3.current = ViewElement.Create<global::Xamarin.Forms.Label>(
                                    new PlainLabelFactory(), new PlainLabelUpdater(), new NoOpKeyedUpdater(), attribBuilder6)
                                .WithAttribute(ViewAttributes.ColumnAttribKey, 0)
                                .WithAttribute(ViewAttributes.RowAttribKey, 1);
                            return 1;
                        // After either value label has been yielded, the next call moves to the
                        // final state and falls through to the end-of-sequence return.
                        case 2:
                        case 3:
                            programCounter = 4;
                            break;
                        // Already finished, which includes after Close: the sequence keeps
                        // reporting its end.
                        case 4:
                            break;
                        // First step: the title label is yielded, and programCounter becomes 1 so
                        // the next call builds the value label.
                        default:
                            programCounter = 1;
                            var self = this;
                            // The title uses Fonts.size(14.0), not the 16/17 sizes used for the
                            // value.
                            var value = Fonts.size(14.0);
                            var start = global::Xamarin.Forms.LayoutOptions.Start;
                            var black = global::Xamarin.Forms.Color.Black;
                            // The title is Colors.basic_dark06 on Android and black elsewhere,
                            // while the value label is black on every platform.
                            var value2 = (Runtime.isAndroid ? Colors.basic_dark06 : black);
                            var center = global::Xamarin.Forms.LayoutOptions.Center;

                            // The capacity of 5 matches the five attributes added: horizontal and
                            // vertical options, font size, text and text colour.
                            var attribBuilder3 = new AttributesBuilder(5);
                            attribBuilder3.Add(ViewAttributes.HorizontalOptionsAttribKey, start);
                            attribBuilder3.Add(ViewAttributes.VerticalOptionsAttribKey, center);
                            var attribBuilder2 = attribBuilder3;
                            attribBuilder2.Add(ViewAttributes.FontSizeAttribKey, value);
                            attribBuilder2.Add(ViewAttributes.TextAttribKey, title);
                            attribBuilder2.Add(ViewAttributes.TextColorAttribKey, value2);
                            var attribBuilder =
                                attribBuilder2;
                            // The title sits in column 0, row 0, above the value label in row 1.
                            self.current = ViewElement.Create<global::Xamarin.Forms.Label>(
                                    new LabelFactory(),
                                    new LabelUpdater2(), new NoOpUntypedUpdater(), attribBuilder)
                                .WithAttribute(ViewAttributes.ColumnAttribKey, 0)
                                .WithAttribute(ViewAttributes.RowAttribKey, 0);
                            return 1;
                    }

                    // The end-of-sequence path clears current so LastGenerated no longer returns
                    // the last label.
                    current = null;
                    return 0;
                }

                /// <summary>
                /// Setting state 4 makes any later GenerateNext call return 0 at once.
                /// </summary>
                public override void Close() {
                    programCounter = 4;
                }

                /// <summary>
                /// Always false, so the sequence reports nothing that needs closing.
                /// </summary>
                public override bool CheckClose {
                    get {
                        return false;
                    }
                }

                /// <summary>
                /// Returns whatever the last successful GenerateNext stored in current.
                /// </summary>
                public override ViewElement LastGenerated {
                    [DebuggerNonUserCode]
                    get {
                        return current;
                    }
                }

                /// <summary>
                /// Each enumeration gets a new instance with the same title, text and
                /// copyAvailable, so enumerating twice yields the same two labels independently.
                /// </summary>
                [DebuggerNonUserCode]
                public override IEnumerator<ViewElement> GetFreshEnumerator() {
                    return new CommunicationProfileSequence(title, text, copyAvailable, 0, null);
                }
            }

            /// <summary>
            /// Factory returning a new, empty Grid for ViewElement.Create.
            /// </summary>
            [Serializable]
            internal sealed class GridCreator
                : FSharpFunc<Unit, global::Xamarin.Forms.Grid> {
                [DebuggerNonUserCode]
                internal GridCreator() {
                }

                public override global::Xamarin.Forms.Grid Invoke(Unit unitVar) {
                    return new global::Xamarin.Forms.Grid();
                }
            }

            /// <summary>
            /// Applies differences between the previous and current grid elements to a live Grid
            /// through ViewBuilders.UpdateGrid.
            /// </summary>
            [Serializable]
            internal sealed class GridUpdater
                : OptimizedClosures.FSharpFunc<FSharpValueOption<ViewElement>, ViewElement, global::Xamarin.Forms.Grid, Unit> {
                [DebuggerNonUserCode]
                internal GridUpdater() {
                }

                public override Unit Invoke(FSharpValueOption<ViewElement> prev, ViewElement curr, global::Xamarin.Forms.Grid target) {
                    ViewBuilders.UpdateGrid(prev, curr, target);
                    return null;
                }
            }

            /// <summary>
            /// Unlike the label no-op updaters, this forwards the key, previous and current
            /// elements and the child target to ViewBuilders.UpdateGridAttachedProperties, which
            /// handles grid-attached values such as the row and column set with WithAttribute.
            /// </summary>
            [Serializable]
            internal sealed class GridAttachedPropertiesUpdater
                : OptimizedClosures.FSharpFunc<int, FSharpValueOption<ViewElement>, ViewElement, object, Unit> {
                [DebuggerNonUserCode]
                internal GridAttachedPropertiesUpdater() {
                }

                public override Unit Invoke(int key, FSharpValueOption<ViewElement> prev, ViewElement curr, object target) {
                    ViewBuilders.UpdateGridAttachedProperties(key, prev, curr, target);
                    return null;
                }
            }

            /// <summary>
            /// Runs a Unit-to-Unit function once by passing it null as the Unit argument, and
            /// returns that function's result.
            /// </summary>
            [Serializable]
            internal sealed class InvokeCommandAction
                : FSharpFunc<FSharpFunc<Unit, Unit>, Unit> {
                [DebuggerNonUserCode]
                internal InvokeCommandAction() {
                }

                public override Unit Invoke(FSharpFunc<Unit, Unit> x) {
                    return x.Invoke(null);
                }
            }

            /// <summary>
            /// Holds one AttributesBuilder and, when invoked, adds the given string as
            /// CopyAwareLabel's TextProp to that builder.
            /// </summary>
            [Serializable]
            internal sealed class TextPropertySetter
                : FSharpFunc<string, Unit> {
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                public AttributesBuilder attribBuilder;

                [DebuggerNonUserCode]
                internal TextPropertySetter(AttributesBuilder attribBuilder) {
                    this.attribBuilder = attribBuilder;
                }

                public override Unit Invoke(string value) {
                    // Each call adds another entry to the held builder; the setter itself checks
                    // neither the value nor repeated calls.
                    attribBuilder.Add(global::Fabulous.Messenger.CopyAwareLabel.CopyAwareLabel.TextProp, value);
                    return null;
                }
            }

            /// <summary>
            /// Adds the given colour to the held builder under CopyAwareLabel.TextColorProp.
            /// </summary>
            [Serializable]
            internal sealed class TextColorPropertySetter
                : FSharpFunc<global::Xamarin.Forms.Color, Unit> {
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                public AttributesBuilder attribBuilder;

                [DebuggerNonUserCode]
                internal TextColorPropertySetter(AttributesBuilder attribBuilder) {
                    this.attribBuilder = attribBuilder;
                }

                public override Unit Invoke(global::Xamarin.Forms.Color value) {
                    attribBuilder.Add(global::Fabulous.Messenger.CopyAwareLabel.CopyAwareLabel.TextColorProp, value);
                    return null;
                }
            }

            /// <summary>
            /// Adds the given FontAttributes to the held builder under
            /// CopyAwareLabel.FontAttributesProp.
            /// </summary>
            [Serializable]
            internal sealed class FontAttributesPropertySetter
                : FSharpFunc<global::Xamarin.Forms.FontAttributes, Unit> {
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                public AttributesBuilder attribBuilder;

                [DebuggerNonUserCode]
                internal FontAttributesPropertySetter(AttributesBuilder attribBuilder) {
                    this.attribBuilder = attribBuilder;
                }

                public override Unit Invoke(global::Xamarin.Forms.FontAttributes value) {
                    attribBuilder.Add(global::Fabulous.Messenger.CopyAwareLabel.CopyAwareLabel.FontAttributesProp, value);
                    return null;
                }
            }

            /// <summary>
            /// Adds the given size to the held builder under CopyAwareLabel.FontSizeProp.
            /// </summary>
            [Serializable]
            internal sealed class FontSizePropertySetter
                : FSharpFunc<double, Unit> {
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                public AttributesBuilder attribBuilder;

                [DebuggerNonUserCode]
                internal FontSizePropertySetter(AttributesBuilder attribBuilder) {
                    this.attribBuilder = attribBuilder;
                }

                public override Unit Invoke(double value) {
                    attribBuilder.Add(global::Fabulous.Messenger.CopyAwareLabel.CopyAwareLabel.FontSizeProp, value);
                    return null;
                }
            }

            /// <summary>
            /// Adds the given family name to the held builder under CopyAwareLabel.FontFamilyProp.
            /// </summary>
            [Serializable]
            internal sealed class FontFamilyPropertySetter
                : FSharpFunc<string, Unit> {
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                public AttributesBuilder attribBuilder;

                [DebuggerNonUserCode]
                internal FontFamilyPropertySetter(AttributesBuilder attribBuilder) {
                    this.attribBuilder = attribBuilder;
                }

                public override Unit Invoke(string value) {
                    attribBuilder.Add(global::Fabulous.Messenger.CopyAwareLabel.CopyAwareLabel.FontFamilyProp, value);
                    return null;
                }
            }

            /// <summary>
            /// Factory that returns a new CopyAwareLabelControl on every call, the control
            /// counterpart of the Label and Grid factories.
            /// </summary>
            [Serializable]
            internal sealed class CopyAwareLabelViewFactory
                : FSharpFunc<Unit, global::Messenger.Xamarin.CopyAwareLabel.CopyAwareLabelControl> {
                [DebuggerNonUserCode]
                internal CopyAwareLabelViewFactory() {
                }

                public override global::Messenger.Xamarin.CopyAwareLabel.CopyAwareLabelControl Invoke(Unit unitVar0) {
                    return new global::Messenger.Xamarin.CopyAwareLabel.CopyAwareLabelControl();
                }
            }

            [Serializable]
            internal sealed partial class CopyAwareLabelUpdater
                : OptimizedClosures.FSharpFunc<FSharpValueOption<ViewElement>, ViewElement, global::Messenger.Xamarin.CopyAwareLabel.CopyAwareLabelControl, Unit> {
                /// <summary>
                /// Updater for CopyAwareLabelControl targets, with the same previous/current/target
                /// shape as the Label and Grid updaters.
                /// </summary>
                [DebuggerNonUserCode]
                internal CopyAwareLabelUpdater() {
                }
            }
        }
    }
}
