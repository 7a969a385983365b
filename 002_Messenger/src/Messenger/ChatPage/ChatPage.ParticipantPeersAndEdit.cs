/*
 * Builds the asynchronous steps a chat page uses to load participant data and to finish editing a
 * message, as FSharp.Core function objects that the F# async machinery chains together.
 * Participant ids are turned into keys, looked up, and wrapped into a Message for the page; user
 * statuses are fetched and handed, with pending user actions, to a status updater. Editing
 * compares the draft with the earlier message, queues an edit or shows an alert, then starts draft
 * deletion and yields no follow-up message. Many of the small classes either hold one computation
 * plus a continuation and bind them, or complete an activation with a stored value, so most work
 * runs only when the outer async is started.
 */
using MtProto.Api.Scheme.Common;
using MtProto.Api.Scheme.Params;
using System;
using FSharpList = Microsoft.FSharp.Collections.FSharpList<Messenger.Shared.Storage.Types.PeerData>;
using FSharpOption = Microsoft.FSharp.Core.FSharpOption<
    Messenger.ChatPage.Model.Message>;

namespace Messenger.ChatPage
{
    public static partial class ChatPage
    {    internal sealed partial class ParticipantsLoader : Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Core.Unit, Microsoft.FSharp.Control.FSharpAsync<Messenger.ChatPage.Model.Message>>
        {    
            /// <summary>
            /// Reads the chat's non-cancelled user actions while Invoke runs, then returns an async
            /// built from a status lookup for every participant id and an updater that receives the
            /// resulting dictionary, keyed by Int32 user id, and produces the page Message.
            /// </summary>
            public override Microsoft.FSharp.Control.FSharpAsync<Messenger.ChatPage.Model.Message> Invoke(Microsoft.FSharp.Core.Unit unitVar)
            {    System.Collections.Generic.IEnumerable<System.Tuple<System.Int32, System.Tuple<
            System.String, SendMessageAction, System.Int32>>> actions = UserActionStatusManager.getNonCanceledActions(this.model.chatId);
                // Seq.map is lazy, so participants are enumerated only when ids is consumed; each
                // participant becomes an Int32 through ParticipantIdSelector.
                System.Collections.Generic.IEnumerable<System.Int32> ids = Microsoft.FSharp.Collections.SeqModule.Map<Messenger.Shared.SystemTypes.
                CommunicationParticipant, System.Int32>(new Messenger.ChatPage.ChatPage.ParticipantIdSelector(), this.participants);
                Microsoft.FSharp.Control.FSharpAsync<System.Collections.Generic.Dictionary<System.Int32, 
            System.Tuple<UserStatus, SendMessageAction>>> computation = UserStatusManager.getStatuses(ids);
                
                // binder takes the status dictionary once computation finishes and produces the
                // async Message; it is given the actions read above.
                Microsoft.FSharp.Core.FSharpFunc<System.Collections.Generic.Dictionary<System.Int32, System.Tuple<UserStatus, SendMessageAction>>, 
            Microsoft.FSharp.Control.FSharpAsync<Messenger.ChatPage.Model.Message>> binder;
                binder = new Messenger.ChatPage.ChatPage.GroupChatStatusUpdater(actions);
                
                // MakeAsync wraps the activation so computation and binder are handed over
                // together to whatever later runs this async.
                return Microsoft.FSharp.Control.AsyncPrimitives.MakeAsync<Messenger.ChatPage.Model.Message>(new Messenger.ChatPage.ChatPage.StatusMessageActivation(
                computation, binder));
            }
        }
        /// <summary>
        /// Maps a participant to the Int64 key used for the peer lookup by setting bit 32 above the
        /// 32-bit id.
        /// </summary>
        internal sealed class ParticipantToLongKey : Microsoft.FSharp.Core.FSharpFunc<Messenger.Shared.SystemTypes.CommunicationParticipant, System.Int64>
        {    public override System.Int64 Invoke(Messenger.Shared.SystemTypes.CommunicationParticipant p)
            {    
                // The int is widened to long before the OR: id 7 gives 7 | 4294967296 =
                // 4294967303. A negative id is sign-extended first, so bit 32 is already set and
                // the key equals the id, for example -1 stays -1.
                System.Int32 Item = p.Id;
                return Item | (1L << 32);
            }
            internal ParticipantToLongKey()
            {
            }
        }
        /// <summary>
        /// Completes an async activation at once with a stored Message, used to return a ready
        /// value without awaiting anything.
        /// </summary>
        internal sealed class ReturnMessageActivation : Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Control.AsyncActivation<Messenger.ChatPage.Model.Message>, Microsoft.FSharp.Control.AsyncReturn>
        {    
            [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
            public Messenger.ChatPage.Model.Message value;
            
            public override Microsoft.FSharp.Control.AsyncReturn Invoke(Microsoft.FSharp.Control.AsyncActivation<Messenger.ChatPage.Model.Message> ctxt)
            {
                // OnSuccess hands value straight to the activation's success continuation; no
                // other work is awaited first.
                return ctxt.OnSuccess(this.value);
            }
            internal ReturnMessageActivation(Messenger.ChatPage.Model.Message value)
            {
                this.value = value;
            }
        }
        /// <summary>
        /// Turns the loaded peer list into an AddPeersData Message, passing false as its first
        /// field, and returns it as an already-completed async.
        /// </summary>
        internal sealed class WrapPeersAsMessage : Microsoft.FSharp.Core.FSharpFunc<FSharpList, Microsoft.FSharp.Control.FSharpAsync<Messenger.ChatPage.Model.Message>>
        {    public override Microsoft.FSharp.Control.FSharpAsync<Messenger.ChatPage.Model.Message> Invoke(FSharpList _arg11)
            {    Messenger.ChatPage.Model.Message message = Messenger.ChatPage.Model.Message.NewAddPeersData(false, _arg11);
                return Microsoft.FSharp.Control.AsyncPrimitives.MakeAsync<Messenger.ChatPage.Model.Message>(new Messenger.ChatPage.ChatPage.ReturnMessageActivation(
                message));
            }
            internal WrapPeersAsMessage()
            {
            }
        }
        /// <summary>
        /// Runs the stored peer-data computation and feeds its list into binder, continuing on the
        /// same activation so the Message the binder yields becomes this async's result.
        /// </summary>
        internal sealed class BindPeerDataAsync : Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Control.AsyncActivation<Messenger.ChatPage.Model.Message>, Microsoft.FSharp.Control.AsyncReturn>
        {    
            [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
            public Microsoft.FSharp.Control.FSharpAsync<FSharpList> computation;
            
            [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
            public Microsoft.FSharp.Core.FSharpFunc<FSharpList, Microsoft.FSharp.Control.FSharpAsync<Messenger.ChatPage.Model.Message>> binder;
            
            public override Microsoft.FSharp.Control.AsyncReturn Invoke(Microsoft.FSharp.Control.AsyncActivation<Messenger.ChatPage.Model.Message> ctxt)
            {
                // Bind carries the activation's success, error and cancellation continuations
                // through both steps, so a failing lookup skips binder and surfaces as this
                // async's error.
                return Microsoft.FSharp.Control.AsyncPrimitives.Bind<Messenger.ChatPage.Model.Message, FSharpList>(ctxt, 
                this.computation, this.binder);
            }
            internal BindPeerDataAsync(Microsoft.FSharp.Control.FSharpAsync<FSharpList> computation, Microsoft.FSharp.Core.FSharpFunc<FSharpList, Microsoft.FSharp.Control.FSharpAsync<Messenger.ChatPage.Model.Message>> binder)
            {
                this.computation = computation;
                this.binder = binder;
            }
        }
        /// <summary>
        /// Loads stored peer data for a set of participants and delivers it to the page as one
        /// AddPeersData Message.
        /// </summary>
        internal sealed class LoadPeersForParticipants : Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Core.Unit, Microsoft.FSharp.Control.FSharpAsync<Messenger.ChatPage.Model.Message>>
        {    
            /// <summary>
            /// Enumerated through the lazy ids sequence built in Invoke, not when the loader is
            /// constructed.
            /// </summary>
            public System.Collections.Generic.IEnumerable<Messenger.Shared.SystemTypes.CommunicationParticipant> participants;
            
            /// <summary>
            /// Flow: participants to Int64 keys via ParticipantToLongKey, then PeerData.getAsync,
            /// then WrapPeersAsMessage; an empty participant sequence still goes through the
            /// lookup, just with no keys.
            /// </summary>
            public override Microsoft.FSharp.Control.FSharpAsync<Messenger.ChatPage.Model.Message> Invoke(Microsoft.FSharp.Core.Unit unitVar)
            {    System.Collections.Generic.IEnumerable<System.Int64> ids = Microsoft.FSharp.Collections.SeqModule.Map<Messenger.Shared.SystemTypes.
                CommunicationParticipant, System.Int64>(new Messenger.ChatPage.ChatPage.ParticipantToLongKey(), this.participants);
                Microsoft.FSharp.Control.FSharpAsync<FSharpList> computation = Messenger.Shared.Storage.PeerData.getAsync(ids);
                
                Microsoft.FSharp.Core.FSharpFunc<FSharpList, Microsoft.FSharp.Control.FSharpAsync<Messenger.ChatPage.Model.Message>> binder = 
                new Messenger.ChatPage.ChatPage.WrapPeersAsMessage();
                
                // BindPeerDataAsync runs computation and binder only when this returned async is
                // started.
                return Microsoft.FSharp.Control.AsyncPrimitives.MakeAsync<Messenger.ChatPage.Model.Message>(new Messenger.ChatPage.ChatPage.BindPeerDataAsync(
                computation, binder));
            }
            internal LoadPeersForParticipants(System.Collections.Generic.IEnumerable<Messenger.Shared.SystemTypes.CommunicationParticipant> participants)
            {
                this.participants = participants;
            }
        }
        /// <summary>
        /// Completes a unit activation immediately; F# represents the unit value as null, hence the
        /// cast.
        /// </summary>
        internal sealed class CompleteUnitActivation : Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Control.AsyncActivation<Microsoft.FSharp.Core.Unit>, Microsoft.FSharp.Control.AsyncReturn>
        {    public override Microsoft.FSharp.Control.AsyncReturn Invoke(Microsoft.FSharp.Control.AsyncActivation<Microsoft.FSharp.Core.Unit> ctxt)
            {
                return ctxt.OnSuccess(
                (Microsoft.FSharp.Core.Unit)null);
            }
            internal CompleteUnitActivation()
            {
            }
        }
        /// <summary>
        /// Ignores its unit argument and returns an async that completes at once with unit, so the
        /// edit-queueing branch ends in a plain unit result.
        /// </summary>
        internal sealed class UnitAsyncFactory : Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Core.Unit, Microsoft.FSharp.Control.FSharpAsync<Microsoft.FSharp.Core.Unit>>
        {    public override Microsoft.FSharp.Control.FSharpAsync<Microsoft.FSharp.Core.Unit> Invoke(Microsoft.FSharp.Core.Unit _arg15)
            {
                return Microsoft.FSharp.Control.AsyncPrimitives.MakeAsync<Microsoft.FSharp.Core.Unit>(new Messenger.ChatPage.ChatPage.CompleteUnitActivation());
            }
            internal UnitAsyncFactory()
            {
            }
        }
        /// <summary>
        /// Runs computation, then passes its unit result to binder and continues with the async
        /// binder returns.
        /// </summary>
        internal sealed class BindUnitAsync2 : Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Control.AsyncActivation<Microsoft.FSharp.Core.Unit>, Microsoft.FSharp.Control.AsyncReturn>
        {    
            [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
            public Microsoft.FSharp.Control.FSharpAsync<Microsoft.FSharp.Core.Unit> computation;
            
            [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
            public Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Core.Unit, 
            Microsoft.FSharp.Control.FSharpAsync<Microsoft.FSharp.Core.Unit>> binder;
            
            public override Microsoft.FSharp.Control.AsyncReturn Invoke(Microsoft.FSharp.Control.AsyncActivation<Microsoft.FSharp.Core.Unit> ctxt)
            {
                return Microsoft.FSharp.
                Control.AsyncPrimitives.Bind<Microsoft.FSharp.Core.Unit, Microsoft.FSharp.Core.Unit>(ctxt, this.computation, 
                this.binder);
            }
            internal BindUnitAsync2(Microsoft.FSharp.Control.FSharpAsync<Microsoft.FSharp.Core.Unit> computation, 
            Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Core.Unit, Microsoft.FSharp.Control.FSharpAsync<Microsoft.FSharp.Core.Unit>> binder)
            {
                this.computation = computation;
                this.binder = binder;
            }
        }
        /// <summary>
        /// Starts deletion of the chat's draft without waiting for it and returns a completed unit
        /// async, so the edit flow goes on while the delete runs.
        /// </summary>
        internal sealed class DeleteDraftAndStart : Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Core.Unit, Microsoft.FSharp.Control.FSharpAsync<Microsoft.FSharp.Core.Unit>>
        {    
            [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
            public Messenger.Models.ChatPage.Model model;
            
            public override Microsoft.FSharp.Control.FSharpAsync<Microsoft.FSharp.Core.Unit> Invoke(Microsoft.FSharp.Core.Unit unitVar)
            {    Microsoft.FSharp.Control.FSharpAsync<Microsoft.FSharp.Core.Unit> deleteAsync = Messenger.Shared.Storage.
                DraftMessage.delete(this.model.chatId, false);
                // Async.Start queues the delete on the thread pool with no cancellation token; the
                // edit flow neither waits for nor receives its result.
                Microsoft.FSharp.Control.FSharpAsync.Start(deleteAsync, Microsoft.FSharp.Core.FSharpOption<
                    System.Threading.CancellationToken>.None);
                // Zero is the empty unit async, letting this step finish immediately.
                return Microsoft.FSharp.Core.ExtraTopLevelOperators.DefaultAsyncBuilder.Zero();
            }
            internal DeleteDraftAndStart(Messenger.Models.ChatPage.Model model)
            {
                this.model = model;
            }
        }
        /// <summary>
        /// Continuation that ignores the unit it gets and resumes with a stored async, letting a
        /// prebuilt computation follow another in a Bind.
        /// </summary>
        internal sealed class ReturnAsyncUnit2 : Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Core.Unit, Microsoft.FSharp.Control.FSharpAsync<Microsoft.FSharp.Core.Unit>>
        {    
            [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
            public Microsoft.FSharp.Control.FSharpAsync<Microsoft.FSharp.Core.Unit> computation2;
            
            public override Microsoft.FSharp.Control.FSharpAsync<Microsoft.FSharp.Core.Unit> Invoke(Microsoft.FSharp.Core.Unit unitVar0)
            {
                return this.computation2;
            }
            internal ReturnAsyncUnit2(Microsoft.FSharp.Control.FSharpAsync<Microsoft.FSharp.Core.Unit> computation2)
            {
                this.computation2 = computation2;
            }
        }
        /// <summary>
        /// Sequences two unit asyncs: computation1 runs first and part2 is called with its unit
        /// result, so part2's async starts only after computation1 has succeeded.
        /// </summary>
        internal sealed class SequenceUnitAsync : Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Control.AsyncActivation<Microsoft.FSharp.Core.Unit>, Microsoft.FSharp.Control.AsyncReturn>
        {    
            [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
            public Microsoft.FSharp.Control.FSharpAsync<Microsoft.FSharp.Core.Unit> computation1;
            
            [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
            public Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Core.Unit, Microsoft.FSharp.Control.FSharpAsync<Microsoft.FSharp.Core.Unit>> part2;
            
            public override Microsoft.FSharp.Control.AsyncReturn Invoke(Microsoft.FSharp.Control.AsyncActivation<Microsoft.FSharp.Core.Unit> ctxt)
            {
                return Microsoft.FSharp.Control.AsyncPrimitives.Bind<Microsoft.FSharp.Core.Unit, Microsoft.FSharp.Core.Unit>(ctxt, this.computation1, 
                this.part2);
            }
            internal SequenceUnitAsync(Microsoft.FSharp.Control.FSharpAsync<Microsoft.FSharp.Core.Unit> computation1, 
            Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Core.Unit, Microsoft.FSharp.Control.FSharpAsync<Microsoft.FSharp.Core.Unit>> part2)
            {
                this.computation1 = computation1;
                this.part2 = part2;
            }
        }
        /// <summary>
        /// Completes an activation with a stored optional Message; a None value is null in F#.
        /// </summary>
        internal sealed class ReturnOptionActivation : Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Control.AsyncActivation<
            FSharpOption>, Microsoft.FSharp.Control.AsyncReturn>
        {    
            [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
            public FSharpOption value;
            
            public override Microsoft.FSharp.Control.AsyncReturn Invoke(Microsoft.FSharp.Control.AsyncActivation<FSharpOption> ctxt)
            {
                return ctxt.OnSuccess(this.value);
            }
            internal ReturnOptionActivation(FSharpOption value)
            {
                this.value = value;
            }
        }
        /// <summary>
        /// Produces an async that yields None as the optional Message.
        /// </summary>
        internal sealed class EmptyMessageOptionAsync : Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Core.Unit, Microsoft.FSharp.Control.FSharpAsync<FSharpOption>>
        {    public override Microsoft.FSharp.Control.FSharpAsync<FSharpOption> Invoke(Microsoft.FSharp.Core.Unit unitVar)
            {    FSharpOption result = FSharpOption.None;
                return Microsoft.FSharp.Control.AsyncPrimitives.MakeAsync<FSharpOption>(new Messenger.ChatPage.ChatPage.ReturnOptionActivation(
                result));
            }
            internal EmptyMessageOptionAsync()
            {
            }
        }
        /// <summary>
        /// Ignores its unit argument and resumes with the stored optional-Message async.
        /// </summary>
        internal sealed class ReturnOptionMessageAsync : Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Core.Unit, 
            Microsoft.FSharp.Control.FSharpAsync<FSharpOption>>
        {    
            [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
            public Microsoft.FSharp.Control.FSharpAsync<FSharpOption> computation2;
            
            public override Microsoft.FSharp.Control.FSharpAsync<FSharpOption> Invoke(Microsoft.FSharp.Core.Unit unitVar0)
            {
                return this.computation2;
            }
            internal ReturnOptionMessageAsync(Microsoft.FSharp.Control.FSharpAsync<FSharpOption> computation2)
            {
                this.computation2 = computation2;
            }
        }
        /// <summary>
        /// Runs a unit computation, then continues with part2, whose optional Message becomes the
        /// result; the unit result itself is discarded.
        /// </summary>
        internal sealed class BindOptionMessageAsync : Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Control.AsyncActivation<
            FSharpOption>, Microsoft.FSharp.Control.AsyncReturn>
        {    
            [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
            public Microsoft.FSharp.Control.FSharpAsync<Microsoft.FSharp.Core.Unit> computation1;
            
            [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
            public Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Core.Unit, 
            Microsoft.FSharp.Control.FSharpAsync<FSharpOption>> part2;
            
            public override Microsoft.FSharp.Control.AsyncReturn Invoke(Microsoft.FSharp.Control.AsyncActivation<FSharpOption> ctxt)
            {
                return Microsoft.FSharp.
                Control.AsyncPrimitives.Bind<FSharpOption, Microsoft.FSharp.Core.Unit>(ctxt, this.computation1, this.part2);
            }
            internal BindOptionMessageAsync(Microsoft.FSharp.Control.FSharpAsync<Microsoft.FSharp.Core.Unit> computation1, 
            Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Core.Unit, Microsoft.FSharp.Control.FSharpAsync<FSharpOption>> part2)
            {
                this.computation1 = computation1;
                this.part2 = part2;
            }
        }
        /// <summary>
        /// Finishes an edit once the earlier message has been looked up: queues an edit, warns
        /// about empty text or does nothing, then starts draft deletion; the async it returns
        /// yields None on every path.
        /// </summary>
        internal sealed class EditMessageHandler : Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Core.FSharpOption<Messenger.Shared.SystemTypes.DialogMessage>, Microsoft.FSharp.Control.FSharpAsync<FSharpOption>>
        {    
            /// <summary>
            /// Supplies chatId for the draft deletion.
            /// </summary>
            [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
            public Messenger.Models.ChatPage.Model model;
            
            /// <summary>
            /// The draft being edited; it is read with .Value, so it must be Some whenever an
            /// earlier message is found.
            /// </summary>
            [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
            public Microsoft.FSharp.Core.FSharpOption<DraftMessageEntry> _arg13;
            
            /// <summary>
            /// Edit request put on the outgoing queue when the text changed.
            /// </summary>
            public Messages_EditMessage message;
            
            public override Microsoft.FSharp.Control.FSharpAsync<FSharpOption> Invoke(Microsoft.FSharp.Core.FSharpOption<Messenger.Shared.SystemTypes.DialogMessage> _arg14)
            {    Microsoft.FSharp.Control.FSharpAsync<Microsoft.FSharp.Core.Unit> matchValue;
                // A null option is None: the earlier message was not found, so no alert, no edit
                // and no draft deletion happen and only None is returned.
                if (_arg14 != null)
                {    Messenger.Shared.SystemTypes.DialogMessage previousMessage = _arg14.Value;
                    DraftMessageEntry draft = this._arg13.Value;
                    Microsoft.FSharp.Control.FSharpAsync<Microsoft.FSharp.Core.Unit> matchValue1;
                    // Null or whitespace-only draft text, e.g. "   ", is refused with an alert
                    // instead of an edit; the draft is still deleted afterwards.
                    if (String.IsNullOrWhiteSpace(draft.Message))
                    {    Microsoft.FSharp.Control.FSharpAsync<Microsoft.FSharp.Core.Unit> forward = UI.Alert.show("", 
                        global::Localization.Resources.ChatPage_EmptyEditResult, global::Localization.Resources.Common_Ok);
                        // The alert is started while Invoke builds its result, before the returned
                        // async runs, and is not awaited.
                        Microsoft.FSharp.Control.FSharpAsync.Start(forward, Microsoft.FSharp.Core.FSharpOption<System.Threading.CancellationToken>.None);
                        matchValue1 = Microsoft.FSharp.Core.ExtraTopLevelOperators.DefaultAsyncBuilder.Zero();
                    }
                    else if (!String.Equals(previousMessage.Message, this._arg13.Value.Message))
                    {    Microsoft.FSharp.Control.FSharpAsync<Microsoft.FSharp.Core.Unit> forward1 = Messenger.Server.MessageQueue.putAsync(
                        Messenger.Shared.MessageQueue.QueueItemType.NewEditMessage(this.message, Microsoft.FSharp.Core.FSharpOption<Messenger.Shared.SystemTypes.DialogMessage>.Some(previousMessage)), 
                        Messenger.Shared.Client.current);
                        // Appends an immediate unit step after putAsync so this branch is a unit
                        // async like the others.
                        Microsoft.FSharp.Core.FSharpFunc<
                            Microsoft.FSharp.Core.Unit, Microsoft.FSharp.Control.FSharpAsync<Microsoft.FSharp.Core.Unit>> binder = 
                        new Messenger.ChatPage.ChatPage.UnitAsyncFactory();
                        matchValue1 = Microsoft.FSharp.Control.AsyncPrimitives.MakeAsync<Microsoft.FSharp.Core.Unit>(new Messenger.ChatPage.ChatPage.BindUnitAsync2(
                        forward1, binder));
                    }
                    else
                    {    matchValue1 = Microsoft.FSharp.Core.ExtraTopLevelOperators.DefaultAsyncBuilder.Zero();
                    }
                    // Delay defers DeleteDraftAndStart until the sequence reaches it, so the
                    // delete starts only after matchValue1 has finished, for example after the
                    // edit has been queued.
                    Microsoft.FSharp.Control.FSharpAsync<Microsoft.FSharp.Core.Unit> part2 = Microsoft.FSharp.Core.ExtraTopLevelOperators.DefaultAsyncBuilder.Delay<Microsoft.FSharp.Core.Unit>(new Messenger.ChatPage.ChatPage.DeleteDraftAndStart(
                    this.model));
                    Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Core.Unit, Microsoft.FSharp.Control.FSharpAsync<Microsoft.FSharp.Core.Unit>> binder1 = 
                    new Messenger.ChatPage.ChatPage.ReturnAsyncUnit2(part2);
                    // The whole Some branch: chosen action first, then draft deletion; if that
                    // first step fails, Bind skips the deletion.
                    matchValue = Microsoft.FSharp.Control.AsyncPrimitives.MakeAsync<Microsoft.FSharp.Core.Unit>(new Messenger.ChatPage.ChatPage.SequenceUnitAsync(
                    matchValue1, binder1));
                }
                else
                {    matchValue = Microsoft.FSharp.Core.ExtraTopLevelOperators.DefaultAsyncBuilder.Zero();
                }
                // Every path ends by yielding None once matchValue completes; Delay builds the
                // None result only at that point.
                Microsoft.FSharp.Control.FSharpAsync<FSharpOption> forward2 = Microsoft.FSharp.Core.ExtraTopLevelOperators.DefaultAsyncBuilder.Delay<FSharpOption>(new Messenger.ChatPage.ChatPage.EmptyMessageOptionAsync());
                Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Core.Unit, Microsoft.FSharp.Control.FSharpAsync<FSharpOption>> binder2 = 
                new Messenger.ChatPage.ChatPage.ReturnOptionMessageAsync(forward2);
                // Binds matchValue and the None result into the single async this handler returns.
                return Microsoft.FSharp.Control.AsyncPrimitives.MakeAsync<FSharpOption>(new Messenger.ChatPage.ChatPage.BindOptionMessageAsync(
                matchValue, binder2));
            }
            /// <summary>
            /// Stores the model, draft option and edit request for use when the earlier message
            /// arrives.
            /// </summary>
            internal EditMessageHandler(Messenger.Models.ChatPage.Model model, Microsoft.FSharp.Core.FSharpOption<DraftMessageEntry> _arg13, Messages_EditMessage message)
            {
                this.model = model;
                this._arg13 = _arg13;
                this.message = message;
            }
        }
        internal sealed partial class BindDialogMessageAsync : Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Control.AsyncActivation<FSharpOption>, 
        Microsoft.FSharp.Control.AsyncReturn>
        {    
            /// <summary>
            /// Async that yields the optional earlier message.
            /// </summary>
            [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
            public Microsoft.FSharp.Control.FSharpAsync<Microsoft.FSharp.Core.FSharpOption<Messenger.Shared.SystemTypes.DialogMessage>> computation;
            
            /// <summary>
            /// Continuation that receives that option and yields the optional Message;
            /// EditMessageHandler has this shape.
            /// </summary>
            [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
            public Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Core.FSharpOption<Messenger.Shared.SystemTypes.DialogMessage>, 
            Microsoft.FSharp.Control.FSharpAsync<FSharpOption>> binder;
            
            /// <summary>
            /// Pairs the lookup with its continuation so both can be bound on one activation.
            /// </summary>
            internal BindDialogMessageAsync(Microsoft.FSharp.Control.FSharpAsync<Microsoft.FSharp.Core.FSharpOption<Messenger.Shared.SystemTypes.DialogMessage>> computation, 
            Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Core.FSharpOption<Messenger.Shared.SystemTypes.DialogMessage>, 
            Microsoft.FSharp.Control.FSharpAsync<FSharpOption>> binder)
            {
                this.computation = computation;
                this.binder = binder;
            }
        }
    }
}
