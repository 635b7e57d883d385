/*
 * Lists the LEDScreen objects held in the Tags of a set of tree nodes in a grid with a check
 * column, and sends the checked screens through GroupSendHelper. SendClick attaches handlers to
 * the helper's events and starts GroupSendProgram. The handlers then use Invoke to update that
 * screen's result cell, the progress bar and the status labels, matching each screen to its row
 * through the row Tag. GroupSent detaches the handlers, clears the sending flag and reports the
 * outcome. Closing is refused while a send is running, and a grid with exactly one row starts
 * sending as soon as the form is shown.
 */
#region Using directives

using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.ComponentModel;


using LEDCommon;
using LEDTools;
using LEDEntity;

#endregion

namespace pellania
{
	/// <summary>
	/// Description of FormSend.
	/// </summary>
	public class FormSend : Form,ILanguage
	{
		#region vars
		private DataGridView dataGridView1;
		private CheckBox checkBoxXSelectall;
		private Button buttonXSend;
		private DataGridViewCheckBoxColumn Column1;
		private DataGridViewTextBoxColumn Column2;
		private DataGridViewTextBoxColumn Column3;
		private DataGridViewTextBoxColumn Column4;
		private DataGridViewTextBoxColumn Column5;
		private ProgressBar progressBarX1;
		private Timer timer1;
		private StatusStrip statusStrip1;
		private ToolStripStatusLabel toolStripStatusLabelBag;
		private ToolStripStatusLabel toolStripStatusLabelSpeed;
		private ToolStripStatusLabel toolStripStatusLabelTime;
		private ToolStripStatusLabel toolStripStatusLabelTotalBags;
		private TreeNode _screenNode;
		private TreeNodeCollection nodes;
		
		private int sendingIndex = 0;
		
