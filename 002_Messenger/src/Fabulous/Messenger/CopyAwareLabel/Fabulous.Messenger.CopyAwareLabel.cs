/*
 * Turns a set of optional label and view settings into a Fabulous ViewElement, and builds it one
 * of two ways depending on the platform. CreateCopyAwareLabel packs every argument into a factory
 * closure and invokes it at once. On iOS the factory records the label settings under the
 * CopyAwareLabel keys and pairs a CopyAwareLabelControl with CopyAwareLabelViewUpdater, which
 * compares the previous and current elements property by property. Otherwise the factory records
 * every setting under the standard ViewAttributes keys and pairs a CopyAwareLabelAndroid with
 * Fabulous's stock label updater. The small setter, converter and handler-holder classes are the
 * closures both paths pass to F# option functions and to ViewElement.Create.
 */
using System;
using System.Diagnostics;
using App.Layout;
using Fabulous;
using Fabulous.XamarinForms;
using static Messenger.Xamarin.CopyAwareLabel;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using Xamarin.Forms;
using Xamarin.Forms.StyleSheets;
namespace Fabulous.Messenger.CopyAwareLabel
{
    [AutoOpen]
    public static partial class CopyAwareLabel
    {
        /// <summary>
        /// Each key is fetched from CopyAwareLabelKeys on every access. The iOS attribute setters
        /// write under these properties and CopyAwareLabelViewUpdater reads under the same ones, so
        /// a given setting must use the same property on both sides or its value never reaches the
        /// control. The Android path does not touch these keys; it writes the ViewAttributes keys
        /// instead.
        /// </summary>
        public static AttributeKey<string> TextProp => CopyAwareLabelKeys.TextAttributeKey;
        public static AttributeKey<Color> TextColorProp => CopyAwareLabelKeys.TextColorAttributeKey;
        public static AttributeKey<double> FontSizeProp => CopyAwareLabelKeys.FontSizeKey;
        public static AttributeKey<FontAttributes> FontAttributesProp => CopyAwareLabelKeys.FontAttributesKey;
        public static AttributeKey<string> FontFamilyProp => CopyAwareLabelKeys.FontFamilyAttributeKey;
        /// <summary>
        /// Every parameter is an F# option, and F# represents None as null in .NET, so each C#
        /// default of null means the setting is left out of the element. Both factories receive the
        /// same sixty-two arguments in the same order, and the element comes back already built.
        /// Example: passing only text = Some "hi" yields one attribute on iOS (the string under
        /// TextProp) and one on Android (the string under ViewAttributes.TextAttribKey).
        /// </summary>
        public static ViewElement CreateCopyAwareLabel(FSharpOption<string> text = null, FSharpOption<FontAttributes> fontAttributes = null, FSharpOption<string> fontFamily = null, FSharpOption<double> fontSize = null, FSharpOption<Color> textColor = null, FSharpOption<FSharpList<ViewElement>> gestureRecognizers = null, FSharpOption<LayoutOptions> horizontalOptions = null, FSharpOption<Thickness> margin = null, FSharpOption<LayoutOptions> verticalOptions = null, FSharpOption<double> anchorX = null, FSharpOption<double> anchorY = null, FSharpOption<Color> backgroundColor = null, FSharpOption<FSharpList<ViewElement>> behaviors = null, FSharpOption<FlowDirection> flowDirection = null, FSharpOption<double> height = null, FSharpOption<bool> inputTransparent = null, FSharpOption<bool> isEnabled = null, FSharpOption<bool> isTabStop = null, FSharpOption<bool> isVisible = null, FSharpOption<double> minimumHeight = null, FSharpOption<double> minimumWidth = null, FSharpOption<double> opacity = null, FSharpOption<FSharpList<Tuple<string, object>>> resources = null, FSharpOption<double> rotation = null, FSharpOption<double> rotationX = null, FSharpOption<double> rotationY = null, FSharpOption<double> scale = null, FSharpOption<double> scaleX = null, FSharpOption<double> scaleY = null, FSharpOption<FSharpList<Style>> styles = null, FSharpOption<FSharpList<StyleSheet>> styleSheets = null, FSharpOption<int> tabIndex = null, FSharpOption<double> translationX = null, FSharpOption<double> translationY = null, FSharpOption<IVisual> visual = null, FSharpOption<double> width = null, FSharpOption<Style> style = null, FSharpOption<FSharpList<string>> styleClasses = null, FSharpOption<ViewElement> shellBackButtonBehavior = null, FSharpOption<Color> shellBackgroundColor = null, FSharpOption<Color> shellDisabledColor = null, FSharpOption<Color> shellForegroundColor = null, FSharpOption<FlyoutBehavior> shellFlyoutBehavior = null, FSharpOption<bool> shellNavBarIsVisible = null, FSharpOption<ViewElement> shellSearchHandler = null, FSharpOption<Color> shellTabBarBackgroundColor = null, FSharpOption<Color> shellTabBarDisabledColor = null, FSharpOption<Color> shellTabBarForegroundColor = null, FSharpOption<bool> shellTabBarIsVisible = null, FSharpOption<Color> shellTabBarTitleColor = null, FSharpOption<Color> shellTabBarUnselectedColor = null, FSharpOption<Color> shellTitleColor = null, FSharpOption<ViewElement> shellTitleView = null, FSharpOption<Color> shellUnselectedColor = null, FSharpOption<string> automationId = null, FSharpOption<string> classId = null, FSharpOption<FSharpList<ViewElement>> effects = null, FSharpOption<ViewElement> menu = null, FSharpOption<string> styleId = null, FSharpOption<object> tag = null, FSharpOption<FSharpFunc<FocusEventArgs, Unit>> focused = null, FSharpOption<FSharpFunc<FocusEventArgs, Unit>> unfocused = null)
        {
            // The platform flag is read on every call, and it alone picks the build. The same view
            // code therefore yields elements with different control types, updaters and attribute
            // keys on each platform, and a caller cannot choose the build through this method.
            if (global::Messenger.Runtime.isiOS)
            {
                // The factory is a closure over all the arguments. Invoking it with null, which is
                // how F# unit is passed from C#, runs the build straight away and returns the
                // finished ViewElement.
                return
                    new CopyAwareLabelIosFactory(text, fontAttributes, fontFamily,
                       fontSize, textColor, gestureRecognizers, horizontalOptions, margin, verticalOptions,
                       anchorX, anchorY, backgroundColor, behaviors, flowDirection, height, inputTransparent,
                       isEnabled, isTabStop, isVisible, minimumHeight, minimumWidth, opacity, resources, rotation,
                       rotationX, rotationY, scale, scaleX, scaleY, styles, styleSheets, tabIndex, translationX,
                       translationY, visual, width, style, styleClasses, shellBackButtonBehavior,
                       shellBackgroundColor, shellDisabledColor, shellForegroundColor, shellFlyoutBehavior,
                       shellNavBarIsVisible, shellSearchHandler, shellTabBarBackgroundColor,
                       shellTabBarDisabledColor, shellTabBarForegroundColor, shellTabBarIsVisible,
                       shellTabBarTitleColor, shellTabBarUnselectedColor, shellTitleColor, shellTitleView,
                       shellUnselectedColor, automationId, classId, effects, menu, styleId, tag, focused,
                       unfocused
                   ).Invoke((Unit) null);
            }

            // Reached whenever the iOS flag is false. The argument order must match the
            // CopyAwareLabelAndroidFactory constructor exactly. Many neighbouring parameters share
            // a type, such as anchorX and anchorY or the long run of Color options in the shell
            // group, so swapped arguments would still compile and silently move values between
            // settings.
            return new CopyAwareLabelAndroidFactory(text, fontAttributes,
              fontFamily, fontSize, textColor, gestureRecognizers, horizontalOptions, margin,
              verticalOptions, anchorX, anchorY, backgroundColor, behaviors, flowDirection, height,
              inputTransparent, isEnabled, isTabStop, isVisible, minimumHeight, minimumWidth, opacity,
              resources, rotation, rotationX, rotationY, scale, scaleX, scaleY, styles, styleSheets,
              tabIndex, translationX, translationY, visual, width, style, styleClasses,
              shellBackButtonBehavior, shellBackgroundColor, shellDisabledColor, shellForegroundColor,
              shellFlyoutBehavior, shellNavBarIsVisible, shellSearchHandler, shellTabBarBackgroundColor,
              shellTabBarDisabledColor, shellTabBarForegroundColor, shellTabBarIsVisible,
              shellTabBarTitleColor, shellTabBarUnselectedColor, shellTitleColor, shellTitleView,
              shellUnselectedColor, automationId, classId, effects, menu, styleId, tag, focused,
              unfocused).Invoke((Unit) null);
        }

        /// <summary>
        /// Adapts an F# focus callback to the EventHandler&lt;FocusEventArgs&gt; shape. The sender
        /// is dropped and only the event args reach the F# function. The function is kept in a
        /// field so that a delegate bound to Invoke stays tied to that one callback.
        /// </summary>
        [Serializable]
        internal sealed class FocusEventHandlerHolder
        {
            public FSharpFunc<FocusEventArgs, Unit> Handler;

            public FocusEventHandlerHolder(
                FSharpFunc<FocusEventArgs, Unit> handler) =>
                this.Handler = handler;

            /// <summary>
            /// Handler is invoked without a null check, so it must be non-null by the time the
            /// event is raised.
            /// </summary>
            internal void Invoke(object _sender, FocusEventArgs _args) => this.Handler.Invoke(_args);
        }

