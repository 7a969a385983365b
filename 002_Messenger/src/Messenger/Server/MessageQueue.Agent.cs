/*
 * Builds outgoing queue messages and stores them, and exposes the async entry points for putting,
 * cancelling and retrying queued messages. Edit, sticker and media items are each cast to their
 * queue case and turned into a MessageEntry. Each entry copies flags from an existing entry or
 * from DialogMessageModule.defaultMessageEntry, sets the sender to self, resolves the peer from
 * the input peer and stamps the current Unix time. Edits go straight to upsertAsync, while
 * stickers and media first look up the peer's current batch and hand it to a store step. The
 * public functions only wrap their work in a delayed async, so nothing runs until the caller
 * starts it. AgentMessage is a two-case union (Init, Execute) with structural hashing.
 */
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Control;
using Microsoft.FSharp.Core;
using MtProto.Api.Scheme.Common;
using MtProto.Api.Scheme.Params;
using static Messenger.Shared.Client;
using Messenger.Shared.MessageQueue;
using Messenger.Shared.Storage;
using static Messenger.Shared.SystemTypes;
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Messenger.Core;
using static Microsoft.FSharp.Core.LanguagePrimitives;
using static Messenger.Shared.MessageQueue.QueueItemType;
using Message = MtProto.Api.Scheme.Common.Message;
using StorageMessage = Messenger.Shared.Storage.Message;
using Peer = Messenger.Shared.SystemTypes.Peer;
using Client = Messenger.Shared.Client.MessengerClient;

namespace Messenger.Server
{
  public static partial class MessageQueue
  {
    /// <summary>
    /// Requires message to be the EditMessage case, since the cast below throws for any other case.
    /// callerJob is the optional stored dialog message being edited, and self becomes the sender
    /// id.
    /// </summary>
    internal static FSharpAsync<Unit> ProcessEditMessage(
      QueueItemType message, int self, Unit unitVar)
    {
      var item = (QueueItemType.EditMessage)(object)message;
      var sendingMessage = item.Item1;
      var callerJob = item.Item2;
      // Bind pulls the MessageEntry out of callerJob through ExtractMessageEntry. If callerJob is
      // None, or the extraction yields None, the default entry supplies every copied field, so all
      // flags, Id, EditDate and the rest fall back to defaults.
      var caller =
        OptionModule.DefaultValue<MessageEntry>(
         DialogMessageModule.defaultMessageEntry,
         OptionModule.Bind<DialogMessage, MessageEntry>(
           new ExtractMessageEntry(), callerJob));
      // Null here is the None case. Media is converted only when present, and the conversion is
      // given None for its optional random id, unlike the send paths below.
      FSharpOption<MessageMedia> mediaToSend =
        sendingMessage.Media != null
          ? getMessageMediaFromInputMedia.Invoke(sendingMessage.Media.Value).Invoke(null)
          : null;
      // Id comes from the caller, so the edited entry keeps its existing message id. Date is reset
      // to now while EditDate is copied unchanged, and missing text becomes an empty string.
      Message newMessage =
        Message.NewMessageEntry(
          new MessageEntry(
            caller.Out,
            caller.Mentioned,
            caller.MediaUnread,
            caller.Silent,
            caller.Post,
            caller.FromScheduled,
            caller.Legacy,
            caller.EditHide,
            caller.Id,
            FSharpOption<int>.Some(self),
            Peer.toPeer(Peer.fromInputPeer(sendingMessage.Peer)),
            caller.FwdFrom,
            caller.ViaBotId,
            caller.ReplyToMsgId,
            Date.getUnixTimestamp(),
            OptionModule.DefaultValue<string>(
              "",
              sendingMessage.Message),
            mediaToSend,
            sendingMessage.ReplyMarkup,
            sendingMessage.Entities,
            caller.Views,
            caller.EditDate,
            caller.PostAuthor,
            caller.GroupedId,
            caller.RestrictionReason));
      DialogMessage callerMessage;
      // Without an existing dialog message, a new unsent record is keyed by sendingMessage.Id
      // widened to long. Otherwise the existing Id, RandomId and Peer are kept and the status is
      // forced back to Pending, so the edit is treated as not yet sent.
      if (callerJob == null)
        callerMessage =
          DialogMessageModule.mapUnsent(
            (long) sendingMessage.Id, newMessage);
      else
      {
        DialogMessage existing = callerJob.Value;
        callerMessage = new DialogMessage(
          existing.Id, existing.RandomId, existing.Peer,
          SentStatus.Pending, newMessage);
      }
      // Upsert runs first and the StartCompletedAsync continuation runs only after it. The
      // returned async does nothing until started.
      FSharpAsync<Unit> upsert = StorageMessage.upsertAsync(callerMessage);
      FSharpFunc<Unit, FSharpAsync<Unit>> next = new StartCompletedAsync();
      FSharpAsync<Unit> result =
        AsyncPrimitives.MakeAsync<Unit>(
          new ChainUnitAsync(upsert, next));
      return result;
    }

