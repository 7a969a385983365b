/*
 * Builds the F# async workflows the chat page uses to delete messages and to scroll to a message,
 * written as explicit closure classes over AsyncPrimitives. A batch delete starts in
 * DeleteMessagesFromModel: it removes the ids from model.messages, deletes them from local storage
 * for model.chatId, and then binds DeleteMessagesBatch. DeleteMessagesBatch sends one
 * deleteMessages request through the current client and chains further steps that end in a
 * Message. A single delete runs the same way, from DeleteMessageFromPeer to DeleteSingleMessage to
 * StopPlayerOnDelete, but yields unit. Local removal always comes before the server request, so it
 * has already happened whatever the server answers. ConcatChatMessages is a resumable sequence
 * that yields one message sequence and then hands over to a second.
 */
using System;
using System.Collections.Generic;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Control;
using Microsoft.FSharp.Core;
using Microsoft.FSharp.Core.CompilerServices;
using Xamarin.Forms;
using Message = Messenger.ChatPage.Model.Message;
using ChatMessage = Messenger.Models.ChatPage.ChatMessage;
using AffectedMessages = MtProto.Api.Scheme.Messages.AffectedMessages;
using RequestError = MtProto.Client.Client.RequestError;

namespace Messenger.ChatPage
{
    public static partial class ChatPage
    {
        internal sealed partial class DeleteMessagesAsyncState : FSharpFunc<AsyncActivation<Message>, AsyncReturn>
        {
            public override AsyncReturn Invoke(AsyncActivation<Message> ctxt)
            {
                // Runs computation1 under the caller's activation and passes its unit result to
                // part2, so part2 starts only after computation1 succeeds.
                return AsyncPrimitives.Bind<Message, Unit>(ctxt, computation1, part2);
            }
        }

        [Serializable]
        internal sealed class DeleteMessagesBatch : FSharpFunc<Unit, FSharpAsync<Message>>
        {
            /// <summary>
            /// Captured from the caller and used only when Invoke builds the request.
            /// </summary>
            public bool revoke;
            public long[] ids;

            internal DeleteMessagesBatch(bool revoke, long[] ids)
            {
                this.revoke = revoke;
                this.ids = ids;
            }

            public override FSharpAsync<Message> Invoke(Unit _unit)
            {
                // The deleteMessages request takes int ids, so each long id is narrowed to int
                // before sending, for example 42L becomes 42.
                var idsInt = Array.ConvertAll(ids, id => (int)id);
                var request = MtProto.Client.Api.Messages.deleteMessages(revoke, idsInt);
                // Reads the shared client when this step runs, not when the closure is built, so a
                // client swapped in between is the one used. The cast below throws if that client
                // is not an MtProtoClient.
                Messenger.Shared.Client.MessengerClient client = Messenger.Shared.Client.current;
                var response = MtProto.Client.Client.Request.executeAsync<AffectedMessages, RequestError>(
                    (MtProto.Client.Client.MtProtoClient)client, request);
                // Builds the delete result as a unit async from the response, but does not start
                // it; it runs only when the outer workflow binds it.
                var deleted = AsyncPrimitives.MakeAsync<Unit>(
                    new BindAffectedMessages(response, new AffectedMessagesHandler()));
                // Delay defers running the follow-up until the delete step has completed, so
                // building this value has no side effect.
                var afterDelete = ExtraTopLevelOperators.DefaultAsyncBuilder.Delay<Message>(
                    new SelectionDisabledMessageAsync());
                // The returned async runs the delete first and then the delayed follow-up, whose
                // Message becomes the result of the whole batch.
                return AsyncPrimitives.MakeAsync<Message>(
                    new DeleteMessagesAsyncState(deleted, new ComputationPassthrough(afterDelete)));
            }
        }

        [Serializable]
        internal sealed class BindMessageAsync : FSharpFunc<AsyncActivation<Message>, AsyncReturn>
        {
            public FSharpAsync<Unit> computation;
            public FSharpFunc<Unit, FSharpAsync<Message>> binder;

            internal BindMessageAsync(FSharpAsync<Unit> computation, FSharpFunc<Unit, FSharpAsync<Message>> binder)
            {
                this.computation = computation;
                this.binder = binder;
            }

            public override AsyncReturn Invoke(AsyncActivation<Message> ctxt)
            {
                // Runs computation and passes its unit result to binder; cancellation and errors
                // flow through ctxt as for any F# async bind.
                return AsyncPrimitives.Bind<Message, Unit>(ctxt, computation, binder);
            }
        }

        [Serializable]
        internal sealed class DeleteMessagesFromModel : FSharpFunc<Unit, FSharpAsync<Message>>
        {
            public Models.ChatPage.Model model;
            public bool revoke;
            public long[] ids;

