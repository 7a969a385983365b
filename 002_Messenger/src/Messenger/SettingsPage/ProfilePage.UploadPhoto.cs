/*
 * Builds, out of hand-written F# async closures, the chain that uploads a local image, makes it
 * the profile photo and produces a Message for the page. Control runs from UploadPhotoFromPath
 * through the file upload, the uploadProfilePhoto request and an MD5 hash of the local file, then
 * ends in PhotoLinkBuilder, which stores a FileLink joining the local path to the server photo.
 * Each Bind class runs one async step and hands its result to the next closure, and the same
 * UI.MediaPath rides along in the img fields. An error result from the request, or a photo that is
 * not a PhotoEntry, ends the chain with Message.NoOp. The remaining classes wrap curried callbacks
 * or return fixed messages.
 */
namespace Messenger.SettingsPage {
  using System;
  using Microsoft.FSharp.Control;
  using Microsoft.FSharp.Core;
  using MtProto.Api.Scheme.Common;
  using MtProto.Client;
  using static MtProto.Client.Client;
  using Messenger.Shared.Storage.Types;
  using ImageSource = global::Xamarin.Forms.ImageSource;
  using ProfilePhoto = MtProto.Api.Scheme.Photos.Photo;

  public static partial class ProfilePage {
    internal sealed partial class BindIgnoredThenMessage : FSharpFunc<AsyncActivation<Message>, AsyncReturn> {
      /// <summary>
      /// Pairs a unit-returning step with the continuation that produces the final Message; nothing
      /// runs until Invoke is called with an activation.
      /// </summary>
      internal BindIgnoredThenMessage(FSharpAsync<Unit> computation, FSharpFunc<Unit, FSharpAsync<Message>> binder) {
        this.computation = computation;
        this.binder = binder;
      }

      /// <summary>
      /// Bind starts computation under ctxt and, when it completes, calls binder with its unit
      /// result, so the continuation's outcome is reported through the same activation as the outer
      /// workflow.
      /// </summary>
      public override AsyncReturn Invoke(AsyncActivation<Message> ctxt) => AsyncPrimitives.Bind(ctxt, computation, binder);
    }

    [Serializable]
    internal sealed class ReturnMessageValue : FSharpFunc<AsyncActivation<Message>, AsyncReturn> {
      public Message value;

      internal ReturnMessageValue(Message value) {
        this.value = value;
      }

      /// <summary>
      /// Completes at once with the stored message, with no further async work.
      /// </summary>
      public override AsyncReturn Invoke(AsyncActivation<Message> ctxt) => ctxt.OnSuccess(value);
    }

    [Serializable]
    internal sealed class PhotoLinkBuilder : FSharpFunc<string, FSharpAsync<Message>> {
      public UI.MediaPath img;
      /// <summary>
      /// The profile-photo request outcome captured by HandlePhotoResult, kept so Invoke can
      /// inspect it once the hash has arrived.
      /// </summary>
      public FSharpResult<ProfilePhoto, RequestError> _arg17;

      internal PhotoLinkBuilder(UI.MediaPath img, FSharpResult<ProfilePhoto, RequestError> _arg17) {
        this.img = img;
        this._arg17 = _arg17;
      }

