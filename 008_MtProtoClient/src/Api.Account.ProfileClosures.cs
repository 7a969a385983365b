/*
 * Supplies small function objects for account requests, each an FSharpFunc subclass with a single
 * Invoke override. Request builders take Unit and wrap a request parameter object with
 * SerializedType.NewLib, so the request is only wrapped when the caller invokes them. Reply
 * readers turn a received ArraySegment<byte> into a scheme type by calling that type's static
 * decode, and error readers hand back the RequestError they get. Most requests have a group of
 * three: a builder, a reply reader and an error reader, usually in both a plain and a Raw form.
 * Most builders keep their request in a public field set by the internal constructor, while the
 * readers hold no state at all.
 */
using System;
using Microsoft.FSharp.Core;
using static MtProto.Client.Client;

namespace MtProto.Client
{
  public static partial class Api
  {
    ///<summary>
    /// API Methods: account
    ///</summary>
    public static partial class Account
    {
      /// <summary>
      /// Error pass-through: returns the RequestError it is given as is, so a failed request
      /// reaches the caller with the server's error intact. The UpdateNotifySettingsErrorReader, UpdateNotifySettingsRawErrorReader, GetNotifySettingsErrorReader and other
      /// RequestError-to-RequestError classes below all behave this way.
      /// </summary>
      [Serializable()]
      internal sealed class UpdateNotifySettingsErrorReader : FSharpFunc<RequestError, RequestError>
      {
        /// <summary>
        /// The constructor is internal and stores nothing, so every instance behaves the same and
        /// one instance can be shared across any number of calls.
        /// </summary>
        internal UpdateNotifySettingsErrorReader() { }
        /// <summary>
        /// No wrapping or translation happens here. The same reference goes out, so the result is
        /// reference-equal to the input, and a null input comes back as null.
        /// </summary>
        public override RequestError Invoke(RequestError x)
        {
          return x;
        }
      }
      
      /// <summary>
      /// Raw builder for the notify-settings update; it follows the same pattern as the other Raw
      /// builders, reading its req field only when Invoke runs.
      /// </summary>
      [Serializable()]
      internal sealed class UpdateNotifySettingsRawWriter : FSharpFunc<Unit, SerializedType>
      {
        /// <summary>
        /// Public and mutable. It is read only when Invoke runs, so assigning a different request
        /// after construction changes what gets wrapped. Unlike the obj fields of the plain
        /// builders, it has no DebuggerBrowsable attribute and stays visible in debugger windows.
        /// </summary>
        public MtProto.Api.Scheme.Params.Account_UpdateNotifySettings req;
        /// <summary>
        /// Stores the reference without a null check, so a null request is not caught here and is
        /// simply passed on to NewLib later.
        /// </summary>
        internal UpdateNotifySettingsRawWriter(MtProto.Api.Scheme.Params.Account_UpdateNotifySettings req) => this.req = req;
          /// <summary>
          /// The Unit argument is ignored. Each call wraps the current req again, so invoking twice
          /// gives two NewLib results built from the same request object.
          /// </summary>
          public override SerializedType Invoke(Microsoft.FSharp.Core.Unit _) => SerializedType.NewLib(req);
      }
      
      /// <summary>
      /// Stateless decoder for the notify-settings update reply; the Bool it returns is the whole
      /// result the caller sees for this request.
      /// </summary>
      [Serializable()]
      internal sealed class UpdateNotifySettingsRawReader : FSharpFunc<ArraySegment<byte>, MtProto.Api.Scheme.Common.Bool>
      {
        /// <summary>
        /// Nothing is captured, so this reader does not depend on which builder produced the
        /// request.
        /// </summary>
        internal UpdateNotifySettingsRawReader() { }
        public override MtProto.Api.Scheme.Common.Bool Invoke(ArraySegment<byte> msg)
        {
          // The segment is handed to decode as is, with its own offset and count. For example, a
          // segment at offset 16 with count 8 over a 64-byte buffer is passed on without being
          // copied or rebased to zero. Any exception decode raises reaches the caller, since
          // nothing here catches it.
          return MtProto.Api.Scheme.Common.Bool.decode(msg);
        }
      }
      
      [Serializable()]
      internal sealed class UpdateNotifySettingsRawErrorReader : FSharpFunc<RequestError, RequestError>
      {
        internal UpdateNotifySettingsRawErrorReader() { }
        public override RequestError Invoke(RequestError x)
        {
          return x;
        }
      }
      
