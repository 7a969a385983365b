/*
 * Supplies the small function objects that a Fabulous view hands to its view elements. There are
 * four kinds: factories that build a fresh Xamarin.Forms control, updaters that bring a control in
 * line with the current ViewElement, attached-property updaters that handle a child's properties
 * inside its parent, and actions that send a message through dispatch. Each updater forwards to
 * the matching Fabulous.XamarinForms.ViewBuilders routine, and several classes repeat the same
 * body for different controls. Only the action classes hold state: a captured dispatch function
 * and, for the profile action, a model. Unit has no runtime value, so the Invoke methods that
 * return Unit return null or whatever dispatch returns.
 */
using System;
using Fabulous;
using Microsoft.FSharp.Core;
using Xamarin.Forms;

namespace Messenger.StartPage
{
    public static partial class StartPage
    {
        [Serializable]
        internal sealed class AbsoluteLayoutUpdater2 : OptimizedClosures.FSharpFunc<FSharpValueOption<ViewElement>, ViewElement, AbsoluteLayout, Unit>
        {
            /// <summary>
            /// prev carries the element last applied to target when there is one, and curr is the
            /// element to apply now.
            /// </summary>
            public override Unit Invoke(FSharpValueOption<ViewElement> prev, ViewElement curr, AbsoluteLayout target)
            {
                // The cast always succeeds because AbsoluteLayout derives from Layout<View>, so
                // the generic layout routine can update the children as ordinary views.
                Fabulous.XamarinForms.ViewBuilders.UpdateLayoutOfT<global::Xamarin.Forms.View>(prev, curr, (Layout<global::Xamarin.Forms.View>)target);
                // Null is the runtime form of Unit, here and in every other Invoke below that
                // returns Unit.
                return null;
            }
        }

        [Serializable]
        internal sealed class AbsoluteLayoutAttachedPropertiesUpdater : OptimizedClosures.FSharpFunc<int, FSharpValueOption<ViewElement>, ViewElement, object, Unit>
        {
            /// <summary>
            /// The key and both elements are passed on unchanged, and target arrives untyped as
            /// object.
            /// </summary>
            public override Unit Invoke(int key, FSharpValueOption<ViewElement> prev, ViewElement curr, object target)
            {
                // The shared routine decides from the key which AbsoluteLayout attached properties
                // to write on target.
                Fabulous.XamarinForms.ViewBuilders.UpdateAbsoluteLayoutAttachedProperties(key, prev, curr, target);
                return null;
            }
        }

        [Serializable]
        internal sealed class NextProfileAction : FSharpFunc<Unit, Unit>
        {
            /// <summary>
            /// The model is stored when the action is built, so a later Invoke uses this snapshot
            /// rather than any newer model.
            /// </summary>
            public Models.Model model;
            public FSharpFunc<Models.Message, Unit> dispatch;

            internal NextProfileAction(Models.Model model, FSharpFunc<Models.Message, Unit> dispatch)
            {
                this.model = model;
                this.dispatch = dispatch;
            }

            /// <summary>
            /// The Unit argument is ignored; the whole effect comes from Profile.next with the
            /// stored model and dispatch.
            /// </summary>
            public override Unit Invoke(Unit _arg1)
            {
                Profile.next(model, dispatch);
                return null;
            }
        }

        [Serializable]
        internal sealed class SetPasswordMessageAndCheckAction : FSharpFunc<Unit, Unit>
        {
            public FSharpFunc<Models.Message, Unit> dispatch;

            internal SetPasswordMessageAndCheckAction(FSharpFunc<Models.Message, Unit> dispatch)
            {
                this.dispatch = dispatch;
            }

            /// <summary>
            /// Two messages are sent in a fixed order, so the status text is dispatched before
            /// CheckPassword.
            /// </summary>
            public override Unit Invoke(Unit unitVar0)
            {
                // The status text is read from the localized resource on every Invoke rather than
                // once at construction.
                string message = global::Localization.Resources.PasswordPage_Message;
                // Some wraps the text, so the status is always set to a value here and never
                // cleared.
                dispatch.Invoke(Models.Message.NewSetPasswordStatus(FSharpOption<string>.Some(message)));
                // The result of the second dispatch becomes the result of Invoke.
                return dispatch.Invoke(Models.Message.CheckPassword);
            }
        }

