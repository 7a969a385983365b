/*
 * These classes are F# function objects built around one view: factories that create a Label, Grid
 * or InputFieldControl; updaters that compare a previous ViewElement with the current one and push
 * differences onto a live control; setters that write one InputField value into an
 * AttributesBuilder; and two focus-event handlers that carry a captured dispatch function. The
 * setters store values under the UseBorder, KeepFocus, CornerRadius, FocusByDefault and IsOTPInput
 * keys. The two entry updaters read those same keys back from prev and source to decide which
 * bindable properties to set on the control. As a result, a value recorded by a setter reaches the
 * control only when an entry updater next runs over the element that holds it.
 */
using Fabulous;
using Fabulous.Messenger.InputField;
using System;
using Xamarin.Forms;


namespace Messenger.CommunicationProfile {
  public static partial class CommunicationEditPage {
    internal sealed partial class InputEntryUpdater : Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<Microsoft.FSharp.Core.FSharpValueOption<Fabulous.ViewElement>, Fabulous.ViewElement, Messenger.Xamarin.InputField.InputFieldControl, Microsoft.FSharp.Core.Unit> {
      /// <summary>
      /// Brings target in line with source by running the library Entry update and then diffing
      /// five InputField keys one after another against prev. prev is ValueNone when there is no
      /// earlier element, and then every key that source carries is written. The method returns
      /// null, which is the F# unit value.
      /// </summary>
      public override Microsoft.FSharp.Core.Unit Invoke(Microsoft.FSharp.Core.FSharpValueOption<Fabulous.ViewElement> prev, Fabulous.ViewElement source, Messenger.Xamarin.InputField.InputFieldControl target) {
        // The standard Entry attributes are applied by the library first; only after that are the
        // InputField-specific keys handled below.
        Fabulous.XamarinForms.ViewBuilders.UpdateEntry(prev, source, target);
        // This option stays null at every DefaultArg use below. Each removal branch therefore
        // falls back to the type's default value rather than to an earlier setting.
        Microsoft.FSharp.Core.FSharpOption<bool> matchValue = null;
        // Tag 1 means ValueSome. An old value exists only when there is a previous element and
        // that element carries the key; in every other case the old value counts as absent.
        Microsoft.FSharp.Core.FSharpValueOption<bool> prevValOpt = prev.Tag == 1 ? prev.Item.TryGetAttributeKeyed<bool>(InputFieldExtensions.UseBorderAttribKey) : Microsoft.FSharp.Core.FSharpValueOption<bool>.ValueNone;
        Microsoft.FSharp.Core.FSharpValueOption<bool> currValOpt = source.TryGetAttributeKeyed<bool>(InputFieldExtensions.UseBorderAttribKey);
        // When both old and new values are present, the property is written only if the value
        // changed. Example: a true that stays true causes no SetValue call.
        if (prevValOpt.Tag == 1 && currValOpt.Tag == 1) {
          if (prevValOpt.Item == currValOpt.Item) {
          }
          else {
            bool newValue = currValOpt.Item;
            target.SetValue(Messenger.Xamarin.InputField.InputFieldModule.UseBorderProperty, newValue);
          }
        }
        else if (currValOpt.Tag == 0) {
          // The key is absent both before and now, so there is nothing to reset.
          if (prevValOpt.Tag == 0) {
          }
          else {
            // The key was present before and has now been removed. Because matchValue is null,
            // DefaultArg returns false. Example: prev held true and source omits the key, so the
            // control's UseBorder becomes false.
            bool newValue = Microsoft.FSharp.Core.Operators.DefaultArg<bool>(matchValue, false);
            target.SetValue(Messenger.Xamarin.InputField.InputFieldModule.UseBorderProperty, (bool)newValue);
          }
        }
        else {
          // This branch is reached only when the new value is present and the old one is absent,
          // for example on a first build with UseBorder true, which sets true.
          bool newValue = currValOpt.Item;
          target.SetValue(Messenger.Xamarin.InputField.InputFieldModule.UseBorderProperty, newValue);
        }

        // matchValue is cleared again before the KeepFocus block, so its removal fallback is also
        // false.
        matchValue = null;
        Microsoft.FSharp.Core.FSharpValueOption<bool> prevValOpt_1 = prev.Tag == 1 ? prev.Item.TryGetAttributeKeyed<bool>(InputFieldExtensions.KeepFocusAttribKey) : Microsoft.FSharp.Core.FSharpValueOption<bool>.ValueNone;
        Microsoft.FSharp.Core.FSharpValueOption<bool> currValOpt_1 = source.TryGetAttributeKeyed<bool>(InputFieldExtensions.KeepFocusAttribKey);
        // KeepFocus goes through the same four cases as UseBorder: unchanged, changed, removed and
        // newly added.
        if (prevValOpt_1.Tag == 1 && currValOpt_1.Tag == 1) {
          if (prevValOpt_1.Item == currValOpt_1.Item) {
          }
          else {
            bool newValue_1 = currValOpt_1.Item;
            target.SetValue(Messenger.Xamarin.InputField.InputFieldModule.KeepFocusProperty, newValue_1);
          }
        }
        else if (currValOpt_1.Tag == 0) {
          if (prevValOpt_1.Tag == 0) {
          }
          else {
            // Removing KeepFocus from source resets the control's KeepFocus to false, because
            // matchValue is null here.
            bool newValue_1 = Microsoft.FSharp.Core.Operators.DefaultArg<bool>(matchValue, false);
            target.SetValue(Messenger.Xamarin.InputField.InputFieldModule.KeepFocusProperty, (bool)newValue_1);
          }
        }
        else {
          bool newValue_1 = currValOpt_1.Item;
          target.SetValue(Messenger.Xamarin.InputField.InputFieldModule.KeepFocusProperty, newValue_1);
        }

        // CornerRadius uses its own double-typed option. Since it is null, the removal fallback is
        // 0.
        Microsoft.FSharp.Core.FSharpOption<double> matchValue_1 = null;
        Microsoft.FSharp.Core.FSharpValueOption<double> prevValOpt_2 = prev.Tag == 1 ? prev.Item.TryGetAttributeKeyed<double>(InputFieldExtensions.CornerRadiusAttribKey) : Microsoft.FSharp.Core.FSharpValueOption<double>.ValueNone;
        Microsoft.FSharp.Core.FSharpValueOption<double> currValOpt_2 = source.TryGetAttributeKeyed<double>(InputFieldExtensions.CornerRadiusAttribKey);
        // The comparison is exact double equality. Example: 4.0 against 4.0 skips the write, while
        // 4.0 against 4.5 sets 4.5.
        if (prevValOpt_2.Tag == 1 && currValOpt_2.Tag == 1) {
          if (prevValOpt_2.Item == currValOpt_2.Item) {
          }
          else {
            double newValue_2 = currValOpt_2.Item;
            target.SetValue(Messenger.Xamarin.InputField.InputFieldModule.CornerRadiusProperty, newValue_2);
          }
        }
        else if (currValOpt_2.Tag == 0) {
          if (prevValOpt_2.Tag == 0) {
          }
          else {
            // Example: prev had radius 8 and source has no radius, so DefaultArg returns 0 and the
            // control's radius becomes 0.
            double newValue_2 = Microsoft.FSharp.Core.Operators.DefaultArg<double>(matchValue_1, 0);
            target.SetValue(Messenger.Xamarin.InputField.InputFieldModule.CornerRadiusProperty, (double)newValue_2);
          }
        }
        else {
          double newValue_2 = currValOpt_2.Item;
          target.SetValue(Messenger.Xamarin.InputField.InputFieldModule.CornerRadiusProperty, newValue_2);
        }

        // FocusByDefault follows the same pattern and is reset to false when the key is removed.
        matchValue = null;
        Microsoft.FSharp.Core.FSharpValueOption<bool> prevValOpt_3 = prev.Tag == 1 ? prev.Item.TryGetAttributeKeyed<bool>(InputFieldExtensions.FocusByDefaultAttribKey) : Microsoft.FSharp.Core.FSharpValueOption<bool>.ValueNone;
        Microsoft.FSharp.Core.FSharpValueOption<bool> currValOpt_3 = source.TryGetAttributeKeyed<bool>(InputFieldExtensions.FocusByDefaultAttribKey);
        if (prevValOpt_3.Tag == 1 && currValOpt_3.Tag == 1) {
          if (prevValOpt_3.Item == currValOpt_3.Item) {
          }
          else {
            bool newValue_3 = currValOpt_3.Item;
            target.SetValue(Messenger.Xamarin.InputField.InputFieldModule.FocusByDefaultProperty, newValue_3);
          }
        }
        else if (currValOpt_3.Tag == 0) {
          if (prevValOpt_3.Tag == 0) {
          }
          else {
            bool newValue_3 = Microsoft.FSharp.Core.Operators.DefaultArg<bool>(matchValue, false);
            target.SetValue(Messenger.Xamarin.InputField.InputFieldModule.FocusByDefaultProperty, (bool)newValue_3);
          }
        }
        else {
          bool newValue_3 = currValOpt_3.Item;
          target.SetValue(Messenger.Xamarin.InputField.InputFieldModule.FocusByDefaultProperty, newValue_3);
        }

        matchValue = null;
        // IsOTPInput is the last key checked. Every branch of this block ends the method by
        // returning unit, so any key added later must go before this point.
        Microsoft.FSharp.Core.FSharpValueOption<bool> prevValOpt_4 = prev.Tag == 1 ? prev.Item.TryGetAttributeKeyed<bool>(InputFieldExtensions.IsOTPInputAttribKey) : Microsoft.FSharp.Core.FSharpValueOption<bool>.ValueNone;
        Microsoft.FSharp.Core.FSharpValueOption<bool> currValOpt_4 = source.TryGetAttributeKeyed<bool>(InputFieldExtensions.IsOTPInputAttribKey);
        if (prevValOpt_4.Tag == 1 && currValOpt_4.Tag == 1) {
          // When the OTP flag is unchanged, the method returns without touching the control.
          if (prevValOpt_4.Item == currValOpt_4.Item) {
            return null;
          }
          else {
            bool newValue_4 = currValOpt_4.Item;
            target.SetValue(Messenger.Xamarin.InputField.InputFieldModule.IsOTPInput, (bool)newValue_4);
            return null;
          }
        }
        else if (currValOpt_4.Tag == 0) {
          if (prevValOpt_4.Tag == 0) {
            return null;
          }
          else {
            // Removing the OTP key from source sets IsOTPInput back to false.
            bool newValue_4 = Microsoft.FSharp.Core.Operators.DefaultArg<bool>(matchValue, false);
            target.SetValue(Messenger.Xamarin.InputField.InputFieldModule.IsOTPInput, (bool)newValue_4);
            return null;
          }
        }
        else {
          // On a first build, or when the key appears for the first time, the new flag is written
          // as given.
          bool newValue_4 = currValOpt_4.Item;
          target.SetValue(Messenger.Xamarin.InputField.InputFieldModule.IsOTPInput, (bool)newValue_4);
          return null;
        }
      }
    }

