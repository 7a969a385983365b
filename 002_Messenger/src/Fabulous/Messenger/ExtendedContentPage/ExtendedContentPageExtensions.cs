/*
 * Exposes the content page attribute keys to F# code as auto-opened module values. It also
 * supplies the function objects that create and update a ContentPageSettings target.
 * PageStateFactory builds a fresh target. ContentPageUpdater runs the standard content page update
 * first. It then compares each of the three extended attributes between the previous and the
 * current view element, and writes only the changes through small setter closures.
 * AttachedPropertyUpdater forwards attached property updates for any target type. The event
 * classes adapt Xamarin's (sender, args) handler shape to single-argument F# functions.
 */
namespace Fabulous.Messenger.ExtendedContentPage
{
    using Fabulous;
    using Fabulous.XamarinForms;
    using Microsoft.FSharp.Core;
    using System;
    using Thickness = global::Xamarin.Forms.Thickness;

    [AutoOpen]
    [CompilationMapping(SourceConstructFlags.Module)]
    public static class ExtendedContentPageExtensions
    {
        /// <summary>
        /// Returns the very key instance held by App.Layout.ContentPageAttributeKeys. A value
        /// stored under either name is therefore found by the TryGetAttributeKeyed lookups in
        /// ContentPageUpdater.
        /// </summary>
        [CompilationMapping(SourceConstructFlags.Value)]
        public static AttributeKey<Func<bool>> OnBackButtonPressed
        {
            get
            {
                return global::App.Layout.ContentPageAttributeKeys.OnBackButtonPressed;
            }
        }

        [CompilationMapping(SourceConstructFlags.Value)]
        public static AttributeKey<bool> UseSafeArea
        {
            get
            {
                return global::App.Layout.ContentPageAttributeKeys.UseSafeArea;
            }
        }

        [CompilationMapping(SourceConstructFlags.Value)]
        public static AttributeKey<FSharpOption<global::Xamarin.Forms.Thickness>> SafeAreaAdjustment
        {
            get
            {
                return global::App.Layout.ContentPageAttributeKeys.SafeAreaAdjustment;
            }
        }

        /// <summary>
        /// Adapts a handler typed on ContentPageSettings to one that takes object. The argument is
        /// unboxed before the call, so passing an object of another type fails with a cast
        /// exception.
        /// </summary>
        [Serializable]
        internal sealed class UnboxedPageHandler : FSharpFunc<object, Unit>
        {
            public FSharpFunc<global::Messenger.Xamarin.ExtendedContentPage.ContentPageSettings, Unit> Handler;

            [System.Diagnostics.DebuggerNonUserCodeAttribute]
            internal UnboxedPageHandler(FSharpFunc<global::Messenger.Xamarin.ExtendedContentPage.ContentPageSettings, Unit> fn)
            {
                this.Handler = fn;
            }

            public override Unit Invoke(object o)
            {
                return Handler.Invoke(Microsoft.FSharp.Core.LanguagePrimitives.IntrinsicFunctions.UnboxGeneric<global::Messenger.Xamarin.ExtendedContentPage.ContentPageSettings>(o));
            }
        }

        /// <summary>
        /// Lets an F# function act as a focus event handler. The sender is dropped and only the
        /// FocusEventArgs reach the wrapped function.
        /// </summary>
        [Serializable]
        [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Auto, CharSet = System.Runtime.InteropServices.CharSet.Auto)]
        [System.Runtime.CompilerServices.SpecialName]
        [CompilationMapping(SourceConstructFlags.Closure)]
        internal sealed class FocusEventForwarder
        {
            [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
            public FSharpFunc<global::Xamarin.Forms.FocusEventArgs, Unit> Handler;

            public FocusEventForwarder(FSharpFunc<global::Xamarin.Forms.FocusEventArgs, Unit> v)
            {
                this.Handler = v;
            }

            internal void Invoke(object _sender, global::Xamarin.Forms.FocusEventArgs _args)
            {
                Handler.Invoke(_args);
            }
        }

        /// <summary>
        /// Same shape as FocusEventForwarder: the sender is discarded and the focus args are passed
        /// to Handler.
        /// </summary>
        [Serializable]
        [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Auto, CharSet = System.Runtime.InteropServices.CharSet.Auto)]
        [System.Runtime.CompilerServices.SpecialName]
        [CompilationMapping(SourceConstructFlags.Closure)]
        internal sealed class FocusEventRelay
        {
            [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
            public FSharpFunc<global::Xamarin.Forms.FocusEventArgs, Unit> Handler;

            public FocusEventRelay(FSharpFunc<global::Xamarin.Forms.FocusEventArgs, Unit> v)
            {
                this.Handler = v;
            }

            internal void Invoke(object _sender, global::Xamarin.Forms.FocusEventArgs _args)
            {
                Handler.Invoke(_args);
            }
        }