      /// <summary>
      /// Builder for the notify-settings query, holding its request in a field named obj. GetNotifySettingsRawWriter holds
      /// the same request type in a field named req, and both are followed by a PeerNotifySettings
      /// decoder.
      /// </summary>
      [Serializable()]
      internal sealed class GetNotifySettingsWriter : FSharpFunc<Unit, SerializedType>
      {
        /// <summary>
        /// Hides obj from debugger variable windows only. Code can still read and assign the public
        /// field as usual.
        /// </summary>
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        public MtProto.Api.Scheme.Params.Account_GetNotifySettings obj;
        /// <summary>
        /// Takes the query parameters once. Invoke reads obj later, so the object must still hold
        /// the intended values when the builder is invoked.
        /// </summary>
        internal GetNotifySettingsWriter(MtProto.Api.Scheme.Params.Account_GetNotifySettings obj) => this.obj = obj;
          /// <summary>
          /// Wraps obj in the Lib case of SerializedType. The Unit parameter only exists so that
          /// the wrapping runs when the caller chooses, not at construction.
          /// </summary>
          public override SerializedType Invoke(Microsoft.FSharp.Core.Unit _) => SerializedType.NewLib(obj);
      }
      
      /// <summary>
      /// Decodes the notify-settings query reply. GetNotifySettingsRawReader is identical, so either one can serve the
      /// builder it follows.
      /// </summary>
      [Serializable()]
      internal sealed class GetNotifySettingsReader : FSharpFunc<ArraySegment<byte>, MtProto.Api.Scheme.Common.PeerNotifySettings>
      {
        /// <summary>
        /// Holds no fields, so a single instance can decode replies for any number of
        /// notify-settings queries.
        /// </summary>
        internal GetNotifySettingsReader() { }
        public override MtProto.Api.Scheme.Common.PeerNotifySettings Invoke(ArraySegment<byte> msg)
        {
          // A reply that decode cannot read makes it throw, and the exception leaves Invoke
          // unchanged, with no fallback value.
          return MtProto.Api.Scheme.Common.PeerNotifySettings.decode(msg);
        }
      }
      
      /// <summary>
      /// Error reader for the plain notify-settings query. Because it is the identity, the error a
      /// caller sees for this query is exactly the RequestError passed in.
      /// </summary>
      [Serializable()]
      internal sealed class GetNotifySettingsErrorReader : FSharpFunc<RequestError, RequestError>
      {
        internal GetNotifySettingsErrorReader() { }
        public override RequestError Invoke(RequestError x)
        {
          return x;
        }
      }
      
      /// <summary>
      /// Raw counterpart of GetNotifySettingsWriter. It wraps the same request type the same way,
      /// and differs only in the field name and its debugger visibility.
      /// </summary>
      [Serializable()]
      internal sealed class GetNotifySettingsRawWriter : FSharpFunc<Unit, SerializedType>
      {
        /// <summary>
        /// Unlike GetNotifySettingsWriter.obj, this field is shown in debugger windows; it is read
        /// each time Invoke runs.
        /// </summary>
        public MtProto.Api.Scheme.Params.Account_GetNotifySettings req;
        internal GetNotifySettingsRawWriter(MtProto.Api.Scheme.Params.Account_GetNotifySettings req) => this.req = req;
          /// <summary>
          /// Ignores its Unit argument and wraps req as it stands at call time.
          /// </summary>
          public override SerializedType Invoke(Microsoft.FSharp.Core.Unit _) => SerializedType.NewLib(req);
      }
      
      [Serializable()]
      internal sealed class GetNotifySettingsRawReader : FSharpFunc<ArraySegment<byte>, MtProto.Api.Scheme.Common.PeerNotifySettings>
      {
        internal GetNotifySettingsRawReader() { }
        public override MtProto.Api.Scheme.Common.PeerNotifySettings Invoke(ArraySegment<byte> msg)
        {
          return MtProto.Api.Scheme.Common.PeerNotifySettings.decode(msg);
        }
      }
      
      /// <summary>
      /// Identity error reader for the Raw notify-settings query; keeping it the identity keeps the
      /// Raw and plain error paths consistent.
      /// </summary>
      [Serializable()]
      internal sealed class GetNotifySettingsRawErrorReader : FSharpFunc<RequestError, RequestError>
      {
        internal GetNotifySettingsRawErrorReader() { }
        public override RequestError Invoke(RequestError x)
        {
          return x;
        }
      }
      
      /// <summary>
      /// Builder that captures no request. Its constructor takes no argument, and Invoke makes a
      /// new Account_ResetWebAuthorizations with the parameterless constructor on each call, so
      /// there is nothing to set up beforehand.
      /// </summary>
      [Serializable()]
      internal sealed class va : FSharpFunc<Unit, SerializedType>
      {
        internal va() { }
        /// <summary>
        /// Because a fresh parameter object is built on every call, two invocations never share a
        /// request instance, and no field can be changed between construction and invocation.
        /// </summary>
        public override global::MtProto.Client.Client.SerializedType Invoke(global::Microsoft.FSharp.Core.Unit _) => global::MtProto.Client.Client.SerializedType.NewLib(new global::MtProto.Api.Scheme.Params.Account_ResetWebAuthorizations());
      }
      
