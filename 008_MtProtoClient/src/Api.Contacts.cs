/*
 * Builds request descriptors for the contacts group of calls. Each member wraps a parameter object
 * in a serializer and pairs it with a response spec: the set of constructors the reply may carry,
 * plus a decoder. It adds an error mapper that hands errors back unchanged and the fixed arguments
 * 30000, false, true, true. Plain members build the parameter object from their arguments, while
 * each Raw member takes a ready-made one from the caller. Calls that return bare vectors decode
 * them inline by reading a count and then that many elements. All other calls hand the whole reply
 * segment to the result type's own decode method. The three parameterless calls are static
 * properties, built once and shared by every reader.
 */
using System;
using Microsoft.FSharp.Core;
using MtProto.Api.Core;
using MtProto.Api.Types;
using static MtProto.Client.Client;

namespace MtProto.Client
{
    public static partial class Api
    {
        [RequireQualifiedAccess]
        public static partial class Contacts
        {
            // [<Contacts.getContactIDs hash>] -> [<vector<int>>]
            // hash:int = vector<int>;
            public static Request<TlVector<TlInt32>, RequestError> getContactIDs(int hash)
            {
                // The parameter object is built from the single hash argument. The serializer
                // lambda below captures this one instance, so every serialization of this request
                // writes the same object.
                var req = new MtProto.Api.Scheme.Params.Contacts_GetContactIDs(hash);
                // The response is keyed by TypeConstructors.tlVectorSet, not a generated
                // constructor set, because the result is a bare vector. The inline lambda decodes
                // it, and errors pass through the identity mapper untouched.
                return new Request<TlVector<TlInt32>, RequestError>(
                    FuncConvert.FromFunc<Unit, SerializedType>(_ => SerializedType.NewLib(req)),
                    30000,
                    RequestType<TlVector<TlInt32>>.NewResponse(TypeConstructors.tlVectorSet, FuncConvert.FromFunc<ArraySegment<byte>, TlVector<TlInt32>>(msg =>
                    {
                        // The using block disposes the decoder once the vector is built, and also
                        // when an element decode throws partway through the reply.
                        using (var decoder = new MtProto.Api.Decoder.Decoder(msg))
                        {
                            // The vector header is read first and fixes the array length. A count
                            // of 0 gives an empty array, the loop below never runs, and an empty
                            // TlVector is returned.
                            var items = new TlInt32[decoder.ReadVectorSize()];
                            // Elements come strictly in order from one decoder, so each decodeFrom
                            // call starts where the previous one stopped. For a count of 3,
                            // indexes 0, 1 and 2 are filled in turn.
                            for (int i = 0; i < items.Length; i++)
                            {
                                items[i] = TlInt32.decodeFrom(decoder);
                            }
                            // Every index was written by the loop, so the wrapped array holds no
                            // unset entries when decoding succeeds.
                            return new TlVector<TlInt32>(items);
                        }
                    })),
                    FuncConvert.FromFunc<RequestError, RequestError>(x => x),
                    false, true, true);
            }

            // [<Contacts.getContactIDs hash>] -> [<vector<int>>]
            // hash:int = vector<int>;
            public static Request<TlVector<TlInt32>, RequestError> getContactIDsRaw(MtProto.Api.Scheme.Params.Contacts_GetContactIDs req)
            {
                // Same request shape as getContactIDs, but the caller supplies the
                // Contacts_GetContactIDs object. It is captured as given and serialized whenever
                // the lambda runs.
                return new Request<TlVector<TlInt32>, RequestError>(
                    FuncConvert.FromFunc<Unit, SerializedType>(_ => SerializedType.NewLib(req)),
                    30000,
                    RequestType<TlVector<TlInt32>>.NewResponse(TypeConstructors.tlVectorSet, FuncConvert.FromFunc<ArraySegment<byte>, TlVector<TlInt32>>(msg =>
                    {
                        // The decoding path repeats getContactIDs exactly, so the two members
                        // yield identical results for the same reply bytes.
                        using (var decoder = new MtProto.Api.Decoder.Decoder(msg))
                        {
                            // Header count sizes the array, with the same empty-vector behaviour
                            // as above.
                            var items = new TlInt32[decoder.ReadVectorSize()];
                            for (int i = 0; i < items.Length; i++)
                            {
                                items[i] = TlInt32.decodeFrom(decoder);
                            }
                            return new TlVector<TlInt32>(items);
                        }
                    })),
                    FuncConvert.FromFunc<RequestError, RequestError>(x => x),
                    false, true, true);
            }

            // [<Contacts.getStatuses>] -> [<vector<ContactStatus>>]
            internal static MtProto.Api.Scheme.Params.Contacts_GetStatuses getStatusesReq { get; } = new MtProto.Api.Scheme.Params.Contacts_GetStatuses();

