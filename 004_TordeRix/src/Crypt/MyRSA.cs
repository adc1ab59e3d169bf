/*
 * Encrypts text with RSA using PKCS#1 v1.5 padding, since every call passes false for OAEP. The
 * two-argument pair works on one static key pair. The overloads taking N and E build a public key
 * from hex modulus and exponent and return Base64 or hex; none of the methods here decrypt that
 * output.
 */
using System;
using System.Text;
using System.Security.Cryptography;
using TordeRix.String;

namespace TordeRix.Crypt
{
    public static class MyRSA
    {
        // 不给 N、E 时加密与解密共用的密钥对（本进程内），解密才有对应的私钥
        private static RSACryptoServiceProvider _provider = new RSACryptoServiceProvider();

        public static string EncryptToBase64(string source, Encoding encoding)
        {
            // With PKCS#1 v1.5 padding the input may be at most the key size in bytes minus 11, so
            // 117 bytes for a 1024-bit key; longer text throws.
            byte[] encryData = _provider.Encrypt(encoding.GetBytes(source), false); ;//加密
            return Convert.ToBase64String(encryData);
        }
        public static string DecryptFromBase64(string source, Encoding encoding)
        {
            byte[] encryptedData = Convert.FromBase64String(source);
            byte[] decryptBytes = _provider.Decrypt(encryptedData, false);//解密
            return encoding.GetString(decryptBytes);
        }


        public static string EncryptToBase64(string source, string N, string E, Encoding encoding)
        {
            // N、E 为十六进制文本
            byte[] modulus = N.HexStringToByteArray();
            byte[] exponent = E.HexStringToByteArray();

            RSAParameters RSAKeyInfo = new RSAParameters();
            RSACryptoServiceProvider provider = new RSACryptoServiceProvider();

            // Exporting the new provider's public parameters gives a filled structure whose
            // Modulus and Exponent are then replaced, so only N and E decide the key.
            RSAKeyInfo = provider.ExportParameters(false);

            RSAKeyInfo.Modulus = modulus;
            RSAKeyInfo.Exponent = exponent;

            // After import the provider encrypts under N; a 2048-bit modulus (256 bytes) allows at
            // most 245 bytes of input.
            provider.ImportParameters(RSAKeyInfo);


            byte[] encryData = provider.Encrypt(encoding.GetBytes(source), false); ;//加密
            return Convert.ToBase64String(encryData);
        }

        public static string EncryptToHexString(string source, string N, string E, Encoding encoding)
        {
            // N、E 为十六进制文本
            byte[] modulus = N.HexStringToByteArray();
            byte[] exponent = E.HexStringToByteArray();

            RSAParameters RSAKeyInfo = new RSAParameters();
            RSACryptoServiceProvider provider = new RSACryptoServiceProvider();

            RSAKeyInfo = provider.ExportParameters(false);

            RSAKeyInfo.Modulus = modulus;
            RSAKeyInfo.Exponent = exponent;

            provider.ImportParameters(RSAKeyInfo);


            byte[] encryData = provider.Encrypt(encoding.GetBytes(source), false); ;//加密
            // Same steps as EncryptToBase64 with N and E; only the text form of the output
            // differs.
            return encryData.ByteArrayToHexString();
        }

    }
}