    /// <summary>
    /// Creates a new, bare Label on every call; nothing is applied to it here.
    /// </summary>
    [Serializable]
    internal sealed class LabelFactory : Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Core.Unit, Label> {
      [System.Diagnostics.DebuggerNonUserCode()]
      internal LabelFactory() {
      }
      public override Label Invoke(Microsoft.FSharp.Core.Unit unitVar) {
        return new Label();
      }
    }

    /// <summary>
    /// Passes every Label change to the library's UpdateLabel with the previous element, the
    /// current element and the target. No extra keys are handled.
    /// </summary>
    [Serializable]
    internal sealed class LabelUpdater : Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<Microsoft.FSharp.Core.FSharpValueOption<Fabulous.ViewElement>, Fabulous.ViewElement, Label, Microsoft.FSharp.Core.Unit> {
      [System.Diagnostics.DebuggerNonUserCode()]
      internal LabelUpdater() {
      }
      public override Microsoft.FSharp.Core.Unit Invoke(Microsoft.FSharp.Core.FSharpValueOption<Fabulous.ViewElement> prev, Fabulous.ViewElement curr, Label target) {
        Fabulous.XamarinForms.ViewBuilders.UpdateLabel(prev, curr, target);
        return null;
      }
    }

    /// <summary>
    /// This attached-property updater ignores all four arguments and returns unit, so nothing is
    /// applied through it.
    /// </summary>
    [Serializable]
    internal sealed class NoOpLabelAttachedUpdater : Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<int, Microsoft.FSharp.Core.FSharpValueOption<Fabulous.ViewElement>, Fabulous.ViewElement, object, Microsoft.FSharp.Core.Unit> {
      [System.Diagnostics.DebuggerNonUserCode()]
      internal NoOpLabelAttachedUpdater() {
      }
      public override Microsoft.FSharp.Core.Unit Invoke(int key, Microsoft.FSharp.Core.FSharpValueOption<Fabulous.ViewElement> prev, Fabulous.ViewElement curr, object target) {
        return null;
      }
    }

