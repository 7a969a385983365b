/*
 * Turns a draft's raw text into parsed text plus formatting entities, and sends or clears that
 * draft on the server. formatDraft runs MessageEntityParser over the message, then resolves each
 * mention to a user id one at a time. It looks the username up first and falls back to a contact
 * search that also stores the users it finds. It then merges the resolved mentions with the parsed
 * entities, sorted by offset through sortBy. sendDraft picks between clearing and saving, and logs
 * request errors instead of raising them.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Control;
using Microsoft.FSharp.Core;
using MtProto.Api.Scheme.Common;
using MtProto.Api.Scheme.Params;
using static MtProto.Client.Client;
using Messenger.Shared.MessageEntity;

namespace Messenger
{
    /// <summary>
    /// Static module holding the draft helpers; the private members below wrap C# delegates so the
    /// F# async builder can compose the steps.
    /// </summary>
    [RequireQualifiedAccess]
    [CompilationMapping(SourceConstructFlags.Module)]
    public static class DraftApi
    {
        /// <summary>
        /// Source tag passed to every Log.kprintf call in sendDraft.
        /// </summary>
        [Literal]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal const string Tag = "Messenger/DraftApi";

        private static FSharpAsyncBuilder AsyncBuilder => ExtraTopLevelOperators.DefaultAsyncBuilder;

        /// <summary>
        /// Adapts a C# Func into the FSharpFunc that the async builder's Bind, Delay and the
        /// collection modules expect.
        /// </summary>
        private static FSharpFunc<T, TResult> Fun<T, TResult>(Func<T, TResult> f) =>
            FSharpFunc<T, TResult>.FromConverter(x => f(x));

        /// <summary>
        /// Sequences two asyncs: the binder sees the first computation's result and supplies the
        /// next computation.
        /// </summary>
        private static FSharpAsync<TResult> Bind<T, TResult>(FSharpAsync<T> computation, Func<T, FSharpAsync<TResult>> binder) =>
            AsyncBuilder.Bind(computation, Fun(binder));

        /// <summary>
        /// Wraps the generator so it only runs when the returned async is started, not when Delay
        /// is called.
        /// </summary>
        private static FSharpAsync<T> Delay<T>(Func<FSharpAsync<T>> generator) =>
            AsyncBuilder.Delay(Fun<Unit, FSharpAsync<T>>(_ => generator()));

        /// <summary>
        /// Returns the start offset of any entity variant, used as the sort key for entity arrays.
        /// Each branch casts to the case matching the tag and reads Offset from its payload.
        /// </summary>
        public static int sortBy(MessageEntity entity)
        {
            switch (entity.Tag)
            {
                case 0:
                    var item1 = (MessageEntity.MessageEntityUnknown) entity;
                    return (item1.Item).Offset;

                case 1:
                    var item2 = (MessageEntity.MessageEntityMention) entity;
                    return (item2.Item).Offset;

                case 2:
                    var item3 = (MessageEntity.MessageEntityHashtag) entity;
                    return (item3.Item).Offset;

                case 3:
                    var item4 = (MessageEntity.MessageEntityBotCommand) entity;
                    return (item4.Item).Offset;

                case 5:
                    var item6 = (MessageEntity.MessageEntityEmail) entity;
                    return (item6.Item).Offset;

                case 6:
                    var item7 = (MessageEntity.MessageEntityBold) entity;
                    return (item7.Item).Offset;

                case 7:
                    var item8 = (MessageEntity.MessageEntityItalic) entity;
                    return (item8.Item).Offset;

                case 8:
                    var item9 = (MessageEntity.MessageEntityCode) entity;
                    return (item9.Item).Offset;

                case 9:
                    var item10 = (MessageEntity.MessageEntityPre) entity;
                    return (item10.Item).Offset;

                case 10:
                    var item11 = (MessageEntity.MessageEntityTextUrl) entity;
                    return (item11.Item).Offset;

                case 11:
                    var item12 = (MessageEntity.MessageEntityMentionName) entity;
                    return (item12.Item).Offset;

                case 12:
                    var item13 = (MessageEntity.InputMessageEntityMentionName) entity;
                    return (item13.Item).Offset;

                case 13:
                    var item14 = (MessageEntity.MessageEntityPhone) entity;
                    return (item14.Item).Offset;

                case 14:
                    var item15 = (MessageEntity.MessageEntityCashtag) entity;
                    return (item15.Item).Offset;

                case 15:
                    var item16 = (MessageEntity.MessageEntityUnderline) entity;
                    return (item16.Item).Offset;

                case 16:
                    var item17 = (MessageEntity.MessageEntityStrike) entity;
                    return (item17.Item).Offset;

                case 17:
                    var item18 = (MessageEntity.MessageEntityBlockquote) entity;
                    return (item18.Item).Offset;

                // Tag 4 and any tag not listed above both take the Url branch.
                case 4:
                default:
                    var item5 = (MessageEntity.MessageEntityUrl) entity;
                    return (item5.Item).Offset;
            }
        }


        /// Sort the entities indexes by offset
        public static int[] sortIndexes(MessageEntity[] entities) =>
            ArrayModule.SortBy(Fun<int, int>(idx => sortBy(entities[idx])),
                entities.Length > 0 ? SeqModule.ToArray(Operators.CreateSequence(Operators.OperatorIntrinsics.RangeInt32(0, 1, entities.Length - 1))) : new int[0]);

        /// Sort the entities by offset
        internal static MessageEntity[] sortEntities(MessageEntity[] entities) =>
            ArrayModule.SortBy(Fun<MessageEntity, int>(entity => sortBy(entity)), entities);


        /// Parse and resolve text entities
        public static FSharpAsync<DraftMessageEntry> formatDraft(DraftMessageEntry draft, MtProtoClient client)
        {
            // Parsing runs at once when formatDraft is called; only the mention lookups below wait
            // until the returned async is started.
            Tuple<string, MessageEntity[], MessageEntityMentionName[]> data = MessageEntityParser.format(draft.Message);

            var text = data.Item1;

            var mentions = data.Item3;

            var entities = data.Item2;

            return Delay(() =>
            {
                // Produces None when no entities remain, or Some with all entities sorted by
                // offset.
                var entitiesComputation = Delay(() =>
                {
                    // Shared by every mention iteration. AsyncBuilder.For runs the iterations one
                    // after another, so the adds do not overlap.
                    List<MessageEntity> entitiesToAdd = new List<MessageEntity>(0);

                    // A mention that matches no user adds nothing, so it is left out of the final
                    // entity list.
                    var resolveMentions = AsyncBuilder.For(mentions, Fun<MessageEntityMentionName, FSharpAsync<Unit>>(mention =>
                    {
                        // Offset and Length index into the parsed text, not into draft.Message.
                        // For mention (6, 4) in "hello @bob x", the substring is "@bob".
                        var username = text.Substring(mention.Offset, mention.Length);

                        return Bind(HyperLinkModule.resolvePeerUsername(username), resolved =>
                        {
                            // The direct lookup is used only if it succeeded and the Peer call on
                            // its id gives a non-null value. Otherwise control falls through to
                            // the contact search.
                            if ((resolved.IsOk) && ((object) Shared.SystemTypes.Peer.__n6d65a289540a1265b1b8f8af(resolved.ResultValue.Id) != null))
                            {
                                entitiesToAdd.Add(MessageEntity.NewMessageEntityMentionName(new MessageEntityMentionName(mention.Offset, mention.Length, Shared.SystemTypes.Peer.getId(resolved.ResultValue.Id))));
                                return AsyncBuilder.Zero();
                            }

                            // Asks for at most two matches; only the first one is used for the
                            // mention.
                            return Bind(Shared.Contacts.searchUsers(username, 2, client), users =>
                            {
                                var user = SeqModule.TryHead(users);

                                // All users found are stored as users and as peer data before the
                                // mention entity is built, whether or not one gets used.
                                return Bind(Shared.Storage.User.storeAsync(users), _ =>
                                    Bind(Shared.Storage.PeerData.storeAsync(SeqModule.Map(Fun<UserEntry, Shared.Storage.Types.PeerData>(Shared.Storage.Types.PeerData.OfUserEntry), users)), __ =>
                                    {
                                        // Adds a mention entity only when the search returned a
                                        // first user; an empty result adds nothing.
                                        OptionModule.Iterate(Fun<UserEntry, Unit>(found =>
                                        {
                                            entitiesToAdd.Add(MessageEntity.NewMessageEntityMentionName(new MessageEntityMentionName(mention.Offset, mention.Length, found.Id)));
                                            return null;
                                        }), user);
                                        return AsyncBuilder.Zero();
                                    }));
                            });
                        });
                    }));

                    return Bind(resolveMentions, _ => Delay(() =>
                    {
                        // Resolved mentions come first in the sequence and the parsed entities
                        // after, then everything is sorted by offset. Example: mention at offset 6
                        // and bold at 0 gives [bold, mention].
                        var sorted = ArrayModule.SortBy(Fun<MessageEntity, int>(x => sortBy(x)), ArrayModule.OfSeq(SeqModule.Append(entitiesToAdd, entities)));

                        FSharpOption<MessageEntity[]> opt = default;

                        // An empty array maps to None, so a draft with no entities carries no
                        // empty entity list.
                        if (sorted.Length > 0)
                        {
                            opt = FSharpOption<MessageEntity[]>.Some(sorted);
                        }

                        return AsyncBuilder.Return(opt);
                    }));
                });

                return Bind(entitiesComputation, entities2 =>
                {
                    // Keeps NoWebpage, ReplyToMsgId and Date from the input, and swaps in the
                    // parsed text and the merged entities.
                    var updatedDraft = new DraftMessageEntry(draft.NoWebpage, draft.ReplyToMsgId, text, entities2, draft.Date);

                    return AsyncBuilder.Return(updatedDraft);
                });
            });
        }



        /// <summary>
        /// Either clears the peer's draft or saves it on the server, based on whether it has
        /// content. Failures are only logged; the returned async completes normally either way.
        /// </summary>
        public static FSharpAsync<Unit> sendDraft(long peerId, DraftMessageEntry draft, MtProtoClient client)
        {
            return Delay(() =>
                Bind(Shared.Storage.Peer.toInputPeerAsync(peerId), inputPeer =>
                {
                    // A draft counts as empty only when it has no text and no reply target. A
                    // reply with empty text is still saved.
                    if ((draft.Message == string.Empty) && (draft.ReplyToMsgId == null))
                    {
                        // The stored draft is deleted before the server request, so it is gone
                        // locally even if the clear request then fails.
                        return Bind(Shared.Storage.DraftMessage.delete(peerId, false), _ =>
                        {
                            // Same field order as saveRequest below: the flag is true and the
                            // reply, text and entities are all empty.
                            var clearRequest = new Messages_SaveDraft(true, null, inputPeer, string.Empty, null);

                            return Bind(Request.executeAsync(client, MtProto.Client.Api.Messages.saveDraftRaw(clearRequest)), res =>
                            {
                                // The error is logged and the async completes as if it had
                                // succeeded.
                                if (res.IsError)
                                {
                                    Log.kprintf<FSharpFunc<RequestError, Unit>>(DraftApi.Tag, new PrintfFormat<FSharpFunc<RequestError, Unit>, Unit, string, Unit, RequestError>("Failed to clear draft: %A"), Log.LogType.Error)
                                        .Invoke(res.ErrorValue);
                                    return AsyncBuilder.Zero();
                                }

                                Log.kprintf<FSharpFunc<bool, Unit>>(DraftApi.Tag, new PrintfFormat<FSharpFunc<bool, Unit>, Unit, string, Unit, bool>("Cleared draft: %b"), Log.LogType.Trace)
                                    .Invoke(MtProto.Api.Scheme.Common.Bool.toBoolean(res.ResultValue));
                                return AsyncBuilder.Zero();
                            });
                        });
                    }

                    // Sends the draft text and entities as they are, so callers wanting parsed
                    // formatting must run formatDraft first.
                    var saveRequest = new Messages_SaveDraft(draft.NoWebpage, draft.ReplyToMsgId, inputPeer, draft.Message, draft.Entities);

                    return Bind(Request.executeAsync(client, MtProto.Client.Api.Messages.saveDraftRaw(saveRequest)), res =>
                    {
                        // On failure the stored draft is not marked sent, which leaves it in the
                        // same state as before the request.
                        if (res.IsError)
                        {
                            Log.kprintf<FSharpFunc<RequestError, Unit>>(DraftApi.Tag, new PrintfFormat<FSharpFunc<RequestError, Unit>, Unit, string, Unit, RequestError>("Failed to save draft: %A"), Log.LogType.Error)
                                .Invoke(res.ErrorValue);
                            return AsyncBuilder.Zero();
                        }

                        var saved = res.ResultValue;

                        // Marks the stored draft as sent only after the server accepted the save.
                        return Bind(Shared.Storage.DraftMessage.setSent(peerId), _ =>
                        {
                            // The logged copy replaces the message text with "<private>", so the
                            // trace shows the flags and entities but not what the user typed.
                            Log.kprintf<FSharpFunc<bool, FSharpFunc<DraftMessageEntry, Unit>>>(DraftApi.Tag, new PrintfFormat<FSharpFunc<bool, FSharpFunc<DraftMessageEntry, Unit>>, Unit, string, Unit, Tuple<bool, DraftMessageEntry>>("Set draft: %b, %A"), Log.LogType.Trace)
                                .Invoke(MtProto.Api.Scheme.Common.Bool.toBoolean(saved))
                                .Invoke(new DraftMessageEntry(draft.NoWebpage, draft.ReplyToMsgId, "<private>", draft.Entities, draft.Date));
                            return AsyncBuilder.Zero();
                        });
                    });
                }));
        }
    }
}
