/*
 * Supplies the F# function objects that Fabulous uses to build and refresh the start page's Lottie
 * animation view, carousel, indicator view and absolute layout. The writer and setter closures
 * each hold an AttributesBuilder and store one Lottie value under its attribute key while an
 * element is being described. The factory closures construct a fresh control with nothing set. The
 * Lottie updater and patcher closures take the previous element (if any), the new element and the
 * live control, run the Fabulous base view update, then call UpdateLottieAttribute once per Lottie
 * key so only changed values reach the control.
 */
using System;

using Microsoft.FSharp.Core;
using Microsoft.FSharp.Collections;

using Fabulous;

using Xamarin.Forms;

using Fabulous.XamarinForms;
using Fabulous.Messenger.Lottie;
using Messenger.Xamarin.LottieView;

namespace Messenger.StartPage
{
  public static partial class StartPage
  {
    /// <summary>
    /// Diffs one Lottie attribute between the previous and new view elements and writes the
    /// control's bindable property only when needed. ValueOption tags are 0 for ValueNone and 1 for
    /// ValueSome. If both values are present and equal, nothing happens. If both are absent,
    /// nothing happens and the control keeps whatever value it already holds. If the new value is
    /// absent but the old one was present, the property is reset to defaultValue. If the new value
    /// is present, it is written. Example: old scale 1.5 and new 1.5 returns early; old 1.5 and new
    /// absent sets AnimationScaleProperty to null.
    /// </summary>
    private static void UpdateLottieAttribute<T>(global::Microsoft.FSharp.Core.FSharpValueOption<global::Fabulous.ViewElement> prev, global::Fabulous.ViewElement source, global::Messenger.Xamarin.LottieView.LottieAnimationView target, global::Fabulous.AttributeKey<T> key, global::Xamarin.Forms.BindableProperty property, T defaultValue)
    {
      global::Microsoft.FSharp.Core.FSharpValueOption<T> previous;
      // With no previous element, as on first render, the old value counts as absent, so present
      // values are written and absent ones are left untouched.
      if (prev.Tag == 1)
      {
        previous = prev.Item.TryGetAttributeKeyed<T>(key);
      }
      else
      {
        previous = global::Microsoft.FSharp.Core.FSharpValueOption<T>.ValueNone;
      }
      global::Microsoft.FSharp.Core.FSharpValueOption<T> current = source.TryGetAttributeKeyed<T>(key);
      // Uses F# structural equality rather than reference equality, so two distinct but
      // equal-valued instances count as unchanged and no SetValue happens.
      if (previous.Tag == 1 && current.Tag == 1 && LanguagePrimitives.HashCompare.GenericEqualityIntrinsic<T>(previous.Item, current.Item))
      {
        return;
      }
      // The new element does not carry this attribute.
      if (current.Tag == 0)
      {
        if (previous.Tag == 0)
        {
          return;
        }
        // Clears a value the previous element had set. Without this, the control would keep the
        // stale value after the attribute disappears from the view description.
        target.SetValue(property, defaultValue);
      }
      else
      {
        // Reached when the value is new or differs from before. Example: old Stop false and new
        // Stop true sets StopAnimationProperty to true.
        target.SetValue(property, current.Item);
      }
    }

