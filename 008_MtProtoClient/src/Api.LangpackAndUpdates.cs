/*
 * Builds MTProto API requests and supplies the small F# function objects each request needs, for
 * the language-pack and updates methods and for reqPq. Every method has a serializer holding the
 * request parameters, a decoder that turns the response bytes into a typed result, and an error
 * mapper, in a normal variant and a Raw variant that behave the same way. In the Updates and
 * Common builders, these objects are packed into a Request together with the result type's
 * constructorsAll set. Serialization and decoding happen only when the Request's owner invokes
 * these function objects, not when the Request is built.
 */
using static MtProto.Client.Client;
namespace MtProto.Client
{
	public static partial class Api
	{
		public static partial class Langpack
		{
			/// <summary>
			/// Captures a Langpack_GetStrings parameter object so that serializing it can wait
			/// until the function is invoked with unit.
			/// </summary>
			internal sealed class GetStringsSerializer : Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Core.Unit, SerializedType>
			{
				/// <summary>
				/// This only hides the field from debugger variable windows and has no runtime
				/// effect. The Raw serializers leave out this attribute but are otherwise
				/// identical.
				/// </summary>
				[System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
				public MtProto.Api.Scheme.Params.Langpack_GetStrings obj;

				/// <summary>
				/// Keeps the reference it is given and does no validation, so a null parameter
				/// object is stored as it is.
				/// </summary>
				internal GetStringsSerializer(MtProto.Api.Scheme.Params.Langpack_GetStrings obj)
				{
					this.obj = obj;
				}
			    /// <summary>
			    /// Ignores the unit argument and wraps the captured object in the Lib case of
			    /// SerializedType, with no byte encoding done here.
			    /// </summary>
			    public override SerializedType Invoke(Microsoft.FSharp.Core.Unit _) => SerializedType.NewLib(obj);
			}
			/// <summary>
			/// Decodes a response that is a length-prefixed vector of LangPackString items into a
			/// TlVector.
			/// </summary>
			internal sealed class GetStringsDecoder : Microsoft.FSharp.Core.FSharpFunc<System.ArraySegment<byte>, MtProto.Api.Core.TlVector<MtProto.Api.Scheme.Common.LangPackString>> // fun (msg: System.ArraySegment<byte>) -> use decoder = new Decoder( msg )\l  let mutable vector = Unchecked.defaultof<_>\l  let count = decoder.ReadVectorSize()\l  checkNonNegative "count" count\l  let mutable i = 0\l  let items = Array.zeroCreate count\l  while i < items.Length do\l    items.[ i ] <- Scheme.Common.LangPackString.decodeFrom( decoder )\l    i <- i + 1\l  vector <- MtProto.Api.Core.TlVector<_>( items )\l  vector: System.ArraySegment<byte> -> Core.TlVector<Scheme.Common.LangPackString>
			{
				public override MtProto.Api.Core.TlVector<MtProto.Api.Scheme.Common.LangPackString> Invoke(System.ArraySegment<byte> msg)
				{
					// The using block disposes the decoder on every exit, including when the count
					// check throws or an item fails to decode partway through.
					using (var decoder = new MtProto.Api.Decoder.Decoder(msg))
					{
						// The size prefix is read first and decides how many items follow. Every
						// later read continues from the position this call leaves the decoder at.
						int count = decoder.ReadVectorSize();
						// Rejects a negative size before the array is allocated. Without this
						// check, new T[count] would throw OverflowException instead of an
						// ArgumentException that names count.
						if (count < 0)
						{
							// The message is the F# non-negative error text, a newline, then the
							// name and value. For example, a count of -2 ends with "count = -2".
							throw new System.ArgumentException(string.Format("{0}\n{1} = {2}", Microsoft.FSharp.Core.LanguagePrimitives.ErrorStrings.InputMustBeNonNegativeString, "count", count), "count");
						}
						// A count of 0 gives an empty array, the loop body never runs, and the
						// result is an empty TlVector.
						var items = new MtProto.Api.Scheme.Common.LangPackString[count];
						for (int i = 0; i < items.Length; i++)
						{
							// Items are decoded in wire order from the same decoder, each call
							// advancing past the bytes it consumed. For a count of 2, item 0 is
							// read first and item 1 starts where it ended.
							items[i] = MtProto.Api.Scheme.Common.LangPackString.decodeFrom(decoder);
						}
						return new MtProto.Api.Core.TlVector<MtProto.Api.Scheme.Common.LangPackString>(items);
					}
				}
			}
			/// <summary>
			/// Identity mapping: the RequestError comes back as the same instance, untranslated.
			/// </summary>
			internal sealed class GetStringsErrorMapper : Microsoft.FSharp.Core.FSharpFunc<RequestError, RequestError> // fun x -> x: Client.RequestError -> Client.RequestError
			{
				public override RequestError Invoke(RequestError x)
				{
					return x;
				}
			}
			/// <summary>
			/// Same behaviour as GetStringsSerializer. The req field stays visible in the debugger.
			/// </summary>
			internal sealed class GetStringsRawSerializer : Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Core.Unit, SerializedType>
			{
				public MtProto.Api.Scheme.Params.Langpack_GetStrings req;

