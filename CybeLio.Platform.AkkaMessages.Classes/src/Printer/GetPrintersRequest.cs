/*
 * Declares a class with no members, so only its type distinguishes an instance.
 */
namespace CybeLio.Platform.AkkaMessages.Classes.Printer
{
    public class GetPrintersRequest
    {
    }
}
