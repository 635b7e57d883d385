namespace pellania
{
    partial class FormGifCellEditor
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
            this.components = new System.ComponentModel.Container();
            this.labelCellType = new System.Windows.Forms.Label();
            this.comboBoxCellType = new System.Windows.Forms.ComboBox();
            this.labelCount = new System.Windows.Forms.Label();
            this.numericUpDownCount = new System.Windows.Forms.NumericUpDown();
            this.labelEffect = new System.Windows.Forms.Label();
            this.comboBoxEffect = new System.Windows.Forms.ComboBox();
            this.labelColor = new System.Windows.Forms.Label();
            this.colorComboBox1 = new pellania.ColorComboBox(this.components);
            this.buttonAdd = new System.Windows.Forms.Button();
            this.buttonDel = new System.Windows.Forms.Button();
            this.listBoxColors = new System.Windows.Forms.ListBox();
            this.pictureBoxPreview = new System.Windows.Forms.PictureBox();
            this.buttonOK = new System.Windows.Forms.Button();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.timerPreview = new System.Windows.Forms.Timer(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownCount)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxPreview)).BeginInit();
            this.SuspendLayout();
            // 
            // labelCellType
            // 
            this.labelCellType.Location = new System.Drawing.Point(12, 15);
            this.labelCellType.Name = "labelCellType";
            this.labelCellType.Size = new System.Drawing.Size(80, 16);
            this.labelCellType.TabIndex = 0;
            this.labelCellType.Text = "CellType";
            // 
            // comboBoxCellType
            // 
            this.comboBoxCellType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxCellType.FormattingEnabled = true;
            this.comboBoxCellType.Location = new System.Drawing.Point(98, 12);
            this.comboBoxCellType.Name = "comboBoxCellType";
            this.comboBoxCellType.Size = new System.Drawing.Size(120, 20);
            this.comboBoxCellType.TabIndex = 1;
            // 
            // labelCount
            // 
            this.labelCount.Location = new System.Drawing.Point(12, 45);
            this.labelCount.Name = "labelCount";
            this.labelCount.Size = new System.Drawing.Size(80, 16);
            this.labelCount.TabIndex = 2;
            this.labelCount.Text = "CellCount";
            // 
            // numericUpDownCount
            // 
            this.numericUpDownCount.Location = new System.Drawing.Point(98, 42);
            this.numericUpDownCount.Maximum = new decimal(new int[] { 64, 0, 0, 0 });
            this.numericUpDownCount.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this.numericUpDownCount.Name = "numericUpDownCount";
            this.numericUpDownCount.Size = new System.Drawing.Size(120, 21);
            this.numericUpDownCount.TabIndex = 3;
            this.numericUpDownCount.Value = new decimal(new int[] { 4, 0, 0, 0 });
            // 
            // labelEffect
            // 
            this.labelEffect.Location = new System.Drawing.Point(12, 75);
            this.labelEffect.Name = "labelEffect";
            this.labelEffect.Size = new System.Drawing.Size(80, 16);
            this.labelEffect.TabIndex = 4;
            this.labelEffect.Text = "Effect";
            // 
            // comboBoxEffect
            // 
            this.comboBoxEffect.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxEffect.FormattingEnabled = true;
            this.comboBoxEffect.Location = new System.Drawing.Point(98, 72);
            this.comboBoxEffect.Name = "comboBoxEffect";
            this.comboBoxEffect.Size = new System.Drawing.Size(120, 20);
            this.comboBoxEffect.TabIndex = 5;
            // 
            // labelColor
            // 
            this.labelColor.Location = new System.Drawing.Point(12, 105);
            this.labelColor.Name = "labelColor";
            this.labelColor.Size = new System.Drawing.Size(80, 16);
            this.labelColor.TabIndex = 6;
            this.labelColor.Text = "CellColor";
            // 
            // colorComboBox1
            // 
            this.colorComboBox1.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.colorComboBox1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.colorComboBox1.FormattingEnabled = true;
            this.colorComboBox1.Location = new System.Drawing.Point(98, 102);
            this.colorComboBox1.Name = "colorComboBox1";
            this.colorComboBox1.Size = new System.Drawing.Size(60, 22);
            this.colorComboBox1.TabIndex = 7;
            // 
            // buttonAdd
            // 
            this.buttonAdd.Location = new System.Drawing.Point(164, 101);
            this.buttonAdd.Name = "buttonAdd";
            this.buttonAdd.Size = new System.Drawing.Size(54, 23);
            this.buttonAdd.TabIndex = 8;
            this.buttonAdd.Text = "Add";
            this.buttonAdd.UseVisualStyleBackColor = true;
            // 
            // buttonDel
            // 
            this.buttonDel.Location = new System.Drawing.Point(164, 130);
            this.buttonDel.Name = "buttonDel";
            this.buttonDel.Size = new System.Drawing.Size(54, 23);
            this.buttonDel.TabIndex = 10;
            this.buttonDel.Text = "Delete";
            this.buttonDel.UseVisualStyleBackColor = true;
            // 
            // listBoxColors
            // 
            this.listBoxColors.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.listBoxColors.FormattingEnabled = true;
            this.listBoxColors.ItemHeight = 16;
            this.listBoxColors.Location = new System.Drawing.Point(98, 130);
            this.listBoxColors.Name = "listBoxColors";
            this.listBoxColors.Size = new System.Drawing.Size(60, 84);
            this.listBoxColors.TabIndex = 9;
            this.listBoxColors.DrawItem += new System.Windows.Forms.DrawItemEventHandler(this.listBoxColors_DrawItem);
            // 
            // pictureBoxPreview
            // 
            this.pictureBoxPreview.BackColor = System.Drawing.Color.Black;
            this.pictureBoxPreview.Location = new System.Drawing.Point(236, 12);
            this.pictureBoxPreview.Name = "pictureBoxPreview";
            this.pictureBoxPreview.Size = new System.Drawing.Size(192, 64);
            this.pictureBoxPreview.TabIndex = 11;
            this.pictureBoxPreview.TabStop = false;
            // 
            // buttonOK
            // 
            this.buttonOK.Location = new System.Drawing.Point(272, 191);
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.Size = new System.Drawing.Size(75, 23);
            this.buttonOK.TabIndex = 12;
            this.buttonOK.Text = "OK";
            this.buttonOK.UseVisualStyleBackColor = true;
            // 
            // buttonCancel
            // 
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCancel.Location = new System.Drawing.Point(353, 191);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(75, 23);
            this.buttonCancel.TabIndex = 13;
            this.buttonCancel.Text = "Cancel";
            this.buttonCancel.UseVisualStyleBackColor = true;
            // 
            // timerPreview
            // 
            this.timerPreview.Interval = 100;
            // 
            // FormGifCellEditor
            // 
            this.AcceptButton = this.buttonOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.buttonCancel;
            this.ClientSize = new System.Drawing.Size(440, 226);
            this.Controls.Add(this.buttonCancel);
            this.Controls.Add(this.buttonOK);
            this.Controls.Add(this.pictureBoxPreview);
            this.Controls.Add(this.listBoxColors);
            this.Controls.Add(this.buttonDel);
            this.Controls.Add(this.buttonAdd);
            this.Controls.Add(this.colorComboBox1);
            this.Controls.Add(this.labelColor);
            this.Controls.Add(this.comboBoxEffect);
            this.Controls.Add(this.labelEffect);
            this.Controls.Add(this.numericUpDownCount);
            this.Controls.Add(this.labelCount);
            this.Controls.Add(this.comboBoxCellType);
            this.Controls.Add(this.labelCellType);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormGifCellEditor";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "GifCellEditor";
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownCount)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxPreview)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.Label labelCellType;
        private System.Windows.Forms.ComboBox comboBoxCellType;
        private System.Windows.Forms.Label labelCount;
        private System.Windows.Forms.NumericUpDown numericUpDownCount;
        private System.Windows.Forms.Label labelEffect;
        private System.Windows.Forms.ComboBox comboBoxEffect;
        private System.Windows.Forms.Label labelColor;
        private ColorComboBox colorComboBox1;
        private System.Windows.Forms.Button buttonAdd;
        private System.Windows.Forms.Button buttonDel;
        private System.Windows.Forms.ListBox listBoxColors;
        private System.Windows.Forms.PictureBox pictureBoxPreview;
        private System.Windows.Forms.Button buttonOK;
        private System.Windows.Forms.Button buttonCancel;
        private System.Windows.Forms.Timer timerPreview;
    }
}