				internal GetStringsRawSerializer(MtProto.Api.Scheme.Params.Langpack_GetStrings req)
				{
					this.req = req;
				}
			    public override SerializedType Invoke(Microsoft.FSharp.Core.Unit _) => SerializedType.NewLib(req);
			}
			/// <summary>
			/// Performs the same steps as GetStringsDecoder, so any change to the vector decoding
			/// has to be made in both classes to keep the two variants in step.
			/// </summary>
			internal sealed class GetStringsRawDecoder : Microsoft.FSharp.Core.FSharpFunc<System.ArraySegment<byte>, MtProto.Api.Core.TlVector<MtProto.Api.Scheme.Common.LangPackString>> // fun (msg: System.ArraySegment<byte>) -> use decoder = new Decoder( msg )\l  let mutable vector = Unchecked.defaultof<_>\l  let count = decoder.ReadVectorSize()\l  checkNonNegative "count" count\l  let mutable i = 0\l  let items = Array.zeroCreate count\l  while i < items.Length do\l    items.[ i ] <- Scheme.Common.LangPackString.decodeFrom( decoder )\l    i <- i + 1\l  vector <- MtProto.Api.Core.TlVector<_>( items )\l  vector: System.ArraySegment<byte> -> Core.TlVector<Scheme.Common.LangPackString>
			{
				public override MtProto.Api.Core.TlVector<MtProto.Api.Scheme.Common.LangPackString> Invoke(System.ArraySegment<byte> msg)
				{
					using (var decoder = new MtProto.Api.Decoder.Decoder(msg))
					{
						int count = decoder.ReadVectorSize();
						if (count < 0)
						{
							throw new System.ArgumentException(string.Format("{0}\n{1} = {2}", Microsoft.FSharp.Core.LanguagePrimitives.ErrorStrings.InputMustBeNonNegativeString, "count", count), "count");
						}
						var items = new MtProto.Api.Scheme.Common.LangPackString[count];
						for (int i = 0; i < items.Length; i++)
						{
							items[i] = MtProto.Api.Scheme.Common.LangPackString.decodeFrom(decoder);
						}
						return new MtProto.Api.Core.TlVector<MtProto.Api.Scheme.Common.LangPackString>(items);
					}
				}
			}
			/// <summary>
			/// Returns its input unchanged, exactly like GetStringsErrorMapper.
			/// </summary>
			internal sealed class GetStringsRawErrorMapper : Microsoft.FSharp.Core.FSharpFunc<RequestError, RequestError> // fun x -> x: Client.RequestError -> Client.RequestError
			{
				public override RequestError Invoke(RequestError x)
				{
					return x;
				}
			}
			/// <summary>
			/// Holds a Langpack_GetDifference parameter object until invoked, then wraps it in
			/// SerializedType.Lib.
			/// </summary>
			internal sealed class GetDifferenceSerializer : Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Core.Unit, SerializedType>
			{
				[System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
				public MtProto.Api.Scheme.Params.Langpack_GetDifference obj;

				internal GetDifferenceSerializer(MtProto.Api.Scheme.Params.Langpack_GetDifference obj)
				{
					this.obj = obj;
				}
			    public override SerializedType Invoke(Microsoft.FSharp.Core.Unit _) => SerializedType.NewLib(obj);
			}
			/// <summary>
			/// The result is a single object, so the whole segment goes to
			/// LangPackDifference.decode. There is no count check or item loop here.
			/// </summary>
			internal sealed class GetDifferenceDecoder : Microsoft.FSharp.Core.FSharpFunc<System.ArraySegment<byte>, MtProto.Api.Scheme.Common.LangPackDifference> // fun (msg: System.ArraySegment<byte>) -> MtProto.Api.Scheme.Common.LangPackDifference.decode msg: System.ArraySegment<byte> -> MtProto.Api.Scheme.Common.LangPackDifference
			{
				public override MtProto.Api.Scheme.Common.LangPackDifference Invoke(System.ArraySegment<byte> msg)
				{
					return MtProto.Api.Scheme.Common.LangPackDifference.decode(msg);
				}
			}
			/// <summary>
			/// Identity mapping for GetDifference errors.
			/// </summary>
			internal sealed class GetDifferenceErrorMapper : Microsoft.FSharp.Core.FSharpFunc<RequestError, RequestError> // fun x -> x: Client.RequestError -> Client.RequestError
			{
				public override RequestError Invoke(RequestError x)
				{
					return x;
				}
			}
			/// <summary>
			/// Raw twin of GetDifferenceSerializer, differing only in the debugger visibility of
			/// its field.
			/// </summary>
			internal sealed class GetDifferenceRawSerializer : Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Core.Unit, SerializedType>
			{
				public MtProto.Api.Scheme.Params.Langpack_GetDifference req;

