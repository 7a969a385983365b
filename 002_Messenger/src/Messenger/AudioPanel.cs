/*
 * Runs one voice-message player strip as a Fabulous loop: init binds the shared panel model's
 * timer and message stream to dispatch, update turns PlayOrPause, StopAndHidePlayer and Tick into
 * player calls, and view draws the strip from the model. Every new Model copies the same isHidden
 * ref, frame and progress refs and timer, so that state is mutated in place and only the current
 * message and its progress callback are swapped. The timer raises a Tick every half second. Each
 * tick reports the position, and once the player reports stopped, the tick runs the stop path
 * itself.
 */
using System;
using System.Timers;
using Fabulous;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Control;
using Microsoft.FSharp.Core;
using Xamarin.Forms;
using FView = Fabulous.XamarinForms.View;

namespace Messenger
{
    /// <summary>
    /// The player strip over every page while a voice message plays (PlayOrPause starts, pauses or
    /// resumes one; StopAndHidePlayer ends it). Messages come through post from anywhere; the
    /// timer reports the position to the message's progress callback. isHidden: the strip is hidden.
    /// </summary>
    [CompilationMapping(SourceConstructFlags.Module)]
    public static class AudioPanel
    {
        /// <summary>
        /// The voice message playing: its length, when it was sent, by whom, its id.
        /// </summary>
        public sealed class AudioMessage
        {
            public readonly TimeSpan duration;
            public readonly DateTime date;
            public readonly string sender;
            public readonly long id;

            public AudioMessage(TimeSpan duration, DateTime date, string sender, long id)
            {
                this.duration = duration;
                this.date = date;
                this.sender = sender;
                this.id = id;
            }
        }

        public sealed class Progress
        {
            public readonly TimeSpan position;
            /// <summary>
            /// None when the player reports no length; the tick then skips the bar update instead
            /// of dividing.
            /// </summary>
            public readonly FSharpOption<TimeSpan> duration;

            public Progress(TimeSpan position, FSharpOption<TimeSpan> duration)
            {
                this.position = position;
                this.duration = duration;
            }
        }

        public sealed class Model
        {
            /// <summary>
            /// The file path and the message now loaded, or None when nothing plays; a PlayOrPause
            /// with the same path toggles the player instead of restarting it.
            /// </summary>
            public readonly FSharpOption<Tuple<string, AudioMessage>> current;
            public readonly FSharpRef<bool> isHidden;
            /// <summary>
            /// Called with the player's position on each tick and once more on stop, and cleared
            /// together with current.
            /// </summary>
            public readonly FSharpOption<FSharpFunc<Progress, Unit>> onProgress;
            public readonly ViewRef<Frame> frameRef;
            public readonly ViewRef<ProgressBar> progressRef;
            /// <summary>
            /// The same timer instance init configures; update starts it on play or resume and
            /// stops it on pause and stop, so it ticks while a message plays.
            /// </summary>
            public readonly Timer timer;

            public Model(FSharpOption<Tuple<string, AudioMessage>> current, FSharpRef<bool> isHidden, FSharpOption<FSharpFunc<Progress, Unit>> onProgress, ViewRef<Frame> frameRef, ViewRef<ProgressBar> progressRef, Timer timer)
            {
                this.current = current;
                this.isHidden = isHidden;
                this.onProgress = onProgress;
                this.frameRef = frameRef;
                this.progressRef = progressRef;
                this.timer = timer;
            }
        }

        public abstract class Message
        {
            public static Message NewPlayOrPause(string path, AudioMessage message, FSharpFunc<Progress, Unit> onProgress) => new PlayOrPause(path, message, onProgress);
            /// <summary>
            /// StopAndHidePlayer and Tick carry no data and are kept as single instances; update
            /// matches them by type, not by reference.
            /// </summary>
            public static Message StopAndHidePlayer { get; } = new _StopAndHidePlayer();
            public static Message Tick { get; } = new _Tick();

            public sealed class PlayOrPause : Message
            {
                public readonly string path;
                public readonly AudioMessage message;
                public readonly FSharpFunc<Progress, Unit> onProgress;
                internal PlayOrPause(string path, AudioMessage message, FSharpFunc<Progress, Unit> onProgress) { this.path = path; this.message = message; this.onProgress = onProgress; }
            }

