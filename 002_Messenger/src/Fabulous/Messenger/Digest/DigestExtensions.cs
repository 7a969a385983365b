/*
 * Builds Fabulous virtual view elements that describe a DigestModel control and keeps a live
 * DigestModel in step with them. CreateDigest counts the options the caller supplied and creates
 * an AttributesBuilder of exactly that size. It stores each supplied value under its attribute
 * key, wrapping F# callbacks so they fit .NET delegate or object-typed shapes. It then passes the
 * builder to ViewElement.Create, together with a factory that makes a new DigestModel,
 * NoOpUpdater, and a type function for attached properties. NoOpUpdater applies the standard view
 * attributes first and then the six digest settings, writing only those that changed or were
 * removed since the previous element. The adder closures and Apply both read their keys from
 * AttributeKeys, so each setting is written and read under one key.
 */
using Fabulous.XamarinForms;
using Xamarin.Forms;

using System;
using DigestModel = Messenger.Xamarin.Digest.Digest;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using Xamarin.Forms.StyleSheets;

namespace Fabulous.Messenger.Digest {
    [AutoOpen]
  public static partial class DigestExtensions {
        /// <summary>
        /// Returns a ViewElement that only describes a DigestModel; the real DigestModel is made
        /// and updated later by the factory and updater handed to ViewElement.Create. Every
        /// argument is an F# option, so an F# caller names only what it needs, and each omitted one
        /// arrives as null (None) and adds no attribute. The first six arguments are the digest
        /// settings. The rest are standard view, shell, element and lifecycle options, plus the
        /// ref, tag and created hooks.
        /// </summary>
        public static ViewElement CreateDigest(
            [OptionalArgument] FSharpOption<int> userId,
            [OptionalArgument] FSharpOption<string> fullName,
            [OptionalArgument] FSharpOption<string> phone,
            [OptionalArgument] FSharpOption<string> newsBackendUrl,
            [OptionalArgument] FSharpOption<string> sportBackendUrl,
            [OptionalArgument] FSharpOption<FSharpFunc<bool, Unit>> topBarAction,
            [OptionalArgument] FSharpOption<FSharpList<ViewElement>> gestureRecognizers,
            [OptionalArgument] FSharpOption<LayoutOptions> horizontalOptions,
            [OptionalArgument] FSharpOption<Thickness> margin,
            [OptionalArgument] FSharpOption<LayoutOptions> verticalOptions,
            [OptionalArgument] FSharpOption<double> anchorX,
            [OptionalArgument] FSharpOption<double> anchorY,
            [OptionalArgument] FSharpOption<Color> backgroundColor,
            [OptionalArgument] FSharpOption<FSharpList<ViewElement>> behaviors,
            [OptionalArgument] FSharpOption<FlowDirection> flowDirection,
            [OptionalArgument] FSharpOption<double> height,
            [OptionalArgument] FSharpOption<bool> inputTransparent,
            [OptionalArgument] FSharpOption<bool> isEnabled,
            [OptionalArgument] FSharpOption<bool> isTabStop,
            [OptionalArgument] FSharpOption<bool> isVisible,
            [OptionalArgument] FSharpOption<double> minimumHeight,
            [OptionalArgument] FSharpOption<double> minimumWidth,
            [OptionalArgument] FSharpOption<double> opacity,
            [OptionalArgument] FSharpOption<FSharpList<Tuple<string, object>>> resources,
            [OptionalArgument] FSharpOption<double> rotation,
            [OptionalArgument] FSharpOption<double> rotationX,
            [OptionalArgument] FSharpOption<double> rotationY,
            [OptionalArgument] FSharpOption<double> scale,
            [OptionalArgument] FSharpOption<double> scaleX,
            [OptionalArgument] FSharpOption<double> scaleY,
            [OptionalArgument] FSharpOption<FSharpList<Style>> styles,
            [OptionalArgument] FSharpOption<FSharpList<StyleSheet>> styleSheets,
            [OptionalArgument] FSharpOption<int> tabIndex,
            [OptionalArgument] FSharpOption<double> translationX,
            [OptionalArgument] FSharpOption<double> translationY,
            [OptionalArgument] FSharpOption<IVisual> visual,
            [OptionalArgument] FSharpOption<double> width,
            [OptionalArgument] FSharpOption<Style> style,
            [OptionalArgument] FSharpOption<FSharpList<string>> styleClasses,
            [OptionalArgument] FSharpOption<ViewElement> shellBackButtonBehavior,
            [OptionalArgument] FSharpOption<Color> shellBackgroundColor,
            [OptionalArgument] FSharpOption<Color> shellDisabledColor,
            [OptionalArgument] FSharpOption<Color> shellForegroundColor,
            [OptionalArgument] FSharpOption<FlyoutBehavior> shellFlyoutBehavior,
            [OptionalArgument] FSharpOption<bool> shellNavBarIsVisible,
            [OptionalArgument] FSharpOption<ViewElement> shellSearchHandler,
            [OptionalArgument] FSharpOption<Color> shellTabBarBackgroundColor,
            [OptionalArgument] FSharpOption<Color> shellTabBarDisabledColor,
            [OptionalArgument] FSharpOption<Color> shellTabBarForegroundColor,
            [OptionalArgument] FSharpOption<bool> shellTabBarIsVisible,
            [OptionalArgument] FSharpOption<Color> shellTabBarTitleColor,
            [OptionalArgument] FSharpOption<Color> shellTabBarUnselectedColor,
            [OptionalArgument] FSharpOption<Color> shellTitleColor,
            [OptionalArgument] FSharpOption<ViewElement> shellTitleView,
            [OptionalArgument] FSharpOption<Color> shellUnselectedColor,
            [OptionalArgument] FSharpOption<string> automationId,
            [OptionalArgument] FSharpOption<string> classId,
            [OptionalArgument] FSharpOption<FSharpList<ViewElement>> effects,
            [OptionalArgument] FSharpOption<ViewElement> menu,
            [OptionalArgument] FSharpOption<string> styleId,
            [OptionalArgument] FSharpOption<ViewRef<DigestModel>> @ref,
            [OptionalArgument] FSharpOption<object> tag,
            [OptionalArgument] FSharpOption<FSharpFunc<FocusEventArgs, Unit>> focused,
            [OptionalArgument] FSharpOption<FSharpFunc<FocusEventArgs, Unit>> unfocused,
            [OptionalArgument] FSharpOption<FSharpFunc<DigestModel, Unit>> created) {
                // Ends up holding the number of digest settings supplied. The long chain below
                // adds one for each supplied standard option, and the total becomes the builder's
                // capacity before any Add call.
                int attribCount;
            // OptionModule.Count gives 1 for Some and 0 for None, so this list holds six entries
            // of 0 or 1. For example, if only userId and phone are given, the list is
            // [1;0;1;0;0;0].
            var attribCounts = FSharpList<int>.Cons(OptionModule.Count(userId),
                FSharpList<int>.Cons(OptionModule.Count(fullName),
                FSharpList<int>.Cons(OptionModule.Count(phone),
                FSharpList<int>.Cons(OptionModule.Count(newsBackendUrl),
                FSharpList<int>.Cons(OptionModule.Count(sportBackendUrl),
                FSharpList<int>.Cons(OptionModule.Count(topBarAction), FSharpList<int>.Empty))))));
            {
                // Sums the list by walking Head and Tail until the list is empty; the example
                // above sums to 2. Because the addition is checked, an overflow would throw
                // OverflowException instead of wrapping, but six entries of at most 1 cannot reach
                // that limit.
                var currCount = 0;
                var elem = attribCounts;
                while (!elem.IsEmpty) {
                    currCount = checked(currCount + elem.Head);
                    elem = elem.Tail;
                }

                attribCount = currCount;
            };
            // The typed ViewRef<DigestModel> must become the untyped ViewRef stored under
            // RefAttribKey. If ref is None this stays null, so no slot is counted and nothing is
            // stored.
            FSharpOption<ViewRef> unboxedProperty;
            if (FSharpOption<ViewRef<DigestModel>>.get_IsSome(@ref)) {
                var inDu = @ref;
                var inDu_1 = inDu.Value;
                // Unbox gives the untyped ViewRef form of the same reference that the typed ref
                // wraps.
                unboxedProperty = FSharpOption<ViewRef>.Some(inDu_1.Unbox);
            }
            else {
                // A null FSharpOption is None, so the get_IsSome checks on this value further down
                // come out false.
                unboxedProperty = null;
            }
            // The created callback takes a DigestModel, but the value stored under
            // CreatedAttribKey is an object-typed function. CreatedHandler sits between the two
            // and casts the argument back.
            FSharpOption<FSharpFunc<object, Unit>> unboxedProperty_1;
            if (FSharpOption<FSharpFunc<DigestModel, Unit>>.get_IsSome(created)) {
                var inDu_2 = created;
                var createdFunc = inDu_2.Value;
                unboxedProperty_1 = FSharpOption<FSharpFunc<object, Unit>>.Some(new CreatedHandler(
                    createdFunc));
            }
            else {
                // With no created callback, nothing is counted or stored under CreatedAttribKey.
                unboxedProperty_1 = null;
            }

            // Each step from here on adds one to the running count when its option is Some
            // (non-null) and passes the count through unchanged otherwise. The chain covers every
            // standard option plus ref, tag and created, and each step has a matching Add call
            // further down. Example: userId, phone, margin and tag supplied give 2 + 1 + 1 = 4.
            int attribCount_2;
            if (gestureRecognizers != null) {
                // The addition uses an unsigned 1 and casts the result back to int. The counts
                // here stay far below the limit of either type, so the value is the plain sum.
                attribCount_2 = (int)(attribCount + 1u);
            }
            else {
                attribCount_2 = attribCount;
            }

            int attribCount_3;
            if (horizontalOptions != null) {
                attribCount_3 = (int)(attribCount_2 + 1u);
            }
            else {
                attribCount_3 = attribCount_2;
            }

            int attribCount_4;
            if (margin != null) {
                attribCount_4 = (int)(attribCount_3 + 1u);
            }
            else {
                attribCount_4 = attribCount_3;
            }

            int attribCount_5;
            if (verticalOptions != null) {
                attribCount_5 = (int)(attribCount_4 + 1u);
            }
            else {
                attribCount_5 = attribCount_4;
            }

            int attribCount_6;
            if (anchorX != null) {
                attribCount_6 = (int)(attribCount_5 + 1u);
            }
            else {
                attribCount_6 = attribCount_5;
            }

            int attribCount_7;
            if (anchorY != null) {
                attribCount_7 = (int)(attribCount_6 + 1u);
            }
            else {
                attribCount_7 = attribCount_6;
            }

            int attribCount_8;
            if (backgroundColor != null) {
                attribCount_8 = (int)(attribCount_7 + 1u);
            }
            else {
                attribCount_8 = attribCount_7;
            }

            int attribCount_9;
            if (behaviors != null) {
                attribCount_9 = (int)(attribCount_8 + 1u);
            }
            else {
                attribCount_9 = attribCount_8;
            }

            int attribCount_10;
            if (flowDirection != null) {
                attribCount_10 = (int)(attribCount_9 + 1u);
            }
            else {
                attribCount_10 = attribCount_9;
            }

            int attribCount_11;
            if (height != null) {
                attribCount_11 = (int)(attribCount_10 + 1u);
            }
            else {
                attribCount_11 = attribCount_10;
            }

            int attribCount_12;
            if (inputTransparent != null) {
                attribCount_12 = (int)(attribCount_11 + 1u);
            }
            else {
                attribCount_12 = attribCount_11;
            }

            int attribCount_13;
            if (isEnabled != null) {
                attribCount_13 = (int)(attribCount_12 + 1u);
            }
            else {
                attribCount_13 = attribCount_12;
            }

            int attribCount_14;
            if (isTabStop != null) {
                attribCount_14 = (int)(attribCount_13 + 1u);
            }
            else {
                attribCount_14 = attribCount_13;
            }

            int attribCount_15;
            if (isVisible != null) {
                attribCount_15 = (int)(attribCount_14 + 1u);
            }
            else {
                attribCount_15 = attribCount_14;
            }

            int attribCount_16;
            if (minimumHeight != null) {
                attribCount_16 = (int)(attribCount_15 + 1u);
            }
            else {
                attribCount_16 = attribCount_15;
            }

            int attribCount_17;
            if (minimumWidth != null) {
                attribCount_17 = (int)(attribCount_16 + 1u);
            }
            else {
                attribCount_17 = attribCount_16;
            }

            int attribCount_18;
            if (opacity != null) {
                attribCount_18 = (int)(attribCount_17 + 1u);
            }
            else {
                attribCount_18 = attribCount_17;
            }

            int attribCount_19;
            if (resources != null) {
                attribCount_19 = (int)(attribCount_18 + 1u);
            }
            else {
                attribCount_19 = attribCount_18;
            }

            int attribCount_20;
            if (rotation != null) {
                attribCount_20 = (int)(attribCount_19 + 1u);
            }
            else {
                attribCount_20 = attribCount_19;
            }

            int attribCount_21;
            if (rotationX != null) {
                attribCount_21 = (int)(attribCount_20 + 1u);
            }
            else {
                attribCount_21 = attribCount_20;
            }

            int attribCount_22;
            if (rotationY != null) {
                attribCount_22 = (int)(attribCount_21 + 1u);
            }
            else {
                attribCount_22 = attribCount_21;
            }

            int attribCount_23;
            if (scale != null) {
                attribCount_23 = (int)(attribCount_22 + 1u);
            }
            else {
                attribCount_23 = attribCount_22;
            }

            int attribCount_24;
            if (scaleX != null) {
                attribCount_24 = (int)(attribCount_23 + 1u);
            }
            else {
                attribCount_24 = attribCount_23;
            }

            int attribCount_25;
            if (scaleY != null) {
                attribCount_25 = (int)(attribCount_24 + 1u);
            }
            else {
                attribCount_25 = attribCount_24;
            }

            int attribCount_26;
            if (styles != null) {
                attribCount_26 = (int)(attribCount_25 + 1u);
            }
            else {
                attribCount_26 = attribCount_25;
            }

            int attribCount_27;
            if (styleSheets != null) {
                attribCount_27 = (int)(attribCount_26 + 1u);
            }
            else {
                attribCount_27 = attribCount_26;
            }

            int attribCount_28;
            if (tabIndex != null) {
                attribCount_28 = (int)(attribCount_27 + 1u);
            }
            else {
                attribCount_28 = attribCount_27;
            }

            int attribCount_29;
            if (translationX != null) {
                attribCount_29 = (int)(attribCount_28 + 1u);
            }
            else {
                attribCount_29 = attribCount_28;
            }

            int attribCount_30;
            if (translationY != null) {
                attribCount_30 = (int)(attribCount_29 + 1u);
            }
            else {
                attribCount_30 = attribCount_29;
            }

            int attribCount_31;
            if (visual != null) {
                attribCount_31 = (int)(attribCount_30 + 1u);
            }
            else {
                attribCount_31 = attribCount_30;
            }

            int attribCount_32;
            if (width != null) {
                attribCount_32 = (int)(attribCount_31 + 1u);
            }
            else {
                attribCount_32 = attribCount_31;
            }

            int attribCount_33;
            if (focused != null) {
                attribCount_33 = (int)(attribCount_32 + 1u);
            }
            else {
                attribCount_33 = attribCount_32;
            }

            int attribCount_34;
            if (unfocused != null) {
                attribCount_34 = (int)(attribCount_33 + 1u);
            }
            else {
                attribCount_34 = attribCount_33;
            }

            int attribCount_35;
            if (style != null) {
                attribCount_35 = (int)(attribCount_34 + 1u);
            }
            else {
                attribCount_35 = attribCount_34;
            }

            int attribCount_36;
            if (styleClasses != null) {
                attribCount_36 = (int)(attribCount_35 + 1u);
            }
            else {
                attribCount_36 = attribCount_35;
            }

            int attribCount_37;
            if (shellBackButtonBehavior != null) {
                attribCount_37 = (int)(attribCount_36 + 1u);
            }
            else {
                attribCount_37 = attribCount_36;
            }

            int attribCount_38;
            if (shellBackgroundColor != null) {
                attribCount_38 = (int)(attribCount_37 + 1u);
            }
            else {
                attribCount_38 = attribCount_37;
            }

            int attribCount_39;
            if (shellDisabledColor != null) {
                attribCount_39 = (int)(attribCount_38 + 1u);
            }
            else {
                attribCount_39 = attribCount_38;
            }

            int attribCount_40;
            if (shellForegroundColor != null) {
                attribCount_40 = (int)(attribCount_39 + 1u);
            }
            else {
                attribCount_40 = attribCount_39;
            }

            int attribCount_41;
            if (shellFlyoutBehavior != null) {
                attribCount_41 = (int)(attribCount_40 + 1u);
            }
            else {
                attribCount_41 = attribCount_40;
            }

            int attribCount_42;
            if (shellNavBarIsVisible != null) {
                attribCount_42 = (int)(attribCount_41 + 1u);
            }
            else {
                attribCount_42 = attribCount_41;
            }

            int attribCount_43;
            if (shellSearchHandler != null) {
                attribCount_43 = (int)(attribCount_42 + 1u);
            }
            else {
                attribCount_43 = attribCount_42;
            }

            int attribCount_44;
            if (shellTabBarBackgroundColor != null) {
                attribCount_44 = (int)(attribCount_43 + 1u);
            }
            else {
                attribCount_44 = attribCount_43;
            }

            int attribCount_45;
            if (shellTabBarDisabledColor != null) {
                attribCount_45 = (int)(attribCount_44 + 1u);
            }
            else {
                attribCount_45 = attribCount_44;
            }

            int attribCount_46;
            if (shellTabBarForegroundColor != null) {
                attribCount_46 = (int)(attribCount_45 + 1u);
            }
            else {
                attribCount_46 = attribCount_45;
            }

            int attribCount_47;
            if (shellTabBarIsVisible != null) {
                attribCount_47 = (int)(attribCount_46 + 1u);
            }
            else {
                attribCount_47 = attribCount_46;
            }

            int attribCount_48;
            if (shellTabBarTitleColor != null) {
                attribCount_48 = (int)(attribCount_47 + 1u);
            }
            else {
                attribCount_48 = attribCount_47;
            }

            int attribCount_49;
            if (shellTabBarUnselectedColor != null) {
                attribCount_49 = (int)(attribCount_48 + 1u);
            }
            else {
                attribCount_49 = attribCount_48;
            }

            int attribCount_50;
            if (shellTitleColor != null) {
                attribCount_50 = (int)(attribCount_49 + 1u);
            }
            else {
                attribCount_50 = attribCount_49;
            }

            int attribCount_51;
            if (shellTitleView != null) {
                attribCount_51 = (int)(attribCount_50 + 1u);
            }
            else {
                attribCount_51 = attribCount_50;
            }

            int attribCount_52;
            if (shellUnselectedColor != null) {
                attribCount_52 = (int)(attribCount_51 + 1u);
            }
            else {
                attribCount_52 = attribCount_51;
            }

            int attribCount_53;
            if (automationId != null) {
                attribCount_53 = (int)(attribCount_52 + 1u);
            }
            else {
                attribCount_53 = attribCount_52;
            }

            int attribCount_54;
            if (classId != null) {
                attribCount_54 = (int)(attribCount_53 + 1u);
            }
            else {
                attribCount_54 = attribCount_53;
            }

            int attribCount_55;
            if (effects != null) {
                attribCount_55 = (int)(attribCount_54 + 1u);
            }
            else {
                attribCount_55 = attribCount_54;
            }

            int attribCount_56;
            if (menu != null) {
                attribCount_56 = (int)(attribCount_55 + 1u);
            }
            else {
                attribCount_56 = attribCount_55;
            }

            int attribCount_57;
            if (styleId != null) {
                attribCount_57 = (int)(attribCount_56 + 1u);
            }
            else {
                attribCount_57 = attribCount_56;
            }

            int attribCount_58;
            // ref is counted through unboxedProperty, which is Some exactly when ref is Some.
            if (FSharpOption<ViewRef>.get_IsSome(unboxedProperty)) {
                attribCount_58 = (int)(attribCount_57 + 1u);
            }
            else {
                attribCount_58 = attribCount_57;
            }

            int attribCount_59;
            if (tag != null) {
                attribCount_59 = (int)(attribCount_58 + 1u);
            }
            else {
                attribCount_59 = attribCount_58;
            }

            int attribCount_60;
            // created is counted through unboxedProperty_1, which is Some exactly when created is
            // Some.
            if (FSharpOption<FSharpFunc<object, Unit>>.get_IsSome(unboxedProperty_1)) {
                attribCount_60 = (int)(attribCount_59 + 1u);
            }
            else {
                attribCount_60 = attribCount_59;
            }

                // The capacity is the total number of supplied options. When adding a new option,
                // add both a count step above and an Add call below, so the capacity matches the
                // number of entries stored.
                var attribBuilder = new AttributesBuilder(attribCount_60);
                // Ref, tag and created are stored under element-level keys from ViewElement and
                // ViewExtensions, not under ViewAttributes keys.
                if (FSharpOption<ViewRef>.get_IsSome(unboxedProperty)) {
                    var inDu_3 = unboxedProperty;
                    var value = inDu_3.Value;
                    attribBuilder.Add(ViewElement.RefAttribKey, value);
                }

                // tag is stored as the raw object the caller passed, with no conversion.
                if (tag != null) {
                    var inDu_4 = tag;
                    var value_1 = inDu_4.Value;
                    attribBuilder.Add(Fabulous.XamarinForms.ViewExtensions.TagAttribKey, value_1);
                }

                // The stored value is the CreatedHandler wrapper, not the caller's typed function.
                if (FSharpOption<FSharpFunc<object, Unit>>.get_IsSome(unboxedProperty_1)) {
                    var inDu_5 = unboxedProperty_1;
                    var value_2 = inDu_5.Value;
                    attribBuilder.Add(ViewElement.CreatedAttribKey, value_2);
                }
                // From here on, each supplied standard option is unwrapped from its option and
                // stored under its ViewAttributes key. Options left as None are skipped.
                if (automationId != null) {
            var arg_1 = automationId;
            var value_3 = arg_1.Value;
            attribBuilder.Add(ViewAttributes.AutomationIdAttribKey, value_3);
        };
        if (classId != null) {
            var arg_2 = classId;
            var value_4 = arg_2.Value;
            attribBuilder.Add(ViewAttributes.ClassIdAttribKey, value_4);
        };
        if (effects != null) {
            var arg_3 = effects;
            var value_5 = arg_3.Value;
            // List-valued options (effects, styleClasses, behaviors, resources, styles,
            // styleSheets and gestureRecognizers) are converted with ArrayModule.OfList. The
            // attribute therefore holds an array built from the F# list rather than the list
            // itself.
            attribBuilder.Add(ViewAttributes.EffectsAttribKey, ArrayModule.OfList(value_5));
        };
        if (menu != null) {
            var arg_4 = menu;
            var value_6 = arg_4.Value;
            attribBuilder.Add(ViewAttributes.MenuAttribKey, value_6);
        };
        if (styleId != null) {
            var arg_5 = styleId;
            var value_7 = arg_5.Value;
            attribBuilder.Add(ViewAttributes.StyleIdAttribKey, value_7);
        };
        if (style != null) {
            var arg_6 = style;
            var value_8 = arg_6.Value;
            attribBuilder.Add(ViewAttributes.StyleAttribKey, value_8);
        };
        if (styleClasses != null) {
            var arg_7 = styleClasses;
            var value_9 = arg_7.Value;
            attribBuilder.Add(ViewAttributes.StyleClassAttribKey, ArrayModule.OfList(value_9));
        };
        // The shell options are stored as given; ViewElement-typed ones such as
        // shellBackButtonBehavior, shellSearchHandler and shellTitleView are kept as element
        // descriptions.
        if (shellBackButtonBehavior != null) {
            var arg_8 = shellBackButtonBehavior;
            var value_10 = arg_8.Value;
            attribBuilder.Add(ViewAttributes.ShellBackButtonBehaviorAttribKey, value_10);
        };
        if (shellBackgroundColor != null) {
            var arg_9 = shellBackgroundColor;
            var value_11 = arg_9.Value;
            attribBuilder.Add(ViewAttributes.ShellBackgroundColorAttribKey, value_11);
        };
        if (shellDisabledColor != null) {
            var arg_10 = shellDisabledColor;
            var value_12 = arg_10.Value;
            attribBuilder.Add(ViewAttributes.ShellDisabledColorAttribKey, value_12);
        };
        if (shellForegroundColor != null) {
            var arg_11 = shellForegroundColor;
            var value_13 = arg_11.Value;
            attribBuilder.Add(ViewAttributes.ShellForegroundColorAttribKey, value_13);
        };
        if (shellFlyoutBehavior != null) {
            var arg_12 = shellFlyoutBehavior;
            var value_14 = arg_12.Value;
            attribBuilder.Add(ViewAttributes.ShellFlyoutBehaviorAttribKey, value_14);
        };
        if (shellNavBarIsVisible != null) {
            var arg_13 = shellNavBarIsVisible;
            var value_15 = arg_13.Value;
            attribBuilder.Add(ViewAttributes.ShellNavBarIsVisibleAttribKey, value_15);
        };
        if (shellSearchHandler != null) {
            var arg_14 = shellSearchHandler;
            var value_16 = arg_14.Value;
            attribBuilder.Add(ViewAttributes.ShellSearchHandlerAttribKey, value_16);
        };
        if (shellTabBarBackgroundColor != null) {
            var arg_15 = shellTabBarBackgroundColor;
            var value_17 = arg_15.Value;
            attribBuilder.Add(ViewAttributes.ShellTabBarBackgroundColorAttribKey, value_17);
        };
        if (shellTabBarDisabledColor != null) {
            var arg_16 = shellTabBarDisabledColor;
            var value_18 = arg_16.Value;
            attribBuilder.Add(ViewAttributes.ShellTabBarDisabledColorAttribKey, value_18);
        };
        if (shellTabBarForegroundColor != null) {
            var arg_17 = shellTabBarForegroundColor;
            var value_19 = arg_17.Value;
            attribBuilder.Add(ViewAttributes.ShellTabBarForegroundColorAttribKey, value_19);
        };
        if (shellTabBarIsVisible != null) {
            var arg_18 = shellTabBarIsVisible;
            var value_20 = arg_18.Value;
            attribBuilder.Add(ViewAttributes.ShellTabBarIsVisibleAttribKey, value_20);
        };
        if (shellTabBarTitleColor != null) {
            var arg_19 = shellTabBarTitleColor;
            var value_21 = arg_19.Value;
            attribBuilder.Add(ViewAttributes.ShellTabBarTitleColorAttribKey, value_21);
        };
        if (shellTabBarUnselectedColor != null) {
            var arg_20 = shellTabBarUnselectedColor;
            var value_22 = arg_20.Value;
            attribBuilder.Add(ViewAttributes.ShellTabBarUnselectedColorAttribKey, value_22);
        };
        if (shellTitleColor != null) {
            var arg_21 = shellTitleColor;
            var value_23 = arg_21.Value;
            attribBuilder.Add(ViewAttributes.ShellTitleColorAttribKey, value_23);
        };
        if (shellTitleView != null) {
            var arg_22 = shellTitleView;
            var value_24 = arg_22.Value;
            attribBuilder.Add(ViewAttributes.ShellTitleViewAttribKey, value_24);
        };
        if (shellUnselectedColor != null) {
            var arg_23 = shellUnselectedColor;
            var value_25 = arg_23.Value;
            attribBuilder.Add(ViewAttributes.ShellUnselectedColorAttribKey, value_25);
        };
        if (anchorX != null) {
            var arg_24 = anchorX;
            var value_26 = arg_24.Value;
            attribBuilder.Add(ViewAttributes.AnchorXAttribKey, value_26);
        };
        if (anchorY != null) {
            var arg_25 = anchorY;
            var value_27 = arg_25.Value;
            attribBuilder.Add(ViewAttributes.AnchorYAttribKey, value_27);
        };
        if (backgroundColor != null) {
            var arg_26 = backgroundColor;
            var value_28 = arg_26.Value;
            attribBuilder.Add(ViewAttributes.BackgroundColorAttribKey, value_28);
        };
        if (behaviors != null) {
            var arg_27 = behaviors;
            var value_29 = arg_27.Value;
            attribBuilder.Add(ViewAttributes.BehaviorsAttribKey, ArrayModule.OfList(value_29));
        };
        if (flowDirection != null) {
            var arg_28 = flowDirection;
            var value_30 = arg_28.Value;
            attribBuilder.Add(ViewAttributes.FlowDirectionAttribKey, value_30);
        };
        // height is stored under HeightRequestAttribKey and width under WidthRequestAttribKey.
        // Likewise, minimumHeight and minimumWidth go under the MinimumHeightRequest and
        // MinimumWidthRequest keys, so these arguments set requested sizes.
        if (height != null) {
            var arg_29 = height;
            var value_31 = arg_29.Value;
            attribBuilder.Add(ViewAttributes.HeightRequestAttribKey, value_31);
        };
        if (inputTransparent != null) {
            var arg_30 = inputTransparent;
            var value_32 = arg_30.Value;
            attribBuilder.Add(ViewAttributes.InputTransparentAttribKey, value_32);
        };
        if (isEnabled != null) {
            var arg_31 = isEnabled;
            var value_33 = arg_31.Value;
            attribBuilder.Add(ViewAttributes.IsEnabledAttribKey, value_33);
        };
        if (isTabStop != null) {
            var arg_32 = isTabStop;
            var value_34 = arg_32.Value;
            attribBuilder.Add(ViewAttributes.IsTabStopAttribKey, value_34);
        };
        if (isVisible != null) {
            var arg_33 = isVisible;
            var value_35 = arg_33.Value;
            attribBuilder.Add(ViewAttributes.IsVisibleAttribKey, value_35);
        };
        if (minimumHeight != null) {
            var arg_34 = minimumHeight;
            var value_36 = arg_34.Value;
            attribBuilder.Add(ViewAttributes.MinimumHeightRequestAttribKey, value_36);
        };
        if (minimumWidth != null) {
            var arg_35 = minimumWidth;
            var value_37 = arg_35.Value;
            attribBuilder.Add(ViewAttributes.MinimumWidthRequestAttribKey, value_37);
        };
        if (opacity != null) {
            var arg_36 = opacity;
            var value_38 = arg_36.Value;
            attribBuilder.Add(ViewAttributes.OpacityAttribKey, value_38);
        };
        // resources pairs a name with an object, and the list is turned into an array of these
        // tuples.
        if (resources != null) {
            var arg_37 = resources;
            var value_39 = arg_37.Value;
            attribBuilder.Add(ViewAttributes.ResourcesAttribKey, ArrayModule.OfList(value_39));
        };
        if (rotation != null) {
            var arg_38 = rotation;
            var value_40 = arg_38.Value;
            attribBuilder.Add(ViewAttributes.RotationAttribKey, value_40);
        };
        if (rotationX != null) {
            var arg_39 = rotationX;
            var value_41 = arg_39.Value;
            attribBuilder.Add(ViewAttributes.RotationXAttribKey, value_41);
        };
        if (rotationY != null) {
            var arg_40 = rotationY;
            var value_42 = arg_40.Value;
            attribBuilder.Add(ViewAttributes.RotationYAttribKey, value_42);
        };
        if (scale != null) {
            var arg_41 = scale;
            var value_43 = arg_41.Value;
            attribBuilder.Add(ViewAttributes.ScaleAttribKey, value_43);
        };
        if (scaleX != null) {
            var arg_42 = scaleX;
            var value_44 = arg_42.Value;
            attribBuilder.Add(ViewAttributes.ScaleXAttribKey, value_44);
        };
        if (scaleY != null) {
            var arg_43 = scaleY;
            var value_45 = arg_43.Value;
            attribBuilder.Add(ViewAttributes.ScaleYAttribKey, value_45);
        };
        if (styles != null) {
            var arg_44 = styles;
            var value_46 = arg_44.Value;
            attribBuilder.Add(ViewAttributes.StylesAttribKey, ArrayModule.OfList(value_46));
        };
        if (styleSheets != null) {
            var arg_45 = styleSheets;
            var value_47 = arg_45.Value;
            attribBuilder.Add(ViewAttributes.StyleSheetsAttribKey, ArrayModule.OfList(value_47));
        };
        if (tabIndex != null) {
            var arg_46 = tabIndex;
            var value_48 = arg_46.Value;
            attribBuilder.Add(ViewAttributes.TabIndexAttribKey, value_48);
        };
        if (translationX != null) {
            var arg_47 = translationX;
            var value_49 = arg_47.Value;
            attribBuilder.Add(ViewAttributes.TranslationXAttribKey, value_49);
        };
        if (translationY != null) {
            var arg_48 = translationY;
            var value_50 = arg_48.Value;
            attribBuilder.Add(ViewAttributes.TranslationYAttribKey, value_50);
        };
        if (visual != null) {
            var arg_49 = visual;
            var value_51 = arg_49.Value;
            attribBuilder.Add(ViewAttributes.VisualAttribKey, value_51);
        };
        if (width != null) {
            var arg_50 = width;
            var value_52 = arg_50.Value;
            attribBuilder.Add(ViewAttributes.WidthRequestAttribKey, value_52);
        };
        // The F# focus callback is wrapped in a FocusedHandler and exposed as an
        // EventHandler<FocusEventArgs>. The event sender is dropped, and only the event args reach
        // the callback.
        if (focused != null) {
            var arg_51 = focused;
            var value_53 = arg_51.Value;
            attribBuilder.Add(ViewAttributes.VisualElementFocusedAttribKey, new EventHandler<FocusEventArgs>(new FocusedHandler(value_53).Invoke));
        };
        // Same wrapping as for focused, using UnfocusedHandler for the unfocused event key.
        if (unfocused != null) {
            var arg_52 = unfocused;
            var value_54 = arg_52.Value;
            attribBuilder.Add(ViewAttributes.VisualElementUnfocusedAttribKey, new EventHandler<FocusEventArgs>(new UnfocusedHandler(value_54).Invoke));
        };
        // gestureRecognizers is counted at the very start of the chain but stored near the end.
        // The count depends only on which options are present, not on the order of the Add calls.
        if (gestureRecognizers != null) {
            var arg_53 = gestureRecognizers;
            var value_55 = arg_53.Value;
            attribBuilder.Add(ViewAttributes.GestureRecognizersAttribKey, ArrayModule.OfList(value_55));
        };
        if (horizontalOptions != null) {
            var arg_54 = horizontalOptions;
            var value_56 = arg_54.Value;
            attribBuilder.Add(ViewAttributes.HorizontalOptionsAttribKey, value_56);
        };
        if (margin != null) {
            var arg_55 = margin;
            var value_57 = arg_55.Value;
            attribBuilder.Add(ViewAttributes.MarginAttribKey, value_57);
        };
        if (verticalOptions != null) {
            var arg_56 = verticalOptions;
            var value_58 = arg_56.Value;
            attribBuilder.Add(ViewAttributes.VerticalOptionsAttribKey, value_58);
        };
        // Iterate calls each adder only when its option is Some, so an omitted digest setting adds
        // no attribute. These six are stored under AttributeKeys entries, the same keys
        // NoOpUpdater.Apply reads back.
        OptionModule.Iterate(new UserIdAttributeAdder(attribBuilder), userId);
        OptionModule.Iterate(new FullNameAttributeAdder(attribBuilder), fullName);
        OptionModule.Iterate(new PhoneAttributeAdder(attribBuilder), phone);
        OptionModule.Iterate(new NewsBackendUrlAttributeAdder(attribBuilder), newsBackendUrl);
        OptionModule.Iterate(new SportBackendUrlAttributeAdder(attribBuilder), sportBackendUrl);
        // topBarAction is an F# bool function. TopBarActionAttributeAdder turns it into the
        // Action<bool> that the TopBarAction key is typed for.
        OptionModule.Iterate(new TopBarActionAttributeAdder(attribBuilder), topBarAction);

                // These three objects are what ViewElement.Create runs later. The factory makes a
                // fresh DigestModel, NoOpUpdater pushes attributes into it, and the type function
                // produces the attached-property updater.
                var arg_58 = new DefaultDigestModelFactory();
                var arg_60 = new NoOpUpdater();
                var arg_61 = new TypeSpecializer();
                // Specialize<object>() returns an AttachedPropertyUpdater<object>. That
                // four-argument optimized closure derives from an FSharpFunc over int that returns
                // the curried rest, which is why the cast to the curried function type holds.
                return ViewElement.Create<DigestModel>(arg_58, arg_60, (FSharpFunc<int, FSharpFunc<FSharpValueOption<ViewElement>, FSharpFunc<ViewElement, FSharpFunc<object, Unit>>>>)arg_61.Specialize<object>(), attribBuilder);
            }

