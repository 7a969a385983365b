/*
 * Builds request descriptions for account-settings calls, and holds small F# function objects used
 * for call-related requests. Each Account builder puts its arguments into a Params record and
 * hands that record to a writer. It then combines the writer, the reply type's constructor list, a
 * reply reader and an error reader into a Client.Request; nothing is sent here. Raw variants skip
 * building the record and take a caller-made one. Calls without arguments are properties that
 * return Request and Params values stored in StartupCode.Api. The using static import lets
 * SerializedType in the Call thunks be named without its Client prefix.
 */
using static MtProto.Client.Client;
namespace MtProto.Client;
public static partial class Api
{
    public static partial class Call
    {
        internal sealed partial class tu : global::Microsoft.FSharp.Core.FSharpFunc<global::System.ArraySegment<byte>, global::MtProto.Api.Scheme.Common.Bool>
        {
            /// <summary>
            /// Passes the whole segment to Bool.decode unchanged, so the segment's offset and count
            /// decide which bytes are read. As an FSharpFunc subclass, it can go wherever an F#
            /// function from bytes to Bool is expected.
            /// </summary>
            public override global::MtProto.Api.Scheme.Common.Bool Invoke(global::System.ArraySegment<byte> msg)
            {
                return MtProto.Api.Scheme.Common.Bool.decode(msg);
            }
        }
        /// <summary>
        /// Identity function over RequestError, wrapped as an FSharpFunc object so it fits a slot
        /// that expects an error-mapping function. Requests built with it keep their error exactly
        /// as produced.
        /// </summary>
        [global::System.Serializable]
        internal sealed class tv : global::Microsoft.FSharp.Core.FSharpFunc<global::MtProto.Client.Client.RequestError, global::MtProto.Client.Client.RequestError>
        {
            /// <summary>
            /// DebuggerNonUserCode makes the debugger treat this empty constructor as non-user
            /// code, so stepping passes over it. The type has no fields, so every instance behaves
            /// the same.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal tv()
            {
            }
            /// <summary>
            /// Returns its argument unchanged and does not inspect it, so a null error passes
            /// straight through.
            /// </summary>
            public override global::MtProto.Client.Client.RequestError Invoke(global::MtProto.Client.Client.RequestError x)
            {
                return x;
            }
        }
        [global::System.Serializable]
        internal sealed partial class tw : global::Microsoft.FSharp.Core.FSharpFunc<global::Microsoft.FSharp.Core.Unit, global::MtProto.Client.Client.SerializedType>
        {
            /// <summary>
            /// DebuggerBrowsable Never hides this field from debugger variable windows. The field
            /// holds the record given at construction, and each Invoke reads it.
            /// </summary>
            [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            public global::MtProto.Api.Scheme.Params.Call_SendSignalingMessage obj;
            /// <summary>
            /// Stores the record without checking it. A null record is kept and reaches
            /// SerializedType.NewLib only when Invoke runs, not here.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal tw(global::MtProto.Api.Scheme.Params.Call_SendSignalingMessage obj)
            {
                this.obj = obj;
            }
            /// <summary>
            /// Ignores its Unit argument and wraps the stored record in the Lib case of
            /// SerializedType. Wrapping is delayed until the function is applied, and each
            /// application reads the field as it is at that moment.
            /// </summary>
            public override SerializedType Invoke(Microsoft.FSharp.Core.Unit _) => SerializedType.NewLib(obj);
        }
        /// <summary>
        /// Same shape as tu: an F# function from a byte segment to a Bool, with decoding done by
        /// Bool.decode. It has no fields, so one instance can serve any number of replies.
        /// </summary>
        [global::System.Serializable]
        internal sealed class tx : global::Microsoft.FSharp.Core.FSharpFunc<global::System.ArraySegment<byte>, global::MtProto.Api.Scheme.Common.Bool>
        {
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal tx()
            {
            }
            /// <summary>
            /// The segment goes to Bool.decode as given. Any slicing of the reply must already be
            /// reflected in the segment's offset and count.
            /// </summary>
            public override global::MtProto.Api.Scheme.Common.Bool Invoke(global::System.ArraySegment<byte> msg)
            {
                return MtProto.Api.Scheme.Common.Bool.decode(msg);
            }
        }
        /// <summary>
        /// Another identity function over RequestError, like tv. It has no state, so instances are
        /// interchangeable.
        /// </summary>
        [global::System.Serializable]
        internal sealed class ty : global::Microsoft.FSharp.Core.FSharpFunc<global::MtProto.Client.Client.RequestError, global::MtProto.Client.Client.RequestError>
        {
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal ty()
            {
            }
            /// <summary>
            /// Returns the error it receives without change, including null.
            /// </summary>
            public override global::MtProto.Client.Client.RequestError Invoke(global::MtProto.Client.Client.RequestError x)
            {
                return x;
            }
        }
        [global::System.Serializable]
        internal sealed partial class tz : global::Microsoft.FSharp.Core.FSharpFunc<global::Microsoft.FSharp.Core.Unit, global::MtProto.Client.Client.SerializedType>
        {
            /// <summary>
            /// Public field with no DebuggerBrowsable attribute, so unlike obj in tw it appears in
            /// debugger windows. Invoke reads it on each call, so replacing it before Invoke
            /// changes what gets wrapped.
            /// </summary>
            public global::MtProto.Api.Scheme.Params.Call_SendSignalingMessage req;
            /// <summary>
            /// Stores the record as given, without a null check.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal tz(global::MtProto.Api.Scheme.Params.Call_SendSignalingMessage req)
            {
                this.req = req;
            }
            /// <summary>
            /// Discards the Unit argument and wraps the current value of req in SerializedType's
            /// Lib case. The result depends only on that field.
            /// </summary>
            public override SerializedType Invoke(Microsoft.FSharp.Core.Unit _) => SerializedType.NewLib(req);
        }
        /// <summary>
        /// Third byte-to-Bool decoder of the same form as tu and tx. All of its work is a single
        /// Bool.decode call.
        /// </summary>
        [global::System.Serializable]
        internal sealed class ua : global::Microsoft.FSharp.Core.FSharpFunc<global::System.ArraySegment<byte>, global::MtProto.Api.Scheme.Common.Bool>
        {
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal ua()
            {
            }
            /// <summary>
            /// Reads the Bool from the segment exactly as given, with no slicing of its own.
            /// </summary>
            public override global::MtProto.Api.Scheme.Common.Bool Invoke(global::System.ArraySegment<byte> msg)
            {
                return MtProto.Api.Scheme.Common.Bool.decode(msg);
            }
        }
        /// <summary>
        /// Stateless identity mapping over RequestError, matching tv and ty.
        /// </summary>
        [global::System.Serializable]
        internal sealed class ub : global::Microsoft.FSharp.Core.FSharpFunc<global::MtProto.Client.Client.RequestError, global::MtProto.Client.Client.RequestError>
        {
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal ub()
            {
            }
            /// <summary>
            /// Hands back the same error value it was given.
            /// </summary>
            public override global::MtProto.Client.Client.RequestError Invoke(global::MtProto.Client.Client.RequestError x)
            {
                return x;
            }
        }
    }
    [global::Microsoft.FSharp.Core.RequireQualifiedAccessAttribute()]
    [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.Module)]
    public static partial class Account
    {
        /// <summary>
        /// CompilationArgumentCounts with six ones tells F# that the source took six separate
        /// argument groups of one value each. F# callers can therefore apply it one argument at a
        /// time, while C# sees an ordinary six-parameter method.
        /// </summary>
        [global::Microsoft.FSharp.Core.CompilationArgumentCountsAttribute(new int[] { 1, 1, 1, 1, 1, 1 })]
        public static Client.Request<MtProto.Api.Scheme.Common.Bool, Client.RequestError> registerDevice(bool noMuted, int tokenType, string token, MtProto.Api.Scheme.Common.Bool appSandbox, byte[] secret, int[] otherUids)
        {
            // Arguments go into the Params record in declared order: noMuted, tokenType, token,
            // appSandbox, secret, otherUids. No value is checked here, so nulls or empty arrays
            // are stored as they are.
            MtProto.Api.Scheme.Params.Account_RegisterDevice req_ = new MtProto.Api.Scheme.Params.Account_RegisterDevice(noMuted, tokenType, token, appSandbox, secret, otherUids);
            // Request arguments in order: the writer over req_, 30000, a Response request type
            // pairing Bool.constructorsAll with the reply reader, the error reader, then the flags
            // false, true, true. Each builder here passes the same 30000 and flags.
            return new Client.Request<MtProto.Api.Scheme.Common.Bool, Client.RequestError>(new RegisterDeviceWriter(req_), 30000, Client.RequestType<MtProto.Api.Scheme.Common.Bool>.NewResponse(MtProto.Api.Scheme.Common.Bool.constructorsAll, new RegisterDeviceReader()), new RegisterDeviceErrorReader(), false, true, true);
        }