    /// <summary>
    /// Requires matchValue to be the MessageEntry case. Out is forced to true, and the id is the
    /// absolute value of an int read from 4 random bytes. The forward header keeps the source
    /// FromId and Date, and i must be a valid index into dates, which supplies the new entry's
    /// date.
    /// </summary>
    internal static Message SaveForwardedMessage(
      int[] dates, long toPeer, int self,
      int i, long randomId, Message matchValue, Unit unitVar)
    {
      var entry = (Message.MessageEntry)(object)matchValue;
      var caller = entry.Item;
      MessageEntry newMessage =
        new MessageEntry(
          true,
          caller.Mentioned,
          caller.MediaUnread,
          caller.Silent,
          caller.Post,
          caller.FromScheduled,
          caller.Legacy,
          caller.EditHide,
          Math.Abs(BitConverter.ToInt32(Core.Core.getRandomBytes(4), 0)),
          FSharpOption<int>.Some(self),
          Peer.toPeer(toPeer),
          FSharpOption<MessageFwdHeader>.Some(new MessageFwdHeader(
            caller.FromId, null, caller.Date,
            null, null, null, null,
            null)),
          caller.ViaBotId,
          caller.ReplyToMsgId,
          dates[i],
          caller.Message,
          caller.Media,
          caller.ReplyMarkup,
          caller.Entities,
          caller.Views,
          caller.EditDate,
          caller.PostAuthor,
          caller.GroupedId,
          caller.RestrictionReason);
      // The logger is curried over (long, int). It is fed randomId rather than the newly generated
      // message id, so the traced "id" is the caller's random id.
      FSharpFunc<long, FSharpFunc<int, Unit>> log =
        Log.kprintf<FSharpFunc<long, FSharpFunc<int, Unit>>>(
          Tag,
          new PrintfFormat<
            FSharpFunc<long, FSharpFunc<int, Unit>>, Unit,
            string, Unit, Tuple<long, int>>(
            "Saving forwarded message: id = %i date = %i"),
          Log.LogType.Trace);
      FSharpFunc<long, int>.InvokeFast<Unit>(
        new ForwardLongAction(log), randomId, newMessage.Date);
      return Message.NewMessageEntry(newMessage);
    }

