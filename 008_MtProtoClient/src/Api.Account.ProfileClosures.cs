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
      /// reaches the caller with the server's error intact. The uq, ut, uw and other
      /// RequestError-to-RequestError classes below all behave this way.
      /// </summary>
      [Serializable()]
      internal sealed class uq : FSharpFunc<RequestError, RequestError>
      {
        internal uq() { }
        /// <summary>
        /// The same instance comes back, with no copy and no wrapping, so reference equality with
        /// the input holds. A null input comes back as null.
        /// </summary>
        public override RequestError Invoke(RequestError x)
        {
          return x;
        }
      }
      
      /// <summary>
      /// Payload builder for the notify-settings update. It holds the request built by the caller
      /// and produces the SerializedType for it when applied to Unit.
      /// </summary>
      [Serializable()]
      internal sealed class ur : FSharpFunc<Unit, SerializedType>
      {
        /// <summary>
        /// Public and mutable, so the payload that gets serialized is whatever this field holds at
        /// that moment, not what it held when the builder was created.
        /// </summary>
        public MtProto.Api.Scheme.Params.Account_UpdateNotifySettings req;
        /// <summary>
        /// Stores the reference without cloning it, so later changes to the request object are
        /// visible here.
        /// </summary>
        internal ur(MtProto.Api.Scheme.Params.Account_UpdateNotifySettings req) => this.req = req;
          public override SerializedType Invoke(Microsoft.FSharp.Core.Unit _) => SerializedType.NewLib(req);
      }
      
      /// <summary>
      /// Reply decoder for requests that answer with a Bool. The whole ArraySegment is passed to
      /// Bool.decode, so the segment must start at the reply's own bytes and not at any surrounding
      /// frame.
      /// </summary>
      [Serializable()]
      internal sealed class us : FSharpFunc<ArraySegment<byte>, MtProto.Api.Scheme.Common.Bool>
      {
        /// <summary>
        /// The constructor is internal and takes no arguments. The decoder keeps no state, so one
        /// instance can be reused across replies.
        /// </summary>
        internal us() { }
        public override MtProto.Api.Scheme.Common.Bool Invoke(ArraySegment<byte> msg)
        {
          // Any failure inside decode propagates to the caller, because nothing here catches it.
          return MtProto.Api.Scheme.Common.Bool.decode(msg);
        }
      }
      
      [Serializable()]
      internal sealed class ut : FSharpFunc<RequestError, RequestError>
      {
        internal ut() { }
        public override RequestError Invoke(RequestError x)
        {
          return x;
        }
      }
      
      /// <summary>
      /// Builder for the notify-settings query, holding its request in a field named obj. ux holds
      /// the same request type in a field named req, and both are followed by a PeerNotifySettings
      /// decoder.
      /// </summary>
      [Serializable()]
      internal sealed class uu : FSharpFunc<Unit, SerializedType>
      {
        /// <summary>
        /// Hides the captured request from debugger variable views. The field can still be read and
        /// written normally.
        /// </summary>
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        public MtProto.Api.Scheme.Params.Account_GetNotifySettings obj;
        internal uu(MtProto.Api.Scheme.Params.Account_GetNotifySettings obj) => this.obj = obj;
          public override SerializedType Invoke(Microsoft.FSharp.Core.Unit _) => SerializedType.NewLib(obj);
      }
      
      /// <summary>
      /// Decodes the notify-settings query reply. uy is identical, so either one can serve the
      /// builder it follows.
      /// </summary>
      [Serializable()]
      internal sealed class uv : FSharpFunc<ArraySegment<byte>, MtProto.Api.Scheme.Common.PeerNotifySettings>
      {
        internal uv() { }
        public override MtProto.Api.Scheme.Common.PeerNotifySettings Invoke(ArraySegment<byte> msg)
        {
          return MtProto.Api.Scheme.Common.PeerNotifySettings.decode(msg);
        }
      }
      
      [Serializable()]
      internal sealed class uw : FSharpFunc<RequestError, RequestError>
      {
        internal uw() { }
        public override RequestError Invoke(RequestError x)
        {
          return x;
        }
      }
      
      [Serializable()]
      internal sealed class ux : FSharpFunc<Unit, SerializedType>
      {
        public MtProto.Api.Scheme.Params.Account_GetNotifySettings req;
        internal ux(MtProto.Api.Scheme.Params.Account_GetNotifySettings req) => this.req = req;
          public override SerializedType Invoke(Microsoft.FSharp.Core.Unit _) => SerializedType.NewLib(req);
      }
      
      [Serializable()]
      internal sealed class uy : FSharpFunc<ArraySegment<byte>, MtProto.Api.Scheme.Common.PeerNotifySettings>
      {
        internal uy() { }
        public override MtProto.Api.Scheme.Common.PeerNotifySettings Invoke(ArraySegment<byte> msg)
        {
          return MtProto.Api.Scheme.Common.PeerNotifySettings.decode(msg);
        }
      }
      
      [Serializable()]
      internal sealed class uz : FSharpFunc<RequestError, RequestError>
      {
        internal uz() { }
        public override RequestError Invoke(RequestError x)
        {
          return x;
        }
      }
      
      /// <summary>
      /// This builder captures nothing, so every instance is interchangeable. Its reply is decoded
      /// by vb as a Bool.
      /// </summary>
      [Serializable()]
      internal sealed class va : FSharpFunc<Unit, SerializedType>
      {
        internal va() { }
        public override global::MtProto.Client.Client.SerializedType Invoke(global::Microsoft.FSharp.Core.Unit _) => global::MtProto.Client.Client.SerializedType.NewLib(new global::MtProto.Api.Scheme.Params.Account_ResetWebAuthorizations());
      }
      
      [Serializable()]
      internal sealed class vb : FSharpFunc<ArraySegment<byte>, MtProto.Api.Scheme.Common.Bool>
      {
        internal vb() { }
        public override MtProto.Api.Scheme.Common.Bool Invoke(ArraySegment<byte> msg)
        {
          return MtProto.Api.Scheme.Common.Bool.decode(msg);
        }
      }
      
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
      /// Builder for the notify-settings reset, paired with a Bool decoder (ve).
      /// </summary>
      [Serializable()]
      internal sealed class vd : FSharpFunc<Unit, SerializedType>
      {
        public MtProto.Api.Scheme.Params.Account_ResetNotifySettings req;
        internal vd(MtProto.Api.Scheme.Params.Account_ResetNotifySettings req) => this.req = req;
          public override SerializedType Invoke(Microsoft.FSharp.Core.Unit _) => SerializedType.NewLib(req);
      }
      
      [Serializable()]
      internal sealed class ve : FSharpFunc<ArraySegment<byte>, MtProto.Api.Scheme.Common.Bool>
      {
        internal ve() { }
        public override MtProto.Api.Scheme.Common.Bool Invoke(ArraySegment<byte> msg)
        {
          return MtProto.Api.Scheme.Common.Bool.decode(msg);
        }
      }
      
      [Serializable()]
      internal sealed class vf : FSharpFunc<RequestError, RequestError>
      {
        internal vf() { }
        public override RequestError Invoke(RequestError x)
        {
          return x;
        }
      }
      
      /// <summary>
      /// Builder for the profile update. Unlike the Bool-returning requests, its reply is decoded
      /// as a User (vh and vk).
      /// </summary>
      [Serializable()]
      internal sealed class vg : FSharpFunc<Unit, SerializedType>
      {
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        public MtProto.Api.Scheme.Params.Account_UpdateProfile obj;
        internal vg(MtProto.Api.Scheme.Params.Account_UpdateProfile obj) => this.obj = obj;
          public override SerializedType Invoke(Microsoft.FSharp.Core.Unit _) => SerializedType.NewLib(obj);
      }
      
      /// <summary>
      /// Decodes the profile-update reply as a MtProto.Api.Scheme.Common.User. The scheme type belongs to Common, not
      /// Account.
      /// </summary>
      [Serializable()]
      internal sealed class vh : FSharpFunc<ArraySegment<byte>, MtProto.Api.Scheme.Common.User>
      {
        internal vh() { }
        public override MtProto.Api.Scheme.Common.User Invoke(ArraySegment<byte> msg)
        {
          return MtProto.Api.Scheme.Common.User.decode(msg);
        }
      }
      
      [Serializable()]
      internal sealed class vi : FSharpFunc<RequestError, RequestError>
      {
        internal vi() { }
        public override RequestError Invoke(RequestError x)
        {
          return x;
        }
      }
      
      [Serializable()]
      internal sealed class vj : FSharpFunc<Unit, SerializedType>
      {
        public MtProto.Api.Scheme.Params.Account_UpdateProfile req;
        internal vj(MtProto.Api.Scheme.Params.Account_UpdateProfile req) => this.req = req;
          public override SerializedType Invoke(Microsoft.FSharp.Core.Unit _) => SerializedType.NewLib(req);
      }
      
      [Serializable()]
      internal sealed class vk : FSharpFunc<ArraySegment<byte>, MtProto.Api.Scheme.Common.User>
      {
        internal vk() { }
        public override MtProto.Api.Scheme.Common.User Invoke(ArraySegment<byte> msg)
        {
          return MtProto.Api.Scheme.Common.User.decode(msg);
        }
      }
      
      [Serializable()]
      internal sealed class vl : FSharpFunc<RequestError, RequestError>
      {
        internal vl() { }
        public override RequestError Invoke(RequestError x)
        {
          return x;
        }
      }
      
      /// <summary>
      /// Builders vm and vp carry the status update, and their replies decode as Bool (vn and vq).
      /// </summary>
      [Serializable()]
      internal sealed class vm : FSharpFunc<Unit, SerializedType>
      {
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        public MtProto.Api.Scheme.Params.Account_UpdateStatus obj;
        internal vm(MtProto.Api.Scheme.Params.Account_UpdateStatus obj) => this.obj = obj;
          public override SerializedType Invoke(Microsoft.FSharp.Core.Unit _) => SerializedType.NewLib(obj);
      }
      
      [Serializable()]
      internal sealed class vn : FSharpFunc<ArraySegment<byte>, MtProto.Api.Scheme.Common.Bool>
      {
        internal vn() { }
        public override MtProto.Api.Scheme.Common.Bool Invoke(ArraySegment<byte> msg)
        {
          return MtProto.Api.Scheme.Common.Bool.decode(msg);
        }
      }
      
      [Serializable()]
      internal sealed class vo : FSharpFunc<RequestError, RequestError>
      {
        internal vo() { }
        public override RequestError Invoke(RequestError x)
        {
          return x;
        }
      }
      
      [Serializable()]
      internal sealed class vp : FSharpFunc<Unit, SerializedType>
      {
        public MtProto.Api.Scheme.Params.Account_UpdateStatus req;
        internal vp(MtProto.Api.Scheme.Params.Account_UpdateStatus req) => this.req = req;
          public override SerializedType Invoke(Microsoft.FSharp.Core.Unit _) => SerializedType.NewLib(req);
      }
      
      [Serializable()]
      internal sealed class vq : FSharpFunc<ArraySegment<byte>, MtProto.Api.Scheme.Common.Bool>
      {
        internal vq() { }
        public override MtProto.Api.Scheme.Common.Bool Invoke(ArraySegment<byte> msg)
        {
          return MtProto.Api.Scheme.Common.Bool.decode(msg);
        }
      }
      
      [Serializable()]
      internal sealed class vr : FSharpFunc<RequestError, RequestError>
      {
        internal vr() { }
        public override RequestError Invoke(RequestError x)
        {
          return x;
        }
      }
      
      /// <summary>
      /// Builders vs and vv carry the wallpaper query. Their decoders use the Account-scoped
      /// WallPapers type, not a Common one.
      /// </summary>
      [Serializable()]
      internal sealed class vs : FSharpFunc<Unit, SerializedType>
      {
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        public MtProto.Api.Scheme.Params.Account_GetWallPapers obj;
        internal vs(MtProto.Api.Scheme.Params.Account_GetWallPapers obj) => this.obj = obj;
          public override SerializedType Invoke(Microsoft.FSharp.Core.Unit _) => SerializedType.NewLib(obj);
      }
      
      /// <summary>
      /// WallPapers comes from the Scheme.Account namespace, so a change to the Common schema types
      /// does not affect this decoder.
      /// </summary>
      [Serializable()]
      internal sealed class vt : FSharpFunc<ArraySegment<byte>, MtProto.Api.Scheme.Account.WallPapers>
      {
        internal vt() { }
        public override MtProto.Api.Scheme.Account.WallPapers Invoke(ArraySegment<byte> msg)
        {
          return MtProto.Api.Scheme.Account.WallPapers.decode(msg);
        }
      }
      
      [Serializable()]
      internal sealed class vu : FSharpFunc<RequestError, RequestError>
      {
        internal vu() { }
        public override RequestError Invoke(RequestError x)
        {
          return x;
        }
      }
      
      [Serializable()]
      internal sealed class vv : FSharpFunc<Unit, SerializedType>
      {
        public MtProto.Api.Scheme.Params.Account_GetWallPapers req;
        internal vv(MtProto.Api.Scheme.Params.Account_GetWallPapers req) => this.req = req;
          public override SerializedType Invoke(Microsoft.FSharp.Core.Unit _) => SerializedType.NewLib(req);
      }
      
      [Serializable()]
      internal sealed class vw : FSharpFunc<ArraySegment<byte>, MtProto.Api.Scheme.Account.WallPapers>
      {
        internal vw() { }
        public override MtProto.Api.Scheme.Account.WallPapers Invoke(ArraySegment<byte> msg)
        {
          return MtProto.Api.Scheme.Account.WallPapers.decode(msg);
        }
      }
      
      [Serializable()]
      internal sealed class vx : FSharpFunc<RequestError, RequestError>
      {
        internal vx() { }
        public override RequestError Invoke(RequestError x)
        {
          return x;
        }
      }
      
      /// <summary>
      /// Builders vy and wb carry the peer report, and the reply decodes as Bool.
      /// </summary>
      [Serializable()]
      internal sealed class vy : FSharpFunc<Unit, SerializedType>
      {
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        public MtProto.Api.Scheme.Params.Account_ReportPeer obj;
        internal vy(MtProto.Api.Scheme.Params.Account_ReportPeer obj) => this.obj = obj;
          public override SerializedType Invoke(Microsoft.FSharp.Core.Unit _) => SerializedType.NewLib(obj);
      }
      
      [Serializable()]
      internal sealed class vz : FSharpFunc<ArraySegment<byte>, MtProto.Api.Scheme.Common.Bool>
      {
        internal vz() { }
        public override MtProto.Api.Scheme.Common.Bool Invoke(ArraySegment<byte> msg)
        {
          return MtProto.Api.Scheme.Common.Bool.decode(msg);
        }
      }
      
      [Serializable()]
      internal sealed class wa : FSharpFunc<RequestError, RequestError>
      {
        internal wa() { }
        public override RequestError Invoke(RequestError x)
        {
          return x;
        }
      }
      
      [Serializable()]
      internal sealed class wb : FSharpFunc<Unit, SerializedType>
      {
        public MtProto.Api.Scheme.Params.Account_ReportPeer req;
        internal wb(MtProto.Api.Scheme.Params.Account_ReportPeer req) => this.req = req;
          public override SerializedType Invoke(Microsoft.FSharp.Core.Unit _) => SerializedType.NewLib(req);
      }
      
      [Serializable()]
      internal sealed class wc : FSharpFunc<ArraySegment<byte>, MtProto.Api.Scheme.Common.Bool>
      {
        internal wc() { }
        public override MtProto.Api.Scheme.Common.Bool Invoke(ArraySegment<byte> msg)
        {
          return MtProto.Api.Scheme.Common.Bool.decode(msg);
        }
      }
      
      [Serializable()]
      internal sealed class wd : FSharpFunc<RequestError, RequestError>
      {
        internal wd() { }
        public override RequestError Invoke(RequestError x)
        {
          return x;
        }
      }
      
      /// <summary>
      /// Builders we and wh carry the username check, and the reply decodes as Bool.
      /// </summary>
      [Serializable()]
      internal sealed class we : FSharpFunc<Unit, SerializedType>
      {
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        public MtProto.Api.Scheme.Params.Account_CheckUsername obj;
        internal we(MtProto.Api.Scheme.Params.Account_CheckUsername obj) => this.obj = obj;
          public override SerializedType Invoke(Microsoft.FSharp.Core.Unit _) => SerializedType.NewLib(obj);
      }
      
      [Serializable()]
      internal sealed class wf : FSharpFunc<ArraySegment<byte>, MtProto.Api.Scheme.Common.Bool>
      {
        internal wf() { }
        public override MtProto.Api.Scheme.Common.Bool Invoke(ArraySegment<byte> msg)
        {
          return MtProto.Api.Scheme.Common.Bool.decode(msg);
        }
      }
      
      [Serializable()]
      internal sealed class wg : FSharpFunc<RequestError, RequestError>
      {
        internal wg() { }
        public override RequestError Invoke(RequestError x)
        {
          return x;
        }
      }
      
      [Serializable()]
      internal sealed class wh : FSharpFunc<Unit, SerializedType>
      {
        public MtProto.Api.Scheme.Params.Account_CheckUsername req;
        internal wh(MtProto.Api.Scheme.Params.Account_CheckUsername req) => this.req = req;
          public override SerializedType Invoke(Microsoft.FSharp.Core.Unit _) => SerializedType.NewLib(req);
      }
      
      [Serializable()]
      internal sealed class wi : FSharpFunc<ArraySegment<byte>, MtProto.Api.Scheme.Common.Bool>
      {
        internal wi() { }
        public override MtProto.Api.Scheme.Common.Bool Invoke(ArraySegment<byte> msg)
        {
          return MtProto.Api.Scheme.Common.Bool.decode(msg);
        }
      }
      
      [Serializable()]
      internal sealed class wj : FSharpFunc<RequestError, RequestError>
      {
        internal wj() { }
        public override RequestError Invoke(RequestError x)
        {
          return x;
        }
      }
      
      /// <summary>
      /// Builders wk and wn carry the username change. The reply decodes as a User, like the
      /// profile update and not like the Bool-returning check.
      /// </summary>
      [Serializable()]
      internal sealed class wk : FSharpFunc<Unit, SerializedType>
      {
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        public MtProto.Api.Scheme.Params.Account_UpdateUsername obj;
        internal wk(MtProto.Api.Scheme.Params.Account_UpdateUsername obj) => this.obj = obj;
          public override SerializedType Invoke(Microsoft.FSharp.Core.Unit _) => SerializedType.NewLib(obj);
      }
      
      [Serializable()]
      internal sealed class wl : FSharpFunc<ArraySegment<byte>, MtProto.Api.Scheme.Common.User>
      {
        internal wl() { }
        public override MtProto.Api.Scheme.Common.User Invoke(ArraySegment<byte> msg)
        {
          return MtProto.Api.Scheme.Common.User.decode(msg);
        }
      }
      
      [Serializable()]
      internal sealed class wm : FSharpFunc<RequestError, RequestError>
      {
        internal wm() { }
        public override RequestError Invoke(RequestError x)
        {
          return x;
        }
      }
      
      [Serializable()]
      internal sealed class wn : FSharpFunc<Unit, SerializedType>
      {
        public MtProto.Api.Scheme.Params.Account_UpdateUsername req;
        internal wn(MtProto.Api.Scheme.Params.Account_UpdateUsername req) => this.req = req;
          public override SerializedType Invoke(Microsoft.FSharp.Core.Unit _) => SerializedType.NewLib(req);
      }
      
      [Serializable()]
      internal sealed class wo : FSharpFunc<ArraySegment<byte>, MtProto.Api.Scheme.Common.User>
      {
        internal wo() { }
        public override MtProto.Api.Scheme.Common.User Invoke(ArraySegment<byte> msg)
        {
          return MtProto.Api.Scheme.Common.User.decode(msg);
        }
      }
      
      [Serializable()]
      internal sealed class wp : FSharpFunc<RequestError, RequestError>
      {
        internal wp() { }
        public override RequestError Invoke(RequestError x)
        {
          return x;
        }
      }
      
      /// <summary>
      /// Builders wq and wt carry the privacy query, and the reply decodes as Account.PrivacyRules.
      /// </summary>
      [Serializable()]
      internal sealed class wq : FSharpFunc<Unit, SerializedType>
      {
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        public MtProto.Api.Scheme.Params.Account_GetPrivacy obj;
        internal wq(MtProto.Api.Scheme.Params.Account_GetPrivacy obj) => this.obj = obj;
          public override SerializedType Invoke(Microsoft.FSharp.Core.Unit _) => SerializedType.NewLib(obj);
      }
      
      [Serializable()]
      internal sealed class wr : FSharpFunc<ArraySegment<byte>, MtProto.Api.Scheme.Account.PrivacyRules>
      {
        internal wr() { }
        public override MtProto.Api.Scheme.Account.PrivacyRules Invoke(ArraySegment<byte> msg)
        {
          return MtProto.Api.Scheme.Account.PrivacyRules.decode(msg);
        }
      }
      
      [Serializable()]
      internal sealed class ws : FSharpFunc<RequestError, RequestError>
      {
        internal ws() { }
        public override RequestError Invoke(RequestError x)
        {
          return x;
        }
      }
      
      [Serializable()]
      internal sealed class wt : FSharpFunc<Unit, SerializedType>
      {
        public MtProto.Api.Scheme.Params.Account_GetPrivacy req;
        internal wt(MtProto.Api.Scheme.Params.Account_GetPrivacy req) => this.req = req;
          public override SerializedType Invoke(Microsoft.FSharp.Core.Unit _) => SerializedType.NewLib(req);
      }
      
      [Serializable()]
      internal sealed class wu : FSharpFunc<ArraySegment<byte>, MtProto.Api.Scheme.Account.PrivacyRules>
      {
        internal wu() { }
        public override MtProto.Api.Scheme.Account.PrivacyRules Invoke(ArraySegment<byte> msg)
        {
          return MtProto.Api.Scheme.Account.PrivacyRules.decode(msg);
        }
      }
      
      [Serializable()]
      internal sealed class wv : FSharpFunc<RequestError, RequestError>
      {
        internal wv() { }
        public override RequestError Invoke(RequestError x)
        {
          return x;
        }
      }
      
      /// <summary>
      /// Builder for the privacy change. Its reply decodes as the same PrivacyRules type as the
      /// privacy query (wx), so one result type covers both requests.
      /// </summary>
      [Serializable()]
      internal sealed class ww : FSharpFunc<Unit, SerializedType>
      {
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        public MtProto.Api.Scheme.Params.Account_SetPrivacy obj;
        internal ww(MtProto.Api.Scheme.Params.Account_SetPrivacy obj) => this.obj = obj;
          public override SerializedType Invoke(Microsoft.FSharp.Core.Unit _) => SerializedType.NewLib(obj);
      }
      
      /// <summary>
      /// Same decode call as wr and wu. The PrivacyRules type has to read the reply to both the
      /// query and the change.
      /// </summary>
      [Serializable()]
      internal sealed class wx : FSharpFunc<ArraySegment<byte>, MtProto.Api.Scheme.Account.PrivacyRules>
      {
        internal wx() { }
        public override MtProto.Api.Scheme.Account.PrivacyRules Invoke(ArraySegment<byte> msg)
        {
          return MtProto.Api.Scheme.Account.PrivacyRules.decode(msg);
        }
      }
      
      [Serializable()]
      internal sealed partial class wy : FSharpFunc<RequestError, RequestError>
      {
        /// <summary>
        /// The type is declared partial, so more members of wy may be declared in another part of
        /// the class.
        /// </summary>
        internal wy() { }
          public override RequestError Invoke(RequestError x) => x;
      }
    }
  }
}
