/*
 * Supplies the function objects that Fabulous uses to build and refresh the Xamarin.Forms controls
 * of the profile page header. Each control type has three objects. A creator makes a new control.
 * An updater hands the previous and current ViewElement to the matching ViewBuilders method, which
 * applies them to the live control. A keyed updater does nothing for most types; for Grid it
 * forwards to UpdateGridAttachedProperties. Action objects hold dispatch, and sometimes the model,
 * and turn a tap into a Message. Two sequence classes yield the call and mute button items only
 * when the profile is not the user's own.
 */
using Fabulous;
using Fabulous.XamarinForms;
using static Fabulous.XamarinForms.InputTypes;
using Microsoft.FSharp.Core;
using Microsoft.FSharp.Core.CompilerServices;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Xamarin.Forms;
using NativeConfiguration = Xamarin.Forms.PlatformConfiguration.iOSSpecific;

namespace Messenger.CommunicationProfile.Profile
{
  public static partial class CommunicationProfilePage
  {
    internal sealed partial class ProfileViewSequence : GeneratedSequenceBase<ViewElement>
    {
      /// <summary>
      /// Returns a new ProfileViewSequence at state 0 with no current element, so each enumeration
      /// starts from the beginning instead of resuming where an earlier pass stopped.
      /// </summary>
      [DebuggerNonUserCode]
      public override IEnumerator<ViewElement> GetFreshEnumerator()
      {
        return new CommunicationProfilePage.ProfileViewSequence(model, dispatch, 0, (ViewElement)null);
      }
    }

    [Serializable]
    internal sealed class LabelCreator : FSharpFunc<Unit, Label>
    {
      [DebuggerNonUserCode]
      internal LabelCreator()
      {
      }

      /// <summary>
      /// Takes no state, so every call returns a separate Label that nothing else references yet.
      /// </summary>
      public override Label Invoke(Unit unitVar)
      {
        return new Label();
      }
    }

    [Serializable]
    internal sealed class LabelUpdater : OptimizedClosures.FSharpFunc<FSharpValueOption<ViewElement>, ViewElement, Label, Unit>
    {
      [DebuggerNonUserCode]
      internal LabelUpdater()
      {
      }

      /// <summary>
      /// prev is an F# value option that may hold the element from the earlier render; curr is the
      /// new description and target the live Label. All three go to UpdateLabel unchanged.
      /// </summary>
      public override Unit Invoke(FSharpValueOption<ViewElement> prev, ViewElement curr, Label target)
      {
        ViewBuilders.UpdateLabel(prev, curr, target);
        // null is how F# unit appears to .NET callers, so returning it simply ends the update.
        return null;
      }
    }

    [Serializable]
    internal sealed class LabelKeyedNoOp : OptimizedClosures.FSharpFunc<int, FSharpValueOption<ViewElement>, ViewElement, object, Unit>
    {
      [DebuggerNonUserCode]
      internal LabelKeyedNoOp()
      {
      }

      /// <summary>
      /// Ignores key, prev, curr and target, so a plain Label child gets no attached-property
      /// changes through this object.
      /// </summary>
      public override Unit Invoke(int key, FSharpValueOption<ViewElement> prev, ViewElement curr, object target)
      {
        return null;
      }
    }

    [Serializable]
    internal sealed class PlainLabelCreator : FSharpFunc<Unit, Label>
    {
      [DebuggerNonUserCode]
      internal PlainLabelCreator()
      {
      }

      /// <summary>
      /// Same behaviour as LabelCreator: every call gives a new, independent Label.
      /// </summary>
      public override Label Invoke(Unit unitVar)
      {
        return new Label();
      }
    }

    [Serializable]
    internal sealed class PlainLabelUpdater : OptimizedClosures.FSharpFunc<FSharpValueOption<ViewElement>, ViewElement, Label, Unit>
    {
      [DebuggerNonUserCode]
      internal PlainLabelUpdater()
      {
      }

      /// <summary>
      /// Same path as LabelUpdater: the previous and current elements go straight to UpdateLabel
      /// for this Label instance.
      /// </summary>
      public override Unit Invoke(FSharpValueOption<ViewElement> prev, ViewElement curr, Label target)
      {
        ViewBuilders.UpdateLabel(prev, curr, target);
        return null;
      }
    }

