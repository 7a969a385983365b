/*
 * Supplies the parts a Fabulous view of the group-creation page needs: lazy sequences of
 * ViewElement children built on FSharp.Core's GeneratedSequenceBase, parameterless function
 * objects that create Xamarin.Forms controls, and updater functions that hand a previous and a
 * current ViewElement to Fabulous ViewBuilders so the differences are applied to a live control.
 * The sequence classes keep their captured inputs (model, dispatch, paddings, selected users)
 * together with a pc state counter and the current element, and GetFreshEnumerator restarts that
 * state for every new enumeration. Attached-property updaters take an integer key, the previous
 * and current elements and the target object; the no-op variants return unit and change nothing. A
 * separate static class builds one default Model in its static constructor from fixed starting
 * values.
 */
namespace Messenger
{
    public static partial class CreateGroupPage
    {
        internal sealed partial class ContactListElements : global::Microsoft.FSharp.Core.CompilerServices.GeneratedSequenceBase<global::Fabulous.ViewElement>
        {
            /// <summary>
            /// Tells the sequence base whether Close must be run when enumeration stops early: only
            /// states 1 and 2 answer true, and every other pc value, including 0 before the first
            /// step, answers false.
            /// </summary>
            public override global::System.Boolean CheckClose
            {
                get
                {
                    // Any pc value other than 1 or 2 falls into the default branch, so an
                    // unexpected state is treated as needing no cleanup.
                    switch (this.pc)
                    {
                        case 1:
                        case 2:
                            return true;
                        default:
                            return false;
                    }
                }
            }

            /// <summary>
            /// Returns the element stored by the most recent step; it is only meaningful after a
            /// step has produced one.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
            public override global::Fabulous.ViewElement LastGenerated => this.current;

            /// <summary>
            /// Builds a new enumerator from the same captured model, dispatch, selected users,
            /// paddings and views, with the trailing constructor arguments reset to null, 0 and
            /// null, so a second enumeration starts over instead of sharing progress with this one.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
            public override global::System.Collections.Generic.IEnumerator<global::Fabulous.ViewElement> GetFreshEnumerator() => (global::System.Collections.Generic.IEnumerator<global::Fabulous.ViewElement>)new global::Messenger.CreateGroupPage.ContactListElements(this.model, this.dispatch, this.selectedUsers, this.buttonBottomPadding, this.fastListPadding, this.views, null, 0, null);
        }

        /// <summary>
        /// Function object that ignores its unit argument and returns a brand-new AbsoluteLayout on
        /// every call, so each call yields a distinct control.
        /// </summary>
        [global::System.Serializable]
        internal sealed class AbsoluteLayoutFactory : global::Microsoft.FSharp.Core.FSharpFunc<global::Microsoft.FSharp.Core.Unit, global::Xamarin.Forms.AbsoluteLayout>
        {
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
            internal AbsoluteLayoutFactory()
            {
            }
            /// <summary>
            /// No state is kept between calls; two calls give two unrelated layouts.
            /// </summary>
            public override global::Xamarin.Forms.AbsoluteLayout Invoke(global::Microsoft.FSharp.Core.Unit unitVar) => new global::Xamarin.Forms.AbsoluteLayout();
        }

        /// <summary>
        /// Updater that reconciles an AbsoluteLayout with a new view description by delegating to
        /// the generic layout updater.
        /// </summary>
        [global::System.Serializable]
        internal sealed class UpdateLayoutFunc : global::Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<global::Microsoft.FSharp.Core.FSharpValueOption<global::Fabulous.ViewElement>, global::Fabulous.ViewElement, global::Xamarin.Forms.AbsoluteLayout, global::Microsoft.FSharp.Core.Unit>
        {
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
            internal UpdateLayoutFunc()
            {
            }
            /// <summary>
            /// prev carries the earlier element when one exists and ValueNone otherwise; both it
            /// and curr are passed through unchanged.
            /// </summary>
            public override global::Microsoft.FSharp.Core.Unit Invoke(global::Microsoft.FSharp.Core.FSharpValueOption<global::Fabulous.ViewElement> prev, global::Fabulous.ViewElement curr, global::Xamarin.Forms.AbsoluteLayout target)
            {
                // The cast to Layout<View> holds because AbsoluteLayout derives from Layout<View>
                // in Xamarin.Forms, which is what lets the generic UpdateLayoutOfT handle it.
                global::Fabulous.XamarinForms.ViewBuilders.UpdateLayoutOfT<global::Xamarin.Forms.View>(prev, curr, (global::Xamarin.Forms.Layout<global::Xamarin.Forms.View>)target);
                // F# represents unit as null, so returning null is the normal unit result, not a
                // missing value.
                return (global::Microsoft.FSharp.Core.Unit)null;
            }
        }

