/*
 * Wraps tap handling for a SelveliaImageRenderer as an F# function. For each recognizer passed in,
 * it raises a tap on the renderer's Element only when the recognizer is a TapGestureRecognizer,
 * and ignores all others.
 */
using System;
using Messenger.Xamarin;
using Messenger.Xamarin.SelveliaImage;
using Microsoft.FSharp.Core;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;

namespace Messenger.Android.Renderers
{
  internal static class GestureActionHelpers
  {
    [Serializable]
    internal sealed class GestureRecognizerHandler : FSharpFunc<IGestureRecognizer, Unit>
    {
      public Messenger.Android.Renderers.SelveliaImageRenderer Renderer;

      [System.Diagnostics.DebuggerNonUserCodeAttribute]
      internal GestureRecognizerHandler(Messenger.Android.Renderers.SelveliaImageRenderer renderer)
      {
        Renderer = renderer;
      }

      public override Unit Invoke(IGestureRecognizer g)
      {
        if (g is TapGestureRecognizer tap)
        {
          tap.SendTapped(Renderer.Element);
        }
        // F# unit is represented as null, so this is the unit result.
        return null;
      }
    }
  }
}
