/*
 * Builds the asynchronous actions behind a communication profile page's context menu and its
 * leave-group flow, each one a function object that FSharp.Core async primitives chain together.
 * The menu path turns the model's admin rights into a list of labels, shows them in a context
 * menu, and maps the picked label through convertChatAction to an optional Message. The leave path
 * asks for confirmation and yields Some LeaveFromGroup only when the answer is true. A separate
 * chain resolves the current user's InputUser, removes that user from the chat on the server,
 * deletes the stored peer info, then publishes the profile id on resetChatPageCacheStream,
 * strictly in that order. Most steps return an async built with MakeAsync, so their work waits
 * until that async runs; ResetChatPageCache and DeleteAddressBookContact do their work as soon as
 * Invoke is called.
 */
namespace Messenger.CommunicationProfile.Profile {
  using static Messenger.Streams.Page;

  public static partial class CommunicationProfilePage {
    internal sealed partial class MenuItemSequence : global::Microsoft.FSharp.Core.CompilerServices.GeneratedSequenceBase<global::System.String> {
      /// <summary>
      /// Produces one menu label per call: returning 1 means current holds a new item, and
      /// returning 0 means the sequence has ended. The default branch is the first call, which
      /// either yields Edit and moves to state 1 or falls through to yield LeaveGroup directly.
      /// Example: with canEdit true the labels are Edit then LeaveGroup; with canEdit false the
      /// only label is LeaveGroup.
      /// </summary>
      public override global::System.Int32 GenerateNext(ref global::System.Collections.Generic.IEnumerable<global::System.String> next) {
        switch (StateIndex) {
          // State 1 follows the Edit item; breaking out lands on the shared LeaveGroup yield
          // below.
          case 1:
            break;
          // State 2 follows the LeaveGroup item; moving to state 3 and clearing current ends the
          // sequence, so this call returns 0.
          case 2:
            StateIndex = 3;
            this.current = null;
            return 0;
          // State 3 is terminal. It is reached after the end or through Close, and every later
          // call returns 0 here.
          case 3:
            this.current = null;
            return 0;
          default:
            // canEdit is read while the items are being pulled, not when the sequence object is
            // built, so the menu reflects the rights the model holds at enumeration time.
            if (model.adminRights.canEdit) {
              StateIndex = 1;
              this.current = global::Localization.Resources.CommunicationProfilePage_Edit;
              return 1;
            }
            break;
        }

        // Both the first call without edit rights and the call after Edit reach this point, so
        // LeaveGroup is always the last label produced.
        StateIndex = 2;
        this.current = global::Localization.Resources.CommunicationProfilePage_LeaveGroup;
        return 1;
      }

      /// <summary>
      /// Forcing the terminal state makes any later GenerateNext report the end without yielding
      /// LeaveGroup.
      /// </summary>
      public override void Close() {
        StateIndex = 3;
      }

      /// <summary>
      /// Returning false tells the sequence base that stopping enumeration early needs no cleanup.
      /// </summary>
      public override global::System.Boolean CheckClose {
        get {
          return false;
        }
      }

      /// <summary>
      /// Returns the label set by the last GenerateNext that returned 1; once the sequence has
      /// ended it is null.
      /// </summary>
      [global::System.Diagnostics.DebuggerNonUserCode]
      public override global::System.String LastGenerated {
        get {
          return this.current;
        }
      }

      /// <summary>
      /// Builds a new sequence over the same model, so each enumeration reruns the menu logic
      /// instead of resuming this instance's finished state.
      /// </summary>
      [global::System.Diagnostics.DebuggerNonUserCode]
      public override global::System.Collections.Generic.IEnumerator<global::System.String> GetFreshEnumerator() {
        return new CommunicationProfilePage.MenuItemSequence(model, 0, default);
      }
    }

    /// <summary>
    /// Wraps convertChatAction in a function object, so the chosen menu label can serve as the
    /// continuation of the context-menu async.
    /// </summary>
    [global::System.Serializable]
    internal sealed class ChatActionConverter : global::Microsoft.FSharp.Core.FSharpFunc<global::System.String, global::Microsoft.FSharp.Control.FSharpAsync<global::Microsoft.FSharp.Core.FSharpOption<Message>>> {
      [global::System.Diagnostics.DebuggerNonUserCode]
      internal ChatActionConverter() {}

