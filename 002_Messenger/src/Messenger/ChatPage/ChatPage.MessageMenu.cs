/*
 * Turns a choice from a chat message's context menu into an optional page Message, delivered as an
 * F# async of option. ChatMessageActionHandler.Invoke compares the chosen text with localized
 * resource strings. Select, DeleteForMe and DeleteForEveryone complete at once with a Message
 * built from the chat message the menu was opened for. Edit hands off to ResolveReplyMessageAsync,
 * and any other text goes to otherMenuChoice. The other classes are F# function objects that build
 * asyncs by hand: thunks taking unit start a lookup of the stored message by Id, Bind classes run
 * a first async and feed its result to a binder, and continuation classes end an async by passing
 * a fixed value to OnSuccess. A stored message that is found becomes a Forward message after a 225
 * ms pause or a Share message at once, and a missing one yields None.
 */
namespace Messenger.ChatPage
{
  public static partial class ChatPage
  {
    internal sealed partial class ChatMessageActionHandler : global::Microsoft.FSharp.Core.FSharpFunc<string, global::Microsoft.FSharp.Control.FSharpAsync<global::Microsoft.FSharp.Core.FSharpOption<global::Messenger.ChatPage.Model.Message>>>
    {
      /// <summary>
      /// Every branch returns an async rather than a plain value, so callers handle the instant
      /// results and the deferred Edit result the same way. A None result, which is a null option,
      /// means the choice leads to no page message. msg and peersData are not parameters of Invoke;
      /// each call reads the values the handler already holds, so the same handler always acts on
      /// the same chat message.
      /// </summary>
      public override global::Microsoft.FSharp.Control.FSharpAsync<global::Microsoft.FSharp.Core.FSharpOption<global::Messenger.ChatPage.Model.Message>> Invoke(string choice)
      {
        // These locals are assigned only in the branches that need them: common and item only for
        // Select, and message for Select and both delete branches.
        global::Messenger.Models.ChatPage.ChatMessage.Common common;
        global::Messenger.Models.ChatPage.ChatMessageCommon item;
        global::Messenger.ChatPage.Model.Message message;
        // Choices are matched by ordinal, culture-insensitive comparison against the localized
        // resource strings, so the menu must offer exactly these resource values for the current
        // language. If two resources ever held the same text, the earlier branch here would win.
        // Text matching none of the four is passed on to otherMenuChoice below.
        if (string.Equals(choice, global::Localization.Resources.ChatPage_Select))
        {
          // Only a message whose Tag is 0 is cast to the Common case, because selection needs the
          // ChatMessageCommon item that case carries.
          if (msg.Tag == 0)
          {
            // The cast is reached only after the Tag check above, so it runs only for the case
            // that check admits.
            common = (global::Messenger.Models.ChatPage.ChatMessage.Common)msg;
            item = common.item;
            // The flag true and the pressed message, wrapped as Some item, go into one
            // SetSelectionEnabled message, so a single update both turns on selection and names
            // the message.
            message = global::Messenger.ChatPage.Model.Message.NewSetSelectionEnabled(true, global::Microsoft.FSharp.Core.FSharpOption<global::Messenger.Models.ChatPage.ChatMessageCommon>.Some(item));
            // Async.retn wraps the ready Some message in an async, so the Select result comes back
            // without any awaited work.
            return global::Async.retn<global::Microsoft.FSharp.Core.FSharpOption<global::Messenger.ChatPage.Model.Message>>(global::Microsoft.FSharp.Core.FSharpOption<global::Messenger.ChatPage.Model.Message>.Some(message));
          }
          else
          {
            // Any other case gives None. In F# an absent option is represented by null, which is
            // why null is cast to the option type here.
            return global::Async.retn<global::Microsoft.FSharp.Core.FSharpOption<global::Messenger.ChatPage.Model.Message>>((global::Microsoft.FSharp.Core.FSharpOption<global::Messenger.ChatPage.Model.Message>)null);
          }
        }
        else
        {
          if (string.Equals(choice, global::Localization.Resources.ChatPage_Edit))
          {
            // Delay wraps ResolveReplyMessageAsync, so it is invoked only when the returned async
            // is started, not when the choice is matched. It receives the same msg and peersData
            // that this handler holds.
            return global::Microsoft.FSharp.Core.ExtraTopLevelOperators.DefaultAsyncBuilder.Delay<global::Microsoft.FSharp.Core.FSharpOption<global::Messenger.ChatPage.Model.Message>>((global::Microsoft.FSharp.Core.FSharpFunc<global::Microsoft.FSharp.Core.Unit, global::Microsoft.FSharp.Control.FSharpAsync<global::Microsoft.FSharp.Core.FSharpOption<global::Messenger.ChatPage.Model.Message>>>)new global::Messenger.ChatPage.ChatPage.ResolveReplyMessageAsync(msg, peersData));
          }
          else
          {
            if (string.Equals(choice, global::Localization.Resources.ChatPage_DeleteForMe))
            {
              // The boolean is the only difference from the DeleteForEveryone branch: false here,
              // true there. Both key the delete by msg.Id, which is read from the union value
              // whatever its case.
              message = global::Messenger.ChatPage.Model.Message.NewDelete(msg.Id, false);
              return global::Async.retn<global::Microsoft.FSharp.Core.FSharpOption<global::Messenger.ChatPage.Model.Message>>(global::Microsoft.FSharp.Core.FSharpOption<global::Messenger.ChatPage.Model.Message>.Some(message));
            }
            else
            {
              // Any choice that equals none of the four resource strings ends up here, and
              // otherMenuChoice gets the raw choice text together with msg, peersData and a final
              // null argument.
              if (!string.Equals(choice, global::Localization.Resources.ChatPage_DeleteForEveryone))
                return global::Messenger.ChatPage.ChatPage.otherMenuChoice(msg, peersData, choice, null);
              // This is the same Delete message as DeleteForMe but with true, and it also
              // completes immediately with Some.
              message = global::Messenger.ChatPage.Model.Message.NewDelete(msg.Id, true);
              return global::Async.retn<global::Microsoft.FSharp.Core.FSharpOption<global::Messenger.ChatPage.Model.Message>>(global::Microsoft.FSharp.Core.FSharpOption<global::Messenger.ChatPage.Model.Message>.Some(message));
            }
          }
        }
      }
    }
    /// <summary>
    /// Function object that wraps an upload id in a CancelMediaUpload message and passes the id
    /// through unchanged, for example 42 becomes CancelMediaUpload 42. It holds no state, so one
    /// instance can serve any number of uploads.
    /// </summary>
    [global::System.Serializable]
    internal sealed class CancelMediaUploadFactory : global::Microsoft.FSharp.Core.FSharpFunc<long, global::Messenger.ChatPage.Model.Message>
    {
      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      internal CancelMediaUploadFactory()
        : base()
      {
      }
      public override global::Messenger.ChatPage.Model.Message Invoke(long uploadId)
      {
        return global::Messenger.ChatPage.Model.Message.NewCancelMediaUpload(uploadId);
      }
    }
    /// <summary>
    /// Ends an async with a value fixed at construction. When the async machinery runs it with an
    /// activation, it passes value straight to OnSuccess without suspending.
    /// ResultMessageContinuation, OptionalMessageContinuation and ReturnMessageContinuation behave
    /// the same way with their own stored option.
    /// </summary>
    [global::System.Serializable]
    internal sealed class SuccessMessageContinuation : global::Microsoft.FSharp.Core.FSharpFunc<global::Microsoft.FSharp.Control.AsyncActivation<global::Microsoft.FSharp.Core.FSharpOption<global::Messenger.ChatPage.Model.Message>>, global::Microsoft.FSharp.Control.AsyncReturn>
    {
      /// <summary>
      /// May be null, which is F#'s None, and in that case the async completes with None rather
      /// than failing. The attribute only hides the field from debugger variable views.
      /// </summary>
      [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
      public global::Microsoft.FSharp.Core.FSharpOption<global::Messenger.ChatPage.Model.Message> value;
      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      internal SuccessMessageContinuation(global::Microsoft.FSharp.Core.FSharpOption<global::Messenger.ChatPage.Model.Message> value)
        : base()
      {
        this.value = value;
      }
      /// <summary>
      /// No work is done and no exception path exists here; the result is settled as soon as the
      /// continuation is invoked.
      /// </summary>
      public override global::Microsoft.FSharp.Control.AsyncReturn Invoke(global::Microsoft.FSharp.Control.AsyncActivation<global::Microsoft.FSharp.Core.FSharpOption<global::Messenger.ChatPage.Model.Message>> ctxt)
      {
        return ctxt.OnSuccess(this.value);
      }
    }
    /// <summary>
    /// Deferred builder for a Forward message that carries the one DialogMessage given at
    /// construction. Nothing is built until Invoke is called with unit, which lets
    /// DelayedForwardHandler place it after a pause.
    /// </summary>
    [global::System.Serializable]
    internal sealed class ForwardDialogMessageThunk : global::Microsoft.FSharp.Core.FSharpFunc<global::Microsoft.FSharp.Core.Unit, global::Microsoft.FSharp.Control.FSharpAsync<global::Microsoft.FSharp.Core.FSharpOption<global::Messenger.ChatPage.Model.Message>>>
    {
      /// <summary>
      /// The message to forward, captured once. Every Invoke forwards this same value.
      /// </summary>
      public global::Messenger.Shared.SystemTypes.DialogMessage dm;
      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      internal ForwardDialogMessageThunk(global::Messenger.Shared.SystemTypes.DialogMessage dm)
        : base()
      {
        this.dm = dm;
      }
      public override global::Microsoft.FSharp.Control.FSharpAsync<global::Microsoft.FSharp.Core.FSharpOption<global::Messenger.ChatPage.Model.Message>> Invoke(global::Microsoft.FSharp.Core.Unit unitVar)
      {
        global::Messenger.ChatPage.Model.Message message;
        global::Microsoft.FSharp.Core.FSharpOption<global::Messenger.ChatPage.Model.Message> result;
        // The list is built by consing dm onto the empty list, which gives a one-element list: for
        // a found message m the payload is [m].
        message = global::Messenger.ChatPage.Model.Message.NewForward(global::Microsoft.FSharp.Collections.FSharpList<global::Messenger.Shared.SystemTypes.DialogMessage>.Cons(this.dm, (global::Microsoft.FSharp.Collections.FSharpList<global::Messenger.Shared.SystemTypes.DialogMessage>)global::Microsoft.FSharp.Collections.FSharpList<global::Messenger.Shared.SystemTypes.DialogMessage>.Empty));
        result = global::Microsoft.FSharp.Core.FSharpOption<global::Messenger.ChatPage.Model.Message>.Some(message);
        // MakeAsync with SuccessMessageContinuation yields an async that completes at once with
        // Some Forward, with no further awaiting.
        return global::Microsoft.FSharp.Control.AsyncPrimitives.MakeAsync<global::Microsoft.FSharp.Core.FSharpOption<global::Messenger.ChatPage.Model.Message>>((global::Microsoft.FSharp.Core.FSharpFunc<global::Microsoft.FSharp.Control.AsyncActivation<global::Microsoft.FSharp.Core.FSharpOption<global::Messenger.ChatPage.Model.Message>>, global::Microsoft.FSharp.Control.AsyncReturn>)new global::Messenger.ChatPage.ChatPage.SuccessMessageContinuation(result));
      }
    }
    /// <summary>
    /// Runs two async steps in order. The unit-returning computation runs first, and only when it
    /// succeeds is binder called with unit to get the async whose result becomes this one's result.
    /// DelayedForwardHandler uses it to put the sleep before the forward.
    /// </summary>
    [global::System.Serializable]
    internal sealed class BindUnitMessageComputation : global::Microsoft.FSharp.Core.FSharpFunc<global::Microsoft.FSharp.Control.AsyncActivation<global::Microsoft.FSharp.Core.FSharpOption<global::Messenger.ChatPage.Model.Message>>, global::Microsoft.FSharp.Control.AsyncReturn>
    {
      /// <summary>
      /// The first step, whose only output is completion. The attribute keeps this captured field
      /// out of debugger views.
      /// </summary>
      [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
      public global::Microsoft.FSharp.Control.FSharpAsync<global::Microsoft.FSharp.Core.Unit> computation;
      /// <summary>
      /// Called with unit after computation finishes. Its async supplies the final optional
      /// Message.
      /// </summary>
      [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
      public global::Microsoft.FSharp.Core.FSharpFunc<global::Microsoft.FSharp.Core.Unit, global::Microsoft.FSharp.Control.FSharpAsync<global::Microsoft.FSharp.Core.FSharpOption<global::Messenger.ChatPage.Model.Message>>> binder;
      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      internal BindUnitMessageComputation(global::Microsoft.FSharp.Control.FSharpAsync<global::Microsoft.FSharp.Core.Unit> computation, global::Microsoft.FSharp.Core.FSharpFunc<global::Microsoft.FSharp.Core.Unit, global::Microsoft.FSharp.Control.FSharpAsync<global::Microsoft.FSharp.Core.FSharpOption<global::Messenger.ChatPage.Model.Message>>> binder)
        : base()
      {
        this.computation = computation;
        this.binder = binder;
      }
      public override global::Microsoft.FSharp.Control.AsyncReturn Invoke(global::Microsoft.FSharp.Control.AsyncActivation<global::Microsoft.FSharp.Core.FSharpOption<global::Messenger.ChatPage.Model.Message>> ctxt)
      {
        // Bind runs computation under the current activation ctxt and calls binder only if
        // computation succeeds.
        return global::Microsoft.FSharp.Control.AsyncPrimitives.Bind<global::Microsoft.FSharp.Core.FSharpOption<global::Messenger.ChatPage.Model.Message>, global::Microsoft.FSharp.Core.Unit>(ctxt, this.computation, this.binder);
      }
    }
    /// <summary>
    /// Same behaviour as SuccessMessageContinuation. DelayedForwardHandler builds one with None
    /// when the lookup finds nothing.
    /// </summary>
    [global::System.Serializable]
    internal sealed class ResultMessageContinuation : global::Microsoft.FSharp.Core.FSharpFunc<global::Microsoft.FSharp.Control.AsyncActivation<global::Microsoft.FSharp.Core.FSharpOption<global::Messenger.ChatPage.Model.Message>>, global::Microsoft.FSharp.Control.AsyncReturn>
    {
      [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
      public global::Microsoft.FSharp.Core.FSharpOption<global::Messenger.ChatPage.Model.Message> value;
      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      internal ResultMessageContinuation(global::Microsoft.FSharp.Core.FSharpOption<global::Messenger.ChatPage.Model.Message> value)
        : base()
      {
        this.value = value;
      }
      public override global::Microsoft.FSharp.Control.AsyncReturn Invoke(global::Microsoft.FSharp.Control.AsyncActivation<global::Microsoft.FSharp.Core.FSharpOption<global::Messenger.ChatPage.Model.Message>> ctxt)
      {
        return ctxt.OnSuccess(this.value);
      }
    }
    /// <summary>
    /// Binder for the result of a stored-message lookup. If the message was found it schedules a
    /// Forward of it after a pause; otherwise it finishes with None. It holds no state, so a fresh
    /// instance per lookup is enough.
    /// </summary>
    [global::System.Serializable]
    internal sealed class DelayedForwardHandler : global::Microsoft.FSharp.Core.FSharpFunc<global::Microsoft.FSharp.Core.FSharpOption<global::Messenger.Shared.SystemTypes.DialogMessage>, global::Microsoft.FSharp.Control.FSharpAsync<global::Microsoft.FSharp.Core.FSharpOption<global::Messenger.ChatPage.Model.Message>>>
    {
      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      internal DelayedForwardHandler()
        : base()
      {
      }
      public override global::Microsoft.FSharp.Control.FSharpAsync<global::Microsoft.FSharp.Core.FSharpOption<global::Messenger.ChatPage.Model.Message>> Invoke(global::Microsoft.FSharp.Core.FSharpOption<global::Messenger.Shared.SystemTypes.DialogMessage> found)
      {
        global::Microsoft.FSharp.Core.FSharpOption<global::Messenger.Shared.SystemTypes.DialogMessage> option;
        global::Messenger.Shared.SystemTypes.DialogMessage dialogMessage;
        global::Microsoft.FSharp.Control.FSharpAsync<global::Microsoft.FSharp.Core.Unit> delay;
        global::Microsoft.FSharp.Core.FSharpFunc<global::Microsoft.FSharp.Core.Unit, global::Microsoft.FSharp.Control.FSharpAsync<global::Microsoft.FSharp.Core.FSharpOption<global::Messenger.ChatPage.Model.Message>>> forward;
        // A non-null option is Some, and null is F#'s None.
        if (found != null)
        {
          option = found;
          dialogMessage = option.Value;
          // FSharpAsync.Sleep takes milliseconds, so the Forward message arrives 225 ms after the
          // lookup completes. Sleep waits asynchronously and does not block a thread.
          delay = global::Microsoft.FSharp.Control.FSharpAsync.Sleep(225);
          // The found message is captured in the thunk now, but the Forward message is only built
          // when the thunk is invoked after the sleep.
          forward = new global::Messenger.ChatPage.ChatPage.ForwardDialogMessageThunk(dialogMessage);
          // BindUnitMessageComputation joins the sleep and the forward thunk, so the order is
          // fixed: first the pause, then Some Forward [dialogMessage].
          return global::Microsoft.FSharp.Control.AsyncPrimitives.MakeAsync<global::Microsoft.FSharp.Core.FSharpOption<global::Messenger.ChatPage.Model.Message>>((global::Microsoft.FSharp.Core.FSharpFunc<global::Microsoft.FSharp.Control.AsyncActivation<global::Microsoft.FSharp.Core.FSharpOption<global::Messenger.ChatPage.Model.Message>>, global::Microsoft.FSharp.Control.AsyncReturn>)new global::Messenger.ChatPage.ChatPage.BindUnitMessageComputation(delay, forward));
        }
        else
        {
          // No stored message matches the Id, so the async completes with None straight away, with
          // no pause.
          global::Microsoft.FSharp.Core.FSharpOption<global::Messenger.ChatPage.Model.Message> none = null;
          return global::Microsoft.FSharp.Control.AsyncPrimitives.MakeAsync<global::Microsoft.FSharp.Core.FSharpOption<global::Messenger.ChatPage.Model.Message>>((global::Microsoft.FSharp.Core.FSharpFunc<global::Microsoft.FSharp.Control.AsyncActivation<global::Microsoft.FSharp.Core.FSharpOption<global::Messenger.ChatPage.Model.Message>>, global::Microsoft.FSharp.Control.AsyncReturn>)new global::Messenger.ChatPage.ChatPage.ResultMessageContinuation(none));
        }
      }
    }
    /// <summary>
    /// The same Bind pattern as BindUnitMessageComputation, except that the first step yields an
    /// optional DialogMessage, which is passed to binder. LoadDialogMessageByAccountThunk pairs it
    /// with DelayedForwardHandler.
    /// </summary>
    [global::System.Serializable]
    internal sealed class BindDialogMessageComputation : global::Microsoft.FSharp.Core.FSharpFunc<global::Microsoft.FSharp.Control.AsyncActivation<global::Microsoft.FSharp.Core.FSharpOption<global::Messenger.ChatPage.Model.Message>>, global::Microsoft.FSharp.Control.AsyncReturn>
    {
      [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
      public global::Microsoft.FSharp.Control.FSharpAsync<global::Microsoft.FSharp.Core.FSharpOption<global::Messenger.Shared.SystemTypes.DialogMessage>> computation;
      [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
      public global::Microsoft.FSharp.Core.FSharpFunc<global::Microsoft.FSharp.Core.FSharpOption<global::Messenger.Shared.SystemTypes.DialogMessage>, global::Microsoft.FSharp.Control.FSharpAsync<global::Microsoft.FSharp.Core.FSharpOption<global::Messenger.ChatPage.Model.Message>>> binder;
      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      internal BindDialogMessageComputation(global::Microsoft.FSharp.Control.FSharpAsync<global::Microsoft.FSharp.Core.FSharpOption<global::Messenger.Shared.SystemTypes.DialogMessage>> computation, global::Microsoft.FSharp.Core.FSharpFunc<global::Microsoft.FSharp.Core.FSharpOption<global::Messenger.Shared.SystemTypes.DialogMessage>, global::Microsoft.FSharp.Control.FSharpAsync<global::Microsoft.FSharp.Core.FSharpOption<global::Messenger.ChatPage.Model.Message>>> binder)
        : base()
      {
        this.computation = computation;
        this.binder = binder;
      }
      public override global::Microsoft.FSharp.Control.AsyncReturn Invoke(global::Microsoft.FSharp.Control.AsyncActivation<global::Microsoft.FSharp.Core.FSharpOption<global::Messenger.ChatPage.Model.Message>> ctxt)
      {
        // binder receives whatever option the lookup produced, Some or None, and its async decides
        // the final result.
        return global::Microsoft.FSharp.Control.AsyncPrimitives.Bind<global::Microsoft.FSharp.Core.FSharpOption<global::Messenger.ChatPage.Model.Message>, global::Microsoft.FSharp.Core.FSharpOption<global::Messenger.Shared.SystemTypes.DialogMessage>>(ctxt, this.computation, this.binder);
      }
    }
    /// <summary>
    /// Deferred forward action. On Invoke it looks up the stored DialogMessage by the captured
    /// item's Id, then produces Some Forward after a pause, or None, through DelayedForwardHandler.
    /// </summary>
    [global::System.Serializable]
    internal sealed class LoadDialogMessageByAccountThunk : global::Microsoft.FSharp.Core.FSharpFunc<global::Microsoft.FSharp.Core.Unit, global::Microsoft.FSharp.Control.FSharpAsync<global::Microsoft.FSharp.Core.FSharpOption<global::Messenger.ChatPage.Model.Message>>>
    {
      /// <summary>
      /// This holds the ChatMessageCommon item itself, not the ChatMessage union. Its Id value is
      /// the lookup key.
      /// </summary>
      public global::Messenger.Models.ChatPage.ChatMessageCommon msg;
      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      internal LoadDialogMessageByAccountThunk(global::Messenger.Models.ChatPage.ChatMessageCommon msg)
        : base()
      {
        this.msg = msg;
      }
      /// <summary>
      /// Each call builds a new lookup and a new handler, so invoking the thunk twice runs two
      /// separate lookups when the asyncs are started.
      /// </summary>
      public override global::Microsoft.FSharp.Control.FSharpAsync<global::Microsoft.FSharp.Core.FSharpOption<global::Messenger.ChatPage.Model.Message>> Invoke(global::Microsoft.FSharp.Core.Unit unitVar)
      {
        global::Microsoft.FSharp.Control.FSharpAsync<global::Microsoft.FSharp.Core.FSharpOption<global::Messenger.Shared.SystemTypes.DialogMessage>> lookup;
        global::Microsoft.FSharp.Core.FSharpFunc<global::Microsoft.FSharp.Core.FSharpOption<global::Messenger.Shared.SystemTypes.DialogMessage>, global::Microsoft.FSharp.Control.FSharpAsync<global::Microsoft.FSharp.Core.FSharpOption<global::Messenger.ChatPage.Model.Message>>> handler;
        // The stored message is looked up with the Id value of the captured item, and the result
        // goes to DelayedForwardHandler.
        lookup = global::Messenger.Shared.Storage.Message.getByIdAsync(this.msg.Id);
        handler = new global::Messenger.ChatPage.ChatPage.DelayedForwardHandler();
        // The returned async runs lookup when it is started and passes its option to handler. Only
        // when lookup succeeds is handler called.
        return global::Microsoft.FSharp.Control.AsyncPrimitives.MakeAsync<global::Microsoft.FSharp.Core.FSharpOption<global::Messenger.ChatPage.Model.Message>>((global::Microsoft.FSharp.Core.FSharpFunc<global::Microsoft.FSharp.Control.AsyncActivation<global::Microsoft.FSharp.Core.FSharpOption<global::Messenger.ChatPage.Model.Message>>, global::Microsoft.FSharp.Control.AsyncReturn>)new global::Messenger.ChatPage.ChatPage.BindDialogMessageComputation(lookup, handler));
      }
    }
    /// <summary>
    /// Wraps one DialogMessage in a Share message whose list has one element, for example m becomes
    /// Share [m]. It holds no state.
    /// </summary>
    [global::System.Serializable]
    internal sealed class ShareMessageMapper : global::Microsoft.FSharp.Core.FSharpFunc<global::Messenger.Shared.SystemTypes.DialogMessage, global::Messenger.ChatPage.Model.Message>
    {
      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      internal ShareMessageMapper()
        : base()
      {
      }
      public override global::Messenger.ChatPage.Model.Message Invoke(global::Messenger.Shared.SystemTypes.DialogMessage m)
      {
        return global::Messenger.ChatPage.Model.Message.NewShare(global::Microsoft.FSharp.Collections.FSharpList<global::Messenger.Shared.SystemTypes.DialogMessage>.Cons(m, (global::Microsoft.FSharp.Collections.FSharpList<global::Messenger.Shared.SystemTypes.DialogMessage>)global::Microsoft.FSharp.Collections.FSharpList<global::Messenger.Shared.SystemTypes.DialogMessage>.Empty));
      }
    }
    /// <summary>
    /// Completes with msg, which MapDialogMessageOptionHandler sets to Some Share or to None.
    /// </summary>
    [global::System.Serializable]
    internal sealed class OptionalMessageContinuation : global::Microsoft.FSharp.Core.FSharpFunc<global::Microsoft.FSharp.Control.AsyncActivation<global::Microsoft.FSharp.Core.FSharpOption<global::Messenger.ChatPage.Model.Message>>, global::Microsoft.FSharp.Control.AsyncReturn>
    {
      public global::Microsoft.FSharp.Core.FSharpOption<global::Messenger.ChatPage.Model.Message> msg;
      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      internal OptionalMessageContinuation(global::Microsoft.FSharp.Core.FSharpOption<global::Messenger.ChatPage.Model.Message> msg)
        : base()
      {
        this.msg = msg;
      }
      public override global::Microsoft.FSharp.Control.AsyncReturn Invoke(global::Microsoft.FSharp.Control.AsyncActivation<global::Microsoft.FSharp.Core.FSharpOption<global::Messenger.ChatPage.Model.Message>> ctxt)
      {
        return ctxt.OnSuccess(this.msg);
      }
    }
    /// <summary>
    /// Binder that maps the lookup result with no pause. Option.map applies ShareMessageMapper only
    /// to Some m, which gives Some (Share [m]), while None passes through as None.
    /// </summary>
    [global::System.Serializable]
    internal sealed class MapDialogMessageOptionHandler : global::Microsoft.FSharp.Core.FSharpFunc<global::Microsoft.FSharp.Core.FSharpOption<global::Messenger.Shared.SystemTypes.DialogMessage>, global::Microsoft.FSharp.Control.FSharpAsync<global::Microsoft.FSharp.Core.FSharpOption<global::Messenger.ChatPage.Model.Message>>>
    {
      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      internal MapDialogMessageOptionHandler()
        : base()
      {
      }
      public override global::Microsoft.FSharp.Control.FSharpAsync<global::Microsoft.FSharp.Core.FSharpOption<global::Messenger.ChatPage.Model.Message>> Invoke(global::Microsoft.FSharp.Core.FSharpOption<global::Messenger.Shared.SystemTypes.DialogMessage> found)
      {
        global::Microsoft.FSharp.Core.FSharpOption<global::Messenger.ChatPage.Model.Message> mapped;
        // Option.map never calls the mapper for None, so a missing stored message cannot produce a
        // Share message.
        mapped = global::Microsoft.FSharp.Core.OptionModule.Map<global::Messenger.Shared.SystemTypes.DialogMessage, global::Messenger.ChatPage.Model.Message>((global::Microsoft.FSharp.Core.FSharpFunc<global::Messenger.Shared.SystemTypes.DialogMessage, global::Messenger.ChatPage.Model.Message>)new global::Messenger.ChatPage.ChatPage.ShareMessageMapper(), found);
        return global::Microsoft.FSharp.Control.AsyncPrimitives.MakeAsync<global::Microsoft.FSharp.Core.FSharpOption<global::Messenger.ChatPage.Model.Message>>((global::Microsoft.FSharp.Core.FSharpFunc<global::Microsoft.FSharp.Control.AsyncActivation<global::Microsoft.FSharp.Core.FSharpOption<global::Messenger.ChatPage.Model.Message>>, global::Microsoft.FSharp.Control.AsyncReturn>)new global::Messenger.ChatPage.ChatPage.OptionalMessageContinuation(mapped));
      }
    }
    /// <summary>
    /// The same Bind pattern over an optional DialogMessage. LoadMessageByIdThunk pairs it with
    /// MapDialogMessageOptionHandler.
    /// </summary>
    [global::System.Serializable]
    internal sealed class BindDialogMessageOptionComputation : global::Microsoft.FSharp.Core.FSharpFunc<global::Microsoft.FSharp.Control.AsyncActivation<global::Microsoft.FSharp.Core.FSharpOption<global::Messenger.ChatPage.Model.Message>>, global::Microsoft.FSharp.Control.AsyncReturn>
    {
      [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
      public global::Microsoft.FSharp.Control.FSharpAsync<global::Microsoft.FSharp.Core.FSharpOption<global::Messenger.Shared.SystemTypes.DialogMessage>> computation;
      [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
      public global::Microsoft.FSharp.Core.FSharpFunc<global::Microsoft.FSharp.Core.FSharpOption<global::Messenger.Shared.SystemTypes.DialogMessage>, global::Microsoft.FSharp.Control.FSharpAsync<global::Microsoft.FSharp.Core.FSharpOption<global::Messenger.ChatPage.Model.Message>>> binder;
      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      internal BindDialogMessageOptionComputation(global::Microsoft.FSharp.Control.FSharpAsync<global::Microsoft.FSharp.Core.FSharpOption<global::Messenger.Shared.SystemTypes.DialogMessage>> computation, global::Microsoft.FSharp.Core.FSharpFunc<global::Microsoft.FSharp.Core.FSharpOption<global::Messenger.Shared.SystemTypes.DialogMessage>, global::Microsoft.FSharp.Control.FSharpAsync<global::Microsoft.FSharp.Core.FSharpOption<global::Messenger.ChatPage.Model.Message>>> binder)
        : base()
      {
        this.computation = computation;
        this.binder = binder;
      }
      public override global::Microsoft.FSharp.Control.AsyncReturn Invoke(global::Microsoft.FSharp.Control.AsyncActivation<global::Microsoft.FSharp.Core.FSharpOption<global::Messenger.ChatPage.Model.Message>> ctxt)
      {
        return global::Microsoft.FSharp.Control.AsyncPrimitives.Bind<global::Microsoft.FSharp.Core.FSharpOption<global::Messenger.ChatPage.Model.Message>, global::Microsoft.FSharp.Core.FSharpOption<global::Messenger.Shared.SystemTypes.DialogMessage>>(ctxt, this.computation, this.binder);
      }
    }
    /// <summary>
    /// Deferred share action. It looks up the stored DialogMessage by the Id of the captured
    /// ChatMessage and maps the result to an optional Share message.
    /// </summary>
    [global::System.Serializable]
    internal sealed class LoadMessageByIdThunk : global::Microsoft.FSharp.Core.FSharpFunc<global::Microsoft.FSharp.Core.Unit, global::Microsoft.FSharp.Control.FSharpAsync<global::Microsoft.FSharp.Core.FSharpOption<global::Messenger.ChatPage.Model.Message>>>
    {
      /// <summary>
      /// Holds the whole ChatMessage union, whatever its case, whereas
      /// LoadDialogMessageByAccountThunk holds only a ChatMessageCommon. Here the lookup key is
      /// read through the union's Id.
      /// </summary>
      [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
      public global::Messenger.Models.ChatPage.ChatMessage msg;
      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      internal LoadMessageByIdThunk(global::Messenger.Models.ChatPage.ChatMessage msg)
        : base()
      {
        this.msg = msg;
      }
      public override global::Microsoft.FSharp.Control.FSharpAsync<global::Microsoft.FSharp.Core.FSharpOption<global::Messenger.ChatPage.Model.Message>> Invoke(global::Microsoft.FSharp.Core.Unit unitVar)
      {
        global::Microsoft.FSharp.Control.FSharpAsync<global::Microsoft.FSharp.Core.FSharpOption<global::Messenger.Shared.SystemTypes.DialogMessage>> lookup;
        global::Microsoft.FSharp.Core.FSharpFunc<global::Microsoft.FSharp.Core.FSharpOption<global::Messenger.Shared.SystemTypes.DialogMessage>, global::Microsoft.FSharp.Control.FSharpAsync<global::Microsoft.FSharp.Core.FSharpOption<global::Messenger.ChatPage.Model.Message>>> handler;
        // Unlike the forward path, a found message is returned as Some Share as soon as the lookup
        // completes, with no Sleep added.
        lookup = global::Messenger.Shared.Storage.Message.getByIdAsync(this.msg.Id);
        handler = new global::Messenger.ChatPage.ChatPage.MapDialogMessageOptionHandler();
        return global::Microsoft.FSharp.Control.AsyncPrimitives.MakeAsync<global::Microsoft.FSharp.Core.FSharpOption<global::Messenger.ChatPage.Model.Message>>((global::Microsoft.FSharp.Core.FSharpFunc<global::Microsoft.FSharp.Control.AsyncActivation<global::Microsoft.FSharp.Core.FSharpOption<global::Messenger.ChatPage.Model.Message>>, global::Microsoft.FSharp.Control.AsyncReturn>)new global::Messenger.ChatPage.ChatPage.BindDialogMessageOptionComputation(lookup, handler));
      }
    }
    /// <summary>
    /// Same behaviour as SuccessMessageContinuation. SetReplyContextHandler always builds one with
    /// Some.
    /// </summary>
    [global::System.Serializable]
    internal sealed class ReturnMessageContinuation : global::Microsoft.FSharp.Core.FSharpFunc<global::Microsoft.FSharp.Control.AsyncActivation<global::Microsoft.FSharp.Core.FSharpOption<global::Messenger.ChatPage.Model.Message>>, global::Microsoft.FSharp.Control.AsyncReturn>
    {
      [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
      public global::Microsoft.FSharp.Core.FSharpOption<global::Messenger.ChatPage.Model.Message> value;
      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      internal ReturnMessageContinuation(global::Microsoft.FSharp.Core.FSharpOption<global::Messenger.ChatPage.Model.Message> value)
        : base()
      {
        this.value = value;
      }
      public override global::Microsoft.FSharp.Control.AsyncReturn Invoke(global::Microsoft.FSharp.Control.AsyncActivation<global::Microsoft.FSharp.Core.FSharpOption<global::Messenger.ChatPage.Model.Message>> ctxt)
      {
        return ctxt.OnSuccess(this.value);
      }
    }
    /// <summary>
    /// Binder for an async that yields a ReplyContext. It always completes with Some
    /// SetReplyContext, so a result that reaches this handler is never None.
    /// </summary>
    [global::System.Serializable]
    internal sealed class SetReplyContextHandler : global::Microsoft.FSharp.Core.FSharpFunc<global::Messenger.Models.ChatPage.ReplyContext, global::Microsoft.FSharp.Control.FSharpAsync<global::Microsoft.FSharp.Core.FSharpOption<global::Messenger.ChatPage.Model.Message>>>
    {
      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      internal SetReplyContextHandler()
        : base()
      {
      }
      public override global::Microsoft.FSharp.Control.FSharpAsync<global::Microsoft.FSharp.Core.FSharpOption<global::Messenger.ChatPage.Model.Message>> Invoke(global::Messenger.Models.ChatPage.ReplyContext replyContext)
      {
        global::Messenger.ChatPage.Model.Message message;
        global::Microsoft.FSharp.Core.FSharpOption<global::Messenger.ChatPage.Model.Message> result;
        // The ReplyContext is passed through unchanged into the message.
        message = global::Messenger.ChatPage.Model.Message.NewSetReplyContext(replyContext);
        result = global::Microsoft.FSharp.Core.FSharpOption<global::Messenger.ChatPage.Model.Message>.Some(message);
        return global::Microsoft.FSharp.Control.AsyncPrimitives.MakeAsync<global::Microsoft.FSharp.Core.FSharpOption<global::Messenger.ChatPage.Model.Message>>((global::Microsoft.FSharp.Core.FSharpFunc<global::Microsoft.FSharp.Control.AsyncActivation<global::Microsoft.FSharp.Core.FSharpOption<global::Messenger.ChatPage.Model.Message>>, global::Microsoft.FSharp.Control.AsyncReturn>)new global::Messenger.ChatPage.ChatPage.ReturnMessageContinuation(result));
      }
    }
    /// <summary>
    /// The same Bind pattern for a computation that yields a ReplyContext. Its binder field has the
    /// same type as SetReplyContextHandler.
    /// </summary>
    [global::System.Serializable]
    internal sealed class BindReplyContextComputation : global::Microsoft.FSharp.Core.FSharpFunc<global::Microsoft.FSharp.Control.AsyncActivation<global::Microsoft.FSharp.Core.FSharpOption<global::Messenger.ChatPage.Model.Message>>, global::Microsoft.FSharp.Control.AsyncReturn>
    {
      [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
      public global::Microsoft.FSharp.Control.FSharpAsync<global::Messenger.Models.ChatPage.ReplyContext> computation;
      [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
      public global::Microsoft.FSharp.Core.FSharpFunc<global::Messenger.Models.ChatPage.ReplyContext, global::Microsoft.FSharp.Control.FSharpAsync<global::Microsoft.FSharp.Core.FSharpOption<global::Messenger.ChatPage.Model.Message>>> binder;
      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      internal BindReplyContextComputation(global::Microsoft.FSharp.Control.FSharpAsync<global::Messenger.Models.ChatPage.ReplyContext> computation, global::Microsoft.FSharp.Core.FSharpFunc<global::Messenger.Models.ChatPage.ReplyContext, global::Microsoft.FSharp.Control.FSharpAsync<global::Microsoft.FSharp.Core.FSharpOption<global::Messenger.ChatPage.Model.Message>>> binder)
        : base()
      {
        this.computation = computation;
        this.binder = binder;
      }
      public override global::Microsoft.FSharp.Control.AsyncReturn Invoke(global::Microsoft.FSharp.Control.AsyncActivation<global::Microsoft.FSharp.Core.FSharpOption<global::Messenger.ChatPage.Model.Message>> ctxt)
      {
        // The ReplyContext reaches binder only if computation succeeds, so SetReplyContext is
        // never built without one.
        return global::Microsoft.FSharp.Control.AsyncPrimitives.Bind<global::Microsoft.FSharp.Core.FSharpOption<global::Messenger.ChatPage.Model.Message>, global::Messenger.Models.ChatPage.ReplyContext>(ctxt, this.computation, this.binder);
      }
    }
    [global::System.Serializable]
    internal sealed partial class DelayedActionClosure : global::Microsoft.FSharp.Core.FSharpFunc<global::Microsoft.FSharp.Core.Unit, global::Microsoft.FSharp.Control.FSharpAsync<global::Microsoft.FSharp.Core.FSharpOption<global::Messenger.ChatPage.Model.Message>>>
    {
      /// <summary>
      /// The chat message this deferred action was created for. The attribute hides it from
      /// debugger views.
      /// </summary>
      [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
      public global::Messenger.Models.ChatPage.ChatMessage msg;
      /// <summary>
      /// Peer data keyed by a long id. Because it is a ConcurrentDictionary, it can be read while
      /// other threads update it.
      /// </summary>
      [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
      public global::System.Collections.Concurrent.ConcurrentDictionary<long, global::Messenger.Shared.Storage.Types.PeerData> peersData;
      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      internal DelayedActionClosure(global::Messenger.Models.ChatPage.ChatMessage msg, global::System.Collections.Concurrent.ConcurrentDictionary<long, global::Messenger.Shared.Storage.Types.PeerData> peersData)
        : base()
      {
        // Both values are stored as given. peersData keeps a reference to the caller's dictionary,
        // so later changes to it are visible here.
        this.msg = msg;
        this.peersData = peersData;
      }
    }
  }
}
