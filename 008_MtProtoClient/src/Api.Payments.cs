using static MtProto.Client.Client;
namespace MtProto.Client
{
    using System;
    using System.Diagnostics.CodeAnalysis;
    using Microsoft.FSharp.Core;

    using Scheme = MtProto.Api.Scheme;

    public static partial class Api
    {
#if REPEAT // getFutureSalts, ping, pingDelayDisconnect, destroySession (+Raw): built from Api.generated.fs.cs
        public static partial class Common
        {
            /// <summary>
            /// Builds the request for future salts from a single long argument. Nothing is sent
            /// here. The returned description is sent later by whatever consumes Request, and may
            /// be sent more than once.
            /// </summary>
            public static Request<Scheme.Common.FutureSalts, RequestError> getFutureSalts(long obj)
            {
                var req = new Scheme.Params.GetFutureSalts(obj);
                // The serializer is a thunk over the req captured above. Each time the request is
                // sent or resent, it serializes that same parameter object again, so every attempt
                // carries identical arguments. 30000 is the timeout in milliseconds, i.e. 30
                // seconds. The decoder is handed constructorsAll so only responses whose
                // constructor belongs to FutureSalts are decoded as this result. The error mapper
                // is the identity, so callers receive RequestError unchanged.
                return new Request<Scheme.Common.FutureSalts, RequestError>(new SerializeParams(req),
                    30000,
                    RequestType<Scheme.Common.FutureSalts>.NewResponse(Scheme.Common.FutureSalts.constructorsAll, FuncConvert.FromFunc<ArraySegment<byte>, Scheme.Common.FutureSalts>(msg => Scheme.Common.FutureSalts.decode(msg))),new PassError(),
                    false, true, true);
            }

            /// <summary>
            /// Raw variant: the caller supplies a prebuilt parameter object, which is captured as
            /// is. Changes made to it before serialization runs will show up in what is sent.
            /// </summary>
            public static Request<Scheme.Common.FutureSalts, RequestError> getFutureSaltsRaw(Scheme.Params.GetFutureSalts req)
            {
                return new Request<Scheme.Common.FutureSalts, RequestError>(new SerializeParams(req),
                    30000,
                    RequestType<Scheme.Common.FutureSalts>.NewResponse(Scheme.Common.FutureSalts.constructorsAll, FuncConvert.FromFunc<ArraySegment<byte>, Scheme.Common.FutureSalts>(msg => Scheme.Common.FutureSalts.decode(msg))),new PassError(),
                    false, true, true);
            }

            /// <summary>
            /// Builds a ping request carrying the given long. The Pong decoder is used for the
            /// reply.
            /// </summary>
            public static Request<Scheme.Common.Pong, RequestError> ping(long obj)
            {
                var req = new Scheme.Params.Ping(obj);
                return new Request<Scheme.Common.Pong, RequestError>(new SerializeParams(req),
                    30000,
                    RequestType<Scheme.Common.Pong>.NewResponse(Scheme.Common.Pong.constructorsAll, FuncConvert.FromFunc<ArraySegment<byte>, Scheme.Common.Pong>(msg => Scheme.Common.Pong.decode(msg))),new PassError(),
                    false, true, true);
            }

            /// <summary>
            /// Raw ping variant that takes a prebuilt parameter object. It uses the same timeout,
            /// decoder and identity error mapping as ping.
            /// </summary>
            public static Request<Scheme.Common.Pong, RequestError> pingRaw(Scheme.Params.Ping req)
            {
                return new Request<Scheme.Common.Pong, RequestError>(new SerializeParams(req),
                    30000,
                    RequestType<Scheme.Common.Pong>.NewResponse(Scheme.Common.Pong.constructorsAll, FuncConvert.FromFunc<ArraySegment<byte>, Scheme.Common.Pong>(msg => Scheme.Common.Pong.decode(msg))),new PassError(),
                    false, true, true);
            }

            /// <summary>
            /// Like ping, but uses the PingDelayDisconnect parameters. The reply is still decoded
            /// as Pong.
            /// </summary>
            public static Request<Scheme.Common.Pong, RequestError> pingDelayDisconnect(long obj)
            {
                var req = new Scheme.Params.PingDelayDisconnect(obj);
                return new Request<Scheme.Common.Pong, RequestError>(new SerializeParams(req),
                    30000,
                    RequestType<Scheme.Common.Pong>.NewResponse(Scheme.Common.Pong.constructorsAll, FuncConvert.FromFunc<ArraySegment<byte>, Scheme.Common.Pong>(msg => Scheme.Common.Pong.decode(msg))),new PassError(),
                    false, true, true);
            }

