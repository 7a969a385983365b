/*
 * Supplies the function objects that build and refresh the link page view in the profile menu
 * panel. Factories create fresh Xamarin.Forms controls, and updaters apply the current ViewElement
 * to an existing control given the previous one, mostly by delegating to ViewBuilders. The keyed
 * updaters accept per-key callbacks and do nothing, the URL actions open a captured address
 * through HyperLinkModule.show, and a provider returns a web page's display URL. ImageUpdater adds
 * four extended image attributes on top of the standard image update, diffing each one between the
 * previous and current element. LinkSequence carries the resumable state of a lazily produced
 * sequence of view elements for one web page entry.
 */
using System;
using Fabulous;
using Fabulous.XamarinForms;
using Fabulous.Messenger.ExtendedImage;
using Xamarin.Forms;
using Microsoft.FSharp.Core;
using Microsoft.FSharp.Core.CompilerServices;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Control;
namespace Messenger.CommunicationProfile.Profile
{
  public static partial class CommunicationProfilePage
  {
   public static partial class View
   {
    public static partial class MenuPanel
    {
     public static partial class LinkPage
     {
       internal sealed partial class ImageUpdater : OptimizedClosures.FSharpFunc<FSharpValueOption<ViewElement>, ViewElement, global::Messenger.Xamarin.ExtendedImage.ExtendedImageView, Unit>
       {
        /// <summary>
        /// Runs the standard image update and then four attribute diffs. Each diff follows the same
        /// rule. If the attribute is present in both elements and equal, nothing is written. If it
        /// is present now, its value is written. If it was removed, it is reset to a default. If it
        /// is absent in both, nothing is written. For example, a previous Signature of "a" with no
        /// current Signature sets the Signature property to null.
        /// </summary>
        public override Unit Invoke(FSharpValueOption<ViewElement> prev, ViewElement source, global::Messenger.Xamarin.ExtendedImage.ExtendedImageView target)
        {
          {
            // prev is ValueNone when there is no earlier element, so every previousValue below
            // becomes ValueNone and each attribute present in source is written unconditionally.
            var props = prev;
            var targetViewNode = source;
            { ViewBuilders.UpdateImage(props, targetViewNode, target);
              FSharpList<global::Messenger.Xamarin.ExtendedImage.Transformation> defaultArg = FSharpList<global::Messenger.Xamarin.ExtendedImage.Transformation>.Empty;
              // An empty list is the reset value, so removing the Transformations attribute clears
              // any transformations left on the control instead of keeping stale ones.
              var defaultOption = FSharpOption<FSharpList<global::Messenger.Xamarin.ExtendedImage.Transformation>>.Some(defaultArg);
              var transformationsKey = ExtendedImageExtensions.AttributeKeys.Transformations;
              var previousValue = props.IsSome == true ? props.Value.TryGetAttributeKeyed<FSharpList<global::Messenger.Xamarin.ExtendedImage.Transformation>>(transformationsKey) : FSharpValueOption<FSharpList<global::Messenger.Xamarin.ExtendedImage.Transformation>>.ValueNone;
              var currentValue = targetViewNode.TryGetAttributeKeyed<FSharpList<global::Messenger.Xamarin.ExtendedImage.Transformation>>(transformationsKey);
              // Lists are compared structurally through the generic equality comparer. Two
              // separately built lists with equal elements count as unchanged and cause no
              // SetValue call.
              if ((previousValue.IsSome == true && currentValue.IsSome == true) && previousValue.Value.Equals(currentValue.Value, LanguagePrimitives.GenericEqualityComparer)) { } else if (currentValue.IsNone == true) { if (previousValue.IsNone == false) { var value = Operators.DefaultArg<FSharpList<global::Messenger.Xamarin.ExtendedImage.Transformation>>(defaultOption, null);
                ((global::Xamarin.Forms.BindableObject)target).SetValue(global::Messenger.Xamarin.ExtendedImage.ExtendedImageModule.Transformations, value); } else { } } else { var value = currentValue.Value;
                ((global::Xamarin.Forms.BindableObject)target).SetValue(global::Messenger.Xamarin.ExtendedImage.ExtendedImageModule.Transformations, value); }
              // The reset value for FetchFullImage is a null function, so removing the attribute
              // detaches any previously set fetch callback.
              FSharpOption<Func<int, FSharpAsync<FSharpOption<System.String>>>> defaultOption0 = FSharpOption<Func<int, FSharpAsync<FSharpOption<System.String>>>>.Some(null);
              var fetchFullImageKey = ExtendedImageExtensions.AttributeKeys.FetchFullImage;
              var previousValue0 = props.IsSome == true ? props.Value.TryGetAttributeKeyed<Func<int, FSharpAsync<FSharpOption<System.String>>>>(fetchFullImageKey) : FSharpValueOption<Func<int, FSharpAsync<FSharpOption<System.String>>>>.ValueNone;
              var currentValue0 = targetViewNode.TryGetAttributeKeyed<Func<int, FSharpAsync<FSharpOption<System.String>>>>(fetchFullImageKey);
              // The two function values are compared with F# generic equality, which defers to the
              // delegates' own Equals. A function that does not compare equal to the previous one
              // is written again.
              if ((previousValue0.IsSome == true && currentValue0.IsSome == true) && LanguagePrimitives.HashCompare.GenericEqualityIntrinsic<Func<int, FSharpAsync<FSharpOption<System.String>>>>(previousValue0.Value, currentValue0.Value)) { } else if (currentValue0.IsNone == true) { if (previousValue0.IsNone == false) { var value0 = Operators.DefaultArg<Func<int, FSharpAsync<FSharpOption<System.String>>>>(defaultOption0, null);
                ((global::Xamarin.Forms.BindableObject)target).SetValue(global::Messenger.Xamarin.ExtendedImage.ExtendedImageModule.FetchFullImage, value0); } else { } } else { var value0 = currentValue0.Value;
                ((global::Xamarin.Forms.BindableObject)target).SetValue(global::Messenger.Xamarin.ExtendedImage.ExtendedImageModule.FetchFullImage, value0); }
              var value1 = System.String.Empty;
              // A removed LocalFilePath is reset to String.Empty, not to null.
              FSharpOption<System.String> defaultOption1 = FSharpOption<System.String>.Some(value1);
              var localFilePathKey = ExtendedImageExtensions.AttributeKeys.LocalFilePath;
              var previousValue1 = props.IsSome == true ? props.Value.TryGetAttributeKeyed<System.String>(localFilePathKey) : FSharpValueOption<System.String>.ValueNone;
              var currentValue1 = targetViewNode.TryGetAttributeKeyed<System.String>(localFilePathKey);
              // Strings are compared with the == operator, which is an ordinal value comparison,
              // so only an actual text change triggers a write.
              if ((previousValue1.IsSome == true && currentValue1.IsSome == true) && (previousValue1.Value == currentValue1.Value)) { } else if (currentValue1.IsNone == true) { if (previousValue1.IsNone == false) { var value2 = Operators.DefaultArg<System.String>(defaultOption1, null);
                ((global::Xamarin.Forms.BindableObject)target).SetValue(global::Messenger.Xamarin.ExtendedImage.ExtendedImageModule.LocalFilePath, value2); } else { } } else { var value2 = currentValue1.Value;
                ((global::Xamarin.Forms.BindableObject)target).SetValue(global::Messenger.Xamarin.ExtendedImage.ExtendedImageModule.LocalFilePath, value2); }
              // The same option variable is reused for Signature, but it is reassigned to
              // Some(null) first. This reassignment must stay after the LocalFilePath block, or
              // that block would reset to null instead of an empty string.
              defaultOption1 = FSharpOption<System.String>.Some(null);
              var signatureKey = ExtendedImageExtensions.AttributeKeys.Signature;
              var previousValue2 = props.IsSome == true ? props.Value.TryGetAttributeKeyed<System.String>(signatureKey) : FSharpValueOption<System.String>.ValueNone;
              var currentValue2 = targetViewNode.TryGetAttributeKeyed<System.String>(signatureKey);
              // The early return in the unchanged case yields the same result as the final return.
              // Either way, the Signature diff is the last step.
              if ((previousValue2.IsSome == true && currentValue2.IsSome == true) && (previousValue2.Value == currentValue2.Value)) { return null; } else if (currentValue2.IsNone == true) { if (previousValue2.IsNone == false) { var value3 = Operators.DefaultArg<System.String>(defaultOption1, null);
                ((global::Xamarin.Forms.BindableObject)target).SetValue(global::Messenger.Xamarin.ExtendedImage.ExtendedImageModule.Signature, value3); } else { } } else { var value3 = currentValue2.Value;
                ((global::Xamarin.Forms.BindableObject)target).SetValue(global::Messenger.Xamarin.ExtendedImage.ExtendedImageModule.Signature, value3); }
              // Unit is represented by null, so every updater in this class family returns null
              // after doing its work.
              return null; }
          } } }

