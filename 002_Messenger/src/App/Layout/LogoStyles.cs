/*
 * Picks the logo's gradient colors and top padding for the current platform, once, in the
 * LogoStyles static constructor. Two gradient stops are appended to the LogoView.GradientStops
 * collection, and LogoGradient is then set to that collection.
 */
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
namespace App.Layout
  {
  [global::System.Diagnostics.DebuggerStepThroughAttribute()]
  internal static class LogoStyles {
    [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    internal static readonly global::Xamarin.Forms.PancakeView.GradientStopCollection LogoGradient;
    [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    internal static readonly global::Xamarin.Forms.PancakeView.GradientStopCollection LogoGradientBase;
    [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    internal static readonly global::Xamarin.Forms.Thickness LogoPadding;
    [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    internal static int ReservedIndex;
    /// <summary>
    /// Runs once, before the first use of a LogoStyles field. The stops are added first, and
    /// LogoGradient is then taken from the collection that holds them.
    /// </summary>
    static LogoStyles() {
      // A new empty collection, separate from the collection the stops are added to.
      LogoGradientBase = 
      new Xamarin.Forms.PancakeView.GradientStopCollection();
      if (Messenger.Runtime.isAndroid) {
        // Stops go into LogoView.GradientStops. Any platform other than Android takes the iOS pair. Each
        // pair runs from offset 0 at the start to offset 1 at the end.
        Messenger.SharedControls.LogoView.GradientStops.Add(new Xamarin.Forms.PancakeView.GradientStop {
          Color = Messenger.Colors.gradientStartAndroid,
          Offset = 0.0f
        });
        Messenger.SharedControls.LogoView.GradientStops.Add(new Xamarin.Forms.PancakeView.GradientStop {
          Color = Messenger.Colors.gradientEndAndroid,
          Offset = 1.0f
        });
      }
      else {
        Messenger.SharedControls.LogoView.GradientStops.Add(new Xamarin.Forms.PancakeView.GradientStop {
          Color = Messenger.Colors.gradientStartiOS,
          Offset = 0.0f
        });
        Messenger.SharedControls.LogoView.GradientStops.Add(new Xamarin.Forms.PancakeView.GradientStop {
          Color = Messenger.Colors.gradientEndiOS,
          Offset = 1.0f
        });
      }
      // Read after both stops are added, so the collection holds this platform's pair after any
      // stops it already had.
      LogoGradient = 
      Messenger.SharedControls.LogoView.GradientStops;
      // Thickness takes left, top, right and bottom, so only the top is padded: 24 on Android and
      // 36 on every other platform.
      if (Messenger.Runtime.isAndroid) {
        LogoPadding = new Xamarin.Forms.Thickness(0.0, 24.0, 0.0, 0.0);
      }
      else {
        LogoPadding = new Xamarin.Forms.Thickness(0.0, 36.0, 0.0, 0.0);
      }
    }
  }
}
