using Microsoft.FSharp.Core;
using Xamarin.Forms;

namespace Messenger.Xamarin.BubbleFrame
{
    [RequireQualifiedAccess]
    [CompilationMapping(SourceConstructFlags.Module)]
    public static class BubbleFrameModule
    {
        /// <summary>Which side the bubble's tail is on: Some true left, Some false right, None no tail.</summary>
        public static readonly BindableProperty Left = BindableProperty.Create("Left", typeof(FSharpOption<bool>), typeof(BubbleFrameControl), null);
    }

    /// <summary>
    /// A message bubble around its content; the platform renderer draws the shape.
    /// </summary>
    public class BubbleFrameControl : ContentView
    {
        public FSharpOption<bool> Left
        {
            get => (FSharpOption<bool>)GetValue(BubbleFrameModule.Left);
            set => SetValue(BubbleFrameModule.Left, value);
        }
    }
}
