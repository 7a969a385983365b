/*
 * Registers the bindable properties of TextEditorView through BindableProperty.Create for that
 * view type. MaxLines defaults to 0, KeepFocus defaults to false, and the three Action slots
 * default to null.
 */
using System;
using System.Diagnostics;
using global::Xamarin.Forms;
using TextEditorView = Messenger.Xamarin.TextEditor.TextEditorView;

namespace Messenger.Xamarin.BindableProperties; 

internal static class TextEditor
{
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal static readonly BindableProperty MaxLinesProperty = BindableProperty.Create("MaxLines", typeof(int), typeof(TextEditorView), 0);
    
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal static readonly BindableProperty KeepFocusProperty = BindableProperty.Create("KeepFocus", typeof(bool), typeof(TextEditorView), false);
    
    /// <summary>
    /// The next three are set by the platform renderer to Actions on the native editor.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal static readonly BindableProperty BecomeFirstResponderProperty = BindableProperty.Create("BecomeFirstResponder", typeof(Action), typeof(TextEditorView), null);
    
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal static readonly BindableProperty ResignFirstResponderProperty = BindableProperty.Create("ResignFirstResponder", typeof(Action), typeof(TextEditorView), null);
    
    /// <summary>
    /// This is null by default, like the other Action slots, so it must be checked before it is
    /// invoked.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal static readonly BindableProperty HideInputKeyboardProperty = BindableProperty.Create("HideInputKeyboard", typeof(Action), typeof(TextEditorView), null);
    
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal static int InitState;
}
