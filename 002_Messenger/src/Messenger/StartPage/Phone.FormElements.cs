/*
 * Supplies the function objects a Fabulous view builder uses to create, update and attach the
 * controls of the phone-entry part of the start page: stack layouts, frames, a grid, a custom
 * input field and a keyboard-margin effect router. Creator classes return a fresh control. Updater
 * classes receive the previous view element (if any), the current one and the live control; they
 * let Fabulous's ViewBuilders diff the standard properties and then push custom attributes through
 * ApplyAttributeChange. The applier classes write values into a shared AttributesBuilder under
 * input-field keys that InputFieldUpdater later reads back. The handler classes wrap dispatch or
 * callbacks so that Xamarin.Forms events turn into messages.
 */
using System;
using Fabulous;
using Microsoft.FSharp.Core;
using Xamarin.Forms;

namespace Messenger.StartPage
{
    using Messenger.StartPage.Models;
    using Messenger.StartPage.Models;
    public static partial class Phone
    {
        /// <summary>
        /// Reads one attribute from the element rendered last time, giving ValueNone both on a
        /// first render (prev is ValueNone) and when the old element never carried the key.
        /// </summary>
        private static FSharpValueOption<T> PreviousAttribute<T>(FSharpValueOption<ViewElement> prev, AttributeKey<T> key)
        {
            // The lookup runs only when a previous element exists, because prev.Item cannot be
            // read from ValueNone.
            return prev.IsSome ? prev.Item.TryGetAttributeKeyed<T>(key) : FSharpValueOption<T>.ValueNone;
        }

        /// <summary>
        /// Diffs one attribute between renders and calls apply at most once. Both present and
        /// equal: nothing is set. Current present: the current value is applied. Only previous
        /// present: fallback is applied, resetting the control. Neither present: nothing happens.
        /// Example: corner radius 8.0 before and 8.0 now gives no call; 8.0 before and absent now
        /// calls apply(0.0).
        /// </summary>
        private static void ApplyAttributeChange<T>(FSharpValueOption<T> previous, FSharpValueOption<T> current, Func<T, T, bool> same, T fallback, Action<T> apply)
        {
            // Skipping equal values keeps an unchanged attribute from being written to the control
            // again on every render.
            if (previous.IsSome && current.IsSome && same(previous.Item, current.Item))
            {
                return;
            }
            if (current.IsSome)
            {
                apply(current.Item);
            }
            else if (previous.IsSome)
            {
                // Reached only when the attribute was removed from the view, so the control goes
                // back to the fallback instead of keeping the stale value.
                apply(fallback);
            }
        }

        /// <summary>
        /// Attach step for the header stack: it takes the child key, the old and new elements and
        /// the target, but does no work.
        /// </summary>
        internal sealed class HeaderStackAttacher : OptimizedClosures.FSharpFunc<int, FSharpValueOption<ViewElement>, ViewElement, object, Unit>
        {
            internal HeaderStackAttacher()
            {
            }

            public override Unit Invoke(int key, FSharpValueOption<ViewElement> prev, ViewElement curr, object target)
            {
                // Returning null is how the F# unit value is represented, so this counts as a
                // completed no-op.
                return null;
            }
        }

        /// <summary>
        /// Adapts a callback typed on StackLayout to one that takes a plain object. The target must
        /// really be a StackLayout, or the cast throws InvalidCastException.
        /// </summary>
        internal sealed class StackAppearingHandler : FSharpFunc<object, Unit>
        {
            /// <summary>
            /// Callback that receives the StackLayout; its unit result is passed straight back.
            /// </summary>
            public FSharpFunc<StackLayout, Unit> createdFunc;

            internal StackAppearingHandler(FSharpFunc<StackLayout, Unit> createdFunc)
            {
                this.createdFunc = createdFunc;
            }

            public override Unit Invoke(object target)
            {
                return createdFunc.Invoke((StackLayout)target);
            }
        }

        /// <summary>
        /// Bridges the Focused event's (sender, args) signature to an F# function of the args
        /// alone.
        /// </summary>
        internal sealed class EntryFocusedHandler
        {
            public FSharpFunc<FocusEventArgs, Unit> Handler;

            public EntryFocusedHandler(FSharpFunc<FocusEventArgs, Unit> handler)
            {
                Handler = handler;
            }

            /// <summary>
            /// The sender is dropped; only the FocusEventArgs reach the handler.
            /// </summary>
            internal void Invoke(object _sender, FocusEventArgs _args)
            {
                Handler.Invoke(_args);
            }
        }