        /// <summary>
        /// Same shape as the focus holder, kept as a separate type for the unfocus event. It
        /// forwards only the args to Handler.
        /// </summary>
        [Serializable]
        internal sealed class UnfocusEventHandlerHolder
        {
            public FSharpFunc<FocusEventArgs, Unit> Handler;

            public UnfocusEventHandlerHolder(
                FSharpFunc<FocusEventArgs, Unit> handler) =>
                this.Handler = handler;

            internal void Invoke(object _sender, FocusEventArgs _args) => this.Handler.Invoke(_args);
        }

        /// <summary>
        /// An F# closure handed to OptionModule.Iterate. Iterate calls Invoke only when the option
        /// holds a value, so a None text adds nothing to the builder. All the attribute setters
        /// built in one Invoke are given the same AttributesBuilder, so they write into one shared
        /// attribute set.
        /// </summary>
        [Serializable]
        internal sealed class TextAttributeSetter : FSharpFunc<string, Unit>
        {
            public AttributesBuilder attribBuilder;

            [DebuggerNonUserCode]
            internal TextAttributeSetter(AttributesBuilder attribBuilder) =>
                this.attribBuilder = attribBuilder;

            /// <summary>
            /// Returns null because F# unit is represented as null in .NET. The result carries no
            /// information, and OptionModule.Iterate discards it.
            /// </summary>
            public override Unit Invoke(string value)
            {
                // Stores the raw string under TextProp, including null if Some null was passed.
                // CopyAwareLabelViewUpdater later reads it back with TryGetAttributeKeyed under
                // the same key.
                this.attribBuilder.Add<string>(CopyAwareLabel.TextProp, value);
                return (Unit) null;
            }
        }

        /// <summary>
        /// Color counterpart of the text setter. The value is stored unchanged under TextColorProp,
        /// and CopyAwareLabelViewUpdater later compares it using F# generic equality.
        /// </summary>
        [Serializable]
        internal sealed class TextColorAttributeSetter : FSharpFunc<Color, Unit>
        {
            public AttributesBuilder attribBuilder;

            [DebuggerNonUserCode]
            internal TextColorAttributeSetter(AttributesBuilder attribBuilder) =>
                this.attribBuilder = attribBuilder;

            public override Unit Invoke(Color value)
            {
                this.attribBuilder.Add<Color>(CopyAwareLabel.TextColorProp, value);
                return (Unit) null;
            }
        }

        /// <summary>
        /// Records the FontAttributes enum under FontAttributesProp. Combined flags such as Bold |
        /// Italic are stored as one value, and the updater compares that value as a whole.
        /// </summary>
        [Serializable]
        internal sealed class FontAttributesAttributeSetter : FSharpFunc<FontAttributes, Unit>
        {
            public AttributesBuilder attribBuilder;

            [DebuggerNonUserCode]
            internal FontAttributesAttributeSetter(AttributesBuilder attribBuilder) =>
                this.attribBuilder = attribBuilder;

            public override Unit Invoke(FontAttributes value)
            {
                this.attribBuilder.Add<FontAttributes>(CopyAwareLabel.FontAttributesProp,
                    value);
                return (Unit) null;
            }
        }

        /// <summary>
        /// Records the font size as a plain double under FontSizeProp. Unlike the Android path, it
        /// is not converted to InputTypes.FontSize.Value, so CopyAwareLabelViewUpdater assigns
        /// exactly the number passed in.
        /// </summary>
        [Serializable]
        internal sealed class FontSizeAttributeSetter : FSharpFunc<double, Unit>
        {
            public AttributesBuilder attribBuilder;

            [DebuggerNonUserCode]
            internal FontSizeAttributeSetter(AttributesBuilder attribBuilder) =>
                this.attribBuilder = attribBuilder;

            public override Unit Invoke(double value)
            {
                this.attribBuilder.Add<double>(CopyAwareLabel.FontSizeProp, value);
                return (Unit) null;
            }
        }

        /// <summary>
        /// Records the font family name under FontFamilyProp. The updater compares names with
        /// string.Equals, which is ordinal, so a change in letter case alone counts as a change and
        /// is reassigned.
        /// </summary>
        [Serializable]
        internal sealed class FontFamilyAttributeSetter : FSharpFunc<string, Unit>
        {
            public AttributesBuilder attribBuilder;

            [DebuggerNonUserCode]
            internal FontFamilyAttributeSetter(AttributesBuilder attribBuilder) =>
                this.attribBuilder = attribBuilder;

            public override Unit Invoke(string value)
            {
                this.attribBuilder.Add<string>(CopyAwareLabel.FontFamilyProp, value);
                return (Unit) null;
            }
        }

        /// <summary>
        /// Constructor closure for the iOS build's control, passed to ViewElement.Create. Each
        /// Invoke returns a new CopyAwareLabelControl, so no instance is shared between elements.
        /// </summary>
        [Serializable]
        internal sealed class CopyAwareLabelControlFactory : FSharpFunc<Unit, CopyAwareLabelControl>
        {
          [DebuggerNonUserCode]
          internal CopyAwareLabelControlFactory()
          {
          }

          public override CopyAwareLabelControl Invoke(Unit unitVar0) => 
                new CopyAwareLabelControl();
        }

        /// <summary>
        /// A two-argument optimized closure, so CopyAwareLabelViewUpdater can apply it through
        /// FSharpFunc.InvokeFast without first building a partially applied function. It assigns
        /// whatever string it is given, including the empty string the updater passes when text is
        /// removed.
        /// </summary>
        [Serializable]
        internal sealed class TextPropertySetter : 
          OptimizedClosures.FSharpFunc<CopyAwareLabelControl, string, Unit>
        {
          [DebuggerNonUserCode]
          internal TextPropertySetter()
          {
          }

          public override Unit Invoke(CopyAwareLabelControl t, string v)
          {
              t.Text = v;
              return (Unit) null;
            }
        }

        /// <summary>
        /// Assigns TextColor. When the color attribute disappears from the element, the updater
        /// passes default(Color) here.
        /// </summary>
        [Serializable]
        internal sealed class TextColorPropertySetter : 
          OptimizedClosures.FSharpFunc<CopyAwareLabelControl, Color, Unit>
        {
          [DebuggerNonUserCode]
          internal TextColorPropertySetter()
          {
          }

          public override Unit Invoke(CopyAwareLabelControl t, Color v)
          {
                t.TextColor = v;
              return (Unit) null;
            }
        }

        /// <summary>
        /// Assigns FontAttributes. On removal it receives the enum's zero value, which the updater
        /// holds in a local.
        /// </summary>
        [Serializable]
        internal sealed class FontAttributesPropertySetter : 
          OptimizedClosures.FSharpFunc<CopyAwareLabelControl, FontAttributes, Unit>
        {
            [DebuggerNonUserCode]
            internal FontAttributesPropertySetter()
            {
            }

            public override Unit Invoke(CopyAwareLabelControl t, FontAttributes v)
            {
                t.FontAttributes = v;
                return (Unit) null;
            }
        }

        /// <summary>
        /// Assigns FontSize. On removal the updater passes 0.0.
        /// </summary>
        [Serializable]
        internal sealed class FontSizePropertySetter : 
          OptimizedClosures.FSharpFunc<CopyAwareLabelControl, double, Unit>
        {
          [DebuggerNonUserCode]
          internal FontSizePropertySetter()
          {
          }

          public override Unit Invoke(CopyAwareLabelControl t, double v)
          {
              t.FontSize = v;
              return (Unit) null;
            }
        }

        /// <summary>
        /// Assigns FontFamily. On removal it receives null, because the updater's fallback option
        /// for this property is None.
        /// </summary>
        [Serializable]
        internal sealed class FontFamilyPropertySetter : 
          OptimizedClosures.FSharpFunc<CopyAwareLabelControl, string, Unit>
        {
          [DebuggerNonUserCode]
          internal FontFamilyPropertySetter()
          {
          }

          public override Unit Invoke(CopyAwareLabelControl t, string v)
          {
              t.FontFamily = v;
              return (Unit) null;
            }
        }

