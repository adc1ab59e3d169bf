/*
 * Wraps Microsoft.Win32 registry access behind string paths whose first segment names a hive, such
 * as HKEY_CURRENT_USER\Software\App. GetRootKey maps that first segment to one of the root keys
 * held in static fields, and GetKey opens the rest of the path read-only beneath it; the existence
 * checks and string-based deletions build on these two. Most methods catch failures and return
 * false or null instead of throwing, and methods taking a RegistryKey parent leave that parent
 * open for the caller.
 */
using Microsoft.Win32;
using System;

namespace TordeRix.Registry
{
    public static class MyRegistry
    {

        /// <summary>
        /// The fields reference the static root keys of Microsoft.Win32.Registry.
        /// </summary>
        public static readonly RegistryKey ClassesRoot = Microsoft.Win32.Registry.ClassesRoot;

        public static readonly RegistryKey CurrentConfig = Microsoft.Win32.Registry.CurrentConfig;

        public static readonly RegistryKey CurrentUser = Microsoft.Win32.Registry.CurrentUser;

        public static readonly RegistryKey LocalMachine = Microsoft.Win32.Registry.LocalMachine;

        public static readonly RegistryKey PerformanceData = Microsoft.Win32.Registry.PerformanceData;

        public static readonly RegistryKey Users = Microsoft.Win32.Registry.Users;

        public static readonly RegistryKey[] ReadOnlyKeys = { ClassesRoot, CurrentConfig, CurrentUser, LocalMachine, PerformanceData, Users };


        /// <summary>
        ///  判断是否是根主键
        /// </summary>
        /// <param name="keyName"></param>
        /// <returns></returns>
        public static bool IsRootKey(string keyName)
        {

            foreach (var key in ReadOnlyKeys)
            {
                // Comparison is by the key's full name and is case-sensitive, so
                // "HKEY_CURRENT_USER" matches but "hkey_current_user" or the short form "HKCU"
                // does not.
                if (key.Name == keyName)
                    return true;
            }

            return false;
        }

        public static bool IsRootKey(RegistryKey key)
        {

            foreach (var k in ReadOnlyKeys)
            {
                // Reference equality: only these shared root instances match, not another handle
                // opened on the same hive.
                if (k == key)
                    return true;
            }

            return false;
        }

        /// <summary>
        /// 获取根主键
        /// </summary>
        /// <param name="keyName"></param>
        /// <returns></returns>
        public static RegistryKey GetRootKey(string keyName)
        {
            if (string.IsNullOrEmpty(keyName))
                return null;

            // Only the first backslash-separated segment is examined, so
            // "HKEY_LOCAL_MACHINE\SOFTWARE" yields the LocalMachine root and the rest of the path
            // is ignored here.
            string[] keys = keyName.Split('\\');
            if (keys == null || keys.Length == 0)
                return null;

            foreach (var key in ReadOnlyKeys)
            {
                if (key.Name == keys[0])
                    return key;
            }

            return null;
        }

        /// <summary>
        /// 获取注册表主键
        /// </summary>
        /// <param name="keyName"></param>
        /// <returns></returns>
        public static RegistryKey GetKey(string keyName)
        {
            if (string.IsNullOrEmpty(keyName))
                return null;

            string[] keys = keyName.Split('\\');
            if (keys == null || keys.Length == 0)
                return null;

            // keys[0] holds no backslash, so GetRootKey compares it whole against the root names.
            RegistryKey rootKey = GetRootKey(keys[0]);
            if (rootKey == null)
                return null;

            // A bare root name returns the shared root itself, which callers must not close; any
            // deeper path returns a newly opened subkey that the caller owns.
            if (1 == keys.Length)
                return rootKey;

            // The remaining segments are rejoined with backslashes, e.g.
            // "HKEY_CURRENT_USER\Software\App" becomes "Software\App" under the CurrentUser root.
            string childKeyName = keys[1];
            for (int index = 2; index < keys.Length; index++)
                childKeyName += ("\\" + keys[index]);

            RegistryKey key = null;
            try
            {
                // OpenSubKey without a writable flag opens read-only and returns null when the
                // subkey is missing; errors such as denied access also become null through the
                // catch.
                key = rootKey.OpenSubKey(childKeyName);
            }
            catch
            {
                key = null;
            }

            return key;
        }