        /// <summary>
        /// Same bridge as EntryFocusedHandler, used for the Unfocused event.
        /// </summary>
        internal sealed class EntryUnfocusedHandler
        {
            public FSharpFunc<FocusEventArgs, Unit> Handler;

            public EntryUnfocusedHandler(FSharpFunc<FocusEventArgs, Unit> handler)
            {
                Handler = handler;
            }

            internal void Invoke(object _sender, FocusEventArgs _args)
            {
                Handler.Invoke(_args);
            }
        }

        /// <summary>
        /// Builds an empty StackLayout; its properties and children are filled in afterwards by
        /// ContentStackUpdater.
        /// </summary>
        internal sealed class ContentStackCreator : FSharpFunc<Unit, StackLayout>
        {
            internal ContentStackCreator()
            {
            }

            public override StackLayout Invoke(Unit unitVar)
            {
                return new StackLayout();
            }
        }

        internal sealed class ContentStackUpdater : OptimizedClosures.FSharpFunc<FSharpValueOption<ViewElement>, ViewElement, StackLayout, Unit>
        {
            internal ContentStackUpdater()
            {
            }

            public override Unit Invoke(FSharpValueOption<ViewElement> prev, ViewElement curr, StackLayout target)
            {
                // Fabulous compares prev with curr and sets only the StackLayout properties that
                // differ; with no prev it sets all that curr carries.
                Fabulous.XamarinForms.ViewBuilders.UpdateStackLayout(prev, curr, target);
                return null;
            }
        }

        /// <summary>
        /// Attach step for the content stack; like the header attacher it changes nothing and
        /// returns unit.
        /// </summary>
        internal sealed class ContentStackAttacher : OptimizedClosures.FSharpFunc<int, FSharpValueOption<ViewElement>, ViewElement, object, Unit>
        {
            internal ContentStackAttacher()
            {
            }

            public override Unit Invoke(int key, FSharpValueOption<ViewElement> prev, ViewElement curr, object target)
            {
                return null;
            }
        }

        /// <summary>
        /// Builds a bare Frame that FrameUpdater then configures.
        /// </summary>
        internal sealed class FrameFactory : FSharpFunc<Unit, Frame>
        {
            internal FrameFactory()
            {
            }

            public override Frame Invoke(Unit unitVar)
            {
                return new Frame();
            }
        }

        internal sealed class FrameUpdater : OptimizedClosures.FSharpFunc<FSharpValueOption<ViewElement>, ViewElement, Frame, Unit>
        {
            internal FrameUpdater()
            {
            }

            public override Unit Invoke(FSharpValueOption<ViewElement> prev, ViewElement curr, Frame target)
            {
                // Standard Frame diff from Fabulous; this file adds no custom Frame attributes.
                Fabulous.XamarinForms.ViewBuilders.UpdateFrame(prev, curr, target);
                return null;
            }
        }

        /// <summary>
        /// Attach step for the input frame; it changes nothing and returns unit.
        /// </summary>
        internal sealed class InputFrameAttacher : OptimizedClosures.FSharpFunc<int, FSharpValueOption<ViewElement>, ViewElement, object, Unit>
        {
            internal InputFrameAttacher()
            {
            }

            public override Unit Invoke(int key, FSharpValueOption<ViewElement> prev, ViewElement curr, object target)
            {
                return null;
            }
        }

        /// <summary>
        /// Handler for the entry's completed callback; the entered string is ignored.
        /// </summary>
        internal sealed class EntryCompletedHandler : FSharpFunc<string, Unit>
        {
            public FSharpFunc<Message, Unit> dispatch;

            internal EntryCompletedHandler(FSharpFunc<Message, Unit> dispatch)
            {
                this.dispatch = dispatch;
            }

            public override Unit Invoke(string _arg1)
            {
                // Whatever was typed, completion always asks to go to the next page with
                // PageType.Code.
                return dispatch.Invoke(Message.NewNext(PageType.Code));
            }
        }

        /// <summary>
        /// Bridges the TextChanged event to the page's text-change logic, carrying the dispatch
        /// function and the PhoneInfo model handed to it when it was built.
        /// </summary>
        internal sealed class EntryTextChangedHandler
        {
            public FSharpFunc<Message, Unit> dispatch;
            public PhoneInfo model;