        /// <summary>
        /// Lets a DigestModel callback stand where an object-typed callback is expected. Invoke
        /// unboxes the target to DigestModel and forwards it, so a target of any other type makes
        /// the unbox throw InvalidCastException.
        /// </summary>
        internal sealed class CreatedHandler : FSharpFunc<object, Unit> {
            /// <summary>
            /// The caller's created callback, called by Invoke after the cast.
            /// </summary>
            public FSharpFunc<DigestModel, Unit> createdFunc;

            internal CreatedHandler(FSharpFunc<DigestModel, Unit> createdFunc) {
                this.createdFunc = createdFunc;
            }

            public override Unit Invoke(object target) {
                return createdFunc.Invoke(LanguagePrimitives.IntrinsicFunctions.UnboxGeneric<DigestModel>(target));
            }
        }

        /// <summary>
        /// Bridges the F# focused function to the (sender, args) shape a .NET event handler needs.
        /// Its Invoke method is bound into the EventHandler&lt;FocusEventArgs&gt; stored in the
        /// attributes.
        /// </summary>
        internal sealed class FocusedHandler {
            public FSharpFunc<FocusEventArgs, Unit> handler;

            public FocusedHandler(FSharpFunc<FocusEventArgs, Unit> handler) {
                this.handler = handler;
            }

