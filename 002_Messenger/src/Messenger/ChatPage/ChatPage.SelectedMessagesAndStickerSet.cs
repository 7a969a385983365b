/*
 * Builds the asynchronous steps that turn the chat page's current message selection, or a
 * requested sticker set, into an optional UI message, plus small helpers for the text editor and
 * the selection list. For selected messages, SelectedMessagesLoader takes the Ids of
 * model.selectedMessages, loads the matching DialogMessage records from storage for the current
 * peer, sorts them by Id, and hands the list to SelectedMessageAsyncBinder, which wraps the result
 * of the caller's msg function in Some. For sticker sets, StickerSetStickersLoader fetches the set
 * through the current MtProto client, and StickerSetMessageBinder turns it into an OpenStickerSet
 * message, or None if nothing came back. Both paths are built from MakeAsync and Bind, so nothing
 * runs until the returned async is started. The small continuation classes finish an async with a
 * value fixed in advance, and the other closures edit the selection, match messages by Id, or
 * enable, focus or resign the text editor.
 */
using System;
using System.Collections.Generic;
using Microsoft.FSharp.Core;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Control;
using Api = MtProto.Api;

namespace Messenger.ChatPage
{
    using ChatModel = Messenger.Models.ChatPage.Model;
    using ChatMessageCommon = Messenger.Models.ChatPage.ChatMessageCommon;
    using DialogMessage = Messenger.Shared.SystemTypes.DialogMessage;
    using UiMessage = Messenger.ChatPage.Model.Message;
    using MessageResult = Microsoft.FSharp.Core.FSharpOption<Messenger.ChatPage.Model.Message>;
    using TextEditorView = Messenger.Xamarin.TextEditor.TextEditorView;

    public static partial class ChatPage
    {
        internal sealed partial class EmptyMessageSuccess : FSharpFunc<AsyncActivation<MessageResult>, AsyncReturn>
        {
            /// <summary>
            /// Completes the async it is started with by passing value straight to the success
            /// continuation, with no other work.
            /// </summary>
            public override AsyncReturn Invoke(AsyncActivation<MessageResult> ctxt)
            {
                return ctxt.OnSuccess(value);
            }
        }

        /// <summary>
        /// Finishes an async with the option given to the constructor; a null value is the F# None
        /// case.
        /// </summary>
        [Serializable]
        internal sealed class MessageSuccessContinuation2 : FSharpFunc<AsyncActivation<MessageResult>, AsyncReturn>
        {
            public MessageResult value;

            internal MessageSuccessContinuation2(MessageResult value)
            {
                this.value = value;
            }

            public override AsyncReturn Invoke(AsyncActivation<MessageResult> ctxt)
            {
                return ctxt.OnSuccess(value);
            }
        }

        /// <summary>
        /// Projects a selected chat message to its Id, which is the key used to build the id list
        /// sent to storage.
        /// </summary>
        [Serializable]
        internal sealed class ChatMessageAccountIdSelector : FSharpFunc<ChatMessageCommon, long>
        {
            public override long Invoke(ChatMessageCommon m)
            {
                return m.Id;
            }
        }

        /// <summary>
        /// Sort key for DialogMessage records; ordering uses this Id alone.
        /// </summary>
        [Serializable]
        internal sealed class DialogMessageIdSelector : FSharpFunc<DialogMessage, long>
        {
            public override long Invoke(DialogMessage m)
            {
                return m.Id;
            }
        }

        /// <summary>
        /// Orders storage results by ascending Id, so records returned as 42, 7, 19 come out as 7,
        /// 19, 42 and the msg function sees Id order whatever order storage used. SortBy is stable,
        /// so records with equal Ids keep their storage order.
        /// </summary>
        [Serializable]
        internal sealed class DialogMessagesSorter : FSharpFunc<FSharpList<DialogMessage>, FSharpList<DialogMessage>>
        {
            public override FSharpList<DialogMessage> Invoke(FSharpList<DialogMessage> messages)
            {
                return ListModule.SortBy<DialogMessage, long>(new DialogMessageIdSelector(), messages);
            }
        }

        /// <summary>
        /// Finishes the selected-messages async with the Some value prepared by
        /// SelectedMessageAsyncBinder.
        /// </summary>
        [Serializable]
        internal sealed class SomeMessageSuccessContinuation : FSharpFunc<AsyncActivation<MessageResult>, AsyncReturn>
        {
            public MessageResult value;

            internal SomeMessageSuccessContinuation(MessageResult value)
            {
                this.value = value;
            }

            public override AsyncReturn Invoke(AsyncActivation<MessageResult> ctxt)
            {
                return ctxt.OnSuccess(value);
            }
        }