				internal GetDifferenceRawSerializer(MtProto.Api.Scheme.Params.Langpack_GetDifference req)
				{
					this.req = req;
				}
			    public override SerializedType Invoke(Microsoft.FSharp.Core.Unit _) => SerializedType.NewLib(req);
			}
			/// <summary>
			/// Same single-object decode as GetDifferenceDecoder.
			/// </summary>
			internal sealed class GetDifferenceRawDecoder : Microsoft.FSharp.Core.FSharpFunc<System.ArraySegment<byte>, MtProto.Api.Scheme.Common.LangPackDifference> // fun (msg: System.ArraySegment<byte>) -> MtProto.Api.Scheme.Common.LangPackDifference.decode msg: System.ArraySegment<byte> -> MtProto.Api.Scheme.Common.LangPackDifference
			{
				public override MtProto.Api.Scheme.Common.LangPackDifference Invoke(System.ArraySegment<byte> msg)
				{
					return MtProto.Api.Scheme.Common.LangPackDifference.decode(msg);
				}
			}
			/// <summary>
			/// Returns the error unchanged.
			/// </summary>
			internal sealed class GetDifferenceRawErrorMapper : Microsoft.FSharp.Core.FSharpFunc<RequestError, RequestError> // fun x -> x: Client.RequestError -> Client.RequestError
			{
				public override RequestError Invoke(RequestError x)
				{
					return x;
				}
			}
			/// <summary>
			/// Defers wrapping a Langpack_GetLanguages parameter object until invoked with unit.
			/// </summary>
			internal sealed class GetLanguagesSerializer : Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Core.Unit, SerializedType>
			{
				[System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
				public MtProto.Api.Scheme.Params.Langpack_GetLanguages obj;

				internal GetLanguagesSerializer(MtProto.Api.Scheme.Params.Langpack_GetLanguages obj)
				{
					this.obj = obj;
				}
			    public override SerializedType Invoke(Microsoft.FSharp.Core.Unit _) => SerializedType.NewLib(obj);
			}
			/// <summary>
			/// Same vector pattern as GetStringsDecoder, but each element is a LangPackLanguage
			/// decoded with decodeFrom on the shared decoder.
			/// </summary>
			internal sealed class GetLanguagesDecoder : Microsoft.FSharp.Core.FSharpFunc<System.ArraySegment<byte>, MtProto.Api.Core.TlVector<MtProto.Api.Scheme.Common.LangPackLanguage>> // fun (msg: System.ArraySegment<byte>) -> use decoder = new Decoder( msg )\l  let mutable vector = Unchecked.defaultof<_>\l  let count = decoder.ReadVectorSize()\l  checkNonNegative "count" count\l  let mutable i = 0\l  let items = Array.zeroCreate count\l  while i < items.Length do\l    items.[ i ] <- Scheme.Common.LangPackLanguage.decodeFrom( decoder )\l    i <- i + 1\l  vector <- MtProto.Api.Core.TlVector<_>( items )\l  vector: System.ArraySegment<byte> -> Core.TlVector<Scheme.Common.LangPackLanguage>
			{
				public override MtProto.Api.Core.TlVector<MtProto.Api.Scheme.Common.LangPackLanguage> Invoke(System.ArraySegment<byte> msg)
				{
					using (var decoder = new MtProto.Api.Decoder.Decoder(msg))
					{
						int count = decoder.ReadVectorSize();
						if (count < 0)
						{
							// A negative size such as -1 is reported as an ArgumentException whose
							// message ends with "count = -1" and whose parameter name is count.
							throw new System.ArgumentException(string.Format("{0}\n{1} = {2}", Microsoft.FSharp.Core.LanguagePrimitives.ErrorStrings.InputMustBeNonNegativeString, "count", count), "count");
						}
						// The array length equals the validated count, so the loop below reads
						// exactly count items and no more. Any bytes left in the segment after
						// them are not read here.
						var items = new MtProto.Api.Scheme.Common.LangPackLanguage[count];
						for (int i = 0; i < items.Length; i++)
						{
							items[i] = MtProto.Api.Scheme.Common.LangPackLanguage.decodeFrom(decoder);
						}
						return new MtProto.Api.Core.TlVector<MtProto.Api.Scheme.Common.LangPackLanguage>(items);
					}
				}
			}
			/// <summary>
			/// Identity mapping for GetLanguages errors.
			/// </summary>
			internal sealed class GetLanguagesErrorMapper : Microsoft.FSharp.Core.FSharpFunc<RequestError, RequestError> // fun x -> x: Client.RequestError -> Client.RequestError
			{
				public override RequestError Invoke(RequestError x)
				{
					return x;
				}
			}
			/// <summary>
			/// Raw twin of GetLanguagesSerializer.
			/// </summary>
			internal sealed class GetLanguagesRawSerializer : Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Core.Unit, SerializedType>
			{
				public MtProto.Api.Scheme.Params.Langpack_GetLanguages req;

