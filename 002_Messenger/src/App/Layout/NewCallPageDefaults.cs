/*
 * Supplies shared starting values for the new-call page: a model with empty user and status maps,
 * search disabled and an empty string, plus a zero count.
 */
using System.Collections.Generic;
using Messenger.Models;
using static Messenger.NewCallPage;
using MtProto.Api.Scheme.Common;

namespace App.Layout {
    internal static class NewCallPageDefaults {
        internal static readonly Model DefaultModel = new Model(
            new Dictionary<int, UserEntry>(),
            new Dictionary<int, UserStatus>(),

            Messenger.Models.ChatsInfoPage.SearchStatus.Disabled,
            string.Empty
        );

        /// <summary>
        /// Unlike DefaultModel this field is not readonly, so any code in the assembly can reassign
        /// it.
        /// </summary>
        internal static int DefaultCount = 0;
    }
}
