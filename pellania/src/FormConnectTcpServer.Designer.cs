namespace pellania
{
    partial class FormConnectTcpServer
    {
        private System.ComponentModel.IContainer components = null;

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
            this.pictureBoxGif = new System.Windows.Forms.PictureBox();
            this.labelTips = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxGif)).BeginInit();
            this.SuspendLayout();
            // 
            // pictureBoxGif
            // 
            this.pictureBoxGif.Location = new System.Drawing.Point(116, 38);
            this.pictureBoxGif.Name = "pictureBoxGif";
            this.pictureBoxGif.Size = new System.Drawing.Size(64, 64);
            this.pictureBoxGif.TabIndex = 0;
            this.pictureBoxGif.TabStop = false;
            // 
            // labelTips
            // 
            this.labelTips.AutoSize = true;
            this.labelTips.Location = new System.Drawing.Point(46, 138);
            this.labelTips.Name = "labelTips";
            this.labelTips.Size = new System.Drawing.Size(89, 12);
            this.labelTips.TabIndex = 1;
            this.labelTips.Text = "WaitForConnect";
            // 
            // FormConnectTcpServer
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(298, 184);
            this.Controls.Add(this.labelTips);
            this.Controls.Add(this.pictureBoxGif);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormConnectTcpServer";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Connecting";
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxGif)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.PictureBox pictureBoxGif;
        private System.Windows.Forms.Label labelTips;
    }
}
