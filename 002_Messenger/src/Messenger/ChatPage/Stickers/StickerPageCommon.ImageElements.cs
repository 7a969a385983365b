/*
 * Builds the parts a Fabulous view needs to show an extended sticker image. Three sequence classes
 * share one state machine: when onTapped is non-null, each hands enumeration to the sequence
 * returned by yyy, yyw or yyv; otherwise it is empty, and AndroidTappedViewSequence also requires
 * Runtime.isAndroid. Setter closures store a Transformation list on a captured AttributesBuilder.
 * Factories create fresh ExtendedImageView controls. ImageUpdater runs the stock image update,
 * then compares four extended attributes between the previous and new element and writes only the
 * ones that differ to the target view.
 */
using Messenger.Shared;

namespace Messenger.ChatPage.Stickers
{
    public static partial class StickerPageCommon
    {
        /// <summary>
        /// Lazy sequence that yields exactly what yyy(onTapped, null) yields, or nothing when
        /// onTapped is None. Each instance holds the state of one enumeration, which
        /// GeneratedSequenceBase drives by calling GenerateNext.
        /// </summary>
        [global::System.Serializable]
        internal sealed class TappedViewSequence : global::Microsoft.FSharp.Core.CompilerServices.GeneratedSequenceBase<global::Fabulous.ViewElement>
        {
            /// <summary>
            /// F# stores None as null, which is why GenerateNext tests this option against null
            /// rather than checking IsSome.
            /// </summary>
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            public global::Microsoft.FSharp.Core.FSharpOption<global::Microsoft.FSharp.Core.FSharpFunc<global::Microsoft.FSharp.Core.Unit, global::Microsoft.FSharp.Core.Unit>> onTapped;

            /// <summary>
            /// Enumeration state: 0 is not started, 1 means the tap sequence was handed out, 2 is
            /// finished. Close and the end of GenerateNext both move it to 2.
            /// </summary>
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            public int stepIndex;

            /// <summary>
            /// GenerateNext never returns 1 (yield), so this never receives an element here and is
            /// only cleared.
            /// </summary>
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            public global::Fabulous.ViewElement current;

            public TappedViewSequence(global::Microsoft.FSharp.Core.FSharpOption<global::Microsoft.FSharp.Core.FSharpFunc<global::Microsoft.FSharp.Core.Unit, global::Microsoft.FSharp.Core.Unit>> onTapped, int stepIndex, global::Fabulous.ViewElement current) : base()
            {
                this.onTapped = onTapped;
                this.stepIndex = stepIndex;
                this.current = current;
            }

            public override int GenerateNext(ref global::System.Collections.Generic.IEnumerable<global::Fabulous.ViewElement> next)
            {
                // Once the state is 2, every later call falls through to the end-of-sequence
                // result.
                if (this.stepIndex != 2)
                {
                    // Checking for state 1 means the tap sequence is handed out at most once. With
                    // onTapped None, or on a call made after step 1, control falls through to the
                    // finished state.
                    if (this.stepIndex != 1 && onTapped != null)
                    {
                        this.stepIndex = 1;
                        // Result code 2 tells the base enumerator to continue with next instead of
                        // yielding from this object. For example, with onTapped = Some f the whole
                        // output is whatever yyy(Some f, null) produces.
                        next = StickerPageCommon.yyy(onTapped, null);
                        return 2;
                    }

                    // There is nothing else to produce, so mark the sequence finished and later
                    // calls stay at the end.
                    this.stepIndex = 2;
                }

                this.current = null;
                // 0 reports end of sequence to the base enumerator.
                return 0;
            }

            public override void Close()
            {
                // Disposing early goes straight to the finished state, so any later GenerateNext
                // call returns 0.
                this.stepIndex = 2;
            }

            public override bool CheckClose
            {
                // The sequence holds no resources, so the base class never needs to call Close for
                // cleanup.
                get { return false; }
            }

            /// <summary>
            /// Returns current, which GenerateNext only ever clears.
            /// </summary>
            public override global::Fabulous.ViewElement LastGenerated
            {
                [global::System.Diagnostics.DebuggerNonUserCode]
                get { return this.current; }
            }

            [global::System.Diagnostics.DebuggerNonUserCode]
            public override global::System.Collections.Generic.IEnumerator<global::Fabulous.ViewElement> GetFreshEnumerator()
            {
                // Builds a new instance at step 0 with current null that shares only onTapped.
                // Each GetEnumerator call therefore runs independently of this object's progress.
                return new global::Messenger.ChatPage.Stickers.StickerPageCommon.TappedViewSequence(this.onTapped, 0, null);
            }
        }