            public EntryTextChangedHandler(FSharpFunc<Message, Unit> dispatch, PhoneInfo model)
            {
                this.dispatch = dispatch;
                this.model = model;
            }

            internal void Invoke(object _sender, TextChangedEventArgs _args)
            {
                // Every text change, whatever the sender, is passed on with the same captured
                // dispatch and model.
                Phone.HandlePhoneTextChanged(dispatch, model, _args);
            }
        }

        /// <summary>
        /// Creates the custom input control that InputFieldUpdater later configures.
        /// </summary>
        internal sealed class InputFieldCreator : FSharpFunc<Unit, Messenger.Xamarin.InputField.InputFieldControl>
        {
            internal InputFieldCreator()
            {
            }

            public override Messenger.Xamarin.InputField.InputFieldControl Invoke(Unit unitVar0)
            {
                return new Messenger.Xamarin.InputField.InputFieldControl();
            }
        }

        /// <summary>
        /// Stores its boolean under KeepFocusAttribKey; InputFieldUpdater maps that key to
        /// KeepFocusProperty.
        /// </summary>
        internal sealed class InputFieldInputTransparentApplier : FSharpFunc<bool, Unit>
        {
            public AttributesBuilder attribBuilder;

            internal InputFieldInputTransparentApplier(AttributesBuilder attribBuilder)
            {
                this.attribBuilder = attribBuilder;
            }

            public override Unit Invoke(bool x)
            {
                // Add writes into the builder shared by all the appliers, so the value only
                // reaches the control when the updater later reads this key back.
                attribBuilder.Add<bool>(Fabulous.Messenger.InputField.InputFieldExtensions.KeepFocusAttribKey, x);
                return null;
            }
        }

        /// <summary>
        /// Stores its boolean under UseBorderAttribKey, which InputFieldUpdater turns into
        /// UseBorderProperty.
        /// </summary>
        internal sealed class InputFieldCascadeApplier : FSharpFunc<bool, Unit>
        {
            public AttributesBuilder attribBuilder;

            internal InputFieldCascadeApplier(AttributesBuilder attribBuilder)
            {
                this.attribBuilder = attribBuilder;
            }

            public override Unit Invoke(bool x)
            {
                attribBuilder.Add<bool>(Fabulous.Messenger.InputField.InputFieldExtensions.UseBorderAttribKey, x);
                return null;
            }
        }

        /// <summary>
        /// Stores the corner radius under CornerRadiusAttribKey for InputFieldUpdater.
        /// </summary>
        internal sealed class CornerRadiusSetter : FSharpFunc<double, Unit>
        {
            public AttributesBuilder attribBuilder;

            internal CornerRadiusSetter(AttributesBuilder attribBuilder)
            {
                this.attribBuilder = attribBuilder;
            }

            public override Unit Invoke(double x)
            {
                attribBuilder.Add<double>(Fabulous.Messenger.InputField.InputFieldExtensions.CornerRadiusAttribKey, x);
                return null;
            }
        }

        /// <summary>
        /// Stores under FocusByDefaultAttribKey, read back for FocusByDefaultProperty.
        /// </summary>
        internal sealed class FocusByDefaultSetter : FSharpFunc<bool, Unit>
        {
            public AttributesBuilder attribBuilder;

            internal FocusByDefaultSetter(AttributesBuilder attribBuilder)
            {
                this.attribBuilder = attribBuilder;
            }

            public override Unit Invoke(bool x)
            {
                attribBuilder.Add<bool>(Fabulous.Messenger.InputField.InputFieldExtensions.FocusByDefaultAttribKey, x);
                return null;
            }
        }

        /// <summary>
        /// Stores its boolean under IsOTPInputAttribKey, which InputFieldUpdater applies to
        /// IsOTPInput.
        /// </summary>
        internal sealed class InputFieldClippedApplier : FSharpFunc<bool, Unit>
        {
            public AttributesBuilder attribBuilder;

            internal InputFieldClippedApplier(AttributesBuilder attribBuilder)
            {
                this.attribBuilder = attribBuilder;
            }

            public override Unit Invoke(bool x)
            {
                attribBuilder.Add<bool>(Fabulous.Messenger.InputField.InputFieldExtensions.IsOTPInputAttribKey, x);
                return null;
            }
        }

        /// <summary>
        /// Updates the custom input field in two stages: the standard Entry diff first, then five
        /// custom attributes, each written only when it differs from the previous render.
        /// </summary>
        internal sealed class InputFieldUpdater : OptimizedClosures.FSharpFunc<FSharpValueOption<ViewElement>, ViewElement, Messenger.Xamarin.InputField.InputFieldControl, Unit>
        {
            internal InputFieldUpdater()
            {
            }

