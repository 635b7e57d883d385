/*
 * Fills a combo box with the texts for the PositiveJet and NegativeJet message keys, keeping the
 * earlier selection or choosing the first entry when there was none.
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
    public static class JetLagFormatHelper
    {
        public static void InitComboBox(ComboBox box)
        {
            var old = box.SelectedIndex;
            // With no selection, -1 becomes 0, so the PositiveJet entry is selected after the
            // refill.
            old = Math.Max(0, old);
            box.Items.Clear();
            box.Items.Add(Tools.GetMsgFunc("PositiveJet"));
            box.Items.Add(Tools.GetMsgFunc("NegativeJet"));
           
            if (box.Items.Count > 0)
            {
                box.SelectedIndex = old;
            }
        }
    }
}
