/*
 * Runs three F# mailboxes, each started once in the static constructor and each handling its
 * messages one at a time. Two of them run the same loop, which starts or stops the main connection
 * (ActiveClient). The third pauses or resumes MediaClient. A failure inside a loop goes to
 * ErrorHandler, which logs it, and the loop goes on to the next message. Errors a mailbox raises
 * itself go to the same handler.
 */
using System;
using System.Security.Cryptography;
using System.Threading;
using System.Threading.Tasks;
using Microsoft.FSharp.Control;
using Microsoft.FSharp.Core;
using static Messenger.Shared.Client;

namespace Messenger.Shared.StartupCode
{
    internal static partial class SyncHub
    {
        /// <summary>The media-only connection, made from the main one when first needed.</summary>
        internal static Messenger.Shared.Client.MessengerClient MediaClient;

        static SyncHub()
        {
            // ThreadLocal creates one SHA256 per thread on first use, so no instance is ever used
            // by two threads at once.
            Sha256Pool = new ThreadLocal<SHA256>(SHA256.Create);
            ErrorHandler = FuncConvert.FromFunc<Exception, Unit>(e =>
            {
                Log.kprintf<FSharpFunc<Exception, Unit>>(Messenger.Shared.Client.Tag, new PrintfFormat<FSharpFunc<Exception, Unit>, Unit, string, Unit, Exception>("Client mailbox failed: %A"), Log.LogType.Error).Invoke(e);
                return null;
            });
            SyncMailbox = FSharpMailboxProcessor<ClientSyncMessage>.Start(FuncConvert.FromFunc<FSharpMailboxProcessor<ClientSyncMessage>, FSharpAsync<Unit>>(inbox => FSharpAsync.AwaitTask(syncLoop(inbox))), null);
            // Runs the same loop as SyncMailbox but on its own queue, so requests posted here do
            // not wait behind SyncMailbox's.
            ReplyMailbox = FSharpMailboxProcessor<ClientSyncMessage>.Start(FuncConvert.FromFunc<FSharpMailboxProcessor<ClientSyncMessage>, FSharpAsync<Unit>>(inbox => FSharpAsync.AwaitTask(syncLoop(inbox))), null);
            MediaMailbox = FSharpMailboxProcessor<Media.Message>.Start(FuncConvert.FromFunc<FSharpMailboxProcessor<Media.Message>, FSharpAsync<Unit>>(inbox => FSharpAsync.AwaitTask(mediaLoop(inbox))), null);
            SyncMailbox.Error += (sender, e) => ErrorHandler.Invoke(e);
            ReplyMailbox.Error += (sender, e) => ErrorHandler.Invoke(e);
            MediaMailbox.Error += (sender, e) => ErrorHandler.Invoke(e);
        }

        /// <summary>Starts and stops the main connection one request at a time.</summary>
        static async Task syncLoop(FSharpMailboxProcessor<ClientSyncMessage> inbox)
        {
            while (true)
            {
                var msg = await FSharpAsync.StartAsTask(inbox.Receive(null), null, null);
                try
                {
                    if (msg is ClientSyncMessage.Start start)
                    {
                        // With no ActiveClient the answer is false and nothing is tried. Otherwise
                        // the answer is whatever startConnection reports, given 30000 and the
                        // message's Drop.
                        var ok = ActiveClient != null && await FSharpAsync.StartAsTask(startConnection(ActiveClient, 30000, start.Drop), null, null);
                        start.Reply.Reply(ok);
                    }
                    else if (ActiveClient != null) stopConnection(ActiveClient);
                }
                catch (Exception e)
                {
                    ErrorHandler.Invoke(e);
                    // A Start whose handling threw is still answered, with false, so its sender's
                    // wait ends.
                    if (msg is ClientSyncMessage.Start s) s.Reply.Reply(false);
                }
            }
        }

        static async Task mediaLoop(FSharpMailboxProcessor<Media.Message> inbox)
        {
            while (true)
            {
                var msg = await FSharpAsync.StartAsTask(inbox.Receive(null), null, null);
                try
                {
                    // A message that arrives before MediaClient is set is dropped, not kept for
                    // later.
                    if (MediaClient == null) continue;
                    if (msg is Media.Message.Pause) stopConnection(MediaClient);
                    else await FSharpAsync.StartAsTask(startConnection(MediaClient, 30000, FuncConvert.FromFunc<Unit, Unit>(_ => null)), null, null);
                }
                catch (Exception e) { ErrorHandler.Invoke(e); }
            }
        }
    }
}
