/*
 * Supplies the small function objects that the profile page's view, update and commands are built
 * from. Creator, Updater and Attached turn plain constructors and view-builder actions into the F#
 * closure types Fabulous expects for creating an element, updating it and handling its attached
 * properties. Sender turns a tap into a dispatched message. loadAsync reads the signed-in user's
 * full profile into a Loaded message. ChangeProfileComputation drains the edited fields from the
 * shared change dictionary, sends them, then calls loadAsync again so the page shows what the
 * server stored. A picked photo reaches update through the MediaPicker subscription as an
 * UploadPhoto message.
 */
using System;
using System.Collections;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using Fabulous;
using Fabulous.XamarinForms;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Control;
using Microsoft.FSharp.Core;
using MtProto.Api.Scheme.Common;
using MtProto.Client;
using Messenger.Xamarin.ExtendedImage;
using Xamarin.Forms;
using static MtProto.Client.Client;
using Prev = Microsoft.FSharp.Core.FSharpValueOption<Fabulous.ViewElement>;
using ImageKeys = Fabulous.Messenger.ExtendedImage.ExtendedImageExtensions.AttributeKeys;

namespace Messenger.SettingsPage
{
    public static partial class ProfilePage
    {
        // The element closures of the profile view: each creates, updates or places one kind of element.
        internal class Creator<T> : FSharpFunc<Unit, T> where T : new() { public override T Invoke(Unit unitVar) => new T(); }
        /// <summary>
        /// Wraps an Action in the three-argument F# closure that updates an element from its
        /// previous and current descriptions; returning null is how F# unit is represented in C#.
        /// </summary>
        internal class Updater<T> : OptimizedClosures.FSharpFunc<Prev, ViewElement, T, Unit>
        {
            readonly Action<Prev, ViewElement, T> update;
            internal Updater(Action<Prev, ViewElement, T> update) { this.update = update; }
            public override Unit Invoke(Prev prev, ViewElement curr, T target) { update(prev, curr, target); return null; }
        }
        /// <summary>
        /// The same wrapper for attached properties, with the child key as the first argument; when
        /// no action is given, Invoke does nothing, and the bodiless subclasses below rely on that.
        /// </summary>
        internal class Attached : OptimizedClosures.FSharpFunc<int, Prev, ViewElement, object, Unit>
        {
            readonly Action<int, Prev, ViewElement, object> update;
            internal Attached(Action<int, Prev, ViewElement, object> update = null) { this.update = update; }
            public override Unit Invoke(int key, Prev prev, ViewElement curr, object target) { update?.Invoke(key, prev, curr, target); return null; }
        }

