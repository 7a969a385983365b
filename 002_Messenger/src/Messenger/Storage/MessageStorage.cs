/*
 * Loads a peer's dialog messages from the local database and from the server, and builds call
 * records from phone-call service messages. The public loaders return F# async workflows: each
 * wraps a closure object holding its arguments in DefaultAsyncBuilder.Delay, so no database or
 * network work happens until the caller starts the async. loadMessagesAsync coordinates a history
 * load. It logs the request and answers a forward load at or past the peer's last message with two
 * empty results. Otherwise it starts the server load at once and returns it with a local workflow
 * that also receives it. getCall turns a service message into a Call by way of
 * getServiceMessageACallMessage.
 */
namespace Messenger.Storage
{
    using PeerInfo = Messenger.Shared.Storage.Types.PeerInfo;
  /// <summary>
  /// Functions for search messages, loading messages from local database and from server etc.
  /// </summary>
  [global::Microsoft.FSharp.Core.RequireQualifiedAccessAttribute]
  [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.Module)]
  public static partial class MessageStorage
  {
    /// <summary>
    /// Passed as the tag to the Log.kprintf calls in LogHistoryLoad and loadMessagesAsync, so their
    /// trace lines can be filtered together.
    /// </summary>
    [global::Microsoft.FSharp.Core.LiteralAttribute()]
    [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    internal const string Tag = "Messenger/MessageStorage";
    /// <summary>
    /// Public batch size of five messages; the loaders in this class take their own loadSize
    /// argument instead.
    /// </summary>
    [global::Microsoft.FSharp.Core.LiteralAttribute()]
    [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    public  const  int LoadSize = 5;
    [global::System.Serializable]
    internal sealed partial class  MessageToDialogFunction : global::Microsoft.FSharp.Core.FSharpFunc<global::MtProto.Api.Scheme.Common.Message, global::Messenger.Shared.SystemTypes.DialogMessage> {
      /// <summary>
      /// Holds no captured state, so map can create a new instance on each call without any setup.
      /// </summary>
      [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
      internal  MessageToDialogFunction()  : base() {
      }
    }
    /// <summary>
    /// Converts server Message objects to DialogMessage with Seq.map, which is lazy: nothing is
    /// converted until the result is enumerated, and each enumeration converts again. An empty
    /// input gives an empty sequence.
    /// </summary>
    internal static global::System.Collections.Generic.IEnumerable<global::Messenger.Shared.SystemTypes.DialogMessage> map(global::System.Collections.Generic.IEnumerable<global::MtProto.Api.Scheme.Common.Message> msgs) {
      return global::Microsoft.FSharp.Collections.SeqModule.Map<global::MtProto.Api.Scheme.Common.Message, global::Messenger.Shared.SystemTypes.DialogMessage>(new global::Messenger.Storage.MessageStorage.MessageToDialogFunction(), msgs);
    }
    /// <summary>
    /// Writes one Trace log line for a finished server history load. The parameters come in a
    /// different order from the message text, and the body reorders them to fit. For example,
    /// peerId 42, loadSize 20, offsetId 100, addOffset 0 and count 7 print peer 42, offsetId 100,
    /// addOffset 0, the direction, loadSize 20 and Count 7.
    /// </summary>
    internal static void LogHistoryLoad(long peerId, int loadSize, long offsetId, global::Messenger.Shared.SystemTypes.Direction direction, int addOffset, int count) {
      // Builds a curried logger from the format string, tagged with Tag at Trace level. It takes
      // the values in placeholder order: peer, offsetId, addOffset, direction, loadSize, count.
      global::Microsoft.FSharp.Core.FSharpFunc<long, global::Microsoft.FSharp.Core.FSharpFunc<long, global::Microsoft.FSharp.Core.FSharpFunc<int, global::Microsoft.FSharp.Core.FSharpFunc<global::Messenger.Shared.SystemTypes.Direction, global::Microsoft.FSharp.Core.FSharpFunc<int, global::Microsoft.FSharp.Core.FSharpFunc<int, global::Microsoft.FSharp.Core.Unit>>>>>> log = Log.kprintf<global::Microsoft.FSharp.Core.FSharpFunc<long, global::Microsoft.FSharp.Core.FSharpFunc<long, global::Microsoft.FSharp.Core.FSharpFunc<int, global::Microsoft.FSharp.Core.FSharpFunc<global::Messenger.Shared.SystemTypes.Direction, global::Microsoft.FSharp.Core.FSharpFunc<int, global::Microsoft.FSharp.Core.FSharpFunc<int, global::Microsoft.FSharp.Core.Unit>>>>>>>(global::Messenger.Storage.MessageStorage.Tag, new global::Microsoft.FSharp.Core.PrintfFormat<global::Microsoft.FSharp.Core.FSharpFunc<long, global::Microsoft.FSharp.Core.FSharpFunc<long, global::Microsoft.FSharp.Core.FSharpFunc<int, global::Microsoft.FSharp.Core.FSharpFunc<global::Messenger.Shared.SystemTypes.Direction, global::Microsoft.FSharp.Core.FSharpFunc<int, global::Microsoft.FSharp.Core.FSharpFunc<int, global::Microsoft.FSharp.Core.Unit>>>>>>, global::Microsoft.FSharp.Core.Unit, string, global::Microsoft.FSharp.Core.Unit, global::System.Tuple<long, long, int, global::Messenger.Shared.SystemTypes.Direction, int, int>>(@"Loaded history from server for peer = %A, offsetId = %i, addOffset = %i (%A), loadSize = %i. Count = %i"), Log.LogType.Trace);
      // Wraps the curried logger in a closure object so that InvokeFast can apply the first five
      // arguments in one call.
      global::Messenger.Storage.MessageStorage.HistoryLoadLogClosure logClosure = new global::Messenger.Storage.MessageStorage.HistoryLoadLogClosure(log);
      // The arguments must follow the placeholder order. addOffset and loadSize are both int, so
      // swapping them would still compile but put each number under the other's label. count is
      // applied last and completes the log call.
      global::Microsoft.FSharp.Core.FSharpFunc<long, long>.InvokeFast<int, global::Messenger.Shared.SystemTypes.Direction, int, global::Microsoft.FSharp.Core.FSharpFunc<int, global::Microsoft.FSharp.Core.Unit>>(logClosure, peerId, offsetId, addOffset, direction, loadSize).Invoke(count);
    }
    /// <summary>
    /// Returns a cold async: the captured peerId, loadSize, offsetId, direction and client are used
    /// only when the workflow runs. Each start runs it again.
    /// </summary>
    [global::Microsoft.FSharp.Core.CompilationArgumentCountsAttribute(new int[] {1, 1, 1, 1, 1})]
    public static global::Microsoft.FSharp.Control.FSharpAsync<global::Microsoft.FSharp.Collections.FSharpList<global::Messenger.Shared.SystemTypes.DialogMessage>> loadFromServer(long peerId, int loadSize, long offsetId, global::Messenger.Shared.SystemTypes.Direction direction, global::MtProto.Client.Client.MtProtoClient client) {
      return global::Microsoft.FSharp.Core.ExtraTopLevelOperators.DefaultAsyncBuilder.Delay<global::Microsoft.FSharp.Collections.FSharpList<global::Messenger.Shared.SystemTypes.DialogMessage>>(((global::Microsoft.FSharp.Core.FSharpFunc<global::Microsoft.FSharp.Core.Unit, global::Microsoft.FSharp.Control.FSharpAsync<global::Microsoft.FSharp.Collections.FSharpList<global::Messenger.Shared.SystemTypes.DialogMessage>>>)(new global::Messenger.Storage.MessageStorage.LoadFromServer(peerId, loadSize, offsetId, direction, client))));
    }
    /// <summary>
    /// Returns an SQL fragment that begins with AND, so it must be appended to a query that already
    /// has a WHERE condition. Both bounds are inclusive, so the row at messageIndex itself is
    /// included. For example, index 100 and size 20 going backward give "AND MessageIndex &lt;= 100
    /// ORDER BY MessageIndex DESC LIMIT 20", the newest rows first.
    /// </summary>
    [global::Microsoft.FSharp.Core.CompilationArgumentCountsAttribute(new int[] {1, 1, 1})]
    internal static global::System.String getLoadLocalQuery(long messageIndex, int loadSize, global::Messenger.Shared.SystemTypes.Direction direction) {
      // Holds the two-argument formatter chosen by the branch below. Both values are filled in
      // through %i, so they appear as plain decimal numbers.
      global::Microsoft.FSharp.Core.FSharpFunc<long, global::Microsoft.FSharp.Core.FSharpFunc<int, global::System.String>> tmp;
      // Only Backward takes the descending branch; every other Direction value reads upward from
      // messageIndex.
      if (direction.IsBackward) {
          tmp = global::Microsoft.FSharp.Core.PrintfModule.PrintFormatToStringThen<global::Microsoft.FSharp.Core.FSharpFunc<long, global::Microsoft.FSharp.Core.FSharpFunc<int, global::System.String>>>(new global::Microsoft.FSharp.Core.PrintfFormat<global::Microsoft.FSharp.Core.FSharpFunc<long, global::Microsoft.FSharp.Core.FSharpFunc<int, global::System.String>>, global::Microsoft.FSharp.Core.Unit, global::System.String, global::System.String, global::System.Tuple<long, int>>("AND MessageIndex <= %i ORDER BY MessageIndex DESC LIMIT %i"));
          // Applies messageIndex and then loadSize, the order of the %i placeholders in the
          // descending format.
          return global::Microsoft.FSharp.Core.FSharpFunc<long, int>.InvokeFast<global::System.String>((global::Microsoft.FSharp.Core.FSharpFunc<long, global::Microsoft.FSharp.Core.FSharpFunc<int, global::System.String>>)(new global::Messenger.Storage.MessageStorage.LocalDescQueryBuilder(tmp)), messageIndex, loadSize);
      } else {
          // The ascending form; for index 100 and size 20 the format gives "AND MessageIndex >=
          // 100 ORDER BY MessageIndex ASC LIMIT 20", the oldest rows from the offset onward.
          tmp = global::Microsoft.FSharp.Core.PrintfModule.PrintFormatToStringThen<global::Microsoft.FSharp.Core.FSharpFunc<long, global::Microsoft.FSharp.Core.FSharpFunc<int, global::System.String>>>(new global::Microsoft.FSharp.Core.PrintfFormat<global::Microsoft.FSharp.Core.FSharpFunc<long, global::Microsoft.FSharp.Core.FSharpFunc<int, global::System.String>>, global::Microsoft.FSharp.Core.Unit, global::System.String, global::System.String, global::System.Tuple<long, int>>("AND MessageIndex >= %i ORDER BY MessageIndex ASC LIMIT %i"));
          // Same argument order as the descending branch: the index fills the first %i and the
          // limit the second.
          return global::Microsoft.FSharp.Core.FSharpFunc<long, int>.InvokeFast<global::System.String>((global::Microsoft.FSharp.Core.FSharpFunc<long, global::Microsoft.FSharp.Core.FSharpFunc<int, global::System.String>>)(new global::Messenger.Storage.MessageStorage.LocalAscQueryBuilder(tmp)), messageIndex, loadSize);
      }
    }
    /// <summary>
    /// Reads a batch of local messages for the peer. The result is the message list paired with two
    /// long values, which loadLocal drops. The work runs only when the async is started.
    /// </summary>
    [global::Microsoft.FSharp.Core.CompilationArgumentCountsAttribute(new int[] {1, 1, 1, 1})]
    internal static global::Microsoft.FSharp.Control.FSharpAsync<global::System.Tuple<global::Microsoft.FSharp.Collections.FSharpList<global::Messenger.Shared.SystemTypes.DialogMessage>, global::System.Tuple<long, long>>> loadLocalWithBatchId(global::Messenger.Shared.Storage.Types.PeerInfo peer, long offsetId, int loadSize, global::Messenger.Shared.SystemTypes.Direction direction) {
      return global::Microsoft.FSharp.Core.ExtraTopLevelOperators.DefaultAsyncBuilder.Delay<global::System.Tuple<global::Microsoft.FSharp.Collections.FSharpList<global::Messenger.Shared.SystemTypes.DialogMessage>, global::System.Tuple<long, long>>>(((global::Microsoft.FSharp.Core.FSharpFunc<global::Microsoft.FSharp.Core.Unit, global::Microsoft.FSharp.Control.FSharpAsync<global::System.Tuple<global::Microsoft.FSharp.Collections.FSharpList<global::Messenger.Shared.SystemTypes.DialogMessage>, global::System.Tuple<long, long>>>>)(new global::Messenger.Storage.MessageStorage.LocalBatchLoadWorkflow(peer, offsetId, loadSize, direction))));
    }
    [global::Microsoft.FSharp.Core.CompilationArgumentCountsAttribute(new int[] {1, 1, 1, 1})]
    public static global::Microsoft.FSharp.Control.FSharpAsync<global::Microsoft.FSharp.Collections.FSharpList<global::Messenger.Shared.SystemTypes.DialogMessage>> loadLocal(global::Messenger.Shared.Storage.Types.PeerInfo peer, long offsetId, int loadSize, global::Messenger.Shared.SystemTypes.Direction direction) {
      // Maps loadLocalWithBatchId's tuple to a message list through BatchToMessagesMapper, so the
      // caller gets the list alone and no second query runs.
      return global::Async.map<global::System.Tuple<global::Microsoft.FSharp.Collections.FSharpList<global::Messenger.Shared.SystemTypes.DialogMessage>, global::System.Tuple<long, long>>, global::Microsoft.FSharp.Collections.FSharpList<global::Messenger.Shared.SystemTypes.DialogMessage>>(new global::Messenger.Storage.MessageStorage.BatchToMessagesMapper(), global::Messenger.Storage.MessageStorage.loadLocalWithBatchId(peer, offsetId, loadSize, direction) );
    }
    /// <summary>
    /// Cold async that pairs a locally loaded message list with a long value, computed by
    /// LocalWithTotalCountWorkflow from the same peer, offset, size and direction inputs as
    /// loadLocal.
    /// </summary>
    [global::Microsoft.FSharp.Core.CompilationArgumentCountsAttribute(new int[] {1, 1, 1, 1})]
    public static global::Microsoft.FSharp.Control.FSharpAsync<global::System.Tuple<global::Microsoft.FSharp.Collections.FSharpList<global::Messenger.Shared.SystemTypes.DialogMessage>, long>> loadLocalWithTotalCount(global::Messenger.Shared.Storage.Types.PeerInfo peer, long offsetId, int loadSize, global::Messenger.Shared.SystemTypes.Direction direction) {
      return global::Microsoft.FSharp.Core.ExtraTopLevelOperators.DefaultAsyncBuilder.Delay<global::System.Tuple<global::Microsoft.FSharp.Collections.FSharpList<global::Messenger.Shared.SystemTypes.DialogMessage>, long>>(((global::Microsoft.FSharp.Core.FSharpFunc<global::Microsoft.FSharp.Core.Unit, global::Microsoft.FSharp.Control.FSharpAsync<global::System.Tuple<global::Microsoft.FSharp.Collections.FSharpList<global::Messenger.Shared.SystemTypes.DialogMessage>, long>>>)(new global::Messenger.Storage.MessageStorage.LocalWithTotalCountWorkflow(peer, offsetId, loadSize, direction))));
    }
    /// <summary>
    /// Looks up messages by id in local storage for one peer id. The result pairs the found
    /// messages with a set of long ids computed by LocalIdsLoadWorkflow.
    /// </summary>
    [global::Microsoft.FSharp.Core.CompilationArgumentCountsAttribute(new int[] {1, 1})]
    internal static global::Microsoft.FSharp.Control.FSharpAsync<global::System.Tuple<global::Microsoft.FSharp.Collections.FSharpList<global::Messenger.Shared.SystemTypes.DialogMessage>, global::Microsoft.FSharp.Collections.FSharpSet<long>>> loadMessagesByIdsLocalAsync(long peer, global::Microsoft.FSharp.Collections.FSharpSet<long> ids) {
      return global::Microsoft.FSharp.Core.ExtraTopLevelOperators.DefaultAsyncBuilder.Delay<global::System.Tuple<global::Microsoft.FSharp.Collections.FSharpList<global::Messenger.Shared.SystemTypes.DialogMessage>, global::Microsoft.FSharp.Collections.FSharpSet<long>>>(((global::Microsoft.FSharp.Core.FSharpFunc<global::Microsoft.FSharp.Core.Unit, global::Microsoft.FSharp.Control.FSharpAsync<global::System.Tuple<global::Microsoft.FSharp.Collections.FSharpList<global::Messenger.Shared.SystemTypes.DialogMessage>, global::Microsoft.FSharp.Collections.FSharpSet<long>>>>)(new global::Messenger.Storage.MessageStorage.LocalIdsLoadWorkflow(peer, ids))));
    }
    /// <summary>
    /// Fetches messages by id through the given client and returns them as a sequence; needs a
    /// client, unlike the local lookup.
    /// </summary>
    [global::Microsoft.FSharp.Core.CompilationArgumentCountsAttribute(new int[] {1, 1})]
    internal static global::Microsoft.FSharp.Control.FSharpAsync<global::System.Collections.Generic.IEnumerable<global::Messenger.Shared.SystemTypes.DialogMessage>> loadMessagesFromServerByIds(global::System.Collections.Generic.IEnumerable<long> ids, global::MtProto.Client.Client.MtProtoClient client) {
      return global::Microsoft.FSharp.Core.ExtraTopLevelOperators.DefaultAsyncBuilder.Delay<global::System.Collections.Generic.IEnumerable<global::Messenger.Shared.SystemTypes.DialogMessage>>(((global::Microsoft.FSharp.Core.FSharpFunc<global::Microsoft.FSharp.Core.Unit, global::Microsoft.FSharp.Control.FSharpAsync<global::System.Collections.Generic.IEnumerable<global::Messenger.Shared.SystemTypes.DialogMessage>>>)(new global::Messenger.Storage.MessageStorage.ServerIdsLoadWorkflow(ids, client))));
    }
    /// <summary>
    /// The client is optional. The type parameter only has to derive from MtProtoClient, so any
    /// subclass instance can be passed without a cast.
    /// </summary>
    [global::Microsoft.FSharp.Core.CompilationArgumentCountsAttribute(new int[] {1, 1, 1})]
    public static global::Microsoft.FSharp.Control.FSharpAsync<global::Microsoft.FSharp.Collections.FSharpList<global::Messenger.Shared.SystemTypes.DialogMessage>> loadMessagesByIdsAsync<a>(long peer, global::Microsoft.FSharp.Collections.FSharpSet<long> ids, global::Microsoft.FSharp.Core.FSharpOption<a> client) where a : global::MtProto.Client.Client.MtProtoClient {
      return global::Microsoft.FSharp.Core.ExtraTopLevelOperators.DefaultAsyncBuilder.Delay<global::Microsoft.FSharp.Collections.FSharpList<global::Messenger.Shared.SystemTypes.DialogMessage>>(((global::Microsoft.FSharp.Core.FSharpFunc<global::Microsoft.FSharp.Core.Unit, global::Microsoft.FSharp.Control.FSharpAsync<global::Microsoft.FSharp.Collections.FSharpList<global::Messenger.Shared.SystemTypes.DialogMessage>>>)(new global::Messenger.Storage.MessageStorage.ClientIdsLoadWorkflow<a>(peer, ids, client))));
    }
    /// <summary>
    /// Returns a pair of asyncs: the first yields the server's message list, the second a workflow
    /// built from the local side, the client and the server load. Unless the early exit below
    /// applies, this call starts the server load right away, even if neither result is ever
    /// awaited.
    /// </summary>
    [global::Microsoft.FSharp.Core.CompilationArgumentCountsAttribute(new int[] {1, 1, 1, 1, 1})]
    public static global::System.Tuple<global::Microsoft.FSharp.Control.FSharpAsync<global::Microsoft.FSharp.Collections.FSharpList<global::Messenger.Shared.SystemTypes.DialogMessage>>, global::Microsoft.FSharp.Control.FSharpAsync<global::Microsoft.FSharp.Collections.FSharpList<global::Messenger.Shared.SystemTypes.DialogMessage>>> loadMessagesAsync(global::Messenger.Shared.Storage.Types.PeerInfo peer, long offsetId, int loadSize, global::Messenger.Shared.SystemTypes.Direction direction, global::Microsoft.FSharp.Core.FSharpOption<global::MtProto.Client.Client.MtProtoClient> client) {
      // Builds a Trace logger whose placeholders take peer id, offsetId, loadSize, direction and
      // the peer's optional LastMessageId, in that order.
      global::Microsoft.FSharp.Core.FSharpFunc<long, global::Microsoft.FSharp.Core.FSharpFunc<long, global::Microsoft.FSharp.Core.FSharpFunc<int, global::Microsoft.FSharp.Core.FSharpFunc<global::Messenger.Shared.SystemTypes.Direction, global::Microsoft.FSharp.Core.FSharpFunc<global::Microsoft.FSharp.Core.FSharpOption<long>, global::Microsoft.FSharp.Core.Unit>>>>> log = Log.kprintf<global::Microsoft.FSharp.Core.FSharpFunc<long, global::Microsoft.FSharp.Core.FSharpFunc<long, global::Microsoft.FSharp.Core.FSharpFunc<int, global::Microsoft.FSharp.Core.FSharpFunc<global::Messenger.Shared.SystemTypes.Direction, global::Microsoft.FSharp.Core.FSharpFunc<global::Microsoft.FSharp.Core.FSharpOption<long>, global::Microsoft.FSharp.Core.Unit>>>>>>(global::Messenger.Storage.MessageStorage.Tag, new global::Microsoft.FSharp.Core.PrintfFormat<global::Microsoft.FSharp.Core.FSharpFunc<long, global::Microsoft.FSharp.Core.FSharpFunc<long, global::Microsoft.FSharp.Core.FSharpFunc<int, global::Microsoft.FSharp.Core.FSharpFunc<global::Messenger.Shared.SystemTypes.Direction, global::Microsoft.FSharp.Core.FSharpFunc<global::Microsoft.FSharp.Core.FSharpOption<long>, global::Microsoft.FSharp.Core.Unit>>>>>, global::Microsoft.FSharp.Core.Unit, string, global::Microsoft.FSharp.Core.Unit, global::System.Tuple<long, long, int, global::Messenger.Shared.SystemTypes.Direction, global::Microsoft.FSharp.Core.FSharpOption<long>>>(@"Load messages async invoked for peer %i with offsetId = %i, loadSize = %i, direction = %A and lastMessageId = %A"), Log.LogType.Trace);
      // Logs every request before the early-exit check, so skipped forward loads still leave a
      // trace line.
      global::Microsoft.FSharp.Core.FSharpFunc<long, long>.InvokeFast<int, global::Messenger.Shared.SystemTypes.Direction, global::Microsoft.FSharp.Core.FSharpOption<long>, global::Microsoft.FSharp.Core.Unit>(new global::Messenger.Storage.MessageStorage.LoadAsyncLogClosure(log), peer.Id, offsetId, loadSize, direction, peer.LastMessageId);
      global::Microsoft.FSharp.Core.FSharpOption<long> lastMessageId = peer.LastMessageId;
      // Skips the load only when all three hold: the peer has a LastMessageId, the offset is at or
      // past it, and the direction is Forward. With LastMessageId 500, Forward from 500 or 600
      // returns empty, Forward from 499 loads, and Backward from 600 loads. With no LastMessageId,
      // every request loads.
      if (global::Microsoft.FSharp.Core.OptionModule.IsSome<long>(lastMessageId) && offsetId >= lastMessageId.Value && direction.Equals(global::Messenger.Shared.SystemTypes.Direction.Forward, global::Microsoft.FSharp.Core.LanguagePrimitives.GenericEqualityComparer)) {
        Log.kprintf<global::Microsoft.FSharp.Core.Unit>(global::Messenger.Storage.MessageStorage.Tag, new global::Microsoft.FSharp.Core.PrintfFormat<global::Microsoft.FSharp.Core.Unit, global::Microsoft.FSharp.Core.Unit, string, global::Microsoft.FSharp.Core.Unit, global::Microsoft.FSharp.Core.Unit>(@"Forward loading is not required because all messages already loaded!"), Log.LogType.Trace);
    
        // Both results are already-completed empty lists, and in this path no server task is
        // started.
        return new global::System.Tuple<global::Microsoft.FSharp.Control.FSharpAsync<global::Microsoft.FSharp.Collections.FSharpList<global::Messenger.Shared.SystemTypes.DialogMessage>>, global::Microsoft.FSharp.Control.FSharpAsync<global::Microsoft.FSharp.Collections.FSharpList<global::Messenger.Shared.SystemTypes.DialogMessage>>>(global::Async.retn<global::Microsoft.FSharp.Collections.FSharpList<global::Messenger.Shared.SystemTypes.DialogMessage>>(global::Microsoft.FSharp.Collections.FSharpList<global::Messenger.Shared.SystemTypes.DialogMessage>.Empty), global::Async.retn<global::Microsoft.FSharp.Collections.FSharpList<global::Messenger.Shared.SystemTypes.DialogMessage>>(global::Microsoft.FSharp.Collections.FSharpList<global::Messenger.Shared.SystemTypes.DialogMessage>.Empty));
      }
      // StartAsTask runs the server workflow immediately with the default cancellation token.
      // Wrapping the task in AwaitTask means every await of server, here and in the merge
      // workflow, reads the same task's result, so one call issues one server load.
      global::Microsoft.FSharp.Control.FSharpAsync<global::System.Tuple<global::Microsoft.FSharp.Collections.FSharpList<global::Messenger.Shared.SystemTypes.DialogMessage>, long>> server = global::Microsoft.FSharp.Control.FSharpAsync.AwaitTask<global::System.Tuple<global::Microsoft.FSharp.Collections.FSharpList<global::Messenger.Shared.SystemTypes.DialogMessage>, long>>(global::Microsoft.FSharp.Control.FSharpAsync.StartAsTask<global::System.Tuple<global::Microsoft.FSharp.Collections.FSharpList<global::Messenger.Shared.SystemTypes.DialogMessage>, long>>(global::Microsoft.FSharp.Core.ExtraTopLevelOperators.DefaultAsyncBuilder.Delay<global::System.Tuple<global::Microsoft.FSharp.Collections.FSharpList<global::Messenger.Shared.SystemTypes.DialogMessage>, long>>(((global::Microsoft.FSharp.Core.FSharpFunc<global::Microsoft.FSharp.Core.Unit, global::Microsoft.FSharp.Control.FSharpAsync<global::System.Tuple<global::Microsoft.FSharp.Collections.FSharpList<global::Messenger.Shared.SystemTypes.DialogMessage>, long>>>)(new global::Messenger.Storage.MessageStorage.LoadMessagesAsync(peer, offsetId, loadSize, direction)))), ((global::Microsoft.FSharp.Core.FSharpOption<global::System.Threading.Tasks.TaskCreationOptions>)null), ((global::Microsoft.FSharp.Core.FSharpOption<global::System.Threading.CancellationToken>)null)));
      // Stays cold; the merge workflow runs only when the caller starts the second result, and it
      // receives the already running server async.
      global::Microsoft.FSharp.Control.FSharpAsync<global::Microsoft.FSharp.Collections.FSharpList<global::Messenger.Shared.SystemTypes.DialogMessage>> loc = global::Microsoft.FSharp.Core.ExtraTopLevelOperators.DefaultAsyncBuilder.Delay<global::Microsoft.FSharp.Collections.FSharpList<global::Messenger.Shared.SystemTypes.DialogMessage>>(((global::Microsoft.FSharp.Core.FSharpFunc<global::Microsoft.FSharp.Core.Unit, global::Microsoft.FSharp.Control.FSharpAsync<global::Microsoft.FSharp.Collections.FSharpList<global::Messenger.Shared.SystemTypes.DialogMessage>>>)(new global::Messenger.Storage.MessageStorage.AwaitedHistoryMergeWorkflow(peer, offsetId, loadSize, direction, client, server))));
      // The first element maps the server result of list and count to the list alone, so the long
      // is dropped for callers of this pair.
      return new global::System.Tuple<global::Microsoft.FSharp.Control.FSharpAsync<global::Microsoft.FSharp.Collections.FSharpList<global::Messenger.Shared.SystemTypes.DialogMessage>>, global::Microsoft.FSharp.Control.FSharpAsync<global::Microsoft.FSharp.Collections.FSharpList<global::Messenger.Shared.SystemTypes.DialogMessage>>>(global::Async.map<global::System.Tuple<global::Microsoft.FSharp.Collections.FSharpList<global::Messenger.Shared.SystemTypes.DialogMessage>, long>, global::Microsoft.FSharp.Collections.FSharpList<global::Messenger.Shared.SystemTypes.DialogMessage>>(new global::Messenger.Storage.MessageStorage.TotalCountToMessagesMapper(), server), loc);
    }
    /// <summary>
    /// Loads messages and push as events to the stream.
    /// </summary>
    [global::Microsoft.FSharp.Core.CompilationArgumentCountsAttribute(new int[] {1, 1, 1, 1, 1, 1})]
    public static global::Microsoft.FSharp.Control.FSharpAsync<global::Microsoft.FSharp.Core.Unit> loadMessagesAndPushToStream(global::Messenger.Shared.Storage.Types.PeerInfo peer, long offsetId, int loadSize, global::Messenger.Shared.SystemTypes.Direction direction, global::EventStream<global::System.Collections.Generic.IEnumerable<global::Messenger.Shared.SystemTypes.DialogMessage>> stream, global::Microsoft.FSharp.Core.FSharpOption<global::MtProto.Client.Client.MtProtoClient> client) {
      // Cold async that captures the load parameters, the target event stream and the optional
      // client; the load and any push to the stream happen only when it runs.
      return global::Microsoft.FSharp.Core.ExtraTopLevelOperators.DefaultAsyncBuilder.Delay<global::Microsoft.FSharp.Core.Unit>(((global::Microsoft.FSharp.Core.FSharpFunc<global::Microsoft.FSharp.Core.Unit, global::Microsoft.FSharp.Control.FSharpAsync<global::Microsoft.FSharp.Core.Unit>>)(new global::Messenger.Storage.MessageStorage.LoadMessagesStep(peer, offsetId, loadSize, direction, stream, client))));
    }
    /// <summary>
    /// Returns Some with the phone-call payload when the service message's action is a phone call,
    /// and None for any other action.
    /// </summary>
    public static global::Microsoft.FSharp.Core.FSharpOption<global::MtProto.Api.Scheme.Common.MessageActionPhoneCall> getServiceMessageACallMessage(global::MtProto.Api.Scheme.Common.MessageService msg) {
      global::MtProto.Api.Scheme.Common.MessageAction action = msg.Action; 
      // A type pattern on the action union; only the phone-call case matches.
      if (action is global::MtProto.Api.Scheme.Common.MessageAction.MessageActionPhoneCall phoneCall) {
          return global::Microsoft.FSharp.Core.FSharpOption<global::MtProto.Api.Scheme.Common.MessageActionPhoneCall>.Some(phoneCall.Item);
      } else {
          // A null FSharpOption is how F# represents None.
          return ((global::Microsoft.FSharp.Core.FSharpOption<global::MtProto.Api.Scheme.Common.MessageActionPhoneCall>)null);
      }
    }
    /// <summary>
    /// Returns Some Call for any service message and None for every other kind of Message. The
    /// service message's action must be a phone call: for any other action callMessage is None, and
    /// reading its Value throws.
    /// </summary>
    public static global::Microsoft.FSharp.Core.FSharpOption<global::Messenger.Shared.Storage.Types.Call> getCall(global::MtProto.Api.Scheme.Common.Message msg) {
      // Only the MessageService case carries call data; all other message cases go to the else
      // branch.
      if (msg is global::MtProto.Api.Scheme.Common.Message.MessageService serviceCase) {
           global::MtProto.Api.Scheme.Common.MessageService service = serviceCase.Item; 
           global::Microsoft.FSharp.Core.FSharpOption<global::MtProto.Api.Scheme.Common.MessageActionPhoneCall> callMessage = global::Messenger.Storage.MessageStorage.getServiceMessageACallMessage(service); 
           // Outgoing calls take the peer from ToId through Peer.fromPeer. Incoming calls take
           // FromId, which must have a value, widen it to long and set bit 32 (value 4294967296).
           // For example, FromId 12345 gives 4294979641.
           long peerId = service.Out ? global::Messenger.Shared.SystemTypes.Peer.fromPeer(service.ToId) : ((long)service.FromId.Value | 4294967296L);
          // Builds the Call from the message id, the phone-call action, the peer id from above,
          // the message date and the outgoing flag.
          return global::Microsoft.FSharp.Core.FSharpOption<global::Messenger.Shared.Storage.Types.Call>.Some(new global::Messenger.Shared.Storage.Types.Call(service.Id, callMessage.Value, peerId, service.Date, service.Out));
      } else {
          return ((global::Microsoft.FSharp.Core.FSharpOption<global::Messenger.Shared.Storage.Types.Call>)null);
      }
    }
    /// <summary>
    /// Загрузка истории звонков
    /// </summary>
    [global::Microsoft.FSharp.Core.CompilationArgumentCountsAttribute(new int[] {1, 1})]
    public static global::Microsoft.FSharp.Control.FSharpAsync<global::Microsoft.FSharp.Core.Unit> loadCallHistory(int offset, global::EventStream<global::System.Collections.Generic.IEnumerable<global::Messenger.Shared.Storage.Types.Call>> stream) {
      // Cold async: offset and stream are captured, and the call-history load and the pushes to
      // the stream happen only when it runs.
      return global::Microsoft.FSharp.Core.ExtraTopLevelOperators.DefaultAsyncBuilder.Delay<global::Microsoft.FSharp.Core.Unit>(((global::Microsoft.FSharp.Core.FSharpFunc<global::Microsoft.FSharp.Core.Unit, global::Microsoft.FSharp.Control.FSharpAsync<global::Microsoft.FSharp.Core.Unit>>)(new global::Messenger.Storage.MessageStorage.CallHistoryLoadWorkflow(offset, stream))));
    }
    /// <summary>
    /// Загрузка пропущенных вызовов
    /// </summary>
    [global::Microsoft.FSharp.Core.CompilationArgumentCountsAttribute(new int[] {1, 1})]
    public static global::Microsoft.FSharp.Control.FSharpAsync<global::Microsoft.FSharp.Core.Unit> loadMissedHistory(int offset, global::EventStream<global::System.Collections.Generic.IEnumerable<global::Messenger.Shared.Storage.Types.Call>> stream) {
      // Returns whatever MissedCallHistoryWorkflow builds, without the Delay wrapper used by
      // loadCallHistory, so the timing of its work depends on that method.
      return global::Messenger.Storage.MessageStorage.MissedCallHistoryWorkflow(offset, stream);
    }
    /// <summary>
    /// Adapter that forwards an int to a stored int-to-unit function.
    /// </summary>
    [global::System.Serializable]
    internal sealed class  IntToUnitClosure : global::Microsoft.FSharp.Core.FSharpFunc<int, global::Microsoft.FSharp.Core.Unit> {
      /// <summary>
      /// The function every Invoke call forwards to; set once by the constructor.
      /// </summary>
      [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
      public global::Microsoft.FSharp.Core.FSharpFunc<int, global::Microsoft.FSharp.Core.Unit> WrappedFunction;
      [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
      internal  IntToUnitClosure(global::Microsoft.FSharp.Core.FSharpFunc<int, global::Microsoft.FSharp.Core.Unit> wrappedFunction) : base() {
        this.WrappedFunction = wrappedFunction;
      }
      public override global::Microsoft.FSharp.Core.Unit Invoke(int value) {
        // Returns the wrapped function's result unchanged, so wrapping adds no behavior of its
        // own.
        return this.WrappedFunction.Invoke(value);
      }
    }
    /// <summary>
    /// Adapter for a curried two-step function: given a Direction, it returns a function that then
    /// takes an int.
    /// </summary>
    [global::System.Serializable]
    internal sealed class  DirectionToIntClosure : global::Microsoft.FSharp.Core.FSharpFunc<global::Messenger.Shared.SystemTypes.Direction, global::Microsoft.FSharp.Core.FSharpFunc<int, global::Microsoft.FSharp.Core.Unit>> {
      /// <summary>
      /// Stored curried function; applying it to a Direction gives the int-to-unit step.
      /// </summary>
      [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
      public global::Microsoft.FSharp.Core.FSharpFunc<global::Messenger.Shared.SystemTypes.Direction, global::Microsoft.FSharp.Core.FSharpFunc<int, global::Microsoft.FSharp.Core.Unit>> WrappedDirectionFunction;
      [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
      internal  DirectionToIntClosure(global::Microsoft.FSharp.Core.FSharpFunc<global::Messenger.Shared.SystemTypes.Direction, global::Microsoft.FSharp.Core.FSharpFunc<int, global::Microsoft.FSharp.Core.Unit>> wrappedDirectionFunction) : base() {
        this.WrappedDirectionFunction = wrappedDirectionFunction;
      }
      /// <summary>
      /// Partial application: applies only the direction and leaves the int to be supplied later.
      /// </summary>
      public override global::Microsoft.FSharp.Core.FSharpFunc<int, global::Microsoft.FSharp.Core.Unit> Invoke(global::Messenger.Shared.SystemTypes.Direction direction) {
        global::Microsoft.FSharp.Core.FSharpFunc<int, global::Microsoft.FSharp.Core.Unit> next = this.WrappedDirectionFunction.Invoke(direction); 
        // Wraps the remaining step in IntToUnitClosure, so callers get an object of that type
        // rather than the stored function's own result.
        return new global::Messenger.Storage.MessageStorage.IntToUnitClosure(next);
      }
    }
  }
}