        /// <summary>
        /// Updater for the absolute-layout attached properties of one child, keyed by an integer.
        /// </summary>
        [global::System.Serializable]
        internal sealed class UpdateAbsoluteLayoutAttachedFunc : global::Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<global::System.Int32, global::Microsoft.FSharp.Core.FSharpValueOption<global::Fabulous.ViewElement>, global::Fabulous.ViewElement, global::System.Object, global::Microsoft.FSharp.Core.Unit>
        {
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
            internal UpdateAbsoluteLayoutAttachedFunc()
            {
            }
            public override global::Microsoft.FSharp.Core.Unit Invoke(global::System.Int32 key, global::Microsoft.FSharp.Core.FSharpValueOption<global::Fabulous.ViewElement> prev, global::Fabulous.ViewElement curr, global::System.Object target)
            {
                // The key, prev, curr and the untyped target are forwarded unchanged; the method
                // adds no checks of its own.
                global::Fabulous.XamarinForms.ViewBuilders.UpdateAbsoluteLayoutAttachedProperties(key, prev, curr, target);
                return (global::Microsoft.FSharp.Core.Unit)null;
            }
        }

        [global::System.Serializable]
        [global::System.Runtime.InteropServices.StructLayout(global::System.Runtime.InteropServices.LayoutKind.Auto, CharSet = global::System.Runtime.InteropServices.CharSet.Auto)]
        [global::System.Runtime.CompilerServices.SpecialName]
        [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.Closure)]
        internal sealed partial class HeaderListElements : global::Microsoft.FSharp.Core.CompilerServices.GeneratedSequenceBase<global::Fabulous.ViewElement>
        {
            /// <summary>
            /// Model captured when the sequence was created; every fresh enumerator receives the
            /// same reference.
            /// </summary>
            [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            public global::Messenger.CreateGroupPage.Model model;
            /// <summary>
            /// Dispatch function captured for building handlers inside the generated elements.
            /// </summary>
            [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            public global::Microsoft.FSharp.Core.FSharpFunc<global::Messenger.CreateGroupPage.Message, global::Microsoft.FSharp.Core.Unit> dispatch;
            /// <summary>
            /// Margin value captured alongside the other layout inputs and passed on unchanged to
            /// fresh enumerators.
            /// </summary>
            [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            public global::Xamarin.Forms.Thickness headerMargin;
            /// <summary>
            /// Selected users already rendered as view elements, passed in by the caller.
            /// </summary>
            public global::Microsoft.FSharp.Collections.FSharpList<global::Fabulous.ViewElement> selectedUsers;
            public global::System.Double buttonBottomPadding;
            public global::Xamarin.Forms.Thickness fastListPadding;
            /// <summary>
            /// State counter of the sequence: 0 before the first step and 6 after Close.
            /// </summary>
            [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            public global::System.Int32 pc;
            /// <summary>
            /// Element produced by the last step; starts as null from GetFreshEnumerator.
            /// </summary>
            [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            public global::Fabulous.ViewElement current;
            /// <summary>
            /// Stores every argument directly; no validation happens here, so callers choose pc and
            /// current, and GetFreshEnumerator passes 0 and null.
            /// </summary>
            public HeaderListElements(global::Messenger.CreateGroupPage.Model model, global::Microsoft.FSharp.Core.FSharpFunc<global::Messenger.CreateGroupPage.Message, global::Microsoft.FSharp.Core.Unit> dispatch, global::Xamarin.Forms.Thickness headerMargin, global::Microsoft.FSharp.Collections.FSharpList<global::Fabulous.ViewElement> selectedUsers, global::System.Double buttonBottomPadding, global::Xamarin.Forms.Thickness fastListPadding, global::System.Int32 pc, global::Fabulous.ViewElement current)
              : base()
            {
                this.model = model;
                this.dispatch = dispatch;
                this.headerMargin = headerMargin;
                this.selectedUsers = selectedUsers;
                this.buttonBottomPadding = buttonBottomPadding;
                this.fastListPadding = fastListPadding;
                this.pc = pc;
                this.current = current;
            }
            /// <summary>
            /// Moves pc straight to 6, the state Close uses as finished; because CheckClose below
            /// is false in every state, the base never asks for this cleanup on its own.
            /// </summary>
            public override void Close() => this.pc = 6;

            /// <summary>
            /// Fixed false regardless of pc, unlike ContactListElements, whose CheckClose answers
            /// true in states 1 and 2.
            /// </summary>
            public override global::System.Boolean CheckClose => false;

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
            public override global::Fabulous.ViewElement LastGenerated => this.current;

            /// <summary>
            /// Starts every new enumeration at pc 0 with no current element while reusing all
            /// captured inputs, so the header elements are produced again from the first one.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
            public override global::System.Collections.Generic.IEnumerator<global::Fabulous.ViewElement> GetFreshEnumerator() => (global::System.Collections.Generic.IEnumerator<global::Fabulous.ViewElement>)new global::Messenger.CreateGroupPage.HeaderListElements(this.model, this.dispatch, this.headerMargin, this.selectedUsers, this.buttonBottomPadding, this.fastListPadding, 0, (global::Fabulous.ViewElement)null);
        }

        /// <summary>
        /// Creates a new Grid on each call, ignoring the unit argument.
        /// </summary>
        [global::System.Serializable]
        internal sealed class GridFactory3 : global::Microsoft.FSharp.Core.FSharpFunc<global::Microsoft.FSharp.Core.Unit, global::Xamarin.Forms.Grid>
        {
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
            internal GridFactory3()
            {
            }
            public override global::Xamarin.Forms.Grid Invoke(global::Microsoft.FSharp.Core.Unit unitVar) => new global::Xamarin.Forms.Grid();
        }

        /// <summary>
        /// Updater that reconciles a Grid with its new view description.
        /// </summary>
        [global::System.Serializable]
        internal sealed class UpdateGridFunc : global::Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<global::Microsoft.FSharp.Core.FSharpValueOption<global::Fabulous.ViewElement>, global::Fabulous.ViewElement, global::Xamarin.Forms.Grid, global::Microsoft.FSharp.Core.Unit>
        {
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
            internal UpdateGridFunc()
            {
            }
            public override global::Microsoft.FSharp.Core.Unit Invoke(global::Microsoft.FSharp.Core.FSharpValueOption<global::Fabulous.ViewElement> prev, global::Fabulous.ViewElement curr, global::Xamarin.Forms.Grid target)
            {
                // Passes prev, curr and the Grid unchanged to the Fabulous grid updater.
                global::Fabulous.XamarinForms.ViewBuilders.UpdateGrid(prev, curr, target);
                return (global::Microsoft.FSharp.Core.Unit)null;
            }
        }

        /// <summary>
        /// Updater for a child's Grid attached properties, selected by the integer key.
        /// </summary>
        [global::System.Serializable]
        internal sealed class UpdateGridAttachedFunc : global::Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<global::System.Int32, global::Microsoft.FSharp.Core.FSharpValueOption<global::Fabulous.ViewElement>, global::Fabulous.ViewElement, global::System.Object, global::Microsoft.FSharp.Core.Unit>
        {
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
            internal UpdateGridAttachedFunc()
            {
            }
            public override global::Microsoft.FSharp.Core.Unit Invoke(global::System.Int32 key, global::Microsoft.FSharp.Core.FSharpValueOption<global::Fabulous.ViewElement> prev, global::Fabulous.ViewElement curr, global::System.Object target)
            {
                // Forwards the key and both elements to the grid attached-property updater without
                // inspecting them.
                global::Fabulous.XamarinForms.ViewBuilders.UpdateGridAttachedProperties(key, prev, curr, target);
                return (global::Microsoft.FSharp.Core.Unit)null;
            }
        }

        /// <summary>
        /// Closure pairing one contact with the page's dispatch function, so a tap reports the
        /// contact supplied at construction.
        /// </summary>
        [global::System.Serializable]
        internal sealed class SelectUserHandler : global::Microsoft.FSharp.Core.FSharpFunc<global::Microsoft.FSharp.Core.Unit, global::Microsoft.FSharp.Core.Unit>
        {
            [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            public global::Microsoft.FSharp.Core.FSharpFunc<global::Messenger.CreateGroupPage.Message, global::Microsoft.FSharp.Core.Unit> dispatch;
            [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            public global::Messenger.CreateGroupPage.CreateGroupUserItem contact;
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
            internal SelectUserHandler(global::Microsoft.FSharp.Core.FSharpFunc<global::Messenger.CreateGroupPage.Message, global::Microsoft.FSharp.Core.Unit> dispatch, global::Messenger.CreateGroupPage.CreateGroupUserItem contact)
              : base()
            {
                this.dispatch = dispatch;
                this.contact = contact;
            }
            /// <summary>
            /// Ignores the unit argument, wraps the stored contact in a SelectUser message and
            /// returns whatever dispatch returns.
            /// </summary>
            public override global::Microsoft.FSharp.Core.Unit Invoke(global::Microsoft.FSharp.Core.Unit _arg1) => this.dispatch.Invoke(global::Messenger.CreateGroupPage.Message.NewSelectUser(this.contact));
        }

        /// <summary>
        /// Creates a new TapGestureRecognizer on each call.
        /// </summary>
        [global::System.Serializable]
        internal sealed class TapGestureFactory2 : global::Microsoft.FSharp.Core.FSharpFunc<global::Microsoft.FSharp.Core.Unit, global::Xamarin.Forms.TapGestureRecognizer>
        {
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
            internal TapGestureFactory2()
            {
            }
            public override global::Xamarin.Forms.TapGestureRecognizer Invoke(global::Microsoft.FSharp.Core.Unit unitVar) => new global::Xamarin.Forms.TapGestureRecognizer();
        }

        /// <summary>
        /// Updater that applies differences between two tap-gesture descriptions to a live
        /// recognizer.
        /// </summary>
        [global::System.Serializable]
        internal sealed class UpdateTapGestureFunc : global::Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<global::Microsoft.FSharp.Core.FSharpValueOption<global::Fabulous.ViewElement>, global::Fabulous.ViewElement, global::Xamarin.Forms.TapGestureRecognizer, global::Microsoft.FSharp.Core.Unit>
        {
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
            internal UpdateTapGestureFunc()
            {
            }
            public override global::Microsoft.FSharp.Core.Unit Invoke(global::Microsoft.FSharp.Core.FSharpValueOption<global::Fabulous.ViewElement> prev, global::Fabulous.ViewElement curr, global::Xamarin.Forms.TapGestureRecognizer target)
            {
                // Passes prev, curr and the target recognizer through unchanged.
                global::Fabulous.XamarinForms.ViewBuilders.UpdateTapGestureRecognizer(prev, curr, target);
                return (global::Microsoft.FSharp.Core.Unit)null;
            }
        }

        /// <summary>
        /// Attached-property updater that ignores the key, both elements and the target, returning
        /// unit, so the target is left exactly as it was.
        /// </summary>
        [global::System.Serializable]
        internal sealed class NoOpAttachedUpdater : global::Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<global::System.Int32, global::Microsoft.FSharp.Core.FSharpValueOption<global::Fabulous.ViewElement>, global::Fabulous.ViewElement, global::System.Object, global::Microsoft.FSharp.Core.Unit>
        {
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
            internal NoOpAttachedUpdater()
            {
            }
            public override global::Microsoft.FSharp.Core.Unit Invoke(global::System.Int32 key, global::Microsoft.FSharp.Core.FSharpValueOption<global::Fabulous.ViewElement> prev, global::Fabulous.ViewElement curr, global::System.Object target) => (global::Microsoft.FSharp.Core.Unit)null;
        }

        /// <summary>
        /// Generic no-op updater for a typed target T; it has the same shape as the
        /// attached-property updaters and changes nothing.
        /// </summary>
        [global::System.Serializable]
        internal sealed class NoOpTargetUpdater<T> : global::Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<global::System.Int32, global::Microsoft.FSharp.Core.FSharpValueOption<global::Fabulous.ViewElement>, global::Fabulous.ViewElement, T, global::Microsoft.FSharp.Core.Unit>
        {
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
            internal NoOpTargetUpdater()
            {
            }
            public override global::Microsoft.FSharp.Core.Unit Invoke(global::System.Int32 key, global::Microsoft.FSharp.Core.FSharpValueOption<global::Fabulous.ViewElement> prev, global::Fabulous.ViewElement curr, T target)
            {
                return (global::Microsoft.FSharp.Core.Unit)null;
            }
        }

        /// <summary>
        /// Same behaviour as NoOpTargetUpdater, for any target type T: every argument is ignored
        /// and unit is returned.
        /// </summary>
        [global::System.Serializable]
        internal sealed class NoOpGenericUpdater<T> : global::Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<global::System.Int32, global::Microsoft.FSharp.Core.FSharpValueOption<global::Fabulous.ViewElement>, global::Fabulous.ViewElement, T, global::Microsoft.FSharp.Core.Unit>
        {
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
            internal NoOpGenericUpdater()
            {
            }
            public override global::Microsoft.FSharp.Core.Unit Invoke(global::System.Int32 key, global::Microsoft.FSharp.Core.FSharpValueOption<global::Fabulous.ViewElement> prev, global::Fabulous.ViewElement curr, T target)
            {
                return (global::Microsoft.FSharp.Core.Unit)null;
            }
        }
    }
}
namespace App.Layout
{
    /// <summary>
    /// Holds the starting values of the group-creation page and the single default Model assembled
    /// from them.
    /// </summary>
    internal static class CreateGroupDefaults
    {
        /// <summary>
        /// Built last in the static constructor because it reads every other field of this class.
        /// </summary>
        [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly global::Messenger.CreateGroupPage.Model DefaultModel;
        /// <summary>
        /// An inline static initializer runs before the static constructor body, so this step is
        /// already set when DefaultModel reads it.
        /// </summary>
        [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly global::Messenger.CreateGroupPage.Steps InitialStep = global::Messenger.CreateGroupPage.Steps.SelectContacts;
        /// <summary>
        /// Empty dictionary from user id to list item, shared by reference with DefaultModel.
        /// </summary>
        [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly global::System.Collections.Generic.Dictionary<global::System.Int64, global::Messenger.CreateGroupPage.CreateGroupUserItem> UsersById;
        [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly global::System.String SearchText;
        /// <summary>
        /// Zero-length id array; DefaultModel also receives a second, separate empty array, so the
        /// two are distinct instances.
        /// </summary>
        [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly global::System.Int64[] EmptyIds;
        /// <summary>
        /// Option value; null is how FSharpOption represents None, so no image is selected at
        /// start.
        /// </summary>
        [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly global::Microsoft.FSharp.Core.FSharpOption<global::UI.MediaPath> SelectedImage;
        [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly global::Fabulous.ViewRef<global::Messenger.Xamarin.InputField.InputFieldControl> SearchFieldRef;
        [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly global::Fabulous.ViewRef<global::Xamarin.Forms.Frame> FrameRef;
        [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly global::Messenger.Models.ChatsInfoPage.SearchStatus SearchState;
        /// <summary>
        /// Mutable static counter that this class never assigns, so it stays 0 unless other code
        /// changes it.
        /// </summary>
        [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static global::System.Int32 Revision;
        static CreateGroupDefaults()
        {
            // Each shared default is created exactly once here, before any member of the class is
            // first used.
            global::App.Layout.CreateGroupDefaults.UsersById = new global::System.Collections.Generic.Dictionary<global::System.Int64, global::Messenger.CreateGroupPage.CreateGroupUserItem>();
            global::App.Layout.CreateGroupDefaults.SearchText = global::System.String.Empty;
            global::App.Layout.CreateGroupDefaults.EmptyIds = new global::System.Int64[0];
            // Setting null makes SelectedImage None.
            global::App.Layout.CreateGroupDefaults.SelectedImage = null;
            // Fresh ViewRef objects, with no control attached yet, for the search field and the
            // frame.
            global::App.Layout.CreateGroupDefaults.SearchFieldRef = new global::Fabulous.ViewRef<global::Messenger.Xamarin.InputField.InputFieldControl>();
            global::App.Layout.CreateGroupDefaults.FrameRef = new global::Fabulous.ViewRef<global::Xamarin.Forms.Frame>();
            // Search starts in the Disabled state.
            global::App.Layout.CreateGroupDefaults.SearchState = global::Messenger.Models.ChatsInfoPage.SearchStatus.Disabled;
            // Arguments follow the positional order of the Model constructor: step, search text,
            // image, the two refs, the user map, two empty id arrays, an empty F# set of ids,
            // search state, an empty string and two false flags.
            global::App.Layout.CreateGroupDefaults.DefaultModel = new global::Messenger.CreateGroupPage.Model(global::App.Layout.CreateGroupDefaults.InitialStep, global::App.Layout.CreateGroupDefaults.SearchText, global::App.Layout.CreateGroupDefaults.SelectedImage, global::App.Layout.CreateGroupDefaults.SearchFieldRef, global::App.Layout.CreateGroupDefaults.FrameRef, global::App.Layout.CreateGroupDefaults.UsersById, global::App.Layout.CreateGroupDefaults.EmptyIds, new global::System.Int64[0], global::Microsoft.FSharp.Collections.SetModule.Empty<global::System.Int64>(), global::App.Layout.CreateGroupDefaults.SearchState, global::System.String.Empty, false, false);
        }
    }
}