        /// <summary>
        /// Named subclasses of the three wrappers, one triple per element use; a bodiless subclass
        /// behaves exactly like its base, so an attached-property handler declared without a base
        /// action is a no-op.
        /// </summary>
        internal sealed class TapRecognizerFactory : Creator<TapGestureRecognizer> { }
        internal sealed class TapRecognizerUpdater : Updater<TapGestureRecognizer> { internal TapRecognizerUpdater() : base(ViewBuilders.UpdateTapGestureRecognizer) { } }
        internal sealed class TapRecognizerMessageHandler : Attached { }
        internal sealed class LabelTapRecognizerFactory : Creator<TapGestureRecognizer> { }
        internal sealed class LabelTapRecognizerUpdater : Updater<TapGestureRecognizer> { internal LabelTapRecognizerUpdater() : base(ViewBuilders.UpdateTapGestureRecognizer) { } }
        internal sealed class LabelTapRecognizerMessageHandler : Attached { }
        internal sealed class LogoutTapGestureCreator : Creator<TapGestureRecognizer> { }
        internal sealed class LogoutTapGestureUpdater : Updater<TapGestureRecognizer> { internal LogoutTapGestureUpdater() : base(ViewBuilders.UpdateTapGestureRecognizer) { } }
        internal sealed class LogoutTapGestureAttachedNoOp : Attached { }
        internal sealed class LabelFactory : Creator<Label> { }
        internal sealed class LabelUpdater : Updater<Label> { internal LabelUpdater() : base(ViewBuilders.UpdateLabel) { } }
        /// <summary>
        /// Label attached properties are really updated here, unlike the no-op handlers of the tap
        /// recognizers and the avatar count label.
        /// </summary>
        internal sealed class LabelMessageHandler : Attached { internal LabelMessageHandler() : base(ViewBuilders.UpdateLabelAttachedProperties) { } }
        internal sealed class AvatarCountLabelCreator : Creator<Label> { }
        internal sealed class AvatarCountLabelUpdater : Updater<Label> { internal AvatarCountLabelUpdater() : base(ViewBuilders.UpdateLabel) { } }
        internal sealed class AvatarCountLabelAttachedNoOp : Attached { }
        internal sealed class ActivityIndicatorFactory : Creator<ActivityIndicator> { }
        internal sealed class ActivityIndicatorUpdater : Updater<ActivityIndicator> { internal ActivityIndicatorUpdater() : base(ViewBuilders.UpdateActivityIndicator) { } }
        /// <summary>
        /// The activity indicator uses the generic view attached-property update, not one of its
        /// own.
        /// </summary>
        internal sealed class ActivityIndicatorMessageHandler : Attached { internal ActivityIndicatorMessageHandler() : base(ViewBuilders.UpdateViewAttachedProperties) { } }
        internal sealed class EntryCreator : Creator<Entry> { }
        internal sealed class EntryUpdater : Updater<Entry> { internal EntryUpdater() : base(ViewBuilders.UpdateEntry) { } }
        internal sealed class ImageHolderFactory : Creator<ExtendedImageView> { }
        /// <summary>
        /// Builds a new ImageUpdater on every update call and forwards the previous element, the
        /// current element and the target to it.
        /// </summary>
        internal sealed class ImageHolderUpdater : Updater<ExtendedImageView>
        { internal ImageHolderUpdater() : base((p, c, t) => new Fabulous.Messenger.ExtendedImage.ExtendedImageExtensions.ImageUpdater().Invoke(p, c, t)) { } }
        internal sealed class StreamImageHolderFactory : Creator<ExtendedImageView> { }
        internal sealed class StreamImageHolderUpdater : Updater<ExtendedImageView>
        { internal StreamImageHolderUpdater() : base((p, c, t) => new Fabulous.Messenger.ExtendedImage.ExtendedImageExtensions.ImageUpdater().Invoke(p, c, t)) { } }

        /// <summary>
        /// Puts the image attached-property update into the curried form F# expects: key, then
        /// previous element, then current element, then target; each call returns a new closure.
        /// </summary>
        internal static FSharpFunc<int, FSharpFunc<Prev, FSharpFunc<ViewElement, FSharpFunc<T, Unit>>>> ImageAttachedPropertiesUpdater<T>() =>
            FuncConvert.FromAction((int key, Prev prev, ViewElement curr, T target) => ViewBuilders.UpdateImageAttachedProperties(key, prev, curr, target));

        /// <summary>
        /// Stream-backed images share the attached-property update of ordinary images.
        /// </summary>
        internal static FSharpFunc<int, FSharpFunc<Prev, FSharpFunc<ViewElement, FSharpFunc<T, Unit>>>> StreamImageAttachedPropertiesUpdater<T>() => ImageAttachedPropertiesUpdater<T>();

        /// <summary>Adds the image transformations (the circle of the avatars) to the attributes.</summary>
        internal class TransformationsAdder : FSharpFunc<FSharpList<Transformation>, Unit>
        {
            readonly AttributesBuilder builder;
            internal TransformationsAdder(AttributesBuilder builder) { this.builder = builder; }
            /// <summary>
            /// Stores the list under the image transformations key of the builder it was given, so
            /// the element later built from that builder carries it.
            /// </summary>
            public override Unit Invoke(FSharpList<Transformation> transformations) { builder.Add(ImageKeys.Transformations, transformations); return null; }
        }
        /// <summary>
        /// Both subclasses behave exactly like TransformationsAdder.
        /// </summary>
        internal sealed class TransformationApplier : TransformationsAdder { internal TransformationApplier(AttributesBuilder builder) : base(builder) { } }
        internal sealed class StreamTransformationApplier : TransformationsAdder { internal StreamTransformationApplier(AttributesBuilder builder) : base(builder) { } }

