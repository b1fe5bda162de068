/*
 * Lists two content kinds, with Txt implicitly zero and Pdf one.
 */
namespace CybeLio.Platform.AkkaMessages.Classes.Printer
{
    public enum PrinterContentType
    {
        Txt,
        Pdf
    }
}
