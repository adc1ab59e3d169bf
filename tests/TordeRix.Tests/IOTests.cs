/*
 * Tests the directory, file and trace helpers against temporary paths, covering return values on
 * missing paths and mismatched content as well as normal use. The trace test adds a listener to
 * Trace.Listeners for the duration of the calls and removes it in finally, so the writes go only
 * to the StringWriter under test.
 */
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Text;
using TordeRix.IO;
using Xunit;

namespace TordeRix.Tests
{
    public class IOTests
    {
        [Fact]
        public void DirectoryCreatesCopiesFiltersAndDeletes()
        {
            string root = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName()), src = root + "/src", dst = root + "/dst";
            // Create makes the nested src/sub folder in one call.
            Assert.True(new MyDirectory(src + "/sub").Create());
            File.WriteAllText(src + "/a.txt", "a");
            File.WriteAllText(src + "/b.log", "b");
            File.WriteAllText(src + "/sub/c.txt", "c");

            // Copying fails while dst does not exist, and succeeds once it has been created.
            Assert.False(MyDirectory.CopyRecurse(src, dst));
            Assert.True(MyDirectory.CreateDirectory(dst));
            Assert.True(MyDirectory.CopyRecurse(src, dst));
            Assert.Equal("c", File.ReadAllText(dst + "/sub/c.txt"));
            // The filter covers only the top level, so sub/c.txt is left out.
            Assert.Equal(new[] { "a.txt" }, new MyDirectory(dst).GetFileInfos("*.txt").Select(f => f.Name));

            Assert.True(new MyDirectory(dst).Delete());
            // Deleting a folder that is already gone returns false here, while DeleteDirectory on
            // a missing root below still returns true.
            Assert.False(new MyDirectory(dst).Delete());
            Assert.True(MyDirectory.DeleteDirectory(root, true));
            Assert.False(Directory.Exists(root));
            Assert.True(MyDirectory.DeleteDirectory(root, true));
        }

        [Fact]
        public void FileWritesAppendsAndReadsInEachMode()
        {
            string path = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            Assert.True(MyFile.Write(path, new[] { "一", "二" }, Encoding.UTF8, _FileWriteType.AllLines));
            // The appended text joins the last written line, so the third line reads "三" and then
            // "!" after the byte append.
            Assert.True(MyFile.Append(path, "三", Encoding.UTF8, _FileAppendType.AllText));
            Assert.True(MyFile.Append(path, new byte[] { 0x21 }, null, _FileAppendType.AllBytes));
            Assert.Equal(new[] { "一", "二", "三!" }, MyFile.Read(path, Encoding.UTF8, _FileReadType.AllLines));
            // The AllText read shows "\n" between lines and no line end after the last one.
            Assert.Equal("一\n二\n三!", MyFile.Read(path, Encoding.UTF8, _FileReadType.AllText));
            Assert.Equal((byte)'!', ((byte[])MyFile.Read(path, null, _FileReadType.AllBytes)).Last());

            // 内容与类型不符、文件不存在：返回 false 或 null，不抛出
            Assert.False(MyFile.Write(path, "文本", Encoding.UTF8, _FileWriteType.AllBytes));
            Assert.True(MyFile.Delete(path));
            // Deleting a file that no longer exists still returns true.
            Assert.True(MyFile.Delete(path));
            Assert.Null(MyFile.Read(path, Encoding.UTF8, _FileReadType.AllText));
        }

        [Fact]
        public void TraceWritesToListener()
        {
            StringWriter writer = new StringWriter();
            TextWriterTraceListener listener = new TextWriterTraceListener(writer);
            Trace.Listeners.Add(listener);
            try
            {
                MyTrace.WriteLine("网络", "设备 {0} 在线", "127.0.0.1");
                MyTrace.WriteLineIf(false, "网络", "不输出");
                // The format names {1} but only one argument is given, so nothing is written for
                // this call.
                MyTrace.WriteLine("网络", "{1}", "格式错误被丢弃");
                MyTrace.Trace(_TraceType.Error, "错误 {0}", "E1");
                MyTrace.Flush();
            }
            finally
            {
                Trace.Listeners.Remove(listener);
            }
            // The final newline leaves an empty last element, so two written lines give a length
            // of 3.
            string[] lines = writer.ToString().Split('\n');
            Assert.Equal("网络: 设备 127.0.0.1 在线", lines[0]);
            // The line is checked only at its end, because the listener puts a source name before
            // "Error".
            Assert.EndsWith("Error: 0 : 错误 E1", lines[1]);
            Assert.Equal(3, lines.Length);
        }
    }
}