        /// <summary>Opens the stored media file of the path each time the image loads.</summary>
        internal sealed class MediaStreamProvider
        {
            readonly UI.MediaPath path;
            internal MediaStreamProvider(UI.MediaPath path) { this.path = path; }
            /// <summary>
            /// An OpenFileStream function on the path is used first; only without one is path.Path
            /// opened from disk. The provider keeps no reference to the returned stream.
            /// </summary>
            internal Stream Invoke() => path.OpenFileStream != null ? path.OpenFileStream.Invoke(null) : File.OpenRead(path.Path);
        }

        /// <summary>Sends msg when tapped.</summary>
        internal class Sender : FSharpFunc<Unit, Unit>
        {
            readonly FSharpFunc<Message, Unit> dispatch;
            readonly Message msg;
            internal Sender(FSharpFunc<Message, Unit> dispatch, Message msg) { this.dispatch = dispatch; this.msg = msg; }
            /// <summary>
            /// Dispatches the same stored message on every call, so one Sender serves repeated
            /// taps.
            /// </summary>
            public override Unit Invoke(Unit unitVar) => dispatch.Invoke(msg);
        }
        /// <summary>
        /// Tapping the check button dispatches Save, which update turns into the profile change
        /// command.
        /// </summary>
        internal sealed class CheckButtonTapHandler : Sender { internal CheckButtonTapHandler(FSharpFunc<Message, Unit> dispatch) : base(dispatch, Message.Save) { } }
        internal sealed class LogoutCommand : Sender { internal LogoutCommand(FSharpFunc<Message, Unit> dispatch) : base(dispatch, Message.Logout) { } }
        /// <summary>A tap on an avatar picks a new photo from the gallery.</summary>
        internal sealed class AvatarTapHandler : Sender
        {
            /// <summary>
            /// Dispatches ChoosePhoto on each tap, the same message the "Set photo" label sends.
            /// </summary>
            internal AvatarTapHandler(FSharpFunc<Message, Unit> dispatch, int index, PhotoEntry[] collection, ImageSource[] sources) : base(dispatch, Message.ChoosePhoto) { }
        }

        /// <summary>Looks up an element of the shown page by its x:Name.</summary>
        internal sealed class NamedLookup<T> : FSharpFunc<Unit, FSharpAsync<FSharpOption<T>>>
        {
            readonly string name;
            internal NamedLookup(string name) { this.name = name; }
            /// <summary>
            /// The lookup happens when Invoke is called, and its result is wrapped in an already
            /// completed async. The result is None (null) when there is no current application or
            /// main page, no element has that name, or the element found is not a T.
            /// </summary>
            public override FSharpAsync<FSharpOption<T>> Invoke(Unit unitVar) =>
                global::Async.retn(global::Xamarin.Forms.Application.Current?.MainPage?.FindByName<object>(name) is T found ? FSharpOption<T>.Some(found) : null);
        }

        /// <summary>The picked photo option runs (gallery, camera); the page then waits for the picked file.</summary>
        internal sealed class SelectionToMessage : FSharpFunc<string, FSharpAsync<Message>>
        {
            public override FSharpAsync<Message> Invoke(string selected)
            {
                // HandlePhotoOption runs as soon as Invoke is called, before the returned async
                // starts; the async itself only yields NoOp, because the picked photo reaches
                // update later through DispatchSubscription.
                HandlePhotoOption(selected);
                return global::Async.retn(Message.NoOp);
            }
        }

        /// <summary>The photo a picker delivers (MediaPicker.imageStream) is uploaded as the new profile photo.</summary>
        internal sealed class DispatchSubscription : IEnumerable<IDisposable>
        {
            readonly FSharpFunc<Message, Unit> dispatch;
            internal DispatchSubscription(FSharpFunc<Message, Unit> dispatch, int pc, IDisposable current) { this.dispatch = dispatch; }
            /// <summary>
            /// The iterator is lazy, so each pass over this sequence calls Sub again and yields a
            /// new subscription.
            /// </summary>
            public IEnumerator<IDisposable> GetEnumerator()
            {
                // Every path the picker emits is dispatched as UploadPhoto, which update answers
                // with the upload command.
                yield return MediaPicker.imageStream.Sub(FuncConvert.FromAction((UI.MediaPath path) => { dispatch.Invoke(new Message.UploadPhoto(path)); }));
            }
            IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
        }

