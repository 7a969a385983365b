/*
 * Registers the bindable properties of InputFieldControl, each created with
 * BindableProperty.Create for that control type. The boolean flags default to false, CornerRadius
 * defaults to 0, and the Action slots default to null.
 */
using System;
using System.Diagnostics;
using global::Xamarin.Forms;
using InputFieldControl = Messenger.Xamarin.InputField.InputFieldControl;

namespace Messenger.Xamarin.BindableProperties; 

internal static class InputField
{
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal static readonly BindableProperty UseBorderProperty = BindableProperty.Create("UseBorder", typeof(bool), typeof(InputFieldControl), false);
    
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal static readonly BindableProperty KeepFocusProperty = BindableProperty.Create("KeepFocus", typeof(bool), typeof(InputFieldControl), false);
    
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal static readonly BindableProperty CornerRadiusProperty = BindableProperty.Create("CornerRadius", typeof(double), typeof(InputFieldControl), 0d);
    
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal static readonly BindableProperty FocusByDefaultProperty = BindableProperty.Create("FocusByDefault", typeof(bool), typeof(InputFieldControl), false);
    
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal static readonly BindableProperty IsOTPInputProperty = BindableProperty.Create("IsOTPInput", typeof(bool), typeof(InputFieldControl), false);
    
    /// <summary>
    /// Set by the platform renderer to an Action that focuses the native field.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal static readonly BindableProperty BecomeFirstResponderProperty = BindableProperty.Create("BecomeFirstResponder", typeof(Action), typeof(InputFieldControl), null);
    
    /// <summary>
    /// This is null until an Action is assigned, so invoking it without a check throws.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal static readonly BindableProperty ResignFirstResponderProperty = BindableProperty.Create("ResignFirstResponder", typeof(Action), typeof(InputFieldControl), null);
    
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal static int InitState;
}
