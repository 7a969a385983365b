/*
 * Builds the function objects and lazy sequences behind a group-creation page. Group creation runs
 * as a chain of F# asyncs: CreateGroupAction validates the model, collects the member ids and the
 * trimmed name, and awaits prepareCreateChatMessage. BindContinuation then passes the prepared
 * message to CreateChatFunc, which executes the request on the current shared client.
 * FoundPeersSequence writes each found user into model.FilteredUsers as it is enumerated, and
 * UserNameLookup later reads names back from that same dictionary. ViewElementSequence yields the
 * photo placeholder only while no image is selected, and the setter classes each write one
 * PancakeView attribute into a shared AttributesBuilder.
 */
using System;
using System.Collections.Generic;
using Fabulous;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Control;
using Microsoft.FSharp.Core;
using Microsoft.FSharp.Core.CompilerServices;
using Xamarin.Forms;
using Xamarin.Forms.PancakeView;
using static Fabulous.Messenger.PancakeView.PancakeViewExtensions;
using MtProto.Api.Scheme.Common;
using GradientStopCollection = Xamarin.Forms.PancakeView.GradientStopCollection;

namespace Messenger
{
    public static partial class CreateGroupPage
    {
        internal sealed partial class CreateChatFunc : FSharpFunc<MtProto.Api.Scheme.Params.Messages_CreateChat, FSharpAsync<FSharpList<FSharpList<FSharpFunc<FSharpFunc<Message, Unit>, Unit>>>>>
        {
            /// <summary>
            /// Wraps the raw createChat call with HandleCreatedChatUpdates so its updates pass
            /// through choose. It then executes the request and hands the outcome to
            /// CreateChatResultToMessage.
            /// </summary>
            public override FSharpAsync<FSharpList<FSharpList<FSharpFunc<FSharpFunc<Message, Unit>, Unit>>>> Invoke(MtProto.Api.Scheme.Params.Messages_CreateChat createChat)
            {
                var request = MtProto.Client.Client.Request.map(new HandleCreatedChatUpdates(choose), MtProto.Client.Api.Messages.createChatRaw(createChat));
                // The client is read from Shared.Client.current each time Invoke runs, so the
                // client current at that moment is used, not one captured earlier.
                var client = Shared.Client.current;
                var result = MtProto.Client.Client.Request.executeAsync(client, request);
                var continuation = new CreateChatResultToMessage();
                // BindCreateChatResult joins the request result to the continuation, and MakeAsync
                // keeps that step inside the returned async.
                return AsyncPrimitives.MakeAsync(new BindCreateChatResult(result, continuation));
            }
        }

        /// <summary>
        /// Performs one async bind on request: awaits computation, feeds its Messages_CreateChat to
        /// binder, and continues on the caller's activation.
        /// </summary>
        internal sealed class BindContinuation : FSharpFunc<AsyncActivation<FSharpList<FSharpList<FSharpFunc<FSharpFunc<Message, Unit>, Unit>>>>, AsyncReturn>
        {
            public FSharpAsync<MtProto.Api.Scheme.Params.Messages_CreateChat> computation;
            public FSharpFunc<MtProto.Api.Scheme.Params.Messages_CreateChat, FSharpAsync<FSharpList<FSharpList<FSharpFunc<FSharpFunc<Message, Unit>, Unit>>>>> binder;

            internal BindContinuation(FSharpAsync<MtProto.Api.Scheme.Params.Messages_CreateChat> computation, FSharpFunc<MtProto.Api.Scheme.Params.Messages_CreateChat, FSharpAsync<FSharpList<FSharpList<FSharpFunc<FSharpFunc<Message, Unit>, Unit>>>>> binder)
            {
                this.computation = computation;
                this.binder = binder;
            }

            public override AsyncReturn Invoke(AsyncActivation<FSharpList<FSharpList<FSharpFunc<FSharpFunc<Message, Unit>, Unit>>>> ctxt)
            {
                // Bind runs computation first, so binder, and with it the network request, only
                // starts once the message preparation has produced a value.
                return AsyncPrimitives.Bind(ctxt, computation, binder);
            }
        }

        /// <summary>
        /// Invoked with unit when the user asks to create the group; the async it returns yields
        /// lists of commands taking a Message dispatcher.
        /// </summary>
        internal sealed class CreateGroupAction : FSharpFunc<Unit, FSharpAsync<FSharpList<FSharpList<FSharpFunc<FSharpFunc<Message, Unit>, Unit>>>>>
        {
            public Model model;