        /// <summary>
        /// Raw form for callers that already hold an Account_RegisterDevice record. The record is
        /// used as given, and a new Request is built on each call.
        /// </summary>
        public static Client.Request<MtProto.Api.Scheme.Common.Bool, Client.RequestError> registerDeviceRaw(MtProto.Api.Scheme.Params.Account_RegisterDevice req)
        {
            return new Client.Request<MtProto.Api.Scheme.Common.Bool, Client.RequestError>(new RegisterDeviceRawWriter(req), 30000, Client.RequestType<MtProto.Api.Scheme.Common.Bool>.NewResponse(MtProto.Api.Scheme.Common.Bool.constructorsAll, new RegisterDeviceRawReader()), new RegisterDeviceRawErrorReader(), false, true, true);
        }

        /// <summary>
        /// Three curried argument groups for F# callers, matching tokenType, token and otherUids.
        /// </summary>
        [global::Microsoft.FSharp.Core.CompilationArgumentCountsAttribute(new int[] { 1, 1, 1 })]
        public static Client.Request<MtProto.Api.Scheme.Common.Bool, Client.RequestError> unregisterDevice(int tokenType, string token, int[] otherUids)
        {
            // Copies tokenType, token and otherUids into the record in that order, without checks.
            MtProto.Api.Scheme.Params.Account_UnregisterDevice req_ = new MtProto.Api.Scheme.Params.Account_UnregisterDevice(tokenType, token, otherUids);
            // Reply type is Bool, so Bool.constructorsAll goes into the Response request type
            // alongside the unregister reader.
            return new Client.Request<MtProto.Api.Scheme.Common.Bool, Client.RequestError>(new UnregisterDeviceWriter(req_), 30000, Client.RequestType<MtProto.Api.Scheme.Common.Bool>.NewResponse(MtProto.Api.Scheme.Common.Bool.constructorsAll, new UnregisterDeviceReader()), new UnregisterDeviceErrorReader(), false, true, true);
        }

        /// <summary>
        /// Takes a prebuilt Account_UnregisterDevice record and only wraps it. The record's
        /// contents are not inspected.
        /// </summary>
        public static Client.Request<MtProto.Api.Scheme.Common.Bool, Client.RequestError> unregisterDeviceRaw(MtProto.Api.Scheme.Params.Account_UnregisterDevice req)
        {
            return new Client.Request<MtProto.Api.Scheme.Common.Bool, Client.RequestError>(new UnregisterDeviceRawWriter(req), 30000, Client.RequestType<MtProto.Api.Scheme.Common.Bool>.NewResponse(MtProto.Api.Scheme.Common.Bool.constructorsAll, new UnregisterDeviceRawReader()), new UnregisterDeviceRawErrorReader(), false, true, true);
        }

