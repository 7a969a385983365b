/*
 * Holds the closures and lazy sequences behind a chat message bubble. Tap handlers turn a user
 * action into a Message and pass it to dispatch, and the sequence classes yield the bubble's child
 * ViewElements in a fixed order. The media handlers read the shared message through an FSharpRef
 * at the moment they run, so they see whatever message the cell holds then, not the one it held at
 * construction. The document handler publishes a loading state for the media's storage key and
 * then starts a background load. The factory and updater classes create and refresh Label and
 * StackLayout controls, and several updater variants return unit without touching their target.
 */
using System;
using System.Collections.Generic;
using Fabulous;
using Microsoft.FSharp.Core;
using MtProto.Api.Scheme.Common;
using Xamarin.Forms;
using static Messenger.Storage.MediaCommon;
using Messenger.Models.ChatPage;
using Messenger.Models.Media;

namespace Messenger.ChatPage
{
    public static partial class MessageView
    {
        /// <summary>
        /// Tap action for a GIF. It builds an OpenMedia message from the peer and message ids now
        /// in refMsg and the media captured at construction, then hands it to dispatch. It returns
        /// whatever dispatch returns, which is null for unit.
        /// </summary>
        [global::System.Serializable]
        internal sealed class GifPlayHandler : FSharpFunc<Microsoft.FSharp.Core.Unit, Microsoft.FSharp.Core.Unit>
        {
            /// <summary>
            /// Receives the single Message built on each Invoke.
            /// </summary>
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            public FSharpFunc<Messenger.ChatPage.Model.Message, Microsoft.FSharp.Core.Unit> dispatch;

            /// <summary>
            /// Shared reference cell whose contents are read inside Invoke. A message swapped into
            /// the cell after construction is therefore the one whose ids are sent.
            /// </summary>
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            public FSharpRef<Messenger.Models.ChatPage.ChatMessageCommon> refMsg;

            /// <summary>
            /// Media fixed at construction. Unlike the select handler, this one does not look at
            /// the media held in the message.
            /// </summary>
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            public MtProto.Api.Scheme.Common.MessageMedia media;

            [global::System.Diagnostics.DebuggerNonUserCode]
            internal GifPlayHandler(FSharpFunc<Messenger.ChatPage.Model.Message, Microsoft.FSharp.Core.Unit> dispatch, FSharpRef<Messenger.Models.ChatPage.ChatMessageCommon> refMsg,
                MtProto.Api.Scheme.Common.MessageMedia media)
            {
                this.dispatch = dispatch;
                this.refMsg = refMsg;
                this.media = media;
            }

            public override Microsoft.FSharp.Core.Unit Invoke(Microsoft.FSharp.Core.Unit unitVar0)
            {
                Messenger.Models.ChatPage.ChatMessageCommon message = this.refMsg.contents;
                return this.dispatch.Invoke(Messenger.ChatPage.Model.Message.NewOpenMedia(message.PeerId, message.MessageId, this.media));
            }
        }

        /// <summary>
        /// Select action for a GIF. It asks for the media to be loaded again through ReloadMedia,
        /// taking the media from the message now in refMsg rather than from a captured copy.
        /// </summary>
        [global::System.Serializable]
        internal sealed class GifSelectHandler : FSharpFunc<Microsoft.FSharp.Core.Unit, Microsoft.FSharp.Core.Unit>
        {
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            public FSharpFunc<Messenger.ChatPage.Model.Message, Microsoft.FSharp.Core.Unit> dispatch;

            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            public FSharpRef<Messenger.Models.ChatPage.ChatMessageCommon> refMsg;

            [global::System.Diagnostics.DebuggerNonUserCode]
            internal GifSelectHandler(FSharpFunc<Messenger.ChatPage.Model.Message, Microsoft.FSharp.Core.Unit> dispatch,
                FSharpRef<Messenger.Models.ChatPage.ChatMessageCommon> refMsg)
            {
                this.dispatch = dispatch;
                this.refMsg = refMsg;
            }

