using System;

namespace Messenger.Platform
{
    /// <summary>
    /// The success of a background sync run (it carries nothing more).
    /// </summary>
    [Serializable]
    public sealed partial class BackgroundSyncSuccess
    {
    }
}