            internal DeleteMessagesFromModel(Models.ChatPage.Model model, bool revoke, long[] ids)
            {
                this.model = model;
                this.revoke = revoke;
                this.ids = ids;
            }

            /// <summary>
            /// Runs when the outer workflow reaches this step, so the list change below happens
            /// before any storage or server call is awaited.
            /// </summary>
            public override FSharpAsync<Message> Invoke(Unit _unit)
            {
                // Changes model.messages in place, so the caller's model already lacks these ids
                // while the async work is still running.
                model.messages.RemoveRange(ids);
                // The array is passed as a sequence of longs, so storage gets the same ids that
                // are later sent to the server.
                FSharpAsync<Unit> deleteLocally = Messenger.Shared.Storage.Message.deleteFromPeerAsync(model.chatId, (IEnumerable<long>)ids);
                FSharpFunc<Unit, FSharpAsync<Message>> deleteOnServer = new DeleteMessagesBatch(revoke, ids);
                // Local storage deletion completes first, and only then is the server request
                // built and sent by DeleteMessagesBatch.
                return AsyncPrimitives.MakeAsync<Message>(new BindMessageAsync(deleteLocally, deleteOnServer));
            }
        }

        [Serializable]
        internal sealed class StopPlayerOnDelete : FSharpFunc<FSharpResult<AffectedMessages, RequestError>, FSharpAsync<Unit>>
        {
            internal StopPlayerOnDelete()
            {
            }

            /// <summary>
            /// On an Ok result the audio player is told to stop and hide; on an Error result
            /// nothing is posted. Both cases return a completed unit async, so the workflow
            /// continues either way.
            /// </summary>
            public override FSharpAsync<Unit> Invoke(FSharpResult<AffectedMessages, RequestError> result)
            {
                if (result.IsOk)
                {
                    AudioPanel.post.Invoke(AudioPanel.Message.StopAndHidePlayer);
                }
                return ExtraTopLevelOperators.DefaultAsyncBuilder.Zero();
            }
        }

        [Serializable]
        internal sealed class BindDeleteResult : FSharpFunc<AsyncActivation<Unit>, AsyncReturn>
        {
            public FSharpAsync<FSharpResult<AffectedMessages, RequestError>> computation;
            public FSharpFunc<FSharpResult<AffectedMessages, RequestError>, FSharpAsync<Unit>> binder;

            internal BindDeleteResult(
                FSharpAsync<FSharpResult<AffectedMessages, RequestError>> computation,
                FSharpFunc<FSharpResult<AffectedMessages, RequestError>, FSharpAsync<Unit>> binder)
            {
                this.computation = computation;
                this.binder = binder;
            }

            public override AsyncReturn Invoke(AsyncActivation<Unit> ctxt)
            {
                // Passes the server Result, Ok or Error, to binder unchanged; this class neither
                // inspects nor handles errors.
                return AsyncPrimitives.Bind<Unit, FSharpResult<AffectedMessages, RequestError>>(ctxt, computation, binder);
            }
        }

        [Serializable]
        internal sealed class DeleteSingleMessage : FSharpFunc<Unit, FSharpAsync<Unit>>
        {
            public bool revoke;
            public long id;

            internal DeleteSingleMessage(bool revoke, long id)
            {
                this.revoke = revoke;
                this.id = id;
            }

            public override FSharpAsync<Unit> Invoke(Unit _unit)
            {
                // Wraps the single id in a one-element array because the request takes an array,
                // and narrows it to int as the batch path does.
                var request = MtProto.Client.Api.Messages.deleteMessages(revoke, new[] { (int)id });
                Messenger.Shared.Client.MessengerClient client = Messenger.Shared.Client.current;
                var response = MtProto.Client.Client.Request.executeAsync<AffectedMessages, RequestError>(
                    (MtProto.Client.Client.MtProtoClient)client, request);
                // The response is consumed only by StopPlayerOnDelete, so the caller gets unit and
                // never sees the Result.
                return AsyncPrimitives.MakeAsync<Unit>(new BindDeleteResult(response, new StopPlayerOnDelete()));
            }
        }

        [Serializable]
        internal sealed class BindDeleteUnit : FSharpFunc<AsyncActivation<Unit>, AsyncReturn>
        {
            public FSharpAsync<Unit> computation;
            public FSharpFunc<Unit, FSharpAsync<Unit>> binder;

            internal BindDeleteUnit(FSharpAsync<Unit> computation, FSharpFunc<Unit, FSharpAsync<Unit>> binder)
            {
                this.computation = computation;
                this.binder = binder;
            }