            public override Microsoft.FSharp.Core.Unit Invoke(Microsoft.FSharp.Core.Unit unitVar0)
            {
                Messenger.Models.ChatPage.ChatMessageCommon message = this.refMsg.contents;
                FSharpOption<Tuple<MtProto.Api.Scheme.Common.MessageMedia, MediaFile>> mediaItem = message.Media;
                // A null option is None. The message carries no media, so nothing is dispatched
                // and unit (null) is returned.
                if (mediaItem == null)
                {
                    return null;
                }
                // Item1 is the protocol media object. The MediaFile in Item2 is not needed to
                // build the reload message.
                MtProto.Api.Scheme.Common.MessageMedia media = mediaItem.Value.Item1;
                return this.dispatch.Invoke(Messenger.ChatPage.Model.Message.NewReloadMedia(message.PeerId, message.MessageId, media));
            }
        }

        /// <summary>
        /// Behaves exactly like GifPlayHandler: it dispatches OpenMedia with the current message
        /// ids and the media captured at construction.
        /// </summary>
        [global::System.Serializable]
        internal sealed class GifDocumentPlayHandler : FSharpFunc<Microsoft.FSharp.Core.Unit, Microsoft.FSharp.Core.Unit>
        {
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            public FSharpFunc<Messenger.ChatPage.Model.Message, Microsoft.FSharp.Core.Unit> dispatch;

            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            public FSharpRef<Messenger.Models.ChatPage.ChatMessageCommon> refMsg;

            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            public MtProto.Api.Scheme.Common.MessageMedia media;

            [global::System.Diagnostics.DebuggerNonUserCode]
            internal GifDocumentPlayHandler(FSharpFunc<Messenger.ChatPage.Model.Message, Microsoft.FSharp.Core.Unit> dispatch, FSharpRef<Messenger.Models.ChatPage.ChatMessageCommon> refMsg,
                MtProto.Api.Scheme.Common.MessageMedia media)
            {
                this.dispatch = dispatch;
                this.refMsg = refMsg;
                this.media = media;
            }

            public override Microsoft.FSharp.Core.Unit Invoke(Microsoft.FSharp.Core.Unit unitVar0)
            {
                Messenger.Models.ChatPage.ChatMessageCommon message = this.refMsg.contents;
                return this.dispatch.Invoke(Messenger.ChatPage.Model.Message.NewOpenMedia(message.PeerId, message.MessageId, this.media));
            }
        }

        /// <summary>
        /// Behaves exactly like GifSelectHandler, including returning unit without dispatching when
        /// the current message has no media.
        /// </summary>
        [global::System.Serializable]
        internal sealed class GifDocumentSelectHandler : FSharpFunc<Microsoft.FSharp.Core.Unit, Microsoft.FSharp.Core.Unit>
        {
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            public FSharpFunc<Messenger.ChatPage.Model.Message, Microsoft.FSharp.Core.Unit> dispatch;

            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            public FSharpRef<Messenger.Models.ChatPage.ChatMessageCommon> refMsg;

            [global::System.Diagnostics.DebuggerNonUserCode]
            internal GifDocumentSelectHandler(FSharpFunc<Messenger.ChatPage.Model.Message, Microsoft.FSharp.Core.Unit> dispatch,
                FSharpRef<Messenger.Models.ChatPage.ChatMessageCommon> refMsg)
            {
                this.dispatch = dispatch;
                this.refMsg = refMsg;
            }

            public override Microsoft.FSharp.Core.Unit Invoke(Microsoft.FSharp.Core.Unit unitVar0)
            {
                Messenger.Models.ChatPage.ChatMessageCommon message = this.refMsg.contents;
                FSharpOption<Tuple<MtProto.Api.Scheme.Common.MessageMedia, MediaFile>> mediaItem = message.Media;
                if (mediaItem == null)
                {
                    return null;
                }
                MtProto.Api.Scheme.Common.MessageMedia media = mediaItem.Value.Item1;
                return this.dispatch.Invoke(Messenger.ChatPage.Model.Message.NewReloadMedia(message.PeerId, message.MessageId, media));
            }
        }

        /// <summary>
        /// Tap action for an audio message. It dispatches AudioMessageTapped with only the message
        /// id, read from refMsg at tap time; the peer id is not part of that message.
        /// </summary>
        [global::System.Serializable]
        internal sealed class AudioMessageTappedAction : FSharpFunc<Microsoft.FSharp.Core.Unit, Microsoft.FSharp.Core.Unit>
        {
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            public FSharpFunc<Messenger.ChatPage.Model.Message, Microsoft.FSharp.Core.Unit> dispatch;

            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            public FSharpRef<Messenger.Models.ChatPage.ChatMessageCommon> refMsg;

