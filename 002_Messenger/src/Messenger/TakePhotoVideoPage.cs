/*
 * Holds function objects for updating a Fabulous view: one applies a label's changes, one accepts
 * an indexed update and does nothing, and one holds a function that sends page messages. Each
 * subclasses FSharpFunc, so F# code can call it as an ordinary curried function.
 */
namespace Messenger
{
  using System;
  using Microsoft.FSharp.Core;
  
  
  public static partial class TakePhotoVideoPage
  {
    internal static partial class Commands
    {
      internal sealed partial class LabelUpdater : global::Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<FSharpValueOption<global::Fabulous.ViewElement>, global::Fabulous.ViewElement, global::Xamarin.Forms.Label, global::Microsoft.FSharp.Core.Unit>
      {
        /// <summary>
        /// Passes the optional previous element, the new element and the live Label straight to
        /// UpdateLabel, which does all the work.
        /// </summary>
        public override global::Microsoft.FSharp.Core.Unit Invoke(FSharpValueOption<global::Fabulous.ViewElement> prev, global::Fabulous.ViewElement curr, global::Xamarin.Forms.Label target)
        {
          global::Fabulous.XamarinForms.ViewBuilders.UpdateLabel(prev, curr, target);
          // F# represents unit as null at runtime, so returning null means the call has no result.
          return null;
        }
      }
      
      [global::System.Serializable()]
      internal sealed class PlaceholderUpdater : global::Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<int, FSharpValueOption<global::Fabulous.ViewElement>, global::Fabulous.ViewElement, object, global::Microsoft.FSharp.Core.Unit>
      {
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        internal PlaceholderUpdater()
        {
        }
        
        /// <summary>
        /// Ignores the key, both elements and the target, so calling it changes nothing.
        /// </summary>
        public override global::Microsoft.FSharp.Core.Unit Invoke(int key, FSharpValueOption<global::Fabulous.ViewElement> prev, global::Fabulous.ViewElement curr, object target)
        {
          return null;
        }
      }
      
      [global::System.Serializable()]
      internal sealed partial class MessageDispatcher : FSharpFunc<global::Microsoft.FSharp.Core.Unit, global::Microsoft.FSharp.Core.Unit>
      {
        /// <summary>
        /// Holds the function that sends a Message, so this closure can still reach it after
        /// construction.
        /// </summary>
        public global::Microsoft.FSharp.Core.FSharpFunc<TakePhotoVideoPage.Message, global::Microsoft.FSharp.Core.Unit> dispatch;
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        internal MessageDispatcher(global::Microsoft.FSharp.Core.FSharpFunc<TakePhotoVideoPage.Message, global::Microsoft.FSharp.Core.Unit> dispatch)
        {
          this.dispatch = dispatch;
        }
      }
    }
  }
}
