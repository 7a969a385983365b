/*
 * Supplies the small function objects that build and configure the views of the create-channel
 * page. Factories create a fresh Xamarin.Forms control. Updaters pass the previous element (when
 * there is one), the current ViewElement and that control to a ViewBuilders update method. Keyed
 * updaters take an extra int key and an untyped target. Two closures capture the page's dispatch
 * function and send a fixed Message when invoked. The rest each capture an AttributesBuilder and
 * add one PancakeView attribute to it under a fixed key.
 */
using Fabulous;
using Fabulous.XamarinForms;
using Microsoft.FSharp.Core;
using Xamarin.Forms;
using Xamarin.Forms.PancakeView;
using GradientStopCollection = Xamarin.Forms.PancakeView.GradientStopCollection;

namespace Messenger
{
    public static partial class CreateChannelPage
    {
        internal sealed partial class CreateLabelFactory : FSharpFunc<Unit, Label>
        {
            public override Label Invoke(Unit unitVar)
            {
                return new Label();
            }
        }

        /// <summary>
        /// Brings a Label in line with a view element by forwarding to ViewBuilders.UpdateLabel.
        /// prev is a value option, so it can be empty when there is no earlier element to compare
        /// against; curr is the element to apply.
        /// </summary>
        internal sealed class LabelUpdater2 : OptimizedClosures.FSharpFunc<FSharpValueOption<ViewElement>, ViewElement, Label, Unit>
        {
            internal LabelUpdater2()
            {
            }

            public override Unit Invoke(FSharpValueOption<ViewElement> prev, ViewElement curr, Label target)
            {
                ViewBuilders.UpdateLabel(prev, curr, target);
                // F# represents unit as null at runtime, so returning null gives callers typed to
                // Unit the unit value.
                return null;
            }
        }

        /// <summary>
        /// Has the shape of an attached-property updater (int key, previous and current element,
        /// untyped target) but ignores every argument. Supplying it where such an updater is
        /// expected therefore leaves the target unchanged.
        /// </summary>
        internal sealed class KeyedLabelNoOp : OptimizedClosures.FSharpFunc<int, FSharpValueOption<ViewElement>, ViewElement, object, Unit>
        {
            internal KeyedLabelNoOp()
            {
            }

            public override Unit Invoke(int key, FSharpValueOption<ViewElement> prev, ViewElement curr, object target)
            {
                return null;
            }
        }

        /// <summary>
        /// Behaves like CreateLabelFactory: each call returns a distinct new Label, so two elements
        /// never share one instance through this factory.
        /// </summary>
        internal sealed class LabelInstanceFactory : FSharpFunc<Unit, Label>
        {
            internal LabelInstanceFactory()
            {
            }

            public override Label Invoke(Unit unitVar)
            {
                return new Label();
            }
        }

        /// <summary>
        /// Same forwarding as LabelUpdater2: the argument order prev, curr, target is kept exactly
        /// as UpdateLabel takes it.
        /// </summary>
        internal sealed class LabelViewUpdater : OptimizedClosures.FSharpFunc<FSharpValueOption<ViewElement>, ViewElement, Label, Unit>
        {
            internal LabelViewUpdater()
            {
            }

            public override Unit Invoke(FSharpValueOption<ViewElement> prev, ViewElement curr, Label target)
            {
                ViewBuilders.UpdateLabel(prev, curr, target);
                return null;
            }
        }

        /// <summary>
        /// Does nothing and returns unit, whatever key or elements it receives.
        /// </summary>
        internal sealed class KeyedLabelPlaceholder : OptimizedClosures.FSharpFunc<int, FSharpValueOption<ViewElement>, ViewElement, object, Unit>
        {
            internal KeyedLabelPlaceholder()
            {
            }

            public override Unit Invoke(int key, FSharpValueOption<ViewElement> prev, ViewElement curr, object target)
            {
                return null;
            }
        }

        /// <summary>
        /// Creates a StackLayout with default properties; its children and layout values are not
        /// set here.
        /// </summary>
        internal sealed class StackLayoutFactory3 : FSharpFunc<Unit, StackLayout>
        {
            internal StackLayoutFactory3()
            {
            }

            public override StackLayout Invoke(Unit unitVar)
            {
                return new StackLayout();
            }
        }

        /// <summary>
        /// Forwards to ViewBuilders.UpdateStackLayout. When prev is empty, the builder has only
        /// curr to work from.
        /// </summary>
        internal sealed class StackLayoutUpdater3 : OptimizedClosures.FSharpFunc<FSharpValueOption<ViewElement>, ViewElement, StackLayout, Unit>
        {
            internal StackLayoutUpdater3()
            {
            }

