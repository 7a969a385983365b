/*
 * Runs a Fabulous (Elmish) page that captures a photo or a video with the device camera and sends
 * it with a caption. init dispatches Take straight away, so the camera opens as the page appears.
 * update records the captured path and toggles between photo and video. On Send it reads the
 * caption from the live input control through captionRef and passes (path, caption) to send. Every
 * message other than Taken, Take and SwitchMode runs onPageClosed and pops the page. view draws a
 * header bar, a preview that retakes on tap, and a caption row that is visible only after
 * something has been taken.
 */
using System;
using System.Threading.Tasks;
using Fabulous;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Control;
using Microsoft.FSharp.Core;
using Messenger.Xamarin.InputField;
using Plugin.Media;
using Plugin.Media.Abstractions;
using Xamarin.Forms;
using FView = Fabulous.XamarinForms.View;
using InputTypes = Fabulous.XamarinForms.InputTypes;
using ViewAttributes = Fabulous.XamarinForms.ViewAttributes;
using ViewBuilders = Fabulous.XamarinForms.ViewBuilders;

namespace Messenger
{
    /// <summary>
    /// The camera page: takes a photo (or a video), shows it with a caption field, and hands the
    /// file and the caption to send; closing runs onPageClosed.
    /// </summary>
    public static partial class TakePhotoVideoPage
    {
        /// <summary>
        /// Immutable: update builds a new Model for each change, copying every field except the one
        /// that changes.
        /// </summary>
        public sealed class Model
        {
            /// <summary>
            /// The caption is not kept in the model. Send reads the text of the control this
            /// reference is bound to in view.
            /// </summary>
            public readonly ViewRef<InputFieldControl> captionRef;
            /// <summary>The file taken, None before.</summary>
            public readonly FSharpOption<string> taken;
            /// <summary>Sends the file (path) with its caption.</summary>
            public readonly FSharpFunc<Tuple<string, string>, Unit> send;
            /// <summary>
            /// Chooses between the photo and the video camera call and the labels shown. SwitchMode
            /// flips it.
            /// </summary>
            public readonly bool isPhoto;
            public readonly FSharpFunc<Unit, Unit> onPageClosed;
            /// <summary>
            /// Text shown in the top bar next to the back arrow.
            /// </summary>
            public readonly string header;
            public Model(ViewRef<InputFieldControl> captionRef, FSharpOption<string> taken, FSharpFunc<Tuple<string, string>, Unit> send, bool isPhoto,
                FSharpFunc<Unit, Unit> onPageClosed, string header)
            {
                this.captionRef = captionRef; this.taken = taken; this.send = send; this.isPhoto = isPhoto; this.onPageClosed = onPageClosed; this.header = header;
            }
        }

        /// <summary>
        /// Take, SwitchMode, Send and Close are single shared instances of the private Simple
        /// class. update tells them apart by reference with ==, so only these static instances
        /// match. Taken carries the captured path.
        /// </summary>
        public abstract class Message
        {
            sealed class Simple : Message { }
            public sealed class Taken : Message { public readonly FSharpOption<string> item; public Taken(FSharpOption<string> item) { this.item = item; } }
            public static Message Take { get; } = new Simple();
            public static Message SwitchMode { get; } = new Simple();
            public static Message Send { get; } = new Simple();
            public static Message Close { get; } = new Simple();
        }

        /// <summary>
        /// The camera call runs on a pool thread through Task.Run. A cancelled capture gives a null
        /// MediaFile, which becomes Taken(None), and update then clears any file taken before.
        /// </summary>
        static FSharpAsync<Message> take(bool isPhoto) => FSharpAsync.AwaitTask(Task.Run(async () =>
        {
            MediaFile file = isPhoto ? await CrossMedia.Current.TakePhotoAsync(new StoreCameraMediaOptions()) : await CrossMedia.Current.TakeVideoAsync(new StoreVideoOptions());
            return (Message)new Message.Taken(file == null ? null : FSharpOption<string>.Some(file.Path));
        }));

        /// <summary>
        /// Opens the camera as soon as the page starts, with no tap needed.
        /// </summary>
        public static FSharpList<FSharpFunc<FSharpFunc<Message, Unit>, Unit>> init(Model model) => Cmd.ofMsg(Message.Take);

        public static Tuple<Model, FSharpList<FSharpFunc<FSharpFunc<Message, Unit>, Unit>>, NavigationMessage> update(Message msg, Model model)
        {
            var none = Cmd.none<Message>();
            // Replaces the taken file with the message's value, which may be None after a
            // cancelled capture.
            if (msg is Message.Taken taken)
                return Tuple.Create(new Model(model.captionRef, taken.item, model.send, model.isPhoto, model.onPageClosed, model.header), none, NavigationMessage.NoOp);
            // The model is unchanged until the capture finishes and its Taken message arrives.
            if (msg == Message.Take)
                return Tuple.Create(model, Cmd.ofAsyncMsg(take(model.isPhoto)), NavigationMessage.NoOp);
            // Keeps the taken file when the mode is switched. view then shows a taken photo by
            // name only, because it displays an image only while isPhoto is true.
            if (msg == Message.SwitchMode)
                return Tuple.Create(new Model(model.captionRef, model.taken, model.send, !model.isPhoto, model.onPageClosed, model.header), none, NavigationMessage.NoOp);
            // Only a Send with a file sends. A Send with nothing taken falls through and just
            // closes the page.
            if (msg == Message.Send && model.taken != null)
            {
                FSharpOption<InputFieldControl> field = model.captionRef.TryValue;
                // The caption is empty when the input control has not been created yet or its text
                // is null. A null send is skipped.
                model.send?.Invoke(Tuple.Create(model.taken.Value, field == null ? "" : field.Value.Text ?? ""));
            }
            // Reached by Close, by any Send, and by any other message; the page always runs
            // onPageClosed and pops afterwards.
            model.onPageClosed?.Invoke(null);
            return Tuple.Create(model, none, NavigationMessage.Pop);
        }