        /// <summary>
        /// Closure over one AttributesBuilder. Invoking it with a Transformation list records the
        /// list under the Transformations attribute key, the same key ImageUpdater reads back from
        /// view elements.
        /// </summary>
        [global::System.Serializable]
        internal sealed class TransformationsSetter : global::Microsoft.FSharp.Core.FSharpFunc<global::Microsoft.FSharp.Collections.FSharpList<global::Messenger.Xamarin.ExtendedImage.Transformation>, global::Microsoft.FSharp.Core.Unit>
        {
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            public global::Fabulous.AttributesBuilder attribBuilder;

            [global::System.Diagnostics.DebuggerNonUserCode]
            internal TransformationsSetter(global::Fabulous.AttributesBuilder attribBuilder) : base()
            {
                this.attribBuilder = attribBuilder;
            }

            public override global::Microsoft.FSharp.Core.Unit Invoke(global::Microsoft.FSharp.Collections.FSharpList<global::Messenger.Xamarin.ExtendedImage.Transformation> value)
            {
                this.attribBuilder.Add<global::Microsoft.FSharp.Collections.FSharpList<global::Messenger.Xamarin.ExtendedImage.Transformation>>(global::Fabulous.Messenger.ExtendedImage.ExtendedImageExtensions.AttributeKeys.Transformations, value);
                // Unit is represented as null, so null serves as the unit result.
                return null;
            }
        }

        /// <summary>
        /// Creates the target control: each Invoke returns a new, unconfigured ExtendedImageView,
        /// the type that ImageUpdater writes to.
        /// </summary>
        [global::System.Serializable]
        internal sealed class ImageFactory : global::Microsoft.FSharp.Core.FSharpFunc<global::Microsoft.FSharp.Core.Unit, global::Messenger.Xamarin.ExtendedImage.ExtendedImageView>
        {
            [global::System.Diagnostics.DebuggerNonUserCode]
            internal ImageFactory() : base()
            {
            }

            public override global::Messenger.Xamarin.ExtendedImage.ExtendedImageView Invoke(global::Microsoft.FSharp.Core.Unit unitVar0)
            {
                return new global::Messenger.Xamarin.ExtendedImage.ExtendedImageView();
            }
        }

        /// <summary>
        /// Applies a new view element to an existing ExtendedImageView. On first creation prev is
        /// ValueNone, so every attribute present in source is written. On later updates only
        /// attributes that changed, appeared or disappeared touch the view.
        /// </summary>
        [global::System.Serializable]
        internal sealed class ImageUpdater : global::Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<global::Microsoft.FSharp.Core.FSharpValueOption<global::Fabulous.ViewElement>, global::Fabulous.ViewElement, global::Messenger.Xamarin.ExtendedImage.ExtendedImageView, global::Microsoft.FSharp.Core.Unit>
        {
            [global::System.Diagnostics.DebuggerNonUserCode]
            internal ImageUpdater() : base()
            {
            }