				internal GetLanguagesRawSerializer(MtProto.Api.Scheme.Params.Langpack_GetLanguages req)
				{
					this.req = req;
				}
			    public override SerializedType Invoke(Microsoft.FSharp.Core.Unit _) => SerializedType.NewLib(req);
			}
			/// <summary>
			/// Identical to GetLanguagesDecoder, including the negative-count check and the
			/// disposal of the decoder.
			/// </summary>
			internal sealed class GetLanguagesRawDecoder : Microsoft.FSharp.Core.FSharpFunc<System.ArraySegment<byte>, MtProto.Api.Core.TlVector<MtProto.Api.Scheme.Common.LangPackLanguage>> // fun (msg: System.ArraySegment<byte>) -> use decoder = new Decoder( msg )\l  let mutable vector = Unchecked.defaultof<_>\l  let count = decoder.ReadVectorSize()\l  checkNonNegative "count" count\l  let mutable i = 0\l  let items = Array.zeroCreate count\l  while i < items.Length do\l    items.[ i ] <- Scheme.Common.LangPackLanguage.decodeFrom( decoder )\l    i <- i + 1\l  vector <- MtProto.Api.Core.TlVector<_>( items )\l  vector: System.ArraySegment<byte> -> Core.TlVector<Scheme.Common.LangPackLanguage>
			{
				public override MtProto.Api.Core.TlVector<MtProto.Api.Scheme.Common.LangPackLanguage> Invoke(System.ArraySegment<byte> msg)
				{
					using (var decoder = new MtProto.Api.Decoder.Decoder(msg))
					{
						int count = decoder.ReadVectorSize();
						if (count < 0)
						{
							throw new System.ArgumentException(string.Format("{0}\n{1} = {2}", Microsoft.FSharp.Core.LanguagePrimitives.ErrorStrings.InputMustBeNonNegativeString, "count", count), "count");
						}
						var items = new MtProto.Api.Scheme.Common.LangPackLanguage[count];
						for (int i = 0; i < items.Length; i++)
						{
							items[i] = MtProto.Api.Scheme.Common.LangPackLanguage.decodeFrom(decoder);
						}
						return new MtProto.Api.Core.TlVector<MtProto.Api.Scheme.Common.LangPackLanguage>(items);
					}
				}
			}
			/// <summary>
			/// Returns its input unchanged.
			/// </summary>
			internal sealed class GetLanguagesRawErrorMapper : Microsoft.FSharp.Core.FSharpFunc<RequestError, RequestError> // fun x -> x: Client.RequestError -> Client.RequestError
			{
				public override RequestError Invoke(RequestError x)
				{
					return x;
				}
			}
			/// <summary>
			/// Captures a Langpack_GetLanguage parameter object for deferred wrapping in
			/// SerializedType.Lib.
			/// </summary>
			internal sealed class GetLanguageSerializer : Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Core.Unit, SerializedType>
			{
				[System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
				public MtProto.Api.Scheme.Params.Langpack_GetLanguage obj;

				internal GetLanguageSerializer(MtProto.Api.Scheme.Params.Langpack_GetLanguage obj)
				{
					this.obj = obj;
				}
			    public override SerializedType Invoke(Microsoft.FSharp.Core.Unit _) => SerializedType.NewLib(obj);
			}
			/// <summary>
			/// The result is a single language entry, so the whole segment is handed to
			/// LangPackLanguage.decode. Compare with GetLanguagesDecoder, which reads a vector of
			/// these.
			/// </summary>
			internal sealed class GetLanguageDecoder : Microsoft.FSharp.Core.FSharpFunc<System.ArraySegment<byte>, MtProto.Api.Scheme.Common.LangPackLanguage> // fun (msg: System.ArraySegment<byte>) -> MtProto.Api.Scheme.Common.LangPackLanguage.decode msg: System.ArraySegment<byte> -> MtProto.Api.Scheme.Common.LangPackLanguage
			{
				public override MtProto.Api.Scheme.Common.LangPackLanguage Invoke(System.ArraySegment<byte> msg)
				{
					return MtProto.Api.Scheme.Common.LangPackLanguage.decode(msg);
				}
			}
			/// <summary>
			/// Identity mapping.
			/// </summary>
			internal sealed class GetLanguageErrorMapper : Microsoft.FSharp.Core.FSharpFunc<RequestError, RequestError> // fun x -> x: Client.RequestError -> Client.RequestError
			{
				public override RequestError Invoke(RequestError x)
				{
					return x;
				}
			}
			/// <summary>
			/// Raw twin of GetLanguageSerializer.
			/// </summary>
			internal sealed class GetLanguageRawSerializer : Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Core.Unit, SerializedType>
			{
				public MtProto.Api.Scheme.Params.Langpack_GetLanguage req;

