/*
 * Builds small F# function objects for channel requests, each in one of three roles. A builder
 * ignores its unit argument and wraps a stored params record with SerializedType.NewLib. A decoder
 * turns a raw ArraySegment<byte> reply into a typed scheme value through that type's static
 * decode. An error mapper returns its RequestError argument unchanged. Most request names get two
 * such triples: one whose builder usually keeps the record in a debugger-hidden field named obj,
 * and one whose builder keeps it in a public field named req. Builders read their field only when
 * invoked, while decoders and error mappers hold no state, so one instance can serve any number of
 * calls.
 */
using Microsoft.FSharp.Core;
using MtProto.Api.Scheme.Params;
using static MtProto.Client.Client;

namespace MtProto.Client
{
    public static partial class Api
    {
        public static partial class Channels
        {
            /// <summary>
            /// Builder for the admined-public-channels request. It captures a
            /// Channels_GetAdminedPublicChannels record at construction and, on each Invoke, hands
            /// that same record to SerializedType.NewLib.
            /// </summary>
            [System.Serializable]
            internal sealed class GetAdminedPublicChannels : Microsoft.FSharp.Core.FSharpFunc<Unit, SerializedType>
            {
                /// <summary>
                /// This field is public and mutable. Assigning a new record after construction
                /// changes what the next Invoke wraps, because Invoke reads the field at call time
                /// rather than a copy taken by the constructor.
                /// </summary>
                public MtProto.Api.Scheme.Params.Channels_GetAdminedPublicChannels req;
                /// <summary>
                /// DebuggerNonUserCode marks this constructor as non-user code, so stepping with
                /// Just My Code enabled passes over it.
                /// </summary>
                [System.Diagnostics.DebuggerNonUserCode]
                internal GetAdminedPublicChannels(MtProto.Api.Scheme.Params.Channels_GetAdminedPublicChannels req)
                {
                    // The record is stored as passed, with no validation and no copy, so later
                    // changes made through the same reference are visible to Invoke.
                    this.req = req;
                }
                /// <summary>
                /// The unit argument carries no data and is ignored. NewLib is the F# case
                /// constructor for the Lib case, so each call produces a new wrapper around
                /// whatever req holds at that moment.
                /// </summary>
                public override SerializedType Invoke(Microsoft.FSharp.Core.Unit _) => SerializedType.NewLib(req);
            }

            /// <summary>
            /// Decoder declared next to the admined-public-channels builder. It maps raw reply
            /// bytes to MtProto.Api.Scheme.Messages.Chats and keeps no state of its own.
            /// </summary>
            [System.Serializable]
            internal sealed class merge : Microsoft.FSharp.Core.FSharpFunc<System.ArraySegment<byte>, MtProto.Api.Scheme.Messages.Chats>
            {
                /// <summary>
                /// The constructor is empty and the class has no fields, so every instance behaves
                /// identically and any one of them can be reused.
                /// </summary>
                [System.Diagnostics.DebuggerNonUserCode]
                internal merge()
                {
                }

                /// <summary>
                /// This method only selects the result type. How a short or malformed segment is
                /// handled is decided inside Chats.decode, not here.
                /// </summary>
                public override MtProto.Api.Scheme.Messages.Chats Invoke(System.ArraySegment<byte> msg)
                {
                    // The segment is passed through without slicing, and the decoded value is
                    // returned directly with nothing cached between calls.
                    return MtProto.Api.Scheme.Messages.Chats.decode(msg);
                }
            }

            /// <summary>
            /// Error mapper for the admined-public-channels request. It applies no translation.
            /// </summary>
            [System.Serializable]
            internal sealed class GetAdminedPublicChannels2 : Microsoft.FSharp.Core.FSharpFunc<RequestError, RequestError>
            {
                [System.Diagnostics.DebuggerNonUserCode]
                internal GetAdminedPublicChannels2()
                {
                }

                /// <summary>
                /// Returns the very RequestError it receives, so anything composed through it sees
                /// the error exactly as given.
                /// </summary>
                public override RequestError Invoke(RequestError x)
                {
                    return x;
                }
            }

            /// <summary>
            /// Ban-edit builder that keeps its Channels_EditBanned record in obj. Apart from the
            /// field name and the debugger attribute, it behaves exactly like EditBanned below.
            /// </summary>
            [System.Serializable]
            internal sealed class EditBannedInternal : Microsoft.FSharp.Core.FSharpFunc<Unit, SerializedType>
            {
                /// <summary>
                /// DebuggerBrowsableState.Never hides this field from debugger variable windows. It
                /// is still public and writable from code.
                /// </summary>
                [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
                public MtProto.Api.Scheme.Params.Channels_EditBanned obj;
                [System.Diagnostics.DebuggerNonUserCode]
                internal EditBannedInternal(MtProto.Api.Scheme.Params.Channels_EditBanned obj)
                {
                    // The reference is kept as passed, so later assignments to obj are what Invoke
                    // sees.
                    this.obj = obj;
                }
                /// <summary>
                /// Wraps whatever obj holds at call time and ignores the unit argument.
                /// </summary>
                public override SerializedType Invoke(Microsoft.FSharp.Core.Unit _) => SerializedType.NewLib(obj);
            }

