/*
 * Child actor that handles printer requests. It sends the list of installed printers to the server
 * and prints PDF or text files through PrinterHelper.
 */
using CybeLio.Platform.AkkaMessages.Classes.Printer;
using CybeLio.Desktop.Akka.Helpers;
using System.Drawing.Printing;
using System.Linq;

namespace CybeLio.Desktop.Akka.Actors
{
    public class ActorClientPrinter : ActorClientChild
    {
        public ActorClientPrinter()
        {
            Receive<GetPrintersRequest>(request =>
            {
                var installedPrinters = PrinterSettings.InstalledPrinters;

                var response = new GetPrintersResponse
                {
                    Printers = installedPrinters.Cast<string>().ToList()
                };

                // The reply goes to the server selection. Sender here is ActorClient, because
                // ActorClient forwards with Tell, and it is passed along as the reply's sender.
                server.Tell(response, Sender);
            });

            Receive<PrintRequest>(request =>
            {
                // Other content types are ignored, and printing blocks this actor until the print
                // process exits.
                switch (request.ContentType)
                {
                    case PrinterContentType.Pdf:
                        PrinterHelper.PrintPdf(request.PrinterName, request.Filename);
                        break;
                    case PrinterContentType.Txt:
                        PrinterHelper.PrintTxt(request.PrinterName, request.Filename);
                        break;
                }
            });
        }
    }
}
