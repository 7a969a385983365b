/*
 * Holds static state shared by the dialog and chat pages, set up once by the static constructor
 * before any field is first read.
 */
using System.Collections.Generic;
using Messenger;
using Messenger.Models;

namespace App.Layout
{
    internal static class SessionState
    {
        internal static readonly CreateDialogPage.Model DefaultDialogModel;

        internal static readonly Dictionary<long, CreateDialogPage.CreateDialogPeer> PeerCache;

        /// <summary>
        /// Both arrays start with zero length and are readonly, so they stay empty.
        /// </summary>
        internal static readonly long[] ChatIds;

        internal static readonly long[] UserIds;

        /// <summary>
        /// Readonly and set to Disabled in the constructor, so it never changes afterwards.
        /// </summary>
        internal static readonly Messenger.Models.ChatsInfoPage.SearchStatus CurrentSearchStatus;

        /// <summary>
        /// The only field that can be reassigned; it starts at zero.
        /// </summary>
        internal static int Counter;

        static SessionState()
        {
            PeerCache = new Dictionary<long, CreateDialogPage.CreateDialogPeer>();
            ChatIds = new long[] {};
            UserIds = new long[] {};
            CurrentSearchStatus = Messenger.Models.ChatsInfoPage.SearchStatus.Disabled;
            DefaultDialogModel = new CreateDialogPage.Model(
                CreateDialogPage.DefaultPeers,
                CreateDialogPage.DefaultSelectedPeers,
                CreateDialogPage.DefaultFoundPeers,
                string.Empty,
                CreateDialogPage.DefaultStatus
            );
        }
    }
}
