/*
 * Concrete encryptors built on the Pgp base. PgpQuaberio supplies fixed keys whatever the
 * operation, and PgpQuaberioHexa wraps the base output as hexadecimal text.
 */
namespace CybeLio.Platform.Crypt
{
    public class PgpQuaberio : Pgp, IEncryptor
    {
        protected override string GetPublicKey(PgpOperation operation)
        {
            return "1581777497828370760349279628926647133118349973636385905003367388285831819089448070433744271";
        }

        protected override string GetPrivateKey(PgpOperation operation)
        {
            return "<PRIVATE_KEY>";
        }
    }

    public class PgpQuaberioHexa : PgpQuaberio
    {
        public override string Encrypt(string val)
        {
            return HexadecimalEncoding.ToHexString(base.Encrypt(val));
        }

        /// <summary>
        /// The order mirrors Encrypt: the hex is decoded first, then the base class decrypts.
        /// </summary>
        public override string Decrypt(string val)
        {
            val = HexadecimalEncoding.FromHexString(val);
            return base.Decrypt(val);
        }
    }
}
