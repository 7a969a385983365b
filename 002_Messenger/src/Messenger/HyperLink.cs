using System;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Control;
using Microsoft.FSharp.Core;
using PeerData = Messenger.Shared.Storage.Types.PeerData;

namespace Messenger
{
    /// <summary>A link in a message (the chat's PrepareUrl carries the one to open).</summary>
    public sealed record HyperLink(string Url);

    /// <summary>Opening links and resolving @usernames, written from their callers.</summary>
    [CompilationMapping(SourceConstructFlags.Module)]
    public static class HyperLinkModule
    {
        /// <summary>Opens the url outside the app (the platform's browser).</summary>
        public static void show(string url, Unit _) => global::Xamarin.Forms.Device.OpenUri(new System.Uri(url));

        /// <summary>The user whose username is exactly this one (from the server's search), or an error.</summary>
        public static FSharpAsync<FSharpResult<PeerData, string>> resolvePeerUsername(string username)
        {
            string name = username.TrimStart('@');
            return global::Async.map(FuncConvert.FromFunc<FSharpList<MtProto.Api.Scheme.Common.UserEntry>, FSharpResult<PeerData, string>>(users =>
                {
                    foreach (var u in users)
                        if (u.Username != null && string.Equals(u.Username.Value, name, StringComparison.OrdinalIgnoreCase))
                            return FSharpResult<PeerData, string>.NewOk(PeerData.OfUserEntry(u));
                    return FSharpResult<PeerData, string>.NewError("Username not found: " + name);
                }),
                Messenger.Shared.Contacts.searchUsers(name, 2, Messenger.Shared.Client.current));
        }
    }
}
