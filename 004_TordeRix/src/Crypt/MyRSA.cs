using System;
using System.Text;
using System.Security.Cryptography;
using TordeRix.String;

namespace TordeRix.Crypt
{
    public static class MyRSA
    {
        public static string EncryptToBase64(string source, Encoding encoding)
        {
            RSACryptoServiceProvider provider = new RSACryptoServiceProvider();
            byte[] encryData = provider.Encrypt(encoding.GetBytes(source), false); ;//加密
            return Convert.ToBase64String(encryData);
        }
        public static string DecryptFromBase64(string source, Encoding encoding)
        {
            RSACryptoServiceProvider priProvider = new RSACryptoServiceProvider();

            byte[] encryptedData = Convert.FromBase64String(source);
            byte[] decryptBytes = priProvider.Decrypt(encryptedData, false);//解密
            return encoding.GetString(decryptBytes);
        }


        public static string EncryptToBase64(string source, string N, string E, Encoding encoding)
        {
            byte[] modulus = Encoding.UTF8.GetBytes(N);
            byte[] exponent = Encoding.UTF8.GetBytes(E);

            RSAParameters RSAKeyInfo = new RSAParameters();
            RSACryptoServiceProvider provider = new RSACryptoServiceProvider();

            RSAKeyInfo = provider.ExportParameters(false);

            RSAKeyInfo.Modulus = modulus;
            RSAKeyInfo.Exponent = exponent;

            provider.ImportParameters(RSAKeyInfo);


            byte[] encryData = provider.Encrypt(encoding.GetBytes(source), false); ;//加密
            return Convert.ToBase64String(encryData);
        }

        public static string EncryptToHexString(string source, string N, string E, Encoding encoding)
        {
            byte[] modulus = Encoding.UTF8.GetBytes(N);
            byte[] exponent = Encoding.UTF8.GetBytes(E);

            RSAParameters RSAKeyInfo = new RSAParameters();
            RSACryptoServiceProvider provider = new RSACryptoServiceProvider();

            RSAKeyInfo = provider.ExportParameters(false);

            RSAKeyInfo.Modulus = modulus;
            RSAKeyInfo.Exponent = exponent;

            provider.ImportParameters(RSAKeyInfo);


            byte[] encryData = provider.Encrypt(encoding.GetBytes(source), false); ;//加密
            return encryData.ByteArrayToHexString();
        }

    }
}
