/*
 * Runs ClientService against test probes standing in for the server. The constructor serves
 * whatever actor path Serve last stored over HTTP on a free local port. It writes that port and
 * HLMachine localhost into the registry subkey for TEST/1, which ClientService is given.
 * StartAndConnect then answers the connect handshake. The tests check printer listing,
 * reconnection and printing against this machine's CUPS queues through lpstat.
 */
using Akka.Actor;
using CybeLio.Platform.AkkaMessages.Classes;
using CybeLio.Platform.AkkaMessages.Classes.Printer;
using Microsoft.Win32;
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading.Tasks;
using Xunit;

namespace CybeLio.Desktop.Akka.Tests
{
    public class ClientServiceTests : global::Akka.TestKit.Xunit2.TestKit
    {
        private static readonly TimeSpan Timeout = TimeSpan.FromSeconds(30);
        private readonly HttpListener listener = new HttpListener();
        private readonly ClientService service;
        private string serverPath;

        /// <summary>
        /// Port 0 lets the remote transport pick a free port, so the probes get network addresses
        /// that the client can reach.
        /// </summary>
        public ClientServiceTests()
            : base("akka.actor.provider = remote\nakka.remote.dot-netty.tcp { port = 0, hostname = localhost }")
        {
            int port = FreePort();
            listener.Prefixes.Add($"http://localhost:{port}/");
            listener.Start();
            // Every request, whatever its URL, gets the current serverPath as its body, so after
            // Serve changes it, later requests return the new probe.
            Task.Run(() =>
            {
                while (true)
                {
                    var context = listener.GetContext();
                    var body = Encoding.UTF8.GetBytes(serverPath);
                    context.Response.OutputStream.Write(body, 0, body.Length);
                    context.Response.Close();
                }
            });

            WriteRegistry("TEST/1", port);
            service = new ClientService("TEST/1");
        }

        internal static void WriteRegistry(string hlNumber, int port)
        {
            // CreateSubKey also opens an existing key, so reruns overwrite the values; the port is
            // stored as an int, which the int cast in RegistryKeyHelper needs.
            using (var key = Registry.LocalMachine.CreateSubKey(@"SOFTWARE\Quaberio\" + hlNumber))
            {
                key.SetValue("HLMachine", "localhost");
                key.SetValue("TangoCloudPort", port);
                key.Flush();
            }
        }

        internal static string[] Run(string fileName, string arguments)
        {
            var process = Process.Start(new ProcessStartInfo(fileName, arguments) { UseShellExecute = false, RedirectStandardOutput = true });
            // Reading all output before WaitForExit keeps the child from blocking on a full pipe;
            // dropping empty entries means a trailing newline adds none, so Length counts lines.
            string output = process.StandardOutput.ReadToEnd();
            process.WaitForExit();
            return output.Split(new[] { '\n' }, StringSplitOptions.RemoveEmptyEntries);
        }

        private static int FreePort()
        {
            // Port 0 makes the system choose a free port, released at once so the HttpListener can
            // bind it.
            var tcp = new TcpListener(IPAddress.Loopback, 0);
            tcp.Start();
            int port = ((IPEndPoint)tcp.LocalEndpoint).Port;
            tcp.Stop();
            return port;
        }

        private void Serve(IActorRef server)
        {
            // Stores the probe's full remote path with host and port, which the listener returns
            // from then on.
            serverPath = server.Path.ToStringWithAddress(((ExtendedActorSystem)Sys).Provider.DefaultAddress);
        }

        private IActorRef StartAndConnect(global::Akka.TestKit.TestProbe server)
        {
            Serve(server);
            service.Start();
            // The predicate also requires this machine's name; after the reply, LastSender is the
            // client actor that sent the request.
            server.ExpectMsg<ConnectRequest>(request => request.MachineName == Environment.MachineName, Timeout);
            server.Reply(new ConnectResponse());
            return server.LastSender;
        }

        protected override void AfterAll()
        {
            service.Stop();
            listener.Stop();
            base.AfterAll();
        }

        [Fact]
        public void Start_ConnectsAndListsTheCupsPrinters()
        {
            var server = CreateTestProbe();
            var client = StartAndConnect(server);

            client.Tell(new GetPrintersRequest());

            var response = server.ExpectMsg<GetPrintersResponse>(Timeout);
            // Each line is one CUPS destination; NotEmpty makes the test need at least one
            // printer, and sorting ignores order.
            var cupsPrinters = Run("lpstat", "-e");
            Assert.NotEmpty(cupsPrinters);
            Assert.Equal(cupsPrinters.OrderBy(name => name), response.Printers.OrderBy(name => name));
        }

        [Fact]
        public void ServerGoesAway_ClientConnectsToTheNewOne()
        {
            var oldServer = CreateTestProbe();
            StartAndConnect(oldServer);
            var newServer = CreateTestProbe();
            Serve(newServer);

            // The listener already returns the new probe's path, so the client must reach it after
            // losing the old one.
            Sys.Stop(oldServer.Ref);

            newServer.ExpectMsg<ConnectRequest>(Timeout);
        }

        [Fact]
        public void PrintRequestPdf_LeavesACompletedJobOnThePrinter()
        {
            string printer = Run("lpstat", "-e").First();
            // Counted before printing so the wait below looks for exactly one more completed job.
            int completedJobs = Run("lpstat", $"-W completed -o {printer}").Length;
            string file = Path.GetTempFileName();
            File.WriteAllText(file, "%PDF-1.4\n%%EOF\n");
            var client = StartAndConnect(CreateTestProbe());

            client.Tell(new PrintRequest { PrinterName = printer, ContentType = PrinterContentType.Pdf, Filename = file });

            AwaitCondition(() => Run("lpstat", $"-W completed -o {printer}").Length == completedJobs + 1, Timeout);
        }
    }
}
