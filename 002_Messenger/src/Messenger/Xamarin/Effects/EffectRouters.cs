using System;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using Fabulous;
using Xamarin.Forms;

namespace Messenger.Xamarin.Effects
{
    /// <summary>
    /// The shared effects: each one is a routing effect that the platform resolves by its id
    /// ("Messenger." + name) and that carries the settings its platform effect reads.
    /// </summary>
    public class ClickEffectRouter : RoutingEffect
    {
        public ClickEffectRouter() : base("Messenger.ClickEffect") { }
        public Action ClickCommand { get; set; }
        public Action LongPressedCommand { get; set; }
        public Action PressStartedCommand { get; set; }
        public Action PressReleasedCommand { get; set; }
        public Action SwipeUpCommand { get; set; }
        public Action SwipeLeftCommand { get; set; }
        public FSharpOption<double> LongPressMinimumDuration { get; set; }
    }

    public class SwipeEffectRouter : RoutingEffect
    {
        public SwipeEffectRouter() : base("Messenger.SwipeEffect") { }
        public Action<SwipeDirection> SwipedCommand { get; set; }
        public FSharpList<SwipeDirection> SwipeDirections { get; set; } = FSharpList<SwipeDirection>.Empty;
    }

    public class KeyboardMarginEffectRouter : RoutingEffect
    {
        public KeyboardMarginEffectRouter() : base("Messenger.KeyboardMarginEffect") { }
        public bool UseScreenBounds { get; set; }
        public double ElementOffset { get; set; }
        public Func<bool> CanExecute { get; set; }
    }

    public class BecomeFirstResponderEffectRouter : RoutingEffect
    {
        public BecomeFirstResponderEffectRouter() : base("Messenger.BecomeFirstResponderEffect") { }
    }

    public class EnableAutoCompleteEffectRouter : RoutingEffect
    {
        public EnableAutoCompleteEffectRouter() : base("Messenger.EnableAutoCompleteEffect") { }
        public bool Enabled { get; set; }
    }

    public class ViewRefUpdaterEffectRouter : RoutingEffect
    {
        public ViewRefUpdaterEffectRouter() : base("Messenger.ViewRefUpdaterEffect") { }
        public ViewRef Ref { get; set; }
    }

    /// <summary>
    /// Restyles the view while it is pressed: ApplyStyle on touch down, ResetStyle on release.
    /// </summary>
    public class CustomizableTapEffect : RoutingEffect
    {
        public CustomizableTapEffect() : base("Messenger.CustomizableTapEffect") { }
        public Action<View> ApplyStyle { get; set; }
        public Action<View> ResetStyle { get; set; }
    }

    /// <summary>
    /// Shows a context menu for the view (after a long tap or a tap): Items gives the entries for
    /// the attached object, Clicked is called with the chosen entry and that object.
    /// </summary>
    public class ContextMenuEffectRouter : RoutingEffect
    {
        public ContextMenuEffectRouter() : base("Messenger.ContextMenuEffect") { }
        public Func<object, FSharpList<Tuple<ContextMenuItem, FSharpOption<FSharpList<ContextMenuItem>>>>> Items { get; set; }
        public Action<Tuple<ContextMenuItem, object>> Clicked { get; set; }
        public ContextMenuShowAfterEnum ShowAfter { get; set; }
        public Color TextColor { get; set; }
        public string IconFont { get; set; }
        public FSharpOption<string> Font { get; set; }
        public object AttachedObject { get; set; }
    }

    /// <summary>
    /// One entry of a context menu: its title, an optional icon, whether it is enabled and
    /// whether it is shown as destructive.
    /// </summary>
    [Serializable]
    public sealed class ContextMenuItem
    {
        public ContextMenuItem(string title, FSharpOption<string> icon, bool enabled, bool isDestructive)
        {
            Title = title;
            Icon = icon;
            Enabled = enabled;
            IsDestructive = isDestructive;
        }

        public string Title { get; }
        public FSharpOption<string> Icon { get; }
        public bool Enabled { get; }
        public bool IsDestructive { get; }
    }
}