            /// <summary>
            /// Static auto-property: this Request is created once during static initialization of
            /// Contacts, and every read returns that same instance. Its serializer lambda reads
            /// getStatusesReq only when invoked, not while the property is being built.
            /// </summary>
            public static Request<TlVector<MtProto.Api.Scheme.Common.ContactStatus>, RequestError> getStatuses { get; } =
                new Request<TlVector<MtProto.Api.Scheme.Common.ContactStatus>, RequestError>(
                    FuncConvert.FromFunc<Unit, SerializedType>(_ => SerializedType.NewLib(getStatusesReq)),
                    30000,
                    RequestType<TlVector<MtProto.Api.Scheme.Common.ContactStatus>>.NewResponse(TypeConstructors.tlVectorSet, FuncConvert.FromFunc<ArraySegment<byte>, TlVector<MtProto.Api.Scheme.Common.ContactStatus>>(msg =>
                    {
                        // The decoder lives only for one decode of one reply segment and is
                        // disposed right after.
                        using (var decoder = new MtProto.Api.Decoder.Decoder(msg))
                        {
                            // The element count read here is the number of ContactStatus entries
                            // that follow.
                            var items = new MtProto.Api.Scheme.Common.ContactStatus[decoder.ReadVectorSize()];
                            // With a count of 2, the loop makes exactly two
                            // ContactStatus.decodeFrom calls before returning.
                            for (int i = 0; i < items.Length; i++)
                            {
                                // ContactStatus.decodeFrom continues from the decoder's current
                                // position, so the elements must be read in wire order.
                                items[i] = MtProto.Api.Scheme.Common.ContactStatus.decodeFrom(decoder);
                            }
                            // The finished array is wrapped directly, with no filtering or
                            // reordering of the decoded statuses.
                            return new TlVector<MtProto.Api.Scheme.Common.ContactStatus>(items);
                        }
                    })),
                    FuncConvert.FromFunc<RequestError, RequestError>(x => x),
                    false, true, true);

            // [<Contacts.getStatuses>] -> [<vector<ContactStatus>>]
            public static Request<TlVector<MtProto.Api.Scheme.Common.ContactStatus>, RequestError> getStatusesRaw(MtProto.Api.Scheme.Params.Contacts_GetStatuses req)
            {
                // Unlike the shared getStatuses property, a new Request is built on each call,
                // around the params object the caller passes.
                return new Request<TlVector<MtProto.Api.Scheme.Common.ContactStatus>, RequestError>(
                    FuncConvert.FromFunc<Unit, SerializedType>(_ => SerializedType.NewLib(req)),
                    30000,
                    RequestType<TlVector<MtProto.Api.Scheme.Common.ContactStatus>>.NewResponse(TypeConstructors.tlVectorSet, FuncConvert.FromFunc<ArraySegment<byte>, TlVector<MtProto.Api.Scheme.Common.ContactStatus>>(msg =>
                    {
                        // The decode logic matches getStatuses, so both members return equal
                        // vectors for equal reply bytes.
                        using (var decoder = new MtProto.Api.Decoder.Decoder(msg))
                        {
                            var items = new MtProto.Api.Scheme.Common.ContactStatus[decoder.ReadVectorSize()];
                            for (int i = 0; i < items.Length; i++)
                            {
                                items[i] = MtProto.Api.Scheme.Common.ContactStatus.decodeFrom(decoder);
                            }
                            // The result is built from the array filled above, in the same order
                            // as the wire.
                            return new TlVector<MtProto.Api.Scheme.Common.ContactStatus>(items);
                        }
                    })),
                    FuncConvert.FromFunc<RequestError, RequestError>(x => x),
                    false, true, true);
            }

            // [<Contacts.getContacts hash>] -> [<Contacts>]
            // hash:int = Contacts;
            public static Request<MtProto.Api.Scheme.Contacts.Contacts, RequestError> getContacts(int hash)
            {
                // From here on, the params go into SerializeParams and errors go through
                // PassError, instead of the inline lambda and identity mapper used by the vector
                // calls.
                var req = new MtProto.Api.Scheme.Params.Contacts_GetContacts(hash);
                // Replies are matched against Contacts.constructorsAll, and the whole segment goes
                // to Contacts.decode unchanged, with no inline element loop.
                return new Request<MtProto.Api.Scheme.Contacts.Contacts, RequestError>(new SerializeParams(req),
                    30000,
                    RequestType<MtProto.Api.Scheme.Contacts.Contacts>.NewResponse(MtProto.Api.Scheme.Contacts.Contacts.constructorsAll, FuncConvert.FromFunc<ArraySegment<byte>, MtProto.Api.Scheme.Contacts.Contacts>(msg => MtProto.Api.Scheme.Contacts.Contacts.decode(msg))),new PassError(),false,true,true);
            }

            // [<Contacts.getContacts hash>] -> [<Contacts>]
            // hash:int = Contacts;
            public static Request<MtProto.Api.Scheme.Contacts.Contacts, RequestError> getContactsRaw(MtProto.Api.Scheme.Params.Contacts_GetContacts req)
            {
                // The caller's Contacts_GetContacts object is used as given, and decoding matches
                // getContacts.
                return new Request<MtProto.Api.Scheme.Contacts.Contacts, RequestError>(new SerializeParams(req),
                    30000,
                    RequestType<MtProto.Api.Scheme.Contacts.Contacts>.NewResponse(MtProto.Api.Scheme.Contacts.Contacts.constructorsAll, FuncConvert.FromFunc<ArraySegment<byte>, MtProto.Api.Scheme.Contacts.Contacts>(msg => MtProto.Api.Scheme.Contacts.Contacts.decode(msg))),new PassError(),false,true,true);
            }

            // [<Contacts.importContacts contacts>] -> [<ImportedContacts>]
            // contacts:vector<InputContact> = contacts.ImportedContacts;
            public static Request<MtProto.Api.Scheme.Contacts.ImportedContacts, RequestError> importContacts(MtProto.Api.Scheme.Common.InputContact[] contacts)
            {
                // The contacts array is passed to the params constructor as is; this method does
                // no copy, null check or length check.
                var req = new MtProto.Api.Scheme.Params.Contacts_ImportContacts(contacts);
                // The reply is matched by ImportedContacts.constructorsAll and decoded by
                // ImportedContacts.decode.
                return new Request<MtProto.Api.Scheme.Contacts.ImportedContacts, RequestError>(new SerializeParams(req),
                    30000,
                    RequestType<MtProto.Api.Scheme.Contacts.ImportedContacts>.NewResponse(MtProto.Api.Scheme.Contacts.ImportedContacts.constructorsAll, FuncConvert.FromFunc<ArraySegment<byte>, MtProto.Api.Scheme.Contacts.ImportedContacts>(msg => MtProto.Api.Scheme.Contacts.ImportedContacts.decode(msg))),new PassError(),false,true,true);
            }