            [global::System.Diagnostics.DebuggerNonUserCode]
            internal AudioMessageTappedAction(FSharpFunc<Messenger.ChatPage.Model.Message, Microsoft.FSharp.Core.Unit> dispatch,
                FSharpRef<Messenger.Models.ChatPage.ChatMessageCommon> refMsg)
            {
                this.dispatch = dispatch;
                this.refMsg = refMsg;
            }

            public override Microsoft.FSharp.Core.Unit Invoke(Microsoft.FSharp.Core.Unit unitVar0)
            {
                Messenger.Models.ChatPage.ChatMessageCommon message = this.refMsg.contents;
                return this.dispatch.Invoke(Messenger.ChatPage.Model.Message.NewAudioMessageTapped(message.MessageId));
            }
        }

        /// <summary>
        /// Starts loading a document's media in the background. It first publishes a loading state
        /// for the media's storage key, then starts the async load through the current client
        /// without awaiting it, so Invoke returns before the file arrives.
        /// </summary>
        [global::System.Serializable]
        internal sealed class DocumentLogHandler : FSharpFunc<Microsoft.FSharp.Core.Unit, Microsoft.FSharp.Core.Unit>
        {
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            public MtProto.Api.Scheme.Common.MessageMedia media;

            /// <summary>
            /// Message id paired with media, both to compute the storage key and to request the
            /// load.
            /// </summary>
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            public long msgId;

            /// <summary>
            /// Its Date is passed to the loader together with the id and the media.
            /// </summary>
            public MtProto.Api.Scheme.Common.DocumentEntry Document;

            [global::System.Diagnostics.DebuggerNonUserCode]
            internal DocumentLogHandler(MtProto.Api.Scheme.Common.MessageMedia media, long msgId, MtProto.Api.Scheme.Common.DocumentEntry document)
            {
                this.media = media;
                this.msgId = msgId;
                this.Document = document;
            }

            public override Microsoft.FSharp.Core.Unit Invoke(Microsoft.FSharp.Core.Unit unitVar0)
            {
                Microsoft.FSharp.Control.FSharpAsync<Microsoft.FSharp.Core.Unit> loading;
                // Builds the load as a function of the client, so no work runs until a client is
                // applied below. The same mediaLoadedStream that receives the loading state is
                // also handed to the loader.
                FSharpFunc<MtProto.Client.Client.MtProtoClient, Microsoft.FSharp.Control.FSharpAsync<Microsoft.FSharp.Core.Unit>> loadMedia =
                    forceLoadSingleMedia(this.msgId, this.media, mediaLoadedStream, this.Document.Date);
                // The client is read when the handler runs, not when it was constructed.
                MtProto.Client.Client.MtProtoClient client = global::Messenger.Shared.Client.current;
                // Until the file comes, the row shows it loading.
                var key = FSharpFunc<long, MtProto.Api.Scheme.Common.MessageMedia>.InvokeFast(global::Messenger.Storage.MediaStorage.getMessageMediaHash, this.msgId, this.media);
                // getMessageMediaHash returns an option. With None there is no key, so the loading
                // notice is skipped, but the load below still starts.
                if (key != null)
                    mediaLoadedStream.Pub(new[] { Tuple.Create(key.Value, new global::Messenger.Models.Media.MediaFileUpdateField(2, new global::Messenger.Models.Media.MediaFileItem(
                        FSharpOption<global::Messenger.Models.Media.MediaFileItemState>.Some(global::Messenger.Models.Media.MediaFileItemState.NewLoading(0.0)), null))) });
                // Applying the client yields the async workflow, which stays cold until it is
                // started.
                loading = loadMedia.Invoke(client);
                // With a null (None) cancellation token, the workflow runs under the default
                // token. Start returns at once.
                global::Microsoft.FSharp.Control.FSharpAsync.Start(loading, null);
                return null;
            }
        }

        /// <summary>
        /// Keyed updater taking a key, the previous element, the current element and a target. It
        /// leaves the target unchanged and returns unit.
        /// </summary>
        [global::System.Serializable]
        internal sealed class ElementUpdater<TTarget> : OptimizedClosures.FSharpFunc<int, FSharpValueOption<Fabulous.ViewElement>, Fabulous.ViewElement, TTarget, Microsoft.FSharp.Core.Unit>
        {
            [global::System.Diagnostics.DebuggerNonUserCode]
            internal ElementUpdater()
            {
            }

