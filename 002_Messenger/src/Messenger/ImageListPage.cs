/*
 * Builds Fabulous view elements for an image list page and supplies the small function objects
 * Fabulous needs to create and patch each Xamarin.Forms control. ImageItemViewSequence is a
 * resumable state machine that yields a row's back arrow, title and check-mark labels one per
 * call. Each control kind comes with three objects: a factory that constructs it, an updater that
 * diffs the previous element against the current one onto the live control, and an
 * attached-property updater. Command objects capture the page's dispatch function, and when a tap
 * or swipe recognizer invokes them they send a Message (Next, Previous or Select) back into the
 * page's update loop.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using Fabulous;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using Xamarin.Forms;
using FontSize = Fabulous.XamarinForms.InputTypes.FontSize;
using ViewAttributes = Fabulous.XamarinForms.ViewAttributes;
namespace Messenger {
    public static partial class ImageListPage {
        internal sealed partial class ImageItemViewSequence : Microsoft.FSharp.Core.CompilerServices.GeneratedSequenceBase<Fabulous.ViewElement> {
            /// <summary>
            /// Advances the sequence by one element and uses pc to remember where to resume. From
            /// the default state it yields the back label, then the title, then the check mark, and
            /// returns 1 each time with the element stored in current. The next call after the
            /// check mark moves pc to 4 and returns 0, so a full enumeration gives exactly three
            /// elements in that order.
            /// </summary>
            public override int GenerateNext(ref System.Collections.Generic.IEnumerable<Fabulous.ViewElement> next) {
                // pc 1 and 2 mean "title next" and "check mark next". pc 3 means all three
                // elements have been produced. pc 4 means finished. Any other value, such as the
                // starting one, falls to default.
                switch (this.pc) {
                    case 1: {
                        this.pc = 2;
                        // The capacity of 4 matches the four attributes added below. The grid
                        // column is attached afterwards through WithAttribute and is not counted
                        // in it.
                        var titleAttribs = new AttributesBuilder(4);
                        titleAttribs.Add(ViewAttributes.VerticalOptionsAttribKey, LayoutOptions.Center);
                        titleAttribs.Add(ViewAttributes.FontSizeAttribKey, FontSize.Value.NewNamedSize(NamedSize.Title));
                        titleAttribs.Add(ViewAttributes.TextAttribKey, this.text);
                        titleAttribs.Add(ViewAttributes.TextColorAttribKey, Color.White);
                        // Column 1 places the title beside the back arrow. The back arrow has no
                        // column attribute and so stays in the grid's default column 0.
                        this.current = ViewElement.Create<Label>(new TitleLabelFactory(), new TitleLabelUpdater(), new TitleLabelAttachedUpdater(), titleAttribs)
                            .WithAttribute(ViewAttributes.ColumnAttribKey, 1);
                        return 1;
                    }

                    case 2: {
                        this.pc = 3;
                        Tuple<string, string> icon = this.selected ? Icons.checkCheckedCircle : Icons.emptyCircleCheckbox;
                        var tapAttribs = new AttributesBuilder(1);
                        // The command holds both dispatch and currentPath, so a tap on this row's
                        // check mark is tied to the path this sequence was built for.
                        tapAttribs.Add<FSharpFunc<Unit, Unit>>(ViewAttributes.CommandAttribKey, new CheckMarkCommand(this.dispatch, this.currentPath));
                        FSharpList<ViewElement> gestures = FSharpList<ViewElement>.Cons(
                            ViewElement.Create<TapGestureRecognizer>(new CheckMarkTapRecognizerFactory(), new CheckMarkTapRecognizerUpdater(), new NoOpCheckMarkTapAttachedUpdater(), tapAttribs),
                            FSharpList<ViewElement>.Empty);
                        // Seven attributes follow: gestures, two layout options, font family, font
                        // size, text and colour.
                        var selectAttribs = new AttributesBuilder(7);
                        selectAttribs.Add(ViewAttributes.GestureRecognizersAttribKey, ArrayModule.OfList(gestures));
                        selectAttribs.Add(ViewAttributes.HorizontalOptionsAttribKey, LayoutOptions.End);
                        selectAttribs.Add(ViewAttributes.VerticalOptionsAttribKey, LayoutOptions.Center);
                        selectAttribs.Add(ViewAttributes.FontFamilyAttribKey, icon.Item2);
                        selectAttribs.Add(ViewAttributes.FontSizeAttribKey, Fonts.size(30.0));
                        selectAttribs.Add(ViewAttributes.TextAttribKey, icon.Item1);
                        selectAttribs.Add(ViewAttributes.TextColorAttribKey, this.selected ? Colors.yellow : Colors.white);
                        // Column 2 puts the check mark after the title. End alignment pushes it to
                        // the trailing edge of its cell.
                        this.current = ViewElement.Create<Label>(new CheckMarkLabelFactory(), new CheckMarkLabelUpdater(), new CheckMarkLabelAttachedUpdater(), selectAttribs)
                            .WithAttribute(ViewAttributes.ColumnAttribKey, 2);
                        return 1;
                    }

                    // All three elements have been produced. Moving to 4 and breaking out lets the
                    // code below clear current and report the end.
                    case 3:
                        this.pc = 4;
                        break;

                    // Already finished, so repeated calls keep returning 0.
                    case 4:
                        break;

                    // The start state. Setting pc to 1 before building the element means the next
                    // call resumes at the title.
                    default: {
                        this.pc = 1;
                        var tapAttribs = new AttributesBuilder(1);
                        // The back arrow gets its own tap recognizer whose command carries only
                        // dispatch, so a tap does not depend on any row path.
                        tapAttribs.Add<FSharpFunc<Unit, Unit>>(ViewAttributes.CommandAttribKey, new BackCommand(this.dispatch));
                        FSharpList<ViewElement> gestures = FSharpList<ViewElement>.Cons(
                            ViewElement.Create<TapGestureRecognizer>(new BackTapRecognizerFactory(), new BackTapRecognizerUpdater(), new NoOpBackTapAttachedUpdater(), tapAttribs),
                            FSharpList<ViewElement>.Empty);
                        // The capacity of 8 matches the eight attributes below. Padding is the one
                        // attribute not used on the other two labels.
                        var backAttribs = new AttributesBuilder(8);
                        backAttribs.Add(ViewAttributes.GestureRecognizersAttribKey, ArrayModule.OfList(gestures));
                        backAttribs.Add(ViewAttributes.HorizontalOptionsAttribKey, LayoutOptions.CenterAndExpand);
                        backAttribs.Add(ViewAttributes.VerticalOptionsAttribKey, LayoutOptions.CenterAndExpand);
                        backAttribs.Add(ViewAttributes.FontFamilyAttribKey, Icons.arrowLeft.Item2);
                        backAttribs.Add(ViewAttributes.FontSizeAttribKey, FontSize.Value.NewNamedSize(NamedSize.Title));
                        // A 6-unit padding on all sides enlarges the area around the arrow glyph.
                        backAttribs.Add(ViewAttributes.PaddingAttribKey, new Thickness(6.0));
                        backAttribs.Add(ViewAttributes.TextAttribKey, Icons.arrowLeft.Item1);
                        backAttribs.Add(ViewAttributes.TextColorAttribKey, Color.White);
                        this.current = ViewElement.Create<Label>(new BackLabelFactory(), new BackLabelUpdater(), new BackLabelAttachedUpdater(), backAttribs);
                        return 1;
                    }
                }
                // Clearing current means LastGenerated yields null once the sequence has ended.
                this.current = null;
                return 0;
            }

            /// <summary>
            /// Jumping straight to the finished state makes any later GenerateNext return 0 without
            /// yielding more elements.
            /// </summary>
            public override void Close() {
                this.pc = 4;
            }

            /// <summary>
            /// Reports false in every state, so closing the sequence early has no pending cleanup
            /// to run.
            /// </summary>
            public override bool CheckClose {
                get {
                    switch (this.pc) {
                        case 1:
                            return false;

                        case 2:
                            return false;

                        case 3:
                            return false;
                    }
                    return false;
                }
            }

            [DebuggerNonUserCode]
            public override Fabulous.ViewElement LastGenerated {
                get {
                    return this.current;
                }
            }

            [DebuggerNonUserCode]
            public override System.Collections.Generic.IEnumerator<Fabulous.ViewElement> GetFreshEnumerator() {
                // Builds a new sequence over the same dispatch, text, path and selection, so each
                // enumeration gets its own state and fresh view elements.
                return new ImageItemViewSequence(dispatch, text, currentPath, selected, 0, null);
            }
        }
        /// <summary>
        /// Called by Fabulous with no arguments whenever a new Grid control must be created for an
        /// element.
        /// </summary>
        [Serializable]
        internal sealed class GridFactory : Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Core.Unit, global::Xamarin.Forms.Grid> {
            [DebuggerNonUserCode]
            internal GridFactory() {}

            public override global::Xamarin.Forms.Grid Invoke(Microsoft.FSharp.Core.Unit unitVar) {
                return new global::Xamarin.Forms.Grid();
            }
        }
        /// <summary>
        /// Forwards to the library's grid updater. prev holds the earlier element, or ValueNone
        /// when the control is new. The null returned is F#'s representation of unit.
        /// </summary>
        [Serializable]
        internal sealed class GridUpdater : Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<Microsoft.FSharp.Core.FSharpValueOption<Fabulous.ViewElement>, Fabulous.ViewElement, global::Xamarin.Forms.Grid, Microsoft.FSharp.Core.Unit> {
            [DebuggerNonUserCode]
            internal GridUpdater() {}

            public override Microsoft.FSharp.Core.Unit Invoke(Microsoft.FSharp.Core.FSharpValueOption<Fabulous.ViewElement> prev, Fabulous.ViewElement curr, global::Xamarin.Forms.Grid target) {
                Fabulous.XamarinForms.ViewBuilders.UpdateGrid(prev, curr, target);
                return null;
            }
        }
        /// <summary>
        /// Forwards the key, both elements and the target to the library, which applies the grid's
        /// attached values to the target.
        /// </summary>
        [Serializable]
        internal sealed class GridAttachedPropertiesUpdater : Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<int, Microsoft.FSharp.Core.FSharpValueOption<Fabulous.ViewElement>, Fabulous.ViewElement, object, Microsoft.FSharp.Core.Unit> {
            [DebuggerNonUserCode]
            internal GridAttachedPropertiesUpdater() {}

            public override Microsoft.FSharp.Core.Unit Invoke(int key, Microsoft.FSharp.Core.FSharpValueOption<Fabulous.ViewElement> prev, Fabulous.ViewElement curr, object target) {
                Fabulous.XamarinForms.ViewBuilders.UpdateGridAttachedProperties(key, prev, curr, target);
                return null;
            }
        }
        /// <summary>
        /// Turns a parameterless invocation into dispatching Message.Next, which lets a gesture
        /// recognizer's command property trigger a page message.
        /// </summary>
        [Serializable]
        internal sealed class NextCommand : Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Core.Unit, Microsoft.FSharp.Core.Unit> {
            /// <summary>
            /// The page's message sink, captured at construction and used on every invocation.
            /// </summary>
            public Microsoft.FSharp.Core.FSharpFunc<ImageListPage.Message, Microsoft.FSharp.Core.Unit> dispatch;

            [DebuggerNonUserCode]
            internal NextCommand(Microsoft.FSharp.Core.FSharpFunc<ImageListPage.Message, Microsoft.FSharp.Core.Unit> dispatch) {
                this.dispatch = dispatch;
            }

            public override Microsoft.FSharp.Core.Unit Invoke(Microsoft.FSharp.Core.Unit unitVar0) {
                return dispatch.Invoke(ImageListPage.Message.Next);
            }
        }
        /// <summary>
        /// Creates a blank swipe recognizer. Direction and command come later from the updater
        /// applying the element's attributes.
        /// </summary>
        [Serializable]
        internal sealed class NextSwipeRecognizerFactory : Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Core.Unit, global::Xamarin.Forms.SwipeGestureRecognizer> {
            [DebuggerNonUserCode]
            internal NextSwipeRecognizerFactory() {}

            public override global::Xamarin.Forms.SwipeGestureRecognizer Invoke(Microsoft.FSharp.Core.Unit unitVar) {
                return new global::Xamarin.Forms.SwipeGestureRecognizer();
            }
        }
        /// <summary>
        /// Applies the swipe recognizer attributes from curr onto the live recognizer, diffing
        /// against prev when one exists.
        /// </summary>
        [Serializable]
        internal sealed class NextSwipeRecognizerUpdater : Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<Microsoft.FSharp.Core.FSharpValueOption<Fabulous.ViewElement>, Fabulous.ViewElement, global::Xamarin.Forms.SwipeGestureRecognizer, Microsoft.FSharp.Core.Unit> {
            [DebuggerNonUserCode]
            internal NextSwipeRecognizerUpdater() {}

            public override Microsoft.FSharp.Core.Unit Invoke(Microsoft.FSharp.Core.FSharpValueOption<Fabulous.ViewElement> prev, Fabulous.ViewElement curr, global::Xamarin.Forms.SwipeGestureRecognizer target) {
                Fabulous.XamarinForms.ViewBuilders.UpdateSwipeGestureRecognizer(prev, curr, target);
                return null;
            }
        }
        /// <summary>
        /// Does nothing and returns unit, so no attached properties are ever applied to the
        /// next-swipe recognizer.
        /// </summary>
        [Serializable]
        internal sealed class NoOpNextSwipeAttachedUpdater : Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<int, Microsoft.FSharp.Core.FSharpValueOption<Fabulous.ViewElement>, Fabulous.ViewElement, object, Microsoft.FSharp.Core.Unit> {
            [DebuggerNonUserCode]
            internal NoOpNextSwipeAttachedUpdater() {}

            public override Microsoft.FSharp.Core.Unit Invoke(int key, Microsoft.FSharp.Core.FSharpValueOption<Fabulous.ViewElement> prev, Fabulous.ViewElement curr, object target) {
                return null;
            }
        }
        /// <summary>
        /// Same pattern as NextCommand, but it dispatches Message.Previous.
        /// </summary>
        [Serializable]
        internal sealed class PreviousCommand : Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Core.Unit, Microsoft.FSharp.Core.Unit> {
            public Microsoft.FSharp.Core.FSharpFunc<ImageListPage.Message, Microsoft.FSharp.Core.Unit> dispatch;

            [DebuggerNonUserCode]
            internal PreviousCommand(Microsoft.FSharp.Core.FSharpFunc<ImageListPage.Message, Microsoft.FSharp.Core.Unit> dispatch) {
                this.dispatch = dispatch;
            }

            public override Microsoft.FSharp.Core.Unit Invoke(Microsoft.FSharp.Core.Unit unitVar0) {
                return dispatch.Invoke(ImageListPage.Message.Previous);
            }
        }
        /// <summary>
        /// Creates the blank recognizer used for the previous-direction swipe.
        /// </summary>
        [Serializable]
        internal sealed class PreviousSwipeRecognizerFactory : Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Core.Unit, global::Xamarin.Forms.SwipeGestureRecognizer> {
            [DebuggerNonUserCode]
            internal PreviousSwipeRecognizerFactory() {}

            public override global::Xamarin.Forms.SwipeGestureRecognizer Invoke(Microsoft.FSharp.Core.Unit unitVar) {
                return new global::Xamarin.Forms.SwipeGestureRecognizer();
            }
        }
        /// <summary>
        /// Same delegation as NextSwipeRecognizerUpdater, kept as a separate object for the
        /// previous swipe.
        /// </summary>
        [Serializable]
        internal sealed class PreviousSwipeRecognizerUpdater : Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<Microsoft.FSharp.Core.FSharpValueOption<Fabulous.ViewElement>, Fabulous.ViewElement, global::Xamarin.Forms.SwipeGestureRecognizer, Microsoft.FSharp.Core.Unit> {
            [DebuggerNonUserCode]
            internal PreviousSwipeRecognizerUpdater() {}

            public override Microsoft.FSharp.Core.Unit Invoke(Microsoft.FSharp.Core.FSharpValueOption<Fabulous.ViewElement> prev, Fabulous.ViewElement curr, global::Xamarin.Forms.SwipeGestureRecognizer target) {
                Fabulous.XamarinForms.ViewBuilders.UpdateSwipeGestureRecognizer(prev, curr, target);
                return null;
            }
        }
        /// <summary>
        /// Ignores every argument and returns unit, so this recognizer has no attached properties
        /// to update.
        /// </summary>
        [Serializable]
        internal sealed class NoOpPreviousSwipeAttachedUpdater : Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<int, Microsoft.FSharp.Core.FSharpValueOption<Fabulous.ViewElement>, Fabulous.ViewElement, object, Microsoft.FSharp.Core.Unit> {
            [DebuggerNonUserCode]
            internal NoOpPreviousSwipeAttachedUpdater() {}

            public override Microsoft.FSharp.Core.Unit Invoke(int key, Microsoft.FSharp.Core.FSharpValueOption<Fabulous.ViewElement> prev, Fabulous.ViewElement curr, object target) {
                return null;
            }
        }
        /// <summary>
        /// Dispatches Message.Select built from the path stored at construction, so each instance
        /// selects one fixed media path.
        /// </summary>
        [Serializable]
        internal sealed class SelectPathCommand : Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Core.Unit, Microsoft.FSharp.Core.Unit> {
            /// <summary>
            /// The path sent with the Select message on each invocation.
            /// </summary>
            public UI.MediaPath path;

            public Microsoft.FSharp.Core.FSharpFunc<ImageListPage.Message, Microsoft.FSharp.Core.Unit> dispatch;

            [DebuggerNonUserCode]
            internal SelectPathCommand(UI.MediaPath path, Microsoft.FSharp.Core.FSharpFunc<ImageListPage.Message, Microsoft.FSharp.Core.Unit> dispatch) {
                this.path = path;
                this.dispatch = dispatch;
            }

            public override Microsoft.FSharp.Core.Unit Invoke(Microsoft.FSharp.Core.Unit unitVar0) {
                return this.dispatch.Invoke(ImageListPage.Message.NewSelect(this.path));
            }
        }
        /// <summary>
        /// Creates a blank tap recognizer. Its command is set later by TapGestureRecognizerUpdater
        /// from the element's attributes.
        /// </summary>
        [Serializable]
        internal sealed class TapGestureRecognizerFactory : Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Core.Unit, global::Xamarin.Forms.TapGestureRecognizer> {
            [DebuggerNonUserCode]
            internal TapGestureRecognizerFactory() {}

            public override global::Xamarin.Forms.TapGestureRecognizer Invoke(Microsoft.FSharp.Core.Unit unitVar) {
                return new global::Xamarin.Forms.TapGestureRecognizer();
            }
        }
        /// <summary>
        /// Lets the library patch the tap recognizer, such as its command, from curr, comparing
        /// against prev when present.
        /// </summary>
        [Serializable]
        internal sealed class TapGestureRecognizerUpdater : Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<Microsoft.FSharp.Core.FSharpValueOption<Fabulous.ViewElement>, Fabulous.ViewElement, global::Xamarin.Forms.TapGestureRecognizer, Microsoft.FSharp.Core.Unit> {
            [DebuggerNonUserCode]
            internal TapGestureRecognizerUpdater() {}

            public override Microsoft.FSharp.Core.Unit Invoke(Microsoft.FSharp.Core.FSharpValueOption<Fabulous.ViewElement> prev, Fabulous.ViewElement curr, global::Xamarin.Forms.TapGestureRecognizer target) {
                Fabulous.XamarinForms.ViewBuilders.UpdateTapGestureRecognizer(prev, curr, target);
                return null;
            }
        }
        /// <summary>
        /// Does nothing and returns unit, so no attached properties are applied for this tap
        /// recognizer.
        /// </summary>
        [Serializable]
        internal sealed class NoOpTapAttachedUpdater : Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<int, Microsoft.FSharp.Core.FSharpValueOption<Fabulous.ViewElement>, Fabulous.ViewElement, object, Microsoft.FSharp.Core.Unit> {
            [DebuggerNonUserCode]
            internal NoOpTapAttachedUpdater() {}

            public override Microsoft.FSharp.Core.Unit Invoke(int key, Microsoft.FSharp.Core.FSharpValueOption<Fabulous.ViewElement> prev, Fabulous.ViewElement curr, object target) {
                return null;
            }
        }
        /// <summary>
        /// A one-argument function that records a transformation list in the captured attributes
        /// builder under the extended image Transformations key.
        /// </summary>
        [Serializable]
        internal sealed class TransformationsAttributeSetter : Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Collections.FSharpList<Messenger.Xamarin.ExtendedImage.Transformation>, Microsoft.FSharp.Core.Unit> {
            /// <summary>
            /// The builder that receives the value. It is shared with whatever code created this
            /// setter, so invoking the setter changes that builder.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public Fabulous.AttributesBuilder attribBuilder;

            [DebuggerNonUserCode]
            internal TransformationsAttributeSetter(Fabulous.AttributesBuilder attribBuilder) {
                this.attribBuilder = attribBuilder;
            }

            /// <summary>
            /// Adds the list as-is under the extended image key and returns unit. No check is made
            /// on an empty list before adding it.
            /// </summary>
            public override Microsoft.FSharp.Core.Unit Invoke(Microsoft.FSharp.Collections.FSharpList<Messenger.Xamarin.ExtendedImage.Transformation> value) {
                this.attribBuilder.Add<Microsoft.FSharp.Collections.FSharpList<Messenger.Xamarin.ExtendedImage.Transformation>>(Fabulous.Messenger.ExtendedImage.ExtendedImageExtensions.AttributeKeys.Transformations, value);
                return null;
            }
        }
        /// <summary>
        /// Creates a new ExtendedImageView with default settings whenever Fabulous needs a fresh
        /// image control.
        /// </summary>
        [Serializable]
        internal sealed class ExtendedImageFactory : Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Core.Unit, Messenger.Xamarin.ExtendedImage.ExtendedImageView> {
            [DebuggerNonUserCode]
            internal ExtendedImageFactory() {}

            public override Messenger.Xamarin.ExtendedImage.ExtendedImageView Invoke(Microsoft.FSharp.Core.Unit unitVar0) {
                return new Messenger.Xamarin.ExtendedImage.ExtendedImageView();
            }
        }
        [Serializable]
        internal sealed partial class ExtendedImageUpdater : Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<Microsoft.FSharp.Core.FSharpValueOption<Fabulous.ViewElement>, Fabulous.ViewElement, Messenger.Xamarin.ExtendedImage.ExtendedImageView, Microsoft.FSharp.Core.Unit> {
            /// <summary>
            /// Parameterless constructor with no captured state, so one instance can serve any
            /// number of updates.
            /// </summary>
            [DebuggerNonUserCode]
            internal ExtendedImageUpdater() {}
        }
    }
}
