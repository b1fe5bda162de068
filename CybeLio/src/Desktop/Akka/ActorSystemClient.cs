/*
 * Hosts the client side. Initialize builds a remote-capable actor system and starts ActorClient,
 * giving it a callback that asks an HTTP endpoint for the server's actor path on each connection
 * attempt. Terminate shuts the system down.
 */
using Akka.Actor;
using Akka.Configuration;
using CybeLio.Akka.Actors;
using System;
using System.IO;
using System.Net.Http;
using Topshelf;
using Topshelf.HostConfigurators;
using Topshelf.Runtime;
using CybeLio.Desktop.Akka.Actors;

namespace CybeLio.Desktop.Akka
{
    public class ActorSystemClient
    {
        private ActorSystem actorSystem;

        private string GetServerActorPath(string hlMachine, int port)
        {
            try
            {
                using (var httpClient = new HttpClient())
                {
                    // Blocks on the request; any exception or non-success status yields "", which
                    // ActorClient treats as a path that is not yet available.
                    var result = httpClient.GetAsync($"http://{hlMachine}:{port}/Akka/GetServerAkkaPath").Result;
                    if (result.IsSuccessStatusCode)
                    {
                        return result.Content.ReadAsStringAsync().Result;
                    }
                }
            }
            catch (Exception)
            {
            }

            return "";
        }

        public void Initialize(string hlMachine, int port)
        {
            // Port 0 lets the operating system pick a free local port for remoting.
            Config config = ConfigurationFactory.ParseString(@"
                akka {  
                    actor {
                        provider = remote
                    }
                    remote {
                        dot-netty.tcp {
                            port = 0
                            hostname = localhost
                        }
                    }
                }");

            actorSystem = ActorSystem.Create("CloudClient", config);

            actorSystem.ActorOf(Props.Create(() =>
                new ActorClient(() => GetServerActorPath(hlMachine, port))), "Client");
        }

        public async void Terminate()
        {
            await actorSystem.Terminate();
        }
    }
}