      /// <summary>
      /// Runs after the MD5 hash of the local file is known; the hash goes into the FileLink
      /// together with the local path and file name.
      /// </summary>
      public override FSharpAsync<Message> Invoke(string hash) {
        // The request outcome is checked only here, after hashing, so the hash is computed even
        // when the request returned an error; the chain then ends with NoOp.
        if (_arg17.IsError) return AsyncPrimitives.MakeAsync<Message>(new ReturnNoOpMessage(Message.NoOp));

        var uploaded = _arg17.ResultValue.Item;
        var photo = uploaded.Photo;
        if (photo is Photo.PhotoEntry photoEntry) {
          var photoData = photoEntry.Item;
          // The local id is a random 64-bit value made non-negative by Math.Abs; for example,
          // bytes that read as -42 give the id 42.
          var id = Math.Abs(BitConverter.ToInt64(Messenger.Core.Core.getRandomBytes(8), 0));
          // Records the server photo's Id and AccessHash next to the local file.
          var serverLink = FSharpOption<ServerLink>.Some(new ServerLink(photoData.Id, photoData.AccessHash));
          var fileLink = new FileLink(id, img.Path, hash, img.FileName, FileLinkType.FromCamera, serverLink);

          // Ignore discards the storage result; only the completion of the add matters before
          // moving on.
          var added = FSharpAsync.Ignore(Shared.Storage.FileLink.addAsync(fileLink));
          // Because the add and this continuation are chained by Bind, the continuation receives
          // the server photo data only after the add has finished.
          var next = new PhotoSavedContinuation(photoData);
          return AsyncPrimitives.MakeAsync<Message>(new BindIgnoredThenMessage(added, next));
        }

        // A photo that is not a PhotoEntry gets no FileLink and yields NoOp.
        return AsyncPrimitives.MakeAsync<Message>(new ReturnMessageValue(Message.NoOp));
      }
    }

    [Serializable]
    internal sealed class HashThenBindMessage : FSharpFunc<AsyncActivation<Message>, AsyncReturn> {
      public FSharpAsync<string> computation;
      public FSharpFunc<string, FSharpAsync<Message>> binder;

      internal HashThenBindMessage(FSharpAsync<string> computation, FSharpFunc<string, FSharpAsync<Message>> binder) {
        this.computation = computation;
        this.binder = binder;
      }

      /// <summary>
      /// Waits for the hash computation, then passes the hash string to PhotoLinkBuilder.
      /// </summary>
      public override AsyncReturn Invoke(AsyncActivation<Message> ctxt) => AsyncPrimitives.Bind(ctxt, computation, binder);
    }

    [Serializable]
    internal sealed class HandlePhotoResult : FSharpFunc<FSharpResult<ProfilePhoto, RequestError>, FSharpAsync<Message>> {
      public UI.MediaPath img;

      internal HandlePhotoResult(UI.MediaPath img) {
        this.img = img;
      }

      /// <summary>
      /// Starts hashing img.Path whether or not the request succeeded; the result is only inspected
      /// later, in PhotoLinkBuilder.
      /// </summary>
      public override FSharpAsync<Message> Invoke(FSharpResult<ProfilePhoto, RequestError> _arg17) {
        var hash = Messenger.Platform.File.getFileMd5Hash(img.Path);
        var next = new PhotoLinkBuilder(img, _arg17);
        return AsyncPrimitives.MakeAsync<Message>(new HashThenBindMessage(hash, next));
      }
    }

    [Serializable]
    internal sealed class BindPhotoResult : FSharpFunc<AsyncActivation<Message>, AsyncReturn> {
      public FSharpAsync<FSharpResult<ProfilePhoto, RequestError>> computation;
      public FSharpFunc<FSharpResult<ProfilePhoto, RequestError>, FSharpAsync<Message>> binder;

      internal BindPhotoResult(FSharpAsync<FSharpResult<ProfilePhoto, RequestError>> computation, FSharpFunc<FSharpResult<ProfilePhoto, RequestError>, FSharpAsync<Message>> binder) {
        this.computation = computation;
        this.binder = binder;
      }

      /// <summary>
      /// Runs the profile-photo request and feeds its Result, success or RequestError, to
      /// HandlePhotoResult.
      /// </summary>
      public override AsyncReturn Invoke(AsyncActivation<Message> ctxt) => AsyncPrimitives.Bind(ctxt, computation, binder);
    }

    [Serializable]
    internal sealed class UploadProfilePhotoHandler : FSharpFunc<InputFile, FSharpAsync<Message>> {
      public UI.MediaPath img;

