/*
 * Base class for ActorClient's children. It keeps the latest server selection from
 * RefreshServerRequest so that subclasses can reply to the server.
 */
using Akka.Actor;
using CybeLio.Desktop.Akka.Actors.Messages;

namespace CybeLio.Desktop.Akka.Actors
{
    public abstract class ActorClientChild : ReceiveActor
    {
        protected ActorSelection server;

        public ActorClientChild()
        {
            Receive<RefreshServerRequest>(request =>
            {
                server = request.Server;
            });
        }
    }
}
