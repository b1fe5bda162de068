/*
 * Prints files by starting an external process and waiting for it to exit. PDFs go to SumatraPDF,
 * and text files go through the shell "Print" verb.
 */
using System;
using System.Diagnostics;
using System.Drawing.Printing;

namespace CybeLio.Desktop.Akka.Helpers
{
    public static class PrinterHelper
    {
        public static void PrintPdf(string printerName, string fileName)
        {
            // StripQuotes removes embedded quotes so that each value stays one quoted argument;
            // for example, printer a"b gives -print-to "ab" "file".
            string arguments = $"-print-to \"{StripQuotes(printerName)}\" \"{StripQuotes(fileName)}\"";

            var sumatraFolder = Environment.Is64BitOperatingSystem ? "x64" : "x86";
            // A relative path whose folder depends on the operating system's bitness, not the
            // process's.
            var sumatraPath = $"{sumatraFolder}\\SumatraPDF.exe";

            var processInfo = new ProcessStartInfo(sumatraPath, arguments) { CreateNoWindow = true, WindowStyle = ProcessWindowStyle.Hidden };

            using (var p = Process.Start(processInfo))
            {
                p.WaitForExit();
            }
        }

        public static void PrintTxt(string printerName, string fileName)
        {
            // The app associated with the file prints it, and /d: passes the printer name.
            var processInfo = new ProcessStartInfo(fileName)
            {
                CreateNoWindow = true,
                Verb = "Print",
                Arguments = $"/d:\"{StripQuotes(printerName)}\"",
                UseShellExecute = true,
                WindowStyle = ProcessWindowStyle.Hidden
            };

            using (var p = Process.Start(processInfo))
            {
                p.WaitForExit();
            }
        }

        /// <summary>
        /// A null value is returned as null.
        /// </summary>
        private static string StripQuotes(string value)
        {
            return value?.Replace("\"", string.Empty);
        }
    }
}
