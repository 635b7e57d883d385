/*
 * Dialog that lists the LEDScreen objects held in a tree's node tags, one grid row each, with
 * every row checked at first. Send gathers the checked rows and passes them to the overridable
 * SendToScreens. For the duration of one group send it subscribes to GroupSendHelper's static
 * events. Those handlers marshal onto the UI thread to write progress into the result column, then
 * unsubscribe when the group completes. Closing is refused while a send is in progress, and a
 * dialog with exactly one screen starts sending as soon as it is shown.
 */
using LEDCommon;
using LEDEntity;
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using LEDTools;
using System.Collections;


namespace pellania
{
    public partial class FormOpenScreen : Form,ILanguage
    {
        /// <summary>
        /// Only nodes whose Tag is an LEDScreen become rows; other nodes are skipped.
        /// </summary>
        TreeNodeCollection nodes;
        LEDScreen cacheScreen;
        int sendIndex;
        public FormOpenScreen(TreeNodeCollection nodes)
        {
            InitializeComponent();
            PicturesIconsManagerHelper.LoadIconToForm(this);
            ApplyResource();
            this.nodes = nodes;

            // The load step is called directly rather than attached to Load, so the grid is filled
            // before the form is ever shown.
            FormOpenScreen_Load(null, null);
            // Events are attached after loading, so setting the select-all box during load does
            // not fire its handler.
            RegEvents();
        }
        void ApplyResource()
        {
            Logger.Log(string.Format("multilanguage:{0}", Name));
            MultiLanguage.HandleAllControls(this);

            // The column order fixes the cell indices used everywhere else: index 0 is the check
            // box and index 4 is the result text.
            Column1.HeaderText = Tools.GetMsgFunc("check");
            Column2.HeaderText = Tools.GetMsgFunc("name");
            Column3.HeaderText = Tools.GetMsgFunc("size");
            Column4.HeaderText = Tools.GetMsgFunc("communication");
            Column5.HeaderText = Tools.GetMsgFunc("result");
        }
        /// <summary>
        /// Set true when a send starts and false when GroupSent arrives. FormClosing cancels the
        /// close while it is true.
        /// </summary>
        bool sending = false;
        private void FormOpenScreen_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (sending)
            {
                MessageBox.Show(Tools.GetMsgFunc("WaitForComm"));
                e.Cancel = true;
            }
        }
        void RegEvents()
        {

            Shown += new EventHandler(FormOpenScreen_Shown);
            FormClosing += FormOpenScreen_FormClosing;
            buttonXSend.Click += new EventHandler(buttonXSend_Click);
            checkBoxXSelectall.CheckedChanged += new EventHandler(checkBoxXSelectall_CheckedChanged);
            
        }
        #region ILanguage 成员

        public void ChangeLanguage()
        {
        }

        #endregion

        void LoadScreensInfo()
        {
            dataGridView1.Rows.Clear();
            foreach (TreeNode n in nodes)
            {
                LEDScreen screen = n.Tag as LEDScreen;
                if (screen != null)
                {
                    DataGridViewRow row = new DataGridViewRow();
                    row.Cells.Add(new DataGridViewCheckBoxCell());
                    row.Cells[0].Value = true;
                    DataGridViewTextBoxCell one = new DataGridViewTextBoxCell();
                    one.Value = screen.Name;
                    row.Cells.Add(one);

                    DataGridViewTextBoxCell size = new DataGridViewTextBoxCell();
                    // Shown as width and height, for example "128 * 32".
                    size.Value = screen.ScreenBasicConfig.ScreenWidth + " * " + screen.ScreenBasicConfig.ScreenHeight;

                    row.Cells.Add(size);

                    DataGridViewTextBoxCell com = new DataGridViewTextBoxCell();
                    com.Value = Tools.GetMsgFunc(screen.ScreenCommunicationMode.ToString());
                    row.Cells.Add(com);

                    DataGridViewTextBoxCell msg = new DataGridViewTextBoxCell();
                    msg.Value = Tools.GetMsgFunc("Ready");
                    row.Cells.Add(msg);
                    // Keeping the screen in the row's Tag lets rows be mapped back to screens and,
                    // by reference, screens back to rows.
                    row.Tag = screen;
                    dataGridView1.Rows.Add(row);
                }
            }
            // With no screen nodes, the user is told and the dialog result becomes Cancel.
            if (dataGridView1.Rows.Count == 0)
            {
                MessageBox.Show(Tools.GetMsgFunc("NoScreensToSend"));
                DialogResult = DialogResult.Cancel;
            }
        }