      /// <summary>
      /// vb decodes a Bool from the reply bytes with the same call the other Bool readers here
      /// make, and holds no state.
      /// </summary>
      [Serializable()]
      internal sealed class vb : FSharpFunc<ArraySegment<byte>, MtProto.Api.Scheme.Common.Bool>
      {
        internal vb() { }
        public override MtProto.Api.Scheme.Common.Bool Invoke(ArraySegment<byte> msg)
        {
          // Returns whatever Bool.decode yields for the segment, and any decode exception goes up
          // unchanged.
          return MtProto.Api.Scheme.Common.Bool.decode(msg);
        }
      }
      
      /// <summary>
      /// vc returns its RequestError argument as is, like the other error readers.
      /// </summary>
      [Serializable()]
      internal sealed class vc : FSharpFunc<RequestError, RequestError>
      {
        internal vc() { }
        public override RequestError Invoke(RequestError x)
        {
          return x;
        }
      }
      
      /// <summary>
      /// Builder for the notify-settings reset, paired with a Bool decoder (ResetNotifySettingsRawReader).
      /// </summary>
      [Serializable()]
      internal sealed class ResetNotifySettingsRawWriter : FSharpFunc<Unit, SerializedType>
      {
        /// <summary>
        /// Public field read at Invoke time, so replacing it before the call changes which reset
        /// request NewLib wraps.
        /// </summary>
        public MtProto.Api.Scheme.Params.Account_ResetNotifySettings req;
        /// <summary>
        /// Stores the reset request reference, which may be null, without checking it.
        /// </summary>
        internal ResetNotifySettingsRawWriter(MtProto.Api.Scheme.Params.Account_ResetNotifySettings req) => this.req = req;
          /// <summary>
          /// Each invocation wraps req anew, so a builder can be invoked more than once.
          /// </summary>
          public override SerializedType Invoke(Microsoft.FSharp.Core.Unit _) => SerializedType.NewLib(req);
      }
      
      /// <summary>
      /// Decodes the notify-settings reset reply as a Bool, the same way the notify-settings update
      /// reply is read.
      /// </summary>
      [Serializable()]
      internal sealed class ResetNotifySettingsRawReader : FSharpFunc<ArraySegment<byte>, MtProto.Api.Scheme.Common.Bool>
      {
        internal ResetNotifySettingsRawReader() { }
        public override MtProto.Api.Scheme.Common.Bool Invoke(ArraySegment<byte> msg)
        {
          return MtProto.Api.Scheme.Common.Bool.decode(msg);
        }
      }
      
      /// <summary>
      /// Identity error reader for the reset, leaving the RequestError exactly as it came.
      /// </summary>
      [Serializable()]
      internal sealed class ResetNotifySettingsRawErrorReader : FSharpFunc<RequestError, RequestError>
      {
        internal ResetNotifySettingsRawErrorReader() { }
        public override RequestError Invoke(RequestError x)
        {
          return x;
        }
      }
      
      /// <summary>
      /// Builder for the profile update. Unlike the Bool-returning requests, its reply is decoded
      /// as a User (UpdateProfileReader and UpdateProfileRawReader).
      /// </summary>
      [Serializable()]
      internal sealed class UpdateProfileWriter : FSharpFunc<Unit, SerializedType>
      {
        /// <summary>
        /// Keeps the profile request out of debugger windows, as the other plain builders' obj
        /// fields do.
        /// </summary>
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        public MtProto.Api.Scheme.Params.Account_UpdateProfile obj;
        /// <summary>
        /// Keeps the profile request until Invoke; edits to that object made before invocation are
        /// included when it is wrapped.
        /// </summary>
        internal UpdateProfileWriter(MtProto.Api.Scheme.Params.Account_UpdateProfile obj) => this.obj = obj;
          /// <summary>
          /// The result is NewLib over obj; the Unit argument only triggers the call.
          /// </summary>
          public override SerializedType Invoke(Microsoft.FSharp.Core.Unit _) => SerializedType.NewLib(obj);
      }
      
      /// <summary>
      /// Decodes the profile-update reply as a MtProto.Api.Scheme.Common.User. The scheme type belongs to Common, not
      /// Account.
      /// </summary>
      [Serializable()]
      internal sealed class UpdateProfileReader : FSharpFunc<ArraySegment<byte>, MtProto.Api.Scheme.Common.User>
      {
        internal UpdateProfileReader() { }
        public override MtProto.Api.Scheme.Common.User Invoke(ArraySegment<byte> msg)
        {
          // Because the return type is User, callers of this request get a user object back and
          // not a Bool acknowledgement. Swapping in a Bool reader would change the type callers
          // receive.
          return MtProto.Api.Scheme.Common.User.decode(msg);
        }
      }
      
