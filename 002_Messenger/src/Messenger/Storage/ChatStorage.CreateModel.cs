/*
 * Builds the chat page Model for a peer and fills it with its first batch of stored messages.
 * CreateModelComputation creates a Model with default state, decides where loading starts, and
 * binds a 50-message local load to MessagesReceivedHandler. That handler merges the messages into
 * the shared ChatMessageList, starts media loading as a child computation, and hands it to
 * ModelRestoreBinder. ModelRestoreBinder sets the scroll position and fetch cursors while the
 * media load runs, then applies the loaded media. The remaining small classes adapt these steps to
 * F# async binding, and ProfiledModelCreator logs how long creation took.
 */
using Fabulous;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Control;
using Microsoft.FSharp.Core;
using MtProto.Api.Scheme.Common;
using Messenger.Models;
using Messenger.Models.ChatPage;
using Messenger.Models.Media;
using Messenger.Platform;
using Messenger.Shared;
using Messenger.Shared.Storage.Types;
using static Messenger.Shared.SystemTypes;
using Messenger.Xamarin.FastList;
using Messenger.Xamarin.LottieView;
using Messenger.Xamarin.RecordingVoice;
using Messenger.Xamarin.TextEditor;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Diagnostics;
using UI;

namespace Messenger.Storage
{
    using Model = Messenger.Models.ChatPage.Model;
    public static partial class ChatStorage
    {
        internal sealed partial class ModelRestoreBinder : FSharpFunc<FSharpAsync<List<Tuple<string, MediaFileUpdateField>>>, FSharpAsync<Model>>
        {
            /// <summary>
            /// Receives the media load, which is already running, and does synchronous setup on the
            /// model before waiting for it, so that setup overlaps the media load.
            /// </summary>
            public override FSharpAsync<Model> Invoke(FSharpAsync<List<Tuple<string, MediaFileUpdateField>>> runningLoadingMedia)
            {
                var peer = model.peerInfo;
                // The lazy value means the read-inbox lookup runs only if a helper below asks for
                // it.
                var readInboxLazy = LazyExtensions.Create<FSharpOption<long>>(new ReadInboxThunk(model));
                InitLoadingInfo initLoadingInfo;
                // All three conditions must hold to start from the read inbox. For example, with
                // UnreadCount 0 the general path is taken even when ReadInbox is set.
                if (peer.LastFocusedMessageAtStart && peer.ReadInbox != null && model.peerInfo.UnreadCount > 0)
                {
                    initLoadingInfo = GetInitLoadingInfoFromReadInbox(readInboxLazy, peer.ReadInbox.Value);
                }
                else
                {
                    initLoadingInfo = GetInitLoadingInfo(model, peer, readInboxLazy, null);
                }

                // Gives None when the focus message is not among the loaded messages, and then no
                // scroll state is built.
                var focusIndex = messageList.IndexById(initLoadingInfo.focusMessageId);
                var scrollState = OptionModule.Map<int, FastListScrollState>(new ScrollStateFromIndex(model, initLoadingInfo), focusIndex);

                // The fetch cursors sit one below the edges of the loaded range. For example, last
                // id 500 and first id 451 give fetchNextId 499 and fetchPrevId 450.
                model.fetchNextId.contents = OptionModule.DefaultValue<long>(long.MinValue, messageList.LastMessageId) - 1L;
                model.fetchPrevId.contents = OptionModule.DefaultValue<long>(0L, messageList.FirstMessageId) - 1L;

                // With no scroll state the chat counts as scrollable to the end. Otherwise
                // IsScrollableToEndSelector decides.
                var isScrollableToEnd = OptionModule.DefaultValue<bool>(true, OptionModule.Map<FastListScrollState, bool>(new IsScrollableToEndSelector(), scrollState));

                // Captures the model, the optional scroll state and the scroll flag for use once
                // the media results arrive.
                var handleLoadingMedia = new ApplyLoadedMedia(model, scrollState, isScrollableToEnd);

                // BindLoadedMedia joins the running media computation to the handler, and its
                // result is the async that yields the Model.
                return AsyncPrimitives.MakeAsync<Model>(new BindLoadedMedia(runningLoadingMedia, handleLoadingMedia));
            }
        }

        /// <summary>
        /// Runs one async computation and passes its result to a binder in the caller's activation
        /// context. Here it passes the start of the media child to ModelRestoreBinder.
        /// </summary>
        [Serializable]
        internal sealed class BindActivation : FSharpFunc<AsyncActivation<Model>, AsyncReturn>
        {
            /// <summary>
            /// The outer async starts the media load, and its inner async waits for the list of
            /// media results.
            /// </summary>
            public FSharpAsync<FSharpAsync<List<Tuple<string, MediaFileUpdateField>>>> computation;
            public FSharpFunc<FSharpAsync<List<Tuple<string, MediaFileUpdateField>>>, FSharpAsync<Model>> binder;

