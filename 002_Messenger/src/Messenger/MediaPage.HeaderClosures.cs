/*
 * Builds the file-size part of the media page header as a Fabulous view element and supplies the
 * small function objects that Fabulous calls to create, update and attach the Xamarin.Forms
 * controls behind header elements. BuildMediaView works out a byte count from the media item,
 * fileSize turns it into a right-aligned label element, and the result goes with the dispatcher to
 * viewMedia. Each factory returns a new control, each updater passes the previous element
 * (ValueNone when there is none) and the current one to the matching ViewBuilders routine, and
 * each attacher ignores its arguments. BackTapCommand and ShareAction keep the dispatcher and send
 * Return or Share when invoked. The ElementKey and ElementAttributes properties keep no state
 * here; they read static values held in StartupCode.MediaPage.
 */
using Fabulous;
using Fabulous.XamarinForms;
using static Messenger.Shared.SystemTypes;
using Microsoft.FSharp.Control;
using Microsoft.FSharp.Core;
using Xamarin.Forms;
using Xamarin.Forms.PancakeView;
using Dispatch = Microsoft.FSharp.Core.FSharpFunc<Messenger.MediaPage.Message, Microsoft.FSharp.Core.Unit>;
using SMessage = Messenger.Shared.SystemTypes.DialogMessage;
using Xamarin.Essentials;

namespace Messenger
{
    public static partial class MediaPage
    {
        public static partial class View
        {
            public static partial class Header
            {
                /// <summary>
                /// Returns a label element that shows byteCounts as formatted by
                /// Shared.Utils.stringifySize. When BuildMediaView finds no size it passes 0, so
                /// that case still produces a label, holding the formatted zero.
                /// </summary>
                public static ViewElement fileSize(long byteCounts)
                {
                    var text = Shared.Utils.stringifySize(byteCounts);
                    AttributesBuilder attribs = null;
                    {
                        var size = Fonts.size(16d);
                        var margin = new Thickness(0);
                        var color = Color.FromHex("a6a6a6");
                        // The builder is sized for six entries, matching the six attributes added
                        // below; adding another attribute here means raising this count as well.
                        attribs = new AttributesBuilder(6);
                        attribs.Add<Thickness>(ViewAttributes.MarginAttribKey, margin);
                        attribs.Add<string>(ViewAttributes.FontFamilyAttribKey, Fonts.mainRegular);
                        // The size goes in as the FontSize.Value returned by Fonts.size(16d), the
                        // same value type that FontSizeConverter builds from a raw double.
                        attribs.Add<Fabulous.XamarinForms.InputTypes.FontSize.Value>(ViewAttributes.FontSizeAttribKey, size);
                        // End alignment places the size text against the trailing edge of the
                        // label.
                        attribs.Add<TextAlignment>(ViewAttributes.HorizontalTextAlignmentAttribKey, TextAlignment.End);
                        attribs.Add<string>(ViewAttributes.TextAttribKey, text);
                        attribs.Add<Color>(ViewAttributes.TextColorAttribKey, color);
                    }
                    // Fabulous keeps the factory, updater and attacher together with the
                    // attributes. The factory supplies the Label, and the updater later receives
                    // the previous element or ValueNone, the current element and that Label.
                    return ViewElement.Create<Label>(
                        (FSharpFunc<Unit, Label>)(new Header.FileSizeLabelFactory()),
                        (FSharpFunc<FSharpValueOption<ViewElement>, FSharpFunc<ViewElement, FSharpFunc<Label, Unit>>>)(new Header.FileSizeLabelUpdater()),
                        (FSharpFunc<int, FSharpFunc<FSharpValueOption<ViewElement>, FSharpFunc<ViewElement, FSharpFunc<object, Unit>>>>)(new Header.FileSizeLabelAttacher()),
                        attribs);
                }

