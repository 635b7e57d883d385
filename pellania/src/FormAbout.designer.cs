namespace pellania
{
    partial class FormAbout
    {
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.groupBoxVeriosn = new System.Windows.Forms.GroupBox();
            this.pictureBoxWechat = new System.Windows.Forms.PictureBox();
            this.pictureBoxAndroid = new System.Windows.Forms.PictureBox();
            this.textBoxDescription = new System.Windows.Forms.TextBox();
            this.labelDescription = new System.Windows.Forms.Label();
            this.labelCurrentState = new System.Windows.Forms.Label();
            this.labelPublishTime = new System.Windows.Forms.Label();
            this.labelCurrentPublishTime = new System.Windows.Forms.Label();
            this.labelSoftname = new System.Windows.Forms.Label();
            this.labelCurrentSoftname = new System.Windows.Forms.Label();
            this.labelVersion = new System.Windows.Forms.Label();
            this.labelCurrentVersion = new System.Windows.Forms.Label();
            this.groupBoxComputer = new System.Windows.Forms.GroupBox();
            this.textBoxComputer = new System.Windows.Forms.TextBox();
            this.textBoxMyWebsite = new System.Windows.Forms.TextBox();
            this.groupBoxVeriosn.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxWechat)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxAndroid)).BeginInit();
            this.groupBoxComputer.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBoxVeriosn
            // 
            this.groupBoxVeriosn.Controls.Add(this.textBoxMyWebsite);
            this.groupBoxVeriosn.Controls.Add(this.pictureBoxWechat);
            this.groupBoxVeriosn.Controls.Add(this.pictureBoxAndroid);
            this.groupBoxVeriosn.Controls.Add(this.textBoxDescription);
            this.groupBoxVeriosn.Controls.Add(this.labelDescription);
            this.groupBoxVeriosn.Controls.Add(this.labelCurrentState);
            this.groupBoxVeriosn.Controls.Add(this.labelPublishTime);
            this.groupBoxVeriosn.Controls.Add(this.labelCurrentPublishTime);
            this.groupBoxVeriosn.Controls.Add(this.labelSoftname);
            this.groupBoxVeriosn.Controls.Add(this.labelCurrentSoftname);
            this.groupBoxVeriosn.Controls.Add(this.labelVersion);
            this.groupBoxVeriosn.Controls.Add(this.labelCurrentVersion);
            this.groupBoxVeriosn.Dock = System.Windows.Forms.DockStyle.Top;
            this.groupBoxVeriosn.Location = new System.Drawing.Point(0, 0);
            this.groupBoxVeriosn.Name = "groupBoxVeriosn";
            this.groupBoxVeriosn.Size = new System.Drawing.Size(623, 275);
            this.groupBoxVeriosn.TabIndex = 2;
            this.groupBoxVeriosn.TabStop = false;
            this.groupBoxVeriosn.Text = "Version";
            // 
            // pictureBoxWechat
            // 
            this.pictureBoxWechat.Location = new System.Drawing.Point(491, 20);
            this.pictureBoxWechat.Name = "pictureBoxWechat";
            this.pictureBoxWechat.Size = new System.Drawing.Size(120, 143);
            this.pictureBoxWechat.TabIndex = 12;
            this.pictureBoxWechat.TabStop = false;
            // 
            // pictureBoxAndroid
            // 
            this.pictureBoxAndroid.Location = new System.Drawing.Point(330, 20);
            this.pictureBoxAndroid.Name = "pictureBoxAndroid";
            this.pictureBoxAndroid.Size = new System.Drawing.Size(120, 143);
            this.pictureBoxAndroid.TabIndex = 11;
            this.pictureBoxAndroid.TabStop = false;
            // 
            // textBoxDescription
            // 
            this.textBoxDescription.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.textBoxDescription.Location = new System.Drawing.Point(3, 172);
            this.textBoxDescription.Multiline = true;
            this.textBoxDescription.Name = "textBoxDescription";
            this.textBoxDescription.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.textBoxDescription.Size = new System.Drawing.Size(617, 100);
            this.textBoxDescription.TabIndex = 9;
            // 
            // labelDescription
            // 
            this.labelDescription.AutoSize = true;
            this.labelDescription.Location = new System.Drawing.Point(12, 142);
            this.labelDescription.Name = "labelDescription";
            this.labelDescription.Size = new System.Drawing.Size(71, 12);
            this.labelDescription.TabIndex = 8;
            this.labelDescription.Text = "Description";
            // 
            // labelCurrentState
            // 
            this.labelCurrentState.AutoSize = true;
            this.labelCurrentState.Location = new System.Drawing.Point(12, 114);
            this.labelCurrentState.Name = "labelCurrentState";
            this.labelCurrentState.Size = new System.Drawing.Size(47, 12);
            this.labelCurrentState.TabIndex = 6;
            this.labelCurrentState.Text = "Website";
            // 
            // labelPublishTime
            // 
            this.labelPublishTime.AutoSize = true;
            this.labelPublishTime.Location = new System.Drawing.Point(144, 86);
            this.labelPublishTime.Name = "labelPublishTime";
            this.labelPublishTime.Size = new System.Drawing.Size(65, 12);
            this.labelPublishTime.TabIndex = 5;
            this.labelPublishTime.Text = "2017/05/01";
            // 
            // labelCurrentPublishTime
            // 
            this.labelCurrentPublishTime.AutoSize = true;
            this.labelCurrentPublishTime.Location = new System.Drawing.Point(12, 86);
            this.labelCurrentPublishTime.Name = "labelCurrentPublishTime";
            this.labelCurrentPublishTime.Size = new System.Drawing.Size(71, 12);
            this.labelCurrentPublishTime.TabIndex = 4;
            this.labelCurrentPublishTime.Text = "PublishTime";
            // 
            // labelSoftname
            // 
            this.labelSoftname.AutoSize = true;
            this.labelSoftname.Location = new System.Drawing.Point(144, 30);
            this.labelSoftname.Name = "labelSoftname";
            this.labelSoftname.Size = new System.Drawing.Size(77, 12);
            this.labelSoftname.TabIndex = 3;
            this.labelSoftname.Text = "LED-ECS 2017";
            // 
            // labelCurrentSoftname
            // 
            this.labelCurrentSoftname.AutoSize = true;
            this.labelCurrentSoftname.Location = new System.Drawing.Point(12, 30);
            this.labelCurrentSoftname.Name = "labelCurrentSoftname";
            this.labelCurrentSoftname.Size = new System.Drawing.Size(53, 12);
            this.labelCurrentSoftname.TabIndex = 2;
            this.labelCurrentSoftname.Text = "Softname";
            // 
            // labelVersion
            // 
            this.labelVersion.AutoSize = true;
            this.labelVersion.Location = new System.Drawing.Point(144, 58);
            this.labelVersion.Name = "labelVersion";
            this.labelVersion.Size = new System.Drawing.Size(29, 12);
            this.labelVersion.TabIndex = 1;
            this.labelVersion.Text = "V6.2";
            // 
            // labelCurrentVersion
            // 
            this.labelCurrentVersion.AutoSize = true;
            this.labelCurrentVersion.Location = new System.Drawing.Point(12, 58);
            this.labelCurrentVersion.Name = "labelCurrentVersion";
            this.labelCurrentVersion.Size = new System.Drawing.Size(89, 12);
            this.labelCurrentVersion.TabIndex = 0;
            this.labelCurrentVersion.Text = "CurrentVersion";
            // 
            // groupBoxComputer
            // 
            this.groupBoxComputer.Controls.Add(this.textBoxComputer);
            this.groupBoxComputer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBoxComputer.Location = new System.Drawing.Point(0, 275);
            this.groupBoxComputer.Name = "groupBoxComputer";
            this.groupBoxComputer.Size = new System.Drawing.Size(623, 268);
            this.groupBoxComputer.TabIndex = 3;
            this.groupBoxComputer.TabStop = false;
            this.groupBoxComputer.Text = "Computer";
            // 
            // textBoxComputer
            // 
            this.textBoxComputer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.textBoxComputer.Location = new System.Drawing.Point(3, 17);
            this.textBoxComputer.Multiline = true;
            this.textBoxComputer.Name = "textBoxComputer";
            this.textBoxComputer.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.textBoxComputer.Size = new System.Drawing.Size(617, 248);
            this.textBoxComputer.TabIndex = 10;
            // 
            // textBoxMyWebsite
            // 
            this.textBoxMyWebsite.Location = new System.Drawing.Point(146, 111);
            this.textBoxMyWebsite.Name = "textBoxMyWebsite";
            this.textBoxMyWebsite.ReadOnly = true;
            this.textBoxMyWebsite.Size = new System.Drawing.Size(156, 21);
            this.textBoxMyWebsite.TabIndex = 13;
            this.textBoxMyWebsite.Text = "MyWebsite";
            // 
            // FormAbout
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(623, 543);
            this.Controls.Add(this.groupBoxComputer);
            this.Controls.Add(this.groupBoxVeriosn);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormAbout";
            this.Text = "About";
            this.groupBoxVeriosn.ResumeLayout(false);
            this.groupBoxVeriosn.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxWechat)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxAndroid)).EndInit();
            this.groupBoxComputer.ResumeLayout(false);
            this.groupBoxComputer.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion
        private System.Windows.Forms.GroupBox groupBoxVeriosn;
        private System.Windows.Forms.TextBox textBoxDescription;
        private System.Windows.Forms.Label labelDescription;
        private System.Windows.Forms.Label labelCurrentState;
        private System.Windows.Forms.Label labelPublishTime;
        private System.Windows.Forms.Label labelCurrentPublishTime;
        private System.Windows.Forms.Label labelSoftname;
        private System.Windows.Forms.Label labelCurrentSoftname;
        private System.Windows.Forms.Label labelVersion;
        private System.Windows.Forms.Label labelCurrentVersion;
        private System.Windows.Forms.PictureBox pictureBoxWechat;
        private System.Windows.Forms.PictureBox pictureBoxAndroid;
        private System.Windows.Forms.GroupBox groupBoxComputer;
        private System.Windows.Forms.TextBox textBoxComputer;
        private System.Windows.Forms.TextBox textBoxMyWebsite;
    }
}