				internal GetLanguageRawSerializer(MtProto.Api.Scheme.Params.Langpack_GetLanguage req)
				{
					this.req = req;
				}
			    public override SerializedType Invoke(Microsoft.FSharp.Core.Unit _) => SerializedType.NewLib(req);
			}
			/// <summary>
			/// Same single-object decode as GetLanguageDecoder.
			/// </summary>
			internal sealed class GetLanguageRawDecoder : Microsoft.FSharp.Core.FSharpFunc<System.ArraySegment<byte>, MtProto.Api.Scheme.Common.LangPackLanguage> // fun (msg: System.ArraySegment<byte>) -> MtProto.Api.Scheme.Common.LangPackLanguage.decode msg: System.ArraySegment<byte> -> MtProto.Api.Scheme.Common.LangPackLanguage
			{
				public override MtProto.Api.Scheme.Common.LangPackLanguage Invoke(System.ArraySegment<byte> msg)
				{
					return MtProto.Api.Scheme.Common.LangPackLanguage.decode(msg);
				}
			}
			/// <summary>
			/// Returns the error unchanged.
			/// </summary>
			internal sealed class GetLanguageRawErrorMapper : Microsoft.FSharp.Core.FSharpFunc<RequestError, RequestError> // fun x -> x: Client.RequestError -> Client.RequestError
			{
				public override RequestError Invoke(RequestError x)
				{
					return x;
				}
			}
		}