            internal sealed class _StopAndHidePlayer : Message { }

            internal sealed class _Tick : Message { }
        }

        public static readonly FSharpEvent<Message> @event = new FSharpEvent<Message>();

        /// <summary>
        /// Hands a message to the panel's loop (through @event).
        /// </summary>
        [Serializable]
        internal sealed class MessageHandler : FSharpFunc<Message, Unit>
        {
            public override Unit Invoke(Message msg)
            {
                @event.Trigger(msg);
                return null;
            }
        }

        /// <summary>
        /// Each read fetches the dispatcher held by App.Layout.AudioPanelState again.
        /// </summary>
        public static FSharpFunc<Message, Unit> post => global::App.Layout.AudioPanelState.Dispatcher;

        public static Tuple<FSharpList<FSharpFunc<FSharpFunc<Message, Unit>, Unit>>, FSharpList<IDisposable>> init(FSharpFunc<Message, Unit> dispatch)
        {
            // The model comes from the shared panel state, so the timer configured here is the one
            // update later starts and stops.
            Model model = global::App.Layout.AudioPanelState.PanelState;
            // Messages from the shared message stream reach dispatch until this subscription is
            // disposed.
            IDisposable messages = ObservableModule.Subscribe(dispatch, global::App.Layout.AudioPanelState.MessageStream);
            ElapsedEventHandler tick = (sender, args) => dispatch.Invoke(Message.Tick);
            // 500 ms gives two ticks per second, so a 60 s message moves the bar in about 120
            // steps.
            model.timer.Interval = 500.0;
            model.timer.Elapsed += tick;
            // Disposing stops the timer and detaches this handler, so a later init does not end up
            // with two Tick handlers per interval.
            IDisposable ticks = new Disposable(() => { model.timer.Stop(); model.timer.Elapsed -= tick; });
            // No start-up commands; both disposables are released together with the loop.
            return Tuple.Create(FSharpList<FSharpFunc<FSharpFunc<Message, Unit>, Unit>>.Empty, FSharpList<IDisposable>.Cons(messages, FSharpList<IDisposable>.Cons(ticks, FSharpList<IDisposable>.Empty)));
        }

        sealed class Disposable : IDisposable
        {
            readonly Action dispose;
            internal Disposable(Action dispose) { this.dispose = dispose; }
            public void Dispose() => dispose();
        }

