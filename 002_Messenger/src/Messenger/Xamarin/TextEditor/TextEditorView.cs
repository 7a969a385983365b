/*
 * TextEditorModule passes through five bindable properties from
 * Messenger.Xamarin.BindableProperties.TextEditor, and TextEditorView stores MaxLines and
 * KeepFocus in two of them through Editor's GetValue and SetValue, so bindings and the property
 * accessors share one value.
 */
using Microsoft.FSharp.Core;
using Xamarin.Forms;

namespace Messenger.Xamarin.TextEditor
{
    /// <summary>
    /// The bindable properties of the text editor; they live in
    /// Messenger.Xamarin.BindableProperties.TextEditor.
    /// </summary>
    [RequireQualifiedAccess]
    [CompilationMapping(SourceConstructFlags.Module)]
    public static class TextEditorModule
    {
        /// <summary>
        /// Each getter returns the shared property object on every read and keeps no copy, so
        /// GetValue and SetValue always use the same key.
        /// </summary>
        public static BindableProperty MaxLinesProperty => Messenger.Xamarin.BindableProperties.TextEditor.MaxLinesProperty;
        public static BindableProperty KeepFocusProperty => Messenger.Xamarin.BindableProperties.TextEditor.KeepFocusProperty;
        public static BindableProperty BecomeFirstResponderProperty => Messenger.Xamarin.BindableProperties.TextEditor.BecomeFirstResponderProperty;
        public static BindableProperty ResignFirstResponderProperty => Messenger.Xamarin.BindableProperties.TextEditor.ResignFirstResponderProperty;
        public static BindableProperty HideInputKeyboardProperty => Messenger.Xamarin.BindableProperties.TextEditor.HideInputKeyboardProperty;
    }

    /// <summary>
    /// A multi-line editor that grows up to MaxLines lines and can keep its focus.
    /// </summary>
    public class TextEditorView : Editor
    {
        public int MaxLines
        {
            // The cast unboxes the stored object, so the property's value and default must be a
            // boxed int, or this getter throws.
            get => (int)GetValue(TextEditorModule.MaxLinesProperty);
            set => SetValue(TextEditorModule.MaxLinesProperty, value);
        }

        public bool KeepFocus
        {
            // Same unboxing rule as MaxLines, here for a bool.
            get => (bool)GetValue(TextEditorModule.KeepFocusProperty);
            set => SetValue(TextEditorModule.KeepFocusProperty, value);
        }
    }
}