            public override global::Microsoft.FSharp.Core.Unit Invoke(global::Microsoft.FSharp.Core.FSharpValueOption<global::Fabulous.ViewElement> prev, global::Fabulous.ViewElement source, global::Messenger.Xamarin.ExtendedImage.ExtendedImageView target)
            {
                // The stock Image update covers the shared image properties; the steps below
                // handle only the four extended attributes.
                global::Fabulous.XamarinForms.ViewBuilders.UpdateImage(prev, source, (global::Xamarin.Forms.Image)target);

                // With no previous element, the previous value counts as absent, so a current
                // value that is present is always written.
                var prevTransformations = prev.IsSome
                    ? prev.Item.TryGetAttributeKeyed<global::Microsoft.FSharp.Collections.FSharpList<global::Messenger.Xamarin.ExtendedImage.Transformation>>(global::Fabulous.Messenger.ExtendedImage.ExtendedImageExtensions.AttributeKeys.Transformations)
                    : global::Microsoft.FSharp.Core.FSharpValueOption<global::Microsoft.FSharp.Collections.FSharpList<global::Messenger.Xamarin.ExtendedImage.Transformation>>.ValueNone;
                var currTransformations = source.TryGetAttributeKeyed<global::Microsoft.FSharp.Collections.FSharpList<global::Messenger.Xamarin.ExtendedImage.Transformation>>(global::Fabulous.Messenger.ExtendedImage.ExtendedImageExtensions.AttributeKeys.Transformations);

                // Skips only when both elements carry the attribute and the lists are structurally
                // equal. For example, prev [a] with curr [a] writes nothing, while prev [a] with
                // curr [b] writes [b].
                if (!(prevTransformations.IsSome && currTransformations.IsSome
                      && prevTransformations.Item.Equals(currTransformations.Item, global::Microsoft.FSharp.Core.LanguagePrimitives.GenericEqualityComparer)))
                {
                    // A present current value always wins. A removed value is reset, and a value
                    // absent from both elements leaves the view alone.
                    if (currTransformations.IsSome)
                    {
                        target.SetValue(global::Messenger.Xamarin.ExtendedImage.ExtendedImageModule.Transformations, currTransformations.Item);
                    }
                    else if (prevTransformations.IsSome)
                    {
                        // Removal resets the property to an empty list rather than to null.
                        target.SetValue(global::Messenger.Xamarin.ExtendedImage.ExtendedImageModule.Transformations, global::Microsoft.FSharp.Collections.FSharpList<global::Messenger.Xamarin.ExtendedImage.Transformation>.Empty);
                    }
                }

                var prevFetchFullImage = prev.IsSome
                    ? prev.Item.TryGetAttributeKeyed<global::System.Func<int, global::Microsoft.FSharp.Control.FSharpAsync<global::Microsoft.FSharp.Core.FSharpOption<string>>>>(global::Fabulous.Messenger.ExtendedImage.ExtendedImageExtensions.AttributeKeys.FetchFullImage)
                    : global::Microsoft.FSharp.Core.FSharpValueOption<global::System.Func<int, global::Microsoft.FSharp.Control.FSharpAsync<global::Microsoft.FSharp.Core.FSharpOption<string>>>>.ValueNone;
                // FetchFullImage takes an int and returns an async optional string; the updater
                // passes the function through unchanged.
                var currFetchFullImage = source.TryGetAttributeKeyed<global::System.Func<int, global::Microsoft.FSharp.Control.FSharpAsync<global::Microsoft.FSharp.Core.FSharpOption<string>>>>(global::Fabulous.Messenger.ExtendedImage.ExtendedImageExtensions.AttributeKeys.FetchFullImage);

                // Compared with F# generic equality; a delegate has no structural equality, so
                // this comes down to Delegate.Equals on the two function values.
                if (!(prevFetchFullImage.IsSome && currFetchFullImage.IsSome
                      && global::Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericEqualityIntrinsic<global::System.Func<int, global::Microsoft.FSharp.Control.FSharpAsync<global::Microsoft.FSharp.Core.FSharpOption<string>>>>(prevFetchFullImage.Item, currFetchFullImage.Item)))
                {
                    if (currFetchFullImage.IsSome)
                    {
                        target.SetValue(global::Messenger.Xamarin.ExtendedImage.ExtendedImageModule.FetchFullImage, currFetchFullImage.Item);
                    }
                    else if (prevFetchFullImage.IsSome)
                    {
                        // Removal clears the function to null.
                        target.SetValue(global::Messenger.Xamarin.ExtendedImage.ExtendedImageModule.FetchFullImage, null);
                    }
                }

                var prevLocalFilePath = prev.IsSome
                    ? prev.Item.TryGetAttributeKeyed<string>(global::Fabulous.Messenger.ExtendedImage.ExtendedImageExtensions.AttributeKeys.LocalFilePath)
                    : global::Microsoft.FSharp.Core.FSharpValueOption<string>.ValueNone;
                var currLocalFilePath = source.TryGetAttributeKeyed<string>(global::Fabulous.Messenger.ExtendedImage.ExtendedImageExtensions.AttributeKeys.LocalFilePath);

                // Ordinal string comparison, with the same skip, write or reset pattern as the
                // attributes above.
                if (!(prevLocalFilePath.IsSome && currLocalFilePath.IsSome && string.Equals(prevLocalFilePath.Item, currLocalFilePath.Item)))
                {
                    if (currLocalFilePath.IsSome)
                    {
                        target.SetValue(global::Messenger.Xamarin.ExtendedImage.ExtendedImageModule.LocalFilePath, currLocalFilePath.Item);
                    }
                    else if (prevLocalFilePath.IsSome)
                    {
                        // A removed path resets to an empty string, not null, unlike Signature
                        // below.
                        target.SetValue(global::Messenger.Xamarin.ExtendedImage.ExtendedImageModule.LocalFilePath, string.Empty);
                    }
                }

                var prevSignature = prev.IsSome
                    ? prev.Item.TryGetAttributeKeyed<string>(global::Fabulous.Messenger.ExtendedImage.ExtendedImageExtensions.AttributeKeys.Signature)
                    : global::Microsoft.FSharp.Core.FSharpValueOption<string>.ValueNone;
                var currSignature = source.TryGetAttributeKeyed<string>(global::Fabulous.Messenger.ExtendedImage.ExtendedImageExtensions.AttributeKeys.Signature);

                // Same pattern again. A null string in both elements still counts as equal,
                // because string.Equals accepts two nulls.
                if (!(prevSignature.IsSome && currSignature.IsSome && string.Equals(prevSignature.Item, currSignature.Item)))
                {
                    if (currSignature.IsSome)
                    {
                        target.SetValue(global::Messenger.Xamarin.ExtendedImage.ExtendedImageModule.Signature, currSignature.Item);
                    }
                    else if (prevSignature.IsSome)
                    {
                        // A removed signature is set back to null.
                        target.SetValue(global::Messenger.Xamarin.ExtendedImage.ExtendedImageModule.Signature, null);
                    }
                }

                // Unit result.
                return null;
            }
        }