    [Serializable]
    internal sealed class PlainLabelKeyedNoOp : OptimizedClosures.FSharpFunc<int, FSharpValueOption<ViewElement>, ViewElement, object, Unit>
    {
      [DebuggerNonUserCode]
      internal PlainLabelKeyedNoOp()
      {
      }

      /// <summary>
      /// Does nothing with its arguments and returns unit.
      /// </summary>
      public override Unit Invoke(int key, FSharpValueOption<ViewElement> prev, ViewElement curr, object target)
      {
        return null;
      }
    }

    [Serializable]
    internal sealed class StackLayoutCreator : FSharpFunc<Unit, StackLayout>
    {
      [DebuggerNonUserCode]
      internal StackLayoutCreator()
      {
      }

      /// <summary>
      /// Each invocation gives a new, empty StackLayout; its children are added later by the
      /// updater.
      /// </summary>
      public override StackLayout Invoke(Unit unitVar)
      {
        return new StackLayout();
      }
    }

    [Serializable]
    internal sealed class StackLayoutUpdater : OptimizedClosures.FSharpFunc<FSharpValueOption<ViewElement>, ViewElement, StackLayout, Unit>
    {
      [DebuggerNonUserCode]
      internal StackLayoutUpdater()
      {
      }

      /// <summary>
      /// UpdateStackLayout receives the optional previous element along with the current one, so it
      /// can work from what changed since the earlier render.
      /// </summary>
      public override Unit Invoke(FSharpValueOption<ViewElement> prev, ViewElement curr, StackLayout target)
      {
        ViewBuilders.UpdateStackLayout(prev, curr, target);
        return null;
      }
    }

    [Serializable]
    internal sealed class StackLayoutDiffer : OptimizedClosures.FSharpFunc<int, FSharpValueOption<ViewElement>, ViewElement, object, Unit>
    {
      [DebuggerNonUserCode]
      internal StackLayoutDiffer()
      {
      }

      /// <summary>
      /// Ignores every argument and returns unit without touching target.
      /// </summary>
      public override Unit Invoke(int key, FSharpValueOption<ViewElement> prev, ViewElement curr, object target)
      {
        return null;
      }
    }

    [Serializable]
    internal sealed class GridCreator : FSharpFunc<Unit, Grid>
    {
      [DebuggerNonUserCode]
      internal GridCreator()
      {
      }

      /// <summary>
      /// Each invocation gives a new Grid with no rows, columns or children of its own.
      /// </summary>
      public override Grid Invoke(Unit unitVar)
      {
        return new Grid();
      }
    }

    [Serializable]
    internal sealed class GridUpdater : OptimizedClosures.FSharpFunc<FSharpValueOption<ViewElement>, ViewElement, Grid, Unit>
    {
      [DebuggerNonUserCode]
      internal GridUpdater()
      {
      }

      /// <summary>
      /// Passes the optional previous element, the current element and the live Grid to UpdateGrid.
      /// </summary>
      public override Unit Invoke(FSharpValueOption<ViewElement> prev, ViewElement curr, Grid target)
      {
        ViewBuilders.UpdateGrid(prev, curr, target);
        return null;
      }
    }

    [Serializable]
    internal sealed class GridAttachedPropertiesUpdater : OptimizedClosures.FSharpFunc<int, FSharpValueOption<ViewElement>, ViewElement, object, Unit>
    {
      [DebuggerNonUserCode]
      internal GridAttachedPropertiesUpdater()
      {
      }

      /// <summary>
      /// This is the only keyed updater in the file that does any work. Because target is typed
      /// object, the Grid-specific values on a child element reach whatever control that child
      /// produced.
      /// </summary>
      public override Unit Invoke(int key, FSharpValueOption<ViewElement> prev, ViewElement curr, object target)
      {
        // key, prev and curr are forwarded in the same order they arrive.
        ViewBuilders.UpdateGridAttachedProperties(key, prev, curr, target);
        return null;
      }
    }

