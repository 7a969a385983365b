/*
 * Function objects that back two kinds of async work on the profile page: finding a link to share
 * for a chat or channel, and assembling the CommunicationInfo for a chat or channel. Each
 * Bind-style class pairs an FSharpAsync with a builder and runs them through AsyncPrimitives.Bind,
 * so the builder receives the awaited result. Each builder computes its value synchronously and
 * returns it through MakeAsync, wrapped in a Continue-style class that reports success at once.
 * ChatInviteLinkComputation prefers an exported invite link. For a channel without one, it binds
 * the stored channel to ChannelUrlBuilder to form a prefix-plus-username URL.
 */
using System;
using System.Collections.Generic;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Control;
using Microsoft.FSharp.Core;
using MtProto.Api.Scheme.Common;
using Messenger.Models.ChatPage;
using static Messenger.Shared.SystemTypes;

namespace Messenger.CommunicationProfile.Profile
{
    public static partial class CommunicationProfilePage
    {
        internal sealed partial class ContinueWithNoUrl : FSharpFunc<AsyncActivation<FSharpOption<string>>, AsyncReturn>
        {
            /// <summary>
            /// Holds the option to report. A null option is F# None, so the async finishes with no
            /// URL.
            /// </summary>
            internal ContinueWithNoUrl(FSharpOption<string> value)
            {
                this.value = value;
            }

            /// <summary>
            /// Calls the success continuation right away with the stored option, so the async
            /// completes synchronously with nothing awaited.
            /// </summary>
            public override AsyncReturn Invoke(AsyncActivation<FSharpOption<string>> ctxt) => ctxt.OnSuccess(value);
        }

        /// <summary>
        /// Projection used with OptionModule.Map to read MeUrlPrefix from the current configuration
        /// when one is present.
        /// </summary>
        internal sealed class MeUrlPrefixSelector : FSharpFunc<Config, string>
        {
            internal MeUrlPrefixSelector()
            {
            }

            public override string Invoke(Config c) => c.MeUrlPrefix;
        }

        /// <summary>
        /// Wraps a string-to-string function that already has its first argument applied, so the
        /// curried formatter's second argument can be supplied. Invoke just forwards to it.
        /// </summary>
        internal sealed class BoundStringFormatter : FSharpFunc<string, string>
        {
            public FSharpFunc<string, string> Formatter;

            internal BoundStringFormatter(FSharpFunc<string, string> formatter)
            {
                Formatter = formatter;
            }

            public override string Invoke(string text) => Formatter.Invoke(text);
        }

        /// <summary>
        /// Wraps the curried two-string formatter produced by PrintFormatToStringThen. Applying the
        /// first string yields a BoundStringFormatter that waits for the second.
        /// </summary>
        internal sealed class CurriedStringFormatter : FSharpFunc<string, FSharpFunc<string, string>>
        {
            public FSharpFunc<string, FSharpFunc<string, string>> Formatter;

            internal CurriedStringFormatter(FSharpFunc<string, FSharpFunc<string, string>> formatter)
            {
                Formatter = formatter;
            }

            public override FSharpFunc<string, string> Invoke(string text) => new BoundStringFormatter(Formatter.Invoke(text));
        }

        /// <summary>
        /// Completes successfully with the link that ChannelUrlBuilder built, passed in as Some.
        /// </summary>
        internal sealed class ContinueWithFormattedUrl : FSharpFunc<AsyncActivation<FSharpOption<string>>, AsyncReturn>
        {
            public FSharpOption<string> value;

            internal ContinueWithFormattedUrl(FSharpOption<string> value)
            {
                this.value = value;
            }

            public override AsyncReturn Invoke(AsyncActivation<FSharpOption<string>> ctxt) => ctxt.OnSuccess(value);
        }

        /// <summary>
        /// Turns an optional stored channel into its public link. The result is None when there is
        /// no channel or the username getter yields none; otherwise it is the configured prefix
        /// followed by the username.
        /// </summary>
        internal sealed class ChannelUrlBuilder : FSharpFunc<FSharpOption<Channel>, FSharpAsync<FSharpOption<string>>>
        {
            internal ChannelUrlBuilder()
            {
            }

