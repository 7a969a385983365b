// The closures of CommunicationProfilePage that its files use and nobody defined, written from their use sites.
using System;
using System.Collections.Generic;
using Fabulous;
using Fabulous.XamarinForms;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Control;
using Microsoft.FSharp.Core;
using MtProto.Api.Scheme.Common;
using static Fabulous.XamarinForms.InputTypes;
using CopyAwareLabels = Messenger.Xamarin.CopyAwareLabel;

namespace Messenger.CommunicationProfile.Profile
{
    public static partial class CommunicationProfilePage
    {
        internal sealed partial class ContinueWithNoUrl
        {
            /// <summary>
            /// value starts null, which is None for an FSharpOption, until something sets it.
            /// </summary>
            public FSharpOption<string> value;
        }

        /// <summary>The stored channel's public name (None without one).</summary>
        internal sealed class ChannelUsernameGetter : FSharpFunc<Channel, FSharpOption<string>>
        {
            /// <summary>
            /// Reads only the given Channel; no storage is touched.
            /// </summary>
            public override FSharpOption<string> Invoke(Channel channel) => channel.Username;
        }

        /// <summary>Completes at once with the invite link found (None: no link).</summary>
        internal sealed class UsernameSuccessContinuation : FSharpFunc<AsyncActivation<FSharpOption<string>>, AsyncReturn>
        {
            public FSharpOption<string> value;
            internal UsernameSuccessContinuation(FSharpOption<string> value) { this.value = value; }
            /// <summary>
            /// Invoke does no work of its own: it hands value to the activation's success path, so
            /// the async ends with that value.
            /// </summary>
            public override AsyncReturn Invoke(AsyncActivation<FSharpOption<string>> ctxt) => ctxt.OnSuccess(value);
        }

        /// <summary>
        /// Behaves like UsernameSuccessContinuation: OnSuccess with the held value.
        /// </summary>
        internal sealed class UsernameSuccessHandler : FSharpFunc<AsyncActivation<FSharpOption<string>>, AsyncReturn>
        {
            public FSharpOption<string> value;
            internal UsernameSuccessHandler(FSharpOption<string> value) { this.value = value; }
            public override AsyncReturn Invoke(AsyncActivation<FSharpOption<string>> ctxt) => ctxt.OnSuccess(value);
        }

        /// <summary>
        /// The same once more: the closure finishes with the held value.
        /// </summary>
        internal sealed class UsernameSuccessReturn : FSharpFunc<AsyncActivation<FSharpOption<string>>, AsyncReturn>
        {
            public FSharpOption<string> value;
            internal UsernameSuccessReturn(FSharpOption<string> value) { this.value = value; }
            public override AsyncReturn Invoke(AsyncActivation<FSharpOption<string>> ctxt) => ctxt.OnSuccess(value);
        }

        internal sealed partial class BindUnitAsync
        {
            public FSharpAsync<Unit> computation;
            public FSharpFunc<Unit, FSharpAsync<Unit>> binder;

            /// <summary>
            /// Keeps the computation and the follow-up that receives its unit result, both exactly
            /// as given.
            /// </summary>
            internal BindUnitAsync(FSharpAsync<Unit> computation, FSharpFunc<Unit, FSharpAsync<Unit>> binder)
            {
                this.computation = computation;
                this.binder = binder;
            }
        }

        /// <summary>Ends the full-user load: nothing follows it.</summary>
        internal sealed class UserUnitContinuation : FSharpFunc<Unit, FSharpAsync<Unit>>
        {
            /// <summary>
            /// Zero is an async that only returns unit, so binding to this continuation adds no
            /// further step.
            /// </summary>
            public override FSharpAsync<Unit> Invoke(Unit unitVar) => ExtraTopLevelOperators.DefaultAsyncBuilder.Zero();
        }

        internal sealed partial class MenuMessageDispatcher
        {
            /// <summary>
            /// Wraps each tab message in Message.Menu, so updateMore routes it to updateMenu
            /// through its Menu case.
            /// </summary>
            public override Unit Invoke(MenuMessage msg) => dispatch.Invoke(Message.NewMenu(msg));
        }

        public static partial class View
        {
            /// <summary>Attached properties of a child (row, column, ...) onto its control.</summary>
            internal sealed class GenericAttacher2<T> : OptimizedClosures.FSharpFunc<int, FSharpValueOption<ViewElement>, ViewElement, T, Unit>
            {
                public override Unit Invoke(int key, FSharpValueOption<ViewElement> prev, ViewElement curr, T target)
                {
                    // key names the attached property, prev is the earlier element (absent on
                    // first creation) and curr the new one; the library updates target from them.
                    ViewBuilders.UpdateViewAttachedProperties(key, prev, curr, target);
                    // null is how F# unit appears in C#, so returning it ends the call with unit.
                    return null;
                }
            }

