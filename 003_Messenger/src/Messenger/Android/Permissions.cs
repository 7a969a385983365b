/*
 * Turns a platform-neutral permission request into Android permission names and a localized
 * explanation, then waits for an answer. A caller of requestPermission gets an Error right away if
 * there is no current activity or the app is in the background. Otherwise it posts an AddRequest
 * to a single mailbox agent and awaits a TaskCompletionSource. The agent numbers the request,
 * publishes it on permissionsStream and keeps it in a map until an AddResponse with the same code
 * arrives, which completes the awaiting task. All state changes run inside the agent loop, one
 * message at a time, so codes and the map stay consistent without locks.
 */
using System.Threading.Tasks;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Control;
using Microsoft.FSharp.Core;
using AndroidPermission = Android.Manifest.Permission;
using Permission = Messenger.Platform.Permissions.Permission;
using RequestError = Messenger.Platform.Permissions.RequestError;
using PermissionResult = Microsoft.FSharp.Core.FSharpResult<Microsoft.FSharp.Core.Unit, Messenger.Platform.Permissions.RequestError>;
using PermissionRequester = Microsoft.FSharp.Core.FSharpFunc<Messenger.Platform.Permissions.Permission, Microsoft.FSharp.Control.FSharpAsync<Microsoft.FSharp.Core.FSharpResult<Microsoft.FSharp.Core.Unit, Messenger.Platform.Permissions.RequestError>>>;

namespace Messenger.Android
{
    public static class Permissions
    {
        /// <summary>
        /// Immutable record of one pending request, as the agent stores it and publishes it to
        /// subscribers of permissionsStream.
        /// </summary>
        public sealed class PermissionRequest
        {
            internal readonly string messageText;
            internal readonly string[] permissionNames;
            /// <summary>
            /// Completed only when the agent handles an AddResponse whose code matches; until then
            /// the caller of requestPermission stays suspended.
            /// </summary>
            internal readonly TaskCompletionSource<PermissionResult> completionSource;
            /// <summary>
            /// Key in State.Requests and the value a responder must echo back in AddResponse.Item1.
            /// </summary>
            internal readonly int codeValue;

            public PermissionRequest(string message, string[] permissions, TaskCompletionSource<PermissionResult> completion, int code)
            {
                messageText = message;
                permissionNames = permissions;
                completionSource = completion;
                codeValue = code;
            }

            public string Message => messageText;

            public string[] Permissions => permissionNames;

            public TaskCompletionSource<PermissionResult> Completion => completionSource;

            public int Code => codeValue;
        }

        /// <summary>
        /// Closed union of the two messages the agent accepts; the internal constructor keeps
        /// AddRequest and AddResponse the only cases.
        /// </summary>
        public abstract class Message
        {
            internal Message()
            {
            }

            public static Message NewAddRequest(string item1, string[] item2, TaskCompletionSource<PermissionResult> item3) =>
                new AddRequest(item1, item2, item3);

            /// <summary>
            /// item1 is the request code; item2 is None (null) for success, or Some error that the
            /// awaiting caller receives as an Error result.
            /// </summary>
            public static Message NewAddResponse(int item1, FSharpOption<RequestError> item2) =>
                new AddResponse(item1, item2);

            public bool IsAddRequest => this is AddRequest;

            public bool IsAddResponse => this is AddResponse;

            public class AddRequest : Message
            {
                internal readonly string item1;
                internal readonly string[] item2;
                internal readonly TaskCompletionSource<PermissionResult> item3;

                internal AddRequest(string item1, string[] item2, TaskCompletionSource<PermissionResult> item3)
                {
                    this.item1 = item1;
                    this.item2 = item2;
                    this.item3 = item3;
                }

                public string Item1 => item1;

                public string[] Item2 => item2;

                public TaskCompletionSource<PermissionResult> Item3 => item3;
            }

            public class AddResponse : Message
            {
                internal readonly int item1;
                internal readonly FSharpOption<RequestError> item2;

