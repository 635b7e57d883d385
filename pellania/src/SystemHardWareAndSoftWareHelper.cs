/*
 * Builds the about window's system text from Environment, WMI and the primary screen. Each item
 * becomes one "label:value" line, and its label is looked up by key through Tools.GetMsgFunc.
 * Append drops any item whose value is null, so a WMI query that fails or finds nothing removes
 * its line.
 */
using System;
using System.Management;
using System.Text;
using System.Windows.Forms;
using LEDTools;

namespace pellania
{
    /// <summary>
    /// 电脑软硬件信息（关于窗口显示）
    /// </summary>
    public static class SystemHardWareAndSoftWareHelper
    {
        /// <summary>
        /// 获取系统信息：计算机名、用户、操作系统、.NET版本、处理器、内存、屏幕分辨率。
        /// Processor name and memory come from WMI; where WMI cannot answer those lines are left out.
        /// </summary>
        public static string GetSystemInfomation()
        {
            StringBuilder sb = new StringBuilder();
            Append(sb, "ComputerName", Environment.MachineName);
            Append(sb, "UserName", Environment.UserName);
            // For example, "Microsoft Windows NT 10.0.19045.0 (64 bit)".
            Append(sb, "OperatingSystem", string.Format("{0} ({1} bit)", Environment.OSVersion.VersionString, Environment.Is64BitOperatingSystem ? 64 : 32));
            // Environment.Version is the common language runtime version, for example
            // 4.0.30319.42000 under .NET Framework 4.x, not the framework's product version.
            Append(sb, "Framework", Environment.Version.ToString());
            Append(sb, "Processor", Wmi("Win32_Processor", "Name"));
            Append(sb, "ProcessorCount", Environment.ProcessorCount.ToString());
            string memory = Wmi("Win32_ComputerSystem", "TotalPhysicalMemory");
            // Bytes are turned into whole megabytes by integer division. For example, 8589934592
            // bytes gives 8192 MB.
            Append(sb, "Memory", memory == null ? null : string.Format("{0} MB", ulong.Parse(memory) / 1024 / 1024));
            // Only the primary screen is reported; other monitors are not listed.
            Append(sb, "ScreenResolution", string.Format("{0}x{1}", Screen.PrimaryScreen.Bounds.Width, Screen.PrimaryScreen.Bounds.Height));
            return sb.ToString();
        }

        private static void Append(StringBuilder sb, string key, string value)
        {
            if (value != null)
            {
                sb.AppendLine(string.Format("{0}:{1}", Tools.GetMsgFunc(key), value));
            }
        }

        /// <summary>
        /// 读取WMI类第一个实例的属性，失败返回null
        /// </summary>
        private static string Wmi(string wmiClass, string property)
        {
            try
            {
                // WQL query for one property. The first instance with a non-null value answers.
                using (ManagementObjectSearcher searcher = new ManagementObjectSearcher(string.Format("SELECT {0} FROM {1}", property, wmiClass)))
                {
                    foreach (ManagementObject obj in searcher.Get())
                    {
                        object value = obj[property];
                        if (value != null)
                        {
                            // Trimmed, so a value padded with spaces prints without them.
                            return value.ToString().Trim();
                        }
                    }
                }
            }
            catch (Exception)
            {
            }
            // Reached when the query throws or no instance has the property set. The caller then
            // leaves out that line.
            return null;
        }
    }
}