        [Serializable]
        internal sealed class IdentityViewElementOption : FSharpFunc<FSharpOption<ViewElement>, FSharpOption<ViewElement>>
        {
            /// <summary>
            /// The option is returned as it is, None included, for places that need an
            /// option-to-option mapping but no change.
            /// </summary>
            public override FSharpOption<ViewElement> Invoke(FSharpOption<ViewElement> x)
            {
                return x;
            }
        }

        [Serializable]
        internal sealed class AbsoluteLayoutFactory3 : FSharpFunc<Unit, AbsoluteLayout>
        {
            /// <summary>
            /// Every call returns a separate, empty AbsoluteLayout, and nothing from the
            /// ViewElement is applied here.
            /// </summary>
            public override AbsoluteLayout Invoke(Unit unitVar)
            {
                return new AbsoluteLayout();
            }
        }

        [Serializable]
        internal sealed class AbsoluteLayoutViewUpdater : OptimizedClosures.FSharpFunc<FSharpValueOption<ViewElement>, ViewElement, AbsoluteLayout, Unit>
        {
            public override Unit Invoke(FSharpValueOption<ViewElement> prev, ViewElement curr, AbsoluteLayout target)
            {
                // This is the same update as AbsoluteLayoutUpdater2 and AbsoluteLayoutUpdater: the
                // target is viewed as a Layout<View> and passed to UpdateLayoutOfT.
                Fabulous.XamarinForms.ViewBuilders.UpdateLayoutOfT<global::Xamarin.Forms.View>(prev, curr, (Layout<global::Xamarin.Forms.View>)target);
                return null;
            }
        }

        [Serializable]
        internal sealed class AbsoluteLayoutAttachedPropertiesUpdaterAlt : OptimizedClosures.FSharpFunc<int, FSharpValueOption<ViewElement>, ViewElement, object, Unit>
        {
            /// <summary>
            /// This has the same body as AbsoluteLayoutAttachedPropertiesUpdater and
            /// AbsoluteLayoutReconciler.
            /// </summary>
            public override Unit Invoke(int key, FSharpValueOption<ViewElement> prev, ViewElement curr, object target)
            {
                Fabulous.XamarinForms.ViewBuilders.UpdateAbsoluteLayoutAttachedProperties(key, prev, curr, target);
                return null;
            }
        }

        [Serializable]
        internal sealed class DispatchCommand : FSharpFunc<Unit, Unit>
        {
            /// <summary>
            /// The dispatch function is captured at construction and used for every later
            /// invocation.
            /// </summary>
            public FSharpFunc<Models.Message, Unit> dispatch;

            internal DispatchCommand(FSharpFunc<Models.Message, Unit> dispatch)
            {
                this.dispatch = dispatch;
            }

            public override Unit Invoke(Unit unitVar0)
            {
                // Each invocation sends ShowDeveloperSettings and returns whatever dispatch
                // returns; the argument is ignored.
                return dispatch.Invoke(Models.Message.ShowDeveloperSettings);
            }
        }

        [Serializable]
        internal sealed class TapGestureRecognizerFactory : FSharpFunc<Unit, TapGestureRecognizer>
        {
            public override TapGestureRecognizer Invoke(Unit unitVar)
            {
                // The recognizer starts with default settings, and nothing from the ViewElement is
                // applied here.
                return new TapGestureRecognizer();
            }
        }

        [Serializable]
        internal sealed class TapGestureRecognizerUpdater : OptimizedClosures.FSharpFunc<FSharpValueOption<ViewElement>, ViewElement, TapGestureRecognizer, Unit>
        {
            public override Unit Invoke(FSharpValueOption<ViewElement> prev, ViewElement curr, TapGestureRecognizer target)
            {
                // curr is applied to target, with prev available so the routine can compare it
                // against the earlier element.
                Fabulous.XamarinForms.ViewBuilders.UpdateTapGestureRecognizer(prev, curr, target);
                return null;
            }
        }

        [Serializable]
        internal sealed class TapGestureRecognizerReconciler : OptimizedClosures.FSharpFunc<int, FSharpValueOption<ViewElement>, ViewElement, object, Unit>
        {
            public override Unit Invoke(int key, FSharpValueOption<ViewElement> prev, ViewElement curr, object target)
            {
                // Nothing is done for any key or elements, so no attached properties are ever
                // written for this recognizer.
                return null;
            }
        }

