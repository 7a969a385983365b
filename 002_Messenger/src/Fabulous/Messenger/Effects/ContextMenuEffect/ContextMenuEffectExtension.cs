/*
 * Defines the attribute keys under which a view description stores the context menu's click
 * handler, when it shows, its text colour, its icon font and an attached object. Each key is a
 * static field with its own name, created once.
 */
using System;
using Fabulous;
using Messenger.Xamarin.Effects;
using Microsoft.FSharp.Core;
using Xamarin.Forms;

namespace Fabulous.Messenger.Effects.ContextMenuEffect
{
    /// <summary>
    /// The attribute keys of the context menu effect (Messenger.Xamarin.Effects.ContextMenuEffectRouter).
    /// </summary>
    [AutoOpen]
    [CompilationMapping(SourceConstructFlags.Module)]
    public static class ContextMenuEffectExtension
    {
        /// <summary>
        /// The handler gets one Tuple: the ContextMenuItem that was clicked and an object.
        /// </summary>
        public static readonly AttributeKey<Action<Tuple<ContextMenuItem, object>>> Clicked = new AttributeKey<Action<Tuple<ContextMenuItem, object>>>("ContextMenu_Clicked");
        public static readonly AttributeKey<ContextMenuShowAfterEnum> ShowAfter = new AttributeKey<ContextMenuShowAfterEnum>("ContextMenu_ShowAfter");
        public static readonly AttributeKey<Color> TextColor = new AttributeKey<Color>("ContextMenu_TextColor");
        public static readonly AttributeKey<string> IconFont = new AttributeKey<string>("ContextMenu_IconFont");
        public static readonly AttributeKey<object> AttachedObject = new AttributeKey<object>("ContextMenu_AttachedObject");
    }
}