            public sealed override Microsoft.FSharp.Core.Unit Invoke(int key, FSharpValueOption<Fabulous.ViewElement> prev, Fabulous.ViewElement curr, TTarget target)
            {
                return null;
            }
        }

        /// <summary>
        /// Same no-op update as ElementUpdater, under a distinct type.
        /// </summary>
        [global::System.Serializable]
        internal sealed class ElementUpdaterB<TTarget> : OptimizedClosures.FSharpFunc<int, FSharpValueOption<Fabulous.ViewElement>, Fabulous.ViewElement, TTarget, Microsoft.FSharp.Core.Unit>
        {
            [global::System.Diagnostics.DebuggerNonUserCode]
            internal ElementUpdaterB()
            {
            }

            public sealed override Microsoft.FSharp.Core.Unit Invoke(int key, FSharpValueOption<Fabulous.ViewElement> prev, Fabulous.ViewElement curr, TTarget target)
            {
                return null;
            }
        }

        /// <summary>
        /// Same no-op update as ElementUpdater, under a distinct type.
        /// </summary>
        [global::System.Serializable]
        internal sealed class ElementUpdaterC<TTarget> : OptimizedClosures.FSharpFunc<int, FSharpValueOption<Fabulous.ViewElement>, Fabulous.ViewElement, TTarget, Microsoft.FSharp.Core.Unit>
        {
            [global::System.Diagnostics.DebuggerNonUserCode]
            internal ElementUpdaterC()
            {
            }

            public sealed override Microsoft.FSharp.Core.Unit Invoke(int key, FSharpValueOption<Fabulous.ViewElement> prev, Fabulous.ViewElement curr, TTarget target)
            {
                return null;
            }
        }

        /// <summary>
        /// Same no-op update as ElementUpdater, under a distinct type.
        /// </summary>
        [global::System.Serializable]
        internal sealed class ElementUpdaterD<TTarget> : OptimizedClosures.FSharpFunc<int, FSharpValueOption<Fabulous.ViewElement>, Fabulous.ViewElement, TTarget, Microsoft.FSharp.Core.Unit>
        {
            [global::System.Diagnostics.DebuggerNonUserCode]
            internal ElementUpdaterD()
            {
            }

            public sealed override Microsoft.FSharp.Core.Unit Invoke(int key, FSharpValueOption<Fabulous.ViewElement> prev, Fabulous.ViewElement curr, TTarget target)
            {
                return null;
            }
        }

        /// <summary>
        /// Creates a new Label with default settings on every call. It keeps no state, so one
        /// instance can serve any number of calls.
        /// </summary>
        [global::System.Serializable]
        internal sealed class LabelFactory : FSharpFunc<Microsoft.FSharp.Core.Unit, Label>
        {
            [global::System.Diagnostics.DebuggerNonUserCode]
            internal LabelFactory()
            {
            }

            public sealed override Label Invoke(Microsoft.FSharp.Core.Unit unitVar)
            {
                return new Label();
            }
        }

        /// <summary>
        /// Refreshes a Label by passing the previous element (absent when there is none), the
        /// current element and the target label to ViewBuilders.UpdateLabel.
        /// </summary>
        [global::System.Serializable]
        internal sealed class LabelUpdater2 : OptimizedClosures.FSharpFunc<FSharpValueOption<Fabulous.ViewElement>, Fabulous.ViewElement, Label, Microsoft.FSharp.Core.Unit>
        {
            [global::System.Diagnostics.DebuggerNonUserCode]
            internal LabelUpdater2()
            {
            }

            public sealed override Microsoft.FSharp.Core.Unit Invoke(FSharpValueOption<Fabulous.ViewElement> prev, Fabulous.ViewElement curr, Label target)
            {
                global::Fabulous.XamarinForms.ViewBuilders.UpdateLabel(prev, curr, target);
                return null;
            }
        }

        /// <summary>
        /// Keyed updater over an untyped target. It returns unit without changing the target.
        /// </summary>
        [global::System.Serializable]
        internal sealed class LabelAttributeUpdater : OptimizedClosures.FSharpFunc<int, FSharpValueOption<Fabulous.ViewElement>, Fabulous.ViewElement, object, Microsoft.FSharp.Core.Unit>
        {
            [global::System.Diagnostics.DebuggerNonUserCode]
            internal LabelAttributeUpdater()
            {
            }

