/*
 * Holds a settable list of printer name strings, which stays null until assigned.
 */
using System.Collections.Generic;

namespace CybeLio.Platform.AkkaMessages.Classes.Printer
{
    public class GetPrintersResponse
    {
        public IList<string> Printers {get;set;}
    }
}
