namespace Fabulous.Messenger.ExtendedImage
{
    using System;
    using Microsoft.FSharp.Collections;
    using Microsoft.FSharp.Control;
    using Microsoft.FSharp.Core;
    using Fabulous;
    using Fabulous.XamarinForms;
    using Xamarin.Forms;
    using Xamarin.Forms.StyleSheets;
    using global::App.Layout;
    using global::Messenger.Xamarin.ExtendedImage;
    using ImageValue = Fabulous.XamarinForms.InputTypes.Image.Value;

    [AutoOpen]
    public static class ExtendedImageExtensions
    {
        public static ViewElement CreateImage(
            [OptionalArgument] FSharpOption<FSharpList<Transformation>> transformations,
            [OptionalArgument] FSharpOption<Func<int, FSharpAsync<FSharpOption<string>>>> fetchFullImage,
            [OptionalArgument] FSharpOption<string> signature,
            [OptionalArgument] FSharpOption<ImageValue> source,
            [OptionalArgument] FSharpOption<double> anchorX,
            [OptionalArgument] FSharpOption<double> anchorY,
            [OptionalArgument] FSharpOption<Aspect> aspect,
            [OptionalArgument] FSharpOption<string> automationId,
            [OptionalArgument] FSharpOption<Color> backgroundColor,
            [OptionalArgument] FSharpOption<FSharpList<ViewElement>> behaviors,
            [OptionalArgument] FSharpOption<string> classId,
            [OptionalArgument] FSharpOption<FSharpFunc<Xamarin.Forms.Image, Unit>> created,
            [OptionalArgument] FSharpOption<FSharpList<ViewElement>> effects,
            [OptionalArgument] FSharpOption<FlowDirection> flowDirection,
            [OptionalArgument] FSharpOption<FSharpFunc<FocusEventArgs, Unit>> focused,
            [OptionalArgument] FSharpOption<FSharpList<ViewElement>> gestureRecognizers,
            [OptionalArgument] FSharpOption<double> height,
            [OptionalArgument] FSharpOption<LayoutOptions> horizontalOptions,
            [OptionalArgument] FSharpOption<bool> inputTransparent,
            [OptionalArgument] FSharpOption<bool> isAnimationPlaying,
            [OptionalArgument] FSharpOption<bool> isEnabled,
            [OptionalArgument] FSharpOption<bool> isOpaque,
            [OptionalArgument] FSharpOption<bool> isTabStop,
            [OptionalArgument] FSharpOption<bool> isVisible,
            [OptionalArgument] FSharpOption<string> key,
            [OptionalArgument] FSharpOption<string> localFilePath,
            [OptionalArgument] FSharpOption<Thickness> margin,
            [OptionalArgument] FSharpOption<ViewElement> menu,
            [OptionalArgument] FSharpOption<double> minimumHeight,
            [OptionalArgument] FSharpOption<double> minimumWidth,
            [OptionalArgument] FSharpOption<double> opacity,
            [OptionalArgument] FSharpOption<ViewRef<Xamarin.Forms.Image>> @ref,
            [OptionalArgument] FSharpOption<FSharpList<Tuple<string, object>>> resources,
            [OptionalArgument] FSharpOption<double> rotation,
            [OptionalArgument] FSharpOption<double> rotationX,
            [OptionalArgument] FSharpOption<double> rotationY,
            [OptionalArgument] FSharpOption<double> scale,
            [OptionalArgument] FSharpOption<double> scaleX,
            [OptionalArgument] FSharpOption<double> scaleY,
            [OptionalArgument] FSharpOption<ViewElement> shellBackButtonBehavior,
            [OptionalArgument] FSharpOption<Color> shellBackgroundColor,
            [OptionalArgument] FSharpOption<Color> shellDisabledColor,
            [OptionalArgument] FSharpOption<FlyoutBehavior> shellFlyoutBehavior,
            [OptionalArgument] FSharpOption<Color> shellForegroundColor,
            [OptionalArgument] FSharpOption<bool> shellNavBarHasShadow,
            [OptionalArgument] FSharpOption<bool> shellNavBarIsVisible,
            [OptionalArgument] FSharpOption<PresentationMode> shellPresentationMode,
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
            [OptionalArgument] FSharpOption<Style> style,
            [OptionalArgument] FSharpOption<FSharpList<string>> styleClasses,
            [OptionalArgument] FSharpOption<string> styleId,
            [OptionalArgument] FSharpOption<FSharpList<StyleSheet>> styleSheets,
            [OptionalArgument] FSharpOption<FSharpList<Style>> styles,
            [OptionalArgument] FSharpOption<int> tabIndex,
            [OptionalArgument] FSharpOption<object> tag,
            [OptionalArgument] FSharpOption<double> translationX,
            [OptionalArgument] FSharpOption<double> translationY,
            [OptionalArgument] FSharpOption<FSharpFunc<FocusEventArgs, Unit>> unfocused,
            [OptionalArgument] FSharpOption<LayoutOptions> verticalOptions,
            [OptionalArgument] FSharpOption<IVisual> visual,
            [OptionalArgument] FSharpOption<double> width)
        {
            var attribCount =
                ((transformations == null) ? 0 : 1) +
                ((fetchFullImage == null) ? 0 : 1) +
                ((localFilePath == null) ? 0 : 1) +
                ((signature == null) ? 0 : 1) +
                ((aspect == null) ? 0 : 1) +
                ((isOpaque == null) ? 0 : 1) +
                ((source == null) ? 0 : 1) +
                ((isAnimationPlaying == null) ? 0 : 1) +
                ((gestureRecognizers == null) ? 0 : 1) +
                ((horizontalOptions == null) ? 0 : 1) +
                ((margin == null) ? 0 : 1) +
                ((verticalOptions == null) ? 0 : 1) +
                ((anchorX == null) ? 0 : 1) +
                ((anchorY == null) ? 0 : 1) +
                ((backgroundColor == null) ? 0 : 1) +
                ((behaviors == null) ? 0 : 1) +
                ((flowDirection == null) ? 0 : 1) +
                ((height == null) ? 0 : 1) +
                ((inputTransparent == null) ? 0 : 1) +
                ((isEnabled == null) ? 0 : 1) +
                ((isTabStop == null) ? 0 : 1) +
                ((isVisible == null) ? 0 : 1) +
                ((minimumHeight == null) ? 0 : 1) +
                ((minimumWidth == null) ? 0 : 1) +
                ((opacity == null) ? 0 : 1) +
                ((resources == null) ? 0 : 1) +
                ((rotation == null) ? 0 : 1) +
                ((rotationX == null) ? 0 : 1) +
                ((rotationY == null) ? 0 : 1) +
                ((scale == null) ? 0 : 1) +
                ((scaleX == null) ? 0 : 1) +
                ((scaleY == null) ? 0 : 1) +
                ((styles == null) ? 0 : 1) +
                ((styleSheets == null) ? 0 : 1) +
                ((tabIndex == null) ? 0 : 1) +
                ((translationX == null) ? 0 : 1) +
                ((translationY == null) ? 0 : 1) +
                ((visual == null) ? 0 : 1) +
                ((width == null) ? 0 : 1) +
                ((focused == null) ? 0 : 1) +
                ((unfocused == null) ? 0 : 1) +
                ((style == null) ? 0 : 1) +
                ((styleClasses == null) ? 0 : 1) +
                ((shellBackButtonBehavior == null) ? 0 : 1) +
                ((shellBackgroundColor == null) ? 0 : 1) +
                ((shellDisabledColor == null) ? 0 : 1) +
                ((shellForegroundColor == null) ? 0 : 1) +
                ((shellFlyoutBehavior == null) ? 0 : 1) +
                ((shellNavBarIsVisible == null) ? 0 : 1) +
                ((shellPresentationMode == null) ? 0 : 1) +
                ((shellSearchHandler == null) ? 0 : 1) +
                ((shellTabBarBackgroundColor == null) ? 0 : 1) +
                ((shellTabBarDisabledColor == null) ? 0 : 1) +
                ((shellTabBarForegroundColor == null) ? 0 : 1) +
                ((shellTabBarIsVisible == null) ? 0 : 1) +
                ((shellTabBarTitleColor == null) ? 0 : 1) +
                ((shellTabBarUnselectedColor == null) ? 0 : 1) +
                ((shellTitleColor == null) ? 0 : 1) +
                ((shellTitleView == null) ? 0 : 1) +
                ((shellUnselectedColor == null) ? 0 : 1) +
                ((shellNavBarHasShadow == null) ? 0 : 1) +
                ((automationId == null) ? 0 : 1) +
                ((classId == null) ? 0 : 1) +
                ((effects == null) ? 0 : 1) +
                ((menu == null) ? 0 : 1) +
                ((styleId == null) ? 0 : 1) +
                ((@ref == null) ? 0 : 1) +
                ((key == null) ? 0 : 1) +
                ((tag == null) ? 0 : 1) +
                ((created == null) ? 0 : 1)
                ;
            var attribBuilder = new AttributesBuilder(attribCount);

            if (@ref != null)
                attribBuilder.Add(ViewElement.RefAttribKey, @ref.Value.Unbox);
            if (key != null)
                attribBuilder.Add(ViewElement.KeyAttribKey, key.Value);
            if (tag != null)
                attribBuilder.Add(Fabulous.XamarinForms.ViewExtensions.TagAttribKey, tag.Value);
            if (created != null)
                attribBuilder.Add<FSharpFunc<object, Unit>>(ViewElement.CreatedAttribKey, new CreatedHandler(created.Value));
            if (automationId != null)
                attribBuilder.Add(ViewAttributes.AutomationIdAttribKey, automationId.Value);
            if (classId != null)
                attribBuilder.Add(ViewAttributes.ClassIdAttribKey, classId.Value);
            if (effects != null)
                attribBuilder.Add(ViewAttributes.EffectsAttribKey, ListModule.ToArray(effects.Value));
            if (menu != null)
                attribBuilder.Add(ViewAttributes.MenuAttribKey, menu.Value);
            if (styleId != null)
                attribBuilder.Add(ViewAttributes.StyleIdAttribKey, styleId.Value);
            if (style != null)
                attribBuilder.Add(ViewAttributes.StyleAttribKey, style.Value);
            if (styleClasses != null)
                attribBuilder.Add(ViewAttributes.StyleClassAttribKey, ListModule.ToArray(styleClasses.Value));
            if (shellBackButtonBehavior != null)
                attribBuilder.Add(ViewAttributes.ShellBackButtonBehaviorAttribKey, shellBackButtonBehavior.Value);
            if (shellBackgroundColor != null)
                attribBuilder.Add(ViewAttributes.ShellBackgroundColorAttribKey, shellBackgroundColor.Value);
            if (shellDisabledColor != null)
                attribBuilder.Add(ViewAttributes.ShellDisabledColorAttribKey, shellDisabledColor.Value);
            if (shellForegroundColor != null)
                attribBuilder.Add(ViewAttributes.ShellForegroundColorAttribKey, shellForegroundColor.Value);
            if (shellFlyoutBehavior != null)
                attribBuilder.Add(ViewAttributes.ShellFlyoutBehaviorAttribKey, shellFlyoutBehavior.Value);
            if (shellNavBarIsVisible != null)
                attribBuilder.Add(ViewAttributes.ShellNavBarIsVisibleAttribKey, shellNavBarIsVisible.Value);
            if (shellPresentationMode != null)
                attribBuilder.Add(ViewAttributes.ShellPresentationModeAttribKey, shellPresentationMode.Value);
            if (shellSearchHandler != null)
                attribBuilder.Add(ViewAttributes.ShellSearchHandlerAttribKey, shellSearchHandler.Value);
            if (shellTabBarBackgroundColor != null)
                attribBuilder.Add(ViewAttributes.ShellTabBarBackgroundColorAttribKey, shellTabBarBackgroundColor.Value);
            if (shellTabBarDisabledColor != null)
                attribBuilder.Add(ViewAttributes.ShellTabBarDisabledColorAttribKey, shellTabBarDisabledColor.Value);
            if (shellTabBarForegroundColor != null)
                attribBuilder.Add(ViewAttributes.ShellTabBarForegroundColorAttribKey, shellTabBarForegroundColor.Value);
            if (shellTabBarIsVisible != null)
                attribBuilder.Add(ViewAttributes.ShellTabBarIsVisibleAttribKey, shellTabBarIsVisible.Value);
            if (shellTabBarTitleColor != null)
                attribBuilder.Add(ViewAttributes.ShellTabBarTitleColorAttribKey, shellTabBarTitleColor.Value);
            if (shellTabBarUnselectedColor != null)
                attribBuilder.Add(ViewAttributes.ShellTabBarUnselectedColorAttribKey, shellTabBarUnselectedColor.Value);
            if (shellTitleColor != null)
                attribBuilder.Add(ViewAttributes.ShellTitleColorAttribKey, shellTitleColor.Value);
            if (shellTitleView != null)
                attribBuilder.Add(ViewAttributes.ShellTitleViewAttribKey, shellTitleView.Value);
            if (shellUnselectedColor != null)
                attribBuilder.Add(ViewAttributes.ShellUnselectedColorAttribKey, shellUnselectedColor.Value);
            if (shellNavBarHasShadow != null)
                attribBuilder.Add(ViewAttributes.ShellNavBarHasShadowAttribKey, shellNavBarHasShadow.Value);
            if (anchorX != null)
                attribBuilder.Add(ViewAttributes.AnchorXAttribKey, anchorX.Value);
            if (anchorY != null)
                attribBuilder.Add(ViewAttributes.AnchorYAttribKey, anchorY.Value);
            if (backgroundColor != null)
                attribBuilder.Add(ViewAttributes.BackgroundColorAttribKey, backgroundColor.Value);
            if (behaviors != null)
                attribBuilder.Add(ViewAttributes.BehaviorsAttribKey, ListModule.ToArray(behaviors.Value));
            if (flowDirection != null)
                attribBuilder.Add(ViewAttributes.FlowDirectionAttribKey, flowDirection.Value);
            if (height != null)
                attribBuilder.Add(ViewAttributes.HeightRequestAttribKey, height.Value);
            if (inputTransparent != null)
                attribBuilder.Add(ViewAttributes.InputTransparentAttribKey, inputTransparent.Value);
            if (isEnabled != null)
                attribBuilder.Add(ViewAttributes.IsEnabledAttribKey, isEnabled.Value);
            if (isTabStop != null)
                attribBuilder.Add(ViewAttributes.IsTabStopAttribKey, isTabStop.Value);
            if (isVisible != null)
                attribBuilder.Add(ViewAttributes.IsVisibleAttribKey, isVisible.Value);
            if (minimumHeight != null)
                attribBuilder.Add(ViewAttributes.MinimumHeightRequestAttribKey, minimumHeight.Value);
            if (minimumWidth != null)
                attribBuilder.Add(ViewAttributes.MinimumWidthRequestAttribKey, minimumWidth.Value);
            if (opacity != null)
                attribBuilder.Add(ViewAttributes.OpacityAttribKey, opacity.Value);
            if (resources != null)
                attribBuilder.Add(ViewAttributes.ResourcesAttribKey, ListModule.ToArray(resources.Value));
            if (rotation != null)
                attribBuilder.Add(ViewAttributes.RotationAttribKey, rotation.Value);
            if (rotationX != null)
                attribBuilder.Add(ViewAttributes.RotationXAttribKey, rotationX.Value);
            if (rotationY != null)
                attribBuilder.Add(ViewAttributes.RotationYAttribKey, rotationY.Value);
            if (scale != null)
                attribBuilder.Add(ViewAttributes.ScaleAttribKey, scale.Value);
            if (scaleX != null)
                attribBuilder.Add(ViewAttributes.ScaleXAttribKey, scaleX.Value);
            if (scaleY != null)
                attribBuilder.Add(ViewAttributes.ScaleYAttribKey, scaleY.Value);
            if (styles != null)
                attribBuilder.Add(ViewAttributes.StylesAttribKey, ListModule.ToArray(styles.Value));
            if (styleSheets != null)
                attribBuilder.Add(ViewAttributes.StyleSheetsAttribKey, ListModule.ToArray(styleSheets.Value));
            if (tabIndex != null)
                attribBuilder.Add(ViewAttributes.TabIndexAttribKey, tabIndex.Value);
            if (translationX != null)
                attribBuilder.Add(ViewAttributes.TranslationXAttribKey, translationX.Value);
            if (translationY != null)
                attribBuilder.Add(ViewAttributes.TranslationYAttribKey, translationY.Value);
            if (visual != null)
                attribBuilder.Add(ViewAttributes.VisualAttribKey, visual.Value);
            if (width != null)
                attribBuilder.Add(ViewAttributes.WidthRequestAttribKey, width.Value);
            if (focused != null)
                attribBuilder.Add(ViewAttributes.VisualElementFocusedAttribKey, new EventHandler<FocusEventArgs>(new FocusedHandler(focused.Value).Invoke));
            if (unfocused != null)
                attribBuilder.Add(ViewAttributes.VisualElementUnfocusedAttribKey, new EventHandler<FocusEventArgs>(new UnfocusedHandler(unfocused.Value).Invoke));
            if (gestureRecognizers != null)
                attribBuilder.Add(ViewAttributes.GestureRecognizersAttribKey, ListModule.ToArray(gestureRecognizers.Value));
            if (horizontalOptions != null)
                attribBuilder.Add(ViewAttributes.HorizontalOptionsAttribKey, horizontalOptions.Value);
            if (margin != null)
                attribBuilder.Add(ViewAttributes.MarginAttribKey, margin.Value);
            if (verticalOptions != null)
                attribBuilder.Add(ViewAttributes.VerticalOptionsAttribKey, verticalOptions.Value);
            if (aspect != null)
                attribBuilder.Add(ViewAttributes.ImageAspectAttribKey, aspect.Value);
            if (isOpaque != null)
                attribBuilder.Add(ViewAttributes.IsOpaqueAttribKey, isOpaque.Value);
            if (source != null)
                attribBuilder.Add(ViewAttributes.ImageSourceAttribKey, source.Value);
            if (isAnimationPlaying != null)
                attribBuilder.Add(ViewAttributes.IsAnimationPlayingAttribKey, isAnimationPlaying.Value);
            if (transformations != null)
                attribBuilder.Add(AttributeKeys.Transformations, transformations.Value);
            if (fetchFullImage != null)
                attribBuilder.Add(AttributeKeys.FetchFullImage, fetchFullImage.Value);
            if (localFilePath != null)
                attribBuilder.Add(AttributeKeys.LocalFilePath, localFilePath.Value);
            if (signature != null)
                attribBuilder.Add(AttributeKeys.Signature, signature.Value);

            return ViewElement.Create<ExtendedImageView>(
                new ImageModelFactory(),
                new ImageUpdater(),
                new AttachedPropertiesUpdater(),
                attribBuilder);
        }

