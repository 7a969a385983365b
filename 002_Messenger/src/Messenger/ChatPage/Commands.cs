/*
 * Builds Fabulous view elements for the chat page's input controls: a tap target that opens the
 * media panel, the voice recording button, and the sticker toggle icons. Each element is built by
 * filling an AttributesBuilder and passing it to ViewElement.Create together with a factory that
 * creates the Xamarin.Forms control, an updater that applies the difference between the previous
 * and current element to it, and a keyed updater. All three are written as nested FSharpFunc
 * closure classes. Handlers capture the dispatch function and send Message values back into the
 * update loop. The voice button's gesture callbacks call ApplyVoiceTransition, which reads three
 * ViewRefs from the model, animates those views back to rest and can dispatch a follow-up message
 * when the animation ends.
 */
using Fabulous;
using Fabulous.XamarinForms;
using Messenger.ChatPage.Model;
using Messenger.Models.ChatPage;
using Messenger.Models.Common;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using System;
using Xamarin.Forms;

namespace Messenger.ChatPage
{
    public static partial class Commands
    {
        /// <summary>
        /// Returns a fresh four-argument curried closure that ignores its arguments and returns
        /// Unit; openMediaPanel uses it as the keyed updater for the effect element.
        /// </summary>
        internal static FSharpFunc<T1, FSharpFunc<T2, FSharpFunc<T3, FSharpFunc<T4, Unit>>>> CreateCurriedHandler<T1, T2, T3, T4>()
        {
            return new Commands.CurriedUnitHandler<T1, T2, T3, T4>();
        }

        /// <summary>
        /// Builds a ContentView holding a yellow arrow label; a tap anywhere on it dispatches the
        /// messages in OpenMediaPanelHandler. The ContentView is bound to the caller's ViewRef, so
        /// code holding that ref can reach the live control after it is created.
        /// </summary>
        public static ViewElement openMediaPanel(ViewRef<global::Xamarin.Forms.ContentView> @ref, FSharpFunc<Message, Unit> dispatch)
        {
            // The capacity of 6 matches the six attributes added below.
            AttributesBuilder labelAttribs = new AttributesBuilder(6);
            labelAttribs.Add<LayoutOptions>(Fabulous.XamarinForms.ViewAttributes.VerticalOptionsAttribKey, LayoutOptions.Center);
            // The icon tuple keeps the font family in Item2 and the glyph text in Item1; both must
            // come from the same tuple so the glyph renders in its own font.
            labelAttribs.Add<string>(Fabulous.XamarinForms.ViewAttributes.FontFamilyAttribKey, Icons.arrowRight.Item2);
            labelAttribs.Add<Fabulous.XamarinForms.InputTypes.FontSize.Value>(Fabulous.XamarinForms.ViewAttributes.FontSizeAttribKey, Fonts.size(25.0));
            labelAttribs.Add<TextAlignment>(Fabulous.XamarinForms.ViewAttributes.HorizontalTextAlignmentAttribKey, TextAlignment.Center);
            labelAttribs.Add<string>(Fabulous.XamarinForms.ViewAttributes.TextAttribKey, Icons.arrowRight.Item1);
            labelAttribs.Add<global::Xamarin.Forms.Color>(Fabulous.XamarinForms.ViewAttributes.TextColorAttribKey, Colors.yellow);
            // The factory creates the Label, the updater applies attribute changes through the
            // stock Fabulous label updater, and the keyed updater does nothing.
            FSharpFunc<Unit, global::Xamarin.Forms.Label> func = new Commands.LabelFactory();
            FSharpFunc<FSharpValueOption<ViewElement>, FSharpFunc<ViewElement, FSharpFunc<global::Xamarin.Forms.Label, Unit>>> func2 = new Commands.LabelUpdater();
            FSharpFunc<int, FSharpFunc<FSharpValueOption<ViewElement>, FSharpFunc<ViewElement, FSharpFunc<object, Unit>>>> updateKeyed = new Commands.LabelNoOpUpdater();
            // The label element is only built here; it is attached to the ContentView further down
            // as its Content attribute.
            ViewElement label = ViewElement.Create<global::Xamarin.Forms.Label>(func, func2, updateKeyed, labelAttribs);
            // The effect element has its own factory but an updater that does nothing and an empty
            // attribute set, so only its creation matters.
            FSharpFunc<Unit, Messenger.Xamarin.Effects.BecomeFirstResponderEffectRouter> effectFactory = new Commands.EffectRouterFactory();
            FSharpFunc<FSharpValueOption<ViewElement>, FSharpFunc<ViewElement, FSharpFunc<Messenger.Xamarin.Effects.BecomeFirstResponderEffectRouter, Unit>>> func3 = new Commands.EffectRouterUpdater();
            FSharpFunc<int, FSharpFunc<FSharpValueOption<ViewElement>, FSharpFunc<ViewElement, FSharpFunc<object, Unit>>>> updateKeyed2 = Commands.CreateCurriedHandler<int, FSharpValueOption<ViewElement>, ViewElement, object>();
            // The one-element F# list is converted to an array below, because the Effects
            // attribute is stored as a ViewElement array.
            FSharpList<ViewElement> children = FSharpList<ViewElement>.Cons(ViewElement.Create<Messenger.Xamarin.Effects.BecomeFirstResponderEffectRouter>(effectFactory, func3, updateKeyed2, new AttributesBuilder(0)), FSharpList<ViewElement>.Empty);
            FSharpFunc<Unit, TapGestureRecognizer> func4 = new Commands.TapRecognizerFactory();
            FSharpFunc<FSharpValueOption<ViewElement>, FSharpFunc<ViewElement, FSharpFunc<TapGestureRecognizer, Unit>>> func5 = new Commands.TapRecognizerUpdater();
            FSharpFunc<int, FSharpFunc<FSharpValueOption<ViewElement>, FSharpFunc<ViewElement, FSharpFunc<object, Unit>>>> updateKeyed3 = new Commands.TapRecognizerNoOpUpdater();
            // Capacity 1 holds only the Command attribute. Fabulous stores the handler as an
            // FSharpFunc from Unit to Unit and runs it when the recognizer fires.
            AttributesBuilder attribBuilder = new AttributesBuilder(1);
            attribBuilder.Add<FSharpFunc<Unit, Unit>>(Fabulous.XamarinForms.ViewAttributes.CommandAttribKey, new Commands.OpenMediaPanelHandler(dispatch));
            FSharpList<ViewElement> gestureRecognizers = FSharpList<ViewElement>.Cons(ViewElement.Create<TapGestureRecognizer>(func4, func5, updateKeyed3, attribBuilder), FSharpList<ViewElement>.Empty);
            // The capacity of 6 matches the six attributes added below: ref, effects, translation,
            // gesture recognizers, padding and content.
            Fabulous.AttributesBuilder attribBuilder2 = new Fabulous.AttributesBuilder(6);
            // Unbox turns the typed ViewRef into the untyped form that the Ref attribute key
            // expects.
            attribBuilder2.Add<Fabulous.ViewRef>(Fabulous.ViewElement.RefAttribKey, @ref.Unbox);
            attribBuilder2.Add<Fabulous.ViewElement[]>(Fabulous.XamarinForms.ViewAttributes.EffectsAttribKey, Microsoft.FSharp.Collections.ArrayModule.OfList<Fabulous.ViewElement>(children));
            // Shifts the whole view 100 units along the X axis from its layout position; nothing
            // in this file moves it back.
            attribBuilder2.Add<double>(Fabulous.XamarinForms.ViewAttributes.TranslationXAttribKey, 100.0);
            attribBuilder2.Add<Fabulous.ViewElement[]>(Fabulous.XamarinForms.ViewAttributes.GestureRecognizersAttribKey, Microsoft.FSharp.Collections.ArrayModule.OfList<Fabulous.ViewElement>(gestureRecognizers));
            // Thickness(8, 0) gives 8 units of padding on the left and right and none on the top
            // and bottom.
            attribBuilder2.Add<global::Xamarin.Forms.Thickness>(Fabulous.XamarinForms.ViewAttributes.PaddingAttribKey, new global::Xamarin.Forms.Thickness(8.0, 0.0));
            attribBuilder2.Add<Fabulous.ViewElement>(Fabulous.XamarinForms.ViewAttributes.ContentAttribKey, label);
            // Fresh factory and updater instances are created on each call, so each returned
            // element carries its own closures.
            return Fabulous.ViewElement.Create<global::Xamarin.Forms.ContentView>(new Commands.ContentViewFactory(), new Commands.ContentViewUpdater(), new Commands.ContentViewNoOpUpdater(), attribBuilder2);
        }

