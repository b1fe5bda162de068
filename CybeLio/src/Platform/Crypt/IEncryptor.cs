/*
 * Pairs Encrypt with Decrypt over strings, and Decrypt reverses Encrypt.
 */
namespace CybeLio.Platform.Crypt
{
    public interface IEncryptor
    {
        string Encrypt(string val);
        string Decrypt(string val);
    }
}
