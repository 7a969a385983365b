/*
 * Holds the three Fabulous attribute keys for a group call view's group name, username and
 * conference-ended callback. The static constructor creates them once, so every reader of these
 * readonly fields gets the same key objects.
 */
namespace App.Layout {
    using System;
    using System.Diagnostics;

    internal static class GroupCallKeys {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly Fabulous.AttributeKey<string> GroupNameKey;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly Fabulous.AttributeKey<string> UsernameKey;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly Fabulous.AttributeKey<Action<Microsoft.FSharp.Core.Unit>> ConferenceEndedKey;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static int GroupCallCounter;

        /// <summary>
        /// Each name carries a GroupCallView_ prefix, which keeps it apart from the unprefixed
        /// names that SessionKeys uses.
        /// </summary>
        static GroupCallKeys() {
            GroupCallKeys.GroupNameKey = new Fabulous.AttributeKey<string>("GroupCallView_GroupName");
            GroupCallKeys.UsernameKey = new Fabulous.AttributeKey<string>("GroupCallView_Username");
            GroupCallKeys.ConferenceEndedKey = new Fabulous.AttributeKey<Action<Microsoft.FSharp.Core.Unit>>("GroupCallView_ConferenceEnded");
        }
    }
}