    /// <summary>
    /// Requires the SendSticker case. It differs from ProcessSendMedia in resolving media through
    /// the sticker document with the random id, and in that path's closure types. Silent,
    /// ReplyToMsgId, text, markup and entities come from the request, and everything else comes
    /// from the default entry.
    /// </summary>
    internal static FSharpAsync<Unit> ProcessSendSticker(
      QueueItemType message, int self, Unit unitVar)
    {
      var item = (QueueItemType.SendSticker)(object)message;
      var sendingMessage = item.Item1;
      var stickerDoc = item.Item2;
      var caller = DialogMessageModule.defaultMessageEntry;
      var mediaToSend =
        getMessageMediaFromInputMediaWithDoc(
          stickerDoc,
          sendingMessage.Media,
          FSharpOption<long>.Some(sendingMessage.RandomId));
      // mapUnsent keys the stored record by the request's RandomId, so this record and the later
      // confirmed message can be matched by that value.
      DialogMessage newMessage =
        DialogMessageModule.mapUnsent(
          sendingMessage.RandomId,
          Message.NewMessageEntry(new MessageEntry(
            caller.Out,
            caller.Mentioned,
            caller.MediaUnread,
            sendingMessage.Silent,
            caller.Post,
            caller.FromScheduled,
            caller.Legacy,
            caller.EditHide,
            caller.Id,
            FSharpOption<int>.Some(self),
            Peer.toPeer(Peer.fromInputPeer(sendingMessage.Peer)),
            caller.FwdFrom,
            caller.ViaBotId,
            sendingMessage.ReplyToMsgId,
            Date.getUnixTimestamp(),
            sendingMessage.Message,
            mediaToSend,
            sendingMessage.ReplyMarkup,
            sendingMessage.Entities,
            caller.Views,
            caller.EditDate,
            caller.PostAuthor,
            caller.GroupedId,
            caller.RestrictionReason)));
      // Traces the stored record's id together with the whole request formatted with %A.
      FSharpFunc<long, FSharpFunc<Messages_SendMedia, Unit>> log =
        Log.kprintf<FSharpFunc<long, FSharpFunc<Messages_SendMedia, Unit>>>(
          Tag,
          new PrintfFormat<
            FSharpFunc<long, FSharpFunc<Messages_SendMedia, Unit>>, Unit,
            string, Unit, Tuple<long, Messages_SendMedia>>(
            "Saving message with id %i from sending queue and media %A"),
          Log.LogType.Trace);
      FSharpFunc<long, Messages_SendMedia>.InvokeFast<Unit>(
        new SendMediaCurried(log), newMessage.Id, sendingMessage);
      // Fetches the peer's current batch as an optional pair of longs. StoreMessageAsync receives
      // that option, so storage happens only after the lookup completes, and it also covers the
      // case where the peer has no batch.
      FSharpAsync<FSharpOption<Tuple<long, long>>>
      tag = StorageMessage.Batch.getCurrentBatchForPeer(newMessage.Peer);
      FSharpFunc<FSharpOption<Tuple<long, long>>, FSharpAsync<Unit>>
      store = new StoreMessageAsync(newMessage);
      FSharpAsync<Unit> result =
        AsyncPrimitives.MakeAsync<Unit>(
          new BindOptionIdStep(tag, store));
      return result;
    }

    /// <summary>
    /// Requires the SendMedia case. Media is converted with Some(RandomId), so the converted media
    /// is tied to the same random id that keys the unsent record.
    /// </summary>
    internal static FSharpAsync<Unit> ProcessSendMedia(
      QueueItemType message, int self, Unit unitVar)
    {
      var item = (QueueItemType.SendMedia)(object)message;
      var sendingMessage = item.Item;
      var caller = DialogMessageModule.defaultMessageEntry;
      DialogMessage newMessage =
        DialogMessageModule.mapUnsent(
          sendingMessage.RandomId,
          Message.NewMessageEntry(new MessageEntry(
            caller.Out,
            caller.Mentioned,
            caller.MediaUnread,
            sendingMessage.Silent,
            caller.Post,
            caller.FromScheduled,
            caller.Legacy,
            caller.EditHide,
            caller.Id,
            FSharpOption<int>.Some(self),
            Peer.toPeer(Peer.fromInputPeer(sendingMessage.Peer)),
            caller.FwdFrom,
            caller.ViaBotId,
            sendingMessage.ReplyToMsgId,
            Date.getUnixTimestamp(),
            sendingMessage.Message,
            getMessageMediaFromInputMedia.Invoke(sendingMessage.Media).Invoke(
              FSharpOption<long>.Some(sendingMessage.RandomId)),
            sendingMessage.ReplyMarkup,
            sendingMessage.Entities,
            caller.Views,
            caller.EditDate,
            caller.PostAuthor,
            caller.GroupedId,
            caller.RestrictionReason)));
      FSharpFunc<long, FSharpFunc<Messages_SendMedia, Unit>> log =
        Log.kprintf<FSharpFunc<long, FSharpFunc<Messages_SendMedia, Unit>>>(
          Tag,
          new PrintfFormat<
            FSharpFunc<long, FSharpFunc<Messages_SendMedia, Unit>>, Unit,
            string, Unit, Tuple<long, Messages_SendMedia>>(
            "Saving message with id %i from sending queue and media %A"),
          Log.LogType.Trace);
      FSharpFunc<long, Messages_SendMedia>.InvokeFast<Unit>(
        new SendMediaFactory(log), newMessage.Id, sendingMessage);
      // Same ordering as the sticker path: batch lookup first, then StoreMessageWithBatch receives
      // the optional batch pair for the new record.
      FSharpAsync<FSharpOption<Tuple<long, long>>>
      tag = StorageMessage.Batch.getCurrentBatchForPeer(newMessage.Peer);
      FSharpFunc<FSharpOption<Tuple<long, long>>, FSharpAsync<Unit>>
      store = new StoreMessageWithBatch(newMessage);
      FSharpAsync<Unit> result =
        AsyncPrimitives.MakeAsync<Unit>(
          new BindBatchOptionAsync(tag, store));
      return result;
    }