        /// <summary>
        /// Applies the differences between the previous and current element to an existing
        /// CopyAwareLabelControl. Inherited view settings are handled first by
        /// ViewBuilders.UpdateView. Each of the five label properties then follows one rule: an
        /// unchanged value is skipped, a new or changed value is assigned, and a value that was
        /// present before but is absent now is reset to a fixed default.
        /// </summary>
        [Serializable]
        internal sealed class CopyAwareLabelViewUpdater : 
          OptimizedClosures.FSharpFunc<FSharpValueOption<ViewElement>, ViewElement, CopyAwareLabelControl, Unit>
        {
          [DebuggerNonUserCode]
          internal CopyAwareLabelViewUpdater()
          {
          }

          /// <summary>
          /// prev is ValueNone when there is no earlier element, so every present attribute of
          /// source is assigned and nothing is reset. Worked cases for Text: prev "a" and source
          /// "a" leave the control alone; prev "a" and source "b" assign "b"; prev "a" and source
          /// absent assign ""; prev and source both absent do nothing.
          /// </summary>
          public override Unit Invoke(
            FSharpValueOption<ViewElement> prev,
            ViewElement source,
            CopyAwareLabelControl target)
          {
                // Fallback value for the text-color reset. fsharpOption1 below is None, so
                // DefaultArg always returns this default(Color).
                Color color = default(Color);
                // Fallback value for the font-attributes reset, the enum's zero value. It is used
                // the same way through the None option fsharpOption2.
                FontAttributes fontAttributes = default(FontAttributes);
                // Inherited View settings are applied first. target is passed as a Xamarin.Forms
                // View, and the label branches below touch only their own five keys.
                ViewBuilders.UpdateView(prev, source, (global::Xamarin.Forms.View) target);
                FSharpFunc<CopyAwareLabelControl, FSharpFunc<string, Unit>> fsharpFunc1 = new TextPropertySetter();
                // Text is the only property here whose fallback option holds a value, so removing
                // text sets "" rather than null. The same variable is reused later for FontFamily,
                // this time with a None fallback.
                FSharpOption<string> defaultValue1 = FSharpOption<string>.Some("");
                // With no previous element there is nothing to compare against. ValueNone makes
                // the equality check below fail, so a present source value is simply assigned.
                FSharpValueOption<string> valueOption1 = prev.IsSome
                  ? prev.Value.TryGetAttributeKeyed<string>(CopyAwareLabel.TextProp)
                  : FSharpValueOption<string>.ValueNone;
                FSharpValueOption<string> valueOption2 =
                  source.TryGetAttributeKeyed<string>(CopyAwareLabel.TextProp);
                // The static string.Equals compares ordinally and treats two nulls as equal, so
                // Some null in both elements counts as unchanged and is skipped.
                if (!(valueOption1.IsSome && valueOption2.IsSome
                        && string.Equals(valueOption1.Value, valueOption2.Value)))
                {
                    // The value is absent now, so it is reset only if it was present before. If it
                    // was absent before as well, nothing changes.
                    if (valueOption2.IsNone)
                    {
                        if (valueOption1.IsSome)
                        {
                            // DefaultArg unwraps Some "" to the empty string. The null second
                            // argument is never reached for this property.
                            FSharpFunc<CopyAwareLabelControl, string>.InvokeFast<Unit>(fsharpFunc1, target,
                              Operators.DefaultArg<string>(defaultValue1, (string) null));
                        }
                    }
                    else
                        FSharpFunc<CopyAwareLabelControl, string>.InvokeFast<Unit>(fsharpFunc1, target,
                          valueOption2.Value);
                }
                // The setter closures carry no state, so building a new one on each update costs
                // only an allocation.
                FSharpFunc<CopyAwareLabelControl, FSharpFunc<Color, Unit>> fsharpFunc2 =
                  new TextColorPropertySetter();
                FSharpOption<Color> fsharpOption1 = (FSharpOption<Color>) null;
                FSharpValueOption<Color> valueOption3 = prev.IsSome
                  ? prev.Value.TryGetAttributeKeyed<Color>(CopyAwareLabel.TextColorProp)
                  : FSharpValueOption<Color>.ValueNone;
                FSharpValueOption<Color> valueOption4 =
                  source.TryGetAttributeKeyed<Color>(CopyAwareLabel.TextColorProp);
                // Colors are compared with F# generic equality, which defers to Color's Equals
                // method. Two colors that Equals treats as the same therefore leave the control
                // untouched.
                if (!(valueOption3.IsSome && valueOption4.IsSome
                        && LanguagePrimitives.HashCompare.GenericEqualityIntrinsic<Color>(
                            valueOption3.Value,
                            valueOption4.Value)))
                {
                    if (valueOption4.IsNone)
                    {
                        if (valueOption3.IsSome)
                        {
                            // fsharpOption1 is None, so DefaultArg returns the default(Color) set
                            // at the top of Invoke, and removing the color assigns that value.
                            FSharpFunc<CopyAwareLabelControl, Color>.InvokeFast<Unit>(fsharpFunc2, target,
                              Operators.DefaultArg<Color>(fsharpOption1, color));
                        }
                    }
                    else
                        FSharpFunc<CopyAwareLabelControl, Color>.InvokeFast<Unit>(fsharpFunc2, target,
                          valueOption4.Value);
                }
                FSharpFunc<CopyAwareLabelControl, FSharpFunc<FontAttributes, Unit>> fsharpFunc3 =
                  new FontAttributesPropertySetter();
                FSharpOption<FontAttributes> fsharpOption2 = (FSharpOption<FontAttributes>) null;
                FSharpValueOption<FontAttributes> valueOption5 = prev.IsSome
                  ? prev.Value.TryGetAttributeKeyed<FontAttributes>(
                      CopyAwareLabel.FontAttributesProp)
                  : FSharpValueOption<FontAttributes>.ValueNone;
                FSharpValueOption<FontAttributes> valueOption6 = source
                  .TryGetAttributeKeyed<FontAttributes>(CopyAwareLabel.FontAttributesProp);
                // FontAttributes is an enum, so == compares the underlying flag values. Bold in
                // both elements is unchanged, while Bold followed by Bold | Italic is reassigned.
                if (!(valueOption5.IsSome && valueOption6.IsSome
                        && valueOption5.Value == valueOption6.Value))
                {
                    if (valueOption6.IsNone)
                    {
                        if (valueOption5.IsSome)
                        {
                            // fsharpOption2 is None, so removing the attribute assigns the zero
                            // value held in the fontAttributes local.
                            FSharpFunc<CopyAwareLabelControl, FontAttributes>.InvokeFast<Unit>(fsharpFunc3, target,
                              Operators.DefaultArg<FontAttributes>(fsharpOption2,
                                  fontAttributes));
                        }
                    }
                    else
                        FSharpFunc<CopyAwareLabelControl, FontAttributes>.InvokeFast<Unit>(fsharpFunc3, target,
                          valueOption6.Value);
                }
                FSharpFunc<CopyAwareLabelControl, FSharpFunc<double, Unit>> fsharpFunc4 =
                  new FontSizePropertySetter();
                FSharpOption<double> fsharpOption3 = (FSharpOption<double>) null;
                FSharpValueOption<double> valueOption7 = prev.IsSome
                  ? prev.Value.TryGetAttributeKeyed<double>(CopyAwareLabel.FontSizeProp)
                  : FSharpValueOption<double>.ValueNone;
                FSharpValueOption<double> valueOption8 =
                  source.TryGetAttributeKeyed<double>(CopyAwareLabel.FontSizeProp);
                // This is plain double equality. A NaN font size never equals itself, so if both
                // elements hold NaN the setter runs again on every update.
                if (!(valueOption7.IsSome && valueOption8.IsSome
                        && valueOption7.Value == valueOption8.Value))
                {
                    if (valueOption8.IsNone)
                    {
                        if (valueOption7.IsSome)
                        {
                            // With fsharpOption3 None, DefaultArg yields the literal 0.0, so
                            // removing the font size sets FontSize to zero.
                            FSharpFunc<CopyAwareLabelControl, double>.InvokeFast<Unit>(fsharpFunc4, target,
                              Operators.DefaultArg<double>(fsharpOption3, 0.0));
                        }
                    }
                    else
                        FSharpFunc<CopyAwareLabelControl, double>.InvokeFast<Unit>(fsharpFunc4, target,
                          valueOption8.Value);
                }
                // fsharpFunc1 and defaultValue1 are reused for FontFamily. Setting defaultValue1
                // to None makes the fallback below null instead of the "" used for Text.
                fsharpFunc1 = new FontFamilyPropertySetter();
                defaultValue1 = (FSharpOption<string>) null;
                FSharpValueOption<string> valueOption9 = prev.IsSome
                  ? prev.Value.TryGetAttributeKeyed<string>(CopyAwareLabel.FontFamilyProp)
                  : FSharpValueOption<string>.ValueNone;
                FSharpValueOption<string> valueOption10 =
                  source.TryGetAttributeKeyed<string>(CopyAwareLabel.FontFamilyProp);
                // FontFamily is the last property, so each branch returns from the method
                // directly. An unchanged family returns without touching the control.
                if (valueOption9.IsSome && valueOption10.IsSome
                        && string.Equals(valueOption9.Value, valueOption10.Value))
                    return (Unit) null;
                if (valueOption10.IsNone)
                {
                    // If the family is absent in both elements, nothing is called. If it was set
                    // before and is absent now, null is assigned.
                    return valueOption9.IsNone
                      ? (Unit) null
                      : FSharpFunc<CopyAwareLabelControl, string>.InvokeFast<Unit>(fsharpFunc1, target,
                          Operators.DefaultArg<string>(defaultValue1, (string) null));
                }

                // The family is present and either new or changed, so the current value is
                // assigned. The setter's unit result becomes the method's result.
                return FSharpFunc<CopyAwareLabelControl, string>.InvokeFast<Unit>(fsharpFunc1, target,
                  valueOption10.Value);
            }
        }

        /// <summary>
        /// A type function whose Specialize builds an EffectAttachedPropertiesUpdater for the
        /// requested target type. The iOS factory asks for the object specialization and casts it
        /// to the curried four-argument function type that ViewElement.Create takes for
        /// attached-property updates.
        /// </summary>
        [Serializable]
        internal sealed class EffectAttachedPropertiesSpecializer : FSharpTypeFunc
        {
          [DebuggerNonUserCode]
          internal EffectAttachedPropertiesSpecializer()
          {
          }

            [DebuggerNonUserCode]
          public override object Specialize<T>() => 
                (object) new EffectAttachedPropertiesUpdater<T>(this);
        }

        /// <summary>
        /// An OptimizedClosures four-argument function is also a curried FSharpFunc&lt;int,
        /// FSharpFunc&lt;...&gt;&gt;. That inheritance is what makes the cast in the iOS factory
        /// valid when T is object.
        /// </summary>
        [Serializable]
        internal sealed class EffectAttachedPropertiesUpdater<T> : 
          OptimizedClosures.FSharpFunc<int, FSharpValueOption<ViewElement>, ViewElement, T, Unit>
        {
            /// <summary>
            /// Reference back to the type function that produced this updater, hidden from the
            /// debugger's variable view.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public EffectAttachedPropertiesSpecializer Specializer;

            [DebuggerNonUserCode]
            internal EffectAttachedPropertiesUpdater(
              EffectAttachedPropertiesSpecializer b) =>
                this.Specializer = b;

            /// <summary>
            /// key, prev and curr are passed on unchanged. prev is ValueNone when there is no
            /// earlier element.
            /// </summary>
            public override Unit Invoke(
              int key,
              FSharpValueOption<ViewElement> prev,
              ViewElement curr,
              T target)
          {
                // target is boxed to object, which is the parameter type of
                // ViewBuilders.UpdateEffectAttachedProperties.
                ViewBuilders.UpdateEffectAttachedProperties(key, prev, curr, (object) target);
                return (Unit) null;
            }
        }

