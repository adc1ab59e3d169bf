/*
 * Encrypts and decrypts text with AES in two families of methods. The first four let the caller
 * choose the text encoding, cipher mode and padding. They build the key either from the key text
 * in that same encoding or from hex text, and transform the whole input in one TransformFinalBlock
 * call, producing or accepting Base64 or raw bytes. EncryptDefault and DecryptDefault fix a UTF-8
 * key, ECB and zero padding, and push the text through a CryptoStream. Decrypting needs the
 * partner method with the same key, encoding, mode and padding that encrypted the data.
 */
using System;
using System.Security.Cryptography;
using System.IO;
using System.Text;
using TordeRix.String;

namespace TordeRix.Crypt
{
    public class MyAES
    {
        /// <summary>
        /// 加密
        /// </summary>
        public static string EncryptToBase64(string srcString, string key, System.Text.Encoding encoding, AESCipherMode cipherMode, AESPaddingMode paddingMode, bool isKeyHex = false)
        {
            // The text and the key use the same encoding, so with UTF-8 a 16-character ASCII key
            // gives 16 key bytes (AES-128), while multibyte characters give more bytes than
            // characters; a key byte count other than 16, 24 or 32 makes the Key assignment throw.
            byte[] contentBytes = encoding.GetBytes(srcString);
            byte[] keyBytes = null;

            if (isKeyHex == false)
            {
                keyBytes = encoding.GetBytes(key);
            }
            else
            {
                // The key text is read as hex by the HexStringToByteArray extension instead of
                // being encoded as characters.
                keyBytes = key.HexStringToByteArray();

            }

            // IV 固定为全零，与解密相同，CBC 等模式才能还原首块
            RijndaelManaged rijndaelManaged = new RijndaelManaged() { Key = keyBytes, IV = new byte[16], Mode = (CipherMode)cipherMode, Padding = (PaddingMode)paddingMode };
            // The mode and padding casts rely on AESCipherMode and AESPaddingMode having the same
            // numeric values as CipherMode and PaddingMode.
            ICryptoTransform cryptoTransform = rijndaelManaged.CreateEncryptor();

            // One call encrypts the whole buffer and adds padding: with PKCS7, 20 input bytes
            // become 32, and exactly 16 become 32 because a full padding block is added; with
            // None, a length that is not a multiple of 16 makes the call throw.
            byte[] resultBytes = cryptoTransform.TransformFinalBlock(contentBytes, 0, contentBytes.Length);
            // Base64 turns every 3 bytes into 4 characters, so a 32-byte result becomes 44
            // characters.
            string resultString = Convert.ToBase64String(resultBytes, 0, resultBytes.Length);
            return resultString;
        }
        /// <summary>
        /// 加密
        /// </summary>
        public static byte[] EncryptToBytes(string srcString, string key, System.Text.Encoding encoding, AESCipherMode cipherMode, AESPaddingMode paddingMode, bool isKeyHex = false)
        {
            // Same steps as EncryptToBase64 but returns the raw cipher bytes, which
            // DecryptFromBytes takes unchanged.
            byte[] contentBytes = encoding.GetBytes(srcString);
            byte[] keyBytes = null;

            if (isKeyHex == false)
            {
                keyBytes = encoding.GetBytes(key);
            }
            else
            {
                keyBytes = key.HexStringToByteArray();

            }

            // IV 固定为全零，与解密相同，CBC 等模式才能还原首块
            var rijndaelManaged = new RijndaelManaged() { Key = keyBytes, IV = new byte[16], Mode = (CipherMode)cipherMode, Padding = (PaddingMode)paddingMode };
            ICryptoTransform cryptoTransform = rijndaelManaged.CreateEncryptor();

            byte[] resultBytes = cryptoTransform.TransformFinalBlock(contentBytes, 0, contentBytes.Length);
            return resultBytes;
        }

        /// <summary>
        /// 解密
        /// </summary>
        public static string DecryptFromBase64(string base64String, string key, System.Text.Encoding encoding, AESCipherMode cipherMode, AESPaddingMode paddingMode, bool isKeyHex = false)
        {
            // Malformed Base64 throws FormatException here, before any key work.
            byte[] contentBytes = Convert.FromBase64String(base64String);

            byte[] keyBytes = null;
            if (isKeyHex == false)
            {
                keyBytes = encoding.GetBytes(key);
            }
            else
            {
                keyBytes = key.HexStringToByteArray();

            }

            // IV 与加密相同，为全零
            var rijndaelManaged = new RijndaelManaged() { Key = keyBytes, IV = new byte[16], Mode = (CipherMode)cipherMode, Padding = (PaddingMode)paddingMode };
            ICryptoTransform cryptoTransform = rijndaelManaged.CreateDecryptor();

            // Decryption removes PKCS7 padding; with PKCS7 a wrong key or mismatched settings
            // typically fail here with a CryptographicException, while Zeros or None leave any
            // padding bytes in the result.
            byte[] resultBytes = cryptoTransform.TransformFinalBlock(contentBytes, 0, contentBytes.Length);
            // The bytes are decoded with the caller's encoding, which must match the one used to
            // encrypt or the text comes back garbled.
            string resultString = encoding.GetString(resultBytes);
            return resultString;
        }