                internal AddResponse(int item1, FSharpOption<RequestError> item2)
                {
                    this.item1 = item1;
                    this.item2 = item2;
                }

                public int Item1 => item1;

                public FSharpOption<RequestError> Item2 => item2;
            }
        }

        /// <summary>
        /// Immutable agent state; each message yields a new State instead of mutating this one.
        /// </summary>
        public sealed class State
        {
            internal readonly int lastCodeValue;
            internal readonly FSharpMap<int, PermissionRequest> requestMap;

            public State(int lastCode, FSharpMap<int, PermissionRequest> requests)
            {
                lastCodeValue = lastCode;
                requestMap = requests;
            }

            public int LastCode => lastCodeValue;

            public FSharpMap<int, PermissionRequest> Requests => requestMap;
        }

        /// <summary>
        /// Handlers of each published PermissionRequest must post an AddResponse carrying its Code,
        /// or that request's task never finishes.
        /// </summary>
        private static readonly global::EventStream<PermissionRequest> PermissionRequests =
            new global::EventStream<PermissionRequest>();

        /// <summary>
        /// Started as soon as the class is initialized, with LastCode 0 and no pending requests;
        /// the null argument passes no cancellation token.
        /// </summary>
        private static readonly FSharpMailboxProcessor<Message> Mailbox =
            FSharpMailboxProcessor<Message>.Start(
                FSharpFunc<FSharpMailboxProcessor<Message>, FSharpAsync<Unit>>.FromConverter(inbox =>
                    RunAgentLoop<Unit>(inbox, new State(0, MapModule.Empty<int, PermissionRequest>()))),
                null);

        /// <summary>
        /// Posts without waiting and returns null, which is how F# represents unit.
        /// </summary>
        private static readonly FSharpFunc<Message, Unit> MessageHandler =
            FSharpFunc<Message, Unit>.FromConverter(message =>
            {
                agent.Post(message);
                return null;
            });

        public static global::EventStream<PermissionRequest> permissionsStream => PermissionRequests;

        public static FSharpMailboxProcessor<Message> agent => Mailbox;

        public static FSharpFunc<Message, Unit> post => MessageHandler;

        /// <summary>
        /// Never finishes on its own: each received message is folded into a new State and the loop
        /// calls itself with it. Delay defers the Receive until the async actually runs.
        /// </summary>
        internal static FSharpAsync<T> RunAgentLoop<T>(FSharpMailboxProcessor<Message> inbox, State state) =>
            ExtraTopLevelOperators.DefaultAsyncBuilder.Delay(
                FSharpFunc<Unit, FSharpAsync<T>>.FromConverter(_ =>
                    ExtraTopLevelOperators.DefaultAsyncBuilder.Bind(
                        inbox.Receive(null),
                        FSharpFunc<Message, FSharpAsync<T>>.FromConverter(message =>
                            RunAgentLoop<T>(inbox, HandleMessage(state, message))))));

        private static State HandleMessage(State state, Message message)
        {
            // Responses are matched by code; MapModule.Find throws KeyNotFoundException when the
            // code is not pending.
            if (message is Message.AddResponse response)
            {
                var permission = MapModule.Find(response.Item1, state.Requests);
                // A null option is F# None and means success.
                var result = response.Item2 == null
                    ? PermissionResult.NewOk(null)
                    : PermissionResult.NewError(response.Item2.Value);
                // TrySetResult returns false instead of throwing if the task was already
                // completed.
                permission.Completion.TrySetResult(result);
                // LastCode is kept, so codes are never reused after a request is removed.
                return new State(state.LastCode, state.Requests.Remove(response.Item1));
            }

            var addRequest = (Message.AddRequest)message;
            // Codes start at 1. From the initial state (0, {}) the first request gets code 1 and
            // the state becomes (1, {1 → request}); an AddResponse (1, None) then yields Ok and
            // the state (1, {}).
            var code = state.LastCode + 1;
            var request = new PermissionRequest(addRequest.Item1, addRequest.Item2, addRequest.Item3, code);
            // Publishing here, inside the agent, means the request is recorded under its code in
            // the very step that announces it, before any response can be handled.
            permissionsStream.Pub(request);
            return new State(code, state.Requests.Add(code, request));
        }