            public override AsyncReturn Invoke(AsyncActivation<Unit> ctxt)
            {
                return AsyncPrimitives.Bind<Unit, Unit>(ctxt, computation, binder);
            }
        }

        [Serializable]
        internal sealed class DeleteMessageFromPeer : FSharpFunc<Unit, FSharpAsync<Unit>>
        {
            public Models.ChatPage.Model model;
            public bool revoke;
            public long id;

            internal DeleteMessageFromPeer(Models.ChatPage.Model model, bool revoke, long id)
            {
                this.model = model;
                this.revoke = revoke;
                this.id = id;
            }

            public override FSharpAsync<Unit> Invoke(Unit _unit)
            {
                // Storage takes a sequence, so the one id goes in as a one-element F# list.
                FSharpAsync<Unit> deleteLocally = Messenger.Shared.Storage.Message.deleteFromPeerAsync(
                    model.chatId,
                    (IEnumerable<long>)FSharpList<long>.Cons(id, FSharpList<long>.Empty));
                FSharpFunc<Unit, FSharpAsync<Unit>> deleteOnServer = new DeleteSingleMessage(revoke, id);
                // Awaits the local deletion, then runs DeleteSingleMessage, which sends the
                // request.
                return AsyncPrimitives.MakeAsync<Unit>(new BindDeleteUnit(deleteLocally, deleteOnServer));
            }
        }

        [Serializable]
        internal sealed class ScrollToMessageHandler : FSharpFunc<long, Unit>
        {
            public Models.ChatPage.Model model;
            public ScrollToPosition pos;
            public int additionalIndexOffset;

            internal ScrollToMessageHandler(Models.ChatPage.Model model, ScrollToPosition pos, int additionalIndexOffset)
            {
                this.model = model;
                this.pos = pos;
                this.additionalIndexOffset = additionalIndexOffset;
            }

            /// <summary>
            /// Scrolls with the model, position and offset captured at construction, passing false
            /// as the last flag. It returns null because F# represents unit as null.
            /// </summary>
            public override Unit Invoke(long msgId)
            {
                ChatPage.scrollToMessage(model, pos, msgId, additionalIndexOffset, false);
                return null;
            }
        }

        /// <summary>
        /// State machine for a sequence that yields every item of first and then continues with
        /// second. ProgramCounter values: 0 not started, 1 enumerator just opened, 2 just yielded
        /// an item from first, 3 handed over to second, 4 finished. For example, with first [a, b]
        /// and second [c], the calls yield a, then b, then return 2 so the base class goes on to
        /// yield c.
        /// </summary>
        [Serializable]
        internal sealed class ConcatChatMessages : GeneratedSequenceBase<ChatMessage>
        {
            public IEnumerable<ChatMessage> first;
            public IEnumerable<ChatMessage> second;
            public IEnumerator<ChatMessage> enumerator;
            public int ProgramCounter;
            public ChatMessage current;

            public ConcatChatMessages(IEnumerable<ChatMessage> first, IEnumerable<ChatMessage> second,
                IEnumerator<ChatMessage> enumerator, int programCounter, ChatMessage current)
            {
                this.first = first;
                this.second = second;
                this.enumerator = enumerator;
                this.ProgramCounter = programCounter;
                this.current = current;
            }

            /// <summary>
            /// Returns 1 to yield current, 2 to continue with the sequence placed in next, and 0 to
            /// stop.
            /// </summary>
            public override int GenerateNext(ref IEnumerable<ChatMessage> next)
            {
                bool firstDone = false;
                switch (ProgramCounter)
                {
                    // On entry in state 1, first is not advanced again and control goes straight
                    // to the handover to second.
                    case 1:
                        firstDone = true;
                        break;
                    case 2:
                        break;
                    case 3:
                        ProgramCounter = 4;
                        current = null;
                        return 0;
                    case 4:
                        current = null;
                        return 0;
                    // State 0 opens a fresh enumerator on first and goes on to the MoveNext below
                    // in the same call.
                    default:
                        enumerator = first.GetEnumerator();
                        ProgramCounter = 1;
                        break;
                }

                if (!firstDone && enumerator.MoveNext())
                {
                    ChatMessage message = enumerator.Current;
                    ProgramCounter = 2;
                    current = message;
                    return 1;
                }

                // Moves to state 4 before disposing, so that if Dispose throws, Close does not try
                // to dispose the same enumerator again.
                ProgramCounter = 4;
                LanguagePrimitives.IntrinsicFunctions.Dispose(enumerator);
                enumerator = null;
                ProgramCounter = 3;
                // Hands the rest of the sequence over to second; state 3 means a later call ends
                // without yielding anything more.
                next = second;
                return 2;
            }