            internal BindActivation(FSharpAsync<FSharpAsync<List<Tuple<string, MediaFileUpdateField>>>> computation, FSharpFunc<FSharpAsync<List<Tuple<string, MediaFileUpdateField>>>, FSharpAsync<Model>> binder)
            {
                this.computation = computation;
                this.binder = binder;
            }

            public override AsyncReturn Invoke(AsyncActivation<Model> ctxt)
            {
                return AsyncPrimitives.Bind<Model, FSharpAsync<List<Tuple<string, MediaFileUpdateField>>>>(ctxt, computation, binder);
            }
        }

        /// <summary>
        /// Continues model creation once local messages arrive: it updates the shared list and the
        /// model, then starts media loading.
        /// </summary>
        [Serializable]
        internal sealed class MessagesReceivedHandler : FSharpFunc<IEnumerable<ChatMessage>, FSharpAsync<Model>>
        {
            public PeerInfo peer;
            public ChatMessageList messageList;
            public Model model;

            internal MessagesReceivedHandler(PeerInfo peer, ChatMessageList messageList, Model model)
            {
                this.peer = peer;
                this.messageList = messageList;
                this.model = model;
            }

            public override FSharpAsync<Model> Invoke(IEnumerable<ChatMessage> messages)
            {
                // Must run before the check below, because that check looks for the peer's last
                // message in indexesByIds.
                messageList.processMessages(messages);
                var lastMessageId = OptionModule.DefaultValue<long>(0L, peer.LastMessageId);
                // True when the peer has no last message id, or when that id is now in the list.
                // For example, LastMessageId 500 is true only if message 500 was loaded.
                model.latestMessagesFetched.contents = peer.LastMessageId == null || messageList.indexesByIds.ContainsKey(lastMessageId);

                // Builds the media computation for these messages but does not start it. Progress
                // reports are ignored.
                var loadingMediaComputation = MediaCommon.getLoadedMediaAsync<ChatMessage>(messages, new IsMediaMessageSelector(), new MediaMessageSelector(), new IgnoreMediaProgress());
                // When logging is on, the load is wrapped in ProfiledMediaLoad inside a delayed
                // async. Otherwise it is used unchanged.
                var loadingMediaComputation1 = Log.Internal.logsEnabled
                    ? ExtraTopLevelOperators.DefaultAsyncBuilder.Delay<List<Tuple<string, MediaFileUpdateField>>>(new ProfiledMediaLoad(loadingMediaComputation))
                    : loadingMediaComputation;

                // The null timeout means no timeout. Running this async starts the load as a child
                // and yields an async that waits for its result.
                var startLoadingMedia = FSharpAsync.StartChild<List<Tuple<string, MediaFileUpdateField>>>(loadingMediaComputation1, null);
                var restoreModel = new ModelRestoreBinder(messageList, model);

                // Binding the start to ModelRestoreBinder lets the binder compute scroll state
                // while the media load is in flight.
                return AsyncPrimitives.MakeAsync<Model>(new BindActivation(startLoadingMedia, restoreModel));
            }
        }

        /// <summary>
        /// Same binding adapter as BindActivation, but for the async that loads local messages.
        /// </summary>
        [Serializable]
        internal sealed class BindLocalMessages : FSharpFunc<AsyncActivation<Model>, AsyncReturn>
        {
            public FSharpAsync<IEnumerable<ChatMessage>> local;
            public FSharpFunc<IEnumerable<ChatMessage>, FSharpAsync<Model>> binder;

            internal BindLocalMessages(FSharpAsync<IEnumerable<ChatMessage>> local, FSharpFunc<IEnumerable<ChatMessage>, FSharpAsync<Model>> binder)
            {
                this.local = local;
                this.binder = binder;
            }

            public override AsyncReturn Invoke(AsyncActivation<Model> ctxt)
            {
                return AsyncPrimitives.Bind<Model, IEnumerable<ChatMessage>>(ctxt, local, binder);
            }
        }

        /// <summary>
        /// Entry computation for creating a chat model: it builds the initial state and chains the
        /// local load, the message handling and the media steps.
        /// </summary>
        [Serializable]
        internal sealed class CreateModelComputation : FSharpFunc<Unit, FSharpAsync<Model>>
        {
            public PeerInfo peer;
            public PeerData peerData;

