// Stand-in for Topshelf, which NuGet does not serve here: only the members Program.cs calls.
// It hosts the service in the console until Ctrl+C; installing as a Windows service is not rebuilt.
using System;
using System.Threading;
using Topshelf.HostConfigurators;
using Topshelf.Runtime;

namespace Topshelf
{
    public static class HostFactory
    {
        /// <summary>
        /// Topshelf's Run returns an exit code and reads commands such as install from the command
        /// line; this one returns nothing and reads none.
        /// </summary>
        public static void Run(Action<HostConfigurator> configure)
        {
            var host = new HostConfigurator();
            configure(host);
            host.Run();
        }
    }

    public class ServiceConfigurator<T>
    {
        internal Func<HostSettings, T> Factory;
        internal Action<T> Start;
        internal Action<T> Stop;

        public void ConstructUsing(Func<HostSettings, T> factory)
        {
            Factory = factory;
        }

        public void WhenStarted(Action<T> start)
        {
            Start = start;
        }

        public void WhenStopped(Action<T> stop)
        {
            Stop = stop;
        }
    }
}

namespace Topshelf.Runtime
{
    public class HostSettings
    {
        public string ServiceName { get; internal set; }
    }
}

namespace Topshelf.HostConfigurators
{
    public class HostConfigurator
    {
        private readonly HostSettings settings = new HostSettings();
        private Action runService;

        public void Service<T>(Action<ServiceConfigurator<T>> configure)
        {
            var service = new ServiceConfigurator<T>();
            configure(service);
            runService = () =>
            {
                var instance = service.Factory(settings);
                service.Start(instance);
                Console.WriteLine($"{settings.ServiceName} started; Ctrl+C stops it.");

                var stopped = new ManualResetEvent(false);
                Console.CancelKeyPress += (sender, e) =>
                {
                    e.Cancel = true;
                    stopped.Set();
                };
                stopped.WaitOne();
                service.Stop(instance);
            };
        }

        public void SetServiceName(string name)
        {
            settings.ServiceName = name;
        }

        /// <summary>
        /// Empty here; in Topshelf these set the service account, display name, description and
        /// start mode.
        /// </summary>
        public void RunAsLocalSystem() { }

        public void SetDisplayName(string name) { }

        public void SetDescription(string description) { }

        public void StartAutomatically() { }

        internal void Run()
        {
            Environment.CurrentDirectory = AppDomain.CurrentDomain.BaseDirectory;
            runService();
        }
    }
}