    /// <summary>
    /// Stores the page's dispatch function so that a handler with the (sender, FocusEventArgs)
    /// event shape can reach it.
    /// </summary>
    [Serializable]
    internal sealed class EntryFocusDispatcher {
      [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
      public Microsoft.FSharp.Core.FSharpFunc<Messenger.CommunicationProfile.CommunicationEditPage.Message, Microsoft.FSharp.Core.Unit> dispatch;
      public EntryFocusDispatcher(Microsoft.FSharp.Core.FSharpFunc<Messenger.CommunicationProfile.CommunicationEditPage.Message, Microsoft.FSharp.Core.Unit> dispatch) {
        this.dispatch = dispatch;
      }

      /// <summary>
      /// The sender is ignored. The dispatch function and the event args are passed to yib in that
      /// order.
      /// </summary>
      internal void Invoke(object _sender, FocusEventArgs _args) {
        yib(dispatch, _args);
      }
    }

    /// <summary>
    /// Creates a new InputFieldControl, the control type that both entry updaters write to.
    /// </summary>
    [Serializable]
    internal sealed class EntryFactory : Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Core.Unit, Messenger.Xamarin.InputField.InputFieldControl> {
      [System.Diagnostics.DebuggerNonUserCode()]
      internal EntryFactory() {
      }
      public override Messenger.Xamarin.InputField.InputFieldControl Invoke(Microsoft.FSharp.Core.Unit unitVar0) {
        return new Messenger.Xamarin.InputField.InputFieldControl();
      }
    }