            /// <summary>
            /// Decodes the reply to a ban edit as MtProto.Api.Scheme.Common.Updates, the same type merge3 produces for
            /// the other ban-edit wrapper.
            /// </summary>
            [System.Serializable]
            internal sealed class merge2 : Microsoft.FSharp.Core.FSharpFunc<System.ArraySegment<byte>, MtProto.Api.Scheme.Common.Updates>
            {
                /// <summary>
                /// Stateless decoder. The constructor has nothing to initialize.
                /// </summary>
                [System.Diagnostics.DebuggerNonUserCode]
                internal merge2()
                {
                }

                public override MtProto.Api.Scheme.Common.Updates Invoke(System.ArraySegment<byte> msg)
                {
                    // Delegates the whole parse to Updates.decode, passing the segment on without
                    // slicing it.
                    return MtProto.Api.Scheme.Common.Updates.decode(msg);
                }
            }

            /// <summary>
            /// Identity error mapper for the obj-based ban-edit builder.
            /// </summary>
            [System.Serializable]
            internal sealed class EditBanned2 : Microsoft.FSharp.Core.FSharpFunc<RequestError, RequestError>
            {
                [System.Diagnostics.DebuggerNonUserCode]
                internal EditBanned2()
                {
                }

                /// <summary>
                /// Passes the error through unchanged.
                /// </summary>
                public override RequestError Invoke(RequestError x)
                {
                    return x;
                }
            }

            /// <summary>
            /// Ban-edit builder that holds its record in the public req field. The decoder declared
            /// after it, merge3, also yields Updates.
            /// </summary>
            [System.Serializable]
            internal sealed class EditBanned : Microsoft.FSharp.Core.FSharpFunc<Unit, SerializedType>
            {
                /// <summary>
                /// Invoke reads this field on every call, so reassigning it between calls changes
                /// the request that gets serialized.
                /// </summary>
                public MtProto.Api.Scheme.Params.Channels_EditBanned req;
                [System.Diagnostics.DebuggerNonUserCode]
                internal EditBanned(MtProto.Api.Scheme.Params.Channels_EditBanned req)
                {
                    this.req = req;
                }
                public override SerializedType Invoke(Microsoft.FSharp.Core.Unit _) => SerializedType.NewLib(req);
            }

            /// <summary>
            /// Its body is the same as merge2's. Neither class calls the other, so any change to
            /// how ban-edit replies are decoded has to be made in both.
            /// </summary>
            [System.Serializable]
            internal sealed class merge3 : Microsoft.FSharp.Core.FSharpFunc<System.ArraySegment<byte>, MtProto.Api.Scheme.Common.Updates>
            {
                [System.Diagnostics.DebuggerNonUserCode]
                internal merge3()
                {
                }

                public override MtProto.Api.Scheme.Common.Updates Invoke(System.ArraySegment<byte> msg)
                {
                    // For example, given a ban-edit reply segment, it returns the Updates value
                    // that Updates.decode builds from it, and it caches nothing between calls.
                    return MtProto.Api.Scheme.Common.Updates.decode(msg);
                }
            }

            /// <summary>
            /// Identity error mapper for the req-based ban-edit builder, identical in effect to
            /// EditBanned2.
            /// </summary>
            [System.Serializable]
            internal sealed class EditBanned3 : Microsoft.FSharp.Core.FSharpFunc<RequestError, RequestError>
            {
                [System.Diagnostics.DebuggerNonUserCode]
                internal EditBanned3()
                {
                }

                public override RequestError Invoke(RequestError x)
                {
                    return x;
                }
            }

            /// <summary>
            /// Admin-log builder that stores a Channels_GetAdminLog record in the debugger-hidden
            /// obj field.
            /// </summary>
            [System.Serializable]
            internal sealed class GetAdminLogInternal : Microsoft.FSharp.Core.FSharpFunc<Unit, SerializedType>
            {
                [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
                public MtProto.Api.Scheme.Params.Channels_GetAdminLog obj;
                [System.Diagnostics.DebuggerNonUserCode]
                internal GetAdminLogInternal(MtProto.Api.Scheme.Params.Channels_GetAdminLog obj)
                {
                    this.obj = obj;
                }
                /// <summary>
                /// For example, an instance built with record p returns SerializedType.NewLib(p) on
                /// every Invoke until obj is reassigned.
                /// </summary>
                public override SerializedType Invoke(Microsoft.FSharp.Core.Unit _) => SerializedType.NewLib(obj);
            }

            /// <summary>
            /// Decodes admin-log replies into MtProto.Api.Scheme.Channels.AdminLogResults. It is
            /// one of two classes here that produce that type, the other being merge5.
            /// </summary>
            [System.Serializable]
            internal sealed class merge4 : Microsoft.FSharp.Core.FSharpFunc<System.ArraySegment<byte>, MtProto.Api.Scheme.Channels.AdminLogResults>
            {
                [System.Diagnostics.DebuggerNonUserCode]
                internal merge4()
                {
                }

                public override MtProto.Api.Scheme.Channels.AdminLogResults Invoke(
                    System.ArraySegment<byte> msg)
                {
                    // Hands the segment to AdminLogResults.decode and returns that result
                    // directly.
                    return MtProto.Api.Scheme.Channels.AdminLogResults.decode(msg);
                }
            }