      internal UploadProfilePhotoHandler(UI.MediaPath img) {
        this.img = img;
      }

      /// <summary>
      /// Receives the InputFile produced by the upload and turns it into an uploadProfilePhoto
      /// request.
      /// </summary>
      public override FSharpAsync<Message> Invoke(InputFile file) {
        Log.kprintf(Tag, new PrintfFormat<Unit, Unit, string, Unit, Unit>("Input file is uploaded. Updating profile photo..."), Log.LogType.Trace);

        var request = Api.Photos.uploadProfilePhoto(file);
        // Messenger.Shared.Client.current must hold an MtProtoClient; any other type makes the
        // cast throw InvalidCastException when this step runs.
        var result = Request.executeAsync((MtProtoClient)Messenger.Shared.Client.current, request);
        var next = new HandlePhotoResult(img);
        return AsyncPrimitives.MakeAsync<Message>(new BindPhotoResult(result, next));
      }
    }

    [Serializable]
    internal sealed class BindInputFile : FSharpFunc<AsyncActivation<Message>, AsyncReturn> {
      public FSharpAsync<InputFile> computation;
      public FSharpFunc<InputFile, FSharpAsync<Message>> binder;

      internal BindInputFile(FSharpAsync<InputFile> computation, FSharpFunc<InputFile, FSharpAsync<Message>> binder) {
        this.computation = computation;
        this.binder = binder;
      }

      public override AsyncReturn Invoke(AsyncActivation<Message> ctxt) => AsyncPrimitives.Bind(ctxt, computation, binder);
    }

    [Serializable]
    internal sealed class UploadPhotoFromPath : FSharpFunc<Unit, FSharpAsync<Message>> {
      public UI.MediaPath img;

      internal UploadPhotoFromPath(UI.MediaPath img) {
        this.img = img;
      }

      /// <summary>
      /// Logs the path as soon as Invoke runs. It then returns an async that uploads the file by
      /// name and path and continues in UploadProfilePhotoHandler.
      /// </summary>
      public override FSharpAsync<Message> Invoke(Unit unitVar) {
        Log.kprintf(Tag, new PrintfFormat<FSharpFunc<string, Unit>, Unit, string, Unit, string>("Uploading photo from path %s"), Log.LogType.Trace).Invoke(img.Path);

        // InvokeFast applies the curried uploader to the file name and then the path in a single
        // call.
        var upload = FSharpFunc<string, string>.InvokeFast(Messenger.Server.Upload.uploadInputFileAsync, img.FileName, img.Path);
        var next = new UploadProfilePhotoHandler(img);
        return AsyncPrimitives.MakeAsync<Message>(new BindInputFile(upload, next));
      }
    }

    [Serializable]
    internal sealed class ImageSourcesCallback : FSharpFunc<ImageSource[], Unit> {
      public FSharpFunc<ImageSource[], Unit> nextHandler;

      internal ImageSourcesCallback(FSharpFunc<ImageSource[], Unit> nextHandler) {
        this.nextHandler = nextHandler;
      }

      /// <summary>
      /// Innermost layer, which forwards the image sources to the handler built from the index and
      /// the photo array.
      /// </summary>
      public override Unit Invoke(ImageSource[] sources) => nextHandler.Invoke(sources);
    }

    [Serializable]
    internal sealed class PhotoEntriesApplier : FSharpFunc<PhotoEntry[], FSharpFunc<ImageSource[], Unit>> {
      public FSharpFunc<PhotoEntry[], FSharpFunc<ImageSource[], Unit>> buildHandler;

      internal PhotoEntriesApplier(FSharpFunc<PhotoEntry[], FSharpFunc<ImageSource[], Unit>> buildHandler) {
        this.buildHandler = buildHandler;
      }

      /// <summary>
      /// Applies the photo array and wraps the function it gets back, so the last argument passes
      /// through ImageSourcesCallback.
      /// </summary>
      public override FSharpFunc<ImageSource[], Unit> Invoke(PhotoEntry[] photos) => new ImageSourcesCallback(buildHandler.Invoke(photos));
    }

