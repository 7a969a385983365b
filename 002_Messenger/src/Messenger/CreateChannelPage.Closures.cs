/*
 * Holds the small closure classes that CreateChannelPage's view builders use with Fabulous.
 * Factory classes create a fresh Xamarin control per call, updater classes apply a ViewElement's
 * attributes to a control, and the keyed updaters do nothing. Option classes add one attribute to
 * the AttributesBuilder they were made with, and the text handlers turn edits into page messages.
 * The rest build the action button, the creating overlay, the created-link elements and the
 * PancakeView update. Many sealed subclasses only inherit a base's behaviour and differ in name
 * alone.
 */
using System;
using System.Collections.Generic;
using Fabulous;
using Fabulous.Messenger.PancakeView;
using Fabulous.XamarinForms;
using Messenger.Xamarin.ExtendedImage;
using Messenger.Xamarin.InputField;
using Microsoft.FSharp.Core;
using Microsoft.FSharp.Core.CompilerServices;
using Xamarin.Forms;
using PancakeView = Xamarin.Forms.PancakeView.PancakeView;
using View = Fabulous.XamarinForms.View;

namespace Messenger
{
    /// <summary>The view closures CreateChannelPage's builders name (factories, updaters, handlers).</summary>
    public static partial class CreateChannelPage
    {
        /// <summary>
        /// Base factory: each call creates a fresh Label. The sealed subclasses below add nothing
        /// to it.
        /// </summary>
        internal class NewLabel : FSharpFunc<Unit, Label> { public override Label Invoke(Unit u) => new Label(); }
        internal sealed class LabelFactory4 : NewLabel { }
        internal sealed class LabelFactory7 : NewLabel { }
        internal sealed class CreateStatusLabel : NewLabel { }
        internal sealed class CreateLinkTitleLabel : NewLabel { }

        /// <summary>
        /// Applies a label element's attributes through ViewBuilders.UpdateLabel, then returns null
        /// as the F# unit value.
        /// </summary>
        internal class LabelUpdate : OptimizedClosures.FSharpFunc<FSharpValueOption<ViewElement>, ViewElement, Label, Unit>
        {
            public override Unit Invoke(FSharpValueOption<ViewElement> prev, ViewElement curr, Label target) { ViewBuilders.UpdateLabel(prev, curr, target); return null; }
        }
        internal sealed class LabelUpdater7 : LabelUpdate { }
        internal sealed class LabelUpdater9 : LabelUpdate { }
        internal sealed class UpdateStatusLabel : LabelUpdate { }
        internal sealed class UpdateLinkTitleLabel : LabelUpdate { }

        /// <summary>
        /// Ignores the key, both elements and the target; the four subclasses below share this
        /// no-op.
        /// </summary>
        internal class NoKeyed : OptimizedClosures.FSharpFunc<int, FSharpValueOption<ViewElement>, ViewElement, object, Unit>
        {
            public override Unit Invoke(int key, FSharpValueOption<ViewElement> prev, ViewElement curr, object target) => null;
        }
        internal sealed class LabelKeyedUpdater : NoKeyed { }
        internal sealed class LabelChildUpdater : NoKeyed { }
        internal sealed class ReconcileStatusLabel : NoKeyed { }
        internal sealed class ReconcileLinkTitleLabel : NoKeyed { }

        internal sealed class NoKeyed<T> : OptimizedClosures.FSharpFunc<int, FSharpValueOption<ViewElement>, ViewElement, T, Unit>
        {
            public override Unit Invoke(int key, FSharpValueOption<ViewElement> prev, ViewElement curr, T target) => null;
        }
        /// <summary>
        /// Behaves exactly like NoKeyed&lt;T&gt;: it ignores every argument.
        /// </summary>
        internal sealed class ChannelPageBuilder<T> : OptimizedClosures.FSharpFunc<int, FSharpValueOption<ViewElement>, ViewElement, T, Unit>
        {
            public override Unit Invoke(int key, FSharpValueOption<ViewElement> prev, ViewElement curr, T target) => null;
        }
        /// <summary>
        /// All six factories here return a new NoKeyed&lt;T&gt;, so each of them yields a no-op
        /// updater whatever its name.
        /// </summary>
        internal static FSharpFunc<int, FSharpFunc<FSharpValueOption<ViewElement>, FSharpFunc<ViewElement, FSharpFunc<T, Unit>>>> IgnoreKeyedUpdate<T>() => new NoKeyed<T>();
        internal static FSharpFunc<int, FSharpFunc<FSharpValueOption<ViewElement>, FSharpFunc<ViewElement, FSharpFunc<T, Unit>>>> KeyedNoOpUpdater<T>() => new NoKeyed<T>();
        internal static FSharpFunc<int, FSharpFunc<FSharpValueOption<ViewElement>, FSharpFunc<ViewElement, FSharpFunc<T, Unit>>>> UpdateAttachedProperties<T>() => new NoKeyed<T>();
        internal static FSharpFunc<int, FSharpFunc<FSharpValueOption<ViewElement>, FSharpFunc<ViewElement, FSharpFunc<T, Unit>>>> SmallImageAttachedUpdater<T>() => new NoKeyed<T>();
        internal static FSharpFunc<int, FSharpFunc<FSharpValueOption<ViewElement>, FSharpFunc<ViewElement, FSharpFunc<T, Unit>>>> LargeImageAttachedUpdater<T>() => new NoKeyed<T>();
        internal static FSharpFunc<int, FSharpFunc<FSharpValueOption<ViewElement>, FSharpFunc<ViewElement, FSharpFunc<T, Unit>>>> ItemUpdater<T>() => new NoKeyed<T>();

