/*
 * Declares an empty class, so an instance carries no data beyond its type.
 */
namespace CybeLio.Platform.AkkaMessages.Classes
{
    public class ConnectResponse
    {
    }
}