            internal CreateGroupAction(Model model)
            {
                this.model = model;
            }

            public override FSharpAsync<FSharpList<FSharpList<FSharpFunc<FSharpFunc<Message, Unit>, Unit>>>> Invoke(Unit unitVar)
            {
                // An invalid model sends nothing: the async yields a list holding one empty
                // command list, so the caller still gets a well-formed result.
                if (!model.IsValid)
                {
                    var noCommands = FSharpList<FSharpList<FSharpFunc<FSharpFunc<Message, Unit>, Unit>>>.Cons(
                        FSharpList<FSharpFunc<FSharpFunc<Message, Unit>, Unit>>.Empty,
                        FSharpList<FSharpList<FSharpFunc<FSharpFunc<Message, Unit>, Unit>>>.Empty);
                    return AsyncPrimitives.MakeAsync(new ReturnCommands(noCommands));
                }

                // Each selected id is converted from long to int by UserIdToInt before being sent.
                IEnumerable<int> selectedIds = SeqModule.Map<long, int>(new UserIdToInt(), model.SelectedUserIds);
                // The own id goes first. For example, self id 10 and selected ids 20 and 30 give
                // userIds 10, 20, 30, with the selected part in SelectedUserIds enumeration order.
                FSharpList<int> selfId = FSharpList<int>.Cons(Shared.Config.Current.SelfId, FSharpList<int>.Empty);
                IEnumerable<int> userIds = SeqModule.Append(selfId, selectedIds);
                var choose = new KeepUpdates();
                // Surrounding whitespace is removed before sending, so "  Team " is sent as
                // "Team".
                string groupName = model.GroupName.Trim();
                FSharpAsync<MtProto.Api.Scheme.Params.Messages_CreateChat> createChat = Shared.Messages.prepareCreateChatMessage(userIds, groupName);
                // The prepared message is bound to CreateChatFunc, so the create request is only
                // issued after prepareCreateChatMessage completes.
                return AsyncPrimitives.MakeAsync(new BindContinuation(createChat, new CreateChatFunc(choose)));
            }
        }

        /// <summary>
        /// A resumable sequence with a side effect. Each found user is written into model.FilteredUsers as
        /// it is yielded, so nothing is stored until the sequence is enumerated. States: 0 means
        /// not started, 1 means the enumerator is open, 2 means a value was just yielded, and 3
        /// means finished.
        /// </summary>
        internal sealed class FoundPeersSequence : GeneratedSequenceBase<Shared.Storage.Types.PeerData>
        {
            public Model model;
            /// <summary>
            /// The source array is walked again from the start by each fresh enumerator.
            /// </summary>
            public UserEntry[] foundPeers;
            public IEnumerator<UserEntry> enumerator;
            public int resumePoint;
            public Shared.Storage.Types.PeerData current;

            public FoundPeersSequence(Model model, UserEntry[] foundPeers, IEnumerator<UserEntry> enumerator, int resumePoint, Shared.Storage.Types.PeerData current)
            {
                this.model = model;
                this.foundPeers = foundPeers;
                this.enumerator = enumerator;
                this.resumePoint = resumePoint;
                this.current = current;
            }

            /// <summary>
            /// Returns 1 with the peer in current when a value is produced, and 0 at the end; next
            /// is never set. With two entries, the calls go: open and yield the first (state 2),
            /// yield the second, then MoveNext fails, the enumerator is disposed and 0 is returned.
            /// </summary>
            public override int GenerateNext(ref IEnumerable<Shared.Storage.Types.PeerData> next)
            {
                if (resumePoint != 1 && resumePoint != 3)
                {
                    if (resumePoint != 2)
                    {
                        // Only state 0 reaches here, so the inner enumerator is opened once per
                        // enumeration.
                        IEnumerable<UserEntry> entries = foundPeers;
                        enumerator = entries.GetEnumerator();
                        resumePoint = 1;
                    }

                    if (enumerator.MoveNext())
                    {
                        UserEntry userEntry = enumerator.Current;
                        Shared.Storage.Types.PeerData peer = Shared.Storage.Types.PeerData.OfUserEntry(userEntry);
                        // The indexer overwrites by id, so a duplicate id keeps the last entry
                        // seen. Nothing here removes entries from earlier enumerations.
                        model.FilteredUsers[peer.Id] = new CreateGroupUserItem(peer, userEntry.Status);
                        resumePoint = 2;
                        current = peer;
                        return 1;
                    }
                }

                // Once state 3 is reached this block is skipped, so the inner enumerator is
                // disposed at most once along this path.
                if (resumePoint != 3)
                {
                    resumePoint = 3;
                    enumerator?.Dispose();
                    enumerator = null;
                }

                current = default;
                return 0;
            }

