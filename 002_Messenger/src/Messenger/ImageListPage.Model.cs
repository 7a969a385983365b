/*
 * Drives a full-screen preview of picked media through an update/view pair. The model holds the
 * file array, the current index, the checked files in the order they were checked, a done callback
 * and a title. update keeps the index within the array, toggles a file's check mark by its Path,
 * and on Done passes the checked list to onDone before popping. view draws a counter header, the
 * current image and a footer whose taps dispatch messages. The small factory and updater classes
 * tell Fabulous how to create and refresh the labels, tap recognizers and image control.
 */
using System;
using System.Linq;
using Fabulous;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using Messenger.Xamarin.ExtendedImage;
using Xamarin.Forms;
using FView = Fabulous.XamarinForms.View;
using InputTypes = Fabulous.XamarinForms.InputTypes;
using ViewAttributes = Fabulous.XamarinForms.ViewAttributes;
using ViewBuilders = Fabulous.XamarinForms.ViewBuilders;

namespace Messenger
{
    /// <summary>
    /// The chosen photos and videos one at a time before they are sent: previous/next, a check
    /// mark per file, and Send, which hands the checked files to onDone and goes back.
    /// </summary>
    public static partial class ImageListPage
    {
        /// <summary>
        /// Immutable: each update that changes state builds a new Model through with, and the view
        /// reads only these fields.
        /// </summary>
        public sealed class Model
        {
            public readonly string title;
            public readonly UI.MediaPath[] paths;
            public readonly int index;
            /// <summary>
            /// Each Path appears at most once, because Select removes an existing match instead of
            /// appending it again.
            /// </summary>
            public readonly FSharpList<UI.MediaPath> selected;
            public readonly FSharpFunc<FSharpList<UI.MediaPath>, Unit> onDone;
            public Model(UI.MediaPath[] paths, FSharpFunc<FSharpList<UI.MediaPath>, Unit> onDone, int index, FSharpList<UI.MediaPath> selected, string title)
            {
                this.paths = paths; this.onDone = onDone; this.index = index; this.selected = selected; this.title = title;
            }
        }

        public abstract class Message
        {
            /// <summary>
            /// Next, Previous, Back and Done are separate instances of this one private class, and
            /// update tells them apart only by reference, so each must stay a single shared
            /// instance.
            /// </summary>
            sealed class Simple : Message { }
            public sealed class Select : Message { public readonly UI.MediaPath item; public Select(UI.MediaPath item) { this.item = item; } }
            public static Message Next { get; } = new Simple();
            public static Message Previous { get; } = new Simple();
            public static Message Back { get; } = new Simple();
            public static Message Done { get; } = new Simple();
            public static Message NewSelect(UI.MediaPath item) => new Select(item);
        }

        /// <summary>
        /// Copies paths, onDone and title unchanged; only the index and the selection can change
        /// between models.
        /// </summary>
        static Model with(Model m, int index, FSharpList<UI.MediaPath> selected) => new Model(m.paths, m.onDone, index, selected, m.title);

        public static Tuple<Model, FSharpList<FSharpFunc<FSharpFunc<Message, Unit>, Unit>>, NavigationMessage> update(Message msg, Model model)
        {
            var none = Cmd.none<Message>();
            // This is the highest valid index, clamped to 0 when there are no files. For example,
            // 5 paths give last 4, and 0 paths give 0 rather than -1.
            int last = Math.Max(0, model.paths.Length - 1);
            if (msg is Message.Select select)
            {
                // Files are compared by Path rather than by reference, so a different MediaPath
                // object with the same path counts as the same file.
                bool isSelected = model.selected.Any(p => p.Path == select.item.Path);
                // Toggles the file. With [a, b] checked, selecting a leaves [b], and selecting c
                // gives [a, b, c], appended at the end so the check order is kept.
                var selected = isSelected ? ListModule.Filter(FuncConvert.FromFunc<UI.MediaPath, bool>(p => p.Path != select.item.Path), model.selected)
                    : ListModule.Append(model.selected, FSharpList<UI.MediaPath>.Cons(select.item, FSharpList<UI.MediaPath>.Empty));
                return Tuple.Create(with(model, model.index, selected), none, NavigationMessage.NoOp);
            }
            // With 3 paths and index 2, Next gives Math.Min(2, 3) = 2, so the index stays on the
            // last file instead of wrapping.
            if (msg == Message.Next) return Tuple.Create(with(model, Math.Min(last, model.index + 1), model.selected), none, NavigationMessage.NoOp);
            // Previous at index 0 stays at 0.
            if (msg == Message.Previous) return Tuple.Create(with(model, Math.Max(0, model.index - 1), model.selected), none, NavigationMessage.NoOp);
            // onDone runs before the page pops and receives the checked files in check order; if
            // it is null the call is skipped and the page still pops.
            if (msg == Message.Done) model.onDone?.Invoke(model.selected);
            // Back, Done and any other message all end here, so the page pops whether or not
            // onDone ran.
            return Tuple.Create(model, none, NavigationMessage.Pop);
        }