            /// <summary>
            /// Leaves admin-log errors untouched.
            /// </summary>
            [System.Serializable]
            internal sealed class GetAdminLog2 : Microsoft.FSharp.Core.FSharpFunc<RequestError, RequestError>
            {
                [System.Diagnostics.DebuggerNonUserCode]
                internal GetAdminLog2()
                {
                }

                public override RequestError Invoke(RequestError x)
                {
                    return x;
                }
            }

            /// <summary>
            /// Admin-log builder whose record lives in the public req field instead of obj.
            /// </summary>
            [System.Serializable]
            internal sealed class GetAdminLog : Microsoft.FSharp.Core.FSharpFunc<Unit, SerializedType>
            {
                /// <summary>
                /// This field is public and mutable, and Invoke reads it afresh each time.
                /// </summary>
                public MtProto.Api.Scheme.Params.Channels_GetAdminLog req;
                [System.Diagnostics.DebuggerNonUserCode]
                internal GetAdminLog(MtProto.Api.Scheme.Params.Channels_GetAdminLog req)
                {
                    this.req = req;
                }
                public override SerializedType Invoke(Microsoft.FSharp.Core.Unit _) => SerializedType.NewLib(req);
            }

            /// <summary>
            /// Behaves the same as merge4. Both decode AdminLogResults independently, so edits to
            /// one do not reach the other.
            /// </summary>
            [System.Serializable]
            internal sealed class merge5 : Microsoft.FSharp.Core.FSharpFunc<System.ArraySegment<byte>, MtProto.Api.Scheme.Channels.AdminLogResults>
            {
                [System.Diagnostics.DebuggerNonUserCode]
                internal merge5()
                {
                }

                public override MtProto.Api.Scheme.Channels.AdminLogResults Invoke(
                    System.ArraySegment<byte> msg)
                {
                    return MtProto.Api.Scheme.Channels.AdminLogResults.decode(msg);
                }
            }

            /// <summary>
            /// Identity error mapper declared with the req-based admin-log builder.
            /// </summary>
            [System.Serializable]
            internal sealed class GetAdminLog3 : Microsoft.FSharp.Core.FSharpFunc<RequestError, RequestError>
            {
                [System.Diagnostics.DebuggerNonUserCode]
                internal GetAdminLog3()
                {
                }

                public override RequestError Invoke(RequestError x)
                {
                    return x;
                }
            }

            /// <summary>
            /// Sticker-set builder for Channels_SetStickers, with the record held in obj.
            /// </summary>
            [System.Serializable]
            internal sealed class SetStickersInternal : Microsoft.FSharp.Core.FSharpFunc<Unit, SerializedType>
            {
                [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
                public MtProto.Api.Scheme.Params.Channels_SetStickers obj;
                [System.Diagnostics.DebuggerNonUserCode]
                internal SetStickersInternal(MtProto.Api.Scheme.Params.Channels_SetStickers obj)
                {
                    this.obj = obj;
                }
                /// <summary>
                /// Ignores the unit argument and wraps obj as it stands at the moment of the call.
                /// </summary>
                public override SerializedType Invoke(Microsoft.FSharp.Core.Unit _) => SerializedType.NewLib(obj);
            }

            /// <summary>
            /// The sticker-set reply is a MtProto.Api.Scheme.Common.Bool, decoded from the raw segment without further
            /// interpretation.
            /// </summary>
            [System.Serializable]
            internal sealed class merge6 : Microsoft.FSharp.Core.FSharpFunc<System.ArraySegment<byte>, MtProto.Api.Scheme.Common.Bool>
            {
                /// <summary>
                /// The class has no fields, so the constructor has nothing to set up.
                /// </summary>
                [System.Diagnostics.DebuggerNonUserCode]
                internal merge6()
                {
                }

                public override MtProto.Api.Scheme.Common.Bool Invoke(System.ArraySegment<byte> msg)
                {
                    // The scheme Bool is returned as decoded. This method does not convert it to
                    // System.Boolean.
                    return MtProto.Api.Scheme.Common.Bool.decode(msg);
                }
            }

            /// <summary>
            /// Returns sticker-set errors unchanged.
            /// </summary>
            [System.Serializable]
            internal sealed class SetStickers2 : Microsoft.FSharp.Core.FSharpFunc<RequestError, RequestError>
            {
                [System.Diagnostics.DebuggerNonUserCode]
                internal SetStickers2()
                {
                }

                public override RequestError Invoke(RequestError x)
                {
                    return x;
                }
            }

            /// <summary>
            /// Sticker-set builder that keeps its record in req.
            /// </summary>
            [System.Serializable]
            internal sealed class SetStickers : Microsoft.FSharp.Core.FSharpFunc<Unit, SerializedType>
            {
                public MtProto.Api.Scheme.Params.Channels_SetStickers req;
                [System.Diagnostics.DebuggerNonUserCode]
                internal SetStickers(MtProto.Api.Scheme.Params.Channels_SetStickers req)
                {
                    this.req = req;
                }
                /// <summary>
                /// Wraps the record the same way as SetStickersInternal.Invoke, differing only in
                /// which field it reads.
                /// </summary>
                public override SerializedType Invoke(Microsoft.FSharp.Core.Unit _) => SerializedType.NewLib(req);
            }