        /// <summary>
        /// Two argument groups, peer then settings, for F# callers.
        /// </summary>
        [global::Microsoft.FSharp.Core.CompilationArgumentCountsAttribute(new int[] { 1, 1 })]
        public static Client.Request<MtProto.Api.Scheme.Common.Bool, Client.RequestError> updateNotifySettings(MtProto.Api.Scheme.Common.InputNotifyPeer peer, MtProto.Api.Scheme.Common.InputPeerNotifySettings settings)
        {
            // Stores the peer and its new settings. Neither value is validated here.
            MtProto.Api.Scheme.Params.Account_UpdateNotifySettings req_ = new MtProto.Api.Scheme.Params.Account_UpdateNotifySettings(peer, settings);
            // Same Request layout as the other Bool-returning builders, with the reader and error
            // reader for this call.
            return new Client.Request<MtProto.Api.Scheme.Common.Bool, Client.RequestError>(new UpdateNotifySettingsWriter(req_), 30000, Client.RequestType<MtProto.Api.Scheme.Common.Bool>.NewResponse(MtProto.Api.Scheme.Common.Bool.constructorsAll, new UpdateNotifySettingsReader()), new UpdateNotifySettingsErrorReader(), false, true, true);
        }

        /// <summary>
        /// Raw counterpart of updateNotifySettings, taking the record directly.
        /// </summary>
        public static Client.Request<MtProto.Api.Scheme.Common.Bool, Client.RequestError> updateNotifySettingsRaw(MtProto.Api.Scheme.Params.Account_UpdateNotifySettings req)
        {
            return new Client.Request<MtProto.Api.Scheme.Common.Bool, Client.RequestError>(new UpdateNotifySettingsRawWriter(req), 30000, Client.RequestType<MtProto.Api.Scheme.Common.Bool>.NewResponse(MtProto.Api.Scheme.Common.Bool.constructorsAll, new UpdateNotifySettingsRawReader()), new UpdateNotifySettingsRawErrorReader(), false, true, true);
        }

        /// <summary>
        /// Unlike the update call, this builder's reply type is PeerNotifySettings, not Bool.
        /// </summary>
        public static Client.Request<MtProto.Api.Scheme.Common.PeerNotifySettings, Client.RequestError> getNotifySettings(MtProto.Api.Scheme.Common.InputNotifyPeer peer)
        {
            MtProto.Api.Scheme.Params.Account_GetNotifySettings req_ = new MtProto.Api.Scheme.Params.Account_GetNotifySettings(peer);
            // Passes PeerNotifySettings.constructorsAll with the reader, so the reply is matched
            // against that type's constructors rather than Bool's.
            return new Client.Request<MtProto.Api.Scheme.Common.PeerNotifySettings, Client.RequestError>(new GetNotifySettingsWriter(req_), 30000, Client.RequestType<MtProto.Api.Scheme.Common.PeerNotifySettings>.NewResponse(MtProto.Api.Scheme.Common.PeerNotifySettings.constructorsAll, new GetNotifySettingsReader()), new GetNotifySettingsErrorReader(), false, true, true);
        }

        /// <summary>
        /// Wraps a caller-built Account_GetNotifySettings record with the same PeerNotifySettings
        /// reply handling.
        /// </summary>
        public static Client.Request<MtProto.Api.Scheme.Common.PeerNotifySettings, Client.RequestError> getNotifySettingsRaw(MtProto.Api.Scheme.Params.Account_GetNotifySettings req)
        {
            return new Client.Request<MtProto.Api.Scheme.Common.PeerNotifySettings, Client.RequestError>(new GetNotifySettingsRawWriter(req), 30000, Client.RequestType<MtProto.Api.Scheme.Common.PeerNotifySettings>.NewResponse(MtProto.Api.Scheme.Common.PeerNotifySettings.constructorsAll, new GetNotifySettingsRawReader()), new GetNotifySettingsRawErrorReader(), false, true, true);
        }

        /// <summary>
        /// Exposed as a value, not a method. Every read returns whatever StartupCode.Api.ResetNotifySettingsRequest holds,
        /// so callers may share a single Request instance.
        /// </summary>
        [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.Value)]
        public static Client.Request<MtProto.Api.Scheme.Common.Bool, Client.RequestError> resetNotifySettings
        {
            get
            {
                return global::MtProto.Client.StartupCode.Api.ResetNotifySettingsRequest;
            }
        }