            public override Unit Invoke(FSharpValueOption<ViewElement> prev, ViewElement curr, StackLayout target)
            {
                ViewBuilders.UpdateStackLayout(prev, curr, target);
                return null;
            }
        }

        /// <summary>
        /// Keyed no-op for the StackLayout: ignores its arguments, so no attached properties are
        /// applied through it.
        /// </summary>
        internal sealed class KeyedStackNoOp : OptimizedClosures.FSharpFunc<int, FSharpValueOption<ViewElement>, ViewElement, object, Unit>
        {
            internal KeyedStackNoOp()
            {
            }

            public override Unit Invoke(int key, FSharpValueOption<ViewElement> prev, ViewElement curr, object target)
            {
                return null;
            }
        }

        /// <summary>
        /// Creates a BoxView with default properties on each call.
        /// </summary>
        internal sealed class BoxViewFactory2 : FSharpFunc<Unit, BoxView>
        {
            internal BoxViewFactory2()
            {
            }

            public override BoxView Invoke(Unit unitVar)
            {
                return new BoxView();
            }
        }

        /// <summary>
        /// Forwards to ViewBuilders.UpdateBoxView with the previous element option, the current
        /// element and the BoxView to change.
        /// </summary>
        internal sealed class BoxViewUpdater2 : OptimizedClosures.FSharpFunc<FSharpValueOption<ViewElement>, ViewElement, BoxView, Unit>
        {
            internal BoxViewUpdater2()
            {
            }

            public override Unit Invoke(FSharpValueOption<ViewElement> prev, ViewElement curr, BoxView target)
            {
                ViewBuilders.UpdateBoxView(prev, curr, target);
                return null;
            }
        }

        /// <summary>
        /// Keyed no-op for the BoxView; every argument is ignored.
        /// </summary>
        internal sealed class KeyedBoxNoOp : OptimizedClosures.FSharpFunc<int, FSharpValueOption<ViewElement>, ViewElement, object, Unit>
        {
            internal KeyedBoxNoOp()
            {
            }

            public override Unit Invoke(int key, FSharpValueOption<ViewElement> prev, ViewElement curr, object target)
            {
                return null;
            }
        }

        /// <summary>
        /// Captures the page's dispatch function. When invoked with unit, it sends a message that
        /// changes the step to Steps.CreateChannel.
        /// </summary>
        internal sealed class ChangeStepToCreateChannel : FSharpFunc<Unit, Unit>
        {
            /// <summary>
            /// Public and mutable, and read on every Invoke, so assigning a different function here
            /// redirects all later messages from this instance.
            /// </summary>
            public FSharpFunc<Message, Unit> dispatch;

            internal ChangeStepToCreateChannel(FSharpFunc<Message, Unit> dispatch)
            {
                this.dispatch = dispatch;
            }

            public override Unit Invoke(Unit _)
            {
                // A new ChangeStep message is built on every call, and whatever dispatch returns
                // is passed back as this closure's result.
                return dispatch.Invoke(Message.NewChangeStep(Steps.CreateChannel));
            }
        }

        /// <summary>
        /// Captures dispatch like ChangeStepToCreateChannel, but always sends Message.Return, which
        /// carries no data.
        /// </summary>
        internal sealed class DispatchReturn : FSharpFunc<Unit, Unit>
        {
            public FSharpFunc<Message, Unit> dispatch;

            internal DispatchReturn(FSharpFunc<Message, Unit> dispatch)
            {
                this.dispatch = dispatch;
            }

            public override Unit Invoke(Unit _)
            {
                // Message.Return is read as a case value, not built from arguments, so each
                // invocation dispatches the same message.
                return dispatch.Invoke(Message.Return);
            }
        }

        /// <summary>
        /// Creates an empty TapGestureRecognizer; its handler and tap count are left at their
        /// defaults here.
        /// </summary>
        internal sealed class TapRecognizerFactory2 : FSharpFunc<Unit, TapGestureRecognizer>
        {
            internal TapRecognizerFactory2()
            {
            }

            public override TapGestureRecognizer Invoke(Unit unitVar)
            {
                return new TapGestureRecognizer();
            }
        }

        /// <summary>
        /// Forwards to ViewBuilders.UpdateTapGestureRecognizer with the previous element option,
        /// the current element and the recognizer.
        /// </summary>
        internal sealed class TapRecognizerUpdater2 : OptimizedClosures.FSharpFunc<FSharpValueOption<ViewElement>, ViewElement, TapGestureRecognizer, Unit>
        {
            internal TapRecognizerUpdater2()
            {
            }

