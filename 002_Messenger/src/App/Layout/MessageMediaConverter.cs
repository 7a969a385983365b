using System;
using Microsoft.FSharp.Control;
using Microsoft.FSharp.Core;
using MtProto.Api.Scheme.Common;
using MessageQueue = Messenger.Server.MessageQueue;

namespace App.Layout
{
    /// <summary>
    /// The module values of the message queue (MessageQueue): the preview of an outgoing media
    /// without a document (getMessageMediaFromInputMedia), the agent's error handler and the
    /// agent itself, started at first use with its error handler attached.
    /// </summary>
    internal static class MessageMediaConverter
    {
        internal static readonly FSharpFunc<InputMedia, FSharpFunc<FSharpOption<long>, FSharpOption<MessageMedia>>> getMessageMediaFromInputMedia =
            new MessageQueue.InputMediaWithDocConverter(null);

        internal static readonly FSharpFunc<Exception, Unit> AgentErrorHandler =
            FuncConvert.FromAction((Exception e) => Log.error(MessageQueue.Tag).Invoke("Message queue agent failed: " + e));

        internal static readonly FSharpMailboxProcessor<MessageQueue.AgentMessage> agent = StartAgent();

        static FSharpMailboxProcessor<MessageQueue.AgentMessage> StartAgent()
        {
            FSharpMailboxProcessor<MessageQueue.AgentMessage> agent = new FSharpMailboxProcessor<MessageQueue.AgentMessage>(new MessageQueue.RunMailboxLoop(), null);
            agent.Error += (sender, e) => AgentErrorHandler.Invoke(e);
            agent.Start();
            return agent;
        }
    }
}