            // [<Contacts.importContacts contacts>] -> [<ImportedContacts>]
            // contacts:vector<InputContact> = contacts.ImportedContacts;
            public static Request<MtProto.Api.Scheme.Contacts.ImportedContacts, RequestError> importContactsRaw(MtProto.Api.Scheme.Params.Contacts_ImportContacts req)
            {
                // Differs from importContacts only in taking the prebuilt Contacts_ImportContacts
                // object.
                return new Request<MtProto.Api.Scheme.Contacts.ImportedContacts, RequestError>(new SerializeParams(req),
                    30000,
                    RequestType<MtProto.Api.Scheme.Contacts.ImportedContacts>.NewResponse(MtProto.Api.Scheme.Contacts.ImportedContacts.constructorsAll, FuncConvert.FromFunc<ArraySegment<byte>, MtProto.Api.Scheme.Contacts.ImportedContacts>(msg => MtProto.Api.Scheme.Contacts.ImportedContacts.decode(msg))),new PassError(),false,true,true);
            }

            // [<Contacts.deleteContacts id>] -> [<Bool>]
            // id:vector<InputUser> = Bool;
            public static Request<MtProto.Api.Scheme.Common.Bool, RequestError> deleteContacts(MtProto.Api.Scheme.Common.InputUser[] id)
            {
                // The id array is forwarded untouched; an empty array still produces a request.
                var req = new MtProto.Api.Scheme.Params.Contacts_DeleteContacts(id);
                // The result is a scheme Bool, decoded through Bool.constructorsAll. The Raw
                // counterpart below uses a different result type, so callers cannot swap one
                // member for the other.
                return new Request<MtProto.Api.Scheme.Common.Bool, RequestError>(new SerializeParams(req),
                    30000,
                    RequestType<MtProto.Api.Scheme.Common.Bool>.NewResponse(MtProto.Api.Scheme.Common.Bool.constructorsAll, FuncConvert.FromFunc<ArraySegment<byte>, MtProto.Api.Scheme.Common.Bool>(msg => MtProto.Api.Scheme.Common.Bool.decode(msg))),new PassError(),false,true,true);
            }

            // [<Contacts.deleteContacts id>] -> [<Updates>]
            // id:vector<InputUser> = Updates;
            public static Request<MtProto.Api.Scheme.Common.Updates, RequestError> deleteContactsRaw(MtProto.Api.Scheme.Params.Contacts_DeleteContacts req)
            {
                // This decodes the response as Updates through MtProto.Api.Scheme.Common.Updates.constructorsAll, so callers
                // get an update set rather than a Bool.
                return new Request<MtProto.Api.Scheme.Common.Updates, RequestError>(new SerializeParams(req),
                    30000,
                    RequestType<MtProto.Api.Scheme.Common.Updates>.NewResponse(MtProto.Api.Scheme.Common.Updates.constructorsAll, FuncConvert.FromFunc<ArraySegment<byte>, MtProto.Api.Scheme.Common.Updates>(msg => MtProto.Api.Scheme.Common.Updates.decode(msg))),new PassError(),false,true,true);
            }

            // [<Contacts.deleteByPhones phones>] -> [<Bool>]
            // phones:vector<string> = Bool;
            public static Request<MtProto.Api.Scheme.Common.Bool, RequestError> deleteByPhones(string[] phones)
            {
                // The phone strings are forwarded exactly as given, with no normalising of format
                // here.
                var req = new MtProto.Api.Scheme.Params.Contacts_DeleteByPhones(phones);
                // A scheme Bool is expected back, matched through Bool.constructorsAll.
                return new Request<MtProto.Api.Scheme.Common.Bool, RequestError>(new SerializeParams(req),
                    30000,
                    RequestType<MtProto.Api.Scheme.Common.Bool>.NewResponse(MtProto.Api.Scheme.Common.Bool.constructorsAll, FuncConvert.FromFunc<ArraySegment<byte>, MtProto.Api.Scheme.Common.Bool>(msg => MtProto.Api.Scheme.Common.Bool.decode(msg))),new PassError(),false,true,true);
            }

            // [<Contacts.deleteByPhones phones>] -> [<Bool>]
            // phones:vector<string> = Bool;
            public static Request<MtProto.Api.Scheme.Common.Bool, RequestError> deleteByPhonesRaw(MtProto.Api.Scheme.Params.Contacts_DeleteByPhones req)
            {
                // Uses the caller's Contacts_DeleteByPhones object, with decoding the same as
                // deleteByPhones.
                return new Request<MtProto.Api.Scheme.Common.Bool, RequestError>(new SerializeParams(req),
                    30000,
                    RequestType<MtProto.Api.Scheme.Common.Bool>.NewResponse(MtProto.Api.Scheme.Common.Bool.constructorsAll, FuncConvert.FromFunc<ArraySegment<byte>, MtProto.Api.Scheme.Common.Bool>(msg => MtProto.Api.Scheme.Common.Bool.decode(msg))),new PassError(),false,true,true);
            }