            /// <summary>
            /// Raw variant of pingDelayDisconnect. The caller-built parameters are serialized on
            /// every send.
            /// </summary>
            public static Request<Scheme.Common.Pong, RequestError> pingDelayDisconnectRaw(Scheme.Params.PingDelayDisconnect req)
            {
                return new Request<Scheme.Common.Pong, RequestError>(new SerializeParams(req),
                    30000,
                    RequestType<Scheme.Common.Pong>.NewResponse(Scheme.Common.Pong.constructorsAll, FuncConvert.FromFunc<ArraySegment<byte>, Scheme.Common.Pong>(msg => Scheme.Common.Pong.decode(msg))),new PassError(),
                    false, true, true);
            }

            /// <summary>
            /// Builds a request to end the session identified by the given long. The reply is
            /// decoded as DestroySessionRes.
            /// </summary>
            public static Request<Scheme.Common.DestroySessionRes, RequestError> destroySession(long obj)
            {
                var req = new Scheme.Params.DestroySession(obj);
                return new Request<Scheme.Common.DestroySessionRes, RequestError>(new SerializeParams(req),
                    30000,
                    RequestType<Scheme.Common.DestroySessionRes>.NewResponse(Scheme.Common.DestroySessionRes.constructorsAll, FuncConvert.FromFunc<ArraySegment<byte>, Scheme.Common.DestroySessionRes>(msg => Scheme.Common.DestroySessionRes.decode(msg))),new PassError(),
                    false, true, true);
            }

            /// <summary>
            /// Raw variant of destroySession that takes prebuilt parameters.
            /// </summary>
            public static Request<Scheme.Common.DestroySessionRes, RequestError> destroySessionRaw(Scheme.Params.DestroySession req)
            {
                return new Request<Scheme.Common.DestroySessionRes, RequestError>(new SerializeParams(req),
                    30000,
                    RequestType<Scheme.Common.DestroySessionRes>.NewResponse(Scheme.Common.DestroySessionRes.constructorsAll, FuncConvert.FromFunc<ArraySegment<byte>, Scheme.Common.DestroySessionRes>(msg => Scheme.Common.DestroySessionRes.decode(msg))),new PassError(),
                    false, true, true);
            }
        }
#endif

        [RequireQualifiedAccess]
        public static partial class Payments
        {
            /// <summary>
            /// Builds a request for the payment form tied to the message id msgId.
            /// </summary>
            public static Request<Scheme.Payments.PaymentForm, RequestError> getPaymentForm(int msgId)
            {
                var req = new Scheme.Params.Payments_GetPaymentForm(msgId);
                return new Request<Scheme.Payments.PaymentForm, RequestError>(new SerializeParams(req),
                    30000,
                    RequestType<Scheme.Payments.PaymentForm>.NewResponse(Scheme.Payments.PaymentForm.constructorsAll, FuncConvert.FromFunc<ArraySegment<byte>, Scheme.Payments.PaymentForm>(msg => Scheme.Payments.PaymentForm.decode(msg))),new PassError(),
                    false, true, true);
            }

            /// <summary>
            /// Raw variant of getPaymentForm that takes prebuilt parameters.
            /// </summary>
            public static Request<Scheme.Payments.PaymentForm, RequestError> getPaymentFormRaw(Scheme.Params.Payments_GetPaymentForm req)
            {
                return new Request<Scheme.Payments.PaymentForm, RequestError>(new SerializeParams(req),
                    30000,
                    RequestType<Scheme.Payments.PaymentForm>.NewResponse(Scheme.Payments.PaymentForm.constructorsAll, FuncConvert.FromFunc<ArraySegment<byte>, Scheme.Payments.PaymentForm>(msg => Scheme.Payments.PaymentForm.decode(msg))),new PassError(),
                    false, true, true);
            }