            internal sealed class GenericUpdater2<T> : OptimizedClosures.FSharpFunc<int, FSharpValueOption<ViewElement>, ViewElement, T, Unit>
            {
                /// <summary>
                /// Ignores every argument, so no attached property is applied through this closure.
                /// </summary>
                public override Unit Invoke(int key, FSharpValueOption<ViewElement> prev, ViewElement curr, T target) => null;
            }

            internal sealed class FontSizeMapper : FSharpFunc<double, FontSize.Value>
            {
                /// <summary>
                /// A plain number becomes an absolute size, never a named one.
                /// </summary>
                public override FontSize.Value Invoke(double value) => FontSize.Value.NewSize(value);
            }

            internal sealed class CopyAwareLabelCreator : FSharpFunc<Unit, CopyAwareLabels.CopyAwareLabelAndroid>
            {
                /// <summary>
                /// Each call makes a new Android control.
                /// </summary>
                public override CopyAwareLabels.CopyAwareLabelAndroid Invoke(Unit unitVar) => new CopyAwareLabels.CopyAwareLabelAndroid();
            }

            internal sealed class CopyAwareLabelUpdater2 : OptimizedClosures.FSharpFunc<FSharpValueOption<ViewElement>, ViewElement, CopyAwareLabels.CopyAwareLabelAndroid, Unit>
            {
                public override Unit Invoke(FSharpValueOption<ViewElement> prev, ViewElement curr, CopyAwareLabels.CopyAwareLabelAndroid target)
                {
                    // The stock Label update is applied to this control from the element's
                    // attributes.
                    ViewBuilders.UpdateLabel(prev, curr, target);
                    return null;
                }
            }

            internal sealed partial class CopyAwareLabelUpdater
            {
                /// <summary>
                /// A new CopyAwareLabelViewUpdater is made on each call, and the call passes
                /// straight to it.
                /// </summary>
                public override Unit Invoke(FSharpValueOption<ViewElement> prev, ViewElement curr, CopyAwareLabels.CopyAwareLabelControl target) =>
                    new Fabulous.Messenger.CopyAwareLabel.CopyAwareLabel.CopyAwareLabelViewUpdater().Invoke(prev, curr, target);
            }

            /// <summary>The iOS copy-aware label: each given option becomes one attribute of the control.</summary>
            internal static ViewElement IosCopyAwareLabel(FSharpOption<string> text, FSharpOption<global::Xamarin.Forms.FontAttributes> fontAttributes, FSharpOption<string> fontFamily,
                FSharpOption<double> fontSize, FSharpOption<global::Xamarin.Forms.Color> textColor, global::Xamarin.Forms.LayoutOptions horizontalOptions,
                global::Xamarin.Forms.LayoutOptions verticalOptions, double width, Unit unitVar)
            {
                // Capacity 8 is three fixed attributes plus at most five optional ones; with only
                // text and fontSize given, five entries are added.
                var attribs = new AttributesBuilder(8);
                // Width and both layout options are always set, even when they hold defaults.
                attribs.Add(ViewAttributes.WidthRequestAttribKey, width);
                attribs.Add(ViewAttributes.HorizontalOptionsAttribKey, horizontalOptions);
                attribs.Add(ViewAttributes.VerticalOptionsAttribKey, verticalOptions);
                // Iterate calls the setter only for Some, so a None option adds no attribute at
                // all.
                OptionModule.Iterate(new TextPropertySetter(attribs), text);
                OptionModule.Iterate(new FontAttributesPropertySetter(attribs), fontAttributes);
                OptionModule.Iterate(new FontFamilyPropertySetter(attribs), fontFamily);
                OptionModule.Iterate(new FontSizePropertySetter(attribs), fontSize);
                OptionModule.Iterate(new TextColorPropertySetter(attribs), textColor);
                // The updater's Invoke takes a CopyAwareLabelControl, so the element's control
                // type must stay the same.
                return ViewElement.Create<CopyAwareLabels.CopyAwareLabelControl>(new CopyAwareLabelViewFactory(), new CopyAwareLabelUpdater(), GenericAttacher<object>(), attribs);
            }
        }
    }
}