        /// <summary>
        /// Same state machine as TappedViewSequence, except the tap sequence from yyw is produced
        /// only when Runtime.isAndroid is also true; on other platforms the sequence is empty.
        /// </summary>
        [global::System.Serializable]
        internal sealed class AndroidTappedViewSequence : global::Microsoft.FSharp.Core.CompilerServices.GeneratedSequenceBase<global::Fabulous.ViewElement>
        {
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            public global::Microsoft.FSharp.Core.FSharpOption<global::Microsoft.FSharp.Core.FSharpFunc<global::Microsoft.FSharp.Core.Unit, global::Microsoft.FSharp.Core.Unit>> onTapped;

            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            public int stepIndex;

            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            public global::Fabulous.ViewElement current;

            public AndroidTappedViewSequence(global::Microsoft.FSharp.Core.FSharpOption<global::Microsoft.FSharp.Core.FSharpFunc<global::Microsoft.FSharp.Core.Unit, global::Microsoft.FSharp.Core.Unit>> onTapped, int stepIndex, global::Fabulous.ViewElement current) : base()
            {
                this.onTapped = onTapped;
                this.stepIndex = stepIndex;
                this.current = current;
            }

            public override int GenerateNext(ref global::System.Collections.Generic.IEnumerable<global::Fabulous.ViewElement> next)
            {
                if (this.stepIndex != 2)
                {
                    // Runtime.isAndroid is read on the first step of each enumeration, not when
                    // the sequence object is created.
                    if (this.stepIndex != 1 && Runtime.isAndroid && onTapped != null)
                    {
                        this.stepIndex = 1;
                        // Hands the rest of the enumeration to the yyw sequence, which the base
                        // enumerator continues with.
                        next = StickerPageCommon.yyw(onTapped, null);
                        return 2;
                    }

                    this.stepIndex = 2;
                }

                this.current = null;
                return 0;
            }

            public override void Close()
            {
                // Marks the sequence finished, as in TappedViewSequence.Close.
                this.stepIndex = 2;
            }

            public override bool CheckClose
            {
                get { return false; }
            }

            public override global::Fabulous.ViewElement LastGenerated
            {
                [global::System.Diagnostics.DebuggerNonUserCode]
                get { return this.current; }
            }

            [global::System.Diagnostics.DebuggerNonUserCode]
            public override global::System.Collections.Generic.IEnumerator<global::Fabulous.ViewElement> GetFreshEnumerator()
            {
                // A fresh instance at step 0 that shares only onTapped, so the platform check runs
                // again for each new enumeration.
                return new global::Messenger.ChatPage.Stickers.StickerPageCommon.AndroidTappedViewSequence(this.onTapped, 0, null);
            }
        }

        /// <summary>
        /// Same shape as TappedViewSequence: yyv is the source of elements, and there is no
        /// platform check.
        /// </summary>
        [global::System.Serializable]
        internal sealed class GestureTappedViewSequence : global::Microsoft.FSharp.Core.CompilerServices.GeneratedSequenceBase<global::Fabulous.ViewElement>
        {
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            public global::Microsoft.FSharp.Core.FSharpOption<global::Microsoft.FSharp.Core.FSharpFunc<global::Microsoft.FSharp.Core.Unit, global::Microsoft.FSharp.Core.Unit>> onTapped;

            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            public int stepIndex;

            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            public global::Fabulous.ViewElement current;