        /// <summary>
        /// Second half of the selected-messages bind: it receives the sorted list from storage,
        /// traces it, and always produces Some of the msg result, even when storage returned an
        /// empty list.
        /// </summary>
        [Serializable]
        internal sealed class SelectedMessageAsyncBinder : FSharpFunc<FSharpList<DialogMessage>, FSharpAsync<MessageResult>>
        {
            public FSharpFunc<FSharpList<DialogMessage>, UiMessage> msg;

            internal SelectedMessageAsyncBinder(FSharpFunc<FSharpList<DialogMessage>, UiMessage> msg)
            {
                this.msg = msg;
            }

            public override FSharpAsync<MessageResult> Invoke(FSharpList<DialogMessage> msgList)
            {
                Log.kprintf<FSharpFunc<FSharpList<DialogMessage>, Unit>>(Tag,
                    new PrintfFormat<FSharpFunc<FSharpList<DialogMessage>, Unit>, Unit, string, Unit, FSharpList<DialogMessage>>("Selected messages: %A"),
                    Log.LogType.Trace).Invoke(msgList);
                // The list is already in Id order here; msg alone decides which UI message it
                // becomes.
                var cmd = msg.Invoke(msgList);
                MessageResult m = FSharpOption<UiMessage>.Some(cmd);
                return AsyncPrimitives.MakeAsync<MessageResult>(new SomeMessageSuccessContinuation(m));
            }
        }

        /// <summary>
        /// Deferred bind: nothing runs until the async built from this object is started, then the
        /// result of computation is fed to binder, and the async that binder returns completes
        /// ctxt.
        /// </summary>
        [Serializable]
        internal sealed class SelectedMessagesBindContinuation : FSharpFunc<AsyncActivation<MessageResult>, AsyncReturn>
        {
            public FSharpAsync<FSharpList<DialogMessage>> computation;
            public FSharpFunc<FSharpList<DialogMessage>, FSharpAsync<MessageResult>> binder;

            internal SelectedMessagesBindContinuation(FSharpAsync<FSharpList<DialogMessage>> computation,
                FSharpFunc<FSharpList<DialogMessage>, FSharpAsync<MessageResult>> binder)
            {
                this.computation = computation;
                this.binder = binder;
            }

            public override AsyncReturn Invoke(AsyncActivation<MessageResult> ctxt)
            {
                return AsyncPrimitives.Bind<MessageResult, FSharpList<DialogMessage>>(ctxt, computation, binder);
            }
        }

        /// <summary>
        /// Finishes the loader's async with the option it was given, which is None on the
        /// empty-selection path.
        /// </summary>
        [Serializable]
        internal sealed class MessageOptionSuccessResult : FSharpFunc<AsyncActivation<MessageResult>, AsyncReturn>
        {
            public MessageResult value;

            internal MessageOptionSuccessResult(MessageResult value)
            {
                this.value = value;
            }

            public override AsyncReturn Invoke(AsyncActivation<MessageResult> ctxt)
            {
                return ctxt.OnSuccess(value);
            }
        }

        /// <summary>
        /// This class reads the selection from model.selectedMessages each time it is invoked, not when it is
        /// constructed.
        /// </summary>
        [Serializable]
        internal sealed class SelectedMessagesLoader : FSharpFunc<Unit, FSharpAsync<MessageResult>>
        {
            public ChatModel model;
            public FSharpFunc<FSharpList<DialogMessage>, UiMessage> msg;

            internal SelectedMessagesLoader(ChatModel model, FSharpFunc<FSharpList<DialogMessage>, UiMessage> msg)
            {
                this.model = model;
                this.msg = msg;
            }

            public override FSharpAsync<MessageResult> Invoke(Unit unitVar)
            {
                // The empty check comes first, so no storage query is issued when nothing is
                // selected; that case yields None instead.
                if (model.selectedMessages.Count  > 0) {
                    List<ChatMessageCommon> messages = model.selectedMessages;
                    // Seq.Map is lazy, so msgIds is recomputed from model.selectedMessages each time it is
                    // enumerated. The log line and the storage query each see the list as it is
                    // when they enumerate it.
                    IEnumerable<long> msgIds = SeqModule.Map<ChatMessageCommon, long>(
                            new ChatMessageAccountIdSelector(), 
                            (IEnumerable<ChatMessageCommon>)messages);
                    Log.kprintf<FSharpFunc<IEnumerable<long>, Unit>>(Tag,
                        new PrintfFormat<FSharpFunc<IEnumerable<long>, Unit>, Unit, string, Unit, IEnumerable<long>>("Selected messages ids: %A"),
                        Log.LogType.Trace).Invoke(msgIds);
                    // Ids are looked up within the current peer, model.peerInfo.Id, and the sort
                    // is applied to the loaded list before the binder sees it.
                    FSharpAsync<FSharpList<DialogMessage>> sorted =
                        global::Async.map<FSharpList<DialogMessage>, FSharpList<DialogMessage>>(
                            new DialogMessagesSorter(), 
                            Messenger.Shared.Storage.Message.getByIdsAsync(model.peerInfo.Id, msgIds)
                        );
                    // The binder captures the caller's msg function, so each loader turns the
                    // loaded list into a message the same way.
                    FSharpFunc<FSharpList<DialogMessage>, FSharpAsync<MessageResult>> binder = new SelectedMessageAsyncBinder(msg);
                    // The returned async is cold: storage is queried only once the caller starts
                    // it, and at that point msgIds is enumerated again from the live selection.
                    return AsyncPrimitives.MakeAsync<MessageResult>(new SelectedMessagesBindContinuation(sorted, binder));
                }
                Log.trace(Tag).Invoke("No selected messages");
                // null is the F# representation of None, so the caller receives no message rather
                // than an empty one.
                MessageResult m2 = null;
                return AsyncPrimitives.MakeAsync<MessageResult>(new MessageOptionSuccessResult(m2));
            }
        }

