/*
 * Builds a list of time display formats from the TimeFormat section of the language XML. Each
 * entry pairs a visible sample text with a TimeFormat that holds a format string and optional
 * hour, minute and second positions. Load fills the list and adds one built-in entry when nothing
 * could be read. InitComboBox shows the texts, while GetFormat and GetText translate between a
 * chosen text and its format string. Lookups without a match return the first entry, so they yield
 * null only when the list is empty, as before any Load.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Linq;
using System.Xml;
using LEDCommon;
using LEDPlayData;
using LEDTools;
using System.Windows.Forms;
namespace pellania
{
    public static class TimeFormatHelper
    {
        /// <summary>
        /// This list is shared by all methods, and Load clears and refills it. Combo boxes filled
        /// earlier keep their old texts until InitComboBox runs again.
        /// </summary>
        static List<TimeFormatUIItem> timeList = new List<TimeFormatUIItem>();
        class TimeFormatUIItem
        {
            public string Text { get; private set; }
            public TimeFormat Format { get; private set; }

            public TimeFormatUIItem(string text, TimeFormat format)
            {
                this.Text = text;
                this.Format = format;
            }
        }

        public static void Load()
        {
            timeList.Clear();
            // Any exception stops reading, for example a node that lacks a FormatPos, Format or
            // Text child. Entries parsed before it are kept, and the default below is added only
            // if there are none.
            try
            {
                
                XmlNode node = MultiLanguage.GetXmlNode("TimeFormat");
                XmlNodeList list = node.ChildNodes;

                foreach (XmlNode n1 in list)
                {
                    FormatStringPos h=null;
                    FormatStringPos m=null;
                    FormatStringPos s=null;
                    // A missing Hour, Minute or Second element leaves that position null, so a
                    // format can describe only some of the parts.
                    XmlElement el = n1["FormatPos"]["Hour"];
                    if (el!=null)
                    {
                        h = FormatPosHelper.GetFormatStringPos(el.InnerText);
                    }

                    el = n1["FormatPos"]["Minute"];
                    if (el != null)
                    {
                        m = FormatPosHelper.GetFormatStringPos(el.InnerText);
                    }

                    el = n1["FormatPos"]["Second"];
                    if (el != null)
                    {
                        s = FormatPosHelper.GetFormatStringPos(el.InnerText);
                    }

                    string f = n1["Format"].InnerText;
                    string t = n1["Text"].InnerText;

                    // A node is dropped only when all three positions and both strings are empty;
                    // any one of them is enough to keep it.
                    if (h == null && m == null && s == null && string.IsNullOrEmpty(f) && string.IsNullOrEmpty(t))
                    {
                        Logger.Log(string.Format("TimeFormatHelper Null situation"));
                    }
                    else
                    {
                        TimeFormat format = new TimeFormat(f, h, m, s);
                        var ti = new TimeFormatUIItem(t, format);
                        timeList.Add(ti);
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.Log(string.Format("TimeFormatHelper Exception:{0}", ex.Message));
            }

            if (timeList.Count == 0)
            {
                //load default.为节省开发成本，固有此步。
                FormatStringPos h = FormatPosHelper.GetFormatStringPos("0,2");
                FormatStringPos m = FormatPosHelper.GetFormatStringPos("3,2");
                FormatStringPos s = FormatPosHelper.GetFormatStringPos("6,2");
                // The fixed positions pair with the sample text 12:23:30. The format string comes
                // from the DefaultTimeFormat app setting and is null when that setting is absent.
                string f = System.Configuration.ConfigurationManager.AppSettings["DefaultTimeFormat"];
                string t = "12:23:30";
                TimeFormat format = new TimeFormat(f, h, m, s);
                var ti = new TimeFormatUIItem(t, format);
                timeList.Add(ti);
            }
            
        }

        public static void InitComboBox(ComboBox box)
        {
            var old = box.SelectedIndex;
            // With no selection, -1 becomes 0; the existing clamp below handles a list that got
            // shorter.
            old = Math.Max(0, old);
            box.Items.Clear();
            foreach (var item in timeList)
            {
                box.Items.Add(item.Text);
            }

            if (box.Items.Count > 0)
            {
                // The old index is clamped to the last entry when the reloaded list is shorter.
                box.SelectedIndex = Math.Min(old, box.Items.Count - 1);
            }
        }

        public static TimeFormat GetFormat(string text)
        {
            // Matches on the exact display text. An unknown or null text returns the first entry's
            // format instead of null.
            foreach (var item in timeList)
            {
                if (text==item.Text)
                {
                    return item.Format;
                }
            }
            if (timeList.Count > 0)
            {
                return timeList[0].Format;

            }
            return null;
        }

        public static string GetText(string format)
        {
            // This is the reverse lookup by format string. The first entry whose Format is equal
            // wins, so duplicate format strings in the XML map to the earliest text, and no match
            // yields the first entry's text.
            foreach (var item in timeList)
            {
                if (format==item.Format.Format)
                {
                    return item.Text;
                }
            }
            if (timeList.Count > 0)
            {
                return timeList[0].Text;

            }

            return null;
        }



    }
}