        internal sealed class CreatedHandler : FSharpFunc<object, Unit>
        {
            public FSharpFunc<Xamarin.Forms.Image, Unit> createdFunc;

            internal CreatedHandler(FSharpFunc<Xamarin.Forms.Image, Unit> createdFunc)
            {
                this.createdFunc = createdFunc;
            }

            public override Unit Invoke(object target)
            {
                return createdFunc.Invoke((Xamarin.Forms.Image)target);
            }
        }

        internal sealed class FocusedHandler
        {
            public FSharpFunc<FocusEventArgs, Unit> Callback;

            public FocusedHandler(FSharpFunc<FocusEventArgs, Unit> callback)
            {
                Callback = callback;
            }

            internal void Invoke(object sender, FocusEventArgs args)
            {
                Callback.Invoke(args);
            }
        }

        internal sealed class UnfocusedHandler
        {
            public FSharpFunc<FocusEventArgs, Unit> Callback;

            public UnfocusedHandler(FSharpFunc<FocusEventArgs, Unit> callback)
            {
                Callback = callback;
            }

            internal void Invoke(object sender, FocusEventArgs args)
            {
                Callback.Invoke(args);
            }
        }

        internal sealed class ImageModelFactory : FSharpFunc<Unit, ExtendedImageView>
        {
            public override ExtendedImageView Invoke(Unit unitVar)
            {
                return new ExtendedImageView();
            }
        }