      /// <summary>
      /// Identity error reader for the profile update.
      /// </summary>
      [Serializable()]
      internal sealed class UpdateProfileErrorReader : FSharpFunc<RequestError, RequestError>
      {
        internal UpdateProfileErrorReader() { }
        public override RequestError Invoke(RequestError x)
        {
          return x;
        }
      }
      
      /// <summary>
      /// Raw builder for the profile update. Apart from the field name req and its debugger
      /// visibility, it matches UpdateProfileWriter.
      /// </summary>
      [Serializable()]
      internal sealed class UpdateProfileRawWriter : FSharpFunc<Unit, SerializedType>
      {
        /// <summary>
        /// Read at Invoke time, not copied at construction.
        /// </summary>
        public MtProto.Api.Scheme.Params.Account_UpdateProfile req;
        internal UpdateProfileRawWriter(MtProto.Api.Scheme.Params.Account_UpdateProfile req) => this.req = req;
          public override SerializedType Invoke(Microsoft.FSharp.Core.Unit _) => SerializedType.NewLib(req);
      }
      
      /// <summary>
      /// Same User.decode call as UpdateProfileReader, so both profile forms yield the same result
      /// type.
      /// </summary>
      [Serializable()]
      internal sealed class UpdateProfileRawReader : FSharpFunc<ArraySegment<byte>, MtProto.Api.Scheme.Common.User>
      {
        internal UpdateProfileRawReader() { }
        public override MtProto.Api.Scheme.Common.User Invoke(ArraySegment<byte> msg)
        {
          // The segment goes to decode unchanged, and decode failures are not caught here.
          return MtProto.Api.Scheme.Common.User.decode(msg);
        }
      }
      
      /// <summary>
      /// Identity error reader for the Raw profile update.
      /// </summary>
      [Serializable()]
      internal sealed class UpdateProfileRawErrorReader : FSharpFunc<RequestError, RequestError>
      {
        internal UpdateProfileRawErrorReader() { }
        public override RequestError Invoke(RequestError x)
        {
          return x;
        }
      }
      
      /// <summary>
      /// Builders UpdateStatusWriter and UpdateStatusRawWriter carry the status update, and their replies decode as Bool (UpdateStatusReader and UpdateStatusRawReader).
      /// </summary>
      [Serializable()]
      internal sealed class UpdateStatusWriter : FSharpFunc<Unit, SerializedType>
      {
        /// <summary>
        /// Hidden from debugger windows; still public for code.
        /// </summary>
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        public MtProto.Api.Scheme.Params.Account_UpdateStatus obj;
        /// <summary>
        /// Stores the status request for a later Invoke.
        /// </summary>
        internal UpdateStatusWriter(MtProto.Api.Scheme.Params.Account_UpdateStatus obj) => this.obj = obj;
          /// <summary>
          /// Ignores the Unit argument and wraps obj with NewLib.
          /// </summary>
          public override SerializedType Invoke(Microsoft.FSharp.Core.Unit _) => SerializedType.NewLib(obj);
      }
      
      /// <summary>
      /// Status update reply reader returning Bool, like the other acknowledgement-style requests
      /// here.
      /// </summary>
      [Serializable()]
      internal sealed class UpdateStatusReader : FSharpFunc<ArraySegment<byte>, MtProto.Api.Scheme.Common.Bool>
      {
        internal UpdateStatusReader() { }
        public override MtProto.Api.Scheme.Common.Bool Invoke(ArraySegment<byte> msg)
        {
          return MtProto.Api.Scheme.Common.Bool.decode(msg);
        }
      }
      
      /// <summary>
      /// Identity error reader for the status update.
      /// </summary>
      [Serializable()]
      internal sealed class UpdateStatusErrorReader : FSharpFunc<RequestError, RequestError>
      {
        internal UpdateStatusErrorReader() { }
        public override RequestError Invoke(RequestError x)
        {
          return x;
        }
      }
      
      /// <summary>
      /// Raw status builder; its field is named req and is visible in the debugger.
      /// </summary>
      [Serializable()]
      internal sealed class UpdateStatusRawWriter : FSharpFunc<Unit, SerializedType>
      {
        public MtProto.Api.Scheme.Params.Account_UpdateStatus req;
        /// <summary>
        /// No null check on the stored request.
        /// </summary>
        internal UpdateStatusRawWriter(MtProto.Api.Scheme.Params.Account_UpdateStatus req) => this.req = req;
          public override SerializedType Invoke(Microsoft.FSharp.Core.Unit _) => SerializedType.NewLib(req);
      }
      
