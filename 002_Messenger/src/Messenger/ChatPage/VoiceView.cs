/*
 * Builds the Fabulous view tree for a voice message in a chat: a two-column grid that holds a
 * play/pause glyph or a transfer-progress label, a waveform bar chart, the message info line and
 * the duration. view assembles these pieces, picks a progress element that fits the attached
 * media, and hands everything to CreateGridChildren, which places each piece by message direction
 * and placeLeft. The progress label follows the shared file event stream, filtered by the key from
 * GetDownloadKey. The custom updaters UpdateProgressLabel and UpdateBarsProgressBar set a value on
 * the Xamarin control only when it differs from the previous element's value. Tapping the glyph
 * runs CreatePlayOrPauseHandler, which resolves a local audio path and posts a play-or-pause
 * request to the audio panel.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Fabulous;
using Fabulous.XamarinForms;
using Fabulous.Messenger.BarsProgressBar;
using Fabulous.Messenger.ProgressLabel;

using Messenger.Models.ChatPage;
using Messenger.Models.Media;
using Messenger.Shared;
using Messenger.SharedControls;
using Messenger.Storage;
using Messenger.Xamarin.BarsProgressBar;
using static Messenger.Xamarin.ProgressLabel;

using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Control;
using Microsoft.FSharp.Core;

using MtProto.Api.Scheme.Common;

using Xamarin.Forms;

using SentStatus = Messenger.Shared.SystemTypes.SentStatus;

namespace Messenger.ChatPage
{
    public static partial class VoiceView
    {
        /// <summary>
        /// Source name passed to Log.kprintf by both the rendering and the playing trace messages.
        /// </summary>
        public const string Tag = "Messenger/ChatPage/VoiceView";

        /// <summary>
        /// Builds a red 50x50 Frame with no shadow and no padding that clips its content, centred
        /// both ways with 10 units of horizontal margin, and wraps the given content and tap
        /// recognizers.
        /// </summary>
        internal static ViewElement circle(FSharpList<ViewElement> gestureRecognizers, ViewElement content)
        {
            // The capacity of 12 equals the number of attributes added below.
            var attribs = new AttributesBuilder(12);
            attribs.Add(ViewAttributes.BackgroundColorAttribKey, Color.FromRgb(236, 70, 84));
            attribs.Add(ViewAttributes.HeightRequestAttribKey, 50d);
            attribs.Add(ViewAttributes.WidthRequestAttribKey, 50d);
            // Fabulous stores child element collections as arrays, so the F# list is converted
            // first.
            attribs.Add(ViewAttributes.GestureRecognizersAttribKey, ArrayModule.OfList(gestureRecognizers));
            attribs.Add(ViewAttributes.HorizontalOptionsAttribKey, LayoutOptions.Center);
            attribs.Add(ViewAttributes.MarginAttribKey, new Thickness(10d, 0d));
            attribs.Add(ViewAttributes.VerticalOptionsAttribKey, LayoutOptions.Center);
            attribs.Add(ViewAttributes.IsClippedToBoundsAttribKey, true);
            attribs.Add(ViewAttributes.PaddingAttribKey, new Thickness(0d));
            attribs.Add(ViewAttributes.ContentAttribKey, content);
            // A radius of half the 50-unit side turns the square frame into a circle.
            attribs.Add(ViewAttributes.FrameCornerRadiusAttribKey, 50d / 2d);
            attribs.Add(ViewAttributes.HasShadowAttribKey, false);

            // Frames have no children that need attached properties, so the no-op updater fills
            // the attached-property slot.
            return ViewElement.Create<Frame>(
                FuncConvert.FromFunc(() => new Frame()),
                FuncConvert.FromAction<FSharpValueOption<ViewElement>, ViewElement, Frame>(
                    (prev, curr, target) => ViewBuilders.UpdateFrame(prev, curr, target)),
                CreateGenericNoOpUpdater<object>(),
                attribs);
        }

        /// <summary>
        /// Returns a curried F# function of key, previous element, current element and target that
        /// ignores all of its arguments, for use as the attached-property updater of elements that
        /// need none. Its body is identical to CreateGenericNoOpUpdater.
        /// </summary>
        internal static FSharpFunc<int, FSharpFunc<FSharpValueOption<ViewElement>, FSharpFunc<ViewElement, FSharpFunc<T, Unit>>>> CreateObjectNoOpUpdater<T>()
        {
            return FuncConvert.FromAction<int, FSharpValueOption<ViewElement>, ViewElement, T>((key, prev, curr, target) => { });
        }

        /// <summary>
        /// Chooses the key that FileApi uses for this message's transfer progress, so both the
        /// initial percentage and the event filter read the same entry. For a document with Id 42
        /// it returns "fl_doc_42" while a download is shown, or "42" while the message is not yet
        /// sent.
        /// </summary>
        internal static string GetDownloadKey(ChatMessageCommon model, bool downloadProgressVisible, DocumentEntry document)
        {
            // A visible download takes precedence over the sent status.
            if (downloadProgressVisible)
            {
                return "fl_doc_" + document.Id;
            }

            // Any status other than Sent selects the bare document id.
            if (model.SentStatus != SentStatus.Sent)
            {
                return document.Id.ToString();
            }

            // A sent message with no visible download has no transfer to follow, and an empty key
            // is returned.
            return "";
        }

        /// <summary>
        /// Same no-op four-argument updater as CreateObjectNoOpUpdater, used for the frames,
        /// labels, gesture recognizers and bars built here.
        /// </summary>
        internal static FSharpFunc<int, FSharpFunc<FSharpValueOption<ViewElement>, FSharpFunc<ViewElement, FSharpFunc<T, Unit>>>> CreateGenericNoOpUpdater<T>()
        {
            return FuncConvert.FromAction<int, FSharpValueOption<ViewElement>, ViewElement, T>((key, prev, curr, target) => { });
        }

        /// <summary>
        /// Used by view when the message has no attached media. It returns an empty ContentView
        /// with false, so CreateGridChildren treats the download as not visible.
        /// </summary>
        internal static Tuple<ViewElement, bool> CreateOuterPlaceholder()
        {
            var attribs = new AttributesBuilder(0);
            return Tuple.Create(CreateEmptyContentView(attribs), false);
        }

        /// <summary>
        /// Used by view when the attached media is not a document. Same empty ContentView and false
        /// as the other placeholders.
        /// </summary>
        internal static Tuple<ViewElement, bool> CreateInnerPlaceholder()
        {
            var attribs = new AttributesBuilder(0);
            return Tuple.Create(CreateEmptyContentView(attribs), false);
        }

        /// <summary>
        /// Used by view when the document media carries no DocumentEntry. Same empty ContentView
        /// and false as the other placeholders.
        /// </summary>
        internal static Tuple<ViewElement, bool> CreateRootPlaceholder()
        {
            var attribs = new AttributesBuilder(0);
            return Tuple.Create(CreateEmptyContentView(attribs), false);
        }

        /// <summary>
        /// An empty attribute builder yields a ContentView with no content, which only fills a grid
        /// cell.
        /// </summary>
        private static ViewElement CreateEmptyContentView(AttributesBuilder attribs)
        {
            return ViewElement.Create<ContentView>(
                FuncConvert.FromFunc(() => new ContentView()),
                FuncConvert.FromAction<FSharpValueOption<ViewElement>, ViewElement, ContentView>(
                    (prev, curr, target) => ViewBuilders.UpdateContentView(prev, curr, target)),
                CreateGenericNoOpUpdater<object>(),
                attribs);
        }

        /// <summary>
        /// Builds the percentage label shown instead of the play glyph while a file is transferred.
        /// It returns the label paired with downloadProgressVisible, which tells CreateGridChildren
        /// whether to swap the label in.
        /// </summary>
        internal static Tuple<ViewElement, bool> CreateProgressLabels(ChatMessageCommon model, bool downloadProgressVisible, DocumentEntry document)
        {
            // Starting text reads the progress FileApi already holds, so the label is correct
            // before the next event arrives. A value of 40 gives "40%".
            string text = FileApi.getFileProgress(GetDownloadKey(model, downloadProgressVisible, document)) + "%";

            // Events for other files pass through the same stream, so only those whose key matches
            // this message's key are kept and turned into label text. The key is recomputed for
            // each event from the same captured arguments.
            IObservable<string> progressChanged =
                ObservableModule.Map(
                    FuncConvert.FromFunc<Tuple<string, FileEvent>, string>(FormatFileEvent),
                    ObservableModule.Filter(
                        FuncConvert.FromFunc<Tuple<string, FileEvent>, bool>(
                            fileEvent => string.Equals(fileEvent.Item1, GetDownloadKey(model, downloadProgressVisible, document))),
                        FileApi.fileEventStream.Stream));

            // Visibility follows the same rule that GetDownloadKey uses to choose a non-empty key.
            bool isVisible = downloadProgressVisible || model.SentStatus != SentStatus.Sent;

            var attribs = new AttributesBuilder(9);
            attribs.Add(ViewAttributes.HeightRequestAttribKey, 75d);
            attribs.Add(ViewAttributes.IsVisibleAttribKey, isVisible);
            attribs.Add(ViewAttributes.WidthRequestAttribKey, 75d);
            attribs.Add(ViewAttributes.HorizontalOptionsAttribKey, LayoutOptions.Center);
            attribs.Add(ViewAttributes.VerticalOptionsAttribKey, LayoutOptions.Center);
            attribs.Add(ViewAttributes.PaddingAttribKey, new Thickness(20d));
            attribs.Add(ViewAttributes.TextAttribKey, text);
            attribs.Add(ViewAttributes.TextColorAttribKey, Colors.basic_dark87);
            attribs.Add(ProgressLabelExtensions.ValueChangedAttribKey, progressChanged);

            var progressLabel = ViewElement.Create<ProgressLabelView>(
                FuncConvert.FromFunc(() => new ProgressLabelView()),
                FuncConvert.FromAction<FSharpValueOption<ViewElement>, ViewElement, ProgressLabelView>(UpdateProgressLabel),
                CreateObjectNoOpUpdater<object>(),
                attribs);

            // The flag returned is the download flag only. A pending upload shows the label
            // through SentStatus, which is checked again in CreateGridChildren.
            return Tuple.Create(progressLabel, downloadProgressVisible);
        }

        /// <summary>
        /// Turns a keyed file event into label text: compression gives the localized compression
        /// text followed by the percentage, and a transfer of 37 gives "37%".
        /// </summary>
        private static string FormatFileEvent(Tuple<string, FileEvent> fileEvent)
        {
            // Compression is the only case with its own wording, so it is tested first.
            if (fileEvent.Item2 is FileEvent.Compression compression)
            {
                return string.Format("{0} {1}%", global::Localization.Resources.File_CompressionText, compression.Item);
            }

            // Every other event is cast directly to an upload/download, and any further case would
            // throw InvalidCastException here.
            var transfer = (FileEvent.UploadDownload)fileEvent.Item2;
            return string.Format("{0}%", transfer.Item);
        }

        /// <summary>
        /// Applies the ordinary label attributes, then reconciles the progress observable attribute
        /// by comparing the previous element with the new one.
        /// </summary>
        private static void UpdateProgressLabel(FSharpValueOption<ViewElement> prev, ViewElement source, ProgressLabelView target)
        {
            // Text, colour, size and visibility come from the standard label updater, which runs
            // before the observable is compared.
            ViewBuilders.UpdateLabel(prev, source, target);

            FSharpValueOption<IObservable<string>> prevValue =
                prev.IsSome
                    ? prev.Value.TryGetAttributeKeyed(ProgressLabelExtensions.ValueChangedAttribKey)
                    : FSharpValueOption<IObservable<string>>.ValueNone;
            FSharpValueOption<IObservable<string>> currValue =
                source.TryGetAttributeKeyed(ProgressLabelExtensions.ValueChangedAttribKey);

            // When both elements carry an observable that F# generic equality finds equal, the
            // bindable property is left as it is.
            if (prevValue.IsSome && currValue.IsSome
                && LanguagePrimitives.HashCompare.GenericEqualityIntrinsic(prevValue.Value, currValue.Value))
            {
                return;
            }

            // The attribute is absent now. If it was present before, the property is cleared to
            // null, and if it was never present nothing is touched.
            if (currValue.IsNone)
            {
                if (prevValue.IsNone)
                {
                    return;
                }

                target.SetValue(ProgressLabelModule.ValueChangedProperty, null);
                return;
            }

            // A new or changed observable is written to the property, which the ProgressLabel
            // control listens to.
            target.SetValue(ProgressLabelModule.ValueChangedProperty, currValue.Value);
        }

        /// <summary>
        /// Same reconciliation as UpdateProgressLabel, applied to the waveform bytes of the bars
        /// progress bar.
        /// </summary>
        private static void UpdateBarsProgressBar(FSharpValueOption<ViewElement> prev, ViewElement source, ProgressBarTarget target)
        {
            ViewBuilders.UpdateProgressBar(prev, source, target);

            FSharpValueOption<byte[]> prevValue =
                prev.IsSome
                    ? prev.Value.TryGetAttributeKeyed(BarsProgressBarExtensions.Bars)
                    : FSharpValueOption<byte[]>.ValueNone;
            FSharpValueOption<byte[]> currValue = source.TryGetAttributeKeyed(BarsProgressBarExtensions.Bars);

            // F# generic equality compares byte arrays element by element, so a re-render with a
            // new array holding the same waveform causes no property write.
            if (prevValue.IsSome && currValue.IsSome
                && LanguagePrimitives.HashCompare.GenericEqualityIntrinsic(prevValue.Value, currValue.Value))
            {
                return;
            }

            if (currValue.IsNone)
            {
                if (prevValue.IsNone)
                {
                    return;
                }

                // A removed waveform is reset to an empty array instead of null.
                target.SetValue(BarsProgressBarModule.BarsProperty, new byte[0]);
                return;
            }

            target.SetValue(BarsProgressBarModule.BarsProperty, currValue.Value);
        }

        /// <summary>
        /// Returns the command run by the tap gesture on the play glyph. It captures the message,
        /// the caller's playOrPause callback and the fallback file.
        /// </summary>
        internal static FSharpFunc<Unit, Unit> CreatePlayOrPauseHandler(ChatMessageCommon model, FSharpFunc<Unit, Unit> playOrPause, MediaFile file)
        {
            return FuncConvert.FromAction(() =>
            {
                // Taps are ignored while a download is in progress and not yet complete.
                if (model.IsDownloading && !model.IsDownloaded)
                {
                    return;
                }

                // kprintf builds a curried logger from the format, and InvokeFast then supplies
                // the id and file in one call.
                var logPlaying = Log.kprintf<FSharpFunc<long, FSharpFunc<MediaFile, Unit>>>(
                    Tag,
                    new PrintfFormat<FSharpFunc<long, FSharpFunc<MediaFile, Unit>>, Unit, string, Unit, Tuple<long, MediaFile>>("Playing voice message %i: %A"),
                    Log.LogType.Trace);
                FSharpFunc<long, MediaFile>.InvokeFast(logPlaying, model.Id, file);

                // When the message has attached media, its storage hash, or an empty string if
                // none is found, is looked up in model.Files. A hit replaces the file passed in,
                // and a miss or no attachment keeps it.
                MediaFile currentFile = OptionModule.DefaultValue(
                    file,
                    OptionModule.Bind(
                        FuncConvert.FromFunc<Tuple<MessageMedia, MediaFile>, FSharpOption<MediaFile>>(attached =>
                            Dictionary.tryFind(
                                OptionModule.DefaultValue(
                                    string.Empty,
                                    FSharpFunc<long, MessageMedia>.InvokeFast(MediaStorage.getMessageMediaHash, model.Id, attached.Item1)),
                                model.Files)),
                        model.AttachedMedia));

                // Only a Local location yields a path. Remote or missing locations and a missing
                // state all end as F# None, which appears as null here.
                FSharpOption<string> localPath = OptionModule.Bind(
                    FuncConvert.FromFunc<MediaLocation, FSharpOption<string>>(location =>
                        location is MediaLocation.Local local ? FSharpOption<string>.Some(local.Item) : null),
                    OptionModule.Bind(
                        FuncConvert.FromFunc<MediaFileItem, FSharpOption<MediaLocation>>(item => item.Location),
                        currentFile.CurrentState));

                // Playback starts only when the state exists, a local path was found and the
                // platform reports that file exists. Otherwise the tap does nothing.
                if (currentFile.CurrentState != null && localPath != null
                    && Messenger.Platform.File.exists.Invoke(localPath.Value))
                {
                    var message = new AudioPanel.AudioMessage(
                        TimeSpan.FromMinutes(1d),
                        Date.fromUnixDate(model.Date),
                        model.Sender.Title.Fullname,
                        model.Id);
                    // The caller's callback runs before the request is posted to the audio panel.
                    playOrPause.Invoke(null);
                    AudioPanel.post.Invoke(
                        AudioPanel.Message.NewPlayOrPause(
                            localPath.Value,
                            message,
                            // The end of the message (the player stopped) turns the row's glyph back to play.
                            FuncConvert.FromAction<AudioPanel.Progress>(_ => { if (Messenger.Platform.AudioPlayer.Instance().CurrentState.IsStopped) ChatPage.commandStream.Pub(Model.Message.NewForceAudioMessageTapped(false, model.MessageId)); })));
                }
            });
        }

        /// <summary>
        /// Wraps each icon before it is placed in the grid. isOutgoing is not read, and the
        /// returned MessageModelWrapper yields the view unchanged.
        /// </summary>
        internal static FSharpFunc<ViewElement, ViewElement> CreateContentWrapper(ChatMessageCommon model, bool isOutgoing)
        {
            return new MessageModelWrapper(model);
        }

        /// <summary>
        /// Entry point that builds the grid for one voice message. TContextEffect and contextEffect
        /// are not read in this body, and automationId is set on the grid.
        /// </summary>
        public static ViewElement view<TContextEffect>(
            ChatMessageCommon model,
            FSharpFunc<Unit, Unit> playOrPause,
            string automationId,
            bool placeLeft,
            DocumentAttributeAudio audioAttribute,
            MediaFile file,
            TContextEffect contextEffect)
        {
            // Sizes scale with the configured font relative to 12. A font size of 15 gives 1.25,
            // so the icon column becomes 75 × 1.25 = 93.75 and the first row 62 × 1.25 = 77.5.
            double fontScale = Messenger.Shared.Config.Current.FontSize / 12d;

            // The info line gets a 5-unit right margin so it does not touch the grid edge.
            ViewElement messageInfo =
                DefaultMessageView.messageInfo<int>(
                        model.IsOutgoing, model.SentStatus, model.ViewsCount, model.Date, model.AuthorSignature, false)
                    .WithAttribute(ViewAttributes.MarginAttribKey, new Thickness(0d, 0d, 5d, 0d));

            var logRendering = Log.kprintf<FSharpFunc<long, FSharpFunc<MediaFile, Unit>>>(
                Tag,
                new PrintfFormat<FSharpFunc<long, FSharpFunc<MediaFile, Unit>>, Unit, string, Unit, Tuple<long, MediaFile>>("Rendering voice message %i: %A"),
                Log.LogType.Trace);
            FSharpFunc<long, MediaFile>.InvokeFast(logRendering, model.Id, file);

            // Left padding of the glyph on incoming messages. Outgoing messages use a fixed right
            // padding of 10 instead.
            double iconMargin = Runtime.isAndroid ? 12d : 8d;

            // The glyph tuple carries the text in Item1 and the font family in Item2, and it
            // switches to pause while the message plays.
            Tuple<string, string> playIconGlyph = model.IsPlaying ? Icons.pauseCircuit : Icons.playCircuit;
            string playIconCommon = playIconGlyph.Item1;
            string playIconFont = playIconGlyph.Item2;

            // One attribute: the command from CreatePlayOrPauseHandler, run on tap.
            var tapAttribs = new AttributesBuilder(1);
            tapAttribs.Add(ViewAttributes.CommandAttribKey, CreatePlayOrPauseHandler(model, playOrPause, file));
            ViewElement[] gestureRecognizers =
            {
                ViewElement.Create<TapGestureRecognizer>(
                    FuncConvert.FromFunc(() => new TapGestureRecognizer()),
                    FuncConvert.FromAction<FSharpValueOption<ViewElement>, ViewElement, TapGestureRecognizer>(
                        (prev, curr, target) => ViewBuilders.UpdateTapGestureRecognizer(prev, curr, target)),
                    CreateGenericNoOpUpdater<object>(),
                    tapAttribs)
            };

            var playIconAttribs = new AttributesBuilder(10);
            playIconAttribs.Add(ViewAttributes.GestureRecognizersAttribKey, gestureRecognizers);
            playIconAttribs.Add(ViewAttributes.HorizontalOptionsAttribKey, LayoutOptions.FillAndExpand);
            playIconAttribs.Add(ViewAttributes.VerticalOptionsAttribKey, LayoutOptions.FillAndExpand);
            playIconAttribs.Add(ViewAttributes.FontFamilyAttribKey, playIconFont);
            playIconAttribs.Add(ViewAttributes.FontSizeAttribKey, Fonts.size(24d));
            playIconAttribs.Add(ViewAttributes.HorizontalTextAlignmentAttribKey, TextAlignment.Center);
            playIconAttribs.Add(
                ViewAttributes.PaddingAttribKey,
                model.IsOutgoing ? new Thickness(0d, 0d, 10d, 0d) : new Thickness(iconMargin, 0d, 0d, 0d));
            playIconAttribs.Add(ViewAttributes.TextAttribKey, playIconCommon);
            playIconAttribs.Add(ViewAttributes.TextColorAttribKey, Color.Black);
            playIconAttribs.Add(ViewAttributes.VerticalTextAlignmentAttribKey, TextAlignment.Center);

            ViewElement playIcon = ViewElement.Create<Label>(
                FuncConvert.FromFunc(() => new Label()),
                FuncConvert.FromAction<FSharpValueOption<ViewElement>, ViewElement, Label>(
                    (prev, curr, target) => ViewBuilders.UpdateLabel(prev, curr, target)),
                CreateGenericNoOpUpdater<object>(),
                playIconAttribs);

            // A missing waveform falls back to 63 zero bytes, so the bars control always receives
            // an array.
            byte[] waveForm = OptionModule.DefaultWith(
                FuncConvert.FromFunc(() => new byte[63]),
                audioAttribute.Waveform);

            // The duration is in seconds and shown as minutes and seconds: 75 gives "01:15".
            string durationText = TimeSpan.FromSeconds((double)audioAttribute.Duration).ToString("mm\\:ss");

            var durationAttribs = new AttributesBuilder(6);
            durationAttribs.Add(ViewAttributes.OpacityAttribKey, 0.3);
            durationAttribs.Add(ViewAttributes.HorizontalOptionsAttribKey, LayoutOptions.Start);
            durationAttribs.Add(ViewAttributes.VerticalOptionsAttribKey, LayoutOptions.End);
            durationAttribs.Add(ViewAttributes.FontSizeAttribKey, Fonts.size(12d));
            durationAttribs.Add(ViewAttributes.TextAttribKey, durationText);
            durationAttribs.Add(ViewAttributes.TextColorAttribKey, Colors.usernameMention);

            ViewElement duration = ViewElement.Create<Label>(
                FuncConvert.FromFunc(() => new Label()),
                FuncConvert.FromAction<FSharpValueOption<ViewElement>, ViewElement, Label>(
                    (prev, curr, target) => ViewBuilders.UpdateLabel(prev, curr, target)),
                CreateGenericNoOpUpdater<object>(),
                durationAttribs);

            // Only a document carrying a DocumentEntry gets live progress labels. Each other
            // branch gets an empty placeholder whose flag is false.
            Tuple<ViewElement, bool> progress;
            if (model.AttachedMedia != null)
            {
                MessageMedia docMedia = model.AttachedMedia.Value.Item1;
                MediaFile attachedFile = model.AttachedMedia.Value.Item2;

                // A Loading state on the attached file is what marks the download as visible. A
                // missing state or inner state counts as not loading.
                bool state =
                    attachedFile.CurrentState != null
                    && attachedFile.CurrentState.Value.State != null
                    && attachedFile.CurrentState.Value.State.Value is MediaFileItemState.Loading;

                if (docMedia is MessageMedia.MessageMediaDocument documentMedia)
                {
                    FSharpOption<Document> document = documentMedia.Item.Document;
                    if (document != null && document.Value is Document.DocumentEntry docEntry)
                    {
                        progress = CreateProgressLabels(model, state, docEntry.Item);
                    }
                    else
                    {
                        progress = CreateRootPlaceholder();
                    }
                }
                else
                {
                    progress = CreateInnerPlaceholder();
                }
            }
            else
            {
                progress = CreateOuterPlaceholder();
            }

            // The icon column has a fixed scaled width and the other column takes the rest.
            // Outgoing messages put the icon on the right (column 1), incoming ones on the left
            // (column 0).
            double frameWidth = 75d;
            InputTypes.Dimension[] definitions;
            int iconColumn;
            if (model.IsOutgoing)
            {
                definitions = new[] { InputTypes.Dimension.Star, InputTypes.Dimension.NewAbsolute(frameWidth * fontScale) };
                iconColumn = 1;
            }
            else
            {
                definitions = new[] { InputTypes.Dimension.NewAbsolute(frameWidth * fontScale), InputTypes.Dimension.Star };
                iconColumn = 0;
            }

            // The iterator is materialized once, so the children array is fixed for this render.
            ViewElement[] children =
                CreateGridChildren(model, placeLeft, messageInfo, playIcon, waveForm, duration, progress, iconColumn).ToArray();

            var gridAttribs = new AttributesBuilder(9);
            gridAttribs.Add(ViewAttributes.AutomationIdAttribKey, automationId);
            gridAttribs.Add(ViewAttributes.EffectsAttribKey, new ViewElement[0]);
            gridAttribs.Add(ViewAttributes.BackgroundColorAttribKey, Color.White);
            gridAttribs.Add(ViewAttributes.HorizontalOptionsAttribKey, LayoutOptions.Fill);
            gridAttribs.Add(ViewAttributes.VerticalOptionsAttribKey, LayoutOptions.Fill);
            // Padding is added only when the message has a web page preview.
            gridAttribs.Add(
                ViewAttributes.PaddingAttribKey,
                model.WebPagePreview != null ? new Thickness(8d, 4d) : new Thickness(0d));
            gridAttribs.Add(ViewAttributes.ColumnDefinitionsAttribKey, definitions);
            // The first row holds the icon and the waveform at a scaled height, and the second row
            // sizes to the info and duration.
            gridAttribs.Add(
                ViewAttributes.RowDefinitionsAttribKey,
                new[] { InputTypes.Dimension.NewAbsolute(62d * fontScale), InputTypes.Dimension.Auto });
            gridAttribs.Add(ViewAttributes.ChildrenAttribKey, children);

            // The grid uses the Fabulous grid updater for its attached properties so that each
            // child's Row and Column attributes reach the Xamarin grid.
            ViewElement voiceContent = ViewElement.Create<Grid>(
                FuncConvert.FromFunc(() => new Grid()),
                FuncConvert.FromAction<FSharpValueOption<ViewElement>, ViewElement, Grid>(
                    (prev, curr, target) => ViewBuilders.UpdateGrid(prev, curr, target)),
                FuncConvert.FromAction<int, FSharpValueOption<ViewElement>, ViewElement, object>(
                    (key, prev, curr, target) => ViewBuilders.UpdateGridAttachedProperties(key, prev, curr, target)),
                gridAttribs);

            return voiceContent;
        }

        /// <summary>
        /// Yields the grid children in order. With placeLeft the icon comes first, otherwise last.
        /// Waveform, info and duration always go in the column opposite the icon, given by 1 -
        /// iconColumn: with iconColumn 1 they land in column 0.
        /// </summary>
        private static IEnumerable<ViewElement> CreateGridChildren(
            ChatMessageCommon model,
            bool placeLeft,
            ViewElement messageInfo,
            ViewElement playIcon,
            byte[] waveform,
            ViewElement duration,
            Tuple<ViewElement, bool> progressLabels,
            int iconColumn)
        {
            ViewElement progressLabel = progressLabels.Item1;
            bool downloadProgressVisible = progressLabels.Item2;

            // The placeLeft branch swaps in the progress label for any status other than Sent.
            if (placeLeft)
            {
                ViewElement icon =
                    downloadProgressVisible || model.SentStatus != SentStatus.Sent ? progressLabel : playIcon;
                yield return CreateContentWrapper(model, model.IsOutgoing).Invoke(icon)
                    .WithAttribute(ViewAttributes.ColumnAttribKey, iconColumn)
                    .WithAttribute(ViewAttributes.RowAttribKey, 0);
            }

            var barsAttribs = new AttributesBuilder(5);
            barsAttribs.Add(ViewAttributes.HeightRequestAttribKey, 50d);
            barsAttribs.Add(ViewAttributes.HorizontalOptionsAttribKey, LayoutOptions.Fill);
            // The 8-unit gap sits on the left of the waveform when placeLeft is set and on the
            // right otherwise.
            barsAttribs.Add(
                ViewAttributes.MarginAttribKey,
                new Thickness(placeLeft ? 8d : 0d, 0d, placeLeft ? 0d : 8d, 0d));
            barsAttribs.Add(ViewAttributes.VerticalOptionsAttribKey, LayoutOptions.Fill);
            barsAttribs.Add(BarsProgressBarExtensions.Bars, waveform);

            // The waveform uses the custom updater so that only changed byte arrays are pushed to
            // the control.
            yield return ViewElement.Create<ProgressBarTarget>(
                    FuncConvert.FromFunc(() => new ProgressBarTarget()),
                    FuncConvert.FromAction<FSharpValueOption<ViewElement>, ViewElement, ProgressBarTarget>(UpdateBarsProgressBar),
                    CreateGenericNoOpUpdater<object>(),
                    barsAttribs)
                .WithAttribute(ViewAttributes.ColumnAttribKey, 1 - iconColumn)
                .WithAttribute(ViewAttributes.RowAttribKey, 0);

            // Info and duration share row 1 of the same column. Duration is aligned start and
            // bottom within that cell.
            yield return messageInfo
                .WithAttribute(ViewAttributes.ColumnAttribKey, 1 - iconColumn)
                .WithAttribute(ViewAttributes.RowAttribKey, 1);

            yield return duration
                .WithAttribute(ViewAttributes.ColumnAttribKey, 1 - iconColumn)
                .WithAttribute(ViewAttributes.RowAttribKey, 1);

            // Without placeLeft the icon is yielded last. Here the progress label replaces it when
            // a download is visible or the message is not yet sent (read counts as sent).
            if (!placeLeft)
            {
                ViewElement icon =
                    downloadProgressVisible || model.SentStatus != SentStatus.Sent && model.SentStatus != SentStatus.Read ? progressLabel : playIcon;
                yield return CreateContentWrapper(model, model.IsOutgoing).Invoke(icon)
                    .WithAttribute(ViewAttributes.ColumnAttribKey, iconColumn)
                    .WithAttribute(ViewAttributes.RowAttribKey, 0);
            }
        }

        internal sealed partial class MessageModelWrapper : FSharpFunc<ViewElement, ViewElement>
        {
            /// <summary>
            /// Message the wrapper was constructed with.
            /// </summary>
            public ChatMessageCommon model;

            /// <summary>
            /// One wrapper is created for each call to CreateContentWrapper.
            /// </summary>
            internal MessageModelWrapper(ChatMessageCommon model)
            {
                this.model = model;
            }

            /// <summary>The view as it is: the message's own frame around it is built by the caller.</summary>
            public override ViewElement Invoke(ViewElement view) => view;
        }
    }
}
