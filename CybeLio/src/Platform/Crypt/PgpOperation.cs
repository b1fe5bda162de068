/*
 * Tells the key getters which direction a key is requested for.
 */
namespace CybeLio.Platform.Crypt
{
    public enum PgpOperation
    {
        Encrypt = 0,
        Decrypt = 1
    }
}
