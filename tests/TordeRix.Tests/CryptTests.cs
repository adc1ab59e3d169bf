/*
 * Round-trip and known-answer tests for the AES, DES, Base64, MD5 and RSA helper classes. Latin-1
 * is used wherever raw bytes must pass through a string unchanged, because it maps each byte to
 * one character. The RSA test checks encryption under a hex modulus and exponent by decrypting
 * with BigInteger, using Number to read big-endian bytes and Inverse to find the private exponent.
 */
using System;
using System.Linq;
using System.Numerics;
using System.Security.Cryptography;
using System.Text;
using TordeRix.Crypt;
using TordeRix.String;
using Xunit;

namespace TordeRix.Tests
{
    public class CryptTests
    {
        [Fact]
        public void AesRoundTripsWithTextAndHexKeys()
        {
            Encoding utf8 = Encoding.UTF8, latin1 = Encoding.GetEncoding("ISO-8859-1");
            string key = "0123456789abcdef", hexKey = "000102030405060708090A0B0C0D0E0F";
            string base64 = MyAES.EncryptToBase64("设备参数", key, utf8, AESCipherMode.ECB, AESPaddingMode.PKCS7);
            Assert.Equal("设备参数", MyAES.DecryptFromBase64(base64, key, utf8, AESCipherMode.ECB, AESPaddingMode.PKCS7));

            // 十六进制密钥：FIPS-197 附录 C.1 的已知答案
            string plain = latin1.GetString("00112233445566778899AABBCCDDEEFF".HexStringToByteArray());
            // The trailing true makes the key be read as hex, 16 bytes, so this is AES-128 with no
            // padding on exactly one block.
            byte[] cipher = MyAES.EncryptToBytes(plain, hexKey, latin1, AESCipherMode.ECB, AESPaddingMode.None, true);
            Assert.Equal("69C4E0D86A7B0430D8CDB78070B4C55A", cipher.ByteArrayToHexString());
            Assert.Equal(plain, MyAES.DecryptFromBytes(cipher, hexKey, latin1, AESCipherMode.ECB, AESPaddingMode.None, true));

            // CBC：解密用与加密相同的 IV，首块也能还原
            string text = "设备参数：地址 127.0.0.1";
            // Each CBC round trip encrypts and decrypts with the same key and text, once through
            // Base64 and once through raw bytes.
            Assert.Equal(text, MyAES.DecryptFromBase64(MyAES.EncryptToBase64(text, key, utf8, AESCipherMode.CBC, AESPaddingMode.PKCS7), key, utf8, AESCipherMode.CBC, AESPaddingMode.PKCS7));
            Assert.Equal(text, MyAES.DecryptFromBytes(MyAES.EncryptToBytes(text, key, utf8, AESCipherMode.CBC, AESPaddingMode.PKCS7), key, utf8, AESCipherMode.CBC, AESPaddingMode.PKCS7));

            // 默认一对：UTF-8、ECB、补零，解密时去掉补的零
            string byDefault = MyAES.EncryptDefault("设备参数", key);
            Assert.Equal(MyAES.EncryptToBase64("设备参数", key, utf8, AESCipherMode.ECB, AESPaddingMode.Zeros), byDefault);
            Assert.Equal("设备参数", MyAES.DecryptDefault(byDefault, key));

            // "short" is five bytes, which is not a valid AES key length, so encryption throws.
            Assert.ThrowsAny<CryptographicException>(() => MyAES.EncryptToBase64("x", "short", utf8, AESCipherMode.ECB, AESPaddingMode.PKCS7));
        }

        [Fact]
        public void DesBase64AndMd5()
        {
            MyDES des = new MyDES("12345678");
            string hex = des.Encrypt("管理员");
            // The output is uppercase hex made of whole 8-byte DES blocks, 16 hex digits each.
            Assert.Matches("^([0-9A-F]{16})+$", hex);
            Assert.Equal("管理员", des.Decrypt(hex));
            // A key shorter than eight characters makes Encrypt return null, and a different key
            // makes Decrypt return null; neither call throws.
            Assert.Null(new MyDES("short").Encrypt("管理员"));
            Assert.Null(new MyDES("87654321").Decrypt(hex));

            // "中文" is six UTF-8 bytes, which Base64 encodes as eight characters.
            Assert.Equal("5Lit5paH", MyBase64.Encrypt("中文", Encoding.UTF8));
            Assert.Equal("中文", MyBase64.Decrypt("5Lit5paH", Encoding.UTF8));
            Assert.Throws<FormatException>(() => MyBase64.Decrypt("不是base64", Encoding.UTF8));

            // 摘要字节按所给编码转成文本；ISO-8859-1 一字节一字符，可还原出 RFC 1321 的 "abc" 摘要
            Encoding latin1 = Encoding.GetEncoding("ISO-8859-1");
            Assert.Equal("900150983CD24FB0D6963F7D28E17F72", latin1.GetBytes(MyMD5.Encrypt("abc", latin1)).ByteArrayToHexString());
        }

        [Fact]
        public void RsaEncryptsWithHexModulusAndExponent()
        {
            // 本类自己的密钥对：加密后可以解密
            Assert.Equal("口令", MyRSA.DecryptFromBase64(MyRSA.EncryptToBase64("口令", Encoding.UTF8), Encoding.UTF8));

            // N、E 为十六进制文本：N 是 128 字节的素数 p，E 为 10001（65537），d = E⁻¹ mod (p-1) 即可解密
            byte[] prime = Encoding.UTF8.GetBytes(string.Concat(Enumerable.Repeat("RSA modulus made of text ", 5)) + "R'K");
            string n = prime.ByteArrayToHexString(), e = "10001";
            // Because the modulus is prime, φ = p − 1, so the inverse of 65537 mod p − 1 decrypts.
            BigInteger p = Number(prime), d = Inverse(65537, p - 1);
            byte[][] ciphers =
            {
                Convert.FromBase64String(MyRSA.EncryptToBase64("口令", n, e, Encoding.UTF8)),
                MyRSA.EncryptToHexString("口令", n, e, Encoding.UTF8).HexStringToByteArray(),
            };
            foreach (byte[] c in ciphers)
            {
                // PKCS#1 v1.5 块：00 02 非零随机字节 00 明文
                byte[] block = BigInteger.ModPow(Number(c), d, p).ToByteArray().Reverse().ToArray();
                Assert.Equal(127, block.Length);
                Assert.Equal(2, block[0]);
                // The padding bytes are non-zero, so the first zero after 02 is the separator and
                // everything after it is the plaintext.
                Assert.Equal(Encoding.UTF8.GetBytes("口令"), block.Skip(Array.IndexOf(block, (byte)0) + 1).ToArray());
            }
        }

        static BigInteger Number(byte[] bigEndian)
        {
            // The appended zero byte keeps the top bit from being read as a sign, so the result is
            // always non-negative.
            return new BigInteger(bigEndian.Reverse().Concat(new byte[] { 0 }).ToArray());
        }

        /// <summary>
        /// Extended Euclid, where t follows the coefficient of a. For example, Inverse(3, 7) ends
        /// with t = −2, and −2 + 7 = 5, since 3 × 5 = 15 ≡ 1 (mod 7).
        /// </summary>
        static BigInteger Inverse(BigInteger a, BigInteger m)
        {
            BigInteger t = 0, nt = 1, r = m, nr = a;
            while (nr != 0)
            {
                BigInteger q = r / nr;
                (t, nt) = (nt, t - q * nt);
                (r, nr) = (nr, r - q * nr);
            }
            return t < 0 ? t + m : t;
        }
    }
}
