/*
 * Starts the message queue by posting an Init message that carries the given client to
 * MessageQueue's agent.
 */
namespace Messenger
{
    using Server;

    public partial class App
    {
        static partial void startMessageQueue (Shared.Client.MessengerClient client)
        {
            MessageQueue.agent.Post(MessageQueue.AgentMessage.NewInit(client));
        }
    }
}