      /// <summary>
      /// Decodes the Raw status reply with Bool.decode.
      /// </summary>
      [Serializable()]
      internal sealed class UpdateStatusRawReader : FSharpFunc<ArraySegment<byte>, MtProto.Api.Scheme.Common.Bool>
      {
        internal UpdateStatusRawReader() { }
        public override MtProto.Api.Scheme.Common.Bool Invoke(ArraySegment<byte> msg)
        {
          return MtProto.Api.Scheme.Common.Bool.decode(msg);
        }
      }
      
      /// <summary>
      /// Identity error reader for the Raw status update.
      /// </summary>
      [Serializable()]
      internal sealed class UpdateStatusRawErrorReader : FSharpFunc<RequestError, RequestError>
      {
        internal UpdateStatusRawErrorReader() { }
        public override RequestError Invoke(RequestError x)
        {
          return x;
        }
      }
      
      /// <summary>
      /// Builders GetWallPapersWriter and GetWallPapersRawWriter carry the wallpaper query. Their decoders use the Account-scoped
      /// WallPapers type, not a Common one.
      /// </summary>
      [Serializable()]
      internal sealed class GetWallPapersWriter : FSharpFunc<Unit, SerializedType>
      {
        /// <summary>
        /// Hides the wallpaper request from debugger windows.
        /// </summary>
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        public MtProto.Api.Scheme.Params.Account_GetWallPapers obj;
        /// <summary>
        /// Stores the wallpaper query for a later Invoke.
        /// </summary>
        internal GetWallPapersWriter(MtProto.Api.Scheme.Params.Account_GetWallPapers obj) => this.obj = obj;
          public override SerializedType Invoke(Microsoft.FSharp.Core.Unit _) => SerializedType.NewLib(obj);
      }
      
      /// <summary>
      /// The reader returns Account.WallPapers, not a Common type. Changing the namespace of the
      /// result type would change what callers receive.
      /// </summary>
      [Serializable()]
      internal sealed class GetWallPapersReader : FSharpFunc<ArraySegment<byte>, MtProto.Api.Scheme.Account.WallPapers>
      {
        internal GetWallPapersReader() { }
        public override MtProto.Api.Scheme.Account.WallPapers Invoke(ArraySegment<byte> msg)
        {
          // The segment is passed through unchanged to WallPapers.decode; any decode exception
          // reaches the caller.
          return MtProto.Api.Scheme.Account.WallPapers.decode(msg);
        }
      }
      
      /// <summary>
      /// Identity error reader for the wallpaper query.
      /// </summary>
      [Serializable()]
      internal sealed class GetWallPapersErrorReader : FSharpFunc<RequestError, RequestError>
      {
        internal GetWallPapersErrorReader() { }
        public override RequestError Invoke(RequestError x)
        {
          return x;
        }
      }
      
      /// <summary>
      /// Raw wallpaper builder, wrapping req at Invoke time.
      /// </summary>
      [Serializable()]
      internal sealed class GetWallPapersRawWriter : FSharpFunc<Unit, SerializedType>
      {
        public MtProto.Api.Scheme.Params.Account_GetWallPapers req;
        internal GetWallPapersRawWriter(MtProto.Api.Scheme.Params.Account_GetWallPapers req) => this.req = req;
          public override SerializedType Invoke(Microsoft.FSharp.Core.Unit _) => SerializedType.NewLib(req);
      }
      
      /// <summary>
      /// Same WallPapers.decode call as GetWallPapersReader, so both forms give one result type.
      /// </summary>
      [Serializable()]
      internal sealed class GetWallPapersRawReader : FSharpFunc<ArraySegment<byte>, MtProto.Api.Scheme.Account.WallPapers>
      {
        internal GetWallPapersRawReader() { }
        public override MtProto.Api.Scheme.Account.WallPapers Invoke(ArraySegment<byte> msg)
        {
          return MtProto.Api.Scheme.Account.WallPapers.decode(msg);
        }
      }
      
      /// <summary>
      /// Identity error reader for the Raw wallpaper query.
      /// </summary>
      [Serializable()]
      internal sealed class GetWallPapersRawErrorReader : FSharpFunc<RequestError, RequestError>
      {
        internal GetWallPapersRawErrorReader() { }
        public override RequestError Invoke(RequestError x)
        {
          return x;
        }
      }
      
      /// <summary>
      /// Builders ReportPeerWriter and ReportPeerRawWriter carry the peer report, and the reply decodes as Bool.
      /// </summary>
      [Serializable()]
      internal sealed class ReportPeerWriter : FSharpFunc<Unit, SerializedType>
      {
        /// <summary>
        /// Hides the report request from debugger windows.
        /// </summary>
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        public MtProto.Api.Scheme.Params.Account_ReportPeer obj;
        /// <summary>
        /// Stores the peer report request reference without validating it.
        /// </summary>
        internal ReportPeerWriter(MtProto.Api.Scheme.Params.Account_ReportPeer obj) => this.obj = obj;
          /// <summary>
          /// Wraps obj with NewLib when invoked; the Unit value is unused.
          /// </summary>
          public override SerializedType Invoke(Microsoft.FSharp.Core.Unit _) => SerializedType.NewLib(obj);
      }
      
