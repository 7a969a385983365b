/*
 * Builds, as F# function objects, the async steps that turn a picked file into a media upload
 * tuple, and the steps that queue a send-media request and then delete the chat's draft. Upload
 * preparation runs in a fixed chain: PrepareMediaUpload draws a random id and hashes the file,
 * Md5ToFileLinkAsync gets a file link for that hash, and FileLinkToMediaTuple packs id, input
 * media, name and byte length. Each Bind or Sequence class hands a computation and its
 * continuation to AsyncPrimitives.Bind, so the continuation starts only after the computation
 * succeeds, and an exception skips the later steps. The remaining classes map media files to path
 * and name pairs, push progress to a progress bar, adjust UI views, and wrap a fixed Result as an
 * async value.
 */
using System;
using System.Diagnostics;
using System.IO;
using Fabulous;
using Messenger.Models.Media;
using Messenger.Server;
using Messenger.Shared.MessageQueue;
using Messenger.Shared.Storage;
using Messenger.Shared.Storage.Types;
using Messenger.Xamarin.TextEditor;
using FileLink = Messenger.Shared.Storage.Types.FileLink;
using DraftMessage = Messenger.Shared.Storage.DraftMessage;
using Microsoft.FSharp.Control;
using Microsoft.FSharp.Core;
using MtProto.Api.Scheme.Common;
using Xamarin.Forms;

namespace Messenger.ChatPage
{
    using Path = System.IO.Path;

    public static partial class ChatPage
    {
        /// <summary>
        /// Last step of upload preparation: given the file link, returns the tuple (random id,
        /// input media document, file name, file size in bytes) as an async value that completes at
        /// once.
        /// </summary>
        [Serializable]
        internal sealed class FileLinkToMediaTuple : FSharpFunc<FileLink, FSharpAsync<Tuple<long, InputMedia, string, long>>>
        {
            /// <summary>
            /// The picked file; Name and fileLocation feed both the media document and the size
            /// lookup.
            /// </summary>
            public UI.FilePickerArgs filePickerArgs;
            /// <summary>
            /// The id drawn in PrepareMediaUpload, carried unchanged so the tuple matches the link
            /// that was requested with it.
            /// </summary>
            public long randomId;

            /// <summary>
            /// The hash computed earlier in the chain, reused so the document refers to the same
            /// content the link was looked up with.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public string md5Hash;

            [DebuggerNonUserCode]
            internal FileLinkToMediaTuple(UI.FilePickerArgs filePickerArgs, long randomId, string md5Hash)
            {
                this.filePickerArgs = filePickerArgs;
                this.randomId = randomId;
                this.md5Hash = md5Hash;
            }

            public override FSharpAsync<Tuple<long, InputMedia, string, long>> Invoke(FileLink fileLink)
            {
                // An empty attribute array is passed, so no document attributes are added at this
                // step.
                var t = Helpers.getInputMediaDocumentFromFileLink(this.filePickerArgs.Name, md5Hash, fileLink, new DocumentAttribute[0]);
                // Size is read from disk when this step runs, not when the file was picked;
                // FileInfo.Length throws if the file no longer exists, and that exception fails
                // the whole chain.
                var length = new FileInfo(this.filePickerArgs.fileLocation).Length;
                var name = this.filePickerArgs.Name;
                var tuple = new Tuple<long, InputMedia, string, long>(this.randomId, t, name, length);
                // All values are already known here, so the async only returns the tuple without
                // awaiting anything.
                return AsyncPrimitives.MakeAsync<Tuple<long, InputMedia, string, long>>(
                    new Messenger.Storage.MediaStorage.ValueReturn<Tuple<long, InputMedia, string, long>>(tuple));
            }
        }

        /// <summary>
        /// Runs the file-link lookup, then passes the resulting FileLink to the binder; the
        /// binder's async result becomes this async's result.
        /// </summary>
        [Serializable]
        internal sealed class BindFileLinkAsync : FSharpFunc<AsyncActivation<Tuple<long, InputMedia, string, long>>, AsyncReturn>
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public FSharpAsync<FileLink> computation;

            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public FSharpFunc<FileLink, FSharpAsync<Tuple<long, InputMedia, string, long>>> binder;

            [DebuggerNonUserCode]
            internal BindFileLinkAsync(FSharpAsync<FileLink> computation, FSharpFunc<FileLink, FSharpAsync<Tuple<long, InputMedia, string, long>>> binder)
            {
                this.computation = computation;
                this.binder = binder;
            }