        /// <summary>
        /// 检查注册表项是否存在
        /// </summary>
        /// <param name="keyName"></param>
        /// <returns></returns>
        public static bool CheckRegisterKeyExist(string keyName)
        {
            // A key that exists but cannot be opened for reading counts as absent. The opened
            // subkey is closed; a shared root instance is not.
            RegistryKey key = GetKey(keyName);
            if (key != null && !IsRootKey(key))
                key.Close();
            return !(null == key);
        }

        public static bool CheckRegisterKeyExist(string root, string key)
        {
            // root is checked on its own first; since GetRootKey reads only its first segment,
            // root may also carry a subpath, which is then joined in front of key.
            if (root == null)
                return false;

            RegistryKey rootKey = GetRootKey(root);
            if (rootKey == null)
                return false;

            // The combined path goes through GetKey, so the same read-only open and null-on-error
            // rules apply.
            string keyName = root + @"\" + key;
            RegistryKey regKey = GetKey(keyName);

            if (regKey == null)
                return false;

            regKey.Close();

            return true;
        }


        /// <summary>
        /// 检查KEY及子项是否存在对应的值
        /// </summary>
        /// <param name="root"></param>
        /// <param name="key"></param>
        /// <param name="childeName"></param>
        /// <param name="childValue"></param>
        /// <returns></returns>
        public static bool CheckRegisterKeyValue(string root, string key, string childeName, string childValue)
        {
            if (root == null)
                return false;

            // Only the first segment of root selects the hive and any further segments of root are
            // ignored; key is a path relative to that hive, opened read-only.
            RegistryKey rootKey = GetRootKey(root);
            if (rootKey == null)
                return false;

            RegistryKey regKey = null;
            try
            {
                //打开注册表子项
                try
                {
                    regKey = rootKey.OpenSubKey(key);
                }
                catch
                {
                    regKey = null;
                }

                if (regKey == null)
                    return false;

                //判断键值是否存在
                object value = regKey.GetValue(childeName);
                // The stored value is compared through ToString with ordinal equality, e.g. a
                // DWORD of 1 matches "1"; a missing value returns false. An exception from
                // GetValue is not caught here, but the finally block still closes the subkey.
                if (value == null || childValue != value.ToString())
                    return false;

                return true;
            }
            finally
            {
                if (regKey != null)
                    regKey.Close();
            }
        }