        /// <summary>
        /// Internal access to the Params record held in StartupCode.Api.ResetNotifySettingsParams.
        /// Code that needs the record for resetNotifySettingsRaw can reuse this instance instead of
        /// making one.
        /// </summary>
        [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.Value)]
        internal static MtProto.Api.Scheme.Params.Account_ResetNotifySettings den
        {
            get
            {
                return global::MtProto.Client.StartupCode.Api.ResetNotifySettingsParams;
            }
        }

        /// <summary>
        /// Builds a fresh Request each time it is called, whereas the resetNotifySettings property
        /// hands back the stored one. Calling this with den gives a new Request over the shared
        /// record.
        /// </summary>
        public static Client.Request<MtProto.Api.Scheme.Common.Bool, Client.RequestError> resetNotifySettingsRaw(MtProto.Api.Scheme.Params.Account_ResetNotifySettings req)
        {
            return new Client.Request<MtProto.Api.Scheme.Common.Bool, Client.RequestError>(new ResetNotifySettingsRawWriter(req), 30000, Client.RequestType<MtProto.Api.Scheme.Common.Bool>.NewResponse(MtProto.Api.Scheme.Common.Bool.constructorsAll, new ResetNotifySettingsRawReader()), new ResetNotifySettingsRawErrorReader(), false, true, true);
        }

        /// <summary>
        /// Three argument groups: firstName, lastName and about, each an F# option.
        /// </summary>
        [global::Microsoft.FSharp.Core.CompilationArgumentCountsAttribute(new int[] { 1, 1, 1 })]
        public static Client.Request<MtProto.Api.Scheme.Common.User, Client.RequestError> updateProfile(global::Microsoft.FSharp.Core.FSharpOption<string> firstName, global::Microsoft.FSharp.Core.FSharpOption<string> lastName, global::Microsoft.FSharp.Core.FSharpOption<string> about)
        {
            // The options are stored as they are. Pass FSharpOption<string>.None (null in .NET
            // terms) for a field to leave it absent from the record, or Some with a string to set
            // it.
            MtProto.Api.Scheme.Params.Account_UpdateProfile req_ = new MtProto.Api.Scheme.Params.Account_UpdateProfile(firstName, lastName, about);
            // Reply type is User, so User.constructorsAll and the update-profile reader make up
            // the Response request type.
            return new Client.Request<MtProto.Api.Scheme.Common.User, Client.RequestError>(new UpdateProfileWriter(req_), 30000, Client.RequestType<MtProto.Api.Scheme.Common.User>.NewResponse(MtProto.Api.Scheme.Common.User.constructorsAll, new UpdateProfileReader()), new UpdateProfileErrorReader(), false, true, true);
        }

        /// <summary>
        /// Raw form taking an Account_UpdateProfile record whose options are already set.
        /// </summary>
        public static Client.Request<MtProto.Api.Scheme.Common.User, Client.RequestError> updateProfileRaw(MtProto.Api.Scheme.Params.Account_UpdateProfile req)
        {
            return new Client.Request<MtProto.Api.Scheme.Common.User, Client.RequestError>(new UpdateProfileRawWriter(req), 30000, Client.RequestType<MtProto.Api.Scheme.Common.User>.NewResponse(MtProto.Api.Scheme.Common.User.constructorsAll, new UpdateProfileRawReader()), new UpdateProfileRawErrorReader(), false, true, true);
        }

        /// <summary>
        /// offline is a protocol Bool value, not a .NET bool, and is stored unchanged.
        /// </summary>
        public static Client.Request<MtProto.Api.Scheme.Common.Bool, Client.RequestError> updateStatus(MtProto.Api.Scheme.Common.Bool offline)
        {
            MtProto.Api.Scheme.Params.Account_UpdateStatus req_ = new MtProto.Api.Scheme.Params.Account_UpdateStatus(offline);
            // Bool reply, with the same Request layout and flags as the other builders.
            return new Client.Request<MtProto.Api.Scheme.Common.Bool, Client.RequestError>(new UpdateStatusWriter(req_), 30000, Client.RequestType<MtProto.Api.Scheme.Common.Bool>.NewResponse(MtProto.Api.Scheme.Common.Bool.constructorsAll, new UpdateStatusReader()), new UpdateStatusErrorReader(), false, true, true);
        }

        /// <summary>
        /// Wraps a caller-built Account_UpdateStatus record.
        /// </summary>
        public static Client.Request<MtProto.Api.Scheme.Common.Bool, Client.RequestError> updateStatusRaw(MtProto.Api.Scheme.Params.Account_UpdateStatus req)
        {
            return new Client.Request<MtProto.Api.Scheme.Common.Bool, Client.RequestError>(new UpdateStatusRawWriter(req), 30000, Client.RequestType<MtProto.Api.Scheme.Common.Bool>.NewResponse(MtProto.Api.Scheme.Common.Bool.constructorsAll, new UpdateStatusRawReader()), new UpdateStatusRawErrorReader(), false, true, true);
        }

        /// <summary>
        /// Any int hash is accepted, including zero and negatives; nothing here treats a particular
        /// value specially.
        /// </summary>
        public static Client.Request<MtProto.Api.Scheme.Account.WallPapers, Client.RequestError> getWallPapers(int hash)
        {
            MtProto.Api.Scheme.Params.Account_GetWallPapers req_ = new MtProto.Api.Scheme.Params.Account_GetWallPapers(hash);
            // The reply type is Account.WallPapers, so its constructorsAll list is passed with the
            // wallpaper reader.
            return new Client.Request<MtProto.Api.Scheme.Account.WallPapers, Client.RequestError>(new GetWallPapersWriter(req_), 30000, Client.RequestType<MtProto.Api.Scheme.Account.WallPapers>.NewResponse(MtProto.Api.Scheme.Account.WallPapers.constructorsAll, new GetWallPapersReader()), new GetWallPapersErrorReader(), false, true, true);
        }

        /// <summary>
        /// Raw counterpart over an Account_GetWallPapers record, with the same WallPapers reply
        /// handling.
        /// </summary>
        public static Client.Request<MtProto.Api.Scheme.Account.WallPapers, Client.RequestError> getWallPapersRaw(MtProto.Api.Scheme.Params.Account_GetWallPapers req)
        {
            return new Client.Request<MtProto.Api.Scheme.Account.WallPapers, Client.RequestError>(new GetWallPapersRawWriter(req), 30000, Client.RequestType<MtProto.Api.Scheme.Account.WallPapers>.NewResponse(MtProto.Api.Scheme.Account.WallPapers.constructorsAll, new GetWallPapersRawReader()), new GetWallPapersRawErrorReader(), false, true, true);
        }

        /// <summary>
        /// Two argument groups, peer and reason, for F# callers.
        /// </summary>
        [global::Microsoft.FSharp.Core.CompilationArgumentCountsAttribute(new int[] { 1, 1 })]
        public static Client.Request<MtProto.Api.Scheme.Common.Bool, Client.RequestError> reportPeer(MtProto.Api.Scheme.Common.InputPeer peer, MtProto.Api.Scheme.Common.ReportReason reason)
        {
            // Stores the peer and reason without checking either.
            MtProto.Api.Scheme.Params.Account_ReportPeer req_ = new MtProto.Api.Scheme.Params.Account_ReportPeer(peer, reason);
            return new Client.Request<MtProto.Api.Scheme.Common.Bool, Client.RequestError>(new ReportPeerWriter(req_), 30000, Client.RequestType<MtProto.Api.Scheme.Common.Bool>.NewResponse(MtProto.Api.Scheme.Common.Bool.constructorsAll, new ReportPeerReader()), new ReportPeerErrorReader(), false, true, true);
        }

        /// <summary>
        /// Raw form over a prebuilt Account_ReportPeer record.
        /// </summary>
        public static Client.Request<MtProto.Api.Scheme.Common.Bool, Client.RequestError> reportPeerRaw(MtProto.Api.Scheme.Params.Account_ReportPeer req)
        {
            return new Client.Request<MtProto.Api.Scheme.Common.Bool, Client.RequestError>(new ReportPeerRawWriter(req), 30000, Client.RequestType<MtProto.Api.Scheme.Common.Bool>.NewResponse(MtProto.Api.Scheme.Common.Bool.constructorsAll, new ReportPeerRawReader()), new ReportPeerRawErrorReader(), false, true, true);
        }

        /// <summary>
        /// The username string is stored as given; empty or null strings are not rejected here.
        /// </summary>
        public static Client.Request<MtProto.Api.Scheme.Common.Bool, Client.RequestError> checkUsername(string username)
        {
            MtProto.Api.Scheme.Params.Account_CheckUsername req_ = new MtProto.Api.Scheme.Params.Account_CheckUsername(username);
            // Bool reply, read by the check-username reader.
            return new Client.Request<MtProto.Api.Scheme.Common.Bool, Client.RequestError>(new CheckUsernameWriter(req_), 30000, Client.RequestType<MtProto.Api.Scheme.Common.Bool>.NewResponse(MtProto.Api.Scheme.Common.Bool.constructorsAll, new CheckUsernameReader()), new CheckUsernameErrorReader(), false, true, true);
        }

        /// <summary>
        /// Raw counterpart taking an Account_CheckUsername record.
        /// </summary>
        public static Client.Request<MtProto.Api.Scheme.Common.Bool, Client.RequestError> checkUsernameRaw(MtProto.Api.Scheme.Params.Account_CheckUsername req)
        {
            return new Client.Request<MtProto.Api.Scheme.Common.Bool, Client.RequestError>(new CheckUsernameRawWriter(req), 30000, Client.RequestType<MtProto.Api.Scheme.Common.Bool>.NewResponse(MtProto.Api.Scheme.Common.Bool.constructorsAll, new CheckUsernameRawReader()), new CheckUsernameRawErrorReader(), false, true, true);
        }

        /// <summary>
        /// Same single-string input as checkUsername, but the reply type is User rather than Bool.
        /// </summary>
        public static Client.Request<MtProto.Api.Scheme.Common.User, Client.RequestError> updateUsername(string username)
        {
            MtProto.Api.Scheme.Params.Account_UpdateUsername req_ = new MtProto.Api.Scheme.Params.Account_UpdateUsername(username);
            // Passes User.constructorsAll so the reply is matched against User's constructors.
            return new Client.Request<MtProto.Api.Scheme.Common.User, Client.RequestError>(new UpdateUsernameWriter(req_), 30000, Client.RequestType<MtProto.Api.Scheme.Common.User>.NewResponse(MtProto.Api.Scheme.Common.User.constructorsAll, new UpdateUsernameReader()), new UpdateUsernameErrorReader(), false, true, true);
        }

        /// <summary>
        /// Raw form taking an Account_UpdateUsername record.
        /// </summary>
        public static Client.Request<MtProto.Api.Scheme.Common.User, Client.RequestError> updateUsernameRaw(MtProto.Api.Scheme.Params.Account_UpdateUsername req)
        {
            return new Client.Request<MtProto.Api.Scheme.Common.User, Client.RequestError>(new UpdateUsernameRawWriter(req), 30000, Client.RequestType<MtProto.Api.Scheme.Common.User>.NewResponse(MtProto.Api.Scheme.Common.User.constructorsAll, new UpdateUsernameRawReader()), new UpdateUsernameRawErrorReader(), false, true, true);
        }

        /// <summary>
        /// The privacy key is stored unchanged. The reply is decoded as Account.PrivacyRules.
        /// </summary>
        public static Client.Request<MtProto.Api.Scheme.Account.PrivacyRules, Client.RequestError> getPrivacy(MtProto.Api.Scheme.Common.InputPrivacyKey key)
        {
            MtProto.Api.Scheme.Params.Account_GetPrivacy req_ = new MtProto.Api.Scheme.Params.Account_GetPrivacy(key);
            // Request built with PrivacyRules.constructorsAll and the get-privacy reader.
            return new Client.Request<MtProto.Api.Scheme.Account.PrivacyRules, Client.RequestError>(new GetPrivacyWriter(req_), 30000, Client.RequestType<MtProto.Api.Scheme.Account.PrivacyRules>.NewResponse(MtProto.Api.Scheme.Account.PrivacyRules.constructorsAll, new GetPrivacyReader()), new GetPrivacyErrorReader(), false, true, true);
        }

        /// <summary>
        /// Raw counterpart over an Account_GetPrivacy record.
        /// </summary>
        public static Client.Request<MtProto.Api.Scheme.Account.PrivacyRules, Client.RequestError> getPrivacyRaw(MtProto.Api.Scheme.Params.Account_GetPrivacy req)
        {
            return new Client.Request<MtProto.Api.Scheme.Account.PrivacyRules, Client.RequestError>(new GetPrivacyRawWriter(req), 30000, Client.RequestType<MtProto.Api.Scheme.Account.PrivacyRules>.NewResponse(MtProto.Api.Scheme.Account.PrivacyRules.constructorsAll, new GetPrivacyRawReader()), new GetPrivacyRawErrorReader(), false, true, true);
        }

        /// <summary>
        /// Two argument groups, key and rules, for F# callers.
        /// </summary>
        [global::Microsoft.FSharp.Core.CompilationArgumentCountsAttribute(new int[] { 1, 1 })]
        public static Client.Request<MtProto.Api.Scheme.Account.PrivacyRules, Client.RequestError> setPrivacy(MtProto.Api.Scheme.Common.InputPrivacyKey key, MtProto.Api.Scheme.Common.InputPrivacyRule[] rules)
        {
            // The rules array is stored as passed, so changes to the array made before the request
            // is written would show up in it. An empty array is accepted.
            MtProto.Api.Scheme.Params.Account_SetPrivacy req_ = new MtProto.Api.Scheme.Params.Account_SetPrivacy(key, rules);
            // setPrivacy shares getPrivacy's reply type, so both decode into Account.PrivacyRules.
            return new Client.Request<MtProto.Api.Scheme.Account.PrivacyRules, Client.RequestError>(new SetPrivacyWriter(req_), 30000, Client.RequestType<MtProto.Api.Scheme.Account.PrivacyRules>.NewResponse(MtProto.Api.Scheme.Account.PrivacyRules.constructorsAll, new SetPrivacyReader()), new SetPrivacyErrorReader(), false, true, true);
        }

        /// <summary>
        /// Raw form taking an Account_SetPrivacy record.
        /// </summary>
        public static Client.Request<MtProto.Api.Scheme.Account.PrivacyRules, Client.RequestError> setPrivacyRaw(MtProto.Api.Scheme.Params.Account_SetPrivacy req)
        {
            return new Client.Request<MtProto.Api.Scheme.Account.PrivacyRules, Client.RequestError>(new SetPrivacyRawWriter(req), 30000, Client.RequestType<MtProto.Api.Scheme.Account.PrivacyRules>.NewResponse(MtProto.Api.Scheme.Account.PrivacyRules.constructorsAll, new SetPrivacyRawReader()), new SetPrivacyRawErrorReader(), false, true, true);
        }

        /// <summary>
        /// The reason string is stored without checks.
        /// </summary>
        public static Client.Request<MtProto.Api.Scheme.Common.Bool, Client.RequestError> deleteAccount(string reason)
        {
            MtProto.Api.Scheme.Params.Account_DeleteAccount req_ = new MtProto.Api.Scheme.Params.Account_DeleteAccount(reason);
            // Bool reply. This builder only describes the request; nothing happens until the
            // Request is executed elsewhere.
            return new Client.Request<MtProto.Api.Scheme.Common.Bool, Client.RequestError>(new DeleteAccountWriter(req_), 30000, Client.RequestType<MtProto.Api.Scheme.Common.Bool>.NewResponse(MtProto.Api.Scheme.Common.Bool.constructorsAll, new DeleteAccountReader()), new DeleteAccountErrorReader(), false, true, true);
        }

        /// <summary>
        /// Raw counterpart over an Account_DeleteAccount record.
        /// </summary>
        public static Client.Request<MtProto.Api.Scheme.Common.Bool, Client.RequestError> deleteAccountRaw(MtProto.Api.Scheme.Params.Account_DeleteAccount req)
        {
            return new Client.Request<MtProto.Api.Scheme.Common.Bool, Client.RequestError>(new DeleteAccountRawWriter(req), 30000, Client.RequestType<MtProto.Api.Scheme.Common.Bool>.NewResponse(MtProto.Api.Scheme.Common.Bool.constructorsAll, new DeleteAccountRawReader()), new DeleteAccountRawErrorReader(), false, true, true);
        }

        /// <summary>
        /// A shared Request value like resetNotifySettings. It reads StartupCode.Api.GetAccountTTLRequest on every
        /// access.
        /// </summary>
        [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.Value)]
        public static Client.Request<MtProto.Api.Scheme.Common.AccountDaysTTL, Client.RequestError> getAccountTTL
        {
            get
            {
                return global::MtProto.Client.StartupCode.Api.GetAccountTTLRequest;
            }
        }

        /// <summary>
        /// Internal access to the shared Account_GetAccountTTL record in
        /// StartupCode.Api.GetAccountTTLParams, for reuse with getAccountTTLRaw.
        /// </summary>
        [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.Value)]
        internal static MtProto.Api.Scheme.Params.Account_GetAccountTTL deo
        {
            get
            {
                return global::MtProto.Client.StartupCode.Api.GetAccountTTLParams;
            }
        }

        /// <summary>
        /// Creates a new Request over the given record on every call, unlike the shared
        /// getAccountTTL property. The reply type is AccountDaysTTL.
        /// </summary>
        public static Client.Request<MtProto.Api.Scheme.Common.AccountDaysTTL, Client.RequestError> getAccountTTLRaw(MtProto.Api.Scheme.Params.Account_GetAccountTTL req)
        {
            return new Client.Request<MtProto.Api.Scheme.Common.AccountDaysTTL, Client.RequestError>(new GetAccountTTLRawWriter(req), 30000, Client.RequestType<MtProto.Api.Scheme.Common.AccountDaysTTL>.NewResponse(MtProto.Api.Scheme.Common.AccountDaysTTL.constructorsAll, new GetAccountTTLRawReader()), new GetAccountTTLRawErrorReader(), false, true, true);
        }

        /// <summary>
        /// ttl is an AccountDaysTTL value, the same type getAccountTTL replies with, so a value
        /// read by one can be passed to the other.
        /// </summary>
        public static Client.Request<MtProto.Api.Scheme.Common.Bool, Client.RequestError> setAccountTTL(MtProto.Api.Scheme.Common.AccountDaysTTL ttl)
        {
            MtProto.Api.Scheme.Params.Account_SetAccountTTL req_ = new MtProto.Api.Scheme.Params.Account_SetAccountTTL(ttl);
            // Bool reply, with the same Request layout as the other setters.
            return new Client.Request<MtProto.Api.Scheme.Common.Bool, Client.RequestError>(new SetAccountTTLWriter(req_), 30000, Client.RequestType<MtProto.Api.Scheme.Common.Bool>.NewResponse(MtProto.Api.Scheme.Common.Bool.constructorsAll, new SetAccountTTLReader()), new SetAccountTTLErrorReader(), false, true, true);
        }

        /// <summary>
        /// Raw form over an Account_SetAccountTTL record.
        /// </summary>
        public static Client.Request<MtProto.Api.Scheme.Common.Bool, Client.RequestError> setAccountTTLRaw(MtProto.Api.Scheme.Params.Account_SetAccountTTL req)
        {
            return new Client.Request<MtProto.Api.Scheme.Common.Bool, Client.RequestError>(new SetAccountTTLRawWriter(req), 30000, Client.RequestType<MtProto.Api.Scheme.Common.Bool>.NewResponse(MtProto.Api.Scheme.Common.Bool.constructorsAll, new SetAccountTTLRawReader()), new SetAccountTTLRawErrorReader(), false, true, true);
        }

        /// <summary>
        /// Two argument groups, phoneNumber and settings, for F# callers.
        /// </summary>
        [global::Microsoft.FSharp.Core.CompilationArgumentCountsAttribute(new int[] { 1, 1 })]
        public static Client.Request<MtProto.Api.Scheme.Auth.SentCode, Client.RequestError> sendChangePhoneCode(string phoneNumber, MtProto.Api.Scheme.Common.CodeSettings settings)
        {
            // The phone number string and code settings are stored as given, with no format check.
            MtProto.Api.Scheme.Params.Account_SendChangePhoneCode req_ = new MtProto.Api.Scheme.Params.Account_SendChangePhoneCode(phoneNumber, settings);
            // Reply type is Auth.SentCode, so that type's constructorsAll list is used.
            return new Client.Request<MtProto.Api.Scheme.Auth.SentCode, Client.RequestError>(new SendChangePhoneCodeWriter(req_), 30000, Client.RequestType<MtProto.Api.Scheme.Auth.SentCode>.NewResponse(MtProto.Api.Scheme.Auth.SentCode.constructorsAll, new SendChangePhoneCodeReader()), new SendChangePhoneCodeErrorReader(), false, true, true);
        }

        /// <summary>
        /// Raw counterpart over an Account_SendChangePhoneCode record.
        /// </summary>
        public static Client.Request<MtProto.Api.Scheme.Auth.SentCode, Client.RequestError> sendChangePhoneCodeRaw(MtProto.Api.Scheme.Params.Account_SendChangePhoneCode req)
        {
            return new Client.Request<MtProto.Api.Scheme.Auth.SentCode, Client.RequestError>(new SendChangePhoneCodeRawWriter(req), 30000, Client.RequestType<MtProto.Api.Scheme.Auth.SentCode>.NewResponse(MtProto.Api.Scheme.Auth.SentCode.constructorsAll, new SendChangePhoneCodeRawReader()), new SendChangePhoneCodeRawErrorReader(), false, true, true);
        }

        /// <summary>
        /// Three argument groups: phoneNumber, phoneCodeHash and phoneCode.
        /// </summary>
        [global::Microsoft.FSharp.Core.CompilationArgumentCountsAttribute(new int[] { 1, 1, 1 })]
        public static Client.Request<MtProto.Api.Scheme.Common.User, Client.RequestError> changePhone(string phoneNumber, string phoneCodeHash, string phoneCode)
        {
            // Record fields take the three strings in the order phoneNumber, phoneCodeHash,
            // phoneCode. Swapping two string arguments compiles without error but fills the wrong
            // fields.
            MtProto.Api.Scheme.Params.Account_ChangePhone req_ = new MtProto.Api.Scheme.Params.Account_ChangePhone(phoneNumber, phoneCodeHash, phoneCode);
            // Reply type is User, decoded with User.constructorsAll and the change-phone reader.
            return new Client.Request<MtProto.Api.Scheme.Common.User, Client.RequestError>(new ChangePhoneWriter(req_), 30000, Client.RequestType<MtProto.Api.Scheme.Common.User>.NewResponse(MtProto.Api.Scheme.Common.User.constructorsAll, new ChangePhoneReader()), new ChangePhoneErrorReader(), false, true, true);
        }

        /// <summary>
        /// Raw form taking an Account_ChangePhone record.
        /// </summary>
        public static Client.Request<MtProto.Api.Scheme.Common.User, Client.RequestError> changePhoneRaw(MtProto.Api.Scheme.Params.Account_ChangePhone req)
        {
            return new Client.Request<MtProto.Api.Scheme.Common.User, Client.RequestError>(new ChangePhoneRawWriter(req), 30000, Client.RequestType<MtProto.Api.Scheme.Common.User>.NewResponse(MtProto.Api.Scheme.Common.User.constructorsAll, new ChangePhoneRawReader()), new ChangePhoneRawErrorReader(), false, true, true);
        }

        /// <summary>
        /// period is stored unchanged; this code gives zero or negative values no special handling.
        /// </summary>
        public static Client.Request<MtProto.Api.Scheme.Common.Bool, Client.RequestError> updateDeviceLocked(int period)
        {
            MtProto.Api.Scheme.Params.Account_UpdateDeviceLocked req_ = new MtProto.Api.Scheme.Params.Account_UpdateDeviceLocked(period);
            return new Client.Request<MtProto.Api.Scheme.Common.Bool, Client.RequestError>(new UpdateDeviceLockedWriter(req_), 30000, Client.RequestType<MtProto.Api.Scheme.Common.Bool>.NewResponse(MtProto.Api.Scheme.Common.Bool.constructorsAll, new UpdateDeviceLockedReader()), new UpdateDeviceLockedErrorReader(), false, true, true);
        }

        /// <summary>
        /// Raw counterpart over an Account_UpdateDeviceLocked record.
        /// </summary>
        public static Client.Request<MtProto.Api.Scheme.Common.Bool, Client.RequestError> updateDeviceLockedRaw(MtProto.Api.Scheme.Params.Account_UpdateDeviceLocked req)
        {
            return new Client.Request<MtProto.Api.Scheme.Common.Bool, Client.RequestError>(new UpdateDeviceLockedRawWriter(req), 30000, Client.RequestType<MtProto.Api.Scheme.Common.Bool>.NewResponse(MtProto.Api.Scheme.Common.Bool.constructorsAll, new UpdateDeviceLockedRawReader()), new UpdateDeviceLockedRawErrorReader(), false, true, true);
        }

        /// <summary>
        /// A shared Request value. It reads StartupCode.Api.GetAuthorizationsRequest on every access.
        /// </summary>
        [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.Value)]
        public static Client.Request<MtProto.Api.Scheme.Account.Authorizations, Client.RequestError> getAuthorizations
        {
            get
            {
                return global::MtProto.Client.StartupCode.Api.GetAuthorizationsRequest;
            }
        }

        /// <summary>
        /// Internal access to the shared Account_GetAuthorizations record in
        /// StartupCode.Api.GetAuthorizationsParams.
        /// </summary>
        [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.Value)]
        internal static MtProto.Api.Scheme.Params.Account_GetAuthorizations dep
        {
            get
            {
                return global::MtProto.Client.StartupCode.Api.GetAuthorizationsParams;
            }
        }

        /// <summary>
        /// Builds a new Request over the given record on each call, with Account.Authorizations as
        /// the reply type. The getAuthorizations property, by contrast, returns one stored Request.
        /// </summary>
        public static Client.Request<MtProto.Api.Scheme.Account.Authorizations, Client.RequestError> getAuthorizationsRaw(MtProto.Api.Scheme.Params.Account_GetAuthorizations req)
        {
            return new Client.Request<MtProto.Api.Scheme.Account.Authorizations, Client.RequestError>(new GetAuthorizationsRawWriter(req), 30000, Client.RequestType<MtProto.Api.Scheme.Account.Authorizations>.NewResponse(MtProto.Api.Scheme.Account.Authorizations.constructorsAll, new GetAuthorizationsRawReader()), new GetAuthorizationsRawErrorReader(), false, true, true);
        }

        /// <summary>
        /// The long hash is copied into the record as is; no value is treated specially here.
        /// </summary>
        public static Client.Request<MtProto.Api.Scheme.Common.Bool, Client.RequestError> resetAuthorization(long hash)
        {
            MtProto.Api.Scheme.Params.Account_ResetAuthorization req_ = new MtProto.Api.Scheme.Params.Account_ResetAuthorization(hash);
            // Bool reply, with the same layout as the other setters.
            return new Client.Request<MtProto.Api.Scheme.Common.Bool, Client.RequestError>(new ResetAuthorizationWriter(req_), 30000, Client.RequestType<MtProto.Api.Scheme.Common.Bool>.NewResponse(MtProto.Api.Scheme.Common.Bool.constructorsAll, new ResetAuthorizationReader()), new ResetAuthorizationErrorReader(), false, true, true);
        }

        /// <summary>
        /// Raw form over a prebuilt Account_ResetAuthorization record.
        /// </summary>
        public static Client.Request<MtProto.Api.Scheme.Common.Bool, Client.RequestError> resetAuthorizationRaw(MtProto.Api.Scheme.Params.Account_ResetAuthorization req)
        {
            return new Client.Request<MtProto.Api.Scheme.Common.Bool, Client.RequestError>(new ResetAuthorizationRawWriter(req), 30000, Client.RequestType<MtProto.Api.Scheme.Common.Bool>.NewResponse(MtProto.Api.Scheme.Common.Bool.constructorsAll, new ResetAuthorizationRawReader()), new ResetAuthorizationRawErrorReader(), false, true, true);
        }

        /// <summary>
        /// A shared Request value. Its reply type is Account.Password, and it reads
        /// StartupCode.Api.GetPasswordRequest on every access.
        /// </summary>
        [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.Value)]
        public static Client.Request<MtProto.Api.Scheme.Account.Password, Client.RequestError> getPassword
        {
            get
            {
                return global::MtProto.Client.StartupCode.Api.GetPasswordRequest;
            }
        }

    }

}