    /// <summary>
    /// Records a KeepFocus flag in the captured builder. The control picks the flag up only when an
    /// entry updater later reads the KeepFocus key.
    /// </summary>
    [Serializable]
    internal sealed class KeepFocusSetter : Microsoft.FSharp.Core.FSharpFunc<bool, Microsoft.FSharp.Core.Unit> {
      [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
      public Fabulous.AttributesBuilder attribBuilder;
      [System.Diagnostics.DebuggerNonUserCode()]
      internal KeepFocusSetter(Fabulous.AttributesBuilder attribBuilder) {
        this.attribBuilder = attribBuilder;
      }

      public override Microsoft.FSharp.Core.Unit Invoke(bool x) {
        attribBuilder.Add<bool>(InputFieldExtensions.KeepFocusAttribKey, x);
        return null;
      }
    }

    /// <summary>
    /// Records a UseBorder flag under the key that the entry updaters compare as their first step.
    /// </summary>
    [Serializable]
    internal sealed class UseBorderSetter : Microsoft.FSharp.Core.FSharpFunc<bool, Microsoft.FSharp.Core.Unit> {
      [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
      public Fabulous.AttributesBuilder attribBuilder;
      [System.Diagnostics.DebuggerNonUserCode()]
      internal UseBorderSetter(Fabulous.AttributesBuilder attribBuilder) {
        this.attribBuilder = attribBuilder;
      }

      public override Microsoft.FSharp.Core.Unit Invoke(bool x) {
        attribBuilder.Add<bool>(InputFieldExtensions.UseBorderAttribKey, x);
        return null;
      }
    }

    /// <summary>
    /// Records the corner radius as a double, the same type that the entry updaters read back with
    /// TryGetAttributeKeyed&lt;double&gt;.
    /// </summary>
    [Serializable]
    internal sealed class CornerRadiusSetter : Microsoft.FSharp.Core.FSharpFunc<double, Microsoft.FSharp.Core.Unit> {
      [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
      public Fabulous.AttributesBuilder attribBuilder;
      [System.Diagnostics.DebuggerNonUserCode()]
      internal CornerRadiusSetter(Fabulous.AttributesBuilder attribBuilder) {
        this.attribBuilder = attribBuilder;
      }

      public override Microsoft.FSharp.Core.Unit Invoke(double x) {
        attribBuilder.Add<double>(InputFieldExtensions.CornerRadiusAttribKey, x);
        return null;
      }
    }

    /// <summary>
    /// Records a FocusByDefault flag. If the flag is later left out of the element, the entry
    /// updater resets it to false.
    /// </summary>
    [Serializable]
    internal sealed class FocusByDefaultSetter : Microsoft.FSharp.Core.FSharpFunc<bool, Microsoft.FSharp.Core.Unit> {
      [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
      public Fabulous.AttributesBuilder attribBuilder;
      [System.Diagnostics.DebuggerNonUserCode()]
      internal FocusByDefaultSetter(Fabulous.AttributesBuilder attribBuilder) {
        this.attribBuilder = attribBuilder;
      }

      public override Microsoft.FSharp.Core.Unit Invoke(bool x) {
        attribBuilder.Add<bool>(InputFieldExtensions.FocusByDefaultAttribKey, x);
        return null;
      }
    }

