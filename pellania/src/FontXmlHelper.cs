/*
 * Loads a font replacement table from XML into a static dictionary that maps a font name to the
 * name that replaces it.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml;
using LEDCommon;

namespace pellania
{
    /// <summary>
    /// 字体替换表(res\fontreplace\fonts.xml),启动时预加载至内存:
    /// &lt;Root&gt;&lt;Font Name="..." Replace="..."/&gt;...&lt;/Root&gt;
    /// </summary>
    public static class FontXmlHelper
    {
        /// <summary>
        /// Keys ignore case, so "Arial" and "arial" are one entry.
        /// </summary>
        static Dictionary<string, string> fontTable = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);

        /// <summary>
        /// A missing or malformed file leaves the table empty; that is only logged.
        /// </summary>
        public static void LoadXml(string path)
        {
            // Every call starts from an empty table, so a reload replaces the entries instead of
            // merging them.
            fontTable.Clear();
            try
            {
                if (!File.Exists(path))
                {
                    return;
                }
                XmlDocument doc = new XmlDocument();
                doc.Load(path);
                // Only Font elements directly under the root element Root are read; other elements
                // are ignored.
                foreach (XmlElement el in doc.SelectNodes("Root/Font"))
                {
                    string name = el.GetAttribute("Name");
                    if (!string.IsNullOrEmpty(name))
                    {
                        // A repeated name, in any case, overwrites the earlier entry; a missing
                        // Replace attribute stores an empty string.
                        fontTable[name] = el.GetAttribute("Replace");
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.Log(string.Format("FontXmlHelper LoadXml Exception:{0}", ex.Message));
            }
        }
    }
}
