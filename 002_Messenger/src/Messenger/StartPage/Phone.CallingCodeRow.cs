/*
 * Closures for a Fabulous view, written as F# function objects, that create a Label and an
 * InputFieldControl, carry their attributes and apply them during view diffing. Text edits enter
 * through TextChangedEventWrapper, which passes the event args to TextChangedHandler.
 * TextChangedHandler either dispatches the new phone text with Phone.DispatchPhone or removes the
 * last character from the input control held in model.allPhoneCodes. The Apply* closures write
 * values into an AttributesBuilder under InputFieldExtensions keys. InputFieldAttributeUpdater
 * reads those same keys from the previous and current ViewElement, so a key written by one side
 * must match the key read by the other.
 */
using System.Collections.Generic;
using Fabulous;
using Fabulous.Messenger.InputField;
using Fabulous.XamarinForms;
using Messenger.Xamarin.InputField;
using Microsoft.FSharp.Core;
using Xamarin.Forms;

namespace Messenger.StartPage
{
    public static partial class Phone
    {
        internal sealed partial class GridAttacher : OptimizedClosures.FSharpFunc<int, FSharpValueOption<ViewElement>, ViewElement, object, Unit>
        {
            /// <summary>
            /// Passes the key, the previous and current elements and the target straight to
            /// ViewBuilders.UpdateGridAttachedProperties, so grid row and column settings are
            /// reapplied from the element.
            /// </summary>
            public override Unit Invoke(int key, FSharpValueOption<ViewElement> prev, ViewElement curr, object target)
            {
                ViewBuilders.UpdateGridAttachedProperties(key, prev, curr, target);
                // Compiled F# code represents the unit value as null, so returning null means "no
                // result".
                return null;
            }
        }

        internal sealed partial class PageAction : FSharpFunc<Unit, Unit>
        {
            public FSharpFunc<Models.Message, Unit> dispatch;
            public Models.PageType page;

            /// <summary>
            /// Captures the dispatcher and the target page type so the closure can carry them when
            /// it is invoked later.
            /// </summary>
            internal PageAction(FSharpFunc<Models.Message, Unit> dispatch, Models.PageType page)
            {
                this.dispatch = dispatch;
                this.page = page;
            }
        }

        internal sealed class LabelFactory : FSharpFunc<Unit, Label>
        {
            /// <summary>
            /// Creates a new, empty Label on each call; the Label's properties are set afterwards
            /// by LabelUpdater.
            /// </summary>
            public override Label Invoke(Unit unitVar)
            {
                return new Label();
            }
        }

        internal sealed class LabelUpdater : OptimizedClosures.FSharpFunc<FSharpValueOption<ViewElement>, ViewElement, Label, Unit>
        {
            /// <summary>
            /// Delegates the whole previous-versus-current comparison for the Label to
            /// ViewBuilders.UpdateLabel.
            /// </summary>
            public override Unit Invoke(FSharpValueOption<ViewElement> prev, ViewElement curr, Label target)
            {
                ViewBuilders.UpdateLabel(prev, curr, target);
                return null;
            }
        }

        internal sealed class CanReuseLabel : OptimizedClosures.FSharpFunc<int, FSharpValueOption<ViewElement>, ViewElement, object, Unit>
        {
            /// <summary>
            /// Ignores all its arguments and returns unit without touching the target.
            /// </summary>
            public override Unit Invoke(int key, FSharpValueOption<ViewElement> prev, ViewElement curr, object target)
            {
                return null;
            }
        }

        internal sealed class InputBackspaceHandler : FSharpFunc<InputFieldControl, Unit>
        {
            public override Unit Invoke(InputFieldControl input)
            {
                // Drops the final character, for example "+123" becomes "+12". Text must be
                // non-empty: with an empty string Remove(-1) throws ArgumentOutOfRangeException,
                // and a null Text throws NullReferenceException.
                input.Text = input.Text.Remove(input.Text.Length - 1);
                return null;
            }
        }

        internal sealed class TextChangedHandler : FSharpFunc<TextChangedEventArgs, Unit>
        {
            public FSharpFunc<Models.Message, Unit> dispatch;
            public Models.PhoneInfo model;

            internal TextChangedHandler(FSharpFunc<Models.Message, Unit> dispatch, Models.PhoneInfo model)
            {
                this.dispatch = dispatch;
                this.model = model;
            }

