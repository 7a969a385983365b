/*
 * Builds the asynchronous init message for a chat page and saves the scroll focus when the page is
 * left, using F# function objects that the async primitives chain together. FetchPeerMessageAsync
 * looks up a peer title for an id derived from Config.Current.SelfId. BindPeerMessage then passes
 * that result to PeerMessageResolver, which picks a display name. Depending on which Peer helper
 * recognises peerId, the resolver loads a channel, chat or user entry, or falls back to an Unknown
 * init message. LeaveChatPage reads the list's scroll state and finds the message at the visible
 * index; only if it is a sent message of tag 0 or 1 does it start a detached async that logs and
 * stores the focus. The remaining classes are small UI setters, a draft factory, and curried
 * wrappers used by the logging call.
 */
namespace Messenger.ChatPage {
  public static partial class ChatPage {
    /// <summary>
    /// Async body that delivers a precomputed Message straight to the continuation's success
    /// handler, so the fallback path in PeerMessageResolver still returns an FSharpAsync while
    /// awaiting nothing.
    /// </summary>
    [System.Serializable]
    internal sealed class ReturnMessageSuccess : Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Control.AsyncActivation<Messenger.ChatPage.Model.Message>,Microsoft.FSharp.Control.AsyncReturn>  {
      [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
      public Messenger.ChatPage.Model.Message value;
      [System.Diagnostics.DebuggerNonUserCode()]
      internal ReturnMessageSuccess(Messenger.ChatPage.Model.Message value) {
        this.value = value;
      }
      public override Microsoft.FSharp.Control.AsyncReturn Invoke(Microsoft.FSharp.Control.AsyncActivation<Messenger.ChatPage.Model.Message> ctxt) {
        return ctxt.OnSuccess(value);
      }
    }
    /// <summary>
    /// Continuation that turns the optional peer title into the page's init Message. Its fields
    /// hold the peerId, timer and uniqueVoiceKey captured by FetchPeerMessageAsync, so the chat and
    /// user branches can pass the timer and key on.
    /// </summary>
    [System.Serializable]
    internal sealed class PeerMessageResolver : Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Core.FSharpOption<System.Tuple<long,Messenger.Shared.Storage.Types.PeerTitle>>,Microsoft.FSharp.Control.FSharpAsync<Messenger.ChatPage.Model.Message>>  {
      [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
      public long peerId;
      [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
      public System.Timers.Timer timer;
      [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
      public System.String uniqueVoiceKey;
      [System.Diagnostics.DebuggerNonUserCode()]
      internal PeerMessageResolver(long peerId, System.Timers.Timer timer, System.String uniqueVoiceKey) {
        this.peerId = peerId;
        this.timer = timer;
        this.uniqueVoiceKey = uniqueVoiceKey;
      }
      public override Microsoft.FSharp.Control.FSharpAsync<Messenger.ChatPage.Model.Message> Invoke(Microsoft.FSharp.Core.FSharpOption<System.Tuple<long,Messenger.Shared.Storage.Types.PeerTitle>> _arg8) {
        string a;
        Microsoft.FSharp.Core.FSharpOption<System.Tuple<long,Messenger.Shared.Storage.Types.PeerTitle>> b;
        Messenger.Shared.Storage.Types.PeerTitle c;
        string r;
        // FSharpOption represents None as null, so a missing title yields the localized
        // unknown-user text. Otherwise the PeerTitle's Fullname is used, and the long in Item1 is
        // ignored.
        if(((object)_arg8) == (null)) {
          r = global::Localization.Resources.Common_UnknownUser;
        } else {
          b = _arg8;
          c = b.Value.Item2;
          r = c.Fullname;
        }
        a = r;
        // The three Peer helpers are tried in this order, and the first one that returns Some
        // decides the branch. If more than one could match peerId, channel wins over chat and chat
        // wins over user; each helper supplies the int id used for the storage lookup.
        Microsoft.FSharp.Core.FSharpOption<int> d = Messenger.Shared.SystemTypes.Peer.__nf02c169b6608f9c0a7eba17e(peerId);
        int e;
        Microsoft.FSharp.Control.FSharpAsync<Microsoft.FSharp.Core.FSharpOption<MtProto.Api.Scheme.Common.Channel>> f;
        Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Core.FSharpOption<MtProto.Api.Scheme.Common.Channel>,Microsoft.FSharp.Control.FSharpAsync<Messenger.ChatPage.Model.Message>> g;
        if((object)d != null) {
           e = d.Value;
           f = Messenger.Shared.Storage.Channel.getAsync(e);
           // The channel binder receives only the display name; timer and uniqueVoiceKey are not
           // passed on this branch.
           g = new ChatPage.ChannelInitBinder(a);
          return Microsoft.FSharp.Control.AsyncPrimitives.MakeAsync<Messenger.ChatPage.Model.Message>(new ChatPage.BindChannelOption(f, g));
        };
        Microsoft.FSharp.Core.FSharpOption<int> h = Messenger.Shared.SystemTypes.Peer.__n931bb28792945b44698b9c2c(peerId);
        Microsoft.FSharp.Control.FSharpAsync<Microsoft.FSharp.Core.FSharpOption<MtProto.Api.Scheme.Common.ChatEntry>> i;
        Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Core.FSharpOption<MtProto.Api.Scheme.Common.ChatEntry>,Microsoft.FSharp.Control.FSharpAsync<Messenger.ChatPage.Model.Message>> k;
        if((object)h != null) {
           e = h.Value;
           i = Messenger.Shared.Storage.Chat.getAsync(e);
           // Chat and user branches both hand timer, uniqueVoiceKey and the display name to their
           // binders, and each is wrapped so the storage lookup runs only when the returned async
           // is awaited.
           k = new ChatPage.ChatInitBinder(timer, uniqueVoiceKey, a);
          return Microsoft.FSharp.Control.AsyncPrimitives.MakeAsync<Messenger.ChatPage.Model.Message>(new ChatPage.BindChatEntryOption(i, k));
        };
        Microsoft.FSharp.Core.FSharpOption<int> m = Messenger.Shared.SystemTypes.Peer.__n6d65a289540a1265b1b8f8af(peerId);
        Microsoft.FSharp.Control.FSharpAsync<Microsoft.FSharp.Core.FSharpOption<MtProto.Api.Scheme.Common.UserEntry>> n;
        Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Core.FSharpOption<MtProto.Api.Scheme.Common.UserEntry>,Microsoft.FSharp.Control.FSharpAsync<Messenger.ChatPage.Model.Message>> o;
        if((object)m != null) {
           e = m.Value;
           n = Messenger.Shared.Storage.User.getAsync(e);
           o = new ChatPage.UserInitBinder(timer, uniqueVoiceKey, a);
          return Microsoft.FSharp.Control.AsyncPrimitives.MakeAsync<Messenger.ChatPage.Model.Message>(new ChatPage.BindUserEntryOption(n, o));
        };
        // Reached only when no helper recognised peerId. It builds an Init message from
        // Info.Unknown, an empty string, null and the display name, and wraps it in
        // ReturnMessageSuccess so the return type stays FSharpAsync.
        Messenger.ChatPage.Model.Message p = Messenger.ChatPage.Model.Message.NewInit(Messenger.Models.ChatPage.Info.Unknown, System.String.Empty, null, a);
        return Microsoft.FSharp.Control.AsyncPrimitives.MakeAsync<Messenger.ChatPage.Model.Message>(new ChatPage.ReturnMessageSuccess(p));
      }
    }
    /// <summary>
    /// Async body that runs the title lookup and feeds its result to the binder through
    /// AsyncPrimitives.Bind, linking FetchPeerMessageAsync to PeerMessageResolver.
    /// </summary>
    [System.Serializable]
    internal sealed class BindPeerMessage : Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Control.AsyncActivation<Messenger.ChatPage.Model.Message>,Microsoft.FSharp.Control.AsyncReturn>  {
      [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
      public Microsoft.FSharp.Control.FSharpAsync<Microsoft.FSharp.Core.FSharpOption<System.Tuple<long,Messenger.Shared.Storage.Types.PeerTitle>>> computation;
      [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
      public Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Core.FSharpOption<System.Tuple<long,Messenger.Shared.Storage.Types.PeerTitle>>,Microsoft.FSharp.Control.FSharpAsync<Messenger.ChatPage.Model.Message>> binder;
      [System.Diagnostics.DebuggerNonUserCode()]
      internal BindPeerMessage(Microsoft.FSharp.Control.FSharpAsync<Microsoft.FSharp.Core.FSharpOption<System.Tuple<long,Messenger.Shared.Storage.Types.PeerTitle>>> computation, Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Core.FSharpOption<System.Tuple<long,Messenger.Shared.Storage.Types.PeerTitle>>,Microsoft.FSharp.Control.FSharpAsync<Messenger.ChatPage.Model.Message>> binder) {
        this.computation = computation;
        this.binder = binder;
      }
      public override Microsoft.FSharp.Control.AsyncReturn Invoke(Microsoft.FSharp.Control.AsyncActivation<Messenger.ChatPage.Model.Message> ctxt) {
        return Microsoft.FSharp.Control.AsyncPrimitives.Bind<Messenger.ChatPage.Model.Message,Microsoft.FSharp.Core.FSharpOption<System.Tuple<long,Messenger.Shared.Storage.Types.PeerTitle>>>(ctxt, computation, binder);
      }
    }
    /// <summary>
    /// Entry point of the init flow. It takes unit, and the lookup and resolver chain is built only
    /// when Invoke is called.
    /// </summary>
    [System.Serializable]
    internal sealed class FetchPeerMessageAsync : Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Core.Unit,Microsoft.FSharp.Control.FSharpAsync<Messenger.ChatPage.Model.Message>>  {
      [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
      public long peerId;
      [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
      public System.Timers.Timer timer;
      [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
      public System.String uniqueVoiceKey;
      [System.Diagnostics.DebuggerNonUserCode()]
      internal FetchPeerMessageAsync(long peerId, System.Timers.Timer timer, System.String uniqueVoiceKey) {
        this.peerId = peerId;
        this.timer = timer;
        this.uniqueVoiceKey = uniqueVoiceKey;
      }
      public override Microsoft.FSharp.Control.FSharpAsync<Messenger.ChatPage.Model.Message> Invoke(Microsoft.FSharp.Core.Unit unitVar) {
        ChatPage.TryFirstPeerTitle d = new ChatPage.TryFirstPeerTitle();
        Microsoft.FSharp.Control.FSharpAsync<Microsoft.FSharp.Core.FSharpOption<System.Tuple<long,Messenger.Shared.Storage.Types.PeerTitle>>> a;
        // The title lookup is keyed on SelfId, not on peerId. The int is sign-extended to long and
        // ORed with 4294967296, which sets bit 32: SelfId 5 gives 4294967301. A negative SelfId
        // already has that bit set, so -1 stays -1.
        int b = Messenger.Shared.Config.Current.SelfId;
        // getTitlesAsync is given a one-element list and returns a list. Async.map with
        // TryFirstPeerTitle turns that list into the option the resolver expects.
        a = global::Async.map<Microsoft.FSharp.Collections.FSharpList<System.Tuple<long,Messenger.Shared.Storage.Types.PeerTitle>>,Microsoft.FSharp.Core.FSharpOption<System.Tuple<long,Messenger.Shared.Storage.Types.PeerTitle>>>(d, Messenger.Shared.Storage.PeerData.getTitlesAsync((Microsoft.FSharp.Collections.FSharpList<long>.Cons((b) | (4294967296L), Microsoft.FSharp.Collections.FSharpList<long>.Empty))));
        // The resolver receives peerId, timer and uniqueVoiceKey unchanged; the title option from
        // the lookup above is the only value produced here.
        Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Core.FSharpOption<System.Tuple<long,Messenger.Shared.Storage.Types.PeerTitle>>,Microsoft.FSharp.Control.FSharpAsync<Messenger.ChatPage.Model.Message>> c = new ChatPage.PeerMessageResolver(peerId, timer, uniqueVoiceKey);
        return Microsoft.FSharp.Control.AsyncPrimitives.MakeAsync<Messenger.ChatPage.Model.Message>(new ChatPage.BindPeerMessage(a, c));
      }
    }
    /// <summary>
    /// Builds a DraftMessageEntry from true, null, an empty string, null and the current Unix
    /// timestamp. The clock is read on every call, so entries made at different times differ only
    /// in that last argument.
    /// </summary>
    [System.Serializable]
    internal sealed class DraftMessageFactory : Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Core.Unit,MtProto.Api.Scheme.Common.DraftMessageEntry>  {
      [System.Diagnostics.DebuggerNonUserCode()]
      internal DraftMessageFactory() {
      }
      public override MtProto.Api.Scheme.Common.DraftMessageEntry Invoke(Microsoft.FSharp.Core.Unit unitVar0) {
        return new MtProto.Api.Scheme.Common.DraftMessageEntry(true, null, System.String.Empty, null, Date.getUnixTimestamp());
      }
    }
    /// <summary>
    /// Innermost stage of the curried logger wrapper: it forwards the double to the callback and
    /// returns its unit result.
    /// </summary>
    [System.Serializable]
    internal sealed class DoubleAction : Microsoft.FSharp.Core.FSharpFunc<System.Double,Microsoft.FSharp.Core.Unit>  {
      [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
      public Microsoft.FSharp.Core.FSharpFunc<System.Double,Microsoft.FSharp.Core.Unit> Callback;
      [System.Diagnostics.DebuggerNonUserCode()]
      internal DoubleAction(Microsoft.FSharp.Core.FSharpFunc<System.Double,Microsoft.FSharp.Core.Unit> callback) {
        this.Callback = callback;
      }
      public override Microsoft.FSharp.Core.Unit Invoke(double arg40) {
        return Callback.Invoke(arg40);
      }
    }
    /// <summary>
    /// Middle stage: it applies the second long to the partially applied callback and wraps the
    /// returned function in DoubleAction.
    /// </summary>
    [System.Serializable]
    internal sealed class LongToDoubleAction : Microsoft.FSharp.Core.FSharpFunc<System.Int64,Microsoft.FSharp.Core.FSharpFunc<System.Double,Microsoft.FSharp.Core.Unit>>  {
      [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
      public Microsoft.FSharp.Core.FSharpFunc<System.Int64,Microsoft.FSharp.Core.FSharpFunc<System.Double,Microsoft.FSharp.Core.Unit>> PartialCallback;
      [System.Diagnostics.DebuggerNonUserCode()]
      internal LongToDoubleAction(Microsoft.FSharp.Core.FSharpFunc<System.Int64,Microsoft.FSharp.Core.FSharpFunc<System.Double,Microsoft.FSharp.Core.Unit>> partialCallback) {
        this.PartialCallback = partialCallback;
      }
      public override Microsoft.FSharp.Core.FSharpFunc<System.Double,Microsoft.FSharp.Core.Unit> Invoke(long arg30) {
        Microsoft.FSharp.Core.FSharpFunc<System.Double,Microsoft.FSharp.Core.Unit> a = PartialCallback.Invoke(arg30);
        return new ChatPage.DoubleAction(a);
      }
    }
    /// <summary>
    /// Outer stage of a three-level wrapper around the kprintf result, so the logger can be applied
    /// as long, then long, then double. Each stage applies one argument and re-wraps the rest, and
    /// the logger runs only once the double is supplied.
    /// </summary>
    [System.Serializable]
    internal sealed class LongLongToDoubleAction : Microsoft.FSharp.Core.FSharpFunc<System.Int64,Microsoft.FSharp.Core.FSharpFunc<System.Int64,Microsoft.FSharp.Core.FSharpFunc<System.Double,Microsoft.FSharp.Core.Unit>>>  {
      [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
      public Microsoft.FSharp.Core.FSharpFunc<System.Int64,Microsoft.FSharp.Core.FSharpFunc<System.Int64,Microsoft.FSharp.Core.FSharpFunc<System.Double,Microsoft.FSharp.Core.Unit>>> OuterCallback;
      [System.Diagnostics.DebuggerNonUserCode()]
      internal LongLongToDoubleAction(Microsoft.FSharp.Core.FSharpFunc<System.Int64,Microsoft.FSharp.Core.FSharpFunc<System.Int64,Microsoft.FSharp.Core.FSharpFunc<System.Double,Microsoft.FSharp.Core.Unit>>> outerCallback) {
        this.OuterCallback = outerCallback;
      }
      public override Microsoft.FSharp.Core.FSharpFunc<System.Int64,Microsoft.FSharp.Core.FSharpFunc<System.Double,Microsoft.FSharp.Core.Unit>> Invoke(long arg20) {
        Microsoft.FSharp.Core.FSharpFunc<System.Int64,Microsoft.FSharp.Core.FSharpFunc<System.Double,Microsoft.FSharp.Core.Unit>> a = OuterCallback.Invoke(arg20);
        return new ChatPage.LongToDoubleAction(a);
      }
    }
    /// <summary>
    /// Async body that succeeds at once with unit, represented as null; it is the trivial return
    /// after setFocusAsync.
    /// </summary>
    [System.Serializable]
    internal sealed class CompleteUnitAsync : Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Control.AsyncActivation<Microsoft.FSharp.Core.Unit>,Microsoft.FSharp.Control.AsyncReturn>  {
      [System.Diagnostics.DebuggerNonUserCode()]
      internal CompleteUnitAsync() {
      }
      public override Microsoft.FSharp.Control.AsyncReturn Invoke(Microsoft.FSharp.Control.AsyncActivation<Microsoft.FSharp.Core.Unit> ctxt) {
        return ctxt.OnSuccess(null);
      }
    }
    /// <summary>
    /// Binder that ignores the previous unit result and returns the completed async, so the chain
    /// ends right after the awaited step.
    /// </summary>
    [System.Serializable]
    internal sealed class UnitToUnitAsync : Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Core.Unit,Microsoft.FSharp.Control.FSharpAsync<Microsoft.FSharp.Core.Unit>>  {
      [System.Diagnostics.DebuggerNonUserCode()]
      internal UnitToUnitAsync() {
      }
      public override Microsoft.FSharp.Control.FSharpAsync<Microsoft.FSharp.Core.Unit> Invoke(Microsoft.FSharp.Core.Unit _arg1) {
        return Microsoft.FSharp.Control.AsyncPrimitives.MakeAsync<Microsoft.FSharp.Core.Unit>(new ChatPage.CompleteUnitAsync());
      }
    }
    /// <summary>
    /// Sequences a unit async with a unit binder. Paired with UnitToUnitAsync, it awaits the
    /// computation and then finishes.
    /// </summary>
    [System.Serializable]
    internal sealed class BindUnitAsync : Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Control.AsyncActivation<Microsoft.FSharp.Core.Unit>,Microsoft.FSharp.Control.AsyncReturn>  {
      [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
      public Microsoft.FSharp.Control.FSharpAsync<Microsoft.FSharp.Core.Unit> computation;
      [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
      public Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Core.Unit,Microsoft.FSharp.Control.FSharpAsync<Microsoft.FSharp.Core.Unit>> binder;
      [System.Diagnostics.DebuggerNonUserCode()]
      internal BindUnitAsync(Microsoft.FSharp.Control.FSharpAsync<Microsoft.FSharp.Core.Unit> computation, Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Core.Unit,Microsoft.FSharp.Control.FSharpAsync<Microsoft.FSharp.Core.Unit>> binder) {
        this.computation = computation;
        this.binder = binder;
      }
      public override Microsoft.FSharp.Control.AsyncReturn Invoke(Microsoft.FSharp.Control.AsyncActivation<Microsoft.FSharp.Core.Unit> ctxt) {
        return Microsoft.FSharp.Control.AsyncPrimitives.Bind<Microsoft.FSharp.Core.Unit,Microsoft.FSharp.Core.Unit>(ctxt, computation, binder);
      }
    }
    /// <summary>
    /// Delayed body run by the async that SaveFocusOnMessage starts. It writes a trace with the
    /// peer id, message id and offset, then awaits setFocusAsync.
    /// </summary>
    [System.Serializable]
    internal sealed class SaveFocusAsyncBody : Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Core.Unit,Microsoft.FSharp.Control.FSharpAsync<Microsoft.FSharp.Core.Unit>>  {
      public Messenger.Models.ChatPage.Model model;
      public Messenger.Xamarin.FastList.FastListScrollState state;
      public long msgId;
      [System.Diagnostics.DebuggerNonUserCode()]
      internal SaveFocusAsyncBody(Messenger.Models.ChatPage.Model model, Messenger.Xamarin.FastList.FastListScrollState state, long msgId) {
        this.model = model;
        this.state = state;
        this.msgId = msgId;
      }
      public override Microsoft.FSharp.Control.FSharpAsync<Microsoft.FSharp.Core.Unit> Invoke(Microsoft.FSharp.Core.Unit unitVar) {
        // The offset is read once here and reused by both the log call and the save call.
        double a = state.Offset;
        // A format with three %A placeholders makes kprintf return a curried long -> long ->
        // double function, which is wrapped in LongLongToDoubleAction before use.
        Microsoft.FSharp.Core.FSharpFunc<System.Int64,Microsoft.FSharp.Core.FSharpFunc<System.Int64,Microsoft.FSharp.Core.FSharpFunc<System.Double,Microsoft.FSharp.Core.Unit>>> b = Log.kprintf<Microsoft.FSharp.Core.FSharpFunc<System.Int64,Microsoft.FSharp.Core.FSharpFunc<System.Int64,Microsoft.FSharp.Core.FSharpFunc<System.Double,Microsoft.FSharp.Core.Unit>>>>(ChatPage.Tag, new Microsoft.FSharp.Core.PrintfFormat<Microsoft.FSharp.Core.FSharpFunc<System.Int64,Microsoft.FSharp.Core.FSharpFunc<System.Int64,Microsoft.FSharp.Core.FSharpFunc<System.Double,Microsoft.FSharp.Core.Unit>>>,Microsoft.FSharp.Core.Unit,System.String,Microsoft.FSharp.Core.Unit,System.Tuple<System.Int64,System.Int64,System.Double>>("Leaving page save %A %A %A"), Log.LogType.Trace);
        Microsoft.FSharp.Core.FSharpFunc<System.Int64,Microsoft.FSharp.Core.FSharpFunc<System.Int64,Microsoft.FSharp.Core.FSharpFunc<System.Double,Microsoft.FSharp.Core.Unit>>> c = new ChatPage.LongLongToDoubleAction(b);
        // InvokeFast applies the peer id, msgId and offset in one call. This trace is written
        // before setFocusAsync is created, so it appears even if saving never completes.
        Microsoft.FSharp.Core.FSharpFunc<System.Int64,System.Int64>.InvokeFast<System.Double,Microsoft.FSharp.Core.Unit>(c, model.peerInfo.Id, msgId, a);
        // The saved state is the peer id, the message id, the same state.Offset value that was
        // logged, and model.onTop.
        Microsoft.FSharp.Control.FSharpAsync<Microsoft.FSharp.Core.Unit> e = Messenger.Shared.Storage.PeerInfo.setFocusAsync((model.peerInfo.Id), msgId, a, model.onTop);
        // Binding the save to UnitToUnitAsync means the returned async finishes only after
        // setFocusAsync has completed.
        Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Core.Unit,Microsoft.FSharp.Control.FSharpAsync<Microsoft.FSharp.Core.Unit>> f = new ChatPage.UnitToUnitAsync();
        return Microsoft.FSharp.Control.AsyncPrimitives.MakeAsync<Microsoft.FSharp.Core.Unit>(new ChatPage.BindUnitAsync(e, f));
      }
    }
    /// <summary>
    /// Receives the id of the focused sent message and starts a detached save for it, together with
    /// the model and scroll state captured when leaving.
    /// </summary>
    [System.Serializable]
    internal sealed class SaveFocusOnMessage : Microsoft.FSharp.Core.FSharpFunc<System.Int64,Microsoft.FSharp.Core.Unit>  {
      public Messenger.Models.ChatPage.Model model;
      public Messenger.Xamarin.FastList.FastListScrollState state;
      [System.Diagnostics.DebuggerNonUserCode()]
      internal SaveFocusOnMessage(Messenger.Models.ChatPage.Model model, Messenger.Xamarin.FastList.FastListScrollState state) {
        this.model = model;
        this.state = state;
      }
      public override Microsoft.FSharp.Core.Unit Invoke(long msgId) {
        // Delay defers building the body until the async starts. The offset read, the log and the
        // storage call therefore happen inside the started async, not in the caller.
        Microsoft.FSharp.Control.FSharpAsync<Microsoft.FSharp.Core.Unit> a = Microsoft.FSharp.Core.ExtraTopLevelOperators.DefaultAsyncBuilder.Delay<Microsoft.FSharp.Core.Unit>(new ChatPage.SaveFocusAsyncBody(model, state, msgId));
        // Start is passed a null cancellation token, so it uses the default token and returns
        // immediately; Invoke does not wait for the save to finish.
        Microsoft.FSharp.Control.FSharpAsync.Start(a, null);
        return null;
      }
    }
    /// <summary>
    /// Maps a chat message to Some id only for union cases with tag 0 or 1 whose Sent flag is true.
    /// Every other case, and any unsent message, gives None, and None stops the save in
    /// LeaveChatPage.
    /// </summary>
    [System.Serializable]
    internal sealed class ChatMessageToSentId : Microsoft.FSharp.Core.FSharpFunc<Messenger.Models.ChatPage.ChatMessage,Microsoft.FSharp.Core.FSharpOption<long>>  {
      [System.Diagnostics.DebuggerNonUserCode()]
      internal ChatMessageToSentId() {
      }
      public override Microsoft.FSharp.Core.FSharpOption<long> Invoke(Messenger.Models.ChatPage.ChatMessage msg) {
        switch(msg.Tag) {
          case 0 :
          case 1 : {
            if(msg.Sent) {
              return Microsoft.FSharp.Core.FSharpOption<long>.Some(msg.Id);
            }
            return null;
          }
          default : {
            return null;
          }
        }
      }
    }
    /// <summary>
    /// Called with the chat list view when the page is left. It decides from the visible message
    /// whether focus is saved.
    /// </summary>
    [System.Serializable]
    internal sealed class LeaveChatPage : Microsoft.FSharp.Core.FSharpFunc<Messenger.Xamarin.FastList.FastListView,Microsoft.FSharp.Core.Unit>  {
      public Messenger.Models.ChatPage.Model model;
      [System.Diagnostics.DebuggerNonUserCode()]
      internal LeaveChatPage(Messenger.Models.ChatPage.Model model) {
        this.model = model;
      }
      public override Microsoft.FSharp.Core.Unit Invoke(Messenger.Xamarin.FastList.FastListView chatsView) {
        // The scroll state is read once, and that same snapshot is used for the log, the message
        // lookup by Index and the offset that gets saved.
        Messenger.Xamarin.FastList.FastListScrollState a = chatsView.Interface.CurrentScrollState;
        Log.kprintf<Microsoft.FSharp.Core.FSharpFunc<Messenger.Xamarin.FastList.FastListScrollState,Microsoft.FSharp.Core.Unit>>(ChatPage.Tag, new Microsoft.FSharp.Core.PrintfFormat<Microsoft.FSharp.Core.FSharpFunc<Messenger.Xamarin.FastList.FastListScrollState,Microsoft.FSharp.Core.Unit>,Microsoft.FSharp.Core.Unit,System.String,Microsoft.FSharp.Core.Unit,Messenger.Xamarin.FastList.FastListScrollState>("Leaving page with state %A"), Log.LogType.Trace).Invoke(a);
        // messages.Item(Index) yields an option. Bind with ChatMessageToSentId keeps only a sent
        // message's id, and Iterate starts the save only for Some, so an empty lookup or an unsent
        // message saves nothing. For example, if Index 3 holds a sent message with Id 120, a save
        // starts for msgId 120 at the captured offset.
        Microsoft.FSharp.Core.OptionModule.Iterate<System.Int64>(new ChatPage.SaveFocusOnMessage(model, a), Microsoft.FSharp.Core.OptionModule.Bind<Messenger.Models.ChatPage.ChatMessage,System.Int64>(new ChatPage.ChatMessageToSentId(), model.messages.Item((a.Index)))); 
        return null;
      }
    }
    /// <summary>
    /// Sets WidthRequest to 48 + (48 + 8) = 104 and Opacity to 1, making the grid fully opaque.
    /// </summary>
    [System.Serializable]
    internal sealed class GridSizeSetter : Microsoft.FSharp.Core.FSharpFunc<global::Xamarin.Forms.Grid,Microsoft.FSharp.Core.Unit>  {
      [System.Diagnostics.DebuggerNonUserCode()]
      internal GridSizeSetter() {
      }
      public override Microsoft.FSharp.Core.Unit Invoke(global::Xamarin.Forms.Grid x) {
        x.WidthRequest = 48 + (48 + 8);
        x.Opacity = 1;
        return null;
      }
    }
    /// <summary>
    /// Shifts the view horizontally by ChatPage.halfOfScreenSize, reading the value on each call.
    /// </summary>
    [System.Serializable]
    internal sealed class TranslationSetter : Microsoft.FSharp.Core.FSharpFunc<global::Xamarin.Forms.ContentView,Microsoft.FSharp.Core.Unit>  {
      [System.Diagnostics.DebuggerNonUserCode()]
      internal TranslationSetter() {
      }
      public override Microsoft.FSharp.Core.Unit Invoke(global::Xamarin.Forms.ContentView x) {
        x.TranslationX = ChatPage.halfOfScreenSize;
        return null;
      }
    }
    /// <summary>
    /// Removes input focus from the text editor, with a separate path for iOS.
    /// </summary>
    [System.Serializable]
    internal sealed class ResignFirstResponderAction : Microsoft.FSharp.Core.FSharpFunc<Messenger.Xamarin.TextEditor.TextEditorView,Microsoft.FSharp.Core.Unit>  {
      [System.Diagnostics.DebuggerNonUserCode()]
      internal ResignFirstResponderAction() {
      }
      public override Microsoft.FSharp.Core.Unit Invoke(Messenger.Xamarin.TextEditor.TextEditorView inputRef) {
        // On iOS, the System.Action stored in the editor's ResignFirstResponderProperty is cast
        // and invoked. On other platforms, the standard Xamarin.Forms Unfocus is used instead.
        if(Runtime.isiOS) {
          ((System.Action)(inputRef.GetValue(Messenger.Xamarin.TextEditor.TextEditorModule.ResignFirstResponderProperty))).Invoke();
        } else {
          inputRef.Unfocus();
        };
        return null;
      }
    }
  }
}
