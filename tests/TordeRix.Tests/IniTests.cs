/*
 * Tests MyIni reads and writes on a temporary file, through both instance methods and static
 * methods that take a path. The first test shows that key lookup ignores case, that spaces around
 * '=' are trimmed and that quotes around a value are removed; it then clears a key and a section
 * and compares the whole file. The second test covers defaults for missing files, sections, keys
 * and empty values, and the buffer size limit on reads.
 */
using System.IO;
using TordeRix.Ini;
using Xunit;

namespace TordeRix.Tests
{
    public class IniTests
    {
        [Fact]
        public void IniReadsAndWritesThroughKernel32()
        {
            string path = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName() + ".ini");
            File.WriteAllText(path, "[网络]\r\nIP = 127.0.0.1\r\n端口=8080\r\n\r\n[用户]\r\n名称=\"管理员\"\r\n");
            MyIni ini = new MyIni(path);
            // The key "ip" finds "IP", and the spaces around '=' are not part of the value.
            Assert.Equal("127.0.0.1", ini.GetString("网络", "ip"));
            Assert.Equal(8080, ini.GetInteger("网络", "端口"));
            Assert.True(ini.SetInteger("网络", "端口", 9090));
            Assert.True(ini.SetString("网络", "掩码", "255.255.255.0"));
            Assert.True(MyIni.SetString(path, "新节", "键", "值"));
            Assert.Equal(9090, MyIni.GetIntValue(path, "网络", "端口"));
            // The quotes around 管理员 are not returned as part of the value.
            Assert.Equal("管理员", MyIni.GetString(path, "用户", "名称"));

            Assert.True(ini.Clear("网络", "IP"));
            Assert.True(MyIni.ClearSection(path, "用户"));
            // Removing the IP key and the whole 用户 section leaves the two sections in this exact
            // text.
            Assert.Equal("[网络]\r\n端口=9090\r\n掩码=255.255.255.0\r\n\r\n[新节]\r\n键=值\r\n", File.ReadAllText(path));
            File.Delete(path);
        }

        [Fact]
        public void IniDefaultsAndBufferLimit()
        {
            string path = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName() + ".ini");
            Assert.Equal("缺省", MyIni.GetString(path, "网络", "IP", "缺省"));
            // When the file does not exist, the read returns the default and the write reports
            // false.
            Assert.False(MyIni.SetString(path, "网络", "IP", "127.0.0.1"));

            File.WriteAllText(path, "[网络]\r\nIP=127.0.0.1\r\n空=\r\n");
            MyIni ini = new MyIni(path);
            Assert.Equal("缺省", ini.GetString("网络", "无", "缺省"));
            Assert.Equal("缺省", ini.GetString("无", "IP", "缺省"));
            // An empty value counts as missing, so the given default of -1 is returned.
            Assert.Equal(-1, ini.GetInteger("网络", "空", -1));
            // 缓冲区为 size 字节：最多复制 size-1 个字节
            Assert.Equal("127", MyIni.GetString(path, "网络", "IP", "", 4));
            ini.MaxFieldSize = 8;
            // With MaxFieldSize set to 8, at most 7 bytes are copied, giving "127.0.0".
            Assert.Equal("127.0.0", ini.GetString("网络", "IP"));
            // Clearing a section or key that does not exist still returns true.
            Assert.True(ini.Clear("无"));
            Assert.True(ini.Clear("网络", "无"));
            File.Delete(path);
        }
    }
}