        [Serializable]
        internal sealed class AbsoluteLayoutFactory : FSharpFunc<Unit, AbsoluteLayout>
        {
            public override AbsoluteLayout Invoke(Unit unitVar)
            {
                // This matches AbsoluteLayoutFactory3: each call returns a new, empty layout.
                return new AbsoluteLayout();
            }
        }

        [Serializable]
        internal sealed class AbsoluteLayoutUpdater : OptimizedClosures.FSharpFunc<FSharpValueOption<ViewElement>, ViewElement, AbsoluteLayout, Unit>
        {
            public override Unit Invoke(FSharpValueOption<ViewElement> prev, ViewElement curr, AbsoluteLayout target)
            {
                // The cast always holds for an AbsoluteLayout, so the generic layout update covers
                // its children.
                Fabulous.XamarinForms.ViewBuilders.UpdateLayoutOfT<global::Xamarin.Forms.View>(prev, curr, (Layout<global::Xamarin.Forms.View>)target);
                return null;
            }
        }

        [Serializable]
        internal sealed class AbsoluteLayoutReconciler : OptimizedClosures.FSharpFunc<int, FSharpValueOption<ViewElement>, ViewElement, object, Unit>
        {
            public override Unit Invoke(int key, FSharpValueOption<ViewElement> prev, ViewElement curr, object target)
            {
                // Key, elements and target are forwarded unchanged to the AbsoluteLayout
                // attached-property routine.
                Fabulous.XamarinForms.ViewBuilders.UpdateAbsoluteLayoutAttachedProperties(key, prev, curr, target);
                return null;
            }
        }

        [Serializable]
        internal sealed class HeaderLabelFactory : FSharpFunc<Unit, Label>
        {
            public override Label Invoke(Unit unitVar)
            {
                // A bare Label is returned; its text and styling come only from the updater.
                return new Label();
            }
        }

        [Serializable]
        internal sealed class HeaderLabelUpdater : OptimizedClosures.FSharpFunc<FSharpValueOption<ViewElement>, ViewElement, Label, Unit>
        {
            public override Unit Invoke(FSharpValueOption<ViewElement> prev, ViewElement curr, Label target)
            {
                // UpdateLabel writes the properties described by curr onto the existing Label, so
                // the control is reused rather than rebuilt.
                Fabulous.XamarinForms.ViewBuilders.UpdateLabel(prev, curr, target);
                return null;
            }
        }

        [Serializable]
        internal sealed class HeaderLabelReconciler : OptimizedClosures.FSharpFunc<int, FSharpValueOption<ViewElement>, ViewElement, object, Unit>
        {
            public override Unit Invoke(int key, FSharpValueOption<ViewElement> prev, ViewElement curr, object target)
            {
                // Nothing is done, so no attached properties are written for this label whatever
                // key arrives.
                return null;
            }
        }

        [Serializable]
        internal sealed class DescriptionLabelFactory : FSharpFunc<Unit, Label>
        {
            public override Label Invoke(Unit unitVar)
            {
                // This is identical to HeaderLabelFactory: each call returns a new Label.
                return new Label();
            }
        }

        [Serializable]
        internal sealed class DescriptionLabelUpdater : OptimizedClosures.FSharpFunc<FSharpValueOption<ViewElement>, ViewElement, Label, Unit>
        {
            public override Unit Invoke(FSharpValueOption<ViewElement> prev, ViewElement curr, Label target)
            {
                // This has the same body as HeaderLabelUpdater; only the class differs.
                Fabulous.XamarinForms.ViewBuilders.UpdateLabel(prev, curr, target);
                return null;
            }
        }

        [Serializable]
        internal sealed class DescriptionLabelReconciler : OptimizedClosures.FSharpFunc<int, FSharpValueOption<ViewElement>, ViewElement, object, Unit>
        {
            public override Unit Invoke(int key, FSharpValueOption<ViewElement> prev, ViewElement curr, object target)
            {
                // Nothing is done, so this label never receives attached properties from its
                // element.
                return null;
            }
        }

        [Serializable]
        internal sealed class CardGridFactory : FSharpFunc<Unit, Grid>
        {
            public override Grid Invoke(Unit unitVar)
            {
                // Each call returns an empty Grid with no rows, columns or children until an
                // updater runs.
                return new Grid();
            }
        }

        [Serializable]
        internal sealed class CardGridUpdater : OptimizedClosures.FSharpFunc<FSharpValueOption<ViewElement>, ViewElement, Grid, Unit>
        {
            public override Unit Invoke(FSharpValueOption<ViewElement> prev, ViewElement curr, Grid target)
            {
                // UpdateGrid applies curr to the Grid, including its children, with prev available
                // for comparison.
                Fabulous.XamarinForms.ViewBuilders.UpdateGrid(prev, curr, target);
                return null;
            }
        }