            public override FSharpAsync<FSharpOption<string>> Invoke(FSharpOption<Channel> channel)
            {
                // Bind folds both a missing channel and a missing username into the single null
                // (None) check below.
                var username = OptionModule.Bind<Channel, string>(new ChannelUsernameGetter(), channel);
                if (username == null)
                    return AsyncPrimitives.MakeAsync<FSharpOption<string>>(new ContinueWithNoUrl(null));

                // Falls back to an empty prefix when no configuration is loaded, in which case the
                // link is just the bare username.
                var prefix = OptionModule.DefaultValue<string>(string.Empty, OptionModule.Map<Config, string>(new MeUrlPrefixSelector(), Messenger.Shared.Config.Current.Configuration));
                // The %s%s format joins prefix and username with nothing between them. For prefix
                // "p/" and username "news" the link is "p/news".
                var format = new PrintfFormat<FSharpFunc<string, FSharpFunc<string, string>>, Unit, string, string, Tuple<string, string>>("%s%s");
                var formatter = new CurriedStringFormatter(PrintfModule.PrintFormatToStringThen<FSharpFunc<string, FSharpFunc<string, string>>>(format));
                // InvokeFast applies both curried arguments in one call: the prefix first, then
                // the username taken from the option already checked to be Some.
                var link = FSharpFunc<string, string>.InvokeFast<string>(formatter, prefix, username.Value);
                return AsyncPrimitives.MakeAsync<FSharpOption<string>>(new ContinueWithFormattedUrl(FSharpOption<string>.Some(link)));
            }
        }

        /// <summary>
        /// Runs the channel lookup and feeds its result to the binder through AsyncPrimitives.Bind,
        /// so the URL is built only after the lookup completes.
        /// </summary>
        internal sealed class ChannelUrlBinding : FSharpFunc<AsyncActivation<FSharpOption<string>>, AsyncReturn>
        {
            public FSharpAsync<FSharpOption<Channel>> computation;
            public FSharpFunc<FSharpOption<Channel>, FSharpAsync<FSharpOption<string>>> binder;

            internal ChannelUrlBinding(FSharpAsync<FSharpOption<Channel>> computation, FSharpFunc<FSharpOption<Channel>, FSharpAsync<FSharpOption<string>>> binder)
            {
                this.computation = computation;
                this.binder = binder;
            }

            public override AsyncReturn Invoke(AsyncActivation<FSharpOption<string>> ctxt) =>
                AsyncPrimitives.Bind<FSharpOption<string>, FSharpOption<Channel>>(ctxt, computation, binder);
        }

        /// <summary>
        /// Completes successfully with the invite link taken from a channel's exported invite.
        /// </summary>
        internal sealed class ContinueWithInviteLink : FSharpFunc<AsyncActivation<FSharpOption<string>>, AsyncReturn>
        {
            public FSharpOption<string> value;

            internal ContinueWithInviteLink(FSharpOption<string> value)
            {
                this.value = value;
            }

            public override AsyncReturn Invoke(AsyncActivation<FSharpOption<string>> ctxt) => ctxt.OnSuccess(value);
        }

        /// <summary>
        /// Produces the link shown for a chat or channel from its optional full record, using the
        /// id only for the channel fallback. Because it takes Unit, the work runs only when the
        /// function is invoked.
        /// </summary>
        internal sealed class ChatInviteLinkComputation : FSharpFunc<Unit, FSharpAsync<FSharpOption<string>>>
        {
            public int id;
            public FSharpOption<ChatFull> full;

            internal ChatInviteLinkComputation(int id, FSharpOption<ChatFull> full)
            {
                this.id = id;
                this.full = full;
            }

            public override FSharpAsync<FSharpOption<string>> Invoke(Unit unitVar)
            {
                // A missing full record means no link, so the continuation is built with None.
                if (full == null)
                    return AsyncPrimitives.MakeAsync<FSharpOption<string>>(new UsernameSuccessContinuation(null));

                var chatFull = full.Value;
                // A basic chat only uses its exported invite. An empty invite gives None, with no
                // fallback to a username.
                if (chatFull is ChatFull.ChatFullEntry entry)
                {
                    var chatInvite = entry.Item.ExportedInvite;
                    if (chatInvite.IsChatInviteEmpty)
                        return AsyncPrimitives.MakeAsync<FSharpOption<string>>(new UsernameSuccessHandler(null));

                    // An invite that is not empty is cast as ChatInviteExported. Any other case
                    // would make this cast throw InvalidCastException.
                    var chatLink = ((ExportedChatInvite.ChatInviteExported)chatInvite).Item.Link;
                    return AsyncPrimitives.MakeAsync<FSharpOption<string>>(new UsernameSuccessReturn(FSharpOption<string>.Some(chatLink)));
                }

                // Anything that is not ChatFullEntry is cast as ChannelFull, so any other ChatFull
                // case throws here.
                var channelInvite = ((ChatFull.ChannelFull)chatFull).Item.ExportedInvite;
                // A channel without an exported invite falls back to its public username URL. That
                // needs the stored channel, so the lookup by id is bound to ChannelUrlBuilder.
                if (channelInvite.IsChatInviteEmpty)
                    return AsyncPrimitives.MakeAsync<FSharpOption<string>>(new ChannelUrlBinding(Messenger.Shared.Storage.Channel.getAsync(id), new ChannelUrlBuilder()));

                var channelLink = ((ExportedChatInvite.ChatInviteExported)channelInvite).Item.Link;
                return AsyncPrimitives.MakeAsync<FSharpOption<string>>(new ContinueWithInviteLink(FSharpOption<string>.Some(channelLink)));
            }
        }

