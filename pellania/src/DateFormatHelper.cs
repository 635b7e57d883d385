/*
 * Reads the date display formats from the language file's DateFormat node into one shared static
 * list, each pairing a shown text with a DateFormat built from a format string and year, month and
 * day positions. Load rebuilds the list and adds a built-in entry when nothing usable was read.
 * InitComboBox shows the texts, and GetFormat and GetText map between a shown text and a format
 * string in both directions, falling back to the first entry when nothing matches.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using LEDCommon;
using LEDPlayData;
using System.Windows.Forms;
namespace pellania
{
    /// <summary>
    /// Holds the date display formats loaded from the language file; Load must run before the combo
    /// box or lookup methods, or they see an empty list.
    /// </summary>
    public static class DateFormatHelper
    {
        /// <summary>
        /// Shared by all callers and cleared by each Load; its order follows the language file, and
        /// index 0 is the fallback for both lookups.
        /// </summary>
        static List<DateFormatUIItem> dateList = new List<DateFormatUIItem>();
        class DateFormatUIItem
        {
            public string Text { get; private set; }
            public DateFormat Format { get; private set; }

            public DateFormatUIItem(string text, DateFormat format)
            {
                this.Text = text;
                this.Format = format;
            }
        }

        public static void Load()
        {
            dateList.Clear();
            // A child lacking FormatPos, Format or Text makes an indexer return null and the next
            // access throw; the exception is logged and ends the loop, and entries already added
            // are kept.
            try
            {
                XmlNode node = MultiLanguage.GetXmlNode("DateFormat");
                XmlNodeList list = node.ChildNodes;

                foreach (XmlNode n1 in list)
                {
                    FormatStringPos y = null;
                    FormatStringPos m = null;
                    FormatStringPos d = null;
                    // A missing Year, Month or Day element leaves that position null.
                    XmlElement el = n1["FormatPos"]["Year"];
                    if (el != null)
                    {
                        y = FormatPosHelper.GetFormatStringPos(el.InnerText);
                    }

                    el = n1["FormatPos"]["Month"];
                    if (el != null)
                    {
                        m = FormatPosHelper.GetFormatStringPos(el.InnerText);
                    }

                    el = n1["FormatPos"]["Day"];
                    if (el != null)
                    {
                        d = FormatPosHelper.GetFormatStringPos(el.InnerText);
                    }

                    string f = n1["Format"].InnerText;
                    string t = n1["Text"].InnerText;

                    // An entry is skipped only when every part is empty; a node with only a Text
                    // is still added, with null positions.
                    if (y == null && m == null && d == null && string.IsNullOrEmpty(f) && string.IsNullOrEmpty(t))
                    {
                        Logger.Log(string.Format("DateFormatHelper Null situation"));
                    }
                    else
                    {
                        DateFormat format = new DateFormat(f, y, m, d);
                        var di = new DateFormatUIItem(t, format);
                        dateList.Add(di);
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.Log(string.Format("DateFormatHelper Exception:{0}", ex.Message));
            }

            if (dateList.Count == 0)
            {
                // The same positions as Zone_DateTime's default date: year 0,4, month 5,2, day 8,2.
                FormatStringPos y = FormatPosHelper.GetFormatStringPos("0,4");
                FormatStringPos m = FormatPosHelper.GetFormatStringPos("5,2");
                FormatStringPos d = FormatPosHelper.GetFormatStringPos("8,2");
                // An absent config key gives a null format string, and the entry is still added
                // under the fixed sample text.
                string f = System.Configuration.ConfigurationManager.AppSettings["DefaultDateFormat"];
                string t = "2012-12-30";
                DateFormat format = new DateFormat(f, y, m, d);
                var di = new DateFormatUIItem(t, format);
                dateList.Add(di);
            }
        }

        public static void InitComboBox(ComboBox box)
        {
            // Clamping -1 to 0 and then cutting to the new count keeps a valid selection; e.g. old
            // index 5 with 3 items selects index 2.
            var old = box.SelectedIndex;
            old = Math.Max(0, old);
            box.Items.Clear();
            foreach (var item in dateList)
            {
                box.Items.Add(item.Text);
            }

            if (box.Items.Count > 0)
            {
                box.SelectedIndex = Math.Min(old, box.Items.Count - 1);
            }
        }

        /// <summary>
        /// Exact, case-sensitive match on the shown text; null only while the list is empty, as
        /// before any Load.
        /// </summary>
        public static DateFormat GetFormat(string text)
        {
            foreach (var item in dateList)
            {
                if (text == item.Text)
                {
                    return item.Format;
                }
            }
            if (dateList.Count > 0)
            {
                return dateList[0].Format;
            }
            return null;
        }

        /// <summary>
        /// Matches the stored format string, so a saved format maps back to the current language's
        /// text.
        /// </summary>
        public static string GetText(string format)
        {
            foreach (var item in dateList)
            {
                if (format == item.Format.Format)
                {
                    return item.Text;
                }
            }
            if (dateList.Count > 0)
            {
                return dateList[0].Text;
            }
            return null;
        }
    }
}