    /// <summary>
    /// Built with the model current at render time; a tap sends that model's Photo in an
    /// OpenAvatarPhoto message.
    /// </summary>
    [Serializable]
    internal sealed class OpenAvatarPhotoAction : FSharpFunc<Unit, Unit>
    {
      /// <summary>
      /// Captured once at construction; later model changes reach the action only if a new instance
      /// is built.
      /// </summary>
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public Model model;
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public FSharpFunc<Message, Unit> dispatch;
      [DebuggerNonUserCode]
      internal OpenAvatarPhotoAction(Model model, FSharpFunc<Message, Unit> dispatch)
      {
        this.model = model;
        this.dispatch = dispatch;
      }

      /// <summary>
      /// The unit argument is ignored, and the value dispatch returns is passed back to the caller.
      /// </summary>
      public override Unit Invoke(Unit _arg2)
      {
        return dispatch.Invoke(Message.NewOpenAvatarPhoto(model.Photo));
      }
    }

    [Serializable]
    internal sealed class TapGestureRecognizerCreator : FSharpFunc<Unit, TapGestureRecognizer>
    {
      [DebuggerNonUserCode]
      internal TapGestureRecognizerCreator()
      {
      }

      /// <summary>
      /// A new recognizer per call, so no two controls share one instance.
      /// </summary>
      public override TapGestureRecognizer Invoke(Unit unitVar)
      {
        return new TapGestureRecognizer();
      }
    }

    [Serializable]
    internal sealed class TapGestureUpdater : OptimizedClosures.FSharpFunc<FSharpValueOption<ViewElement>, ViewElement, TapGestureRecognizer, Unit>
    {
      [DebuggerNonUserCode]
      internal TapGestureUpdater()
      {
      }

      /// <summary>
      /// Routes the previous and current descriptions to UpdateTapGestureRecognizer for this
      /// recognizer.
      /// </summary>
      public override Unit Invoke(FSharpValueOption<ViewElement> prev, ViewElement curr, TapGestureRecognizer target)
      {
        ViewBuilders.UpdateTapGestureRecognizer(prev, curr, target);
        return null;
      }
    }

    [Serializable]
    internal sealed class TapGestureKeyedNoOp : OptimizedClosures.FSharpFunc<int, FSharpValueOption<ViewElement>, ViewElement, object, Unit>
    {
      [DebuggerNonUserCode]
      internal TapGestureKeyedNoOp()
      {
      }

      /// <summary>
      /// Returns unit without reading any argument.
      /// </summary>
      public override Unit Invoke(int key, FSharpValueOption<ViewElement> prev, ViewElement curr, object target)
      {
        return null;
      }
    }

    [Serializable]
    internal sealed class ActivityIndicatorCreator : FSharpFunc<Unit, ActivityIndicator>
    {
      [DebuggerNonUserCode]
      internal ActivityIndicatorCreator()
      {
      }

      /// <summary>
      /// Each call returns a new ActivityIndicator with its default settings.
      /// </summary>
      public override ActivityIndicator Invoke(Unit unitVar)
      {
        return new ActivityIndicator();
      }
    }

    [Serializable]
    internal sealed class ActivityIndicatorUpdater : OptimizedClosures.FSharpFunc<FSharpValueOption<ViewElement>, ViewElement, ActivityIndicator, Unit>
    {
      [DebuggerNonUserCode]
      internal ActivityIndicatorUpdater()
      {
      }

      /// <summary>
      /// UpdateActivityIndicator applies the current description to target, using the optional
      /// previous one when present.
      /// </summary>
      public override Unit Invoke(FSharpValueOption<ViewElement> prev, ViewElement curr, ActivityIndicator target)
      {
        ViewBuilders.UpdateActivityIndicator(prev, curr, target);
        return null;
      }
    }

    [Serializable]
    internal sealed class ActivityIndicatorKeyedNoOp : OptimizedClosures.FSharpFunc<int, FSharpValueOption<ViewElement>, ViewElement, object, Unit>
    {
      [DebuggerNonUserCode]
      internal ActivityIndicatorKeyedNoOp()
      {
      }

      /// <summary>
      /// Ignores all arguments; nothing is applied to target.
      /// </summary>
      public override Unit Invoke(int key, FSharpValueOption<ViewElement> prev, ViewElement curr, object target)
      {
        return null;
      }
    }

