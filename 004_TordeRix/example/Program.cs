using System;
using System.IO;
using TordeRix.Crypt;
using TordeRix.Ini;
using TordeRix.Json;
using TordeRix.Office;
using TordeRix.Regex;
using TordeRix.String;

namespace TordeRix.Example
{
    /// <summary>
    /// TordeRix 示例：在临时文件夹中生成输入，依次使用几个部分并打印结果。
    /// </summary>
    static class Program
    {
        static void Main()
        {
            string dir = Path.Combine(Path.GetTempPath(), "TordeRix.Example");
            // CreateDirectory does nothing if the folder already exists, so reruns reuse it.
            Directory.CreateDirectory(dir);

            // INI：写入设备参数再读回
            string iniPath = Path.Combine(dir, "设备.ini");
            // The INI is emptied on each run, so the printed file shows only the two values
            // written below.
            File.WriteAllText(iniPath, "");
            MyIni ini = new MyIni(iniPath);
            ini.SetString("网络", "IP", "127.0.0.1");
            ini.SetInteger("网络", "端口", 8080);
            Console.WriteLine("INI 文件 {0}:\n{1}", iniPath, File.ReadAllText(iniPath).TrimEnd());
            Console.WriteLine("读回 IP={0} 端口={1}", ini.GetString("网络", "IP"), ini.GetInteger("网络", "端口"));

            // 正则与字符串：校验并标准化地址
            foreach (string ip in new[] { "fe80::1", "1::2::3" })
            {
                // "1::2::3" uses "::" twice, which IPv6 allows only once, so it is expected to be
                // rejected while "fe80::1" passes.
                Console.WriteLine("IPv6 {0}: {1} [{2}]", ip, MyRegex.RegexOnlyIPAddress(ip, out byte[] bytes, 1) ? "有效" : "无效",
                    MyString.NormalizeIPv6(ip));
            }
            Console.WriteLine("手机号 13800138000: {0}", MyRegex.RegexPhoneNumber("13800138000") ? "有效" : "无效");
            Console.WriteLine("邮箱 admin@example.cn: {0}", MyRegex.RegexEmailAddress("admin@example.cn", out string account, out string domain)
                ? "账号 " + account + "，域名 " + domain : "无效");

            // 加密：AES（ECB）加密再解密
            string cipher = MyAES.EncryptToBase64("设备口令", "0123456789abcdef", System.Text.Encoding.UTF8, AESCipherMode.ECB, AESPaddingMode.PKCS7);
            // Decryption must use the same key, encoding, mode and padding as encryption to
            // recover the original text.
            Console.WriteLine("AES 密文 {0}，解密 {1}", cipher,
                MyAES.DecryptFromBase64(cipher, "0123456789abcdef", System.Text.Encoding.UTF8, AESCipherMode.ECB, AESPaddingMode.PKCS7));

            // CSV：生成表格、保存并导入
            string csvPath = Path.Combine(dir, "人员.csv");
            MyCsv csv = new MyCsv(csvPath);
            csv.Create();
            csv.CreateHeaders(new[] { "工号", "姓名" });
            csv.AppendDataRow(new[] { "1", "张三" });
            csv.AppendDataRow(new[] { "2", "李四" });
            csv.Save();
            // A second instance reads the saved file from disk, so the printed column shows what
            // was actually written.
            MyCsv loaded = new MyCsv(csvPath);
            loaded.Import();
            Console.WriteLine("CSV 姓名列: {0}", MyString.Join(loaded.GetCol("姓名"), '、'));

            // JSON：把读回的参数打印成文本
            ValueObject device = new ValueObject();
            // These values are read back from the INI rather than taken from the literals, so the
            // JSON reflects what was stored.
            device["ip"] = Value.CreateValue("ip", ini.GetString("网络", "IP"));
            device["port"] = Value.CreateValue("port", ini.GetInteger("网络", "端口"));
            device["online"] = Value.CreateValue("online", true);
            Console.WriteLine("JSON: {0}", device);
        }
    }
}