        /// <summary>
        /// Starts an F# async as a Task with the default task options and cancellation token, so C#
        /// code can await it.
        /// </summary>
        static async Task<T> run<T>(FSharpAsync<T> computation) => await FSharpAsync.StartAsTask(computation, null, null);

        static string errorText(RequestError error) => error.ToString();

        /// <summary>The signed-in user's profile (users.getFullUser of self).</summary>
        internal static async Task<Message> loadAsync()
        {
            // Requests the full user record of the signed-in account through the self input user.
            var result = await run(Request.executeAsync(Shared.Client.current, Api.Users.getFullUser(InputUser.InputUserSelf)));
            // A transport or server error becomes Failed, carrying the error's text.
            if (result.IsError) return new Message.Failed(errorText(result.ErrorValue));
            var full = result.ResultValue;
            // Only the full user form is usable; any other user variant gives null and ends in
            // Failed "no user".
            var user = (full.User as MtProto.Api.Scheme.Common.User.UserEntry)?.Item;
            if (user == null) return new Message.Failed("no user");
            // With no photo, or a photo in another variant, Photos stays empty and
            // currentUserPhotoId is 0; for example, a user without a profile photo gets Photos []
            // and id 0, and view then shows the "Set photo" label.
            var photo = full.ProfilePhoto?.Value as Photo.PhotoEntry;
            var photos = photo == null ? new PhotoEntry[0] : new[] { photo.Item };
            // A missing phone or first name becomes an empty string; the optional last name,
            // username and bio pass through unchanged, and Selected starts empty.
            return new Message.Loaded(new Model(user.Phone?.Value ?? "", user.FirstName?.Value ?? "", user.LastName, user.Username, full.About,
                null, photo == null ? 0L : photo.Item.Id, photos));
        }

        internal sealed class InitProfileCommand : FSharpFunc<Unit, FSharpAsync<FSharpOption<Message>>>
        {
            /// <summary>
            /// Fits loadAsync to the init command shape, always wrapping its message in Some.
            /// </summary>
            public override FSharpAsync<FSharpOption<Message>> Invoke(Unit unitVar) =>
                FSharpAsync.AwaitTask(loadAsync().ContinueWith(t => FSharpOption<Message>.Some(t.Result)));
        }

        /// <summary>
        /// Sends the fields changed since the last save: names and bio in one account.updateProfile, the
        /// username in account.updateUsername; then the profile is read again.
        /// </summary>
        internal sealed class ChangeProfileComputation : FSharpFunc<Unit, FSharpAsync<FSharpOption<Message>>>
        {
            readonly string desc;
            readonly ConcurrentDictionary<Field, string> cache;
            /// <summary>
            /// desc only appears in the trace log; cache is the page's shared change dictionary.
            /// </summary>
            internal ChangeProfileComputation(string desc, ConcurrentDictionary<Field, string> cache) { this.desc = desc; this.cache = cache; }

            /// <summary>
            /// Removes the field from the cache as it reads it, so each edit is sent at most once
            /// and a later save carries only newer edits; a field nobody touched yields None.
            /// </summary>
            FSharpOption<string> changed(Field field) => cache.TryRemove(field, out var text) ? FSharpOption<string>.Some(text) : null;