    /// <summary>
    /// Records the OTP-input flag that the entry updaters read last.
    /// </summary>
    [Serializable]
    internal sealed class OtpInputSetter : Microsoft.FSharp.Core.FSharpFunc<bool, Microsoft.FSharp.Core.Unit> {
      [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
      public Fabulous.AttributesBuilder attribBuilder;
      [System.Diagnostics.DebuggerNonUserCode()]
      internal OtpInputSetter(Fabulous.AttributesBuilder attribBuilder) {
        this.attribBuilder = attribBuilder;
      }

      public override Microsoft.FSharp.Core.Unit Invoke(bool x) {
        attribBuilder.Add<bool>(InputFieldExtensions.IsOTPInputAttribKey, x);
        return null;
      }
    }

    /// <summary>
    /// Runs the same steps in the same order as InputEntryUpdater: the base Entry update, then
    /// UseBorder, KeepFocus, CornerRadius, FocusByDefault and IsOTPInput. To keep the two updaters
    /// alike, change both.
    /// </summary>
    [Serializable]
    internal sealed class InputEntryUpdaterAlt : Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<Microsoft.FSharp.Core.FSharpValueOption<Fabulous.ViewElement>, Fabulous.ViewElement, Messenger.Xamarin.InputField.InputFieldControl, Microsoft.FSharp.Core.Unit> {
      [System.Diagnostics.DebuggerNonUserCode()]
      internal InputEntryUpdaterAlt() {
      }
      public override Microsoft.FSharp.Core.Unit Invoke(Microsoft.FSharp.Core.FSharpValueOption<Fabulous.ViewElement> prev, Fabulous.ViewElement source, Messenger.Xamarin.InputField.InputFieldControl target) {
        Fabulous.XamarinForms.ViewBuilders.UpdateEntry(prev, source, target);
        Microsoft.FSharp.Core.FSharpOption<bool> matchValue = null;
        Microsoft.FSharp.Core.FSharpValueOption<bool> prevValOpt = prev.Tag == 1 ? prev.Item.TryGetAttributeKeyed<bool>(InputFieldExtensions.UseBorderAttribKey) : Microsoft.FSharp.Core.FSharpValueOption<bool>.ValueNone;
        Microsoft.FSharp.Core.FSharpValueOption<bool> currValOpt = source.TryGetAttributeKeyed<bool>(InputFieldExtensions.UseBorderAttribKey);
        if (prevValOpt.Tag == 1 && currValOpt.Tag == 1) {
          if (prevValOpt.Item == currValOpt.Item) {
          }
          else {
            bool newValue = currValOpt.Item;
            target.SetValue(Messenger.Xamarin.InputField.InputFieldModule.UseBorderProperty, newValue);
          }
        }
        else if (currValOpt.Tag == 0) {
          if (prevValOpt.Tag == 0) {
          }
          else {
            // matchValue is null here, so a removed UseBorder key resets the control to false.
            bool newValue = Microsoft.FSharp.Core.Operators.DefaultArg<bool>(matchValue, false);
            target.SetValue(Messenger.Xamarin.InputField.InputFieldModule.UseBorderProperty, (bool)newValue);
          }
        }
        else {
          bool newValue = currValOpt.Item;
          target.SetValue(Messenger.Xamarin.InputField.InputFieldModule.UseBorderProperty, newValue);
        }

        matchValue = null;
        Microsoft.FSharp.Core.FSharpValueOption<bool> prevValOpt_1 = prev.Tag == 1 ? prev.Item.TryGetAttributeKeyed<bool>(InputFieldExtensions.KeepFocusAttribKey) : Microsoft.FSharp.Core.FSharpValueOption<bool>.ValueNone;
        Microsoft.FSharp.Core.FSharpValueOption<bool> currValOpt_1 = source.TryGetAttributeKeyed<bool>(InputFieldExtensions.KeepFocusAttribKey);
        if (prevValOpt_1.Tag == 1 && currValOpt_1.Tag == 1) {
          if (prevValOpt_1.Item == currValOpt_1.Item) {
          }
          else {
            bool newValue_1 = currValOpt_1.Item;
            target.SetValue(Messenger.Xamarin.InputField.InputFieldModule.KeepFocusProperty, newValue_1);
          }
        }
        else if (currValOpt_1.Tag == 0) {
          if (prevValOpt_1.Tag == 0) {
          }
          else {
            bool newValue_1 = Microsoft.FSharp.Core.Operators.DefaultArg<bool>(matchValue, false);
            target.SetValue(Messenger.Xamarin.InputField.InputFieldModule.KeepFocusProperty, (bool)newValue_1);
          }
        }
        else {
          bool newValue_1 = currValOpt_1.Item;
          target.SetValue(Messenger.Xamarin.InputField.InputFieldModule.KeepFocusProperty, newValue_1);
        }

        Microsoft.FSharp.Core.FSharpOption<double> matchValue_1 = null;
        Microsoft.FSharp.Core.FSharpValueOption<double> prevValOpt_2 = prev.Tag == 1 ? prev.Item.TryGetAttributeKeyed<double>(InputFieldExtensions.CornerRadiusAttribKey) : Microsoft.FSharp.Core.FSharpValueOption<double>.ValueNone;
        Microsoft.FSharp.Core.FSharpValueOption<double> currValOpt_2 = source.TryGetAttributeKeyed<double>(InputFieldExtensions.CornerRadiusAttribKey);
        if (prevValOpt_2.Tag == 1 && currValOpt_2.Tag == 1) {
          if (prevValOpt_2.Item == currValOpt_2.Item) {
          }
          else {
            double newValue_2 = currValOpt_2.Item;
            target.SetValue(Messenger.Xamarin.InputField.InputFieldModule.CornerRadiusProperty, newValue_2);
          }
        }
        else if (currValOpt_2.Tag == 0) {
          if (prevValOpt_2.Tag == 0) {
          }
          else {
            // A removed radius falls back to 0, as in InputEntryUpdater.
            double newValue_2 = Microsoft.FSharp.Core.Operators.DefaultArg<double>(matchValue_1, 0);
            target.SetValue(Messenger.Xamarin.InputField.InputFieldModule.CornerRadiusProperty, (double)newValue_2);
          }
        }
        else {
          double newValue_2 = currValOpt_2.Item;
          target.SetValue(Messenger.Xamarin.InputField.InputFieldModule.CornerRadiusProperty, newValue_2);
        }

        matchValue = null;
        Microsoft.FSharp.Core.FSharpValueOption<bool> prevValOpt_3 = prev.Tag == 1 ? prev.Item.TryGetAttributeKeyed<bool>(InputFieldExtensions.FocusByDefaultAttribKey) : Microsoft.FSharp.Core.FSharpValueOption<bool>.ValueNone;
        Microsoft.FSharp.Core.FSharpValueOption<bool> currValOpt_3 = source.TryGetAttributeKeyed<bool>(InputFieldExtensions.FocusByDefaultAttribKey);
        if (prevValOpt_3.Tag == 1 && currValOpt_3.Tag == 1) {
          if (prevValOpt_3.Item == currValOpt_3.Item) {
          }
          else {
            bool newValue_3 = currValOpt_3.Item;
            target.SetValue(Messenger.Xamarin.InputField.InputFieldModule.FocusByDefaultProperty, newValue_3);
          }
        }
        else if (currValOpt_3.Tag == 0) {
          if (prevValOpt_3.Tag == 0) {
          }
          else {
            bool newValue_3 = Microsoft.FSharp.Core.Operators.DefaultArg<bool>(matchValue, false);
            target.SetValue(Messenger.Xamarin.InputField.InputFieldModule.FocusByDefaultProperty, (bool)newValue_3);
          }
        }
        else {
          bool newValue_3 = currValOpt_3.Item;
          target.SetValue(Messenger.Xamarin.InputField.InputFieldModule.FocusByDefaultProperty, newValue_3);
        }

        matchValue = null;
        Microsoft.FSharp.Core.FSharpValueOption<bool> prevValOpt_4 = prev.Tag == 1 ? prev.Item.TryGetAttributeKeyed<bool>(InputFieldExtensions.IsOTPInputAttribKey) : Microsoft.FSharp.Core.FSharpValueOption<bool>.ValueNone;
        Microsoft.FSharp.Core.FSharpValueOption<bool> currValOpt_4 = source.TryGetAttributeKeyed<bool>(InputFieldExtensions.IsOTPInputAttribKey);
        if (prevValOpt_4.Tag == 1 && currValOpt_4.Tag == 1) {
          if (prevValOpt_4.Item == currValOpt_4.Item) {
            return null;
          }
          else {
            bool newValue_4 = currValOpt_4.Item;
            target.SetValue(Messenger.Xamarin.InputField.InputFieldModule.IsOTPInput, (bool)newValue_4);
            return null;
          }
        }
        else if (currValOpt_4.Tag == 0) {
          if (prevValOpt_4.Tag == 0) {
            return null;
          }
          else {
            // A removed OTP flag falls back to false, and the method then returns unit.
            bool newValue_4 = Microsoft.FSharp.Core.Operators.DefaultArg<bool>(matchValue, false);
            target.SetValue(Messenger.Xamarin.InputField.InputFieldModule.IsOTPInput, (bool)newValue_4);
            return null;
          }
        }
        else {
          bool newValue_4 = currValOpt_4.Item;
          target.SetValue(Messenger.Xamarin.InputField.InputFieldModule.IsOTPInput, (bool)newValue_4);
          return null;
        }
      }
    }