            /// <summary>
            /// Decodes the same way as merge6, and both produce MtProto.Api.Scheme.Common.Bool.
            /// </summary>
            [System.Serializable]
            internal sealed class merge7 : Microsoft.FSharp.Core.FSharpFunc<System.ArraySegment<byte>, MtProto.Api.Scheme.Common.Bool>
            {
                [System.Diagnostics.DebuggerNonUserCode]
                internal merge7()
                {
                }

                public override MtProto.Api.Scheme.Common.Bool Invoke(System.ArraySegment<byte> msg)
                {
                    return MtProto.Api.Scheme.Common.Bool.decode(msg);
                }
            }

            /// <summary>
            /// Identity error mapper for the req-based sticker-set builder.
            /// </summary>
            [System.Serializable]
            internal sealed class SetStickers3 : Microsoft.FSharp.Core.FSharpFunc<RequestError, RequestError>
            {
                [System.Diagnostics.DebuggerNonUserCode]
                internal SetStickers3()
                {
                }

                public override RequestError Invoke(RequestError x)
                {
                    return x;
                }
            }

            /// <summary>
            /// Builder for Channels_ReadMessageContents, with the record in the debugger-hidden obj
            /// field.
            /// </summary>
            [System.Serializable]
            internal sealed class ReadMessageContentsInternal : Microsoft.FSharp.Core.FSharpFunc<Unit, SerializedType>
            {
                [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
                public MtProto.Api.Scheme.Params.Channels_ReadMessageContents obj;
                [System.Diagnostics.DebuggerNonUserCode]
                internal ReadMessageContentsInternal(MtProto.Api.Scheme.Params.Channels_ReadMessageContents obj)
                {
                    this.obj = obj;
                }
                /// <summary>
                /// Each call wraps the current obj. If obj has not changed, successive wrappers
                /// hold the same record reference.
                /// </summary>
                public override SerializedType Invoke(Microsoft.FSharp.Core.Unit _) => SerializedType.NewLib(obj);
            }

            /// <summary>
            /// Decodes the read-contents reply as MtProto.Api.Scheme.Common.Bool.
            /// </summary>
            [System.Serializable]
            internal sealed class merge8 : Microsoft.FSharp.Core.FSharpFunc<System.ArraySegment<byte>, MtProto.Api.Scheme.Common.Bool>
            {
                /// <summary>
                /// Stateless, so any instance can decode any read-contents reply.
                /// </summary>
                [System.Diagnostics.DebuggerNonUserCode]
                internal merge8()
                {
                }

                public override MtProto.Api.Scheme.Common.Bool Invoke(System.ArraySegment<byte> msg)
                {
                    return MtProto.Api.Scheme.Common.Bool.decode(msg);
                }
            }

            /// <summary>
            /// Passes read-contents errors through.
            /// </summary>
            [System.Serializable]
            internal sealed class ReadMessageContents2 : Microsoft.FSharp.Core.FSharpFunc<RequestError, RequestError>
            {
                [System.Diagnostics.DebuggerNonUserCode]
                internal ReadMessageContents2()
                {
                }

                public override RequestError Invoke(RequestError x)
                {
                    return x;
                }
            }

            /// <summary>
            /// Read-contents builder that keeps its record in req.
            /// </summary>
            [System.Serializable]
            internal sealed class ReadMessageContents : Microsoft.FSharp.Core.FSharpFunc<Unit, SerializedType>
            {
                public MtProto.Api.Scheme.Params.Channels_ReadMessageContents req;
                [System.Diagnostics.DebuggerNonUserCode]
                internal ReadMessageContents(MtProto.Api.Scheme.Params.Channels_ReadMessageContents req)
                {
                    this.req = req;
                }
                /// <summary>
                /// NewLib receives req directly, with no copying or validation in this method.
                /// </summary>
                public override SerializedType Invoke(Microsoft.FSharp.Core.Unit _) => SerializedType.NewLib(req);
            }

            /// <summary>
            /// Bool decoder with the same body as merge8.
            /// </summary>
            [System.Serializable]
            internal sealed class merge9 : Microsoft.FSharp.Core.FSharpFunc<System.ArraySegment<byte>, MtProto.Api.Scheme.Common.Bool>
            {
                [System.Diagnostics.DebuggerNonUserCode]
                internal merge9()
                {
                }

                public override MtProto.Api.Scheme.Common.Bool Invoke(System.ArraySegment<byte> msg)
                {
                    return MtProto.Api.Scheme.Common.Bool.decode(msg);
                }
            }

            /// <summary>
            /// Identity error mapper for the req-based read-contents builder.
            /// </summary>
            [System.Serializable]
            internal sealed class ReadMessageContents3 : Microsoft.FSharp.Core.FSharpFunc<RequestError, RequestError>
            {
                [System.Diagnostics.DebuggerNonUserCode]
                internal ReadMessageContents3()
                {
                }

                public override RequestError Invoke(RequestError x)
                {
                    return x;
                }
            }

            /// <summary>
            /// Builder for Channels_DeleteHistory that keeps its record in obj.
            /// </summary>
            [System.Serializable]
            internal sealed class DeleteHistoryInternal : Microsoft.FSharp.Core.FSharpFunc<Unit, SerializedType>
            {
                [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
                public MtProto.Api.Scheme.Params.Channels_DeleteHistory obj;
                [System.Diagnostics.DebuggerNonUserCode]
                internal DeleteHistoryInternal(MtProto.Api.Scheme.Params.Channels_DeleteHistory obj)
                {
                    this.obj = obj;
                }
                /// <summary>
                /// Wraps obj at call time, so reassigning obj between calls changes what is
                /// serialized.
                /// </summary>
                public override SerializedType Invoke(Microsoft.FSharp.Core.Unit _) => SerializedType.NewLib(obj);
            }