        /// <summary>
        /// 解密
        /// </summary>
        public static string DecryptFromBytes(byte[] bytes, string key, System.Text.Encoding encoding, AESCipherMode cipherMode, AESPaddingMode paddingMode, bool isKeyHex = false)
        {
            byte[] keyBytes = null;
            if (isKeyHex == false)
            {
                keyBytes = encoding.GetBytes(key);
            }
            else
            {
                keyBytes = key.HexStringToByteArray();
            }

            // IV 与加密相同，为全零
            var rijndaelManaged = new RijndaelManaged() { Key = keyBytes, IV = new byte[16], Mode = (CipherMode)cipherMode, Padding = (PaddingMode)paddingMode };
            ICryptoTransform cryptoTransform = rijndaelManaged.CreateDecryptor();

            // The whole byte array is decrypted in one call; the rest mirrors DecryptFromBase64.
            byte[] resultBytes = cryptoTransform.TransformFinalBlock(bytes, 0, bytes.Length);
            string resultString = encoding.GetString(resultBytes);
            return resultString;
        }

        /// <summary>
        /// Key, mode and padding are fixed here instead of passed in, and no IV is set because ECB
        /// does not use one.
        /// </summary>
        public static string EncryptDefault(string srcString, string key)
        {
            byte[] keyArray = System.Text.Encoding.UTF8.GetBytes(key);


            using (AesCryptoServiceProvider aesCryptoServiceProvider = new AesCryptoServiceProvider())
            {
                aesCryptoServiceProvider.Key = keyArray;
                aesCryptoServiceProvider.Mode = CipherMode.ECB;
                // Zero padding fills the last block with 0 bytes, so 5 bytes of text become one
                // 16-byte block and exactly 16 bytes stay 16.
                aesCryptoServiceProvider.Padding = PaddingMode.Zeros;

                ICryptoTransform cryptoTransform = aesCryptoServiceProvider.CreateEncryptor();

                using (MemoryStream memoryStream = new MemoryStream())
                {
                    using (CryptoStream cryptoStream = new CryptoStream(memoryStream, cryptoTransform, CryptoStreamMode.Write))
                    {
                        // StreamWriter writes UTF-8 without a byte order mark. Disposing it
                        // flushes the text and disposes the CryptoStream, which writes the final
                        // padded block and closes memoryStream; ToArray still works on a closed
                        // MemoryStream.
                        using (StreamWriter streamWriter = new StreamWriter(cryptoStream))
                        {
                            streamWriter.Write(srcString);
                        }

                        // Reading the array only after the writer's block has ended is what puts
                        // the final block in the result.
                        var arrEncrypted = memoryStream.ToArray(); //保存二进制数据到数组
                        var strEncryptedData = System.Convert.ToBase64String(arrEncrypted);  //二进制转换成Base64位String类型的字符串
                        return strEncryptedData;
                    }
                }
            }
        }
        public static string DecryptDefault(string source, string key)
        {
            // Base64 is decoded first, so malformed input throws FormatException before the key is
            // used.
            byte[] buffer = Convert.FromBase64String(source);

            byte[] keyArray = System.Text.Encoding.UTF8.GetBytes(key);

            using (AesCryptoServiceProvider aesCryptoServiceProvider = new AesCryptoServiceProvider())
            {
                aesCryptoServiceProvider.Key = keyArray;
                aesCryptoServiceProvider.Mode = CipherMode.ECB;
                aesCryptoServiceProvider.Padding = PaddingMode.Zeros;

                ICryptoTransform cryptoTransform = aesCryptoServiceProvider.CreateDecryptor();

                using (MemoryStream memoryStream = new MemoryStream(buffer))
                {
                    // In read mode the CryptoStream decrypts as StreamReader pulls bytes; zero
                    // padding is not removed on decryption, so the pad bytes reach the string as
                    // NUL characters and the trim also drops any NULs that really ended the
                    // original text.
                    using (CryptoStream cryptoStream = new CryptoStream(memoryStream, cryptoTransform, CryptoStreamMode.Read))
                    {
                        using (StreamReader streamReader = new StreamReader(cryptoStream))
                        {
                            // 去掉补零填充补上的 '\0'
                            string result = streamReader.ReadToEnd().TrimEnd('\0');
                            return result;
                        }
                    }
                }
            }
        }


    }
}