            public override Unit Invoke(FSharpValueOption<ViewElement> prev, ViewElement source, Messenger.Xamarin.InputField.InputFieldControl target)
            {
                // The control is updated as an Entry here, so every inherited Entry property is
                // handled by Fabulous before the custom ones are touched.
                Fabulous.XamarinForms.ViewBuilders.UpdateEntry(prev, source, target);

                // Missing boolean attributes fall back to false; for example, dropping UseBorder
                // after it was true sets the property to false.
                ApplyAttributeChange(
                    PreviousAttribute<bool>(prev, Fabulous.Messenger.InputField.InputFieldExtensions.UseBorderAttribKey),
                    source.TryGetAttributeKeyed<bool>(Fabulous.Messenger.InputField.InputFieldExtensions.UseBorderAttribKey),
                    (x, y) => x == y,
                    false,
                    value => target.SetValue(Messenger.Xamarin.InputField.InputFieldModule.UseBorderProperty, value));

                ApplyAttributeChange(
                    PreviousAttribute<bool>(prev, Fabulous.Messenger.InputField.InputFieldExtensions.KeepFocusAttribKey),
                    source.TryGetAttributeKeyed<bool>(Fabulous.Messenger.InputField.InputFieldExtensions.KeepFocusAttribKey),
                    (x, y) => x == y,
                    false,
                    value => target.SetValue(Messenger.Xamarin.InputField.InputFieldModule.KeepFocusProperty, value));

                // The only non-boolean custom attribute; removing it resets the radius to 0.0
                // rather than leaving the old radius.
                ApplyAttributeChange(
                    PreviousAttribute<double>(prev, Fabulous.Messenger.InputField.InputFieldExtensions.CornerRadiusAttribKey),
                    source.TryGetAttributeKeyed<double>(Fabulous.Messenger.InputField.InputFieldExtensions.CornerRadiusAttribKey),
                    (x, y) => x == y,
                    0.0,
                    value => target.SetValue(Messenger.Xamarin.InputField.InputFieldModule.CornerRadiusProperty, value));

                ApplyAttributeChange(
                    PreviousAttribute<bool>(prev, Fabulous.Messenger.InputField.InputFieldExtensions.FocusByDefaultAttribKey),
                    source.TryGetAttributeKeyed<bool>(Fabulous.Messenger.InputField.InputFieldExtensions.FocusByDefaultAttribKey),
                    (x, y) => x == y,
                    false,
                    value => target.SetValue(Messenger.Xamarin.InputField.InputFieldModule.FocusByDefaultProperty, value));

                ApplyAttributeChange(
                    PreviousAttribute<bool>(prev, Fabulous.Messenger.InputField.InputFieldExtensions.IsOTPInputAttribKey),
                    source.TryGetAttributeKeyed<bool>(Fabulous.Messenger.InputField.InputFieldExtensions.IsOTPInputAttribKey),
                    (x, y) => x == y,
                    false,
                    value => target.SetValue(Messenger.Xamarin.InputField.InputFieldModule.IsOTPInput, value));

                return null;
            }
        }

        /// <summary>
        /// Builds the Frame that holds the error view; ErrorFrameUpdater gives it its properties.
        /// </summary>
        internal sealed class ErrorFrameCreator : FSharpFunc<Unit, Frame>
        {
            internal ErrorFrameCreator()
            {
            }

            public override Frame Invoke(Unit unitVar)
            {
                return new Frame();
            }
        }

        internal sealed class ErrorFrameUpdater : OptimizedClosures.FSharpFunc<FSharpValueOption<ViewElement>, ViewElement, Frame, Unit>
        {
            internal ErrorFrameUpdater()
            {
            }

            public override Unit Invoke(FSharpValueOption<ViewElement> prev, ViewElement curr, Frame target)
            {
                // Same Fabulous Frame diff as FrameUpdater, applied to the error frame.
                Fabulous.XamarinForms.ViewBuilders.UpdateFrame(prev, curr, target);
                return null;
            }
        }

        /// <summary>
        /// Attach step for the error frame; it changes nothing and returns unit.
        /// </summary>
        internal sealed class ErrorFrameAttacher : OptimizedClosures.FSharpFunc<int, FSharpValueOption<ViewElement>, ViewElement, object, Unit>
        {
            internal ErrorFrameAttacher()
            {
            }

