// Messenger server replacement: the entry point. MESSENGER_SERVER_PORT (default 4443, the client's default endpoint 127.0.0.1:4443) is the port on 127.0.0.1;
// MESSENGER_SERVER_KEY (default ./messenger-server.pub) names the public key file the client reads;
// MESSENGER_SERVER_USERS makes accounts at start.
using System;
using System.Threading;

namespace Messenger.Server
{
    public static class Program
    {
        public static int Main(string[] args)
        {
            var portText = Environment.GetEnvironmentVariable("MESSENGER_SERVER_PORT");
            int port = string.IsNullOrEmpty(portText) ? 4443 : int.Parse(portText);
            var keyPath = Environment.GetEnvironmentVariable("MESSENGER_SERVER_KEY");
            if (string.IsNullOrEmpty(keyPath)) keyPath = "messenger-server.pub";
            var key = ServerRsaKey.LoadOrCreate(keyPath);
            using var server = new MessengerServer(key);
            // MESSENGER_SERVER_USERS: accounts made at start, "phone:first name:password;..." (the password is optional).
            foreach (var entry in (Environment.GetEnvironmentVariable("MESSENGER_SERVER_USERS") ?? "").Split(';', StringSplitOptions.RemoveEmptyEntries))
            {
                var f = entry.Split(':');
                var u = server.Store.AddUser(f[0], f.Length > 1 && f[1] != "" ? f[1] : "User", "");
                if (f.Length > 2 && f[2] != "") u.Password = Srp.Create(f[2], null);
                Console.WriteLine($"account {u.Id}: +{u.Phone} {u.FirstName}{(u.Password != null ? " (with password)" : "")}");
            }
            server.Start(port);
            Console.WriteLine($"public key: {System.IO.Path.GetFullPath(keyPath)} (start the client with MESSENGER_SERVER_KEY set to it)");
            var quit = new ManualResetEventSlim();
            Console.CancelKeyPress += (s, e) => { e.Cancel = true; quit.Set(); };
            using var term = System.Runtime.InteropServices.PosixSignalRegistration.Create(System.Runtime.InteropServices.PosixSignal.SIGTERM, c => { c.Cancel = true; quit.Set(); });
            quit.Wait();
            return 0;
        }
    }
}