      /// <summary>
      /// Reads the peer report reply as a Bool acknowledgement.
      /// </summary>
      [Serializable()]
      internal sealed class ReportPeerReader : FSharpFunc<ArraySegment<byte>, MtProto.Api.Scheme.Common.Bool>
      {
        internal ReportPeerReader() { }
        public override MtProto.Api.Scheme.Common.Bool Invoke(ArraySegment<byte> msg)
        {
          return MtProto.Api.Scheme.Common.Bool.decode(msg);
        }
      }
      
      /// <summary>
      /// Identity error reader for the peer report.
      /// </summary>
      [Serializable()]
      internal sealed class ReportPeerErrorReader : FSharpFunc<RequestError, RequestError>
      {
        internal ReportPeerErrorReader() { }
        public override RequestError Invoke(RequestError x)
        {
          return x;
        }
      }
      
      /// <summary>
      /// Raw peer report builder, reading req at call time.
      /// </summary>
      [Serializable()]
      internal sealed class ReportPeerRawWriter : FSharpFunc<Unit, SerializedType>
      {
        public MtProto.Api.Scheme.Params.Account_ReportPeer req;
        internal ReportPeerRawWriter(MtProto.Api.Scheme.Params.Account_ReportPeer req) => this.req = req;
          public override SerializedType Invoke(Microsoft.FSharp.Core.Unit _) => SerializedType.NewLib(req);
      }
      
      /// <summary>
      /// Same Bool decode as ReportPeerReader.
      /// </summary>
      [Serializable()]
      internal sealed class ReportPeerRawReader : FSharpFunc<ArraySegment<byte>, MtProto.Api.Scheme.Common.Bool>
      {
        internal ReportPeerRawReader() { }
        public override MtProto.Api.Scheme.Common.Bool Invoke(ArraySegment<byte> msg)
        {
          return MtProto.Api.Scheme.Common.Bool.decode(msg);
        }
      }
      
      /// <summary>
      /// Identity error reader for the Raw peer report.
      /// </summary>
      [Serializable()]
      internal sealed class ReportPeerRawErrorReader : FSharpFunc<RequestError, RequestError>
      {
        internal ReportPeerRawErrorReader() { }
        public override RequestError Invoke(RequestError x)
        {
          return x;
        }
      }
      
      /// <summary>
      /// Builders CheckUsernameWriter and CheckUsernameRawWriter carry the username check, and the reply decodes as Bool.
      /// </summary>
      [Serializable()]
      internal sealed class CheckUsernameWriter : FSharpFunc<Unit, SerializedType>
      {
        /// <summary>
        /// Hides the username check request from debugger windows.
        /// </summary>
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        public MtProto.Api.Scheme.Params.Account_CheckUsername obj;
        /// <summary>
        /// Stores the check request; changes to it before Invoke are included when it is wrapped.
        /// </summary>
        internal CheckUsernameWriter(MtProto.Api.Scheme.Params.Account_CheckUsername obj) => this.obj = obj;
          public override SerializedType Invoke(Microsoft.FSharp.Core.Unit _) => SerializedType.NewLib(obj);
      }
      
      /// <summary>
      /// The username check reply decodes as Bool, unlike the username change below, which decodes
      /// as a User.
      /// </summary>
      [Serializable()]
      internal sealed class CheckUsernameReader : FSharpFunc<ArraySegment<byte>, MtProto.Api.Scheme.Common.Bool>
      {
        internal CheckUsernameReader() { }
        public override MtProto.Api.Scheme.Common.Bool Invoke(ArraySegment<byte> msg)
        {
          return MtProto.Api.Scheme.Common.Bool.decode(msg);
        }
      }
      
      /// <summary>
      /// Identity error reader for the username check.
      /// </summary>
      [Serializable()]
      internal sealed class CheckUsernameErrorReader : FSharpFunc<RequestError, RequestError>
      {
        internal CheckUsernameErrorReader() { }
        public override RequestError Invoke(RequestError x)
        {
          return x;
        }
      }
      
      /// <summary>
      /// Raw username check builder with a debugger-visible req field.
      /// </summary>
      [Serializable()]
      internal sealed class CheckUsernameRawWriter : FSharpFunc<Unit, SerializedType>
      {
        public MtProto.Api.Scheme.Params.Account_CheckUsername req;
        internal CheckUsernameRawWriter(MtProto.Api.Scheme.Params.Account_CheckUsername req) => this.req = req;
          public override SerializedType Invoke(Microsoft.FSharp.Core.Unit _) => SerializedType.NewLib(req);
      }
      
