using System;
using System.IO;
using System.Xml;
using LEDCommon;
using LEDTools;

namespace pellania
{
    /// <summary>
    /// 上次保存工程的路径,记在配置目录的path.xml中:&lt;Root&gt;&lt;LastSavePath&gt;...&lt;/LastSavePath&gt;&lt;/Root&gt;
    /// </summary>
    public static class LEDCfg
    {
        const string LAST_SAVE_FILE_NAME = "path.xml";

        static string lastSavePath;

        static string CfgPath
        {
            get { return Tools.GetConfigFileDir() + LAST_SAVE_FILE_NAME; }
        }

        /// <summary>
        /// The path read by the last LoadCfg or written by the last save; null before either.
        /// </summary>
        public static string LastSavePath
        {
            get { return lastSavePath; }
        }

        /// <summary>
        /// Whether path.xml exists at all. It is written when the default project is first copied,
        /// so false means the program runs for the first time in this folder.
        /// </summary>
        public static bool PathExisted
        {
            get { return File.Exists(CfgPath); }
        }

        /// <summary>
        /// Reads path.xml. Returns true when it holds a non-empty path; a missing or unreadable file
        /// returns false and leaves LastSavePath null.
        /// </summary>
        public static bool LoadCfg()
        {
            lastSavePath = null;
            try
            {
                if (File.Exists(CfgPath))
                {
                    XmlDocument doc = new XmlDocument();
                    doc.Load(CfgPath);
                    XmlNode node = doc.SelectSingleNode("Root/LastSavePath");
                    if (node != null && !string.IsNullOrEmpty(node.InnerText))
                    {
                        lastSavePath = node.InnerText;
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.Log(string.Format("LEDCfg LoadCfg Exception:{0}", ex.Message));
            }
            return lastSavePath != null;
        }

        public static void SaveLastSavePath(string path)
        {
            lastSavePath = path;
            Save();
        }

        /// <summary>
        /// Keeps path.xml but with an empty path, so the next start loads the default project
        /// without copying it again.
        /// </summary>
        public static void EmptyLastSavePath()
        {
            lastSavePath = null;
            Save();
        }

        static void Save()
        {
            try
            {
                XmlDocument doc = new XmlDocument();
                doc.AppendChild(doc.CreateXmlDeclaration("1.0", "utf-8", null));
                XmlElement root = doc.CreateElement("Root");
                doc.AppendChild(root);
                XmlElement el = doc.CreateElement("LastSavePath");
                el.InnerText = lastSavePath ?? "";
                root.AppendChild(el);
                Directory.CreateDirectory(Path.GetDirectoryName(CfgPath));
                doc.Save(CfgPath);
            }
            catch (Exception ex)
            {
                Logger.Log(string.Format("LEDCfg Save Exception:{0}", ex.Message));
            }
        }
    }
}
