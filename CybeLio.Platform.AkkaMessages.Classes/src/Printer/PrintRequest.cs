/*
 * Groups a printer name, content type, file name and terminal string.
 */
namespace CybeLio.Platform.AkkaMessages.Classes.Printer
{
    public class PrintRequest
    {
        public string PrinterName {get; set;}
        /// <summary>
        /// Left unset, this is Txt, the enum's zero value.
        /// </summary>
        public PrinterContentType ContentType {get; set;}
        public string Filename {get; set; }
        public string Terminal {get; set; }
    }
}