        [Serializable]
        internal sealed partial class CopyAwareLabelIosFactory : FSharpFunc<Unit, ViewElement>
        {
            /// <summary>
            /// The fields are a snapshot of the arguments given to CreateCopyAwareLabel. Each one
            /// is an F# option, where null means the setting was not given.
            /// </summary>
            public FSharpOption<string> text;
            public FSharpOption<FontAttributes> fontAttributes;
            public FSharpOption<string> fontFamily;
            public FSharpOption<double> fontSize;
            public FSharpOption<Color> textColor;
            public FSharpOption<FSharpList<ViewElement>> gestureRecognizers;
            public FSharpOption<LayoutOptions> horizontalOptions;
            public FSharpOption<Thickness> margin;
            public FSharpOption<LayoutOptions> verticalOptions;
            public FSharpOption<double> anchorX;
            public FSharpOption<double> anchorY;
            public FSharpOption<Color> backgroundColor;
            public FSharpOption<FSharpList<ViewElement>> behaviors;
            public FSharpOption<FlowDirection> flowDirection;
            public FSharpOption<double> height;
            public FSharpOption<bool> inputTransparent;
            public FSharpOption<bool> isEnabled;
            public FSharpOption<bool> isTabStop;
            public FSharpOption<bool> isVisible;
            public FSharpOption<double> minimumHeight;
            public FSharpOption<double> minimumWidth;
            public FSharpOption<double> opacity;
            public FSharpOption<FSharpList<Tuple<string, object>>> resources;
            public FSharpOption<double> rotation;
            public FSharpOption<double> rotationX;
            public FSharpOption<double> rotationY;
            public FSharpOption<double> scale;
            public FSharpOption<double> scaleX;
            public FSharpOption<double> scaleY;
            public FSharpOption<FSharpList<Style>> styles;
            public FSharpOption<FSharpList<StyleSheet>> styleSheets;
            public FSharpOption<int> tabIndex;
            public FSharpOption<double> translationX;
            public FSharpOption<double> translationY;
            public FSharpOption<IVisual> visual;
            public FSharpOption<double> width;
            public FSharpOption<Style> style;
            public FSharpOption<FSharpList<string>> styleClasses;
            public FSharpOption<ViewElement> shellBackButtonBehavior;
            public FSharpOption<Color> shellBackgroundColor;
            public FSharpOption<Color> shellDisabledColor;
            public FSharpOption<Color> shellForegroundColor;
            public FSharpOption<FlyoutBehavior> shellFlyoutBehavior;
            public FSharpOption<bool> shellNavBarIsVisible;
            public FSharpOption<ViewElement> shellSearchHandler;
            public FSharpOption<Color> shellTabBarBackgroundColor;
            public FSharpOption<Color> shellTabBarDisabledColor;
            public FSharpOption<Color> shellTabBarForegroundColor;
            public FSharpOption<bool> shellTabBarIsVisible;
            public FSharpOption<Color> shellTabBarTitleColor;
            public FSharpOption<Color> shellTabBarUnselectedColor;
            public FSharpOption<Color> shellTitleColor;
            public FSharpOption<ViewElement> shellTitleView;
            public FSharpOption<Color> shellUnselectedColor;
            public FSharpOption<string> automationId;
            public FSharpOption<string> classId;
            public FSharpOption<FSharpList<ViewElement>> effects;
            public FSharpOption<ViewElement> menu;
            public FSharpOption<string> styleId;
            public FSharpOption<object> tag;
            public FSharpOption<FSharpFunc<FocusEventArgs, Unit>> focused;
            public FSharpOption<FSharpFunc<FocusEventArgs, Unit>> unfocused;

            /// <summary>
            /// Stores every argument as given. No option is read or unwrapped until Invoke runs.
            /// </summary>
            [DebuggerNonUserCode]
            internal CopyAwareLabelIosFactory(
              FSharpOption<string> text,
              FSharpOption<FontAttributes> fontAttributes,
              FSharpOption<string> fontFamily,
              FSharpOption<double> fontSize,
              FSharpOption<Color> textColor,
              FSharpOption<FSharpList<ViewElement>> gestureRecognizers,
              FSharpOption<LayoutOptions> horizontalOptions,
              FSharpOption<Thickness> margin,
              FSharpOption<LayoutOptions> verticalOptions,
              FSharpOption<double> anchorX,
              FSharpOption<double> anchorY,
              FSharpOption<Color> backgroundColor,
              FSharpOption<FSharpList<ViewElement>> behaviors,
              FSharpOption<FlowDirection> flowDirection,
              FSharpOption<double> height,
              FSharpOption<bool> inputTransparent,
              FSharpOption<bool> isEnabled,
              FSharpOption<bool> isTabStop,
              FSharpOption<bool> isVisible,
              FSharpOption<double> minimumHeight,
              FSharpOption<double> minimumWidth,
              FSharpOption<double> opacity,
              FSharpOption<FSharpList<Tuple<string, object>>> resources,
              FSharpOption<double> rotation,
              FSharpOption<double> rotationX,
              FSharpOption<double> rotationY,
              FSharpOption<double> scale,
              FSharpOption<double> scaleX,
              FSharpOption<double> scaleY,
              FSharpOption<FSharpList<Style>> styles,
              FSharpOption<FSharpList<StyleSheet>> styleSheets,
              FSharpOption<int> tabIndex,
              FSharpOption<double> translationX,
              FSharpOption<double> translationY,
              FSharpOption<IVisual> visual,
              FSharpOption<double> width,
              FSharpOption<Style> style,
              FSharpOption<FSharpList<string>> styleClasses,
              FSharpOption<ViewElement> shellBackButtonBehavior,
              FSharpOption<Color> shellBackgroundColor,
              FSharpOption<Color> shellDisabledColor,
              FSharpOption<Color> shellForegroundColor,
              FSharpOption<FlyoutBehavior> shellFlyoutBehavior,
              FSharpOption<bool> shellNavBarIsVisible,
              FSharpOption<ViewElement> shellSearchHandler,
              FSharpOption<Color> shellTabBarBackgroundColor,
              FSharpOption<Color> shellTabBarDisabledColor,
              FSharpOption<Color> shellTabBarForegroundColor,
              FSharpOption<bool> shellTabBarIsVisible,
              FSharpOption<Color> shellTabBarTitleColor,
              FSharpOption<Color> shellTabBarUnselectedColor,
              FSharpOption<Color> shellTitleColor,
              FSharpOption<ViewElement> shellTitleView,
              FSharpOption<Color> shellUnselectedColor,
              FSharpOption<string> automationId,
              FSharpOption<string> classId,
              FSharpOption<FSharpList<ViewElement>> effects,
              FSharpOption<ViewElement> menu,
              FSharpOption<string> styleId,
              FSharpOption<object> tag,
              FSharpOption<FSharpFunc<FocusEventArgs, Unit>> focused,
              FSharpOption<FSharpFunc<FocusEventArgs, Unit>> unfocused)
            {
                this.text = text;
                this.fontAttributes = fontAttributes;
                this.fontFamily = fontFamily;
                this.fontSize = fontSize;
                this.textColor = textColor;
                this.gestureRecognizers = gestureRecognizers;
                this.horizontalOptions = horizontalOptions;
                this.margin = margin;
                this.verticalOptions = verticalOptions;
                this.anchorX = anchorX;
                this.anchorY = anchorY;
                this.backgroundColor = backgroundColor;
                this.behaviors = behaviors;
                this.flowDirection = flowDirection;
                this.height = height;
                this.inputTransparent = inputTransparent;
                this.isEnabled = isEnabled;
                this.isTabStop = isTabStop;
                this.isVisible = isVisible;
                this.minimumHeight = minimumHeight;
                this.minimumWidth = minimumWidth;
                this.opacity = opacity;
                this.resources = resources;
                this.rotation = rotation;
                this.rotationX = rotationX;
                this.rotationY = rotationY;
                this.scale = scale;
                this.scaleX = scaleX;
                this.scaleY = scaleY;
                this.styles = styles;
                this.styleSheets = styleSheets;
                this.tabIndex = tabIndex;
                this.translationX = translationX;
                this.translationY = translationY;
                this.visual = visual;
                this.width = width;
                this.style = style;
                this.styleClasses = styleClasses;
                this.shellBackButtonBehavior = shellBackButtonBehavior;
                this.shellBackgroundColor = shellBackgroundColor;
                this.shellDisabledColor = shellDisabledColor;
                this.shellForegroundColor = shellForegroundColor;
                this.shellFlyoutBehavior = shellFlyoutBehavior;
                this.shellNavBarIsVisible = shellNavBarIsVisible;
                this.shellSearchHandler = shellSearchHandler;
                this.shellTabBarBackgroundColor = shellTabBarBackgroundColor;
                this.shellTabBarDisabledColor = shellTabBarDisabledColor;
                this.shellTabBarForegroundColor = shellTabBarForegroundColor;
                this.shellTabBarIsVisible = shellTabBarIsVisible;
                this.shellTabBarTitleColor = shellTabBarTitleColor;
                this.shellTabBarUnselectedColor = shellTabBarUnselectedColor;
                this.shellTitleColor = shellTitleColor;
                this.shellTitleView = shellTitleView;
                this.shellUnselectedColor = shellUnselectedColor;
                this.automationId = automationId;
                this.classId = classId;
                this.effects = effects;
                this.menu = menu;
                this.styleId = styleId;
                this.tag = tag;
                this.focused = focused;
                this.unfocused = unfocused;
            }

