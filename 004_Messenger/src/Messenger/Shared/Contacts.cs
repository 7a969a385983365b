using System.Collections.Generic;
using System.Linq;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Control;
using Microsoft.FSharp.Core;
using MtProto.Api.Scheme.Common;
using MtProtoClient = MtProto.Client.Client.MtProtoClient;
using RequestApi = MtProto.Client.Client.Request;
using RequestError = MtProto.Client.Client.RequestError;

namespace Messenger.Shared
{
    /// <summary>Finding users on the server.</summary>
    public static class Contacts
    {
        /// <summary>The users whose name or username matches q (at most limit; none when the request fails).</summary>
        public static FSharpAsync<FSharpList<UserEntry>> searchUsers(string q, int limit, MtProtoClient client) =>
            Async.map(FuncConvert.FromFunc<FSharpResult<MtProto.Api.Scheme.Contacts.Found, RequestError>, FSharpList<UserEntry>>(r =>
                r.IsOk ? ListModule.OfSeq(r.ResultValue.Users.OfType<MtProto.Api.Scheme.Common.User.UserEntry>().Select(u => u.Item)) : FSharpList<UserEntry>.Empty),
                RequestApi.executeAsync(client, MtProto.Client.Api.Contacts.search(q, limit)));
    }

    /// <summary>Requests built from stored data.</summary>
    public static class Messages
    {
        /// <summary>messages.createChat for the users (each with its stored access hash) and the title.</summary>
        public static FSharpAsync<MtProto.Api.Scheme.Params.Messages_CreateChat> prepareCreateChatMessage(IEnumerable<int> userIds, string title) =>
            Async.map(FuncConvert.FromFunc<MtProto.Api.Scheme.Common.InputUser[], MtProto.Api.Scheme.Params.Messages_CreateChat>(users => new MtProto.Api.Scheme.Params.Messages_CreateChat(users, title)),
                FSharpAsync.Parallel(userIds.Select(InputUser.fromUserIdAsync).ToList()));
    }
}
