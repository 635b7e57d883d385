/*
 * Replaces one appSettings entry in the running executable's configuration file, saves the file,
 * and refreshes the cached section so later ConfigurationManager reads see the new value.
 */
using System.Collections.Generic;
using System.Configuration;

namespace LEDLib
{
    public static class AppConfigHelper
    {
        /// <summary>
        /// 修改全局配置文件中指定项的值<br/>
        /// 修改请添加System.Configuration引用
        /// </summary>
        /// <param name="key">键</param>
        /// <param name="value">新值</param>
        public static void SetItem(string key, string value)
        {
            Configuration configuration = ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.None);
            string sectionName = "appSettings";
            // Removing before adding means an existing key ends up holding only the new value, and
            // the same call also inserts a key that was absent.
            configuration.AppSettings.Settings.Remove(key);
            configuration.AppSettings.Settings.Add(key, value);
            configuration.Save(ConfigurationSaveMode.Modified);
            ConfigurationManager.RefreshSection(sectionName);
        }
    }
}
