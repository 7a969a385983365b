/*
 * Holds shared layout timings and a content padding, set once by the static constructor, which
 * picks platform-specific insets on first use of the class.
 */
using System;
using Xamarin.Forms;

namespace App.Layout
{
  static class LayoutMetrics
  {
    internal static readonly TimeSpan SessionTimeout;
    internal static readonly TimeSpan ShortDelay;
    internal static readonly Thickness ContentPadding;
    internal static int Counter;
    static LayoutMetrics ()
    {
      SessionTimeout = TimeSpan.FromSeconds (120.0);
      ShortDelay = TimeSpan.FromSeconds (1.0);
      Thickness padding;
      // Thickness takes left, top, right, bottom, so Android gets narrower sides (13 versus 27)
      // and taller top and bottom insets.
      if (Messenger.Runtime.isAndroid) {
        padding = new Thickness (13.0, 18.0, 13.0, 16.0);
      } else {
        padding = new Thickness (27.0, 10.0, 27.0, 8.0);
      }
      ContentPadding = padding;
    }
  }
}