    /// <summary>
    /// Only builds a delayed computation. QueueItemProcessor decides what to do with the item and
    /// client when the async is actually run.
    /// </summary>
    [CompilationArgumentCounts(new int[]{ 1, 1 })]
    internal static FSharpAsync<Unit> storeQueueItemAsync<TClient>(
      QueueItemType message, TClient client)
    {
      return
        ExtraTopLevelOperators.DefaultAsyncBuilder
        .Delay<Unit>(
          new QueueItemProcessor<TClient>(message, client));
    }

    /// <summary>
    /// Returns the mailbox processor held by App.Layout.MessageMediaConverter, so every read yields
    /// that one shared agent rather than creating a new one.
    /// </summary>
    [CompilationMapping(SourceConstructFlags.Value)]
    internal static FSharpMailboxProcessor<AgentMessage> agent
    {
      get
      {
        return global::App.Layout.MessageMediaConverter.agent;
      }
    }

    /// <summary>
    /// Wraps the agent's receive loop over inbox in Delay, so the loop body is not entered until
    /// the mailbox processor starts it.
    /// </summary>
    internal static FSharpAsync<T> RunAgentLoop<T>(
      FSharpMailboxProcessor<AgentMessage> inbox, Unit _arg1)
    {
      return ExtraTopLevelOperators.DefaultAsyncBuilder.Delay<T>(new AgentLoop<T>(inbox));
    }

    /// <summary>
    /// Exposes the shared error handler from App.Layout.MessageMediaConverter as a function from
    /// Exception to unit.
    /// </summary>
    [CompilationMapping(SourceConstructFlags.Value)]
    internal static FSharpFunc<Exception, Unit> AgentErrorHandler
    {
      get
      {
        return global::App.Layout.MessageMediaConverter.AgentErrorHandler;
      }
    }

    /// <summary>
    /// Delayed enqueue of an arbitrary queue item for the given client. Work happens inside
    /// EnqueueMessageAsync once the async is started.
    /// </summary>
    [CompilationArgumentCounts(new int[]{ 1, 1 })]
    public static FSharpAsync<Unit> putAsync(
      QueueItemType message, Client client)
    {
      return ExtraTopLevelOperators.DefaultAsyncBuilder.Delay<Unit>(
        new EnqueueMessageAsync(message, client));
    }

    /// <summary>
    /// startFn is curried: it takes an int and a unit callback and yields an async bool. The store
    /// flag is passed through unchanged to EnqueueSendMessageAsync.
    /// </summary>
    [CompilationArgumentCounts(new int[]{ 1, 1, 1, 1 })]
    public static FSharpAsync<Unit> putSync(
      Messages_SendMessage msg, Client client,
      FSharpFunc<int, FSharpFunc<FSharpFunc<Unit, Unit>, FSharpAsync<bool>>>
      startFn, bool store)
    {
      return ExtraTopLevelOperators.DefaultAsyncBuilder.Delay<Unit>(
        new EnqueueSendMessageAsync(msg, client, startFn, store));
    }

    /// <summary>
    /// Carries a target peer id, an optional message id, a random id and text, plus the same
    /// startFn shape as putSync. SendMessageToPeerId performs the work when the async runs.
    /// </summary>
    [CompilationArgumentCounts(new int[]{ 1, 1, 1, 1, 1, 1 })]
    public static FSharpAsync<Unit> putReplyMessageSync(
      long peerId,
      FSharpOption<int> msgId,
      long rndId, string msgTxt, Client client,
      FSharpFunc<int, FSharpFunc<FSharpFunc<Unit, Unit>, FSharpAsync<bool>>>
      startFn)
    {
      return ExtraTopLevelOperators.DefaultAsyncBuilder.Delay<Unit>(
        new SendMessageToPeerId(
          peerId, msgId, rndId, msgTxt, client, startFn));
    }

    /// <summary>
    /// Cancellation by id, deferred until the returned async is started.
    /// </summary>
    public static FSharpAsync<Unit> cancelAsync(long id)
    {
      return
        ExtraTopLevelOperators.DefaultAsyncBuilder.Delay<Unit>(
          new CancelMessageAsync(id));
    }