    /// <summary>
    /// Creates a new, bare Grid on every call.
    /// </summary>
    [Serializable]
    internal sealed class GridFactory : Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Core.Unit, Grid> {
      [System.Diagnostics.DebuggerNonUserCode()]
      internal GridFactory() {
      }
      public override Grid Invoke(Microsoft.FSharp.Core.Unit unitVar) {
        return new Grid();
      }
    }

    /// <summary>
    /// Leaves all Grid diffing to the library's UpdateGrid.
    /// </summary>
    [Serializable]
    internal sealed class GridUpdater : Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<Microsoft.FSharp.Core.FSharpValueOption<Fabulous.ViewElement>, Fabulous.ViewElement, Grid, Microsoft.FSharp.Core.Unit> {
      [System.Diagnostics.DebuggerNonUserCode()]
      internal GridUpdater() {
      }
      public override Microsoft.FSharp.Core.Unit Invoke(Microsoft.FSharp.Core.FSharpValueOption<Fabulous.ViewElement> prev, Fabulous.ViewElement curr, Grid target) {
        Fabulous.XamarinForms.ViewBuilders.UpdateGrid(prev, curr, target);
        return null;
      }
    }

    /// <summary>
    /// Forwards the attribute key, both elements and the untyped child object unchanged to the
    /// library's UpdateGridAttachedProperties.
    /// </summary>
    [Serializable]
    internal sealed class GridAttachedUpdater : Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<int, Microsoft.FSharp.Core.FSharpValueOption<Fabulous.ViewElement>, Fabulous.ViewElement, object, Microsoft.FSharp.Core.Unit> {
      [System.Diagnostics.DebuggerNonUserCode()]
      internal GridAttachedUpdater() {
      }
      public override Microsoft.FSharp.Core.Unit Invoke(int key, Microsoft.FSharp.Core.FSharpValueOption<Fabulous.ViewElement> prev, Fabulous.ViewElement curr, object target) {
        Fabulous.XamarinForms.ViewBuilders.UpdateGridAttachedProperties(key, prev, curr, target);
        return null;
      }
    }