        /// <summary>
        /// 检查注册表项是否存在
        /// </summary>
        /// <param name="parent"></param>
        /// <param name="key"></param>
        /// <returns></returns>
        public static bool CheckRegisterKeyExist(RegistryKey parent, string key)
        {
            if (parent == null)
                return false;

            try
            {
                // Only direct children of parent are listed, and names are compared exactly with
                // ==, so the match is case-sensitive and a nested path like "a\b" is never found.
                string[] subKeyNames = parent.GetSubKeyNames();
                if (subKeyNames == null)
                    return false;

                foreach (string subKeyName in subKeyNames)
                {
                    if (subKeyName == key)
                        return true;
                }

                return false;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// 检查KEY及子项是否存在对应的值
        /// </summary>
        /// <param name="parent"></param>
        /// <param name="key"></param>
        /// <param name="childeName"></param>
        /// <param name="childValue"></param>
        /// <returns></returns>
        public static bool CheckRegisterKeyValue(RegistryKey parent, string key, string childeName, string childValue)
        {
            if (parent == null)
                return false;

            RegistryKey regKey = null;
            try
            {
                //打开注册表子项
                try
                {
                    regKey = parent.OpenSubKey(key);
                }
                catch
                {
                    regKey = null;
                }

                if (regKey == null)
                    return false;

                //判断键值是否存在
                object value = regKey.GetValue(childeName);
                // Same comparison as the string-rooted overload: ToString of the stored value
                // against childValue, ordinal and case-sensitive.
                if (value == null || childValue != value.ToString())
                    return false;

                return true;
            }
            finally
            {
                if (regKey != null)
                    regKey.Close();
            }
        }

        /// <summary>
        /// 创建注册表项
        /// </summary>
        /// <param name="root"></param>
        /// <param name="key"></param>
        /// <returns></returns>
        public static bool CreateRegistryKey(string root, string key)
        {
            if (root == null)
                return false;

            // As in CheckRegisterKeyValue, only root's first segment selects the hive and key is
            // relative to it.
            RegistryKey rootKey = GetRootKey(root);
            if (rootKey == null)
                return false;

            RegistryKey regKey = null;

            // An existing subkey is opened for writing; when absent, CreateSubKey creates every
            // missing level of key, so "A\B\C" can be made in one call. Any exception, such as
            // denied access, returns false.
            try
            {
                //打开注册表子项
                regKey = rootKey.OpenSubKey(key, true);

                //键名不存在
                if (regKey == null)
                    regKey = rootKey.CreateSubKey(key);
            }
            catch
            {
                return false;
            }
            finally
            {
                // The opened or created subkey is closed before returning, since only its
                // existence is the result.
                if (regKey != null)
                    regKey.Close();
            }

            rootKey.Close();

            return true;
        }

        /// <summary>
        /// 创建注册表项
        /// </summary>
        /// <param name="root"></param>
        /// <param name="key"></param>
        /// <param name="childName"></param>
        /// <param name="childValue"></param>
        /// <returns></returns>
        public static bool CreateRegistryKeyValue(string root, string key, string childName, Object childValue)
        {
            if (root == null)
                return false;

            RegistryKey rootKey = GetRootKey(root);
            if (rootKey == null)
                return false;

            RegistryKey regKey = null;

            try
            {
                //打开注册表子项
                regKey = rootKey.OpenSubKey(key, true);

                //键名不存在
                if (regKey == null)
                    regKey = rootKey.CreateSubKey(key);

                // SetValue picks the registry kind from the runtime type of childValue, e.g. an
                // int is stored as a DWORD and a string as a string value; an existing value of
                // that name is overwritten.
                regKey.SetValue(childName, childValue);
            }
            catch
            {
                return false;
            }
            finally
            {
                if (regKey != null)
                    regKey.Close();
            }

            rootKey.Close();

            return true;
        }

        /// <summary>
        /// 创建注册表项
        /// </summary>
        /// <param name="parent"></param>
        /// <param name="key"></param>
        /// <returns></returns>
        public static bool CreateRegistryKey(RegistryKey parent, string key)
        {
            if (parent == null)
                return false;

            RegistryKey regKey = null;

            // Same open-or-create steps as the string-rooted overload, with parent left open for
            // the caller.
            try
            {
                //打开注册表子项
                regKey = parent.OpenSubKey(key, true);

                //键名不存在
                if (regKey == null)
                    regKey = parent.CreateSubKey(key);
            }
            catch
            {
                return false;
            }
            finally
            {
                if (regKey != null)
                    regKey.Close();
            }

            return true;
        }

        /// <summary>
        /// 创建注册表项
        /// </summary>
        /// <param name="parent"></param>
        /// <param name="key"></param>
        /// <param name="childName"></param>
        /// <param name="childValue"></param>
        /// <returns></returns>
        public static bool CreateRegistryKeyValue(RegistryKey parent, string key, string childName, Object childValue)
        {
            if (parent == null)
                return false;

            RegistryKey regKey = null;

            try
            {
                //打开注册表子项
                regKey = parent.OpenSubKey(key, true);

                //键名不存在
                if (regKey == null)
                    regKey = parent.CreateSubKey(key);

                // Same SetValue rules as the string-rooted overload; a null childValue throws and
                // is reported as false.
                regKey.SetValue(childName, childValue);
            }
            catch
            {
                return false;
            }
            finally
            {
                if (regKey != null)
                    regKey.Close();
            }

            return true;

        }

        /// <summary>
        /// 删除注册表项
        /// </summary>
        /// <param name="parent"></param>
        /// <param name="key"></param>
        /// <returns></returns>
        public static bool DeleteRegistryKey(RegistryKey parent, string key)
        {
            if (parent == null)
                return false;

            try
            {
                // A key that is not a direct child of parent counts as already gone and returns
                // true without deleting anything.
                if (!CheckRegisterKeyExist(parent, key))
                    return true;

                // DeleteSubKeyTree removes the subkey with all its descendants and values; parent
                // must be writable, or the exception becomes false.
                parent.DeleteSubKeyTree(key);
            }
            catch
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// 删除注册表项
        /// </summary>
        /// <param name="keyName"></param>
        /// <returns></returns>
        public static bool DeleteRegistryKey(string keyName)
        {
            // A missing key, or one that cannot be opened for reading, is treated as already
            // deleted and returns true.
            if (!CheckRegisterKeyExist(keyName))
                return true;

            string[] keys = keyName.Split('\\');
            // A bare root name has a single segment and returns false, so a hive itself is never
            // deleted here.
            if (keys == null || 1 >= keys.Length)
                return false;

            RegistryKey rootKey = GetRootKey(keyName);
            if (rootKey == null)
                return false;


            // The path after the root is rebuilt as in GetKey, e.g.
            // "HKEY_CURRENT_USER\Software\App" deletes "Software\App" and everything below it.
            string childKeyName = keys[1];
            for (int index = 2; index < keys.Length; index++)
                childKeyName += ("\\" + keys[index]);

            try
            {
                rootKey.DeleteSubKeyTree(childKeyName);
            }
            catch
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// 删除注册表项的值
        /// </summary>
        /// <param name="key"></param>
        /// <param name="child"></param>
        /// <returns></returns>
        public static bool DeleteRegistryChildValue(RegistryKey key, string child)
        {
            if (key == null)
                return false;

            try
            {
                // key must have been opened writable; a missing value or a read-only key throws
                // and returns false. key is left open for the caller.
                key.DeleteValue(child);
            }
            catch
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// 删除注册表项的值
        /// </summary>
        /// <param name="keyName"></param>
        /// <param name="child"></param>
        /// <returns></returns>
        public static bool DeleteRegistryChildValue(string keyName, string child)
        {
            if (keyName == null)
                return false;

            // 删除值需要以可写方式打开（GetKey 为只读）
            RegistryKey rootKey = GetRootKey(keyName);
            // The subkey path is everything after the first backslash, e.g.
            // "HKEY_LOCAL_MACHINE\SOFTWARE\App" opens "SOFTWARE\App"; a name without a backslash
            // gives null, so a value directly on a root cannot be deleted here.
            RegistryKey key = (rootKey == null || !keyName.Contains("\\")) ? null : rootKey.OpenSubKey(keyName.Substring(keyName.IndexOf('\\') + 1), true);
            if (key == null)
                return false;

            try
            {
                key.DeleteValue(child);
            }
            catch
            {
                return false;
            }
            finally
            {
                // The writable subkey opened above is closed whether deletion succeeded or not.
                if (key != null)
                    key.Close();
            }

            return true;
        }

        /// <summary>
        /// 获取
        /// </summary>
        /// <param name="keyName"></param>
        /// <param name="valueName"></param>
        /// <param name="defaultValue"></param>
        /// <returns></returns>
        public static object GetValue(string keyName, string valueName, object defaultValue)
        {
            // The full name must begin with a root name such as HKEY_CURRENT_USER; the library
            // returns null when the key is missing and defaultValue when only the value is
            // missing.
            return Microsoft.Win32.Registry.GetValue(keyName, valueName, defaultValue);
        }

        /// <summary>
        /// 设置
        /// </summary>
        /// <param name="keyName"></param>
        /// <param name="valueName"></param>
        /// <param name="value"></param>
        public static void SetValue(string keyName, string valueName, Object value)
        {
            // The library creates the key if it does not exist and infers the value kind from the
            // value's type; exceptions pass to the caller.
            Microsoft.Win32.Registry.SetValue(keyName, valueName, value);
        }

        /// <summary>
        /// 设置
        /// </summary>
        /// <param name="keyName"></param>
        /// <param name="valueName"></param>
        /// <param name="value"></param>
        /// <param name="valueKind"></param>
        public static void SetValue(string keyName, string valueName, Object value, RegistryValueKind valueKind)
        {
            // Same as above but with an explicit RegistryValueKind, e.g. storing a string as
            // ExpandString.
            Microsoft.Win32.Registry.SetValue(keyName, valueName, value, valueKind);
        }

    }
}
