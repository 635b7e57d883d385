/*
 * Holds the display strings for an automatic count choice and for the day, hour, minute and second
 * labels, and fills a combo box with Auto followed by the digits 1 to 8. Load replaces the English
 * defaults with text from Tools.GetMsgFunc, so it has to run before InitComboBox for the Auto
 * entry to show the loaded text. The properties are plain static fields that other code can also
 * overwrite.
 */
using System;
using System.Linq;
using LEDCommon;
using LEDPlayData;
using LEDTools;


using System.Windows.Forms;
namespace pellania
{
    public static class CountFormatHelper
    {
        /// <summary>
        /// These English values stay in use until Load runs.
        /// </summary>
        private static string autoString = "Auto";
        private static string defaultDayFormat = "Day";
        private static string defaultHourFormat = "Hour";
        private static string defaultMinuteFormat = "Minute";
        private static string defaultSecondFormat = "Second";

        public static string AutoString { get { return autoString; } set { autoString = value; } }
        public static string DefaultDayFormat { get { return defaultDayFormat; } set { defaultDayFormat = value; } }
        public static string DefaultHourFormat { get { return defaultHourFormat; } set { defaultHourFormat = value; } }
        public static string DefaultMinuteFormat { get { return defaultMinuteFormat; } set { defaultMinuteFormat = value; } }
        public static string DefaultSecondFormat { get { return defaultSecondFormat; } set { defaultSecondFormat = value; } }



        public static void Load()
        {
            AutoString = Tools.GetMsgFunc("Auto");
            DefaultDayFormat = Tools.GetMsgFunc("Day");
            DefaultHourFormat = Tools.GetMsgFunc("Hour");
            DefaultMinuteFormat = Tools.GetMsgFunc("Minute");
            DefaultSecondFormat = Tools.GetMsgFunc("Second");

        }

        public static void InitComboBox(ComboBox box)
        {
            // SelectedIndex is -1 when nothing is selected, so it is raised to 0 and Auto gets
            // selected after the refill. Because nine items are always added, an earlier index
            // from 0 to 8 is restored unchanged.
            var old = box.SelectedIndex;
            old = Math.Max(0, old);
            box.Items.Clear();
            box.Items.Add(AutoString);
            box.Items.Add("1");
            box.Items.Add("2");
            box.Items.Add("3");
            box.Items.Add("4");
            box.Items.Add("5");
            box.Items.Add("6");
            box.Items.Add("7");
            box.Items.Add("8");


            if (box.Items.Count > 0)
            {
                box.SelectedIndex = old;
            }
        }

    }
}
