/*
 * Builds Request values for three payment calls, each in a typed form that constructs its params
 * object from arguments and a Raw form that takes a prebuilt one. Both forms produce the same
 * Request: a deferred call to the params' Serialize, a 30000 timeout, a response decoder chosen
 * from the result type's constructorsAll and decode, an identity function that passes RequestError
 * through unchanged, and the flags false, true, true.
 */
using System;
using Client;
using Microsoft.FSharp.Core;
using MtProto.Api.Scheme;
using MtProto.Api.Scheme.Params;
using static MtProto.Api.Scheme.Common;

namespace MtProto.Client
{
  public static partial class Api
  {
    /// <summary>
    /// Functions associated with the <code>Payments</code> entity.
    /// </summary>
    [RequireQualifiedAccess]
    public static partial class Payments
    {
      /// <summary>
      /// Packs the four arguments into a Payments_SendPaymentForm and then builds the same Request
      /// as sendPaymentFormRaw; the two FSharpOption ids are forwarded exactly as given.
      /// </summary>
      public static Request<MtProto.Api.Scheme.Payments.PaymentResult, RequestError>
        sendPaymentForm(int msgId, FSharpOption<string> requestedInfoId, FSharpOption<string> shippingOptionId, MtProto.Api.Scheme.Payments.InputPaymentCredentials credentials)
      {
        var obj = new Payments_SendPaymentForm(msgId, requestedInfoId, shippingOptionId, credentials);
        // Serialization is deferred: the lambda captures obj, so Serialize runs only when the
        // Request invokes the function, and again on each invocation, never at construction.
        return new Request<MtProto.Api.Scheme.Payments.PaymentResult, RequestError>(FuncConvert.FromFunc(() => obj.Serialize()), 30000,
          RequestType<MtProto.Api.Scheme.Payments.PaymentResult>.NewResponse(MtProto.Api.Scheme.Payments.PaymentResult.constructorsAll, FuncConvert.FromFunc<ArraySegment<byte>, MtProto.Api.Scheme.Payments.PaymentResult>(msg => MtProto.Api.Scheme.Payments.PaymentResult.decode(msg))),
          FuncConvert.FromFunc<RequestError, RequestError>(x => x), false, true, true);
      }
      
      /// <summary>
      /// The caller owns req; the closure below holds a reference to it rather than serialized
      /// bytes, so its state is read whenever Serialize runs.
      /// </summary>
      public static Request<MtProto.Api.Scheme.Payments.PaymentResult, RequestError> sendPaymentFormRaw(Payments_SendPaymentForm req)
      {
        return new Request<MtProto.Api.Scheme.Payments.PaymentResult, RequestError>(FuncConvert.FromFunc(() => req.Serialize()), 30000,
          RequestType<MtProto.Api.Scheme.Payments.PaymentResult>.NewResponse(MtProto.Api.Scheme.Payments.PaymentResult.constructorsAll, FuncConvert.FromFunc<ArraySegment<byte>, MtProto.Api.Scheme.Payments.PaymentResult>(msg => MtProto.Api.Scheme.Payments.PaymentResult.decode(msg))),
          FuncConvert.FromFunc<RequestError, RequestError>(x => x), false, true, true);
      }
      
      public static Request<MtProto.Api.Scheme.Payments.SavedInfo, RequestError> getSavedInfo()
      {
        // With no arguments to carry, a fresh empty params object is built per call, so each
        // Request gets its own instance.
        var req = new Payments_GetSavedInfo();
        return new Request<MtProto.Api.Scheme.Payments.SavedInfo, RequestError>(FuncConvert.FromFunc(() => req.Serialize()), 30000,
          RequestType<MtProto.Api.Scheme.Payments.SavedInfo>.NewResponse(MtProto.Api.Scheme.Payments.SavedInfo.constructorsAll, FuncConvert.FromFunc<ArraySegment<byte>, MtProto.Api.Scheme.Payments.SavedInfo>(msg => MtProto.Api.Scheme.Payments.SavedInfo.decode(msg))),
          FuncConvert.FromFunc<RequestError, RequestError>(x => x), false, true, true);
      }
      
      public static Request<MtProto.Api.Scheme.Payments.SavedInfo, RequestError> getSavedInfoRaw(Payments_GetSavedInfo req)
      {
        return new Request<MtProto.Api.Scheme.Payments.SavedInfo, RequestError>(FuncConvert.FromFunc(() => req.Serialize()), 30000,
          RequestType<MtProto.Api.Scheme.Payments.SavedInfo>.NewResponse(MtProto.Api.Scheme.Payments.SavedInfo.constructorsAll, FuncConvert.FromFunc<ArraySegment<byte>, MtProto.Api.Scheme.Payments.SavedInfo>(msg => MtProto.Api.Scheme.Payments.SavedInfo.decode(msg))),
          FuncConvert.FromFunc<RequestError, RequestError>(x => x), false, true, true);
      }
      
      /// <summary>
      /// Both flags go to Payments_ClearSavedInfo unchanged; no combination is rejected here.
      /// </summary>
      public static Request<MtProto.Api.Scheme.Common.Bool, RequestError> clearSavedInfo(bool credentials, bool info)
      {
        var obj = new Payments_ClearSavedInfo(credentials, info);
        // The reply is decoded as a Common.Bool, using the same decoder pattern as the other
        // calls.
        return new Request<MtProto.Api.Scheme.Common.Bool, RequestError>(FuncConvert.FromFunc(() => obj.Serialize()), 30000,
          RequestType<MtProto.Api.Scheme.Common.Bool>.NewResponse(MtProto.Api.Scheme.Common.Bool.constructorsAll, FuncConvert.FromFunc<ArraySegment<byte>, MtProto.Api.Scheme.Common.Bool>(msg => MtProto.Api.Scheme.Common.Bool.decode(msg))),
          FuncConvert.FromFunc<RequestError, RequestError>(x => x), false, true, true);
      }
      
      public static Request<MtProto.Api.Scheme.Common.Bool, RequestError> clearSavedInfoRaw(Payments_ClearSavedInfo req)
      {
        // Identical to clearSavedInfo except that the caller supplies the params object.
        return new Request<MtProto.Api.Scheme.Common.Bool, RequestError>(FuncConvert.FromFunc(() => req.Serialize()), 30000,
          RequestType<MtProto.Api.Scheme.Common.Bool>.NewResponse(MtProto.Api.Scheme.Common.Bool.constructorsAll, FuncConvert.FromFunc<ArraySegment<byte>, MtProto.Api.Scheme.Common.Bool>(msg => MtProto.Api.Scheme.Common.Bool.decode(msg))),
          FuncConvert.FromFunc<RequestError, RequestError>(x => x), false, true, true);
      }
    }
  }
}