            /// <summary>
            /// sender is ignored because the F# function takes only the FocusEventArgs.
            /// </summary>
            internal void Invoke(object sender, FocusEventArgs args) {
                handler.Invoke(args);
            }
        }

        /// <summary>
        /// Same shape as FocusedHandler, used for the unfocused option.
        /// </summary>
        internal sealed class UnfocusedHandler {
            public FSharpFunc<FocusEventArgs, Unit> handler;

            public UnfocusedHandler(FSharpFunc<FocusEventArgs, Unit> handler) {
                this.handler = handler;
            }

            internal void Invoke(object sender, FocusEventArgs args) {
                handler.Invoke(args);
            }
        }

        /// <summary>
        /// One of six adder closures. Each holds the builder shared with CreateDigest, and when
        /// OptionModule.Iterate calls Invoke with a supplied value, it adds that value under its
        /// AttributeKeys entry. Returning null is how F# represents Unit at runtime.
        /// </summary>
        internal sealed class UserIdAttributeAdder : FSharpFunc<int, Unit> {
            public AttributesBuilder attribBuilder;

            internal UserIdAttributeAdder(AttributesBuilder attribBuilder) {
                this.attribBuilder = attribBuilder;
            }

            public override Unit Invoke(int value) {
                attribBuilder.Add(DigestExtensions.AttributeKeys.UserId, value);
                return null;
            }
        }

