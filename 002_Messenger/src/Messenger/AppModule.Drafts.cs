/*
 * Builds one async that first loads the unsent stored drafts, then sends each of them in list
 * order, so every send starts only after the one before has finished. Nothing runs until the
 * returned async is started, and an empty list yields a chain that does nothing.
 */
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Control;
using Microsoft.FSharp.Core;

namespace Messenger
{
    public static partial class AppModule
    {
        /// <summary>
        /// Every stored draft that is not sent yet, sent one after another (DraftApi.sendDraft).
        /// </summary>
        static partial void sendDraftsWith(ref FSharpAsync<Unit> send)
        {
            FSharpAsyncBuilder builder = ExtraTopLevelOperators.DefaultAsyncBuilder;
            // The draft list is read only when the async runs, so drafts stored after sendDrafts
            // is called but before the chain starts are still included.
            send = builder.Bind(Shared.Storage.DraftMessage.getUnsentAsync(), FuncConvert.FromFunc((FSharpList<Shared.Storage.DraftMessage.StoredDraftMessage> drafts) =>
            {
                FSharpAsync<Unit> all = builder.Zero();
                foreach (Shared.Storage.DraftMessage.StoredDraftMessage stored in drafts)
                {
                    // Each round wraps the chain built so far; for drafts A then B the result runs
                    // Zero, then sends A, then sends B, and a send that throws stops the ones
                    // after it.
                    FSharpAsync<Unit> before = all;
                    // Shared.Client.current is read only when this draft's turn comes, not when
                    // the chain is built.
                    all = builder.Bind(before, FuncConvert.FromFunc((Unit _) => DraftApi.sendDraft(stored.Peer, stored.Draft, Shared.Client.current)));
                }
                return all;
            }));
        }
    }
}
