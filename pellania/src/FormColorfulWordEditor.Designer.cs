namespace pellania
{
    partial class FormColorfulWordEditor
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
            this.labelContent = new System.Windows.Forms.Label();
            this.textBoxContent = new System.Windows.Forms.TextBox();
            this.labelFont = new System.Windows.Forms.Label();
            this.comboBoxFont = new System.Windows.Forms.ComboBox();
            this.numericUpDownFontSize = new System.Windows.Forms.NumericUpDown();
            this.labelColors = new System.Windows.Forms.Label();
            this.colorButton1 = new ColorButton();
            this.buttonAdd = new System.Windows.Forms.Button();
            this.buttonDel = new System.Windows.Forms.Button();
            this.listBoxColors = new System.Windows.Forms.ListBox();
            this.labelAngle = new System.Windows.Forms.Label();
            this.numericUpDownAngle = new System.Windows.Forms.NumericUpDown();
            this.checkBoxRectBlend = new System.Windows.Forms.CheckBox();
            this.labelLineSpace = new System.Windows.Forms.Label();
            this.numericUpDownLineSpace = new System.Windows.Forms.NumericUpDown();
            this.groupBoxEffect = new System.Windows.Forms.GroupBox();
            this.labelEffect = new System.Windows.Forms.Label();
            this.comboBoxEffect = new System.Windows.Forms.ComboBox();
            this.labelClearType = new System.Windows.Forms.Label();
            this.comboBoxClearType = new System.Windows.Forms.ComboBox();
            this.labelSpeed = new System.Windows.Forms.Label();
            this.comboBoxSpeed = new System.Windows.Forms.ComboBox();
            this.labelStay = new System.Windows.Forms.Label();
            this.comboBoxStay = new System.Windows.Forms.ComboBox();
            this.pictureBoxPreview = new System.Windows.Forms.PictureBox();
            this.buttonOK = new System.Windows.Forms.Button();
            this.buttonCancel = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownFontSize)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownAngle)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownLineSpace)).BeginInit();
            this.groupBoxEffect.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxPreview)).BeginInit();
            this.SuspendLayout();
            // 
            // labelContent
            // 
            this.labelContent.Location = new System.Drawing.Point(12, 12);
            this.labelContent.Name = "labelContent";
            this.labelContent.Size = new System.Drawing.Size(80, 16);
            this.labelContent.TabIndex = 0;
            this.labelContent.Text = "Content";
            // 
            // textBoxContent
            // 
            this.textBoxContent.AcceptsReturn = true;
            this.textBoxContent.Location = new System.Drawing.Point(12, 31);
            this.textBoxContent.Multiline = true;
            this.textBoxContent.Name = "textBoxContent";
            this.textBoxContent.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.textBoxContent.Size = new System.Drawing.Size(300, 60);
            this.textBoxContent.TabIndex = 1;
            // 
            // labelFont
            // 
            this.labelFont.Location = new System.Drawing.Point(12, 103);
            this.labelFont.Name = "labelFont";
            this.labelFont.Size = new System.Drawing.Size(80, 16);
            this.labelFont.TabIndex = 2;
            this.labelFont.Text = "Font";
            // 
            // comboBoxFont
            // 
            this.comboBoxFont.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxFont.FormattingEnabled = true;
            this.comboBoxFont.Location = new System.Drawing.Point(98, 100);
            this.comboBoxFont.Name = "comboBoxFont";
            this.comboBoxFont.Size = new System.Drawing.Size(150, 20);
            this.comboBoxFont.TabIndex = 3;
            // 
            // numericUpDownFontSize
            // 
            this.numericUpDownFontSize.Location = new System.Drawing.Point(254, 100);
            this.numericUpDownFontSize.Maximum = new decimal(new int[] { 200, 0, 0, 0 });
            this.numericUpDownFontSize.Minimum = new decimal(new int[] { 6, 0, 0, 0 });
            this.numericUpDownFontSize.Name = "numericUpDownFontSize";
            this.numericUpDownFontSize.Size = new System.Drawing.Size(58, 21);
            this.numericUpDownFontSize.TabIndex = 4;
            this.numericUpDownFontSize.Value = new decimal(new int[] { 13, 0, 0, 0 });
            // 
            // labelColors
            // 
            this.labelColors.Location = new System.Drawing.Point(12, 133);
            this.labelColors.Name = "labelColors";
            this.labelColors.Size = new System.Drawing.Size(80, 16);
            this.labelColors.TabIndex = 5;
            this.labelColors.Text = "GradientColor";
            // 
            // colorButton1
            // 
            this.colorButton1.Automatic = "Automatic";
            this.colorButton1.Color = System.Drawing.Color.Transparent;
            this.colorButton1.Location = new System.Drawing.Point(98, 130);
            this.colorButton1.MoreColors = "";
            this.colorButton1.Name = "colorButton1";
            this.colorButton1.Size = new System.Drawing.Size(40, 23);
            this.colorButton1.TabIndex = 6;
            this.colorButton1.Text = "GradientColor";
            this.colorButton1.UseVisualStyleBackColor = true;
            // 
            // buttonAdd
            // 
            this.buttonAdd.Location = new System.Drawing.Point(144, 130);
            this.buttonAdd.Name = "buttonAdd";
            this.buttonAdd.Size = new System.Drawing.Size(60, 23);
            this.buttonAdd.TabIndex = 7;
            this.buttonAdd.Text = "Add";
            this.buttonAdd.UseVisualStyleBackColor = true;
            // 
            // buttonDel
            // 
            this.buttonDel.Location = new System.Drawing.Point(144, 159);
            this.buttonDel.Name = "buttonDel";
            this.buttonDel.Size = new System.Drawing.Size(60, 23);
            this.buttonDel.TabIndex = 9;
            this.buttonDel.Text = "Delete";
            this.buttonDel.UseVisualStyleBackColor = true;
            // 
            // listBoxColors
            // 
            this.listBoxColors.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.listBoxColors.FormattingEnabled = true;
            this.listBoxColors.ItemHeight = 16;
            this.listBoxColors.Location = new System.Drawing.Point(98, 159);
            this.listBoxColors.Name = "listBoxColors";
            this.listBoxColors.Size = new System.Drawing.Size(40, 84);
            this.listBoxColors.TabIndex = 8;
            this.listBoxColors.DrawItem += new System.Windows.Forms.DrawItemEventHandler(this.listBoxColors_DrawItem);
            // 
            // labelAngle
            // 
            this.labelAngle.Location = new System.Drawing.Point(212, 135);
            this.labelAngle.Name = "labelAngle";
            this.labelAngle.Size = new System.Drawing.Size(44, 16);
            this.labelAngle.TabIndex = 10;
            this.labelAngle.Text = "Angle";
            // 
            // numericUpDownAngle
            // 
            this.numericUpDownAngle.Location = new System.Drawing.Point(262, 131);
            this.numericUpDownAngle.Maximum = new decimal(new int[] { 360, 0, 0, 0 });
            this.numericUpDownAngle.Name = "numericUpDownAngle";
            this.numericUpDownAngle.Size = new System.Drawing.Size(50, 21);
            this.numericUpDownAngle.TabIndex = 11;
            this.numericUpDownAngle.Value = new decimal(new int[] { 45, 0, 0, 0 });
            // 
            // checkBoxRectBlend
            // 
            this.checkBoxRectBlend.AutoSize = true;
            this.checkBoxRectBlend.Location = new System.Drawing.Point(214, 163);
            this.checkBoxRectBlend.Name = "checkBoxRectBlend";
            this.checkBoxRectBlend.Size = new System.Drawing.Size(78, 16);
            this.checkBoxRectBlend.TabIndex = 12;
            this.checkBoxRectBlend.Text = "RectBlend";
            this.checkBoxRectBlend.UseVisualStyleBackColor = true;
            // 
            // labelLineSpace
            // 
            this.labelLineSpace.Location = new System.Drawing.Point(212, 193);
            this.labelLineSpace.Name = "labelLineSpace";
            this.labelLineSpace.Size = new System.Drawing.Size(60, 16);
            this.labelLineSpace.TabIndex = 13;
            this.labelLineSpace.Text = "LineSpace";
            // 
            // numericUpDownLineSpace
            // 
            this.numericUpDownLineSpace.Location = new System.Drawing.Point(262, 211);
            this.numericUpDownLineSpace.Maximum = new decimal(new int[] { 100, 0, 0, 0 });
            this.numericUpDownLineSpace.Name = "numericUpDownLineSpace";
            this.numericUpDownLineSpace.Size = new System.Drawing.Size(50, 21);
            this.numericUpDownLineSpace.TabIndex = 14;
            this.numericUpDownLineSpace.Value = new decimal(new int[] { 1, 0, 0, 0 });
            // 
            // groupBoxEffect
            // 
            this.groupBoxEffect.Controls.Add(this.labelEffect);
            this.groupBoxEffect.Controls.Add(this.comboBoxEffect);
            this.groupBoxEffect.Controls.Add(this.labelClearType);
            this.groupBoxEffect.Controls.Add(this.comboBoxClearType);
            this.groupBoxEffect.Controls.Add(this.labelSpeed);
            this.groupBoxEffect.Controls.Add(this.comboBoxSpeed);
            this.groupBoxEffect.Controls.Add(this.labelStay);
            this.groupBoxEffect.Controls.Add(this.comboBoxStay);
            this.groupBoxEffect.Location = new System.Drawing.Point(326, 12);
            this.groupBoxEffect.Name = "groupBoxEffect";
            this.groupBoxEffect.Size = new System.Drawing.Size(200, 231);
            this.groupBoxEffect.TabIndex = 15;
            this.groupBoxEffect.TabStop = false;
            this.groupBoxEffect.Text = "Effect";
            // 
            // labelEffect
            // 
            this.labelEffect.Location = new System.Drawing.Point(10, 22);
            this.labelEffect.Name = "labelEffect";
            this.labelEffect.Size = new System.Drawing.Size(170, 16);
            this.labelEffect.TabIndex = 0;
            this.labelEffect.Text = "Effect";
            // 
            // comboBoxEffect
            // 
            this.comboBoxEffect.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxEffect.FormattingEnabled = true;
            this.comboBoxEffect.Location = new System.Drawing.Point(10, 40);
            this.comboBoxEffect.Name = "comboBoxEffect";
            this.comboBoxEffect.Size = new System.Drawing.Size(180, 20);
            this.comboBoxEffect.TabIndex = 1;
            // 
            // labelClearType
            // 
            this.labelClearType.Location = new System.Drawing.Point(10, 72);
            this.labelClearType.Name = "labelClearType";
            this.labelClearType.Size = new System.Drawing.Size(170, 16);
            this.labelClearType.TabIndex = 2;
            this.labelClearType.Text = "ClearType";
            // 
            // comboBoxClearType
            // 
            this.comboBoxClearType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxClearType.FormattingEnabled = true;
            this.comboBoxClearType.Location = new System.Drawing.Point(10, 90);
            this.comboBoxClearType.Name = "comboBoxClearType";
            this.comboBoxClearType.Size = new System.Drawing.Size(180, 20);
            this.comboBoxClearType.TabIndex = 3;
            // 
            // labelSpeed
            // 
            this.labelSpeed.Location = new System.Drawing.Point(10, 122);
            this.labelSpeed.Name = "labelSpeed";
            this.labelSpeed.Size = new System.Drawing.Size(170, 16);
            this.labelSpeed.TabIndex = 4;
            this.labelSpeed.Text = "Speed";
            // 
            // comboBoxSpeed
            // 
            this.comboBoxSpeed.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxSpeed.FormattingEnabled = true;
            this.comboBoxSpeed.Location = new System.Drawing.Point(10, 140);
            this.comboBoxSpeed.Name = "comboBoxSpeed";
            this.comboBoxSpeed.Size = new System.Drawing.Size(180, 20);
            this.comboBoxSpeed.TabIndex = 5;
            // 
            // labelStay
            // 
            this.labelStay.Location = new System.Drawing.Point(10, 172);
            this.labelStay.Name = "labelStay";
            this.labelStay.Size = new System.Drawing.Size(170, 16);
            this.labelStay.TabIndex = 6;
            this.labelStay.Text = "Stay";
            // 
            // comboBoxStay
            // 
            this.comboBoxStay.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxStay.FormattingEnabled = true;
            this.comboBoxStay.Location = new System.Drawing.Point(10, 190);
            this.comboBoxStay.Name = "comboBoxStay";
            this.comboBoxStay.Size = new System.Drawing.Size(180, 20);
            this.comboBoxStay.TabIndex = 7;
            // 
            // pictureBoxPreview
            // 
            this.pictureBoxPreview.BackColor = System.Drawing.Color.Black;
            this.pictureBoxPreview.Location = new System.Drawing.Point(12, 252);
            this.pictureBoxPreview.Name = "pictureBoxPreview";
            this.pictureBoxPreview.Size = new System.Drawing.Size(514, 80);
            this.pictureBoxPreview.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pictureBoxPreview.TabIndex = 16;
            this.pictureBoxPreview.TabStop = false;
            // 
            // buttonOK
            // 
            this.buttonOK.Location = new System.Drawing.Point(370, 342);
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.Size = new System.Drawing.Size(75, 23);
            this.buttonOK.TabIndex = 17;
            this.buttonOK.Text = "OK";
            this.buttonOK.UseVisualStyleBackColor = true;
            // 
            // buttonCancel
            // 
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCancel.Location = new System.Drawing.Point(451, 342);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(75, 23);
            this.buttonCancel.TabIndex = 18;
            this.buttonCancel.Text = "Cancel";
            this.buttonCancel.UseVisualStyleBackColor = true;
            // 
            // FormColorfulWordEditor
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.buttonCancel;
            this.ClientSize = new System.Drawing.Size(538, 377);
            this.Controls.Add(this.buttonCancel);
            this.Controls.Add(this.buttonOK);
            this.Controls.Add(this.pictureBoxPreview);
            this.Controls.Add(this.groupBoxEffect);
            this.Controls.Add(this.numericUpDownLineSpace);
            this.Controls.Add(this.labelLineSpace);
            this.Controls.Add(this.checkBoxRectBlend);
            this.Controls.Add(this.numericUpDownAngle);
            this.Controls.Add(this.labelAngle);
            this.Controls.Add(this.listBoxColors);
            this.Controls.Add(this.buttonDel);
            this.Controls.Add(this.buttonAdd);
            this.Controls.Add(this.colorButton1);
            this.Controls.Add(this.labelColors);
            this.Controls.Add(this.numericUpDownFontSize);
            this.Controls.Add(this.comboBoxFont);
            this.Controls.Add(this.labelFont);
            this.Controls.Add(this.textBoxContent);
            this.Controls.Add(this.labelContent);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormColorfulWordEditor";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "ColorfullWord";
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownFontSize)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownAngle)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownLineSpace)).EndInit();
            this.groupBoxEffect.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxPreview)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.Label labelContent;
        private System.Windows.Forms.TextBox textBoxContent;
        private System.Windows.Forms.Label labelFont;
        private System.Windows.Forms.ComboBox comboBoxFont;
        private System.Windows.Forms.NumericUpDown numericUpDownFontSize;
        private System.Windows.Forms.Label labelColors;
        private ColorButton colorButton1;
        private System.Windows.Forms.Button buttonAdd;
        private System.Windows.Forms.Button buttonDel;
        private System.Windows.Forms.ListBox listBoxColors;
        private System.Windows.Forms.Label labelAngle;
        private System.Windows.Forms.NumericUpDown numericUpDownAngle;
        private System.Windows.Forms.CheckBox checkBoxRectBlend;
        private System.Windows.Forms.Label labelLineSpace;
        private System.Windows.Forms.NumericUpDown numericUpDownLineSpace;
        private System.Windows.Forms.GroupBox groupBoxEffect;
        private System.Windows.Forms.Label labelEffect;
        private System.Windows.Forms.ComboBox comboBoxEffect;
        private System.Windows.Forms.Label labelClearType;
        private System.Windows.Forms.ComboBox comboBoxClearType;
        private System.Windows.Forms.Label labelSpeed;
        private System.Windows.Forms.ComboBox comboBoxSpeed;
        private System.Windows.Forms.Label labelStay;
        private System.Windows.Forms.ComboBox comboBoxStay;
        private System.Windows.Forms.PictureBox pictureBoxPreview;
        private System.Windows.Forms.Button buttonOK;
        private System.Windows.Forms.Button buttonCancel;
    }
}
