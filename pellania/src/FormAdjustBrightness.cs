/*
 * Lists every LEDScreen found in the Tag of the given top-level tree nodes as a checkable grid
 * row, lets the user pick a brightness level in comboBox1, and hands the checked screens to
 * GroupSendHelper.GroupAdjustBright. Progress comes back through the helper's static ItemSending,
 * ItemSent and GroupSent events. These are subscribed for each send and removed when the group
 * finishes, and each handler moves onto the UI thread to update that screen's result cell. The
 * sending flag links the send to the Closing handler, which refuses to close the form until
 * GroupSent clears it.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using LEDEntity;
using LEDTools;

namespace pellania
{
    public partial class FormAdjustBrightness : Form
    {
        /// <summary>
        /// True from the moment a group send starts until GroupSent; while it is true, Closing is
        /// cancelled.
        /// </summary>
        bool sending = false;
        public FormAdjustBrightness(TreeNodeCollection nodes)
        {
            InitializeComponent();
            ApplyResource();
            PicturesIconsManagerHelper.LoadIconToForm(this);
            this.nodes = nodes;
            LoadScreensInfo();
            SpeedHelper.LoadSpeed("Brightness", comboBox1);
            // SpeedHelper fills the combo first, and then the first screen's ScreenBrightness is
            // used directly as an index; for example, brightness 5 selects the sixth entry, so the
            // value must lie within the loaded entries.
            if (dataGridView1.Rows.Count > 0)
            {
                comboBox1.SelectedIndex = (int)((LEDScreen)dataGridView1.Rows[0].Tag).ScreenBrightness;
            }
            else
            {
                comboBox1.SelectedIndex = 0;
            }
            // This runs before the CheckedChanged handler is attached below, so it does not touch
            // the rows, which LoadScreensInfo has already checked.
            checkBoxXSelectall.Checked = true;
            this.Closing += FormAdjustBrightness_Closing;
            this.Load += FormLoaded;
            this.buttonXSend.Click += buttonXSend_Click;
            this.checkBoxXSelectall.CheckedChanged += checkBoxXSelectall_CheckedChanged;
        }

        /// <summary>
        /// With no screens, the user is told and DialogResult is set to Cancel, which closes the
        /// dialog when it is shown modally.
        /// </summary>
        private void FormLoaded(object sender, EventArgs e)
        {
            if (dataGridView1.Rows.Count == 0)
            {
                MessageBox.Show(Tools.GetMsgFunc("NoScreensToSend"));
                DialogResult = DialogResult.Cancel;
            }
        }

        void FormAdjustBrightness_Closing(object sender, CancelEventArgs e)
        {
            if (sending)
            {
                MessageBox.Show(Tools.GetMsgFunc("WaitForComm"));
                e.Cancel = true;
            }
        }

        /// <summary>
        /// Each row gets five cells in a fixed order (check, name, width * height, translated
        /// communication mode, status) and carries its LEDScreen in Tag. Nodes whose Tag is not an
        /// LEDScreen are skipped, and child nodes are never visited.
        /// </summary>
        private void LoadScreensInfo()
        {
            dataGridView1.Rows.Clear();
            foreach (TreeNode node in nodes)
            {
                LEDScreen screen = node.Tag as LEDScreen;
                if (screen != null)
                {
                    DataGridViewRow dgRow = new DataGridViewRow();
                    dgRow.Cells.Add(new DataGridViewCheckBoxCell());
                    dgRow.Cells[0].Value = true;
                    DataGridViewTextBoxCell cell0 = new DataGridViewTextBoxCell();
                    cell0.Value = screen.Name;
                    dgRow.Cells.Add(cell0);
                    DataGridViewTextBoxCell cell1 = new DataGridViewTextBoxCell();
                    cell1.Value = screen.ScreenBasicConfig.ScreenWidth + " * " + screen.ScreenBasicConfig.ScreenHeight;
                    dgRow.Cells.Add(cell1);
                    DataGridViewTextBoxCell cell2 = new DataGridViewTextBoxCell();
                    cell2.Value = Tools.GetMsgFunc(screen.ScreenCommunicationMode.ToString());
                    dgRow.Cells.Add(cell2);
                    DataGridViewTextBoxCell cell3 = new DataGridViewTextBoxCell();
                    cell3.Value = Tools.GetMsgFunc("Ready");
                    dgRow.Cells.Add(cell3);
                    dgRow.Tag = screen;
                    dataGridView1.Rows.Add(dgRow);
                }
            }
        }

        private void checkBoxXSelectall_CheckedChanged(object sender, EventArgs e)
        {
            bool isChecked = checkBoxXSelectall.Checked;
            foreach (DataGridViewRow dr in dataGridView1.Rows)
            {
                dr.Cells[0].Value = isChecked;
            }
        }

        /// <summary>
        /// Handlers are attached before GroupAdjustBright is called, so events raised during the
        /// call reach this form. The button stays disabled until GroupSent runs.
        /// </summary>
        private void buttonXSend_Click(object sender, EventArgs e)
        {
            bool hasSelect = false;
            for (int i = 0; i < GetSendItemCount(); i++)
            {
                if (GetSendItemChecked(i))
                {
                    hasSelect = true;
                }
            }
            if (!hasSelect)
                MessageBox.Show(Tools.GetMsgFunc("NoScreenSelected"), Tools.GetRemindString(), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            else
            {
                GroupSendHelper.ItemSending += GroupSendHelper_ItemSending;
                GroupSendHelper.ItemSent += GroupSendHelper_ItemSent;
                GroupSendHelper.GroupSent += GroupSendHelper_GroupSent;
                sending = true;
                buttonXSend.Enabled = false;
                GroupSendHelper.GroupAdjustBright(GetSelection());
            }
        }

        /// <summary>
        /// Reads SelectedIndex through Invoke so it works from a non-UI thread; the index itself is
        /// the brightness value.
        /// </summary>
        private int GetBright()
        {
            return (int)this.Invoke(new Func<int>(() => { return comboBox1.SelectedIndex; }));
        }

        /// <summary>
        /// Unsubscribing matters because the events are static: a later click would otherwise add a
        /// second copy of each handler. The re-enable and the message are skipped when the form is
        /// no longer visible.
        /// </summary>
        void GroupSendHelper_GroupSent()
        {
            GroupSendHelper.ItemSending -= GroupSendHelper_ItemSending;
            GroupSendHelper.ItemSent -= GroupSendHelper_ItemSent;
            GroupSendHelper.GroupSent -= GroupSendHelper_GroupSent;
            sending = false;
            if (Visible)
                this.Invoke(new Action(() =>
                    {
                        buttonXSend.Enabled = true;
                        MessageBox.Show(Tools.GetMsgFunc("SendFinished"));
                    }));
        }

        /// <summary>
        /// arg2 is passed to ShowCommResult, which translates it before writing it into the
        /// screen's status cell.
        /// </summary>
        void GroupSendHelper_ItemSent(LEDScreen arg1, string arg2)
        {
            if (Visible)
                this.Invoke(new Action(() =>
                {
                    ShowCommResult(GetIndexByScreen(arg1), arg2);
                }));
        }

        void GroupSendHelper_ItemSending(LEDScreen obj)
        {
            if (Visible)
                this.Invoke(new Action(() =>
                {
                    ShowCommResult(GetIndexByScreen(obj), Tools.GetMsgFunc("Sending"));
                }));
        }

        /// <summary>
        /// Matches rows by reference to the same LEDScreen object and returns -1 when no row holds
        /// it.
        /// </summary>
        int GetIndexByScreen(LEDScreen screen)
        {
            for (int i = 0; i < GetSendItemCount(); i++)
            {
                if (GetSendingScreen(i) == screen)
                {
                    return i;
                }
            }
            return -1;
        }

        /// <summary>
        /// Writes the chosen brightness into each checked screen before collecting it, so the
        /// helper receives screens that already hold the new value; unchecked screens keep their
        /// old value.
        /// </summary>
        IEnumerable<LEDScreen> GetSelection()
        {
            List<LEDScreen> result = new List<LEDScreen>();
            for (int i = 0; i < GetSendItemCount(); i++)
            {
                if (GetSendItemChecked(i))
                {
                    GetSendingScreen(i).ScreenBrightness = GetBright();
                    result.Add(GetSendingScreen(i));
                }
            }
            return result;
        }

        void EnableBtn(bool flag)
        {
            buttonXSend.Enabled = flag;
        }

        int GetSendItemCount()
        {
            return dataGridView1.Rows.Count;
        }

        bool GetSendItemChecked(int index)
        {
            // The cast expects a bool in the check cell, which LoadScreensInfo and the select-all
            // handler both write.
            return (bool)dataGridView1.Rows[index].Cells[0].Value;
        }

        LEDScreen GetSendingScreen(int index)
        {
            return dataGridView1.Rows[index].Tag as LEDScreen;
        }

        /// <summary>
        /// Cell 4 is the status cell that LoadScreensInfo set to Ready; Invalidate followed by
        /// Update repaints it immediately instead of at the next paint.
        /// </summary>
        void ShowCommResult(int sendIndex, string result)
        {
            dataGridView1.Rows[sendIndex].Cells[4].Value = Tools.GetMsgFunc(result);
            dataGridView1.Invalidate();
            dataGridView1.Update();
        }
    }
}
