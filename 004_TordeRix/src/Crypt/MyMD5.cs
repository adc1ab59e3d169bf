/*
 * Hashes text with MD5 and returns the 16 hash bytes decoded back through the same encoding as a
 * string, not as hex or Base64.
 */
using System.Text;
using System.Security.Cryptography;

namespace TordeRix.Crypt
{
    public static class MyMD5
    {
        /// <summary>
        /// Hash a string
        /// </summary>
        public static string Encrypt(string source,Encoding encoding)
        {
            MD5 md5Hasher = new MD5CryptoServiceProvider();

            // Hash string
            byte[] data = md5Hasher.ComputeHash(encoding.GetBytes(source));
            return encoding.GetString(data);
        }

    }
}