        /// <summary>
        /// Adds the supplied fullName under AttributeKeys.FullName on the shared builder.
        /// </summary>
        internal sealed class FullNameAttributeAdder : FSharpFunc<string, Unit> {
            public AttributesBuilder attribBuilder;

            internal FullNameAttributeAdder(AttributesBuilder attribBuilder) {
                this.attribBuilder = attribBuilder;
            }

            public override Unit Invoke(string value) {
                attribBuilder.Add(DigestExtensions.AttributeKeys.FullName, value);
                return null;
            }
        }

        /// <summary>
        /// Adds the supplied phone under AttributeKeys.Phone on the shared builder.
        /// </summary>
        internal sealed class PhoneAttributeAdder : FSharpFunc<string, Unit> {
            public AttributesBuilder attribBuilder;

            internal PhoneAttributeAdder(AttributesBuilder attribBuilder) {
                this.attribBuilder = attribBuilder;
            }

            public override Unit Invoke(string value) {
                attribBuilder.Add(DigestExtensions.AttributeKeys.Phone, value);
                return null;
            }
        }

        /// <summary>
        /// Adds the supplied newsBackendUrl under AttributeKeys.NewsBackendUrl on the shared
        /// builder.
        /// </summary>
        internal sealed class NewsBackendUrlAttributeAdder : FSharpFunc<string, Unit> {
            public AttributesBuilder attribBuilder;

