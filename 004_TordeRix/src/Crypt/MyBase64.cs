/*
 * Converts text to and from Base64 through a caller-chosen encoding; when the conversion inside
 * the try throws, each method returns its input unchanged.
 */
using System;
using System.Text;

namespace TordeRix.Crypt
{
    public class MyBase64
    {
        public static string Encrypt(string source, Encoding encodeType)
        {
            string result = string.Empty;
            byte[] buffer = encodeType.GetBytes(source);
            try
            {
                // Every 3 bytes become 4 characters, so "abc" in UTF-8 becomes "YWJj".
                result = Convert.ToBase64String(buffer);
            }
            catch { result = source; }
            return result;
        }

        public static string Decrypt(string result, Encoding encodeType)
        {
            string decrypt = string.Empty;
            byte[] buffer = Convert.FromBase64String(result);
            try
            {
                decrypt = encodeType.GetString(buffer);
            }
            catch { decrypt = result; }
            return decrypt;
        }
    }

}
