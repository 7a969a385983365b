/*
 * Supplies the function objects that a Fabulous view for choosing users plugs into its elements.
 * It has factories that create a Grid and a TapGestureRecognizer, updaters that pass the previous
 * and current ViewElement to the matching ViewBuilders function, and updaters that do nothing. It
 * also has a handler that dispatches a SelectUser message and a sequence that yields the checkbox
 * element only when asked to. CreateGroupUserItemModule turns a stored UserEntry into a
 * CreateGroupUserItem. SelectUsersSharedState, in a second namespace, builds three values once at
 * type initialization: a case-insensitive name sort, an array-to-sequence function and the
 * start-up command that loads contacts and dispatches the result.
 */
using System;
using System.Collections.Generic;
using Fabulous;
using Fabulous.XamarinForms;
using Messenger.Shared;
using Messenger.Shared.Storage.Types;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Control;
using Microsoft.FSharp.Core;
using MtProto.Api.Scheme.Common;
using Xamarin.Forms;

namespace Messenger {
    public static partial class SelectUsersPage {
        [RequireQualifiedAccess]
        public static class CreateGroupUserItemModule {
            /// <summary>
            /// Copies Id and Contact straight across and derives the peer data with
            /// PeerData.OfUserEntry. A missing Status is replaced by the value from
            /// DefaultUserStatusProvider, which OptionModule.DefaultWith calls only when Status is
            /// None.
            /// </summary>
            public static CreateGroupUserItem fromUserItem(UserEntry userItem) =>
                new CreateGroupUserItem(userItem.Id, OptionModule.DefaultWith<UserStatus>(new DefaultUserStatusProvider(), userItem.Status), PeerData.OfUserEntry(userItem), userItem.Contact);

            /// <summary>
            /// Default for an absent status, taking unit and returning UserStatusRecently, so a
            /// converted item always carries some status.
            /// </summary>
            [System.Serializable]
            internal sealed class DefaultUserStatusProvider : FSharpFunc<Unit, UserStatus> {
                [System.Diagnostics.DebuggerNonUserCode]
                internal DefaultUserStatusProvider() { }
                
                public override UserStatus Invoke(Unit _arg1) {
                    return UserStatus.UserStatusRecently;
                }
            }
        }

        /// <summary>
        /// Update callback for a Grid element. It forwards the previous element (if any), the
        /// current element and the live Grid to ViewBuilders.UpdateGrid.
        /// </summary>
        [System.Serializable]
        internal sealed class GridUpdater : OptimizedClosures.FSharpFunc<FSharpValueOption<ViewElement>, ViewElement, Grid, Unit> {
            [System.Diagnostics.DebuggerNonUserCode]
            internal GridUpdater() { }
            
            public override Unit Invoke(FSharpValueOption<ViewElement> prev, ViewElement curr, Grid target) {
                ViewBuilders.UpdateGrid(prev, curr, target);
                // F# represents unit as null, so null is the only value to return here.
                return null;
            }
        }
        
