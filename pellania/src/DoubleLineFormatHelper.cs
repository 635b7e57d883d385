/*
 * Fills a combo box with four style names looked up through Tools.GetMsgFunc and keeps the earlier
 * selection, choosing the first style when there was none.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using LEDEffect;
using LEDPlayData;
using LEDTools;
using LEDCommon;
namespace pellania
{
    public static class DoubleLineFormatHelper
    {
        public static void InitComboBox(ComboBox box)
        {
            // Example: index -1 becomes 0, and index 2 stays on the third style after the refill.
            var old = box.SelectedIndex;
            old = Math.Max(0, old);
            box.Items.Clear();
            box.Items.Add(Tools.GetMsgFunc("Style1"));
            box.Items.Add(Tools.GetMsgFunc("Style2"));
            box.Items.Add(Tools.GetMsgFunc("Style3"));
            box.Items.Add(Tools.GetMsgFunc("Style4"));
            if (box.Items.Count > 0)
            {
                box.SelectedIndex = old;
            }
        }
    }
}
