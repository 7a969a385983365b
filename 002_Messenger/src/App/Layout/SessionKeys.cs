/*
 * Holds six Fabulous attribute keys for session data: a user id, a full name, a phone number, two
 * backend URLs and a top-bar callback that takes a bool. The static constructor creates each key
 * once from a fixed name string, and the readonly fields hand out those same instances afterwards.
 */
namespace App.Layout {
    using System;
    using System.Diagnostics;

    internal static class SessionKeys {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly Fabulous.AttributeKey<int> UserIdKey;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly Fabulous.AttributeKey<string> NewsBackendUrlKey;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly Fabulous.AttributeKey<string> FullNameKey;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly Fabulous.AttributeKey<string> PhoneKey;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly Fabulous.AttributeKey<string> SportBackendUrlKey;

        /// <summary>
        /// The key's value is a delegate, not data, so an element carrying it holds a callback that
        /// receives a bool.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly Fabulous.AttributeKey<Action<bool>> TopBarActionKey;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static int SessionCounter;

        /// <summary>
        /// Runs once, before the first access to any static member. After it, each readonly field
        /// holds one key built from its plain, unprefixed name.
        /// </summary>
        static SessionKeys() {
            SessionKeys.UserIdKey = new Fabulous.AttributeKey<int>("UserId");
            SessionKeys.NewsBackendUrlKey = new Fabulous.AttributeKey<string>("NewsBackendUrl");
            SessionKeys.FullNameKey = new Fabulous.AttributeKey<string>("FullName");
            SessionKeys.PhoneKey = new Fabulous.AttributeKey<string>("Phone");
            SessionKeys.SportBackendUrlKey = new Fabulous.AttributeKey<string>("SportBackendUrl");
            SessionKeys.TopBarActionKey = new Fabulous.AttributeKey<Action<bool>>("TopBarAction");
        }
    }
}
