/*
 * Holds the F# function objects and helpers that Fabulous uses to build and update the
 * create-channel page's small image, label and channel-name input field. The factories create
 * fresh native controls and the updaters diff the previous view element against the current one,
 * writing only changed attributes onto the control. The attribute setters each capture an
 * AttributesBuilder and store one value under an extension key. The text-changed handler turns
 * edits into SetChannelName messages for the page's dispatch loop.
 */
using System;
using Fabulous;
using Fabulous.XamarinForms;
using Fabulous.Messenger.ExtendedImage;
using Fabulous.Messenger.InputField;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Control;
using Microsoft.FSharp.Core;
using Messenger.Xamarin.ExtendedImage;
using Messenger.Xamarin.InputField;
using Xamarin.Forms;

namespace Messenger
{
    public static partial class CreateChannelPage
    {
        /// <summary>
        /// Applies one keyed attribute by comparing its previous and current values: if both exist
        /// and areEqual says they match, nothing is written; if the current value exists it is set;
        /// if only the previous one existed, the property is reset to defaultValue; if neither
        /// exists nothing happens. For example, prev LocalFilePath "a.jpg" and no current value
        /// writes string.Empty. A missing prev element (first render) counts as having no previous
        /// value.
        /// </summary>
        internal static void UpdateExtendedImageAttribute<T>(
            FSharpValueOption<ViewElement> prev,
            ViewElement source,
            BindableObject target,
            AttributeKey<T> key,
            BindableProperty property,
            T defaultValue,
            Func<T, T, bool> areEqual)
        {
            // When there is no previous element, every present current value is treated as new and
            // written.
            FSharpValueOption<T> prevValue = prev.IsSome
                ? prev.Item.TryGetAttributeKeyed<T>(key)
                : FSharpValueOption<T>.ValueNone;
            FSharpValueOption<T> currValue = source.TryGetAttributeKeyed<T>(key);

            // Skipping equal values avoids re-setting bindable properties, which would raise
            // property-changed work on the control each render.
            if (prevValue.IsSome && currValue.IsSome && areEqual(prevValue.Item, currValue.Item))
            {
                return;
            }

            if (currValue.IsSome)
            {
                target.SetValue(property, currValue.Item);
            }
            else if (prevValue.IsSome)
            {
                // Reached only when the attribute was removed between renders, so the control is
                // returned to its default rather than keeping a stale value.
                target.SetValue(property, defaultValue);
            }
        }

        /// <summary>
        /// Updates the base Image attributes first through ViewBuilders.UpdateImage, then the four
        /// extended-image properties, each with its own default and equality test.
        /// </summary>
        internal static void UpdateExtendedImageAttributes(FSharpValueOption<ViewElement> prev, ViewElement source, ExtendedImageView target)
        {
            ViewBuilders.UpdateImage(prev, source, target);
            // The transformation list is compared element by element with F# generic equality, so
            // an equal but newly built list does not trigger a write.
            UpdateExtendedImageAttribute(prev, source, target,
                ExtendedImageExtensions.AttributeKeys.Transformations,
                ExtendedImageModule.Transformations,
                FSharpList<Transformation>.Empty,
                (a, b) => a.Equals(b, LanguagePrimitives.GenericEqualityComparer));
            // Clearing this attribute writes a null function.
            UpdateExtendedImageAttribute(prev, source, target,
                ExtendedImageExtensions.AttributeKeys.FetchFullImage,
                ExtendedImageModule.FetchFullImage,
                (Func<int, FSharpAsync<FSharpOption<string>>>)null,
                (a, b) => LanguagePrimitives.HashCompare.GenericEqualityIntrinsic(a, b));
            // Clearing LocalFilePath writes an empty string, whereas clearing Signature below
            // writes null.
            UpdateExtendedImageAttribute(prev, source, target,
                ExtendedImageExtensions.AttributeKeys.LocalFilePath,
                ExtendedImageModule.LocalFilePath,
                string.Empty,
                (a, b) => string.Equals(a, b));
            UpdateExtendedImageAttribute(prev, source, target,
                ExtendedImageExtensions.AttributeKeys.Signature,
                ExtendedImageModule.Signature,
                (string)null,
                (a, b) => string.Equals(a, b));
        }

        internal sealed partial class ExtendedImageUpdater : OptimizedClosures.FSharpFunc<FSharpValueOption<ViewElement>, ViewElement, ExtendedImageView, Unit>
        {
            /// <summary>
            /// Returns null because F# represents unit as null at runtime.
            /// </summary>
            public override Unit Invoke(FSharpValueOption<ViewElement> prev, ViewElement source, ExtendedImageView target)
            {
                UpdateExtendedImageAttributes(prev, source, target);
                return null;
            }
        }

        /// <summary>
        /// Stores the transformation list given by the caller in the captured builder under the
        /// Transformations key; no control is touched until an updater later reads that attribute.
        /// </summary>
        [Serializable]
        internal sealed class SmallImageTransformations : FSharpFunc<FSharpList<Transformation>, Unit>
        {
            public AttributesBuilder attribBuilder;

            internal SmallImageTransformations(AttributesBuilder attribBuilder)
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
        /// Creates a new ExtendedImageView each time the view element needs a native control.
        /// </summary>
        [Serializable]
        internal sealed class ExtendedImageFactory2 : FSharpFunc<Unit, ExtendedImageView>
        {
            internal ExtendedImageFactory2()
            {
            }

            public override ExtendedImageView Invoke(Unit unitVar0)
            {
                return new ExtendedImageView();
            }
        }