    /// <summary>
    /// Creates a Label exactly as LabelFactory does.
    /// </summary>
    [Serializable]
    internal sealed class LabelCreator : Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Core.Unit, Label> {
      [System.Diagnostics.DebuggerNonUserCode()]
      internal LabelCreator() {
      }
      public override Label Invoke(Microsoft.FSharp.Core.Unit unitVar) {
        return new Label();
      }
    }

    /// <summary>
    /// Applies Label changes through UpdateLabel, exactly as LabelUpdater does.
    /// </summary>
    [Serializable]
    internal sealed class LabelPropertyUpdater : Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<Microsoft.FSharp.Core.FSharpValueOption<Fabulous.ViewElement>, Fabulous.ViewElement, Label, Microsoft.FSharp.Core.Unit> {
      [System.Diagnostics.DebuggerNonUserCode()]
      internal LabelPropertyUpdater() {
      }
      public override Microsoft.FSharp.Core.Unit Invoke(Microsoft.FSharp.Core.FSharpValueOption<Fabulous.ViewElement> prev, Fabulous.ViewElement curr, Label target) {
        Fabulous.XamarinForms.ViewBuilders.UpdateLabel(prev, curr, target);
        return null;
      }
    }

    /// <summary>
    /// Like NoOpLabelAttachedUpdater, this ignores the key, both elements and the target, and
    /// returns unit.
    /// </summary>
    [Serializable]
    internal sealed class LabelEquate : Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<int, Microsoft.FSharp.Core.FSharpValueOption<Fabulous.ViewElement>, Fabulous.ViewElement, object, Microsoft.FSharp.Core.Unit> {
      [System.Diagnostics.DebuggerNonUserCode()]
      internal LabelEquate() {
      }
      public override Microsoft.FSharp.Core.Unit Invoke(int key, Microsoft.FSharp.Core.FSharpValueOption<Fabulous.ViewElement> prev, Fabulous.ViewElement curr, object target) {
        return null;
      }
    }