            internal NewsBackendUrlAttributeAdder(AttributesBuilder attribBuilder) {
                this.attribBuilder = attribBuilder;
            }

            public override Unit Invoke(string value) {
                attribBuilder.Add(DigestExtensions.AttributeKeys.NewsBackendUrl, value);
                return null;
            }
        }

        /// <summary>
        /// Adds the supplied sportBackendUrl under AttributeKeys.SportBackendUrl on the shared
        /// builder.
        /// </summary>
        internal sealed class SportBackendUrlAttributeAdder : FSharpFunc<string, Unit> {
            public AttributesBuilder attribBuilder;

            internal SportBackendUrlAttributeAdder(AttributesBuilder attribBuilder) {
                this.attribBuilder = attribBuilder;
            }

            public override Unit Invoke(string value) {
                attribBuilder.Add(DigestExtensions.AttributeKeys.SportBackendUrl, value);
                return null;
            }
        }

        /// <summary>
        /// Holds an F# bool callback so that its Invoke method can be bound as an
        /// Action&lt;bool&gt;. Each call to TopBarActionAttributeAdder.Invoke creates a new bridge.
        /// </summary>
        internal sealed class BoolActionBridge {
            public FSharpFunc<bool, Unit> value;

            public BoolActionBridge(FSharpFunc<bool, Unit> value) {
                this.value = value;
            }