            /// <summary>
            /// Builds the iOS element: the label settings go under the CopyAwareLabel keys that
            /// CopyAwareLabelViewUpdater reads, the layout settings under the usual view keys.
            /// </summary>
            public override ViewElement Invoke(Unit unitVar)
            {
                var attribs = new AttributesBuilder(0);
                // OptionModule.Iterate runs each setter only for a Some value, so each of these
                // five label settings adds at most one attribute.
                OptionModule.Iterate(new TextAttributeSetter(attribs), text);
                OptionModule.Iterate(new TextColorAttributeSetter(attribs), textColor);
                OptionModule.Iterate(new FontAttributesAttributeSetter(attribs), fontAttributes);
                OptionModule.Iterate(new FontSizeAttributeSetter(attribs), fontSize);
                OptionModule.Iterate(new FontFamilyAttributeSetter(attribs), fontFamily);
                // List-valued settings are converted to arrays with ArrayModule.OfList before
                // storing, which matches the array types the Android path stores under the same
                // keys. An empty list is still Some, so it is stored as an empty array rather than
                // left out.
                if (gestureRecognizers != null) attribs.Add(ViewAttributes.GestureRecognizersAttribKey, ArrayModule.OfList(gestureRecognizers.Value));
                // Besides the five label settings, Invoke reads eight of the stored options:
                // gesture recognizers, both layout options, margin, background color, visibility,
                // effects and automation id. Each one is added only when set.
                if (horizontalOptions != null) attribs.Add(ViewAttributes.HorizontalOptionsAttribKey, horizontalOptions.Value);
                if (verticalOptions != null) attribs.Add(ViewAttributes.VerticalOptionsAttribKey, verticalOptions.Value);
                if (margin != null) attribs.Add(ViewAttributes.MarginAttribKey, margin.Value);
                if (backgroundColor != null) attribs.Add(ViewAttributes.BackgroundColorAttribKey, backgroundColor.Value);
                if (isVisible != null) attribs.Add(ViewAttributes.IsVisibleAttribKey, isVisible.Value);
                if (effects != null) attribs.Add(ViewAttributes.EffectsAttribKey, ArrayModule.OfList(effects.Value));
                if (automationId != null) attribs.Add(ViewAttributes.AutomationIdAttribKey, automationId.Value);
                // The control factory, the diffing updater and the effect attached-property
                // updater are bundled with the attributes into one element. The cast succeeds
                // because EffectAttachedPropertiesUpdater<object> derives from exactly that
                // curried function type.
                return ViewElement.Create<CopyAwareLabelControl>(new CopyAwareLabelControlFactory(), new CopyAwareLabelViewUpdater(),
                    (FSharpFunc<int, FSharpFunc<FSharpValueOption<ViewElement>, FSharpFunc<ViewElement, FSharpFunc<object, Unit>>>>)new EffectAttachedPropertiesSpecializer().Specialize<object>(), attribs);
            }
        }

        /// <summary>
        /// Constructor closure for the Android build's control. Every call returns a new
        /// CopyAwareLabelAndroid.
        /// </summary>
        [Serializable]
        internal sealed class CopyAwareLabelAndroidCreator : FSharpFunc<Unit, CopyAwareLabelAndroid>
        {
          [DebuggerNonUserCode]
          internal CopyAwareLabelAndroidCreator()
          {
          }

          public override CopyAwareLabelAndroid Invoke(Unit unitVar0) => 
                new CopyAwareLabelAndroid();
        }

        [Serializable]
        internal sealed class FontSizeConverter : 
          FSharpFunc<double, InputTypes.FontSize.Value>
        {
          [DebuggerNonUserCode]
          internal FontSizeConverter()
          {
          }

          /// <summary>
          /// Maps a raw double through InputTypes.FontSize.fromValue. It is used with
          /// OptionModule.Map, so None stays None and Some 14.0 becomes Some of the converted
          /// value.
          /// </summary>
          public override InputTypes.FontSize.Value Invoke(double value) => 
                InputTypes.FontSize.fromValue(value);
        }

        /// <summary>
        /// Android-path adapter from an F# focus callback to EventHandler&lt;FocusEventArgs&gt;.
        /// The factory creates one whenever focused is set and binds the delegate to this holder's
        /// Invoke.
        /// </summary>
        [Serializable]
        internal sealed class
          FocusedHandlerHolder { public FSharpFunc<FocusEventArgs, Unit> Handler;

            public FocusedHandlerHolder(
                FSharpFunc<FocusEventArgs, Unit> handler) =>
                this.Handler = handler;

            internal void Invoke(object _sender, FocusEventArgs _args) => this.Handler.Invoke(_args);
        }

        /// <summary>
        /// Unfocus counterpart used by the Android factory. The sender is dropped and only the args
        /// are passed to Handler.
        /// </summary>
        [Serializable]
        internal sealed class UnfocusedHandlerHolder
        {
            public FSharpFunc<FocusEventArgs, Unit> Handler;

            public UnfocusedHandlerHolder(
                FSharpFunc<FocusEventArgs, Unit> handler) =>
                this.Handler = handler;

            internal void Invoke(object _sender, FocusEventArgs _args) => this.Handler.Invoke(_args);
        }

        /// <summary>
        /// Hands the whole Android update to ViewBuilders.UpdateLabel, with no per-property
        /// comparison in this class. That is why the Android factory stores every setting, the
        /// label ones included, under the standard ViewAttributes keys.
        /// </summary>
        [Serializable]
        internal sealed class CopyAwareLabelAndroidUpdater : OptimizedClosures.FSharpFunc<FSharpValueOption<ViewElement>, ViewElement, CopyAwareLabelAndroid, Unit>
        {
          [DebuggerNonUserCode]
          internal CopyAwareLabelAndroidUpdater()
          {
          }

          public override Unit Invoke(
            FSharpValueOption<ViewElement> prev,
            ViewElement source,
            CopyAwareLabelAndroid target)
          {
              // The control is passed on as a Xamarin.Forms Label, and the cast is checked at run
              // time.
              ViewBuilders.UpdateLabel(prev, source, (global::Xamarin.Forms.Label) target);
            return (Unit) null;
            }
        }

    /// <summary>
    /// Type function for the Android build's attached-property updater. Specialize&lt;object&gt;
    /// yields the curried function that ViewElement.Create takes.
    /// </summary>
    [Serializable]
    internal sealed class LabelAttachedPropertiesSpecializer : FSharpTypeFunc
    {
      [DebuggerNonUserCode]
      internal LabelAttachedPropertiesSpecializer()
      {
      }

        [DebuggerNonUserCode]
        public override object Specialize<T>() =>
            (object) new LabelAttachedPropertiesUpdater<T>(this);
        }

    [Serializable]
    internal sealed class LabelAttachedPropertiesUpdater<T> : 
      OptimizedClosures.FSharpFunc<int, FSharpValueOption<ViewElement>, ViewElement, T, Unit>
    {
        /// <summary>
        /// Reference back to the type function that produced this updater, hidden from the
        /// debugger's variable view.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)] public CopyAwareLabel.LabelAttachedPropertiesSpecializer
          Specializer;

        [DebuggerNonUserCode]
        internal LabelAttachedPropertiesUpdater(CopyAwareLabel.LabelAttachedPropertiesSpecializer
              b) =>
          this.Specializer = b;

        public override Unit Invoke(
          int key,
          FSharpValueOption<ViewElement> prev,
          ViewElement curr,
          T target)
        {
            // Forwards to ViewBuilders.UpdateLabelAttachedProperties with target boxed to object.
            // key and prev pass through unchanged.
            ViewBuilders.UpdateLabelAttachedProperties(key, prev, curr, (object) target);
            return (Unit) null;
        }
    }

