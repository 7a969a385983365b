using System;
using System.Collections;
using Fabulous;
using Messenger.Xamarin.LottieView;
using Messenger.Xamarin.RecordingVoice;
using Microsoft.FSharp.Core;
using MtProto.Api.Scheme.Common;
using Xamarin.Forms;

namespace Messenger.Models.ChatPage
{
    /// <summary>What the chat is with: the user, chat or channel entry, or Unknown until it is loaded.</summary>
    [Serializable]
    public partial class Info
    {
        public static class Tags { public const int Unknown = 0; public const int User = 1; public const int Chat = 2; public const int Channel = 3; }
        public int Tag { get; }
        Info(int tag) { Tag = tag; }
        public static Info Unknown { get; } = new Info(Tags.Unknown);
        public sealed partial class User : Info { public readonly UserEntry item; public User(UserEntry item) : base(Tags.User) { this.item = item; } public UserEntry Item => item; }
        public sealed partial class Chat : Info { public readonly ChatEntry item; public Chat(ChatEntry item) : base(Tags.Chat) { this.item = item; } public ChatEntry Item => item; }
        public sealed partial class Channel : Info { public readonly MtProto.Api.Scheme.Common.Channel item; public Channel(MtProto.Api.Scheme.Common.Channel item) : base(Tags.Channel) { this.item = item; } public MtProto.Api.Scheme.Common.Channel Item => item; }
        public static Info NewUser(UserEntry item) => new User(item);
        public static Info NewChat(ChatEntry item) => new Chat(item);
        public static Info NewChannel(MtProto.Api.Scheme.Common.Channel item) => new Channel(item);
        public bool IsUnknown => Tag == Tags.Unknown;
        public bool IsUser => Tag == Tags.User;
        public bool IsChat => Tag == Tags.Chat;
        public bool IsChannel => Tag == Tags.Channel;
    }

    /// <summary>The message a reply or an edit refers to.</summary>
    [Serializable]
    public sealed partial class ReplyContext
    {
        public readonly ChatMessage msg;
        public ReplyContext(ChatMessage msg) { this.msg = msg; }
        public ChatMessage message => msg;
    }

    /// <summary>The voice recorder's views, state and timer (the bottom panel's microphone).</summary>
    [Serializable]
    public sealed partial class VoiceRecordingModel
    {
        public readonly ViewRef<LottieAnimationView> textEditor;
        public readonly ViewRef<AbsoluteLayout> recorder;
        public readonly ViewRef<Frame> startButton;
        public readonly ViewRef<Label> timeCounter;
        public readonly ViewRef<Label> ringAnim;
        public readonly ViewRef<Frame> opusObserver;
        public readonly ViewRef<RecordingVoiceView> duration;
        public readonly Messenger.Platform.AudioRecorder.State recordingState;
        public readonly bool startButtonPressed;
        public readonly string recorded;
        public readonly string buttonHolder;
        public readonly System.Timers.Timer timeCounterTimer;
        public readonly FSharpOption<IDisposable> durationDisposableTimer;
        public readonly bool resetRequested;

        public VoiceRecordingModel(ViewRef<LottieAnimationView> lottieView, ViewRef<AbsoluteLayout> layout, ViewRef<Frame> button, ViewRef<Label> durationLabel, ViewRef<Label> cancel, ViewRef<Frame> lockFrame, ViewRef<RecordingVoiceView> microphone, Messenger.Platform.AudioRecorder.State state, bool infinite, string performer, string key, System.Timers.Timer timer, FSharpOption<IDisposable> subscription, bool resetRequested)
        {
            textEditor = lottieView; recorder = layout; startButton = button; timeCounter = durationLabel; ringAnim = cancel; opusObserver = lockFrame; duration = microphone;
            recordingState = state; startButtonPressed = infinite; recorded = performer; buttonHolder = key; timeCounterTimer = timer; durationDisposableTimer = subscription; this.resetRequested = resetRequested;
        }

        // The same fields under the names other callers read.
        public ViewRef<LottieAnimationView> lottieView => textEditor;
        public ViewRef<Label> durationLabel => timeCounter;
        public ViewRef<Label> acpc => ringAnim;
        public ViewRef<Frame> acpd => opusObserver;
        public ViewRef<RecordingVoiceView> acpe => duration;
        public Messenger.Platform.AudioRecorder.State acpf => recordingState;
        public bool acpg => startButtonPressed;
        public string performer => recorded;
        public string acpi => buttonHolder;
        public System.Timers.Timer acpj => timeCounterTimer;
        public FSharpOption<IDisposable> acpk => durationDisposableTimer;
        public bool acpl => resetRequested;
    }

    /// <summary>One row of the chat: a message (Common) or a service line.</summary>
    [Serializable]
    public partial class ChatMessage
    {
        public static class Tags { public const int Common = 0; public const int Service = 1; }
        public int Tag { get; }
        ChatMessage(int tag) { Tag = tag; }
        public sealed partial class Common : ChatMessage { public readonly ChatMessageCommon item; public Common(ChatMessageCommon item) : base(Tags.Common) { this.item = item; } public ChatMessageCommon Item => item; }
        public static ChatMessage NewCommon(ChatMessageCommon item) => new Common(item);
        public bool IsCommon => Tag == Tags.Common;
    }

    /// <summary>A message as the chat shows it.</summary>
    [Serializable]
    public sealed partial class ChatMessageCommon
    {
    }

    public sealed partial class Model
    {
        // Models are compared by reference: they hold views, refs and mutable collections.
        public bool Equals(Model obj) => ReferenceEquals(this, obj);
        public override bool Equals(object obj) => ReferenceEquals(this, obj);
        public bool Equals(object obj, IEqualityComparer comp) => ReferenceEquals(this, obj);
        public override int GetHashCode() => System.Runtime.CompilerServices.RuntimeHelpers.GetHashCode(this);
        public int GetHashCode(IEqualityComparer comp) => GetHashCode();
    }
}

namespace Messenger.Models.ChatPage.State
{
    public sealed partial class InputPanelState
    {
        internal readonly int _tag;
        internal static readonly InputPanelState _unique_Normal = new InputPanelState(0);
        internal static readonly InputPanelState _unique_Edit = new InputPanelState(1);
        InputPanelState(int tag) { _tag = tag; }
    }

    /// <summary>The chat's loading state.</summary>
    [Serializable]
    public sealed partial class ChatModelState
    {
        public int Tag { get; }
        ChatModelState(int tag) { Tag = tag; }
        public static ChatModelState Normal { get; } = new ChatModelState(0);
        public bool IsNormal => Tag == 0;
    }
}