      /// <summary>
      /// Bool decoder for the Raw username check reply.
      /// </summary>
      [Serializable()]
      internal sealed class CheckUsernameRawReader : FSharpFunc<ArraySegment<byte>, MtProto.Api.Scheme.Common.Bool>
      {
        internal CheckUsernameRawReader() { }
        public override MtProto.Api.Scheme.Common.Bool Invoke(ArraySegment<byte> msg)
        {
          return MtProto.Api.Scheme.Common.Bool.decode(msg);
        }
      }
      
      /// <summary>
      /// Identity error reader for the Raw username check.
      /// </summary>
      [Serializable()]
      internal sealed class CheckUsernameRawErrorReader : FSharpFunc<RequestError, RequestError>
      {
        internal CheckUsernameRawErrorReader() { }
        public override RequestError Invoke(RequestError x)
        {
          return x;
        }
      }
      
      /// <summary>
      /// Builders UpdateUsernameWriter and UpdateUsernameRawWriter carry the username change. The reply decodes as a User, like the
      /// profile update and not like the Bool-returning check.
      /// </summary>
      [Serializable()]
      internal sealed class UpdateUsernameWriter : FSharpFunc<Unit, SerializedType>
      {
        /// <summary>
        /// Hides the username change request from debugger windows.
        /// </summary>
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        public MtProto.Api.Scheme.Params.Account_UpdateUsername obj;
        /// <summary>
        /// Stores the change request for a later Invoke.
        /// </summary>
        internal UpdateUsernameWriter(MtProto.Api.Scheme.Params.Account_UpdateUsername obj) => this.obj = obj;
          public override SerializedType Invoke(Microsoft.FSharp.Core.Unit _) => SerializedType.NewLib(obj);
      }
      
      /// <summary>
      /// Decodes the username change reply with Common.User.decode, giving the same result type as
      /// the profile update readers.
      /// </summary>
      [Serializable()]
      internal sealed class UpdateUsernameReader : FSharpFunc<ArraySegment<byte>, MtProto.Api.Scheme.Common.User>
      {
        internal UpdateUsernameReader() { }
        public override MtProto.Api.Scheme.Common.User Invoke(ArraySegment<byte> msg)
        {
          return MtProto.Api.Scheme.Common.User.decode(msg);
        }
      }
      
      /// <summary>
      /// Identity error reader for the username change.
      /// </summary>
      [Serializable()]
      internal sealed class UpdateUsernameErrorReader : FSharpFunc<RequestError, RequestError>
      {
        internal UpdateUsernameErrorReader() { }
        public override RequestError Invoke(RequestError x)
        {
          return x;
        }
      }
      
      /// <summary>
      /// Raw username change builder, wrapping req when invoked.
      /// </summary>
      [Serializable()]
      internal sealed class UpdateUsernameRawWriter : FSharpFunc<Unit, SerializedType>
      {
        public MtProto.Api.Scheme.Params.Account_UpdateUsername req;
        internal UpdateUsernameRawWriter(MtProto.Api.Scheme.Params.Account_UpdateUsername req) => this.req = req;
          public override SerializedType Invoke(Microsoft.FSharp.Core.Unit _) => SerializedType.NewLib(req);
      }
      
      /// <summary>
      /// Same User decode as UpdateUsernameReader.
      /// </summary>
      [Serializable()]
      internal sealed class UpdateUsernameRawReader : FSharpFunc<ArraySegment<byte>, MtProto.Api.Scheme.Common.User>
      {
        internal UpdateUsernameRawReader() { }
        public override MtProto.Api.Scheme.Common.User Invoke(ArraySegment<byte> msg)
        {
          return MtProto.Api.Scheme.Common.User.decode(msg);
        }
      }
      
      /// <summary>
      /// Identity error reader for the Raw username change.
      /// </summary>
      [Serializable()]
      internal sealed class UpdateUsernameRawErrorReader : FSharpFunc<RequestError, RequestError>
      {
        internal UpdateUsernameRawErrorReader() { }
        public override RequestError Invoke(RequestError x)
        {
          return x;
        }
      }
      
      /// <summary>
      /// Builders GetPrivacyWriter and GetPrivacyRawWriter carry the privacy query, and the reply decodes as Account.PrivacyRules.
      /// </summary>
      [Serializable()]
      internal sealed class GetPrivacyWriter : FSharpFunc<Unit, SerializedType>
      {
        /// <summary>
        /// Hides the privacy query from debugger windows.
        /// </summary>
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        public MtProto.Api.Scheme.Params.Account_GetPrivacy obj;
        /// <summary>
        /// Stores the privacy query for a later Invoke.
        /// </summary>
        internal GetPrivacyWriter(MtProto.Api.Scheme.Params.Account_GetPrivacy obj) => this.obj = obj;
          public override SerializedType Invoke(Microsoft.FSharp.Core.Unit _) => SerializedType.NewLib(obj);
      }
      