            /// <summary>
            /// Decodes the history-deletion reply as MtProto.Api.Scheme.Common.Bool.
            /// </summary>
            [System.Serializable]
            internal sealed class merge10 : Microsoft.FSharp.Core.FSharpFunc<System.ArraySegment<byte>, MtProto.Api.Scheme.Common.Bool>
            {
                /// <summary>
                /// Keeps no state.
                /// </summary>
                [System.Diagnostics.DebuggerNonUserCode]
                internal merge10()
                {
                }

                public override MtProto.Api.Scheme.Common.Bool Invoke(System.ArraySegment<byte> msg)
                {
                    return MtProto.Api.Scheme.Common.Bool.decode(msg);
                }
            }

            /// <summary>
            /// Leaves history-deletion errors as they are.
            /// </summary>
            [System.Serializable]
            internal sealed class DeleteHistory2 : Microsoft.FSharp.Core.FSharpFunc<RequestError, RequestError>
            {
                [System.Diagnostics.DebuggerNonUserCode]
                internal DeleteHistory2()
                {
                }

                public override RequestError Invoke(RequestError x)
                {
                    return x;
                }
            }

            /// <summary>
            /// History-deletion builder that holds its record in req.
            /// </summary>
            [System.Serializable]
            internal sealed class DeleteHistory : Microsoft.FSharp.Core.FSharpFunc<Unit, SerializedType>
            {
                public MtProto.Api.Scheme.Params.Channels_DeleteHistory req;
                [System.Diagnostics.DebuggerNonUserCode]
                internal DeleteHistory(MtProto.Api.Scheme.Params.Channels_DeleteHistory req)
                {
                    this.req = req;
                }
                public override SerializedType Invoke(Microsoft.FSharp.Core.Unit _) => SerializedType.NewLib(req);
            }

            /// <summary>
            /// Uses the same Bool decoding as merge10 but is kept as a separate class.
            /// </summary>
            [System.Serializable]
            internal sealed class merge11 : Microsoft.FSharp.Core.FSharpFunc<System.ArraySegment<byte>, MtProto.Api.Scheme.Common.Bool>
            {
                [System.Diagnostics.DebuggerNonUserCode]
                internal merge11()
                {
                }

                public override MtProto.Api.Scheme.Common.Bool Invoke(System.ArraySegment<byte> msg)
                {
                    return MtProto.Api.Scheme.Common.Bool.decode(msg);
                }
            }

            /// <summary>
            /// Identity error mapper for the req-based history-deletion builder.
            /// </summary>
            [System.Serializable]
            internal sealed class DeleteHistory3 : Microsoft.FSharp.Core.FSharpFunc<RequestError, RequestError>
            {
                [System.Diagnostics.DebuggerNonUserCode]
                internal DeleteHistory3()
                {
                }

                public override RequestError Invoke(RequestError x)
                {
                    return x;
                }
            }

            /// <summary>
            /// Builder for Channels_TogglePreHistoryHidden, with the record in the debugger-hidden
            /// obj field.
            /// </summary>
            [System.Serializable]
            internal sealed class TogglePreHistoryHiddenInternal : Microsoft.FSharp.Core.FSharpFunc<Unit, SerializedType>
            {
                [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
                public MtProto.Api.Scheme.Params.Channels_TogglePreHistoryHidden obj;
                [System.Diagnostics.DebuggerNonUserCode]
                internal TogglePreHistoryHiddenInternal(MtProto.Api.Scheme.Params.Channels_TogglePreHistoryHidden obj)
                {
                    this.obj = obj;
                }
                /// <summary>
                /// The unit argument is ignored, and the current obj is wrapped.
                /// </summary>
                public override SerializedType Invoke(Microsoft.FSharp.Core.Unit _) => SerializedType.NewLib(obj);
            }

            /// <summary>
            /// The toggle reply is decoded as MtProto.Api.Scheme.Common.Updates rather than Bool, so callers receive
            /// update objects from this request.
            /// </summary>
            [System.Serializable]
            internal sealed class merge12 : Microsoft.FSharp.Core.FSharpFunc<System.ArraySegment<byte>, MtProto.Api.Scheme.Common.Updates>
            {
                /// <summary>
                /// The constructor is empty, and the decoder carries nothing between calls.
                /// </summary>
                [System.Diagnostics.DebuggerNonUserCode]
                internal merge12()
                {
                }

                public override MtProto.Api.Scheme.Common.Updates Invoke(System.ArraySegment<byte> msg)
                {
                    return MtProto.Api.Scheme.Common.Updates.decode(msg);
                }
            }

            /// <summary>
            /// Returns toggle errors unchanged.
            /// </summary>
            [System.Serializable]
            internal sealed class TogglePreHistoryHidden2 : Microsoft.FSharp.Core.FSharpFunc<RequestError, RequestError>
            {
                [System.Diagnostics.DebuggerNonUserCode]
                internal TogglePreHistoryHidden2()
                {
                }

                public override RequestError Invoke(RequestError x)
                {
                    return x;
                }
            }