            /// <summary>
            /// The loop makes one pass. State 3 is set before Dispose, so a throwing Dispose still
            /// ends the loop, and its exception is rethrown afterwards.
            /// </summary>
            public override void Close()
            {
                Exception error = null;
                while (resumePoint != 3)
                {
                    try
                    {
                        if (resumePoint == 1 || resumePoint == 2)
                        {
                            resumePoint = 3;
                            enumerator?.Dispose();
                        }
                        resumePoint = 3;
                        current = default;
                    }
                    catch (Exception e)
                    {
                        error = e;
                    }
                }

                if (error != null)
                {
                    throw error;
                }
            }

            /// <summary>
            /// Only an open inner enumerator (state 1 or 2) needs closing; an unstarted or finished
            /// sequence has nothing to release.
            /// </summary>
            public override bool CheckClose => resumePoint != 0 && resumePoint != 3;

            public override Shared.Storage.Types.PeerData LastGenerated => current;

            /// <summary>
            /// Each fresh enumerator starts from state 0, so enumerating again repeats the writes
            /// into model.FilteredUsers.
            /// </summary>
            public override IEnumerator<Shared.Storage.Types.PeerData> GetFreshEnumerator()
            {
                return new FoundPeersSequence(model, foundPeers, null, 0, default);
            }
        }

        /// <summary>
        /// Projects a peer to its Id, for use as a key selector.
        /// </summary>
        internal sealed class PeerIdSelector : FSharpFunc<Shared.Storage.Types.PeerData, long>
        {
            internal PeerIdSelector()
            {
            }

            public override long Invoke(Shared.Storage.Types.PeerData peer)
            {
                return peer.Id;
            }
        }

        /// <summary>
        /// Projects a peer to its title's full name, for display or sorting.
        /// </summary>
        internal sealed class PeerTitleSelector : FSharpFunc<Shared.Storage.Types.PeerData, string>
        {
            internal PeerTitleSelector()
            {
            }

            public override string Invoke(Shared.Storage.Types.PeerData peer)
            {
                return peer.Title.Fullname;
            }
        }

        /// <summary>
        /// Keeps the status from a (status, action) pair and drops the action.
        /// </summary>
        internal sealed class UserStatusSelector : FSharpFunc<Tuple<UserStatus, SendMessageAction>, UserStatus>
        {
            internal UserStatusSelector()
            {
            }

            public override UserStatus Invoke(Tuple<UserStatus, SendMessageAction> tupledArg)
            {
                return tupledArg.Item1;
            }
        }

        /// <summary>
        /// Resolves a user id to a display name using only users already recorded in
        /// model.FilteredUsers.
        /// </summary>
        internal sealed class UserNameLookup : FSharpFunc<long, string>
        {
            public Model model;

            internal UserNameLookup(Model model)
            {
                this.model = model;
            }

            public override string Invoke(long id)
            {
                // tryFind gives None, which F# represents as null, for an unknown id; that case
                // returns an empty string instead of throwing.
                FSharpOption<CreateGroupUserItem> item = Dictionary.tryFind(id, model.FilteredUsers);
                if (item != null)
                {
                    return item.Value.Peer.Title.Fullname;
                }
                return string.Empty;
            }
        }

        internal sealed class ViewElementSequence : GeneratedSequenceBase<ViewElement>
        {
            public Model model;
            public int resumePoint;
            public ViewElement current;

            public ViewElementSequence(Model model, int resumePoint, ViewElement current)
            {
                this.model = model;
                this.resumePoint = resumePoint;
                this.current = current;
            }

