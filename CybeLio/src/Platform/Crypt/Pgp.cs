using System;
using System.Linq;
using System.Numerics;
using System.Security.Cryptography;
using System.Text;

namespace CybeLio.Platform.Crypt
{
    /// <summary>
    /// RSA over decimal keys: the public key is the modulus, the private key the private exponent.
    /// </summary>
    public abstract class Pgp
    {
        private static readonly BigInteger PublicExponent = 65537;

        /// <summary>
        /// Keys are decimal integer strings and may differ per operation.
        /// </summary>
        protected abstract string GetPublicKey(PgpOperation operation);

        protected abstract string GetPrivateKey(PgpOperation operation);

        public virtual string Encrypt(string val)
        {
            var modulus = BigInteger.Parse(GetPublicKey(PgpOperation.Encrypt));
            var bytes = Encoding.UTF8.GetBytes(val);

            // Each block is read little-endian as the text, a zero byte, at least 8 random nonzero bytes and a last byte 1,
            // so that it stays below the modulus, keeps its zero bytes and never encrypts the same way twice
            int blockSize = modulus.ToByteArray().Length - 11;
            var random = RandomNumberGenerator.Create();
            // This is ceiling division: 100 bytes with blockSize 20 make 5 blocks. Empty text
            // makes no blocks and returns "".
            var blocks = Enumerable.Range(0, (bytes.Length + blockSize - 1) / blockSize)
                .Select(i => bytes.Skip(i * blockSize).Take(blockSize).ToArray())
                .Select(text =>
                {
                    // The padding is blockSize + 8 - length bytes long, so it holds at least 8 and
                    // every block is blockSize + 10 bytes.
                    var padding = new byte[blockSize + 8 - text.Length];
                    random.GetNonZeroBytes(padding);
                    return text.Concat(new byte[] { 0 }).Concat(padding).Concat(new byte[] { 1 }).ToArray();
                })
                .Select(block => BigInteger.ModPow(new BigInteger(block), PublicExponent, modulus).ToString());

            // Ciphertext blocks are decimal numbers separated by single spaces, which Decrypt
            // splits on.
            return string.Join(" ", blocks);
        }

        public virtual string Decrypt(string val)
        {
            var modulus = BigInteger.Parse(GetPublicKey(PgpOperation.Decrypt));
            var privateExponent = BigInteger.Parse(GetPrivateKey(PgpOperation.Decrypt));

            // Padding bytes are nonzero, so the last zero byte is the separator. Zero bytes inside
            // the text are kept.
            var bytes = val.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries)
                .Select(block => BigInteger.ModPow(BigInteger.Parse(block), privateExponent, modulus).ToByteArray())
                .SelectMany(block => block.Take(Array.LastIndexOf(block, (byte)0)))
                .ToArray();

            return Encoding.UTF8.GetString(bytes);
        }
    }
}
