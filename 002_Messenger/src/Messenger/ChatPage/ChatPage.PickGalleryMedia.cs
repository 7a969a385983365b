/*
 * Builds the asynchronous flow that sends gallery media into a chat. PickGalleryMedia gets a list
 * from the globally registered gallery picker, GalleryMediaHandler asks whether to send as media
 * or as a file, SendMediaIfNotCancelled resolves the chat's peer, and MediaSendContinuation
 * uploads and sends the items. Each step is an FSharpFunc closure, and the small Bind-style
 * classes feed one async result into the next through AsyncPrimitives.Bind. Each pick creates two
 * FSharpRef<bool> cells as shared state: the menu handler writes them and the later steps read
 * them, so those steps are deferred with Delay until the menu has answered. Separately,
 * PermissionToGalleryMessage turns a permission-request result into an optional OpenGallery
 * message.
 */
namespace Messenger.ChatPage {
  using MtProto.Api.Scheme.Common;
  using Localization;

  using Microsoft.FSharp.Collections;
  using Microsoft.FSharp.Control;
  using Microsoft.FSharp.Core;

  using System;
  using System.Web;

  using UI;

  using PageModel = Messenger.Models.ChatPage.Model;
  using Resources = global::Localization.Resources;
  using Message = Messenger.ChatPage.Model.Message;
  using UploadedMedia = System.Tuple<MtProto.Api.Scheme.Common.InputMedia, long, string, long>;

  using Platform;
  using static Platform.Permissions;

  using global::Xamarin.Forms;

  public static partial class ChatPage {
    partial class MediaSendContinuation {
      /// <summary>
      /// Chooses the send path by list length and always runs the deferred follow-up afterwards;
      /// the follow-up's result is what this async returns.
      /// </summary>
      public override FSharpAsync<FSharpOption<Message>> Invoke(InputPeer peer) {
        // replyTo stays None when the model has no reply context; otherwise it is mapped to an id
        // and passed to both send paths.
        FSharpOption<int> replyTo =
          OptionModule.Map(new ReplyContextToId(), model.replyTo);

        FSharpAsync<Unit> sendingPhotos;

        // Two or more items become one batch send; for example, three photos give three upload
        // computations and one SendMediaBatchToPeer step that receives three results.
        if (_arg28.Length > 1) {
          FSharpList<FSharpAsync<UploadedMedia>> uploads =
            ListModule.Map(new GalleryMediaToUpload(sendAsFile), _arg28);
          // Parallel with a maximum degree of 1 runs the uploads one at a time, but still collects
          // the results into an array in list order.
          FSharpAsync<UploadedMedia[]> uploadAll =
            FSharpAsync.Parallel(uploads, FSharpOption<int>.Some(1));

          sendingPhotos = AsyncPrimitives.MakeAsync<Unit>(
            new RunParallelMediaUpload(
              uploadAll,
              new SendMediaBatchToPeer(peer, replyTo)
            )
          );
        } else if (_arg28.Length == 1) {
          // With a single item, sendAsFile is read here, when this continuation runs after the
          // menu, so the menu choice selects the upload function.
          GalleryMedia arg = _arg28[0];
          FSharpAsync<UploadedMedia> uploadPhoto =
            sendAsFile.contents ?
              saveImageToFileAndUpload(arg)
              : saveImageAndUpload(arg);

          sendingPhotos = AsyncPrimitives.MakeAsync<Unit>(
            new RunSingleMediaSend(
              uploadPhoto,
              new SendSingleMediaToPeer(peer, replyTo)
            )
          );
        } else
          sendingPhotos = ExtraTopLevelOperators.DefaultAsyncBuilder.Zero();

        // This is reached for every list length, including an empty list, where sending is a no-op
        // Zero; Delay keeps DeferredSendComputation from being invoked until this point in the
        // sequence is reached.
        FSharpAsync<FSharpOption<Message>> afterSending =
          ExtraTopLevelOperators.DefaultAsyncBuilder
            .Delay<FSharpOption<Message>>(new DeferredSendComputation());

        // Combines the upload-and-send step and the follow-up into the single async handed back to
        // the caller.
        return AsyncPrimitives.MakeAsync<FSharpOption<Message>>(
          new SendThenContinue(sendingPhotos, new DelayedSendWrapper(afterSending))
        );
      }
    }

