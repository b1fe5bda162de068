/*
 * Checks that PgpQuaberioHexa round-trips text with fixed keys returned for both operations. The
 * result must be uppercase hexadecimal and decrypt to the exact text, accents and final NUL
 * included. It must also differ between two encryptions of the same text.
 */
using CybeLio.Platform.Crypt;
using Xunit;

namespace CybeLio.Desktop.Akka.Tests
{
    public class PgpQuaberioHexaTests
    {
        private class PgpTestKeys : PgpQuaberioHexa
        {
            protected override string GetPublicKey(PgpOperation operation)
            {
                return "753996225735056365256580010207999468351055520563";
            }

            protected override string GetPrivateKey(PgpOperation operation)
            {
                return "553511946172990780610330571287627979102795334457";
            }
        }

        [Fact]
        public void Decrypt_ReturnsTheEncryptedTextWhole()
        {
            var pgp = new PgpTestKeys();
            const string text = "Impresión de la licencia HL/4200, más larga que un bloque de la clave.\0";

            string encrypted = pgp.Encrypt(text);

            // The + also rejects an empty result, and the pattern allows no spaces or lowercase.
            Assert.Matches("^[0-9A-F]+$", encrypted);
            Assert.Equal(text, pgp.Decrypt(encrypted));
            Assert.NotEqual(encrypted, pgp.Encrypt(text));
        }
    }
}