            public override Unit Invoke(FSharpValueOption<ViewElement> prev, ViewElement curr, TapGestureRecognizer target)
            {
                ViewBuilders.UpdateTapGestureRecognizer(prev, curr, target);
                return null;
            }
        }

        /// <summary>
        /// Keyed no-op for the tap recognizer: ignores its arguments and returns unit.
        /// </summary>
        internal sealed class KeyedTapRecognizerNoOp : OptimizedClosures.FSharpFunc<int, FSharpValueOption<ViewElement>, ViewElement, object, Unit>
        {
            internal KeyedTapRecognizerNoOp()
            {
            }

            public override Unit Invoke(int key, FSharpValueOption<ViewElement> prev, ViewElement curr, object target)
            {
                return null;
            }
        }

        /// <summary>
        /// Another Label factory with the same behavior as the others: a fresh Label with default
        /// properties on every call.
        /// </summary>
        internal sealed class CreateLabelInstance : FSharpFunc<Unit, Label>
        {
            internal CreateLabelInstance()
            {
            }

            public override Label Invoke(Unit unitVar)
            {
                return new Label();
            }
        }

        /// <summary>
        /// Forwards to ViewBuilders.UpdateLabel exactly as the other Label updaters do.
        /// </summary>
        internal sealed class LabelPropsUpdater : OptimizedClosures.FSharpFunc<FSharpValueOption<ViewElement>, ViewElement, Label, Unit>
        {
            internal LabelPropsUpdater()
            {
            }

            public override Unit Invoke(FSharpValueOption<ViewElement> prev, ViewElement curr, Label target)
            {
                ViewBuilders.UpdateLabel(prev, curr, target);
                return null;
            }
        }

        /// <summary>
        /// Keyed no-op paired with the Label closures above; it changes nothing.
        /// </summary>
        internal sealed class KeyedLabelNoOpB : OptimizedClosures.FSharpFunc<int, FSharpValueOption<ViewElement>, ViewElement, object, Unit>
        {
            internal KeyedLabelNoOpB()
            {
            }

            public override Unit Invoke(int key, FSharpValueOption<ViewElement> prev, ViewElement curr, object target)
            {
                return null;
            }
        }

        /// <summary>
        /// Creates a fresh StackLayout with default properties for each call.
        /// </summary>
        internal sealed class CreateStackLayout : FSharpFunc<Unit, StackLayout>
        {
            internal CreateStackLayout()
            {
            }

            public override StackLayout Invoke(Unit unitVar)
            {
                return new StackLayout();
            }
        }

        /// <summary>
        /// Forwards to ViewBuilders.UpdateStackLayout with prev, curr and target in that order.
        /// </summary>
        internal sealed class StackLayoutPropsUpdater : OptimizedClosures.FSharpFunc<FSharpValueOption<ViewElement>, ViewElement, StackLayout, Unit>
        {
            internal StackLayoutPropsUpdater()
            {
            }

            public override Unit Invoke(FSharpValueOption<ViewElement> prev, ViewElement curr, StackLayout target)
            {
                ViewBuilders.UpdateStackLayout(prev, curr, target);
                return null;
            }
        }

        /// <summary>
        /// Keyed no-op for this StackLayout, returning unit without touching its arguments.
        /// </summary>
        internal sealed class KeyedStackNoOpB : OptimizedClosures.FSharpFunc<int, FSharpValueOption<ViewElement>, ViewElement, object, Unit>
        {
            internal KeyedStackNoOpB()
            {
            }

            public override Unit Invoke(int key, FSharpValueOption<ViewElement> prev, ViewElement curr, object target)
            {
                return null;
            }
        }

        /// <summary>
        /// Creates an AbsoluteLayout with default properties; children and their positions are not
        /// set here.
        /// </summary>
        internal sealed class AbsoluteLayoutFactory : FSharpFunc<Unit, AbsoluteLayout>
        {
            internal AbsoluteLayoutFactory()
            {
            }

            public override AbsoluteLayout Invoke(Unit unitVar)
            {
                return new AbsoluteLayout();
            }
        }

        /// <summary>
        /// AbsoluteLayout derives from Layout&lt;View&gt;, so it can be passed to the generic
        /// UpdateLayoutOfT with View as the type argument. No AbsoluteLayout-specific method is
        /// called here.
        /// </summary>
        internal sealed class AbsoluteLayoutUpdater : OptimizedClosures.FSharpFunc<FSharpValueOption<ViewElement>, ViewElement, AbsoluteLayout, Unit>
        {
            internal AbsoluteLayoutUpdater()
            {
            }