        public static ViewElement view(Model model, FSharpFunc<Message, Unit> dispatch)
        {
            // The index is clamped again as it is read; when there are no files, current is null
            // and both the header and the image are left empty.
            UI.MediaPath current = model.paths.Length == 0 ? null : model.paths[Math.Min(model.index, model.paths.Length - 1)];
            // The counter is 1-based: index 0 of 4 files reads "1 / 4".
            string text = model.paths.Length == 0 ? model.title : $"{model.index + 1} / {model.paths.Length}";
            var header = FView.Grid(coldefs: new[] { InputTypes.Dimension.Auto, InputTypes.Dimension.Star, InputTypes.Dimension.Auto }, padding: new Thickness(8),
                children: current == null ? new ViewElement[0] : new ImageItemViewSequence(dispatch, text, current, model.selected.Any(p => p.Path == current.Path), 0, null).ToArray());
            // This empty ContentView keeps row 1 occupied when there is no file to show.
            ViewElement image = FView.ContentView();
            if (current != null)
            {
                var attribs = new AttributesBuilder(3);
                // A local copy of the image, when present, takes the place of the original path,
                // both as the image source and as the local file path attribute.
                attribs.Add(ViewAttributes.ImageSourceAttribKey, InputTypes.Image.Value.NewImagePath(current.localImage ?? current.Path));
                attribs.Add(Fabulous.Messenger.ExtendedImage.ExtendedImageExtensions.AttributeKeys.LocalFilePath, current.localImage ?? current.Path);
                attribs.Add(ViewAttributes.GestureRecognizersAttribKey, new[] { FView.TapGestureRecognizer(new NextCommand(dispatch)) });
                // Builds the image control through the image factory, ExtendedImageUpdater and the
                // no-op tap attached updater, so no attached properties are applied through that
                // updater.
                image = ViewElement.Create<ExtendedImageView>(new ExtendedImageFactory(), new ExtendedImageUpdater(), new NoOpTapAttachedUpdater(), attribs);
            }
            var footer = FView.StackLayout(orientation: StackOrientation.Horizontal, padding: new Thickness(16), children: new[]
            {
                FView.Label(text: "‹", textColor: Color.White, fontSize: InputTypes.FontSize.Value.NewNamedSize(NamedSize.Title), gestureRecognizers: new[] { FView.TapGestureRecognizer(new PreviousCommand(dispatch)) }),
                FView.Label(text: "›", textColor: Color.White, fontSize: InputTypes.FontSize.Value.NewNamedSize(NamedSize.Title), gestureRecognizers: new[] { FView.TapGestureRecognizer(new NextCommand(dispatch)) }),
                FView.Label(text: $"Send ({model.selected.Length})", textColor: Colors.yellow, horizontalOptions: LayoutOptions.EndAndExpand, verticalOptions: LayoutOptions.Center,
                    gestureRecognizers: new[] { FView.TapGestureRecognizer(() => dispatch.Invoke(Message.Done)) }),
            });
            // The header takes row 0 by default, the image fills the star row 1, and the footer
            // takes the auto row 2, so only the image grows with the screen.
            return FView.Grid(backgroundColor: Color.Black, rowdefs: new[] { InputTypes.Dimension.Auto, InputTypes.Dimension.Star, InputTypes.Dimension.Auto },
                children: new[] { header, image.WithAttribute(ViewAttributes.RowAttribKey, 1), footer.WithAttribute(ViewAttributes.RowAttribKey, 2) });
        }

        internal sealed partial class ImageItemViewSequence
        {
            /// <summary>
            /// The fields are public and writable, so the sequence's state can be advanced from
            /// outside the constructor.
            /// </summary>
            public FSharpFunc<Message, Unit> dispatch;
            public string text;
            public UI.MediaPath currentPath;
            public bool selected;
            public int pc;
            public ViewElement current;

            public ImageItemViewSequence(FSharpFunc<Message, Unit> dispatch, string text, UI.MediaPath currentPath, bool selected, int pc, ViewElement current)
            {
                this.dispatch = dispatch; this.text = text; this.currentPath = currentPath; this.selected = selected; this.pc = pc; this.current = current;
            }
        }

        internal sealed partial class ExtendedImageUpdater
        {
            /// <summary>
            /// Passes each update on to a new instance of the sticker page's ExtendedImageUpdater,
            /// so both pages refresh the image control the same way.
            /// </summary>
            public override Unit Invoke(FSharpValueOption<ViewElement> prev, ViewElement curr, ExtendedImageView target) =>
                new ChatPage.Stickers.StickerPageCommon.ExtendedImageUpdater().Invoke(prev, curr, target);
        }

        /// <summary>Back.</summary>
        internal sealed class BackCommand : FSharpFunc<Unit, Unit>
        {
            readonly FSharpFunc<Message, Unit> dispatch;
            internal BackCommand(FSharpFunc<Message, Unit> dispatch) { this.dispatch = dispatch; }
            /// <summary>
            /// Back falls through to the final branch of update, so the page pops without calling
            /// onDone.
            /// </summary>
            public override Unit Invoke(Unit _) => dispatch.Invoke(Message.Back);
        }