    /// <summary>
    /// Android counterpart of CopyAwareLabelIosFactory. It holds the same sixty-two options and, in
    /// Invoke, records every one that is set under the standard ViewAttributes keys.
    /// </summary>
    [Serializable]
    internal sealed class CopyAwareLabelAndroidFactory : FSharpFunc<Unit, ViewElement>
    {
        public FSharpOption<string> text;
        public FSharpOption<FontAttributes> fontAttributes;
        public FSharpOption<string> fontFamily;
        public FSharpOption<double> fontSize;
        public FSharpOption<Color> textColor;
        public FSharpOption<FSharpList<ViewElement>> gestureRecognizers;
        public FSharpOption<LayoutOptions> horizontalOptions;
        public FSharpOption<Thickness> margin;
        public FSharpOption<LayoutOptions> verticalOptions;
        public FSharpOption<double> anchorX;
        public FSharpOption<double> anchorY;
        public FSharpOption<Color> backgroundColor;
        public FSharpOption<FSharpList<ViewElement>> behaviors;
        public FSharpOption<FlowDirection> flowDirection;
        public FSharpOption<double> height;
        public FSharpOption<bool> inputTransparent;
        public FSharpOption<bool> isEnabled;
        public FSharpOption<bool> isTabStop;
        public FSharpOption<bool> isVisible;
        public FSharpOption<double> minimumHeight;
        public FSharpOption<double> minimumWidth;
        public FSharpOption<double> opacity;
        public FSharpOption<FSharpList<Tuple<string, object>>> resources;
        public FSharpOption<double> rotation;
        public FSharpOption<double> rotationX;
        public FSharpOption<double> rotationY;
        public FSharpOption<double> scale;
        public FSharpOption<double> scaleX;
        public FSharpOption<double> scaleY;
        public FSharpOption<FSharpList<Style>> styles;
        public FSharpOption<FSharpList<StyleSheet>> styleSheets;
        public FSharpOption<int> tabIndex;
        public FSharpOption<double> translationX;
        public FSharpOption<double> translationY;
        public FSharpOption<IVisual> visual;
        public FSharpOption<double> width;
        public FSharpOption<Style> style;
        public FSharpOption<FSharpList<string>> styleClasses;
        public FSharpOption<ViewElement> shellBackButtonBehavior;
        public FSharpOption<Color> shellBackgroundColor;
        public FSharpOption<Color> shellDisabledColor;
        public FSharpOption<Color> shellForegroundColor;
        public FSharpOption<FlyoutBehavior> shellFlyoutBehavior;
        public FSharpOption<bool> shellNavBarIsVisible;
        public FSharpOption<ViewElement> shellSearchHandler;
        public FSharpOption<Color> shellTabBarBackgroundColor;
        public FSharpOption<Color> shellTabBarDisabledColor;
        public FSharpOption<Color> shellTabBarForegroundColor;
        public FSharpOption<bool> shellTabBarIsVisible;
        public FSharpOption<Color> shellTabBarTitleColor;
        public FSharpOption<Color> shellTabBarUnselectedColor;
        public FSharpOption<Color> shellTitleColor;
        public FSharpOption<ViewElement> shellTitleView;
        public FSharpOption<Color> shellUnselectedColor;
        public FSharpOption<string> automationId;
        public FSharpOption<string> classId;
        public FSharpOption<FSharpList<ViewElement>> effects;
        public FSharpOption<ViewElement> menu;
        public FSharpOption<string> styleId;
        public FSharpOption<object> tag;
        public FSharpOption<FSharpFunc<FocusEventArgs, Unit>> focused;
        public FSharpOption<FSharpFunc<FocusEventArgs, Unit>> unfocused;

        /// <summary>
        /// Parameter order matches the call in CreateCopyAwareLabel argument for argument.
        /// </summary>
        [DebuggerNonUserCode]
        internal CopyAwareLabelAndroidFactory(
          FSharpOption<string> text,
          FSharpOption<FontAttributes> fontAttributes,
          FSharpOption<string> fontFamily,
          FSharpOption<double> fontSize,
          FSharpOption<Color> textColor,
          FSharpOption<FSharpList<ViewElement>> gestureRecognizers,
          FSharpOption<LayoutOptions> horizontalOptions,
          FSharpOption<Thickness> margin,
          FSharpOption<LayoutOptions> verticalOptions,
          FSharpOption<double> anchorX,
          FSharpOption<double> anchorY,
          FSharpOption<Color> backgroundColor,
          FSharpOption<FSharpList<ViewElement>> behaviors,
          FSharpOption<FlowDirection> flowDirection,
          FSharpOption<double> height,
          FSharpOption<bool> inputTransparent,
          FSharpOption<bool> isEnabled,
          FSharpOption<bool> isTabStop,
          FSharpOption<bool> isVisible,
          FSharpOption<double> minimumHeight,
          FSharpOption<double> minimumWidth,
          FSharpOption<double> opacity,
          FSharpOption<FSharpList<Tuple<string, object>>> resources,
          FSharpOption<double> rotation,
          FSharpOption<double> rotationX,
          FSharpOption<double> rotationY,
          FSharpOption<double> scale,
          FSharpOption<double> scaleX,
          FSharpOption<double> scaleY,
          FSharpOption<FSharpList<Style>> styles,
          FSharpOption<FSharpList<StyleSheet>> styleSheets,
          FSharpOption<int> tabIndex,
          FSharpOption<double> translationX,
          FSharpOption<double> translationY,
          FSharpOption<IVisual> visual,
          FSharpOption<double> width,
          FSharpOption<Style> style,
          FSharpOption<FSharpList<string>> styleClasses,
          FSharpOption<ViewElement> shellBackButtonBehavior,
          FSharpOption<Color> shellBackgroundColor,
          FSharpOption<Color> shellDisabledColor,
          FSharpOption<Color> shellForegroundColor,
          FSharpOption<FlyoutBehavior> shellFlyoutBehavior,
          FSharpOption<bool> shellNavBarIsVisible,
          FSharpOption<ViewElement> shellSearchHandler,
          FSharpOption<Color> shellTabBarBackgroundColor,
          FSharpOption<Color> shellTabBarDisabledColor,
          FSharpOption<Color> shellTabBarForegroundColor,
          FSharpOption<bool> shellTabBarIsVisible,
          FSharpOption<Color> shellTabBarTitleColor,
          FSharpOption<Color> shellTabBarUnselectedColor,
          FSharpOption<Color> shellTitleColor,
          FSharpOption<ViewElement> shellTitleView,
          FSharpOption<Color> shellUnselectedColor,
          FSharpOption<string> automationId,
          FSharpOption<string> classId,
          FSharpOption<FSharpList<ViewElement>> effects,
          FSharpOption<ViewElement> menu,
          FSharpOption<string> styleId,
          FSharpOption<object> tag,
          FSharpOption<FSharpFunc<FocusEventArgs, Unit>> focused,
          FSharpOption<FSharpFunc<FocusEventArgs, Unit>> unfocused)
        {
            // Plain field copies; nothing is validated or defaulted here.
            this.text = text;
            this.fontAttributes = fontAttributes;
            this.fontFamily = fontFamily;
            this.fontSize = fontSize;
            this.textColor = textColor;
            this.gestureRecognizers = gestureRecognizers;
            this.horizontalOptions = horizontalOptions;
            this.margin = margin;
            this.verticalOptions = verticalOptions;
            this.anchorX = anchorX;
            this.anchorY = anchorY;
            this.backgroundColor = backgroundColor;
            this.behaviors = behaviors;
            this.flowDirection = flowDirection;
            this.height = height;
            this.inputTransparent = inputTransparent;
            this.isEnabled = isEnabled;
            this.isTabStop = isTabStop;
            this.isVisible = isVisible;
            this.minimumHeight = minimumHeight;
            this.minimumWidth = minimumWidth;
            this.opacity = opacity;
            this.resources = resources;
            this.rotation = rotation;
            this.rotationX = rotationX;
            this.rotationY = rotationY;
            this.scale = scale;
            this.scaleX = scaleX;
            this.scaleY = scaleY;
            this.styles = styles;
            this.styleSheets = styleSheets;
            this.tabIndex = tabIndex;
            this.translationX = translationX;
            this.translationY = translationY;
            this.visual = visual;
            this.width = width;
            this.style = style;
            this.styleClasses = styleClasses;
            this.shellBackButtonBehavior = shellBackButtonBehavior;
            this.shellBackgroundColor = shellBackgroundColor;
            this.shellDisabledColor = shellDisabledColor;
            this.shellForegroundColor = shellForegroundColor;
            this.shellFlyoutBehavior = shellFlyoutBehavior;
            this.shellNavBarIsVisible = shellNavBarIsVisible;
            this.shellSearchHandler = shellSearchHandler;
            this.shellTabBarBackgroundColor = shellTabBarBackgroundColor;
            this.shellTabBarDisabledColor = shellTabBarDisabledColor;
            this.shellTabBarForegroundColor = shellTabBarForegroundColor;
            this.shellTabBarIsVisible = shellTabBarIsVisible;
            this.shellTabBarTitleColor = shellTabBarTitleColor;
            this.shellTabBarUnselectedColor = shellTabBarUnselectedColor;
            this.shellTitleColor = shellTitleColor;
            this.shellTitleView = shellTitleView;
            this.shellUnselectedColor = shellUnselectedColor;
            this.automationId = automationId;
            this.classId = classId;
            this.effects = effects;
            this.menu = menu;
            this.styleId = styleId;
            this.tag = tag;
            this.focused = focused;
            this.unfocused = unfocused;
        }