            public override Unit Invoke(FSharpValueOption<ViewElement> prev, ViewElement curr, AbsoluteLayout target)
            {
                ViewBuilders.UpdateLayoutOfT<global::Xamarin.Forms.View>(prev, curr, target);
                return null;
            }
        }

        /// <summary>
        /// Unlike the keyed no-ops, this one passes key, prev, curr and the untyped target
        /// unchanged to ViewBuilders.UpdateAbsoluteLayoutAttachedProperties.
        /// </summary>
        internal sealed class AbsoluteLayoutAttachedUpdater : OptimizedClosures.FSharpFunc<int, FSharpValueOption<ViewElement>, ViewElement, object, Unit>
        {
            internal AbsoluteLayoutAttachedUpdater()
            {
            }

            public override Unit Invoke(int key, FSharpValueOption<ViewElement> prev, ViewElement curr, object target)
            {
                ViewBuilders.UpdateAbsoluteLayoutAttachedProperties(key, prev, curr, target);
                return null;
            }
        }

        /// <summary>
        /// Captures an AttributesBuilder. Each call adds the given int under
        /// backgroundGradientAngleKey and returns unit; nothing else changes.
        /// </summary>
        internal sealed class SetBackgroundGradientAngle : FSharpFunc<int, Unit>
        {
            public AttributesBuilder attribs;

            internal SetBackgroundGradientAngle(AttributesBuilder attribs)
            {
                this.attribs = attribs;
            }

            public override Unit Invoke(int v)
            {
                attribs.Add<int>(global::Fabulous.Messenger.PancakeView.PancakeViewExtensions.backgroundGradientAngleKey, v);
                return null;
            }
        }

        /// <summary>
        /// Adds the given GradientStopCollection (the PancakeView type, per the alias above) to the
        /// captured builder under backgroundGradientStopsAttribKey.
        /// </summary>
        internal sealed class SetBackgroundGradientStops : FSharpFunc<GradientStopCollection, Unit>
        {
            public AttributesBuilder attribs;

            internal SetBackgroundGradientStops(AttributesBuilder attribs)
            {
                this.attribs = attribs;
            }

            public override Unit Invoke(GradientStopCollection v)
            {
                attribs.Add<GradientStopCollection>(global::Fabulous.Messenger.PancakeView.PancakeViewExtensions.backgroundGradientStopsAttribKey, v);
                return null;
            }
        }

        /// <summary>
        /// Adds a Xamarin.Forms Color to the captured builder under borderColorAttribKey.
        /// </summary>
        internal sealed class SetBorderColor : FSharpFunc<Color, Unit>
        {
            public AttributesBuilder attribs;

            internal SetBorderColor(AttributesBuilder attribs)
            {
                this.attribs = attribs;
            }

            public override Unit Invoke(Color v)
            {
                attribs.Add<Color>(global::Fabulous.Messenger.PancakeView.PancakeViewExtensions.borderColorAttribKey, v);
                return null;
            }
        }

        /// <summary>
        /// Adds an int border gradient angle to the captured builder under
        /// borderGradientAngleAttribKey.
        /// </summary>
        internal sealed class SetBorderGradientAngle : FSharpFunc<int, Unit>
        {
            public AttributesBuilder attribs;

            internal SetBorderGradientAngle(AttributesBuilder attribs)
            {
                this.attribs = attribs;
            }

            public override Unit Invoke(int v)
            {
                attribs.Add<int>(global::Fabulous.Messenger.PancakeView.PancakeViewExtensions.borderGradientAngleAttribKey, v);
                return null;
            }
        }

        /// <summary>
        /// Adds the PancakeView GradientStopCollection for the border under
        /// borderGradientStopsAttribKey in the captured builder.
        /// </summary>
        internal sealed class SetBorderGradientStops : FSharpFunc<GradientStopCollection, Unit>
        {
            public AttributesBuilder attribs;

            internal SetBorderGradientStops(AttributesBuilder attribs)
            {
                this.attribs = attribs;
            }

            public override Unit Invoke(GradientStopCollection v)
            {
                attribs.Add<GradientStopCollection>(global::Fabulous.Messenger.PancakeView.PancakeViewExtensions.borderGradientStopsAttribKey, v);
                return null;
            }
        }

        /// <summary>
        /// Adds a DashPattern value to the captured builder under borderDashPatternAttribKey.
        /// </summary>
        internal sealed class SetBorderDashPattern : FSharpFunc<DashPattern, Unit>
        {
            public AttributesBuilder attribs;