            // [<Contacts.block id>] -> [<Bool>]
            // Request type: id:InputUser = Bool;
            public static Request<MtProto.Api.Scheme.Common.Bool, RequestError> block(MtProto.Api.Scheme.Common.InputUser id)
            {
                // Takes a single InputUser rather than a vector, wrapped in Contacts_Block.
                var req = new MtProto.Api.Scheme.Params.Contacts_Block(id);
                // The reply is decoded as a scheme Bool, not a C# bool; callers inspect the scheme
                // value.
                return new Request<MtProto.Api.Scheme.Common.Bool, RequestError>(new SerializeParams(req),
                    30000,
                    RequestType<MtProto.Api.Scheme.Common.Bool>.NewResponse(MtProto.Api.Scheme.Common.Bool.constructorsAll, FuncConvert.FromFunc<ArraySegment<byte>, MtProto.Api.Scheme.Common.Bool>(msg => MtProto.Api.Scheme.Common.Bool.decode(msg))),new PassError(),false,true,true);
            }

            // [<Contacts.block id>] -> [<Bool>]
            public static Request<MtProto.Api.Scheme.Common.Bool, RequestError> blockRaw(MtProto.Api.Scheme.Params.Contacts_Block req)
            {
                // Same response handling as block, around a caller-built Contacts_Block.
                return new Request<MtProto.Api.Scheme.Common.Bool, RequestError>(new SerializeParams(req),
                    30000,
                    RequestType<MtProto.Api.Scheme.Common.Bool>.NewResponse(MtProto.Api.Scheme.Common.Bool.constructorsAll, FuncConvert.FromFunc<ArraySegment<byte>, MtProto.Api.Scheme.Common.Bool>(msg => MtProto.Api.Scheme.Common.Bool.decode(msg))),new PassError(),false,true,true);
            }

            // [<Contacts.unblock id>] -> [<Bool>]
            // Request type: id:InputUser = Bool;
            public static Request<MtProto.Api.Scheme.Common.Bool, RequestError> unblock(MtProto.Api.Scheme.Common.InputUser id)
            {
                // The single InputUser is wrapped in Contacts_Unblock, mirroring block.
                var req = new MtProto.Api.Scheme.Params.Contacts_Unblock(id);
                // The result type and decoder match block, so both calls are handled alike by
                // callers.
                return new Request<MtProto.Api.Scheme.Common.Bool, RequestError>(new SerializeParams(req),
                    30000,
                    RequestType<MtProto.Api.Scheme.Common.Bool>.NewResponse(MtProto.Api.Scheme.Common.Bool.constructorsAll, FuncConvert.FromFunc<ArraySegment<byte>, MtProto.Api.Scheme.Common.Bool>(msg => MtProto.Api.Scheme.Common.Bool.decode(msg))),new PassError(),false,true,true);
            }

            // [<Contacts.unblock id>] -> [<Bool>]
            public static Request<MtProto.Api.Scheme.Common.Bool, RequestError> unblockRaw(MtProto.Api.Scheme.Params.Contacts_Unblock req)
            {
                // Raw form of unblock, identical apart from where the params object comes from.
                return new Request<MtProto.Api.Scheme.Common.Bool, RequestError>(new SerializeParams(req),
                    30000,
                    RequestType<MtProto.Api.Scheme.Common.Bool>.NewResponse(MtProto.Api.Scheme.Common.Bool.constructorsAll, FuncConvert.FromFunc<ArraySegment<byte>, MtProto.Api.Scheme.Common.Bool>(msg => MtProto.Api.Scheme.Common.Bool.decode(msg))),new PassError(),false,true,true);
            }

            // [<Contacts.getBlocked offset limit>] -> [<Contacts_Blocked>]
            // Request type: offset:int limit:int = Contacts.Blocked;
            public static Request<MtProto.Api.Scheme.Contacts.Blocked, RequestError> getBlocked(int offset, int limit)
            {
                // Offset and limit are forwarded without any range check. For example, a negative
                // limit reaches Contacts_GetBlocked unchanged.
                var req = new MtProto.Api.Scheme.Params.Contacts_GetBlocked(offset, limit);
                // The reply is decoded as Contacts.Blocked through its own constructorsAll set.
                return new Request<MtProto.Api.Scheme.Contacts.Blocked, RequestError>(new SerializeParams(req),
                    30000,
                    RequestType<MtProto.Api.Scheme.Contacts.Blocked>.NewResponse(MtProto.Api.Scheme.Contacts.Blocked.constructorsAll, FuncConvert.FromFunc<ArraySegment<byte>, MtProto.Api.Scheme.Contacts.Blocked>(msg => MtProto.Api.Scheme.Contacts.Blocked.decode(msg))),new PassError(),false,true,true);
            }

            // [<Contacts.getBlocked offset limit>] -> [<Contacts_Blocked>]
            public static Request<MtProto.Api.Scheme.Contacts.Blocked, RequestError> getBlockedRaw(MtProto.Api.Scheme.Params.Contacts_GetBlocked req)
            {
                // Uses a caller-built Contacts_GetBlocked, with decoding the same as getBlocked.
                return new Request<MtProto.Api.Scheme.Contacts.Blocked, RequestError>(new SerializeParams(req),
                    30000,
                    RequestType<MtProto.Api.Scheme.Contacts.Blocked>.NewResponse(MtProto.Api.Scheme.Contacts.Blocked.constructorsAll, FuncConvert.FromFunc<ArraySegment<byte>, MtProto.Api.Scheme.Contacts.Blocked>(msg => MtProto.Api.Scheme.Contacts.Blocked.decode(msg))),new PassError(),false,true,true);
            }

