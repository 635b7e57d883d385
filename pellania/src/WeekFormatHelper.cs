/*
 * Reads the WeekFormat section of the language XML into pairs of display text and WeekFormat. Each
 * format carries a format string, a head string, the day names from its Libs child and a week
 * position. When nothing is read, the list gets a single fallback entry with the English names
 * from Sunday to Saturday. InitComboBox shows the texts, while GetFormat and GetText map between
 * text and format string, falling back to the first entry. As with the other helpers, Load must
 * run before the combo box is filled.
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
    public static class WeekFormatHelper
    {
        /// <summary>
        /// This list is shared by all methods, and each Load clears it, so a partly failed reload
        /// replaces the earlier entries rather than adding to them.
        /// </summary>
        static List<WeekFormatUIItem> weekList = new List<WeekFormatUIItem>();
        class WeekFormatUIItem
        {
            public string Text { get; private set; }
            public WeekFormat Format { get; private set; }

            public WeekFormatUIItem(string text, WeekFormat format)
            {
                this.Text = text;
                this.Format = format;
            }
        }

        public static void Load()
        {
            weekList.Clear();
            try
            {

                XmlNode nodes = MultiLanguage.GetXmlNode("WeekFormat");


                // The loop walks the section's child nodes directly. Each child needs FormatPos,
                // Libs, Format, Text and WeekHead elements; otherwise the exception ends the loop
                // and only the entries already added are kept.
                foreach (XmlNode n1 in nodes)
                {
                    FormatStringPos w = null;
                    XmlElement el = n1["FormatPos"]["Week"];
                    if (el != null)
                    {
                        w = FormatPosHelper.GetFormatStringPos(el.InnerText);
                    }

                    // Day names are taken in document order, so the order of the Libs children
                    // decides which name sits at each list index.
                    List<string> weekContents = new List<string>();
                    foreach (XmlNode li in n1["Libs"].ChildNodes)
                    {
                        weekContents.Add(li.InnerText);
                    }


                    string f = n1["Format"].InnerText;
                    string t = n1["Text"].InnerText;
                    string h = n1["WeekHead"].InnerText;

                    // WeekHead is not part of this check, so a node that has only a head string is
                    // still dropped.
                    if (w == null && weekContents.Count==0 && string.IsNullOrEmpty(f) && string.IsNullOrEmpty(t))
                    {
                        Logger.Log(string.Format("WeekFormatHelper Null situation"));
                    }
                    else
                    {
                        WeekFormat format = new WeekFormat(f, h, weekContents, w);
                        var ti = new WeekFormatUIItem(t, format);
                        weekList.Add(ti);
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.Log(string.Format("WeekFormatHelper Exception:{0}", ex.Message));
            }

            if (weekList.Count == 0)
            {
                //load default.为节省开发成本，固有此步。
                FormatStringPos w = FormatPosHelper.GetFormatStringPos("0,-1");
                // The fallback names start with Sunday, so index 0 is Sunday in this list.
                List<string> items = new List<string>();
                items.Add("Sunday");
                items.Add("Monday");
                items.Add("Tuesday");
                items.Add("Wednesday");
                items.Add("Thursday");
                items.Add("Friday");
                items.Add("Saturday");
                // This is null when the DefaultWeekFormat setting is absent, and the head string
                // is left empty.
                string f = System.Configuration.ConfigurationManager.AppSettings["DefaultWeekFormat"];
                string t = "Sunday";
                string h = "";
                WeekFormat format = new WeekFormat(f, h,items, w);
                var ti = new WeekFormatUIItem(t, format);
                weekList.Add(ti);
            }

        }

        public static void InitComboBox(ComboBox box)
        {
            // Restores the previous index after refilling; -1 becomes 0, and an index past the new
            // list end becomes the last item.
            var old = box.SelectedIndex;
            old = Math.Max(0, old);
            box.Items.Clear();
            foreach (var item in weekList)
            {
                box.Items.Add(item.Text);
            }

            if (box.Items.Count > 0)
            {
                box.SelectedIndex = Math.Min(old, box.Items.Count - 1);
            }
        }

        public static WeekFormat GetFormat(string text)
        {
            // Matches on the exact display text. An unknown or null text returns the first entry's
            // format, and null comes back only when the list is empty.
            foreach (var item in weekList)
            {
                if (text==item.Text)
                {
                    return item.Format;
                }
            }
            if (weekList.Count>0)
            {
                return weekList[0].Format;
            }
            return null;
        }

        public static string GetText(string format)
        {
            // The first entry whose format string is equal wins; with no match, the first entry's
            // text is returned instead.
            foreach (var item in weekList)
            {
                if (format==item.Format.Format)
                {
                    return item.Text;
                }
            }
            if (weekList.Count > 0)
            {
                return weekList[0].Text;
            }
            return null;
        }



    }
}