        /// <summary>
        /// Key selector that returns a participant's Id.
        /// </summary>
        internal sealed class ParticipantIdSelector : FSharpFunc<CommunicationParticipant, int>
        {
            internal ParticipantIdSelector()
            {
            }

            public override int Invoke(CommunicationParticipant el) => el.Id;
        }

        /// <summary>
        /// Rebuilds one user's status entry for a given peer. The status is kept, but the stored
        /// action is dropped and replaced by what UserActionStatusManager currently reports for
        /// that peer and user.
        /// </summary>
        internal sealed class UserActionStatusMapper : FSharpFunc<KeyValuePair<int, Tuple<UserStatus, SendMessageAction>>, Tuple<int, Tuple<UserStatus, SendMessageAction>>>
        {
            public long peerId;

            internal UserActionStatusMapper(long peerId)
            {
                this.peerId = peerId;
            }

            public override Tuple<int, Tuple<UserStatus, SendMessageAction>> Invoke(KeyValuePair<int, Tuple<UserStatus, SendMessageAction>> entry)
            {
                var userId = entry.Key;
                var status = entry.Value.Item1;
                // Only Item1 of getAction's result is used; any other tuple item is discarded.
                var action = UserActionStatusManager.getAction(peerId, userId).Item1;
                return new Tuple<int, Tuple<UserStatus, SendMessageAction>>(userId, new Tuple<UserStatus, SendMessageAction>(status, action));
            }
        }

        /// <summary>
        /// Projects a participant to its Id. It is passed to the Participants constructor as the
        /// participant-to-Id function.
        /// </summary>
        internal sealed class ParticipantIdProjector : FSharpFunc<CommunicationParticipant, int>
        {
            internal ParticipantIdProjector()
            {
            }

            public override int Invoke(CommunicationParticipant x) => x.Id;
        }

        /// <summary>
        /// Completes the info async right away with a value computed beforehand.
        /// </summary>
        internal sealed class ContinueWithCommunicationInfo : FSharpFunc<AsyncActivation<CommunicationInfo>, AsyncReturn>
        {
            public CommunicationInfo value;

            internal ContinueWithCommunicationInfo(CommunicationInfo value)
            {
                this.value = value;
            }

            public override AsyncReturn Invoke(AsyncActivation<CommunicationInfo> ctxt) => ctxt.OnSuccess(value);
        }

        /// <summary>
        /// Builds the chat variant of CommunicationInfo from the loaded user statuses, refreshing
        /// each entry's action for this peer.
        /// </summary>
        internal sealed class ChatInfoBuilder : FSharpFunc<Dictionary<int, Tuple<UserStatus, SendMessageAction>>, FSharpAsync<CommunicationInfo>>
        {
            public long peerId;

            internal ChatInfoBuilder(long peerId)
            {
                this.peerId = peerId;
            }

            public override FSharpAsync<CommunicationInfo> Invoke(Dictionary<int, Tuple<UserStatus, SendMessageAction>> statuses)
            {
                // Mapped entries go into a new dictionary through Dictionary.ofSeq, and the input
                // dictionary is left unchanged. An empty input gives an empty status map.
                var status = Dictionary.ofSeq<int, Tuple<UserStatus, SendMessageAction>>(
                    SeqModule.Map<KeyValuePair<int, Tuple<UserStatus, SendMessageAction>>, Tuple<int, Tuple<UserStatus, SendMessageAction>>>(new UserActionStatusMapper(peerId), statuses));
                // The participant collection is built from only its Id projector, and the last
                // ChatInfo argument is fixed at 0.
                var info = CommunicationInfo.NewChat(new ChatInfo(status, new Participants<CommunicationParticipant>(new ParticipantIdProjector()), 0));
                return AsyncPrimitives.MakeAsync<CommunicationInfo>(new ContinueWithCommunicationInfo(info));
            }
        }

