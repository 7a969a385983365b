/*
 * Declares a read-write store of client connection and session state, such as the authorization
 * key, salts, data center ids and sequence counters, alongside user preferences like culture and
 * font size. Values that may be unset are F# options, so None marks their absence rather than
 * null. Session ids are keyed by a string and push tokens by TokenType.
 */
using System;
using System.Net;
using Microsoft.FSharp.Core;
using MtProto.Api;
using MtProto.Api.Core;
using MtProto.Api.Scheme.Common;

namespace Messenger.Shared{
    public interface IConfig {
        int PingInterval { get; set; }

        string PhoneHash { get; set; }

        string PhoneNumber { get; set; }

        /// <summary>
        /// Both integers are one value, so a setter replaces the pair together.
        /// </summary>
        Tuple<int,int> Pts { get; set; }

        int SelfId { get; set; }

        int DefaultConnectionHash { get; set; }

        FSharpOption<MtProto.Api.Scheme.Common.Config> Configuration { get; set; }

        byte[] AuthKey { get; set; }

        FSharpOption<int> FeaturedStickersUpdateDate { get; set; }

        FSharpOption<int> DbVersion { get; set; }

        FSharpOption<string> Culture { get; set; }

        bool LastSeenAlt { get; set; }

        bool UserDeniedContactsPermissions { get; set; }

        long EncryptionSalt { get; set; }

        FSharpOption<int> SaltExpiresAt { get; set; }

        int TimeDelta { get; set; }

        FSharpOption<FutureSalts> FutureSalts { get; set; }

        IPEndPoint CurrentEndpoint { get; set; }

        FSharpOption<int> CurrentDcId { get; set; }

        FSharpOption<int> PreviousDcId { get; set; }

        long GetSessionId(string p0);

        /// <summary>
        /// Takes the same string key that GetSessionId reads, followed by the id to store.
        /// </summary>
        void SetSessionId(string p0,long p1);

        /// <summary>
        /// The option result separates a missing token from a stored one.
        /// </summary>
        FSharpOption<string> TryGetPushToken(TokenType p0);

        void SetPushToken(TokenType p0,string p1);

        bool CaptureLogs { get; set; }

        bool DeveloperMode { get; set; }

        void Reset();

        int MsgSeqNo { get; set; }

        int FontSize { get; set; }

        int SeqNo { get; set; }
    }
}
