/*
 * Turns text into hexadecimal and back: ToHexString writes each UTF-8 byte as two uppercase
 * digits, "é" giving "C3A9"; FromHexString parses digit pairs, drops an odd last digit, and
 * decodes UTF-8.
 */
using System;
using System.Text;

namespace CybeLio.Platform.Crypt
{
    public static class HexadecimalEncoding
    {
        public static string ToHexString(string str)
        {
            return BitConverter.ToString(Encoding.UTF8.GetBytes(str)).Replace("-", string.Empty);
        }

        public static string FromHexString(string hexString)
        {
            var bytes = new byte[hexString.Length / 2];
            for (int i = 0; i < bytes.Length; i++)
            {
                bytes[i] = Convert.ToByte(hexString.Substring(i * 2, 2), 16);
            }

            return Encoding.UTF8.GetString(bytes);
        }
    }
}