            /// <summary>
            /// Toggle builder that keeps its record in req.
            /// </summary>
            [System.Serializable]
            internal sealed class TogglePreHistoryHidden : Microsoft.FSharp.Core.FSharpFunc<Unit, SerializedType>
            {
                public MtProto.Api.Scheme.Params.Channels_TogglePreHistoryHidden req;
                [System.Diagnostics.DebuggerNonUserCode]
                internal TogglePreHistoryHidden(MtProto.Api.Scheme.Params.Channels_TogglePreHistoryHidden req)
                {
                    this.req = req;
                }
                public override SerializedType Invoke(Microsoft.FSharp.Core.Unit _) => SerializedType.NewLib(req);
            }

            /// <summary>
            /// Also decodes Updates, matching merge12. Edits to one class do not reach the other.
            /// </summary>
            [System.Serializable]
            internal sealed class merge13 : Microsoft.FSharp.Core.FSharpFunc<System.ArraySegment<byte>, MtProto.Api.Scheme.Common.Updates>
            {
                [System.Diagnostics.DebuggerNonUserCode]
                internal merge13()
                {
                }

                public override MtProto.Api.Scheme.Common.Updates Invoke(System.ArraySegment<byte> msg)
                {
                    return MtProto.Api.Scheme.Common.Updates.decode(msg);
                }
            }

            /// <summary>
            /// Identity error mapper for the req-based toggle builder.
            /// </summary>
            [System.Serializable]
            internal sealed class TogglePreHistoryHidden3 : Microsoft.FSharp.Core.FSharpFunc<RequestError, RequestError>
            {
                [System.Diagnostics.DebuggerNonUserCode]
                internal TogglePreHistoryHidden3()
                {
                }

                public override RequestError Invoke(RequestError x)
                {
                    return x;
                }
            }

            /// <summary>
            /// Builder for Channels_GetLeftChannels that stores its record in obj.
            /// </summary>
            [System.Serializable]
            internal sealed class GetLeftChannelsInternal : Microsoft.FSharp.Core.FSharpFunc<Unit, SerializedType>
            {
                [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
                public MtProto.Api.Scheme.Params.Channels_GetLeftChannels obj;
                [System.Diagnostics.DebuggerNonUserCode]
                internal GetLeftChannelsInternal(MtProto.Api.Scheme.Params.Channels_GetLeftChannels obj)
                {
                    this.obj = obj;
                }
                public override SerializedType Invoke(Microsoft.FSharp.Core.Unit _) => SerializedType.NewLib(obj);
            }

            /// <summary>
            /// Decodes left-channel replies into MtProto.Api.Scheme.Messages.Chats, the same type
            /// used here for admined public channels and discussion-group lookups.
            /// </summary>
            [System.Serializable]
            internal sealed class merge14 : Microsoft.FSharp.Core.FSharpFunc<System.ArraySegment<byte>, MtProto.Api.Scheme.Messages.Chats>
            {
                [System.Diagnostics.DebuggerNonUserCode]
                internal merge14()
                {
                }

                public override MtProto.Api.Scheme.Messages.Chats Invoke(System.ArraySegment<byte> msg)
                {
                    // Returns whatever Chats.decode builds from the segment.
                    return MtProto.Api.Scheme.Messages.Chats.decode(msg);
                }
            }

            /// <summary>
            /// Passes left-channel errors through.
            /// </summary>
            [System.Serializable]
            internal sealed class GetLeftChannels2 : Microsoft.FSharp.Core.FSharpFunc<RequestError, RequestError>
            {
                [System.Diagnostics.DebuggerNonUserCode]
                internal GetLeftChannels2()
                {
                }

                public override RequestError Invoke(RequestError x)
                {
                    return x;
                }
            }

            /// <summary>
            /// Left-channels builder that keeps its record in req.
            /// </summary>
            [System.Serializable]
            internal sealed class GetLeftChannels : Microsoft.FSharp.Core.FSharpFunc<Unit, SerializedType>
            {
                public MtProto.Api.Scheme.Params.Channels_GetLeftChannels req;
                [System.Diagnostics.DebuggerNonUserCode]
                internal GetLeftChannels(MtProto.Api.Scheme.Params.Channels_GetLeftChannels req)
                {
                    this.req = req;
                }
                public override SerializedType Invoke(Microsoft.FSharp.Core.Unit _) => SerializedType.NewLib(req);
            }

            /// <summary>
            /// Same body as merge14.
            /// </summary>
            [System.Serializable]
            internal sealed class merge15 : Microsoft.FSharp.Core.FSharpFunc<System.ArraySegment<byte>, MtProto.Api.Scheme.Messages.Chats>
            {
                [System.Diagnostics.DebuggerNonUserCode]
                internal merge15()
                {
                }

                public override MtProto.Api.Scheme.Messages.Chats Invoke(System.ArraySegment<byte> msg)
                {
                    return MtProto.Api.Scheme.Messages.Chats.decode(msg);
                }
            }

            /// <summary>
            /// Identity error mapper for the req-based left-channels builder.
            /// </summary>
            [System.Serializable]
            internal sealed class GetLeftChannels3 : Microsoft.FSharp.Core.FSharpFunc<RequestError, RequestError>
            {
                [System.Diagnostics.DebuggerNonUserCode]
                internal GetLeftChannels3()
                {
                }

