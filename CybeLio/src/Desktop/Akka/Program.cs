/*
 * Entry point. It reads a number from an INI file one folder above the executable, then uses
 * Topshelf to run ClientService as a Windows service named after that number. The service runs as
 * LocalSystem and starts automatically.
 */
using IniParser;
using CybeLio.Platform.SysInfo.Helpers;
using System;
using System.Diagnostics;
using System.IO;
using Topshelf;
using Topshelf.Runtime;

namespace CybeLio.Desktop.Akka
{
    internal static class Program
    {
        private const string DescripIniFileName = "DESCRIP.INI";
        private const string DescripIniHlNumberSection = "LICENCIA";
        private const string DescripIniHlNumberKey = "NUMEROLLAVE";

        private static string GetHlNumber()
        {
            var actualAssemblyPath = AppDomain.CurrentDomain.BaseDirectory;
            // Goes one level up from the base directory, where DESCRIP.INI is expected.
            var descripFilePath = Path.Combine(actualAssemblyPath, "..", DescripIniFileName);

            var iniParser = new FileIniDataParser();
            // Lines starting with # are read as comments.
            iniParser.Parser.Configuration.CommentString = "#";
            var iniData = iniParser.ReadFile(descripFilePath);

            return iniData[DescripIniHlNumberSection][DescripIniHlNumberKey];
        }


        private static void Main(string[] args)
        {
            string hlNumber = GetHlNumber();

            HostFactory.Run(x =>
            {
                x.Service<ClientService>(s =>
                {
                    // hlNumber is read once, before the host starts, and is captured by the
                    // service factory.
                    s.ConstructUsing(name => new ClientService(hlNumber));
                    s.WhenStarted(service => service.Start());
                    s.WhenStopped(service => service.Stop());
                });
                x.RunAsLocalSystem();

                // Slashes are replaced in both names; for example, "12/3" becomes "12-3".
                x.SetDisplayName($"Quaberio - Akka client - {hlNumber.Replace("/", "-")}");
                x.SetServiceName($"PrineRa_{hlNumber.Replace("/", "-")}");
                x.SetDescription("Servicio encargado de las tareas clientes de Tango Cloud");
                x.StartAutomatically();
            });
        }
    }
}