		/// <summary>
		/// With RequireQualifiedAccess, F# callers must write Updates.getState and similar, rather
		/// than opening the module and using the bare names.
		/// </summary>
		[Microsoft.FSharp.Core.RequireQualifiedAccessAttribute]
		public static class Updates
		{
			/// <summary>
			/// Delegates to StartupCode.Api, so every access returns whatever that member
			/// yields. This property does not build a new request itself.
			/// </summary>
			public static Request<MtProto.Api.Scheme.Updates.State, RequestError> getState
			{
				get
				{
					return StartupCode.Api.GetUpdatesStateRequest;
				}
			}
			/// <summary>
			/// Internal accessor for the parameter object behind getState, also taken from
			/// StartupCode.Api.
			/// </summary>
			internal static MtProto.Api.Scheme.Params.Updates_GetState getStateRequest
			{
				get
				{
					return StartupCode.Api.GetUpdatesStateParams;
				}
			}
			/// <summary>
			/// Builds a fresh Request around a parameter object the caller supplies, unlike
			/// getState, whose value comes from StartupCode.Api.
			/// </summary>
			public static Request<MtProto.Api.Scheme.Updates.State, RequestError> getStateRaw(MtProto.Api.Scheme.Params.Updates_GetState req)
			{
				// Argument order: the serializer, the constant 30000 that every builder here
				// passes, the response type pairing State.constructorsAll with the decoder, the
				// error mapper, then the flags false, true, true, which also match every other
				// builder.
				return new Request<MtProto.Api.Scheme.Updates.State, RequestError>(new Updates.GetStateRawSerializer(req), 30000, RequestType<MtProto.Api.Scheme.Updates.State>.NewResponse(MtProto.Api.Scheme.Updates.State.constructorsAll, new Updates.GetStateRawDecoder()), new Updates.GetStateRawErrorMapper(), false, true, true);
			}
			/// <summary>
			/// Each call builds a new parameter object and a new Request, so two calls with the
			/// same arguments give separate instances. ptsTotalLimit is an F# option, so pass None
			/// to leave it out or Some(n) to set it.
			/// </summary>
			public static Request<MtProto.Api.Scheme.Updates.Difference, RequestError> getDifference(int pts, Microsoft.FSharp.Core.FSharpOption<int> ptsTotalLimit, int date, int qts)
			{
				// The arguments are passed in the order the Updates_GetDifference constructor
				// takes them: pts, ptsTotalLimit, date, qts. None of them is checked here.
				var v = new MtProto.Api.Scheme.Params.Updates_GetDifference(pts, ptsTotalLimit, date, qts);
				// The decoder turns the response bytes into Difference, and the response type
				// pairs it with Difference.constructorsAll. The timeout-position constant and the
				// flags match the other builders.
				return new Request<MtProto.Api.Scheme.Updates.Difference, RequestError>(new Updates.GetDifferenceSerializer(v), 30000, RequestType<MtProto.Api.Scheme.Updates.Difference>.NewResponse(MtProto.Api.Scheme.Updates.Difference.constructorsAll, new Updates.GetDifferenceDecoder()), new Updates.GetDifferenceErrorMapper(), false, true, true);
			}
			/// <summary>
			/// Same Request shape as getDifference, but it takes a prebuilt Updates_GetDifference
			/// and uses the Raw serializer, decoder and error mapper.
			/// </summary>
			public static Request<MtProto.Api.Scheme.Updates.Difference, RequestError> getDifferenceRaw(MtProto.Api.Scheme.Params.Updates_GetDifference req)
			{
				return new Request<MtProto.Api.Scheme.Updates.Difference, RequestError>(new Updates.GetDifferenceRawSerializer(req), 30000, RequestType<MtProto.Api.Scheme.Updates.Difference>.NewResponse(MtProto.Api.Scheme.Updates.Difference.constructorsAll, new Updates.GetDifferenceRawDecoder()), new Updates.GetDifferenceRawErrorMapper(), false, true, true);
			}
			/// <summary>
			/// Combines the force flag, channel, filter, pts and limit into one
			/// Updates_GetChannelDifference. channel and filter are passed through without null
			/// checks.
			/// </summary>
			public static Request<MtProto.Api.Scheme.Updates.ChannelDifference, RequestError> getChannelDifference(bool force, MtProto.Api.Scheme.Common.InputChannel channel, MtProto.Api.Scheme.Common.ChannelMessagesFilter filter, int pts, int limit)
			{
				var v = new MtProto.Api.Scheme.Params.Updates_GetChannelDifference(force, channel, filter, pts, limit);
				// Built like the other Updates requests, with ChannelDifference.constructorsAll
				// paired with GetChannelDifferenceDecoder.
				return new Request<MtProto.Api.Scheme.Updates.ChannelDifference, RequestError>(new Updates.GetChannelDifferenceSerializer(v), 30000, RequestType<MtProto.Api.Scheme.Updates.ChannelDifference>.NewResponse(MtProto.Api.Scheme.Updates.ChannelDifference.constructorsAll, new Updates.GetChannelDifferenceDecoder()), new Updates.GetChannelDifferenceErrorMapper(), false, true, true);
			}
			/// <summary>
			/// Raw form of getChannelDifference for callers that already hold a parameter object.
			/// </summary>
			public static Request<MtProto.Api.Scheme.Updates.ChannelDifference, RequestError> getChannelDifferenceRaw(MtProto.Api.Scheme.Params.Updates_GetChannelDifference req)
			{
				return new Request<MtProto.Api.Scheme.Updates.ChannelDifference, RequestError>(new Updates.GetChannelDifferenceRawSerializer(req), 30000, RequestType<MtProto.Api.Scheme.Updates.ChannelDifference>.NewResponse(MtProto.Api.Scheme.Updates.ChannelDifference.constructorsAll, new Updates.GetChannelDifferenceRawDecoder()), new Updates.GetChannelDifferenceRawErrorMapper(), false, true, true);
			}
			/// <summary>
			/// Has no field, so each Invoke wraps a newly constructed Updates_GetState rather than
			/// a stored instance.
			/// </summary>
			internal sealed class GetStateSerializer : Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Core.Unit, SerializedType>
			{
			  public override global::MtProto.Client.Client.SerializedType Invoke(global::Microsoft.FSharp.Core.Unit _) => global::MtProto.Client.Client.SerializedType.NewLib(new global::MtProto.Api.Scheme.Params.Updates_GetState());
			}
			/// <summary>
			/// Decodes the whole segment as a State through State.decode.
			/// </summary>
			internal sealed class GetStateDecoder : Microsoft.FSharp.Core.FSharpFunc<System.ArraySegment<byte>, MtProto.Api.Scheme.Updates.State> // fun (msg: System.ArraySegment<byte>) -> MtProto.Api.Scheme.Updates.State.decode msg: System.ArraySegment<byte> -> MtProto.Api.Scheme.Updates.State
			{
				public override MtProto.Api.Scheme.Updates.State Invoke(System.ArraySegment<byte> msg)
				{
					return MtProto.Api.Scheme.Updates.State.decode(msg);
				}
			}
			/// <summary>
			/// Identity mapping for GetState errors.
			/// </summary>
			internal sealed class GetStateErrorMapper : Microsoft.FSharp.Core.FSharpFunc<RequestError, RequestError> // fun x -> x: Client.RequestError -> Client.RequestError
			{
				public override RequestError Invoke(RequestError x)
				{
					return x;
				}
			}
			/// <summary>
			/// Wraps whatever Updates_GetState instance was passed in. Used by getStateRaw.
			/// </summary>
			internal sealed class GetStateRawSerializer : Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Core.Unit, SerializedType>
			{
				public MtProto.Api.Scheme.Params.Updates_GetState req;

