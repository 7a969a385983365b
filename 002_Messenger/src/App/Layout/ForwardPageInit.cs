using Microsoft.FSharp.Control;
using Microsoft.FSharp.Core;
using Messenger;

namespace App.Layout
{
    /// <summary>
    /// The forward page's first load (ForwardPage.initCmd): the stored peers, then contacts,
    /// statuses and participant counts, ending in LoadPeers. Each run loads afresh.
    /// </summary>
    internal static class ForwardPageInit
    {
        internal static readonly FSharpAsync<ForwardPage.Message> command =
            ExtraTopLevelOperators.DefaultAsyncBuilder.Delay(new ForwardPage.LoadPeerInfoContinuation());
    }
}