      /// <summary>
      /// The argument is the string the context menu returned. What a Cancel pick maps to is
      /// decided inside convertChatAction.
      /// </summary>
      public override global::Microsoft.FSharp.Control.FSharpAsync<global::Microsoft.FSharp.Core.FSharpOption<Message>> Invoke(global::System.String _arg9) {
        return CommunicationProfilePage.convertChatAction(_arg9);
      }
    }

    /// <summary>
    /// Continuation step that runs computation and feeds its string result into binder inside the
    /// caller's activation, so the result, errors and cancellation all pass through that same
    /// context.
    /// </summary>
    [global::System.Serializable]
    internal sealed class AsyncBindStep : global::Microsoft.FSharp.Core.FSharpFunc<global::Microsoft.FSharp.Control.AsyncActivation<global::Microsoft.FSharp.Core.FSharpOption<Message>>, global::Microsoft.FSharp.Control.AsyncReturn> {
      /// <summary>
      /// The async whose result is the picked menu label.
      /// </summary>
      [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
      public global::Microsoft.FSharp.Control.FSharpAsync<global::System.String> computation;
      /// <summary>
      /// Turns the label into the optional message; in this code it is always a
      /// ChatActionConverter.
      /// </summary>
      [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
      public global::Microsoft.FSharp.Core.FSharpFunc<global::System.String, global::Microsoft.FSharp.Control.FSharpAsync<global::Microsoft.FSharp.Core.FSharpOption<Message>>> binder;

      [global::System.Diagnostics.DebuggerNonUserCode]
      internal AsyncBindStep(Microsoft.FSharp.Control.FSharpAsync<global::System.String> computation, global::Microsoft.FSharp.Core.FSharpFunc<global::System.String, global::Microsoft.FSharp.Control.FSharpAsync<global::Microsoft.FSharp.Core.FSharpOption<Message>>> binder) {
        this.computation = computation;
        this.binder = binder;
      }

      /// <summary>
      /// Bind starts computation and, once it succeeds, calls binder with the value and continues
      /// with the async that binder returns. If computation raises an exception, binder is never
      /// called.
      /// </summary>
      public override global::Microsoft.FSharp.Control.AsyncReturn Invoke(global::Microsoft.FSharp.Control.AsyncActivation<global::Microsoft.FSharp.Core.FSharpOption<Message>> ctxt) {
        return global::Microsoft.FSharp.Control.AsyncPrimitives.Bind<global::Microsoft.FSharp.Core.FSharpOption<Message>, global::System.String>(ctxt, computation, binder);
      }
    }

    /// <summary>
    /// Function object that opens the profile's context menu; its model decides which labels
    /// appear.
    /// </summary>
    [global::System.Serializable]
    internal sealed class ShowContextMenuAction : global::Microsoft.FSharp.Core.FSharpFunc<global::Microsoft.FSharp.Core.Unit, global::Microsoft.FSharp.Control.FSharpAsync<global::Microsoft.FSharp.Core.FSharpOption<Message>>> {
      /// <summary>
      /// Passed to MenuItemSequence so the edit-rights check sees this page's model.
      /// </summary>
      public Model model;

      [global::System.Diagnostics.DebuggerNonUserCode]
      internal ShowContextMenuAction(Model model) {
        this.model = model;
      }

      public override global::Microsoft.FSharp.Control.FSharpAsync<global::Microsoft.FSharp.Core.FSharpOption<Message>> Invoke(global::Microsoft.FSharp.Core.Unit unitVar) {
        // ToArray forces the lazy sequence at this point, so the edit check uses the model as it
        // is at this call and the menu gets a fixed list of one or two labels.
        global::System.String[] a = global::Microsoft.FSharp.Collections.SeqModule.ToArray<global::System.String>((global::System.Collections.Generic.IEnumerable<global::System.String> )new CommunicationProfilePage.MenuItemSequence(model, 0, default));
        // Shows those labels together with a localized Cancel entry; the chosen string becomes the
        // result of this async.
        global::Microsoft.FSharp.Control.FSharpAsync<global::System.String> b = global::UI.ContextMenu.showAsync(a, global::Localization.Resources.CommunicationProfilePage_Cancel);
        global::Microsoft.FSharp.Core.FSharpFunc<global::System.String, global::Microsoft.FSharp.Control.FSharpAsync<global::Microsoft.FSharp.Core.FSharpOption<Message>>> c = new CommunicationProfilePage.ChatActionConverter();
        // Wrapping the bind in MakeAsync means the label is converted only after the menu async
        // completes, inside whatever starts the returned async.
        return global::Microsoft.FSharp.Control.AsyncPrimitives.MakeAsync<global::Microsoft.FSharp.Core.FSharpOption<Message>>(new CommunicationProfilePage.AsyncBindStep(b, c));
      }
    }

    /// <summary>
    /// Completes an async at once with the stored value; LeaveConfirmHandler uses it for a true
    /// answer, carrying Some LeaveFromGroup.
    /// </summary>
    [global::System.Serializable]
    internal sealed class ReturnSomeMessage : global::Microsoft.FSharp.Core.FSharpFunc<global::Microsoft.FSharp.Control.AsyncActivation<global::Microsoft.FSharp.Core.FSharpOption<Message>>, global::Microsoft.FSharp.Control.AsyncReturn> {
      [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
      public global::Microsoft.FSharp.Core.FSharpOption<Message> value;

      [global::System.Diagnostics.DebuggerNonUserCode]
      internal ReturnSomeMessage(global::Microsoft.FSharp.Core.FSharpOption<Message> value) {
        this.value = value;
      }

      /// <summary>
      /// OnSuccess passes the value straight to the waiting continuation without awaiting anything
      /// else.
      /// </summary>
      public override global::Microsoft.FSharp.Control.AsyncReturn Invoke(global::Microsoft.FSharp.Control.AsyncActivation<global::Microsoft.FSharp.Core.FSharpOption<Message>> ctxt) {
        return ctxt.OnSuccess(value);
      }
    }

    /// <summary>
    /// Completes in the same way as ReturnSomeMessage; LeaveConfirmHandler uses it for a false
    /// answer, carrying None.
    /// </summary>
    [global::System.Serializable]
    internal sealed class ReturnNoneMessage : global::Microsoft.FSharp.Core.FSharpFunc<global::Microsoft.FSharp.Control.AsyncActivation<global::Microsoft.FSharp.Core.FSharpOption<Message>>, global::Microsoft.FSharp.Control.AsyncReturn> {
      [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
      public global::Microsoft.FSharp.Core.FSharpOption<Message> value;

      [global::System.Diagnostics.DebuggerNonUserCode]
      internal ReturnNoneMessage(global::Microsoft.FSharp.Core.FSharpOption<Message> value) {
        this.value = value;
      }

      public override global::Microsoft.FSharp.Control.AsyncReturn Invoke(global::Microsoft.FSharp.Control.AsyncActivation<global::Microsoft.FSharp.Core.FSharpOption<Message>> ctxt) {
        return ctxt.OnSuccess(value);
      }
    }

    /// <summary>
    /// Maps the boolean answer from the confirmation dialog to the optional page message.
    /// </summary>
    [global::System.Serializable]
    internal sealed class LeaveConfirmHandler : global::Microsoft.FSharp.Core.FSharpFunc<global::System.Boolean, global::Microsoft.FSharp.Control.FSharpAsync<global::Microsoft.FSharp.Core.FSharpOption<Message>>> {
      [global::System.Diagnostics.DebuggerNonUserCode]
      internal LeaveConfirmHandler() {}

      public override global::Microsoft.FSharp.Control.FSharpAsync<global::Microsoft.FSharp.Core.FSharpOption<Message>> Invoke(global::System.Boolean _arg10) {
        // A true answer produces Some LeaveFromGroup.
        if (_arg10) {
          Message a = Message.LeaveFromGroup;
          global::Microsoft.FSharp.Core.FSharpOption<Message> b = global::Microsoft.FSharp.Core.FSharpOption<Message>.Some(a);
          return global::Microsoft.FSharp.Control.AsyncPrimitives.MakeAsync<global::Microsoft.FSharp.Core.FSharpOption<Message>>(new CommunicationProfilePage.ReturnSomeMessage(b));
        } {
          global::Microsoft.FSharp.Core.FSharpOption<Message> c = global::Microsoft.FSharp.Core.FSharpOption<Message>.None;
          return global::Microsoft.FSharp.Control.AsyncPrimitives.MakeAsync<global::Microsoft.FSharp.Core.FSharpOption<Message>>(new CommunicationProfilePage.ReturnNoneMessage(c));
        }
      }
    }

    /// <summary>
    /// Bind step that runs the confirmation dialog async and passes its boolean to
    /// LeaveConfirmHandler.
    /// </summary>
    [global::System.Serializable]
    internal sealed class LeaveConfirmBindStep : global::Microsoft.FSharp.Core.FSharpFunc<global::Microsoft.FSharp.Control.AsyncActivation<global::Microsoft.FSharp.Core.FSharpOption<Message>>, global::Microsoft.FSharp.Control.AsyncReturn> {
      [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
      public global::Microsoft.FSharp.Control.FSharpAsync<global::System.Boolean> computation;
      [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
      public global::Microsoft.FSharp.Core.FSharpFunc<global::System.Boolean, global::Microsoft.FSharp.Control.FSharpAsync<global::Microsoft.FSharp.Core.FSharpOption<Message>>> binder;

      [global::System.Diagnostics.DebuggerNonUserCode]
      internal LeaveConfirmBindStep(Microsoft.FSharp.Control.FSharpAsync<global::System.Boolean> computation, global::Microsoft.FSharp.Core.FSharpFunc<global::System.Boolean, global::Microsoft.FSharp.Control.FSharpAsync<Microsoft.FSharp.Core.FSharpOption<Message>>> binder) {
        this.computation = computation;
        this.binder = binder;
      }

      /// <summary>
      /// Same Bind pattern as AsyncBindStep, but the intermediate value is a boolean instead of a
      /// string.
      /// </summary>
      public override global::Microsoft.FSharp.Control.AsyncReturn Invoke(global::Microsoft.FSharp.Control.AsyncActivation<global::Microsoft.FSharp.Core.FSharpOption<Message>> ctxt) {
        return global::Microsoft.FSharp.Control.AsyncPrimitives.Bind<global::Microsoft.FSharp.Core.FSharpOption<Message>, global::System.Boolean>(ctxt, computation, binder);
      }
    }

    /// <summary>
    /// Builds the leave-group confirmation as an async optional message.
    /// </summary>
    [global::System.Serializable]
    internal sealed class ShowLeaveConfirmation : global::Microsoft.FSharp.Core.FSharpFunc<global::Microsoft.FSharp.Core.Unit, global::Microsoft.FSharp.Control.FSharpAsync<global::Microsoft.FSharp.Core.FSharpOption<Message>>> {
      [global::System.Diagnostics.DebuggerNonUserCode]
      internal ShowLeaveConfirmation() {}

      public override global::Microsoft.FSharp.Control.FSharpAsync<global::Microsoft.FSharp.Core.FSharpOption<Message>> Invoke(global::Microsoft.FSharp.Core.Unit unitVar) {
        // The arguments are the header, the title, then the Yes and No button labels, all
        // localized. The dialog's boolean result is what LeaveConfirmHandler tests.
        global::Microsoft.FSharp.Control.FSharpAsync<global::System.Boolean> a = global::UI.Alert.confirm(global::Localization.Resources.CommunicationProfilePage_LeaveHeader, global::Localization.Resources.CommunicationProfilePage_LeaveTitle, global::Localization.Resources.CommunicationProfilePage_Yes, global::Localization.Resources.CommunicationProfilePage_No);
        global::Microsoft.FSharp.Core.FSharpFunc<bool, Microsoft.FSharp.Control.FSharpAsync<Microsoft.FSharp.Core.FSharpOption<Message>>> b = new CommunicationProfilePage.LeaveConfirmHandler();
        // The dialog answer is bound to the handler, so the returned async yields Some
        // LeaveFromGroup or None.
        return global::Microsoft.FSharp.Control.AsyncPrimitives.MakeAsync<global::Microsoft.FSharp.Core.FSharpOption<Message>>(new CommunicationProfilePage.LeaveConfirmBindStep(a, b));
      }
    }

    /// <summary>
    /// Final step of the leave chain; it is called only after the peer info removal has completed.
    /// </summary>
    [global::System.Serializable]
    internal sealed class ResetChatPageCache : global::Microsoft.FSharp.Core.FSharpFunc<global::Microsoft.FSharp.Core.Unit, global::Microsoft.FSharp.Control.FSharpAsync<global::Microsoft.FSharp.Core.Unit>> {
      /// <summary>
      /// Supplies profile.Id, the value published to the stream.
      /// </summary>
      public Model model;

      [global::System.Diagnostics.DebuggerNonUserCode]
      internal ResetChatPageCache(Model model) {
        this.model = model;
      }

      /// <summary>
      /// Pub runs synchronously when Invoke is called, which is when the preceding removal
      /// finishes. Zero then completes the chain with unit.
      /// </summary>
      public override global::Microsoft.FSharp.Control.FSharpAsync<global::Microsoft.FSharp.Core.Unit> Invoke(global::Microsoft.FSharp.Core.Unit _arg13) {
        resetChatPageCacheStream.Pub(model.profile.Id);
        return global::Microsoft.FSharp.Core.ExtraTopLevelOperators.DefaultAsyncBuilder.Zero();
      }
    }

    /// <summary>
    /// Bind step that runs the peer info removal and then ResetChatPageCache.
    /// </summary>
    [global::System.Serializable]
    internal sealed class RemovePeerBindStep : global::Microsoft.FSharp.Core.FSharpFunc<global::Microsoft.FSharp.Control.AsyncActivation<global::Microsoft.FSharp.Core.Unit>, global::Microsoft.FSharp.Control.AsyncReturn> {
      [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
      public global::Microsoft.FSharp.Control.FSharpAsync<global::Microsoft.FSharp.Core.Unit> computation;
      [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
      public global::Microsoft.FSharp.Core.FSharpFunc<global::Microsoft.FSharp.Core.Unit, global::Microsoft.FSharp.Control.FSharpAsync<global::Microsoft.FSharp.Core.Unit>> binder;

      [global::System.Diagnostics.DebuggerNonUserCode]
      internal RemovePeerBindStep(Microsoft.FSharp.Control.FSharpAsync<global::Microsoft.FSharp.Core.Unit> computation, global::Microsoft.FSharp.Core.FSharpFunc<global::Microsoft.FSharp.Core.Unit, global::Microsoft.FSharp.Control.FSharpAsync<global::Microsoft.FSharp.Core.Unit>> binder) {
        this.computation = computation;
        this.binder = binder;
      }

      public override global::Microsoft.FSharp.Control.AsyncReturn Invoke(global::Microsoft.FSharp.Control.AsyncActivation<global::Microsoft.FSharp.Core.Unit> ctxt) {
        return global::Microsoft.FSharp.Control.AsyncPrimitives.Bind<global::Microsoft.FSharp.Core.Unit, global::Microsoft.FSharp.Core.Unit>(ctxt, computation, binder);
      }
    }

    /// <summary>
    /// Removes the stored peer info for the profile, then starts the cache reset.
    /// </summary>
    [global::System.Serializable]
    internal sealed class RemovePeerInfo : global::Microsoft.FSharp.Core.FSharpFunc<global::Microsoft.FSharp.Core.Unit, global::Microsoft.FSharp.Control.FSharpAsync<global::Microsoft.FSharp.Core.Unit>> {
      /// <summary>
      /// Supplies profile.Id, which is both the key for removal and the id handed on to
      /// ResetChatPageCache.
      /// </summary>
      public Model model;

      [global::System.Diagnostics.DebuggerNonUserCode]
      internal RemovePeerInfo(Model model) {
        this.model = model;
      }

      public override global::Microsoft.FSharp.Control.FSharpAsync<global::Microsoft.FSharp.Core.Unit> Invoke(global::Microsoft.FSharp.Core.Unit _arg12) {
        // removeAsync is a function value; invoking it with the profile id gives the removal
        // async.
        global::Microsoft.FSharp.Control.FSharpAsync<global::Microsoft.FSharp.Core.Unit> a = global::Messenger.Shared.Storage.PeerInfo.removeAsync.Invoke(model.profile.Id);
        global::Microsoft.FSharp.Core.FSharpFunc<global::Microsoft.FSharp.Core.Unit, Microsoft.FSharp.Control.FSharpAsync<Microsoft.FSharp.Core.Unit>> b = new CommunicationProfilePage.ResetChatPageCache(model);
        // Binding means the cache reset is published only after removal succeeds; an exception
        // from removal skips the reset.
        return global::Microsoft.FSharp.Control.AsyncPrimitives.MakeAsync<global::Microsoft.FSharp.Core.Unit>(new CommunicationProfilePage.RemovePeerBindStep(a, b));
      }
    }

    /// <summary>
    /// Bind step that runs the server deleteChatUser request and then RemovePeerInfo.
    /// </summary>
    [global::System.Serializable]
    internal sealed class DeleteChatUserBindStep : global::Microsoft.FSharp.Core.FSharpFunc<global::Microsoft.FSharp.Control.AsyncActivation<global::Microsoft.FSharp.Core.Unit>, global::Microsoft.FSharp.Control.AsyncReturn> {
      [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
      public global::Microsoft.FSharp.Control.FSharpAsync<global::Microsoft.FSharp.Core.Unit> computation;
      [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
      public global::Microsoft.FSharp.Core.FSharpFunc<global::Microsoft.FSharp.Core.Unit, global::Microsoft.FSharp.Control.FSharpAsync<global::Microsoft.FSharp.Core.Unit>> binder;

      [global::System.Diagnostics.DebuggerNonUserCode]
      internal DeleteChatUserBindStep(Microsoft.FSharp.Control.FSharpAsync<global::Microsoft.FSharp.Core.Unit> computation, global::Microsoft.FSharp.Core.FSharpFunc<global::Microsoft.FSharp.Core.Unit, global::Microsoft.FSharp.Control.FSharpAsync<global::Microsoft.FSharp.Core.Unit>> binder) {
        this.computation = computation;
        this.binder = binder;
      }

      public override global::Microsoft.FSharp.Control.AsyncReturn Invoke(global::Microsoft.FSharp.Control.AsyncActivation<global::Microsoft.FSharp.Core.Unit> ctxt) {
        return global::Microsoft.FSharp.Control.AsyncPrimitives.Bind<global::Microsoft.FSharp.Core.Unit, global::Microsoft.FSharp.Core.Unit>(ctxt, computation, binder);
      }
    }

    /// <summary>
    /// Server step of the leave chain; it receives the InputUser resolved for the current user by
    /// FetchSelfInputUser.
    /// </summary>
    [global::System.Serializable]
    internal sealed class DeleteChatUserStep : global::Microsoft.FSharp.Core.FSharpFunc<global::MtProto.Api.Scheme.Common.InputUser, global::Microsoft.FSharp.Control.FSharpAsync<global::Microsoft.FSharp.Core.Unit>> {
      /// <summary>
      /// Supplies profile.Id for the chat id here and for the later local cleanup.
      /// </summary>
      public Model model;

      [global::System.Diagnostics.DebuggerNonUserCode]
      internal DeleteChatUserStep(Model model) {
        this.model = model;
      }

      public override global::Microsoft.FSharp.Control.FSharpAsync<global::Microsoft.FSharp.Core.Unit> Invoke(global::MtProto.Api.Scheme.Common.InputUser _arg11) {
        // Converts the profile's peer id into the integer chat id that deleteChatUser takes.
        global::System.Int32 a = global::Messenger.Shared.SystemTypes.Peer.getId(model.profile.Id);
        global::Microsoft.FSharp.Control.FSharpAsync<global::Microsoft.FSharp.Core.Unit> b;
        // Builds the request that removes the given user, here the current user, from that chat.
        var value = global::MtProto.Client.Api.Messages.deleteChatUser(a, _arg11);
        global::Messenger.Shared.Client.MessengerClient value2 = global::Messenger.Shared.Client.current;
        // The request goes through the shared current client, cast to MtProtoClient for
        // executeAsync. Ignore discards the Result, so a RequestError returned by the server still
        // lets the chain go on to remove local peer info; only an exception stops it.
        b = global::Microsoft.FSharp.Control.FSharpAsync.Ignore<global::Microsoft.FSharp.Core.FSharpResult<global::MtProto.Api.Scheme.Common.Updates, global::MtProto.Client.Client.RequestError>>(global::MtProto.Client.Client.Request.executeAsync<global::MtProto.Api.Scheme.Common.Updates,global::MtProto.Client.Client.RequestError>((global::MtProto.Client.Client.MtProtoClient)value2, value));
        global::Microsoft.FSharp.Core.FSharpFunc<global::Microsoft.FSharp.Core.Unit, Microsoft.FSharp.Control.FSharpAsync<Microsoft.FSharp.Core.Unit>> c = new CommunicationProfilePage.RemovePeerInfo(model);
        // Local cleanup is bound after the request, so it never starts before the server call
        // finishes.
        return global::Microsoft.FSharp.Control.AsyncPrimitives.MakeAsync<global::Microsoft.FSharp.Core.Unit>(new CommunicationProfilePage.DeleteChatUserBindStep(b, c));
      }
    }

    /// <summary>
    /// Bind step that passes the resolved InputUser into DeleteChatUserStep.
    /// </summary>
    [global::System.Serializable]
    internal sealed class InputUserBindStep : global::Microsoft.FSharp.Core.FSharpFunc<global::Microsoft.FSharp.Control.AsyncActivation<global::Microsoft.FSharp.Core.Unit>, global::Microsoft.FSharp.Control.AsyncReturn> {
      /// <summary>
      /// The async that resolves the current user's InputUser.
      /// </summary>
      [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
      public global::Microsoft.FSharp.Control.FSharpAsync<global::MtProto.Api.Scheme.Common.InputUser> computation;
      [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
      public global::Microsoft.FSharp.Core.FSharpFunc<global::MtProto.Api.Scheme.Common.InputUser, global::Microsoft.FSharp.Control.FSharpAsync<global::Microsoft.FSharp.Core.Unit>> binder;

      [global::System.Diagnostics.DebuggerNonUserCode]
      internal InputUserBindStep(Microsoft.FSharp.Control.FSharpAsync<MtProto.Api.Scheme.Common.InputUser> computation, global::Microsoft.FSharp.Core.FSharpFunc<MtProto.Api.Scheme.Common.InputUser, Microsoft.FSharp.Control.FSharpAsync<Microsoft.FSharp.Core.Unit>> binder) {
        this.computation = computation;
        this.binder = binder;
      }

      public override global::Microsoft.FSharp.Control.AsyncReturn Invoke(global::Microsoft.FSharp.Control.AsyncActivation<global::Microsoft.FSharp.Core.Unit> ctxt) {
        return global::Microsoft.FSharp.Control.AsyncPrimitives.Bind<global::Microsoft.FSharp.Core.Unit, global::MtProto.Api.Scheme.Common.InputUser>(ctxt, computation, binder);
      }
    }

    /// <summary>
    /// Entry point of the leave chain. The InputUser must be resolved first because deleteChatUser
    /// needs it; server removal, peer info removal and the cache reset then follow in order.
    /// </summary>
    [global::System.Serializable]
    internal sealed class FetchSelfInputUser : global::Microsoft.FSharp.Core.FSharpFunc<global::Microsoft.FSharp.Core.Unit, global::Microsoft.FSharp.Control.FSharpAsync<global::Microsoft.FSharp.Core.Unit>> {
      /// <summary>
      /// Handed to DeleteChatUserStep, which passes it on to each later step.
      /// </summary>
      public Model model;

      [global::System.Diagnostics.DebuggerNonUserCode]
      internal FetchSelfInputUser(Model model) {
        this.model = model;
      }

      public override global::Microsoft.FSharp.Control.FSharpAsync<global::Microsoft.FSharp.Core.Unit> Invoke(global::Microsoft.FSharp.Core.Unit unitVar) {
        // Config.Current.SelfId is read when Invoke runs, so the chain uses the self id configured
        // at that moment.
        global::Microsoft.FSharp.Control.FSharpAsync<global::MtProto.Api.Scheme.Common.InputUser> a = global::Messenger.Shared.InputUser.fromUserIdAsync(global::Messenger.Shared.Config.Current.SelfId);
        global::Microsoft.FSharp.Core.FSharpFunc<global::MtProto.Api.Scheme.Common.InputUser, Microsoft.FSharp.Control.FSharpAsync<Microsoft.FSharp.Core.Unit>> b = new CommunicationProfilePage.DeleteChatUserStep(model);
        return global::Microsoft.FSharp.Control.AsyncPrimitives.MakeAsync<global::Microsoft.FSharp.Core.Unit>(new CommunicationProfilePage.InputUserBindStep(a, b));
      }
    }

    /// <summary>
    /// Deletes the given user's entry from the device address book.
    /// </summary>
    [global::System.Serializable]
    internal sealed class DeleteAddressBookContact : global::Microsoft.FSharp.Core.FSharpFunc<global::Microsoft.FSharp.Core.Unit, global::Microsoft.FSharp.Control.FSharpAsync<global::Microsoft.FSharp.Core.Unit>> {
      /// <summary>
      /// Supplies both the id and the phone passed to deleteContact.
      /// </summary>
      public global::MtProto.Api.Scheme.Common.UserEntry user;

      [global::System.Diagnostics.DebuggerNonUserCode]
      internal DeleteAddressBookContact(global::MtProto.Api.Scheme.Common.UserEntry user) {
        this.user = user;
      }

      /// <summary>
      /// The deletion happens synchronously during Invoke; the returned Zero only reports
      /// completion.
      /// </summary>
      public override global::Microsoft.FSharp.Control.FSharpAsync<global::Microsoft.FSharp.Core.Unit> Invoke(global::Microsoft.FSharp.Core.Unit _arg16) {
        int a = this.user.Id;
        // The 32-bit id is widened to long and combined with the constant by bitwise OR before
        // being passed with the user's phone; for an id of 5 the value passed is 4294967301.
        global::Messenger.Platform.AddressBookContacts.deleteContact(a | 4294967296L, this.user.Phone);
        return global::Microsoft.FSharp.Core.ExtraTopLevelOperators.DefaultAsyncBuilder.Zero();
      }
    }

    /// <summary>
    /// General bind step for two unit-valued asyncs: it runs computation, then the async that
    /// binder returns.
    /// </summary>
    [global::System.Serializable]
    internal sealed class UnitBindStep : global::Microsoft.FSharp.Core.FSharpFunc<global::Microsoft.FSharp.Control.AsyncActivation<global::Microsoft.FSharp.Core.Unit>, global::Microsoft.FSharp.Control.AsyncReturn> {
      [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
      public global::Microsoft.FSharp.Control.FSharpAsync<global::Microsoft.FSharp.Core.Unit> computation;
      [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
      public global::Microsoft.FSharp.Core.FSharpFunc<global::Microsoft.FSharp.Core.Unit, global::Microsoft.FSharp.Control.FSharpAsync<global::Microsoft.FSharp.Core.Unit>> binder;

      [global::System.Diagnostics.DebuggerNonUserCode]
      internal UnitBindStep(Microsoft.FSharp.Control.FSharpAsync<global::Microsoft.FSharp.Core.Unit> computation, global::Microsoft.FSharp.Core.FSharpFunc<global::Microsoft.FSharp.Core.Unit, global::Microsoft.FSharp.Control.FSharpAsync<global::Microsoft.FSharp.Core.Unit>> binder) {
        this.computation = computation;
        this.binder = binder;
      }

      public override global::Microsoft.FSharp.Control.AsyncReturn Invoke(global::Microsoft.FSharp.Control.AsyncActivation<global::Microsoft.FSharp.Core.Unit> ctxt) {
        // Same Bind behaviour as the other steps; binder is skipped if computation raises an
        // exception.
        return global::Microsoft.FSharp.Control.AsyncPrimitives.Bind<global::Microsoft.FSharp.Core.Unit, global::Microsoft.FSharp.Core.Unit>(ctxt, computation, binder);
      }
    }

    [global::System.Serializable]
    internal sealed partial class DeleteContactContinuation : global::Microsoft.FSharp.Core.FSharpFunc<global::Microsoft.FSharp.Core.FSharpResult<global::MtProto.Api.Scheme.Common.Bool, global::MtProto.Client.Client.RequestError>, global::Microsoft.FSharp.Control.FSharpAsync<global::Microsoft.FSharp.Core.Unit>> {
      /// <summary>
      /// Kept so the continuation that receives the Bool-or-RequestError result still has the user
      /// it was created for.
      /// </summary>
      public global::MtProto.Api.Scheme.Common.UserEntry user;
      /// <summary>
      /// Kept alongside user, so both values are available when the result arrives.
      /// </summary>
      public global::MtProto.Api.Scheme.Common.InputUser inputUser;

      /// <summary>
      /// Both values are fixed at construction; the continuation's argument is a Result of Bool or
      /// RequestError.
      /// </summary>
      [global::System.Diagnostics.DebuggerNonUserCode]
      internal DeleteContactContinuation(global::MtProto.Api.Scheme.Common.UserEntry user, global::MtProto.Api.Scheme.Common.InputUser inputUser) {
        this.user = user;
        this.inputUser = inputUser;
      }
    }
  }
}