        internal sealed class ImageUpdater : OptimizedClosures.FSharpFunc<FSharpValueOption<ViewElement>, ViewElement, ExtendedImageView, Unit>
        {
            public override Unit Invoke(FSharpValueOption<ViewElement> prev, ViewElement curr, ExtendedImageView target)
            {
                ViewBuilders.UpdateImage(prev, curr, target);

                var prevTransformations = prev.IsSome
                    ? prev.Value.TryGetAttributeKeyed(AttributeKeys.Transformations)
                    : FSharpValueOption<FSharpList<Transformation>>.None;
                var currTransformations = curr.TryGetAttributeKeyed(AttributeKeys.Transformations);
                if (currTransformations.IsSome)
                {
                    if (!(prevTransformations.IsSome
                          && prevTransformations.Value.Equals(currTransformations.Value, LanguagePrimitives.GenericEqualityComparer)))
                        target.Transformations = currTransformations.Value;
                }
                else if (prevTransformations.IsSome)
                {
                    target.Transformations = FSharpList<Transformation>.Empty;
                }

                var prevFetchFullImage = prev.IsSome
                    ? prev.Value.TryGetAttributeKeyed(AttributeKeys.FetchFullImage)
                    : FSharpValueOption<Func<int, FSharpAsync<FSharpOption<string>>>>.None;
                var currFetchFullImage = curr.TryGetAttributeKeyed(AttributeKeys.FetchFullImage);
                if (currFetchFullImage.IsSome)
                {
                    if (!(prevFetchFullImage.IsSome && Equals(prevFetchFullImage.Value, currFetchFullImage.Value)))
                        target.FetchFullImage = currFetchFullImage.Value;
                }
                else if (prevFetchFullImage.IsSome)
                {
                    target.FetchFullImage = null;
                }

                var prevLocalFilePath = prev.IsSome
                    ? prev.Value.TryGetAttributeKeyed(AttributeKeys.LocalFilePath)
                    : FSharpValueOption<string>.None;
                var currLocalFilePath = curr.TryGetAttributeKeyed(AttributeKeys.LocalFilePath);
                if (currLocalFilePath.IsSome)
                {
                    if (!(prevLocalFilePath.IsSome && String.Equals(prevLocalFilePath.Value, currLocalFilePath.Value)))
                        target.LocalFilePath = currLocalFilePath.Value;
                }
                else if (prevLocalFilePath.IsSome)
                {
                    target.LocalFilePath = "";
                }

                var prevSignature = prev.IsSome
                    ? prev.Value.TryGetAttributeKeyed(AttributeKeys.Signature)
                    : FSharpValueOption<string>.None;
                var currSignature = curr.TryGetAttributeKeyed(AttributeKeys.Signature);
                if (currSignature.IsSome)
                {
                    if (!(prevSignature.IsSome && String.Equals(prevSignature.Value, currSignature.Value)))
                        target.Signature = currSignature.Value;
                }
                else if (prevSignature.IsSome)
                {
                    target.Signature = null;
                }

                return null;
            }
        }

        internal sealed class AttachedPropertiesUpdater : OptimizedClosures.FSharpFunc<int, FSharpValueOption<ViewElement>, ViewElement, object, Unit>
        {
            public override Unit Invoke(int key, FSharpValueOption<ViewElement> prev, ViewElement curr, object target)
            {
                ViewBuilders.UpdateImageAttachedProperties(key, prev, curr, target);
                return null;
            }
        }

        public static class AttributeKeys
        {
            public static AttributeKey<FSharpList<Transformation>> Transformations => ImageAttributeKeys.Transformations;

            public static AttributeKey<Func<int, FSharpAsync<FSharpOption<string>>>> FetchFullImage => ImageAttributeKeys.FullImage;

            public static AttributeKey<string> LocalFilePath => ImageAttributeKeys.LocalFilePath;

            public static AttributeKey<string> Signature => ImageAttributeKeys.Signature;
        }
    }
}
