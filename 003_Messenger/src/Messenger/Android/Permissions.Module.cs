/*
 * Shared static state for permission requests: an event stream of PermissionRequest values, a
 * mailbox processor started with a PermissionInbox, a handler function over Message values, and an
 * integer counter. All four are created during type initialization, so the mailbox begins running
 * the first time PermissionHub is touched.
 */
using System.Diagnostics;

using Android;
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.OS;
using Android.Provider;
using Android.Runtime;
using Android.Views;
using Android.Widget;

using AndroidX.AppCompat.App;
using AndroidX.AppCompat.Content;
using AndroidX.Core.App;
using AndroidX.Core.Content;

using Messenger.Android.Permissions;

using Microsoft.FSharp.Control;
using Microsoft.FSharp.Core;
using Microsoft.FSharp.Collections;

namespace Messenger.Android {
internal static class PermissionHub {

[DebuggerBrowsable(DebuggerBrowsableState.Never)]
internal static readonly EventStream<PermissionRequest> PermissionRequests = new EventStream<PermissionRequest>(FSharpOption<bool>.Some(true));

[DebuggerBrowsable(DebuggerBrowsableState.Never)]
internal static readonly FSharpMailboxProcessor<Message> Mailbox = FSharpMailboxProcessor<Message>.Start(new PermissionInbox(), (FSharpOption<System.Threading.CancellationToken>)null);

[DebuggerBrowsable(DebuggerBrowsableState.Never)]
internal static readonly FSharpFunc<Message,Microsoft.FSharp.Core.Unit> MessageHandler = new PermissionMessageHandler() as FSharpFunc<Message,Microsoft.FSharp.Core.Unit>;

[DebuggerBrowsable(DebuggerBrowsableState.Never)]
internal static int Counter = 0;

}

}
