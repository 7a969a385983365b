using Microsoft.FSharp.Core;

namespace Messenger.Android
{
    /// <summary>
    /// Counts the started activities: the application is in the foreground while the count is above zero.
    /// </summary>
    public static class AndroidApplication
    {
        public sealed class Message
        {
            private readonly int step;

            private Message(int step)
            {
                this.step = step;
            }

            public static Message IncreaseBackgroundCounter { get; } = new Message(1);

            public static Message DecreaseBackgroundCounter { get; } = new Message(-1);

            public bool IsIncreaseBackgroundCounter => step > 0;

            public bool IsDecreaseBackgroundCounter => step < 0;

            internal int Step => step;
        }

        private static int startedActivities;

        public static int StartedActivities => startedActivities;

        public static FSharpFunc<Message, Unit> post { get; } = FSharpFunc<Message, Unit>.FromConverter(message =>
        {
            System.Threading.Interlocked.Add(ref startedActivities, message.Step);
            return null;
        });
    }
}