            /// <summary>
            /// Disposes first's enumerator only if it is still open, in state 1 or 2, then marks
            /// the sequence finished. An exception is kept, unwrapped if it is a
            /// RuntimeWrappedException, and rethrown only after the state reaches 4.
            /// </summary>
            public override void Close()
            {
                Exception error = null;
                while (ProgramCounter != 4)
                {
                    try
                    {
                        if (ProgramCounter == 1 || ProgramCounter == 2)
                        {
                            ProgramCounter = 4;
                            LanguagePrimitives.IntrinsicFunctions.Dispose(enumerator);
                        }
                        ProgramCounter = 4;
                        current = null;
                    }
                    catch (Exception e)
                    {
                        error = (Exception)(e is System.Runtime.CompilerServices.RuntimeWrappedException wrapped
                            ? wrapped.WrappedException
                            : e);
                    }
                }

                if (error != null)
                {
                    throw error;
                }
            }

            /// <summary>
            /// True only while first's enumerator is open, so the base class calls Close only when
            /// there is something to dispose.
            /// </summary>
            public override bool CheckClose => ProgramCounter == 1 || ProgramCounter == 2;

            public override ChatMessage LastGenerated => current;

            /// <summary>
            /// Each new enumeration starts from state 0 with no enumerator, so it runs first from
            /// its beginning again and does not share position with this instance.
            /// </summary>
            public override IEnumerator<ChatMessage> GetFreshEnumerator()
            {
                return new ConcatChatMessages(first, second, null, 0, null);
            }
        }

        [Serializable]
        internal sealed class MatchesMessageId : FSharpFunc<ChatMessage, bool>
        {
            public long msgId;

            internal MatchesMessageId(long msgId)
            {
                this.msgId = msgId;
            }

            /// <summary>
            /// Compares by Id only, so any message with the same id matches.
            /// </summary>
            public override bool Invoke(ChatMessage msg)
            {
                return msg.Id == msgId;
            }
        }

        [Serializable]
        internal sealed class ReturnFoundMessage : FSharpFunc<AsyncActivation<FSharpOption<Message>>, AsyncReturn>
        {
            public FSharpOption<Message> value;

            internal ReturnFoundMessage(FSharpOption<Message> value)
            {
                this.value = value;
            }

            public override AsyncReturn Invoke(AsyncActivation<FSharpOption<Message>> ctxt)
            {
                // Completes at once with the stored option, without awaiting anything; the
                // caller's continuation gets it directly.
                return ctxt.OnSuccess(value);
            }
        }

        [Serializable]
        internal sealed class ReturnLookedUpMessage : FSharpFunc<AsyncActivation<FSharpOption<Message>>, AsyncReturn>
        {
            public FSharpOption<Message> value;

            internal ReturnLookedUpMessage(FSharpOption<Message> value)
            {
                this.value = value;
            }

            public override AsyncReturn Invoke(AsyncActivation<FSharpOption<Message>> ctxt)
            {
                // Works the same way as ReturnFoundMessage: it completes at once with the captured
                // value.
                return ctxt.OnSuccess(value);
            }
        }

        [Serializable]
        internal sealed class ReturnSearchedMessage : FSharpFunc<AsyncActivation<FSharpOption<Message>>, AsyncReturn>
        {
            public FSharpOption<Message> value;

            internal ReturnSearchedMessage(FSharpOption<Message> value)
            {
                this.value = value;
            }

            public override AsyncReturn Invoke(AsyncActivation<FSharpOption<Message>> ctxt)
            {
                // Also completes at once with the value captured at construction.
                return ctxt.OnSuccess(value);
            }
        }

        [Serializable]
        internal sealed partial class FindMessageForScroll : FSharpFunc<IEnumerable<ChatMessage>, FSharpAsync<FSharpOption<Message>>>
        {
            /// <summary>
            /// Scroll settings captured at construction and copied into the resulting message when
            /// Invoke runs.
            /// </summary>
            public ScrollToPosition pos;
            public long msgId;
            public int additionalIndexOffset;
            public IEnumerable<ChatMessage> messages;

            internal FindMessageForScroll(ScrollToPosition pos, long msgId, int additionalIndexOffset, IEnumerable<ChatMessage> messages)
            {
                this.pos = pos;
                this.msgId = msgId;
                this.additionalIndexOffset = additionalIndexOffset;
                this.messages = messages;
            }

            /// <summary>Once the messages around msgId are loaded, scroll to it.</summary>
            public override FSharpAsync<FSharpOption<Message>> Invoke(IEnumerable<ChatMessage> loaded) =>
                ExtraTopLevelOperators.DefaultAsyncBuilder.Return(FSharpOption<Message>.Some(Message.NewScrollToMessageAfterLoad(loaded, msgId, additionalIndexOffset, pos)));
        }
    }
}