    /// <summary>
    /// Has the same shape as EntryFocusDispatcher but forwards to nameUnfocused. The sender is also dropped.
    /// </summary>
    [Serializable]
    internal sealed class EntryFocusForwarder {
      /// <summary>
      /// This is the dispatch function captured at construction, passed on unchanged with each
      /// focus event.
      /// </summary>
      [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
      public Microsoft.FSharp.Core.FSharpFunc<Messenger.CommunicationProfile.CommunicationEditPage.Message, Microsoft.FSharp.Core.Unit> dispatch;
      public EntryFocusForwarder(Microsoft.FSharp.Core.FSharpFunc<Messenger.CommunicationProfile.CommunicationEditPage.Message, Microsoft.FSharp.Core.Unit> dispatch) {
        this.dispatch = dispatch;
      }

      /// <summary>
      /// The event args are passed after dispatch, in the same argument order that
      /// EntryFocusDispatcher uses for yib.
      /// </summary>
      internal void Invoke(object _sender, FocusEventArgs _args) {
        nameUnfocused(dispatch, _args);
      }
    }

    /// <summary>
    /// Creates a new InputFieldControl, just as EntryFactory does.
    /// </summary>
    [Serializable]
    internal sealed class EntryCreator : Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Core.Unit, Messenger.Xamarin.InputField.InputFieldControl> {
      [System.Diagnostics.DebuggerNonUserCode()]
      internal EntryCreator() {
      }
      public override Messenger.Xamarin.InputField.InputFieldControl Invoke(Microsoft.FSharp.Core.Unit unitVar0) {
        return new Messenger.Xamarin.InputField.InputFieldControl();
      }
    }

    /// <summary>
    /// This writes the KeepFocus key, the same key that KeepFocusSetter writes.
    /// </summary>
    [Serializable]
    internal sealed class ApplyFirstFlag : Microsoft.FSharp.Core.FSharpFunc<bool, Microsoft.FSharp.Core.Unit> {
      [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
      public Fabulous.AttributesBuilder attribBuilder;
      [System.Diagnostics.DebuggerNonUserCode()]
      internal ApplyFirstFlag(Fabulous.AttributesBuilder attribBuilder) {
        this.attribBuilder = attribBuilder;
      }

      public override Microsoft.FSharp.Core.Unit Invoke(bool x) {
        attribBuilder.Add<bool>(InputFieldExtensions.KeepFocusAttribKey, x);
        return null;
      }
    }

    /// <summary>
    /// This writes the UseBorder key, the same key that UseBorderSetter writes.
    /// </summary>
    [Serializable]
    internal sealed class ApplySecondFlag : Microsoft.FSharp.Core.FSharpFunc<bool, Microsoft.FSharp.Core.Unit> {
      [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
      public Fabulous.AttributesBuilder attribBuilder;
      [System.Diagnostics.DebuggerNonUserCode()]
      internal ApplySecondFlag(Fabulous.AttributesBuilder attribBuilder) {
        this.attribBuilder = attribBuilder;
      }

      public override Microsoft.FSharp.Core.Unit Invoke(bool x) {
        attribBuilder.Add<bool>(InputFieldExtensions.UseBorderAttribKey, x);
        return null;
      }
    }

    /// <summary>
    /// This stores a double under the CornerRadius key, matching what CornerRadiusSetter stores and
    /// what the entry updaters read.
    /// </summary>
    [Serializable]
    internal sealed class ApplySizeValue : Microsoft.FSharp.Core.FSharpFunc<double, Microsoft.FSharp.Core.Unit> {
      [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
      public Fabulous.AttributesBuilder attribBuilder;
      [System.Diagnostics.DebuggerNonUserCode()]
      internal ApplySizeValue(Fabulous.AttributesBuilder attribBuilder) {
        this.attribBuilder = attribBuilder;
      }

      public override Microsoft.FSharp.Core.Unit Invoke(double x) {
        attribBuilder.Add<double>(InputFieldExtensions.CornerRadiusAttribKey, x);
        return null;
      }
    }
  }
}
