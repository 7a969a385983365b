/*
 * Keeps the app's settings in one State object that is loaded from a JSON file and written back
 * whole after every property assignment, session change, push token change or reset. The public
 * properties turn State's storage form into the types IConfig uses: nullable ints become F#
 * options (null stands for None), schema objects are kept as their encoded bytes and decoded on
 * each read, and Pts is split into two ints. Updates to the session and push token tables, the
 * reset and the file write all lock the State instance. Current is a static slot that callers
 * fill, and IsInitialized only checks that it has been filled.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Text.Json;
using Microsoft.FSharp.Core;
using MtProto.Api.Scheme.Common;

namespace Messenger.Shared
{
    public enum TokenType
    {
        FCM = 2,
        /// <summary>
        /// Fcm is an alias with the same value, 2, so either name reads and writes the same push
        /// token entry.
        /// </summary>
        Fcm = FCM,
    }

    /// <summary>
    /// The app's settings (IConfig). Config.Current is the one the app runs with. Every change is
    /// written to a JSON file (MESSENGER_CONFIG, else config.json in the app's data folder), so
    /// the sign-in (self id, auth key, session) survives a restart. The server endpoint comes
    /// from MESSENGER_SERVER ("host:port"), else 127.0.0.1:4443.
    /// </summary>
    public class Config : IConfig
    {
        public const string ServerVariable = "MESSENGER_SERVER";
        public const string DefaultServer = "127.0.0.1:4443";
        public const string FileVariable = "MESSENGER_CONFIG";

        public static IConfig Current { get; set; }

        public static bool IsInitialized => Current != null;

        public static IPEndPoint defaultEndpoint()
        {
            var value = System.Environment.GetEnvironmentVariable(ServerVariable);
            // Parse needs an IP address, with or without a port, so a host name makes it throw a
            // FormatException; surrounding spaces are trimmed first.
            return IPEndPoint.Parse(string.IsNullOrWhiteSpace(value) ? DefaultServer : value.Trim());
        }

        public static string defaultPath()
        {
            var value = System.Environment.GetEnvironmentVariable(FileVariable);
            // The Create option makes the local data folder if it is missing; the variable's
            // value, unlike the server one, is used untrimmed.
            return string.IsNullOrWhiteSpace(value)
                ? Path.Combine(System.Environment.GetFolderPath(System.Environment.SpecialFolder.LocalApplicationData, System.Environment.SpecialFolderOption.Create), "Messenger", "config.json")
                : value;
        }

        /// <summary>What is kept in the file (options as nullable values, schema objects as their bytes).</summary>
        public sealed class State
        {
            public int PingInterval { get; set; } = 60;
            public string PhoneHash { get; set; }
            public string PhoneNumber { get; set; }
            public int PtsA { get; set; }
            public int PtsB { get; set; }
            public int SelfId { get; set; }
            public int DefaultConnectionHash { get; set; }
            public byte[] Configuration { get; set; }
            public byte[] AuthKey { get; set; }
            public int? FeaturedStickersUpdateDate { get; set; }
            public int? DbVersion { get; set; }
            public string Culture { get; set; }
            public bool LastSeenAlt { get; set; }
            public bool UserDeniedContactsPermissions { get; set; }
            public long EncryptionSalt { get; set; }
            public int? SaltExpiresAt { get; set; }
            public int TimeDelta { get; set; }
            public byte[] FutureSalts { get; set; }
            public string CurrentEndpoint { get; set; }
            public int? CurrentDcId { get; set; }
            public int? PreviousDcId { get; set; }
            public bool CaptureLogs { get; set; }
            public bool DeveloperMode { get; set; }
            public int MsgSeqNo { get; set; }
            public int FontSize { get; set; } = 12;
            public int SeqNo { get; set; }
            public Dictionary<string, long> Sessions { get; set; } = new Dictionary<string, long>();
            public Dictionary<TokenType, string> PushTokens { get; set; } = new Dictionary<TokenType, string>();
        }

        readonly string path;
        readonly State s;

        public Config() : this(defaultPath()) { }

        public Config(string path)
        {
            this.path = path;
            // A missing file gives null, and so does a file holding the JSON literal null; a read
            // or parse error is logged and leaves s null too.
            try { s = File.Exists(path) ? JsonSerializer.Deserialize<State>(File.ReadAllText(path)) : null; }
            catch (Exception e) { Log.kprintf<FSharpFunc<Exception, Unit>>("Messenger/Config", new PrintfFormat<FSharpFunc<Exception, Unit>, Unit, string, Unit, Exception>("Settings unreadable, starting afresh: %A"), Log.LogType.Warn).Invoke(e); }
            // Every null case falls back to a fresh State, and properties missing from an older
            // file keep their initial values (PingInterval 60, FontSize 12).
            s ??= new State();
        }

        void save()
        {
            lock (s)
            {
                // Resolving the full path first means a bare file name such as "config.json" still
                // has a folder, since GetDirectoryName of it is empty and CreateDirectory rejects
                // an empty path.
                Directory.CreateDirectory(Path.GetDirectoryName(Path.GetFullPath(path)));
                File.WriteAllText(path, JsonSerializer.Serialize(s));
            }
        }

        /// <summary>
        /// The caller's change goes into State and then the whole file is rewritten, so each
        /// property assignment costs one full JSON write.
        /// </summary>
        T set<T>(T value, Action<T> store) { store(value); save(); return value; }

        /// <summary>
        /// F# represents None as null, so opt(5) gives Some 5 and opt(null) gives None; val
        /// reverses this.
        /// </summary>
        static FSharpOption<int> opt(int? x) => x.HasValue ? FSharpOption<int>.Some(x.Value) : null;
        static int? val(FSharpOption<int> x) => x == null ? null : x.Value;

        public int PingInterval { get => s.PingInterval; set => set(value, v => s.PingInterval = v); }
        public string PhoneHash { get => s.PhoneHash; set => set(value, v => s.PhoneHash = v); }
        public string PhoneNumber { get => s.PhoneNumber; set => set(value, v => s.PhoneNumber = v); }
        /// <summary>
        /// The pair is stored as two ints, so each get builds a new tuple from PtsA and PtsB.
        /// </summary>
        public Tuple<int, int> Pts { get => Tuple.Create(s.PtsA, s.PtsB); set => set(value, v => { s.PtsA = v.Item1; s.PtsB = v.Item2; }); }
        public int SelfId { get => s.SelfId; set => set(value, v => s.SelfId = v); }
        public int DefaultConnectionHash { get => s.DefaultConnectionHash; set => set(value, v => s.DefaultConnectionHash = v); }
        public FSharpOption<MtProto.Api.Scheme.Common.Config> Configuration
        {
            // The stored bytes are decoded on every get, so each read returns a new object, and
            // changes to it are kept only when it is assigned back.
            get => s.Configuration == null ? null : FSharpOption<MtProto.Api.Scheme.Common.Config>.Some(MtProto.Api.Scheme.Common.Config.decode(new ArraySegment<byte>(s.Configuration)));
            set => set(value, v => s.Configuration = v == null ? null : v.Value.toBytes());
        }
        public byte[] AuthKey { get => s.AuthKey; set => set(value, v => s.AuthKey = v); }
        public FSharpOption<int> FeaturedStickersUpdateDate { get => opt(s.FeaturedStickersUpdateDate); set => set(value, v => s.FeaturedStickersUpdateDate = val(v)); }
        public FSharpOption<int> DbVersion { get => opt(s.DbVersion); set => set(value, v => s.DbVersion = val(v)); }
        public FSharpOption<string> Culture { get => s.Culture == null ? null : FSharpOption<string>.Some(s.Culture); set => set(value, v => s.Culture = v == null ? null : v.Value); }
        public bool LastSeenAlt { get => s.LastSeenAlt; set => set(value, v => s.LastSeenAlt = v); }
        public bool UserDeniedContactsPermissions { get => s.UserDeniedContactsPermissions; set => set(value, v => s.UserDeniedContactsPermissions = v); }
        public long EncryptionSalt { get => s.EncryptionSalt; set => set(value, v => s.EncryptionSalt = v); }
        public FSharpOption<int> SaltExpiresAt { get => opt(s.SaltExpiresAt); set => set(value, v => s.SaltExpiresAt = val(v)); }
        public int TimeDelta { get => s.TimeDelta; set => set(value, v => s.TimeDelta = v); }
        public FSharpOption<FutureSalts> FutureSalts
        {
            get => s.FutureSalts == null ? null : FSharpOption<FutureSalts>.Some(MtProto.Api.Scheme.Common.FutureSalts.decode(new ArraySegment<byte>(s.FutureSalts)));
            set => set(value, v => s.FutureSalts = v == null ? null : v.Value.toBytes());
        }
        /// <summary>MESSENGER_SERVER, when set, wins over a stored endpoint.</summary>
        public IPEndPoint CurrentEndpoint
        {
            get => s.CurrentEndpoint == null || !string.IsNullOrWhiteSpace(System.Environment.GetEnvironmentVariable(ServerVariable)) ? defaultEndpoint() : IPEndPoint.Parse(s.CurrentEndpoint);
            // ToString gives the "address:port" form that Parse reads back; assigning null clears
            // the stored endpoint, so the default is used again.
            set => set(value, v => s.CurrentEndpoint = v?.ToString());
        }
        public FSharpOption<int> CurrentDcId { get => opt(s.CurrentDcId); set => set(value, v => s.CurrentDcId = val(v)); }
        public FSharpOption<int> PreviousDcId { get => opt(s.PreviousDcId); set => set(value, v => s.PreviousDcId = val(v)); }
        public bool CaptureLogs { get => s.CaptureLogs; set => set(value, v => s.CaptureLogs = v); }
        public bool DeveloperMode { get => s.DeveloperMode; set => set(value, v => s.DeveloperMode = v); }
        public int MsgSeqNo { get => s.MsgSeqNo; set => set(value, v => s.MsgSeqNo = v); }
        public int FontSize { get => s.FontSize; set => set(value, v => s.FontSize = v); }
        public int SeqNo { get => s.SeqNo; set => set(value, v => s.SeqNo = v); }

        public long GetSessionId(string key)
        {
            lock (s)
            {
                // A known key returns its id without saving the file.
                if (s.Sessions.TryGetValue(key, out var id)) return id;
                // A new key gets a random 64-bit id taken from eight random bytes.
                id = BitConverter.ToInt64(Messenger.Core.Core.getRandomBytes(8), 0);
                s.Sessions[key] = id;
            }
            // Saving happens outside the lock because save takes the same lock itself.
            save();
            return s.Sessions[key];
        }

        public void SetSessionId(string key, long id)
        {
            // Any id already stored under the key is replaced.
            lock (s) s.Sessions[key] = id;
            save();
        }

        /// <summary>
        /// The lookup does not take the lock, unlike the writes.
        /// </summary>
        public FSharpOption<string> TryGetPushToken(TokenType type) =>
            s.PushTokens.TryGetValue(type, out var token) ? FSharpOption<string>.Some(token) : null;

        public void SetPushToken(TokenType type, string token)
        {
            lock (s) s.PushTokens[type] = token;
            save();
        }

        /// <summary>Back to signed out: the session and account are forgotten, the device settings (font, logs, language) stay.</summary>
        public void Reset()
        {
            lock (s)
            {
                // Only these values carry over; every other property takes its initial value, so
                // PingInterval goes back to 60 and Sessions to a new empty table, while PushTokens
                // keeps the same dictionary object.
                var kept = new State { FontSize = s.FontSize, CaptureLogs = s.CaptureLogs, DeveloperMode = s.DeveloperMode, Culture = s.Culture, DbVersion = s.DbVersion, PushTokens = s.PushTokens };
                // The values are copied into the existing State rather than replacing it, so the
                // object every lock and property uses stays the same.
                foreach (var p in typeof(State).GetProperties()) p.SetValue(s, p.GetValue(kept));
            }
            save();
        }
    }
}