        /// <summary>
        /// Creates a fresh InputFieldControl per call; the two subclasses add nothing.
        /// </summary>
        internal class NewInputField : FSharpFunc<Unit, InputFieldControl> { public override InputFieldControl Invoke(Unit u) => new InputFieldControl(); }
        internal sealed class InputFieldFactory3 : NewInputField { }
        internal sealed class InputFieldFactory4 : NewInputField { }

        /// <summary>Updates an input field as the entry it is.</summary>
        internal class InputFieldUpdate : OptimizedClosures.FSharpFunc<FSharpValueOption<ViewElement>, ViewElement, InputFieldControl, Unit>
        {
            /// <summary>
            /// Passes the control to UpdateEntry, so only the Entry attributes are applied by this
            /// updater; the three subclasses share it.
            /// </summary>
            public override Unit Invoke(FSharpValueOption<ViewElement> prev, ViewElement curr, InputFieldControl target) { ViewBuilders.UpdateEntry(prev, curr, target); return null; }
        }
        internal sealed class InputFieldUpdater : InputFieldUpdate { }
        internal sealed class ElementUpdater : InputFieldUpdate { }
        internal sealed class ViewElementConditionFactory : InputFieldUpdate { }

        /// <summary>
        /// Creates a fresh ExtendedImageView per call.
        /// </summary>
        internal sealed class ChannelImageFactory : FSharpFunc<Unit, ExtendedImageView> { public override ExtendedImageView Invoke(Unit u) => new ExtendedImageView(); }

        /// <summary>
        /// Adds the given bool under the fixed key to the builder it was constructed with, one
        /// attribute per call.
        /// </summary>
        internal class BoolOption : FSharpFunc<bool, Unit>
        {
            readonly AttributesBuilder attribs; readonly AttributeKey<bool> key;
            internal BoolOption(AttributesBuilder attribs, AttributeKey<bool> key) { this.attribs = attribs; this.key = key; }
            public override Unit Invoke(bool x) { attribs.Add(key, x); return null; }
        }
        /// <summary>
        /// The four subclasses fix the key, in order: keep focus, use border, focus by default, and
        /// OTP input.
        /// </summary>
        internal sealed class ApplyFirstBoolOption : BoolOption { internal ApplyFirstBoolOption(AttributesBuilder a) : base(a, Fabulous.Messenger.InputField.InputFieldExtensions.KeepFocusAttribKey) { } }
        internal sealed class ApplySecondBoolOption : BoolOption { internal ApplySecondBoolOption(AttributesBuilder a) : base(a, Fabulous.Messenger.InputField.InputFieldExtensions.UseBorderAttribKey) { } }
        internal sealed class ApplyThirdBoolOption : BoolOption { internal ApplyThirdBoolOption(AttributesBuilder a) : base(a, Fabulous.Messenger.InputField.InputFieldExtensions.FocusByDefaultAttribKey) { } }
        internal sealed class ApplyFourthBoolOption : BoolOption { internal ApplyFourthBoolOption(AttributesBuilder a) : base(a, Fabulous.Messenger.InputField.InputFieldExtensions.IsOTPInputAttribKey) { } }
        /// <summary>
        /// Follows the same pattern, for the input field's corner radius.
        /// </summary>
        internal sealed class ApplyDoubleOption : FSharpFunc<double, Unit>
        {
            readonly AttributesBuilder attribs;
            internal ApplyDoubleOption(AttributesBuilder attribs) { this.attribs = attribs; }
            public override Unit Invoke(double x) { attribs.Add(Fabulous.Messenger.InputField.InputFieldExtensions.CornerRadiusAttribKey, x); return null; }
        }

        internal sealed class TextChangedHandler2
        {
            readonly FSharpFunc<Message, Unit> dispatch;
            public TextChangedHandler2(FSharpFunc<Message, Unit> dispatch) { this.dispatch = dispatch; }
            /// <summary>
            /// Sends the edited text as the new channel description.
            /// </summary>
            internal void Invoke(object sender, TextChangedEventArgs args) => dispatch.Invoke(new Message.SetDescription(args.NewTextValue));
        }

        internal sealed class TextChangedHandler3
        {
            readonly FSharpFunc<Message, Unit> dispatch;
            public TextChangedHandler3(FSharpFunc<Message, Unit> dispatch) { this.dispatch = dispatch; }
            /// <summary>
            /// Sends the edited text as the new username, which in update marks the link as
            /// checking and starts a fresh availability check.
            /// </summary>
            internal void Invoke(object sender, TextChangedEventArgs args) => dispatch.Invoke(new Message.SetUsername(args.NewTextValue));
        }

