using Microsoft.FSharp.Core;

namespace Messenger.Android
{
    /// <summary>
    /// Counts the started activities: the application is in the foreground while the count is above zero; the mode
    /// agent (AppModule) is told when it goes to the background and comes back.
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
            int started = System.Threading.Interlocked.Add(ref startedActivities, message.Step);
            // The last started activity stopping sends the app to the background; the first one starting brings it back.
            if (started == 0 && message.IsDecreaseBackgroundCounter)
                AppModule.post.Invoke(AppMessages.Message.NewModeChanged(AppMode.Background));
            else if (started == 1 && message.IsIncreaseBackgroundCounter)
                AppModule.post.Invoke(AppMessages.Message.NewModeChanged(AppMode.Foreground));
            return null;
        });
    }
}