            // [<Contacts.search q limit>] -> [<Contacts_Found>]
            // Request type: q:string limit:int = Contacts.Found;
            public static Request<MtProto.Api.Scheme.Contacts.Found, RequestError> search(string q, int limit)
            {
                // The query string and limit go to Contacts_Search as given; an empty or null q is
                // not rejected here.
                var req = new MtProto.Api.Scheme.Params.Contacts_Search(q, limit);
                // A Contacts.Found result is expected, matched through Found.constructorsAll.
                return new Request<MtProto.Api.Scheme.Contacts.Found, RequestError>(new SerializeParams(req),
                    30000,
                    RequestType<MtProto.Api.Scheme.Contacts.Found>.NewResponse(MtProto.Api.Scheme.Contacts.Found.constructorsAll, FuncConvert.FromFunc<ArraySegment<byte>, MtProto.Api.Scheme.Contacts.Found>(msg => MtProto.Api.Scheme.Contacts.Found.decode(msg))),new PassError(),false,true,true);
            }

            // [<Contacts.search q limit>] -> [<Contacts_Found>]
            public static Request<MtProto.Api.Scheme.Contacts.Found, RequestError> searchRaw(MtProto.Api.Scheme.Params.Contacts_Search req)
            {
                // Raw form of search around the supplied Contacts_Search object.
                return new Request<MtProto.Api.Scheme.Contacts.Found, RequestError>(new SerializeParams(req),
                    30000,
                    RequestType<MtProto.Api.Scheme.Contacts.Found>.NewResponse(MtProto.Api.Scheme.Contacts.Found.constructorsAll, FuncConvert.FromFunc<ArraySegment<byte>, MtProto.Api.Scheme.Contacts.Found>(msg => MtProto.Api.Scheme.Contacts.Found.decode(msg))),new PassError(),false,true,true);
            }

            // [<Contacts.resolveUsername username>] -> [<Contacts_ResolvedPeer>]
            // Request type: username:string = Contacts.ResolvedPeer;
            public static Request<MtProto.Api.Scheme.Contacts.ResolvedPeer, RequestError> resolveUsername(string username)
            {
                // The username is passed without trimming or validation.
                var req = new MtProto.Api.Scheme.Params.Contacts_ResolveUsername(username);
                // The reply is decoded as Contacts.ResolvedPeer.
                return new Request<MtProto.Api.Scheme.Contacts.ResolvedPeer, RequestError>(new SerializeParams(req),
                    30000,
                    RequestType<MtProto.Api.Scheme.Contacts.ResolvedPeer>.NewResponse(MtProto.Api.Scheme.Contacts.ResolvedPeer.constructorsAll, FuncConvert.FromFunc<ArraySegment<byte>, MtProto.Api.Scheme.Contacts.ResolvedPeer>(msg => MtProto.Api.Scheme.Contacts.ResolvedPeer.decode(msg))),new PassError(),false,true,true);
            }

            // [<Contacts.resolveUsername username>] -> [<Contacts_ResolvedPeer>]
            public static Request<MtProto.Api.Scheme.Contacts.ResolvedPeer, RequestError> resolveUsernameRaw(MtProto.Api.Scheme.Params.Contacts_ResolveUsername req)
            {
                // Same as resolveUsername, but the params object comes from the caller.
                return new Request<MtProto.Api.Scheme.Contacts.ResolvedPeer, RequestError>(new SerializeParams(req),
                    30000,
                    RequestType<MtProto.Api.Scheme.Contacts.ResolvedPeer>.NewResponse(MtProto.Api.Scheme.Contacts.ResolvedPeer.constructorsAll, FuncConvert.FromFunc<ArraySegment<byte>, MtProto.Api.Scheme.Contacts.ResolvedPeer>(msg => MtProto.Api.Scheme.Contacts.ResolvedPeer.decode(msg))),new PassError(),false,true,true);
            }

            // [<Contacts.getTopPeers correspondents bots_pm bots_inline phone_calls forward_users forward_chats groups channels offset limit hash>] -> [<Contacts_TopPeers>]
            // Request type: correspondents:flags.0?true bots_pm:flags.1?true bots_inline:flags.2?true phone_calls:flags.3?true forward_users:flags.4?true forward_chats:flags.5?true groups:flags.10?true channels:flags.15?true offset:int limit:int hash:int = Contacts.TopPeers;
            public static Request<MtProto.Api.Scheme.Contacts.TopPeers, RequestError> getTopPeers(bool correspondents, bool botsPm, bool botsInline, bool phoneCalls, bool forwardUsers, bool forwardChats, bool groups, bool channels, int offset, int limit, int hash)
            {
                // The eight bools map to the flag bits in the schema comment above, and their
                // order must match the Contacts_GetTopPeers constructor. All eight share the type
                // bool, so swapping two would still compile and set the wrong flags.
                var req = new MtProto.Api.Scheme.Params.Contacts_GetTopPeers(correspondents, botsPm, botsInline, phoneCalls, forwardUsers, forwardChats, groups, channels, offset, limit, hash);
                // The reply is decoded as Contacts.TopPeers through TopPeers.constructorsAll.
                return new Request<MtProto.Api.Scheme.Contacts.TopPeers, RequestError>(new SerializeParams(req),
                    30000,
                    RequestType<MtProto.Api.Scheme.Contacts.TopPeers>.NewResponse(MtProto.Api.Scheme.Contacts.TopPeers.constructorsAll, FuncConvert.FromFunc<ArraySegment<byte>, MtProto.Api.Scheme.Contacts.TopPeers>(msg => MtProto.Api.Scheme.Contacts.TopPeers.decode(msg))),new PassError(),false,true,true);
            }