        /// <summary>
        /// Adapts an F# unit-to-unit function to an EventHandler shape. Both the sender and the
        /// args are ignored. Passing null to Handler is how F# unit is represented.
        /// </summary>
        [Serializable]
        [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Auto, CharSet = System.Runtime.InteropServices.CharSet.Auto)]
        [System.Runtime.CompilerServices.SpecialName]
        [CompilationMapping(SourceConstructFlags.Closure)]
        internal sealed class VoidEventForwarder
        {
            [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
            public FSharpFunc<Unit, Unit> Handler;

            public VoidEventForwarder(FSharpFunc<Unit, Unit> v)
            {
                this.Handler = v;
            }

            internal void Invoke(object _sender, EventArgs _args)
            {
                Handler.Invoke(null);
            }
        }

        /// <summary>
        /// Same shape as VoidEventForwarder: both event arguments are dropped and Handler runs with
        /// unit.
        /// </summary>
        [Serializable]
        [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Auto, CharSet = System.Runtime.InteropServices.CharSet.Auto)]
        [System.Runtime.CompilerServices.SpecialName]
        [CompilationMapping(SourceConstructFlags.Closure)]
        internal sealed class VoidEventRelay
        {
            [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
            public FSharpFunc<Unit, Unit> Handler;

            public VoidEventRelay(FSharpFunc<Unit, Unit> v)
            {
                this.Handler = v;
            }

            internal void Invoke(object _sender, EventArgs _args)
            {
                Handler.Invoke(null);
            }
        }

        /// <summary>
        /// Turns an F# unit-to-bool function into a parameterless method returning bool. That
        /// matches Func&lt;bool&gt;, the value type of the OnBackButtonPressed attribute.
        /// </summary>
        [Serializable]
        [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Auto, CharSet = System.Runtime.InteropServices.CharSet.Auto)]
        [System.Runtime.CompilerServices.SpecialName]
        [CompilationMapping(SourceConstructFlags.Closure)]
        internal sealed class BoolThunk
        {
            public FSharpFunc<Unit, bool> Handler;

            public BoolThunk(FSharpFunc<Unit, bool> v)
            {
                this.Handler = v;
            }

            internal bool Invoke()
            {
                return Handler.Invoke(null);
            }
        }

        /// <summary>
        /// Creates the target object for a page. The only input is the optional bottom-inset flag
        /// captured at construction.
        /// </summary>
        [Serializable]
        internal sealed class PageStateFactory : FSharpFunc<Unit, global::Messenger.Xamarin.ExtendedContentPage.ContentPageSettings>
        {
            public FSharpOption<bool> adjustBottomInset;

            [System.Diagnostics.DebuggerNonUserCodeAttribute]
            internal PageStateFactory(FSharpOption<bool> adjustBottomInset)
            {
                this.adjustBottomInset = adjustBottomInset;
            }

            public override global::Messenger.Xamarin.ExtendedContentPage.ContentPageSettings Invoke(Unit unitVar0)
            {
                // DefaultValue maps None to false. For example, None yields a settings object
                // built with false, and Some true yields one built with true.
                return new global::Messenger.Xamarin.ExtendedContentPage.ContentPageSettings(OptionModule.DefaultValue(false, adjustBottomInset));
            }
        }

        /// <summary>
        /// A two-argument setter used by ContentPageUpdater to store the back-button callback on
        /// the target. Returning null yields F# unit.
        /// </summary>
        [Serializable]
        internal sealed class SetBackButtonCallback : OptimizedClosures.FSharpFunc<global::Messenger.Xamarin.ExtendedContentPage.ContentPageSettings, Func<bool>, Unit>
        {
            [System.Diagnostics.DebuggerNonUserCodeAttribute]
            internal SetBackButtonCallback()
            {
            }

            public override Unit Invoke(global::Messenger.Xamarin.ExtendedContentPage.ContentPageSettings t, Func<bool> v)
            {
                t.OnBackButtonPressedCallback = v;
                return null;
            }
        }

        [Serializable]
        internal sealed class SetUseSafeArea : OptimizedClosures.FSharpFunc<global::Messenger.Xamarin.ExtendedContentPage.ContentPageSettings, bool, Unit>
        {
            [System.Diagnostics.DebuggerNonUserCodeAttribute]
            internal SetUseSafeArea()
            {
            }

            public override Unit Invoke(global::Messenger.Xamarin.ExtendedContentPage.ContentPageSettings t, bool v)
            {
                t.UseSafeArea = v;
                return null;
            }
        }

