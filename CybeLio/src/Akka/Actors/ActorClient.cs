/*
 * Keeps a desktop actor connected to a remote server actor and passes printer requests on to a
 * child actor. The constructor blocks in TryConnect until a server path is found and resolved. It
 * then sends a ConnectRequest and hands the server selection to every child. When the server
 * answers with ConnectResponse it is watched, so a Terminated from it starts a new connection
 * attempt.
 */
using Akka.Actor;
using CybeLio.Platform.AkkaMessages.Classes;
using CybeLio.Platform.AkkaMessages.Classes.Printer;
using System;
using System.Threading;
using CybeLio.Desktop.Akka.Actors;
using CybeLio.Desktop.Akka.Actors.Messages;

namespace CybeLio.Akka.Actors
{
    public class ActorClient : ReceiveActor
    {
        private readonly Func<string> getServerPath;
        private ActorSelection server;

        private bool isConnected = false;

        public ActorClient(Func<string> getServerPath)
        {
            this.getServerPath = getServerPath;

            // The child must exist before TryConnect runs, so that RefreshServerInChildrenActors
            // can reach it.
            IActorRef actorPrinter = Context.ActorOf(Props.Create(() => new ActorClientPrinter()), "Printer");

            Receive<ConnectResponse>(message =>
            {
                Context.Watch(Sender);
                isConnected = true;
            });

            Receive<Terminated>(message =>
            {
                isConnected = false;
                Context.Unwatch(Sender);
                TryConnect();
            });

            Receive<GetPrintersRequest>(request => actorPrinter.Tell(request));

            Receive<PrintRequest>(request => actorPrinter.Tell(request));

            TryConnect();
        }

        private void TryConnect()
        {
            bool tryAgain = true;
            // The loop ends once a ConnectRequest has been sent, not when ConnectResponse arrives;
            // isConnected only turns true later, in that handler.
            while (!isConnected && tryAgain)
            {
                string serverPath = getServerPath.Invoke();

                if (!string.IsNullOrWhiteSpace(serverPath))
                {
                    server = Context.ActorSelection(serverPath);

                    try
                    {
                        // Waits up to 5 seconds; a failed or timed-out resolve lands in the catch,
                        // and the loop retries without sleeping.
                        server.ResolveOne(TimeSpan.FromSeconds(5)).Wait();

                        server.Tell(new ConnectRequest { MachineName = System.Environment.MachineName });
                        RefreshServerInChildrenActors();

                        tryAgain = false;
                    }
                    catch (Exception)
                    {
                        tryAgain = true;
                    }
                }
                else
                {
                    // An empty path means the lookup failed, so wait 5 seconds before asking
                    // again.
                    Thread.Sleep(TimeSpan.FromSeconds(5));
                }
            }
        }

        private void RefreshServerInChildrenActors()
        {
            var children = Context.GetChildren();
            foreach (var child in children)
            {
                child.Tell(new RefreshServerRequest { Server = server });
            }
        }
    }
}
