/*
 * Extends the label renderer so a progress label's text follows an observable. Once a native
 * TextView exists, subscribe attaches a handler to the element's ValueChanged stream, first
 * disposing any earlier subscription. It re-subscribes on element change and whenever the
 * ValueChanged property itself is replaced. The subscription is released on dispose.
 */
#nullable disable
namespace Messenger.Android.Xamarin.Renderers
{
  using System;
  using System.ComponentModel;
  using global::Android.Content;
  using global::Android.Widget;
  using static Messenger.Xamarin.ProgressLabel;
  using Microsoft.FSharp.Control;
  using Microsoft.FSharp.Core;
  using ProgressLabel = global::Messenger.Xamarin.ProgressLabel.ProgressLabelView;
  using global::Xamarin.Forms.Platform.Android;

  [Serializable]
  public class ProgressLabelRenderer : LabelRenderer
  {
    /// <summary>
    /// The current ValueChanged subscription, or null until subscribe succeeds.
    /// </summary>
    internal IDisposable sub;

    protected override void OnElementChanged(ElementChangedEventArgs<global::Xamarin.Forms.Label> e)
    {
      global::Messenger.Android.Xamarin.Renderers.ProgressLabelRenderer progressLabelRenderer = this;
      base.OnElementChanged(e);
      progressLabelRenderer.subscribe();
    }

    protected override void OnElementPropertyChanged(object s, PropertyChangedEventArgs e)
    {
      global::Messenger.Android.Xamarin.Renderers.ProgressLabelRenderer progressLabelRenderer = this;
      // Only a replacement of the stream itself needs a new subscription. Value updates arrive
      // through the existing one.
      if (string.Equals(e.PropertyName, ProgressLabelModule.ValueChangedProperty.PropertyName))
        progressLabelRenderer.subscribe();
      base.OnElementPropertyChanged(s, e);
    }

    protected override void Dispose(bool disposing)
    {
      IDisposable disposable = this.sub;
      if (!ReferenceEquals((object) disposable, (object) null))
        this.sub.Dispose();
      base.Dispose(disposing);
    }

    internal void disposeSub()
    {
      IDisposable disposable = this.sub;
      if (!ReferenceEquals((object) disposable, (object) null))
        this.sub.Dispose();
    }

    internal void subscribe()
    {
      global::Messenger.Android.Xamarin.Renderers.ProgressLabelRenderer progressLabelRenderer = this;
      TextView control = this.Control;
      // Without a native control there is nothing to update, so subscribing waits for a later
      // element or property change.
      if (LanguagePrimitives.HashCompare.GenericEqualityIntrinsic<TextView>(control, (TextView) null))
        return;
      ProgressLabel progressLabel = LanguagePrimitives.IntrinsicFunctions.UnboxGeneric<ProgressLabel>((object) this.Element);
      // If the element is missing or its stream is null, the method returns before disposeSub, so
      // any existing subscription stays in place.
      if (ReferenceEquals((object) progressLabel, (object) null) || ReferenceEquals((object) ((ProgressLabel) progressLabel).ValueChanged, (object) null))
        return;
      // The old subscription is disposed first, so an earlier stream stops updating the label
      // before the new handler is attached.
      progressLabelRenderer.disposeSub();
      this.sub = CommonExtensions.SubscribeToObservable<string>(((ProgressLabel) progressLabel).ValueChanged, (FSharpFunc<string, Unit>) new LabelUpdates.ProgressValueHandler(progressLabel));
    }
  }
}
