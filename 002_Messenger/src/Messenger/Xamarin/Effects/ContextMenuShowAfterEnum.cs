/*
 * Chooses whether a context menu opens after a long tap or a tap.
 */
using System;
using Microsoft.FSharp.Core;

namespace Messenger.Xamarin.Effects;

[CompilationMapping(SourceConstructFlags.ObjectType)]
[Serializable]
public enum ContextMenuShowAfterEnum
{
    /// <summary>
    /// LongTap is 0, which is the enum's default value.
    /// </summary>
    LongTap,
    Tap
}