            /// <summary>
            /// Builds a request for the receipt of the payment tied to msgId.
            /// </summary>
            public static Request<Scheme.Payments.PaymentReceipt, RequestError> getPaymentReceipt(int msgId)
            {
                var req = new Scheme.Params.Payments_GetPaymentReceipt(msgId);
                return new Request<Scheme.Payments.PaymentReceipt, RequestError>(new SerializeParams(req),
                    30000,
                    RequestType<Scheme.Payments.PaymentReceipt>.NewResponse(Scheme.Payments.PaymentReceipt.constructorsAll, FuncConvert.FromFunc<ArraySegment<byte>, Scheme.Payments.PaymentReceipt>(msg => Scheme.Payments.PaymentReceipt.decode(msg))),new PassError(),
                    false, true, true);
            }

            /// <summary>
            /// Raw variant of getPaymentReceipt that takes prebuilt parameters.
            /// </summary>
            public static Request<Scheme.Payments.PaymentReceipt, RequestError> getPaymentReceiptRaw(Scheme.Params.Payments_GetPaymentReceipt req)
            {
                return new Request<Scheme.Payments.PaymentReceipt, RequestError>(new SerializeParams(req),
                    30000,
                    RequestType<Scheme.Payments.PaymentReceipt>.NewResponse(Scheme.Payments.PaymentReceipt.constructorsAll, FuncConvert.FromFunc<ArraySegment<byte>, Scheme.Payments.PaymentReceipt>(msg => Scheme.Payments.PaymentReceipt.decode(msg))),new PassError(),
                    false, true, true);
            }

            /// <summary>
            /// Builds a request to check the requested shipping and contact details for msgId. The
            /// save flag is passed through unchanged in the parameters.
            /// </summary>
            public static Request<Scheme.Payments.ValidatedRequestedInfo, RequestError> validateRequestedInfo(bool save, int msgId, Scheme.Common.PaymentRequestedInfo info)
            {
                var req = new Scheme.Params.Payments_ValidateRequestedInfo(save, msgId, info);
                return new Request<Scheme.Payments.ValidatedRequestedInfo, RequestError>(new SerializeParams(req),
                    30000,
                    RequestType<Scheme.Payments.ValidatedRequestedInfo>.NewResponse(Scheme.Payments.ValidatedRequestedInfo.constructorsAll, FuncConvert.FromFunc<ArraySegment<byte>, Scheme.Payments.ValidatedRequestedInfo>(msg => Scheme.Payments.ValidatedRequestedInfo.decode(msg))),new PassError(),
                    false, true, true);
            }

            /// <summary>
            /// Raw variant of validateRequestedInfo that takes prebuilt parameters.
            /// </summary>
            public static Request<Scheme.Payments.ValidatedRequestedInfo, RequestError> validateRequestedInfoRaw(Scheme.Params.Payments_ValidateRequestedInfo req)
            {
                return new Request<Scheme.Payments.ValidatedRequestedInfo, RequestError>(new SerializeParams(req),
                    30000,
                    RequestType<Scheme.Payments.ValidatedRequestedInfo>.NewResponse(Scheme.Payments.ValidatedRequestedInfo.constructorsAll, FuncConvert.FromFunc<ArraySegment<byte>, Scheme.Payments.ValidatedRequestedInfo>(msg => Scheme.Payments.ValidatedRequestedInfo.decode(msg))),new PassError(),
                    false, true, true);
            }

            /// <summary>
            /// requestedInfoId and shippingOptionId are F# options. Pass
            /// FSharpOption&lt;string&gt;.None to omit a value, not a null string. The arguments
            /// are passed into the parameters in the order shown, which follows the constructor of
            /// Payments_SendPaymentForm.
            /// </summary>
            public static Request<Scheme.Payments.PaymentResult, RequestError> sendPaymentForm(int msgId, FSharpOption<string> requestedInfoId, FSharpOption<string> shippingOptionId, Scheme.Common.InputPaymentCredentials credentials)
            {
                var req = new Scheme.Params.Payments_SendPaymentForm(msgId, requestedInfoId, shippingOptionId, credentials);
                return new Request<Scheme.Payments.PaymentResult, RequestError>(new SerializeParams(req),
                    30000,
                    RequestType<Scheme.Payments.PaymentResult>.NewResponse(Scheme.Payments.PaymentResult.constructorsAll, FuncConvert.FromFunc<ArraySegment<byte>, Scheme.Payments.PaymentResult>(msg => Scheme.Payments.PaymentResult.decode(msg))),new PassError(),
                    false, true, true);
            }

