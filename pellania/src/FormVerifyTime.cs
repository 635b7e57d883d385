/*
 * Sets the clock on the screens the user picks, using either the computer's time or a time the
 * user chooses. The constructor builds one grid row per screen found among the given tree nodes;
 * each row has a checkbox in cell 0 and a status text in cell 4. Clicking send gathers the checked
 * rows' screens and a single DateTime, then hands both to GroupSendHelper.GroupVerifyTime.
 * Progress comes back through the ItemSending, ItemSent and GroupSent events. Each one finds the
 * row that holds the matching screen and writes its status on the form's thread.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using LEDCommon;
using LEDEntity;
using LEDTools;

namespace pellania
{
    /// <summary>
    /// 校时：把所选屏幕的时钟设为电脑时间或指定时间
    /// </summary>
    public partial class FormVerifyTime : Form, ILanguage
    {
        /// <summary>
        /// Set before a batch starts and cleared when GroupSent fires; while true, Closing is
        /// cancelled so the form stays open until every screen has reported.
        /// </summary>
        bool sending = false;
        /// <summary>
        /// Read only by LoadScreensInfo, which looks at the collection's own nodes and not their
        /// children.
        /// </summary>
        private TreeNodeCollection nodes;

        /// <summary>
        /// Only nodes whose Tag is an LEDScreen become rows; each row keeps its screen in Tag.
        /// </summary>
        public FormVerifyTime(TreeNodeCollection nodes)
        {
            InitializeComponent();
            // Runs after InitializeComponent because it relabels grid columns that exist only
            // after that call.
            ApplyResource();
            PicturesIconsManagerHelper.LoadIconToForm(this);
            this.nodes = nodes;
            // Needs this.nodes assigned on the line above, since it iterates that field.
            LoadScreensInfo();
            // The computer's clock is the default; the picker is only used when this is cleared.
            checkBoxSystemTime.Checked = true;
            dateTimePicker1.Value = DateTime.Now;
            dateTimePicker1.Enabled = false;
            // The CheckedChanged handler is wired below, so this does not run it; LoadScreensInfo
            // has already checked every row.
            checkBoxXSelectall.Checked = true;
            this.Closing += FormVerifyTime_Closing;
            this.Load += FormLoaded;
            this.buttonXSend.Click += buttonXSend_Click;
            this.checkBoxXSelectall.CheckedChanged += checkBoxXSelectall_CheckedChanged;
            this.checkBoxSystemTime.CheckedChanged += checkBoxSystemTime_CheckedChanged;
        }

        public void ChangeLanguage()
        {
        }

        /// <summary>
        /// The header order check, name, size, communication, result matches the cell order
        /// LoadScreensInfo builds.
        /// </summary>
        private void ApplyResource()
        {
            Logger.Log("multilanguage:" + this.Name);
            MultiLanguage.HandleAllControls(this);
            Column1.HeaderText = Tools.GetMsgFunc("check");
            Column2.HeaderText = Tools.GetMsgFunc("name");
            Column3.HeaderText = Tools.GetMsgFunc("size");
            Column4.HeaderText = Tools.GetMsgFunc("communication");
            Column5.HeaderText = Tools.GetMsgFunc("result");
        }

        private void FormLoaded(object sender, EventArgs e)
        {
            // With no screen rows, the dialog shows a message and sets DialogResult, which closes
            // a form shown with ShowDialog.
            if (dataGridView1.Rows.Count == 0)
            {
                MessageBox.Show(Tools.GetMsgFunc("NoScreensToSend"));
                DialogResult = DialogResult.Cancel;
            }
        }

        void FormVerifyTime_Closing(object sender, CancelEventArgs e)
        {
            if (sending)
            {
                MessageBox.Show(Tools.GetMsgFunc("WaitForComm"));
                e.Cancel = true;
            }
        }

        /// <summary>
        /// Row layout: 0 checkbox, 1 name, 2 size, 3 communication mode, 4 status. The row's Tag
        /// holds the screen, which GetSendingScreen reads back.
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
                    // A width of 128 and a height of 32 give "128 * 32".
                    cell1.Value = screen.ScreenBasicConfig.ScreenWidth + " * " + screen.ScreenBasicConfig.ScreenHeight;
                    dgRow.Cells.Add(cell1);
                    DataGridViewTextBoxCell cell2 = new DataGridViewTextBoxCell();
                    // The enum value's name is used as the message key.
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
            // Overwrites every row's checkbox, including ones the user changed by hand.
            foreach (DataGridViewRow dr in dataGridView1.Rows)
            {
                dr.Cells[0].Value = isChecked;
            }
        }

        private void checkBoxSystemTime_CheckedChanged(object sender, EventArgs e)
        {
            dateTimePicker1.Enabled = !checkBoxSystemTime.Checked;
        }

        private void buttonXSend_Click(object sender, EventArgs e)
        {
            bool hasSelect = false;
            // Only checks whether any row is ticked. Every row is still visited, though one would
            // be enough.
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
                // Handlers are attached per click and detached in GroupSent; the button is
                // disabled so a second click cannot attach them twice.
                GroupSendHelper.ItemSending += GroupSendHelper_ItemSending;
                GroupSendHelper.ItemSent += GroupSendHelper_ItemSent;
                GroupSendHelper.GroupSent += GroupSendHelper_GroupSent;
                // Set before the batch starts, so Closing is blocked for the whole batch.
                sending = true;
                buttonXSend.Enabled = false;
                // One time is taken for the whole batch, so every screen gets the same clock.
                GroupSendHelper.GroupVerifyTime(GetSelection(), GetDateTime());
            }
        }

        private DateTime GetDateTime()
        {
            // Read at click time, not when the form opened.
            return checkBoxSystemTime.Checked ? DateTime.Now : dateTimePicker1.Value;
        }

        void GroupSendHelper_GroupSent()
        {
            GroupSendHelper.ItemSending -= GroupSendHelper_ItemSending;
            GroupSendHelper.ItemSent -= GroupSendHelper_ItemSent;
            GroupSendHelper.GroupSent -= GroupSendHelper_GroupSent;
            // Cleared before the Visible check, so closing is allowed again even when the form is
            // hidden.
            sending = false;
            // When the form is not visible, the button stays disabled and no message appears.
            if (Visible)
                this.Invoke(new Action(() =>
                {
                    buttonXSend.Enabled = true;
                    MessageBox.Show(Tools.GetMsgFunc("SendFinished"));
                }));
        }

        void GroupSendHelper_ItemSent(LEDScreen arg1, string arg2)
        {
            if (Visible)
                this.Invoke(new Action(() =>
                {
                    // arg2 is the status text for this screen, and ShowCommResult passes it
                    // through GetMsgFunc.
                    ShowCommResult(GetIndexByScreen(arg1), arg2);
                }));
        }

        void GroupSendHelper_ItemSending(LEDScreen obj)
        {
            if (Visible)
                this.Invoke(new Action(() =>
                {
                    // Shows the "Sending" status before the screen's result arrives.
                    ShowCommResult(GetIndexByScreen(obj), Tools.GetMsgFunc("Sending"));
                }));
        }

        /// <summary>
        /// Returns the first row whose Tag screen is == to the given one, or -1 when no row holds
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
        /// Keeps grid row order, so screens are sent in the order they appear.
        /// </summary>
        IEnumerable<LEDScreen> GetSelection()
        {
            List<LEDScreen> result = new List<LEDScreen>();
            for (int i = 0; i < GetSendItemCount(); i++)
            {
                if (GetSendItemChecked(i))
                {
                    result.Add(GetSendingScreen(i));
                }
            }
            return result;
        }

        int GetSendItemCount()
        {
            return dataGridView1.Rows.Count;
        }

        bool GetSendItemChecked(int index)
        {
            // Reads the checkbox cell's Value, which LoadScreensInfo and select-all set to a bool.
            return (bool)dataGridView1.Rows[index].Cells[0].Value;
        }

        LEDScreen GetSendingScreen(int index)
        {
            return dataGridView1.Rows[index].Tag as LEDScreen;
        }

        void ShowCommResult(int sendIndex, string result)
        {
            // The text is used as a message key, so both raw keys and already-translated text go
            // through GetMsgFunc.
            dataGridView1.Rows[sendIndex].Cells[4].Value = Tools.GetMsgFunc(result);
            dataGridView1.Invalidate();
            // Update repaints at once, so each status shows while the batch is still running.
            dataGridView1.Update();
        }
    }
}