        [Serializable]
        internal sealed class CardGridReconciler : OptimizedClosures.FSharpFunc<int, FSharpValueOption<ViewElement>, ViewElement, object, Unit>
        {
            public override Unit Invoke(int key, FSharpValueOption<ViewElement> prev, ViewElement curr, object target)
            {
                // Unlike the label and gesture no-ops, this forwards to
                // UpdateGridAttachedProperties, so a child's Grid attached properties follow curr.
                Fabulous.XamarinForms.ViewBuilders.UpdateGridAttachedProperties(key, prev, curr, target);
                return null;
            }
        }

        [Serializable]
        internal sealed class BackNavigationAction : FSharpFunc<Unit, Unit>
        {
            /// <summary>
            /// The dispatch function is captured once and used for every invocation.
            /// </summary>
            public FSharpFunc<Models.Message, Unit> dispatch;

            internal BackNavigationAction(FSharpFunc<Models.Message, Unit> dispatch)
            {
                this.dispatch = dispatch;
            }

            public override Unit Invoke(Unit unitVar0)
            {
                // Back is sent on each invocation and dispatch's result is returned; the Unit
                // argument is ignored.
                return dispatch.Invoke(Models.Message.Back);
            }
        }

        [Serializable]
        internal sealed class TapGestureRecognizerFactoryAlt : FSharpFunc<Unit, TapGestureRecognizer>
        {
            public override TapGestureRecognizer Invoke(Unit unitVar)
            {
                // This is identical to TapGestureRecognizerFactory: each call returns a new
                // recognizer with default settings.
                return new TapGestureRecognizer();
            }
        }

        [Serializable]
        internal sealed class TapGestureRecognizerUpdaterAlt : OptimizedClosures.FSharpFunc<FSharpValueOption<ViewElement>, ViewElement, TapGestureRecognizer, Unit>
        {
            public override Unit Invoke(FSharpValueOption<ViewElement> prev, ViewElement curr, TapGestureRecognizer target)
            {
                // This has the same body as TapGestureRecognizerUpdater.
                Fabulous.XamarinForms.ViewBuilders.UpdateTapGestureRecognizer(prev, curr, target);
                return null;
            }
        }

        [Serializable]
        internal sealed class NoOpTapGestureAttachedPropertiesUpdater : OptimizedClosures.FSharpFunc<int, FSharpValueOption<ViewElement>, ViewElement, object, Unit>
        {
            public override Unit Invoke(int key, FSharpValueOption<ViewElement> prev, ViewElement curr, object target)
            {
                // Nothing is done for any key, matching TapGestureRecognizerReconciler.
                return null;
            }
        }

        [Serializable]
        internal sealed class FontSizeValueFromDouble : FSharpFunc<double, Fabulous.XamarinForms.InputTypes.FontSize.Value>
        {
            public override Fabulous.XamarinForms.InputTypes.FontSize.Value Invoke(double value)
            {
                // The double is wrapped in the Size case unchanged; for example, 14.0 becomes
                // FontSize.Value.Size 14.0. No range check is made, so zero or negative values
                // pass through.
                return Fabulous.XamarinForms.InputTypes.FontSize.Value.NewSize(value);
            }
        }

        [Serializable]
        internal sealed class LabelFactorySecond : FSharpFunc<Unit, Label>
        {
            public override Label Invoke(Unit unitVar)
            {
                // Each call returns a new, bare Label.
                return new Label();
            }
        }

        [Serializable]
        internal sealed class LabelUpdaterSecond : OptimizedClosures.FSharpFunc<FSharpValueOption<ViewElement>, ViewElement, Label, Unit>
        {
            public override Unit Invoke(FSharpValueOption<ViewElement> prev, ViewElement curr, Label target)
            {
                // Each Invoke forwards to UpdateLabel, the same routine the header and description
                // label updaters call.
                Fabulous.XamarinForms.ViewBuilders.UpdateLabel(prev, curr, target);
                return null;
            }
        }

        [Serializable]
        internal sealed class NoOpLabelAttachedPropertiesUpdaterSecond : OptimizedClosures.FSharpFunc<int, FSharpValueOption<ViewElement>, ViewElement, object, Unit>
        {
            public override Unit Invoke(int key, FSharpValueOption<ViewElement> prev, ViewElement curr, object target)
            {
                // Nothing is done, so this label's element never writes attached properties.
                return null;
            }
        }