        /// <summary>
        /// Same update path as ExtendedImageUpdater: delegates to UpdateExtendedImageAttributes and
        /// returns unit.
        /// </summary>
        [Serializable]
        internal sealed class ExtendedImageUpdateFunc : OptimizedClosures.FSharpFunc<FSharpValueOption<ViewElement>, ViewElement, ExtendedImageView, Unit>
        {
            internal ExtendedImageUpdateFunc()
            {
            }

            public override Unit Invoke(FSharpValueOption<ViewElement> prev, ViewElement source, ExtendedImageView target)
            {
                UpdateExtendedImageAttributes(prev, source, target);
                return null;
            }
        }

        /// <summary>
        /// Accepts an index, previous and current elements and a target of type T, and makes no
        /// changes.
        /// </summary>
        [Serializable]
        internal sealed class NoOpTargetUpdater<T> : OptimizedClosures.FSharpFunc<int, FSharpValueOption<ViewElement>, ViewElement, T, Unit>
        {
            internal NoOpTargetUpdater()
            {
            }

            public override Unit Invoke(int key, FSharpValueOption<ViewElement> prev, ViewElement curr, T target)
            {
                return null;
            }
        }

        /// <summary>
        /// Creates a new Label for each native label the page builds.
        /// </summary>
        [Serializable]
        internal sealed class LabelFactory2 : FSharpFunc<Unit, Label>
        {
            internal LabelFactory2()
            {
            }

            public override Label Invoke(Unit unitVar)
            {
                return new Label();
            }
        }

        /// <summary>
        /// Delegates all label attribute diffing to ViewBuilders.UpdateLabel.
        /// </summary>
        [Serializable]
        internal sealed class LabelUpdater5 : OptimizedClosures.FSharpFunc<FSharpValueOption<ViewElement>, ViewElement, Label, Unit>
        {
            internal LabelUpdater5()
            {
            }

            public override Unit Invoke(FSharpValueOption<ViewElement> prev, ViewElement curr, Label target)
            {
                ViewBuilders.UpdateLabel(prev, curr, target);
                return null;
            }
        }

        /// <summary>
        /// Takes an index, elements and an untyped target and performs no update.
        /// </summary>
        [Serializable]
        internal sealed class IndexedAttributeUpdater : OptimizedClosures.FSharpFunc<int, FSharpValueOption<ViewElement>, ViewElement, object, Unit>
        {
            internal IndexedAttributeUpdater()
            {
            }

            public override Unit Invoke(int key, FSharpValueOption<ViewElement> prev, ViewElement curr, object target)
            {
                return null;
            }
        }

        /// <summary>
        /// Connects an entry's TextChanged event to the page's message loop; dispatch must be set
        /// before events fire.
        /// </summary>
        [Serializable]
        internal sealed class ChannelNameChangedHandler
        {
            public FSharpFunc<Message, Unit> dispatch;

            public ChannelNameChangedHandler(FSharpFunc<Message, Unit> dispatch)
            {
                this.dispatch = dispatch;
            }

            internal void Invoke(object _sender, TextChangedEventArgs _args)
            {
                // Sends the new text exactly as reported by the event, so every keystroke produces
                // its own SetChannelName message.
                dispatch.Invoke(Message.NewSetChannelName(_args.NewTextValue));
            }
        }

        /// <summary>
        /// Creates a new InputFieldControl for the channel-name field.
        /// </summary>
        [Serializable]
        internal sealed class InputFieldFactory2 : FSharpFunc<Unit, InputFieldControl>
        {
            internal InputFieldFactory2()
            {
            }

            public override InputFieldControl Invoke(Unit unitVar0)
            {
                return new InputFieldControl();
            }
        }

        /// <summary>
        /// Records the caller's bool under KeepFocusAttribKey in the captured builder.
        /// </summary>
        [Serializable]
        internal sealed class FirstBoolOptionApplier : FSharpFunc<bool, Unit>
        {
            public AttributesBuilder attribBuilder;

            internal FirstBoolOptionApplier(AttributesBuilder attribBuilder)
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
        /// Records the caller's bool under UseBorderAttribKey.
        /// </summary>
        [Serializable]
        internal sealed class SecondBoolOptionApplier : FSharpFunc<bool, Unit>
        {
            public AttributesBuilder attribBuilder;

            internal SecondBoolOptionApplier(AttributesBuilder attribBuilder)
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
        /// Records the caller's corner radius under CornerRadiusAttribKey; the value is stored as
        /// given, with no range check here.
        /// </summary>
        [Serializable]
        internal sealed class CornerRadiusSetter2 : FSharpFunc<double, Unit>
        {
            public AttributesBuilder attribBuilder;

            internal CornerRadiusSetter2(AttributesBuilder attribBuilder)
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
        /// Records under FocusByDefaultAttribKey whether the field should take focus when shown.
        /// </summary>
        [Serializable]
        internal sealed class FocusByDefaultSetter : FSharpFunc<bool, Unit>
        {
            public AttributesBuilder attribBuilder;

            internal FocusByDefaultSetter(AttributesBuilder attribBuilder)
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
        /// Records the caller's bool under IsOTPInputAttribKey.
        /// </summary>
        [Serializable]
        internal sealed class FourthBoolOptionApplier : FSharpFunc<bool, Unit>
        {
            public AttributesBuilder attribBuilder;

            internal FourthBoolOptionApplier(AttributesBuilder attribBuilder)
            {
                this.attribBuilder = attribBuilder;
            }

            public override Unit Invoke(bool x)
            {
                attribBuilder.Add<bool>(InputFieldExtensions.IsOTPInputAttribKey, x);
                return null;
            }
        }
    }
}