    /// <summary>
    /// Command for the back control: invoking it dispatches Message.Return.
    /// </summary>
    [Serializable]
    internal sealed class BackButtonCommand : FSharpFunc<Unit, Unit>
    {
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public FSharpFunc<Message, Unit> dispatch;
      [DebuggerNonUserCode]
      internal BackButtonCommand(FSharpFunc<Message, Unit> dispatch)
      {
        this.dispatch = dispatch;
      }

      /// <summary>
      /// The unit argument is unused, and the same Return message is sent on every invocation.
      /// </summary>
      public override Unit Invoke(Unit unitVar0)
      {
        return dispatch.Invoke(Message.Return);
      }
    }

    [Serializable]
    internal sealed class BackTapRecognizerFactory : FSharpFunc<Unit, TapGestureRecognizer>
    {
      [DebuggerNonUserCode]
      internal BackTapRecognizerFactory()
      {
      }

      /// <summary>
      /// Returns a new TapGestureRecognizer for the back control on each call.
      /// </summary>
      public override TapGestureRecognizer Invoke(Unit unitVar)
      {
        return new TapGestureRecognizer();
      }
    }

    [Serializable]
    internal sealed class BackTapRecognizerUpdater : OptimizedClosures.FSharpFunc<FSharpValueOption<ViewElement>, ViewElement, TapGestureRecognizer, Unit>
    {
      [DebuggerNonUserCode]
      internal BackTapRecognizerUpdater()
      {
      }

      /// <summary>
      /// Same update path as TapGestureUpdater, going through UpdateTapGestureRecognizer.
      /// </summary>
      public override Unit Invoke(FSharpValueOption<ViewElement> prev, ViewElement curr, TapGestureRecognizer target)
      {
        ViewBuilders.UpdateTapGestureRecognizer(prev, curr, target);
        return null;
      }
    }

    [Serializable]
    internal sealed class BackTapAttachedPropertyUpdater : OptimizedClosures.FSharpFunc<int, FSharpValueOption<ViewElement>, ViewElement, object, Unit>
    {
      [DebuggerNonUserCode]
      internal BackTapAttachedPropertyUpdater()
      {
      }

      /// <summary>
      /// Leaves target untouched and returns unit.
      /// </summary>
      public override Unit Invoke(int key, FSharpValueOption<ViewElement> prev, ViewElement curr, object target)
      {
        return null;
      }
    }

    [Serializable]
    internal sealed class FontSizeFromDouble : FSharpFunc<double, FontSize.Value>
    {
      [DebuggerNonUserCode]
      internal FontSizeFromDouble()
      {
      }

      /// <summary>
      /// Wraps the number without checking or rounding, so 16.0 becomes a FontSize value holding
      /// 16.0 and a negative input passes through unchanged.
      /// </summary>
      public override FontSize.Value Invoke(double value)
      {
        return FontSize.Value.NewSize(value);
      }
    }

    [Serializable]
    internal sealed class BackLabelFactory : FSharpFunc<Unit, Label>
    {
      [DebuggerNonUserCode]
      internal BackLabelFactory()
      {
      }

      /// <summary>
      /// Each call gives a new Label for the back control.
      /// </summary>
      public override Label Invoke(Unit unitVar)
      {
        return new Label();
      }
    }

    [Serializable]
    internal sealed class BackLabelUpdater : OptimizedClosures.FSharpFunc<FSharpValueOption<ViewElement>, ViewElement, Label, Unit>
    {
      [DebuggerNonUserCode]
      internal BackLabelUpdater()
      {
      }

      /// <summary>
      /// Forwards the previous and current elements to UpdateLabel, as the other label updaters do.
      /// </summary>
      public override Unit Invoke(FSharpValueOption<ViewElement> prev, ViewElement curr, Label target)
      {
        ViewBuilders.UpdateLabel(prev, curr, target);
        return null;
      }
    }

    [Serializable]
    internal sealed class BackLabelAttachedPropertyUpdater : OptimizedClosures.FSharpFunc<int, FSharpValueOption<ViewElement>, ViewElement, object, Unit>
    {
      [DebuggerNonUserCode]
      internal BackLabelAttachedPropertyUpdater()
      {
      }

