using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;

namespace Messenger.Platform
{
    // Platform services the head registers in Container.deps; 002 calls no member of the empty ones yet.

    [CompilationMapping(SourceConstructFlags.ObjectType)]
    public interface ISystemNavigation
    {
    }

    [CompilationMapping(SourceConstructFlags.ObjectType)]
    public interface IFileSystem
    {
    }

    [CompilationMapping(SourceConstructFlags.ObjectType)]
    public interface IActionSheet
    {
    }

    /// <summary>
    /// An entry of an action sheet: its text and what a tap on it does.
    /// </summary>
    [System.Serializable]
    public sealed class ActionSheetItem
    {
        public readonly string Title;
        public readonly FSharpFunc<Unit, Unit> Action;

        public ActionSheetItem(string title, FSharpFunc<Unit, Unit> action)
        {
            Title = title;
            Action = action;
        }
    }

    [CompilationMapping(SourceConstructFlags.ObjectType)]
    public interface IVideoAttributeProvider
    {
    }

    [CompilationMapping(SourceConstructFlags.ObjectType)]
    public interface IAudioAttributeProvider
    {
    }

    [CompilationMapping(SourceConstructFlags.ObjectType)]
    public interface ICancelShare
    {
        void Cancel();
    }

    [CompilationMapping(SourceConstructFlags.ObjectType)]
    public interface IShare
    {
        void OpenShare(FSharpList<Messenger.Shared.SystemTypes.DialogMessage> dialogMessages);
    }

    /// <summary>
    /// Switches the platform's language (two-letter code).
    /// </summary>
    [CompilationMapping(SourceConstructFlags.ObjectType)]
    public interface ILocaleManager
    {
        void ChangeLocale(string lang);
    }

    /// <summary>
    /// Tells whether a text is made of emoji only (and how many).
    /// </summary>
    [CompilationMapping(SourceConstructFlags.Module)]
    public static class Emoji
    {
        [CompilationMapping(SourceConstructFlags.ObjectType)]
        public interface IEmojiChecker
        {
            bool ContainsEmojiOnly(string str, out int emojiCount);
        }
    }
}
