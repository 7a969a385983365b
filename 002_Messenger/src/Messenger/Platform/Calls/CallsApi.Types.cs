/*
 * Holds the call types that shared code and the platform pass to each other, and the lookups of
 * the platform's call and WebRTC managers in Dependency.Container.deps. Call and action kinds are
 * tag-only instances built on WebRtc.TagUnion. CreateCallError mixes shared tag-only cases with
 * cases that carry an exception. ICallApiManager creates an ICallApi for a CallInfo, and the
 * ICallApi reports the user's or platform's actions through OnAction. deleteCall sends one MTProto
 * request and turns its outcome into a result.
 */
using System;
using Microsoft.FSharp.Control;
using Microsoft.FSharp.Core;

namespace Messenger.Platform.Calls
{
    /// <summary>
    /// The calls API as the shared code sees it (written from its callers in 002 and 003): the head
    /// (003) implements ICallApiManager / ICallApi over the telecom service.
    /// </summary>
    public static partial class CallsApi
    {
        /// <summary>
        /// Incoming is tag 0 and Outgoing tag 1. Reading a CallType from JSON through the
        /// constructor makes a new object rather than returning Incoming or Outgoing. Compare with
        /// Equals or IsIncoming/IsOutgoing, not ==, which stays reference equality.
        /// </summary>
        public sealed class CallType : WebRtc.TagUnion
        {
            // The intent's "InternalCall" extra is JSON: Newtonsoft reads a CallType back by its Tag.
            [Newtonsoft.Json.JsonConstructor]
            CallType(int tag) : base(tag) { }
            public static CallType Incoming { get; } = new CallType(0);
            public static CallType Outgoing { get; } = new CallType(1);
            public bool IsIncoming => Tag == 0;
            public bool IsOutgoing => Tag == 1;
            /// <summary>
            /// Any tag other than 1 prints as Incoming, including an out-of-range tag read from
            /// JSON.
            /// </summary>
            public override string ToString() => IsOutgoing ? "Outgoing" : "Incoming";
        }

        public sealed partial class CallInfo
        {
            public CallInfo(long callId, int userId, string name, CallType type, bool isVideo)
            {
                CallId = callId;
                UserId = userId;
                Name = name;
                Type = type;
                IsVideo = isVideo;
            }
            public long CallId { get; }
            public int UserId { get; }
            public string Name { get; }
            public CallType Type { get; }
            public bool IsVideo { get; }
            /// <summary>
            /// Name is left out, so infos that differ only in name are equal. The static
            /// object.Equals on Type handles a null on either side before TagUnion compares tags.
            /// </summary>
            public override bool Equals(object obj) => obj is CallInfo c && c.CallId == CallId && c.UserId == UserId && Equals(c.Type, Type) && c.IsVideo == IsVideo;
            /// <summary>
            /// The comparer is ignored and the answer is that of Equals.
            /// </summary>
            public bool Equals(object obj, System.Collections.IEqualityComparer comp) => Equals(obj);
            /// <summary>
            /// Uses only the two ids, which equal infos share, so it agrees with Equals; for
            /// example CallId 5 and UserId 3 give 5 ^ 3 = 6.
            /// </summary>
            public override int GetHashCode() => CallId.GetHashCode() ^ UserId;
            public int GetHashCode(System.Collections.IEqualityComparer comp) => GetHashCode();
            public override string ToString() => $"CallInfo {CallId} {UserId} {Name} {Type} video={IsVideo}";
        }

        /// <summary>What the telecom side (or the user on the notification) does to a call.</summary>
        public sealed class CallApiAction : WebRtc.TagUnion
        {
            CallApiAction(int tag) : base(tag) { }
            public static CallApiAction Answer { get; } = new CallApiAction(0);
            public static CallApiAction Decline { get; } = new CallApiAction(1);
            public static CallApiAction End { get; } = new CallApiAction(2);
            public bool IsAnswer => Tag == 0;
            public bool IsDecline => Tag == 1;
            public bool IsEnd => Tag == 2;
            /// <summary>
            /// Only the three singletons exist, so Tag always indexes 0 to 2 of the name array.
            /// </summary>
            public override string ToString() => new[] { "Answer", "Decline", "End" }[Tag];
        }