            /// <summary>
            /// SelectedImage is checked when enumeration runs, not when the sequence is built. On
            /// the first call, state 1 is set and 2 is returned with next holding the placeholder;
            /// the following call finds state 1 and ends.
            /// </summary>
            public override int GenerateNext(ref IEnumerable<ViewElement> next)
            {
                // When model.SelectedImage is null, the elements from photoPlaceholder(null) are spliced in once.
                // Otherwise the sequence is empty.
                if (resumePoint != 1 && resumePoint != 2 && model.SelectedImage == null)
                {
                    resumePoint = 1;
                    next = photoPlaceholder(null);
                    return 2;
                }

                // Reached on any later call or when an image is selected: the sequence reports its
                // end with 0.
                resumePoint = 2;
                current = null;
                return 0;
            }

            public override void Close()
            {
                resumePoint = 2;
            }

            /// <summary>
            /// No inner enumerator is ever held, so there is never anything to close.
            /// </summary>
            public override bool CheckClose => false;

            public override ViewElement LastGenerated => current;

            public override IEnumerator<ViewElement> GetFreshEnumerator()
            {
                return new ViewElementSequence(model, 0, null);
            }
        }

        /// <summary>
        /// Adds the background gradient angle under backgroundGradientAngleKey in the shared
        /// builder. Like the other setters, it returns null as F# unit.
        /// </summary>
        internal sealed class BackgroundGradientAngleSetter : FSharpFunc<int, Unit>
        {
            public AttributesBuilder attribs;

            internal BackgroundGradientAngleSetter(AttributesBuilder attribs)
            {
                this.attribs = attribs;
            }

            public override Unit Invoke(int v)
            {
                // The builder is shared by reference with whoever created this setter, so the
                // value lands in that caller's attribute set.
                attribs.Add(backgroundGradientAngleKey, v);
                return null;
            }
        }

        /// <summary>
        /// Adds the background gradient stops under their attribute key in the shared builder.
        /// </summary>
        internal sealed class BackgroundGradientStopsSetter : FSharpFunc<GradientStopCollection, Unit>
        {
            public AttributesBuilder attribs;

            internal BackgroundGradientStopsSetter(AttributesBuilder attribs)
            {
                this.attribs = attribs;
            }

            public override Unit Invoke(GradientStopCollection v)
            {
                attribs.Add(backgroundGradientStopsAttribKey, v);
                return null;
            }
        }

        /// <summary>
        /// Adds the border colour under borderColorAttribKey in the shared builder.
        /// </summary>
        internal sealed class BorderColorSetter : FSharpFunc<Color, Unit>
        {
            public AttributesBuilder attribs;

            internal BorderColorSetter(AttributesBuilder attribs)
            {
                this.attribs = attribs;
            }

            public override Unit Invoke(Color v)
            {
                attribs.Add(borderColorAttribKey, v);
                return null;
            }
        }

        /// <summary>
        /// Adds the border gradient angle under borderGradientAngleAttribKey in the shared builder.
        /// </summary>
        internal sealed class BorderGradientAngleSetter : FSharpFunc<int, Unit>
        {
            public AttributesBuilder attribs;

            internal BorderGradientAngleSetter(AttributesBuilder attribs)
            {
                this.attribs = attribs;
            }

            public override Unit Invoke(int v)
            {
                attribs.Add(borderGradientAngleAttribKey, v);
                return null;
            }
        }

        /// <summary>
        /// Adds the border gradient stops under borderGradientStopsAttribKey in the shared builder.
        /// </summary>
        internal sealed class BorderGradientStopsSetter : FSharpFunc<GradientStopCollection, Unit>
        {
            public AttributesBuilder attribs;

            internal BorderGradientStopsSetter(AttributesBuilder attribs)
            {
                this.attribs = attribs;
            }

            public override Unit Invoke(GradientStopCollection v)
            {
                attribs.Add(borderGradientStopsAttribKey, v);
                return null;
            }
        }

        /// <summary>
        /// Adds the border dash pattern under borderDashPatternAttribKey in the shared builder.
        /// </summary>
        internal sealed class BorderDashPatternSetter : FSharpFunc<DashPattern, Unit>
        {
            public AttributesBuilder attribs;

            internal BorderDashPatternSetter(AttributesBuilder attribs)
            {
                this.attribs = attribs;
            }

            public override Unit Invoke(DashPattern v)
            {
                attribs.Add(borderDashPatternAttribKey, v);
                return null;
            }
        }
    }
}