                /// <summary>
                /// Each ElementKey property forwards to a static int in StartupCode.MediaPage and
                /// is re-read on every access. ElementKey29 and ElementKey32 read HeaderChildCount
                /// and HeaderRowCount, not a numbered key.
                /// </summary>
                internal static int ElementKey01 => global::Messenger.StartupCode.MediaPage.HeaderKeyFortyTwo;
                internal static int ElementKey02 => global::Messenger.StartupCode.MediaPage.HeaderKeyFortyThree;
                internal static int ElementKey03 => global::Messenger.StartupCode.MediaPage.HeaderKeyFortyFour;
                internal static int ElementKey04 => global::Messenger.StartupCode.MediaPage.HeaderKeyFortyFive;
                internal static int ElementKey05 => global::Messenger.StartupCode.MediaPage.HeaderKeyFortySix;
                internal static int ElementKey06 => global::Messenger.StartupCode.MediaPage.HeaderKeyFortySeven;
                internal static int ElementKey07 => global::Messenger.StartupCode.MediaPage.HeaderKeyFortyEight;
                internal static int ElementKey08 => global::Messenger.StartupCode.MediaPage.HeaderKeyFortyNine;
                internal static int ElementKey09 => global::Messenger.StartupCode.MediaPage.HeaderKeyFifty;
                internal static int ElementKey10 => global::Messenger.StartupCode.MediaPage.HeaderKeyFiftyOne;
                internal static int ElementKey11 => global::Messenger.StartupCode.MediaPage.HeaderKeyFiftyTwo;
                internal static int ElementKey12 => global::Messenger.StartupCode.MediaPage.HeaderKeyFiftyThree;
                internal static int ElementKey13 => global::Messenger.StartupCode.MediaPage.HeaderKeyFiftyFour;
                internal static int ElementKey14 => global::Messenger.StartupCode.MediaPage.HeaderKeyFiftyFive;
                internal static int ElementKey15 => global::Messenger.StartupCode.MediaPage.HeaderKeyFiftySix;
                internal static int ElementKey16 => global::Messenger.StartupCode.MediaPage.HeaderKeyFiftySeven;
                internal static int ElementKey17 => global::Messenger.StartupCode.MediaPage.HeaderKeyFiftyEight;
                internal static int ElementKey18 => global::Messenger.StartupCode.MediaPage.HeaderKeyFiftyNine;
                internal static int ElementKey19 => global::Messenger.StartupCode.MediaPage.HeaderKeySixty;
                internal static int ElementKey20 => global::Messenger.StartupCode.MediaPage.HeaderKeySixtyOne;
                internal static int ElementKey21 => global::Messenger.StartupCode.MediaPage.HeaderKeySixtyTwo;
                internal static int ElementKey22 => global::Messenger.StartupCode.MediaPage.HeaderKeySixtyThree;
                internal static int ElementKey23 => global::Messenger.StartupCode.MediaPage.HeaderKeySixtyFour;
                internal static int ElementKey24 => global::Messenger.StartupCode.MediaPage.HeaderKeySixtyFive;
                internal static int ElementKey25 => global::Messenger.StartupCode.MediaPage.HeaderKeySixtySix;
                internal static int ElementKey26 => global::Messenger.StartupCode.MediaPage.HeaderKeySixtySeven;
                internal static int ElementKey27 => global::Messenger.StartupCode.MediaPage.HeaderKeySixtyEight;
                internal static int ElementKey28 => global::Messenger.StartupCode.MediaPage.HeaderKeySixtyNine;
                internal static int ElementKey29 => global::Messenger.StartupCode.MediaPage.HeaderChildCount;
                internal static int ElementKey30 => global::Messenger.StartupCode.MediaPage.HeaderKeySeventy;
                internal static int ElementKey31 => global::Messenger.StartupCode.MediaPage.HeaderKeySeventyOne;
                internal static int ElementKey32 => global::Messenger.StartupCode.MediaPage.HeaderRowCount;

                /// <summary>
                /// Returns the AttributesBuilder stored in StartupCode.MediaPage each time it is
                /// read; no new builder is made here.
                /// </summary>
                internal static AttributesBuilder ElementAttributes => global::Messenger.StartupCode.MediaPage.HeaderGridRowAttributes;

                /// <summary>
                /// Each call creates a new EmptyKeyedUpdater&lt;T&gt; and returns it typed as a
                /// curried function of key, previous element, current element and target.
                /// </summary>
                internal static FSharpFunc<int, FSharpFunc<FSharpValueOption<ViewElement>, FSharpFunc<ViewElement, FSharpFunc<T, Unit>>>> KeyedUpdaterFactory<T>()
                {
                    FSharpFunc<int, FSharpFunc<FSharpValueOption<ViewElement>, FSharpFunc<ViewElement, FSharpFunc<T, Unit>>>> updater = new Header.EmptyKeyedUpdater<T>();
                    return updater;
                }