        /// <summary>
        /// Awaits the statuses computation, then passes the dictionary to the binder, which
        /// produces the CommunicationInfo.
        /// </summary>
        internal sealed class BindChatInfo : FSharpFunc<AsyncActivation<CommunicationInfo>, AsyncReturn>
        {
            public FSharpAsync<Dictionary<int, Tuple<UserStatus, SendMessageAction>>> computation;
            public FSharpFunc<Dictionary<int, Tuple<UserStatus, SendMessageAction>>, FSharpAsync<CommunicationInfo>> binder;

            internal BindChatInfo(FSharpAsync<Dictionary<int, Tuple<UserStatus, SendMessageAction>>> computation, FSharpFunc<Dictionary<int, Tuple<UserStatus, SendMessageAction>>, FSharpAsync<CommunicationInfo>> binder)
            {
                this.computation = computation;
                this.binder = binder;
            }

            public override AsyncReturn Invoke(AsyncActivation<CommunicationInfo> ctxt) =>
                AsyncPrimitives.Bind<CommunicationInfo, Dictionary<int, Tuple<UserStatus, SendMessageAction>>>(ctxt, computation, binder);
        }

        /// <summary>
        /// Reads a channel's optional username for use with OptionModule.Map.
        /// </summary>
        internal sealed class ChannelUsernameSelector : FSharpFunc<Channel, FSharpOption<string>>
        {
            internal ChannelUsernameSelector()
            {
            }

            public override FSharpOption<string> Invoke(Channel x) => x.Username;
        }

        /// <summary>
        /// Completes the channel-info async right away with the CommunicationInfo already built.
        /// </summary>
        internal sealed class ContinueWithChannelInfo : FSharpFunc<AsyncActivation<CommunicationInfo>, AsyncReturn>
        {
            public CommunicationInfo value;

            internal ContinueWithChannelInfo(CommunicationInfo value)
            {
                this.value = value;
            }

            public override AsyncReturn Invoke(AsyncActivation<CommunicationInfo> ctxt) => ctxt.OnSuccess(value);
        }

        /// <summary>
        /// Builds the channel variant of CommunicationInfo once the access hash is known, combining
        /// it with the channel id, the optional channel and the optional full record.
        /// </summary>
        internal sealed class ChannelInfoBuilder : FSharpFunc<FSharpOption<long>, FSharpAsync<CommunicationInfo>>
        {
            public int id;
            public FSharpOption<Channel> channel;
            public FSharpOption<ChannelFull> full;

            internal ChannelInfoBuilder(int id, FSharpOption<Channel> channel, FSharpOption<ChannelFull> full)
            {
                this.id = id;
                this.channel = channel;
                this.full = full;
            }

            public override FSharpAsync<CommunicationInfo> Invoke(FSharpOption<long> accessHash)
            {
                // A missing access hash becomes 0L, so an InputChannelEntry is built in every
                // case. For id 42 and None, the entry holds 42 and 0.
                var inputChannel = InputChannel.NewInputChannelEntry(new InputChannelEntry(id, OptionModule.DefaultValue<long>(0L, accessHash)));
                // Map gives Some(Username) when a channel is present, and DefaultValue flattens
                // the nested option. The result is None if either the channel or its username is
                // absent.
                var username = OptionModule.DefaultValue<FSharpOption<string>>(null, OptionModule.Map<Channel, FSharpOption<string>>(new ChannelUsernameSelector(), channel));
                var info = CommunicationInfo.NewChannel(new ChannelInfo(full, username, inputChannel));
                return AsyncPrimitives.MakeAsync<CommunicationInfo>(new ContinueWithChannelInfo(info));
            }
        }

        /// <summary>
        /// Awaits the access-hash lookup and hands the optional hash to the binder, which builds
        /// the final CommunicationInfo.
        /// </summary>
        internal sealed class BindChannelInfo : FSharpFunc<AsyncActivation<CommunicationInfo>, AsyncReturn>
        {
            public FSharpAsync<FSharpOption<long>> computation;
            public FSharpFunc<FSharpOption<long>, FSharpAsync<CommunicationInfo>> binder;

            internal BindChannelInfo(FSharpAsync<FSharpOption<long>> computation, FSharpFunc<FSharpOption<long>, FSharpAsync<CommunicationInfo>> binder)
            {
                this.computation = computation;
                this.binder = binder;
            }

            public override AsyncReturn Invoke(AsyncActivation<CommunicationInfo> ctxt) =>
                AsyncPrimitives.Bind<CommunicationInfo, FSharpOption<long>>(ctxt, computation, binder);
        }
    }
}