        /// <summary>Checks or unchecks the file shown.</summary>
        internal sealed class CheckMarkCommand : FSharpFunc<Unit, Unit>
        {
            readonly FSharpFunc<Message, Unit> dispatch; readonly UI.MediaPath path;
            internal CheckMarkCommand(FSharpFunc<Message, Unit> dispatch, UI.MediaPath path) { this.dispatch = dispatch; this.path = path; }
            /// <summary>
            /// Each tap toggles the check mark of the file captured when the command was built,
            /// even if the page has moved to another file since.
            /// </summary>
            public override Unit Invoke(Unit _) => dispatch.Invoke(Message.NewSelect(path));
        }

        /// <summary>
        /// Makes a new, empty Label; Fabulous sets its properties afterwards through LabelUpdater.
        /// </summary>
        internal class LabelFactory : FSharpFunc<Unit, Label> { public override Label Invoke(Unit _) => new Label(); }
        internal class LabelUpdater : OptimizedClosures.FSharpFunc<FSharpValueOption<ViewElement>, ViewElement, Label, Unit>
        {
            /// <summary>
            /// Fabulous's standard label diff does all the work; F# unit is returned as null.
            /// </summary>
            public override Unit Invoke(FSharpValueOption<ViewElement> prev, ViewElement curr, Label target) { ViewBuilders.UpdateLabel(prev, curr, target); return null; }
        }
        internal class AttachedUpdater : OptimizedClosures.FSharpFunc<int, FSharpValueOption<ViewElement>, ViewElement, object, Unit>
        {
            /// <summary>
            /// Applies attached properties such as the grid row through ViewBuilders.
            /// </summary>
            public override Unit Invoke(int key, FSharpValueOption<ViewElement> prev, ViewElement curr, object target) { ViewBuilders.UpdateViewAttachedProperties(key, prev, curr, target); return null; }
        }
        internal sealed class BackTapRecognizerFactory : FSharpFunc<Unit, TapGestureRecognizer> { public override TapGestureRecognizer Invoke(Unit _) => new TapGestureRecognizer(); }
        internal sealed class BackTapRecognizerUpdater : OptimizedClosures.FSharpFunc<FSharpValueOption<ViewElement>, ViewElement, TapGestureRecognizer, Unit>
        {
            public override Unit Invoke(FSharpValueOption<ViewElement> prev, ViewElement curr, TapGestureRecognizer target) { ViewBuilders.UpdateTapGestureRecognizer(prev, curr, target); return null; }
        }
        /// <summary>
        /// Does nothing, so any attached properties set on the back tap recognizer element are
        /// ignored.
        /// </summary>
        internal sealed class NoOpBackTapAttachedUpdater : OptimizedClosures.FSharpFunc<int, FSharpValueOption<ViewElement>, ViewElement, object, Unit>
        {
            public override Unit Invoke(int key, FSharpValueOption<ViewElement> prev, ViewElement curr, object target) => null;
        }
        internal sealed class CheckMarkTapRecognizerFactory : FSharpFunc<Unit, TapGestureRecognizer> { public override TapGestureRecognizer Invoke(Unit _) => new TapGestureRecognizer(); }
        internal sealed class CheckMarkTapRecognizerUpdater : OptimizedClosures.FSharpFunc<FSharpValueOption<ViewElement>, ViewElement, TapGestureRecognizer, Unit>
        {
            public override Unit Invoke(FSharpValueOption<ViewElement> prev, ViewElement curr, TapGestureRecognizer target) { ViewBuilders.UpdateTapGestureRecognizer(prev, curr, target); return null; }
        }
        /// <summary>
        /// Does nothing, like the back variant, so the check-mark recognizer's attached properties
        /// are never applied.
        /// </summary>
        internal sealed class NoOpCheckMarkTapAttachedUpdater : OptimizedClosures.FSharpFunc<int, FSharpValueOption<ViewElement>, ViewElement, object, Unit>
        {
            public override Unit Invoke(int key, FSharpValueOption<ViewElement> prev, ViewElement curr, object target) => null;
        }
        /// <summary>
        /// These empty subclasses add no behaviour; each only gives a label in the header its own
        /// type, with the same creation and update as its base.
        /// </summary>
        internal sealed class BackLabelFactory : LabelFactory { }
        internal sealed class BackLabelUpdater : LabelUpdater { }
        internal sealed class BackLabelAttachedUpdater : AttachedUpdater { }
        internal sealed class TitleLabelFactory : LabelFactory { }
        internal sealed class TitleLabelUpdater : LabelUpdater { }
        internal sealed class TitleLabelAttachedUpdater : AttachedUpdater { }
        internal sealed class CheckMarkLabelFactory : LabelFactory { }
        internal sealed class CheckMarkLabelUpdater : LabelUpdater { }
        internal sealed class CheckMarkLabelAttachedUpdater : AttachedUpdater { }
    }
}