        public static Tuple<Model, FSharpList<FSharpFunc<FSharpFunc<Message, Unit>, Unit>>, NavigationMessage> update<T>(Message msg, Model model)
        {
            // Every case returns no commands and NoOp navigation; only the model changes.
            FSharpList<FSharpFunc<FSharpFunc<Message, Unit>, Unit>> none = FSharpList<FSharpFunc<FSharpFunc<Message, Unit>, Unit>>.Empty;
            Platform.IAudioPlayer player = Platform.AudioPlayer.Instance();
            switch (msg)
            {
                case Message.PlayOrPause play:
                    // Same path as the loaded message: pause if it is playing, otherwise resume,
                    // keeping the model unchanged.
                    if (model.current != null && model.current.Value.Item1 == play.path)
                    {
                        if (player.CurrentState.IsPlaying) { player.Pause(); model.timer.Stop(); }
                        else { player.Play(play.path, true); model.timer.Start(); }
                        return Tuple.Create(model, none, NavigationMessage.NoOp);
                    }
                    // A different path, or nothing loaded, starts the new file, shows the strip
                    // and replaces current and onProgress.
                    player.Play(play.path, true);
                    model.timer.Start();
                    model.isHidden.Value = false;
                    return Tuple.Create(new Model(FSharpOption<Tuple<string, AudioMessage>>.Some(Tuple.Create(play.path, play.message)), model.isHidden, FSharpOption<FSharpFunc<Progress, Unit>>.Some(play.onProgress), model.frameRef, model.progressRef, model.timer), none, NavigationMessage.NoOp);
                case Message._StopAndHidePlayer _:
                    player.Stop();
                    // The stopped player's last progress (the chat's row turns back to play, also on Close).
                    if (model.onProgress != null) model.onProgress.Value.Invoke(new Progress(player.Position, player.Duration));
                    // Stopping the timer ends the ticks; current and onProgress become None, so
                    // any later tick returns early.
                    model.timer.Stop();
                    model.isHidden.Value = true;
                    return Tuple.Create(new Model(null, model.isHidden, null, model.frameRef, model.progressRef, model.timer), none, NavigationMessage.NoOp);
                default:
                    // Any other message is Tick; with nothing loaded it is ignored.
                    if (model.current == null)
                        return Tuple.Create(model, none, NavigationMessage.NoOp);
                    Progress progress = new Progress(player.Position, player.Duration);
                    if (model.onProgress != null)
                        model.onProgress.Value.Invoke(progress);
                    // The strip's bar shows how far the message has played.
                    if (model.progressRef.TryValue != null && progress.duration != null && progress.duration.Value > TimeSpan.Zero)
                    {
                        ProgressBar bar = model.progressRef.Value;
                        // Fraction played: 15 s of a 60 s message gives 15000 / 60000 = 0.25; the
                        // zero-duration check above keeps the divisor positive.
                        double played = progress.position.TotalMilliseconds / progress.duration.Value.TotalMilliseconds;
                        // The value is set through BeginInvokeOnMainThread because the bar is a
                        // Xamarin.Forms view, while ticks come from the timer's Elapsed handler.
                        Device.BeginInvokeOnMainThread(() => bar.Progress = played);
                    }
                    // The end of the message ends the strip.
                    if (player.CurrentState.IsStopped)
                        return update<T>(Message.StopAndHidePlayer, model);
                    return Tuple.Create(model, none, NavigationMessage.NoOp);
            }
        }

        /// <summary>The strip's bar (the ticks move it through the ref).</summary>
        static ViewElement progressBar(ViewRef<ProgressBar> progressRef)
        {
            // Capacity 3 matches the three attributes added below.
            var attribs = new AttributesBuilder(3);
            attribs.Add(Fabulous.XamarinForms.ViewAttributes.WidthRequestAttribKey, 80.0);
            attribs.Add(Fabulous.XamarinForms.ViewAttributes.VerticalOptionsAttribKey, LayoutOptions.Center);
            // The ref attribute ties the created ProgressBar to progressRef, which each tick reads
            // through TryValue.
            attribs.Add(ViewElement.RefAttribKey, progressRef.Unbox);
            return ViewElement.Create(FuncConvert.FromFunc(() => new ProgressBar()),
                FuncConvert.FromAction<FSharpValueOption<ViewElement>, ViewElement, ProgressBar>(Fabulous.XamarinForms.ViewBuilders.UpdateProgressBar),
                FuncConvert.FromAction<int, FSharpValueOption<ViewElement>, ViewElement, object>(Fabulous.XamarinForms.ViewBuilders.UpdateProgressBarAttachedProperties), attribs);
        }

        public static ViewElement view(Model model, FSharpFunc<Message, Unit> dispatch)
        {
            // With nothing loaded the label text is an empty string.
            AudioMessage message = model.current == null ? null : model.current.Value.Item2;
            // Visibility reads the shared isHidden ref, so a play or stop shows on the next
            // render; Close sends the same stop message a finished message does.
            return FView.Frame(
                backgroundColor: Color.White,
                hasShadow: true,
                padding: new Thickness(8.0),
                verticalOptions: LayoutOptions.Start,
                isVisible: !model.isHidden.Value,
                content: FView.StackLayout(orientation: StackOrientation.Horizontal, children: new[]
                {
                    FView.Label(text: message == null ? string.Empty : message.sender + "  " + message.date.ToLocalTime().ToString("t"), verticalOptions: LayoutOptions.Center, horizontalOptions: LayoutOptions.FillAndExpand),
                    progressBar(model.progressRef),
                    FView.Button(text: global::Localization.Resources.AudioPanel_Close, command: () => dispatch.Invoke(Message.StopAndHidePlayer)),
                }));
        }
    }
}