                /// <summary>
                /// The attribute tells F# callers that the four parameters form four curried groups
                /// of one argument each.
                /// </summary>
                [CompilationArgumentCounts(new int[] { 1, 1, 1, 1 })]
                public static ViewElement BuildMediaView<T>(Dispatch dispatch, SMessage message, T authorName, Media media) {
                    // A photo reads its stored size directly. For a GIF, the document is hashed,
                    // the hash looks up an entry in Storage.Gifs, FileSizeOfPath maps that path to
                    // a length, and DefaultValue turns a missing entry into 0. Any other media
                    // case gives 0. Example: a GIF whose hash has no entry in Gifs yields None, so
                    // fileSize receives 0.
                    long fileSize = media is MediaPage.Media.Photo photo
                        ? photo.item.size.Size
                        : media is MediaPage.Media.Gif gif
                            ? OptionModule.DefaultValue(0L, OptionModule.Map<string, long>(new Header.FileSizeOfPath(), Messenger.Shared.Storage.Storage.Gifs.Get(Messenger.Shared.Storage.Hash.document(gif.item.document))))
                            : 0;
                    // authorName?.ToString() passes null when authorName is a null reference and
                    // its ToString text otherwise, which lets T be any type.
                    return Header.viewMedia(dispatch, message, authorName?.ToString(), Header.fileSize(fileSize));
                }

                /// <summary>
                /// Keeps the dispatcher so that a back tap can send Message.Return.
                /// </summary>
                internal sealed class BackTapCommand : FSharpFunc<Unit, Unit>
                {
                    private readonly Dispatch dispatch;

                    internal BackTapCommand(Dispatch dispatch)
                    {
                        this.dispatch = dispatch;
                    }

                    /// <summary>
                    /// Returns whatever dispatch returns, the unit value, so this object fits where
                    /// a function from unit to unit is expected.
                    /// </summary>
                    public override Unit Invoke(Unit unitVar) => dispatch.Invoke(MediaPage.Message.Return);
                }

                /// <summary>
                /// Builds a new TapGestureRecognizer each time it is invoked; its settings are
                /// applied afterwards by the updater.
                /// </summary>
                internal sealed class BackTapRecognizerFactory : FSharpFunc<Unit, TapGestureRecognizer>
                {
                    public override TapGestureRecognizer Invoke(Unit unitVar) => new TapGestureRecognizer();
                }

                internal sealed class BackTapRecognizerUpdater : OptimizedClosures.FSharpFunc<FSharpValueOption<ViewElement>, ViewElement, TapGestureRecognizer, Unit>
                {
                    /// <summary>
                    /// prev is ValueNone when there is no earlier element, so
                    /// UpdateTapGestureRecognizer then has nothing to compare curr against.
                    /// </summary>
                    public override Unit Invoke(FSharpValueOption<ViewElement> prev, ViewElement curr, TapGestureRecognizer target)
                    {
                        ViewBuilders.UpdateTapGestureRecognizer(prev, curr, target);
                        // null is how the F# unit value is represented, so returning it simply
                        // ends the update.
                        return null;
                    }
                }

                internal sealed class BackTapRecognizerAttacher : OptimizedClosures.FSharpFunc<int, FSharpValueOption<ViewElement>, ViewElement, object, Unit>
                {
                    /// <summary>
                    /// Takes a key, both elements and the target, ignores all of them and returns
                    /// unit, so attaching this recognizer does nothing extra.
                    /// </summary>
                    public override Unit Invoke(int key, FSharpValueOption<ViewElement> prev, ViewElement curr, object target) => null;
                }

                /// <summary>
                /// Wraps a raw point size as a FontSize.Value; for example, 16.0 becomes
                /// NewSize(16.0).
                /// </summary>
                internal sealed class FontSizeConverter : FSharpFunc<double, Fabulous.XamarinForms.InputTypes.FontSize.Value>
                {
                    public override Fabulous.XamarinForms.InputTypes.FontSize.Value Invoke(double value) => Fabulous.XamarinForms.InputTypes.FontSize.Value.NewSize(value);
                }

                internal sealed class BackLabelFactory : FSharpFunc<Unit, Label>
                {
                    /// <summary>
                    /// Returns a new, unconfigured Label; text, font and colors come from the
                    /// updater.
                    /// </summary>
                    public override Label Invoke(Unit unitVar) => new Label();
                }

                internal sealed class BackLabelUpdater : OptimizedClosures.FSharpFunc<FSharpValueOption<ViewElement>, ViewElement, Label, Unit>
                {
                    public override Unit Invoke(FSharpValueOption<ViewElement> prev, ViewElement curr, Label target)
                    {
                        // Passes the old and new elements to ViewBuilders.UpdateLabel, which
                        // applies them to the existing Label.
                        ViewBuilders.UpdateLabel(prev, curr, target);
                        return null;
                    }
                }