      /// <summary>
      /// Reads the privacy query reply as Account.PrivacyRules.
      /// </summary>
      [Serializable()]
      internal sealed class GetPrivacyReader : FSharpFunc<ArraySegment<byte>, MtProto.Api.Scheme.Account.PrivacyRules>
      {
        internal GetPrivacyReader() { }
        public override MtProto.Api.Scheme.Account.PrivacyRules Invoke(ArraySegment<byte> msg)
        {
          return MtProto.Api.Scheme.Account.PrivacyRules.decode(msg);
        }
      }
      
      /// <summary>
      /// Identity error reader for the privacy query.
      /// </summary>
      [Serializable()]
      internal sealed class GetPrivacyErrorReader : FSharpFunc<RequestError, RequestError>
      {
        internal GetPrivacyErrorReader() { }
        public override RequestError Invoke(RequestError x)
        {
          return x;
        }
      }
      
      /// <summary>
      /// Raw privacy query builder; req is read at Invoke time.
      /// </summary>
      [Serializable()]
      internal sealed class GetPrivacyRawWriter : FSharpFunc<Unit, SerializedType>
      {
        public MtProto.Api.Scheme.Params.Account_GetPrivacy req;
        internal GetPrivacyRawWriter(MtProto.Api.Scheme.Params.Account_GetPrivacy req) => this.req = req;
          public override SerializedType Invoke(Microsoft.FSharp.Core.Unit _) => SerializedType.NewLib(req);
      }
      
      /// <summary>
      /// Same PrivacyRules.decode call as GetPrivacyReader.
      /// </summary>
      [Serializable()]
      internal sealed class GetPrivacyRawReader : FSharpFunc<ArraySegment<byte>, MtProto.Api.Scheme.Account.PrivacyRules>
      {
        internal GetPrivacyRawReader() { }
        public override MtProto.Api.Scheme.Account.PrivacyRules Invoke(ArraySegment<byte> msg)
        {
          return MtProto.Api.Scheme.Account.PrivacyRules.decode(msg);
        }
      }
      
      /// <summary>
      /// Identity error reader for the Raw privacy query.
      /// </summary>
      [Serializable()]
      internal sealed class GetPrivacyRawErrorReader : FSharpFunc<RequestError, RequestError>
      {
        internal GetPrivacyRawErrorReader() { }
        public override RequestError Invoke(RequestError x)
        {
          return x;
        }
      }
      
      /// <summary>
      /// Builder for the privacy change. Its reply decodes as the same PrivacyRules type as the
      /// privacy query (SetPrivacyReader), so one result type covers both requests.
      /// </summary>
      [Serializable()]
      internal sealed class SetPrivacyWriter : FSharpFunc<Unit, SerializedType>
      {
        /// <summary>
        /// Hides the privacy change request from debugger windows.
        /// </summary>
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        public MtProto.Api.Scheme.Params.Account_SetPrivacy obj;
        /// <summary>
        /// Stores the privacy change request; nothing is checked or copied here.
        /// </summary>
        internal SetPrivacyWriter(MtProto.Api.Scheme.Params.Account_SetPrivacy obj) => this.obj = obj;
          /// <summary>
          /// Wraps obj with NewLib on each call, ignoring the Unit argument.
          /// </summary>
          public override SerializedType Invoke(Microsoft.FSharp.Core.Unit _) => SerializedType.NewLib(obj);
      }
      
      /// <summary>
      /// Same decode call as GetPrivacyReader and GetPrivacyRawReader. The PrivacyRules type has to read the reply to both the
      /// query and the change.
      /// </summary>
      [Serializable()]
      internal sealed class SetPrivacyReader : FSharpFunc<ArraySegment<byte>, MtProto.Api.Scheme.Account.PrivacyRules>
      {
        internal SetPrivacyReader() { }
        public override MtProto.Api.Scheme.Account.PrivacyRules Invoke(ArraySegment<byte> msg)
        {
          // Passes the segment unchanged to PrivacyRules.decode, so decode errors reach the
          // caller.
          return MtProto.Api.Scheme.Account.PrivacyRules.decode(msg);
        }
      }
      
      [Serializable()]
      internal sealed partial class SetPrivacyErrorReader : FSharpFunc<RequestError, RequestError>
      {
        /// <summary>
        /// The type is declared partial, so more members of SetPrivacyErrorReader may be declared in another part of
        /// the class.
        /// </summary>
        internal SetPrivacyErrorReader() { }
          /// <summary>
          /// Expression-bodied, but it is the same identity as the other error readers: the
          /// argument is returned as is.
          /// </summary>
          public override RequestError Invoke(RequestError x) => x;
      }
    }
  }
}
