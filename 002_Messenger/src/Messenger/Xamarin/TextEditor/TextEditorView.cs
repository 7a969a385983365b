using Microsoft.FSharp.Core;
using Xamarin.Forms;

namespace Messenger.Xamarin.TextEditor
{
    /// <summary>
    /// The bindable properties of the text editor; they live in j.ab.Xamarin.TextEditor.
    /// </summary>
    [RequireQualifiedAccess]
    [CompilationMapping(SourceConstructFlags.Module)]
    public static class TextEditorModule
    {
        public static BindableProperty MaxLinesProperty => j.ab.Xamarin.TextEditor.MaxLinesProperty;
        public static BindableProperty KeepFocusProperty => j.ab.Xamarin.TextEditor.KeepFocusProperty;
        public static BindableProperty BecomeFirstResponderProperty => j.ab.Xamarin.TextEditor.BecomeFirstResponderProperty;
        public static BindableProperty ResignFirstResponderProperty => j.ab.Xamarin.TextEditor.ResignFirstResponderProperty;
        public static BindableProperty HideInputKeyboardProperty => j.ab.Xamarin.TextEditor.HideInputKeyboardProperty;
    }

    /// <summary>
    /// A multi-line editor that grows up to MaxLines lines and can keep its focus.
    /// </summary>
    public class TextEditorView : Editor
    {
        public int MaxLines
        {
            get => (int)GetValue(TextEditorModule.MaxLinesProperty);
            set => SetValue(TextEditorModule.MaxLinesProperty, value);
        }

        public bool KeepFocus
        {
            get => (bool)GetValue(TextEditorModule.KeepFocusProperty);
            set => SetValue(TextEditorModule.KeepFocusProperty, value);
        }
    }
}
