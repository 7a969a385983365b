/*
 * Supplies the F# function objects that the communication edit page's view code uses to create,
 * update and configure an input field, a hint label, a grid and an extended image. The attribute
 * setters each capture an AttributesBuilder and add one keyed value to it. The factories return a
 * new control each time they are called. The entry updaters first run the stock Fabulous entry
 * update, then use ApplyKeyedAttribute to copy five input-field attributes onto the control's
 * bindable properties. Each attribute is compared between the previous ViewElement, if there is
 * one, and the current one, so a property is written only when its value changed, appeared or was
 * removed.
 */
using Fabulous;
using Fabulous.Messenger.ExtendedImage;
using Fabulous.Messenger.InputField;
using Fabulous.XamarinForms;
using global::Xamarin.Forms;
using Messenger.Xamarin.ExtendedImage;
using Messenger.Xamarin.InputField;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using System.Collections.Generic;

namespace Messenger.CommunicationProfile
{
    public static partial class CommunicationEditPage
    {
        /// <summary>
        /// Compares the attribute stored under key in the previous and current elements and acts on
        /// the result. If both values are equal, nothing is written. If the current element has a
        /// value, it is set. If only the previous element had one, the property is reset to
        /// defaultValue. If neither has one, the property is left untouched. Example: CornerRadius
        /// was 8 and is now absent, so the property is set to 0d.
        /// </summary>
        private static void ApplyKeyedAttribute<T>(FSharpValueOption<ViewElement> prev,
                                                   ViewElement source,
                                                   AttributeKey<T> key,
                                                   BindableObject target,
                                                   BindableProperty property,
                                                   T defaultValue)
        {
            // Without a previous element, as on a first render, previous is ValueNone. Any current
            // value is then applied, and an absent attribute leaves the control's own value as it
            // is.
            FSharpValueOption<T> previous = prev.IsSome
                ? prev.Item.TryGetAttributeKeyed<T>(key)
                : FSharpValueOption<T>.ValueNone;
            FSharpValueOption<T> current = source.TryGetAttributeKeyed<T>(key);

            // Equality uses EqualityComparer<T>.Default. For a reference type that does not
            // override Equals, only the same instance counts as unchanged.
            if (previous.IsSome && current.IsSome && EqualityComparer<T>.Default.Equals(previous.Item, current.Item))
            {
                return;
            }

            if (current.IsSome)
            {
                target.SetValue(property, current.Item);
            }
            else if (previous.IsSome)
            {
                // Resetting on removal keeps a dropped attribute's old value from staying on a
                // control that is reused across renders.
                target.SetValue(property, defaultValue);
            }
        }

        /// <summary>
        /// Each call reads one attribute key and writes one bindable property, so the five calls
        /// are independent of each other. Flags fall back to false and the corner radius falls back
        /// to 0d when their attribute is removed.
        /// </summary>
        private static void UpdateInputFieldAttributes(FSharpValueOption<ViewElement> prev, ViewElement source, InputFieldControl target)
        {
            ApplyKeyedAttribute(prev, source, InputFieldExtensions.UseBorderAttribKey, target, InputFieldModule.UseBorderProperty, false);
            ApplyKeyedAttribute(prev, source, InputFieldExtensions.KeepFocusAttribKey, target, InputFieldModule.KeepFocusProperty, false);
            ApplyKeyedAttribute(prev, source, InputFieldExtensions.CornerRadiusAttribKey, target, InputFieldModule.CornerRadiusProperty, 0d);
            ApplyKeyedAttribute(prev, source, InputFieldExtensions.FocusByDefaultAttribKey, target, InputFieldModule.FocusByDefaultProperty, false);
            ApplyKeyedAttribute(prev, source, InputFieldExtensions.IsOTPInputAttribKey, target, InputFieldModule.IsOTPInput, false);
        }

        /// <summary>
        /// Stores the flag under FocusByDefaultAttribKey in the captured builder. That is the same
        /// key UpdateInputFieldAttributes later reads back onto FocusByDefaultProperty.
        /// </summary>
        internal sealed class ApplyThirdFlag : FSharpFunc<bool, Unit>
        {
            public AttributesBuilder attribBuilder;

            internal ApplyThirdFlag(AttributesBuilder attribBuilder)
            {
                this.attribBuilder = attribBuilder;
            }

            public override Unit Invoke(bool x)
            {
                attribBuilder.Add<bool>(InputFieldExtensions.FocusByDefaultAttribKey, x);
                // F# represents the unit value as null, so returning null is the normal result of
                // a unit-returning function.
                return null;
            }
        }

        /// <summary>
        /// Stores the flag under IsOTPInputAttribKey, which UpdateInputFieldAttributes applies to
        /// InputFieldModule.IsOTPInput.
        /// </summary>
        internal sealed class ApplyFourthFlag : FSharpFunc<bool, Unit>
        {
            public AttributesBuilder attribBuilder;

            internal ApplyFourthFlag(AttributesBuilder attribBuilder)
            {
                this.attribBuilder = attribBuilder;
            }

