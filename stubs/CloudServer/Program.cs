// Stand-in for the Tango Cloud server, which commands the clients and is not rebuilt here.
// It serves its actor's path over HTTP, keeps the clients that connect, and sends them what is typed:
// `printers` or `print PRINTER Pdf|Txt FILE`.
using Akka.Actor;
using Akka.Configuration;
using CybeLio.Platform.AkkaMessages.Classes;
using CybeLio.Platform.AkkaMessages.Classes.Printer;
using System;
using System.Collections.Generic;
using System.Net;
using System.Text;
using System.Threading.Tasks;

namespace CybeLio.Stubs.CloudServer
{
    public class ActorServer : ReceiveActor
    {
        private readonly List<IActorRef> clients = new List<IActorRef>();

        public ActorServer()
        {
            Receive<ConnectRequest>(request =>
            {
                Console.WriteLine($"Connected: {request.MachineName}");
                clients.Add(Sender);
                Sender.Tell(new ConnectResponse());
            });

            Receive<GetPrintersResponse>(response => Console.WriteLine(string.Join(Environment.NewLine, response.Printers)));

            Receive<GetPrintersRequest>(request => clients.ForEach(client => client.Tell(request)));

            Receive<PrintRequest>(request => clients.ForEach(client => client.Tell(request)));
        }
    }

    internal static class Program
    {
        private static void Main(string[] args)
        {
            string port = args.Length > 0 ? args[0] : "8090";

            var system = ActorSystem.Create("CloudServer", ConfigurationFactory.ParseString(
                "akka.actor.provider = remote\nakka.remote.dot-netty.tcp { port = 0, hostname = localhost }"));
            var server = system.ActorOf(Props.Create(() => new ActorServer()), "Server");
            string serverPath = server.Path.ToStringWithAddress(((ExtendedActorSystem)system).Provider.DefaultAddress);

            var listener = new HttpListener();
            listener.Prefixes.Add($"http://localhost:{port}/");
            listener.Start();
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
            Console.WriteLine($"Serving {serverPath} on port {port}; type `printers` or `print PRINTER Pdf|Txt FILE`.");

            string line;
            while ((line = Console.ReadLine()) != null)
            {
                var words = line.Split(' ');
                if (words[0] == "printers")
                {
                    server.Tell(new GetPrintersRequest());
                }
                else if (words[0] == "print" && words.Length == 4)
                {
                    var contentType = (PrinterContentType)Enum.Parse(typeof(PrinterContentType), words[2]);
                    server.Tell(new PrintRequest { PrinterName = words[1], ContentType = contentType, Filename = words[3] });
                }
            }
        }
    }
}
