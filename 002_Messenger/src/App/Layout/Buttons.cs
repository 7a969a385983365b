/*
 * Builds the app's shared Fabulous view elements: an accent button, a secondary button and a
 * checkbox drawn as an icon-font label, with text colors, sizes and fonts that differ between
 * Android and other platforms. ButtonStyles picks those style values once, in its static
 * constructor, and the Buttons properties read them back, so the first read of any of them runs
 * that constructor. Each builder method fills an AttributesBuilder sized to exactly the number of
 * attributes it adds. It then hands the builder to ViewElement.Create together with a factory that
 * makes a new control, an updater that applies changes through ViewBuilders, and an updater that
 * does nothing. checkbox attaches a tap gesture, built by CreateCommandGestures, only when a
 * command is given.
 */
using System;
using System.Reflection;
using Microsoft.FSharp.Core;
using Fabulous;
using Xamarin.Forms;
using Fabulous.XamarinForms;
using PancakeView = Xamarin.Forms.PancakeView.PancakeView;
using Button = Xamarin.Forms.Button;
using Image = Xamarin.Forms.Image;
using ImageButton = Xamarin.Forms.ImageButton;
using Layout = Xamarin.Forms.Layout<Xamarin.Forms.View>;
using Messenger;
using Messenger.SharedControls;
using Messenger.Shared;
#nullable disable
#pragma warning disable 108 // new keyword hiding
#pragma warning disable 162 // code not reachable
#pragma warning disable 219 // variable assigned but not used
#pragma warning disable 414 // variable assigned but not used
namespace App.Layout {
  /// <summary>
  /// Holds the platform-dependent style values, which the static constructor sets once and the
  /// Buttons properties read; DebuggerBrowsable Never keeps each field out of debugger variable
  /// views.
  /// </summary>
  [global::System.Diagnostics.DebuggerStepThroughAttribute()]
  internal static class ButtonStyles {
    /// <summary>
    /// Text color and font size for accent buttons: basic_dark87 at size 14 on Android, black at
    /// size 17 on any other platform.
    /// </summary>
    [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    internal static readonly global::System.Tuple<global::Xamarin.Forms.Color, global::Fabulous.XamarinForms.InputTypes.FontSize.Value> AccentTextStyle;
    /// <summary>
    /// Item1 of AccentTextStyle, held separately so accentButton can read the color alone.
    /// </summary>
    [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    internal static readonly global::Xamarin.Forms.Color AccentTextColor;
    [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    internal static readonly global::Fabulous.XamarinForms.InputTypes.FontSize.Value AccentFontSize;
    /// <summary>
    /// Color, font size and font family for secondary buttons, in that order.
    /// </summary>
    [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    internal static readonly global::System.Tuple<global::Xamarin.Forms.Color, global::Fabulous.XamarinForms.InputTypes.FontSize.Value, global::System.String> SecondaryTextStyle;
    [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    internal static readonly global::Xamarin.Forms.Color SecondaryTextColor;
    [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    internal static readonly global::Fabulous.XamarinForms.InputTypes.FontSize.Value SecondaryFontSize;
    [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    internal static readonly global::System.String SecondaryFontFamily;
    [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    internal static int ReservedCounter;
    /// <summary>
    /// Runs once, before the first use of any field here, which is triggered by the first read of a
    /// Buttons style property. The order of assignments matters: each tuple is set before its parts
    /// are read back out of it.
    /// </summary>
    static ButtonStyles() {
      if (Messenger.Runtime.isAndroid) {
        AccentTextStyle = new System.Tuple<Xamarin.Forms.Color, Fabulous.XamarinForms.InputTypes.FontSize.Value>(Messenger.Colors.basic_dark87, Messenger.Fonts.size(14.0));
      }
      else {
        AccentTextStyle = new System.Tuple<Xamarin.Forms.Color, Fabulous.XamarinForms.InputTypes.FontSize.Value>(Xamarin.Forms.Color.Black, Messenger.Fonts.size(17.0));
      }
      // AccentButtonColorAndSize returns AccentTextStyle from this same class. Because this static
      // constructor is already running on this thread, the read sees the value assigned just above
      // and does not start initialization again. If the tuple were assigned after this line, Item1
      // would be read from null and throw.
      AccentTextColor = Messenger.SharedControls.Buttons.AccentButtonColorAndSize.Item1;
      AccentFontSize = Messenger.SharedControls.Buttons.AccentButtonColorAndSize.Item2;
      // On Android the secondary style is basic_dark06, size 14, mainSemibold; every other
      // platform gets Colors.secondaryButtonTextColor, size 17, mainRegular.
      if (Messenger.Runtime.isAndroid) {
        SecondaryTextStyle = new System.Tuple<Xamarin.Forms.Color, Fabulous.XamarinForms.InputTypes.FontSize.Value, System.String>(Messenger.Colors.basic_dark06, Messenger.Fonts.size(14.0), Messenger.Fonts.mainSemibold);
      }
      else {
        SecondaryTextStyle = new System.Tuple<Xamarin.Forms.Color, Fabulous.XamarinForms.InputTypes.FontSize.Value, System.String>(Messenger.Colors.secondaryButtonTextColor, Messenger.Fonts.size(17.0), Messenger.Fonts.mainRegular);
      }
      // Same round trip as the accent values, so SecondaryTextStyle has to be set before this
      // line.
      SecondaryTextColor = Messenger.SharedControls.Buttons.SecondaryButtonStyle.Item1;
      SecondaryFontSize = Messenger.SharedControls.Buttons.SecondaryButtonStyle.Item2;
      SecondaryFontFamily = Messenger.SharedControls.Buttons.SecondaryButtonStyle.Item3;
    }
  }
}
namespace Messenger {
  namespace SharedControls {
    [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Module)]
    public static class Buttons {
        /// <summary>
        /// Gives ButtonStyles' own static constructor the accent tuple, which it then splits into
        /// color and size.
        /// </summary>
        [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Value)]
        internal static System.Tuple<global::Xamarin.Forms.Color, global::Fabulous.XamarinForms.InputTypes.FontSize.Value> AccentButtonColorAndSize {[global::System.Diagnostics.DebuggerStepThrough]get{ return global::App.Layout.ButtonStyles.AccentTextStyle; }}
        [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Value)]
        public static global::Xamarin.Forms.Color accentButtonTextColor {[global::System.Diagnostics.DebuggerStepThrough]get{ return global::App.Layout.ButtonStyles.AccentTextColor; }}
        [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Value)]
        public static global::Fabulous.XamarinForms.InputTypes.FontSize.Value accentButtonFontSize {[global::System.Diagnostics.DebuggerStepThrough]get{ return global::App.Layout.ButtonStyles.AccentFontSize; }}
        /// <summary>
        /// Builds a button 50 units high, filled with Colors.sendButton, with corner radius 10 and
        /// mainSemibold text in the platform accent color and size. The caller's margin is applied,
        /// and command is set as the button's command.
        /// </summary>
        [global::Microsoft.FSharp.Core.CompilationArgumentCounts(new global::System.Int32[] {1, 1, 1})]
        public static global::Fabulous.ViewElement accentButton(string text, global::Microsoft.FSharp.Core.FSharpFunc<global::Microsoft.FSharp.Core.Unit, global::Microsoft.FSharp.Core.Unit> command, global::Xamarin.Forms.Thickness margin) {
          // Capacity 9 matches the nine attributes added below.
          global::Fabulous.AttributesBuilder _builder1 = new global::Fabulous.AttributesBuilder(9);
          global::Fabulous.AttributesBuilder arg20_a;
          // arg20_ and arg20_a both refer to _builder1, so every Add lands in the one builder
          // passed to ViewElement.Create.
          global::Fabulous.AttributesBuilder arg20_ = 
          _builder1;
          arg20_.Add<global::Xamarin.Forms.Color>(global::Fabulous.XamarinForms.ViewAttributes.BackgroundColorAttribKey, global::Messenger.Colors.sendButton);
          arg20_.Add<double>(global::Fabulous.XamarinForms.ViewAttributes.HeightRequestAttribKey, 50.0);
          arg20_a = 
          _builder1;
          arg20_a.Add<global::Xamarin.Forms.Thickness>(global::Fabulous.XamarinForms.ViewAttributes.MarginAttribKey, margin);
          arg20_a.Add<global::Microsoft.FSharp.Core.FSharpFunc<global::Microsoft.FSharp.Core.Unit, global::Microsoft.FSharp.Core.Unit>>(global::Fabulous.XamarinForms.ViewAttributes.CommandAttribKey, command);
          arg20_a.Add<global::System.Int32>(global::Fabulous.XamarinForms.ViewAttributes.ButtonCornerRadiusAttribKey, 10);
          arg20_a.Add<global::System.String>(global::Fabulous.XamarinForms.ViewAttributes.FontFamilyAttribKey, global::Messenger.Fonts.mainSemibold);
          arg20_a.Add<global::Fabulous.XamarinForms.InputTypes.FontSize.Value>(global::Fabulous.XamarinForms.ViewAttributes.FontSizeAttribKey, global::Messenger.SharedControls.Buttons.accentButtonFontSize);
          arg20_a.Add<global::System.String>(global::Fabulous.XamarinForms.ViewAttributes.TextAttribKey, text);
          arg20_a.Add<global::Xamarin.Forms.Color>(global::Fabulous.XamarinForms.ViewAttributes.TextColorAttribKey, global::Messenger.SharedControls.Buttons.accentButtonTextColor);
          // AccentButtonFactory creates the Button, AccentButtonUpdater applies attribute changes
          // through ViewBuilders.UpdateButton, and AccentButtonNoOpUpdater ignores its arguments.
          return global::Fabulous.ViewElement.Create<global::Xamarin.Forms.Button>((new AccentButtonFactory()), 
          (new AccentButtonUpdater()), 
          (new AccentButtonNoOpUpdater()), 
          _builder1);
        }
        /// <summary>
        /// Gives ButtonStyles' static constructor the secondary tuple, which it splits into color,
        /// size and font family.
        /// </summary>
        [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Value)]
        internal static System.Tuple<global::Xamarin.Forms.Color, global::Fabulous.XamarinForms.InputTypes.FontSize.Value, global::System.String> SecondaryButtonStyle {[global::System.Diagnostics.DebuggerStepThrough]get{ return global::App.Layout.ButtonStyles.SecondaryTextStyle; }}
        [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Value)]
        public static global::Xamarin.Forms.Color secondaryButtonTextColor {[global::System.Diagnostics.DebuggerStepThrough]get{ return global::App.Layout.ButtonStyles.SecondaryTextColor; }}
        [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Value)]
        public static global::Fabulous.XamarinForms.InputTypes.FontSize.Value secondaryButtonFontSize {[global::System.Diagnostics.DebuggerStepThrough]get{ return global::App.Layout.ButtonStyles.SecondaryFontSize; }}
        [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Value)]
        public static string secondaryButtonFontFamily {[global::System.Diagnostics.DebuggerStepThrough]get{ return global::App.Layout.ButtonStyles.SecondaryFontFamily; }}
        /// <summary>
        /// Builds a button with a transparent background and text in the platform secondary color,
        /// size and font family. Unlike accentButton, it sets no height, margin or corner radius,
        /// and the caller supplies only text and command.
        /// </summary>
        [global::Microsoft.FSharp.Core.CompilationArgumentCounts(new global::System.Int32[] {1, 1})]
        public static global::Fabulous.ViewElement secondaryButton(string text, global::Microsoft.FSharp.Core.FSharpFunc<global::Microsoft.FSharp.Core.Unit, global::Microsoft.FSharp.Core.Unit> command) {
          global::Xamarin.Forms.Color color = global::Xamarin.Forms.Color.Transparent;
          // Capacity 6 matches the six attributes added below.
          global::Fabulous.AttributesBuilder _builder1 = new global::Fabulous.AttributesBuilder(6);
          global::Fabulous.AttributesBuilder arg72_a;
          // arg72_ and arg72_a are the same builder, so all six attributes go into _builder1.
          global::Fabulous.AttributesBuilder arg72_ = 
          _builder1;
          arg72_.Add<global::Xamarin.Forms.Color>(global::Fabulous.XamarinForms.ViewAttributes.BackgroundColorAttribKey, color);
          arg72_a = 
          _builder1;
          arg72_a.Add<global::Microsoft.FSharp.Core.FSharpFunc<global::Microsoft.FSharp.Core.Unit, global::Microsoft.FSharp.Core.Unit>>(global::Fabulous.XamarinForms.ViewAttributes.CommandAttribKey, command);
          arg72_a.Add<global::System.String>(global::Fabulous.XamarinForms.ViewAttributes.FontFamilyAttribKey, global::Messenger.SharedControls.Buttons.secondaryButtonFontFamily);
          arg72_a.Add<global::Fabulous.XamarinForms.InputTypes.FontSize.Value>(global::Fabulous.XamarinForms.ViewAttributes.FontSizeAttribKey, global::Messenger.SharedControls.Buttons.secondaryButtonFontSize);
          arg72_a.Add<global::System.String>(global::Fabulous.XamarinForms.ViewAttributes.TextAttribKey, text);
          arg72_a.Add<global::Xamarin.Forms.Color>(global::Fabulous.XamarinForms.ViewAttributes.TextColorAttribKey, global::Messenger.SharedControls.Buttons.secondaryButtonTextColor);
          return global::Fabulous.ViewElement.Create<global::Xamarin.Forms.Button>((new SecondaryButtonFactory()), 
          (new SecondaryButtonUpdater()), 
          (new SecondaryButtonNoOpUpdater()), 
          _builder1);
        }
        /// <summary>
        /// Wraps a command in a one-item list holding a TapGestureRecognizer bound to it. The
        /// option must be Some. F# represents None as null, so command.Value would throw on it,
        /// which is why checkbox tests for null before calling this. unitVar is not read; the
        /// caller passes null, the F# unit value.
        /// </summary>
        internal static global::Microsoft.FSharp.Collections.FSharpList<global::Fabulous.ViewElement> CreateCommandGestures(global::Microsoft.FSharp.Core.FSharpOption<global::Microsoft.FSharp.Core.FSharpFunc<global::Microsoft.FSharp.Core.Unit, global::Microsoft.FSharp.Core.Unit>> command, Microsoft.FSharp.Core.Unit unitVar) {
          global::Microsoft.FSharp.Core.FSharpFunc<global::Microsoft.FSharp.Core.Unit, global::Microsoft.FSharp.Core.Unit> x = command.Value;
          global::Fabulous.AttributesBuilder _builder1 = new global::Fabulous.AttributesBuilder(1);
          global::Fabulous.AttributesBuilder arg1_ = 
          _builder1;
          arg1_.Add<global::Microsoft.FSharp.Core.FSharpFunc<global::Microsoft.FSharp.Core.Unit, global::Microsoft.FSharp.Core.Unit>>(global::Fabulous.XamarinForms.ViewAttributes.CommandAttribKey, x);
          // Cons onto Empty yields a list of exactly one element.
          return global::Microsoft.FSharp.Collections.FSharpList<global::Fabulous.ViewElement>.Cons(global::Fabulous.ViewElement.Create<global::Xamarin.Forms.TapGestureRecognizer>((new TapGestureRecognizerFactory()), 
          (new TapGestureRecognizerUpdater()), 
          (new TapGestureRecognizerNoOpUpdater()), 
          _builder1), global::Microsoft.FSharp.Collections.FSharpList<global::Fabulous.ViewElement>.Empty);
        }
        /// <summary>
        /// Renders a checkbox as a Label that shows an icon glyph chosen by selected, at size 24 in
        /// Colors.checkboxColor, aligned to the end horizontally and centered vertically. Taps
        /// reach command only when one is given.
        /// </summary>
        [global::Microsoft.FSharp.Core.CompilationArgumentCounts(new global::System.Int32[] {1, 1})]
        public static global::Fabulous.ViewElement checkbox(bool selected, global::Microsoft.FSharp.Core.FSharpOption<global::Microsoft.FSharp.Core.FSharpFunc<global::Microsoft.FSharp.Core.Unit, global::Microsoft.FSharp.Core.Unit>> command) {
          // Each icon tuple carries the text in Item1 and the font family in Item2. For example,
          // selected = true picks checkCircuitFilled, whose Item1 becomes the Text attribute and
          // whose Item2 becomes the FontFamily attribute.
          global::System.Tuple<string, string> matchValue = selected ? global::Messenger.Icons.checkCircuitFilled : global::Messenger.Icons.emptyCircleCheckbox;
          string item1 = matchValue.Item1;
          string item2 = matchValue.Item2;
          global::Fabulous.XamarinForms.InputTypes.FontSize.Value font = global::Messenger.Fonts.size(24.0);
          var matchValue_1 = command;
          global::Microsoft.FSharp.Collections.FSharpList<global::Fabulous.ViewElement> gestureRecognizers;
          // A null option is None. In that case the label gets an empty gesture list and does not
          // react to taps, while Some f yields one tap recognizer bound to f.
          if (matchValue_1 != null) {
            gestureRecognizers = global::Messenger.SharedControls.Buttons.CreateCommandGestures(matchValue_1, null);
          }
          else {
            gestureRecognizers = global::Microsoft.FSharp.Collections.FSharpList<global::Fabulous.ViewElement>.Empty;
          }
          // Capacity 7 matches the seven attributes added below, including the gesture array even
          // when it is empty.
          global::Fabulous.AttributesBuilder _builder1 = new global::Fabulous.AttributesBuilder(7);
          global::Fabulous.AttributesBuilder arg36_a;
          global::Fabulous.AttributesBuilder arg36_ = 
          _builder1;
          // The gesture attribute takes an array, so the list is converted; an empty list becomes
          // an empty array.
          arg36_.Add<global::Fabulous.ViewElement[]>(global::Fabulous.XamarinForms.ViewAttributes.GestureRecognizersAttribKey, global::Microsoft.FSharp.Collections.ArrayModule.OfList<global::Fabulous.ViewElement>(gestureRecognizers));
          arg36_a = 
          _builder1;
          arg36_a.Add<global::System.String>(global::Fabulous.XamarinForms.ViewAttributes.FontFamilyAttribKey, item2);
          arg36_a.Add<global::Fabulous.XamarinForms.InputTypes.FontSize.Value>(global::Fabulous.XamarinForms.ViewAttributes.FontSizeAttribKey, font);
          arg36_a.Add<global::Xamarin.Forms.TextAlignment>(global::Fabulous.XamarinForms.ViewAttributes.HorizontalTextAlignmentAttribKey, global::Xamarin.Forms.TextAlignment.End);
          arg36_a.Add<global::System.String>(global::Fabulous.XamarinForms.ViewAttributes.TextAttribKey, item1);
          arg36_a.Add<global::Xamarin.Forms.Color>(global::Fabulous.XamarinForms.ViewAttributes.TextColorAttribKey, global::Messenger.Colors.checkboxColor);
          arg36_a.Add<global::Xamarin.Forms.TextAlignment>(global::Fabulous.XamarinForms.ViewAttributes.VerticalTextAlignmentAttribKey, global::Xamarin.Forms.TextAlignment.Center);
          return global::Fabulous.ViewElement.Create<global::Xamarin.Forms.Label>((new LabelFactory()), 
          (new LabelUpdater()), 
          (new LabelNoOpUpdater()), 
          _builder1);
        }
      /// <summary>
      /// Called by Fabulous when it needs a native control for an accent button element; each call
      /// returns a new Button.
      /// </summary>
      [global::System.Serializable]internal sealed class AccentButtonFactory : global::Microsoft.FSharp.Core.FSharpFunc<global::Microsoft.FSharp.Core.Unit, global::Xamarin.Forms.Button> {
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]internal AccentButtonFactory() {
        }
        public override global::Xamarin.Forms.Button Invoke(Microsoft.FSharp.Core.Unit unitVar) {
          return new global::Xamarin.Forms.Button();
        }
      }
      /// <summary>
      /// prev is the earlier element for this control when there is one, and curr is the new
      /// element; UpdateButton applies the difference to target. Returning null gives the F# unit
      /// value.
      /// </summary>
      [global::System.Serializable]internal sealed class AccentButtonUpdater : global::Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<global::Microsoft.FSharp.Core.FSharpValueOption<global::Fabulous.ViewElement>, global::Fabulous.ViewElement, global::Xamarin.Forms.Button, global::Microsoft.FSharp.Core.Unit> {
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]internal AccentButtonUpdater() {
        }
        public override Microsoft.FSharp.Core.Unit Invoke(global::Microsoft.FSharp.Core.FSharpValueOption<global::Fabulous.ViewElement> prev, global::Fabulous.ViewElement curr, global::Xamarin.Forms.Button target) {
          global::Fabulous.XamarinForms.ViewBuilders.UpdateButton(prev, curr, target);
          return null;
        }
      }
      /// <summary>
      /// Accepts an attribute key, the previous and current elements and the target control, and
      /// returns unit without touching any of them.
      /// </summary>
      [global::System.Serializable]internal sealed class AccentButtonNoOpUpdater : global::Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<System.Int32, global::Microsoft.FSharp.Core.FSharpValueOption<global::Fabulous.ViewElement>, global::Fabulous.ViewElement, System.Object, global::Microsoft.FSharp.Core.Unit> {
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]internal AccentButtonNoOpUpdater() {
        }
        public override Microsoft.FSharp.Core.Unit Invoke(System.Int32 key, global::Microsoft.FSharp.Core.FSharpValueOption<global::Fabulous.ViewElement> prev, global::Fabulous.ViewElement curr, System.Object target) {
          return null;
        }
      }
      /// <summary>
      /// Same as AccentButtonFactory, used by secondaryButton.
      /// </summary>
      [global::System.Serializable]internal sealed class SecondaryButtonFactory : global::Microsoft.FSharp.Core.FSharpFunc<global::Microsoft.FSharp.Core.Unit, global::Xamarin.Forms.Button> {
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]internal SecondaryButtonFactory() {
        }
        public override global::Xamarin.Forms.Button Invoke(Microsoft.FSharp.Core.Unit unitVar) {
          return new global::Xamarin.Forms.Button();
        }
      }
      /// <summary>
      /// Same as AccentButtonUpdater: applies changes through UpdateButton for secondaryButton
      /// elements.
      /// </summary>
      [global::System.Serializable]internal sealed class SecondaryButtonUpdater : global::Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<global::Microsoft.FSharp.Core.FSharpValueOption<global::Fabulous.ViewElement>, global::Fabulous.ViewElement, global::Xamarin.Forms.Button, global::Microsoft.FSharp.Core.Unit> {
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]internal SecondaryButtonUpdater() {
        }
        public override Microsoft.FSharp.Core.Unit Invoke(global::Microsoft.FSharp.Core.FSharpValueOption<global::Fabulous.ViewElement> prev, global::Fabulous.ViewElement curr, global::Xamarin.Forms.Button target) {
          global::Fabulous.XamarinForms.ViewBuilders.UpdateButton(prev, curr, target);
          return null;
        }
      }
      /// <summary>
      /// Same do-nothing updater as AccentButtonNoOpUpdater, paired with secondaryButton.
      /// </summary>
      [global::System.Serializable]internal sealed class SecondaryButtonNoOpUpdater : global::Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<System.Int32, global::Microsoft.FSharp.Core.FSharpValueOption<global::Fabulous.ViewElement>, global::Fabulous.ViewElement, System.Object, global::Microsoft.FSharp.Core.Unit> {
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]internal SecondaryButtonNoOpUpdater() {
        }
        public override Microsoft.FSharp.Core.Unit Invoke(System.Int32 key, global::Microsoft.FSharp.Core.FSharpValueOption<global::Fabulous.ViewElement> prev, global::Fabulous.ViewElement curr, System.Object target) {
          return null;
        }
      }
      /// <summary>
      /// Creates a new Label for each checkbox element.
      /// </summary>
      [global::System.Serializable]internal sealed class LabelFactory : global::Microsoft.FSharp.Core.FSharpFunc<global::Microsoft.FSharp.Core.Unit, global::Xamarin.Forms.Label> {
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]internal LabelFactory() {
        }
        public override global::Xamarin.Forms.Label Invoke(Microsoft.FSharp.Core.Unit unitVar) {
          return new global::Xamarin.Forms.Label();
        }
      }
      /// <summary>
      /// Applies checkbox attribute changes to the Label through ViewBuilders.UpdateLabel.
      /// </summary>
      [global::System.Serializable]internal sealed class LabelUpdater : global::Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<global::Microsoft.FSharp.Core.FSharpValueOption<global::Fabulous.ViewElement>, global::Fabulous.ViewElement, global::Xamarin.Forms.Label, global::Microsoft.FSharp.Core.Unit> {
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]internal LabelUpdater() {
        }
        public override Microsoft.FSharp.Core.Unit Invoke(global::Microsoft.FSharp.Core.FSharpValueOption<global::Fabulous.ViewElement> prev, global::Fabulous.ViewElement curr, global::Xamarin.Forms.Label target) {
          global::Fabulous.XamarinForms.ViewBuilders.UpdateLabel(prev, curr, target);
          return null;
        }
      }
      /// <summary>
      /// Do-nothing updater paired with checkbox labels; it returns unit.
      /// </summary>
      [global::System.Serializable]internal sealed class LabelNoOpUpdater : global::Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<System.Int32, global::Microsoft.FSharp.Core.FSharpValueOption<global::Fabulous.ViewElement>, global::Fabulous.ViewElement, System.Object, global::Microsoft.FSharp.Core.Unit> {
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]internal LabelNoOpUpdater() {
        }
        public override Microsoft.FSharp.Core.Unit Invoke(System.Int32 key, global::Microsoft.FSharp.Core.FSharpValueOption<global::Fabulous.ViewElement> prev, global::Fabulous.ViewElement curr, System.Object target) {
          return null;
        }
      }
      /// <summary>
      /// Creates a new TapGestureRecognizer for the element built in CreateCommandGestures.
      /// </summary>
      [global::System.Serializable]internal sealed class TapGestureRecognizerFactory : global::Microsoft.FSharp.Core.FSharpFunc<global::Microsoft.FSharp.Core.Unit, global::Xamarin.Forms.TapGestureRecognizer> {
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]internal TapGestureRecognizerFactory() {
        }
        public override global::Xamarin.Forms.TapGestureRecognizer Invoke(Microsoft.FSharp.Core.Unit unitVar) {
          return new global::Xamarin.Forms.TapGestureRecognizer();
        }
      }
      /// <summary>
      /// Applies the command attribute and its later changes to the recognizer through
      /// UpdateTapGestureRecognizer.
      /// </summary>
      [global::System.Serializable]internal sealed class TapGestureRecognizerUpdater : global::Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<global::Microsoft.FSharp.Core.FSharpValueOption<global::Fabulous.ViewElement>, global::Fabulous.ViewElement, global::Xamarin.Forms.TapGestureRecognizer, global::Microsoft.FSharp.Core.Unit> {
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]internal TapGestureRecognizerUpdater() {
        }
        public override Microsoft.FSharp.Core.Unit Invoke(global::Microsoft.FSharp.Core.FSharpValueOption<global::Fabulous.ViewElement> prev, global::Fabulous.ViewElement curr, global::Xamarin.Forms.TapGestureRecognizer target) {
          global::Fabulous.XamarinForms.ViewBuilders.UpdateTapGestureRecognizer(prev, curr, target);
          return null;
        }
      }
      /// <summary>
      /// Do-nothing updater paired with the tap recognizer; it returns unit.
      /// </summary>
      [global::System.Serializable]internal sealed class TapGestureRecognizerNoOpUpdater : global::Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<System.Int32, global::Microsoft.FSharp.Core.FSharpValueOption<global::Fabulous.ViewElement>, global::Fabulous.ViewElement, System.Object, global::Microsoft.FSharp.Core.Unit> {
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]internal TapGestureRecognizerNoOpUpdater() {
        }
        public override Microsoft.FSharp.Core.Unit Invoke(System.Int32 key, global::Microsoft.FSharp.Core.FSharpValueOption<global::Fabulous.ViewElement> prev, global::Fabulous.ViewElement curr, System.Object target) {
          return null;
        }
      }
    }
  }
}
