/*
 * Typed request wrappers for contact-related calls: each method hands launchRequest a deferred
 * encoder for its request, a decoder that turns the reply bytes into the type in its return
 * signature, and an identity mapping. It returns the task of a result or a RequestError. Most
 * replies decode through the scheme type's own decode, but GetSaved reads a length-prefixed vector
 * of SavedContact items by hand.
 */
using System;
using System.Threading.Tasks;
using Microsoft.FSharp.Core;
using MtProto.Api.Core;
using MtProto.Api.Scheme.Params;
using Scheme = MtProto.Api.Scheme;
using Decoder = MtProto.Api.Decoder;

namespace MtProto.Client
{
	public static partial class Api
	{
		public static partial class Contacts
		{
			public static Task<FSharpResult<Scheme.Contacts.TopPeers, RequestError>> GetTopPeers(Contacts_GetTopPeers req)
			{
				// The encoder is a lambda, so the request is serialized only when launchRequest
				// invokes it, and x => x passes the decoded value through unchanged.
				return launchRequest(
					() => encode(req),
					msg => Scheme.Contacts.TopPeers.decode(msg),
					x => x);
			}

			public static Task<FSharpResult<Scheme.Common.Bool, RequestError>> ResetTopPeerRating(Contacts_ResetTopPeerRating req)
			{
				return launchRequest(
					() => encode(req),
					msg => Scheme.Common.Bool.decode(msg),
					x => x);
			}

			public static Task<FSharpResult<Scheme.Common.Bool, RequestError>> ResetSaved(Contacts_ResetSaved req)
			{
				return launchRequest(
					() => encode(req),
					msg => Scheme.Common.Bool.decode(msg),
					x => x);
			}

			public static Task<FSharpResult<TlVector<Scheme.Common.SavedContact>, RequestError>> GetSaved(Contacts_GetSaved req)
			{
				return launchRequest(
					() => encode(req),
					(ArraySegment<byte> msg) =>
					{
						var decoder = new Decoder.Decoder(msg);
						TlVector<Scheme.Common.SavedContact> resultVector;
						// The element count comes first, and each element is then decoded in order
						// from this same decoder, so the reads must stay sequential.
						int count = decoder.ReadVectorSize();
						// A negative count, such as -1 from a malformed reply, throws
						// ArgumentException before any allocation, while a count of zero yields an
						// empty vector.
						if (count < 0)
						{
							throw new ArgumentException(string.Format("{0}\n{1} = {2}", LanguagePrimitives.ErrorStrings.InputMustBeNonNegativeString, "count", count), "count");
						}
						Scheme.Common.SavedContact[] innerArray = new Scheme.Common.SavedContact[count];
						for (int i = 0; i < innerArray.Length; i++)
						{
							innerArray[i] = Scheme.Common.SavedContact.decodeFrom(decoder);
						}
						resultVector = new TlVector<Scheme.Common.SavedContact>(innerArray);
						((IDisposable)decoder).Dispose();
						return resultVector;
					},
					x => x);
			}

			public static Task<FSharpResult<Scheme.Common.Bool, RequestError>> ToggleTopPeers(Contacts_ToggleTopPeers req)
			{
				return launchRequest(
					() => encode(req),
					msg => Scheme.Common.Bool.decode(msg),
					x => x);
			}

			public static Task<FSharpResult<Scheme.Common.Updates, RequestError>> AddContact(Contacts_AddContact req)
			{
				return launchRequest(
					() => encode(req),
					msg => Scheme.Common.Updates.decode(msg),
					x => x);
			}

			public static Task<FSharpResult<Scheme.Common.Updates, RequestError>> AcceptContact(Contacts_AcceptContact req)
			{
				return launchRequest(
					() => encode(req),
					msg => Scheme.Common.Updates.decode(msg),
					x => x);
			}

			public static Task<FSharpResult<Scheme.Common.Updates, RequestError>> GetLocated(Contacts_GetLocated req)
			{
				return launchRequest(
					() => encode(req),
					msg => Scheme.Common.Updates.decode(msg),
					x => x);
			}

			/// <summary>
			/// The reply decodes to a ResolvedPeer rather than the Bool or Updates returned by the
			/// other calls.
			/// </summary>
			public static Task<FSharpResult<Scheme.Contacts.ResolvedPeer, RequestError>> ResolveUsername(Contacts_ResolveUsername req)
			{
				return launchRequest(
					() => encode(req),
					msg => Scheme.Contacts.ResolvedPeer.decode(msg),
					x => x);
			}
		}
	}
}