		/// <summary>
		/// Reset when each screen's package count arrives; PackageSent measures speed and remaining
		/// time from it.
		/// </summary>
		private DateTime startDT;
		/// <summary>
		/// Set in SendClick and cleared in GroupSendHelper_GroupSent; Frm_send_FormClosing reads it
		/// to refuse closing mid-send.
		/// </summary>
		private bool sending = false;
		private byte[] cardParam;
		private System.ComponentModel.IContainer components = null;
		#endregion
		#region Dispose
		/// <summary>
		/// Disposes resources used by this form.
		/// </summary>
		/// <param name="disposing">true to release both managed and unmanaged resources; false to release only unmanaged resources.</param>
		protected override void Dispose(bool disposing)
		{
			if (disposing) {
				if (components != null) {
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}
		#endregion
		#region Windows Forms Designer generated code
		/// <summary>
		/// This method is required for Windows Forms designer support.
		/// Do not change the method contents inside the source code editor. The Forms designer might
		/// not be able to load this method if it was changed manually.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormSend));
			this.dataGridView1 = new System.Windows.Forms.DataGridView();
			this.Column1 = new System.Windows.Forms.DataGridViewCheckBoxColumn();
			this.Column2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.Column3 = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.Column4 = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.Column5 = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.checkBoxXSelectall = new System.Windows.Forms.CheckBox();
			this.buttonXSend = new System.Windows.Forms.Button();
			this.progressBarX1 = new System.Windows.Forms.ProgressBar();
			this.timer1 = new System.Windows.Forms.Timer(this.components);
			this.statusStrip1 = new System.Windows.Forms.StatusStrip();
			this.toolStripStatusLabelBag = new System.Windows.Forms.ToolStripStatusLabel();
			this.toolStripStatusLabelSpeed = new System.Windows.Forms.ToolStripStatusLabel();
			this.toolStripStatusLabelTime = new System.Windows.Forms.ToolStripStatusLabel();
			this.toolStripStatusLabelTotalBags = new System.Windows.Forms.ToolStripStatusLabel();
			((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).BeginInit();
			this.statusStrip1.SuspendLayout();
			this.SuspendLayout();
			// 
			// dataGridView1
			// 
			this.dataGridView1.AllowUserToAddRows = false;
			this.dataGridView1.AllowUserToDeleteRows = false;
			this.dataGridView1.AllowUserToResizeColumns = false;
			this.dataGridView1.AllowUserToResizeRows = false;
			this.dataGridView1.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			this.dataGridView1.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
									this.Column1,
									this.Column2,
									this.Column3,
									this.Column4,
									this.Column5});
			resources.ApplyResources(this.dataGridView1, "dataGridView1");
			this.dataGridView1.Name = "dataGridView1";
			this.dataGridView1.RowHeadersVisible = false;
			this.dataGridView1.RowTemplate.Height = 23;
			// 
			// Column1
			// 
			resources.ApplyResources(this.Column1, "Column1");
			this.Column1.Name = "Column1";
			// 
			// Column2
			// 
			resources.ApplyResources(this.Column2, "Column2");
			this.Column2.Name = "Column2";
			// 
			// Column3
			// 
			resources.ApplyResources(this.Column3, "Column3");
			this.Column3.Name = "Column3";
			// 
			// Column4
			// 
			resources.ApplyResources(this.Column4, "Column4");
			this.Column4.Name = "Column4";
			// 
			// Column5
			// 
			resources.ApplyResources(this.Column5, "Column5");
			this.Column5.Name = "Column5";
			// 
			// checkBoxXSelectall
			// 
			resources.ApplyResources(this.checkBoxXSelectall, "checkBoxXSelectall");
			this.checkBoxXSelectall.Name = "checkBoxXSelectall";
			this.checkBoxXSelectall.Tag = "100, 23";
			this.checkBoxXSelectall.UseVisualStyleBackColor = true;
			// 
			// buttonXSend
			// 
			this.buttonXSend.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
			resources.ApplyResources(this.buttonXSend, "buttonXSend");
			this.buttonXSend.Name = "buttonXSend";
			this.buttonXSend.UseVisualStyleBackColor = true;
			// 
			// progressBarX1
			// 
			resources.ApplyResources(this.progressBarX1, "progressBarX1");
			this.progressBarX1.Name = "progressBarX1";
			this.progressBarX1.Value = 10;
			// 
			// statusStrip1
			// 
			this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
									this.toolStripStatusLabelBag,
									this.toolStripStatusLabelSpeed,
									this.toolStripStatusLabelTime,
									this.toolStripStatusLabelTotalBags});
			resources.ApplyResources(this.statusStrip1, "statusStrip1");
			this.statusStrip1.Name = "statusStrip1";
			// 
			// toolStripStatusLabelBag
			// 
			this.toolStripStatusLabelBag.Name = "toolStripStatusLabelBag";
			resources.ApplyResources(this.toolStripStatusLabelBag, "toolStripStatusLabelBag");
			// 
			// toolStripStatusLabelSpeed
			// 
			this.toolStripStatusLabelSpeed.Name = "toolStripStatusLabelSpeed";
			resources.ApplyResources(this.toolStripStatusLabelSpeed, "toolStripStatusLabelSpeed");
			// 
			// toolStripStatusLabelTime
			// 
			this.toolStripStatusLabelTime.Name = "toolStripStatusLabelTime";
			resources.ApplyResources(this.toolStripStatusLabelTime, "toolStripStatusLabelTime");
			// 
			// toolStripStatusLabelTotalBags
			// 
			this.toolStripStatusLabelTotalBags.Name = "toolStripStatusLabelTotalBags";
			resources.ApplyResources(this.toolStripStatusLabelTotalBags, "toolStripStatusLabelTotalBags");
			// 
			// FormSend
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.statusStrip1);
			this.Controls.Add(this.progressBarX1);
			this.Controls.Add(this.buttonXSend);
			this.Controls.Add(this.checkBoxXSelectall);
			this.Controls.Add(this.dataGridView1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "FormSend";
			this.ShowInTaskbar = false;
			((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).EndInit();
			this.statusStrip1.ResumeLayout(false);
			this.statusStrip1.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		#endregion
		#region Constructor
		
		public FormSend()
		{
			InitializeComponent();
			PicturesIconsManagerHelper.LoadIconToForm(this);
			progressBarX1.Value = 0;
		}
		/// <summary>
		/// Only stores the node and builds the designer controls; it fills no grid rows and
		/// attaches no handlers.
		/// </summary>
		public FormSend(TreeNode screenNode)
		{
			_screenNode = screenNode;
			InitializeComponent();
		}

		/// <summary>
		/// RegEvents runs after Frm_send_Load, so ticking the select-all box there raises no
		/// CheckedChanged handler; LoadScreensInfo has already set every row to checked.
		/// </summary>
		public FormSend(TreeNodeCollection nodes)
		{
			InitializeComponent();
			
			ApplyResource();
			this.nodes = nodes;
			
			progressBarX1.Value = 0;
			
			Frm_send_Load(null, null);
			
			RegEvents();
		}
		#endregion
		
		#region ILanguage interface implementation
		public void ChangeLanguage()
		{
		   
		}
		#endregion
		
		#region Language

		private void ApplyResource()
		{
			Logger.Log(string.Format("multilanguage:{0}",Name));
			MultiLanguage.HandleAllControls(this);
			// These assignments come after MultiLanguage.HandleAllControls, so they replace any
			// text it gave these headers and labels.
			Column1.HeaderText = Tools.GetMsgFunc("check");
            Column2.HeaderText = Tools.GetMsgFunc("name");
            Column3.HeaderText = Tools.GetMsgFunc("size");
            Column4.HeaderText = Tools.GetMsgFunc("communication");
            Column5.HeaderText = Tools.GetMsgFunc("result");
            
            toolStripStatusLabelBag.Text = Tools.GetMsgFunc("bags");
            toolStripStatusLabelSpeed.Text = Tools.GetMsgFunc("SendSpeed");
            toolStripStatusLabelTime.Text = Tools.GetMsgFunc("NeedTime");
            toolStripStatusLabelTotalBags.Text = Tools.GetMsgFunc("TotalBags");
            
            

		}
		
		#endregion
		
		#region RegEvents
		private void RegEvents()
		{
			Shown += new EventHandler(Frm_send_Shown);
			FormClosing += new FormClosingEventHandler(Frm_send_FormClosing);

			checkBoxXSelectall.CheckedChanged += new EventHandler(checkBoxXSelectall_CheckedChanged);
			buttonXSend.Click += new EventHandler(SendClick);
		}
		#endregion
		
		#region load data
		private void LoadScreensInfo()
		{
			dataGridView1.Rows.Clear();
			// Only nodes whose Tag is an LEDScreen get a row: checked, name, "width * height",
			// communication mode text and "Ready". The row Tag keeps the screen for lookups by
			// index or by screen.
			foreach (TreeNode node in nodes) {
				LEDScreen screen = node.Tag as LEDScreen;
				if(screen != null)
				{
					DataGridViewRow row = new DataGridViewRow();
					row.Cells.Add(new DataGridViewCheckBoxCell());
					row.Cells[0].Value = true;
					DataGridViewTextBoxCell cell1 = new DataGridViewTextBoxCell();
					cell1.Value = screen.Name;
					row.Cells.Add(cell1);
					DataGridViewTextBoxCell cell2 = new DataGridViewTextBoxCell();
					cell2.Value = screen.ScreenBasicConfig.ScreenWidth + " * " + screen.ScreenBasicConfig.ScreenHeight;
					row.Cells.Add(cell2);
					DataGridViewTextBoxCell cell3 = new DataGridViewTextBoxCell();
					cell3.Value = Tools.GetMsgFunc(screen.ScreenCommunicationMode.ToString());
					row.Cells.Add(cell3);
					DataGridViewTextBoxCell cell4 = new DataGridViewTextBoxCell();
					cell4.Value = Tools.GetMsgFunc("Ready");
					row.Cells.Add(cell4);
					row.Tag = screen;
					dataGridView1.Rows.Add(row);
				}
			}
			// With no screens, a message is shown and DialogResult is set to Cancel.
			if(dataGridView1.Rows.Count == 0)
			{
				MessageBox.Show(Tools.GetMsgFunc("NoScreensToSend"));
				DialogResult = DialogResult.Cancel;
			}
		}
		
		private void ReadCardInfo(byte[] info)
		{
			cardParam = info;
		}
		
		/// <summary>
		/// Reads byte 1 as the address, bytes 2-3 and 4-5 as width and height with the low byte
		/// first, and byte 6 as the colour. For example, info[2]=64 and info[3]=1 give a width of
		/// 320. It returns false for null input or at the first mismatch.
		/// </summary>
		private bool CompareCardParam(byte[] info,LEDScreen screen)
		{
			if (info == null) {
				return false;
			}
			if (info[1] != screen.ScreenBasicConfig.ScreenAddress) {
				return false;
			}
			int w = (info[2]+info[3]*256);
			int h = (info[4]+info[5]*256);
			if (w != screen.ScreenBasicConfig.ScreenWidth) {
				return false;
			}
			if (h != screen.ScreenBasicConfig.ScreenHeight) {
				return false;
			}
			
			if (info[6] != (int)screen.CurrentColor) {
				return false;
			}
			return true;
		}
		#endregion
		
		
		
		#region commands
		void SendClick(object sender, EventArgs e)
		{
			bool hasChecked = false;
			// At least one checked row is needed; otherwise the user only gets a reminder box.
			for (int i = 0; i < GetSendItemCount(); i++) {
				if (GetSendItemChecked(i)) {
					hasChecked = true;
					break;
				}
			}
			if(!hasChecked)
				MessageBox.Show(Tools.GetMsgFunc("NoScreenSelected"),
				                Tools.GetRemindString(),
				                MessageBoxButtons.OK,
				                MessageBoxIcon.Asterisk);
			else
			{
				// Handlers are attached before GroupSendProgram starts so its first events reach
				// them; GroupSendHelper_GroupSent detaches all six again.
				GroupSendHelper.ItemSending += GroupSendHelper_ItemSending;
				GroupSendHelper.PackageSent += GroupSendHelper_PackageSent;
				GroupSendHelper.GroupSent += GroupSendHelper_GroupSent;
				GroupSendHelper.ItemSent += GroupSendHelper_ItemSent;
				GroupSendHelper.ItemDataReady += GroupSendHelper_ItemDataReady;
                GroupSendHelper.TotalPackgeCountChange += GroupSendHelper_TotalPackgeCountChange;
				sending = true;
                GroupSendHelper.GroupSendProgram(GetSelection());

                buttonXSend.Enabled = false;
				
			}
			
		}

		void GroupSendHelper_ItemDataReady(int obj)
		{
			// Each helper handler does nothing while the form is hidden, and uses Invoke so that
			// control updates run on the form's thread.
			if (Visible)
			Invoke (new Action(()=>{
			                   	toolStripStatusLabelTotalBags.Text = BITools.GetSpaceSize(obj);
			                   }));
		}

		void GroupSendHelper_ItemSending(LEDScreen obj)
		{
			if (Visible)
			Invoke(new Action(()=>{
				// The new screen's row shows "Sending", and the bar restarts from zero for it.
				ShowCommResult(GetIndexByScreen(obj), Tools.GetMsgFunc("Sending"));
				progressBarX1.Value = 0;
			}));
		}

		void GroupSendHelper_TotalPackgeCountChange(LEDScreen arg1, int arg2)
		{
			if (Visible)
			Invoke(new Action(
				()=>{
					// Runs per screen: the clock restarts and Maximum becomes that screen's
					// package count, so PackageSent's figures cover the current screen only.
					startDT = DateTime.Now;
					progressBarX1.Maximum = arg2;
				}));
		}

		void GroupSendHelper_ItemSent(LEDScreen arg1, string arg2)
		{
			
			if (Visible)
			Invoke(new Action(()=>ShowCommResult(
				GetIndexByScreen(arg1), arg2)));
		}

		void GroupSendHelper_GroupSent()
		{
            // Detaches every handler SendClick attached, and clears sending before the Visible
            // check so that closing works again.
            GroupSendHelper.GroupSent -= GroupSendHelper_GroupSent;
            GroupSendHelper.ItemSending -= GroupSendHelper_ItemSending;
            GroupSendHelper.PackageSent -= GroupSendHelper_PackageSent;
            GroupSendHelper.ItemSent -= GroupSendHelper_ItemSent;
            GroupSendHelper.TotalPackgeCountChange -= GroupSendHelper_TotalPackgeCountChange;
            GroupSendHelper.ItemDataReady -= GroupSendHelper_ItemDataReady;
            sending = false;
			if (Visible)
			Invoke(new Action(()=>{
				buttonXSend.Enabled = true;
				// Counts as success when Value + 1 reaches Maximum; with Maximum 100, a value of
				// 99 or 100 passes.
				MessageBox.Show(String.Format("{0} : {1}",Tools.GetMsgFunc("SendFinished"),
				                              (progressBarX1.Value + 1) >= progressBarX1.Maximum?Tools.GetMsgFunc("Success"):Tools.GetMsgFunc("Fail")));
			}));
		}

		void GroupSendHelper_PackageSent(LEDScreen arg1, int arg2)
		{
			if (Visible)
			Invoke (new Action(()=>{
				// The modulo keeps Value within 0..Maximum; with Maximum 100, package 101 shows as
				// 0.
				progressBarX1.Value = arg2 % (progressBarX1.Maximum+1);
				
				DateTime t2 = DateTime.Now;
				TimeSpan ts = t2 - startDT;
				toolStripStatusLabelBag.Text = string.Format("{0}/{1}",arg2,progressBarX1.Maximum);
				// Counts 256 bytes per package, so 40 packages in 2 seconds give 10 KB and
				// "5.00KB/S".
				toolStripStatusLabelSpeed.Text = string.Format("{0}KB/S",((arg2 * 256)/1024f / ts.TotalSeconds).ToString("f2"));
				// Scales elapsed time by (Maximum+1)/(arg2+1). With 0.5 minutes elapsed, Maximum
				// 99 and arg2 9, this gives 5 minutes, shown as "30/300" followed by the Seconds
				// text.
				double totalMinutes = ts.TotalMinutes * ((progressBarX1.Maximum+1) / (float)(arg2+1));
				toolStripStatusLabelTime.Text = string.Format("{0}/{1}{2}",
				                                              (int)(ts.TotalMinutes * 60), 
				                                              (int)(totalMinutes * 60),
				                                              Tools.GetMsgFunc("Seconds"));
				
				
			}));

		}

		/// <summary>
		/// Returns the screens of the checked rows in grid order.
		/// </summary>
		private IEnumerable<LEDScreen> GetSelection()
        {
            List<LEDScreen> screen = new List<LEDScreen>();
            for (int i = 0; i < GetSendItemCount(); i++)
            {
                if (GetSendItemChecked(i))
                {
                    screen.Add(GetSendingScreen(i));
                }
            }
            return screen;
        }
		
		/// <summary>
		/// Compares by reference against each row Tag; returns -1 when no row holds that screen.
		/// </summary>
		int GetIndexByScreen(LEDScreen screen)
		{
			for (int i = 0; i < GetSendItemCount(); i++) {
				if (GetSendingScreen(i) == screen) {
					return i;
				}
			}
			return -1;
		}
		#endregion
		
		#region DataGridView operation
		
		int GetSendItemCount()
		{
			return dataGridView1.Rows.Count;
		}
		
		bool GetSendItemChecked(int index)
		{
			// The cast relies on the first cell holding a bool, which LoadScreensInfo and the
			// select-all handler set.
			return (bool)dataGridView1.Rows[index].Cells[0].Value;
		}
		
		LEDScreen GetSendingScreen(int index)
		{
			return dataGridView1.Rows[index].Tag as LEDScreen;
		}
		#endregion
		#region processbar
		void SetProgressMax(int max)
		{
			progressBarX1.Value = 0; //更新界面上的进度条
			progressBarX1.Maximum = max; //包个数
		}

		void CF_PackageSendFinished(int obj)
		{
			Invoke(new Action<int>(SetProgressPos),new object[]{obj+1});
		}

		void SetProgressPos(int packageNum)
		{
			progressBarX1.Value = packageNum % (progressBarX1.Maximum+1);
		}
		#endregion
		#region buttons

		void EnableBtn(bool flag)
		{
			buttonXSend.Enabled = flag;
		}
		
		void ShowCommResult(int index,string result)
		{
			// Cell 4 is the result column; Invalidate followed by Update repaints the grid now
			// rather than at the next idle paint.
			dataGridView1.Rows[index].Cells[4].Value = result;
			dataGridView1.Invalidate();
			dataGridView1.Update();

		}
		#endregion
		#region UI events

		void Frm_send_Load(object sender, EventArgs e)
		{
			LoadScreensInfo();
			checkBoxXSelectall.Checked = true;
		}
		void checkBoxXSelectall_CheckedChanged(object sender, EventArgs e)
		{
			bool isChecked = checkBoxXSelectall.Checked;
			foreach (DataGridViewRow item in dataGridView1.Rows) {
				item.Cells[0].Value = isChecked;
			}
		}
		
		
		void Frm_send_Shown(object sender, EventArgs e)
		{
			// With exactly one row, the send starts on Shown without waiting for a click.
			if(GetSendItemCount() == 1)
			{
				AutoSend();
			}
		}
		void AutoSend()
		{
			timer1.Enabled = false;
			SendClick(null,null);
		}
		#endregion
		
		void Frm_send_FormClosing(object sender, FormClosingEventArgs e)
		{
			// Cancels the close and asks the user to wait while a send is under way.
			if(sending)
			{
				MessageBox.Show(Tools.GetMsgFunc("WaitForComm"));
				e.Cancel = true;
			}
		}
		
	}
}