    /// <summary>
    /// Same deferred pattern, handled by CancelFailedMessageAsync.
    /// </summary>
    public static FSharpAsync<Unit> cancelFailedAsync(long msgId)
    {
      return
        ExtraTopLevelOperators.DefaultAsyncBuilder.Delay<Unit>(
          new CancelFailedMessageAsync(msgId));
    }

    /// <summary>
    /// Deferred retry of the message with msgId through RetryMessageAsync.
    /// </summary>
    public static FSharpAsync<Unit> retryMessageAsync(long msgId)
    {
      return
        ExtraTopLevelOperators.DefaultAsyncBuilder.Delay<Unit>(
          new RetryMessageAsync(msgId));
    }

    [Serializable]
    [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
    [DebuggerDisplay("{__DebugDisplay(),nq}")]
    [CompilationMapping(
       SourceConstructFlags.SumType | SourceConstructFlags.NonPublicRepresentation)]
    internal abstract partial class AgentMessage :
      IEquatable<AgentMessage>, IStructuralEquatable
    {
      /// <summary>
      /// The internal constructor means cases are made through NewInit and NewExecute.
      /// </summary>
      [DebuggerNonUserCode]
      internal AgentMessage()
      {
      }
      [CompilationMapping(SourceConstructFlags.UnionCase, 0)]
      internal static AgentMessage NewInit(Client item)
      {
        return new Init(item);
      }
      [DebuggerNonUserCode]
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal bool IsInit
      {
        [DebuggerNonUserCode]
        get
        {
          return this is Init;
        }
      }
      [CompilationMapping(SourceConstructFlags.UnionCase, 1)]
      internal static AgentMessage NewExecute(
        long item1, Client item2)
      {
        return new Execute(item1, item2);
      }
      [DebuggerNonUserCode]
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal bool IsExecute
      {
        [DebuggerNonUserCode]
        get
        {
          return this is Execute;
        }
      }
      /// <summary>
      /// Numeric case index: 1 for Execute, and 0 for every other instance, which in practice is
      /// Init.
      /// </summary>
      [DebuggerNonUserCode]
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal int Tag
      {
        [DebuggerNonUserCode]
        get
        {
          int r;
          if (this is Execute)
            r = 1;
          else
            r = 0;
          return r;
        }
      }
      [SpecialName]
      [DebuggerNonUserCode]
      internal object __DebugDisplay()
      {
        // Debugger display text, printed with %+A limited by the 0.8 width and precision settings.
        var clo =
          ExtraTopLevelOperators
            .PrintFormatToString<FSharpFunc<AgentMessage, string>>(
              new PrintfFormat<
                FSharpFunc<MessageQueue.AgentMessage, string>, Unit,
                string, string>("%+0.8A"));
        return clo.Invoke(this);
      }
      public override string ToString()
      {
        var clo =
          ExtraTopLevelOperators
            .PrintFormatToString<FSharpFunc<AgentMessage, string>>(
              new PrintfFormat<
                FSharpFunc<MessageQueue.AgentMessage, string>, Unit, string,
                string, AgentMessage>("%+A"));
        return clo.Invoke(this);
      }
      /// <summary>
      /// Seeds num with the case index and folds each field into it with shifts and a constant. For
      /// Execute, the client is hashed first, then the long id is folded by XORing its low and high
      /// 32-bit halves; for example, 0x1_0000_0002 gives 2 ^ 1 = 3.
      /// </summary>
      public int GetHashCode(IEqualityComparer comp)
      {
        if (this != null)
        {
          int num = 0;
          Init s;
          if ((object) this is Init)
          {
            s = (Init)(object) this;
            num = 0;
            num = -1640531527 +
              (HashCompare.GenericHashWithComparerIntrinsic(
                comp, s.item) + ((num << 6) + (num >> 2)));
            return num;
          }
          Execute s1 = (Execute)(object)this;
          num = 1;
          num = -1640531527 +
            (HashCompare.GenericHashWithComparerIntrinsic(
              comp, s1.item2) + ((num << 6) + (num >> 2)));
          num = -1640531527 +
            (((int) s1.item1) ^ (int) (s1.item1 >> 32)) +
            ((num << 6) + (num >> 2));
          return num;
        }
        return 0;
      }
      /// <summary>
      /// Routes plain hashing through the generic equality comparer, so field hashes follow F#
      /// structural rules.
      /// </summary>
      public sealed override int GetHashCode()
      {
        return GetHashCode(LanguagePrimitives.GenericEqualityComparer);
      }
    }
  }
}
