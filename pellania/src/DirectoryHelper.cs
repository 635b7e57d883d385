using System;
using System.Diagnostics;
using LEDCommon;

namespace pellania
{
    public static class DirectoryHelper
    {
        /// <summary>
        /// 打开目录或文件:目录在资源管理器中打开,文件用系统关联的程序打开。
        /// A failure (no such file, no associated program) is only logged.
        /// </summary>
        public static void OpenDir(string path)
        {
            try
            {
                Process.Start(path);
            }
            catch (Exception ex)
            {
                Logger.Log(string.Format("OpenDir {0} Exception:{1}", path, ex.Message));
            }
        }
    }
}