        /// <summary>A button label with a tap command (the header's create and back buttons).</summary>
        internal static ViewElement BuildActionButton(Model model, string title, FSharpFunc<Unit, Unit> command, bool enabled, Unit unitVar) =>
            View.Label(text: title, textColor: enabled ? Colors.selveliaGreen : Colors.disabled_gray, fontSize: Fonts.size(17d),
                verticalOptions: LayoutOptions.Center, gestureRecognizers: new[] { View.TapGestureRecognizer(command) });

        /// <summary>While the channel is being created: a spinner over the page.</summary>
        internal static IEnumerable<ViewElement> LoadingOverlayElements(Model model, Unit unitVar)
        {
            // Yields a single centred label with the creating text.
            yield return View.Label(text: Localization.Resources.CreateChannelPage_Creating, horizontalOptions: LayoutOptions.Center);
        }

        /// <summary>The link status label's tap: copies a created link.</summary>
        internal sealed class ChildElementsSequence : GeneratedSequenceBase<ViewElement>
        {
            /// <summary>
            /// pc is 0 at the start, 1 after the nested elements were handed out, and 2 when
            /// finished.
            /// </summary>
            public Model model; public int pc; public ViewElement current;
            public ChildElementsSequence(Model model, int pc, ViewElement current) { this.model = model; this.pc = pc; this.current = current; }
            public override int GenerateNext(ref IEnumerable<ViewElement> next)
            {
                // Only when the channel link exists: returning 2 hands the elements placed in next
                // to the enumerator as a nested sequence. Without a created link nothing is
                // yielded.
                if (pc == 0 && model.ChannelLink.IsCreated) { pc = 1; next = CreateLinkTapElements(model.ChannelLink, null); return 2; }
                pc = 2; current = null; return 0;
            }
            /// <summary>
            /// Close only marks the sequence finished; there is nothing else to release.
            /// </summary>
            public override void Close() { pc = 2; }
            public override bool CheckClose => false;
            public override ViewElement LastGenerated => current;
            /// <summary>
            /// A fresh enumerator restarts at pc 0 over the same model, so enumerating twice reads
            /// ChannelLink again.
            /// </summary>
            public override IEnumerator<ViewElement> GetFreshEnumerator() => new ChildElementsSequence(model, 0, null);
        }

        internal sealed partial class PancakeViewUpdater
        {
            /// <summary>The content view's attributes, then the pancake ones: corner radius, border, shadow, padding, content.</summary>
            public override Unit Invoke(FSharpValueOption<ViewElement> prev, ViewElement curr, PancakeView target)
            {
                // Each pancake attribute below is applied only when it is present on the current
                // element; an absent one leaves the target's earlier value in place.
                ViewBuilders.UpdateContentView(prev, curr, target);
                var radius = curr.TryGetAttributeKeyed(PancakeViewExtensions.cornerRadiusAttribKey);
                if (radius.IsSome) target.CornerRadius = radius.Item;
                var color = curr.TryGetAttributeKeyed(PancakeViewExtensions.borderColorAttribKey);
                var thickness = curr.TryGetAttributeKeyed(PancakeViewExtensions.borderThicknessAttribKey);
                // Either border attribute is enough to set a border. The missing one falls back to
                // the default color or to zero thickness, and the thickness is converted to int.
                if (color.IsSome || thickness.IsSome)
                    target.Border = new global::Xamarin.Forms.PancakeView.Border { Color = color.IsSome ? color.Item : default(Color), Thickness = thickness.IsSome ? (int)thickness.Item : 0 };
                var shadow = curr.TryGetAttributeKeyed(PancakeViewExtensions.shadowAttribKey);
                if (shadow.IsSome) target.Shadow = shadow.Item;
                var padding = curr.TryGetAttributeKeyed(PancakeViewExtensions.paddingAttribKey);
                if (padding.IsSome) target.Padding = padding.Item;
                var content = curr.TryGetAttributeKeyed(PancakeViewExtensions.pancakeContentAttribKey);
                var prevContent = prev.IsSome ? prev.Item.TryGetAttributeKeyed(PancakeViewExtensions.pancakeContentAttribKey) : FSharpValueOption<ViewElement>.ValueNone;
                // Three cases. If both renders had content and the target holds a view, that view
                // is updated in place. If only the current one has content, a new view is created,
                // as on the first render where prev is ValueNone. If only the previous one had
                // content, the content is removed.
                if (content.IsSome && prevContent.IsSome && target.Content != null)
                    content.Item.UpdateIncremental(prevContent.Item, target.Content);
                else if (content.IsSome)
                    target.Content = (global::Xamarin.Forms.View)content.Item.Create();
                else if (prevContent.IsSome)
                    target.Content = null;
                return null;
            }
        }
    }
}
