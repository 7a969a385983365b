// Sign-in by phone from the start: a wrong code is refused, the right one signs up, the first sync runs and the chats list opens.
using System.Threading;
using Xunit;

namespace Messenger.AppTests
{
    public class SignInTests
    {
        [Fact]
        public void WrongCodeIsRefusedAndTheRightOneOpensTheChatsList()
        {
            var app = AppHost.App;
            // After StartTests the phone page shows already; alone, the start page.
            for (int i = 0; i < 100 && !app.Screen().Contains("Phone number"); i++, Thread.Sleep(200))
                if (app.Screen().Contains("Start Messaging"))
                    app.Tap("Start Messaging");
            app.WaitFor("Phone number");
            app.Type("1 1");
            Thread.Sleep(1500);
            app.Type("2 5550100");
            Thread.Sleep(1500);
            app.Tap("Next");
            app.WaitFor("Enter the code");
            var code = AppHost.CodeFor("15550100");
            app.Type("1 " + (code == "11111" ? "22222" : "11111"));
            Thread.Sleep(1500);
            app.Tap("Next");
            app.WaitFor("Wrong code");
            app.Type("1 " + code);
            Thread.Sleep(1500);
            app.Tap("Next");
            app.WaitFor("First name");
            app.Type("1 Test");
            Thread.Sleep(1500);
            app.Type("2 User");
            Thread.Sleep(1500);
            app.Tap("Next");
            Assert.DoesNotContain("Syncing", app.WaitFor("Search", 60));
        }
    }
}
