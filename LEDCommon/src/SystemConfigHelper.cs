/*
 * Keeps system settings in static fields and persists them under Root/SystemConfig in an XML file.
 * Load must run first. It fills the font list that DefaultFontname checks against, reads the four
 * values, and keeps the parsed document and node. Save writes the current values back into that
 * same in-memory tree and saves it only if Load completed. Load failures are logged, not thrown.
 */
using System;
using System.Collections.Generic;
using System.Xml;

namespace LEDCommon {
    public static class SystemConfigHelper {
        /// <summary>
        /// 系统配置文件
        /// </summary>
        public static string systemconfigFilename = "systemconfig.xml";
        /// <summary>
        /// 软件更新通知
        /// </summary>
        public static bool UpdateNotice = true;
        /// <summary>
        /// 高安全等级(传递产品密钥)，最低安全等级(不传递产品密钥)
        /// </summary>
        public static bool SafetyLevel = false;
        /// <summary>
        /// 系统字体列表
        /// </summary>
        static List<string> sysFontList;
        /// <summary>
        /// 默认字体名称
        /// </summary>
        private static string defaultFontname = "SimSun";
        public static string DefaultFontname {
            get { return defaultFontname; }
            set {
                // Only names found in the font list filled by Load are accepted. Before Load the
                // list is null, so every assignment is ignored.
                if (sysFontList != null) {
                    foreach (string fontname in sysFontList) {
                        if (fontname == value) {
                            defaultFontname = value;
                        }
                    }
                }
            }
        }
        /// <summary>
        /// 默认生僻字替换字库
        /// </summary>
        private static string defaultChineseword = "ww";
        public static string DefaultChineseword {
            get { return defaultChineseword; }
            set {
                // Exactly one character above 0xFF is accepted, for example a single CJK
                // character. Longer strings and Latin-1 characters are ignored, and the default
                // "ww" itself would not pass this check.
                if (value.Length == 1) {
                    if (value[0] > 0xFF) {
                        defaultChineseword = value;
                    }
                }
            }
        }
        static string savePath = null;
        /// <summary>
        /// The document and node are kept between Load and Save, so Save edits the loaded tree in
        /// place and keeps any other content of the file.
        /// </summary>
        static XmlDocument doc = new XmlDocument();
        static XmlElement element;
        static XmlNode node;
        /// <summary>
        /// 加载缓存配置
        /// </summary>
        /// <param name="path"></param>
        public static void Load(string path) {
            sysFontList = GdiStruct.GetFonts();
            try {
                doc.Load(path);
                element = doc["Root"];
                node = element["SystemConfig"];
                // Values are applied one by one. If a later element is missing or bool.Parse
                // fails, earlier values keep their new settings, the rest keep their defaults, and
                // savePath stays null, so Save does nothing.
                SystemConfigHelper.UpdateNotice = bool.Parse(node["UpdateNotice"].InnerText);
                SystemConfigHelper.SafetyLevel = bool.Parse(node["SafetyLevel"].InnerText);
                // This goes through the setter, so a font name that is not installed is silently
                // ignored.
                SystemConfigHelper.DefaultFontname = node["DefaultFontname"].InnerText;
                SystemConfigHelper.DefaultChineseword = node["DefaultChineseword"].InnerText;
                savePath = path;
            } catch (Exception ex) {
                Logger.Log(string.Format("Load SystemConfig Exception:{0}", ex.Message));
            }
        }
        /// <summary>
        /// 保存缓存配置
        /// </summary>
        public static void Save() {

            // savePath is set only after a full Load, which guarantees that node is not null here.
            if (!string.IsNullOrEmpty(savePath)) {
                node["UpdateNotice"].InnerText = SystemConfigHelper.UpdateNotice.ToString();
                node["SafetyLevel"].InnerText = SystemConfigHelper.SafetyLevel.ToString();
                node["DefaultFontname"].InnerText = SystemConfigHelper.DefaultFontname;
                node["DefaultChineseword"].InnerText = SystemConfigHelper.DefaultChineseword;
                // bool.ToString writes "True" or "False", which bool.Parse reads back on the next
                // Load.
                doc.Save(savePath);
            }
        }
    }
}
