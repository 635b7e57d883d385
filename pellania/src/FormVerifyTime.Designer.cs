namespace pellania
{
    partial class FormVerifyTime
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
            this.dataGridView1 = new System.Windows.Forms.DataGridView();
            this.Column1 = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.Column2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column3 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column4 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column5 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.checkBoxXSelectall = new System.Windows.Forms.CheckBox();
            this.buttonXSend = new System.Windows.Forms.Button();
            this.checkBoxSystemTime = new System.Windows.Forms.CheckBox();
            this.dateTimePicker1 = new System.Windows.Forms.DateTimePicker();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).BeginInit();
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
            this.dataGridView1.Location = new System.Drawing.Point(12, 12);
            this.dataGridView1.Name = "dataGridView1";
            this.dataGridView1.RowHeadersVisible = false;
            this.dataGridView1.RowTemplate.Height = 23;
            this.dataGridView1.Size = new System.Drawing.Size(560, 200);
            this.dataGridView1.TabIndex = 0;
            // 
            // Column1
            // 
            this.Column1.HeaderText = "check";
            this.Column1.Name = "Column1";
            this.Column1.Width = 50;
            // 
            // Column2
            // 
            this.Column2.HeaderText = "name";
            this.Column2.Name = "Column2";
            this.Column2.ReadOnly = true;
            // 
            // Column3
            // 
            this.Column3.HeaderText = "size";
            this.Column3.Name = "Column3";
            this.Column3.ReadOnly = true;
            // 
            // Column4
            // 
            this.Column4.HeaderText = "communication";
            this.Column4.Name = "Column4";
            this.Column4.ReadOnly = true;
            // 
            // Column5
            // 
            this.Column5.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.Column5.HeaderText = "result";
            this.Column5.Name = "Column5";
            this.Column5.ReadOnly = true;
            // 
            // checkBoxXSelectall
            // 
            this.checkBoxXSelectall.AutoSize = true;
            this.checkBoxXSelectall.Location = new System.Drawing.Point(12, 224);
            this.checkBoxXSelectall.Name = "checkBoxXSelectall";
            this.checkBoxXSelectall.Size = new System.Drawing.Size(78, 16);
            this.checkBoxXSelectall.TabIndex = 1;
            this.checkBoxXSelectall.Tag = "100, 23";
            this.checkBoxXSelectall.Text = "SelectAll";
            this.checkBoxXSelectall.UseVisualStyleBackColor = true;
            // 
            // buttonXSend
            // 
            this.buttonXSend.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.buttonXSend.Location = new System.Drawing.Point(472, 220);
            this.buttonXSend.Name = "buttonXSend";
            this.buttonXSend.Size = new System.Drawing.Size(100, 25);
            this.buttonXSend.TabIndex = 2;
            this.buttonXSend.Text = "VerifyTime";
            this.buttonXSend.UseVisualStyleBackColor = true;
            // 
            // checkBoxSystemTime
            // 
            this.checkBoxSystemTime.AutoSize = true;
            this.checkBoxSystemTime.Location = new System.Drawing.Point(120, 224);
            this.checkBoxSystemTime.Name = "checkBoxSystemTime";
            this.checkBoxSystemTime.Size = new System.Drawing.Size(90, 16);
            this.checkBoxSystemTime.TabIndex = 3;
            this.checkBoxSystemTime.Text = "SystemTime";
            this.checkBoxSystemTime.UseVisualStyleBackColor = true;
            // 
            // dateTimePicker1
            // 
            this.dateTimePicker1.CustomFormat = "yyyy-MM-dd HH:mm:ss";
            this.dateTimePicker1.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dateTimePicker1.Location = new System.Drawing.Point(240, 221);
            this.dateTimePicker1.Name = "dateTimePicker1";
            this.dateTimePicker1.ShowUpDown = true;
            this.dateTimePicker1.Size = new System.Drawing.Size(160, 21);
            this.dateTimePicker1.TabIndex = 4;
            // 
            // FormVerifyTime
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(584, 256);
            this.Controls.Add(this.dateTimePicker1);
            this.Controls.Add(this.checkBoxSystemTime);
            this.Controls.Add(this.buttonXSend);
            this.Controls.Add(this.checkBoxXSelectall);
            this.Controls.Add(this.dataGridView1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormVerifyTime";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "VerifyTime";
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.DataGridView dataGridView1;
        private System.Windows.Forms.CheckBox checkBoxXSelectall;
        private System.Windows.Forms.Button buttonXSend;
        private System.Windows.Forms.CheckBox checkBoxSystemTime;
        private System.Windows.Forms.DateTimePicker dateTimePicker1;
        private System.Windows.Forms.DataGridViewCheckBoxColumn Column1;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column2;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column3;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column4;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column5;
    }
}