            public override Unit Invoke(bool x)
            {
                attribBuilder.Add<bool>(InputFieldExtensions.IsOTPInputAttribKey, x);
                return null;
            }
        }

        /// <summary>
        /// Runs the standard entry update for the inherited entry properties, then the five
        /// input-field-specific attributes, passing the same prev, source and target to both steps.
        /// </summary>
        internal sealed class EntryViewUpdater : OptimizedClosures.FSharpFunc<FSharpValueOption<ViewElement>, ViewElement, InputFieldControl, Unit>
        {
            internal EntryViewUpdater()
            {
            }

            public override Unit Invoke(FSharpValueOption<ViewElement> prev, ViewElement source, InputFieldControl target)
            {
                ViewBuilders.UpdateEntry(prev, source, target);
                UpdateInputFieldAttributes(prev, source, target);
                return null;
            }
        }

        /// <summary>
        /// Creates an empty Label on each call; its properties are filled in afterwards by
        /// HintLabelUpdate.
        /// </summary>
        internal sealed class HintLabelFactory : FSharpFunc<Unit, Label>
        {
            internal HintLabelFactory()
            {
            }

            public override Label Invoke(Unit unitVar)
            {
                return new Label();
            }
        }

        /// <summary>
        /// Delegates entirely to the library's label update, so a hint label receives no attributes
        /// beyond standard Label ones.
        /// </summary>
        internal sealed class HintLabelUpdate : OptimizedClosures.FSharpFunc<FSharpValueOption<ViewElement>, ViewElement, Label, Unit>
        {
            internal HintLabelUpdate()
            {
            }

            public override Unit Invoke(FSharpValueOption<ViewElement> prev, ViewElement curr, Label target)
            {
                ViewBuilders.UpdateLabel(prev, curr, target);
                return null;
            }
        }

        /// <summary>
        /// Takes the same key, previous, current and target arguments as
        /// GridAttachedPropertiesUpdater but ignores all of them and returns unit.
        /// </summary>
        internal sealed class HintLabelEquate : OptimizedClosures.FSharpFunc<int, FSharpValueOption<ViewElement>, ViewElement, object, Unit>
        {
            internal HintLabelEquate()
            {
            }

            public override Unit Invoke(int key, FSharpValueOption<ViewElement> prev, ViewElement curr, object target)
            {
                return null;
            }
        }

        /// <summary>
        /// Wraps the dispatch function so an F# dispatcher can be attached as a focus event handler
        /// with the (sender, FocusEventArgs) shape.
        /// </summary>
        internal sealed class FocusEventDispatcher
        {
            public FSharpFunc<Message, Unit> dispatch;

            public FocusEventDispatcher(FSharpFunc<Message, Unit> dispatch)
            {
                this.dispatch = dispatch;
            }

            /// <summary>
            /// The sender is discarded; only the dispatch function and the event arguments are
            /// passed to descriptionUnfocused.
            /// </summary>
            internal void Invoke(object _sender, FocusEventArgs _args)
            {
                descriptionUnfocused(dispatch, _args);
            }
        }

        /// <summary>
        /// Returns a new InputFieldControl on each call; it is configured afterwards by one of the
        /// entry updaters.
        /// </summary>
        internal sealed class InputFieldFactory : FSharpFunc<Unit, InputFieldControl>
        {
            internal InputFieldFactory()
            {
            }

            public override InputFieldControl Invoke(Unit unitVar0)
            {
                return new InputFieldControl();
            }
        }

        /// <summary>
        /// Stores the flag under KeepFocusAttribKey, which UpdateInputFieldAttributes applies to
        /// KeepFocusProperty with false as the reset value.
        /// </summary>
        internal sealed class ApplySecondRowFirstFlag : FSharpFunc<bool, Unit>
        {
            public AttributesBuilder attribBuilder;

            internal ApplySecondRowFirstFlag(AttributesBuilder attribBuilder)
            {
                this.attribBuilder = attribBuilder;
            }

            public override Unit Invoke(bool x)
            {
                attribBuilder.Add<bool>(InputFieldExtensions.KeepFocusAttribKey, x);
                return null;
            }
        }

        /// <summary>
        /// Stores the flag under UseBorderAttribKey. It follows the same pattern as the other
        /// setters: the captured builder receives one entry per call.
        /// </summary>
        internal sealed class ApplySecondRowSecondFlag : FSharpFunc<bool, Unit>
        {
            public AttributesBuilder attribBuilder;

            internal ApplySecondRowSecondFlag(AttributesBuilder attribBuilder)
            {
                this.attribBuilder = attribBuilder;
            }

            public override Unit Invoke(bool x)
            {
                attribBuilder.Add<bool>(InputFieldExtensions.UseBorderAttribKey, x);
                return null;
            }
        }

        /// <summary>
        /// Stores the double under CornerRadiusAttribKey. Its type must match the double type that
        /// ApplyKeyedAttribute reads, which resets it to 0d when removed.
        /// </summary>
        internal sealed class ApplySecondRowSizeValue : FSharpFunc<double, Unit>
        {
            public AttributesBuilder attribBuilder;

