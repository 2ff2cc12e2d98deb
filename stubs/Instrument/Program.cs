/*
 * Stand-in for the instrument (a total station), which is a device that cannot be had here. It
 * listens on 127.0.0.1 at the TCP port given with --port (default 5555) and the UDP port given
 * with --udp-port (default 6555, the video link), reads every frame with the project's own
 * FiHeader and message classes, and answers with the project's own response and event classes,
 * computed from a plain instrument model (InstrumentModel.cs). The link protocol is described at
 * the top of stubs/XnpClient/XnpClientApi.cs.
 *
 * Options: --pin CODE enables PIN/PUK protection with that PIN (--puk CODE sets the PUK).
 * Commands on standard input: "drop SECONDS" drops every TCP link (UDP links stay) and
 * refuses new ones for that long; "quit" ends the program. Without standard input it runs
 * until it is stopped.
 */
using System;
using System.Globalization;
using System.Threading;

namespace Brimeto.Stubs.Instrument
{
    internal static class Program
    {
        private static int Main(string[] args)
        {
            int port = 5555;
            int udpPort = 6555;
            var instrument = new Instrument();
            for (int i = 0; i + 1 < args.Length; i += 2)
            {
                switch (args[i])
                {
                    case "--port":
                        port = int.Parse(args[i + 1], CultureInfo.InvariantCulture);
                        break;
                    case "--udp-port":
                        udpPort = int.Parse(args[i + 1], CultureInfo.InvariantCulture);
                        break;
                    case "--pin":
                        instrument.Model.Pin = args[i + 1];
                        break;
                    case "--puk":
                        instrument.Model.Puk = args[i + 1];
                        break;
                    default:
                        Console.Error.WriteLine("usage: Instrument [--port N] [--udp-port N] [--pin CODE] [--puk CODE]");
                        return 2;
                }
            }

            using (var server = new InstrumentServer(instrument, port, udpPort))
            {
                server.Start();
                Console.WriteLine($"Instrument stand-in listening on 127.0.0.1:{server.Port} (UDP {server.UdpPort})");
                string line;
                while ((line = Console.ReadLine()) != null && line.Trim() != "quit")
                {
                    var words = line.Trim().Split(' ');
                    if (words.Length == 2 && words[0] == "drop")
                    {
                        server.DropLinks(TimeSpan.FromSeconds(double.Parse(words[1], CultureInfo.InvariantCulture)));
                        Console.WriteLine("links dropped");
                    }
                }
                if (line == null)
                {
                    var stop = new ManualResetEventSlim();
                    Console.CancelKeyPress += (sender, e) => { e.Cancel = true; stop.Set(); };
                    AppDomain.CurrentDomain.ProcessExit += (sender, e) => stop.Set();
                    stop.Wait();
                }
            }
            return 0;
        }
    }
}
