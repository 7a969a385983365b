/*
 * Two settings pages, each with a message type, update and view. NotificationAndSound shows and
 * changes the notification settings of each kind, and SoundSelection picks the sound for one kind.
 * They talk through static state. Opening a sound row records the kind in soundKind and pushes
 * SoundSelection. Its update calls soundChosen, which dispatches SoundChosen to the page
 * registered by init, until that page's Hidden disposable clears the registration.
 */
using System;
using System.Linq;
using Fabulous;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using static Messenger.Shared.Storage.Types.Notification;

namespace Messenger.SettingsPage.Notification
{
    /// <summary>Notifications and sounds per kind (users, groups, channels) and in-app switches.</summary>
    public static class NotificationAndSound
    {
        public abstract class Message
        {
            public sealed class Loaded : Message { public readonly Settings Settings; public Loaded(Settings settings) { Settings = settings; } }
            /// <summary>Kind 0 users, 1 groups, 2 channels.</summary>
            public sealed class ToggleShow : Message { public readonly int Kind; public ToggleShow(int kind) { Kind = kind; } }
            public sealed class OpenSound : Message { public readonly int Kind; public OpenSound(int kind) { Kind = kind; } }
            /// <summary>The server's settings of one kind (account.getNotifySettings).</summary>
            public sealed class KindLoaded : Message { public readonly int Kind; public readonly MtProto.Api.Scheme.Common.PeerNotifySettings Settings; public KindLoaded(int kind, MtProto.Api.Scheme.Common.PeerNotifySettings settings) { Kind = kind; Settings = settings; } }
            public sealed class Done : Message { }
            /// <summary>The sound picked on the sound page for the kind opened last.</summary>
            public sealed class SoundChosen : Message { public readonly Sound Sound; public SoundChosen(Sound sound) { Sound = sound; } }
        }

        /// <summary>The shown page and the kind whose sound page it opened last: the sound page hands it the sound picked.</summary>
        static FSharpFunc<Message, Unit> shown;
        /// <summary>
        /// Starts at 0, so a SoundChosen that arrives before any OpenSound applies to users.
        /// </summary>
        static int soundKind;

        /// <summary>
        /// Returned among init's disposables. Disposing it clears shown, after which soundChosen
        /// does nothing.
        /// </summary>
        sealed class Hidden : IDisposable { public void Dispose() => shown = null; }

        /// <summary>
        /// The null-conditional call makes this a no-op while no page is registered.
        /// </summary>
        internal static void soundChosen(Sound sound) => shown?.Invoke(new Message.SoundChosen(sound));

        /// <summary>Asks the server for the settings of users, groups and channels.</summary>
        public static Tuple<FSharpList<FSharpFunc<FSharpFunc<Message, Unit>, Unit>>, FSharpList<IDisposable>> init(FSharpFunc<Message, Unit> dispatch)
        {
            // Registers this page's dispatch before any command runs, replacing any earlier
            // registration.
            shown = dispatch;
            // Builds one getNotifySettings command list for each of kinds 0, 1 and 2 and
            // concatenates them into one list. Each reply maps to KindLoaded for its own kind, and
            // Done is passed as the request's other message.
            return Tuple.Create(ListModule.Concat(new[] { 0, 1, 2 }.Select(k => AccountRequests.getNotifySettings<Message>(k, s => new Message.KindLoaded(k, s), new Message.Done()))),
                FSharpList<IDisposable>.Cons(new Hidden(), FSharpList<IDisposable>.Empty));
        }

        /// <summary>
        /// Maps a kind number to its settings: 0 gives User, 1 gives Group, and any other value
        /// gives Channel.
        /// </summary>
        static MessageSettings kindOf(Settings s, int kind) => kind == 0 ? s.User : kind == 1 ? s.Group : s.Channel;
        /// <summary>
        /// Returns a copy of the record with only that kind's settings replaced, using the same
        /// mapping as kindOf.
        /// </summary>
        static Settings withKind(Settings s, int kind, MessageSettings m) => kind == 0 ? s with { User = m } : kind == 1 ? s with { Group = m } : s with { Channel = m };