        public static ViewElement view(Model model, FSharpFunc<Message, Unit> dispatch)
        {
            // Default preview while nothing has been taken, worded for the current mode.
            ViewElement preview = FView.Label(text: model.isPhoto ? "Tap to take a photo" : "Tap to record a video", textColor: Color.White,
                horizontalOptions: LayoutOptions.Center, verticalOptions: LayoutOptions.Center);
            // A photo is shown as an image from its file path, while a video, or a file viewed in
            // video mode, shows only its file name.
            if (model.taken != null && model.isPhoto)
            {
                // The constructor argument is the number of attributes added next: one here, for
                // the image source.
                var image = new AttributesBuilder(1);
                image.Add(ViewAttributes.ImageSourceAttribKey, InputTypes.Image.Value.NewImagePath(model.taken.Value));
                preview = ViewElement.Create<Image>(FuncConvert.FromFunc(() => new Image()), FuncConvert.FromAction<FSharpValueOption<ViewElement>, ViewElement, Image>(ViewBuilders.UpdateImage),
                    new Commands.PlaceholderUpdater(), image);
            }
            else if (model.taken != null)
                preview = FView.Label(text: System.IO.Path.GetFileName(model.taken.Value), textColor: Color.White, horizontalOptions: LayoutOptions.Center, verticalOptions: LayoutOptions.Center);
            // Two attributes are added: the ref that binds the control to captionRef, and the
            // placeholder text.
            var caption = new AttributesBuilder(2);
            caption.Add(ViewElement.RefAttribKey, model.captionRef.Unbox);
            caption.Add(ViewAttributes.PlaceholderAttribKey, "Caption");
            // The custom InputFieldControl is created directly and updated with the standard Entry
            // attribute updater.
            ViewElement captionField = ViewElement.Create<InputFieldControl>(FuncConvert.FromFunc(() => new InputFieldControl()),
                FuncConvert.FromAction<FSharpValueOption<ViewElement>, ViewElement, InputFieldControl>((p, c, t) => ViewBuilders.UpdateEntry(p, c, t)), new Commands.PlaceholderUpdater(), caption);
            // Three rows: the header (auto height), the preview (fills the remaining height) and
            // the caption row (auto height). A tap anywhere on the preview area dispatches Take
            // again.
            return FView.Grid(backgroundColor: Color.Black, rowdefs: new[] { InputTypes.Dimension.Auto, InputTypes.Dimension.Star, InputTypes.Dimension.Auto },
                children: new[]
                {
                    FView.StackLayout(orientation: StackOrientation.Horizontal, padding: new Thickness(8), children: new[]
                    {
                        FView.Label(text: Icons.arrowLeft.Item1, fontFamily: Icons.arrowLeft.Item2, textColor: Color.White, gestureRecognizers: new[] { FView.TapGestureRecognizer(() => dispatch.Invoke(Message.Close)) }),
                        FView.Label(text: model.header, textColor: Color.White, verticalOptions: LayoutOptions.Center),
                        FView.Label(text: model.isPhoto ? "Video" : "Photo", textColor: Colors.yellow, horizontalOptions: LayoutOptions.EndAndExpand,
                            gestureRecognizers: new[] { FView.TapGestureRecognizer(() => dispatch.Invoke(Message.SwitchMode)) }),
                    }),
                    FView.ContentView(content: preview, row: 1, gestureRecognizers: new[] { FView.TapGestureRecognizer(new Commands.MessageDispatcher(dispatch)) }),
                    FView.StackLayout(orientation: StackOrientation.Horizontal, padding: new Thickness(8), row: 2, isVisible: model.taken != null, children: new[]
                    {
                        captionField.WithAttribute(ViewAttributes.HorizontalOptionsAttribKey, LayoutOptions.FillAndExpand),
                        FView.Label(text: "Send", textColor: Colors.yellow, verticalOptions: LayoutOptions.Center, gestureRecognizers: new[] { FView.TapGestureRecognizer(() => dispatch.Invoke(Message.Send)) }),
                    }),
                });
        }

        internal static partial class Commands
        {
            /// <summary>A tap on the preview takes the photo or video (again).</summary>
            internal sealed partial class MessageDispatcher
            {
                /// <summary>
                /// Every tap on the preview dispatches Take, so each tap opens the camera again and
                /// replaces the file taken before.
                /// </summary>
                public override Unit Invoke(Unit _) => dispatch.Invoke(Message.Take);
            }
        }
    }
}