            // [<Contacts.getTopPeers correspondents bots_pm bots_inline phone_calls forward_users forward_chats groups channels offset limit hash>] -> [<Contacts_TopPeers>]
            public static Request<MtProto.Api.Scheme.Contacts.TopPeers, RequestError> getTopPeersRaw(MtProto.Api.Scheme.Params.Contacts_GetTopPeers req)
            {
                // Lets a caller build Contacts_GetTopPeers directly instead of passing eleven
                // positional arguments.
                return new Request<MtProto.Api.Scheme.Contacts.TopPeers, RequestError>(new SerializeParams(req),
                    30000,
                    RequestType<MtProto.Api.Scheme.Contacts.TopPeers>.NewResponse(MtProto.Api.Scheme.Contacts.TopPeers.constructorsAll, FuncConvert.FromFunc<ArraySegment<byte>, MtProto.Api.Scheme.Contacts.TopPeers>(msg => MtProto.Api.Scheme.Contacts.TopPeers.decode(msg))),new PassError(),false,true,true);
            }

            // [<Contacts.resetTopPeerRating category peer>] -> [<Bool>]
            // Request type: category:TopPeerCategory peer:InputPeer = Bool;
            public static Request<MtProto.Api.Scheme.Common.Bool, RequestError> resetTopPeerRating(MtProto.Api.Scheme.Common.TopPeerCategory category, MtProto.Api.Scheme.Common.InputPeer peer)
            {
                // Category and peer are forwarded together into one params object, in that order.
                var req = new MtProto.Api.Scheme.Params.Contacts_ResetTopPeerRating(category, peer);
                // The result is a scheme Bool decoded through Bool.constructorsAll.
                return new Request<MtProto.Api.Scheme.Common.Bool, RequestError>(new SerializeParams(req),
                    30000,
                    RequestType<MtProto.Api.Scheme.Common.Bool>.NewResponse(MtProto.Api.Scheme.Common.Bool.constructorsAll, FuncConvert.FromFunc<ArraySegment<byte>, MtProto.Api.Scheme.Common.Bool>(msg => MtProto.Api.Scheme.Common.Bool.decode(msg))),new PassError(),false,true,true);
            }

            // [<Contacts.resetTopPeerRating category peer>] -> [<Bool>]
            public static Request<MtProto.Api.Scheme.Common.Bool, RequestError> resetTopPeerRatingRaw(MtProto.Api.Scheme.Params.Contacts_ResetTopPeerRating req)
            {
                // Raw form of resetTopPeerRating, with the same response handling.
                return new Request<MtProto.Api.Scheme.Common.Bool, RequestError>(new SerializeParams(req),
                    30000,
                    RequestType<MtProto.Api.Scheme.Common.Bool>.NewResponse(MtProto.Api.Scheme.Common.Bool.constructorsAll, FuncConvert.FromFunc<ArraySegment<byte>, MtProto.Api.Scheme.Common.Bool>(msg => MtProto.Api.Scheme.Common.Bool.decode(msg))),new PassError(),false,true,true);
            }

            // [<Contacts.resetSaved>] -> [<Bool>]
            // Request type: = Bool;
            internal static MtProto.Api.Scheme.Params.Contacts_ResetSaved resetSavedReq { get; } = new MtProto.Api.Scheme.Params.Contacts_ResetSaved();

            /// <summary>
            /// SerializeParams(resetSavedReq) is evaluated during static initialization, which runs
            /// in textual order. resetSavedReq must therefore stay declared above this property, or
            /// it would still be null here. getStatuses and getSaved avoid this because their
            /// lambdas read the field later.
            /// </summary>
            public static Request<MtProto.Api.Scheme.Common.Bool, RequestError> resetSaved { get; } =
                new Request<MtProto.Api.Scheme.Common.Bool, RequestError>(new SerializeParams(resetSavedReq),
                    30000,
                    RequestType<MtProto.Api.Scheme.Common.Bool>.NewResponse(MtProto.Api.Scheme.Common.Bool.constructorsAll, FuncConvert.FromFunc<ArraySegment<byte>, MtProto.Api.Scheme.Common.Bool>(msg => MtProto.Api.Scheme.Common.Bool.decode(msg))),new PassError(),false,true,true);

            // [<Contacts.resetSaved>] -> [<Bool>]
            public static Request<MtProto.Api.Scheme.Common.Bool, RequestError> resetSavedRaw(MtProto.Api.Scheme.Params.Contacts_ResetSaved req)
            {
                // A new Request is built per call around the caller's Contacts_ResetSaved, unlike
                // the shared resetSaved property.
                return new Request<MtProto.Api.Scheme.Common.Bool, RequestError>(new SerializeParams(req),
                    30000,
                    RequestType<MtProto.Api.Scheme.Common.Bool>.NewResponse(MtProto.Api.Scheme.Common.Bool.constructorsAll, FuncConvert.FromFunc<ArraySegment<byte>, MtProto.Api.Scheme.Common.Bool>(msg => MtProto.Api.Scheme.Common.Bool.decode(msg))),new PassError(),false,true,true);
            }

            // [<Contacts.getSaved>] -> [<Vector_Contacts_Saved>]
            // Request type: = Vector<Contacts.Saved>;
            internal static MtProto.Api.Scheme.Params.Contacts_GetSaved getSavedReq { get; } = new MtProto.Api.Scheme.Params.Contacts_GetSaved();

