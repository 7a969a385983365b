/*
 * Builds the view tree for a profile-editing screen with Fabulous for Xamarin.Forms: an avatar,
 * first and last name entries, a username entry with a hint, an about entry with a hint, a phone
 * label, an avatar gallery, another hint and a logout label. ProfileViewSequence holds the model,
 * the dispatch function and two prebuilt elements, and produces those children lazily. Each call
 * to GenerateNext advances its pc counter and emits one element tagged with grid row, column and
 * span attributes. Each Label, Grid, ScrollView or TapGestureRecognizer element pairs a creator
 * that makes an empty control with an updater that hands prev/curr diffing to ViewBuilders, plus
 * an attached-property hook that forwards to grid logic or does nothing. LogoutDispatcher turns a
 * unit call into a Logout message.
 */
using Fabulous;
using System;
using Xamarin.Forms;
using static Fabulous.XamarinForms.View;
using Localization;
using Fabulous.XamarinForms;
using System.Collections.Generic;

namespace Messenger.SettingsPage
{
    public static partial class ProfilePage
    {
        /// <summary>
        /// Creator for the logout label's Xamarin.Forms control, passed as the first function to
        /// ViewElement.Create; the framework invokes it with unit when it needs a new Label.
        /// </summary>
        internal sealed class LogoutLabelCreator : Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Core.Unit, global::Xamarin.Forms.Label>
        {
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
            internal LogoutLabelCreator()
            {
            }
            /// <summary>
            /// Returns a bare Label; text, colours, margins and gesture recognizers all arrive
            /// afterwards through LogoutLabelUpdater, so nothing is set here.
            /// </summary>
            public override global::Xamarin.Forms.Label Invoke(Microsoft.FSharp.Core.Unit unitVar)
            {
                return new global::Xamarin.Forms.Label();
            }
        }
        /// <summary>
        /// Updater for the logout label: receives the previously applied element (a value option),
        /// the current element and the live Label, and brings the Label in line with the current
        /// attributes.
        /// </summary>
        internal sealed class LogoutLabelUpdater : Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<Microsoft.FSharp.Core.FSharpValueOption<Fabulous.ViewElement>, Fabulous.ViewElement, global::Xamarin.Forms.Label, Microsoft.FSharp.Core.Unit>
        {
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
            internal LogoutLabelUpdater()
            {
            }
            public override Microsoft.FSharp.Core.Unit Invoke(Microsoft.FSharp.Core.FSharpValueOption<Fabulous.ViewElement> prev, Fabulous.ViewElement curr, global::Xamarin.Forms.Label target)
            {
                // ViewBuilders.UpdateLabel compares prev with curr and writes the resulting
                // changes onto target, so the label's properties all flow through this one call.
                global::Fabulous.XamarinForms.ViewBuilders.UpdateLabel(prev, curr, target);
                // F# unit is represented as null at runtime, so returning null is returning unit.
                return null;
            }
        }
        /// <summary>
        /// Attached-property hook for the logout label; a Label has no layout children of its own,
        /// so every call is ignored and unit (null) is returned.
        /// </summary>
        internal sealed class LogoutLabelAttachedNoOp : Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<int, Microsoft.FSharp.Core.FSharpValueOption<Fabulous.ViewElement>, Fabulous.ViewElement, object, Microsoft.FSharp.Core.Unit>
        {
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
            internal LogoutLabelAttachedNoOp()
            {
            }
            public override Microsoft.FSharp.Core.Unit Invoke(int key, Microsoft.FSharp.Core.FSharpValueOption<Fabulous.ViewElement> prev, Fabulous.ViewElement curr, object target)
            {
                return null;
            }
        }
        /// <summary>
        /// Lazily produces the children of the profile grid as a state machine over
        /// GeneratedSequenceBase. pc records which element comes next, current holds the last one
        /// produced, and GetFreshEnumerator restarts from pc 0, so the sequence can be enumerated
        /// again and rebuilds the elements from the same model each time.
        /// </summary>
        [global::System.Serializable]
        [global::System.Runtime.CompilerServices.SpecialName]
        [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.Closure)]
        internal sealed class ProfileViewSequence : global::Microsoft.FSharp.Core.CompilerServices.GeneratedSequenceBase<global::Fabulous.ViewElement>
        {
            /// <summary>
            /// Model whose FirstName, LastName, Username, About and Phone values feed the entries
            /// and the phone label.
            /// </summary>
            public ProfilePage.Model model;
            /// <summary>
            /// Dispatch function that is handed to the entry builders and to the logout command, so
            /// user input reaches the update loop as Message values.
            /// </summary>
            public global::Microsoft.FSharp.Core.FSharpFunc<ProfilePage.Message, global::Microsoft.FSharp.Core.Unit> dispatch;
            /// <summary>
            /// Prebuilt element for the avatar gallery; it is emitted as-is at row 7 with only grid
            /// attributes added.
            /// </summary>
            public global::Fabulous.ViewElement avatarsView;
            /// <summary>
            /// Prebuilt avatar element, emitted first, centred, spanning both columns.
            /// </summary>
            public global::Fabulous.ViewElement avatar;
            /// <summary>
            /// Position in the state machine: 0 (or any value not matched by a case) starts the
            /// sequence, 1 to 10 select the next element, 11 ends it, and 12 means finished or
            /// closed.
            /// </summary>
            [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            public int pc;
            /// <summary>
            /// Element produced by the most recent GenerateNext step; it is null once the sequence
            /// has ended.
            /// </summary>
            [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            public global::Fabulous.ViewElement current;
            /// <summary>
            /// Stores every captured value as it is; GetFreshEnumerator passes pc 0 and current
            /// null to obtain a sequence positioned before its first element.
            /// </summary>
            public ProfileViewSequence(ProfilePage.Model model, global::Microsoft.FSharp.Core.FSharpFunc<ProfilePage.Message, global::Microsoft.FSharp.Core.Unit> dispatch, global::Fabulous.ViewElement avatarsView, global::Fabulous.ViewElement avatar, int pc, global::Fabulous.ViewElement current)
            {
                this.model = model;
                this.dispatch = dispatch;
                this.avatarsView = avatarsView;
                this.avatar = avatar;
                this.pc = pc;
                this.current = current;
            }
            /// <summary>
            /// Advances one step: it sets pc to the following state, puts the new element in
            /// current and returns 1, or returns 0 with current null when there is nothing more.
            /// The next parameter is never assigned. A full run yields 11 elements in this order:
            /// avatar, first name, last name, username, username hint, about, about hint, phone,
            /// gallery, gallery hint, logout.
            /// </summary>
            public override int GenerateNext(ref global::System.Collections.Generic.IEnumerable<global::Fabulous.ViewElement> next)
            {
                // Each case assigns pc before building its element, so a later call resumes at the
                // next case even if a builder throws partway through.
                switch (pc)
                {
                    // Second element. First name sits in row 1 with no column attribute, while
                    // last name takes column 1 of the same row; together they split one row into
                    // two columns.
                    case 1:
                        pc = 2;
                        // Margin is 16 left and right, 0 top and bottom, using Thickness(left,
                        // top, right, bottom).
                        current = ProfilePage.firstNameEntry(this.model.FirstName, new global::Xamarin.Forms.Thickness(16.0, 0.0, 16.0, 0.0), this.dispatch)
                            .WithAttribute<int>(ViewAttributes.RowAttribKey, 1);
                        return 1;
                    case 2:
                        pc = 3;
                        // Last name shares row 1 with first name, using column 1; every other
                        // child spans both columns.
                        current = ProfilePage.lastNameEntry(this.model.LastName, new global::Xamarin.Forms.Thickness(16.0, 0.0, 16.0, 0.0), this.dispatch)
                            .WithAttribute<int>(ViewAttributes.ColumnAttribKey, 1)
                            .WithAttribute<int>(ViewAttributes.RowAttribKey, 1);
                        return 1;
                    case 3:
                        pc = 4;
                        // The top margin of 25 separates the username entry from the name row
                        // above it; it spans 2 columns on row 2.
                        current = ProfilePage.userNameEntry(this.model.Username, new global::Xamarin.Forms.Thickness(16.0, 25.0, 16.0, 0.0), this.dispatch)
                            .WithAttribute<int>(ViewAttributes.ColumnSpanAttribKey, 2)
                            .WithAttribute<int>(ViewAttributes.RowAttribKey, 2);
                        return 1;
                    case 4:
                        pc = 5;
                        // The hint is indented to 32 on the left, against 16 for the entries, and
                        // its bottom margin of 20 spaces it from the about entry on row 4.
                        current = ProfilePage.hintLabel(Localization.Resources.ProfilePage_UsernameHint, new global::Xamarin.Forms.Thickness(32.0, 2.0, 16.0, 20.0))
                            .WithAttribute<int>(ViewAttributes.ColumnSpanAttribKey, 2)
                            .WithAttribute<int>(ViewAttributes.RowAttribKey, 3);
                        return 1;
                    case 5:
                        pc = 6;
                        // Thickness(16, 0) is the horizontal/vertical form, so this gives 16 left
                        // and right and 0 top and bottom.
                        current = ProfilePage.aboutEntry(this.model.About, new global::Xamarin.Forms.Thickness(16.0, 0.0), this.dispatch)
                            .WithAttribute<int>(ViewAttributes.ColumnSpanAttribKey, 2)
                            .WithAttribute<int>(ViewAttributes.RowAttribKey, 4);
                        return 1;
                    case 6:
                        pc = 7;
                        // About hint on row 5; its bottom margin is 12, against 20 for the
                        // username hint.
                        current = ProfilePage.hintLabel(Localization.Resources.ProfilePage_AboutHint, new global::Xamarin.Forms.Thickness(32.0, 2.0, 16.0, 12.0))
                            .WithAttribute<int>(ViewAttributes.ColumnSpanAttribKey, 2)
                            .WithAttribute<int>(ViewAttributes.RowAttribKey, 5);
                        return 1;
                    case 7:
                    {
                        // The phone label is assembled from raw attributes rather than through a
                        // helper, so it carries its own fill, margin, font size, text and black
                        // colour.
                        pc = 8;
                        // The capacity 5 matches the five Add calls that follow; keep the two in
                        // step when adding or removing an attribute.
                        global::Fabulous.AttributesBuilder phoneAttributes = new global::Fabulous.AttributesBuilder(5);
                        phoneAttributes.Add(ViewAttributes.HorizontalOptionsAttribKey, global::Xamarin.Forms.LayoutOptions.Fill);
                        // Thickness(16, 24) gives 16 left and right and 24 top and bottom.
                        phoneAttributes.Add(ViewAttributes.MarginAttribKey, new global::Xamarin.Forms.Thickness(16.0, 24.0));
                        phoneAttributes.Add(ViewAttributes.FontSizeAttribKey, global::Fabulous.XamarinForms.InputTypes.Fonts.size(18.0));
                        // The phone value gets a leading plus sign: a Phone of 12345 becomes the
                        // text "+12345".
                        phoneAttributes.Add(ViewAttributes.TextAttribKey, string.Format("+{0}", this.model.Phone));
                        phoneAttributes.Add(ViewAttributes.TextColorAttribKey, global::Xamarin.Forms.Color.Black);
                        // Built from the AvatarCountLabel creator, updater and no-op attached
                        // hook, then placed on row 6 across both columns.
                        current = Fabulous.ViewElement.Create<global::Xamarin.Forms.Label>(new ProfilePage.AvatarCountLabelCreator(), new ProfilePage.AvatarCountLabelUpdater(), new ProfilePage.AvatarCountLabelAttachedNoOp(), phoneAttributes)
                            .WithAttribute<int>(ViewAttributes.ColumnSpanAttribKey, 2)
                            .WithAttribute<int>(ViewAttributes.RowAttribKey, 6);
                        return 1;
                    }
                    case 8:
                        pc = 9;
                        // The gallery element is reused unchanged apart from its grid attributes,
                        // on row 7 across both columns.
                        current = this.avatarsView
                            .WithAttribute<int>(ViewAttributes.ColumnSpanAttribKey, 2)
                            .WithAttribute<int>(ViewAttributes.RowAttribKey, 7);
                        return 1;
                    case 9:
                        pc = 10;
                        // This hint overrides the text colour with
                        // settingsInfoMessageLightGrayColor and uses a 35 bottom margin before the
                        // logout row on row 8.
                        current = ProfilePage.hintLabel(Localization.Resources.ProfilePage_PreviousAvatars, new global::Xamarin.Forms.Thickness(16.0, 5.0, 16.0, 35.0))
                            .WithAttribute<global::Xamarin.Forms.Color>(ViewAttributes.TextColorAttribKey, Colors.settingsInfoMessageLightGrayColor)
                            .WithAttribute<int>(ViewAttributes.ColumnSpanAttribKey, 2)
                            .WithAttribute<int>(ViewAttributes.RowAttribKey, 8);
                        return 1;
                    case 10:
                    {
                        pc = 11;
                        // Holds only the Command attribute. It is built with a LogoutCommand that
                        // captures dispatch, so a tap goes back through the same dispatch the rest
                        // of the page uses.
                        global::Fabulous.AttributesBuilder tapAttributes = new global::Fabulous.AttributesBuilder(1);
                        tapAttributes.Add<global::Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Core.Unit, Microsoft.FSharp.Core.Unit>>(ViewAttributes.CommandAttribKey, new ProfilePage.LogoutCommand(this.dispatch));
                        // The tap recognizer is itself a ViewElement with its own creator, updater
                        // and no-op attached hook, so Fabulous diffs it like any other control.
                        Fabulous.ViewElement logoutTap = Fabulous.ViewElement.Create<global::Xamarin.Forms.TapGestureRecognizer>(new ProfilePage.LogoutTapGestureCreator(), new ProfilePage.LogoutTapGestureUpdater(), new ProfilePage.LogoutTapGestureAttachedNoOp(), tapAttributes);
                        // A one-element F# list holding the tap recognizer; it is converted to an
                        // array below, because the GestureRecognizers attribute is stored as an
                        // array.
                        Microsoft.FSharp.Collections.FSharpList<Fabulous.ViewElement> gestureRecognizers = Microsoft.FSharp.Collections.FSharpList<Fabulous.ViewElement>.Cons(logoutTap, Microsoft.FSharp.Collections.FSharpList<Fabulous.ViewElement>.Empty);
                        // The capacity 9 matches the nine attributes added below.
                        global::Fabulous.AttributesBuilder logoutAttributes = new global::Fabulous.AttributesBuilder(9);
                        logoutAttributes.Add(ViewAttributes.BackgroundColorAttribKey, global::Xamarin.Forms.Color.White);
                        logoutAttributes.Add(ViewAttributes.GestureRecognizersAttribKey, Microsoft.FSharp.Collections.ArrayModule.OfList<Fabulous.ViewElement>(gestureRecognizers));
                        logoutAttributes.Add(ViewAttributes.HorizontalOptionsAttribKey, global::Xamarin.Forms.LayoutOptions.Center);
                        logoutAttributes.Add(ViewAttributes.MarginAttribKey, new global::Xamarin.Forms.Thickness(0.0, 10.0));
                        // EndAndExpand pushes the logout label towards the bottom of the space it
                        // is given, while Center keeps it horizontally centred.
                        logoutAttributes.Add(ViewAttributes.VerticalOptionsAttribKey, global::Xamarin.Forms.LayoutOptions.EndAndExpand);
                        logoutAttributes.Add(ViewAttributes.FontSizeAttribKey, global::Fabulous.XamarinForms.InputTypes.Fonts.size(18.0));
                        // The padding (20, 8, 20, 12) enlarges the tappable area around the text,
                        // and the White background fills that area.
                        logoutAttributes.Add(ViewAttributes.PaddingAttribKey, new global::Xamarin.Forms.Thickness(20.0, 8.0, 20.0, 12.0));
                        logoutAttributes.Add(ViewAttributes.TextAttribKey, Localization.Resources.ProfilePage_Logout);
                        logoutAttributes.Add(ViewAttributes.TextColorAttribKey, Colors.cancelRed);
                        // The logout label on row 9 is the last child; its text comes from the
                        // localized resource and its colour is cancelRed.
                        current = Fabulous.ViewElement.Create<global::Xamarin.Forms.Label>(new ProfilePage.LogoutLabelCreator(), new ProfilePage.LogoutLabelUpdater(), new ProfilePage.LogoutLabelAttachedNoOp(), logoutAttributes)
                            .WithAttribute<int>(ViewAttributes.ColumnSpanAttribKey, 2)
                            .WithAttribute<int>(ViewAttributes.RowAttribKey, 9);
                        return 1;
                    }
                    // End of the sequence: pc moves to 12 and a return of 0 with a null current
                    // signals that nothing more will be produced.
                    case 11:
                        pc = 12;
                        current = null;
                        return 0;
                    // Already finished or closed; any further call keeps returning 0 without
                    // building anything.
                    case 12:
                        current = null;
                        return 0;
                    // Start state, reached from pc 0 as set by GetFreshEnumerator. The avatar is
                    // centred with 20 above and 22 below and spans 2 columns; it has no row
                    // attribute, so it keeps the grid's default row.
                    default:
                        pc = 1;
                        current = avatar
                            .WithAttribute<global::Xamarin.Forms.LayoutOptions>(ViewAttributes.HorizontalOptionsAttribKey, global::Xamarin.Forms.LayoutOptions.Center)
                            .WithAttribute<global::Xamarin.Forms.Thickness>(ViewAttributes.MarginAttribKey, new global::Xamarin.Forms.Thickness(0.0, 20.0, 0.0, 22.0))
                            .WithAttribute<int>(ViewAttributes.ColumnSpanAttribKey, 2);
                        return 1;
                }
            }
            /// <summary>
            /// Moves straight to the finished state, so an enumeration stopped early produces
            /// nothing more.
            /// </summary>
            public override void Close()
            {
                pc = 12;
            }
            /// <summary>
            /// Always false: the sequence holds no disposable resources, so there is no cleanup to
            /// run on early close.
            /// </summary>
            public override bool CheckClose
            {
                get
                {
                    return false;
                }
            }
            /// <summary>
            /// Exposes the element from the latest step; it is only meaningful right after
            /// GenerateNext returned 1.
            /// </summary>
            public override global::Fabulous.ViewElement LastGenerated
            {
                [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
                get
                {
                    return this.current;
                }
            }
            /// <summary>
            /// Builds a new sequence with the same captured values at pc 0, so each enumeration is
            /// independent and starts again at the avatar.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
            public override global::System.Collections.Generic.IEnumerator<global::Fabulous.ViewElement> GetFreshEnumerator()
            {
                return new ProfilePage.ProfileViewSequence(this.model, this.dispatch, this.avatarsView, this.avatar, 0, null);
            }
        }
        /// <summary>
        /// Creator for Grid elements; returns an empty Grid whose rows, columns and children are
        /// applied by GridUpdater.
        /// </summary>
        internal sealed class GridCreator : Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Core.Unit, global::Xamarin.Forms.Grid>
        {
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
            internal GridCreator()
            {
            }
            public override global::Xamarin.Forms.Grid Invoke(Microsoft.FSharp.Core.Unit unitVar)
            {
                return new global::Xamarin.Forms.Grid();
            }
        }
        /// <summary>
        /// Updater for Grid elements; it delegates the prev/curr comparison to
        /// ViewBuilders.UpdateGrid.
        /// </summary>
        internal sealed class GridUpdater : Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<Microsoft.FSharp.Core.FSharpValueOption<Fabulous.ViewElement>, Fabulous.ViewElement, global::Xamarin.Forms.Grid, Microsoft.FSharp.Core.Unit>
        {
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
            internal GridUpdater()
            {
            }
            public override Microsoft.FSharp.Core.Unit Invoke(Microsoft.FSharp.Core.FSharpValueOption<Fabulous.ViewElement> prev, Fabulous.ViewElement curr, global::Xamarin.Forms.Grid target)
            {
                // Applies to target every difference between prev and curr, including the child
                // list.
                global::Fabulous.XamarinForms.ViewBuilders.UpdateGrid(prev, curr, target);
                return null;
            }
        }
        /// <summary>
        /// Attached-property hook for Grid children. Unlike the no-op hooks, it forwards the key,
        /// prev, curr and child target to the grid logic, which is what turns the Row, Column and
        /// ColumnSpan attributes on the children into positions.
        /// </summary>
        internal sealed class GridAttachedPropertiesUpdater : Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<int, Microsoft.FSharp.Core.FSharpValueOption<Fabulous.ViewElement>, Fabulous.ViewElement, object, Microsoft.FSharp.Core.Unit>
        {
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
            internal GridAttachedPropertiesUpdater()
            {
            }
            public override Microsoft.FSharp.Core.Unit Invoke(int key, Microsoft.FSharp.Core.FSharpValueOption<Fabulous.ViewElement> prev, Fabulous.ViewElement curr, object target)
            {
                // The int key identifies which attached property is being updated for the child
                // passed in target.
                global::Fabulous.XamarinForms.ViewBuilders.UpdateGridAttachedProperties(key, prev, curr, target);
                return null;
            }
        }
        /// <summary>
        /// Creator for ScrollView elements; returns an empty ScrollView whose content is applied by
        /// the updater.
        /// </summary>
        internal sealed class ScrollViewCreator : Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Core.Unit, global::Xamarin.Forms.ScrollView>
        {
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
            internal ScrollViewCreator()
            {
            }
            public override global::Xamarin.Forms.ScrollView Invoke(Microsoft.FSharp.Core.Unit unitVar)
            {
                return new global::Xamarin.Forms.ScrollView();
            }
        }
        /// <summary>
        /// Updater for ScrollView elements; it delegates to ViewBuilders.UpdateScrollView with the
        /// prev/curr pair and the live control.
        /// </summary>
        internal sealed class ScrollViewUpdater : Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<Microsoft.FSharp.Core.FSharpValueOption<Fabulous.ViewElement>, Fabulous.ViewElement, global::Xamarin.Forms.ScrollView, Microsoft.FSharp.Core.Unit>
        {
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
            internal ScrollViewUpdater()
            {
            }
            public override Microsoft.FSharp.Core.Unit Invoke(Microsoft.FSharp.Core.FSharpValueOption<Fabulous.ViewElement> prev, Fabulous.ViewElement curr, global::Xamarin.Forms.ScrollView target)
            {
                global::Fabulous.XamarinForms.ViewBuilders.UpdateScrollView(prev, curr, target);
                return null;
            }
        }
        /// <summary>
        /// Attached-property hook for ScrollView content; it ignores every call and returns unit.
        /// </summary>
        internal sealed class ScrollViewAttachedNoOp : Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<int, Microsoft.FSharp.Core.FSharpValueOption<Fabulous.ViewElement>, Fabulous.ViewElement, object, Microsoft.FSharp.Core.Unit>
        {
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
            internal ScrollViewAttachedNoOp()
            {
            }
            public override Microsoft.FSharp.Core.Unit Invoke(int key, Microsoft.FSharp.Core.FSharpValueOption<Fabulous.ViewElement> prev, Fabulous.ViewElement curr, object target)
            {
                return null;
            }
        }
        /// <summary>
        /// Creator for hint labels; returns an empty Label whose text, margin and colour come from
        /// HintLabelUpdater.
        /// </summary>
        internal sealed class HintLabelCreator : Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Core.Unit, global::Xamarin.Forms.Label>
        {
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
            internal HintLabelCreator()
            {
            }
            public override global::Xamarin.Forms.Label Invoke(Microsoft.FSharp.Core.Unit unitVar)
            {
                return new global::Xamarin.Forms.Label();
            }
        }
        /// <summary>
        /// Updater for hint labels; it uses the same UpdateLabel diff as the other label updaters.
        /// </summary>
        internal sealed class HintLabelUpdater : Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<Microsoft.FSharp.Core.FSharpValueOption<Fabulous.ViewElement>, Fabulous.ViewElement, global::Xamarin.Forms.Label, Microsoft.FSharp.Core.Unit>
        {
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
            internal HintLabelUpdater()
            {
            }
            public override Microsoft.FSharp.Core.Unit Invoke(Microsoft.FSharp.Core.FSharpValueOption<Fabulous.ViewElement> prev, Fabulous.ViewElement curr, global::Xamarin.Forms.Label target)
            {
                global::Fabulous.XamarinForms.ViewBuilders.UpdateLabel(prev, curr, target);
                return null;
            }
        }
        /// <summary>
        /// No-op attached hook for hint labels; it returns unit for every key.
        /// </summary>
        internal sealed class HintLabelAttachedNoOp : Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<int, Microsoft.FSharp.Core.FSharpValueOption<Fabulous.ViewElement>, Fabulous.ViewElement, object, Microsoft.FSharp.Core.Unit>
        {
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
            internal HintLabelAttachedNoOp()
            {
            }
            public override Microsoft.FSharp.Core.Unit Invoke(int key, Microsoft.FSharp.Core.FSharpValueOption<Fabulous.ViewElement> prev, Fabulous.ViewElement curr, object target)
            {
                return null;
            }
        }
        /// <summary>
        /// Wraps dispatch as a unit-to-unit function, so a command or gesture can trigger a logout
        /// without supplying a message itself.
        /// </summary>
        internal sealed class LogoutDispatcher : Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Core.Unit, Microsoft.FSharp.Core.Unit>
        {
            public Microsoft.FSharp.Core.FSharpFunc<ProfilePage.Message, Microsoft.FSharp.Core.Unit> dispatch;
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
            internal LogoutDispatcher(Microsoft.FSharp.Core.FSharpFunc<ProfilePage.Message, Microsoft.FSharp.Core.Unit> dispatch)
            {
                this.dispatch = dispatch;
            }
            public override Microsoft.FSharp.Core.Unit Invoke(Microsoft.FSharp.Core.Unit _arg3)
            {
                // Each invocation sends exactly one Message.Logout and returns whatever unit
                // dispatch returns.
                return dispatch.Invoke(ProfilePage.Message.Logout);
            }
        }
        /// <summary>
        /// Creator for TapGestureRecognizer elements; the recognizer's command is set afterwards by
        /// TapGestureRecognizerUpdater.
        /// </summary>
        internal sealed class TapGestureRecognizerCreator : Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Core.Unit, global::Xamarin.Forms.TapGestureRecognizer>
        {
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
            internal TapGestureRecognizerCreator()
            {
            }
            public override global::Xamarin.Forms.TapGestureRecognizer Invoke(Microsoft.FSharp.Core.Unit unitVar)
            {
                return new global::Xamarin.Forms.TapGestureRecognizer();
            }
        }
        /// <summary>
        /// Updater for tap recognizers; ViewBuilders.UpdateTapGestureRecognizer applies the changed
        /// attributes, such as the command, from curr onto target.
        /// </summary>
        internal sealed class TapGestureRecognizerUpdater : Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<Microsoft.FSharp.Core.FSharpValueOption<Fabulous.ViewElement>, Fabulous.ViewElement, global::Xamarin.Forms.TapGestureRecognizer, Microsoft.FSharp.Core.Unit>
        {
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
            internal TapGestureRecognizerUpdater()
            {
            }
            public override Microsoft.FSharp.Core.Unit Invoke(Microsoft.FSharp.Core.FSharpValueOption<Fabulous.ViewElement> prev, Fabulous.ViewElement curr, global::Xamarin.Forms.TapGestureRecognizer target)
            {
                global::Fabulous.XamarinForms.ViewBuilders.UpdateTapGestureRecognizer(prev, curr, target);
                return null;
            }
        }
        /// <summary>
        /// No-op attached hook for tap recognizers, which have no children to position.
        /// </summary>
        internal sealed class TapGestureAttachedNoOp : Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<int, Microsoft.FSharp.Core.FSharpValueOption<Fabulous.ViewElement>, Fabulous.ViewElement, object, Microsoft.FSharp.Core.Unit>
        {
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
            internal TapGestureAttachedNoOp()
            {
            }
            public override Microsoft.FSharp.Core.Unit Invoke(int key, Microsoft.FSharp.Core.FSharpValueOption<Fabulous.ViewElement> prev, Fabulous.ViewElement curr, object target)
            {
                return null;
            }
        }
        /// <summary>
        /// Creator for plain text labels; it returns an empty Label like the other label creators.
        /// </summary>
        internal sealed class TextLabelCreator : Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Core.Unit, global::Xamarin.Forms.Label>
        {
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
            internal TextLabelCreator()
            {
            }
            public override global::Xamarin.Forms.Label Invoke(Microsoft.FSharp.Core.Unit unitVar)
            {
                return new global::Xamarin.Forms.Label();
            }
        }
        /// <summary>
        /// Updater for plain text labels; it delegates to UpdateLabel, the same call the logout and
        /// hint updaters use.
        /// </summary>
        internal sealed class TextLabelUpdater : Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<Microsoft.FSharp.Core.FSharpValueOption<Fabulous.ViewElement>, Fabulous.ViewElement, global::Xamarin.Forms.Label, Microsoft.FSharp.Core.Unit>
        {
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
            internal TextLabelUpdater()
            {
            }
            public override Microsoft.FSharp.Core.Unit Invoke(Microsoft.FSharp.Core.FSharpValueOption<Fabulous.ViewElement> prev, Fabulous.ViewElement curr, global::Xamarin.Forms.Label target)
            {
                global::Fabulous.XamarinForms.ViewBuilders.UpdateLabel(prev, curr, target);
                return null;
            }
        }
        /// <summary>
        /// No-op attached hook for text labels; it returns unit for every key.
        /// </summary>
        internal sealed class TextLabelAttachedNoOp : Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<int, Microsoft.FSharp.Core.FSharpValueOption<Fabulous.ViewElement>, Fabulous.ViewElement, object, Microsoft.FSharp.Core.Unit>
        {
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
            internal TextLabelAttachedNoOp()
            {
            }
            public override Microsoft.FSharp.Core.Unit Invoke(int key, Microsoft.FSharp.Core.FSharpValueOption<Fabulous.ViewElement> prev, Fabulous.ViewElement curr, object target)
            {
                return null;
            }
        }
        [global::System.Serializable]
        [global::System.Runtime.CompilerServices.SpecialName]
        [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.Closure)]
        internal sealed partial class ProfileViewSequenceTemplate : global::Microsoft.FSharp.Core.CompilerServices.GeneratedSequenceBase<global::Fabulous.ViewElement>
        {
            /// <summary>
            /// Model captured in the same way as in ProfileViewSequence.
            /// </summary>
            public ProfilePage.Model model;
            /// <summary>
            /// Dispatch function for ProfilePage.Message values.
            /// </summary>
            public global::Microsoft.FSharp.Core.FSharpFunc<ProfilePage.Message, global::Microsoft.FSharp.Core.Unit> dispatch;
            /// <summary>
            /// Prebuilt avatar gallery element.
            /// </summary>
            public global::Fabulous.ViewElement avatarsView;
            /// <summary>
            /// Prebuilt avatar element.
            /// </summary>
            public global::Fabulous.ViewElement avatar;
            /// <summary>
            /// State counter with the same role as pc in ProfileViewSequence.
            /// </summary>
            [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            public int pc;
            /// <summary>
            /// Last element produced, null before the first step.
            /// </summary>
            [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            public global::Fabulous.ViewElement current;
            /// <summary>
            /// Copies each argument into its field without checking it; a null model or dispatch is
            /// stored as-is.
            /// </summary>
            public ProfileViewSequenceTemplate(ProfilePage.Model model, global::Microsoft.FSharp.Core.FSharpFunc<ProfilePage.Message, global::Microsoft.FSharp.Core.Unit> dispatch, global::Fabulous.ViewElement avatarsView, global::Fabulous.ViewElement avatar, int pc, global::Fabulous.ViewElement current)
            {
                this.model = model;
                this.dispatch = dispatch;
                this.avatarsView = avatarsView;
                this.avatar = avatar;
                this.pc = pc;
                this.current = current;
            }
        }
    }
}