    /// <summary>
    /// Runs the peer lookup and passes the resolved InputPeer to the binder, which is a
    /// MediaSendContinuation in this flow.
    /// </summary>
    [Serializable]
    internal sealed class PeerBindStep
      : FSharpFunc<AsyncActivation<FSharpOption<Message>>, AsyncReturn> {
      public FSharpAsync<InputPeer> computation;
      public FSharpFunc<InputPeer, FSharpAsync<FSharpOption<Message>>> binder;

      internal PeerBindStep(
        FSharpAsync<InputPeer> computation,
        FSharpFunc<InputPeer, FSharpAsync<FSharpOption<Message>>> binder) {
        this.computation = computation;
        this.binder = binder;
      }

      public override AsyncReturn Invoke(AsyncActivation<FSharpOption<Message>> ctxt) =>
        AsyncPrimitives.Bind(ctxt, computation, binder);
    }

    /// <summary>
    /// Completes immediately with a fixed optional message; SendMediaIfNotCancelled passes null,
    /// which F# treats as None.
    /// </summary>
    [Serializable]
    internal sealed class CompletedMessage
      : FSharpFunc<AsyncActivation<FSharpOption<Message>>, AsyncReturn> {
      public FSharpOption<Message> value;

      internal CompletedMessage(FSharpOption<Message> value) {
        this.value = value;
      }

      public override AsyncReturn Invoke(AsyncActivation<FSharpOption<Message>> ctxt) =>
        ctxt.OnSuccess(value);
    }

    /// <summary>
    /// Deferred body that runs after the send-mode menu; it reads cancelled when invoked, so it
    /// must stay wrapped in Delay.
    /// </summary>
    [Serializable]
    internal sealed class SendMediaIfNotCancelled
      : FSharpFunc<Unit, FSharpAsync<FSharpOption<Message>>> {
      public PageModel model;
      public FSharpList<GalleryMedia> _arg28;
      public FSharpRef<bool> sendAsFile;
      public FSharpRef<bool> cancelled;

      internal SendMediaIfNotCancelled(
        PageModel model,
        FSharpList<GalleryMedia> _arg28,
        FSharpRef<bool> sendAsFile,
        FSharpRef<bool> cancelled) {
        this.model = model;
        this._arg28 = _arg28;
        this.sendAsFile = sendAsFile;
        this.cancelled = cancelled;
      }

      public override FSharpAsync<FSharpOption<Message>> Invoke(Unit unitVar) {
        // When cancelled, the flow ends with None and does no peer lookup or upload; an empty list
        // never sets cancelled, so it continues with nothing to send.
        if (!cancelled.contents) {
          // The peer is resolved from the model's chat id before any upload starts.
          FSharpAsync<InputPeer> inputPeer =
            Messenger.Shared.Storage.Peer.toInputPeerAsync(model.chatId);

          return AsyncPrimitives.MakeAsync<FSharpOption<Message>>(
            new PeerBindStep(
              inputPeer,
              new MediaSendContinuation(model, _arg28, sendAsFile)
            )
          );
        }

        return AsyncPrimitives.MakeAsync<FSharpOption<Message>>(
          new CompletedMessage(null)
        );
      }
    }

    /// <summary>
    /// Adapts an already built async to the Unit-taking continuation form that Bind expects,
    /// ignoring the Unit argument.
    /// </summary>
    [Serializable]
    internal sealed class ReturnComputation
      : FSharpFunc<Unit, FSharpAsync<FSharpOption<Message>>> {
      public FSharpAsync<FSharpOption<Message>> computation2;

      internal ReturnComputation(FSharpAsync<FSharpOption<Message>> computation2) {
        this.computation2 = computation2;
      }

      public override FSharpAsync<FSharpOption<Message>> Invoke(Unit unitVar0) =>
        computation2;
    }

