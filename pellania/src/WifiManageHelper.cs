using System.Configuration;

namespace pellania
{
    /// <summary>
    /// 屏幕WIFI名称辅助:名称由固定前缀和用户可改的3位后缀组成
    /// </summary>
    public static class WifiManageHelper
    {
        /// <summary>
        /// Length of the part of the SSID the user may change (FormWifiManage accepts exactly 3).
        /// </summary>
        const int SuffixLength = 3;

        /// <summary>
        /// The fixed front part of the SSID: the SSID without its last 3 characters, e.g.
        /// "LED-001" gives "LED-". A screen whose SSID is not known yet (null or too short) gets
        /// the WifiNamePrefix app setting, the prefix every card hotspot name starts with.
        /// </summary>
        public static string GetSSIDFormerString(string ssid)
        {
            if (string.IsNullOrEmpty(ssid) || ssid.Length <= SuffixLength)
            {
                return ConfigurationManager.AppSettings["WifiNamePrefix"] ?? string.Empty;
            }
            return ssid.Substring(0, ssid.Length - SuffixLength);
        }
    }
}