        /// <summary>
        /// Enables the editor and then moves focus to it; returning null is the F# unit value.
        /// </summary>
        [Serializable]
        internal sealed class TextEditorFocusAction : FSharpFunc<TextEditorView, Unit>
        {
            public override Unit Invoke(TextEditorView r)
            {
                r.IsEnabled = true;
                r.Focus();
                return null;
            }
        }

        /// <summary>
        /// Reads the Action stored in ResignFirstResponderProperty on this view and invokes it, so
        /// the work done is whatever delegate was set on that property.
        /// </summary>
        [Serializable]
        internal sealed class TextEditorResignAction : FSharpFunc<TextEditorView, Unit>
        {
            public override Unit Invoke(TextEditorView v)
            {
                System.Action action = (System.Action)v.GetValue(Messenger.Xamarin.TextEditor.TextEditorModule.ResignFirstResponderProperty);
                action();
                return null;
            }
        }

        /// <summary>
        /// Finishes the sticker-set async with None when the request produced no set.
        /// </summary>
        [Serializable]
        internal sealed class NullMessageSuccess : FSharpFunc<AsyncActivation<MessageResult>, AsyncReturn>
        {
            public MessageResult value;

            internal NullMessageSuccess(MessageResult value)
            {
                this.value = value;
            }

            public override AsyncReturn Invoke(AsyncActivation<MessageResult> ctxt)
            {
                return ctxt.OnSuccess(value);
            }
        }

        /// <summary>
        /// Finishes the sticker-set async with Some OpenStickerSet built by
        /// StickerSetMessageBinder.
        /// </summary>
        [Serializable]
        internal sealed class StickerMessageSuccess : FSharpFunc<AsyncActivation<MessageResult>, AsyncReturn>
        {
            public MessageResult value;

            internal StickerMessageSuccess(MessageResult value)
            {
                this.value = value;
            }

            public override AsyncReturn Invoke(AsyncActivation<MessageResult> ctxt)
            {
                return ctxt.OnSuccess(value);
            }
        }

        /// <summary>
        /// Turns the result of the sticker set request into a page message: a missing set (None,
        /// represented as null) yields None, otherwise OpenStickerSet carrying the set's payload.
        /// </summary>
        [Serializable]
        internal sealed class StickerSetMessageBinder : FSharpFunc<FSharpOption<Api.Scheme.Messages.StickerSet>, FSharpAsync<MessageResult>>
        {
            public override FSharpAsync<MessageResult> Invoke(FSharpOption<Api.Scheme.Messages.StickerSet> stickerSet)
            {
                // None arrives as a null reference, so this null test is the None branch.
                if (stickerSet == null)
                {
                    MessageResult none = null;
                    return AsyncPrimitives.MakeAsync<MessageResult>(new NullMessageSuccess(none));
                }
                // Value unwraps the option, and Item is the StickerSet payload that OpenStickerSet
                // takes.
                var m = stickerSet.Value.Item;
                var msg = UiMessage.NewOpenStickerSet(m);
                MessageResult result = FSharpOption<UiMessage>.Some(msg);
                return AsyncPrimitives.MakeAsync<MessageResult>(new StickerMessageSuccess(result));
            }
        }

        /// <summary>
        /// Deferred bind for the sticker request: when started, it runs computation and passes its
        /// option to binder, whose async completes ctxt.
        /// </summary>
        [Serializable]
        internal sealed class StickerSetBindContinuation : FSharpFunc<AsyncActivation<MessageResult>, AsyncReturn>
        {
            public FSharpAsync<FSharpOption<Api.Scheme.Messages.StickerSet>> computation;
            public FSharpFunc<FSharpOption<Api.Scheme.Messages.StickerSet>, FSharpAsync<MessageResult>> binder;