            public sealed override Microsoft.FSharp.Core.Unit Invoke(int key, FSharpValueOption<Fabulous.ViewElement> prev, Fabulous.ViewElement curr, object target)
            {
                return null;
            }
        }

        /// <summary>
        /// Lazy sequence of a bubble's child elements, in this order: sender header elements,
        /// forward block, text placed before the media, the media view, text placed after the
        /// media, then messageInfo. StateIndex records where to resume: 1–2 while the header
        /// enumerator is open, 3 after the forward block, 4 after leading text, 5 after media, 6
        /// after trailing text, 7 after messageInfo, and 8 when finished.
        /// </summary>
        [global::System.Serializable]
        [global::System.Runtime.CompilerServices.SpecialName]
        [Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.Closure)]
        [global::System.Runtime.InteropServices.StructLayout(global::System.Runtime.InteropServices.LayoutKind.Auto, CharSet = global::System.Runtime.InteropServices.CharSet.Auto)]
        internal sealed class MessageElementsSequence : Microsoft.FSharp.Core.CompilerServices.GeneratedSequenceBase<Fabulous.ViewElement>
        {
            /// <summary>
            /// Passed through to the text and media views.
            /// </summary>
            public FSharpFunc<Messenger.ChatPage.Model.Message, Microsoft.FSharp.Core.Unit> dispatch;

            /// <summary>
            /// Handed to createMediaView, which receives the shared cell rather than the snapshot
            /// in model.
            /// </summary>
            public FSharpRef<Messenger.Models.ChatPage.ChatMessageCommon> refMsg;

            /// <summary>
            /// Snapshot that decides which elements appear: outgoing flag, peer, forward info,
            /// media and media layout.
            /// </summary>
            public Messenger.Models.ChatPage.ChatMessageCommon model;

            /// <summary>
            /// Element yielded only when resuming from state 6, right after the trailing text.
            /// </summary>
            public Fabulous.ViewElement messageInfo;

            /// <summary>
            /// Forwarded unchanged to createMediaView.
            /// </summary>
            public bool placeLeft;

            /// <summary>
            /// When true, the media view gets a 32-unit offset; when false, it gets 0.
            /// </summary>
            public bool showAvatar;

            /// <summary>
            /// Enables a text view. Together with showMediaAfterText, it produces at most one text
            /// view, either before or after the media.
            /// </summary>
            public bool showText;

            /// <summary>
            /// False puts the text before the media; true puts it after.
            /// </summary>
            public bool showMediaAfterText;

            /// <summary>
            /// Margin given to the sender header and forward views.
            /// </summary>
            public global::Xamarin.Forms.Thickness currentMargin;

            /// <summary>
            /// Inner enumerator over the sender header elements. It is non-null only in states 1
            /// and 2, and it is disposed when it runs out or on Close.
            /// </summary>
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            public global::System.Collections.Generic.IEnumerator<Fabulous.ViewElement> @enum;

            /// <summary>
            /// Resume point: 0 means not started, 8 means finished.
            /// </summary>
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            public int StateIndex;

            /// <summary>
            /// Value returned by LastGenerated. It is reset to null when the sequence ends.
            /// </summary>
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            public Fabulous.ViewElement current;

            /// <summary>
            /// Used both for first creation and by GetFreshEnumerator, which passes state 0, no
            /// enumerator and no current element.
            /// </summary>
            public MessageElementsSequence(FSharpFunc<Messenger.ChatPage.Model.Message, Microsoft.FSharp.Core.Unit> dispatch, FSharpRef<Messenger.Models.ChatPage.ChatMessageCommon> refMsg, Messenger.Models.ChatPage.ChatMessageCommon model,
                Fabulous.ViewElement messageInfo, bool placeLeft, bool showAvatar, bool showText, bool showMediaAfterText, global::Xamarin.Forms.Thickness currentMargin, global::System.Collections.Generic.IEnumerator<Fabulous.ViewElement> @enum, int stateIndex, Fabulous.ViewElement current)
            {
                this.dispatch = dispatch;
                this.refMsg = refMsg;
                this.model = model;
                this.messageInfo = messageInfo;
                this.placeLeft = placeLeft;
                this.showAvatar = showAvatar;
                this.showText = showText;
                this.showMediaAfterText = showMediaAfterText;
                this.currentMargin = currentMargin;
                this.@enum = @enum;
                this.StateIndex = stateIndex;
                this.current = current;
            }