            /// <summary>
            /// Shared, once-built request whose reply is a bare vector, so it uses tlVectorSet and
            /// the inline decoder like getStatuses.
            /// </summary>
            public static Request<TlVector<MtProto.Api.Scheme.Common.SavedContact>, RequestError> getSaved { get; } =
                new Request<TlVector<MtProto.Api.Scheme.Common.SavedContact>, RequestError>(
                    FuncConvert.FromFunc<Unit, SerializedType>(_ => SerializedType.NewLib(getSavedReq)),
                    30000,
                    RequestType<TlVector<MtProto.Api.Scheme.Common.SavedContact>>.NewResponse(TypeConstructors.tlVectorSet, FuncConvert.FromFunc<ArraySegment<byte>, TlVector<MtProto.Api.Scheme.Common.SavedContact>>(msg =>
                    {
                        using (var decoder = new MtProto.Api.Decoder.Decoder(msg))
                        {
                            // The count from the vector header sets how many SavedContact entries
                            // are read.
                            var items = new MtProto.Api.Scheme.Common.SavedContact[decoder.ReadVectorSize()];
                            for (int i = 0; i < items.Length; i++)
                            {
                                // Each element is decoded with SavedContact.decodeFrom from the
                                // shared decoder position, in wire order.
                                items[i] = MtProto.Api.Scheme.Common.SavedContact.decodeFrom(decoder);
                            }
                            // The filled array is wrapped as the result; an empty header gives an
                            // empty vector.
                            return new TlVector<MtProto.Api.Scheme.Common.SavedContact>(items);
                        }
                    })),
                    FuncConvert.FromFunc<RequestError, RequestError>(x => x),
                    false, true, true);

            // [<Contacts.getSaved>] -> [<Vector_Contacts_Saved>]
            public static Request<TlVector<MtProto.Api.Scheme.Common.SavedContact>, RequestError> getSavedRaw(MtProto.Api.Scheme.Params.Contacts_GetSaved req)
            {
                // Per-call counterpart of getSaved, built around the caller's Contacts_GetSaved.
                return new Request<TlVector<MtProto.Api.Scheme.Common.SavedContact>, RequestError>(
                    FuncConvert.FromFunc<Unit, SerializedType>(_ => SerializedType.NewLib(req)),
                    30000,
                    RequestType<TlVector<MtProto.Api.Scheme.Common.SavedContact>>.NewResponse(TypeConstructors.tlVectorSet, FuncConvert.FromFunc<ArraySegment<byte>, TlVector<MtProto.Api.Scheme.Common.SavedContact>>(msg =>
                    {
                        using (var decoder = new MtProto.Api.Decoder.Decoder(msg))
                        {
                            // Element decoding matches getSaved exactly.
                            var items = new MtProto.Api.Scheme.Common.SavedContact[decoder.ReadVectorSize()];
                            for (int i = 0; i < items.Length; i++)
                            {
                                items[i] = MtProto.Api.Scheme.Common.SavedContact.decodeFrom(decoder);
                            }
                            return new TlVector<MtProto.Api.Scheme.Common.SavedContact>(items);
                        }
                    })),
                    FuncConvert.FromFunc<RequestError, RequestError>(x => x),
                    false, true, true);
            }

            // [<Contacts.toggleTopPeers enabled>] -> [<Bool>]
            // Request type: enabled:Bool = Bool;
            public static Request<MtProto.Api.Scheme.Common.Bool, RequestError> toggleTopPeers(MtProto.Api.Scheme.Common.Bool enabled)
            {
                // enabled is a scheme Bool, not a C# bool, so the caller passes the scheme value
                // that goes into Contacts_ToggleTopPeers.
                var req = new MtProto.Api.Scheme.Params.Contacts_ToggleTopPeers(enabled);
                // Both the argument and the result use the scheme Bool type.
                return new Request<MtProto.Api.Scheme.Common.Bool, RequestError>(new SerializeParams(req),
                    30000,
                    RequestType<MtProto.Api.Scheme.Common.Bool>.NewResponse(MtProto.Api.Scheme.Common.Bool.constructorsAll, FuncConvert.FromFunc<ArraySegment<byte>, MtProto.Api.Scheme.Common.Bool>(msg => MtProto.Api.Scheme.Common.Bool.decode(msg))),new PassError(),false,true,true);
            }

            // [<Contacts.toggleTopPeers enabled>] -> [<Bool>]
            public static Request<MtProto.Api.Scheme.Common.Bool, RequestError> toggleTopPeersRaw(MtProto.Api.Scheme.Params.Contacts_ToggleTopPeers req)
            {
                // Raw form of toggleTopPeers, with the same decoding.
                return new Request<MtProto.Api.Scheme.Common.Bool, RequestError>(new SerializeParams(req),
                    30000,
                    RequestType<MtProto.Api.Scheme.Common.Bool>.NewResponse(MtProto.Api.Scheme.Common.Bool.constructorsAll, FuncConvert.FromFunc<ArraySegment<byte>, MtProto.Api.Scheme.Common.Bool>(msg => MtProto.Api.Scheme.Common.Bool.decode(msg))),new PassError(),false,true,true);
            }