            public override AsyncReturn Invoke(AsyncActivation<Tuple<long, InputMedia, string, long>> ctxt)
            {
                return AsyncPrimitives.Bind<Tuple<long, InputMedia, string, long>, FileLink>(ctxt, this.computation, this.binder);
            }
        }

        /// <summary>
        /// Middle step: receives the MD5 string and continues with a file-link lookup followed by
        /// FileLinkToMediaTuple, both using the same id and hash.
        /// </summary>
        [Serializable]
        internal sealed class Md5ToFileLinkAsync : FSharpFunc<string, FSharpAsync<Tuple<long, InputMedia, string, long>>>
        {
            public UI.FilePickerArgs filePickerArgs;
            public long randomId;

            [DebuggerNonUserCode]
            internal Md5ToFileLinkAsync(UI.FilePickerArgs filePickerArgs, long randomId)
            {
                this.filePickerArgs = filePickerArgs;
                this.randomId = randomId;
            }

            public override FSharpAsync<Tuple<long, InputMedia, string, long>> Invoke(string md5Hash)
            {
                // The link is always requested with FileLinkType.NewPhoto, whatever kind of file
                // was picked.
                return AsyncPrimitives.MakeAsync<Tuple<long, InputMedia, string, long>>(new BindFileLinkAsync(
                    Helpers.getFileLinkForMd5(this.randomId, this.filePickerArgs.Name, this.filePickerArgs.fileLocation, FileLinkType.NewPhoto, md5Hash), new FileLinkToMediaTuple(this.filePickerArgs, this.randomId, md5Hash)));
            }
        }

        /// <summary>
        /// Runs the hash computation, then feeds the hash string to the binder, which is
        /// Md5ToFileLinkAsync in this file.
        /// </summary>
        [Serializable]
        internal sealed class BindMd5Async : FSharpFunc<AsyncActivation<Tuple<long, InputMedia, string, long>>, AsyncReturn>
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public FSharpAsync<string> computation;

            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public FSharpFunc<string, FSharpAsync<Tuple<long, InputMedia, string, long>>> binder;

            [DebuggerNonUserCode]
            internal BindMd5Async(FSharpAsync<string> computation, FSharpFunc<string, FSharpAsync<Tuple<long, InputMedia, string, long>>> binder)
            {
                this.computation = computation;
                this.binder = binder;
            }

