/*
 * Builds the starting state for a connecting panel: a cancellation source, an initial model and a
 * startup command, all set once in the static constructor before the class is first used.
 */
using System.Threading;

using Fabulous;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;

using MtProto.Client;

using Messenger;

namespace App.Layout
{
    internal static class ConnectingPanelState
    {
        /// <summary>
        /// Not readonly, so other code can replace it with a new source.
        /// </summary>
        internal static CancellationTokenSource cts;

        internal static readonly ConnectingPanel.Model initialModel;

        internal static readonly FSharpList<FSharpFunc<FSharpFunc<ConnectingPanel.Message, Unit>, Unit>> initialCommand;

        static ConnectingPanelState()
        {
            cts = new CancellationTokenSource();
            initialModel = new ConnectingPanel.Model(Client.ConnectionState.Connected, false, 0, false);
            // Delay holds back the connect workflow until the command runs, and the message it
            // returns is dispatched to the panel.
            initialCommand = Cmd.ofAsyncMsg<ConnectingPanel.Message>(
                ExtraTopLevelOperators.DefaultAsyncBuilder.Delay<ConnectingPanel.Message>(new ConnectingPanel.ConnectWorkflow()));
        }
    }
}