    /// <summary>
    /// Runs a Unit-returning async first and then the second part; GalleryMediaHandler uses it to
    /// show the menu before sending.
    /// </summary>
    [Serializable]
    internal sealed class SequenceWithUnit
      : FSharpFunc<AsyncActivation<FSharpOption<Message>>, AsyncReturn> {
      public FSharpAsync<Unit> computation1;
      public FSharpFunc<Unit, FSharpAsync<FSharpOption<Message>>> part2;

      internal SequenceWithUnit(
        FSharpAsync<Unit> computation1,
        FSharpFunc<Unit, FSharpAsync<FSharpOption<Message>>> part2) {
        this.computation1 = computation1;
        this.part2 = part2;
      }

      public override AsyncReturn Invoke(AsyncActivation<FSharpOption<Message>> ctxt) =>
        AsyncPrimitives.Bind(ctxt, computation1, part2);
    }

    /// <summary>
    /// Receives the picked list; each invocation makes fresh sendAsFile and cancelled cells, so one
    /// pick's choice never carries over to another.
    /// </summary>
    [Serializable]
    internal sealed class GalleryMediaHandler
      : FSharpFunc<FSharpList<GalleryMedia>, FSharpAsync<FSharpOption<Message>>> {
      public PageModel model;

      internal GalleryMediaHandler(PageModel model) {
        this.model = model;
      }

      public override FSharpAsync<FSharpOption<Message>> Invoke(FSharpList<GalleryMedia> mediaList) {
        FSharpRef<bool> sendAsFile = new FSharpRef<bool>(false);
        FSharpRef<bool> cancelled = new FSharpRef<bool>(false);

        FSharpAsync<Unit> chooseMode;

        // The menu is shown only when something was picked; ContextMenuChoiceHandler receives the
        // clicked item together with the two cells it may set.
        if (mediaList.Length > 0) {
          FSharpAsync<string> clickedItem = ContextMenu.showAsync(new[] {
            Resources.ChatPage_SendAsMedia,
            Resources.ChatPage_SendAsFile
          }, Resources.ChatPage_Cancel);

          chooseMode = AsyncPrimitives.MakeAsync<Unit>(
            new ShowMenuThenHandle(
              clickedItem,
              new ContextMenuChoiceHandler(sendAsFile, cancelled)
            )
          );
        } else
          chooseMode = ExtraTopLevelOperators.DefaultAsyncBuilder.Zero();

        // Delay postpones Invoke until this point in the sequence is reached, so cancelled and
        // sendAsFile are read after the menu has answered, not while the flow is being built.
        FSharpAsync<FSharpOption<Message>> sending =
          ExtraTopLevelOperators.DefaultAsyncBuilder.Delay<FSharpOption<Message>>(
            new SendMediaIfNotCancelled(model, mediaList, sendAsFile, cancelled)
          );

        return AsyncPrimitives.MakeAsync<FSharpOption<Message>>(
          new SequenceWithUnit(chooseMode, new ReturnComputation(sending))
        );
      }
    }

    /// <summary>
    /// Binds the picker's list result to GalleryMediaHandler, which then drives the menu and the
    /// send.
    /// </summary>
    [Serializable]
    internal sealed class BindGalleryMediaList
      : FSharpFunc<AsyncActivation<FSharpOption<Message>>, AsyncReturn> {
      public FSharpAsync<FSharpList<GalleryMedia>> computation;
      public FSharpFunc<FSharpList<GalleryMedia>, FSharpAsync<FSharpOption<Message>>> binder;

      internal BindGalleryMediaList(
        FSharpAsync<FSharpList<GalleryMedia>> computation,
        FSharpFunc<FSharpList<GalleryMedia>, FSharpAsync<FSharpOption<Message>>> binder) {
        this.computation = computation;
        this.binder = binder;
      }

      public override AsyncReturn Invoke(AsyncActivation<FSharpOption<Message>> ctxt) =>
        AsyncPrimitives.Bind(ctxt, computation, binder);
    }

