// The start: MainActivity loads the app and the start page shows; its button opens the phone page.
using Xunit;

namespace Messenger.AppTests
{
    public class StartTests
    {
        [Fact]
        public void StartPageShowsAndOpensThePhonePage()
        {
            var app = AppHost.App;
            app.WaitFor("Start Messaging");
            app.Tap("Start Messaging");
            app.WaitFor("Phone number");
        }
    }
}
