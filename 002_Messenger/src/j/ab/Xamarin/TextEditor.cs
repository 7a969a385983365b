using System.Diagnostics;
using Xamarin.Forms;

namespace j.ab.Xamarin; 

internal static class TextEditor
{
    /// <summary>
    /// Hidden from debugger views only. Being readonly statics, these are assigned only during type
    /// initialization.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal static readonly BindableProperty TextEditorProperty1;
    
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal static readonly BindableProperty TextEditorProperty2;
    
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal static readonly BindableProperty TextEditorProperty3;
    
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal static readonly BindableProperty TextEditorProperty4;
    
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal static readonly BindableProperty TextEditorProperty5;
    
    /// <summary>
    /// Writable from anywhere in the assembly, unlike the properties above.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal static int InitState;
}