            internal CreateModelComputation(PeerInfo peer, PeerData peerData)
            {
                this.peer = peer;
                this.peerData = peerData;
            }

            public override FSharpAsync<Model> Invoke(Unit unitVar)
            {
                // The list gets a read-inbox marker only when there are unread messages. For
                // example, UnreadCount 3 with ReadInbox 480 gives 480, and UnreadCount 0 gives
                // null.
                var firstUnreadMessageId = peer.UnreadCount > 0 ? peer.ReadInbox : null;
                var messageList = new ChatMessageList(MediaStorage.getMessageMediaHash)
                {
                    ReadInbox = firstUnreadMessageId
                };
                var messagesConsumes = new ConcurrentDictionary<long, PeerData>();

                // Activity state depends on the peer kind. A user gets a single "recently" status
                // and a cancel action, a chat gets empty collections keyed by int, and any other
                // peer gets no status or action.
                UserActivityType stateData;
                if (Messenger.Shared.SystemTypes.Peer.TryGetUserId(peer.Id) != null)
                {
                    stateData = new UserActivityType(UserStatusType.NewSingle(UserStatus.UserStatusRecently), UserActionType.NewSingle(SendMessageAction.SendMessageCancelAction));
                }
                else if (Messenger.Shared.SystemTypes.Peer.TryGetChatId(peer.Id) != null)
                {
                    stateData = new UserActivityType(UserStatusType.NewMultiple(new HashSet<int>()), UserActionType.NewMultiple(new Dictionary<int, Tuple<string, SendMessageAction, int>>()));
                }
                else
                {
                    stateData = new UserActivityType(UserStatusType.NoStatus, UserActionType.NoAction);
                }

                // The voice-recording state starts with empty view references, state None and a
                // one-second timer.
                var chatLocationIndicatorData = new VoiceRecordingModel(new ViewRef<LottieAnimationView>(), new ViewRef<global::Xamarin.Forms.AbsoluteLayout>(), new ViewRef<global::Xamarin.Forms.Frame>(), new ViewRef<global::Xamarin.Forms.Label>(), new ViewRef<global::Xamarin.Forms.Label>(), new ViewRef<global::Xamarin.Forms.Frame>(), new ViewRef<RecordingVoiceView>(), AudioRecorder.State.None, false, global::Localization.Resources.Common_UnknownUser, string.Empty, new System.Timers.Timer(TimeSpan.FromSeconds(1).TotalMilliseconds), null, false);
                // Resolves the log manager by calling the factory registered under
                // typeof(ILogManager). The cast throws InvalidCastException if the registered
                // value has another type.
                var logManager = ((FSharpFunc<Unit, Messenger.Platform.Dependency.IDependency<ILogManager>>)Messenger.Platform.Dependency.Container.deps[typeof(ILogManager)]).Invoke(null).Dependency;
                // The arguments are positional and must follow the order of Model's constructor.
                // The FSharpRef cells are shared, so later steps can update fetchNextId,
                // fetchPrevId and latestMessagesFetched in place.
                var model = new Model(peer.Id, peer, peerData, null, false, new List<ChatMessageCommon>(), new Participants<CommunicationParticipant>(new IgnoreParticipantsChange()), null, SeqModule.Empty<Tuple<MediaPath, FSharpOption<FileLink>>>(), messageList, new FSharpRef<bool>(false), new Dictionary<Tuple<long, int>, Tuple<ChatMessage, ViewElement>>(), new ConcurrentDictionary<long, ChatMessage>(), Messenger.Models.ChatPage.State.InputPanelState.Normal, new FSharpRef<int>(0), Messenger.Models.ChatPage.State.ChatModelState.Normal, new ViewRef<TextEditorView>(), new FSharpRef<long>(0L), new FSharpRef<long>(0L), null, new ViewRef<FastListView>(), messagesConsumes, 0, FSharpList<long>.Empty, false, new Dictionary<string, MediaFile>(), new Dictionary<long, FSharpRef<Tuple<DialogMessage, ChatMessage>>>(), 0, false, new SaveFileToDownloads(false, new ViewRef<global::Xamarin.Forms.ProgressBar>()), new ViewRef<global::Xamarin.Forms.StackLayout>(), new ViewRef<global::Xamarin.Forms.PancakeView.PancakeView>(), new PeerNotifySettings(null, null, null, null), Info.Unknown, new PeerData[0], stateData, logManager, DateTime.MinValue, new ViewRef<global::Xamarin.Forms.Grid>(), new ViewRef<LottieAnimationView>(), true, false, new ViewRef<global::Xamarin.Forms.Grid>(), new ViewRef<global::Xamarin.Forms.ContentView>(), true, true, false, new FSharpRef<bool>(false), new Tuple<bool, long>(false, 0L), chatLocationIndicatorData, true);

                var modelPeer = model.peerInfo;
                var readInboxLazy = LazyExtensions.Create<FSharpOption<long>>(new ModelReadInboxThunk(model));
                // The same condition as in ModelRestoreBinder, but the Alt helpers are used here.
                // Only beginningMessageId and queryParameters are taken, to choose which messages
                // to load.
                var initLoadingInfo = modelPeer.LastFocusedMessageAtStart && modelPeer.ReadInbox != null && model.peerInfo.UnreadCount > 0
                    ? GetInitLoadingInfoFromReadInboxAlt(readInboxLazy, modelPeer.ReadInbox.Value)
                    : GetInitLoadingInfoAlt(model, modelPeer, readInboxLazy, null);
                // Only the tuple's first item, an async producing the messages, is used. It runs
                // when bound below, with a limit of 50 messages.
                var messages = loadMessagesInternal(model, initLoadingInfo.beginningMessageId, 50, initLoadingInfo.queryParameters, false).Item1;

                var func = new MessagesReceivedHandler(peer, messageList, model);

                return AsyncPrimitives.MakeAsync<Model>(new BindLocalMessages(messages, func));
            }
        }