            // [<Contacts.addContact add_phone_privacy_exception id first_name last_name phone>] -> [<Updates>]
            // Request type: add_phone_privacy_exception:flags.0?true id:InputUser first_name:string last_name:string phone:string = Updates;
            public static Request<MtProto.Api.Scheme.Common.Updates, RequestError> addContact(bool addPhonePrivacyException, MtProto.Api.Scheme.Common.InputUser id, string firstName, string lastName, string phone)
            {
                // addPhonePrivacyException feeds the flags.0 field, and the three strings are
                // forwarded as given, including empty ones.
                var req = new MtProto.Api.Scheme.Params.Contacts_AddContact(addPhonePrivacyException, id, firstName, lastName, phone);
                // The reply is an Updates value, matched through Updates.constructorsAll rather
                // than a Bool.
                return new Request<MtProto.Api.Scheme.Common.Updates, RequestError>(new SerializeParams(req),
                    30000,
                    RequestType<MtProto.Api.Scheme.Common.Updates>.NewResponse(MtProto.Api.Scheme.Common.Updates.constructorsAll, FuncConvert.FromFunc<ArraySegment<byte>, MtProto.Api.Scheme.Common.Updates>(msg => MtProto.Api.Scheme.Common.Updates.decode(msg))),new PassError(),false,true,true);
            }

            // [<Contacts.addContact add_phone_privacy_exception id first_name last_name phone>] -> [<Updates>]
            public static Request<MtProto.Api.Scheme.Common.Updates, RequestError> addContactRaw(MtProto.Api.Scheme.Params.Contacts_AddContact req)
            {
                // Uses a caller-built Contacts_AddContact, with decoding the same as addContact.
                return new Request<MtProto.Api.Scheme.Common.Updates, RequestError>(new SerializeParams(req),
                    30000,
                    RequestType<MtProto.Api.Scheme.Common.Updates>.NewResponse(MtProto.Api.Scheme.Common.Updates.constructorsAll, FuncConvert.FromFunc<ArraySegment<byte>, MtProto.Api.Scheme.Common.Updates>(msg => MtProto.Api.Scheme.Common.Updates.decode(msg))),new PassError(),false,true,true);
            }

            // [<Contacts.acceptContact id>] -> [<Updates>]
            // Request type: id:InputUser = Updates;
            public static Request<MtProto.Api.Scheme.Common.Updates, RequestError> acceptContact(MtProto.Api.Scheme.Common.InputUser id)
            {
                // Only the InputUser is sent; no name or phone is involved, unlike addContact.
                var req = new MtProto.Api.Scheme.Params.Contacts_AcceptContact(id);
                // Like addContact, the reply is decoded as Updates.
                return new Request<MtProto.Api.Scheme.Common.Updates, RequestError>(new SerializeParams(req),
                    30000,
                    RequestType<MtProto.Api.Scheme.Common.Updates>.NewResponse(MtProto.Api.Scheme.Common.Updates.constructorsAll, FuncConvert.FromFunc<ArraySegment<byte>, MtProto.Api.Scheme.Common.Updates>(msg => MtProto.Api.Scheme.Common.Updates.decode(msg))),new PassError(),false,true,true);
            }

            // [<Contacts.acceptContact id>] -> [<Updates>]
            public static Request<MtProto.Api.Scheme.Common.Updates, RequestError> acceptContactRaw(MtProto.Api.Scheme.Params.Contacts_AcceptContact req)
            {
                // Raw form of acceptContact.
                return new Request<MtProto.Api.Scheme.Common.Updates, RequestError>(new SerializeParams(req),
                    30000,
                    RequestType<MtProto.Api.Scheme.Common.Updates>.NewResponse(MtProto.Api.Scheme.Common.Updates.constructorsAll, FuncConvert.FromFunc<ArraySegment<byte>, MtProto.Api.Scheme.Common.Updates>(msg => MtProto.Api.Scheme.Common.Updates.decode(msg))),new PassError(),false,true,true);
            }

            // [<Contacts.getLocated geo_point>] -> [<Updates>]
            // Request type: geo_point:InputGeoPoint = Updates;
            public static Request<MtProto.Api.Scheme.Common.Updates, RequestError> getLocated(MtProto.Api.Scheme.Common.InputGeoPoint geoPoint)
            {
                // The geo point is wrapped as given in Contacts_GetLocated.
                var req = new MtProto.Api.Scheme.Params.Contacts_GetLocated(geoPoint);
                // Nearby results come back decoded as Updates, not as a contacts-specific type.
                return new Request<MtProto.Api.Scheme.Common.Updates, RequestError>(new SerializeParams(req),
                    30000,
                    RequestType<MtProto.Api.Scheme.Common.Updates>.NewResponse(MtProto.Api.Scheme.Common.Updates.constructorsAll, FuncConvert.FromFunc<ArraySegment<byte>, MtProto.Api.Scheme.Common.Updates>(msg => MtProto.Api.Scheme.Common.Updates.decode(msg))),new PassError(),false,true,true);
            }

            // [<Contacts.getLocated geo_point>] -> [<Updates>]
            public static Request<MtProto.Api.Scheme.Common.Updates, RequestError> getLocatedRaw(MtProto.Api.Scheme.Params.Contacts_GetLocated req)
            {
                // Same as getLocated, around the caller's Contacts_GetLocated object.
                return new Request<MtProto.Api.Scheme.Common.Updates, RequestError>(new SerializeParams(req),
                    30000,
                    RequestType<MtProto.Api.Scheme.Common.Updates>.NewResponse(MtProto.Api.Scheme.Common.Updates.constructorsAll, FuncConvert.FromFunc<ArraySegment<byte>, MtProto.Api.Scheme.Common.Updates>(msg => MtProto.Api.Scheme.Common.Updates.decode(msg))),new PassError(),false,true,true);
            }
        }
    }
}
