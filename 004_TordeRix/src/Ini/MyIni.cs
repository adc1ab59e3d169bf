/*
 * Reads and writes INI files through the Win32 private-profile functions in kernel32. An instance
 * keeps a file name and a maximum field size that sets its read buffer length. The static methods
 * do the same work on a file name passed with each call. Each read or write method first checks
 * that the file exists: reads then return the caller's default and writes return false, so these
 * methods never create a file. Writes report false when the Win32 call returns zero.
 */
using System;
using System.Text;
using System.IO;
using System.Runtime.InteropServices;

namespace TordeRix.Ini
{
    /// <summary>
    /// Ini文件操作类对象.
    /// </summary>
    public class MyIni
    {
        // ///////////////////////////////////////////////////////////////////////
        // Win32 API 调用声明 Start
        // ///////////////////////////////////////////////////////////////////////
        [DllImport("kernel32.dll", EntryPoint = "GetPrivateProfileSectionNames")]
        static extern long GetPrivateProfileSectionNames(StringBuilder returnedbuffer, uint size, string filename);


        /// <summary>
        /// Fills the buffer with the section's key=value lines, each ended by a NUL, with an extra
        /// NUL after the last one.
        /// </summary>
        [DllImport("kernel32.dll", EntryPoint = "GetPrivateProfileSection")]
        static extern Int32 GetPrivateProfileSection(

             string lpAppName, // section name

             StringBuilder returnedbuffer, // return buffer
             uint size, // buffer size

      string filename); // initialization file name


        [DllImport("kernel32.dll", EntryPoint = "GetPrivateProfileStruct")]
        static extern int GetPrivateProfileStruct(
          string section,
          string key,
          System.IntPtr datastruct,
          uint size,
          string filename
          );

        [DllImport("kernel32.dll", EntryPoint = "GetPrivateProfileInt")]
        static extern int GetPrivateProfileInt(
        string section,
        string key,
        int defaultvalue,
        string filename 
        );

        /// <summary>
        /// Copies the value, or defaultvalue when the key is missing, into buffer, cutting it to
        /// size minus one characters, and returns the number of characters copied.
        /// </summary>
        [DllImport("kernel32.dll", EntryPoint = "GetPrivateProfileString")]
        static extern int GetPrivateProfileString(
               string section,
               string key,
               string defaultvalue,
               StringBuilder buffer,
               uint size,
               string filename
               );

        [DllImport("kernel32.dll", EntryPoint = "WritePrivateProfileSection")]
        static extern int WritePrivateProfileSection(
               string section,
               string data,
               string filename
               );

        [DllImport("kernel32.dll", EntryPoint = "WritePrivateProfileStruct")]
        static extern int WritePrivateProfileStruct(
          string section,
          string key,
          System.IntPtr datastruct,
          uint size,
          string filename
          );
        /// <summary>
        /// Buffer length in characters for the instance GetString; longer values are cut off.
        /// </summary>
        uint _maxFieldSize = 1024;
        /// <summary>
        /// A null key deletes the whole section and a null value deletes just the key; the Clear
        /// methods rely on this.
        /// </summary>
        [DllImport("kernel32.dll", EntryPoint = "WritePrivateProfileString")]
        static extern int WritePrivateProfileString(
                string section,
                string key,
                string value,
                string filename
           );

        /// <summary>
        /// Path passed to every Win32 call; a bare file name is looked up by Windows in the Windows
        /// directory, not the current one.
        /// </summary>
        private string _filename;
        /// <summary>
        /// 构造函数.
        /// </summary>
        /// <param name="filename">IniFile</param>
        public MyIni(string filename)
        {
            this._filename = filename;
        }

        /// <summary>
        /// 获取/设置当前操作的文件名.
        /// </summary>
        public string FileName
        {
            get { return this._filename; }
            set { this._filename = value; }
        }

        /// <summary>
        /// 获取/设置允许的最大字段长度.
        /// </summary>
        public uint MaxFieldSize
        {
            // Changing it affects only later GetString calls on this instance.
            get { return this._maxFieldSize; }
            set { this._maxFieldSize = value; }
        }


        /// <summary>
        /// 清空节点.
        /// </summary>
        /// <param name="section">节点名称</param>
        public bool Clear(string section)
        {
            if (File.Exists(this._filename) == false)
                return false;

            // The section is removed together with all of its keys; zero from the API means the
            // write failed.
            if (WritePrivateProfileString(section, null, null, this._filename) == 0)
                return false;

            return true;
        }