            /// <summary>
            /// Returns 1 after setting current to the next element, and 0 when the sequence is
            /// done. The next parameter is never assigned, so no nested sequence is handed back.
            /// </summary>
            public sealed override int GenerateNext(ref global::System.Collections.Generic.IEnumerable<Fabulous.ViewElement> next)
            {
                // States 6–8 come after the trailing text. State 6 yields messageInfo, state 7
                // ends the sequence, and state 8 keeps returning 0 on further calls.
                switch (this.StateIndex)
                {
                    case 6:
                        this.StateIndex = 7;
                        this.current = this.messageInfo;
                        return 1;
                    case 7:
                        this.StateIndex = 8;
                        this.current = null;
                        return 0;
                    case 8:
                        this.current = null;
                        return 0;
                }

                // States 0–5 share the code below, and resumeAt tells each step whether it has
                // already run. Each block runs only when resumeAt is at or before its own state,
                // so resuming from state 3 skips the header and forward steps.
                int resumeAt = this.StateIndex;
                if (resumeAt == 0)
                {
                    // The sender header appears only for incoming messages whose peer is a chat
                    // (TryGetChatId not None) and which do not have both a media layout and media.
                    // For example, an incoming chat message with media but no layout still gets
                    // the header; once it also has a layout, it does not.
                    bool hideSenderHeader = this.model.MediaLayout != null && this.model.Media != null;
                    if (!this.model.IsOutgoing && global::Messenger.Shared.SystemTypes.Peer.TryGetChatId(this.model.PeerId) != null && !hideSenderHeader)
                    {
                        // State 1 marks the enumerator as open for Close. Setting resumeAt to 2
                        // makes the block below pull the first header element right away.
                        this.@enum = MessageView.senderHeaderViews(this.model, this.currentMargin, null).GetEnumerator();
                        this.StateIndex = 1;
                        resumeAt = 2;
                    }
                }

                if (resumeAt == 1 || resumeAt == 2)
                {
                    // resumeAt 2 covers both the first pull and every later call that resumes in
                    // state 2. An exhausted enumerator, or resumeAt 1, falls through to disposal.
                    if (resumeAt == 2 && this.@enum.MoveNext())
                    {
                        Fabulous.ViewElement headerElement = this.@enum.Current;
                        this.StateIndex = 2;
                        this.current = headerElement;
                        return 1;
                    }
                    // State 8 is set before Dispose, so even a throwing Dispose leaves nothing
                    // open for Close. Control then continues to the forward step, because resumeAt
                    // still holds 2.
                    this.StateIndex = 8;
                    global::Microsoft.FSharp.Core.LanguagePrimitives.IntrinsicFunctions.Dispose<global::System.Collections.Generic.IEnumerator<Fabulous.ViewElement>>(this.@enum);
                    this.@enum = null;
                }

                // resumeAt 0 also reaches this point when no header was produced, so a forwarded
                // message without a header yields its forward view first.
                if (resumeAt <= 2 && this.model.IsForwarded)
                {
                    this.StateIndex = 3;
                    this.current = global::Messenger.ChatPage.ForwardMessageView.view(this.model.ForwardInfo, FSharpOption<global::Xamarin.Forms.Thickness>.Some(this.currentMargin));
                    return 1;
                }

                // Leading text is produced only when showText is on and the text is not meant to
                // follow the media.
                if (resumeAt <= 3 && this.showText && (!this.showMediaAfterText))
                {
                    this.StateIndex = 4;
                    this.current = global::Messenger.ChatPage.MessageView.messageTextView<Microsoft.FSharp.Core.Unit>(this.dispatch, this.model, null);
                    return 1;
                }

                // Runs when the message has media. showAvatar true passes an offset of 32 to
                // createMediaView; false passes 0.
                if (resumeAt <= 4 && this.model.Media != null)
                {
                    Tuple<MtProto.Api.Scheme.Common.MessageMedia, MediaFile> mediaItem = this.model.Media.Value;
                    MtProto.Api.Scheme.Common.MessageMedia media = mediaItem.Item1;
                    MediaFile mediaFile = mediaItem.Item2;
                    double avatarOffset;
                    if (this.showAvatar) { avatarOffset = 32; } else { avatarOffset = 0; }
                    this.StateIndex = 5;
                    this.current = global::Messenger.ChatPage.MessageView.createMediaView(this.dispatch, this.refMsg, media, mediaFile, avatarOffset, this.placeLeft);
                    return 1;
                }

                // Trailing text. Yielding it moves to state 6, the only state from which
                // messageInfo is yielded next.
                if (resumeAt <= 5 && this.showText && this.showMediaAfterText)
                {
                    this.StateIndex = 6;
                    this.current = global::Messenger.ChatPage.MessageView.messageTextView<Microsoft.FSharp.Core.Unit>(this.dispatch, this.model, null);
                    return 1;
                }

                // No remaining step applied, so the sequence ends in state 8 without yielding
                // messageInfo.
                this.StateIndex = 8;
                this.current = null;
                return 0;
            }