            /// <summary>
            /// Called for each text change on the input field; the dispatcher and model are fixed
            /// when the handler is built.
            /// </summary>
            public override Unit Invoke(TextChangedEventArgs args)
            {
                // string.Equals also accepts null on either side, so an event that leaves the text
                // the same does nothing.
                if (!string.Equals(args.NewTextValue, args.OldTextValue))
                {
                    // When Phone.IsPhoneNumber accepts the new text against the old, the new text
                    // goes to Phone.DispatchPhone and the handler stops.
                    if (Phone.IsPhoneNumber(args.NewTextValue, args.OldTextValue))
                    {
                        Phone.DispatchPhone(dispatch, model, args.NewTextValue);
                        return null;
                    }
                    // Otherwise the change is undone by removing the last character from the
                    // control held in allPhoneCodes. If that option is None, Iterate does nothing
                    // and the rejected text stays.
                    OptionModule.Iterate<InputFieldControl>(new InputBackspaceHandler(), model.allPhoneCodes.TryValue);
                }
                return null;
            }
        }

        internal sealed class TextChangedEventWrapper
        {
            /// <summary>
            /// Stores the F# handler so a method with the (sender, args) event-handler signature
            /// can call it.
            /// </summary>
            public FSharpFunc<TextChangedEventArgs, Unit> TextChangedHandlerField;

            public TextChangedEventWrapper(FSharpFunc<TextChangedEventArgs, Unit> textChangedHandlerField)
            {
                this.TextChangedHandlerField = textChangedHandlerField;
            }

            internal void Invoke(object _sender, TextChangedEventArgs _args)
            {
                // The sender is ignored; only the event args reach the F# handler.
                TextChangedHandlerField.Invoke(_args);
            }
        }

        internal sealed class CreateInputField : FSharpFunc<Unit, InputFieldControl>
        {
            /// <summary>
            /// Returns a new control each time; attributes are applied to it later by
            /// InputFieldAttributeUpdater.
            /// </summary>
            public override InputFieldControl Invoke(Unit unitVar0)
            {
                return new InputFieldControl();
            }
        }

        internal sealed class ApplyFirstFlag : FSharpFunc<bool, Unit>
        {
            public AttributesBuilder attribBuilder;

            internal ApplyFirstFlag(AttributesBuilder attribBuilder)
            {
                this.attribBuilder = attribBuilder;
            }

            /// <summary>
            /// Records the value under KeepFocusAttribKey, which InputFieldAttributeUpdater applies
            /// to KeepFocusProperty.
            /// </summary>
            public override Unit Invoke(bool x)
            {
                attribBuilder.Add<bool>(InputFieldExtensions.KeepFocusAttribKey, x);
                return null;
            }
        }

        internal sealed class ApplySecondFlag : FSharpFunc<bool, Unit>
        {
            public AttributesBuilder attribBuilder;

            internal ApplySecondFlag(AttributesBuilder attribBuilder)
            {
                this.attribBuilder = attribBuilder;
            }

            /// <summary>
            /// Records the value under UseBorderAttribKey, which the updater applies to
            /// UseBorderProperty.
            /// </summary>
            public override Unit Invoke(bool x)
            {
                attribBuilder.Add<bool>(InputFieldExtensions.UseBorderAttribKey, x);
                return null;
            }
        }

        internal sealed class ApplyDoubleOption : FSharpFunc<double, Unit>
        {
            public AttributesBuilder attribBuilder;

            internal ApplyDoubleOption(AttributesBuilder attribBuilder)
            {
                this.attribBuilder = attribBuilder;
            }

            /// <summary>
            /// Records the value under CornerRadiusAttribKey, which the updater applies to
            /// CornerRadiusProperty, with 0.0 as its reset value.
            /// </summary>
            public override Unit Invoke(double x)
            {
                attribBuilder.Add<double>(InputFieldExtensions.CornerRadiusAttribKey, x);
                return null;
            }
        }

        internal sealed class ApplyThirdFlag : FSharpFunc<bool, Unit>
        {
            public AttributesBuilder attribBuilder;

            internal ApplyThirdFlag(AttributesBuilder attribBuilder)
            {
                this.attribBuilder = attribBuilder;
            }

            /// <summary>
            /// Records the value under FocusByDefaultAttribKey, which the updater applies to
            /// FocusByDefaultProperty.
            /// </summary>
            public override Unit Invoke(bool x)
            {
                attribBuilder.Add<bool>(InputFieldExtensions.FocusByDefaultAttribKey, x);
                return null;
            }
        }

        internal sealed class ApplyFourthFlag : FSharpFunc<bool, Unit>
        {
            public AttributesBuilder attribBuilder;