                internal sealed class BackLabelAttacher : OptimizedClosures.FSharpFunc<int, FSharpValueOption<ViewElement>, ViewElement, object, Unit>
                {
                    /// <summary>
                    /// Same no-op attacher as BackTapRecognizerAttacher, used for the label.
                    /// </summary>
                    public override Unit Invoke(int key, FSharpValueOption<ViewElement> prev, ViewElement curr, object target) => null;
                }

                internal sealed class BackLabelCreatedHandler : FSharpFunc<object, Unit>
                {
                    /// <summary>
                    /// Runs against a created control and turns on the iOS-specific
                    /// CanBecomeFirstResponder setting for it.
                    /// </summary>
                    public override Unit Invoke(object target)
                    {
                        // The target must be a ContentView; any other control type makes this cast
                        // throw InvalidCastException before the setting is applied.
                        var view = (ContentView)target;
                        global::Xamarin.Forms.PlatformConfiguration.iOSSpecific.VisualElement.SetCanBecomeFirstResponder(view, true);
                        return null;
                    }
                }

                internal sealed class BackContainerFactory : FSharpFunc<Unit, ContentView>
                {
                    /// <summary>
                    /// Returns a new ContentView each time it is invoked.
                    /// </summary>
                    public override ContentView Invoke(Unit unitVar) => new ContentView();
                }

                internal sealed class BackContainerUpdater : OptimizedClosures.FSharpFunc<FSharpValueOption<ViewElement>, ViewElement, ContentView, Unit>
                {
                    public override Unit Invoke(FSharpValueOption<ViewElement> prev, ViewElement curr, ContentView target)
                    {
                        // Passes the old and new elements to ViewBuilders.UpdateContentView for
                        // the existing ContentView.
                        ViewBuilders.UpdateContentView(prev, curr, target);
                        return null;
                    }
                }

                internal sealed class BackContainerAttacher : OptimizedClosures.FSharpFunc<int, FSharpValueOption<ViewElement>, ViewElement, object, Unit>
                {
                    /// <summary>
                    /// No-op attacher for the container; it returns unit without reading its
                    /// arguments.
                    /// </summary>
                    public override Unit Invoke(int key, FSharpValueOption<ViewElement> prev, ViewElement curr, object target) => null;
                }

                internal sealed class ShareAction : FSharpFunc<Unit, Unit>
                {
                    /// <summary>
                    /// Keeps the dispatcher so that invoking this object can send Message.Share.
                    /// </summary>
                    private readonly Dispatch dispatch;

                    internal ShareAction(Dispatch dispatch)
                    {
                        this.dispatch = dispatch;
                    }

                    /// <summary>
                    /// Returns the unit value from dispatch, so a share tap has no result beyond
                    /// the dispatched message.
                    /// </summary>
                    public override Unit Invoke(Unit unitVar) => dispatch.Invoke(MediaPage.Message.Share);
                }

                internal sealed class ShareTapRecognizerFactory : FSharpFunc<Unit, TapGestureRecognizer>
                {
                    /// <summary>
                    /// Returns a new TapGestureRecognizer for the share action, configured
                    /// afterwards by ShareTapRecognizerUpdater.
                    /// </summary>
                    public override TapGestureRecognizer Invoke(Unit unitVar) => new TapGestureRecognizer();
                }

                internal sealed class ShareTapRecognizerUpdater : OptimizedClosures.FSharpFunc<FSharpValueOption<ViewElement>, ViewElement, TapGestureRecognizer, Unit>
                {
                    public override Unit Invoke(FSharpValueOption<ViewElement> prev, ViewElement curr, TapGestureRecognizer target)
                    {
                        // Same update step as BackTapRecognizerUpdater, passing prev, curr and the
                        // recognizer to UpdateTapGestureRecognizer.
                        ViewBuilders.UpdateTapGestureRecognizer(prev, curr, target);
                        return null;
                    }
                }

                internal sealed class EmptyKeyedUpdater3 : OptimizedClosures.FSharpFunc<int, FSharpValueOption<ViewElement>, ViewElement, object, Unit>
                {
                    /// <summary>
                    /// Ignores key, elements and target and returns unit, like the other attachers
                    /// here.
                    /// </summary>
                    public override Unit Invoke(int key, FSharpValueOption<ViewElement> prev, ViewElement curr, object target) => null;
                }

