/*
 * Extends the text entry with a border switch, a corner radius, focus behaviour and a
 * one-time-code mode for the renderer. InputFieldModule only forwards to bindable properties
 * declared in BindableProperties.InputField, so the control and anything else using those share
 * the same property objects. The control's properties just read and write them.
 */
using Microsoft.FSharp.Core;
using Xamarin.Forms;

namespace Messenger.Xamarin.InputField
{
    /// <summary>
    /// The bindable properties of the input field; they live in
    /// Messenger.Xamarin.BindableProperties.InputField.
    /// </summary>
    [RequireQualifiedAccess]
    [CompilationMapping(SourceConstructFlags.Module)]
    public static class InputFieldModule
    {
        /// <summary>
        /// Each getter returns the field from BindableProperties.InputField on every access rather
        /// than keeping a copy.
        /// </summary>
        public static BindableProperty UseBorderProperty => Messenger.Xamarin.BindableProperties.InputField.UseBorderProperty;
        public static BindableProperty KeepFocusProperty => Messenger.Xamarin.BindableProperties.InputField.KeepFocusProperty;
        public static BindableProperty CornerRadiusProperty => Messenger.Xamarin.BindableProperties.InputField.CornerRadiusProperty;
        public static BindableProperty FocusByDefaultProperty => Messenger.Xamarin.BindableProperties.InputField.FocusByDefaultProperty;
        /// <summary>
        /// Named without the Property suffix, unlike its neighbours; the control's IsOTPInput
        /// property reads and writes through it.
        /// </summary>
        public static BindableProperty IsOTPInput => Messenger.Xamarin.BindableProperties.InputField.IsOTPInputProperty;
        /// <summary>
        /// These two have no wrapper property on the control, so they are set with SetValue on the
        /// module's property.
        /// </summary>
        public static BindableProperty BecomeFirstResponderProperty => Messenger.Xamarin.BindableProperties.InputField.BecomeFirstResponderProperty;
        public static BindableProperty ResignFirstResponderProperty => Messenger.Xamarin.BindableProperties.InputField.ResignFirstResponderProperty;
    }

    /// <summary>
    /// An entry with an optional rounded border, a keep-focus switch, focus on first show and a
    /// one-time-code mode.
    /// </summary>
    public class InputFieldControl : Entry
    {
        public bool UseBorder
        {
            get => (bool)GetValue(InputFieldModule.UseBorderProperty);
            set => SetValue(InputFieldModule.UseBorderProperty, value);
        }

        public bool KeepFocus
        {
            get => (bool)GetValue(InputFieldModule.KeepFocusProperty);
            set => SetValue(InputFieldModule.KeepFocusProperty, value);
        }

        public double CornerRadius
        {
            get => (double)GetValue(InputFieldModule.CornerRadiusProperty);
            set => SetValue(InputFieldModule.CornerRadiusProperty, value);
        }

        public bool FocusByDefault
        {
            get => (bool)GetValue(InputFieldModule.FocusByDefaultProperty);
            set => SetValue(InputFieldModule.FocusByDefaultProperty, value);
        }

        public bool IsOTPInput
        {
            get => (bool)GetValue(InputFieldModule.IsOTPInput);
            set => SetValue(InputFieldModule.IsOTPInput, value);
        }
    }
}