            /// <summary>
            /// Raw variant of sendPaymentForm. A retried send reserializes the same captured
            /// parameters, so the same credentials go out on each attempt.
            /// </summary>
            public static Request<Scheme.Payments.PaymentResult, RequestError> sendPaymentFormRaw(Scheme.Params.Payments_SendPaymentForm req)
            {
                return new Request<Scheme.Payments.PaymentResult, RequestError>(new SerializeParams(req),
                    30000,
                    RequestType<Scheme.Payments.PaymentResult>.NewResponse(Scheme.Payments.PaymentResult.constructorsAll, FuncConvert.FromFunc<ArraySegment<byte>, Scheme.Payments.PaymentResult>(msg => Scheme.Payments.PaymentResult.decode(msg))),new PassError(),
                    false, true, true);
            }

            /// <summary>
            /// The parameter object takes no arguments, so one instance is built once and reused by
            /// every send of getSavedInfo. The lambda in getSavedInfo reads this property only when
            /// it runs, so the two initializers do not depend on each other's order.
            /// </summary>
            internal static Scheme.Params.Payments_GetSavedInfo savedInfoRequest { get; } = new Scheme.Params.Payments_GetSavedInfo();

            /// <summary>
            /// This is a single shared instance created once during static initialization, not a
            /// fresh request per access. Unlike the other builders, its serializer wraps
            /// savedInfoRequest directly instead of passing it through ignoreArg0QU, so its output
            /// can differ from getSavedInfoRaw given an equal parameter object.
            /// </summary>
            public static Request<Scheme.Payments.SavedInfo, RequestError> getSavedInfo { get; } =
                new Request<Scheme.Payments.SavedInfo, RequestError>(
                    FuncConvert.FromFunc<Unit, SerializedType>(u => SerializedType.NewLib(savedInfoRequest)),
                    30000,
                    RequestType<Scheme.Payments.SavedInfo>.NewResponse(Scheme.Payments.SavedInfo.constructorsAll, FuncConvert.FromFunc<ArraySegment<byte>, Scheme.Payments.SavedInfo>(msg => Scheme.Payments.SavedInfo.decode(msg))),new PassError(),
                    false, true, true);

            /// <summary>
            /// Raw variant of getSavedInfo. It builds a new Request on each call, and unlike the
            /// shared property it serializes through ignoreArg0QU.
            /// </summary>
            public static Request<Scheme.Payments.SavedInfo, RequestError> getSavedInfoRaw(Scheme.Params.Payments_GetSavedInfo req)
            {
                return new Request<Scheme.Payments.SavedInfo, RequestError>(new SerializeParams(req),
                    30000,
                    RequestType<Scheme.Payments.SavedInfo>.NewResponse(Scheme.Payments.SavedInfo.constructorsAll, FuncConvert.FromFunc<ArraySegment<byte>, Scheme.Payments.SavedInfo>(msg => Scheme.Payments.SavedInfo.decode(msg))),new PassError(),
                    false, true, true);
            }

            /// <summary>
            /// The two flags choose what to clear: saved credentials, saved info, or both. The
            /// reply is decoded as Bool.
            /// </summary>
            public static Request<Scheme.Common.Bool, RequestError> clearSavedInfo(bool credentials, bool info)
            {
                var req = new Scheme.Params.Payments_ClearSavedInfo(credentials, info);
                return new Request<Scheme.Common.Bool, RequestError>(new SerializeParams(req),
                    30000,
                    RequestType<Scheme.Common.Bool>.NewResponse(Scheme.Common.Bool.constructorsAll, FuncConvert.FromFunc<ArraySegment<byte>, Scheme.Common.Bool>(msg => Scheme.Common.Bool.decode(msg))),new PassError(),
                    false, true, true);
            }

            /// <summary>
            /// Raw variant of clearSavedInfo that takes prebuilt parameters.
            /// </summary>
            public static Request<Scheme.Common.Bool, RequestError> clearSavedInfoRaw(Scheme.Params.Payments_ClearSavedInfo req)
            {
                return new Request<Scheme.Common.Bool, RequestError>(new SerializeParams(req),
                    30000,
                    RequestType<Scheme.Common.Bool>.NewResponse(Scheme.Common.Bool.constructorsAll, FuncConvert.FromFunc<ArraySegment<byte>, Scheme.Common.Bool>(msg => Scheme.Common.Bool.decode(msg))),new PassError(),
                    false, true, true);
            }
        }
    }
}