            internal StickerSetBindContinuation(FSharpAsync<FSharpOption<Api.Scheme.Messages.StickerSet>> computation,
                FSharpFunc<FSharpOption<Api.Scheme.Messages.StickerSet>, FSharpAsync<MessageResult>> binder)
            {
                this.computation = computation;
                this.binder = binder;
            }

            public override AsyncReturn Invoke(AsyncActivation<MessageResult> ctxt)
            {
                return AsyncPrimitives.Bind<MessageResult, FSharpOption<Api.Scheme.Messages.StickerSet>>(ctxt, computation, binder);
            }
        }

        /// <summary>
        /// Loads the stickers of one InputStickerSet on demand; each invocation builds a new
        /// request async for the same set.
        /// </summary>
        [Serializable]
        internal sealed class StickerSetStickersLoader : FSharpFunc<Unit, FSharpAsync<MessageResult>>
        {
            public Api.Scheme.Common.InputStickerSet @set;

            internal StickerSetStickersLoader(Api.Scheme.Common.InputStickerSet @set)
            {
                this.@set = @set;
            }

            public override FSharpAsync<MessageResult> Invoke(Unit unitVar)
            {
                // Client.current is read and cast to MtProtoClient each time the loader is
                // invoked, not when it is constructed, so the request uses whichever client is
                // current at that moment.
                FSharpAsync<FSharpOption<Api.Scheme.Messages.StickerSet>> stickers =
                    Messenger.Shared.StickerApi.getStickerSetStickers(@set, (MtProto.Client.Client.MtProtoClient)Messenger.Shared.Client.current);
                FSharpFunc<FSharpOption<Api.Scheme.Messages.StickerSet>, FSharpAsync<MessageResult>> binder = new StickerSetMessageBinder();
                return AsyncPrimitives.MakeAsync<MessageResult>(new StickerSetBindContinuation(stickers, binder));
            }
        }

        /// <summary>
        /// Forwards each message to innerAction unchanged and returns its result.
        /// </summary>
        [Serializable]
        internal sealed class ChatMessageActionWrapper : FSharpFunc<ChatMessageCommon, Unit>
        {
            public FSharpFunc<ChatMessageCommon, Unit> innerAction;

            internal ChatMessageActionWrapper(FSharpFunc<ChatMessageCommon, Unit> innerAction)
            {
                this.innerAction = innerAction;
            }

            public override Unit Invoke(ChatMessageCommon message)
            {
                return innerAction.Invoke(message);
            }
        }

        /// <summary>
        /// Adapts a curried bool-to-message-action function: applying the flag yields an action,
        /// which is wrapped so the result has this file's closure type.
        /// </summary>
        [Serializable]
        internal sealed class BoolMessageActionFactory : FSharpFunc<bool, FSharpFunc<ChatMessageCommon, Unit>>
        {
            public FSharpFunc<bool, FSharpFunc<ChatMessageCommon, Unit>> innerFunction;

            internal BoolMessageActionFactory(FSharpFunc<bool, FSharpFunc<ChatMessageCommon, Unit>> innerFunction)
            {
                this.innerFunction = innerFunction;
            }

            public override FSharpFunc<ChatMessageCommon, Unit> Invoke(bool flag)
            {
                FSharpFunc<ChatMessageCommon, Unit> action = innerFunction.Invoke(flag);
                return new ChatMessageActionWrapper(action);
            }
        }

        /// <summary>
        /// Drops one message from the page's selection list, which the selected-messages loader
        /// reads when it runs.
        /// </summary>
        [Serializable]
        internal sealed class ChatMessageRemover : FSharpFunc<ChatMessageCommon, Unit>
        {
            public ChatModel model;

            internal ChatMessageRemover(ChatModel model)
            {
                this.model = model;
            }

            public override Unit Invoke(ChatMessageCommon msg)
            {
                // List.Remove deletes only the first entry equal to msg and does nothing if msg is
                // not selected.
                model.selectedMessages.Remove(msg);
                return null;
            }
        }

        /// <summary>
        /// Predicate that selects messages whose Id equals the id captured at construction.
        /// </summary>
        [Serializable]
        internal sealed class ChatMessageIdMatcher : FSharpFunc<ChatMessageCommon, bool>
        {
            public long id;

            internal ChatMessageIdMatcher(long id)
            {
                this.id = id;
            }

            public override bool Invoke(ChatMessageCommon m)
            {
                // This matches on Id, the same field the loader sends to storage as a message
                // id, so both sides must keep using that field.
                return m.Id == id;
            }
        }

        [Serializable]
        internal sealed partial class MessageIdHandler : FSharpFunc<long, Unit>
        {
            /// <summary>
            /// Chat model whose state the id handler works on.
            /// </summary>
            public ChatModel model;
        }
    }
}
