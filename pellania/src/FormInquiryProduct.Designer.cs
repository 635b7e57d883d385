namespace pellania
{
    partial class FormInquiryProduct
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

        private void InitializeComponent()
        {
            this.labelAgentNo = new System.Windows.Forms.Label();
            this.textBoxAgentNo = new System.Windows.Forms.TextBox();
            this.labelCardNo = new System.Windows.Forms.Label();
            this.textBoxCardNo = new System.Windows.Forms.TextBox();
            this.labelVersion = new System.Windows.Forms.Label();
            this.textBoxVersion = new System.Windows.Forms.TextBox();
            this.labelSerialNo = new System.Windows.Forms.Label();
            this.textBoxSerialNo = new System.Windows.Forms.TextBox();
            this.buttonRead = new System.Windows.Forms.Button();
            this.labelResult = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // labelAgentNo
            // 
            this.labelAgentNo.AutoSize = true;
            this.labelAgentNo.Location = new System.Drawing.Point(20, 23);
            this.labelAgentNo.Name = "labelAgentNo";
            this.labelAgentNo.TabIndex = 0;
            this.labelAgentNo.Text = "AgentNo";
            // 
            // textBoxAgentNo
            // 
            this.textBoxAgentNo.Location = new System.Drawing.Point(110, 20);
            this.textBoxAgentNo.Name = "textBoxAgentNo";
            this.textBoxAgentNo.ReadOnly = true;
            this.textBoxAgentNo.Size = new System.Drawing.Size(220, 21);
            this.textBoxAgentNo.TabIndex = 1;
            // 
            // labelCardNo
            // 
            this.labelCardNo.AutoSize = true;
            this.labelCardNo.Location = new System.Drawing.Point(20, 53);
            this.labelCardNo.Name = "labelCardNo";
            this.labelCardNo.TabIndex = 2;
            this.labelCardNo.Text = "CardNo";
            // 
            // textBoxCardNo
            // 
            this.textBoxCardNo.Location = new System.Drawing.Point(110, 50);
            this.textBoxCardNo.Name = "textBoxCardNo";
            this.textBoxCardNo.ReadOnly = true;
            this.textBoxCardNo.Size = new System.Drawing.Size(220, 21);
            this.textBoxCardNo.TabIndex = 3;
            // 
            // labelVersion
            // 
            this.labelVersion.AutoSize = true;
            this.labelVersion.Location = new System.Drawing.Point(20, 83);
            this.labelVersion.Name = "labelVersion";
            this.labelVersion.TabIndex = 4;
            this.labelVersion.Text = "Version";
            // 
            // textBoxVersion
            // 
            this.textBoxVersion.Location = new System.Drawing.Point(110, 80);
            this.textBoxVersion.Name = "textBoxVersion";
            this.textBoxVersion.ReadOnly = true;
            this.textBoxVersion.Size = new System.Drawing.Size(220, 21);
            this.textBoxVersion.TabIndex = 5;
            // 
            // labelSerialNo
            // 
            this.labelSerialNo.AutoSize = true;
            this.labelSerialNo.Location = new System.Drawing.Point(20, 113);
            this.labelSerialNo.Name = "labelSerialNo";
            this.labelSerialNo.TabIndex = 6;
            this.labelSerialNo.Text = "SerialNo";
            // 
            // textBoxSerialNo
            // 
            this.textBoxSerialNo.Location = new System.Drawing.Point(110, 110);
            this.textBoxSerialNo.Name = "textBoxSerialNo";
            this.textBoxSerialNo.ReadOnly = true;
            this.textBoxSerialNo.Size = new System.Drawing.Size(220, 21);
            this.textBoxSerialNo.TabIndex = 7;
            // 
            // buttonRead
            // 
            this.buttonRead.Location = new System.Drawing.Point(240, 144);
            this.buttonRead.Name = "buttonRead";
            this.buttonRead.Size = new System.Drawing.Size(90, 25);
            this.buttonRead.TabIndex = 8;
            this.buttonRead.Text = "Read";
            this.buttonRead.UseVisualStyleBackColor = true;
            // 
            // labelResult
            // 
            this.labelResult.Location = new System.Drawing.Point(20, 180);
            this.labelResult.Name = "labelResult";
            this.labelResult.Size = new System.Drawing.Size(310, 16);
            this.labelResult.TabIndex = 9;
            this.labelResult.Text = "";
            // 
            // FormInquiryProduct
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(350, 206);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormInquiryProduct";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "InquiryProduct";
            this.Controls.Add(this.labelResult);
            this.Controls.Add(this.buttonRead);
            this.Controls.Add(this.textBoxSerialNo);
            this.Controls.Add(this.labelSerialNo);
            this.Controls.Add(this.textBoxVersion);
            this.Controls.Add(this.labelVersion);
            this.Controls.Add(this.textBoxCardNo);
            this.Controls.Add(this.labelCardNo);
            this.Controls.Add(this.textBoxAgentNo);
            this.Controls.Add(this.labelAgentNo);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label labelAgentNo;
        private System.Windows.Forms.TextBox textBoxAgentNo;
        private System.Windows.Forms.Label labelCardNo;
        private System.Windows.Forms.TextBox textBoxCardNo;
        private System.Windows.Forms.Label labelVersion;
        private System.Windows.Forms.TextBox textBoxVersion;
        private System.Windows.Forms.Label labelSerialNo;
        private System.Windows.Forms.TextBox textBoxSerialNo;
        private System.Windows.Forms.Button buttonRead;
        private System.Windows.Forms.Label labelResult;
    }
}