        /// <summary>
        /// Builds the element in three steps: convert the font size, count the options that are set
        /// to size the AttributesBuilder, then add one attribute for each set option.
        /// </summary>
        public override ViewElement Invoke(Unit unitVar)
        {
            FSharpFunc<Unit, CopyAwareLabelAndroid> fsharpFunc =
              new CopyAwareLabelAndroidCreator();
            // fontSize is the only option converted before storing. Map applies FontSizeConverter
            // only for Some, so fsharpOption is null exactly when fontSize is. Example: Some 16.0
            // becomes Some (FontSize.fromValue 16.0).
            FSharpOption<InputTypes.FontSize.Value> fsharpOption =
              OptionModule.Map<double, InputTypes.FontSize.Value>(
                new FontSizeConverter(), this.fontSize);
            // Each line adds one for an option that is set (non-null). The running total equals
            // the number of Add calls made below, one per option, so adding or removing an option
            // means changing both a count line and its Add block. Example: with only text and
            // textColor set, every other line passes its value through unchanged and the tally
            // ends at 2.
            int num1 = this.fontAttributes == null ? 0 : 1;
            int num2 = this.fontFamily == null ? num1 : num1 + 1;
            int num3 = fsharpOption == null ? num2 : num2 + 1;
            int num4 = this.text == null ? num3 : num3 + 1;
            int num5 = this.textColor == null ? num4 : num4 + 1;
            int num6 = this.gestureRecognizers == null ? num5 : num5 + 1;
            int num7 = this.horizontalOptions == null ? num6 : num6 + 1;
            int num8 = this.margin == null ? num7 : num7 + 1;
            int num9 = this.verticalOptions == null ? num8 : num8 + 1;
            int num10 = this.anchorX == null ? num9 : num9 + 1;
            int num11 = this.anchorY == null ? num10 : num10 + 1;
            int num12 = this.backgroundColor == null ? num11 : num11 + 1;
            int num13 = this.behaviors == null ? num12 : num12 + 1;
            int num14 = this.flowDirection == null ? num13 : num13 + 1;
            int num15 = this.height == null ? num14 : num14 + 1;
            int num16 = this.inputTransparent == null ? num15 : num15 + 1;
            int num17 = this.isEnabled == null ? num16 : num16 + 1;
            int num18 = this.isTabStop == null ? num17 : num17 + 1;
            int num19 = this.isVisible == null ? num18 : num18 + 1;
            int num20 = this.minimumHeight == null ? num19 : num19 + 1;
            int num21 = this.minimumWidth == null ? num20 : num20 + 1;
            int num22 = this.opacity == null ? num21 : num21 + 1;
            int num23 = this.resources == null ? num22 : num22 + 1;
            int num24 = this.rotation == null ? num23 : num23 + 1;
            int num25 = this.rotationX == null ? num24 : num24 + 1;
            int num26 = this.rotationY == null ? num25 : num25 + 1;
            int num27 = this.scale == null ? num26 : num26 + 1;
            int num28 = this.scaleX == null ? num27 : num27 + 1;
            int num29 = this.scaleY == null ? num28 : num28 + 1;
            int num30 = this.styles == null ? num29 : num29 + 1;
            int num31 = this.styleSheets == null ? num30 : num30 + 1;
            int num32 = this.tabIndex == null ? num31 : num31 + 1;
            int num33 = this.translationX == null ? num32 : num32 + 1;
            int num34 = this.translationY == null ? num33 : num33 + 1;
            int num35 = this.visual == null ? num34 : num34 + 1;
            int num36 = this.width == null ? num35 : num35 + 1;
            // focused and unfocused are counted here, in the middle of the chain, but added near
            // the end. Only the total matters, not where an option appears in either list.
            int num37 = this.focused == null ? num36 : num36 + 1;
            int num38 = this.unfocused == null ? num37 : num37 + 1;
            int num39 = this.style == null ? num38 : num38 + 1;
            int num40 = this.styleClasses == null ? num39 : num39 + 1;
            int num41 = this.shellBackButtonBehavior == null ? num40 : num40 + 1;
            int num42 = this.shellBackgroundColor == null ? num41 : num41 + 1;
            int num43 = this.shellDisabledColor == null ? num42 : num42 + 1;
            int num44 = this.shellForegroundColor == null ? num43 : num43 + 1;
            int num45 = this.shellFlyoutBehavior == null ? num44 : num44 + 1;
            int num46 = this.shellNavBarIsVisible == null ? num45 : num45 + 1;
            int num47 = this.shellSearchHandler == null ? num46 : num46 + 1;
            int num48 = this.shellTabBarBackgroundColor == null ? num47 : num47 + 1;
            int num49 = this.shellTabBarDisabledColor == null ? num48 : num48 + 1;
            int num50 = this.shellTabBarForegroundColor == null ? num49 : num49 + 1;
            int num51 = this.shellTabBarIsVisible == null ? num50 : num50 + 1;
            int num52 = this.shellTabBarTitleColor == null ? num51 : num51 + 1;
            int num53 = this.shellTabBarUnselectedColor == null ? num52 : num52 + 1;
            int num54 = this.shellTitleColor == null ? num53 : num53 + 1;
            int num55 = this.shellTitleView == null ? num54 : num54 + 1;
            int num56 = this.shellUnselectedColor == null ? num55 : num55 + 1;
            int num57 = this.automationId == null ? num56 : num56 + 1;
            int num58 = this.classId == null ? num57 : num57 + 1;
            int num59 = this.effects == null ? num58 : num58 + 1;
            int num60 = this.menu == null ? num59 : num59 + 1;
            int num61 = this.styleId == null ? num60 : num60 + 1;
            // key holds the final tally, between 0 and 62. It is a count, not an attribute key,
            // and it goes straight into the builder's constructor.
            int key = this.tag == null ? num61 : num61 + 1;
            // Sized with the tally, so the builder's count matches the number of Adds that follow.
            AttributesBuilder attributesBuilder = new AttributesBuilder(key);
            // tag is stored as an object under Fabulous's TagAttribKey, which is cast to
            // AttributeKey<object> to match.
            if (this.tag != null)
                attributesBuilder.Add<object>((AttributeKey<object>) Fabulous.XamarinForms.ViewExtensions.TagAttribKey,
                  (object) this.tag.Value);
            if (this.automationId != null)
            {
                attributesBuilder.Add<string>(ViewAttributes.AutomationIdAttribKey,
                  this.automationId.Value);
            }

            if (this.classId != null)
            {
                attributesBuilder.Add<string>(ViewAttributes.ClassIdAttribKey,
                  this.classId.Value);
            }

            if (this.effects != null)
            {
                attributesBuilder.Add<ViewElement[]>(ViewAttributes.EffectsAttribKey,
                  ArrayModule.OfList<ViewElement>(this.effects.Value));
            }

            if (this.menu != null)
            {
                attributesBuilder.Add<ViewElement>(ViewAttributes.MenuAttribKey,
                  this.menu.Value);
            }

            if (this.styleId != null)
            {
                attributesBuilder.Add<string>(ViewAttributes.StyleIdAttribKey,
                  this.styleId.Value);
            }
            // attributesBuilder1 through attributesBuilder4 are the same builder under new names.
            // The renaming only groups the Adds into sections: identity, style and shell, view,
            // layout, and label.
            AttributesBuilder attributesBuilder1 = attributesBuilder;
            if (this.style != null)
            {
                attributesBuilder1.Add<Style>(ViewAttributes.StyleAttribKey,
                  this.style.Value);
            }

            if (this.styleClasses != null)
            {
                attributesBuilder1.Add<string[]>(
                  ViewAttributes.StyleClassAttribKey,
                  ArrayModule.OfList<string>(this.styleClasses.Value));
            }

            if (this.shellBackButtonBehavior != null)
            {
                attributesBuilder1.Add<ViewElement>(
                  ViewAttributes.ShellBackButtonBehaviorAttribKey,
                  this.shellBackButtonBehavior.Value);
            }

            if (this.shellBackgroundColor != null)
            {
                attributesBuilder1.Add<Color>(
                  ViewAttributes.ShellBackgroundColorAttribKey,
                  this.shellBackgroundColor.Value);
            }

            if (this.shellDisabledColor != null)
            {
                attributesBuilder1.Add<Color>(
                  ViewAttributes.ShellDisabledColorAttribKey, this.shellDisabledColor.Value);
            }

            if (this.shellForegroundColor != null)
            {
                attributesBuilder1.Add<Color>(
                  ViewAttributes.ShellForegroundColorAttribKey,
                  this.shellForegroundColor.Value);
            }

            if (this.shellFlyoutBehavior != null)
            {
                attributesBuilder1.Add<FlyoutBehavior>(
                  ViewAttributes.ShellFlyoutBehaviorAttribKey, this.shellFlyoutBehavior.Value);
            }

            if (this.shellNavBarIsVisible != null)
            {
                attributesBuilder1.Add<bool>(
                  ViewAttributes.ShellNavBarIsVisibleAttribKey, this.shellNavBarIsVisible.Value);
            }

            if (this.shellSearchHandler != null)
            {
                attributesBuilder1.Add<ViewElement>(
                  ViewAttributes.ShellSearchHandlerAttribKey, this.shellSearchHandler.Value);
            }

            if (this.shellTabBarBackgroundColor != null)
            {
                attributesBuilder1.Add<Color>(
                  ViewAttributes.ShellTabBarBackgroundColorAttribKey,
                  this.shellTabBarBackgroundColor.Value);
            }

            if (this.shellTabBarDisabledColor != null)
            {
                attributesBuilder1.Add<Color>(
                  ViewAttributes.ShellTabBarDisabledColorAttribKey,
                  this.shellTabBarDisabledColor.Value);
            }

            if (this.shellTabBarForegroundColor != null)
            {
                attributesBuilder1.Add<Color>(
                  ViewAttributes.ShellTabBarForegroundColorAttribKey,
                  this.shellTabBarForegroundColor.Value);
            }

            if (this.shellTabBarIsVisible != null)
            {
                attributesBuilder1.Add<bool>(
                  ViewAttributes.ShellTabBarIsVisibleAttribKey, this.shellTabBarIsVisible.Value);
            }

            if (this.shellTabBarTitleColor != null)
            {
                attributesBuilder1.Add<Color>(
                  ViewAttributes.ShellTabBarTitleColorAttribKey,
                  this.shellTabBarTitleColor.Value);
            }

            if (this.shellTabBarUnselectedColor != null)
            {
                attributesBuilder1.Add<Color>(
                  ViewAttributes.ShellTabBarUnselectedColorAttribKey,
                  this.shellTabBarUnselectedColor.Value);
            }

            if (this.shellTitleColor != null)
            {
                attributesBuilder1.Add<Color>(
                  ViewAttributes.ShellTitleColorAttribKey, this.shellTitleColor.Value);
            }

            if (this.shellTitleView != null)
            {
                attributesBuilder1.Add<ViewElement>(
                  ViewAttributes.ShellTitleViewAttribKey, this.shellTitleView.Value);
            }

            if (this.shellUnselectedColor != null)
            {
                attributesBuilder1.Add<Color>(
                  ViewAttributes.ShellUnselectedColorAttribKey, this.shellUnselectedColor.Value);
            }
            // From here on, the general view settings are added, each only when its option is set.
            AttributesBuilder attributesBuilder2 = attributesBuilder1;
            if (this.anchorX != null)
                attributesBuilder2.Add<double>(ViewAttributes.AnchorXAttribKey,
                  this.anchorX.Value);
            if (this.anchorY != null)
                attributesBuilder2.Add<double>(ViewAttributes.AnchorYAttribKey,
                  this.anchorY.Value);
            if (this.backgroundColor != null)
            {
                attributesBuilder2.Add<Color>(
                  ViewAttributes.BackgroundColorAttribKey, this.backgroundColor.Value);
            }

            if (this.behaviors != null)
            {
                attributesBuilder2.Add<ViewElement[]>(
                  ViewAttributes.BehaviorsAttribKey,
                  ArrayModule.OfList<ViewElement>(this.behaviors.Value));
            }

            if (this.flowDirection != null)
            {
                attributesBuilder2.Add<FlowDirection>(
                  ViewAttributes.FlowDirectionAttribKey, this.flowDirection.Value);
            }

            if (this.height != null)
            {
                attributesBuilder2.Add<double>(
                  ViewAttributes.HeightRequestAttribKey, this.height.Value);
            }

            if (this.inputTransparent != null)
            {
                attributesBuilder2.Add<bool>(
                  ViewAttributes.InputTransparentAttribKey, this.inputTransparent.Value);
            }

            if (this.isEnabled != null)
            {
                attributesBuilder2.Add<bool>(
                  ViewAttributes.IsEnabledAttribKey, this.isEnabled.Value);
            }

            if (this.isTabStop != null)
            {
                attributesBuilder2.Add<bool>(ViewAttributes.IsTabStopAttribKey,
                  this.isTabStop.Value);
            }

            if (this.isVisible != null)
            {
                attributesBuilder2.Add<bool>(ViewAttributes.IsVisibleAttribKey,
                  this.isVisible.Value);
            }

            if (this.minimumHeight != null)
            {
                attributesBuilder2.Add<double>(
                  ViewAttributes.MinimumHeightRequestAttribKey, this.minimumHeight.Value);
            }

            if (this.minimumWidth != null)
            {
                attributesBuilder2.Add<double>(
                  ViewAttributes.MinimumWidthRequestAttribKey, this.minimumWidth.Value);
            }

            if (this.opacity != null)
                attributesBuilder2.Add<double>(ViewAttributes.OpacityAttribKey, this.opacity.Value);
            // The resources key is cast to the tuple-array key type before the list of name and
            // value pairs is stored as an array.
            if (this.resources != null)
            {
                attributesBuilder2.Add<Tuple<string, object>[]>(
                  (AttributeKey<Tuple<string, object>[]>) ViewAttributes.ResourcesAttribKey,
                  ArrayModule.OfList<Tuple<string, object>>(this.resources.Value));
            }

            if (this.rotation != null)
            {
                attributesBuilder2.Add<double>(ViewAttributes.RotationAttribKey,
                  this.rotation.Value);
            }

            if (this.rotationX != null)
            {
                attributesBuilder2.Add<double>(ViewAttributes.RotationXAttribKey,
                  this.rotationX.Value);
            }

            if (this.rotationY != null)
            {
                attributesBuilder2.Add<double>(ViewAttributes.RotationYAttribKey,
                  this.rotationY.Value);
            }

            if (this.scale != null)
                attributesBuilder2.Add<double>(ViewAttributes.ScaleAttribKey, this.scale.Value);
            if (this.scaleX != null)
            {
                attributesBuilder2.Add<double>(ViewAttributes.ScaleXAttribKey,
                  this.scaleX.Value);
            }

            if (this.scaleY != null)
            {
                attributesBuilder2.Add<double>(ViewAttributes.ScaleYAttribKey,
                  this.scaleY.Value);
            }

            if (this.styles != null)
            {
                attributesBuilder2.Add<Style[]>(ViewAttributes.StylesAttribKey,
                  ArrayModule.OfList<Style>(this.styles.Value));
            }

            if (this.styleSheets != null)
            {
                attributesBuilder2.Add<StyleSheet[]>(ViewAttributes.StyleSheetsAttribKey,
                  ArrayModule.OfList<StyleSheet>(this.styleSheets.Value));
            }

            if (this.tabIndex != null)
            {
                attributesBuilder2.Add<int>(ViewAttributes.TabIndexAttribKey,
                  this.tabIndex.Value);
            }

            if (this.translationX != null)
            {
                attributesBuilder2.Add<double>(ViewAttributes.TranslationXAttribKey,
                  this.translationX.Value);
            }

            if (this.translationY != null)
            {
                attributesBuilder2.Add<double>(ViewAttributes.TranslationYAttribKey,
                  this.translationY.Value);
            }

            if (this.visual != null)
            {
                attributesBuilder2.Add<IVisual>(ViewAttributes.VisualAttribKey,
                  this.visual.Value);
            }

            if (this.width != null)
            {
                attributesBuilder2.Add<double>(ViewAttributes.WidthRequestAttribKey,
                  this.width.Value);
            }

            // The callback is wrapped in a new FocusedHandlerHolder and stored as an
            // EventHandler<FocusEventArgs>. Every Invoke therefore creates a distinct delegate
            // instance, even when the same F# function is passed again.
            if (this.focused != null)
            {
                FSharpFunc<FocusEventArgs, Unit> fsharpFunc1 = this.focused.Value;
                attributesBuilder2.Add<EventHandler<FocusEventArgs>>(
                  ViewAttributes.VisualElementFocusedAttribKey, new EventHandler<FocusEventArgs>(new FocusedHandlerHolder(fsharpFunc1).Invoke));
            }

            // Same wrapping as for focused, this time through UnfocusedHandlerHolder, stored under
            // the unfocused key.
            if (this.unfocused != null)
            {
                FSharpFunc<FocusEventArgs, Unit> fsharpFunc2 = this.unfocused.Value;
                attributesBuilder2.Add<EventHandler<FocusEventArgs>>(ViewAttributes.VisualElementUnfocusedAttribKey, new EventHandler<FocusEventArgs>(new UnfocusedHandlerHolder(fsharpFunc2).Invoke));
            }
            // Layout settings: gesture recognizers, layout options and margin. The
            // gesture-recognizer list is stored as an array, as on the iOS path.
            AttributesBuilder attributesBuilder3 = attributesBuilder2;
            if (this.gestureRecognizers != null)
            {
                attributesBuilder3.Add<ViewElement[]>(
                  ViewAttributes.GestureRecognizersAttribKey,
                  ArrayModule.OfList<ViewElement>(this.gestureRecognizers.Value));
            }

            if (this.horizontalOptions != null)
            {
                attributesBuilder3.Add<LayoutOptions>(
                  ViewAttributes.HorizontalOptionsAttribKey, this.horizontalOptions.Value);
            }

            if (this.margin != null)
            {
                attributesBuilder3.Add<Thickness>(ViewAttributes.MarginAttribKey,
                  this.margin.Value);
            }

            if (this.verticalOptions != null)
            {
                attributesBuilder3.Add<LayoutOptions>(
                  ViewAttributes.VerticalOptionsAttribKey, this.verticalOptions.Value);
            }
            // The five label settings go under the standard label keys, so
            // ViewBuilders.UpdateLabel applies them. Nothing on this path uses TextProp or the
            // other CopyAwareLabel keys.
            AttributesBuilder attributesBuilder4 = attributesBuilder3;
            if (this.fontAttributes != null)
            {
                attributesBuilder4.Add<FontAttributes>(
                  ViewAttributes.FontAttributesAttribKey, this.fontAttributes.Value);
            }

            if (this.fontFamily != null)
            {
                attributesBuilder4.Add<string>(ViewAttributes.FontFamilyAttribKey,
                  this.fontFamily.Value);
            }

            // Stores the converted FontSize.Value, not the double, so this attribute holds a
            // different type from the iOS FontSizeProp.
            if (fsharpOption != null)
            {
                attributesBuilder4.Add<InputTypes.FontSize.Value>(
                  ViewAttributes.FontSizeAttribKey, fsharpOption.Value);
            }

            if (this.text != null)
            {
                attributesBuilder4.Add<string>(ViewAttributes.TextAttribKey,
                  this.text.Value);
            }

            if (this.textColor != null)
            {
                attributesBuilder4.Add<Color>(ViewAttributes.TextColorAttribKey,
                  this.textColor.Value);
            }

            AttributesBuilder attributes = attributesBuilder4;
            // The Android element pairs the stock label updater with the label attached-property
            // updater. The iOS element pairs the property-by-property updater with the effect
            // attached-property updater.
            FSharpFunc<FSharpValueOption<ViewElement>,
              FSharpFunc<ViewElement, FSharpFunc<CopyAwareLabelAndroid, Unit>>> elementUpdater =
                new CopyAwareLabelAndroidUpdater();
            FSharpTypeFunc attachedUpdater =
                new LabelAttachedPropertiesSpecializer();
            // The object specialization is cast to the curried form that Create expects. The cast
            // is valid because LabelAttachedPropertiesUpdater<object> derives from that function
            // type.
            return
                ViewElement
                    .Create<CopyAwareLabelAndroid>(fsharpFunc, elementUpdater,
                        (FSharpFunc<int, FSharpFunc<FSharpValueOption<ViewElement>,
                            FSharpFunc<ViewElement, FSharpFunc<object, Unit>>>>)
                        attachedUpdater.Specialize<object>(), attributes);
        }
    }
  }
}
