/*
 * Supplies the function objects that the create-channel page's view code passes to Fabulous to
 * build and refresh its Xamarin.Forms controls. These controls are tap recognizers, labels,
 * content views, a stack layout, a grid, a box view and an activity indicator. Most controls get a
 * factory that returns a new, empty instance and an updater that sends the previous view element,
 * the current one and the live control to the matching ViewBuilders.UpdateX call. Int-keyed
 * handlers sit beside them, and every one except the grid's ignores its arguments. One handler
 * dispatches a step change from a captured model, and a lazy sequence yields the channel link's
 * elements only once the link is created.
 */
using System;
using Fabulous;
using Fabulous.XamarinForms;
using Microsoft.FSharp.Core;
using Xamarin.Forms;

namespace Messenger
{
  public static partial class CreateChannelPage
  {
    /// <summary>
    /// Refreshes an existing ContentView. Here prev is the element the control was last built from,
    /// if there was one, and curr is the element it must now match; ViewBuilders.UpdateContentView
    /// applies the difference to target. Returning null is how F# represents the unit result, as in
    /// every Invoke here that returns Unit.
    /// </summary>
    [global::System.Serializable()]
    internal sealed class ContentViewUpdater : OptimizedClosures.FSharpFunc<FSharpValueOption<ViewElement>, ViewElement, ContentView, Unit>
    {
      internal ContentViewUpdater() {}
      public override Unit Invoke(FSharpValueOption<ViewElement> prev, ViewElement curr, ContentView target)
      {
        ViewBuilders.UpdateContentView(prev, curr, target); return null;
      }
    }
    /// <summary>
    /// Fills the int-keyed handler position for a content view but uses none of its arguments, so
    /// no extra work is done on the target for any key.
    /// </summary>
    [global::System.Serializable()]
    internal sealed class ContentViewCreatedHandler : OptimizedClosures.FSharpFunc<int, FSharpValueOption<ViewElement>, ViewElement, object, Unit>
    {
      internal ContentViewCreatedHandler() {}
      public override Unit Invoke(int key, FSharpValueOption<ViewElement> prev, ViewElement curr, object target)
      {
        return null;
      }
    }
    /// <summary>
    /// Binds one model and one dispatch function into an action that takes only unit, so the tap
    /// that fires it needs to pass nothing else.
    /// </summary>
    [global::System.Serializable()]
    internal sealed class CommandHandlerWithModel : FSharpFunc<Unit, Unit>
    {
      /// <summary>
      /// Read when the action runs, not when it is built; the constructor sets it once and nothing
      /// here changes it afterwards.
      /// </summary>
      public CreateChannelPage.Model model;
      /// <summary>
      /// Called once per invocation with a ChangeStep message, and its unit result is passed
      /// straight back as the handler's own result.
      /// </summary>
      public FSharpFunc<CreateChannelPage.Message, Unit> dispatch;
      internal CommandHandlerWithModel(CreateChannelPage.Model model, FSharpFunc<CreateChannelPage.Message, Unit> dispatch) : base()
      {
        this.model = model;
        this.dispatch = dispatch;
      }
      public override Unit Invoke(Unit unitVar0)
      {
        // A tap always moves to the ManageChannel step with model.CreatedChannel as it was when this view
        // was built. If the model changes without a re-render, the old value is still sent.
        return (dispatch.Invoke((CreateChannelPage.Message.NewChangeStep(CreateChannelPage.Steps.NewManageChannel((model).CreatedChannel)))));
      }
    }
    /// <summary>
    /// Makes a TapGestureRecognizer with default settings; this factory sets nothing else on it.
    /// </summary>
    [global::System.Serializable()]
    internal sealed class CopyTapRecognizerFactory : FSharpFunc<Unit, TapGestureRecognizer>
    {
      internal CopyTapRecognizerFactory() {}
      public override TapGestureRecognizer Invoke(Unit unitVar)
      {
        return new TapGestureRecognizer();
      }
    }
    /// <summary>
    /// Keeps the recognizer in step with the current element by giving prev, curr and the
    /// recognizer to ViewBuilders.UpdateTapGestureRecognizer.
    /// </summary>
    [global::System.Serializable()]
    internal sealed class CopyTapRecognizerUpdater : OptimizedClosures.FSharpFunc<FSharpValueOption<ViewElement>, ViewElement, TapGestureRecognizer, Unit>
    {
      internal CopyTapRecognizerUpdater() {}
      public override Unit Invoke(FSharpValueOption<ViewElement> prev, ViewElement curr, TapGestureRecognizer target)
      {
        ViewBuilders.UpdateTapGestureRecognizer(prev, curr, target); return null;
      }
    }
    /// <summary>
    /// Does nothing for the tap recognizer's int-keyed step, whatever key or elements it receives.
    /// </summary>
    [global::System.Serializable()]
    internal sealed class CopyTapRecognizerCreatedHandler : OptimizedClosures.FSharpFunc<int, FSharpValueOption<ViewElement>, ViewElement, object, Unit>
    {
      internal CopyTapRecognizerCreatedHandler() {}
      public override Unit Invoke(int key, FSharpValueOption<ViewElement> prev, ViewElement curr, object target)
      {
        return null;
      }
    }
    /// <summary>
    /// Wraps a plain number as a Fabulous FontSize value, with no rounding and no range check. For
    /// example, 14.0 becomes Size 14.0, and 0 or a negative number passes through unchanged.
    /// </summary>
    [global::System.Serializable()]
    internal sealed class CopyFontSizeMapper : FSharpFunc<double, InputTypes.FontSize.Value>
    {
      internal CopyFontSizeMapper() {}
      public override InputTypes.FontSize.Value Invoke(double value)
      {
        return Fabulous.XamarinForms.InputTypes.FontSize.Value.NewSize(value);
      }
    }
    /// <summary>
    /// Makes an empty Label; text and styling are not set here.
    /// </summary>
    [global::System.Serializable()]
    internal sealed class ChannelTypeLabelFactory : FSharpFunc<Unit, Label>
    {
      internal ChannelTypeLabelFactory() {}
      public override Label Invoke(Unit unitVar)
      {
        return new Label();
      }
    }
    /// <summary>
    /// Sends the label's previous and current elements to ViewBuilders.UpdateLabel, which updates
    /// the live Label in place.
    /// </summary>
    [global::System.Serializable()]
    internal sealed class ChannelTypeLabelUpdater : OptimizedClosures.FSharpFunc<FSharpValueOption<ViewElement>, ViewElement, Label, Unit>
    {
      internal ChannelTypeLabelUpdater() {}
      public override Unit Invoke(FSharpValueOption<ViewElement> prev, ViewElement curr, Label target)
      {
        ViewBuilders.UpdateLabel(prev, curr, target); return null;
      }
    }
    /// <summary>
    /// Does nothing for any key, so this label gets no per-key update.
    /// </summary>
    [global::System.Serializable()]
    internal sealed class ChannelTypeLabelCreatedHandler : OptimizedClosures.FSharpFunc<int, FSharpValueOption<ViewElement>, ViewElement, object, Unit>
    {
      internal ChannelTypeLabelCreatedHandler() {}
      public override Unit Invoke(int key, FSharpValueOption<ViewElement> prev, ViewElement curr, object target)
      {
        return null;
      }
    }
    /// <summary>
    /// Receives the newly made control as an untyped object and casts it to ContentView. Anything
    /// else passed in throws InvalidCastException. On the cast view it sets the iOS-specific
    /// CanBecomeFirstResponder flag to true.
    /// </summary>
    [global::System.Serializable()]
    internal sealed class ChannelTypeLabelCreatedCallback : FSharpFunc<object, Unit>
    {
      internal ChannelTypeLabelCreatedCallback() {}
      public override Unit Invoke(object target)
      {
        global::Xamarin.Forms.PlatformConfiguration.iOSSpecific.VisualElement.SetCanBecomeFirstResponder((ContentView)target, true); return null;
      }
    }
    /// <summary>
    /// Makes an empty ContentView; its content comes from whatever update runs on it later.
    /// </summary>
    [global::System.Serializable()]
    internal sealed class ChannelTypeContentViewFactory : FSharpFunc<Unit, ContentView>
    {
      internal ChannelTypeContentViewFactory() {}
      public override ContentView Invoke(Unit unitVar)
      {
        return new ContentView();
      }
    }
    /// <summary>
    /// Updates the ContentView through ViewBuilders.UpdateContentView, the same call
    /// ContentViewUpdater makes.
    /// </summary>
    [global::System.Serializable()]
    internal sealed class ChannelTypeContentViewUpdater : OptimizedClosures.FSharpFunc<FSharpValueOption<ViewElement>, ViewElement, ContentView, Unit>
    {
      internal ChannelTypeContentViewUpdater() {}
      public override Unit Invoke(FSharpValueOption<ViewElement> prev, ViewElement curr, ContentView target)
      {
        ViewBuilders.UpdateContentView(prev, curr, target); return null;
      }
    }
    /// <summary>
    /// Does nothing for this content view, whatever arguments it gets.
    /// </summary>
    [global::System.Serializable()]
    internal sealed class ChannelTypeContentViewCreatedHandler : OptimizedClosures.FSharpFunc<int, FSharpValueOption<ViewElement>, ViewElement, object, Unit>
    {
      internal ChannelTypeContentViewCreatedHandler() {}
      public override Unit Invoke(int key, FSharpValueOption<ViewElement> prev, ViewElement curr, object target)
      {
        return null;
      }
    }
    /// <summary>
    /// Makes a fresh, empty Label each time it runs, so no instance is shared between renders.
    /// </summary>
    [global::System.Serializable()]
    internal sealed class ChannelTypeTextLabelFactory : FSharpFunc<Unit, Label>
    {
      internal ChannelTypeTextLabelFactory() {}
      public override Label Invoke(Unit unitVar)
      {
        return new Label();
      }
    }
    /// <summary>
    /// Uses ViewBuilders.UpdateLabel to apply only what differs between prev and curr to the target
    /// label.
    /// </summary>
    [global::System.Serializable()]
    internal sealed class ChannelTypeTextLabelUpdater : OptimizedClosures.FSharpFunc<FSharpValueOption<ViewElement>, ViewElement, Label, Unit>
    {
      internal ChannelTypeTextLabelUpdater() {}
      public override Unit Invoke(FSharpValueOption<ViewElement> prev, ViewElement curr, Label target)
      {
        ViewBuilders.UpdateLabel(prev, curr, target); return null;
      }
    }
    /// <summary>
    /// Takes no action on any input.
    /// </summary>
    [global::System.Serializable()]
    internal sealed class ChannelTypeTextLabelCreatedHandler : OptimizedClosures.FSharpFunc<int, FSharpValueOption<ViewElement>, ViewElement, object, Unit>
    {
      internal ChannelTypeTextLabelCreatedHandler() {}
      public override Unit Invoke(int key, FSharpValueOption<ViewElement> prev, ViewElement curr, object target)
      {
        return null;
      }
    }
    /// <summary>
    /// Makes an empty StackLayout; its children are not added here.
    /// </summary>
    [global::System.Serializable()]
    internal sealed class ChannelTypeStackFactory : FSharpFunc<Unit, StackLayout>
    {
      internal ChannelTypeStackFactory() {}
      public override StackLayout Invoke(Unit unitVar)
      {
        return new StackLayout();
      }
    }
    /// <summary>
    /// Sends the stack's old and new elements and the live layout to
    /// ViewBuilders.UpdateStackLayout.
    /// </summary>
    [global::System.Serializable()]
    internal sealed class ChannelTypeStackUpdater : OptimizedClosures.FSharpFunc<FSharpValueOption<ViewElement>, ViewElement, StackLayout, Unit>
    {
      internal ChannelTypeStackUpdater() {}
      public override Unit Invoke(FSharpValueOption<ViewElement> prev, ViewElement curr, StackLayout target)
      {
        ViewBuilders.UpdateStackLayout(prev, curr, target); return null;
      }
    }
    /// <summary>
    /// Does nothing for the stack layout for any key.
    /// </summary>
    [global::System.Serializable()]
    internal sealed class ChannelTypeStackCreatedHandler : OptimizedClosures.FSharpFunc<int, FSharpValueOption<ViewElement>, ViewElement, object, Unit>
    {
      internal ChannelTypeStackCreatedHandler() {}
      public override Unit Invoke(int key, FSharpValueOption<ViewElement> prev, ViewElement curr, object target)
      {
        return null;
      }
    }
    /// <summary>
    /// Makes a new Label with default properties.
    /// </summary>
    [global::System.Serializable()]
    internal sealed class LabelFactory3 : FSharpFunc<Unit, Label>
    {
      internal LabelFactory3() {}
      public override Label Invoke(Unit unitVar)
      {
        return new Label();
      }
    }
    /// <summary>
    /// Updates the label by calling ViewBuilders.UpdateLabel with both elements and the target.
    /// </summary>
    [global::System.Serializable()]
    internal sealed class LabelUpdater3 : OptimizedClosures.FSharpFunc<FSharpValueOption<ViewElement>, ViewElement, Label, Unit>
    {
      internal LabelUpdater3() {}
      public override Unit Invoke(FSharpValueOption<ViewElement> prev, ViewElement curr, Label target)
      {
        ViewBuilders.UpdateLabel(prev, curr, target); return null;
      }
    }
    /// <summary>
    /// Ignores the key, both elements and the target, and only returns unit.
    /// </summary>
    [global::System.Serializable()]
    internal sealed class ObjectKeyedNoOpUpdater7 : OptimizedClosures.FSharpFunc<int, FSharpValueOption<ViewElement>, ViewElement, object, Unit>
    {
      internal ObjectKeyedNoOpUpdater7() {}
      public override Unit Invoke(int key, FSharpValueOption<ViewElement> prev, ViewElement curr, object target)
      {
        return null;
      }
    }
    /// <summary>
    /// Makes a fresh Label on each call.
    /// </summary>
    [global::System.Serializable()]
    internal sealed class ChannelLinkLabelFactory : FSharpFunc<Unit, Label>
    {
      internal ChannelLinkLabelFactory() {}
      public override Label Invoke(Unit unitVar)
      {
        return new Label();
      }
    }
    /// <summary>
    /// Keeps this label in line with its element through ViewBuilders.UpdateLabel.
    /// </summary>
    [global::System.Serializable()]
    internal sealed class ChannelLinkLabelUpdater : OptimizedClosures.FSharpFunc<FSharpValueOption<ViewElement>, ViewElement, Label, Unit>
    {
      internal ChannelLinkLabelUpdater() {}
      public override Unit Invoke(FSharpValueOption<ViewElement> prev, ViewElement curr, Label target)
      {
        ViewBuilders.UpdateLabel(prev, curr, target); return null;
      }
    }
    /// <summary>
    /// Performs no work for any key.
    /// </summary>
    [global::System.Serializable()]
    internal sealed class ChannelLinkLabelCreatedHandler : OptimizedClosures.FSharpFunc<int, FSharpValueOption<ViewElement>, ViewElement, object, Unit>
    {
      internal ChannelLinkLabelCreatedHandler() {}
      public override Unit Invoke(int key, FSharpValueOption<ViewElement> prev, ViewElement curr, object target)
      {
        return null;
      }
    }
    /// <summary>
    /// Makes a new Label with nothing set on it.
    /// </summary>
    [global::System.Serializable()]
    internal sealed class CopyLinkLabelFactory : FSharpFunc<Unit, Label>
    {
      internal CopyLinkLabelFactory() {}
      public override Label Invoke(Unit unitVar)
      {
        return new Label();
      }
    }
    /// <summary>
    /// Applies the change from prev to curr on the label through ViewBuilders.UpdateLabel.
    /// </summary>
    [global::System.Serializable()]
    internal sealed class CopyLinkLabelUpdater : OptimizedClosures.FSharpFunc<FSharpValueOption<ViewElement>, ViewElement, Label, Unit>
    {
      internal CopyLinkLabelUpdater() {}
      public override Unit Invoke(FSharpValueOption<ViewElement> prev, ViewElement curr, Label target)
      {
        ViewBuilders.UpdateLabel(prev, curr, target); return null;
      }
    }
    /// <summary>
    /// Leaves the target untouched for every key.
    /// </summary>
    [global::System.Serializable()]
    internal sealed class CopyLinkLabelCreatedHandler : OptimizedClosures.FSharpFunc<int, FSharpValueOption<ViewElement>, ViewElement, object, Unit>
    {
      internal CopyLinkLabelCreatedHandler() {}
      public override Unit Invoke(int key, FSharpValueOption<ViewElement> prev, ViewElement curr, object target)
      {
        return null;
      }
    }
    /// <summary>
    /// This is a lazy sequence of the link's view elements. It is empty unless link.IsCreated is true,
    /// and nothing is built until it is enumerated.
    /// </summary>
    [global::System.Runtime.CompilerServices.SpecialName()][global::System.Serializable()][global::System.Runtime.InteropServices.StructLayout(global::System.Runtime.InteropServices.LayoutKind.Auto, CharSet = global::System.Runtime.InteropServices.CharSet.Auto)][global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Closure)]
    internal sealed class ChannelLinkSequence : global::Microsoft.FSharp.Core.CompilerServices.GeneratedSequenceBase<ViewElement>
    {
      /// <summary>
      /// This link's IsCreated flag decides, on each fresh enumeration, whether anything is yielded
      /// at all.
      /// </summary>
      public CreateChannelPage.Link link;
      /// <summary>
      /// State 0 means not yet started. State 1 means the link's elements have been handed out as a
      /// nested sequence. State 2 means the sequence is finished.
      /// </summary>
      [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
      public int State;
      /// <summary>
      /// This field is only ever set to null, because the elements are yielded as one nested
      /// sequence rather than one at a time.
      /// </summary>
      [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
      public ViewElement current;
      public ChannelLinkSequence(CreateChannelPage.Link link, int state, ViewElement current) : base()
      {
        this.link = link;
        this.State = state;
        this.current = current;
      }
      /// <summary>
      /// Returns 0 to end the sequence, or 2 to have the caller walk the sequence placed in next
      /// and then call again. For a created link, the first call sets State to 1, stores the output
      /// of CreateLinkTapElements in next and returns 2. Once those elements are walked, the second
      /// call sees State 1, falls through, sets State to 2 and returns 0.
      /// </summary>
      public override int GenerateNext(ref global::System.Collections.Generic.IEnumerable<ViewElement> next)
      {
        switch (State)
        {
          // States 1 and 2 both skip to the end, so any call after the nested elements, or after
          // Close, returns 0 at once.
          case 1:
          case 2:
            break;
          default:
            // This is the only branch that produces anything. When link.IsCreated is false, the first
            // call ends the sequence with nothing yielded.
            if (link.IsCreated)
            {
              State = 1;
              next = CreateChannelPage.CreateLinkTapElements(link, null);
              return 2;
            }
            break;
        }
        // Marks the sequence finished, so a repeated call stays at state 2 and keeps returning 0.
        State = 2;
        current = null;
        return 0;
      }
      /// <summary>
      /// Moves State to 2 so that any later GenerateNext call ends immediately without yielding.
      /// </summary>
      public override void Close()
      {
        State = 2;
      }
      /// <summary>
      /// Reports that Close need not run when enumeration stops early. Close does nothing here
      /// except set State to 2.
      /// </summary>
      public override bool CheckClose
      {
        get { return false; }
      }
      [global::System.Diagnostics.DebuggerNonUserCode()]
      public override ViewElement LastGenerated
      {
        get { return this.current; }
      }
      [global::System.Diagnostics.DebuggerNonUserCode()]
      public override global::System.Collections.Generic.IEnumerator<ViewElement> GetFreshEnumerator()
      {
        // Every enumeration starts again from state 0 with the same link. This re-checks link.IsCreated
        // and rebuilds the elements each time the sequence is walked.
        return new CreateChannelPage.ChannelLinkSequence(link, 0, null);
      }
    }
    /// <summary>
    /// Makes a default Label, as the other label factories do.
    /// </summary>
    [global::System.Serializable()]
    internal sealed class LabelFactory6 : FSharpFunc<Unit, Label>
    {
      internal LabelFactory6() {}
      public override Label Invoke(Unit unitVar)
      {
        return new Label();
      }
    }
    /// <summary>
    /// Updates the target label through ViewBuilders.UpdateLabel from prev and curr.
    /// </summary>
    [global::System.Serializable()]
    internal sealed class LabelUpdater6 : OptimizedClosures.FSharpFunc<FSharpValueOption<ViewElement>, ViewElement, Label, Unit>
    {
      internal LabelUpdater6() {}
      public override Unit Invoke(FSharpValueOption<ViewElement> prev, ViewElement curr, Label target)
      {
        ViewBuilders.UpdateLabel(prev, curr, target); return null;
      }
    }
    /// <summary>
    /// Does nothing with its key, elements or target.
    /// </summary>
    [global::System.Serializable()]
    internal sealed class ObjectKeyedNoOpUpdater10 : OptimizedClosures.FSharpFunc<int, FSharpValueOption<ViewElement>, ViewElement, object, Unit>
    {
      internal ObjectKeyedNoOpUpdater10() {}
      public override Unit Invoke(int key, FSharpValueOption<ViewElement> prev, ViewElement curr, object target)
      {
        return null;
      }
    }
    /// <summary>
    /// Makes an empty Grid, with no rows, columns or children set by this factory.
    /// </summary>
    [global::System.Serializable()]
    internal sealed class GridFactory : FSharpFunc<Unit, Grid>
    {
      internal GridFactory() {}
      public override Grid Invoke(Unit unitVar)
      {
        return new Grid();
      }
    }
    /// <summary>
    /// Brings the live Grid in line with the current element through ViewBuilders.UpdateGrid.
    /// </summary>
    [global::System.Serializable()]
    internal sealed class GridUpdater : OptimizedClosures.FSharpFunc<FSharpValueOption<ViewElement>, ViewElement, Grid, Unit>
    {
      internal GridUpdater() {}
      public override Unit Invoke(FSharpValueOption<ViewElement> prev, ViewElement curr, Grid target)
      {
        ViewBuilders.UpdateGrid(prev, curr, target); return null;
      }
    }
    /// <summary>
    /// Unlike the no-op int-keyed handlers, this one passes key, both elements and the untyped
    /// target on to ViewBuilders.UpdateGridAttachedProperties. In this way the key reaches the
    /// grid-specific update instead of being dropped.
    /// </summary>
    [global::System.Serializable()]
    internal sealed class GridAttachedPropertiesUpdater : OptimizedClosures.FSharpFunc<int, FSharpValueOption<ViewElement>, ViewElement, object, Unit>
    {
      internal GridAttachedPropertiesUpdater() {}
      public override Unit Invoke(int key, FSharpValueOption<ViewElement> prev, ViewElement curr, object target)
      {
        ViewBuilders.UpdateGridAttachedProperties(key, prev, curr, target); return null;
      }
    }
    /// <summary>
    /// Makes a new BoxView with default settings.
    /// </summary>
    [global::System.Serializable()]
    internal sealed class BoxViewFactory : FSharpFunc<Unit, BoxView>
    {
      internal BoxViewFactory() {}
      public override BoxView Invoke(Unit unitVar)
      {
        return new BoxView();
      }
    }
    /// <summary>
    /// Applies the box view's element changes through ViewBuilders.UpdateBoxView.
    /// </summary>
    [global::System.Serializable()]
    internal sealed class BoxViewUpdater : OptimizedClosures.FSharpFunc<FSharpValueOption<ViewElement>, ViewElement, BoxView, Unit>
    {
      internal BoxViewUpdater() {}
      public override Unit Invoke(FSharpValueOption<ViewElement> prev, ViewElement curr, BoxView target)
      {
        ViewBuilders.UpdateBoxView(prev, curr, target); return null;
      }
    }
    /// <summary>
    /// Performs no work for the box view for any key.
    /// </summary>
    [global::System.Serializable()]
    internal sealed class ObjectKeyedNoOpUpdater11 : OptimizedClosures.FSharpFunc<int, FSharpValueOption<ViewElement>, ViewElement, object, Unit>
    {
      internal ObjectKeyedNoOpUpdater11() {}
      public override Unit Invoke(int key, FSharpValueOption<ViewElement> prev, ViewElement curr, object target)
      {
        return null;
      }
    }
    /// <summary>
    /// Makes a new ActivityIndicator; whether it runs is not set here.
    /// </summary>
    [global::System.Serializable()]
    internal sealed class ActivityIndicatorFactory : FSharpFunc<Unit, ActivityIndicator>
    {
      internal ActivityIndicatorFactory() {}
      public override ActivityIndicator Invoke(Unit unitVar)
      {
        return new ActivityIndicator();
      }
    }
    /// <summary>
    /// Updates the indicator from prev and curr through ViewBuilders.UpdateActivityIndicator.
    /// </summary>
    [global::System.Serializable()]
    internal sealed class ActivityIndicatorUpdater : OptimizedClosures.FSharpFunc<FSharpValueOption<ViewElement>, ViewElement, ActivityIndicator, Unit>
    {
      internal ActivityIndicatorUpdater() {}
      public override Unit Invoke(FSharpValueOption<ViewElement> prev, ViewElement curr, ActivityIndicator target)
      {
        ViewBuilders.UpdateActivityIndicator(prev, curr, target); return null;
      }
    }
    /// <summary>
    /// Ignores every argument and leaves the indicator unchanged, returning unit.
    /// </summary>
    [global::System.Serializable()]
    internal sealed class LoadingIndicatorCreatedHandler : OptimizedClosures.FSharpFunc<int, FSharpValueOption<ViewElement>, ViewElement, object, Unit>
    {
      internal LoadingIndicatorCreatedHandler() {}
      public override Unit Invoke(int key, FSharpValueOption<ViewElement> prev, ViewElement curr, object target)
      {
        return null;
      }
    }
  }
}