      /// <summary>
      /// Does nothing with key, prev, curr or target.
      /// </summary>
      public override Unit Invoke(int key, FSharpValueOption<ViewElement> prev, ViewElement curr, object target)
      {
        return null;
      }
    }

    [Serializable]
    internal sealed class ContentViewFirstResponderSetter : FSharpFunc<object, Unit>
    {
      [DebuggerNonUserCode]
      internal ContentViewFirstResponderSetter()
      {
      }

      /// <summary>
      /// target arrives as object, so the cast throws InvalidCastException if anything other than a
      /// ContentView is passed.
      /// </summary>
      public override Unit Invoke(object target)
      {
        ContentView a = (ContentView)target;
        // Sets the iOS-specific CanBecomeFirstResponder flag on that ContentView to true.
        NativeConfiguration.VisualElement.SetCanBecomeFirstResponder(a, true);
        return null;
      }
    }

    [Serializable]
    internal sealed class ContentViewCreator : FSharpFunc<Unit, ContentView>
    {
      [DebuggerNonUserCode]
      internal ContentViewCreator()
      {
      }

      /// <summary>
      /// Each call returns a new, empty ContentView.
      /// </summary>
      public override ContentView Invoke(Unit unitVar)
      {
        return new ContentView();
      }
    }

    [Serializable]
    internal sealed class ContentViewUpdater : OptimizedClosures.FSharpFunc<FSharpValueOption<ViewElement>, ViewElement, ContentView, Unit>
    {
      [DebuggerNonUserCode]
      internal ContentViewUpdater()
      {
      }

      /// <summary>
      /// UpdateContentView receives the optional previous element, the current element and the live
      /// view.
      /// </summary>
      public override Unit Invoke(FSharpValueOption<ViewElement> prev, ViewElement curr, ContentView target)
      {
        ViewBuilders.UpdateContentView(prev, curr, target);
        return null;
      }
    }

    [Serializable]
    internal sealed class ContentViewAttachedPropertyUpdater : OptimizedClosures.FSharpFunc<int, FSharpValueOption<ViewElement>, ViewElement, object, Unit>
    {
      [DebuggerNonUserCode]
      internal ContentViewAttachedPropertyUpdater()
      {
      }

      /// <summary>
      /// Ignores all arguments and returns unit.
      /// </summary>
      public override Unit Invoke(int key, FSharpValueOption<ViewElement> prev, ViewElement curr, object target)
      {
        return null;
      }
    }

