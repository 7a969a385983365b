// The start: MainActivity loads the app and the start page shows; its button opens the phone page, its Terms of Service
// link the browser; the start's output holds the head's bindings.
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

        [Fact]
        public void TermsOfServiceOpensItsAddressInTheBrowser()
        {
            var app = AppHost.App;
            if (app.Screen().Contains("Phone number"))
                app.Back(); // the test above went on to the phone page
            app.WaitFor("Terms of Service");
            app.Tap("Terms of Service");
            Assert.Contains("--- browser: http://chatapp.example/terms_of_use.html ---", Start.Host.Started());
        }

        [Fact]
        public void TheStartShipsTheMsgpackAndBarcodeBindings()
        {
            // The head references 009 and 011 as it does the other bindings: the start's output holds them.
            foreach (var name in new[] { "Org.Msgpack.Core", "ME.Cydavia.Barcodescanner.Core" })
                Assert.True(System.IO.File.Exists(System.IO.Path.Combine(System.AppContext.BaseDirectory, name + ".dll")), name);
        }
    }
}