       /// <summary>
       /// Receives a key, the previous element, the current element and the target, and ignores all
       /// of them. The generic target type lets it stand in for any control type.
       /// </summary>
       [Serializable]
       internal sealed class KeyedGenericNoOpUpdater<TTarget> : OptimizedClosures.FSharpFunc<int, FSharpValueOption<ViewElement>, ViewElement, TTarget, Unit>
       {
        public override Unit Invoke(int key, FSharpValueOption<ViewElement> prev, ViewElement curr, TTarget target)
        {
          {
            // The target is only boxed into a local that is never read, so the call has no effect.
            object target_ = target;
            return null; }
        } }
       [Serializable]
       internal sealed class KeyedGenericNoOpUpdater2<TTarget> : OptimizedClosures.FSharpFunc<int, FSharpValueOption<ViewElement>, ViewElement, TTarget, Unit>
       {
        /// <summary>
        /// Same as the first generic no-op updater: no state is changed, and null is returned as
        /// Unit.
        /// </summary>
        public override Unit Invoke(int key, FSharpValueOption<ViewElement> prev, ViewElement curr, TTarget target)
        {
          {
            object target_ = target;
            return null; }
        } }
       /// <summary>
       /// Yields the captured web page's DisplayUrl on demand, so the display value is read at
       /// invocation time rather than when the provider is built.
       /// </summary>
       [Serializable]
       internal sealed class DisplayUrlProvider : FSharpFunc<Unit, FSharpOption<System.String>>
       {
        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        public MtProto.Api.Scheme.Common.WebPageEntry webPage;
        internal DisplayUrlProvider(MtProto.Api.Scheme.Common.WebPageEntry webPage) { this.webPage = webPage; }
        public override FSharpOption<System.String> Invoke(Unit unitVar0)
        {
          // The value is always wrapped in Some, so a null DisplayUrl becomes Some(null) rather
          // than None.
          return FSharpOption<System.String>.Some(webPage.DisplayUrl); } }
       [Serializable]
       internal sealed class LabelFactory : FSharpFunc<Unit, global::Xamarin.Forms.Label>
       {
        /// <summary>
        /// Each call creates a new, unconfigured Label; its properties are set afterwards by the
        /// matching updater.
        /// </summary>
        public override global::Xamarin.Forms.Label Invoke(Unit unitVar) { return new global::Xamarin.Forms.Label(); } }
       [Serializable]
       internal sealed class LabelUpdater : OptimizedClosures.FSharpFunc<FSharpValueOption<ViewElement>, ViewElement, global::Xamarin.Forms.Label, Unit>
       {
        /// <summary>
        /// Applies the differences between prev and curr to the existing Label through
        /// ViewBuilders.UpdateLabel.
        /// </summary>
        public override Unit Invoke(FSharpValueOption<ViewElement> prev, ViewElement curr, global::Xamarin.Forms.Label target) { ViewBuilders.UpdateLabel(prev, curr, target); return null; } }
       [Serializable]
       internal sealed class KeyedObjectNoOpUpdater : OptimizedClosures.FSharpFunc<int, FSharpValueOption<ViewElement>, ViewElement, object, Unit>
       {
        /// <summary>
        /// The keyed callback for labels is accepted and ignored.
        /// </summary>
        public override Unit Invoke(int key, FSharpValueOption<ViewElement> prev, ViewElement curr, object target) { return null; } }
       [Serializable]
       internal sealed class OpenUrlAction : FSharpFunc<Unit, Unit>
       {
        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        public System.String url;
        internal OpenUrlAction(System.String url) { this.url = url; }
        public override Unit Invoke(Unit unitVar)
        {
          // The unit argument is passed through to HyperLinkModule.show together with the URL.
          HyperLinkModule.show(url, unitVar); return null; } }
       [Serializable]
       internal sealed class FormattedStringFactory : FSharpFunc<Unit, global::Xamarin.Forms.FormattedString>
       {
        /// <summary>
        /// Creates an empty FormattedString; its spans are filled in by the matching updater.
        /// </summary>
        public override global::Xamarin.Forms.FormattedString Invoke(Unit unitVar) { return new global::Xamarin.Forms.FormattedString(); } }
       [Serializable]
       internal sealed class FormattedStringUpdater : OptimizedClosures.FSharpFunc<FSharpValueOption<ViewElement>, ViewElement, global::Xamarin.Forms.FormattedString, Unit>
       {
        /// <summary>
        /// Diffs prev against curr onto the existing FormattedString through
        /// ViewBuilders.UpdateFormattedString.
        /// </summary>
        public override Unit Invoke(FSharpValueOption<ViewElement> prev, ViewElement curr, global::Xamarin.Forms.FormattedString target) { ViewBuilders.UpdateFormattedString(prev, curr, target); return null; } }
       [Serializable]
       internal sealed class KeyedObjectNoOpUpdater2 : OptimizedClosures.FSharpFunc<int, FSharpValueOption<ViewElement>, ViewElement, object, Unit>
       {
        /// <summary>
        /// The keyed callback for the formatted string is accepted and ignored.
        /// </summary>
        public override Unit Invoke(int key, FSharpValueOption<ViewElement> prev, ViewElement curr, object target) { return null; } }
       [Serializable]
       internal sealed class OpenUrlAction2 : FSharpFunc<Unit, Unit>
       {
        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        public System.String url;
        internal OpenUrlAction2(System.String url) { this.url = url; }
        public override Unit Invoke(Unit unitVar)
        {
          HyperLinkModule.show(url, unitVar); return null; } }
       [Serializable]
       internal sealed class TapGestureRecognizerFactory : FSharpFunc<Unit, global::Xamarin.Forms.TapGestureRecognizer>
       {
        /// <summary>
        /// Creates a new TapGestureRecognizer, which the matching updater then configures from the
        /// current element.
        /// </summary>
        public override global::Xamarin.Forms.TapGestureRecognizer Invoke(Unit unitVar) { return new global::Xamarin.Forms.TapGestureRecognizer(); } }
       [Serializable]
       internal sealed class TapGestureRecognizerUpdater : OptimizedClosures.FSharpFunc<FSharpValueOption<ViewElement>, ViewElement, global::Xamarin.Forms.TapGestureRecognizer, Unit>
       {
        /// <summary>
        /// Applies recognizer changes between prev and curr through
        /// ViewBuilders.UpdateTapGestureRecognizer.
        /// </summary>
        public override Unit Invoke(FSharpValueOption<ViewElement> prev, ViewElement curr, global::Xamarin.Forms.TapGestureRecognizer target) { ViewBuilders.UpdateTapGestureRecognizer(prev, curr, target); return null; } }
       [Serializable]
       internal sealed class KeyedObjectNoOpUpdater3 : OptimizedClosures.FSharpFunc<int, FSharpValueOption<ViewElement>, ViewElement, object, Unit>
       {
        /// <summary>
        /// The keyed callback for the tap recognizer is accepted and ignored.
        /// </summary>
        public override Unit Invoke(int key, FSharpValueOption<ViewElement> prev, ViewElement curr, object target) { return null; } }
       [Serializable]
       internal sealed class LabelFactory2 : FSharpFunc<Unit, global::Xamarin.Forms.Label>
       {
        /// <summary>
        /// A second Label factory, independent of LabelFactory, that also returns a fresh,
        /// unconfigured Label per call.
        /// </summary>
        public override global::Xamarin.Forms.Label Invoke(Unit unitVar) { return new global::Xamarin.Forms.Label(); } }
       [Serializable]
       internal sealed class LabelUpdater2 : OptimizedClosures.FSharpFunc<FSharpValueOption<ViewElement>, ViewElement, global::Xamarin.Forms.Label, Unit>
       {
        /// <summary>
        /// Applies changes to the second label through the same ViewBuilders.UpdateLabel routine.
        /// </summary>
        public override Unit Invoke(FSharpValueOption<ViewElement> prev, ViewElement curr, global::Xamarin.Forms.Label target) { ViewBuilders.UpdateLabel(prev, curr, target); return null; } }
       [Serializable]
       internal sealed class KeyedObjectNoOpUpdater4 : OptimizedClosures.FSharpFunc<int, FSharpValueOption<ViewElement>, ViewElement, object, Unit>
       {
        /// <summary>
        /// The keyed callback for the second label is accepted and ignored.
        /// </summary>
        public override Unit Invoke(int key, FSharpValueOption<ViewElement> prev, ViewElement curr, object target) { return null; } }
       [Serializable]
       internal sealed class BoxViewFactory : FSharpFunc<Unit, global::Xamarin.Forms.BoxView>
       {
        /// <summary>
        /// Creates a new BoxView, which the matching updater then sizes and colours from the
        /// current element.
        /// </summary>
        public override global::Xamarin.Forms.BoxView Invoke(Unit unitVar) { return new global::Xamarin.Forms.BoxView(); } }
       [Serializable]
       internal sealed class BoxViewUpdater : OptimizedClosures.FSharpFunc<FSharpValueOption<ViewElement>, ViewElement, global::Xamarin.Forms.BoxView, Unit>
       {
        /// <summary>
        /// Applies BoxView changes between prev and curr through ViewBuilders.UpdateBoxView.
        /// </summary>
        public override Unit Invoke(FSharpValueOption<ViewElement> prev, ViewElement curr, global::Xamarin.Forms.BoxView target) { ViewBuilders.UpdateBoxView(prev, curr, target); return null; } }
       [Serializable]
       internal sealed class KeyedObjectNoOpUpdater5 : OptimizedClosures.FSharpFunc<int, FSharpValueOption<ViewElement>, ViewElement, object, Unit>
       {
        /// <summary>
        /// The keyed callback for the BoxView is accepted and ignored.
        /// </summary>
        public override Unit Invoke(int key, FSharpValueOption<ViewElement> prev, ViewElement curr, object target) { return null; } }
       [Serializable]
       [CompilationMapping(SourceConstructFlags.Closure)]
       internal sealed partial class LinkSequence : GeneratedSequenceBase<ViewElement>
       {
        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        public MtProto.Api.Scheme.Common.WebPageEntry _arg1_2;
        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        public System.Collections.Generic.IEnumerator<ViewElement> @enum;
        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        public int ProgramCounter;
        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        public ViewElement current;
        /// <summary>
        /// Stores all four pieces of state as given. A new enumeration is expected to start from
        /// the program counter and current element passed in here.
        /// </summary>
        public LinkSequence(MtProto.Api.Scheme.Common.WebPageEntry _arg1_2, System.Collections.Generic.IEnumerator<ViewElement> @enum, int programCounter, ViewElement current) { this._arg1_2 = _arg1_2;
        this.@enum = @enum;
        this.ProgramCounter = programCounter;
        this.current = current; } }
     }
    }
   }
  }
}