    internal sealed partial class SourceAttributeWriter : global::Microsoft.FSharp.Core.FSharpFunc<global::Messenger.Xamarin.LottieView.LottieViewSource, global::Microsoft.FSharp.Core.Unit>
    {
      /// <summary>
      /// Appends the source value to the builder under LottieViewSourceKey, the key
      /// UpdateLottieAttribute later reads back. Returning null is how F# represents unit.
      /// </summary>
      public override global::Microsoft.FSharp.Core.Unit Invoke(global::Messenger.Xamarin.LottieView.LottieViewSource v)
      {
        attribs.Add<global::Messenger.Xamarin.LottieView.LottieViewSource>(LottieExtensions.LottieViewSourceKey, v);
        return null;
      }
    }
    /// <summary>
    /// Closure over the builder of the element being constructed; invoking it stores the repeat
    /// setting under LottieViewRepeatKey.
    /// </summary>
    [global::System.Serializable]
    internal sealed class RepeatAttributeWriter : global::Microsoft.FSharp.Core.FSharpFunc<global::Messenger.Xamarin.LottieView.LottieViewRepeat, global::Microsoft.FSharp.Core.Unit>
    {
      [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
      public global::Fabulous.AttributesBuilder attribs;
      
      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      internal RepeatAttributeWriter(global::Fabulous.AttributesBuilder attribs) { this.attribs = attribs; }
      public override global::Microsoft.FSharp.Core.Unit Invoke(global::Messenger.Xamarin.LottieView.LottieViewRepeat v)
      {
        attribs.Add<global::Messenger.Xamarin.LottieView.LottieViewRepeat>(LottieExtensions.LottieViewRepeatKey, v);
        return null;
      }
    }
    /// <summary>
    /// Stores the stop flag under StopAnimationKey. An explicitly stored false is a present value,
    /// while leaving it out lets the diff fall back to the false default only when an earlier
    /// element had it set.
    /// </summary>
    [global::System.Serializable]
    internal sealed class StopAttributeWriter : global::Microsoft.FSharp.Core.FSharpFunc<bool, global::Microsoft.FSharp.Core.Unit>
    {
      [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
      public global::Fabulous.AttributesBuilder attribs;
      
      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      internal StopAttributeWriter(global::Fabulous.AttributesBuilder attribs) { this.attribs = attribs; }
      public override global::Microsoft.FSharp.Core.Unit Invoke(bool v)
      {
        attribs.Add<bool>(LottieExtensions.StopAnimationKey, v);
        return null;
      }
    }
    /// <summary>
    /// Stores the nullable scale under AnimationScaleKey. A stored null is still a present
    /// attribute, distinct from no attribute, and is written to the control as null by the diff.
    /// </summary>
    [global::System.Serializable]
    internal sealed class ScaleAttributeWriter : global::Microsoft.FSharp.Core.FSharpFunc<double?, global::Microsoft.FSharp.Core.Unit>
    {
      [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
      public global::Fabulous.AttributesBuilder attribs;
      
      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      internal ScaleAttributeWriter(global::Fabulous.AttributesBuilder attribs) { this.attribs = attribs; }
      public override global::Microsoft.FSharp.Core.Unit Invoke(double? v)
      {
        attribs.Add<double?>(LottieExtensions.AnimationScaleKey, v);
        return null;
      }
    }
    /// <summary>
    /// Creates a bare LottieAnimationView with no properties set; every value reaches it afterwards
    /// through the update closure.
    /// </summary>
    [global::System.Serializable]
    internal sealed class LottieViewFactory : global::Microsoft.FSharp.Core.FSharpFunc<global::Microsoft.FSharp.Core.Unit, global::Messenger.Xamarin.LottieView.LottieAnimationView>
    {
      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      internal LottieViewFactory() { }
      public override global::Messenger.Xamarin.LottieView.LottieAnimationView Invoke(global::Microsoft.FSharp.Core.Unit unitVar0)
      {
        return new global::Messenger.Xamarin.LottieView.LottieAnimationView();
      }
    }
    /// <summary>
    /// Update step for the Lottie view. It runs the base view update first, then diffs source,
    /// repeat, stop and scale in that fixed order. Each diff is independent, so a change to one key
    /// never touches the others.
    /// </summary>
    [global::System.Serializable]
    internal sealed class LottieViewUpdater : global::Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<global::Microsoft.FSharp.Core.FSharpValueOption<global::Fabulous.ViewElement>, global::Fabulous.ViewElement, global::Messenger.Xamarin.LottieView.LottieAnimationView, global::Microsoft.FSharp.Core.Unit>
    {
      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      internal LottieViewUpdater() { }
      public override global::Microsoft.FSharp.Core.Unit Invoke(global::Microsoft.FSharp.Core.FSharpValueOption<global::Fabulous.ViewElement> prev, global::Fabulous.ViewElement source, global::Messenger.Xamarin.LottieView.LottieAnimationView target)
      {
        // Applies the shared View attributes before the Lottie-specific ones.
        global::Fabulous.XamarinForms.ViewBuilders.UpdateView(prev, source, target);
        // Source and repeat reset to null when removed from the description.
        UpdateLottieAttribute<global::Messenger.Xamarin.LottieView.LottieViewSource>(prev, source, target, LottieExtensions.LottieViewSourceKey, LottieViewModule.LottieViewSourceProperty, null);
        UpdateLottieAttribute<global::Messenger.Xamarin.LottieView.LottieViewRepeat>(prev, source, target, LottieExtensions.LottieViewRepeatKey, LottieViewModule.LottieViewRepeatProperty, null);
        // Stop is the only key with a non-null default: removing it sets StopAnimationProperty
        // back to false.
        UpdateLottieAttribute<bool>(prev, source, target, LottieExtensions.StopAnimationKey, LottieViewModule.StopAnimationProperty, false);
        // Scale resets to null when removed, the same as when a null scale is stored explicitly.
        UpdateLottieAttribute<double?>(prev, source, target, LottieExtensions.AnimationScaleKey, LottieViewModule.AnimationScaleProperty, null);
        return null;
      }
    }
    /// <summary>
    /// Same effect as SourceAttributeWriter: appends the source under LottieViewSourceKey and
    /// returns unit.
    /// </summary>
    [global::System.Serializable]
    internal sealed class SourceAttributeSetter : global::Microsoft.FSharp.Core.FSharpFunc<global::Messenger.Xamarin.LottieView.LottieViewSource, global::Microsoft.FSharp.Core.Unit>
    {
      [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
      public global::Fabulous.AttributesBuilder attribs;
      
      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      internal SourceAttributeSetter(global::Fabulous.AttributesBuilder attribs) { this.attribs = attribs; }
      public override global::Microsoft.FSharp.Core.Unit Invoke(global::Messenger.Xamarin.LottieView.LottieViewSource v)
      {
        attribs.Add<global::Messenger.Xamarin.LottieView.LottieViewSource>(LottieExtensions.LottieViewSourceKey, v);
        return null;
      }
    }
    /// <summary>
    /// Appends the repeat setting under LottieViewRepeatKey, matching RepeatAttributeWriter.
    /// </summary>
    [global::System.Serializable]
    internal sealed class RepeatAttributeSetter : global::Microsoft.FSharp.Core.FSharpFunc<global::Messenger.Xamarin.LottieView.LottieViewRepeat, global::Microsoft.FSharp.Core.Unit>
    {
      [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
      public global::Fabulous.AttributesBuilder attribs;
      
      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      internal RepeatAttributeSetter(global::Fabulous.AttributesBuilder attribs) { this.attribs = attribs; }
      public override global::Microsoft.FSharp.Core.Unit Invoke(global::Messenger.Xamarin.LottieView.LottieViewRepeat v)
      {
        attribs.Add<global::Messenger.Xamarin.LottieView.LottieViewRepeat>(LottieExtensions.LottieViewRepeatKey, v);
        return null;
      }
    }
    /// <summary>
    /// Appends the stop flag under StopAnimationKey, matching StopAttributeWriter.
    /// </summary>
    [global::System.Serializable]
    internal sealed class StopAttributeSetter : global::Microsoft.FSharp.Core.FSharpFunc<bool, global::Microsoft.FSharp.Core.Unit>
    {
      [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
      public global::Fabulous.AttributesBuilder attribs;
      
      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      internal StopAttributeSetter(global::Fabulous.AttributesBuilder attribs) { this.attribs = attribs; }
      public override global::Microsoft.FSharp.Core.Unit Invoke(bool v)
      {
        attribs.Add<bool>(LottieExtensions.StopAnimationKey, v);
        return null;
      }
    }
    /// <summary>
    /// Appends the nullable scale under AnimationScaleKey, matching ScaleAttributeWriter.
    /// </summary>
    [global::System.Serializable]
    internal sealed class ScaleAttributeSetter : global::Microsoft.FSharp.Core.FSharpFunc<double?, global::Microsoft.FSharp.Core.Unit>
    {
      [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
      public global::Fabulous.AttributesBuilder attribs;
      
      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      internal ScaleAttributeSetter(global::Fabulous.AttributesBuilder attribs) { this.attribs = attribs; }
      public override global::Microsoft.FSharp.Core.Unit Invoke(double? v)
      {
        attribs.Add<double?>(LottieExtensions.AnimationScaleKey, v);
        return null;
      }
    }
    /// <summary>
    /// Constructs an empty LottieAnimationView, as LottieViewFactory does.
    /// </summary>
    [global::System.Serializable]
    internal sealed class LottieViewAllocator : global::Microsoft.FSharp.Core.FSharpFunc<global::Microsoft.FSharp.Core.Unit, global::Messenger.Xamarin.LottieView.LottieAnimationView>
    {
      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      internal LottieViewAllocator() { }
      public override global::Messenger.Xamarin.LottieView.LottieAnimationView Invoke(global::Microsoft.FSharp.Core.Unit unitVar0)
      {
        return new global::Messenger.Xamarin.LottieView.LottieAnimationView();
      }
    }
    /// <summary>
    /// Runs the same sequence as LottieViewUpdater, with the same keys, properties and defaults.
    /// Keep both lists in step so both closures reset removed attributes to the same values.
    /// </summary>
    [global::System.Serializable]
    internal sealed class LottieViewPatcher : global::Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<global::Microsoft.FSharp.Core.FSharpValueOption<global::Fabulous.ViewElement>, global::Fabulous.ViewElement, global::Messenger.Xamarin.LottieView.LottieAnimationView, global::Microsoft.FSharp.Core.Unit>
    {
      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      internal LottieViewPatcher() { }
      public override global::Microsoft.FSharp.Core.Unit Invoke(global::Microsoft.FSharp.Core.FSharpValueOption<global::Fabulous.ViewElement> prev, global::Fabulous.ViewElement source, global::Messenger.Xamarin.LottieView.LottieAnimationView target)
      {
        global::Fabulous.XamarinForms.ViewBuilders.UpdateView(prev, source, target);
        UpdateLottieAttribute<global::Messenger.Xamarin.LottieView.LottieViewSource>(prev, source, target, LottieExtensions.LottieViewSourceKey, LottieViewModule.LottieViewSourceProperty, null);
        UpdateLottieAttribute<global::Messenger.Xamarin.LottieView.LottieViewRepeat>(prev, source, target, LottieExtensions.LottieViewRepeatKey, LottieViewModule.LottieViewRepeatProperty, null);
        UpdateLottieAttribute<bool>(prev, source, target, LottieExtensions.StopAnimationKey, LottieViewModule.StopAnimationProperty, false);
        UpdateLottieAttribute<double?>(prev, source, target, LottieExtensions.AnimationScaleKey, LottieViewModule.AnimationScaleProperty, null);
        return null;
      }
    }
    /// <summary>
    /// Accepts an index, the previous and new elements and a target of any type, ignores all of
    /// them, and returns unit, so nothing on the target changes.
    /// </summary>
    [global::System.Serializable]
    internal sealed class NoOpTargetUpdater<TTarget> : global::Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<int, global::Microsoft.FSharp.Core.FSharpValueOption<global::Fabulous.ViewElement>, global::Fabulous.ViewElement, TTarget, global::Microsoft.FSharp.Core.Unit>
    {
      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      internal NoOpTargetUpdater() { }
      public override global::Microsoft.FSharp.Core.Unit Invoke(int key, global::Microsoft.FSharp.Core.FSharpValueOption<global::Fabulous.ViewElement> prev, global::Fabulous.ViewElement curr, TTarget target)
      {
        return null;
      }
    }
    /// <summary>
    /// Same do-nothing behaviour as NoOpTargetUpdater for a typed target.
    /// </summary>
    [global::System.Serializable]
    internal sealed class NoOpTargetPatcher<TTarget> : global::Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<int, global::Microsoft.FSharp.Core.FSharpValueOption<global::Fabulous.ViewElement>, global::Fabulous.ViewElement, TTarget, global::Microsoft.FSharp.Core.Unit>
    {
      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      internal NoOpTargetPatcher() { }
      public override global::Microsoft.FSharp.Core.Unit Invoke(int key, global::Microsoft.FSharp.Core.FSharpValueOption<global::Fabulous.ViewElement> prev, global::Fabulous.ViewElement curr, TTarget target)
      {
        return null;
      }
    }
    /// <summary>
    /// Creates a fresh CustomCarouselView; its items and settings arrive through
    /// CarouselViewUpdater.
    /// </summary>
    [global::System.Serializable]
    internal sealed class CustomCarouselViewFactory : global::Microsoft.FSharp.Core.FSharpFunc<global::Microsoft.FSharp.Core.Unit, global::Fabulous.XamarinForms.CustomCarouselView>
    {
      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      internal CustomCarouselViewFactory() { }
      public override global::Fabulous.XamarinForms.CustomCarouselView Invoke(global::Microsoft.FSharp.Core.Unit unitVar)
      {
        return new global::Fabulous.XamarinForms.CustomCarouselView();
      }
    }
    /// <summary>
    /// Leaves all carousel diffing to ViewBuilders.UpdateXFCarouselView and adds no attributes of
    /// its own.
    /// </summary>
    [global::System.Serializable]
    internal sealed class CarouselViewUpdater : global::Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<global::Microsoft.FSharp.Core.FSharpValueOption<global::Fabulous.ViewElement>, global::Fabulous.ViewElement, global::Fabulous.XamarinForms.CustomCarouselView, global::Microsoft.FSharp.Core.Unit>
    {
      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      internal CarouselViewUpdater() { }
      public override global::Microsoft.FSharp.Core.Unit Invoke(global::Microsoft.FSharp.Core.FSharpValueOption<global::Fabulous.ViewElement> prev, global::Fabulous.ViewElement curr, global::Fabulous.XamarinForms.CustomCarouselView target)
      {
        global::Fabulous.XamarinForms.ViewBuilders.UpdateXFCarouselView(prev, curr, target);
        return null;
      }
    }
    /// <summary>
    /// Do-nothing closure whose target is typed as object, so it accepts any control.
    /// </summary>
    [global::System.Serializable]
    internal sealed class NoOpObjectUpdater : global::Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<int, global::Microsoft.FSharp.Core.FSharpValueOption<global::Fabulous.ViewElement>, global::Fabulous.ViewElement, object, global::Microsoft.FSharp.Core.Unit>
    {
      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      internal NoOpObjectUpdater() { }
      public override global::Microsoft.FSharp.Core.Unit Invoke(int key, global::Microsoft.FSharp.Core.FSharpValueOption<global::Fabulous.ViewElement> prev, global::Fabulous.ViewElement curr, object target)
      {
        return null;
      }
    }
    /// <summary>
    /// Creates an empty IndicatorView; its settings come from IndicatorViewUpdater.
    /// </summary>
    [global::System.Serializable]
    internal sealed class IndicatorViewFactory : global::Microsoft.FSharp.Core.FSharpFunc<global::Microsoft.FSharp.Core.Unit, global::Xamarin.Forms.IndicatorView>
    {
      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      internal IndicatorViewFactory() { }
      public override global::Xamarin.Forms.IndicatorView Invoke(global::Microsoft.FSharp.Core.Unit unitVar)
      {
        return new global::Xamarin.Forms.IndicatorView();
      }
    }
    /// <summary>
    /// Leaves all indicator diffing to ViewBuilders.UpdateIndicatorView.
    /// </summary>
    [global::System.Serializable]
    internal sealed class IndicatorViewUpdater : global::Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<global::Microsoft.FSharp.Core.FSharpValueOption<global::Fabulous.ViewElement>, global::Fabulous.ViewElement, global::Xamarin.Forms.IndicatorView, global::Microsoft.FSharp.Core.Unit>
    {
      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      internal IndicatorViewUpdater() { }
      public override global::Microsoft.FSharp.Core.Unit Invoke(global::Microsoft.FSharp.Core.FSharpValueOption<global::Fabulous.ViewElement> prev, global::Fabulous.ViewElement curr, global::Xamarin.Forms.IndicatorView target)
      {
        global::Fabulous.XamarinForms.ViewBuilders.UpdateIndicatorView(prev, curr, target);
        return null;
      }
    }
    /// <summary>
    /// Object-typed counterpart of NoOpObjectUpdater; it also ignores every argument.
    /// </summary>
    [global::System.Serializable]
    internal sealed class NoOpObjectPatcher : global::Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<int, global::Microsoft.FSharp.Core.FSharpValueOption<global::Fabulous.ViewElement>, global::Fabulous.ViewElement, object, global::Microsoft.FSharp.Core.Unit>
    {
      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      internal NoOpObjectPatcher() { }
      public override global::Microsoft.FSharp.Core.Unit Invoke(int key, global::Microsoft.FSharp.Core.FSharpValueOption<global::Fabulous.ViewElement> prev, global::Fabulous.ViewElement curr, object target)
      {
        return null;
      }
    }
    /// <summary>
    /// Creates an empty AbsoluteLayout each time it is invoked; it takes the unit argument only to
    /// fit the factory signature.
    /// </summary>
    [global::System.Serializable]
    internal sealed class AbsoluteLayoutFactory2 : global::Microsoft.FSharp.Core.FSharpFunc<global::Microsoft.FSharp.Core.Unit, global::Xamarin.Forms.AbsoluteLayout>
    {
      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      internal AbsoluteLayoutFactory2() { }
      public override global::Xamarin.Forms.AbsoluteLayout Invoke(global::Microsoft.FSharp.Core.Unit unitVar)
      {
        return new global::Xamarin.Forms.AbsoluteLayout();
      }
    }
  }
}
