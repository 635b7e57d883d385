/*
 * Sets the selected text alignment of a RichTextBox from a group of three toolbar buttons that act
 * like radio buttons, so that only the clicked button ends up checked.
 */
using LEDEntity;
using System.Windows.Forms;

namespace pellania
{
    public static class AlignHelper
    {
        public static void LineMode(object sender, ToolStripButton leftAlignBtn,
            ToolStripButton centerAlignBtn, ToolStripButton rightAlignBtn, RichTextBox rtfBox)
        {
            leftAlignBtn.Checked = false;
            centerAlignBtn.Checked = false;
            rightAlignBtn.Checked = false;

            (sender as ToolStripButton).Checked = true;
            if (leftAlignBtn.Checked)
            {
                rtfBox.SelectionAlignment = HorizontalAlignment.Left;
                centerAlignBtn.Checked = false;
                rightAlignBtn.Checked = false;
            }
            else if (centerAlignBtn.Checked)
            {
                rtfBox.SelectionAlignment = HorizontalAlignment.Center;
                leftAlignBtn.Checked = false;
                rightAlignBtn.Checked = false;
            }
            else if (rightAlignBtn.Checked)
            {
                rtfBox.SelectionAlignment = HorizontalAlignment.Right;
                leftAlignBtn.Checked = false;
                centerAlignBtn.Checked = false;
            }
        }
    }
}