        public static Tuple<Settings, FSharpList<FSharpFunc<FSharpFunc<Message, Unit>, Unit>>, NavigationMessage> update(Message msg, Settings model)
        {
            switch (msg)
            {
                case Message.Loaded l:
                    // Loaded replaces the whole settings record.
                    return SettingsRows.ret<Settings, Message>(l.Settings);
                case Message.KindLoaded k:
                    // Merges the server's settings into the kind's current settings via ofServer
                    // and leaves the other kinds as they are.
                    return SettingsRows.ret<Settings, Message>(withKind(model, k.Kind, AccountRequests.ofServer(kindOf(model, k.Kind), k.Settings)));
                case Message.Done _:
                    // Done carries nothing, so the model stays as it is.
                    return SettingsRows.ret<Settings, Message>(model);
                case Message.ToggleShow t:
                    // Flips the kind's switch in the model at once and sends the whole changed
                    // settings of that kind to the server; the model does not wait for the reply.
                    var m = kindOf(model, t.Kind) with { ShowNotifications = !kindOf(model, t.Kind).ShowNotifications };
                    return Tuple.Create(withKind(model, t.Kind, m), AccountRequests.updateNotifySettings<Message>(t.Kind, m, new Message.Done()), NavigationMessage.NoOp);
                case Message.SoundChosen c:
                    // The sound goes to soundKind, the kind whose sound row was opened last; the
                    // message itself names no kind.
                    var withSound = kindOf(model, soundKind) with { Sound = c.Sound };
                    return Tuple.Create(withKind(model, soundKind, withSound), AccountRequests.updateNotifySettings<Message>(soundKind, withSound, new Message.Done()), NavigationMessage.NoOp);
                default:
                    // Every other message is taken as OpenSound; a message of any other type would
                    // fail this cast.
                    var o = (Message.OpenSound)msg;
                    // Stored before the sound page is pushed, so the sound picked there lands on
                    // this kind.
                    soundKind = o.Kind;
                    // The sound page starts from this kind's current settings.
                    return SettingsRows.ret<Settings, Message>(model, NavigationMessage.NewPush(AppPage.NewSoundSelection(new TypedMessageSettings(kindOf(model, o.Kind), null))));
            }
        }

        /// <summary>
        /// Two rows per kind. SelectMany's index k is the kind number, so Users is 0, Groups 1 and
        /// Channels 2. The first row toggles the switch and shows on or off. The second opens the
        /// sound page and shows None for no sound, or else the sound's text.
        /// </summary>
        public static ViewElement view(Settings model, FSharpFunc<Message, Unit> dispatch) =>
            SettingsRows.page(global::Localization.Resources.SettingsPage_NotificationsAndSounds, new[] { "Users", "Groups", "Channels" }.SelectMany((name, k) => new[] {
                SettingsRows.row<Message>(name, kindOf(model, k).ShowNotifications ? "on" : "off", dispatch, new Message.ToggleShow(k)),
                SettingsRows.row<Message>(name + " sound", kindOf(model, k).Sound.IsNoSound ? global::Localization.Resources.NotificationsSound_None : SoundModule.toString(kindOf(model, k).Sound),
                    dispatch, new Message.OpenSound(k)) }).ToArray());
    }

    /// <summary>Picks the sound of one kind of message.</summary>
    public static class SoundSelection
    {
        public abstract class Message
        {
            public sealed class Select : Message { public readonly Sound Sound; public Select(Sound sound) { Sound = sound; } }
        }

        /// <summary>
        /// Any message is cast to Select, the only message kind here.
        /// </summary>
        public static Tuple<TypedMessageSettings, FSharpList<FSharpFunc<FSharpFunc<Message, Unit>, Unit>>, NavigationMessage> update(Message msg, TypedMessageSettings model)
        {
            // Tells the registered notifications page first, then updates this page's own model so
            // the new pick is starred.
            NotificationAndSound.soundChosen(((Message.Select)msg).Sound);
            return SettingsRows.ret<TypedMessageSettings, Message>(model with { Settings = model.Settings with { Sound = ((Message.Select)msg).Sound } });
        }

        /// <summary>
        /// The rows are None, then Default, then the catalog's sounds; the row equal to the current
        /// sound gets an asterisk prefix.
        /// </summary>
        public static ViewElement view(TypedMessageSettings model, FSharpFunc<Message, Unit> dispatch) =>
            SettingsRows.page(global::Localization.Resources.NotificationsSound_Title,
                new[] { Tuple.Create(global::Localization.Resources.NotificationsSound_None, Sound.NoSound), Tuple.Create(global::Localization.Resources.NotificationsSound_Default, Sound.Default) }
                    .Concat(global::App.Layout.NotificationSoundCatalog.AvailableSounds)
                    .Select(s => SettingsRows.row<Message>((Equals(s.Item2, model.Settings.Sound) ? "* " : "") + s.Item1, null, dispatch, new Message.Select(s.Item2))).ToArray());
    }
}