				internal GetStateRawSerializer(MtProto.Api.Scheme.Params.Updates_GetState req)
				{
					this.req = req;
				}
			    public override SerializedType Invoke(Microsoft.FSharp.Core.Unit _) => SerializedType.NewLib(req);
			}
			/// <summary>
			/// Same decode as GetStateDecoder.
			/// </summary>
			internal sealed class GetStateRawDecoder : Microsoft.FSharp.Core.FSharpFunc<System.ArraySegment<byte>, MtProto.Api.Scheme.Updates.State> // fun (msg: System.ArraySegment<byte>) -> MtProto.Api.Scheme.Updates.State.decode msg: System.ArraySegment<byte> -> MtProto.Api.Scheme.Updates.State
			{
				public override MtProto.Api.Scheme.Updates.State Invoke(System.ArraySegment<byte> msg)
				{
					return MtProto.Api.Scheme.Updates.State.decode(msg);
				}
			}
			/// <summary>
			/// Returns the error unchanged.
			/// </summary>
			internal sealed class GetStateRawErrorMapper : Microsoft.FSharp.Core.FSharpFunc<RequestError, RequestError> // fun x -> x: Client.RequestError -> Client.RequestError
			{
				public override RequestError Invoke(RequestError x)
				{
					return x;
				}
			}
			/// <summary>
			/// Holds the parameter object built inside getDifference until the Request invokes it.
			/// </summary>
			internal sealed class GetDifferenceSerializer : Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Core.Unit, SerializedType>
			{
				[System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
				public MtProto.Api.Scheme.Params.Updates_GetDifference obj;

				internal GetDifferenceSerializer(MtProto.Api.Scheme.Params.Updates_GetDifference obj)
				{
					this.obj = obj;
				}
			    public override SerializedType Invoke(Microsoft.FSharp.Core.Unit _) => SerializedType.NewLib(obj);
			}
			/// <summary>
			/// Single-object decode into Difference.
			/// </summary>
			internal sealed class GetDifferenceDecoder : Microsoft.FSharp.Core.FSharpFunc<System.ArraySegment<byte>, MtProto.Api.Scheme.Updates.Difference> // fun (msg: System.ArraySegment<byte>) -> MtProto.Api.Scheme.Updates.Difference.decode msg: System.ArraySegment<byte> -> MtProto.Api.Scheme.Updates.Difference
			{
				public override MtProto.Api.Scheme.Updates.Difference Invoke(System.ArraySegment<byte> msg)
				{
					return MtProto.Api.Scheme.Updates.Difference.decode(msg);
				}
			}
			/// <summary>
			/// Identity mapping for GetDifference errors.
			/// </summary>
			internal sealed class GetDifferenceErrorMapper : Microsoft.FSharp.Core.FSharpFunc<RequestError, RequestError> // fun x -> x: Client.RequestError -> Client.RequestError
			{
				public override RequestError Invoke(RequestError x)
				{
					return x;
				}
			}
			/// <summary>
			/// Used by getDifferenceRaw. It behaves the same as GetDifferenceSerializer.
			/// </summary>
			internal sealed class GetDifferenceRawSerializer : Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Core.Unit, SerializedType>
			{
				public MtProto.Api.Scheme.Params.Updates_GetDifference req;