            internal ApplyFourthFlag(AttributesBuilder attribBuilder)
            {
                this.attribBuilder = attribBuilder;
            }

            /// <summary>
            /// Records the value under IsOTPInputAttribKey, which the updater applies to
            /// IsOTPInput.
            /// </summary>
            public override Unit Invoke(bool x)
            {
                attribBuilder.Add<bool>(InputFieldExtensions.IsOTPInputAttribKey, x);
                return null;
            }
        }

        internal sealed class InputFieldAttributeUpdater : OptimizedClosures.FSharpFunc<FSharpValueOption<ViewElement>, ViewElement, InputFieldControl, Unit>
        {
            /// <summary>
            /// Runs the standard Entry update first, then applies the five custom attributes one at
            /// a time, each with its own default value.
            /// </summary>
            public override Unit Invoke(FSharpValueOption<ViewElement> prev, ViewElement source, InputFieldControl target)
            {
                ViewBuilders.UpdateEntry(prev, source, target);
                UpdateAttribute(prev, source, target, InputFieldExtensions.UseBorderAttribKey, InputFieldModule.UseBorderProperty, false);
                UpdateAttribute(prev, source, target, InputFieldExtensions.KeepFocusAttribKey, InputFieldModule.KeepFocusProperty, false);
                UpdateAttribute(prev, source, target, InputFieldExtensions.CornerRadiusAttribKey, InputFieldModule.CornerRadiusProperty, 0.0);
                UpdateAttribute(prev, source, target, InputFieldExtensions.FocusByDefaultAttribKey, InputFieldModule.FocusByDefaultProperty, false);
                UpdateAttribute(prev, source, target, InputFieldExtensions.IsOTPInputAttribKey, InputFieldModule.IsOTPInput, false);
                return null;
            }

            /// <summary>
            /// Changes the bindable property only when the attribute changed. For example, previous
            /// none and current true sets true; previous true and current none resets to the
            /// default false; 5.0 followed by 5.0 is skipped; none followed by none is skipped.
            /// </summary>
            private static void UpdateAttribute<T>(FSharpValueOption<ViewElement> prev, ViewElement source, BindableObject target, AttributeKey<T> key, BindableProperty property, T defaultValue)
            {
                // On the first render prev is ValueNone, so every attribute present on the current
                // element is written.
                FSharpValueOption<T> previous = prev.IsSome
                    ? prev.Value.TryGetAttributeKeyed<T>(key)
                    : FSharpValueOption<T>.ValueNone;
                FSharpValueOption<T> current = source.TryGetAttributeKeyed<T>(key);

                // Compares with the type's default equality comparer, so equal values cause no
                // SetValue call.
                if (previous.IsSome && current.IsSome && EqualityComparer<T>.Default.Equals(previous.Value, current.Value))
                {
                    return;
                }
                if (current.IsNone)
                {
                    if (previous.IsNone)
                    {
                        return;
                    }
                    // When an attribute is removed, the property is reset to the given default
                    // rather than keeping its old value.
                    target.SetValue(property, defaultValue);
                    return;
                }
                target.SetValue(property, current.Value);
            }
        }

        internal sealed class InputBackspaceRemover : FSharpFunc<InputFieldControl, Unit>
        {
            public override Unit Invoke(InputFieldControl input)
            {
                // Same last-character removal as InputBackspaceHandler, with the same need for
                // non-empty, non-null Text.
                input.Text = input.Text.Remove(input.Text.Length - 1);
                return null;
            }
        }

        internal sealed class GenericTargetNoOpA<T> : OptimizedClosures.FSharpFunc<int, FSharpValueOption<ViewElement>, ViewElement, T, Unit>
        {
            /// <summary>
            /// Accepts any target type, ignores every argument and returns unit.
            /// </summary>
            public override Unit Invoke(int key, FSharpValueOption<ViewElement> prev, ViewElement curr, T target)
            {
                return null;
            }
        }

        internal sealed class GenericTargetNoOpB<T> : OptimizedClosures.FSharpFunc<int, FSharpValueOption<ViewElement>, ViewElement, T, Unit>
        {
            public override Unit Invoke(int key, FSharpValueOption<ViewElement> prev, ViewElement curr, T target)
            {
                return null;
            }
        }

        internal sealed class GenericTargetNoOpC<T> : OptimizedClosures.FSharpFunc<int, FSharpValueOption<ViewElement>, ViewElement, T, Unit>
        {
            public override Unit Invoke(int key, FSharpValueOption<ViewElement> prev, ViewElement curr, T target)
            {
                return null;
            }
        }
    }
}
