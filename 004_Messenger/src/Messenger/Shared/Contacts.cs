using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Control;
using Microsoft.FSharp.Core;
using MtProto.Api.Scheme.Common;
using MtProtoClient = MtProto.Client.Client.MtProtoClient;
using RequestApi = MtProto.Client.Client.Request;
using RequestError = MtProto.Client.Client.RequestError;
using static Microsoft.FSharp.Core.ExtraTopLevelOperators;

namespace Messenger.Shared
{
    using User = MtProto.Api.Scheme.Common.User;

    /// <summary>Finding users on the server.</summary>
    public static class Contacts
    {
        /// <summary>The users whose name or username matches q (at most limit; none when the request fails).</summary>
        public static FSharpAsync<FSharpList<UserEntry>> searchUsers(string q, int limit, MtProtoClient client) =>
            Async.map(FuncConvert.FromFunc<FSharpResult<MtProto.Api.Scheme.Contacts.Found, RequestError>, FSharpList<UserEntry>>(r =>
                r.IsOk ? ListModule.OfSeq(r.ResultValue.Users.OfType<User.UserEntry>().Select(u => u.Item)) : FSharpList<UserEntry>.Empty),
                RequestApi.executeAsync(client, MtProto.Client.Api.Contacts.search(q, limit)));

        static FSharpList<UserEntry> entries(IEnumerable<User> users) => ListModule.OfSeq(users.OfType<User.UserEntry>().Select(u => u.Item));

        /// <summary>The signed-in user's contacts on the server (none when the request fails).</summary>
        public static FSharpAsync<IEnumerable<UserEntry>> getServerContacts(MtProtoClient client) =>
            Async.map(FuncConvert.FromFunc<FSharpResult<MtProto.Api.Scheme.Contacts.Contacts, RequestError>, IEnumerable<UserEntry>>(r =>
                r.IsOk && r.ResultValue is MtProto.Api.Scheme.Contacts.Contacts.ContactsEntry e ? entries(e.Item.Users) : FSharpList<UserEntry>.Empty),
                RequestApi.executeAsync(client, MtProto.Client.Api.Contacts.getContacts(0)));

        /// <summary>Sends the phone's address book (Storage.LocalContacts, one entry per number) to the server and stores the users it matched.</summary>
        public static FSharpAsync<Unit> import(MtProtoClient client) =>
            DefaultAsyncBuilder.Bind(Storage.LocalContacts.getAllAsync(), FuncConvert.FromFunc<FSharpList<SystemTypes.LocalContact>, FSharpAsync<Unit>>(local =>
            {
                var contacts = local.SelectMany(c => c.Phones.Select(phone => Tuple.Create(c, phone)))
                    .Select((x, i) => InputContact.NewInputPhoneContact(new InputPhoneContact(i, x.Item2, x.Item1.FirstName, x.Item1.LastName))).ToArray();
                if (contacts.Length == 0) return DefaultAsyncBuilder.Zero();
                return DefaultAsyncBuilder.Bind(RequestApi.executeAsync(client, MtProto.Client.Api.Contacts.importContacts(contacts)),
                    FuncConvert.FromFunc<FSharpResult<MtProto.Api.Scheme.Contacts.ImportedContacts, RequestError>, FSharpAsync<Unit>>(r =>
                        r.IsOk ? Storage.User.storeAsync(entries(r.ResultValue.Users)) : DefaultAsyncBuilder.Zero()));
            }));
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