    [Serializable]
    internal sealed class IntPhotoApplier : FSharpFunc<int, FSharpFunc<PhotoEntry[], FSharpFunc<ImageSource[], Unit>>> {
      public FSharpFunc<int, FSharpFunc<PhotoEntry[], FSharpFunc<ImageSource[], Unit>>> indexHandler;

      internal IntPhotoApplier(FSharpFunc<int, FSharpFunc<PhotoEntry[], FSharpFunc<ImageSource[], Unit>>> indexHandler) {
        this.indexHandler = indexHandler;
      }

      /// <summary>
      /// Outer layer of the curried chain index, then photos, then sources; each layer applies one
      /// argument and wraps the function returned.
      /// </summary>
      public override FSharpFunc<PhotoEntry[], FSharpFunc<ImageSource[], Unit>> Invoke(int index) => new PhotoEntriesApplier(indexHandler.Invoke(index));
    }

    [Serializable]
    internal sealed class ReturnResultMessage : FSharpFunc<AsyncActivation<Message>, AsyncReturn> {
      public Message value;

      internal ReturnResultMessage(Message value) {
        this.value = value;
      }

      /// <summary>
      /// Completes immediately with value, the same behaviour as ReturnMessageValue.
      /// </summary>
      public override AsyncReturn Invoke(AsyncActivation<Message> ctxt) => ctxt.OnSuccess(value);
    }

    [Serializable]
    internal sealed class ReturnOutcomeMessage : FSharpFunc<AsyncActivation<Message>, AsyncReturn> {
      public Message value;

      internal ReturnOutcomeMessage(Message value) {
        this.value = value;
      }

      /// <summary>
      /// Completes immediately with value, the same behaviour as ReturnMessageValue.
      /// </summary>
      public override AsyncReturn Invoke(AsyncActivation<Message> ctxt) => ctxt.OnSuccess(value);
    }

    [Serializable]
    internal sealed class ReturnValueMessage : FSharpFunc<AsyncActivation<Message>, AsyncReturn> {
      public Message value;

      internal ReturnValueMessage(Message value) {
        this.value = value;
      }

      /// <summary>
      /// Completes immediately with value; NoOpMessageProvider uses it to return NoOp.
      /// </summary>
      public override AsyncReturn Invoke(AsyncActivation<Message> ctxt) => ctxt.OnSuccess(value);
    }

    [Serializable]
    internal sealed class NoOpMessageProvider : FSharpFunc<Unit, FSharpAsync<Message>> {
      internal NoOpMessageProvider() {
      }

      /// <summary>
      /// Builds a fresh async that completes with NoOp each time it is invoked.
      /// </summary>
      public override FSharpAsync<Message> Invoke(Unit unitVar) => AsyncPrimitives.MakeAsync<Message>(new ReturnValueMessage(Message.NoOp));
    }

    [Serializable]
    internal sealed class BindUnitThenMessage : FSharpFunc<AsyncActivation<Message>, AsyncReturn> {
      public FSharpAsync<Unit> computation;
      public FSharpFunc<Unit, FSharpAsync<Message>> binder;

      internal BindUnitThenMessage(FSharpAsync<Unit> computation, FSharpFunc<Unit, FSharpAsync<Message>> binder) {
        this.computation = computation;
        this.binder = binder;
      }

      /// <summary>
      /// Runs the unit step, then the continuation, and reports the continuation's Message through
      /// ctxt.
      /// </summary>
      public override AsyncReturn Invoke(AsyncActivation<Message> ctxt) => AsyncPrimitives.Bind(ctxt, computation, binder);
    }

    [Serializable]
    internal sealed partial class UserResultHandler : FSharpFunc<FSharpResult<User, RequestError>, FSharpAsync<Message>> {
      internal UserResultHandler() {
      }
    }
  }
}
