/*
 * Supplies the closure objects Fabulous needs to build and patch the share page's native controls.
 * For each control kind there is a creator that constructs it, an updater that applies the
 * difference between the previous and current ViewElement, and an attacher for attached
 * properties. Handlers keep the dispatch function and turn taps and text edits into Messages,
 * which flow back into update. Helpers assemble the grid's rows and row heights, draw peer rows
 * with a picked or unpicked prefix, and add safe-area insets to padding.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Fabulous;
using Fabulous.XamarinForms;
using Messenger.Xamarin.Effects;
using Messenger.Xamarin.InputField;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using Xamarin.Forms;
using Dimension = Fabulous.XamarinForms.InputTypes.Dimension;
using FabView = Fabulous.XamarinForms.View;
using PeerData = Messenger.Shared.Storage.Types.PeerData;

namespace Messenger.ShareExtension
{
    /// <summary>The element builders and pieces BuildSharePage (App.cs) puts together.</summary>
    public static partial class App
    {
        /// <summary>
        /// F# calls Invoke with unit and gets a new control made through T's parameterless
        /// constructor. This is why T is constrained to new().
        /// </summary>
        internal class Creator<T> : FSharpFunc<Unit, T> where T : new()
        {
            public override T Invoke(Unit unitVar) => new T();
        }

        /// <summary>
        /// Wraps a C# delegate as the three-argument F# function Fabulous calls on each diff.
        /// Deriving from OptimizedClosures lets all three arguments be passed in one call instead
        /// of curried.
        /// </summary>
        internal class Updater<T> : OptimizedClosures.FSharpFunc<FSharpValueOption<ViewElement>, ViewElement, T, Unit>
        {
            readonly Action<FSharpValueOption<ViewElement>, ViewElement, T> update;
            internal Updater(Action<FSharpValueOption<ViewElement>, ViewElement, T> update) { this.update = update; }
            /// <summary>
            /// Returns null because F# sees unit as null.
            /// </summary>
            public override Unit Invoke(FSharpValueOption<ViewElement> prev, ViewElement curr, T target) { update(prev, curr, target); return null; }
        }

        internal class Attacher : OptimizedClosures.FSharpFunc<int, FSharpValueOption<ViewElement>, ViewElement, object, Unit>
        {
            readonly Action<int, FSharpValueOption<ViewElement>, ViewElement, object> update;
            internal Attacher(Action<int, FSharpValueOption<ViewElement>, ViewElement, object> update) { this.update = update; }
            /// <summary>
            /// The null-conditional call turns a null delegate into a no-op. The appliers below
            /// that pass null use this to set no attached properties.
            /// </summary>
            public override Unit Invoke(int key, FSharpValueOption<ViewElement> prev, ViewElement curr, object target) { update?.Invoke(key, prev, curr, target); return null; }
        }

        internal sealed class TapGestureRecognizerCreator : Creator<TapGestureRecognizer> { }
        internal sealed class TapGestureRecognizerUpdater : Updater<TapGestureRecognizer> { internal TapGestureRecognizerUpdater() : base(ViewBuilders.UpdateTapGestureRecognizer) { } }
        /// <summary>
        /// Passing null means tap recognizers receive no attached properties.
        /// </summary>
        internal sealed class TapGestureRecognizerApplier : Attacher { internal TapGestureRecognizerApplier() : base(null) { } }
        internal sealed class LabelCreator : Creator<Label> { }
        internal sealed class LabelUpdater : Updater<Label> { internal LabelUpdater() : base(ViewBuilders.UpdateLabel) { } }
        /// <summary>
        /// Labels, stack layouts and grids built with UpdateGridAttachedProperties take the grid
        /// row or column their element carries. The controls whose applier passes null ignore such
        /// values.
        /// </summary>
        internal sealed class LabelApplier : Attacher { internal LabelApplier() : base(ViewBuilders.UpdateGridAttachedProperties) { } }
        internal sealed class SendLabelCreator : Creator<Label> { }
        internal sealed class SendLabelUpdater : Updater<Label> { internal SendLabelUpdater() : base(ViewBuilders.UpdateLabel) { } }
        internal sealed class SendLabelApplier : Attacher { internal SendLabelApplier() : base(null) { } }
        internal sealed class ChooseChatsLabelCreator : Creator<Label> { }
        internal sealed class ChooseChatsLabelUpdater : Updater<Label> { internal ChooseChatsLabelUpdater() : base(ViewBuilders.UpdateLabel) { } }
        internal sealed class ChooseChatsLabelApplier : Attacher { internal ChooseChatsLabelApplier() : base(null) { } }
        internal sealed class StackLayoutCreator : Creator<StackLayout> { }
        internal sealed class StackLayoutUpdater : Updater<StackLayout> { internal StackLayoutUpdater() : base(ViewBuilders.UpdateStackLayout) { } }
        internal sealed class StackLayoutApplier : Attacher { internal StackLayoutApplier() : base(ViewBuilders.UpdateGridAttachedProperties) { } }
        internal sealed class GridCreator : Creator<Grid> { }
        internal sealed class GridUpdater : Updater<Grid> { internal GridUpdater() : base(ViewBuilders.UpdateGrid) { } }
        internal sealed class GridApplier : Attacher { internal GridApplier() : base(ViewBuilders.UpdateGridAttachedProperties) { } }
        internal sealed class PeerGridCreator : Creator<Grid> { }
        internal sealed class PeerGridUpdater : Updater<Grid> { internal PeerGridUpdater() : base(ViewBuilders.UpdateGrid) { } }
        internal sealed class PeerGridApplier : Attacher { internal PeerGridApplier() : base(null) { } }
        internal sealed class ContentViewCreator : Creator<ContentView> { }
        internal sealed class ContentViewUpdater : Updater<ContentView> { internal ContentViewUpdater() : base(ViewBuilders.UpdateContentView) { } }
        internal sealed class ContentViewApplier : Attacher { internal ContentViewApplier() : base(null) { } }
        internal sealed class InputFieldCreator : Creator<InputFieldControl> { }
        internal sealed class InputFieldUpdater : Updater<InputFieldControl>
        {
            /// <summary>
            /// UpdateEntry applies the standard entry attributes first. The custom corner radius is
            /// read from the element after that.
            /// </summary>
            internal InputFieldUpdater() : base((prev, curr, target) =>
            {
                ViewBuilders.UpdateEntry(prev, curr, target);
                var radius = curr.TryGetAttributeKeyed<double>(Fabulous.Messenger.InputField.InputFieldExtensions.CornerRadiusAttribKey);
                // Tag 1 is ValueSome. When the attribute is absent there is no else branch, so the
                // control keeps whatever radius it had before.
                if (radius.Tag == 1) target.CornerRadius = radius.Item;
            }) { }
        }
        internal sealed class KeyboardMarginRouterCreator : Creator<KeyboardMarginEffectRouter> { }
        /// <summary>
        /// This update does nothing, so the effect router is only ever created and never patched.
        /// </summary>
        internal sealed class KeyboardMarginRouterApplier : Updater<KeyboardMarginEffectRouter> { internal KeyboardMarginRouterApplier() : base((prev, curr, target) => { }) { } }

        /// <summary>
        /// Returns a new ScalarAttacher, typed as the curried F# function. Every key passed to it
        /// is ignored.
        /// </summary>
        internal static FSharpFunc<int, FSharpFunc<FSharpValueOption<ViewElement>, FSharpFunc<ViewElement, FSharpFunc<T, Unit>>>> CreateEffectAttacher<T>() => new ScalarAttacher<T>();

        /// <summary>The header's search button opens the search.</summary>
        internal sealed class SendCommandHandler : FSharpFunc<Unit, Unit>
        {
            readonly FSharpFunc<Message, Unit> dispatch;
            internal SendCommandHandler(FSharpFunc<Message, Unit> dispatch) { this.dispatch = dispatch; }
            /// <summary>
            /// Dispatches Message.GoToSearch on every call and ignores its unit argument.
            /// </summary>
            public override Unit Invoke(Unit unitVar) => dispatch.Invoke(Message.GoToSearch);
        }

        internal sealed class TextChangedHandler
        {
            readonly FSharpFunc<Message, Unit> dispatch;
            internal TextChangedHandler(FSharpFunc<Message, Unit> dispatch) { this.dispatch = dispatch; }
            /// <summary>
            /// NewTextValue is passed on as it is. update turns a null comment into an empty
            /// string.
            /// </summary>
            internal void Invoke(object sender, TextChangedEventArgs args) => dispatch.Invoke(Message.NewCommentTextChanged(args.NewTextValue));
        }

        /// <summary>Puts the input field's corner radius.</summary>
        internal sealed class OptionalDoubleApplier : FSharpFunc<double, Unit>
        {
            readonly AttributesBuilder attribs;
            internal OptionalDoubleApplier(AttributesBuilder attribs) { this.attribs = attribs; }
            /// <summary>
            /// Stores the radius under the same custom key that InputFieldUpdater reads back.
            /// </summary>
            public override Unit Invoke(double x) { attribs.Add(Fabulous.Messenger.InputField.InputFieldExtensions.CornerRadiusAttribKey, x); return null; }
        }

        /// <summary>The shared text over the comment field.</summary>
        internal sealed class PlaceholderViewMapper : FSharpFunc<string, ViewElement>
        {
            readonly ViewElement inputField;
            internal PlaceholderViewMapper(ViewElement inputField) { this.inputField = inputField; }
            /// <summary>
            /// Puts the text label above the given input field in one stack, and places that stack
            /// in grid row 2, the comment row.
            /// </summary>
            public override ViewElement Invoke(string text) =>
                FabView.StackLayout(children: new[] { FabView.Label(text: text), inputField }).WithRow(2);
        }

        /// <summary>
        /// Close makes update cancel the extension and switch the model to Closed.
        /// </summary>
        internal static ViewElement cancelButton(FSharpFunc<Message, Unit> dispatch) =>
            FabView.Button(text: global::Localization.Resources.Common_Cancel, text_color: Colors.sea_green, command: () => dispatch.Invoke(Message.Close));

        /// <summary>Header, peers, comment, the send button once a chat is picked, cancel: one row each.</summary>
        internal sealed class ChatRowsEnumerable : IEnumerable<ViewElement>
        {
            readonly List<ViewElement> rows;
            internal ChatRowsEnumerable(FSharpFunc<Message, Unit> dispatch, SelectingModel model, ViewElement header, ViewElement peers, ViewElement comment, ViewElement cancel, bool hasSelection, int pc, ViewElement current)
            {
                // Row numbers: the header keeps row 0 since it is given none, peers go to row 1,
                // and the comment keeps whatever row it was built with.
                rows = new List<ViewElement> { header, peers.WithRow(1), comment };
                // With a selection, the send view gets the picked count and row 3. For example,
                // two picked chats show 2 in row 3, and cancel moves down to row 4.
                if (hasSelection) rows.Add(SharePageView(dispatch, model.common.selected.Count).WithRow(3));
                rows.Add(cancel.WithRow(hasSelection ? 4 : 3));
            }
            public IEnumerator<ViewElement> GetEnumerator() => rows.GetEnumerator();
            IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
        }

        internal sealed class RowDimensionsEnumerable : IEnumerable<Dimension>
        {
            readonly List<Dimension> rows;
            internal RowDimensionsEnumerable(bool hasSelection, int pc, Dimension current)
            {
                // Row heights follow ChatRowsEnumerable. The header is Auto, the peers take the
                // remaining space (Star), and the comment and the next row are Auto. When
                // something is picked, a fifth Auto row is added so cancel still has a row.
                rows = new List<Dimension> { Dimension.Auto, Dimension.Star, Dimension.Auto, Dimension.Auto };
                if (hasSelection) rows.Add(Dimension.Auto);
            }
            public IEnumerator<Dimension> GetEnumerator() => rows.GetEnumerator();
            IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
        }

        /// <summary>Header height scale off Android.</summary>
        internal static double heightRatio => 1d;

        /// <summary>
        /// An unknown id gives null data, and title turns null into an empty string.
        /// </summary>
        static string peerTitle(FSharpMap<long, PeerData> peers, long id) => title(peers.TryFind(id)?.Value);

        /// <summary>One peer: its title, marked when picked; a tap picks or unpicks it.</summary>
        internal static ViewElement toPeerView(FSharpFunc<Message, Unit> dispatch, long id, bool selected, FSharpMap<long, PeerData> peers) =>
            FabView.Label(text: (selected ? "[x] " : "[ ] ") + peerTitle(peers, id))
                .WithGestureRecognizers(FabView.TapGestureRecognizer(() => dispatch.Invoke(Message.NewPeerTapped(id))));

        /// <summary>
        /// Every id becomes a row through toPeerView, with its picked state read from
        /// common.selected. The key identifies the scroll view to Fabulous's diff.
        /// </summary>
        internal static ViewElement scrollViewForPeers(string key, CommonModel common, FSharpFunc<Message, Unit> dispatch, FSharpList<long> ids) =>
            FabView.ScrollView(content: FabView.StackLayout(children: ids.Select(id => toPeerView(dispatch, id, common.selected.Contains(id), common.peers)).ToList())).WithKey(key);

        internal static class SafeArea
        {
            /// <summary>The padding plus the system's safe-area insets when they apply.</summary>
            internal static Thickness safePadding(Thickness padding, bool applySafeArea)
            {
                // When the flag is off, the padding is returned unchanged.
                if (!applySafeArea) return padding;
                var insets = Messenger.Platform.Device.SystemSafeAreaInsets;
                // Each side adds its own inset. For example, padding of 10 on all sides with a top
                // inset of 44 and zero elsewhere gives 10, 54, 10, 10.
                return new Thickness(padding.Left + insets.Left, padding.Top + insets.Top, padding.Right + insets.Right, padding.Bottom + insets.Bottom);
            }
        }
    }
}
