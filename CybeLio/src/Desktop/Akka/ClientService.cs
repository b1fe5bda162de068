/*
 * Service object that the host starts and stops. Start reads the machine and port for the
 * configured number from the registry helpers and initializes the actor client. Stop terminates
 * it.
 */
using CybeLio.Platform.SysInfo.Helpers;

namespace CybeLio.Desktop.Akka
{
    public class ClientService
    {
        private readonly string hlNumber;
        private readonly ActorSystemClient client = new ActorSystemClient();

        public ClientService(string hlNumber)
        {
            this.hlNumber = hlNumber;
        }

        public void Start()
        {
            string hlMachine = RegistryKeyHelper.GetHLMachine(hlNumber);
            int port = RegistryKeyHelper.GetTangoCloudPort(hlNumber);

            client.Initialize(hlMachine, port);
        }

        public void Stop()
        {
            client.Terminate();
        }
    }
}