				internal GetDifferenceRawSerializer(MtProto.Api.Scheme.Params.Updates_GetDifference req)
				{
					this.req = req;
				}
			    public override SerializedType Invoke(Microsoft.FSharp.Core.Unit _) => SerializedType.NewLib(req);
			}
			/// <summary>
			/// Same decode as GetDifferenceDecoder.
			/// </summary>
			internal sealed class GetDifferenceRawDecoder : Microsoft.FSharp.Core.FSharpFunc<System.ArraySegment<byte>, MtProto.Api.Scheme.Updates.Difference> // fun (msg: System.ArraySegment<byte>) -> MtProto.Api.Scheme.Updates.Difference.decode msg: System.ArraySegment<byte> -> MtProto.Api.Scheme.Updates.Difference
			{
				public override MtProto.Api.Scheme.Updates.Difference Invoke(System.ArraySegment<byte> msg)
				{
					return MtProto.Api.Scheme.Updates.Difference.decode(msg);
				}
			}
			/// <summary>
			/// Returns its input unchanged.
			/// </summary>
			internal sealed class GetDifferenceRawErrorMapper : Microsoft.FSharp.Core.FSharpFunc<RequestError, RequestError> // fun x -> x: Client.RequestError -> Client.RequestError
			{
				public override RequestError Invoke(RequestError x)
				{
					return x;
				}
			}
			/// <summary>
			/// Holds the parameter object built inside getChannelDifference for deferred wrapping.
			/// </summary>
			internal sealed class GetChannelDifferenceSerializer : Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Core.Unit, SerializedType>
			{
				[System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
				public MtProto.Api.Scheme.Params.Updates_GetChannelDifference obj;

				internal GetChannelDifferenceSerializer(MtProto.Api.Scheme.Params.Updates_GetChannelDifference obj)
				{
					this.obj = obj;
				}
			    public override SerializedType Invoke(Microsoft.FSharp.Core.Unit _) => SerializedType.NewLib(obj);
			}
			/// <summary>
			/// Single-object decode into ChannelDifference.
			/// </summary>
			internal sealed class GetChannelDifferenceDecoder : Microsoft.FSharp.Core.FSharpFunc<System.ArraySegment<byte>, MtProto.Api.Scheme.Updates.ChannelDifference> // fun (msg: System.ArraySegment<byte>) -> MtProto.Api.Scheme.Updates.ChannelDifference.decode msg: System.ArraySegment<byte> -> MtProto.Api.Scheme.Updates.ChannelDifference
			{
				public override MtProto.Api.Scheme.Updates.ChannelDifference Invoke(System.ArraySegment<byte> msg)
				{
					return MtProto.Api.Scheme.Updates.ChannelDifference.decode(msg);
				}
			}
			/// <summary>
			/// Identity mapping for GetChannelDifference errors.
			/// </summary>
			internal sealed class GetChannelDifferenceErrorMapper : Microsoft.FSharp.Core.FSharpFunc<RequestError, RequestError> // fun x -> x: Client.RequestError -> Client.RequestError
			{
				public override RequestError Invoke(RequestError x)
				{
					return x;
				}
			}
			/// <summary>
			/// Used by getChannelDifferenceRaw, with the same behaviour as the non-Raw serializer.
			/// </summary>
			internal sealed class GetChannelDifferenceRawSerializer : Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Core.Unit, SerializedType>
			{
				public MtProto.Api.Scheme.Params.Updates_GetChannelDifference req;

				internal GetChannelDifferenceRawSerializer(MtProto.Api.Scheme.Params.Updates_GetChannelDifference req)
				{
					this.req = req;
				}
			    public override SerializedType Invoke(Microsoft.FSharp.Core.Unit _) => SerializedType.NewLib(req);
			}
			/// <summary>
			/// Same decode as GetChannelDifferenceDecoder.
			/// </summary>
			internal sealed class GetChannelDifferenceRawDecoder : Microsoft.FSharp.Core.FSharpFunc<System.ArraySegment<byte>, MtProto.Api.Scheme.Updates.ChannelDifference> // fun (msg: System.ArraySegment<byte>) -> MtProto.Api.Scheme.Updates.ChannelDifference.decode msg: System.ArraySegment<byte> -> MtProto.Api.Scheme.Updates.ChannelDifference
			{
				public override MtProto.Api.Scheme.Updates.ChannelDifference Invoke(System.ArraySegment<byte> msg)
				{
					return MtProto.Api.Scheme.Updates.ChannelDifference.decode(msg);
				}
			}
			/// <summary>
			/// Returns the error unchanged.
			/// </summary>
			internal sealed class GetChannelDifferenceRawErrorMapper : Microsoft.FSharp.Core.FSharpFunc<RequestError, RequestError> // fun x -> x: Client.RequestError -> Client.RequestError
			{
				public override RequestError Invoke(RequestError x)
				{
					return x;
				}
			}
		}

		[Microsoft.FSharp.Core.RequireQualifiedAccessAttribute]
		public static partial class Common
		{
			/// <summary>
			/// Builds a reqPq Request from a caller-supplied nonce. The array is handed to ReqPq as
			/// given, and neither its length nor null is checked here.
			/// </summary>
			public static Request<MtProto.Api.Scheme.Common.ResPQ, RequestError> reqPq(byte[] nonce)
			{
				var v = new MtProto.Api.Scheme.Params.ReqPq(nonce);
				// Uses the same constant and flag values as the Updates builders, with
				// ResPQ.constructorsAll paired with ReqPqDecoder.
				return new Request<MtProto.Api.Scheme.Common.ResPQ, RequestError>(new Common.ReqPqSerializer(v), 30000, RequestType<MtProto.Api.Scheme.Common.ResPQ>.NewResponse(MtProto.Api.Scheme.Common.ResPQ.constructorsAll, new Common.ReqPqDecoder()), new Common.ReqPqErrorMapper(), false, true, true);
			}
		}
	}
}