            /// <summary>
            /// Runs when enumeration stops early. It loops until state 8, disposing the header
            /// enumerator if it is still open (states 1–2). An exception from Dispose is kept and
            /// rethrown once the state is 8, because the state is set before disposing and the loop
            /// therefore cannot repeat the failing call.
            /// </summary>
            public sealed override void Close()
            {
                global::System.Exception error = null;
                while (this.StateIndex != 8)
                {
                    try
                    {
                        if (this.StateIndex == 1 || this.StateIndex == 2)
                        {
                            this.StateIndex = 8;
                            global::Microsoft.FSharp.Core.LanguagePrimitives.IntrinsicFunctions.Dispose<global::System.Collections.Generic.IEnumerator<Fabulous.ViewElement>>(this.@enum);
                        }
                        this.StateIndex = 8;
                        this.current = null;
                    }
                    catch (global::System.Exception e)
                    {
                        error = e;
                    }
                }
                if (error != null)
                {
                    throw error;
                }
            }

            /// <summary>
            /// True only while the header enumerator is open, which is the only resource Close
            /// would need to release.
            /// </summary>
            public sealed override bool CheckClose
            {
                get
                {
                    switch (this.StateIndex)
                    {
                        case 1:
                        case 2:
                            return true;
                        default:
                            return false;
                    }
                }
            }

            /// <summary>
            /// Element set by the latest GenerateNext that returned 1, or null after the end.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCode]
            public sealed override Fabulous.ViewElement LastGenerated
            {
                get { return this.current; }
            }

            /// <summary>
            /// Each enumeration starts from state 0 with the same captured inputs, so enumerating
            /// twice builds every element again.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCode]
            public sealed override global::System.Collections.Generic.IEnumerator<Fabulous.ViewElement> GetFreshEnumerator()
            {
                return new global::Messenger.ChatPage.MessageView.MessageElementsSequence(this.dispatch, this.refMsg, this.model, this.messageInfo, this.placeLeft,
                    this.showAvatar, this.showText, this.showMediaAfterText, this.currentMargin, null, 0, null);
            }
        }

