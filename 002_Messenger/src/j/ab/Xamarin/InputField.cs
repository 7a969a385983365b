using System.Diagnostics;
using Xamarin.Forms;

namespace j.ab.Xamarin; 

internal static class InputField
{
    /// <summary>
    /// DebuggerBrowsable Never only hides these fields from debugger views; at run time they behave
    /// like any static field.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal static readonly BindableProperty EntryProperty1;
    
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal static readonly BindableProperty EntryProperty2;
    
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal static readonly BindableProperty EntryProperty3;
    
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal static readonly BindableProperty EntryProperty4;
    
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal static readonly BindableProperty EntryProperty5;
    
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal static readonly BindableProperty EntryProperty6;
    
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal static readonly BindableProperty EntryProperty7;
    
    /// <summary>
    /// Unlike the properties, this field is writable from anywhere in the assembly.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal static int InitState;
}
