/*
 * Wraps one directory path for existence checks, creation, recursive deletion, timestamps and file
 * listings, with static helpers that take the path as an argument. Several methods turn exceptions
 * into a false result, and the create methods judge success by whether the directory exists
 * afterward. The timestamp and listing methods let System.IO exceptions through.
 */
using System.IO;
using System;
using TordeRix.Lock;

namespace TordeRix.IO
{
    public class MyDirectory
    {
        /// <summary>
        /// Path given to the constructor; every instance member works on it as given.
        /// </summary>
        private string _dirname;

        public MyDirectory(string dirname)
        {
            _dirname = dirname;
        }

        public string Root
        {
            get
            {
                // A missing directory gives an empty string, not the root its path would have.
                if (!IsExist())
                {
                    return "";
                }
                return Directory.GetDirectoryRoot(_dirname);
            }
        }

        public bool IsExist()
        {
            return Directory.Exists(_dirname);
        }

        public bool Create()
        {
            if (!Directory.Exists(_dirname))
            {
                // Creation errors are swallowed and the final existence check is the result, so
                // false means the directory is still absent, whatever the reason.
                try
                {
                    Directory.CreateDirectory(_dirname);
                }
                catch
                {
                }
            }

            return Directory.Exists(_dirname);
        }

        public bool Delete()
        {
            try
            {
                // Deletes recursively, contents included; any exception, such as a missing
                // directory or a locked file, gives false.
                Directory.Delete(_dirname, true);
                return true;
            }
            catch
            {
                return false;
            }
        }

        public DateTime GetCreationTime()
        {
            return Directory.GetCreationTime(_dirname);
        }

        public DateTime GetLastAccessTime()
        {
            return Directory.GetLastAccessTime(_dirname);
        }

        public DateTime GetLastWriteTime()
        {
            return Directory.GetLastWriteTime(_dirname);
        }

        public string[] GetFiles(string searchPattern = "*.*")
        {
            return Directory.GetFiles(_dirname, searchPattern);
        }

        public FileInfo[] GetFileInfos(string filter)
        {
            DirectoryInfo dirInfo = new DirectoryInfo(_dirname);
            return dirInfo.GetFiles(filter);
        }

        public static bool CreateDirectory(string dir)
        {
            if (Directory.Exists(dir))
            {
                return true;
            }

            try
            {
                Directory.CreateDirectory(dir);
                return true;
            }
            catch
            {
                return false;
            }
        }

        public static bool DeleteDirectory(string dir, bool recursive)
        {
            if (!Directory.Exists(dir))
            {
                return true;
            }

            // Up to five attempts, each ignoring its exception and then checking existence. If the
            // directory is gone after the first attempt, the loop breaks with trytimes 0. Only
            // when it still exists after all five does trytimes reach 5, which gives false.
            int trytimes = 0;
            for (; trytimes < 5; ++trytimes)
            {
                try
                {
                    Directory.Delete(dir, recursive);
                }
                catch
                {
                }

                if (!Directory.Exists(dir))
                {
                    break;
                }
            }

            if (5 == trytimes)
            {
                return false;
            }

            return true;
        }

        public static bool CopyRecurse(string srcDir, string destDir)
        {
            // Both directories must already exist; destDir receives srcDir's contents directly,
            // not a new folder named after srcDir.
            if (!Directory.Exists(srcDir) || !Directory.Exists(destDir))
            {
                return false;
            }

            DirectoryInfo srcDirInfo = new DirectoryInfo(srcDir);
            FileInfo[] files = srcDirInfo.GetFiles();
            DirectoryInfo[] subdirs = srcDirInfo.GetDirectories();

            #region 处理文件
            if (null != files && 0 < files.Length)
            {
                foreach (FileInfo info in files)
                {
                    try
                    {
                        // The target path is joined with a backslash; existing files are
                        // overwritten and a file that fails to copy is skipped.
                        info.CopyTo(string.Format("{0}\\{1}", destDir, info.Name), true);
                    }
                    catch
                    {
                    }
                }
            }
            #endregion

            #region 处理子目录
            string subDir = null;
            if (null != subdirs && 0 < subdirs.Length)
            {
                foreach (DirectoryInfo info in subdirs)
                {
                    try
                    {
                        subDir = string.Format("{0}\\{1}", destDir, info.Name);
                        if (!Directory.Exists(subDir))
                        {
                            Directory.CreateDirectory(subDir);
                        }
                        // Recurses into the subfolder after creating its counterpart. The
                        // recursive result is ignored, so true comes back once both roots existed,
                        // even if some entries were not copied.
                        CopyRecurse(info.FullName, subDir);
                    }
                    catch
                    {
                    }
                }
            }
            #endregion

            return true;
        }
    }
}