            internal ApplySecondRowSizeValue(AttributesBuilder attribBuilder)
            {
                this.attribBuilder = attribBuilder;
            }

            public override Unit Invoke(double x)
            {
                attribBuilder.Add<double>(InputFieldExtensions.CornerRadiusAttribKey, x);
                return null;
            }
        }

        /// <summary>
        /// Writes the same FocusByDefaultAttribKey as ApplyThirdFlag, so either setter produces
        /// identical attributes.
        /// </summary>
        internal sealed class ApplySecondRowThirdFlag : FSharpFunc<bool, Unit>
        {
            public AttributesBuilder attribBuilder;

            internal ApplySecondRowThirdFlag(AttributesBuilder attribBuilder)
            {
                this.attribBuilder = attribBuilder;
            }

            public override Unit Invoke(bool x)
            {
                attribBuilder.Add<bool>(InputFieldExtensions.FocusByDefaultAttribKey, x);
                return null;
            }
        }

        /// <summary>
        /// Writes the same IsOTPInputAttribKey as ApplyFourthFlag.
        /// </summary>
        internal sealed class ApplySecondRowFourthFlag : FSharpFunc<bool, Unit>
        {
            public AttributesBuilder attribBuilder;

            internal ApplySecondRowFourthFlag(AttributesBuilder attribBuilder)
            {
                this.attribBuilder = attribBuilder;
            }

            public override Unit Invoke(bool x)
            {
                attribBuilder.Add<bool>(InputFieldExtensions.IsOTPInputAttribKey, x);
                return null;
            }
        }

        /// <summary>
        /// Has the same body as EntryViewUpdater: the stock entry update followed by the
        /// input-field attribute diff.
        /// </summary>
        internal sealed class EntryAttributeUpdater : OptimizedClosures.FSharpFunc<FSharpValueOption<ViewElement>, ViewElement, InputFieldControl, Unit>
        {
            internal EntryAttributeUpdater()
            {
            }

            public override Unit Invoke(FSharpValueOption<ViewElement> prev, ViewElement source, InputFieldControl target)
            {
                ViewBuilders.UpdateEntry(prev, source, target);
                UpdateInputFieldAttributes(prev, source, target);
                return null;
            }
        }

        /// <summary>
        /// Returns a new Grid on each call; its children and layout come from GridUpdate.
        /// </summary>
        internal sealed class GridFactory2 : FSharpFunc<Unit, Grid>
        {
            internal GridFactory2()
            {
            }

            public override Grid Invoke(Unit unitVar)
            {
                return new Grid();
            }
        }

        /// <summary>
        /// Delegates the whole grid diff, including its properties, to the library's UpdateGrid.
        /// </summary>
        internal sealed class GridUpdate : OptimizedClosures.FSharpFunc<FSharpValueOption<ViewElement>, ViewElement, Grid, Unit>
        {
            internal GridUpdate()
            {
            }

            public override Unit Invoke(FSharpValueOption<ViewElement> prev, ViewElement curr, Grid target)
            {
                ViewBuilders.UpdateGrid(prev, curr, target);
                return null;
            }
        }

        /// <summary>
        /// Passes the key, the previous and current elements and the untyped target unchanged to
        /// the library's grid attached-property update.
        /// </summary>
        internal sealed class GridAttachedPropertiesUpdater : OptimizedClosures.FSharpFunc<int, FSharpValueOption<ViewElement>, ViewElement, object, Unit>
        {
            internal GridAttachedPropertiesUpdater()
            {
            }

            public override Unit Invoke(int key, FSharpValueOption<ViewElement> prev, ViewElement curr, object target)
            {
                ViewBuilders.UpdateGridAttachedProperties(key, prev, curr, target);
                return null;
            }
        }

        /// <summary>
        /// Stores the entire transformation list as one attribute value under the Transformations
        /// key, rather than adding each item separately.
        /// </summary>
        internal sealed class TransformationsAttribSetter : FSharpFunc<FSharpList<Transformation>, Unit>
        {
            public AttributesBuilder attribBuilder;

            internal TransformationsAttribSetter(AttributesBuilder attribBuilder)
            {
                this.attribBuilder = attribBuilder;
            }

            public override Unit Invoke(FSharpList<Transformation> value)
            {
                attribBuilder.Add<FSharpList<Transformation>>(ExtendedImageExtensions.AttributeKeys.Transformations, value);
                return null;
            }
        }

        /// <summary>
        /// Returns a new ExtendedImageView on each call for the image element.
        /// </summary>
        internal sealed class ExtendedImageFactory : FSharpFunc<Unit, ExtendedImageView>
        {
            internal ExtendedImageFactory()
            {
            }

            public override ExtendedImageView Invoke(Unit unitVar0)
            {
                return new ExtendedImageView();
            }
        }

        internal sealed partial class ExtendedImageUpdater : OptimizedClosures.FSharpFunc<FSharpValueOption<ViewElement>, ViewElement, ExtendedImageView, Unit>
        {
            internal ExtendedImageUpdater()
            {
            }
        }
    }
}