            internal void Invoke(bool flag) {
                value.Invoke(flag);
            }
        }

        /// <summary>
        /// Stores topBarAction as an Action&lt;bool&gt; bound to a new BoolActionBridge. Delegate
        /// equality compares target and method, and each CreateDigest call yields a different
        /// bridge instance. As a result, Apply sees the old and new values as unequal and reassigns
        /// TopBarAction on each update, even when the same F# function is passed again.
        /// </summary>
        internal sealed class TopBarActionAttributeAdder : FSharpFunc<FSharpFunc<bool, Unit>, Unit> {
            public AttributesBuilder attribBuilder;

            internal TopBarActionAttributeAdder(AttributesBuilder attribBuilder) {
                this.attribBuilder = attribBuilder;
            }

            public override Unit Invoke(FSharpFunc<bool, Unit> value) {
                attribBuilder.Add(DigestExtensions.AttributeKeys.TopBarAction, new Action<bool>(new BoolActionBridge(value).Invoke));
                return null;
            }
        }

        /// <summary>
        /// The creation function given to ViewElement.Create. It ignores its Unit input and returns
        /// a new DigestModel with whatever defaults that type's constructor sets.
        /// </summary>
        internal sealed class DefaultDigestModelFactory : FSharpFunc<Unit, DigestModel> {
            internal DefaultDigestModelFactory() {
            }