                public override RequestError Invoke(RequestError x)
                {
                    return x;
                }
            }

            /// <summary>
            /// Unlike the other obj-style builders, this one captures nothing: it has no field and
            /// builds its request record itself.
            /// </summary>
            [System.Serializable]
            internal sealed class
            GetGroupsForDiscussionInternal : Microsoft.FSharp.Core.FSharpFunc<Unit, SerializedType>
            {
                /// <summary>
                /// The constructor takes no arguments, so callers cannot supply any request content
                /// to this variant.
                /// </summary>
                [System.Diagnostics.DebuggerNonUserCode] internal GetGroupsForDiscussionInternal()
                {
                }
              /// <summary>
              /// Every Invoke creates a new Channels_GetGroupsForDiscussion with its parameterless
              /// constructor. Two calls therefore never wrap the same record instance, and nothing
              /// set on an earlier record carries over.
              /// </summary>
              public override global::MtProto.Client.Client.SerializedType Invoke(global::Microsoft.FSharp.Core.Unit _) => global::MtProto.Client.Client.SerializedType.NewLib(new global::MtProto.Api.Scheme.Params.Channels_GetGroupsForDiscussion());
            }

            /// <summary>
            /// Chats decoder for discussion-group lookup replies.
            /// </summary>
            [System.Serializable]
            internal sealed class merge16 : Microsoft.FSharp.Core.FSharpFunc<System.ArraySegment<byte>, MtProto.Api.Scheme.Messages.Chats>
            {
                [System.Diagnostics.DebuggerNonUserCode]
                internal merge16()
                {
                }

                public override MtProto.Api.Scheme.Messages.Chats Invoke(System.ArraySegment<byte> msg)
                {
                    return MtProto.Api.Scheme.Messages.Chats.decode(msg);
                }
            }

            /// <summary>
            /// Leaves discussion-group lookup errors unchanged.
            /// </summary>
            [System.Serializable]
            internal sealed class GetGroupsForDiscussion2 : Microsoft.FSharp.Core.FSharpFunc<RequestError, RequestError>
            {
                [System.Diagnostics.DebuggerNonUserCode]
                internal GetGroupsForDiscussion2()
                {
                }

                public override RequestError Invoke(RequestError x)
                {
                    return x;
                }
            }

            /// <summary>
            /// This variant takes the Channels_GetGroupsForDiscussion record from the caller and
            /// stores it in req, whereas GetGroupsForDiscussionInternal builds its own.
            /// </summary>
            [System.Serializable]
            internal sealed class GetGroupsForDiscussion : Microsoft.FSharp.Core.FSharpFunc<Unit, SerializedType>
            {
                public MtProto.Api.Scheme.Params.Channels_GetGroupsForDiscussion req;
                [System.Diagnostics.DebuggerNonUserCode]
                internal GetGroupsForDiscussion(MtProto.Api.Scheme.Params.Channels_GetGroupsForDiscussion req)
                {
                    this.req = req;
                }
                /// <summary>
                /// Wraps the stored req instead of constructing a new record on each call, so
                /// changes made to that record before Invoke are included.
                /// </summary>
                public override SerializedType Invoke(Microsoft.FSharp.Core.Unit _) => SerializedType.NewLib(req);
            }

            /// <summary>
            /// Same Chats decoding as merge16.
            /// </summary>
            [System.Serializable]
            internal sealed class merge17 : Microsoft.FSharp.Core.FSharpFunc<System.ArraySegment<byte>, MtProto.Api.Scheme.Messages.Chats>
            {
                [System.Diagnostics.DebuggerNonUserCode]
                internal merge17()
                {
                }

                public override MtProto.Api.Scheme.Messages.Chats Invoke(System.ArraySegment<byte> msg)
                {
                    return MtProto.Api.Scheme.Messages.Chats.decode(msg);
                }
            }

            /// <summary>
            /// Identity error mapper for the req-based discussion-group lookup.
            /// </summary>
            [System.Serializable]
            internal sealed class GetGroupsForDiscussion3 : Microsoft.FSharp.Core.FSharpFunc<RequestError, RequestError>
            {
                [System.Diagnostics.DebuggerNonUserCode]
                internal GetGroupsForDiscussion3()
                {
                }

                public override RequestError Invoke(RequestError x)
                {
                    return x;
                }
            }

            /// <summary>
            /// Builder for Channels_SetDiscussionGroup, with the record held in obj.
            /// </summary>
            [System.Serializable]
            internal sealed class SetDiscussionGroupInternal : Microsoft.FSharp.Core.FSharpFunc<Unit, SerializedType>
            {
                [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
                public MtProto.Api.Scheme.Params.Channels_SetDiscussionGroup obj;
                [System.Diagnostics.DebuggerNonUserCode]
                internal SetDiscussionGroupInternal(MtProto.Api.Scheme.Params.Channels_SetDiscussionGroup obj)
                {
                    this.obj = obj;
                }
                /// <summary>
                /// Wraps obj as it stands when called.
                /// </summary>
                public override SerializedType Invoke(Microsoft.FSharp.Core.Unit _) => SerializedType.NewLib(obj);
            }

