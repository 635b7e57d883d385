#pragma warning disable 1591

namespace pellania
{
    using System.Windows.Forms;

    partial class FormSuggestion
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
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
            this.groupBoxWebsite = new System.Windows.Forms.GroupBox();
            this.textBoxMyWebsite = new System.Windows.Forms.TextBox();
            this.labelWebsite = new System.Windows.Forms.Label();
            this.groupBoxEmail = new System.Windows.Forms.GroupBox();
            this.textBoxMyEmail = new System.Windows.Forms.TextBox();
            this.labelEmail = new System.Windows.Forms.Label();
            this.groupBoxPhone = new System.Windows.Forms.GroupBox();
            this.textBoxMyContact = new System.Windows.Forms.TextBox();
            this.Phone = new System.Windows.Forms.Label();
            this.groupBoxMobile = new System.Windows.Forms.GroupBox();
            this.textBoxMyPhone = new System.Windows.Forms.TextBox();
            this.labelMobile = new System.Windows.Forms.Label();
            this.groupBoxOnline = new System.Windows.Forms.GroupBox();
            this.textBoxMyQQ = new System.Windows.Forms.TextBox();
            this.labelOnline = new System.Windows.Forms.Label();
            this.groupBoxTips = new System.Windows.Forms.GroupBox();
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.toolStripStatusLabelOperation = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolStripStatusLabelFile = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolStripStatusLabelHost = new System.Windows.Forms.ToolStripStatusLabel();
            this.buttonSend = new System.Windows.Forms.Button();
            this.buttonAttach = new System.Windows.Forms.Button();
            this.textBoxTips = new System.Windows.Forms.TextBox();
            this.groupBoxWebsite.SuspendLayout();
            this.groupBoxEmail.SuspendLayout();
            this.groupBoxPhone.SuspendLayout();
            this.groupBoxMobile.SuspendLayout();
            this.groupBoxOnline.SuspendLayout();
            this.groupBoxTips.SuspendLayout();
            this.statusStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBoxWebsite
            // 
            this.groupBoxWebsite.Controls.Add(this.textBoxMyWebsite);
            this.groupBoxWebsite.Controls.Add(this.labelWebsite);
            this.groupBoxWebsite.Dock = System.Windows.Forms.DockStyle.Top;
            this.groupBoxWebsite.Location = new System.Drawing.Point(0, 0);
            this.groupBoxWebsite.Name = "groupBoxWebsite";
            this.groupBoxWebsite.Size = new System.Drawing.Size(454, 59);
            this.groupBoxWebsite.TabIndex = 8;
            this.groupBoxWebsite.TabStop = false;
            this.groupBoxWebsite.Text = "Website";
            // 
            // textBoxMyWebsite
            // 
            this.textBoxMyWebsite.Location = new System.Drawing.Point(80, 27);
            this.textBoxMyWebsite.Name = "textBoxMyWebsite";
            this.textBoxMyWebsite.ReadOnly = true;
            this.textBoxMyWebsite.Size = new System.Drawing.Size(347, 21);
            this.textBoxMyWebsite.TabIndex = 1;
            this.textBoxMyWebsite.Text = "MyWebsite";
            // 
            // labelWebsite
            // 
            this.labelWebsite.AutoSize = true;
            this.labelWebsite.Location = new System.Drawing.Point(12, 27);
            this.labelWebsite.Name = "labelWebsite";
            this.labelWebsite.Size = new System.Drawing.Size(47, 12);
            this.labelWebsite.TabIndex = 0;
            this.labelWebsite.Text = "Website";
            // 
            // groupBoxEmail
            // 
            this.groupBoxEmail.Controls.Add(this.textBoxMyEmail);
            this.groupBoxEmail.Controls.Add(this.labelEmail);
            this.groupBoxEmail.Dock = System.Windows.Forms.DockStyle.Top;
            this.groupBoxEmail.Location = new System.Drawing.Point(0, 59);
            this.groupBoxEmail.Name = "groupBoxEmail";
            this.groupBoxEmail.Size = new System.Drawing.Size(454, 59);
            this.groupBoxEmail.TabIndex = 9;
            this.groupBoxEmail.TabStop = false;
            this.groupBoxEmail.Text = "Email";
            // 
            // textBoxMyEmail
            // 
            this.textBoxMyEmail.Location = new System.Drawing.Point(80, 20);
            this.textBoxMyEmail.Name = "textBoxMyEmail";
            this.textBoxMyEmail.ReadOnly = true;
            this.textBoxMyEmail.Size = new System.Drawing.Size(347, 21);
            this.textBoxMyEmail.TabIndex = 2;
            this.textBoxMyEmail.Text = "MyEmail";
            // 
            // labelEmail
            // 
            this.labelEmail.AutoSize = true;
            this.labelEmail.Location = new System.Drawing.Point(12, 27);
            this.labelEmail.Name = "labelEmail";
            this.labelEmail.Size = new System.Drawing.Size(35, 12);
            this.labelEmail.TabIndex = 0;
            this.labelEmail.Text = "Email";
            // 
            // groupBoxPhone
            // 
            this.groupBoxPhone.Controls.Add(this.textBoxMyContact);
            this.groupBoxPhone.Controls.Add(this.Phone);
            this.groupBoxPhone.Dock = System.Windows.Forms.DockStyle.Top;
            this.groupBoxPhone.Location = new System.Drawing.Point(0, 118);
            this.groupBoxPhone.Name = "groupBoxPhone";
            this.groupBoxPhone.Size = new System.Drawing.Size(454, 59);
            this.groupBoxPhone.TabIndex = 10;
            this.groupBoxPhone.TabStop = false;
            this.groupBoxPhone.Text = "Phone";
            // 
            // textBoxMyContact
            // 
            this.textBoxMyContact.Location = new System.Drawing.Point(80, 24);
            this.textBoxMyContact.Name = "textBoxMyContact";
            this.textBoxMyContact.ReadOnly = true;
            this.textBoxMyContact.Size = new System.Drawing.Size(347, 21);
            this.textBoxMyContact.TabIndex = 3;
            this.textBoxMyContact.Text = "MyContact";
            // 
            // Phone
            // 
            this.Phone.AutoSize = true;
            this.Phone.Location = new System.Drawing.Point(12, 27);
            this.Phone.Name = "Phone";
            this.Phone.Size = new System.Drawing.Size(35, 12);
            this.Phone.TabIndex = 0;
            this.Phone.Text = "Phone";
            // 
            // groupBoxMobile
            // 
            this.groupBoxMobile.Controls.Add(this.textBoxMyPhone);
            this.groupBoxMobile.Controls.Add(this.labelMobile);
            this.groupBoxMobile.Dock = System.Windows.Forms.DockStyle.Top;
            this.groupBoxMobile.Location = new System.Drawing.Point(0, 177);
            this.groupBoxMobile.Name = "groupBoxMobile";
            this.groupBoxMobile.Size = new System.Drawing.Size(454, 59);
            this.groupBoxMobile.TabIndex = 11;
            this.groupBoxMobile.TabStop = false;
            this.groupBoxMobile.Text = "Mobile";
            // 
            // textBoxMyPhone
            // 
            this.textBoxMyPhone.Location = new System.Drawing.Point(80, 27);
            this.textBoxMyPhone.Name = "textBoxMyPhone";
            this.textBoxMyPhone.ReadOnly = true;
            this.textBoxMyPhone.Size = new System.Drawing.Size(347, 21);
            this.textBoxMyPhone.TabIndex = 4;
            this.textBoxMyPhone.Text = "MyPhone";
            // 
            // labelMobile
            // 
            this.labelMobile.AutoSize = true;
            this.labelMobile.Location = new System.Drawing.Point(12, 27);
            this.labelMobile.Name = "labelMobile";
            this.labelMobile.Size = new System.Drawing.Size(41, 12);
            this.labelMobile.TabIndex = 0;
            this.labelMobile.Text = "Mobile";
            // 
            // groupBoxOnline
            // 
            this.groupBoxOnline.Controls.Add(this.textBoxMyQQ);
            this.groupBoxOnline.Controls.Add(this.labelOnline);
            this.groupBoxOnline.Dock = System.Windows.Forms.DockStyle.Top;
            this.groupBoxOnline.Location = new System.Drawing.Point(0, 236);
            this.groupBoxOnline.Name = "groupBoxOnline";
            this.groupBoxOnline.Size = new System.Drawing.Size(454, 59);
            this.groupBoxOnline.TabIndex = 12;
            this.groupBoxOnline.TabStop = false;
            this.groupBoxOnline.Text = "Online";
            // 
            // textBoxMyQQ
            // 
            this.textBoxMyQQ.Location = new System.Drawing.Point(80, 23);
            this.textBoxMyQQ.Name = "textBoxMyQQ";
            this.textBoxMyQQ.ReadOnly = true;
            this.textBoxMyQQ.Size = new System.Drawing.Size(347, 21);
            this.textBoxMyQQ.TabIndex = 5;
            this.textBoxMyQQ.Text = "MyQQ";
            // 
            // labelOnline
            // 
            this.labelOnline.AutoSize = true;
            this.labelOnline.Location = new System.Drawing.Point(12, 27);
            this.labelOnline.Name = "labelOnline";
            this.labelOnline.Size = new System.Drawing.Size(17, 12);
            this.labelOnline.TabIndex = 0;
            this.labelOnline.Text = "QQ";
            // 
            // groupBoxTips
            // 
            this.groupBoxTips.Controls.Add(this.statusStrip1);
            this.groupBoxTips.Controls.Add(this.buttonSend);
            this.groupBoxTips.Controls.Add(this.buttonAttach);
            this.groupBoxTips.Controls.Add(this.textBoxTips);
            this.groupBoxTips.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBoxTips.Location = new System.Drawing.Point(0, 295);
            this.groupBoxTips.Name = "groupBoxTips";
            this.groupBoxTips.Size = new System.Drawing.Size(454, 192);
            this.groupBoxTips.TabIndex = 13;
            this.groupBoxTips.TabStop = false;
            this.groupBoxTips.Text = "Tips";
            // 
            // statusStrip1
            // 
            this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripStatusLabelOperation,
            this.toolStripStatusLabelFile,
            this.toolStripStatusLabelHost});
            this.statusStrip1.Location = new System.Drawing.Point(3, 167);
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.Size = new System.Drawing.Size(448, 22);
            this.statusStrip1.TabIndex = 3;
            this.statusStrip1.Text = "statusStrip1";
            // 
            // toolStripStatusLabelOperation
            // 
            this.toolStripStatusLabelOperation.Name = "toolStripStatusLabelOperation";
            this.toolStripStatusLabelOperation.Size = new System.Drawing.Size(71, 17);
            this.toolStripStatusLabelOperation.Text = "ChooseFile";
            // 
            // toolStripStatusLabelFile
            // 
            this.toolStripStatusLabelFile.Name = "toolStripStatusLabelFile";
            this.toolStripStatusLabelFile.Size = new System.Drawing.Size(27, 17);
            this.toolStripStatusLabelFile.Text = "File";
            // 
            // toolStripStatusLabelHost
            // 
            this.toolStripStatusLabelHost.Name = "toolStripStatusLabelHost";
            this.toolStripStatusLabelHost.Size = new System.Drawing.Size(35, 17);
            this.toolStripStatusLabelHost.Text = "Host";
            // 
            // buttonSend
            // 
            this.buttonSend.Location = new System.Drawing.Point(367, 128);
            this.buttonSend.Name = "buttonSend";
            this.buttonSend.Size = new System.Drawing.Size(75, 36);
            this.buttonSend.TabIndex = 2;
            this.buttonSend.Text = "Send";
            this.buttonSend.UseVisualStyleBackColor = true;
            // 
            // buttonAttach
            // 
            this.buttonAttach.Location = new System.Drawing.Point(6, 128);
            this.buttonAttach.Name = "buttonAttach";
            this.buttonAttach.Size = new System.Drawing.Size(69, 36);
            this.buttonAttach.TabIndex = 1;
            this.buttonAttach.Text = "attach";
            this.buttonAttach.UseVisualStyleBackColor = true;
            // 
            // textBoxTips
            // 
            this.textBoxTips.Dock = System.Windows.Forms.DockStyle.Top;
            this.textBoxTips.Location = new System.Drawing.Point(3, 17);
            this.textBoxTips.Multiline = true;
            this.textBoxTips.Name = "textBoxTips";
            this.textBoxTips.Size = new System.Drawing.Size(448, 102);
            this.textBoxTips.TabIndex = 0;
            this.textBoxTips.Text = "WriteYourContact";
            // 
            // FormSuggestion
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(454, 487);
            this.Controls.Add(this.groupBoxTips);
            this.Controls.Add(this.groupBoxOnline);
            this.Controls.Add(this.groupBoxMobile);
            this.Controls.Add(this.groupBoxPhone);
            this.Controls.Add(this.groupBoxEmail);
            this.Controls.Add(this.groupBoxWebsite);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormSuggestion";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Suggestion";
            this.groupBoxWebsite.ResumeLayout(false);
            this.groupBoxWebsite.PerformLayout();
            this.groupBoxEmail.ResumeLayout(false);
            this.groupBoxEmail.PerformLayout();
            this.groupBoxPhone.ResumeLayout(false);
            this.groupBoxPhone.PerformLayout();
            this.groupBoxMobile.ResumeLayout(false);
            this.groupBoxMobile.PerformLayout();
            this.groupBoxOnline.ResumeLayout(false);
            this.groupBoxOnline.PerformLayout();
            this.groupBoxTips.ResumeLayout(false);
            this.groupBoxTips.PerformLayout();
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private GroupBox groupBoxWebsite;
        private Label labelWebsite;
        private GroupBox groupBoxEmail;
        private Label labelEmail;
        private GroupBox groupBoxPhone;
        private Label Phone;
        private GroupBox groupBoxMobile;
        private Label labelMobile;
        private GroupBox groupBoxOnline;
        private Label labelOnline;
        private GroupBox groupBoxTips;
        private Button buttonSend;
        private Button buttonAttach;
        private TextBox textBoxTips;
        private StatusStrip statusStrip1;
        private ToolStripStatusLabel toolStripStatusLabelOperation;
        private ToolStripStatusLabel toolStripStatusLabelFile;
        private TextBox textBoxMyWebsite;
        private TextBox textBoxMyEmail;
        private TextBox textBoxMyContact;
        private TextBox textBoxMyPhone;
        private TextBox textBoxMyQQ;
        private ToolStripStatusLabel toolStripStatusLabelHost;
    }
}