        /// <summary>Tags as CallsPage.HandleCreateCallError reads them.</summary>
        public abstract class CreateCallError
        {
            public static class Tags
            {
                public const int PermissionError = 0, CallInfoError = 1, CallApiError = 2, AlreadyHaveCall = 3,
                    ServerError = 4, NoConnectionError = 5, Other = 6;
            }
            public abstract int Tag { get; }
            /// <summary>
            /// Private case for the tags that carry no data; each has one shared instance below, so
            /// outside code tells these cases apart only by Tag.
            /// </summary>
            sealed class Simple : CreateCallError
            {
                readonly int tag;
                internal Simple(int tag) { this.tag = tag; }
                public override int Tag => tag;
            }
            /// <summary>
            /// Base of the cases that carry an exception; a type test against WithError reaches
            /// Item for any of the three.
            /// </summary>
            public abstract class WithError : CreateCallError
            {
                internal readonly Exception item;
                protected WithError(Exception item) { this.item = item; }
                public Exception Item => item;
            }
            public sealed class CallInfoError : WithError { public CallInfoError(Exception e) : base(e) { } public override int Tag => Tags.CallInfoError; }
            public sealed class CallApiError : WithError { public CallApiError(Exception e) : base(e) { } public override int Tag => Tags.CallApiError; }
            public sealed class ServerError : WithError { public ServerError(Exception e) : base(e) { } public override int Tag => Tags.ServerError; }
            public static CreateCallError PermissionError { get; } = new Simple(Tags.PermissionError);
            public static CreateCallError AlreadyHaveCall { get; } = new Simple(Tags.AlreadyHaveCall);
            public static CreateCallError NoConnectionError { get; } = new Simple(Tags.NoConnectionError);
            public static CreateCallError Other { get; } = new Simple(Tags.Other);
            public static CreateCallError NewCallInfoError(Exception e) => new CallInfoError(e);
            public static CreateCallError NewCallApiError(Exception e) => new CallApiError(e);
            public static CreateCallError NewServerError(Exception e) => new ServerError(e);
            /// <summary>
            /// Exception cases print their class name and the exception, for example ServerError
            /// followed by its text; the others print their number, for example "CreateCallError 3"
            /// for AlreadyHaveCall.
            /// </summary>
            public override string ToString() => this is WithError w ? $"{GetType().Name} {w.Item}" : $"CreateCallError {Tag}";
        }

        public interface ICallApi : IDisposable
        {
            string InternalId { get; }
            IEvent<FSharpHandler<CallApiAction>, CallApiAction> OnAction { get; }
            void AutoDispose(IDisposable d);
            void OnConnected();
            void SetSpeaker(bool on);
            void SetMicrophone(bool on);
            void LocalVideoOn(bool on);
            void SetActive();
            void SetDecline();
            void SetEnd();
            void ScheduleSound(FSharpOption<Tuple<string, int>> sound);
            void CallStarted();
            void CallEnded();
        }

        public interface ICallApiManager
        {
            FSharpResult<ICallApi, Exception> CreateCall(CallInfo call, bool isPushNotification);
            FSharpAsync<FSharpResult<ICallApi, Exception>> CreateCallAsync(CallInfo call, bool isPushNotification);
            void CallScreenOpened();
            void CallScreenClosed();
        }

        /// <summary>Deletes a call from the history: the server deletes its service message (for both sides).
        /// Error None when the server refused, Some when the request failed.</summary>
        public static async System.Threading.Tasks.Task<FSharpResult<Unit, FSharpOption<Exception>>> deleteCall(int id)
        {
            // An exception from building, casting or awaiting the request becomes Error(Some e).
            // This includes an invalid cast when the current client is not an MtProtoClient.
            try
            {
                var request = MtProto.Client.Api.Messages.deleteMessages(true, new[] { id });
                // Null options and a null cancellation token start the F# async with default
                // settings, so it can be awaited here.
                var res = await FSharpAsync.StartAsTask(MtProto.Client.Client.Request.executeAsync<MtProto.Api.Scheme.Messages.AffectedMessages, MtProto.Client.Client.RequestError>(
                    (MtProto.Client.Client.MtProtoClient)Messenger.Shared.Client.current, request), null, null);
                // The response body is discarded. An Error from the client becomes Error(None),
                // and Ok becomes Ok(unit). F# represents both None and unit as null.
                return res.IsOk ? FSharpResult<Unit, FSharpOption<Exception>>.NewOk(null) : FSharpResult<Unit, FSharpOption<Exception>>.NewError(null);
            }
            catch (Exception e)
            {
                return FSharpResult<Unit, FSharpOption<Exception>>.NewError(FSharpOption<Exception>.Some(e));
            }
        }

        /// <summary>The call manager the head registered (Container.deps).</summary>
        public static ICallApiManager manager =>
            ((FSharpFunc<Unit, Dependency.IDependency<ICallApiManager>>)Dependency.Container.deps[typeof(ICallApiManager)]).Invoke(null).Dependency;
    }

    public static partial class WebRtc
    {
        /// <summary>The WebRTC manager the head registered (Container.deps).</summary>
        public static IWebRtcManager manager =>
            ((FSharpFunc<Unit, Dependency.IDependency<IWebRtcManager>>)Dependency.Container.deps[typeof(IWebRtcManager)]).Invoke(null).Dependency;
    }
}
