namespace pellania
{
    partial class FormGrid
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
            this.labelRows = new System.Windows.Forms.Label();
            this.numericUpDownRows = new System.Windows.Forms.NumericUpDown();
            this.labelColumns = new System.Windows.Forms.Label();
            this.numericUpDownColumns = new System.Windows.Forms.NumericUpDown();
            this.labelFont = new System.Windows.Forms.Label();
            this.comboBoxFont = new System.Windows.Forms.ComboBox();
            this.numericUpDownFontSize = new System.Windows.Forms.NumericUpDown();
            this.labelTextColor = new System.Windows.Forms.Label();
            this.colorButtonText = new ColorButton();
            this.labelLineColor = new System.Windows.Forms.Label();
            this.colorButtonLine = new ColorButton();
            this.dataGridView1 = new System.Windows.Forms.DataGridView();
            this.panelPreview = new System.Windows.Forms.Panel();
            this.pictureBoxPreview = new System.Windows.Forms.PictureBox();
            this.buttonOK = new System.Windows.Forms.Button();
            this.buttonCancel = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownRows)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownColumns)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownFontSize)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).BeginInit();
            this.panelPreview.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxPreview)).BeginInit();
            this.SuspendLayout();
            // 
            // labelRows
            // 
            this.labelRows.Location = new System.Drawing.Point(12, 15);
            this.labelRows.Name = "labelRows";
            this.labelRows.Size = new System.Drawing.Size(50, 16);
            this.labelRows.TabIndex = 0;
            this.labelRows.Text = "Rows";
            // 
            // numericUpDownRows
            // 
            this.numericUpDownRows.Location = new System.Drawing.Point(68, 12);
            this.numericUpDownRows.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this.numericUpDownRows.Name = "numericUpDownRows";
            this.numericUpDownRows.Size = new System.Drawing.Size(50, 21);
            this.numericUpDownRows.TabIndex = 1;
            this.numericUpDownRows.Value = new decimal(new int[] { 2, 0, 0, 0 });
            // 
            // labelColumns
            // 
            this.labelColumns.Location = new System.Drawing.Point(128, 15);
            this.labelColumns.Name = "labelColumns";
            this.labelColumns.Size = new System.Drawing.Size(56, 16);
            this.labelColumns.TabIndex = 2;
            this.labelColumns.Text = "Columns";
            // 
            // numericUpDownColumns
            // 
            this.numericUpDownColumns.Location = new System.Drawing.Point(190, 12);
            this.numericUpDownColumns.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this.numericUpDownColumns.Name = "numericUpDownColumns";
            this.numericUpDownColumns.Size = new System.Drawing.Size(50, 21);
            this.numericUpDownColumns.TabIndex = 3;
            this.numericUpDownColumns.Value = new decimal(new int[] { 2, 0, 0, 0 });
            // 
            // labelFont
            // 
            this.labelFont.Location = new System.Drawing.Point(250, 15);
            this.labelFont.Name = "labelFont";
            this.labelFont.Size = new System.Drawing.Size(40, 16);
            this.labelFont.TabIndex = 4;
            this.labelFont.Text = "Font";
            // 
            // comboBoxFont
            // 
            this.comboBoxFont.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxFont.FormattingEnabled = true;
            this.comboBoxFont.Location = new System.Drawing.Point(296, 12);
            this.comboBoxFont.Name = "comboBoxFont";
            this.comboBoxFont.Size = new System.Drawing.Size(130, 20);
            this.comboBoxFont.TabIndex = 5;
            // 
            // numericUpDownFontSize
            // 
            this.numericUpDownFontSize.Location = new System.Drawing.Point(432, 12);
            this.numericUpDownFontSize.Maximum = new decimal(new int[] { 200, 0, 0, 0 });
            this.numericUpDownFontSize.Minimum = new decimal(new int[] { 6, 0, 0, 0 });
            this.numericUpDownFontSize.Name = "numericUpDownFontSize";
            this.numericUpDownFontSize.Size = new System.Drawing.Size(50, 21);
            this.numericUpDownFontSize.TabIndex = 6;
            this.numericUpDownFontSize.Value = new decimal(new int[] { 12, 0, 0, 0 });
            // 
            // labelTextColor
            // 
            this.labelTextColor.Location = new System.Drawing.Point(12, 45);
            this.labelTextColor.Name = "labelTextColor";
            this.labelTextColor.Size = new System.Drawing.Size(70, 16);
            this.labelTextColor.TabIndex = 7;
            this.labelTextColor.Text = "TextColor";
            // 
            // colorButtonText
            // 
            this.colorButtonText.Automatic = "Automatic";
            this.colorButtonText.Color = System.Drawing.Color.Transparent;
            this.colorButtonText.Location = new System.Drawing.Point(88, 41);
            this.colorButtonText.MoreColors = "";
            this.colorButtonText.Name = "colorButtonText";
            this.colorButtonText.Size = new System.Drawing.Size(40, 23);
            this.colorButtonText.TabIndex = 8;
            this.colorButtonText.Text = "TextColor";
            this.colorButtonText.UseVisualStyleBackColor = true;
            // 
            // labelLineColor
            // 
            this.labelLineColor.Location = new System.Drawing.Point(146, 45);
            this.labelLineColor.Name = "labelLineColor";
            this.labelLineColor.Size = new System.Drawing.Size(70, 16);
            this.labelLineColor.TabIndex = 9;
            this.labelLineColor.Text = "LineColor";
            // 
            // colorButtonLine
            // 
            this.colorButtonLine.Automatic = "Automatic";
            this.colorButtonLine.Color = System.Drawing.Color.Transparent;
            this.colorButtonLine.Location = new System.Drawing.Point(222, 41);
            this.colorButtonLine.MoreColors = "";
            this.colorButtonLine.Name = "colorButtonLine";
            this.colorButtonLine.Size = new System.Drawing.Size(40, 23);
            this.colorButtonLine.TabIndex = 10;
            this.colorButtonLine.Text = "LineColor";
            this.colorButtonLine.UseVisualStyleBackColor = true;
            // 
            // dataGridView1
            // 
            this.dataGridView1.AllowUserToAddRows = false;
            this.dataGridView1.AllowUserToDeleteRows = false;
            this.dataGridView1.AllowUserToResizeRows = false;
            this.dataGridView1.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridView1.Location = new System.Drawing.Point(12, 72);
            this.dataGridView1.Name = "dataGridView1";
            this.dataGridView1.RowHeadersWidth = 40;
            this.dataGridView1.RowTemplate.Height = 23;
            this.dataGridView1.Size = new System.Drawing.Size(470, 180);
            this.dataGridView1.TabIndex = 11;
            // 
            // panelPreview
            // 
            this.panelPreview.AutoScroll = true;
            this.panelPreview.BackColor = System.Drawing.Color.Black;
            this.panelPreview.Controls.Add(this.pictureBoxPreview);
            this.panelPreview.Location = new System.Drawing.Point(12, 260);
            this.panelPreview.Name = "panelPreview";
            this.panelPreview.Size = new System.Drawing.Size(470, 120);
            this.panelPreview.TabIndex = 12;
            // 
            // pictureBoxPreview
            // 
            this.pictureBoxPreview.Location = new System.Drawing.Point(0, 0);
            this.pictureBoxPreview.Name = "pictureBoxPreview";
            this.pictureBoxPreview.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.pictureBoxPreview.TabIndex = 0;
            this.pictureBoxPreview.TabStop = false;
            // 
            // buttonOK
            // 
            this.buttonOK.Location = new System.Drawing.Point(326, 390);
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.Size = new System.Drawing.Size(75, 23);
            this.buttonOK.TabIndex = 13;
            this.buttonOK.Text = "OK";
            this.buttonOK.UseVisualStyleBackColor = true;
            // 
            // buttonCancel
            // 
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCancel.Location = new System.Drawing.Point(407, 390);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(75, 23);
            this.buttonCancel.TabIndex = 14;
            this.buttonCancel.Text = "Cancel";
            this.buttonCancel.UseVisualStyleBackColor = true;
            // 
            // FormGrid
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.buttonCancel;
            this.ClientSize = new System.Drawing.Size(494, 425);
            this.Controls.Add(this.buttonCancel);
            this.Controls.Add(this.buttonOK);
            this.Controls.Add(this.panelPreview);
            this.Controls.Add(this.dataGridView1);
            this.Controls.Add(this.colorButtonLine);
            this.Controls.Add(this.labelLineColor);
            this.Controls.Add(this.colorButtonText);
            this.Controls.Add(this.labelTextColor);
            this.Controls.Add(this.numericUpDownFontSize);
            this.Controls.Add(this.comboBoxFont);
            this.Controls.Add(this.labelFont);
            this.Controls.Add(this.numericUpDownColumns);
            this.Controls.Add(this.labelColumns);
            this.Controls.Add(this.numericUpDownRows);
            this.Controls.Add(this.labelRows);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormGrid";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Grid";
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownRows)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownColumns)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownFontSize)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).EndInit();
            this.panelPreview.ResumeLayout(false);
            this.panelPreview.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxPreview)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.Label labelRows;
        private System.Windows.Forms.NumericUpDown numericUpDownRows;
        private System.Windows.Forms.Label labelColumns;
        private System.Windows.Forms.NumericUpDown numericUpDownColumns;
        private System.Windows.Forms.Label labelFont;
        private System.Windows.Forms.ComboBox comboBoxFont;
        private System.Windows.Forms.NumericUpDown numericUpDownFontSize;
        private System.Windows.Forms.Label labelTextColor;
        private ColorButton colorButtonText;
        private System.Windows.Forms.Label labelLineColor;
        private ColorButton colorButtonLine;
        private System.Windows.Forms.DataGridView dataGridView1;
        private System.Windows.Forms.Panel panelPreview;
        private System.Windows.Forms.PictureBox pictureBoxPreview;
        private System.Windows.Forms.Button buttonOK;
        private System.Windows.Forms.Button buttonCancel;
    }
}