            public override AsyncReturn Invoke(AsyncActivation<Tuple<long, InputMedia, string, long>> ctxt)
            {
                return AsyncPrimitives.Bind<Tuple<long, InputMedia, string, long>, string>(ctxt, this.computation, this.binder);
            }
        }

        /// <summary>
        /// Entry point of upload preparation; invoking it with unit yields the full async chain,
        /// and each invocation draws a new random id.
        /// </summary>
        [Serializable]
        internal sealed class PrepareMediaUpload : FSharpFunc<Unit, FSharpAsync<Tuple<long, InputMedia, string, long>>>
        {
            public UI.FilePickerArgs filePickerArgs;

            [DebuggerNonUserCode]
            internal PrepareMediaUpload(UI.FilePickerArgs filePickerArgs)
            {
                this.filePickerArgs = filePickerArgs;
            }

            public override FSharpAsync<Tuple<long, InputMedia, string, long>> Invoke(Unit unitVar)
            {
                // Eight random bytes become an Int64 and Math.Abs makes it non-negative, e.g. a
                // value of -5 becomes 5; if the bytes decode to long.MinValue, Math.Abs throws
                // OverflowException before any async is built.
                var num = Math.Abs(BitConverter.ToInt64(Messenger.Core.Core.getRandomBytes(8), 0));
                // Hashing runs first because both the link lookup and the media document need the
                // hash; the id is captured now so every later step sees the same value.
                return AsyncPrimitives.MakeAsync<Tuple<long, InputMedia, string, long>>(new BindMd5Async(
                    Messenger.Platform.File.getFileMd5Hash(this.filePickerArgs.fileLocation), new Md5ToFileLinkAsync(this.filePickerArgs, num)));
            }
        }

        /// <summary>
        /// Async body that completes at once with unit; null is the unit value at runtime.
        /// </summary>
        [Serializable]
        internal sealed class CompleteUnitAsync3 : FSharpFunc<AsyncActivation<Unit>, AsyncReturn>
        {
            [DebuggerNonUserCode]
            internal CompleteUnitAsync3()
            {
            }

            public override AsyncReturn Invoke(AsyncActivation<Unit> ctxt)
            {
                return ctxt.OnSuccess(null);
            }
        }

        /// <summary>
        /// Continuation that ignores its input and returns the immediate unit async, giving the
        /// draft deletion a no-op final step.
        /// </summary>
        [Serializable]
        internal sealed class UnitAsyncFactory3 : FSharpFunc<Unit, FSharpAsync<Unit>>
        {
            [DebuggerNonUserCode]
            internal UnitAsyncFactory3()
            {
            }

            public override FSharpAsync<Unit> Invoke(Unit unit)
            {
                return AsyncPrimitives.MakeAsync<Unit>
                    (new CompleteUnitAsync3());
            }
        }

        /// <summary>
        /// Runs a unit computation, then the unit binder; here it joins the draft deletion to
        /// UnitAsyncFactory3.
        /// </summary>
        [Serializable]
        internal sealed class BindUnitAsync5 : FSharpFunc<AsyncActivation<Unit>, AsyncReturn>
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public FSharpAsync<Unit> computation;

            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public FSharpFunc<Unit, FSharpAsync<Unit>> binder;

            [DebuggerNonUserCode]
            internal BindUnitAsync5(FSharpAsync<Unit> computation, FSharpFunc<Unit, FSharpAsync<Unit>> binder)
            {
                this.computation = computation;
                this.binder = binder;
            }

            public override AsyncReturn Invoke(AsyncActivation<Unit> ctxt)
            {
                return AsyncPrimitives.Bind<Unit, Unit>(ctxt, this.computation, this.binder);
            }
        }

        /// <summary>
        /// Continuation that deletes the stored draft for the chat's peer id once the previous step
        /// has finished.
        /// </summary>
        [Serializable]
        internal sealed class DeleteDraftAsync2 : FSharpFunc<Unit, FSharpAsync<Unit>>
        {
            /// <summary>
            /// The chat model; only peerInfo.Id is read, at the moment Invoke runs.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public Messenger.Models.ChatPage.Model model;

            [DebuggerNonUserCode]
            internal DeleteDraftAsync2(Messenger.Models.ChatPage.Model model)
            {
                this.model = model;
            }

            public override FSharpAsync<Unit> Invoke(Unit unit)
            {
                // The second argument to DraftMessage.delete is false; the trailing factory only
                // ends the chain with unit.
                return AsyncPrimitives.MakeAsync<Unit>(new BindUnitAsync5(DraftMessage.delete(this.model.peerInfo.Id, false), new UnitAsyncFactory3()));
            }
        }

        /// <summary>
        /// Same shape as BindUnitAsync5; here it orders the queue put before the draft deletion.
        /// </summary>
        [Serializable]
        internal sealed class SequenceUnitAsync3 : FSharpFunc<AsyncActivation<Unit>, AsyncReturn>
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public FSharpAsync<Unit> computation;

            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public FSharpFunc<Unit, FSharpAsync<Unit>> binder;

            [DebuggerNonUserCode]
            internal SequenceUnitAsync3(FSharpAsync<Unit> computation, FSharpFunc<Unit, FSharpAsync<Unit>> binder)
            {
                this.computation = computation;
                this.binder = binder;
            }

            public override AsyncReturn Invoke(AsyncActivation<Unit> ctxt)
            {
                return AsyncPrimitives.Bind<Unit, Unit>(ctxt, this.computation, this.binder);
            }
        }

        /// <summary>
        /// Holds everything needed for one send; invoking it builds the request, puts it on the
        /// message queue with the current client, and then deletes the draft.
        /// </summary>
        [Serializable]
        internal sealed class SendMediaAsync : FSharpFunc<Unit, FSharpAsync<Unit>>
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public Messenger.Models.ChatPage.Model model;

            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public InputPeer inputPeer;

            /// <summary>
            /// None when the message is not a reply; passed into the request unchanged.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public FSharpOption<int> replyId;

            /// <summary>
            /// Placed into the request's random id argument as given; nothing here checks it.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public long randomId;

            /// <summary>
            /// The media to send, already resolved before this object is created.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public InputMedia inputMedia;

            [DebuggerNonUserCode]
            internal SendMediaAsync(Messenger.Models.ChatPage.Model model, InputPeer inputPeer, FSharpOption<int> replyId, long randomId, InputMedia inputMedia)
            {
                this.model = model;
                this.inputPeer = inputPeer;
                this.replyId = replyId;
                this.randomId = randomId;
                this.inputMedia = inputMedia;
            }

            public override FSharpAsync<Unit> Invoke(Unit unitVar)
            {
                // The request text is string.Empty; the three boolean flags and the three trailing
                // null arguments are passed positionally, so a change to the parameter order of
                // Messages_SendMedia would silently change their meaning.
                var sendMedia = new MtProto.Api.Scheme.Params.Messages_SendMedia(false, false, true, this.inputPeer, this.replyId, this.inputMedia, string.Empty, this.randomId, null, null, null);
                // Building the request and calling putAsync both happen inside Invoke, so nothing
                // is queued until the returned async is run.
                var computation = Messenger.Server.MessageQueue.putAsync(QueueItemType.NewSendMedia(sendMedia), Messenger.Shared.Client.current);
                // The draft is deleted only after the putAsync computation completes; if putAsync
                // fails, the draft stays.
                return AsyncPrimitives.MakeAsync<Unit>(new SequenceUnitAsync3(computation, new DeleteDraftAsync2(this.model)));
            }
        }

        /// <summary>
        /// Publishes FadeMascot(true) on the page's command stream only when the mascot grid's
        /// opacity is exactly 0.0; at any other opacity it does nothing.
        /// </summary>
        [Serializable]
        internal sealed class FadeMascotIfHidden : FSharpFunc<Grid, Unit>
        {
            [DebuggerNonUserCode]
            internal FadeMascotIfHidden()
            {
            }

            public override Unit Invoke(Grid mascot)
            {
                if (mascot.Opacity == 0.0)
                    ChatPage.commandStream.Pub(Messenger.ChatPage.Model.Message.NewFadeMascot(true));
                // Returns null as the unit result, as every unit-returning function here does.
                return null;
            }
        }

        /// <summary>
        /// Sets the text editor view's IsEnabled to true; it never disables it.
        /// </summary>
        [Serializable]
        internal sealed class EnableTextEditor : FSharpFunc<TextEditorView, Unit>
        {
            [DebuggerNonUserCode]
            internal EnableTextEditor()
            {
            }

            public override Unit Invoke(TextEditorView input)
            {
                input.IsEnabled = true;
                return null;
            }
        }

        /// <summary>
        /// Pairs a media path with a display name: the stored name when present, otherwise the
        /// file-name part of the path, e.g. ("/data/a1.jpg", no name) gives ("/data/a1.jpg",
        /// "a1.jpg").
        /// </summary>
        [Serializable]
        internal sealed class MediaPathSelector : FSharpFunc<Tuple<string, MediaFileItem>, Tuple<string, string>>
        {
            [DebuggerNonUserCode]
            internal MediaPathSelector()
            {
            }

            public override Tuple<string, string> Invoke(Tuple<string, MediaFileItem> tupledArg)
            {
                var str = tupledArg.Item1;
                var media = tupledArg.Item2;
                var name = media.name;
                // A null option is None, so the name falls back to the path.
                if (name == null)
                    return new Tuple<string, string>(str, Path.GetFileName(str));
                return new Tuple<string, string>(str, name.Value);
            }
        }

        /// <summary>
        /// Extracts the local path from a MediaLocation and pairs it with the media item held in
        /// the field.
        /// </summary>
        [Serializable]
        internal sealed class LocationToPathItem : FSharpFunc<MediaLocation, Tuple<string, MediaFileItem>>
        {
            public MediaFileItem media;

            [DebuggerNonUserCode]
            internal LocationToPathItem(MediaFileItem media)
            {
                this.media = media;
            }

            public override Tuple<string, MediaFileItem> Invoke(MediaLocation uri)
            {
                // For LocalWithThumb the first item is taken as the path.
                if (uri is MediaLocation.LocalWithThumb localWithThumb)
                    return new Tuple<string, MediaFileItem>(localWithThumb.item1, this.media);
                // Any location that is neither LocalWithThumb nor Local throws
                // InvalidCastException here.
                var local = (MediaLocation.Local) uri;
                return new Tuple<string, MediaFileItem>(local.item, this.media);
            }
        }

        /// <summary>
        /// Returns None when the media item has no uri, otherwise Some of the (path, media) pair
        /// built by LocationToPathItem.
        /// </summary>
        [Serializable]
        internal sealed class MapMediaLocation : FSharpFunc<MediaFileItem, FSharpOption<Tuple<string, MediaFileItem>>>
        {
            [DebuggerNonUserCode]
            internal MapMediaLocation()
            {
            }

            public override FSharpOption<Tuple<string, MediaFileItem>> Invoke(
                MediaFileItem media)
            {
                return OptionModule.Map<MediaLocation, Tuple<string, MediaFileItem>>(new LocationToPathItem(media), media.uri);
            }
        }

        /// <summary>
        /// Picks the media item by priority: voice first, then file, then photo; the MessageMedia
        /// part of the tuple is ignored. Example: file and photo both Some gives file; all three
        /// None gives None.
        /// </summary>
        [Serializable]
        internal sealed class FirstAvailableMedia : FSharpFunc<Tuple<MessageMedia, MediaFile>, FSharpOption<MediaFileItem>>
        {
            [DebuggerNonUserCode]
            internal FirstAvailableMedia()
            {
            }

            public override FSharpOption<MediaFileItem> Invoke(Tuple<MessageMedia, MediaFile> tupledArg)
            {
                var mediaFile = tupledArg.Item2;
                return OptionModule.OrElse<MediaFileItem>(mediaFile.voice, OptionModule.OrElse<MediaFileItem>(mediaFile.file, mediaFile.photo));
            }
        }

        /// <summary>
        /// Async that completes successfully with the stored Result, whether it holds Ok or Error;
        /// an Error value reaches the caller through the success path.
        /// </summary>
        [Serializable]
        internal sealed class ErrorActivation : FSharpFunc<AsyncActivation<FSharpResult<string, string>>, AsyncReturn>
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public FSharpResult<string, string> value;

            [DebuggerNonUserCode]
            internal ErrorActivation(FSharpResult<string, string> value)
            {
                this.value = value;
            }

            public override AsyncReturn Invoke(
                AsyncActivation<FSharpResult<string, string>> ctxt)
            {
                return ctxt.OnSuccess(this.value);
            }
        }

        /// <summary>
        /// Assigns the stored value directly to ProgressBar.Progress without clamping it to the
        /// bar's 0 to 1 range.
        /// </summary>
        [Serializable]
        internal sealed class SetProgressBarValue : FSharpFunc<ProgressBar, Unit>
        {
            public double progress;

            [DebuggerNonUserCode]
            internal SetProgressBarValue(double progress)
            {
                this.progress = progress;
            }

            public override Unit Invoke(ProgressBar bar)
            {
                bar.Progress = this.progress;
                return null;
            }
        }

        /// <summary>
        /// Progress callback that updates the bar only when the view reference currently holds one.
        /// </summary>
        [Serializable]
        internal sealed class ProgressReporter : FSharpFunc<double, Unit>
        {
            public ViewRef<ProgressBar> viewRef;

            [DebuggerNonUserCode]
            internal ProgressReporter(ViewRef<ProgressBar> viewRef)
            {
                this.viewRef = viewRef;
            }

            public override Unit Invoke(double progress)
            {
                // TryValue is None when the bar does not exist, so that update is dropped with no
                // error.
                OptionModule.Iterate<ProgressBar>(new SetProgressBarValue(progress), this.viewRef.TryValue);
                return null;
            }
        }

        /// <summary>
        /// Same behaviour as ErrorActivation: completes at once with the stored Result as a
        /// success.
        /// </summary>
        [Serializable]
        internal sealed class DependencyErrorActivation : FSharpFunc<AsyncActivation<FSharpResult<string, string>>, AsyncReturn>
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public FSharpResult<string, string> value;

            [DebuggerNonUserCode]
            internal DependencyErrorActivation(FSharpResult<string, string> value)
            {
                this.value = value;
            }

            public override AsyncReturn Invoke(
                AsyncActivation<FSharpResult<string, string>> ctxt)
            {
                return ctxt.OnSuccess(this.value);
            }
        }

        /// <summary>
        /// Same shape as the two classes above: wraps a ready Result as an async that succeeds
        /// immediately.
        /// </summary>
        [Serializable]
        internal sealed class ResultActivation : FSharpFunc<AsyncActivation<FSharpResult<string, string>>, AsyncReturn>
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public FSharpResult<string, string> value;

            [DebuggerNonUserCode]
            internal ResultActivation(FSharpResult<string, string> value)
            {
                this.value = value;
            }

            public override AsyncReturn Invoke(
                AsyncActivation<FSharpResult<string, string>> ctxt)
            {
                return ctxt.OnSuccess(this.value);
            }
        }
    }
}