            public override Unit Invoke(int key, FSharpValueOption<ViewElement> prev, ViewElement curr, object target)
            {
                return null;
            }
        }

        /// <summary>
        /// Creates the keyboard-margin effect router configured by KeyboardMarginRouterUpdater.
        /// </summary>
        internal sealed class KeyboardMarginRouterFactory : FSharpFunc<Unit, Messenger.Xamarin.Effects.KeyboardMarginEffectRouter>
        {
            internal KeyboardMarginRouterFactory()
            {
            }

            public override Messenger.Xamarin.Effects.KeyboardMarginEffectRouter Invoke(Unit unitVar0)
            {
                return new Messenger.Xamarin.Effects.KeyboardMarginEffectRouter();
            }
        }

        internal sealed class KeyboardMarginRouterUpdater : OptimizedClosures.FSharpFunc<FSharpValueOption<ViewElement>, ViewElement, Messenger.Xamarin.Effects.KeyboardMarginEffectRouter, Unit>
        {
            internal KeyboardMarginRouterUpdater()
            {
            }

            /// <summary>
            /// Runs no ViewBuilders update: the router gets only these three effect attributes,
            /// assigned as ordinary properties instead of through SetValue.
            /// </summary>
            public override Unit Invoke(FSharpValueOption<ViewElement> prevOpt, ViewElement source, Messenger.Xamarin.Effects.KeyboardMarginEffectRouter target)
            {
                ApplyAttributeChange(
                    PreviousAttribute<bool>(prevOpt, Fabulous.Messenger.Effects.KeyboardMarginEffect.KeyboardMarginEffect.UseScreenBounds),
                    source.TryGetAttributeKeyed<bool>(Fabulous.Messenger.Effects.KeyboardMarginEffect.KeyboardMarginEffect.UseScreenBounds),
                    (x, y) => x == y,
                    false,
                    value => target.UseScreenBounds = value);

                // Element offset falls back to 0.0 when the attribute is removed.
                ApplyAttributeChange(
                    PreviousAttribute<double>(prevOpt, Fabulous.Messenger.Effects.KeyboardMarginEffect.KeyboardMarginEffect.ElementOffset),
                    source.TryGetAttributeKeyed<double>(Fabulous.Messenger.Effects.KeyboardMarginEffect.KeyboardMarginEffect.ElementOffset),
                    (x, y) => x == y,
                    0.0,
                    value => target.ElementOffset = value);

                // Delegates are compared with object.Equals, which treats two delegates as equal
                // only when they share target and method. A new closure built on each render
                // therefore counts as changed and is reassigned; removing the attribute sets
                // CanExecute to null.
                ApplyAttributeChange(
                    PreviousAttribute<Func<bool>>(prevOpt, Fabulous.Messenger.Effects.KeyboardMarginEffect.KeyboardMarginEffect.CanExecute),
                    source.TryGetAttributeKeyed<Func<bool>>(Fabulous.Messenger.Effects.KeyboardMarginEffect.KeyboardMarginEffect.CanExecute),
                    (x, y) => object.Equals(x, y),
                    null,
                    value => target.CanExecute = value);

                return null;
            }
        }

        /// <summary>
        /// Builds an empty Grid whose layout and children come from GridUpdater.
        /// </summary>
        internal sealed class GridCreator : FSharpFunc<Unit, Grid>
        {
            internal GridCreator()
            {
            }

            public override Grid Invoke(Unit unitVar)
            {
                return new Grid();
            }
        }

        internal sealed class GridUpdater : OptimizedClosures.FSharpFunc<FSharpValueOption<ViewElement>, ViewElement, Grid, Unit>
        {
            internal GridUpdater()
            {
            }

            public override Unit Invoke(FSharpValueOption<ViewElement> prev, ViewElement curr, Grid target)
            {
                // Fabulous applies the Grid diff, including its definitions and children, from
                // prev to curr.
                Fabulous.XamarinForms.ViewBuilders.UpdateGrid(prev, curr, target);
                return null;
            }
        }

        internal sealed partial class GridAttacher : OptimizedClosures.FSharpFunc<int, FSharpValueOption<ViewElement>, ViewElement, object, Unit>
        {
            /// <summary>
            /// Takes no state, like the other attachers, and is built without arguments.
            /// </summary>
            internal GridAttacher()
            {
            }
        }
    }
}