            public override DigestModel Invoke(Unit unitVar) {
                return new DigestModel();
            }
        }

        /// <summary>
        /// Writes UserId on the target. Apply calls it with either the current attribute value or
        /// the default 0.
        /// </summary>
        internal sealed class UserIdAssigner : OptimizedClosures.FSharpFunc<DigestModel, int, Unit> {
            internal UserIdAssigner() {
            }

            public override Unit Invoke(DigestModel target, int value) {
                target.UserId = value;
                return null;
            }
        }

        /// <summary>
        /// Writes FullName. Apply passes either the new string or null when the attribute was
        /// removed.
        /// </summary>
        internal sealed class FullNameAssigner : OptimizedClosures.FSharpFunc<DigestModel, string, Unit> {
            internal FullNameAssigner() {
            }

            public override Unit Invoke(DigestModel target, string value) {
                target.FullName = value;
                return null;
            }
        }

        /// <summary>
        /// Writes Phone. Apply passes either the new string or null when the attribute was removed.
        /// </summary>
        internal sealed class PhoneAssigner : OptimizedClosures.FSharpFunc<DigestModel, string, Unit> {
            internal PhoneAssigner() {
            }

            public override Unit Invoke(DigestModel target, string value) {
                target.Phone = value;
                return null;
            }
        }

        /// <summary>
        /// Writes NewsBackendUrl. Apply passes either the new string or null when the attribute was
        /// removed.
        /// </summary>
        internal sealed class NewsBackendUrlAssigner : OptimizedClosures.FSharpFunc<DigestModel, string, Unit> {
            internal NewsBackendUrlAssigner() {
            }

            public override Unit Invoke(DigestModel target, string value) {
                target.NewsBackendUrl = value;
                return null;
            }
        }