        /// <summary>
        /// Wraps a callback that takes an elapsed time and forwards each call to it unchanged.
        /// </summary>
        [Serializable]
        internal sealed class ElapsedTimeReporter : FSharpFunc<double, Unit>
        {
            public FSharpFunc<double, Unit> OnElapsed;

            internal ElapsedTimeReporter(FSharpFunc<double, Unit> onElapsed)
            {
                OnElapsed = onElapsed;
            }

            public override Unit Invoke(double elapsedMilliseconds)
            {
                return OnElapsed.Invoke(elapsedMilliseconds);
            }
        }

        /// <summary>
        /// Adapts a curried logger: given a label, it returns a reporter for the elapsed time.
        /// </summary>
        [Serializable]
        internal sealed class LabelledTimeReporter : FSharpFunc<string, FSharpFunc<double, Unit>>
        {
            public FSharpFunc<string, FSharpFunc<double, Unit>> OnLabel;

            internal LabelledTimeReporter(FSharpFunc<string, FSharpFunc<double, Unit>> onLabel)
            {
                OnLabel = onLabel;
            }

            public override FSharpFunc<double, Unit> Invoke(string label)
            {
                var onElapsed = OnLabel.Invoke(label);
                return new ElapsedTimeReporter(onElapsed);
            }
        }

        /// <summary>
        /// Completes the activation immediately with a Model that is already computed.
        /// </summary>
        [Serializable]
        internal sealed class SuccessContinuation2 : FSharpFunc<AsyncActivation<Model>, AsyncReturn>
        {
            public Model result;

            internal SuccessContinuation2(Model result)
            {
                this.result = result;
            }

            public override AsyncReturn Invoke(AsyncActivation<Model> ctxt)
            {
                return ctxt.OnSuccess(result);
            }
        }

        /// <summary>
        /// Final step when profiling is on: it records the time spent and passes the model through
        /// unchanged.
        /// </summary>
        [Serializable]
        internal sealed class ProfiledModelCreator : FSharpFunc<Model, FSharpAsync<Model>>
        {
            public Stopwatch sw;

            internal ProfiledModelCreator(Stopwatch sw)
            {
                this.sw = sw;
            }

            public override FSharpAsync<Model> Invoke(Model model)
            {
                // Stopping first keeps the time spent formatting and logging out of the measured
                // time.
                sw.Stop();
                // Builds a trace-level printer in the "Profiling" category that takes a label and
                // then a time in milliseconds.
                var printer = Log.kprintf<FSharpFunc<string, FSharpFunc<double, Unit>>>("Profiling", new PrintfFormat<FSharpFunc<string, FSharpFunc<double, Unit>>, Unit, string, Unit, Tuple<string, double>>("Execution of \"%s\" elapsed %f ms"), Log.LogType.Trace);
                var reporter = new LabelledTimeReporter(printer);
                // Supplies both curried arguments at once. For example, 42.5 ms logs "Execution of
                // "Create model" elapsed 42.500000 ms".
                FSharpFunc<string, double>.InvokeFast<Unit>(reporter, "Create model", sw.Elapsed.TotalMilliseconds);

                return AsyncPrimitives.MakeAsync<Model>(new SuccessContinuation2(model));
            }
        }
    }
}