            public GestureTappedViewSequence(global::Microsoft.FSharp.Core.FSharpOption<global::Microsoft.FSharp.Core.FSharpFunc<global::Microsoft.FSharp.Core.Unit, global::Microsoft.FSharp.Core.Unit>> onTapped, int stepIndex, global::Fabulous.ViewElement current) : base()
            {
                this.onTapped = onTapped;
                this.stepIndex = stepIndex;
                this.current = current;
            }

            public override int GenerateNext(ref global::System.Collections.Generic.IEnumerable<global::Fabulous.ViewElement> next)
            {
                if (this.stepIndex != 2)
                {
                    // Only a non-null onTapped on a sequence not yet handed off leads to yyv;
                    // otherwise the sequence ends.
                    if (this.stepIndex != 1 && onTapped != null)
                    {
                        this.stepIndex = 1;
                        // Result code 2 tells the base enumerator to continue with the yyv
                        // sequence instead of yielding from here.
                        next = StickerPageCommon.yyv(onTapped, null);
                        return 2;
                    }

                    this.stepIndex = 2;
                }

                this.current = null;
                return 0;
            }

            public override void Close()
            {
                this.stepIndex = 2;
            }

            public override bool CheckClose
            {
                get { return false; }
            }

            public override global::Fabulous.ViewElement LastGenerated
            {
                [global::System.Diagnostics.DebuggerNonUserCode]
                get { return this.current; }
            }

            [global::System.Diagnostics.DebuggerNonUserCode]
            public override global::System.Collections.Generic.IEnumerator<global::Fabulous.ViewElement> GetFreshEnumerator()
            {
                // A new enumeration state at step 0 that reuses the captured onTapped.
                return new global::Messenger.ChatPage.Stickers.StickerPageCommon.GestureTappedViewSequence(this.onTapped, 0, null);
            }
        }

        /// <summary>
        /// Behaves like TransformationsSetter: stores the list under the same Transformations key
        /// on its captured builder.
        /// </summary>
        [global::System.Serializable]
        internal sealed class TransformationsAttributeSetter2 : global::Microsoft.FSharp.Core.FSharpFunc<global::Microsoft.FSharp.Collections.FSharpList<global::Messenger.Xamarin.ExtendedImage.Transformation>, global::Microsoft.FSharp.Core.Unit>
        {
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            public global::Fabulous.AttributesBuilder attribBuilder;

            [global::System.Diagnostics.DebuggerNonUserCode]
            internal TransformationsAttributeSetter2(global::Fabulous.AttributesBuilder attribBuilder) : base()
            {
                this.attribBuilder = attribBuilder;
            }

            public override global::Microsoft.FSharp.Core.Unit Invoke(global::Microsoft.FSharp.Collections.FSharpList<global::Messenger.Xamarin.ExtendedImage.Transformation> value)
            {
                // A second call on the same builder adds the key again; what happens to the
                // earlier entry depends on AttributesBuilder.
                this.attribBuilder.Add<global::Microsoft.FSharp.Collections.FSharpList<global::Messenger.Xamarin.ExtendedImage.Transformation>>(global::Fabulous.Messenger.ExtendedImage.ExtendedImageExtensions.AttributeKeys.Transformations, value);
                return null;
            }
        }

        /// <summary>
        /// Same as ImageFactory: each call returns a new, unconfigured ExtendedImageView.
        /// </summary>
        [global::System.Serializable]
        internal sealed class ImageFactoryAlt : global::Microsoft.FSharp.Core.FSharpFunc<global::Microsoft.FSharp.Core.Unit, global::Messenger.Xamarin.ExtendedImage.ExtendedImageView>
        {
            [global::System.Diagnostics.DebuggerNonUserCode]
            internal ImageFactoryAlt() : base()
            {
            }

            public override global::Messenger.Xamarin.ExtendedImage.ExtendedImageView Invoke(global::Microsoft.FSharp.Core.Unit unitVar0)
            {
                return new global::Messenger.Xamarin.ExtendedImage.ExtendedImageView();
            }
        }

        [global::System.Serializable]
        internal sealed partial class ImageUpdateClosure : global::Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<global::Microsoft.FSharp.Core.FSharpValueOption<global::Fabulous.ViewElement>, global::Fabulous.ViewElement, global::Messenger.Xamarin.ExtendedImage.ExtendedImageView, global::Microsoft.FSharp.Core.Unit>
        {
            /// <summary>
            /// Shares ImageUpdater's base type, so it takes the same three arguments (optional
            /// previous element, new element, target ExtendedImageView) and returns unit.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCode]
            internal ImageUpdateClosure() : base()
            {
            }
        }
    }
}