        /// <summary>
        /// Writes SportBackendUrl. Apply passes either the new string or null when the attribute
        /// was removed.
        /// </summary>
        internal sealed class SportBackendUrlAssigner : OptimizedClosures.FSharpFunc<DigestModel, string, Unit> {
            internal SportBackendUrlAssigner() {
            }

            public override Unit Invoke(DigestModel target, string value) {
                target.SportBackendUrl = value;
                return null;
            }
        }

        /// <summary>
        /// Writes TopBarAction. Apply passes either the stored Action&lt;bool&gt; or the do-nothing
        /// handler when the attribute was removed.
        /// </summary>
        internal sealed class TopBarActionAssigner : OptimizedClosures.FSharpFunc<DigestModel, Action<bool>, Unit> {
            internal TopBarActionAssigner() {
            }

            public override Unit Invoke(DigestModel target, Action<bool> value) {
                target.TopBarAction = value;
                return null;
            }
        }

        /// <summary>
        /// A bool handler that does nothing. NoOpUpdater uses it as the default TopBarAction, so
        /// removing the action leaves a callable delegate on the target instead of null.
        /// </summary>
        internal static class IgnoreBoolHandler {
            internal static void Invoke(bool value) {
            }
        }

        internal sealed partial class NoOpUpdater : OptimizedClosures.FSharpFunc<FSharpValueOption<ViewElement>, ViewElement, DigestModel, Unit> {
            internal NoOpUpdater() {
            }

            /// <summary>
            /// Applies the view attributes, then each digest setting that changed since the
            /// previous element; a removed setting goes back to its default.
            /// </summary>
            public override Unit Invoke(FSharpValueOption<ViewElement> prev, ViewElement source, DigestModel target) {
                // The standard view attributes are applied first by ViewBuilders.UpdateView, and
                // the digest settings follow.
                ViewBuilders.UpdateView(prev, source, target);
                // UserId goes back to 0 when it is removed from the element; the string settings
                // on the next lines go back to null.
                Apply(prev, source, target, AttributeKeys.UserId, 0, new UserIdAssigner());
                Apply(prev, source, target, AttributeKeys.FullName, null, new FullNameAssigner());
                Apply(prev, source, target, AttributeKeys.Phone, null, new PhoneAssigner());
                Apply(prev, source, target, AttributeKeys.NewsBackendUrl, null, new NewsBackendUrlAssigner());
                Apply(prev, source, target, AttributeKeys.SportBackendUrl, null, new SportBackendUrlAssigner());
                // The method group IgnoreBoolHandler.Invoke converts to Action<bool>, which
                // matches the T of the TopBarAction key.
                Apply(prev, source, target, AttributeKeys.TopBarAction, IgnoreBoolHandler.Invoke, new TopBarActionAssigner());
                return null;
            }

            /// <summary>
            /// Decides whether to write one setting. Example with FullName: previous "Ann" and
            /// current "Ann" writes nothing; current "Bo" writes "Bo"; current absent with previous
            /// "Ann" writes the default null; absent in both leaves the target as it was.
            /// </summary>
            private static void Apply<T>(FSharpValueOption<ViewElement> prev, ViewElement source, DigestModel target, AttributeKey<T> key, T defaultValue, OptimizedClosures.FSharpFunc<DigestModel, T, Unit> assign) {
                // Without a previous element, prevValue is ValueNone. In that case any value
                // present on source is written, and an absent one leaves the target untouched.
                var prevValue = prev.IsSome ? prev.Value.TryGetAttributeKeyed(key) : FSharpValueOption<T>.ValueNone;
                var currValue = source.TryGetAttributeKeyed(key);
                if (currValue.IsSome) {
                    // The static object.Equals compares boxed ints and strings by value and
                    // delegates by target and method. Only a value that differs from the previous
                    // one reaches the assigner.
                    if (!(prevValue.IsSome && Equals(prevValue.Value, currValue.Value)))
                        assign.Invoke(target, currValue.Value);
                }
                else if (prevValue.IsSome) {
                    // Reached only when the setting was present before and is gone now, so the
                    // property is reset rather than left holding the old value.
                    assign.Invoke(target, defaultValue);
                }
            }
        }

        /// <summary>
        /// The type function handed to ViewElement.Create. Specialize&lt;T&gt; returns an
        /// attached-property updater for targets of type T, and CreateDigest asks for the object
        /// version.
        /// </summary>
        internal sealed class TypeSpecializer : FSharpTypeFunc {
            internal TypeSpecializer() {
            }

            public override object Specialize<T>() {
                return new AttachedPropertyUpdater<T>(this);
            }
        }

        /// <summary>
        /// Forwards each attached-property update to ViewBuilders.UpdateViewAttachedProperties,
        /// passing key, prev, curr and target through unchanged.
        /// </summary>
        internal sealed class AttachedPropertyUpdater<T> : OptimizedClosures.FSharpFunc<int, FSharpValueOption<ViewElement>, ViewElement, T, Unit> {
            public TypeSpecializer owner;

            internal AttachedPropertyUpdater(TypeSpecializer owner) {
                this.owner = owner;
            }

            public override Unit Invoke(int key, FSharpValueOption<ViewElement> prev, ViewElement curr, T target) {
                ViewBuilders.UpdateViewAttachedProperties(key, prev, curr, target);
                return null;
            }
        }

        /// <summary>
        /// Keys for the six digest settings, each read from App.Layout.SessionKeys. The adders
        /// write through these getters and NoOpUpdater.Apply reads through them, so a setting is
        /// stored and looked up under one key.
        /// </summary>
        public static class AttributeKeys {
            public static AttributeKey<int> UserId {
                get { return global::App.Layout.SessionKeys.UserIdKey; }
            }
            public static AttributeKey<string> NewsBackendUrl {
                get { return global::App.Layout.SessionKeys.NewsBackendUrlKey; }
            }
            public static AttributeKey<string> FullName {
                get { return global::App.Layout.SessionKeys.FullNameKey; }
            }
            public static AttributeKey<string> Phone {
                get { return global::App.Layout.SessionKeys.PhoneKey; }
            }
            public static AttributeKey<string> SportBackendUrl {
                get { return global::App.Layout.SessionKeys.SportBackendUrlKey; }
            }
            /// <summary>
            /// Typed Action&lt;bool&gt;, which is why topBarAction is converted from an F# function
            /// before being stored.
            /// </summary>
            public static AttributeKey<Action<bool>> TopBarAction {
                get { return global::App.Layout.SessionKeys.TopBarActionKey; }
            }
        }
    }
}
