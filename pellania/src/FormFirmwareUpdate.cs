/*
 * Firmware update dialog for one LED screen. The user picks a .bin file, which is read into memory
 * and padded with 0xFF to a whole number of kilobytes. Pressing update opens a communication link
 * for the screen and hands the data to CommonCardFunctions.CommonUpdate. Progress arrives through
 * three static events that are subscribed for each update: the package count sets the progress
 * maximum and start time, each sent package refreshes the bar, speed and time estimate, and
 * completion unsubscribes, closes the link, logs a per-command summary and shows it. The sending
 * flag blocks closing the form until completion clears it.
 */
using LEDCardFunctions;
using LEDCommon;
using LEDCommunication;
using LEDEntity;
using LEDTools;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;

namespace pellania
{
    public class FormFirmwareUpdate : Form
    {
        /// <summary>
        /// Screen passed to the constructor; it supplies the card type, communication mode and the
        /// address used for the update.
        /// </summary>
        private LEDScreen screen;
        /// <summary>
        /// Padded file contents. Null until a file is opened, and the update click returns without
        /// doing anything while it is null.
        /// </summary>
        private byte[] updateData;
        /// <summary>
        /// Count of 256-byte packages shown in the info text; for example a 3000-byte file padded
        /// to 3072 bytes gives 12.
        /// </summary>
        private int totalBags;
        /// <summary>
        /// Set when the package count arrives, and used as the base for elapsed time and speed.
        /// </summary>
        private DateTime startDT;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormFirmwareUpdate));
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.toolStripStatusLabelBag = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolStripStatusLabelSpeed = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolStripStatusLabelTime = new System.Windows.Forms.ToolStripStatusLabel();
            this.textBoxInfo = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.textBoxComm = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.textBoxType = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.progressBarX1 = new System.Windows.Forms.ProgressBar();
            this.buttonXUpdate = new System.Windows.Forms.Button();
            this.buttonXOpen = new System.Windows.Forms.Button();
            this.textBoxPath = new System.Windows.Forms.TextBox();
            this.FilePath = new System.Windows.Forms.Label();
            this.groupBox1.SuspendLayout();
            this.statusStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.statusStrip1);
            this.groupBox1.Controls.Add(this.textBoxInfo);
            this.groupBox1.Controls.Add(this.label3);
            this.groupBox1.Controls.Add(this.textBoxComm);
            this.groupBox1.Controls.Add(this.label2);
            this.groupBox1.Controls.Add(this.textBoxType);
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Controls.Add(this.progressBarX1);
            this.groupBox1.Controls.Add(this.buttonXUpdate);
            this.groupBox1.Controls.Add(this.buttonXOpen);
            this.groupBox1.Controls.Add(this.textBoxPath);
            this.groupBox1.Controls.Add(this.FilePath);
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.TabStop = false;
            // 
            // statusStrip1
            // 
            this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripStatusLabelBag,
            this.toolStripStatusLabelSpeed,
            this.toolStripStatusLabelTime});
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
            // textBoxInfo
            // 
            resources.ApplyResources(this.textBoxInfo, "textBoxInfo");
            this.textBoxInfo.Name = "textBoxInfo";
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // textBoxComm
            // 
            resources.ApplyResources(this.textBoxComm, "textBoxComm");
            this.textBoxComm.Name = "textBoxComm";
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // textBoxType
            // 
            resources.ApplyResources(this.textBoxType, "textBoxType");
            this.textBoxType.Name = "textBoxType";
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // progressBarX1
            // 
            resources.ApplyResources(this.progressBarX1, "progressBarX1");
            this.progressBarX1.Name = "progressBarX1";
            this.progressBarX1.Value = 10;
            // 
            // buttonXUpdate
            // 
            this.buttonXUpdate.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            resources.ApplyResources(this.buttonXUpdate, "buttonXUpdate");
            this.buttonXUpdate.Name = "buttonXUpdate";
            this.buttonXUpdate.UseVisualStyleBackColor = true;
            // 
            // buttonXOpen
            // 
            this.buttonXOpen.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            resources.ApplyResources(this.buttonXOpen, "buttonXOpen");
            this.buttonXOpen.Name = "buttonXOpen";
            this.buttonXOpen.UseVisualStyleBackColor = true;
            // 
            // textBoxPath
            // 
            resources.ApplyResources(this.textBoxPath, "textBoxPath");
            this.textBoxPath.Name = "textBoxPath";
            // 
            // FilePath
            // 
            resources.ApplyResources(this.FilePath, "FilePath");
            this.FilePath.Name = "FilePath";
            // 
            // FormFirmwareUpdate
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.groupBox1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormFirmwareUpdate";
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.TextBox textBoxPath;
        private System.Windows.Forms.Label FilePath;
        private System.Windows.Forms.ProgressBar progressBarX1;
        private System.Windows.Forms.Button buttonXUpdate;
        private System.Windows.Forms.Button buttonXOpen;
        private System.Windows.Forms.TextBox textBoxComm;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox textBoxType;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox textBoxInfo;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.StatusStrip statusStrip1;
        private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabelBag;
        private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabelSpeed;
        private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabelTime;

        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// True from the start of an update until its completion handler runs; closing is refused
        /// while it is set, and opening a file re-enables update only when it is false.
        /// </summary>
        bool sending = false;
        bool canceled = false;

        /// <summary>
        /// ctor
        /// </summary>
        public FormFirmwareUpdate(LEDScreen screen)
        {

            InitializeComponent();
            ApplyResource();
            PicturesIconsManagerHelper.LoadIconToForm(this);
            // The screen must be assigned before LoadScreenInfo reads it. That call also disables
            // update until a file has been loaded.
            this.screen = screen;
            LoadScreenInfo();
            // The designer sets the bar to 10, so it is reset to show no progress.
            progressBarX1.Value = 0;
            this.textBoxType.ReadOnly = this.textBoxComm.ReadOnly = this.textBoxPath.ReadOnly = this.textBoxInfo.ReadOnly = true;
            this.buttonXOpen.Click += buttonXOpen_Click;
            this.buttonXUpdate.Click += buttonXUpdate_Click;
            this.FormClosing += Frm_UpdataCard_FormClosing;
        }

        private void ApplyResource()
        {
            Logger.Log(string.Format("multilanguage:{0}", this.Name));
            MultiLanguage.HandleAllControls(this);
            // The status labels take their text from the message table after the generic control
            // pass.
            this.toolStripStatusLabelBag.Text = Tools.GetMsgFunc("bags");
            this.toolStripStatusLabelSpeed.Text = Tools.GetMsgFunc("SendSpeed");
            this.toolStripStatusLabelTime.Text = Tools.GetMsgFunc("NeedTime");
        }

        void buttonXOpen_Click(object sender, EventArgs e)
        {
            OpenFileDialog op = new OpenFileDialog();
            op.Filter = "FirmwareFiles(*.bin)|*.bin";
            if (DialogResult.OK == op.ShowDialog())
            {
                this.textBoxPath.Text = op.FileName;
                using (FileStream fs = new FileStream(textBoxPath.Text, FileMode.Open, FileAccess.Read))
                {
                    int total = (int)fs.Length;
                    // Rounds up to the next kilobyte: a length of 1500 gives (1500+1023)/1024*1024
                    // = 2048, while an exact multiple such as 2048 is kept.
                    if (fs.Length % 1024 != 0)
                        total = (total + 1023) / 1024 * 1024;
                    updateData = new byte[total];
                    fs.Read(updateData, 0, (int)fs.Length);
                    // Bytes from the file's length up to the padded size are filled with 0xFF.
                    for (int i = (int)fs.Length; i < total; i++)
                    {
                        updateData[i] = 0xFF;
                    }
                    this.buttonXUpdate.Enabled = !sending;
                    this.totalBags = total / 256;
                    textBoxInfo.Text = string.Format("FileSize:{0}KB,TotalBags:{1}", total / 1024, totalBags);
                }
            }
        }

        void buttonXUpdate_Click(object sender, EventArgs e)
        {
            if (this.updateData == null)
            {
                return;
            }
            string strMsg;
            CommunicationBase commBase;
            // On failure the message is shown; on success with a null communication object nothing
            // happens.
            if (MainTools.InitCommunication(screen, out strMsg, out commBase))
            {
                if (commBase != null)
                {
                    CommonCardFunctions.SetCommunication(commBase);
                    CommonCardFunctions.Connect(ref strMsg);
                    // The handlers are attached on each click and detached in the completion
                    // handler. Disabling update below keeps a second click from attaching them
                    // twice in between.
                    CommonCardFunctions.CommonUpdateComplete += CommonCardFunctions_CommonUpdateComplete;
                    CommonCardFunctions.TotalPackageCountChange += CommonCardFunctions_TotalPackageCountChange;
                    CommonCardFunctions.PerPackageSent += CommonCardFunctions_PerPackageSent;


                    sending = true;
                    EnableBtn(false);
                    CommonCardFunctions.CommonUpdate(screen.ScreenBasicConfig.ScreenAddress, updateData, false);
                }
            }
            else
            {
                MessageBox.Show(strMsg);
            }
        }

        void CommonCardFunctions_PerPackageSent(int obj)
        {
            if (this.Visible)
            {
                // Events may come from a worker thread, so the UI is updated through Invoke, and
                // only while the form is visible.
                this.Invoke(new Action(() =>
                {
                    // The modulo keeps the value within 0..Maximum; with Maximum 100, a count of
                    // 101 wraps to 0.
                    progressBarX1.Value = obj % (progressBarX1.Maximum + 1);
                    var dt = DateTime.Now;
                    var total = dt - startDT;
                    toolStripStatusLabelBag.Text = string.Format("{0}/{1}", obj, progressBarX1.Maximum);
                    // Bytes sent are packages times 256, shown in KB per elapsed second; for
                    // example 40 packages after 2 s is 10 KB / 2 s = 5.00KB/S.
                    toolStripStatusLabelSpeed.Text = string.Format("{0}KB/S", ((obj * 256) / (float)1024 / total.TotalSeconds).ToString("f2"));
                    // Total time is estimated by scaling the elapsed time by (Maximum+1)/(obj+1).
                    // With 1 minute elapsed, obj 9 and Maximum 99 this gives 10 minutes, shown as
                    // 60/600 seconds.
                    double needMinute = total.TotalMinutes * (progressBarX1.Maximum + 1) / (obj + 1);
                    toolStripStatusLabelTime.Text = string.Format("{0}/{1}{2}", (int)(total.TotalMinutes * 60), (int)(needMinute * 60), Tools.GetMsgFunc("Seconds"));
                }));
            }
        }

        void CommonCardFunctions_TotalPackageCountChange(int obj)
        {
            if (this.Visible)
            {
                this.Invoke(new Action(() =>
                {
                    // The clock restarts when the total is announced, so speed and estimates count
                    // from here.
                    startDT = DateTime.Now;
                    progressBarX1.Maximum = obj;
                }));
            }
        }

        void CommonCardFunctions_CommonUpdateComplete(CommonGroupWriteDataCompleteArgs obj)
        {
            string result;
            // Detaching first means the next update's subscription starts fresh even if this
            // handler fails later.
            CommonCardFunctions.CommonUpdateComplete -= CommonCardFunctions_CommonUpdateComplete;
            CommonCardFunctions.TotalPackageCountChange -= CommonCardFunctions_TotalPackageCountChange;
            CommonCardFunctions.PerPackageSent -= CommonCardFunctions_PerPackageSent;
            CommonCardFunctions.Close(out result);
            sending = false;
            // The text from Close is cleared so the log line holds only the per-command statuses.
            result = null;
            var sb = new StringBuilder();
            foreach (var item in obj.WriteDataResultList)
            {
                switch (item.Cmd)
                {
                    case CommunicationOrderTypes.CheckOnline:
                        sb.AppendFormat("{0}:{1}-->{2}", "CheckOnline", item.CommResult.ResultData.Text, item.CommResult.ResultData.Data.BytesToHex());
                        // Two texts are built: the builder holds the detailed response for the
                        // user, and result holds a compact "Cmd:OK " or "Cmd:ER " entry for the
                        // log.
                        result += item.Cmd.ToString() + (item.CommResult.Result == LedCommunicationResult.Ok ? ":OK " : ":ER ");
                        sb.AppendLine();
                        break;
                    case CommunicationOrderTypes.CodeUpdateInit:
                        sb.AppendFormat("{0}:{1}-->{2}", "CodeUpdateTotalBags", item.CommResult.ResultData.Text, item.CommResult.ResultData.Data.BytesToHex());
                        result += item.Cmd.ToString() + (item.CommResult.Result == LedCommunicationResult.Ok ? ":OK " : ":ER ");
                        sb.AppendLine();
                        break;
                    case CommunicationOrderTypes.CodeUpdateData:
                        sb.AppendFormat("{0}:{1}-->{2}", "CodeUpdateTotalBags", item.CommResult.ResultData.Text, item.CommResult.ResultData.Data.BytesToHex());
                        result += item.Cmd.ToString() + (item.CommResult.Result == LedCommunicationResult.Ok ? ":OK " : ":ER ");
                        sb.AppendLine();
                        // The finished message is appended only after the data command's entry.
                        sb.Append(Tools.GetMsgFunc("UpdateFileSendFinished"));
                        break;
                    default:
                        sb.AppendFormat("{0}:{1}-->{2}", "Other", item.CommResult.ResultData.Text, item.CommResult.ResultData.Data.BytesToHex());
                        result += item.Cmd.ToString() + (item.CommResult.Result == LedCommunicationResult.Ok ? ":OK " : ":ER ");
                        sb.AppendLine();
                        break;
                }
            }
            Logger.Log(result);
            // The variable is reused to carry the user-facing text into the Invoke lambda.
            result = sb.ToString();
            // If the form is hidden, no message is shown and the update button stays disabled.
            if (this.Visible)
            {
                this.Invoke(new Action(() =>
                {
                    MessageBox.Show(result);
                    EnableBtn(true);
                }));
            }
        }

        void EnableBtn(bool enable)
        {
            this.buttonXUpdate.Enabled = enable;
        }

        void SetProgressMax(int max)
        {
            progressBarX1.Value = 0;
            progressBarX1.Maximum = max;
        }

        /// <summary>
        /// Unlike EnableBtn, this toggles both the update and open buttons.
        /// </summary>
        void EnabledBtn(bool flag)
        {
            this.buttonXUpdate.Enabled = flag;
            this.buttonXOpen.Enabled = flag;
        }

        private void LoadScreenInfo()
        {
            textBoxType.Text = screen.ScreenCardType;
            textBoxComm.Text = Tools.GetMsgFunc(screen.ScreenCommunicationMode.ToString());
            // Update stays disabled until a file is opened.
            this.buttonXUpdate.Enabled = false;
        }

        private void Frm_UpdataCard_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (sending)
            {
                MessageBox.Show(Tools.GetMsgFunc("WaitForComm"));
                // Cancelling the close keeps the form alive, so progress handlers can still reach
                // it while a transfer runs.
                e.Cancel = true;
            }
        }
    }
}