        /// <summary>
        /// Delay moves the background check and the posting to each run of the returned async, so
        /// running it twice posts two separate requests.
        /// </summary>
        public static FSharpAsync<PermissionResult> requestPermission(Permission permission) =>
            ExtraTopLevelOperators.DefaultAsyncBuilder.Delay(
                FSharpFunc<Unit, FSharpAsync<PermissionResult>>.FromConverter(_ => StartRequest(permission)));

        private static FSharpAsync<PermissionResult> StartRequest(Permission permission)
        {
            // No prompt can be shown without a foreground activity, so the call fails fast without
            // touching the agent.
            if (Static.CurrentActivity == null || StaticModule.IsAppInBackground)
                return ExtraTopLevelOperators.DefaultAsyncBuilder.Return(
                    PermissionResult.NewError(RequestError.AppInBackground));

            var tcs = new TaskCompletionSource<PermissionResult>();
            string message;
            string[] permissions;
            // Each Permission case maps to one localized message and the Android permission names
            // requested together.
            if (permission.IsCall)
            {
                message = global::Localization.Resources.Permission_Call_Android;
                permissions = new[] { AndroidPermission.RecordAudio, AndroidPermission.ReadPhoneState };
            }
            else if (permission.IsVideoCall)
            {
                message = global::Localization.Resources.Permission_VideoCall_Android;
                permissions = new[] { AndroidPermission.RecordAudio, AndroidPermission.ReadPhoneState, AndroidPermission.Camera };
            }
            else if (permission.IsGallery)
            {
                message = global::Localization.Resources.Permission_Gallery;
                permissions = new[] { AndroidPermission.ReadExternalStorage, AndroidPermission.WriteExternalStorage };
            }
            else if (permission.IsRecordVoice)
            {
                message = global::Localization.Resources.Permission_RecordVoice;
                permissions = new[] { AndroidPermission.RecordAudio };
            }
            else if (permission.IsWriteToDownloads)
            {
                message = global::Localization.Resources.Permission_WriteToDownloads;
                permissions = new[] { AndroidPermission.WriteExternalStorage };
            }
            else if (permission.IsReadDownloads)
            {
                message = global::Localization.Resources.Permission_ReadDownloads;
                permissions = new[] { AndroidPermission.ReadExternalStorage };
            }
            else if (permission.IsCamera)
            {
                message = global::Localization.Resources.Permission_Camera;
                permissions = new[] { AndroidPermission.Camera, AndroidPermission.WriteExternalStorage, AndroidPermission.ReadExternalStorage };
            }
            else if (permission.IsGeoPosition)
            {
                message = global::Localization.Resources.Permission_GeoPosition;
                permissions = new[] { AndroidPermission.AccessFineLocation };
            }
            else if (permission.IsContacts)
            {
                message = global::Localization.Resources.Permission_Contacts;
                permissions = new[] { AndroidPermission.ReadContacts, AndroidPermission.WriteContacts };
            }
            else
            {
                message = "Should not be called on android!!!";
                permissions = new string[0];
            }

            // The agent assigns the code, so the caller only ever holds the TaskCompletionSource.
            post.Invoke(Message.NewAddRequest(message, permissions, tcs));
            return FSharpAsync.AwaitTask(tcs.Task);
        }

        /// <summary>
        /// Exposes requestPermission as an F# function through the explicitly implemented
        /// IDependency interface.
        /// </summary>
        public class PermissionsRequestDependency : global::Messenger.Platform.Dependency.IDependency<PermissionRequester>
        {
            PermissionRequester global::Messenger.Platform.Dependency.IDependency<PermissionRequester>.Dependency =>
                PermissionRequester.FromConverter(requestPermission);
        }
    }
}
