using System;
using System.Collections.Generic;
using System.Net;
using Microsoft.FSharp.Core;
using MtProto.Api.Scheme.Common;

namespace Messenger.Shared
{
    public enum TokenType
    {
        FCM = 0,
        Fcm = FCM,
    }

    /// <summary>
    /// The app's settings (IConfig), kept in memory. Config.Current is the one the app runs with.
    /// The server endpoint comes from MESSENGER_SERVER ("host:port"), else 127.0.0.1:4443.
    /// </summary>
    public class Config : IConfig
    {
        public const string ServerVariable = "MESSENGER_SERVER";
        public const string DefaultServer = "127.0.0.1:4443";

        public static IConfig Current { get; set; }

        public static bool IsInitialized => Current != null;

        public static IPEndPoint defaultEndpoint()
        {
            var value = Environment.GetEnvironmentVariable(ServerVariable);
            return IPEndPoint.Parse(string.IsNullOrWhiteSpace(value) ? DefaultServer : value.Trim());
        }

        readonly Dictionary<string, long> sessions = new Dictionary<string, long>();
        readonly Dictionary<TokenType, string> pushTokens = new Dictionary<TokenType, string>();

        public Config() { Reset(); }

        public int PingInterval { get; set; }
        public string PhoneHash { get; set; }
        public string PhoneNumber { get; set; }
        public Tuple<int, int> Pts { get; set; }
        public int SelfId { get; set; }
        public int DefaultConnectionHash { get; set; }
        public FSharpOption<MtProto.Api.Scheme.Common.Config> Configuration { get; set; }
        public byte[] AuthKey { get; set; }
        public FSharpOption<int> FeaturedStickersUpdateDate { get; set; }
        public FSharpOption<int> DbVersion { get; set; }
        public FSharpOption<string> Culture { get; set; }
        public bool LastSeenAlt { get; set; }
        public bool UserDeniedContactsPermissions { get; set; }
        public long EncryptionSalt { get; set; }
        public FSharpOption<int> SaltExpiresAt { get; set; }
        public int TimeDelta { get; set; }
        public FSharpOption<FutureSalts> FutureSalts { get; set; }
        public IPEndPoint CurrentEndpoint { get; set; }
        public FSharpOption<int> CurrentDcId { get; set; }
        public FSharpOption<int> PreviousDcId { get; set; }
        public bool CaptureLogs { get; set; }
        public bool DeveloperMode { get; set; }
        public int MsgSeqNo { get; set; }
        public int FontSize { get; set; }
        public int SeqNo { get; set; }

        public long GetSessionId(string key)
        {
            lock (sessions)
            {
                if (!sessions.TryGetValue(key, out var id))
                {
                    id = BitConverter.ToInt64(Messenger.Core.Core.getRandomBytes(8), 0);
                    sessions[key] = id;
                }
                return id;
            }
        }

        public void SetSessionId(string key, long id)
        {
            lock (sessions) sessions[key] = id;
        }

        public FSharpOption<string> TryGetPushToken(TokenType type) =>
            pushTokens.TryGetValue(type, out var token) ? FSharpOption<string>.Some(token) : null;

        public void SetPushToken(TokenType type, string token) => pushTokens[type] = token;

        /// <summary>Back to a signed-out state; the settings of the device (font size, logs) stay.</summary>
        public void Reset()
        {
            PingInterval = 60;
            PhoneHash = null;
            PhoneNumber = null;
            Pts = Tuple.Create(0, 0);
            SelfId = 0;
            Configuration = null;
            AuthKey = null;
            FeaturedStickersUpdateDate = null;
            EncryptionSalt = 0L;
            SaltExpiresAt = null;
            TimeDelta = 0;
            FutureSalts = null;
            CurrentEndpoint = defaultEndpoint();
            CurrentDcId = null;
            PreviousDcId = null;
            MsgSeqNo = 0;
            SeqNo = 0;
            if (FontSize == 0) FontSize = 12;
            lock (sessions) sessions.Clear();
        }
    }
}