        [Serializable]
        internal sealed class SetSafeAreaAdjustment : OptimizedClosures.FSharpFunc<global::Messenger.Xamarin.ExtendedContentPage.ContentPageSettings, FSharpOption<global::Xamarin.Forms.Thickness>, Unit>
        {
            [System.Diagnostics.DebuggerNonUserCodeAttribute]
            internal SetSafeAreaAdjustment()
            {
            }

            public override Unit Invoke(global::Messenger.Xamarin.ExtendedContentPage.ContentPageSettings t, FSharpOption<global::Xamarin.Forms.Thickness> v)
            {
                t.SafeAreaAdjustment = v;
                return null;
            }
        }

        [Serializable]
        internal sealed class ContentPageUpdater : OptimizedClosures.FSharpFunc<FSharpValueOption<ViewElement>, ViewElement, global::Messenger.Xamarin.ExtendedContentPage.ContentPageSettings, Unit>
        {
            [System.Diagnostics.DebuggerNonUserCodeAttribute]
            internal ContentPageUpdater()
            {
            }

            /// <summary>
            /// Each extended attribute follows the same rule. If the value was present before and
            /// is still present and equal, nothing is written. If it is absent now but was present
            /// before, the target is reset to a default. If it is absent in both, nothing is
            /// written. Otherwise the current value is written. On a first render prev is
            /// ValueNone, so every previous lookup is ValueNone and only attributes that are set
            /// get written.
            /// </summary>
            public override Unit Invoke(FSharpValueOption<ViewElement> prev, ViewElement source, global::Messenger.Xamarin.ExtendedContentPage.ContentPageSettings target)
            {
                // The standard content page properties are updated before any of the extended
                // attributes.
                ViewBuilders.UpdateContentPage(prev, source, target);
                var setBackButton = new SetBackButtonCallback();
                // Removing the back-button attribute resets the target's callback to null.
                FSharpOption<Func<bool>> backButtonDefault = FSharpOption<Func<bool>>.Some(null);
                FSharpValueOption<Func<bool>> prevBackButtonLookup;
                // Tag 1 is ValueSome. Without a previous element there is nothing to compare, so
                // the lookup is treated as absent.
                if (prev.Tag == 1) {
                    prevBackButtonLookup = prev.Item.TryGetAttributeKeyed<Func<bool>>(OnBackButtonPressed);
                }
                else {
                    prevBackButtonLookup = FSharpValueOption<Func<bool>>.ValueNone;
                }
                FSharpValueOption<Func<bool>> prevBackButton = prevBackButtonLookup;
                FSharpValueOption<Func<bool>> currBackButton = source.TryGetAttributeKeyed<Func<bool>>(OnBackButtonPressed);
                // Callbacks are compared with F# generic equality. An equal delegate means no
                // write.
                if ((prevBackButton.Tag == 1) && ((currBackButton.Tag == 1) && Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericEqualityIntrinsic(prevBackButton.Item, currBackButton.Item))) {
                }
                else if (currBackButton.Tag == 0) {
                    // Example: the previous element had a callback and the current one has none,
                    // so the target's callback is set back to null. When neither had one, the
                    // target is left untouched.
                    if (prevBackButton.Tag != 0) {
                        FSharpFunc<global::Messenger.Xamarin.ExtendedContentPage.ContentPageSettings, Func<bool>>.InvokeFast<Unit>(setBackButton, target, Operators.DefaultArg<Func<bool>>(backButtonDefault, null));
                    }
                }
                else {
                    // Reached when the attribute is newly set or its value changed, so the current
                    // callback replaces the stored one.
                    FSharpFunc<global::Messenger.Xamarin.ExtendedContentPage.ContentPageSettings, Func<bool>>.InvokeFast<Unit>(setBackButton, target, currBackButton.Item);
                }
                var setSafeArea = new SetUseSafeArea();
                // Removing UseSafeArea resets the flag to false. For example, previous true and
                // current absent writes false, while previous false and current false writes
                // nothing.
                FSharpOption<bool> safeAreaDefault = FSharpOption<bool>.Some(false);
                FSharpValueOption<bool> prevSafeAreaLookup;
                if (prev.Tag == 1) {
                    prevSafeAreaLookup = prev.Item.TryGetAttributeKeyed<bool>(UseSafeArea);
                }
                else {
                    prevSafeAreaLookup = FSharpValueOption<bool>.ValueNone;
                }
                FSharpValueOption<bool> prevSafeArea = prevSafeAreaLookup;
                FSharpValueOption<bool> currSafeArea = source.TryGetAttributeKeyed<bool>(UseSafeArea);
                // Booleans are compared directly with ==, unlike the callback and the thickness
                // option, which use generic equality.
                if ((prevSafeArea.Tag == 1) && ((currSafeArea.Tag == 1) && (prevSafeArea.Item == currSafeArea.Item))) {
                }
                else if (currSafeArea.Tag == 0) {
                    if (prevSafeArea.Tag != 0) {
                        FSharpFunc<global::Messenger.Xamarin.ExtendedContentPage.ContentPageSettings, bool>.InvokeFast<Unit>(setSafeArea, target, Operators.DefaultArg<bool>(safeAreaDefault, false));
                    }
                }
                else {
                    FSharpFunc<global::Messenger.Xamarin.ExtendedContentPage.ContentPageSettings, bool>.InvokeFast<Unit>(setSafeArea, target, currSafeArea.Item);
                }
                var setAdjustment = new SetSafeAreaAdjustment();
                // A null FSharpOption is F# None. Removing the adjustment therefore resets the
                // target's SafeAreaAdjustment to None, not to a zero thickness.
                FSharpOption<Thickness> noAdjustment = null;
                FSharpOption<FSharpOption<Thickness>> adjustmentDefault = FSharpOption<FSharpOption<Thickness>>.Some(noAdjustment);
                FSharpValueOption<FSharpOption<Thickness>> prevAdjustmentLookup;
                if (prev.Tag == 1) {
                    prevAdjustmentLookup = prev.Item.TryGetAttributeKeyed<FSharpOption<Thickness>>(SafeAreaAdjustment);
                }
                else {
                    prevAdjustmentLookup = FSharpValueOption<FSharpOption<Thickness>>.ValueNone;
                }
                FSharpValueOption<FSharpOption<Thickness>> prevAdjustment = prevAdjustmentLookup;
                FSharpValueOption<FSharpOption<Thickness>> currAdjustment = source.TryGetAttributeKeyed<FSharpOption<Thickness>>(SafeAreaAdjustment);
                // The adjustment is the last attribute handled, so each branch returns the unit
                // result directly instead of falling through.
                if ((prevAdjustment.Tag == 1) && ((currAdjustment.Tag == 1) && Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericEqualityIntrinsic(prevAdjustment.Item, currAdjustment.Item))) {
                    return null;
                }
                if (currAdjustment.Tag == 0) {
                    if (prevAdjustment.Tag == 0) {
                        return null;
                    }
                    // Previous Some adjustment and current absent: the default None is written to
                    // the target.
                    return FSharpFunc<global::Messenger.Xamarin.ExtendedContentPage.ContentPageSettings, FSharpOption<Thickness>>.InvokeFast<Unit>(setAdjustment, target, Operators.DefaultArg<FSharpOption<Thickness>>(adjustmentDefault, null));
                }
                // The new option is written as-is, including an explicit None set on the current
                // element.
                return FSharpFunc<global::Messenger.Xamarin.ExtendedContentPage.ContentPageSettings, FSharpOption<Thickness>>.InvokeFast<Unit>(setAdjustment, target, currAdjustment.Item);
            }
        }

