using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using LEDCommon;

namespace pellania
{
    /// <summary>
    /// 固定特技(Flash)背景:PathManager.FixedFlashPath下的gif文件。
    /// The zones store the file name. The part of the name before the first '_' is the type:
    /// "fg" plays in front of the text, anything else behind it (e.g. fg_stars.gif, bg_sea.gif).
    /// The name without extension is the language key of the shown text, so the texts follow a
    /// language change.
    /// </summary>
    public static class FixedFlashHelper
    {
        static List<string> fileNames = new List<string>();

        /// <summary>
        /// A missing folder leaves the list empty.
        /// </summary>
        public static void Load(string dir)
        {
            fileNames.Clear();
            try
            {
                if (Directory.Exists(dir))
                {
                    fileNames.AddRange(Directory.GetFiles(dir, "*.gif").Select(Path.GetFileName).OrderBy(n => n, StringComparer.OrdinalIgnoreCase));
                }
            }
            catch (Exception ex)
            {
                Logger.Log(string.Format("FixedFlashHelper Exception:{0}", ex.Message));
            }
        }

        public static void InitComboBox(ComboBox box)
        {
            var old = Math.Max(0, box.SelectedIndex);
            box.Items.Clear();
            foreach (var name in fileNames)
            {
                box.Items.Add(GetDisplayname(name));
            }
            if (box.Items.Count > 0)
            {
                box.SelectedIndex = Math.Min(old, box.Items.Count - 1);
            }
        }

        /// <summary>
        /// Null when the file is not in the folder (any more).
        /// </summary>
        public static string GetFlashDisplayname(string fileName)
        {
            string name = fileNames.FirstOrDefault(n => string.Equals(n, fileName, StringComparison.OrdinalIgnoreCase));
            return name == null ? null : GetDisplayname(name);
        }

        /// <summary>
        /// Null when no file shows under this text.
        /// </summary>
        public static string GetFlashFilename(string displayName)
        {
            return fileNames.FirstOrDefault(n => GetDisplayname(n) == displayName);
        }

        /// <summary>
        /// "fg", "bg" or whatever the file name starts with before '_'; "" when it has no '_' or
        /// no file shows under this text.
        /// </summary>
        public static string GetFlashType(string displayName)
        {
            string name = GetFlashFilename(displayName);
            if (name == null)
            {
                return "";
            }
            int i = name.IndexOf('_');
            return i < 0 ? "" : name.Substring(0, i).ToLowerInvariant();
        }

        static string GetDisplayname(string fileName)
        {
            return MultiLanguage.GetString(Path.GetFileNameWithoutExtension(fileName));
        }
    }
}
