/*
 * A small Elmish-style page for showing a picture full screen. Its Model holds the optional local
 * path and a close callback. update either fills in the path when a Loaded message arrives or, for
 * any other message, invokes the callback. view shows a white ellipsis until there is a path, then
 * the image sized to the screen. A tap anywhere on the black ContentView dispatches Close, which
 * leads update back to the callback.
 */
using System;
using Fabulous;
using Fabulous.XamarinForms;
using Microsoft.FSharp.Core;
using Xamarin.Forms;

namespace Messenger.SettingsPage
{
    /// <summary>
    /// A picture shown over the whole screen (a profile photo, or a photo of a chat): black
    /// background, the picture fitted in, a tap anywhere closes it.
    /// </summary>
    public static class FullImagePage
    {
        /// <summary>
        /// Immutable. update builds a new Model rather than changing this one.
        /// </summary>
        public sealed class Model
        {
            public Model(FSharpOption<string> path, FSharpFunc<Unit, Unit> close)
            {
                Path = path;
                Close = close;
            }

            /// <summary>The local file of the picture (None while it downloads).</summary>
            public FSharpOption<string> Path { get; }
            /// <summary>
            /// Called by update with the unit value (null) when the page should go away.
            /// </summary>
            public FSharpFunc<Unit, Unit> Close { get; }
        }

        public abstract class Message
        {
            /// <summary>The picture arrived on the device.</summary>
            public sealed class Loaded : Message { public Loaded(string path) { Path = path; } public string Path { get; } }
            public sealed class Close : Message { }

            public static Message NewLoaded(string path) => new Loaded(path);
            /// <summary>
            /// A single shared Close instance. update recognises Close only by the message not
            /// being Loaded.
            /// </summary>
            public static Message CloseMessage { get; } = new Close();
        }

        /// <summary>The screen size (width, height) in device units.</summary>
        public static Tuple<double, double> screenSize
        {
            get
            {
                // Uses the landscape-independent size, so the requested image size does not follow
                // the device's rotation.
                Size screen = Messenger.Platform.DeviceModule.getLandscapeIndependentScreenSize();
                return Tuple.Create(screen.Width, screen.Height);
            }
        }

        public static Model update(Message message, Model model)
        {
            // Loaded replaces the path and keeps the same Close callback. For example,
            // Loaded("/a.jpg") on a model with Path None gives Some("/a.jpg").
            if (message is Message.Loaded loaded) return new Model(FSharpOption<string>.Some(loaded.Path), model.Close);
            // Every other message, in practice Close, runs the callback if one is set and returns
            // the model unchanged.
            model.Close?.Invoke(null);
            return model;
        }

        public static ViewElement view(Model model, FSharpFunc<Message, Unit> dispatch)
        {
            // An F# None option is null at run time, so this test picks the ellipsis while the
            // picture is still arriving.
            ViewElement content = model.Path == null
                ? Fabulous.XamarinForms.View.Label(text: "…", textColor: Color.White, horizontalOptions: LayoutOptions.Center, verticalOptions: LayoutOptions.Center)
                : image(model.Path.Value);
            return Fabulous.XamarinForms.View.ContentView(content: content, backgroundColor: Color.Black,
                gestureRecognizers: new[] { Fabulous.XamarinForms.View.TapGestureRecognizer(FuncConvert.FromAction(() => dispatch.Invoke(Message.CloseMessage))) });
        }

        static ViewElement image(string path)
        {
            // Capacity 4 matches the four attributes added below.
            var attribs = new AttributesBuilder(4);
            attribs.Add(ViewAttributes.ImageSourceAttribKey, Fabulous.XamarinForms.InputTypes.Image.Value.NewImagePath(path));
            attribs.Add(ViewAttributes.ImageAspectAttribKey, Aspect.AspectFit);
            // screenSize is read twice, and each read asks the device again. Width and height fill
            // the screen, and AspectFit keeps the picture's proportions inside that box.
            attribs.Add(ViewAttributes.WidthRequestAttribKey, screenSize.Item1);
            attribs.Add(ViewAttributes.HeightRequestAttribKey, screenSize.Item2);
            // Fabulous calls the first function to make a new Image, the second to apply changes
            // between the previous and current elements, and the third for attached properties.
            return ViewElement.Create<Image>(FuncConvert.FromFunc(() => new Image()),
                FuncConvert.FromAction((FSharpValueOption<ViewElement> prev, ViewElement curr, Image target) => ViewBuilders.UpdateImage(prev, curr, target)),
                FuncConvert.FromAction((int k, FSharpValueOption<ViewElement> p, ViewElement c, object t) => ViewBuilders.UpdateViewAttachedProperties(k, p, c, t)), attribs);
        }
    }
}