        /// <summary>
        /// Sequence of zero or one element: the context-menu effect when the option holds a value,
        /// and nothing otherwise. The states are 0 at the start, 1 after yielding the effect, and 2
        /// when finished.
        /// </summary>
        [global::System.Serializable]
        [global::System.Runtime.CompilerServices.SpecialName]
        [Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.Closure)]
        [global::System.Runtime.InteropServices.StructLayout(global::System.Runtime.InteropServices.LayoutKind.Auto, CharSet = global::System.Runtime.InteropServices.CharSet.Auto)]
        internal sealed class ContextMenuEffectSequence : Microsoft.FSharp.Core.CompilerServices.GeneratedSequenceBase<Fabulous.ViewElement>
        {
            /// <summary>
            /// A null option is None and gives an empty sequence.
            /// </summary>
            public FSharpOption<Fabulous.ViewElement> contextMenuEffect;

            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            public int StateIndex;

            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            public Fabulous.ViewElement current;

            public ContextMenuEffectSequence(FSharpOption<Fabulous.ViewElement> contextMenuEffect, int stateIndex, Fabulous.ViewElement current)
            {
                this.contextMenuEffect = contextMenuEffect;
                this.StateIndex = stateIndex;
                this.current = current;
            }

            public sealed override int GenerateNext(ref global::System.Collections.Generic.IEnumerable<Fabulous.ViewElement> next)
            {
                switch (this.StateIndex)
                {
                    // Call after the single yield: mark finished and end.
                    case 1:
                        this.StateIndex = 2;
                        break;
                    case 2:
                        break;
                    // First call: yield the value if present, otherwise finish without yielding.
                    default:
                        if (this.contextMenuEffect != null)
                        {
                            this.StateIndex = 1;
                            this.current = this.contextMenuEffect.Value;
                            return 1;
                        }
                        this.StateIndex = 2;
                        break;
                }
                this.current = null;
                return 0;
            }

            /// <summary>
            /// There is nothing to dispose. Close only forces the finished state, so further calls
            /// return 0.
            /// </summary>
            public sealed override void Close()
            {
                this.StateIndex = 2;
            }

            /// <summary>
            /// There are no inner resources, so Close never needs to run.
            /// </summary>
            public sealed override bool CheckClose
            {
                get { return false; }
            }

            [global::System.Diagnostics.DebuggerNonUserCode]
            public sealed override Fabulous.ViewElement LastGenerated
            {
                get { return this.current; }
            }

            [global::System.Diagnostics.DebuggerNonUserCode]
            public sealed override global::System.Collections.Generic.IEnumerator<Fabulous.ViewElement> GetFreshEnumerator()
            {
                // Restarts from state 0 with the same option.
                return new global::Messenger.ChatPage.MessageView.ContextMenuEffectSequence(this.contextMenuEffect, 0, null);
            }
        }

        /// <summary>
        /// Creates a new StackLayout with default settings on every call, with no captured state.
        /// </summary>
        [global::System.Serializable]
        internal sealed class StackLayoutFactory : FSharpFunc<Microsoft.FSharp.Core.Unit, global::Xamarin.Forms.StackLayout>
        {
            [global::System.Diagnostics.DebuggerNonUserCode]
            internal StackLayoutFactory()
            {
            }

            public sealed override global::Xamarin.Forms.StackLayout Invoke(Microsoft.FSharp.Core.Unit unitVar)
            {
                return new global::Xamarin.Forms.StackLayout();
            }
        }

        /// <summary>
        /// Refreshes a StackLayout by passing the previous element, the current element and the
        /// target to ViewBuilders.UpdateStackLayout.
        /// </summary>
        [global::System.Serializable]
        internal sealed class StackLayoutUpdater : OptimizedClosures.FSharpFunc<FSharpValueOption<Fabulous.ViewElement>, Fabulous.ViewElement, global::Xamarin.Forms.StackLayout, Microsoft.FSharp.Core.Unit>
        {
            [global::System.Diagnostics.DebuggerNonUserCode]
            internal StackLayoutUpdater()
            {
            }

            public sealed override Microsoft.FSharp.Core.Unit Invoke(FSharpValueOption<Fabulous.ViewElement> prev, Fabulous.ViewElement curr, global::Xamarin.Forms.StackLayout target)
            {
                global::Fabulous.XamarinForms.ViewBuilders.UpdateStackLayout(prev, curr, target);
                return null;
            }
        }

        /// <summary>
        /// Keyed updater over an untyped target. Like LabelAttributeUpdater, it returns unit
        /// without changing the target.
        /// </summary>
        [global::System.Serializable]
        internal sealed class ObjectElementUpdaterB : OptimizedClosures.FSharpFunc<int, FSharpValueOption<Fabulous.ViewElement>, Fabulous.ViewElement, object, Microsoft.FSharp.Core.Unit>
        {
            [global::System.Diagnostics.DebuggerNonUserCode]
            internal ObjectElementUpdaterB()
            {
            }

            public sealed override Microsoft.FSharp.Core.Unit Invoke(int key, FSharpValueOption<Fabulous.ViewElement> prev, Fabulous.ViewElement curr, object target)
            {
                return null;
            }
        }

        /// <summary>
        /// Creates a new default Label on every call, the same as LabelFactory.
        /// </summary>
        [global::System.Serializable]
        internal sealed class LabelFactoryB : FSharpFunc<Microsoft.FSharp.Core.Unit, Label>
        {
            [global::System.Diagnostics.DebuggerNonUserCode]
            internal LabelFactoryB()
            {
            }

            public sealed override Label Invoke(Microsoft.FSharp.Core.Unit unitVar)
            {
                return new global::Xamarin.Forms.Label();
            }
        }

        [global::System.Serializable]
        internal sealed partial class CurriedLabelUpdater : OptimizedClosures.FSharpFunc<FSharpValueOption<Fabulous.ViewElement>, Fabulous.ViewElement, Label, Microsoft.FSharp.Core.Unit>
        {
            [global::System.Diagnostics.DebuggerNonUserCode]
            internal CurriedLabelUpdater()
            {
            }
        }
    }
}