            /// <summary>
            /// Decodes the set-discussion-group reply as MtProto.Api.Scheme.Common.Bool.
            /// </summary>
            [System.Serializable]
            internal sealed class merge18 : Microsoft.FSharp.Core.FSharpFunc<System.ArraySegment<byte>, MtProto.Api.Scheme.Common.Bool>
            {
                /// <summary>
                /// Stateless decoder.
                /// </summary>
                [System.Diagnostics.DebuggerNonUserCode]
                internal merge18()
                {
                }

                public override MtProto.Api.Scheme.Common.Bool Invoke(System.ArraySegment<byte> msg)
                {
                    return MtProto.Api.Scheme.Common.Bool.decode(msg);
                }
            }

            /// <summary>
            /// Passes set-discussion-group errors through.
            /// </summary>
            [System.Serializable]
            internal sealed class SetDiscussionGroup2 : Microsoft.FSharp.Core.FSharpFunc<RequestError, RequestError>
            {
                [System.Diagnostics.DebuggerNonUserCode]
                internal SetDiscussionGroup2()
                {
                }

                public override RequestError Invoke(RequestError x)
                {
                    return x;
                }
            }

            /// <summary>
            /// Builder for setting the discussion group that keeps its record in req.
            /// </summary>
            [System.Serializable]
            internal sealed class SetDiscussionGroup : Microsoft.FSharp.Core.FSharpFunc<Unit, SerializedType>
            {
                public MtProto.Api.Scheme.Params.Channels_SetDiscussionGroup req;
                [System.Diagnostics.DebuggerNonUserCode]
                internal SetDiscussionGroup(MtProto.Api.Scheme.Params.Channels_SetDiscussionGroup req)
                {
                    this.req = req;
                }
                public override SerializedType Invoke(Microsoft.FSharp.Core.Unit _) => SerializedType.NewLib(req);
            }

            /// <summary>
            /// Same Bool decoding as merge18.
            /// </summary>
            [System.Serializable]
            internal sealed class merge19 : Microsoft.FSharp.Core.FSharpFunc<System.ArraySegment<byte>, MtProto.Api.Scheme.Common.Bool>
            {
                [System.Diagnostics.DebuggerNonUserCode]
                internal merge19()
                {
                }

                public override MtProto.Api.Scheme.Common.Bool Invoke(System.ArraySegment<byte> msg)
                {
                    return MtProto.Api.Scheme.Common.Bool.decode(msg);
                }
            }

            /// <summary>
            /// Identity error mapper for the req-based set-discussion-group builder.
            /// </summary>
            [System.Serializable]
            internal sealed class SetDiscussionGroup3 : Microsoft.FSharp.Core.FSharpFunc<RequestError, RequestError>
            {
                [System.Diagnostics.DebuggerNonUserCode]
                internal SetDiscussionGroup3()
                {
                }

                public override RequestError Invoke(RequestError x)
                {
                    return x;
                }
            }

            /// <summary>
            /// Builder for Channels_EditCreator that keeps its record in the debugger-hidden obj
            /// field.
            /// </summary>
            [System.Serializable]
            internal sealed class EditCreatorInternal : Microsoft.FSharp.Core.FSharpFunc<Unit, SerializedType>
            {
                [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
                public MtProto.Api.Scheme.Params.Channels_EditCreator obj;
                [System.Diagnostics.DebuggerNonUserCode]
                internal EditCreatorInternal(MtProto.Api.Scheme.Params.Channels_EditCreator obj)
                {
                    this.obj = obj;
                }
                /// <summary>
                /// Wraps the current obj and ignores the unit argument.
                /// </summary>
                public override SerializedType Invoke(Microsoft.FSharp.Core.Unit _) => SerializedType.NewLib(obj);
            }

            /// <summary>
            /// The ownership-transfer reply is decoded as MtProto.Api.Scheme.Common.Updates.
            /// </summary>
            [System.Serializable]
            internal sealed class merge20 : Microsoft.FSharp.Core.FSharpFunc<System.ArraySegment<byte>, MtProto.Api.Scheme.Common.Updates>
            {
                /// <summary>
                /// Stateless; the constructor does nothing.
                /// </summary>
                [System.Diagnostics.DebuggerNonUserCode]
                internal merge20()
                {
                }

                public override MtProto.Api.Scheme.Common.Updates Invoke(System.ArraySegment<byte> msg)
                {
                    return MtProto.Api.Scheme.Common.Updates.decode(msg);
                }
            }

            /// <summary>
            /// Returns ownership-transfer errors unchanged.
            /// </summary>
            [System.Serializable]
            internal sealed class EditCreator2 : Microsoft.FSharp.Core.FSharpFunc<RequestError, RequestError>
            {
                [System.Diagnostics.DebuggerNonUserCode]
                internal EditCreator2()
                {
                }

                public override RequestError Invoke(RequestError x)
                {
                    return x;
                }
            }

            [System.Serializable]
            internal sealed partial class EditCreator : Microsoft.FSharp.Core.FSharpFunc<Unit, SerializedType>
            {
                /// <summary>
                /// Invoke wraps whatever this public field holds when it runs. If nothing has been
                /// assigned, that value is null.
                /// </summary>
                public MtProto.Api.Scheme.Params.Channels_EditCreator req;
                /// <summary>
                /// Wraps the record the same way as EditCreatorInternal.Invoke, reading req instead
                /// of obj.
                /// </summary>
                public override SerializedType Invoke(Microsoft.FSharp.Core.Unit _) => SerializedType.NewLib(req);
            }
        }
    }
}