        /// <summary>
        /// 清除指定节点的键值.
        /// </summary>
        /// <param name="section">节点名称</param>
        /// <param name="key">键名</param>
        public bool Clear(string section, string key)
        {
            if (File.Exists(this._filename) == false)
                return false;

            if (WritePrivateProfileString(section, key, null, this._filename) == 0)
                return false;
            return true;
        }

        /// <summary>
        /// 读取Int型的键值.
        /// </summary>
        /// <param name="section">节点名称</param>
        /// <param name="key">键名</param>
        public int GetInteger(string section, string key , int defaultValue = 0)
        {

            if (File.Exists(this._filename) == false)
                return defaultValue;
            // A missing key or section gives defaultValue.
            return GetPrivateProfileInt(section, key, defaultValue, this._filename);
        }

        /// <summary>
        /// 写入Int型的数据.
        /// </summary>
        /// <param name="section">节点名称</param>
        /// <param name="key">键名</param>
        /// <param name="value">值</param>
        public bool SetInteger(string section, string key, int value)
        {
            if (File.Exists(this._filename) == false)
                return false;

            // The integer is stored as text, which GetInteger parses back into a number.
            if (WritePrivateProfileString(section, key, value.ToString(), this._filename) == 0)
                return false;

            return true;
        }

        /// <summary>
        /// 读取字符串类型的键值.
        /// </summary>
        /// <param name="section">节点名称</param>
        /// <param name="key">键名</param>
        public string GetString(string section, string key,string defaultValue = "")
        {
            if (File.Exists(this._filename) == false)
                return defaultValue;

            // Capacity and the size argument both come from _maxFieldSize, so the API never writes
            // past the buffer; with 1024, a longer value comes back as its first 1023 characters.
            StringBuilder sb = new StringBuilder((int)this._maxFieldSize);
            GetPrivateProfileString(section, key, defaultValue, sb, this._maxFieldSize, this._filename);

            // A key whose value is empty also lands here, so it reads back as defaultValue rather
            // than an empty string.
            if (sb.Length == 0)
                return defaultValue;

            return sb.ToString();
        }

        /// <summary>
        /// 写入字符串类型的键值.
        /// </summary>
        /// <param name="section">节点名称</param>
        /// <param name="key">键名</param>
        /// <param name="value">值</param>
        public bool SetString(string section, string key, string value)
        {
            if (File.Exists(this._filename) == false)
                return false;

            // A null value deletes the key, the same as Clear(section, key).
            if (WritePrivateProfileString(section, key, value, this._filename) == 0)
                return false;

            return true;
        }

        /// <summary>
        /// Static form of Clear(section) for a path given with the call.
        /// </summary>
        public static bool ClearSection(string filename, string section)
        {
            if (File.Exists(filename) == false)
                return false;

            if (WritePrivateProfileString(section, null, null, filename) == 0)
                return false;

            return true;
        }

        public static bool ClearKey(string filename, string section, string key)
        {
            if (File.Exists(filename) == false)
                return false;

            if (WritePrivateProfileString(section, key, null, filename) == 0)
                return false;
            return true;
        }


        /// <summary>
        /// Static form of GetInteger for a path given with the call.
        /// </summary>
        public static int GetIntValue(string filename, string section, string key, int defaultValue = 0)
        {

            if (File.Exists(filename) == false)
                return defaultValue;
            return GetPrivateProfileInt(section, key, defaultValue, filename);
        }

        public static bool SetInteger(string filename, string section, string key, int value)
        {
            if (File.Exists(filename) == false)
                return false;

            if (WritePrivateProfileString(section, key, value.ToString(), filename) == 0)
                return false;

            return true;
        }
        /// <summary>
        /// The buffer length comes from size, not MaxFieldSize, so with the default of 256, values
        /// longer than 255 characters are cut off unless a larger size is passed.
        /// </summary>
        public static string GetString(string filename, string section, string key, string defaultValue = "",uint size = 256)
        {
            if (File.Exists(filename) == false)
                return defaultValue;

            StringBuilder sb = new StringBuilder((int)size);
            GetPrivateProfileString(section, key, defaultValue, sb, size, filename);

            // As in the instance GetString, an empty value comes back as defaultValue.
            if (sb.Length == 0)
                return defaultValue;

            return sb.ToString();
        }

        public static bool SetString(string filename, string section, string key, string value)
        {
            if (File.Exists(filename) == false)
                return false;

            if (WritePrivateProfileString(section, key, value, filename) == 0)
                return false;

            return true;
        }

    }
}