        /// <summary>
        /// Hand-written state machine for a sequence that yields the checkbox element zero or one
        /// time, depending on showCheckbox.
        /// </summary>
        [System.Serializable]
        internal sealed class CheckboxItemSequence : Microsoft.FSharp.Core.CompilerServices.GeneratedSequenceBase<ViewElement> {
            [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
            public FSharpFunc<SelectUsersPage.Message, Unit> dispatch;
            public SelectUsersPage.CreateGroupUserItem contact;
            public bool showCheckbox;
            [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
            public int stateIndex;
            [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
            public ViewElement current;
            
            public CheckboxItemSequence(FSharpFunc<SelectUsersPage.Message, Unit> dispatch, SelectUsersPage.CreateGroupUserItem contact, bool showCheckbox, int stateIndex, ViewElement current) {
                this.dispatch = dispatch;
                this.contact = contact;
                this.showCheckbox = showCheckbox;
                this.stateIndex = stateIndex;
                this.current = current;
            }
            
            /// <summary>
            /// Returning 2 tells GeneratedSequenceBase that next holds a sequence whose elements
            /// are yielded in place. Returning 0 ends this sequence.
            /// </summary>
            public override int GenerateNext(ref IEnumerable<ViewElement> next) {
                switch (stateIndex) {
                    // Reached again once the spliced checkbox sequence is used up; it moves to the
                    // finished state and ends.
                    case 1:
                        stateIndex = 2;
                        break;
                    case 2:
                        break;
                    default:
                        // With showCheckbox false, the sequence ends at once and yields nothing.
                        // With it true, the output of checkbox is yielded exactly once.
                        if (showCheckbox) {
                            stateIndex = 1;
                            next = SelectUsersPage.checkbox(dispatch, contact, null);
                            return 2;
                        }
                        stateIndex = 2;
                        break;
                }
                // Clears the last generated element so LastGenerated returns null after the end.
                current = null;
                return 0;
            }

            /// <summary>
            /// Forces the finished state, so any later GenerateNext returns 0 without yielding checkbox
            /// again.
            /// </summary>
            public override void Close() {
                stateIndex = 2;
            }

            /// <summary>
            /// Tells the base class that disposal does not need to call Close.
            /// </summary>
            public override bool CheckClose => false;

            [System.Diagnostics.DebuggerNonUserCode]
            public override ViewElement LastGenerated => current;

            [System.Diagnostics.DebuggerNonUserCode]
            public override IEnumerator<ViewElement> GetFreshEnumerator() {
                // Each enumeration restarts from state 0 with no current element, so the same
                // value can be enumerated again and each pass checks showCheckbox afresh.
                return new CheckboxItemSequence(dispatch, contact, showCheckbox, 0, null);
            }
        }
        
        /// <summary>
        /// Updater for attached properties on a Grid child. It forwards the key, the previous and
        /// current element and the untyped target to ViewBuilders.UpdateGridAttachedProperties.
        /// </summary>
        [System.Serializable]
        internal sealed class GridAttachedPropertiesUpdater : OptimizedClosures.FSharpFunc<int, FSharpValueOption<ViewElement>, ViewElement, object, Unit> {
            [System.Diagnostics.DebuggerNonUserCode]
            internal GridAttachedPropertiesUpdater() { }
            
            public override Unit Invoke(int key, FSharpValueOption<ViewElement> prev, ViewElement curr, object target) {
                ViewBuilders.UpdateGridAttachedProperties(key, prev, curr, target);
                return null;
            }
        }
        
        /// <summary>
        /// Each call returns a new, empty Grid; no instance is reused.
        /// </summary>
        [System.Serializable]
        internal sealed class GridFactory : FSharpFunc<Unit, Grid> {
            [System.Diagnostics.DebuggerNonUserCode]
            internal GridFactory() { }
            
            public override Grid Invoke(Unit unitVar) {
                return new Grid();
            }
        }


        /// <summary>
        /// Captures dispatch and one item at construction. Every call dispatches a new SelectUser
        /// message for that same item, so two calls send two messages.
        /// </summary>
        [System.Serializable]
        internal sealed class SelectUserHandler : FSharpFunc<Unit, Unit> {
            [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
            public FSharpFunc<SelectUsersPage.Message, Unit> dispatch;
            [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
            public SelectUsersPage.CreateGroupUserItem contact;
            [System.Diagnostics.DebuggerNonUserCode]
            internal SelectUserHandler(FSharpFunc<SelectUsersPage.Message, Unit> dispatch, SelectUsersPage.CreateGroupUserItem contact) {
                this.dispatch = dispatch;
                this.contact = contact;
            }
            
            public override Unit Invoke(Unit _arg1) {
                return dispatch.Invoke(SelectUsersPage.Message.NewSelectUser(contact));
            }
        }
        
        /// <summary>
        /// Takes the same arguments as an attached-property updater for any target type, but does
        /// nothing and returns unit.
        /// </summary>
        [System.Serializable]
        internal sealed class GenericNoOpUpdater<TTarget> : OptimizedClosures.FSharpFunc<int, FSharpValueOption<ViewElement>, ViewElement, TTarget, Unit> {
            [System.Diagnostics.DebuggerNonUserCode]
            internal GenericNoOpUpdater() { }
            
            public override Unit Invoke(int key, FSharpValueOption<ViewElement> prev, ViewElement curr, TTarget target) {
                return null;
            }
        }
        
        /// <summary>
        /// Update callback for a tap gesture element. It forwards the previous element (if any),
        /// the current element and the live recognizer to ViewBuilders.UpdateTapGestureRecognizer.
        /// </summary>
        [System.Serializable]
        internal sealed class TapGestureUpdater : OptimizedClosures.FSharpFunc<FSharpValueOption<ViewElement>, ViewElement, TapGestureRecognizer, Unit> {
            [System.Diagnostics.DebuggerNonUserCode]
            internal TapGestureUpdater() { }
            
            public override Unit Invoke(FSharpValueOption<ViewElement> prev, ViewElement curr, TapGestureRecognizer target) {
                ViewBuilders.UpdateTapGestureRecognizer(prev, curr, target);
                return null;
            }
        }
        
        /// <summary>
        /// Each call returns a new TapGestureRecognizer.
        /// </summary>
        [System.Serializable]
        internal sealed class TapGestureFactory : FSharpFunc<Unit, TapGestureRecognizer> {
            [System.Diagnostics.DebuggerNonUserCode]
            internal TapGestureFactory() { }
            
            public override TapGestureRecognizer Invoke(Unit unitVar) {
                return new TapGestureRecognizer();
            }
        }
        
        /// <summary>
        /// Same shape as GridAttachedPropertiesUpdater, with an object target, but it leaves the
        /// target untouched.
        /// </summary>
        [System.Serializable]
        internal sealed class NoOpUpdater : OptimizedClosures.FSharpFunc<int, FSharpValueOption<ViewElement>, ViewElement, object, Unit> {
            [System.Diagnostics.DebuggerNonUserCode]
            internal NoOpUpdater() { }
            
            public override Unit Invoke(int key, FSharpValueOption<ViewElement> prev, ViewElement curr, object target) {
                return null;
            }
        }
    }
}

namespace App.Layout {
    /// <summary>
    /// Values built once by the static constructor before first use and then only read, since all
    /// three fields are readonly.
    /// </summary>
    internal static class SelectUsersSharedState {
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly FSharpFunc<Messenger.SelectUsersPage.CreateGroupUserItem[], IEnumerable<Messenger.SelectUsersPage.CreateGroupUserItem>> ToSequence;
        
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly FSharpFunc<IEnumerable<Messenger.SelectUsersPage.CreateGroupUserItem>, IEnumerable<Messenger.SelectUsersPage.CreateGroupUserItem>> SortContactsByName;
        
        /// <summary>
        /// A list of effects, each taking the dispatch function, in the form Cmd builds for
        /// start-up work.
        /// </summary>
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly FSharpList<FSharpFunc<FSharpFunc<Messenger.SelectUsersPage.Message, Unit>, Unit>> InitialCommand;
        
        static SelectUsersSharedState() {
            // Compares the string key from UserFullName ordinally with case ignored. "alice" and "Alice"
            // rank as equal, and order follows character codes rather than culture rules.
            SortContactsByName = Seq.sortStringBy<Messenger.SelectUsersPage.CreateGroupUserItem>((FSharpFunc<Messenger.SelectUsersPage.CreateGroupUserItem, string>)new Messenger.SelectUsersPage.UserFullName(), StringComparison.OrdinalIgnoreCase);
            // Typed as a function from an item array to a sequence of the same items.
            ToSequence = new Messenger.SelectUsersPage.ItemsAsSequence();
            // Delay defers the workflow built by LoadContacts until the command runs, so nothing
            // asynchronous starts during static initialization. Its result is dispatched as a
            // Message when it completes.
            InitialCommand = Cmd.ofAsyncMsg<Messenger.SelectUsersPage.Message>(ExtraTopLevelOperators.DefaultAsyncBuilder.Delay<Messenger.SelectUsersPage.Message>((FSharpFunc<Unit, FSharpAsync<Messenger.SelectUsersPage.Message>>)new Messenger.SelectUsersPage.LoadContacts()));
        }
    }
}