                internal sealed class FontSizeFactory2 : FSharpFunc<double, Fabulous.XamarinForms.InputTypes.FontSize.Value>
                {
                    /// <summary>
                    /// Performs the same double-to-FontSize.Value conversion as FontSizeConverter;
                    /// for example, 12.0 becomes NewSize(12.0).
                    /// </summary>
                    public override Fabulous.XamarinForms.InputTypes.FontSize.Value Invoke(double value) => Fabulous.XamarinForms.InputTypes.FontSize.Value.NewSize(value);
                }

                internal sealed class LabelFactory2 : FSharpFunc<Unit, Label>
                {
                    /// <summary>
                    /// Returns a new Label for the caller to configure through LabelUpdater2.
                    /// </summary>
                    public override Label Invoke(Unit unitVar) => new Label();
                }

                internal sealed class LabelUpdater2 : OptimizedClosures.FSharpFunc<FSharpValueOption<ViewElement>, ViewElement, Label, Unit>
                {
                    public override Unit Invoke(FSharpValueOption<ViewElement> prev, ViewElement curr, Label target)
                    {
                        // Passes the old and new elements to UpdateLabel, as BackLabelUpdater
                        // does.
                        ViewBuilders.UpdateLabel(prev, curr, target);
                        return null;
                    }
                }

                internal sealed class EmptyKeyedUpdater4 : OptimizedClosures.FSharpFunc<int, FSharpValueOption<ViewElement>, ViewElement, object, Unit>
                {
                    /// <summary>
                    /// No-op attacher returning unit.
                    /// </summary>
                    public override Unit Invoke(int key, FSharpValueOption<ViewElement> prev, ViewElement curr, object target) => null;
                }

                internal sealed class ContentViewFirstResponderSetter2 : FSharpFunc<object, Unit>
                {
                    public override Unit Invoke(object target)
                    {
                        // As in BackLabelCreatedHandler, the target must be a ContentView or this
                        // cast throws InvalidCastException.
                        var view = (ContentView)target;
                        // Turns on the iOS-only CanBecomeFirstResponder setting for the created
                        // view.
                        global::Xamarin.Forms.PlatformConfiguration.iOSSpecific.VisualElement.SetCanBecomeFirstResponder(view, true);
                        return null;
                    }
                }

                internal sealed class ContentViewFactory2 : FSharpFunc<Unit, ContentView>
                {
                    /// <summary>
                    /// Returns a new ContentView each time it is invoked.
                    /// </summary>
                    public override ContentView Invoke(Unit unitVar) => new ContentView();
                }

                internal sealed class ContentViewUpdater2 : OptimizedClosures.FSharpFunc<FSharpValueOption<ViewElement>, ViewElement, ContentView, Unit>
                {
                    public override Unit Invoke(FSharpValueOption<ViewElement> prev, ViewElement curr, ContentView target)
                    {
                        // Passes the old and new elements to UpdateContentView for the existing
                        // ContentView.
                        ViewBuilders.UpdateContentView(prev, curr, target);
                        return null;
                    }
                }

                internal sealed class EmptyKeyedUpdater5 : OptimizedClosures.FSharpFunc<int, FSharpValueOption<ViewElement>, ViewElement, object, Unit>
                {
                    /// <summary>
                    /// No-op attacher returning unit without reading its arguments.
                    /// </summary>
                    public override Unit Invoke(int key, FSharpValueOption<ViewElement> prev, ViewElement curr, object target) => null;
                }

                internal sealed class FrameFactory : FSharpFunc<Unit, Frame>
                {
                    /// <summary>
                    /// Returns a new Frame each time it is invoked; its appearance comes from
                    /// FrameUpdater.
                    /// </summary>
                    public override Frame Invoke(Unit unitVar) => new Frame();
                }

                internal sealed class FrameUpdater : OptimizedClosures.FSharpFunc<FSharpValueOption<ViewElement>, ViewElement, Frame, Unit>
                {
                    public override Unit Invoke(FSharpValueOption<ViewElement> prev, ViewElement curr, Frame target)
                    {
                        // Passes the previous element (ValueNone when there is none) and the
                        // current one to ViewBuilders.UpdateFrame, which applies them to the
                        // existing Frame.
                        ViewBuilders.UpdateFrame(prev, curr, target);
                        return null;
                    }
                }
            }
        }
    }
}