        void checkBoxXSelectall_CheckedChanged(object sender, EventArgs e)
        {
            bool check = checkBoxXSelectall.Checked;
            foreach (DataGridViewRow row in dataGridView1.Rows)
            {
                // Overwrites every row, including rows the user toggled one by one.
                row.Cells[0].Value = check;
            }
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
            // Relies on cell 0 holding a bool, which every row is given when it is created.
            return (bool)dataGridView1.Rows[index].Cells[0].Value;
        }
        LEDScreen GetSendingScreen(int index)
        {
            return dataGridView1.Rows[index].Tag as LEDScreen;
        }
        void ShowCommResult(int sendingIndex, string result) {
            dataGridView1.Rows[sendingIndex].Cells[4].Value = Tools.GetMsgFunc(result);
            // Invalidate plus Update repaints the grid at once instead of waiting for the message
            // loop.
            dataGridView1.Invalidate();
            dataGridView1.Update();            
        }
        void buttonXSend_Click(object sender, EventArgs e)
        {
            bool flag = false;
            for (int i = 0; i < GetSendItemCount(); i++)
            {
                if (GetSendItemChecked(i))
                {
                    flag = true;
                    break;
                }
            }
            if (!flag)
                MessageBox.Show(Tools.GetMsgFunc("NoScreenSelected"), Tools.GetRemindString(), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            else
            {
                // The handlers are attached on each click and detached in GroupSent, which pairs
                // one subscription with one completed group.
                GroupSendHelper.ItemSending += GroupSendHelper_ItemSending;
                GroupSendHelper.ItemSent += GroupSendHelper_ItemSent;
                GroupSendHelper.GroupSent += GroupSendHelper_GroupSent;
                sending = true;
                // Stays disabled until GroupSent re-enables it.
                buttonXSend.Enabled = false;
                SendToScreens(GetSelection());
            }
        }

        /// <summary>
        /// These handlers do their UI work through Invoke, so they may be raised off the UI thread.
        /// While the form is hidden they skip the UI entirely, and here that also leaves the button
        /// disabled.
        /// </summary>
        void GroupSendHelper_GroupSent()
        {
            GroupSendHelper.ItemSending -= GroupSendHelper_ItemSending;
            GroupSendHelper.ItemSent -= GroupSendHelper_ItemSent;
            GroupSendHelper.GroupSent -= GroupSendHelper_GroupSent;
            sending = false;
            if (Visible)
                Invoke(new Action(() =>
                {
                    buttonXSend.Enabled = true;
                    MessageBox.Show(Tools.GetMsgFunc("SendFinished"));
                }));
        }

        void GroupSendHelper_ItemSent(LEDScreen arg1, string arg2)
        {
            if (Visible)
                Invoke(new Action(() =>
                {
                    ShowCommResult(GetIndexByScreen(arg1), arg2);
                }));
        }

        /// <summary>
        /// Matches by reference against each row's Tag and returns -1 when no row holds the screen.
        /// </summary>
        int GetIndexByScreen(LEDScreen screen)
        {
            for (int i = 0; i < GetSendItemCount(); i++) {
                if (GetSendingScreen(i) == screen)
                {
                    return i;
                }
            }
            return -1;
        }
        void GroupSendHelper_ItemSending(LEDScreen obj)
        {
            if (Visible)
                Invoke(new Action(() =>
                {
                    ShowCommResult(GetIndexByScreen(obj), Tools.GetMsgFunc("Sending"));
                }));
        }
        /// <summary>FormCloseScreen sends the other command through the same dialog.</summary>
        protected virtual void SendToScreens(IEnumerable<LEDScreen> screens)
        {
            // Subclasses override this to send a different command through the same dialog.
            GroupSendHelper.GroupOpenScreen(screens);
        }

        IEnumerable<LEDScreen> GetSelection()
        {
            // The list keeps grid row order and holds only the checked rows.
            List<LEDScreen> list = new List<LEDScreen>();
            for (int i = 0; i < GetSendItemCount(); i++)
            {
                if (GetSendItemChecked(i))
                {
                    list.Add(GetSendingScreen(i));
                }
            }
            return list;
        }

        void FormOpenScreen_Load(object sender, EventArgs e)
        {
            LoadScreensInfo();

            // This matches the rows, which are already checked, and runs before the change handler
            // is attached.
            checkBoxXSelectall.Checked = true;

        }
        void FormOpenScreen_Shown(object sender, EventArgs e)
        {
            //只有一个发送的时候直接发送
            if (GetSendItemCount() == 1)
            {
                // Running from Shown rather than Load means the form is visible, so the progress
                // handlers, which check Visible, can update the grid.
                buttonXSend_Click(null, null);
            }
        }
    }

}
