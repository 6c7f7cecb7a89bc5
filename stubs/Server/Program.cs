// Stand-in for the publisher's online services (a stand-in): starts the REST API and the scalable game
// server on 127.0.0.1, on the ports the game's NetworkParameters asset names, with the fixed test
// certificate (server.pfx, no password) whose public key that asset pins, and the user-reporting service
// (UserReportingService). Runs until Ctrl-C.
using System;
using System.IO;
using System.Security.Cryptography.X509Certificates;
using System.Threading;

namespace StandInServer
{
    public static class Program
    {
        public const int REST_PORT = 47180;
        public const int GAME_PORT = 47181;
        public const int USER_REPORTING_PORT = 47182;

        /// <summary>Starts both servers; the returned action stops them.</summary>
        public static Action Start(int aRestPort = REST_PORT, int aGamePort = GAME_PORT)
        {
            var accounts = new Accounts();
            var rest = new RestApi(accounts, aRestPort);
            var certificate = X509CertificateLoader.LoadPkcs12FromFile(Path.Combine(AppContext.BaseDirectory, "server.pfx"), "");
            var game = new GameServer(accounts, rest, certificate, aGamePort);
            rest.Start();
            game.Start();
            return () => { game.Stop(); rest.Stop(); };
        }

        public static int Main(string[] args)
        {
            // Optional arguments: other REST, game server and user-reporting ports (so that several can run on one machine)
            int[] ports = { REST_PORT, GAME_PORT, USER_REPORTING_PORT };
            for (int i = 0; i < args.Length && i < ports.Length; i++) ports[i] = int.Parse(args[i]);
            Action stop = Start(ports[0], ports[1]);
            var userReporting = new UserReportingService(ports[2]);
            userReporting.Start();
            Console.WriteLine("User reporting service on http://127.0.0.1:" + ports[2] + "/");
            Console.WriteLine("REST API on http://127.0.0.1:" + ports[0] + "/, game server on 127.0.0.1:" + ports[1] + " (TLS)");
            var done = new ManualResetEventSlim();
            Console.CancelKeyPress += (s, e) => { e.Cancel = true; done.Set(); };
            done.Wait();
            stop();
            userReporting.Stop();
            return 0;
        }
    }
}