            async Task<FSharpOption<Message>> runAsync()
            {
                Log.kprintf(Tag, new PrintfFormat<FSharpFunc<string, Unit>, Unit, string, Unit, string>("Changing profile: %s"), Log.LogType.Trace).Invoke(desc);
                // All four fields are drained up front, before any request is made.
                FSharpOption<string> first = changed(Field.FirstName), last = changed(Field.LastName), about = changed(Field.About), username = changed(Field.Username);
                // Names and bio go in one updateProfile call, with None for each unchanged field;
                // for example, if only About was edited, the call sends (None, None, Some text).
                if (first != null || last != null || about != null)
                {
                    // UserResultHandler turns the server's reply into Saved or Failed.
                    var saved = await run(new UserResultHandler().Invoke(await run(Request.executeAsync(Shared.Client.current, Api.Account.updateProfile(first, last, about)))));
                    // A failed profile update ends the save: the username request and the reload
                    // are skipped, and Failed goes to update, which logs it.
                    if (saved is Message.Failed) return FSharpOption<Message>.Some(saved);
                }
                if (username != null)
                {
                    // This request is sent only after the names and bio succeeded, or when none of
                    // them changed.
                    var saved = await run(new UserResultHandler().Invoke(await run(Request.executeAsync(Shared.Client.current, Api.Account.updateUsername(username.Value)))));
                    if (saved is Message.Failed) return FSharpOption<Message>.Some(saved);
                }
                // Reads the profile again so the page shows the stored values; the resulting
                // Loaded also empties the change dictionary.
                return FSharpOption<Message>.Some(await loadAsync());
            }

            public override FSharpAsync<FSharpOption<Message>> Invoke(Unit unitVar) => FSharpAsync.AwaitTask(runAsync());
        }

        internal sealed partial class UserResultHandler
        {
            /// <summary>
            /// Ok becomes Saved with the returned user and Error becomes Failed with the error
            /// text; the async is already complete when returned.
            /// </summary>
            public override FSharpAsync<Message> Invoke(FSharpResult<MtProto.Api.Scheme.Common.User, RequestError> result) =>
                global::Async.retn(result.IsOk ? (Message)new Message.Saved(result.ResultValue) : new Message.Failed(errorText(result.ErrorValue)));
        }

        internal sealed partial class BindIgnoredThenMessage
        {
            public FSharpAsync<Unit> computation;
            public FSharpFunc<Unit, FSharpAsync<Message>> binder;
        }

        [Serializable]
        internal sealed class ReturnNoOpMessage : FSharpFunc<AsyncActivation<Message>, AsyncReturn>
        {
            public Message value;
            internal ReturnNoOpMessage(Message value) { this.value = value; }
            /// <summary>
            /// Completes the async activation at once with the stored message, whichever message
            /// that is.
            /// </summary>
            public override AsyncReturn Invoke(AsyncActivation<Message> ctxt) => ctxt.OnSuccess(value);
        }

        /// <summary>Once the photo's link is stored, the page shows it as the current photo.</summary>
        internal sealed class PhotoSavedContinuation : FSharpFunc<Unit, FSharpAsync<Message>>
        {
            readonly PhotoEntry photo;
            internal PhotoSavedContinuation(PhotoEntry photo) { this.photo = photo; }
            /// <summary>
            /// Yields PhotoUploaded, which update puts first in Photos and makes the current photo.
            /// </summary>
            public override FSharpAsync<Message> Invoke(Unit unitVar) => global::Async.retn<Message>(new Message.PhotoUploaded(photo));
        }

        internal sealed partial class ProfileViewSequenceTemplate
        {
            ProfileViewSequence inner;
            public override int GenerateNext(ref IEnumerable<ViewElement> next)
            {
                // The inner sequence is created on the first step from the template's stored
                // arguments, so a template that is never stepped builds nothing.
                inner ??= new ProfileViewSequence(model, dispatch, avatarsView, avatar, pc, current);
                int more = inner.GenerateNext(ref next);
                // pc and current are copied back after each step, so this template's state and
                // LastGenerated follow the inner sequence.
                pc = inner.pc;
                current = inner.current;
                return more;
            }
            /// <summary>
            /// Closing also closes the inner sequence, if one was created.
            /// </summary>
            public override void Close() { pc = 12; inner?.Close(); }
            public override bool CheckClose => false;
            public override ViewElement LastGenerated => current;
            /// <summary>
            /// A fresh enumerator starts over from the same model and dispatch, with state 0 and
            /// nothing generated yet.
            /// </summary>
            public override IEnumerator<ViewElement> GetFreshEnumerator() => new ProfileViewSequenceTemplate(model, dispatch, avatarsView, avatar, 0, null);
        }
    }
}
