/*
 * Declares the attribute keys of the microphone button and the updater that copies them onto a
 * RecordingVoiceView. UpdateRecordingVoiceView first updates the button as a ContentView. It then
 * sets each command, flag and view ref from the current description alone. An attribute the
 * description lacks becomes its type's default.
 */
using System;
using Fabulous;
using Microsoft.FSharp.Core;
using Xamarin.Forms;

namespace Fabulous.Messenger.RecordingVoice
{
    [AutoOpen]
    [CompilationMapping(SourceConstructFlags.Module)]
    public static class RecordingVoiceViewExtensions
    {
        /// <summary>
        /// The attribute keys of the microphone button (Messenger.Xamarin.RecordingVoice.RecordingVoiceView).
        /// </summary>
        [CompilationMapping(SourceConstructFlags.Module)]
        public static class AttributeKeys
        {
            /// <summary>
            /// Four Action keys hold the callbacks for press start, press release, swipe up and
            /// swipe left.
            /// </summary>
            public static readonly AttributeKey<Action> PressStartedCommand = new AttributeKey<Action>("RecordingVoice_PressStartedCommand");
            public static readonly AttributeKey<Action> PressReleasedCommand = new AttributeKey<Action>("RecordingVoice_PressReleasedCommand");
            public static readonly AttributeKey<Action> SwipeUpCommand = new AttributeKey<Action>("RecordingVoice_SwipeUpCommand");
            public static readonly AttributeKey<Action> SwipeLeftCommand = new AttributeKey<Action>("RecordingVoice_SwipeLeftCommand");
            public static readonly AttributeKey<bool> IsRecording = new AttributeKey<bool>("RecordingVoice_IsRecording");
            public static readonly AttributeKey<bool> IsInfiniteRecording = new AttributeKey<bool>("RecordingVoice_IsInfiniteRecording");
            /// <summary>
            /// View refs to a Frame and a Label, so the button can reach those views for the
            /// swipe-up and swipe-left gestures.
            /// </summary>
            public static readonly AttributeKey<ViewRef<Frame>> SwipeUpViewRef = new AttributeKey<ViewRef<Frame>>("RecordingVoice_SwipeUpViewRef");
            public static readonly AttributeKey<ViewRef<Label>> SwipeLeftViewRef = new AttributeKey<ViewRef<Label>>("RecordingVoice_SwipeLeftViewRef");
        }

        /// <summary>Updates the microphone button: the ContentView's attributes, then its commands, flags and view refs.</summary>
        public static void UpdateRecordingVoiceView(FSharpValueOption<ViewElement> prev, ViewElement curr, global::Messenger.Xamarin.RecordingVoice.RecordingVoiceView target)
        {
            // Content, padding and the other ContentView attributes come first.
            Fabulous.XamarinForms.ViewBuilders.UpdateContentView(prev, curr, target);
            // Each property is assigned on every update without comparing to prev. A missing
            // command becomes null.
            target.PressStartedCommand = Get(curr, AttributeKeys.PressStartedCommand);
            target.PressReleasedCommand = Get(curr, AttributeKeys.PressReleasedCommand);
            target.SwipeUpCommand = Get(curr, AttributeKeys.SwipeUpCommand);
            target.SwipeLeftCommand = Get(curr, AttributeKeys.SwipeLeftCommand);
            // A missing flag becomes false, so dropping IsRecording from the description turns it
            // off.
            target.IsRecording = Get(curr, AttributeKeys.IsRecording);
            target.IsInfiniteRecording = Get(curr, AttributeKeys.IsInfiniteRecording);
            target.SwipeUpViewRef = Get(curr, AttributeKeys.SwipeUpViewRef);
            target.SwipeLeftViewRef = Get(curr, AttributeKeys.SwipeLeftViewRef);
        }

        /// <summary>
        /// default(T) when the key is absent: null for Action and ViewRef, false for bool.
        /// </summary>
        static T Get<T>(ViewElement curr, AttributeKey<T> key) => curr.TryGetAttributeKeyed(key) is var v && v.IsSome ? v.Value : default;
    }
}
