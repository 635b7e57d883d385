/*
 * Pages through the frames of an IBmpNavigation source. The first, previous, next and last buttons
 * call the source's Show methods and then rewrite the page box and button states from
 * BmpFrameIndex, while a number typed into the box sets BmpFrameIndex directly, clamped to the
 * frame range. eventSwitch separates the control's own writes to the box from user edits. Until
 * DataSource is assigned every handler does nothing.
 */
using LEDEntity;
using LEDPlayData;
using LEDTools;
using LEDCommon;
using System;
using System.Windows.Forms;
using System.Xml.Serialization;
using System.Drawing.Design;
using LEDUpdate;
using System.Drawing;
using LEDEffect;
using pellania;

namespace pellania
{
    public partial class Navigator : UserControl
    {
        /// <summary>
        /// Null until DataSource is set; every handler checks it before touching the source.
        /// </summary>
        private IBmpNavigation navigation;
        /// <summary>
        /// While this switch is off, textBoxXCurrentPage_TextChanged ignores text changes, so the
        /// control's own writes do not feed back into BmpFrameIndex.
        /// </summary>
        private EventSwitchEx eventSwitch = new EventSwitchEx();
        public Navigator()
        {
            InitializeComponent();
            // navigation is still null here, so the panel starts disabled with "1" in the page
            // box.
            this.DataSourceChanged(null, null);
        }

        /// <summary>
        /// While parsing, the whole navigation panel is disabled and the tip text and loading image
        /// are shown; passing false clears both and re-enables the panel.
        /// </summary>
        public void OnDataParsing(bool parsing)
        {
            this.panelEx1.Enabled = !parsing;
            this.label1.Text = parsing ? Form1.GetXmlString("DataParsingTip") : "";
            this.pictureBox1.Image = parsing ? pellania.Properties.Resources.negavatorloading : null;
        }
        public void ApplyResource()
        {
            labelX2.Text = Tools.GetMsgFunc("Page");
        }
        private void bindingSource1_PositionChanged()
        {
            if (navigation != null)
            {
                // The switch is turned back on only when TryDisable returned true, so the write
                // below is ignored by the text-changed handler.
                bool rEnebled = eventSwitch.TryDisable();

                // BmpFrameIndex is zero-based and the box is one-based: index 4 shows "5".
                this.textBoxXCurrentPage.Text = (navigation.BmpFrameIndex + 1).ToString();

                if (rEnebled)
                {
                    eventSwitch.Enable();
                }
            }

        }

        private void DataSourceChanged(object sender, EventArgs e)
        {
            if (navigation != null)
            {
                this.textBoxXCurrentPage.Text = "1";
                // Shows the total after the box, e.g. "/12" for 12 frames.
                this.labelX1.Text = "/" + navigation.GetFrameCount().ToString();
                this.panelEx1.Enabled = true;
                this.bindingSource1_PositionChanged();
                this.EnableCtrl();
            }
            else
            {
                this.panelEx1.Enabled = false;
                this.textBoxXCurrentPage.Text = "1";
            }
        }
        public IBmpNavigation DataSource
        {
            set
            {
                navigation = value;
                this.DataSourceChanged(null, null);
            }
        }

        private void buttonXPrevPage_Click(object sender, EventArgs e)
        {
            if (navigation != null)
            {
                navigation.ShowPrevFrame();
                this.bindingSource1_PositionChanged();
                this.EnableCtrl();
            }
        }

        private void buttonXNextPage_Click(object sender, EventArgs e)
        {
            if (navigation != null)
            {
                navigation.ShowNextFrame();
                this.bindingSource1_PositionChanged();
                this.EnableCtrl();
            }
        }

        private void textBoxXCurrentPage_TextChanged(object sender, EventArgs e)
        {
            // Page numbers the control writes itself (switch off) choose no page.
            if (navigation != null && eventSwitch.Enabled)
            {
                int pgNo = 1;
                try
                {
                    // Convert.ToInt32 throws on empty or oversized text, e.g. after deleting every
                    // digit; the catch writes "1" back with the switch on, so this handler runs
                    // again for page 1.
                    pgNo = Convert.ToInt32(this.textBoxXCurrentPage.Text);
                }
                catch
                {
                    pgNo = 1;
                    this.textBoxXCurrentPage.Text = pgNo.ToString();

                }
                // A page in range maps straight to an index: page 3 selects index 2.
                if (pgNo >= 1 && pgNo <= navigation.GetFrameCount())
                {
                    navigation.BmpFrameIndex = pgNo - 1;
                }
                else
                {
                    // Out-of-range pages are clamped: with 10 frames, typing 25 selects index 9
                    // and the box is rewritten to "10", and 0 selects index 0 and shows "1".
                    navigation.BmpFrameIndex = pgNo < 1 ? 0 : navigation.GetFrameCount() - 1;

                    bool rEnebled = eventSwitch.TryDisable();

                    this.textBoxXCurrentPage.Text = (navigation.BmpFrameIndex + 1).ToString();

                    if (rEnebled)
                    {
                        eventSwitch.Enable();
                    }
                }
                this.EnableCtrl();
            }
        }

        private void textBoxXCurrentPage_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Only digits, Enter and Backspace reach the box; everything else is swallowed.
            if (!Char.IsNumber(e.KeyChar) && '\r' != e.KeyChar && '\b' != e.KeyChar)
            {
                e.Handled = true;
            }
        }

        private void buttonXFirstPage_Click(object sender, EventArgs e)
        {
            if (navigation != null)
            {
                navigation.ShowFirstFrame();
                this.bindingSource1_PositionChanged();
                this.EnableCtrl();
            }
        }

        private void buttonXLastPage_Click(object sender, EventArgs e)
        {
            if (navigation != null)
            {
                navigation.ShowLastFrame();
                this.bindingSource1_PositionChanged();
                this.EnableCtrl();
            }
        }
        /// <summary>
        /// First and previous are off at index 0, next and last are off at the final index, so a
        /// single-frame source disables all four buttons.
        /// </summary>
        private void EnableCtrl()
        {
            if (navigation != null)
            {
                if (navigation.BmpFrameIndex == 0)
                {
                    this.buttonXFirstPage.Enabled = false;
                    this.buttonXPrevPage.Enabled = false;
                }
                else
                {
                    this.buttonXFirstPage.Enabled = true;
                    this.buttonXPrevPage.Enabled = true;
                }
                if (navigation.BmpFrameIndex == navigation.GetFrameCount() - 1)
                {
                    this.buttonXNextPage.Enabled = false;
                    this.buttonXLastPage.Enabled = false;
                }
                else
                {
                    this.buttonXNextPage.Enabled = true;
                    this.buttonXLastPage.Enabled = true;
                }
            }

        }


    }
}
