/*
 * Message that tells a child actor which server selection to use.
 */
using Akka.Actor;

namespace CybeLio.Desktop.Akka.Actors.Messages
{
    public class RefreshServerRequest
    {
        public ActorSelection Server { get; set; }
    }
}