        /// <summary>
        /// Returns a keyed updater that ignores all four arguments, typed for any target;
        /// microphone uses it with object.
        /// </summary>
        internal static FSharpFunc<int, FSharpFunc<FSharpValueOption<ViewElement>, FSharpFunc<ViewElement, FSharpFunc<TTarget, Unit>>>> CreateGenericNoOpUpdater<TTarget>()
        {
            return new Commands.GenericNoOpUpdater<TTarget>();
        }

        /// <summary>
        /// Animates the microphone view, cancel label and lock frame back to rest: translations go
        /// to 0 and the label's opacity to 1, each starting from the value the view has now. When
        /// command is Some, its message is dispatched from the animation's finished callback. If
        /// any of the three refs has no live view, nothing animates and the command is never
        /// dispatched.
        /// </summary>
        internal static void ApplyVoiceTransition(FSharpFunc<Message, Unit> dispatch, Messenger.Models.ChatPage.Model model, FSharpOption<Message> command)
        {
            // A parent animation with no callback of its own; each child added below runs over its
            // full 0 to 1 span, so all seven properties move together.
            Animation animation = new Animation();
            Easing cubicOut = Easing.CubicOut;
            // The views are read from model fields named ringAnim, duration and opusObserver; the
            // types the code expects are Label, RecordingVoiceView and Frame respectively.
            FSharpOption<global::Xamarin.Forms.Label> cancelOption = model.voiceRecording.ringAnim.TryValue;
            FSharpOption<Messenger.Xamarin.RecordingVoice.RecordingVoiceView> microphoneOption = model.voiceRecording.duration.TryValue;
            FSharpOption<global::Xamarin.Forms.Frame> lockOption = model.voiceRecording.opusObserver.TryValue;
            // F# None is null at runtime, so a null check on each option tests whether its ref
            // currently points at a live view.
            bool flag = cancelOption == null;
            if (!flag)
            {
                bool flag2 = microphoneOption != null;
                if (flag2)
                {
                    bool flag3 = lockOption != null;
                    if (flag3)
                    {
                        // The views are copied into locals so the lambdas below capture the views
                        // themselves rather than the options.
                        Messenger.Xamarin.RecordingVoice.RecordingVoiceView microphoneView = microphoneOption.Value;
                        global::Xamarin.Forms.Frame lockFrame = lockOption.Value;
                        global::Xamarin.Forms.Label cancelLabel = cancelOption.Value;
                        // The start value is read once, when the child animation is built, so if
                        // the microphone sits at TranslationY -80 it eases from -80 to 0 instead
                        // of jumping first.
                        animation.Add(0.0, 1.0, new Animation(new Action<double>(delegate (double X)
                        {
                            microphoneView.TranslationY = X;
                        }), microphoneView.TranslationY, 0.0, null, null));
                        animation.Add(0.0, 1.0, new Animation(new Action<double>(delegate (double X)
                        {
                            microphoneView.TranslationX = X;
                        }), microphoneView.TranslationX, 0.0, null, null));
                        // Opacity goes to 1, not 0, so a faded cancel label, for example at 0.3,
                        // fades back to fully visible while it slides home.
                        animation.Add(0.0, 1.0, new Animation(new Action<double>(delegate (double X)
                        {
                            cancelLabel.Opacity = X;
                        }), cancelLabel.Opacity, 1.0, null, null));
                        animation.Add(0.0, 1.0, new Animation(new Action<double>(delegate (double X)
                        {
                            cancelLabel.TranslationY = X;
                        }), cancelLabel.TranslationY, 0.0, null, null));
                        animation.Add(0.0, 1.0, new Animation(new Action<double>(delegate (double X)
                        {
                            cancelLabel.TranslationX = X;
                        }), cancelLabel.TranslationX, 0.0, null, null));
                        animation.Add(0.0, 1.0, new Animation(new Action<double>(delegate (double X)
                        {
                            lockFrame.TranslationY = X;
                        }), lockFrame.TranslationY, 0.0, null, null));
                        animation.Add(0.0, 1.0, new Animation(new Action<double>(delegate (double X)
                        {
                            lockFrame.TranslationX = X;
                        }), lockFrame.TranslationX, 0.0, null, null));
                        // Stopping a recording passes None, so the animation only resets the
                        // views; the swipe paths pass a message to send once the reset ends.
                        bool flag4 = command == null;
                        if (flag4)
                        {
                            // The animation is owned by the microphone view under a fixed name,
                            // with a 30 ms frame rate and a 250 ms length, eased with CubicOut.
                            animation.Commit(microphoneView, "Reset Voice Transition", 30u, 250u, cubicOut, null, null);
                        }
                        else
                        {
                            Message message = command.Value;
                            // The finished callback ignores its value and finished arguments, so
                            // the message is dispatched each time Xamarin calls it.
                            animation.Commit(microphoneView, "Reset Voice Transition", 30u, 250u, cubicOut, new Action<double, bool>(delegate (double value, bool finished)
                            {
                                dispatch.Invoke(message);
                            }), null);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Builds the RecordingVoiceView that drives voice recording. Press, release and the two
        /// swipes are wired to actions that dispatch messages or call ApplyVoiceTransition, and the
        /// element also receives the recording flags and the refs of the lock frame and cancel
        /// label that it moves during swipes.
        /// </summary>
        public static ViewElement microphone(FSharpFunc<Message, Unit> dispatch, Messenger.Models.ChatPage.Model model)
        {
            // The animated frame built from the model becomes this view's Content.
            ViewElement frame = VoicePanel.animatedFrame(model);

            // The buttonHolder string becomes the element's Key, so Fabulous matches this element
            // across renders by that key.
            string key = model.voiceRecording.buttonHolder;
            // Pressing only dispatches PrepareRecording; no views are animated at the start.
            Action prepareRecording = delegate
            {
                dispatch.Invoke(Message.PrepareRecording);
            };
            FSharpOption<Action> pressStartedOption = FSharpOption<Action>.Some(prepareRecording);
            // Releasing stops the recording first and then runs the reset animation with no
            // follow-up message, so the stop is dispatched whatever the refs hold.
            Action stopRecording = delegate
            {
                // The four arguments to NewStopVoiceRecording are passed as they stand and are
                // read by the update code.
                dispatch.Invoke(Message.NewStopVoiceRecording(false, null, true, false));
                Commands.ApplyVoiceTransition(dispatch, model, null);
            };
            FSharpOption<Action> pressReleasedOption = FSharpOption<Action>.Some(stopRecording);
            // Swiping up sends InfiniteRecording only after the reset animation ends, and only if
            // all three refs resolve.
            Action infiniteRecording = delegate
            {
                Commands.ApplyVoiceTransition(dispatch, model, FSharpOption<Message>.Some(Message.InfiniteRecording));
            };
            FSharpOption<Action> swipeUpOption = FSharpOption<Action>.Some(infiniteRecording);
            // Swiping left sends DeleteVoice with two null arguments, again only after the reset
            // animation ends and only if all three refs resolve.
            Action deleteVoice = delegate
            {
                Commands.ApplyVoiceTransition(dispatch, model, FSharpOption<Message>.Some(Message.NewDeleteVoice(null, null)));
            };
            FSharpOption<Action> swipeLeftOption = FSharpOption<Action>.Some(deleteVoice);
            // True only when the union case tag of recordingState equals 2; any other case passes
            // false.
            bool isRecording = model.voiceRecording.recordingState.Tag == 2;
            FSharpOption<bool> isRecordingOption = FSharpOption<bool>.Some(isRecording);
            bool isInfiniteRecording = model.voiceRecording.startButtonPressed;
            FSharpOption<bool> isInfiniteRecordingOption = FSharpOption<bool>.Some(isInfiniteRecording);
            Fabulous.ViewRef<global::Xamarin.Forms.Frame> lockRef = model.voiceRecording.opusObserver;
            FSharpOption<Fabulous.ViewRef<global::Xamarin.Forms.Frame>> lockRefOption = FSharpOption<Fabulous.ViewRef<global::Xamarin.Forms.Frame>>.Some(lockRef);
            Fabulous.ViewRef<global::Xamarin.Forms.Label> cancelRef = model.voiceRecording.ringAnim;
            FSharpOption<Fabulous.ViewRef<global::Xamarin.Forms.Label>> cancelRefOption = FSharpOption<Fabulous.ViewRef<global::Xamarin.Forms.Label>>.Some(cancelRef);

            // Capacity 13 equals the 5 attributes added directly plus the 8 added by the binders
            // below.
            AttributesBuilder attribBuilder = new AttributesBuilder(13);
            attribBuilder.Add<Fabulous.ViewRef>(Fabulous.ViewElement.RefAttribKey, model.voiceRecording.duration.Unbox);
            attribBuilder.Add<global::Xamarin.Forms.Color>(Fabulous.XamarinForms.ViewAttributes.BackgroundColorAttribKey, global::Xamarin.Forms.Color.Transparent);
            attribBuilder.Add<global::Xamarin.Forms.Thickness>(Fabulous.XamarinForms.ViewAttributes.MarginAttribKey, Views.zeroThickness);
            attribBuilder.Add<global::Xamarin.Forms.Thickness>(Fabulous.XamarinForms.ViewAttributes.PaddingAttribKey, Views.zeroThickness);
            attribBuilder.Add<ViewElement>(Fabulous.XamarinForms.ViewAttributes.ContentAttribKey, frame);
            // Each option here is always Some, so Iterate always runs its binder and all eight
            // attributes are always added; a None would leave that attribute out.
            OptionModule.Iterate<Action>(new Commands.PressStartedBinder(attribBuilder), pressStartedOption);
            OptionModule.Iterate<Action>(new Commands.PressReleasedBinder(attribBuilder), pressReleasedOption);
            OptionModule.Iterate<Action>(new Commands.SwipeUpBinder(attribBuilder), swipeUpOption);
            OptionModule.Iterate<Action>(new Commands.SwipeLeftBinder(attribBuilder), swipeLeftOption);
            OptionModule.Iterate<bool>(new Commands.IsRecordingBinder(attribBuilder), isRecordingOption);
            OptionModule.Iterate<bool>(new Commands.IsInfiniteRecordingBinder(attribBuilder), isInfiniteRecordingOption);
            OptionModule.Iterate<Fabulous.ViewRef<global::Xamarin.Forms.Frame>>(new Commands.SwipeUpViewRefBinder(attribBuilder), lockRefOption);
            OptionModule.Iterate<Fabulous.ViewRef<global::Xamarin.Forms.Label>>(new Commands.SwipeLeftViewRefBinder(attribBuilder), cancelRefOption);

            // The third argument is a keyed updater that does nothing. WithAttribute adds the Key
            // after the element is built.
            ViewElement microphoneView = ViewElement.Create<Messenger.Xamarin.RecordingVoice.RecordingVoiceView>(new Commands.RecordingVoiceViewFactory(), new Commands.RecordingVoiceViewUpdater(), Commands.CreateGenericNoOpUpdater<object>(), attribBuilder).WithAttribute<string>(Fabulous.ViewElement.KeyAttribKey, key);

            // The recording model and its startButtonPressed flag are paired into a Tuple and
            // stored as the item value under FastListExtensions.ItemValueAttribute.
            Messenger.Models.ChatPage.VoiceRecordingModel item = model.voiceRecording;
            bool infinite = model.voiceRecording.startButtonPressed;
            Tuple<Messenger.Models.ChatPage.VoiceRecordingModel, bool> itemValue = new Tuple<Messenger.Models.ChatPage.VoiceRecordingModel, bool>(item, infinite);
            object o = itemValue;
            return microphoneView.WithAttribute<object>(Fabulous.Messenger.FastList.FastListExtensions.ItemValueAttribute, o);
        }

        /// <summary>
        /// Builds the sticker icon through Views.icon with its first flag true and the caller's
        /// padding; a tap runs StickerToggleHandler.
        /// </summary>
        public static ViewElement stickers(global::Xamarin.Forms.Thickness padding, FSharpFunc<Message, Unit> dispatch, FSharpOption<Fabulous.ViewRef<global::Xamarin.Forms.ContentView>> @ref, Fabulous.ViewRef<Messenger.Xamarin.TextEditor.TextEditorView> inputRef)
        {
            return Views.icon(true, padding, Icons.stickersCircuit2.Item1, Icons.stickersCircuit2.Item2, new Commands.StickerToggleHandler(dispatch, inputRef), @ref);
        }

        /// <summary>
        /// Same as stickers but through Views.iconNoExpand, with zero margin and padding and the
        /// caller's color; a tap runs StickerToggleNoExpandHandler.
        /// </summary>
        public static ViewElement stickersNoExpand(global::Xamarin.Forms.Color color, FSharpFunc<Message, Unit> dispatch, FSharpOption<Fabulous.ViewRef<global::Xamarin.Forms.Label>> @ref, Fabulous.ViewRef<Messenger.Xamarin.TextEditor.TextEditorView> inputRef)
        {
            return Views.iconNoExpand(true, Views.zeroThickness, Views.zeroThickness, Icons.stickersCircuit2.Item1, Icons.stickersCircuit2.Item2, color, new Commands.StickerToggleNoExpandHandler(dispatch, inputRef), @ref);
        }

        /// <summary>
        /// The factory run once when Fabulous has to create the arrow label in openMediaPanel.
        /// </summary>
        internal sealed class LabelFactory : FSharpFunc<Unit, global::Xamarin.Forms.Label>
        {
            internal LabelFactory()
            {
            }

            public override global::Xamarin.Forms.Label Invoke(Unit unitVar)
            {
                return new global::Xamarin.Forms.Label();
            }
        }

        /// <summary>
        /// Passes the previous element, the current element and the live Label to the Fabulous
        /// label updater, which applies the attribute changes.
        /// </summary>
        internal sealed class LabelUpdater : OptimizedClosures.FSharpFunc<FSharpValueOption<ViewElement>, ViewElement, global::Xamarin.Forms.Label, Unit>
        {
            internal LabelUpdater()
            {
            }

            public override Unit Invoke(FSharpValueOption<ViewElement> prev, ViewElement curr, global::Xamarin.Forms.Label target)
            {
                Fabulous.XamarinForms.ViewBuilders.UpdateLabel(prev, curr, target);
                // F# Unit is represented as null in C#, so each Unit-returning Invoke in this file
                // ends with return null.
                return null;
            }
        }

        /// <summary>
        /// Keyed updater for the label that ignores every argument.
        /// </summary>
        internal sealed class LabelNoOpUpdater : OptimizedClosures.FSharpFunc<int, FSharpValueOption<ViewElement>, ViewElement, object, Unit>
        {
            internal LabelNoOpUpdater()
            {
            }

            public override Unit Invoke(int key, FSharpValueOption<ViewElement> prev, ViewElement curr, object target)
            {
                return null;
            }
        }

        /// <summary>
        /// Creates the effect placed in the ContentView's Effects list in openMediaPanel.
        /// </summary>
        internal sealed class EffectRouterFactory : FSharpFunc<Unit, Messenger.Xamarin.Effects.BecomeFirstResponderEffectRouter>
        {
            internal EffectRouterFactory()
            {
            }

            public override Messenger.Xamarin.Effects.BecomeFirstResponderEffectRouter Invoke(Unit unitVar)
            {
                return new Messenger.Xamarin.Effects.BecomeFirstResponderEffectRouter();
            }
        }

        /// <summary>
        /// Does nothing on update, so attribute changes never reach the effect once it has been
        /// created.
        /// </summary>
        internal sealed class EffectRouterUpdater : OptimizedClosures.FSharpFunc<FSharpValueOption<ViewElement>, ViewElement, Messenger.Xamarin.Effects.BecomeFirstResponderEffectRouter, Unit>
        {
            internal EffectRouterUpdater()
            {
            }

            public override Unit Invoke(FSharpValueOption<ViewElement> prevOpt, ViewElement source, Messenger.Xamarin.Effects.BecomeFirstResponderEffectRouter target)
            {
                return null;
            }
        }

        /// <summary>
        /// Holds dispatch so the tap command can send messages after the view has been built.
        /// </summary>
        internal sealed class OpenMediaPanelHandler : FSharpFunc<Unit, Unit>
        {
            public FSharpFunc<Message, Unit> dispatch;

            internal OpenMediaPanelHandler(FSharpFunc<Message, Unit> dispatch)
            {
                this.dispatch = dispatch;
            }

            public override Unit Invoke(Unit unitVar)
            {
                // Two messages go out in order: SetHiddenSymbolAdded(true) first, then
                // SetMediaPanelVisibility(true), whose dispatch result is returned.
                dispatch.Invoke(Message.NewSetHiddenSymbolAdded(true));
                return dispatch.Invoke(Message.NewSetMediaPanelVisibility(true));
            }
        }

        /// <summary>
        /// Creates the TapGestureRecognizer that carries OpenMediaPanelHandler as its Command.
        /// </summary>
        internal sealed class TapRecognizerFactory : FSharpFunc<Unit, TapGestureRecognizer>
        {
            internal TapRecognizerFactory()
            {
            }

            public override TapGestureRecognizer Invoke(Unit unitVar)
            {
                return new TapGestureRecognizer();
            }
        }

        /// <summary>
        /// Applies changes, including the Command attribute, through the Fabulous tap gesture
        /// recognizer updater.
        /// </summary>
        internal sealed class TapRecognizerUpdater : OptimizedClosures.FSharpFunc<FSharpValueOption<ViewElement>, ViewElement, TapGestureRecognizer, Unit>
        {
            internal TapRecognizerUpdater()
            {
            }

            public override Unit Invoke(FSharpValueOption<ViewElement> prev, ViewElement curr, TapGestureRecognizer target)
            {
                Fabulous.XamarinForms.ViewBuilders.UpdateTapGestureRecognizer(prev, curr, target);
                return null;
            }
        }

        /// <summary>
        /// Keyed updater for the recognizer that ignores every argument.
        /// </summary>
        internal sealed class TapRecognizerNoOpUpdater : OptimizedClosures.FSharpFunc<int, FSharpValueOption<ViewElement>, ViewElement, object, Unit>
        {
            internal TapRecognizerNoOpUpdater()
            {
            }

            public override Unit Invoke(int key, FSharpValueOption<ViewElement> prev, ViewElement curr, object target)
            {
                return null;
            }
        }

        /// <summary>
        /// Creates the ContentView root returned by openMediaPanel.
        /// </summary>
        internal sealed class ContentViewFactory : FSharpFunc<Unit, global::Xamarin.Forms.ContentView>
        {
            internal ContentViewFactory()
            {
            }

            public override global::Xamarin.Forms.ContentView Invoke(Unit unitVar)
            {
                return new global::Xamarin.Forms.ContentView();
            }
        }

        /// <summary>
        /// Applies the ref, effects, translation, gestures, padding and content attributes through
        /// the Fabulous content view updater.
        /// </summary>
        internal sealed class ContentViewUpdater : OptimizedClosures.FSharpFunc<FSharpValueOption<ViewElement>, ViewElement, global::Xamarin.Forms.ContentView, Unit>
        {
            internal ContentViewUpdater()
            {
            }

            public override Unit Invoke(FSharpValueOption<ViewElement> prev, ViewElement curr, global::Xamarin.Forms.ContentView target)
            {
                Fabulous.XamarinForms.ViewBuilders.UpdateContentView(prev, curr, target);
                return null;
            }
        }

        /// <summary>
        /// Keyed updater for the ContentView that ignores every argument.
        /// </summary>
        internal sealed class ContentViewNoOpUpdater : OptimizedClosures.FSharpFunc<int, FSharpValueOption<ViewElement>, ViewElement, object, Unit>
        {
            internal ContentViewNoOpUpdater()
            {
            }

            public override Unit Invoke(int key, FSharpValueOption<ViewElement> prev, ViewElement curr, object target)
            {
                return null;
            }
        }

        internal sealed partial class CurriedUnitHandler<T1, T2, T3, T4> : OptimizedClosures.FSharpFunc<T1, T2, T3, T4, Unit>
        {
            internal CurriedUnitHandler()
            {
            }

            /// <summary>
            /// Ignores all four arguments and returns Unit; the optimized closure base also lets F#
            /// callers pass the arguments one at a time.
            /// </summary>
            public override Unit Invoke(T1 a, T2 b, T3 c, T4 d) => null;
        }

        /// <summary>
        /// Each binder captures the shared AttributesBuilder and, when OptionModule.Iterate calls
        /// it, adds its value under one RecordingVoiceView attribute key; this one binds the
        /// press-started action.
        /// </summary>
        internal sealed class PressStartedBinder : FSharpFunc<Action, Unit>
        {
            public AttributesBuilder attribBuilder;

            internal PressStartedBinder(AttributesBuilder attribBuilder)
            {
                this.attribBuilder = attribBuilder;
            }

            /// <summary>
            /// Adding writes into the builder shared with microphone, so the binder has to run
            /// before ViewElement.Create reads that builder.
            /// </summary>
            public override Unit Invoke(Action value)
            {
                attribBuilder.Add<Action>(Fabulous.Messenger.RecordingVoice.RecordingVoiceViewExtensions.AttributeKeys.PressStartedCommand, value);
                return null;
            }
        }

        internal sealed class PressReleasedBinder : FSharpFunc<Action, Unit>
        {
            public AttributesBuilder attribBuilder;

            internal PressReleasedBinder(AttributesBuilder attribBuilder)
            {
                this.attribBuilder = attribBuilder;
            }

            public override Unit Invoke(Action value)
            {
                attribBuilder.Add<Action>(Fabulous.Messenger.RecordingVoice.RecordingVoiceViewExtensions.AttributeKeys.PressReleasedCommand, value);
                return null;
            }
        }

        internal sealed class SwipeUpBinder : FSharpFunc<Action, Unit>
        {
            public AttributesBuilder attribBuilder;

            internal SwipeUpBinder(AttributesBuilder attribBuilder)
            {
                this.attribBuilder = attribBuilder;
            }

            public override Unit Invoke(Action value)
            {
                attribBuilder.Add<Action>(Fabulous.Messenger.RecordingVoice.RecordingVoiceViewExtensions.AttributeKeys.SwipeUpCommand, value);
                return null;
            }
        }

        internal sealed class SwipeLeftBinder : FSharpFunc<Action, Unit>
        {
            public AttributesBuilder attribBuilder;

            internal SwipeLeftBinder(AttributesBuilder attribBuilder)
            {
                this.attribBuilder = attribBuilder;
            }

            public override Unit Invoke(Action value)
            {
                attribBuilder.Add<Action>(Fabulous.Messenger.RecordingVoice.RecordingVoiceViewExtensions.AttributeKeys.SwipeLeftCommand, value);
                return null;
            }
        }

        /// <summary>
        /// Binds the recording flag computed from the recordingState tag.
        /// </summary>
        internal sealed class IsRecordingBinder : FSharpFunc<bool, Unit>
        {
            public AttributesBuilder attribBuilder;

            internal IsRecordingBinder(AttributesBuilder attribBuilder)
            {
                this.attribBuilder = attribBuilder;
            }

            public override Unit Invoke(bool value)
            {
                attribBuilder.Add<bool>(Fabulous.Messenger.RecordingVoice.RecordingVoiceViewExtensions.AttributeKeys.IsRecording, value);
                return null;
            }
        }

        internal sealed class IsInfiniteRecordingBinder : FSharpFunc<bool, Unit>
        {
            public AttributesBuilder attribBuilder;

            internal IsInfiniteRecordingBinder(AttributesBuilder attribBuilder)
            {
                this.attribBuilder = attribBuilder;
            }

            public override Unit Invoke(bool value)
            {
                attribBuilder.Add<bool>(Fabulous.Messenger.RecordingVoice.RecordingVoiceViewExtensions.AttributeKeys.IsInfiniteRecording, value);
                return null;
            }
        }

        /// <summary>
        /// Binds the ref of the Frame taken from opusObserver under the swipe-up key; the same ref
        /// is read by ApplyVoiceTransition.
        /// </summary>
        internal sealed class SwipeUpViewRefBinder : FSharpFunc<Fabulous.ViewRef<global::Xamarin.Forms.Frame>, Unit>
        {
            public AttributesBuilder attribBuilder;

            internal SwipeUpViewRefBinder(AttributesBuilder attribBuilder)
            {
                this.attribBuilder = attribBuilder;
            }

            public override Unit Invoke(Fabulous.ViewRef<global::Xamarin.Forms.Frame> value)
            {
                attribBuilder.Add<Fabulous.ViewRef<global::Xamarin.Forms.Frame>>(Fabulous.Messenger.RecordingVoice.RecordingVoiceViewExtensions.AttributeKeys.SwipeUpViewRef, value);
                return null;
            }
        }

        /// <summary>
        /// Binds the ref of the Label taken from ringAnim under the swipe-left key; the same ref is
        /// read by ApplyVoiceTransition.
        /// </summary>
        internal sealed class SwipeLeftViewRefBinder : FSharpFunc<Fabulous.ViewRef<global::Xamarin.Forms.Label>, Unit>
        {
            public AttributesBuilder attribBuilder;

            internal SwipeLeftViewRefBinder(AttributesBuilder attribBuilder)
            {
                this.attribBuilder = attribBuilder;
            }

            public override Unit Invoke(Fabulous.ViewRef<global::Xamarin.Forms.Label> value)
            {
                attribBuilder.Add<Fabulous.ViewRef<global::Xamarin.Forms.Label>>(Fabulous.Messenger.RecordingVoice.RecordingVoiceViewExtensions.AttributeKeys.SwipeLeftViewRef, value);
                return null;
            }
        }

        /// <summary>
        /// Creates the RecordingVoiceView control when Fabulous first mounts the microphone
        /// element.
        /// </summary>
        internal sealed class RecordingVoiceViewFactory : FSharpFunc<Unit, Messenger.Xamarin.RecordingVoice.RecordingVoiceView>
        {
            internal RecordingVoiceViewFactory()
            {
            }

            public override Messenger.Xamarin.RecordingVoice.RecordingVoiceView Invoke(Unit unitVar)
            {
                return new Messenger.Xamarin.RecordingVoice.RecordingVoiceView();
            }
        }

        internal sealed partial class RecordingVoiceViewUpdater : OptimizedClosures.FSharpFunc<FSharpValueOption<ViewElement>, ViewElement, Messenger.Xamarin.RecordingVoice.RecordingVoiceView, Unit>
        {
            internal RecordingVoiceViewUpdater()
            {
            }

            /// <summary>
            /// Passes the previous element, the current element and the live view to
            /// UpdateRecordingVoiceView, which applies the attributes bound above.
            /// </summary>
            public override Unit Invoke(FSharpValueOption<ViewElement> prev, ViewElement curr, Messenger.Xamarin.RecordingVoice.RecordingVoiceView target)
            {
                Fabulous.Messenger.RecordingVoice.RecordingVoiceViewExtensions.UpdateRecordingVoiceView(prev, curr, target);
                return null;
            }
        }

        /// <summary>
        /// Keyed updater that ignores every argument, for any target type; CreateGenericNoOpUpdater
        /// returns a new one on each call.
        /// </summary>
        internal sealed class GenericNoOpUpdater<TTarget> : OptimizedClosures.FSharpFunc<int, FSharpValueOption<ViewElement>, ViewElement, TTarget, Unit>
        {
            internal GenericNoOpUpdater()
            {
            }

            public override Unit Invoke(int key, FSharpValueOption<ViewElement> prev, ViewElement curr, TTarget target)
            {
                return null;
            }
        }

        /// <summary>
        /// Reads the action stored in the editor's ResignFirstResponderProperty and invokes it; the
        /// property is expected to hold an Action, and a null value would throw.
        /// </summary>
        internal sealed class ResignResponderIos : FSharpFunc<Messenger.Xamarin.TextEditor.TextEditorView, Unit>
        {
            internal ResignResponderIos()
            {
            }

            public override Unit Invoke(Messenger.Xamarin.TextEditor.TextEditorView editor)
            {
                ((Action)editor.GetValue(Messenger.Xamarin.TextEditor.TextEditorModule.ResignFirstResponderProperty)).Invoke();
                return null;
            }
        }

        /// <summary>
        /// Reads the action stored in HideInputKeyboardProperty and invokes it only when it is not
        /// null, so an editor without one is skipped.
        /// </summary>
        internal sealed class HideKeyboardAndroid : FSharpFunc<Messenger.Xamarin.TextEditor.TextEditorView, Unit>
        {
            internal HideKeyboardAndroid()
            {
            }

            public override Unit Invoke(Messenger.Xamarin.TextEditor.TextEditorView editor)
            {
                ((Action)editor.GetValue(Messenger.Xamarin.TextEditor.TextEditorModule.HideInputKeyboardProperty))?.Invoke();
                return null;
            }
        }

        /// <summary>
        /// Tap handler for the sticker icon: it closes the keyboard for the platform in use, then
        /// dispatches ToggleStickersBottomPanel.
        /// </summary>
        internal sealed class StickerToggleHandler : FSharpFunc<Unit, Unit>
        {
            public FSharpFunc<Message, Unit> dispatch;
            public Fabulous.ViewRef<Messenger.Xamarin.TextEditor.TextEditorView> inputRef;

            internal StickerToggleHandler(FSharpFunc<Message, Unit> dispatch, Fabulous.ViewRef<Messenger.Xamarin.TextEditor.TextEditorView> inputRef)
            {
                this.dispatch = dispatch;
                this.inputRef = inputRef;
            }

            public override Unit Invoke(Unit unitVar)
            {
                // The two platform checks are independent ifs; if inputRef has no live editor,
                // Iterate skips the keyboard step and the toggle still runs.
                if (Runtime.isiOS)
                {
                    OptionModule.Iterate<Messenger.Xamarin.TextEditor.TextEditorView>(new Commands.ResignResponderIos(), inputRef.TryValue);
                }
                if (Runtime.isAndroid)
                {
                    OptionModule.Iterate<Messenger.Xamarin.TextEditor.TextEditorView>(new Commands.HideKeyboardAndroid(), inputRef.TryValue);
                }
                // The toggle is dispatched after the keyboard call, whether or not an editor was
                // found.
                return dispatch.Invoke(Message.ToggleStickersBottomPanel);
            }
        }

        /// <summary>
        /// Same as ResignResponderIos, used by the no-expand handler; it is also expected to find
        /// an Action in the property.
        /// </summary>
        internal sealed class ResignResponderIosNoExpand : FSharpFunc<Messenger.Xamarin.TextEditor.TextEditorView, Unit>
        {
            internal ResignResponderIosNoExpand()
            {
            }

            public override Unit Invoke(Messenger.Xamarin.TextEditor.TextEditorView editor)
            {
                ((Action)editor.GetValue(Messenger.Xamarin.TextEditor.TextEditorModule.ResignFirstResponderProperty)).Invoke();
                return null;
            }
        }

        /// <summary>
        /// Same as HideKeyboardAndroid, used by the no-expand handler; a null action is skipped.
        /// </summary>
        internal sealed class HideKeyboardAndroidNoExpand : FSharpFunc<Messenger.Xamarin.TextEditor.TextEditorView, Unit>
        {
            internal HideKeyboardAndroidNoExpand()
            {
            }

            public override Unit Invoke(Messenger.Xamarin.TextEditor.TextEditorView editor)
            {
                ((Action)editor.GetValue(Messenger.Xamarin.TextEditor.TextEditorModule.HideInputKeyboardProperty))?.Invoke();
                return null;
            }
        }

        /// <summary>
        /// Same as StickerToggleHandler but built by stickersNoExpand; it closes the keyboard the
        /// same way before the same toggle.
        /// </summary>
        internal sealed class StickerToggleNoExpandHandler : FSharpFunc<Unit, Unit>
        {
            public FSharpFunc<Message, Unit> dispatch;
            public Fabulous.ViewRef<Messenger.Xamarin.TextEditor.TextEditorView> inputRef;

            internal StickerToggleNoExpandHandler(FSharpFunc<Message, Unit> dispatch, Fabulous.ViewRef<Messenger.Xamarin.TextEditor.TextEditorView> inputRef)
            {
                this.dispatch = dispatch;
                this.inputRef = inputRef;
            }

            public override Unit Invoke(Unit unitVar)
            {
                if (Runtime.isiOS)
                {
                    OptionModule.Iterate<Messenger.Xamarin.TextEditor.TextEditorView>(new Commands.ResignResponderIosNoExpand(), inputRef.TryValue);
                }
                if (Runtime.isAndroid)
                {
                    OptionModule.Iterate<Messenger.Xamarin.TextEditor.TextEditorView>(new Commands.HideKeyboardAndroidNoExpand(), inputRef.TryValue);
                }
                return dispatch.Invoke(Message.ToggleStickersBottomPanel);
            }
        }

        internal sealed partial class StickerDispatchHandler : FSharpFunc<Unit, Unit>
        {
            /// <summary>
            /// Handler that dispatches ToggleStickersBottomPanel without touching any editor or
            /// keyboard.
            /// </summary>
            public FSharpFunc<Message, Unit> dispatch;

            internal StickerDispatchHandler(FSharpFunc<Message, Unit> dispatch)
            {
                this.dispatch = dispatch;
            }

            /// <summary>
            /// Returns whatever dispatch returns for the toggle message.
            /// </summary>
            public override Unit Invoke(Unit _) => dispatch.Invoke(Message.ToggleStickersBottomPanel);
        }

        internal sealed partial class IconViewFactory : FSharpFunc<FSharpOption<Fabulous.ViewRef<global::Xamarin.Forms.ContentView>>, ViewElement>
        {
            /// <summary>
            /// Holds the padding, glyph, font family and tap handler, so that a view ref supplied
            /// later is enough to build the icon.
            /// </summary>
            public global::Xamarin.Forms.Thickness padding;
            public string IconGlyph;
            public string IconFamily;
            public FSharpFunc<Unit, Unit> OnTapped;

            internal IconViewFactory(global::Xamarin.Forms.Thickness padding, string glyph, string family, FSharpFunc<Unit, Unit> onTapped)
            {
                this.padding = padding;
                IconGlyph = glyph;
                IconFamily = family;
                OnTapped = onTapped;
            }

            /// <summary>
            /// Builds the icon through Views.icon with its first flag false, passing the ref option
            /// straight through; None passes no ref.
            /// </summary>
            public override ViewElement Invoke(FSharpOption<Fabulous.ViewRef<global::Xamarin.Forms.ContentView>> reference) => Views.icon(false, padding, IconGlyph, IconFamily, OnTapped, reference);
        }
    }
}
