/*
 * Provides the Fabulous view plumbing for the start page. Factory functions create bare
 * Xamarin.Forms objects: Label, Frame, StackLayout, Span, FormattedString, TapGestureRecognizer
 * and KeyboardMarginEffectRouter. Updater functions take the previous and current ViewElement and
 * apply them to a live object, mostly by passing them to ViewBuilders. Keyed updaters take an
 * extra int key; apart from the grid one, they ignore their input. KeyboardMarginElementSequence
 * yields at most one effect element, built with ViewElement.Create from a factory, an updater and
 * an AttributesBuilder. Other small closures capture dispatch or a callback so that events can
 * send Messages or reach typed handlers.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Runtime.InteropServices;
using Fabulous;
using Fabulous.Messenger.Effects.KeyboardMarginEffect;
using Fabulous.XamarinForms;
using Messenger.Shared;
using Messenger.StartPage;
using Messenger.Xamarin.Effects;
using Microsoft.FSharp.Core;
using Octane.Xamarin.Forms.VideoPlayer;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Maps;
using Xamarin.Forms.PancakeView;

namespace Messenger.StartPage {
    using Messenger.StartPage.Models;
    public static partial class StartPage {
        internal sealed partial class GridAttachedKeyedUpdater : OptimizedClosures.FSharpFunc<int,
            FSharpValueOption<ViewElement>, ViewElement, object, Unit> {
            /// <summary>
            /// Passes the key, both descriptions and the untyped target to
            /// ViewBuilders.UpdateGridAttachedProperties. It returns null because the F# unit value
            /// is represented as null.
            /// </summary>
            public override Unit Invoke(int key, FSharpValueOption<ViewElement> prev, ViewElement curr, object target) {
                ViewBuilders.UpdateGridAttachedProperties(key, prev, curr, target);
                return null;
            }
        }

        /// <summary>
        /// Each call builds a new Label with default settings. An updater such as LabelUpdater must
        /// supply every property.
        /// </summary>
        [Serializable]
        internal sealed class LabelFactory : FSharpFunc<Unit, Label> {
            [DebuggerNonUserCode]
            internal LabelFactory() {}

            public override Label Invoke(Unit unitVar0) { return new Label(); }
        }

        [Serializable]
        internal sealed class LabelUpdater
            : OptimizedClosures.FSharpFunc<FSharpValueOption<ViewElement>, ViewElement, Label, Unit> {
            [DebuggerNonUserCode]
            internal LabelUpdater() {}

            /// <summary>
            /// Passes both the prior and the current description, so the shared builder can work
            /// from the difference instead of reapplying everything.
            /// </summary>
            public override Unit Invoke(FSharpValueOption<ViewElement> prev, ViewElement curr, Label target) {
                ViewBuilders.UpdateLabel(prev, curr, target);
                return null;
            }
        }

        /// <summary>
        /// A keyed updater that ignores every argument. It fills the four-argument keyed slot
        /// without touching the target.
        /// </summary>
        [Serializable]
        internal sealed class EmptyKeyedUpdateHandler : OptimizedClosures.FSharpFunc<int, FSharpValueOption<ViewElement>, ViewElement,
            object, Unit> {
            [DebuggerNonUserCode]
            internal EmptyKeyedUpdateHandler() {}

            public override Unit Invoke(int key, FSharpValueOption<ViewElement> prev, ViewElement curr, object target) {
                return null;
            }
        }

        /// <summary>
        /// Creates a new KeyboardMarginEffectRouter for each element built from it. The router's
        /// three properties are then set only by KeyboardMarginEffectUpdater.
        /// </summary>
        [Serializable]
        internal sealed class KeyboardMarginEffectRouterFactory : FSharpFunc<Unit, KeyboardMarginEffectRouter> {
            [DebuggerNonUserCode]
            internal KeyboardMarginEffectRouterFactory() {}

            public override KeyboardMarginEffectRouter Invoke(Unit unitVar0) { return new KeyboardMarginEffectRouter(); }
        }

        [Serializable]
        internal sealed class KeyboardMarginEffectUpdater : OptimizedClosures.FSharpFunc<FSharpValueOption<ViewElement>, ViewElement,
            KeyboardMarginEffectRouter, Unit> {
            [DebuggerNonUserCode]
            internal KeyboardMarginEffectUpdater() {}

            /// <summary>
            /// Syncs UseScreenBounds, ElementOffset and CanExecute with the same rule for each one.
            /// If both sides hold equal values, nothing is written. If the current value is absent
            /// but a previous one existed, the property is reset to its fallback (false, 0.0,
            /// null). If both are absent, the property is left alone. Otherwise the current value
            /// is written.
            /// </summary>
            public override Unit Invoke(FSharpValueOption<ViewElement> prevOpt, ViewElement source,
                KeyboardMarginEffectRouter target) {
                // Null is F# None here, so the DefaultArg call below always returns false.
                FSharpOption<bool> defaultValueUseScreenBounds = null;
                FSharpValueOption<bool> prevUseScreenBoundsOpt_ValueNone;

                // With no previous element, such as on first creation, every previous lookup is
                // ValueNone, so only attributes present on source are written.
                if (prevOpt.Tag == FSharpValueOption<ViewElement>.Tags.ValueSome)
                    prevUseScreenBoundsOpt_ValueNone =
                        prevOpt.Item.TryGetAttributeKeyed<bool>(KeyboardMarginEffect.UseScreenBounds);
                else
                    prevUseScreenBoundsOpt_ValueNone = FSharpValueOption<bool>.ValueNone;

                var prevUseScreenBoundsVOpt = prevUseScreenBoundsOpt_ValueNone;
                var currUseScreenBoundsVOpt = source.TryGetAttributeKeyed<bool>(KeyboardMarginEffect.UseScreenBounds);

                // Skipping the write when nothing changed keeps an unchanged value from being
                // assigned to the router again.
                if (prevUseScreenBoundsVOpt.Tag == FSharpValueOption<bool>.Tags.ValueSome &&
                    currUseScreenBoundsVOpt.Tag == FSharpValueOption<bool>.Tags.ValueSome &&
                    prevUseScreenBoundsVOpt.Item == currUseScreenBoundsVOpt.Item) { }
                else if (currUseScreenBoundsVOpt.Tag == FSharpValueOption<bool>.Tags.ValueNone) {
                    // The reset happens only when the attribute was set before. An attribute that
                    // was never set keeps the router's own value.
                    if (prevUseScreenBoundsVOpt.Tag == FSharpValueOption<bool>.Tags.ValueSome)
                        target.UseScreenBounds = Operators.DefaultArg(defaultValueUseScreenBounds, false);
                }
                else target.UseScreenBounds = currUseScreenBoundsVOpt.Item;

                FSharpOption<double> defaultValueElementOffset = null;
                FSharpValueOption<double> prevElementOffsetOpt_ValueNone;

                if (prevOpt.Tag == FSharpValueOption<ViewElement>.Tags.ValueSome)
                    prevElementOffsetOpt_ValueNone =
                        prevOpt.Item.TryGetAttributeKeyed<double>(KeyboardMarginEffect.ElementOffset);
                else
                    prevElementOffsetOpt_ValueNone = FSharpValueOption<double>.ValueNone;

                var prevElementOffsetVOpt = prevElementOffsetOpt_ValueNone;
                var currElementOffsetVOpt = source.TryGetAttributeKeyed<double>(KeyboardMarginEffect.ElementOffset);

                // Example: previous offset 52.0 and current 52.0 means no write. Previous 52.0
                // with the current one absent sets 0.0. Previous absent with current 52.0 sets
                // 52.0.
                if (prevElementOffsetVOpt.Tag == FSharpValueOption<double>.Tags.ValueSome &&
                    currElementOffsetVOpt.Tag == FSharpValueOption<double>.Tags.ValueSome &&
                    prevElementOffsetVOpt.Item == currElementOffsetVOpt.Item) { }
                else if (currElementOffsetVOpt.Tag == FSharpValueOption<double>.Tags.ValueNone) {
                    if (prevElementOffsetVOpt.Tag == FSharpValueOption<double>.Tags.ValueSome)
                        target.ElementOffset = Operators.DefaultArg(defaultValueElementOffset, 0.0);
                }
                else target.ElementOffset = currElementOffsetVOpt.Item;

                // Null is None, so a removed CanExecute is reset to a null delegate.
                FSharpOption<Func<bool>> defaultValueCanExecute = null;
                FSharpValueOption<Func<bool>> prevCanExecuteOpt_ValueNone;

                if (prevOpt.Tag == FSharpValueOption<ViewElement>.Tags.ValueSome)
                    prevCanExecuteOpt_ValueNone =
                        prevOpt.Item.TryGetAttributeKeyed<Func<bool>>(KeyboardMarginEffect.CanExecute);
                else
                    prevCanExecuteOpt_ValueNone = FSharpValueOption<Func<bool>>.ValueNone;

                var prevCanExecuteVOpt = prevCanExecuteOpt_ValueNone;
                var currCanExecuteVOpt = source.TryGetAttributeKeyed<Func<bool>>(KeyboardMarginEffect.CanExecute);

                // Here == is delegate equality: the same method and the same target object. A
                // delegate that captures a fresh object on each render therefore compares unequal
                // and is reassigned.
                if (prevCanExecuteVOpt.Tag == FSharpValueOption<Func<bool>>.Tags.ValueSome &&
                    currCanExecuteVOpt.Tag == FSharpValueOption<Func<bool>>.Tags.ValueSome &&
                    prevCanExecuteVOpt.Item == currCanExecuteVOpt.Item) { }
                else if (currCanExecuteVOpt.Tag == FSharpValueOption<Func<bool>>.Tags.ValueNone) {
                    if (prevCanExecuteVOpt.Tag == FSharpValueOption<Func<bool>>.Tags.ValueSome)
                        target.CanExecute = Operators.DefaultArg<Func<bool>>(defaultValueCanExecute, null);
                }
                else target.CanExecute = currCanExecuteVOpt.Item;

                return null;
            }
        }

        /// <summary>
        /// A lazy sequence of zero or one ViewElement, built on the F# core GeneratedSequenceBase.
        /// When marginKeyboard is true it yields one KeyboardMarginEffectRouter element with
        /// ElementOffset set. When it is false it yields nothing.
        /// </summary>
        [Serializable]
        [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
        [CompilationMapping(SourceConstructFlags.Closure)]
        internal sealed class KeyboardMarginElementSequence : Microsoft.FSharp.Core.CompilerServices.GeneratedSequenceBase<ViewElement> {
            /// <summary>
            /// Read only in the first step. It decides between yielding the effect element and
            /// ending at once.
            /// </summary>
            public bool marginKeyboard;
            /// <summary>
            /// Step marker: 0 means not started, 1 means the element has been yielded, 2 means
            /// finished. Any value other than 1 or 2 takes the start branch.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)] public int GeneratorState;
            /// <summary>
            /// Holds the element just yielded, and null before the first yield or after the end.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)] public ViewElement current;

            public KeyboardMarginElementSequence(bool marginKeyboard, int generatorState, ViewElement current) {
                this.marginKeyboard = marginKeyboard;
                this.GeneratorState = generatorState;
                this.current = current;
            }

            /// <summary>
            /// Returns 1 when current holds a newly yielded element and 0 when the sequence has
            /// ended. It never assigns next. Trace with the flag true: the first call builds the
            /// element, sets state 1 and returns 1. The second call moves to 2 and returns 0. Later
            /// calls return 0.
            /// </summary>
            public override int GenerateNext(ref IEnumerable<ViewElement> next) {
                switch (GeneratorState) {
                    case 1:
                        // Coming back after the single yield, the sequence moves to finished and
                        // falls through to clear current.
                        GeneratorState = 2;
                        break;

                    case 2:
                        break;

                    default:
                        if (marginKeyboard) {
                            GeneratorState = 1;
                            var tupledArg = this;
                            // The offset evaluates to 52.0.
                            var elementOffset = 36.0 + 16.0;
                            // The capacity of 1 matches the single attribute added.
                            var Builder = new AttributesBuilder(1);
                            Builder.Add(KeyboardMarginEffect.ElementOffset, elementOffset);

                            FSharpFunc<Unit, KeyboardMarginEffectRouter> func1 = new KeyboardMarginEffectRouterFactory();
                            var func2 = new KeyboardMarginEffectUpdater();

                            // Only ElementOffset is in the attributes. On first apply, prevOpt is
                            // ValueNone, so the updater leaves UseScreenBounds and CanExecute at
                            // the router's defaults.
                            var create =
                                ViewElement.Create<KeyboardMarginEffectRouter>(func1, func2, CreateUpdater<object>(),
                                    Builder);

                            tupledArg.current = create;
                            return 1;
                        }

                        // With the flag false, the sequence ends on the first call without
                        // building anything.
                        GeneratorState = 2;
                        break;
                }

                // Clearing current makes LastGenerated report null once enumeration is over.
                current = null;
                return 0;
            }

            /// <summary>
            /// Marks the sequence finished, so any later GenerateNext returns 0 without building an
            /// element.
            /// </summary>
            public override void Close() { GeneratorState = 2; }

            /// <summary>
            /// Reports no pending cleanup, since Close only changes the step marker.
            /// </summary>
            public override bool CheckClose => false;

            [DebuggerNonUserCode]
            public override ViewElement LastGenerated => current;

            [DebuggerNonUserCode]
            public override IEnumerator<ViewElement> GetFreshEnumerator() {
                // Each new enumeration starts at step 0 with the same flag. Enumerating twice
                // builds two separate ViewElement instances.
                return new KeyboardMarginElementSequence(marginKeyboard, 0, null);
            }
        }

        /// <summary>
        /// Behaves the same as TapGestureRecognizerBuilder: a new recognizer with default settings
        /// for each call.
        /// </summary>
        [Serializable]
        internal sealed class TapGestureRecognizerFactory2 : FSharpFunc<Unit, TapGestureRecognizer> {
            [DebuggerNonUserCode]
            internal TapGestureRecognizerFactory2() {}

            public override TapGestureRecognizer Invoke(Unit unitVar0) { return new TapGestureRecognizer(); }
        }

        [Serializable]
        internal sealed class TapGestureRecognizerUpdater2
            : OptimizedClosures.FSharpFunc<FSharpValueOption<ViewElement>, ViewElement, TapGestureRecognizer, Unit> {
            [DebuggerNonUserCode]
            internal TapGestureRecognizerUpdater2() {}

            public override Unit Invoke(FSharpValueOption<ViewElement> prev, ViewElement curr,
                TapGestureRecognizer target) {
                // Gesture settings are applied by ViewBuilders.UpdateTapGestureRecognizer from the
                // prior and current descriptions.
                ViewBuilders.UpdateTapGestureRecognizer(prev, curr, target);
                return null;
            }
        }

        /// <summary>
        /// Ignores all input and returns unit. It is a no-op for the keyed slot.
        /// </summary>
        [Serializable]
        internal sealed class EmptyKeyedUpdateResponder : OptimizedClosures.FSharpFunc<int, FSharpValueOption<ViewElement>, ViewElement,
            object, Unit> {
            [DebuggerNonUserCode]
            internal EmptyKeyedUpdateResponder() {}

            public override Unit Invoke(int key, FSharpValueOption<ViewElement> prev, ViewElement curr, object target) {
                return null;
            }
        }

        /// <summary>
        /// Each call builds a new, empty Frame.
        /// </summary>
        [Serializable]
        internal sealed class FrameFactory : FSharpFunc<Unit, Frame> {
            [DebuggerNonUserCode]
            internal FrameFactory() {}

            public override Frame Invoke(Unit unitVar0) { return new Frame(); }
        }

        [Serializable]
        internal sealed class FrameUpdater : OptimizedClosures.FSharpFunc<FSharpValueOption<ViewElement>, ViewElement, Frame,
            Unit> {
            [DebuggerNonUserCode]
            internal FrameUpdater() {}

            /// <summary>
            /// Passes the prior and current descriptions to ViewBuilders.UpdateFrame for the live
            /// Frame.
            /// </summary>
            public override Unit Invoke(FSharpValueOption<ViewElement> prev, ViewElement curr, Frame target) {
                ViewBuilders.UpdateFrame(prev, curr, target);
                return null;
            }
        }

        /// <summary>
        /// Another keyed updater that applies nothing, whatever key or target it is given.
        /// </summary>
        [Serializable]
        internal sealed class EmptyKeyedUpdateObserver : OptimizedClosures.FSharpFunc<int, FSharpValueOption<ViewElement>, ViewElement,
            object, Unit> {
            [DebuggerNonUserCode]
            internal EmptyKeyedUpdateObserver() {}

            public override Unit Invoke(int key, FSharpValueOption<ViewElement> prev, ViewElement curr, object target) {
                return null;
            }
        }

        [Serializable]
        internal sealed partial class PageNavigationAction : FSharpFunc<Unit, Unit> {
            /// <summary>
            /// Captures the dispatch function together with a PageType value in one Unit-to-Unit
            /// function object.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)] public FSharpFunc<Message, Unit> dispatch;
            public PageType page;

            [DebuggerNonUserCode]
            internal PageNavigationAction(FSharpFunc<Message, Unit> dispatch, PageType page) {
                this.dispatch = dispatch;
                this.page = page;
            }
        }

        /// <summary>
        /// Adapts a callback typed for StackLayout to the object-typed signature.
        /// </summary>
        [Serializable]
        internal sealed class StackLayoutCreatedCallbackAdapter : FSharpFunc<object, Unit> {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public FSharpFunc<StackLayout, Unit> createdFunc;

            [DebuggerNonUserCode]
            internal StackLayoutCreatedCallbackAdapter(FSharpFunc<StackLayout, Unit> createdFunc) {
                this.createdFunc = createdFunc;
            }

            /// <summary>
            /// The cast throws InvalidCastException if the target is not a StackLayout. The
            /// callback's unit result is passed back unchanged.
            /// </summary>
            public override Unit Invoke(object target) { return createdFunc.Invoke((StackLayout) target); }
        }

        /// <summary>
        /// Wraps an F# function so it fits the (sender, FocusEventArgs) event-handler shape.
        /// </summary>
        [Serializable]
        [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
        [CompilationMapping(SourceConstructFlags.Closure)]
        internal sealed class FocusEventForwarder {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public FSharpFunc<FocusEventArgs, Unit> FocusHandler;

            public FocusEventForwarder(FSharpFunc<FocusEventArgs, Unit> v) { this.FocusHandler = v; }

            /// <summary>
            /// Discards the sender and forwards only the event arguments to the stored function.
            /// </summary>
            internal void Invoke(object _sender, FocusEventArgs _args) { FocusHandler.Invoke(_args); }
        }

        /// <summary>
        /// Same behavior as FocusEventForwarder: the sender is dropped and the arguments go to the
        /// stored function.
        /// </summary>
        [Serializable]
        [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
        [CompilationMapping(SourceConstructFlags.Closure)]
        internal sealed class FocusEventRelay {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public FSharpFunc<FocusEventArgs, Unit> FocusCallback;

            public FocusEventRelay(FSharpFunc<FocusEventArgs, Unit> v) { this.FocusCallback = v; }

            internal void Invoke(object _sender, FocusEventArgs _args) { FocusCallback.Invoke(_args); }
        }

        /// <summary>
        /// Each call builds a new StackLayout with default settings.
        /// </summary>
        [Serializable]
        internal sealed class StackLayoutFactory : FSharpFunc<Unit, StackLayout> {
            [DebuggerNonUserCode]
            internal StackLayoutFactory() {}

            public override StackLayout Invoke(Unit unitVar0) { return new StackLayout(); }
        }

        [Serializable]
        internal sealed class StackLayoutUpdater : OptimizedClosures.FSharpFunc<FSharpValueOption<ViewElement>, ViewElement,
            StackLayout, Unit> {
            [DebuggerNonUserCode]
            internal StackLayoutUpdater() {}

            /// <summary>
            /// Passes both descriptions to ViewBuilders.UpdateStackLayout, which updates the live
            /// layout.
            /// </summary>
            public override Unit Invoke(FSharpValueOption<ViewElement> prev, ViewElement curr, StackLayout target) {
                ViewBuilders.UpdateStackLayout(prev, curr, target);
                return null;
            }
        }

        /// <summary>
        /// Keyed updater that ignores its arguments.
        /// </summary>
        [Serializable]
        internal sealed class EmptyKeyedUpdateListener : OptimizedClosures.FSharpFunc<int, FSharpValueOption<ViewElement>, ViewElement,
            object, Unit> {
            [DebuggerNonUserCode]
            internal EmptyKeyedUpdateListener() {}

            public override Unit Invoke(int key, FSharpValueOption<ViewElement> prev, ViewElement curr, object target) {
                return null;
            }
        }

        /// <summary>
        /// The generic form of the no-op keyed updater. The type parameter lets the target type
        /// match without a cast.
        /// </summary>
        [Serializable]
        internal sealed class GenericEmptyKeyedUpdater<a> : OptimizedClosures.FSharpFunc<int, FSharpValueOption<ViewElement>, ViewElement,
            a, Unit> {
            [DebuggerNonUserCode]
            internal GenericEmptyKeyedUpdater() {}

            public override Unit Invoke(int key, FSharpValueOption<ViewElement> prev, ViewElement curr, a target) {
                return null;
            }
        }

        /// <summary>
        /// Each call builds a new, empty Span.
        /// </summary>
        [Serializable]
        internal sealed class AcceptSpanCreator : FSharpFunc<Unit, Span> {
            [DebuggerNonUserCode]
            internal AcceptSpanCreator() {}

            public override Span Invoke(Unit unitVar0) { return new Span(); }
        }

        [Serializable]
        internal sealed class AcceptSpanUpdater : OptimizedClosures.FSharpFunc<FSharpValueOption<ViewElement>, ViewElement, Span,
            Unit> {
            [DebuggerNonUserCode]
            internal AcceptSpanUpdater() {}

            /// <summary>
            /// Passes the prior and current descriptions to ViewBuilders.UpdateSpan.
            /// </summary>
            public override Unit Invoke(FSharpValueOption<ViewElement> prev, ViewElement curr, Span target) {
                ViewBuilders.UpdateSpan(prev, curr, target);
                return null;
            }
        }

        /// <summary>
        /// Ignores every argument and returns unit, like the other empty keyed updaters.
        /// </summary>
        [Serializable]
        internal sealed class AcceptSpanAttacher : OptimizedClosures.FSharpFunc<int, FSharpValueOption<ViewElement>, ViewElement,
            object, Unit> {
            [DebuggerNonUserCode]
            internal AcceptSpanAttacher() {}

            public override Unit Invoke(int key, FSharpValueOption<ViewElement> prev, ViewElement curr, object target) {
                return null;
            }
        }

        /// <summary>
        /// Holds the dispatch function so a parameterless call can send a fixed message.
        /// </summary>
        [Serializable]
        internal sealed class OpenTermsAction : FSharpFunc<Unit, Unit> {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)] public FSharpFunc<Message, Unit> dispatch;

            [DebuggerNonUserCode]
            internal OpenTermsAction(FSharpFunc<Message, Unit> dispatch) {
                this.dispatch = dispatch;
            }

            /// <summary>
            /// Every call sends Message.OpenTerms, whatever the unit argument is, and returns
            /// dispatch's result.
            /// </summary>
            public override Unit Invoke(Unit _arg2) { return this.dispatch.Invoke(Message.OpenTerms); }
        }

        /// <summary>
        /// Each call builds a new TapGestureRecognizer with default settings.
        /// </summary>
        [Serializable]
        internal sealed class TapGestureRecognizerBuilder : FSharpFunc<Unit, TapGestureRecognizer> {
            [DebuggerNonUserCode]
            internal TapGestureRecognizerBuilder() {}

            public override TapGestureRecognizer Invoke(Unit unitVar0) { return new TapGestureRecognizer(); }
        }

        [Serializable]
        internal sealed class TapGestureRecognizerApplier : OptimizedClosures.FSharpFunc<FSharpValueOption<ViewElement>, ViewElement,
            TapGestureRecognizer, Unit> {
            [DebuggerNonUserCode]
            internal TapGestureRecognizerApplier() {}

            /// <summary>
            /// Passes both descriptions to ViewBuilders.UpdateTapGestureRecognizer.
            /// </summary>
            public override Unit Invoke(FSharpValueOption<ViewElement> prev, ViewElement curr,
                TapGestureRecognizer target) {
                ViewBuilders.UpdateTapGestureRecognizer(prev, curr, target);
                return null;
            }
        }

        /// <summary>
        /// Keyed updater that does nothing with the key or target.
        /// </summary>
        [Serializable]
        internal sealed class EmptyKeyedUpdateSink : OptimizedClosures.FSharpFunc<int, FSharpValueOption<ViewElement>, ViewElement,
            object, Unit> {
            [DebuggerNonUserCode]
            internal EmptyKeyedUpdateSink() {}

            public override Unit Invoke(int key, FSharpValueOption<ViewElement> prev, ViewElement curr, object target) {
                return null;
            }
        }

        /// <summary>
        /// Each call builds a new Span, the same as AcceptSpanCreator.
        /// </summary>
        [Serializable]
        internal sealed class SpanBuilder : FSharpFunc<Unit, Span> {
            [DebuggerNonUserCode]
            internal SpanBuilder() {}

            public override Span Invoke(Unit unitVar0) { return new Span(); }
        }

        [Serializable]
        internal sealed class SpanApplier : OptimizedClosures.FSharpFunc<FSharpValueOption<ViewElement>, ViewElement, Span,
            Unit> {
            [DebuggerNonUserCode]
            internal SpanApplier() {}

            /// <summary>
            /// Sends the prior and current descriptions through ViewBuilders.UpdateSpan.
            /// </summary>
            public override Unit Invoke(FSharpValueOption<ViewElement> prev, ViewElement curr, Span target) {
                ViewBuilders.UpdateSpan(prev, curr, target);
                return null;
            }
        }

        /// <summary>
        /// Ignores all arguments and returns unit.
        /// </summary>
        [Serializable]
        internal sealed class EmptyKeyedUpdateWatcher : OptimizedClosures.FSharpFunc<int, FSharpValueOption<ViewElement>, ViewElement,
            object, Unit> {
            [DebuggerNonUserCode]
            internal EmptyKeyedUpdateWatcher() {}

            public override Unit Invoke(int key, FSharpValueOption<ViewElement> prev, ViewElement curr, object target) {
                return null;
            }
        }

        /// <summary>
        /// Each call builds a new, empty FormattedString.
        /// </summary>
        [Serializable]
        internal sealed class FormattedStringFactory : FSharpFunc<Unit, FormattedString> {
            [DebuggerNonUserCode]
            internal FormattedStringFactory() {}

            public override FormattedString Invoke(Unit unitVar0) { return new FormattedString(); }
        }

        [Serializable]
        internal sealed class FormattedStringUpdater : OptimizedClosures.FSharpFunc<FSharpValueOption<ViewElement>, ViewElement,
            FormattedString, Unit> {
            [DebuggerNonUserCode]
            internal FormattedStringUpdater() {}

            public override Unit Invoke(FSharpValueOption<ViewElement> prev, ViewElement curr,
                FormattedString target) {
                // Passes both descriptions to ViewBuilders.UpdateFormattedString for the live
                // target.
                ViewBuilders.UpdateFormattedString(prev, curr, target);
                return null;
            }
        }
    }
}