    /// <summary>
    /// A sequence that yields the call button items only when the profile does not belong to the
    /// user (model.Flags.IsSelf is false); otherwise it is empty.
    /// </summary>
    [Serializable]
    [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
    [CompilerGenerated]
    [CompilationMapping(SourceConstructFlags.Closure)]
    internal sealed class CallButtonChildren : GeneratedSequenceBase<ViewElement>
    {
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public Model model;
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public FSharpFunc<Message, Unit> dispatch;
      /// <summary>
      /// 0 means not started, 1 means the nested call-button sequence has been handed off, and 2
      /// means finished.
      /// </summary>
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public int StateIndex;
      /// <summary>
      /// Stays null, because this sequence never yields an element of its own.
      /// </summary>
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public ViewElement current;
      public CallButtonChildren(Model model, FSharpFunc<Message, Unit> dispatch, int pc, ViewElement current)
      {
        this.model = model;
        this.dispatch = dispatch;
        this.StateIndex = pc;
        this.current = current;
      }

      /// <summary>
      /// Returning 2 tells the sequence machinery to enumerate next before calling here again, and
      /// returning 0 ends the sequence. When IsSelf is false, the first call moves to state 1 and
      /// hands off CallButtonItems; once those items are exhausted, the second call moves 1 to 2
      /// and returns 0. When IsSelf is true, the first call goes straight to state 2 and returns 0,
      /// so nothing is produced.
      /// </summary>
      public override int GenerateNext(ref IEnumerable<ViewElement> next)
      {
        switch (StateIndex)
        {
          case 1:
            StateIndex = 2;
            break;
          case 2:
            break;
          default:
            if (!model.Flags.IsSelf)
            {
              StateIndex = 1;
              next = CommunicationProfilePage.CallButtonItems(dispatch, (ViewElement)null);
              return 2;
            }
            StateIndex = 2;
            break;
        }

        current = (ViewElement)null;
        return 0;
      }

      public override void Close()
      {
        // Forces the finished state, so any later GenerateNext call ends the sequence at once.
        StateIndex = 2;
      }

      public override bool CheckClose
      {
        get
        {
          // false reports that there is nothing to release when enumeration stops early.
          return false;
        }
      }

      [DebuggerNonUserCode]
      public override ViewElement LastGenerated
      {
        get
        {
          return current;
        }
      }

      [DebuggerNonUserCode]
      public override IEnumerator<ViewElement> GetFreshEnumerator()
      {
        // A new instance at state 0 with the same model and dispatch, so enumerating it again
        // checks IsSelf afresh against that captured model.
        return new CommunicationProfilePage.CallButtonChildren(model, dispatch, 0, (ViewElement)null);
      }
    }

    /// <summary>
    /// Same structure as CallButtonChildren, but it hands off MuteButtonItems, which also takes the
    /// captured notificationsDisabled value.
    /// </summary>
    [Serializable]
    [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
    [CompilerGenerated]
    [CompilationMapping(SourceConstructFlags.Closure)]
    internal sealed class MuteButtonChildren : GeneratedSequenceBase<ViewElement>
    {
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public Model model;
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public FSharpFunc<Message, Unit> dispatch;
      /// <summary>
      /// Fixed at construction and passed unchanged to MuteButtonItems and to every fresh
      /// enumerator.
      /// </summary>
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public bool notificationsDisabled;
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public int StateIndex;
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public ViewElement current;
      public MuteButtonChildren(Model model, FSharpFunc<Message, Unit> dispatch, bool notificationsDisabled, int pc, ViewElement current)
      {
        this.model = model;
        this.dispatch = dispatch;
        this.notificationsDisabled = notificationsDisabled;
        this.StateIndex = pc;
        this.current = current;
      }

      /// <summary>
      /// State 0 with IsSelf false sets state 1 and returns 2 with the mute items in next; the call
      /// after those items are consumed moves to state 2 and returns 0. With IsSelf true, the
      /// sequence ends on the first call.
      /// </summary>
      public override int GenerateNext(ref IEnumerable<ViewElement> next)
      {
        switch (StateIndex)
        {
          case 1:
            StateIndex = 2;
            break;
          case 2:
            break;
          default:
            if (!model.Flags.IsSelf)
            {
              StateIndex = 1;
              next = CommunicationProfilePage.MuteButtonItems(dispatch, notificationsDisabled, (ViewElement)null);
              return 2;
            }
            StateIndex = 2;
            break;
        }

        current = (ViewElement)null;
        return 0;
      }

      public override void Close()
      {
        StateIndex = 2;
      }

      public override bool CheckClose
      {
        get
        {
          return false;
        }
      }

      [DebuggerNonUserCode]
      public override ViewElement LastGenerated
      {
        get
        {
          return current;
        }
      }

      [DebuggerNonUserCode]
      public override IEnumerator<ViewElement> GetFreshEnumerator()
      {
        // Restarts at state 0 and carries the same model, dispatch and notificationsDisabled into
        // the new enumerator.
        return new CommunicationProfilePage.MuteButtonChildren(model, dispatch, notificationsDisabled, 0, (ViewElement)null);
      }
    }

    [Serializable]
    internal sealed class SendMessageAction2 : FSharpFunc<Unit, Unit>
    {
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public FSharpFunc<Message, Unit> dispatch;
      [DebuggerNonUserCode]
      internal SendMessageAction2(FSharpFunc<Message, Unit> dispatch)
      {
        this.dispatch = dispatch;
      }

      /// <summary>
      /// Ignores its unit argument and dispatches Message.SendMessage, returning whatever dispatch
      /// returns.
      /// </summary>
      public override Unit Invoke(Unit unitVar0)
      {
        return dispatch.Invoke(Message.SendMessage);
      }
    }
  }
}
