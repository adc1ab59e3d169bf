using System.IO;
using System.Text;

namespace TordeRix.IO
{
    /// <summary>
    /// 文件操作类：AllBytes 对应 byte[]，AllLines 对应 string[]（按行），AllText 对应 string。
    /// 失败时返回 false 或 null，不抛出异常。
    /// </summary>
    public class MyFile
    {
        public static bool IsExists(string filename)
        {
            return File.Exists(filename);
        }

        /// <summary>
        /// 文件不存在也视为删除成功.
        /// </summary>
        public static bool Delete(string filename)
        {
            try
            {
                // Every exception is swallowed. Success is decided afterwards by whether the file
                // still exists.
                File.Delete(filename);
            }
            catch
            {
            }

            // This is also true when the file never existed, since File.Delete does not throw for
            // a missing file.
            return !File.Exists(filename);
        }

        /// <summary>
        /// 创建空文件，已存在的文件被清空.
        /// </summary>
        public static bool Create(string filename)
        {
            try
            {
                // File.Create returns an open stream. Closing it at once releases the handle so
                // the file can be used straight away. An existing file is truncated to zero
                // length.
                File.Create(filename).Close();
                return true;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// content must match writeType: byte[] for AllBytes, string[] for AllLines, string
        /// otherwise. A mismatch throws InvalidCastException, which is caught and returned as
        /// false. encoding is ignored for AllBytes.
        /// </summary>
        public static bool Write(string filename, object content, Encoding encoding, _FileWriteType writeType)
        {
            try
            {
                switch (writeType)
                {
                    case _FileWriteType.AllBytes:
                        File.WriteAllBytes(filename, (byte[])content);
                        break;
                    case _FileWriteType.AllLines:
                        File.WriteAllLines(filename, (string[])content, encoding);
                        break;
                    // Any other writeType value writes text.
                    default:
                        File.WriteAllText(filename, (string)content, encoding);
                        break;
                }
                return true;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Returns byte[], string[] or string according to readType, or null on any failure
        /// including a missing file. Callers must cast the result and check for null.
        /// </summary>
        public static object Read(string filename, Encoding encoding, _FileReadType readType)
        {
            try
            {
                switch (readType)
                {
                    case _FileReadType.AllBytes:
                        return File.ReadAllBytes(filename);
                    case _FileReadType.AllLines:
                        return File.ReadAllLines(filename, encoding);
                    default:
                        return File.ReadAllText(filename, encoding);
                }
            }
            catch
            {
                return null;
            }
        }

        public static bool Append(string filename, object content, Encoding encoding, _FileAppendType appendType)
        {
            try
            {
                switch (appendType)
                {
                    case _FileAppendType.AllBytes:
                        // FileMode.Append creates a missing file and writes at the end. It is only
                        // allowed with FileAccess.Write.
                        using (FileStream stream = new FileStream(filename, FileMode.Append, FileAccess.Write))
                        {
                            byte[] bytes = (byte[])content;
                            stream.Write(bytes, 0, bytes.Length);
                        }
                        break;
                    case _FileAppendType.AllLines:
                        // AppendAllLines and AppendAllText also create a missing file.
                        File.AppendAllLines(filename, (string[])content, encoding);
                        break;
                    default:
                        File.AppendAllText(filename, (string)content, encoding);
                        break;
                }
                return true;
            }
            catch
            {
                return false;
            }
        }
    }
}