        /// <summary>
        /// An F# type function. Each call to Specialize creates an updater for one concrete target
        /// type and passes itself to it.
        /// </summary>
        [Serializable]
        internal sealed class AttachedPropertyFunc : FSharpTypeFunc
        {
            [System.Diagnostics.DebuggerNonUserCodeAttribute]
            internal AttachedPropertyFunc()
            {
            }

            [System.Diagnostics.DebuggerNonUserCodeAttribute]
            public override object Specialize<TTarget>()
            {
                return new AttachedPropertyUpdater<TTarget>(this);
            }
        }

        [Serializable]
        internal sealed class AttachedPropertyUpdater<TTarget> : OptimizedClosures.FSharpFunc<int, FSharpValueOption<ViewElement>, ViewElement, TTarget, Unit>
        {
            [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
            public AttachedPropertyFunc TypeFunc;

            [System.Diagnostics.DebuggerNonUserCodeAttribute]
            internal AttachedPropertyUpdater(AttachedPropertyFunc typeFunc)
            {
                this.TypeFunc = typeFunc;
            }

            /// <summary>
            /// Forwards the int key, the previous and current elements and the target unchanged to
            /// UpdateContentPageAttachedProperties. It returns null, meaning F# unit.
            /// </summary>
            public override Unit Invoke(int key, FSharpValueOption<ViewElement> prev, ViewElement curr, TTarget target)
            {
                ViewBuilders.UpdateContentPageAttachedProperties(key, prev, curr, target);
                return null;
            }
        }

    }
}