    [Serializable]
    internal sealed class PickGalleryMedia
      : FSharpFunc<Unit, FSharpAsync<FSharpOption<Message>>> {
      public PageModel model;

      internal PickGalleryMedia(PageModel model) {
        this.model = model;
      }

      public override FSharpAsync<FSharpOption<Message>> Invoke(Unit unitVar) {
        // The picker is fetched as the global DependencyService instance, so every invocation uses
        // the same registered platform implementation.
        IGalleryPicker picker =
          DependencyService.Get<IGalleryPicker>(DependencyFetchTarget.GlobalInstance);

        // Picking is delayed, so the gallery opens only when the returned async is started, not
        // when Invoke is called.
        FSharpAsync<FSharpList<GalleryMedia>> picking =
          ExtraTopLevelOperators.DefaultAsyncBuilder
            .Delay<FSharpList<GalleryMedia>>(new PickGalleryAsync(picker));

        return AsyncPrimitives.MakeAsync<FSharpOption<Message>>(
          new BindGalleryMediaList(picking, new GalleryMediaHandler(model))
        );
      }
    }

    [Serializable]
    internal sealed class OpenGalleryResult
      : FSharpFunc<AsyncActivation<FSharpOption<Message>>, AsyncReturn> {
      public FSharpOption<Message> value;

      internal OpenGalleryResult(FSharpOption<Message> value) {
        this.value = value;
      }

      public override AsyncReturn Invoke(AsyncActivation<FSharpOption<Message>> ctxt) =>
        ctxt.OnSuccess(value);
    }

    /// <summary>
    /// Maps a permission request result to a message: any error gives None, so no gallery opens,
    /// and success gives Some OpenGallery.
    /// </summary>
    [Serializable]
    internal sealed class PermissionToGalleryMessage
      : FSharpFunc<FSharpResult<Unit, RequestError>, FSharpAsync<FSharpOption<Message>>> {
      internal PermissionToGalleryMessage() {
      }

      public override FSharpAsync<FSharpOption<Message>> Invoke(FSharpResult<Unit, RequestError> _arg39) {
        FSharpOption<Message> message =
          _arg39.IsError ? null : FSharpOption<Message>.Some(Message.OpenGallery);

        return AsyncPrimitives.MakeAsync<FSharpOption<Message>>(
          new OpenGalleryResult(message)
        );
      }
    }

    /// <summary>
    /// Chains the permission request async to a binder such as PermissionToGalleryMessage, which
    /// turns its result into an optional message.
    /// </summary>
    [Serializable]
    internal sealed class BindPermissionRequest
      : FSharpFunc<AsyncActivation<FSharpOption<Message>>, AsyncReturn> {
      public FSharpAsync<FSharpResult<Unit, RequestError>> computation;
      public FSharpFunc<FSharpResult<Unit, RequestError>, FSharpAsync<FSharpOption<Message>>> binder;

      internal BindPermissionRequest(
        FSharpAsync<FSharpResult<Unit, RequestError>> computation,
        FSharpFunc<FSharpResult<Unit, RequestError>, FSharpAsync<FSharpOption<Message>>> binder) {
        this.computation = computation;
        this.binder = binder;
      }

      public override AsyncReturn Invoke(AsyncActivation<FSharpOption<Message>> ctxt) =>
        AsyncPrimitives.Bind(ctxt, computation, binder);
    }

    [Serializable]
    internal sealed partial class EmptyComputation
      : FSharpFunc<Unit, FSharpAsync<FSharpOption<Message>>> {
      internal EmptyComputation() {
      }
    }
  }
}