        [Serializable]
        internal sealed class ContentViewFirstResponderEnabler : FSharpFunc<object, Unit>
        {
            public override Unit Invoke(object target)
            {
                // The cast throws InvalidCastException if target is any type other than a
                // ContentView.
                ContentView contentView = (ContentView)target;
                // This iOS-specific attached setting lets the view become first responder, and it
                // is set to true on every call regardless of its current value.
                global::Xamarin.Forms.PlatformConfiguration.iOSSpecific.VisualElement.SetCanBecomeFirstResponder(contentView, true);
                return null;
            }
        }

        [Serializable]
        internal sealed class ContentViewFactory : FSharpFunc<Unit, ContentView>
        {
            public override ContentView Invoke(Unit unitVar)
            {
                // Each call returns an empty ContentView whose content is set only by the updater.
                return new ContentView();
            }
        }

        [Serializable]
        internal sealed class ContentViewUpdater : OptimizedClosures.FSharpFunc<FSharpValueOption<ViewElement>, ViewElement, ContentView, Unit>
        {
            public override Unit Invoke(FSharpValueOption<ViewElement> prev, ViewElement curr, ContentView target)
            {
                // UpdateContentView applies curr, including its single content element, to target.
                Fabulous.XamarinForms.ViewBuilders.UpdateContentView(prev, curr, target);
                return null;
            }
        }

        [Serializable]
        internal sealed class NoOpContentViewAttachedPropertiesUpdater : OptimizedClosures.FSharpFunc<int, FSharpValueOption<ViewElement>, ViewElement, object, Unit>
        {
            public override Unit Invoke(int key, FSharpValueOption<ViewElement> prev, ViewElement curr, object target)
            {
                // Nothing is done, so no attached properties are written for this ContentView.
                return null;
            }
        }

        [Serializable]
        internal sealed class LabelFactoryThird : FSharpFunc<Unit, Label>
        {
            public override Label Invoke(Unit unitVar)
            {
                // Each call returns a new Label, the same as the other label factories.
                return new Label();
            }
        }

        [Serializable]
        internal sealed class LabelUpdaterThird : OptimizedClosures.FSharpFunc<FSharpValueOption<ViewElement>, ViewElement, Label, Unit>
        {
            public override Unit Invoke(FSharpValueOption<ViewElement> prev, ViewElement curr, Label target)
            {
                // Each Invoke forwards to UpdateLabel with prev, curr and target unchanged.
                Fabulous.XamarinForms.ViewBuilders.UpdateLabel(prev, curr, target);
                return null;
            }
        }

        [Serializable]
        internal sealed class NoOpLabelAttachedPropertiesUpdaterThird : OptimizedClosures.FSharpFunc<int, FSharpValueOption<ViewElement>, ViewElement, object, Unit>
        {
            public override Unit Invoke(int key, FSharpValueOption<ViewElement> prev, ViewElement curr, object target)
            {
                // Nothing is done, so this label receives no attached properties.
                return null;
            }
        }

        [Serializable]
        internal sealed class GridFactoryAlt : FSharpFunc<Unit, Grid>
        {
            public override Grid Invoke(Unit unitVar)
            {
                // Each call returns a new, empty Grid, the same as CardGridFactory.
                return new Grid();
            }
        }

        [Serializable]
        internal sealed class GridUpdaterAlt : OptimizedClosures.FSharpFunc<FSharpValueOption<ViewElement>, ViewElement, Grid, Unit>
        {
            public override Unit Invoke(FSharpValueOption<ViewElement> prev, ViewElement curr, Grid target)
            {
                // This has the same body as CardGridUpdater: each Invoke forwards to UpdateGrid.
                Fabulous.XamarinForms.ViewBuilders.UpdateGrid(prev, curr, target);
                return null;
            }
        }

        [Serializable]
        internal sealed partial class GridAttachedKeyedUpdater : OptimizedClosures.FSharpFunc<int, FSharpValueOption<ViewElement>, ViewElement, object, Unit>
        {
            /// <summary>
            /// The constructor takes no arguments and assigns nothing, unlike the action classes,
            /// which store dispatch in fields.
            /// </summary>
            internal GridAttachedKeyedUpdater()
            {
            }
        }
    }
}
