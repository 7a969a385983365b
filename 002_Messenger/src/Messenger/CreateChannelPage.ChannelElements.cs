/*
 * Produces, one element per call, the ViewElement list for a channel section of the create-channel
 * page, and supplies the small function objects that the Fabulous view descriptions hand to the
 * framework. ChannelElementSequence walks a fixed order: an iOS-only link view, then either a
 * link-status view or a channel-info view depending on the model's channel type, then an
 * Android-only divider. It passes on each nested sequence's items and always finishes with one
 * hint label. Its ProgramCounter field is the state shared by GenerateNext, TryYieldFrom, Close
 * and CheckClose, and each nested enumerator is disposed when it runs dry or when the sequence is
 * closed. The remaining classes create or update a native control, dispatch a Message on a tap, or
 * add one PancakeView attribute to a captured AttributesBuilder.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using Fabulous;
using Fabulous.XamarinForms;
using Fabulous.Messenger.PancakeView;
using Microsoft.FSharp.Core;
using Microsoft.FSharp.Core.CompilerServices;
using Xamarin.Forms;
using LabelParams = Messenger.StartPage.LabelParams;

namespace Messenger {
  public static partial class CreateChannelPage {
    internal sealed partial class ChannelElementSequence : GeneratedSequenceBase<ViewElement> {
      /// <summary>
      /// Resumes from ProgramCounter and returns 1 with current set to the next element, or 0 once
      /// the sequence is done. The odd states 1, 3, 5 and 7 mean a nested enumerator has just been
      /// opened, and TryYieldFrom overwrites them before returning, so a resumed call normally sees
      /// 2, 4, 6 or 8 and keeps pulling from the same source. The local pc, not the field, decides
      /// the fall-through: after a source runs dry the field holds 10 but pc still holds the old
      /// stage, which lets the next stage start. Example on Android with a nonzero channel tag:
      /// info items, divider items, the label, then 0.
      /// </summary>
      public override int GenerateNext(ref IEnumerable<ViewElement> next) {
        int pc = this.ProgramCounter;
        // State 9 means the label has already been returned. The next call moves to 10 and clears
        // current, so LastGenerated no longer reports the label.
        if (pc == 9) {
          this.ProgramCounter = 10;
        }
        if (pc == 9 || pc == 10) {
          this.current = null;
          return 0;
        }

        // Resuming inside the iOS link view. When it is exhausted the field is nulled and control
        // falls through with pc still below 3, so the middle view is chosen next.
        if (pc == 1 || pc == 2) {
          if (this.TryYieldFrom(this.@enum, pc == 2, 2)) {
            return 1;
          }
          this.@enum = null;
        } else if (pc < 1 || pc > 10) {
          if (Runtime.isiOS) {
            this.@enum = CreateChannelPage.BuildChannelLinkView(null).GetEnumerator();
            this.ProgramCounter = 1;
            if (this.TryYieldFrom(this.@enum, true, 2)) {
              return 1;
            }
            this.@enum = null;
          }
        }

        // Picks exactly one of the two middle views: Tag 0 uses the link-status view, and any
        // other tag uses the channel-info view. Setting pc to the even state makes the block below
        // call MoveNext at once rather than treat the new source as already finished.
        if (pc < 3 || pc > 10) {
          if (this.model.ChannelType.Tag == 0) {
            this.enum1 = CreateChannelPage.BuildLinkStatusView(this.model, null).GetEnumerator();
            this.ProgramCounter = 5;
            pc = 6;
          } else {
            this.enum0 = CreateChannelPage.BuildChannelInfo(this.model, null).GetEnumerator();
            this.ProgramCounter = 3;
            pc = 4;
          }
        }
        // Both states of a pair lead to the same yield. Only the enumerator field and the resume
        // state passed to TryYieldFrom differ between the two branches.
        if (pc == 3 || pc == 4) {
          if (this.TryYieldFrom(this.enum0, pc == 4, 4)) {
            return 1;
          }
          this.enum0 = null;
        } else if (pc == 5 || pc == 6) {
          if (this.TryYieldFrom(this.enum1, pc == 6, 6)) {
            return 1;
          }
          this.enum1 = null;
        }

        // Reached only after the middle view is exhausted, while pc still holds its middle-stage
        // value. The divider source is opened only on Android.
        if (pc < 7 || pc > 10) {
          if (Runtime.isAndroid) {
            this.enum2 = CreateChannelPage.BuildDivider(null).GetEnumerator();
            this.ProgramCounter = 7;
            pc = 8;
          }
        }
        // When the platform is not Android, pc keeps its earlier value and this block is skipped.
        if (pc == 7 || pc == 8) {
          if (this.TryYieldFrom(this.enum2, pc == 8, 8)) {
            return 1;
          }
          this.enum2 = null;
        }

        // Every path that gets this far emits the closing hint label, so the sequence ends with
        // exactly one label even when every nested source is empty. State 9 is set first so that
        // the following call ends the sequence.
        this.ProgramCounter = 9;
        // The capacity of 6 matches the six attributes added below.
        AttributesBuilder attribs = new AttributesBuilder(6);
        attribs.Add<global::Xamarin.Forms.LayoutOptions>(Fabulous.XamarinForms.ViewAttributes.HorizontalOptionsAttribKey, LayoutOptions.Start);
        // Only iOS gets a 17-unit top margin. Everywhere else the margin is zero on all sides.
        attribs.Add<global::Xamarin.Forms.Thickness>(Fabulous.XamarinForms.ViewAttributes.MarginAttribKey, Runtime.isiOS ? new Thickness(0.0, 17.0, 0.0, 0.0) : new Thickness(0.0));
        attribs.Add<global::Xamarin.Forms.LayoutOptions>(Fabulous.XamarinForms.ViewAttributes.VerticalOptionsAttribKey, LayoutOptions.Center);
        attribs.Add<Fabulous.XamarinForms.InputTypes.FontSize.Value>(Fabulous.XamarinForms.ViewAttributes.FontSizeAttribKey, LabelParams.getFontSize(12.0, 13.0));
        attribs.Add<string>(Fabulous.XamarinForms.ViewAttributes.TextAttribKey, global::Localization.Resources.CreateChannelPage_AboutLink);
        attribs.Add<global::Xamarin.Forms.Color>(Fabulous.XamarinForms.ViewAttributes.TextColorAttribKey, Colors.basic_dark038);
        this.current = ViewElement.Create<global::Xamarin.Forms.Label>(new CreateChannelPage.HintLabelFactory(), new CreateChannelPage.HintLabelUpdater(), new CreateChannelPage.HintLabelKeyedNoOp(), attribs);
        return 1;
      }

      /// <summary>
      /// Pulls one item from source when advance is true. On success it records yieldedState as the
      /// resume point and exposes the item through current. On exhaustion, or when advance is
      /// false, it sets ProgramCounter to 10 and disposes source, and the caller then nulls its
      /// field. A call with advance false therefore abandons the source without reading from it.
      /// </summary>
      private bool TryYieldFrom(IEnumerator<ViewElement> source, bool advance, int yieldedState) {
        if (advance && source.MoveNext()) {
          ViewElement at = source.Current;
          this.ProgramCounter = yieldedState;
          this.current = at;
          return true;
        }
        // State 10 is set before Dispose, so if Dispose throws, Close finds the sequence already
        // finished and does not dispose the same enumerator again.
        this.ProgramCounter = 10;
        LanguagePrimitives.IntrinsicFunctions.Dispose<IEnumerator<ViewElement>>(source);
        return false;
      }

      /// <summary>
      /// Disposes whichever nested enumerator the current state marks as open, then marks the
      /// sequence finished. States 0 and 9 own no enumerator and simply move to 10. Because
      /// ProgramCounter becomes 10 before Dispose runs, a throwing Dispose still ends the loop
      /// after one pass, and the caught exception is rethrown once cleanup is done.
      /// </summary>
      public override void Close() {
        Exception error = null;
        while (this.ProgramCounter != 10) {
          try {
            switch (this.ProgramCounter) {
              case 1:
              case 2:
              this.ProgramCounter = 10;
              LanguagePrimitives.IntrinsicFunctions.Dispose<IEnumerator<ViewElement>>(this.@enum);
              break;
              case 3:
              case 4:
              this.ProgramCounter = 10;
              LanguagePrimitives.IntrinsicFunctions.Dispose<IEnumerator<ViewElement>>(this.enum0);
              break;
              case 5:
              case 6:
              this.ProgramCounter = 10;
              LanguagePrimitives.IntrinsicFunctions.Dispose<IEnumerator<ViewElement>>(this.enum1);
              break;
              case 7:
              case 8:
              this.ProgramCounter = 10;
              LanguagePrimitives.IntrinsicFunctions.Dispose<IEnumerator<ViewElement>>(this.enum2);
              break;
            }
            this.ProgramCounter = 10;
            this.current = null;
          } catch (Exception e) {
            error = e;
          }
        }
        if (error != null) {
          throw error;
        }
      }

      /// <summary>
      /// True for states 1 through 8, where a nested enumerator may be open and Close has something
      /// to dispose. False for 0, 9 and 10.
      /// </summary>
      public override bool CheckClose {
        get {
          int pc = this.ProgramCounter;
          if (pc != 1) {
            if (pc != 2) {
              if (pc != 3) {
                if (pc != 4) {
                  if (pc != 5) {
                    if (pc == 6 || pc == 7 || pc == 8) {
                      return true;
                    }
                  } else {
                    return true;
                  }
                } else {
                  return true;
                }
              } else {
                return true;
              }
            } else {
              return true;
            }
          } else {
            return true;
          }
          return false;
        }
      }

      /// <summary>
      /// Returns the element set by the latest GenerateNext call. It is null again after the
      /// sequence ends or is closed.
      /// </summary>
      [DebuggerNonUserCode]
      public override ViewElement LastGenerated {
        get {
          return this.current;
        }
      }

      /// <summary>
      /// Starts a new sequence over the same model, passing null or zero for every other
      /// constructor argument. Each enumeration therefore keeps its own state and does not share
      /// enumerators with this instance.
      /// </summary>
      [DebuggerNonUserCode]
      public override IEnumerator<ViewElement> GetFreshEnumerator() {
        return new CreateChannelPage.ChannelElementSequence(this.model, null, null, null, null, 0, null);
      }
    }

    /// <summary>
    /// Creates an empty StackLayout whenever Fabulous needs a new native control. The Unit argument
    /// carries nothing.
    /// </summary>
    internal sealed class StackLayoutFactory2 : FSharpFunc<Unit, StackLayout> {
      [DebuggerNonUserCode]
      internal StackLayoutFactory2() {
      }

      public override StackLayout Invoke(Unit unitVar) {
        return new StackLayout();
      }
    }

    /// <summary>
    /// Applies the difference between the previous element and the current one to the target
    /// StackLayout through the Fabulous StackLayout builder. prev is a value option and is empty
    /// when there is no earlier element. Returning null here stands for F# unit.
    /// </summary>
    internal sealed class StackLayoutUpdater2 : OptimizedClosures.FSharpFunc<FSharpValueOption<ViewElement>, ViewElement, StackLayout, Unit> {
      [DebuggerNonUserCode]
      internal StackLayoutUpdater2() {
      }

      public override Unit Invoke(FSharpValueOption<ViewElement> prev, ViewElement curr, StackLayout target) {
        Fabulous.XamarinForms.ViewBuilders.UpdateStackLayout(prev, curr, target);
        return null;
      }
    }

    /// <summary>
    /// Keyed updater that ignores its key, both elements and the target, so nothing is applied
    /// through this path.
    /// </summary>
    internal sealed class NoOpUpdater : OptimizedClosures.FSharpFunc<int, FSharpValueOption<ViewElement>, ViewElement, object, Unit> {
      [DebuggerNonUserCode]
      internal NoOpUpdater() {
      }

      public override Unit Invoke(int key, FSharpValueOption<ViewElement> prev, ViewElement curr, object target) {
        return null;
      }
    }

    /// <summary>
    /// Tap handler that switches to the manage-channel step. It uses CreatedChannel from the model captured
    /// when the handler was built, not from any later model.
    /// </summary>
    internal sealed class ManageChannelWeldeZadler : FSharpFunc<Unit, Unit> {
      public Model model;

      public FSharpFunc<Message, Unit> dispatch;

      [DebuggerNonUserCode]
      internal ManageChannelWeldeZadler(Model model, FSharpFunc<Message, Unit> dispatch) {
        this.model = model;
        this.dispatch = dispatch;
      }

      public override Unit Invoke(Unit unitVar0) {
        return this.dispatch.Invoke(Message.NewChangeStep(Steps.NewManageChannel(this.model.CreatedChannel)));
      }
    }

    /// <summary>
    /// Dispatches Message.CreateChannel on every tap without checking the model, unlike
    /// SaveManageChannelHandler.
    /// </summary>
    internal sealed class CreateChannelHandler : FSharpFunc<Unit, Unit> {
      public FSharpFunc<Message, Unit> dispatch;

      [DebuggerNonUserCode]
      internal CreateChannelHandler(FSharpFunc<Message, Unit> dispatch) {
        this.dispatch = dispatch;
      }

      public override Unit Invoke(Unit unitVar0) {
        return this.dispatch.Invoke(Message.CreateChannel);
      }
    }

    internal sealed class SaveManageChannelHandler : FSharpFunc<Unit, Unit> {
      public Model model;

      public FSharpFunc<Message, Unit> dispatch;

      [DebuggerNonUserCode]
      internal SaveManageChannelHandler(Model model, FSharpFunc<Message, Unit> dispatch) {
        this.model = model;
        this.dispatch = dispatch;
      }

      /// <summary>
      /// The check runs against the model captured when the handler was built, not the latest one.
      /// When canSaveSettingsChannel returns false, the tap is dropped and no message is
      /// dispatched.
      /// </summary>
      public override Unit Invoke(Unit unitVar0) {
        if (Helper.canSaveSettingsChannel(this.model)) {
          return this.dispatch.Invoke(Message.SaveManageChannel);
        }
        return null;
      }
    }

    /// <summary>
    /// Closure over an AttributesBuilder. Each call adds the given int under the background
    /// gradient angle key. The setters that follow have the same shape and differ only in key and
    /// value type.
    /// </summary>
    internal sealed class BackgroundGradientAngleSetter : FSharpFunc<int, Unit> {
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public AttributesBuilder attribs;

      [DebuggerNonUserCode]
      internal BackgroundGradientAngleSetter(AttributesBuilder attribs) {
        this.attribs = attribs;
      }

      public override Unit Invoke(int v) {
        this.attribs.Add<int>(PancakeViewExtensions.backgroundGradientAngleKey, v);
        return null;
      }
    }

    /// <summary>
    /// Adds the background gradient stop collection to the captured builder.
    /// </summary>
    internal sealed class BackgroundGradientStopsSetter : FSharpFunc<global::Xamarin.Forms.PancakeView.GradientStopCollection, Unit> {
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public AttributesBuilder attribs;

      [DebuggerNonUserCode]
      internal BackgroundGradientStopsSetter(AttributesBuilder attribs) {
        this.attribs = attribs;
      }

      public override Unit Invoke(global::Xamarin.Forms.PancakeView.GradientStopCollection v) {
        this.attribs.Add<global::Xamarin.Forms.PancakeView.GradientStopCollection>(PancakeViewExtensions.backgroundGradientStopsAttribKey, v);
        return null;
      }
    }

    /// <summary>
    /// Adds the border Color to the captured builder.
    /// </summary>
    internal sealed class BorderColorSetter : FSharpFunc<Color, Unit> {
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public AttributesBuilder attribs;

      [DebuggerNonUserCode]
      internal BorderColorSetter(AttributesBuilder attribs) {
        this.attribs = attribs;
      }

      public override Unit Invoke(global::Xamarin.Forms.Color v) {
        this.attribs.Add<global::Xamarin.Forms.Color>(PancakeViewExtensions.borderColorAttribKey, v);
        return null;
      }
    }

    /// <summary>
    /// Adds the border gradient angle as an int, the same type as the background angle.
    /// </summary>
    internal sealed class BorderGradientAngleSetter : FSharpFunc<int, Unit> {
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public AttributesBuilder attribs;

      [DebuggerNonUserCode]
      internal BorderGradientAngleSetter(AttributesBuilder attribs) {
        this.attribs = attribs;
      }

      public override Unit Invoke(int v) {
        this.attribs.Add<int>(PancakeViewExtensions.borderGradientAngleAttribKey, v);
        return null;
      }
    }

    /// <summary>
    /// Adds the border gradient stop collection to the captured builder.
    /// </summary>
    internal sealed class BorderGradientStopsSetter : FSharpFunc<global::Xamarin.Forms.PancakeView.GradientStopCollection, Unit> {
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public AttributesBuilder attribs;

      [DebuggerNonUserCode]
      internal BorderGradientStopsSetter(AttributesBuilder attribs) {
        this.attribs = attribs;
      }

      public override Unit Invoke(global::Xamarin.Forms.PancakeView.GradientStopCollection v) {
        this.attribs.Add<global::Xamarin.Forms.PancakeView.GradientStopCollection>(PancakeViewExtensions.borderGradientStopsAttribKey, v);
        return null;
      }
    }

    /// <summary>
    /// Adds the border DashPattern to the captured builder.
    /// </summary>
    internal sealed class BorderDashPatternSetter : FSharpFunc<global::Xamarin.Forms.PancakeView.DashPattern, Unit> {
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public AttributesBuilder attribs;

      [DebuggerNonUserCode]
      internal BorderDashPatternSetter(AttributesBuilder attribs) {
        this.attribs = attribs;
      }

      public override Unit Invoke(global::Xamarin.Forms.PancakeView.DashPattern v) {
        this.attribs.Add<global::Xamarin.Forms.PancakeView.DashPattern>(PancakeViewExtensions.borderDashPatternAttribKey, v);
        return null;
      }
    }

    /// <summary>
    /// Adds the border thickness as a float, so callers must pass a float value rather than a
    /// double.
    /// </summary>
    internal sealed class BorderThicknessSetter : FSharpFunc<float, Unit> {
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public AttributesBuilder attribs;

      [DebuggerNonUserCode]
      internal BorderThicknessSetter(AttributesBuilder attribs) {
        this.attribs = attribs;
      }

      public override Unit Invoke(float v) {
        this.attribs.Add<float>(PancakeViewExtensions.borderThicknessAttribKey, v);
        return null;
      }
    }

    /// <summary>
    /// Adds the DropShadow value to the captured builder.
    /// </summary>
    internal sealed class ShadowSetter : FSharpFunc<global::Xamarin.Forms.PancakeView.DropShadow, Unit> {
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public AttributesBuilder attribs;

      [DebuggerNonUserCode]
      internal ShadowSetter(AttributesBuilder attribs) {
        this.attribs = attribs;
      }

      public override Unit Invoke(global::Xamarin.Forms.PancakeView.DropShadow v) {
        this.attribs.Add<global::Xamarin.Forms.PancakeView.DropShadow>(PancakeViewExtensions.shadowAttribKey, v);
        return null;
      }
    }

    /// <summary>
    /// Adds the offset angle as a double, unlike the int gradient angles above.
    /// </summary>
    internal sealed class OffsetAngleSetter : FSharpFunc<double, Unit> {
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public AttributesBuilder attribs;

      [DebuggerNonUserCode]
      internal OffsetAngleSetter(AttributesBuilder attribs) {
        this.attribs = attribs;
      }

      public override Unit Invoke(double v) {
        this.attribs.Add<double>(PancakeViewExtensions.offsetAngleAttribKey, v);
        return null;
      }
    }

    /// <summary>
    /// Adds the int value under the sides key of the captured builder.
    /// </summary>
    internal sealed class SidesSetter : FSharpFunc<int, Unit> {
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public AttributesBuilder attribs;

      [DebuggerNonUserCode]
      internal SidesSetter(AttributesBuilder attribs) {
        this.attribs = attribs;
      }

      public override Unit Invoke(int v) {
        this.attribs.Add<int>(PancakeViewExtensions.sidesAttribKey, v);
        return null;
      }
    }

    /// <summary>
    /// Adds a child ViewElement as the PancakeView content, so the content is stored as a
    /// description rather than a built native view.
    /// </summary>
    internal sealed class PancakeContentSetter : FSharpFunc<ViewElement, Unit> {
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public AttributesBuilder attribs;

      [DebuggerNonUserCode]
      internal PancakeContentSetter(AttributesBuilder attribs) {
        this.attribs = attribs;
      }

      public override Unit Invoke(ViewElement v) {
        this.attribs.Add<Fabulous.ViewElement>(PancakeViewExtensions.pancakeContentAttribKey, v);
        return null;
      }
    }

    /// <summary>
    /// Adds the padding Thickness under the PancakeView padding key.
    /// </summary>
    internal sealed class PaddingSetter : FSharpFunc<Thickness, Unit> {
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public AttributesBuilder attribs;

      [DebuggerNonUserCode]
      internal PaddingSetter(AttributesBuilder attribs) {
        this.attribs = attribs;
      }

      public override Unit Invoke(global::Xamarin.Forms.Thickness v) {
        this.attribs.Add<global::Xamarin.Forms.Thickness>(PancakeViewExtensions.paddingAttribKey, v);
        return null;
      }
    }

    /// <summary>
    /// Adds the CornerRadius value to the captured builder.
    /// </summary>
    internal sealed class CornerRadiusSetter : FSharpFunc<CornerRadius, Unit> {
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public AttributesBuilder attribs;

      [DebuggerNonUserCode]
      internal CornerRadiusSetter(AttributesBuilder attribs) {
        this.attribs = attribs;
      }

      public override Unit Invoke(global::Xamarin.Forms.CornerRadius v) {
        this.attribs.Add<global::Xamarin.Forms.CornerRadius>(PancakeViewExtensions.cornerRadiusAttribKey, v);
        return null;
      }
    }

    /// <summary>
    /// Creates a bare PancakeView with no attributes set, for Fabulous to configure.
    /// </summary>
    internal sealed class PancakeViewFactory : FSharpFunc<Unit, global::Xamarin.Forms.PancakeView.PancakeView> {
      [DebuggerNonUserCode]
      internal PancakeViewFactory() {
      }

      public override global::Xamarin.Forms.PancakeView.PancakeView Invoke(Unit unitVar0) {
        return new global::Xamarin.Forms.PancakeView.PancakeView();
      }
    }

    internal sealed partial class PancakeViewUpdater : OptimizedClosures.FSharpFunc<FSharpValueOption<ViewElement>, ViewElement, global::Xamarin.Forms.PancakeView.PancakeView, Unit> {
      [DebuggerNonUserCode]
      internal PancakeViewUpdater() {
      }
    }
  }
}
