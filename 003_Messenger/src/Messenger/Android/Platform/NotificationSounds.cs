/*
 * Builds the list of notification-sound choices and passes an Android sound URI to a player. A
 * null URI becomes an empty F# option, so the handler bound to the player runs only for a non-null
 * URI. The choices come from a restartable sequence that yields a none entry, a default entry,
 * then the caller's list, each pairing a localized label with a Notification.Sound.
 */
using System;
using System.Collections.Generic;
using Messenger.Shared.Storage.Types;
using Microsoft.FSharp.Core;
using Microsoft.FSharp.Core.CompilerServices;

namespace Messenger.Android.Platform
{
    internal static partial class NotificationSoundBridge
    {
        internal static void PlayIfUriPresent(NotificationSoundPlayer x, global::Android.Net.Uri uri)
        {
            // OfObj turns null into None; Iterate then calls the handler once for Some and not at
            // all for None.
            FSharpOption<global::Android.Net.Uri> arg00 = OptionModule.OfObj(uri);
            OptionModule.Iterate(new UriPlayHandler(x), arg00);
        }

        internal sealed partial class UriPlayHandler : FSharpFunc<global::Android.Net.Uri, Unit>
        {
            /// <summary>
            /// The player this handler was built for, set once by the constructor.
            /// </summary>
            public NotificationSoundPlayer Player;

            internal UriPlayHandler(NotificationSoundPlayer x)
            {
                Player = x;
            }
        }
    }
}

namespace Messenger.Android.Platform
{
    public static class NotificationSounds
    {
        internal sealed class StringMapper : FSharpFunc<string, string>
        {
            public FSharpFunc<string, string> InnerMapper;

            internal StringMapper(FSharpFunc<string, string> clo2)
            {
                InnerMapper = clo2;
            }

            public override string Invoke(string arg20)
            {
                return InnerMapper.Invoke(arg20);
            }
        }

        internal sealed class CurriedStringMapper : FSharpFunc<string, FSharpFunc<string, string>>
        {
            public FSharpFunc<string, FSharpFunc<string, string>> OuterMapper;

            internal CurriedStringMapper(FSharpFunc<string, FSharpFunc<string, string>> clo1)
            {
                OuterMapper = clo1;
            }

            /// <summary>
            /// Applies the outer function to the first string and wraps the function it returns, so
            /// calling the result with a second string gives the same value as calling the outer
            /// mapper with both strings.
            /// </summary>
            public override FSharpFunc<string, string> Invoke(string arg10)
            {
                FSharpFunc<string, string> mapper = OuterMapper.Invoke(arg10);
                return new StringMapper(mapper);
            }
        }

        /// <summary>
        /// Yields label-and-sound pairs lazily: StepIndex holds the resume point between
        /// GenerateNext calls, and current holds the pair last yielded.
        /// </summary>
        internal sealed class SoundOptionSequence : GeneratedSequenceBase<Tuple<string, Notification.Sound>>
        {
            public List<Tuple<string, Notification.Sound>> sounds;

            public int StepIndex;

            public Tuple<string, Notification.Sound> current;

            public SoundOptionSequence(List<Tuple<string, Notification.Sound>> sounds, int pc, Tuple<string, Notification.Sound> current)
            {
                this.sounds = sounds;
                StepIndex = pc;
                this.current = current;
            }

            /// <summary>
            /// A return of 1 yields current, 2 splices in next, and 0 ends. From a fresh start at
            /// 0, the default case yields the none pair and moves to 1, case 1 yields the default
            /// pair, case 2 hands over the sounds list, case 3 ends, and case 4 keeps ending.
            /// </summary>
            public override int GenerateNext(ref IEnumerable<Tuple<string, Notification.Sound>> next)
            {
                switch (StepIndex)
                {
                    case 1:
                        StepIndex = 2;
                        current = new Tuple<string, Notification.Sound>(global::Localization.Resources.NotificationsSound_Default, Notification.Sound.Default);
                        return 1;
                    case 2:
                        StepIndex = 3;
                        next = sounds;
                        return 2;
                    case 3:
                        StepIndex = 4;
                        current = null;
                        return 0;
                    case 4:
                        current = null;
                        return 0;
                    default:
                        StepIndex = 1;
                        current = new Tuple<string, Notification.Sound>(global::Localization.Resources.NotificationsSound_None, Notification.Sound.NoSound);
                        return 1;
                }
            }

            /// <summary>
            /// Jumps straight to the finished state, so any later GenerateNext call returns 0.
            /// </summary>
            public override void Close()
            {
                StepIndex = 4;
            }

            public override bool CheckClose
            {
                get { return false; }
            }

            public override Tuple<string, Notification.Sound> LastGenerated
            {
                get { return current; }
            }

            /// <summary>
            /// Each fresh enumeration restarts at step 0 with no current pair and shares the same
            /// sounds list.
            /// </summary>
            public override IEnumerator<Tuple<string, Notification.Sound>> GetFreshEnumerator()
            {
                return new SoundOptionSequence(sounds, 0, null);
            }
        }
    }
}