            internal SetBorderDashPattern(AttributesBuilder attribs)
            {
                this.attribs = attribs;
            }

            public override Unit Invoke(DashPattern v)
            {
                attribs.Add<DashPattern>(global::Fabulous.Messenger.PancakeView.PancakeViewExtensions.borderDashPatternAttribKey, v);
                return null;
            }
        }

        /// <summary>
        /// Border thickness is a float here, unlike the double offset angle, and is added with
        /// Add&lt;float&gt; under borderThicknessAttribKey.
        /// </summary>
        internal sealed class SetBorderThickness : FSharpFunc<float, Unit>
        {
            public AttributesBuilder attribs;

            internal SetBorderThickness(AttributesBuilder attribs)
            {
                this.attribs = attribs;
            }

            public override Unit Invoke(float v)
            {
                attribs.Add<float>(global::Fabulous.Messenger.PancakeView.PancakeViewExtensions.borderThicknessAttribKey, v);
                return null;
            }
        }

        /// <summary>
        /// Adds a DropShadow value to the captured builder under shadowAttribKey.
        /// </summary>
        internal sealed class SetShadow : FSharpFunc<DropShadow, Unit>
        {
            public AttributesBuilder attribs;

            internal SetShadow(AttributesBuilder attribs)
            {
                this.attribs = attribs;
            }

            public override Unit Invoke(DropShadow v)
            {
                attribs.Add<DropShadow>(global::Fabulous.Messenger.PancakeView.PancakeViewExtensions.shadowAttribKey, v);
                return null;
            }
        }

        /// <summary>
        /// Adds a double under offsetAngleAttribKey. The generic argument double must match the
        /// parameter type, since it decides the type the value is stored as.
        /// </summary>
        internal sealed class SetOffsetAngle : FSharpFunc<double, Unit>
        {
            public AttributesBuilder attribs;

            internal SetOffsetAngle(AttributesBuilder attribs)
            {
                this.attribs = attribs;
            }

            public override Unit Invoke(double v)
            {
                attribs.Add<double>(global::Fabulous.Messenger.PancakeView.PancakeViewExtensions.offsetAngleAttribKey, v);
                return null;
            }
        }

        /// <summary>
        /// Adds an int under sidesAttribKey in the captured builder.
        /// </summary>
        internal sealed class SetSides : FSharpFunc<int, Unit>
        {
            public AttributesBuilder attribs;

            internal SetSides(AttributesBuilder attribs)
            {
                this.attribs = attribs;
            }

            public override Unit Invoke(int v)
            {
                attribs.Add<int>(global::Fabulous.Messenger.PancakeView.PancakeViewExtensions.sidesAttribKey, v);
                return null;
            }
        }

        /// <summary>
        /// Stores the content as a ViewElement, a description and not a built control, under
        /// pancakeContentAttribKey. The control for it is created later by its own factory and
        /// updater.
        /// </summary>
        internal sealed class SetPancakeContent : FSharpFunc<ViewElement, Unit>
        {
            public AttributesBuilder attribs;

            internal SetPancakeContent(AttributesBuilder attribs)
            {
                this.attribs = attribs;
            }

            public override Unit Invoke(ViewElement v)
            {
                attribs.Add<ViewElement>(global::Fabulous.Messenger.PancakeView.PancakeViewExtensions.pancakeContentAttribKey, v);
                return null;
            }
        }

        /// <summary>
        /// Adds a Xamarin.Forms Thickness under paddingAttribKey in the captured builder.
        /// </summary>
        internal sealed class SetPadding : FSharpFunc<Thickness, Unit>
        {
            public AttributesBuilder attribs;

            internal SetPadding(AttributesBuilder attribs)
            {
                this.attribs = attribs;
            }

            public override Unit Invoke(Thickness v)
            {
                attribs.Add<Thickness>(global::Fabulous.Messenger.PancakeView.PancakeViewExtensions.paddingAttribKey, v);
                return null;
            }
        }

        /// <summary>
        /// Adds a Xamarin.Forms CornerRadius under cornerRadiusAttribKey. Like every setter here,
        /// it writes only into the builder it was constructed with.
        /// </summary>
        internal sealed class SetCornerRadius : FSharpFunc<CornerRadius, Unit>
        {
            public AttributesBuilder attribs;

            internal SetCornerRadius(AttributesBuilder attribs)
            {
                this.attribs = attribs;
            }

            public override Unit Invoke(CornerRadius v)
            {
                attribs.Add<CornerRadius>(global::Fabulous.Messenger.PancakeView.PancakeViewExtensions.cornerRadiusAttribKey, v);
                return null;
            }
        }
    }
}
