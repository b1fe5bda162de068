/*
 * Starts the built executable under Mono with a DESCRIP.INI one folder above it naming TEST/2 and
 * a registry entry for TEST/2. It expects the first output line, read within 30 seconds, to
 * announce the service as PrineRa_TEST-2.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Threading.Tasks;
using Xunit;

namespace CybeLio.Desktop.Akka.Tests
{
    public class ProgramTests
    {
        [Fact]
        public async Task Exe_BesideDescripIni_PrintsItsServiceName()
        {
            string folder = AppDomain.CurrentDomain.BaseDirectory;
            File.WriteAllText(Path.Combine(folder, "..", "DESCRIP.INI"), "# Tango\n[LICENCIA]\nNUMEROLLAVE=TEST/2\n");
            ClientServiceTests.WriteRegistry("TEST/2", 1);

            var process = Process.Start(new ProcessStartInfo("mono", Path.Combine(folder, "CybeLio.Desktop.Akka.exe"))
            {
                UseShellExecute = false,
                RedirectStandardOutput = true
            });
            try
            {
                var firstLine = process.StandardOutput.ReadLineAsync();
                // WhenAny returns whichever task ends first, so Assert.Same fails when the delay
                // wins instead of waiting forever for a line.
                Assert.Same(firstLine, await Task.WhenAny(firstLine, Task.Delay(TimeSpan.FromSeconds(30))));
                Assert.Equal("PrineRa_TEST-2 started; Ctrl+C stops it.", await firstLine);
            }
            finally
            {
                // A process still running when the asserts end, or fail, is killed here so it does
                // not outlive the test.
                if (!process.HasExited)
                {
                    process.Kill();
                }
            }
        }
    }
}
