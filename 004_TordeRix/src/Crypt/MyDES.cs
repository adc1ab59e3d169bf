/*
 * Keeps a key string and uses it for DES in the provider's default CBC mode with PKCS7 padding,
 * taking the key's UTF-8 bytes as both key and IV. Encrypt returns the cipher bytes as uppercase
 * hex; Decrypt parses that hex back, decrypts and decodes UTF-8. The key must be supplied through
 * the constructor or SetKey before either call, and any exception inside them turns into a null
 * result.
 */
using System;
using System.IO;
using System.Text;
using System.Security.Cryptography;

namespace TordeRix.Crypt
{
    /// <summary>
    /// 名称：DES 加密/解密
    /// </summary>
    public class MyDES
    {
        /// <summary>
        /// Key text shared by Encrypt and Decrypt; while it is still null, GetBytes throws inside
        /// both methods and they return null.
        /// </summary>
        private string _key;

        /// <summary>
        /// 转换密钥
        /// </summary>
        /// <param name="key">密钥</param>
        public MyDES(string key)
            : this()
        {
            _key = key;
        }

        /// <summary>
        /// 转换密钥
        /// </summary>
        /// <param name="key">密钥</param>
        public void SetKey(string key)
        {
            _key = key;
        }

        /// <summary>
        /// Leaves the key unset; SetKey must be called before Encrypt or Decrypt.
        /// </summary>
        public MyDES()
        {

        }

        /// <summary>
        /// 加密字符串
        /// </summary>
        /// <param name="pToEncrypt">需要加密的字符串</param>
        /// <returns>十六进制密文；失败（如密钥不是8字节）时返回 null</returns>
        public string Encrypt(string pToEncrypt)
        {
            StringBuilder ret = new StringBuilder();
            try
            {
                DESCryptoServiceProvider des = new DESCryptoServiceProvider();
                byte[] inputByteArray = Encoding.UTF8.GetBytes(pToEncrypt);//转换成utf-8的字符数据
                // An 8-letter ASCII key gives the 8 bytes DES needs, and reusing those bytes as
                // the IV lets Decrypt rebuild both from the key text alone.
                des.Key = ASCIIEncoding.UTF8.GetBytes(_key);
                des.IV = ASCIIEncoding.UTF8.GetBytes(_key);
                System.IO.MemoryStream ms = new System.IO.MemoryStream();
                CryptoStream cs = new CryptoStream(ms, des.CreateEncryptor(), CryptoStreamMode.Write);
                cs.Write(inputByteArray, 0, inputByteArray.Length);
                // FlushFinalBlock pads and writes the last block; with PKCS7, 5 input bytes become
                // 8 and 8 become 16.
                cs.FlushFinalBlock();
                foreach (byte b in ms.ToArray())
                {
                    // Each byte becomes two uppercase hex digits, so 16 cipher bytes give a
                    // 32-character string.
                    ret.AppendFormat("{0:X2}", b);
                }
                return ret.ToString();
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// 解密字符串
        /// </summary>
        /// <param name="pToDecrypt">需要解密的字符串</param>
        /// <returns>明文；失败（密文不是十六进制、密钥不对等）时返回 null</returns>
        public string Decrypt(string pToDecrypt)
        {
            MemoryStream ms = new MemoryStream();
            try
            {
                DESCryptoServiceProvider des = new DESCryptoServiceProvider();
                //Put the input string into the byte array   
                byte[] inputByteArray = new byte[pToDecrypt.Length / 2];
                // Two hex digits make one byte; integer division drops an odd trailing digit, and
                // a non-hex pair makes Convert.ToInt32 throw so the method returns null.
                for (int x = 0; x < pToDecrypt.Length / 2; x++)
                {
                    int i = (Convert.ToInt32(pToDecrypt.Substring(x * 2, 2), 16));
                    inputByteArray[x] = (byte)i;
                }
                //建立加密对象的密钥和偏移量,使用 UTF-8 字符编码将字符数组转换为字节数组。   
                des.Key = ASCIIEncoding.UTF8.GetBytes(_key);
                des.IV = ASCIIEncoding.UTF8.GetBytes(_key);
                //定义将数据流链接到加密转换的流
                CryptoStream cs = new CryptoStream(ms, des.CreateDecryptor(), CryptoStreamMode.Write);
                cs.Write(inputByteArray, 0, inputByteArray.Length);
                // FlushFinalBlock checks and strips the padding, so a wrong key typically fails
                // here and returns null.
                cs.FlushFinalBlock();
            }
            catch
            { return null; }
            //得到解密字符串。
            return System.Text.Encoding.UTF8.GetString(ms.ToArray());
        }
    }
}
