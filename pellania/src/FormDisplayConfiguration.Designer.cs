namespace pellania
{
    partial class FormDisplayConfiguration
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
            this.groupBoxScan = new System.Windows.Forms.GroupBox();
            this.checkBoxIntelligence = new System.Windows.Forms.CheckBox();
            this.labelLocation = new System.Windows.Forms.Label();
            this.textBoxLocation = new System.Windows.Forms.TextBox();
            this.labelInfomation = new System.Windows.Forms.Label();
            this.textBoxInfomation = new System.Windows.Forms.TextBox();
            this.labelDisplayNumber = new System.Windows.Forms.Label();
            this.numericUpDownDisplayNumber = new System.Windows.Forms.NumericUpDown();
            this.labelScanNumber = new System.Windows.Forms.Label();
            this.numericUpDownScanNumber = new System.Windows.Forms.NumericUpDown();
            this.labelSnakeTime = new System.Windows.Forms.Label();
            this.numericUpDownSnakeTime = new System.Windows.Forms.NumericUpDown();
            this.labelScanTable = new System.Windows.Forms.Label();
            this.textBoxScanTable = new System.Windows.Forms.TextBox();
            this.groupBoxSignal = new System.Windows.Forms.GroupBox();
            this.labelDataPolar = new System.Windows.Forms.Label();
            this.comboBoxDataPolar = new System.Windows.Forms.ComboBox();
            this.labelOEPolar = new System.Windows.Forms.Label();
            this.comboBoxOEPolar = new System.Windows.Forms.ComboBox();
            this.labelColorSequence = new System.Windows.Forms.Label();
            this.comboBoxColorSequence = new System.Windows.Forms.ComboBox();
            this.labelDecode = new System.Windows.Forms.Label();
            this.comboBoxDecode = new System.Windows.Forms.ComboBox();
            this.labelShift = new System.Windows.Forms.Label();
            this.numericUpDownShift = new System.Windows.Forms.NumericUpDown();
            this.labelTransport = new System.Windows.Forms.Label();
            this.numericUpDownTransport = new System.Windows.Forms.NumericUpDown();
            this.labelFrequency = new System.Windows.Forms.Label();
            this.numericUpDownFrequency = new System.Windows.Forms.NumericUpDown();
            this.labelXyTime = new System.Windows.Forms.Label();
            this.numericUpDownXyTime = new System.Windows.Forms.NumericUpDown();
            this.buttonLoad = new System.Windows.Forms.Button();
            this.buttonSave = new System.Windows.Forms.Button();
            this.buttonRead = new System.Windows.Forms.Button();
            this.buttonWrite = new System.Windows.Forms.Button();
            this.buttonOK = new System.Windows.Forms.Button();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.labelResult = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownDisplayNumber)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownScanNumber)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownSnakeTime)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownShift)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownTransport)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownFrequency)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownXyTime)).BeginInit();
            this.groupBoxScan.SuspendLayout();
            this.groupBoxSignal.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBoxScan
            // 
            this.groupBoxScan.Controls.Add(this.textBoxScanTable);
            this.groupBoxScan.Controls.Add(this.labelScanTable);
            this.groupBoxScan.Controls.Add(this.numericUpDownSnakeTime);
            this.groupBoxScan.Controls.Add(this.labelSnakeTime);
            this.groupBoxScan.Controls.Add(this.numericUpDownScanNumber);
            this.groupBoxScan.Controls.Add(this.labelScanNumber);
            this.groupBoxScan.Controls.Add(this.numericUpDownDisplayNumber);
            this.groupBoxScan.Controls.Add(this.labelDisplayNumber);
            this.groupBoxScan.Controls.Add(this.textBoxInfomation);
            this.groupBoxScan.Controls.Add(this.labelInfomation);
            this.groupBoxScan.Controls.Add(this.textBoxLocation);
            this.groupBoxScan.Controls.Add(this.labelLocation);
            this.groupBoxScan.Controls.Add(this.checkBoxIntelligence);
            this.groupBoxScan.Location = new System.Drawing.Point(12, 8);
            this.groupBoxScan.Name = "groupBoxScan";
            this.groupBoxScan.Size = new System.Drawing.Size(300, 300);
            this.groupBoxScan.TabIndex = 0;
            this.groupBoxScan.Text = "ScanTable";
            // 
            // checkBoxIntelligence
            // 
            this.checkBoxIntelligence.AutoSize = true;
            this.checkBoxIntelligence.Location = new System.Drawing.Point(12, 22);
            this.checkBoxIntelligence.Name = "checkBoxIntelligence";
            this.checkBoxIntelligence.TabIndex = 1;
            this.checkBoxIntelligence.Text = "Intelligence";
            this.checkBoxIntelligence.UseVisualStyleBackColor = true;
            // 
            // labelLocation
            // 
            this.labelLocation.AutoSize = true;
            this.labelLocation.Location = new System.Drawing.Point(12, 51);
            this.labelLocation.Name = "labelLocation";
            this.labelLocation.TabIndex = 2;
            this.labelLocation.Text = "Location";
            // 
            // textBoxLocation
            // 
            this.textBoxLocation.Location = new System.Drawing.Point(110, 48);
            this.textBoxLocation.Name = "textBoxLocation";
            this.textBoxLocation.Size = new System.Drawing.Size(176, 21);
            this.textBoxLocation.TabIndex = 3;
            // 
            // labelInfomation
            // 
            this.labelInfomation.AutoSize = true;
            this.labelInfomation.Location = new System.Drawing.Point(12, 79);
            this.labelInfomation.Name = "labelInfomation";
            this.labelInfomation.TabIndex = 4;
            this.labelInfomation.Text = "Infomation";
            // 
            // textBoxInfomation
            // 
            this.textBoxInfomation.Location = new System.Drawing.Point(110, 76);
            this.textBoxInfomation.Name = "textBoxInfomation";
            this.textBoxInfomation.Size = new System.Drawing.Size(176, 21);
            this.textBoxInfomation.TabIndex = 5;
            // 
            // labelDisplayNumber
            // 
            this.labelDisplayNumber.AutoSize = true;
            this.labelDisplayNumber.Location = new System.Drawing.Point(12, 107);
            this.labelDisplayNumber.Name = "labelDisplayNumber";
            this.labelDisplayNumber.TabIndex = 6;
            this.labelDisplayNumber.Text = "DisplayNumber";
            // 
            // numericUpDownDisplayNumber
            // 
            this.numericUpDownDisplayNumber.Location = new System.Drawing.Point(110, 104);
            this.numericUpDownDisplayNumber.Maximum = new decimal(new int[] {65535, 0, 0, 0});
            this.numericUpDownDisplayNumber.Minimum = new decimal(new int[] {0, 0, 0, 0});
            this.numericUpDownDisplayNumber.Name = "numericUpDownDisplayNumber";
            this.numericUpDownDisplayNumber.Size = new System.Drawing.Size(176, 21);
            this.numericUpDownDisplayNumber.TabIndex = 7;
            // 
            // labelScanNumber
            // 
            this.labelScanNumber.AutoSize = true;
            this.labelScanNumber.Location = new System.Drawing.Point(12, 135);
            this.labelScanNumber.Name = "labelScanNumber";
            this.labelScanNumber.TabIndex = 8;
            this.labelScanNumber.Text = "ScanNumber";
            // 
            // numericUpDownScanNumber
            // 
            this.numericUpDownScanNumber.Location = new System.Drawing.Point(110, 132);
            this.numericUpDownScanNumber.Maximum = new decimal(new int[] {32, 0, 0, 0});
            this.numericUpDownScanNumber.Minimum = new decimal(new int[] {1, 0, 0, 0});
            this.numericUpDownScanNumber.Name = "numericUpDownScanNumber";
            this.numericUpDownScanNumber.Size = new System.Drawing.Size(176, 21);
            this.numericUpDownScanNumber.TabIndex = 9;
            // 
            // labelSnakeTime
            // 
            this.labelSnakeTime.AutoSize = true;
            this.labelSnakeTime.Location = new System.Drawing.Point(12, 163);
            this.labelSnakeTime.Name = "labelSnakeTime";
            this.labelSnakeTime.TabIndex = 10;
            this.labelSnakeTime.Text = "SnakeTime";
            // 
            // numericUpDownSnakeTime
            // 
            this.numericUpDownSnakeTime.Location = new System.Drawing.Point(110, 160);
            this.numericUpDownSnakeTime.Maximum = new decimal(new int[] {16, 0, 0, 0});
            this.numericUpDownSnakeTime.Minimum = new decimal(new int[] {0, 0, 0, 0});
            this.numericUpDownSnakeTime.Name = "numericUpDownSnakeTime";
            this.numericUpDownSnakeTime.Size = new System.Drawing.Size(176, 21);
            this.numericUpDownSnakeTime.TabIndex = 11;
            // 
            // labelScanTable
            // 
            this.labelScanTable.AutoSize = true;
            this.labelScanTable.Location = new System.Drawing.Point(12, 191);
            this.labelScanTable.Name = "labelScanTable";
            this.labelScanTable.TabIndex = 12;
            this.labelScanTable.Text = "ScanTableData";
            // 
            // textBoxScanTable
            // 
            this.textBoxScanTable.Location = new System.Drawing.Point(12, 208);
            this.textBoxScanTable.Multiline = true;
            this.textBoxScanTable.Name = "textBoxScanTable";
            this.textBoxScanTable.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.textBoxScanTable.Size = new System.Drawing.Size(274, 82);
            this.textBoxScanTable.TabIndex = 13;
            // 
            // groupBoxSignal
            // 
            this.groupBoxSignal.Controls.Add(this.numericUpDownXyTime);
            this.groupBoxSignal.Controls.Add(this.labelXyTime);
            this.groupBoxSignal.Controls.Add(this.numericUpDownFrequency);
            this.groupBoxSignal.Controls.Add(this.labelFrequency);
            this.groupBoxSignal.Controls.Add(this.numericUpDownTransport);
            this.groupBoxSignal.Controls.Add(this.labelTransport);
            this.groupBoxSignal.Controls.Add(this.numericUpDownShift);
            this.groupBoxSignal.Controls.Add(this.labelShift);
            this.groupBoxSignal.Controls.Add(this.comboBoxDecode);
            this.groupBoxSignal.Controls.Add(this.labelDecode);
            this.groupBoxSignal.Controls.Add(this.comboBoxColorSequence);
            this.groupBoxSignal.Controls.Add(this.labelColorSequence);
            this.groupBoxSignal.Controls.Add(this.comboBoxOEPolar);
            this.groupBoxSignal.Controls.Add(this.labelOEPolar);
            this.groupBoxSignal.Controls.Add(this.comboBoxDataPolar);
            this.groupBoxSignal.Controls.Add(this.labelDataPolar);
            this.groupBoxSignal.Location = new System.Drawing.Point(324, 8);
            this.groupBoxSignal.Name = "groupBoxSignal";
            this.groupBoxSignal.Size = new System.Drawing.Size(280, 300);
            this.groupBoxSignal.TabIndex = 14;
            this.groupBoxSignal.Text = "SignalSetting";
            // 
            // labelDataPolar
            // 
            this.labelDataPolar.AutoSize = true;
            this.labelDataPolar.Location = new System.Drawing.Point(12, 25);
            this.labelDataPolar.Name = "labelDataPolar";
            this.labelDataPolar.TabIndex = 15;
            this.labelDataPolar.Text = "DataPolar";
            // 
            // comboBoxDataPolar
            // 
            this.comboBoxDataPolar.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxDataPolar.FormattingEnabled = true;
            this.comboBoxDataPolar.Location = new System.Drawing.Point(120, 22);
            this.comboBoxDataPolar.Name = "comboBoxDataPolar";
            this.comboBoxDataPolar.Size = new System.Drawing.Size(146, 20);
            this.comboBoxDataPolar.TabIndex = 16;
            // 
            // labelOEPolar
            // 
            this.labelOEPolar.AutoSize = true;
            this.labelOEPolar.Location = new System.Drawing.Point(12, 55);
            this.labelOEPolar.Name = "labelOEPolar";
            this.labelOEPolar.TabIndex = 17;
            this.labelOEPolar.Text = "OEPolar";
            // 
            // comboBoxOEPolar
            // 
            this.comboBoxOEPolar.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxOEPolar.FormattingEnabled = true;
            this.comboBoxOEPolar.Location = new System.Drawing.Point(120, 52);
            this.comboBoxOEPolar.Name = "comboBoxOEPolar";
            this.comboBoxOEPolar.Size = new System.Drawing.Size(146, 20);
            this.comboBoxOEPolar.TabIndex = 18;
            // 
            // labelColorSequence
            // 
            this.labelColorSequence.AutoSize = true;
            this.labelColorSequence.Location = new System.Drawing.Point(12, 85);
            this.labelColorSequence.Name = "labelColorSequence";
            this.labelColorSequence.TabIndex = 19;
            this.labelColorSequence.Text = "ColorSequence";
            // 
            // comboBoxColorSequence
            // 
            this.comboBoxColorSequence.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxColorSequence.FormattingEnabled = true;
            this.comboBoxColorSequence.Location = new System.Drawing.Point(120, 82);
            this.comboBoxColorSequence.Name = "comboBoxColorSequence";
            this.comboBoxColorSequence.Size = new System.Drawing.Size(146, 20);
            this.comboBoxColorSequence.TabIndex = 20;
            // 
            // labelDecode
            // 
            this.labelDecode.AutoSize = true;
            this.labelDecode.Location = new System.Drawing.Point(12, 115);
            this.labelDecode.Name = "labelDecode";
            this.labelDecode.TabIndex = 21;
            this.labelDecode.Text = "Decode";
            // 
            // comboBoxDecode
            // 
            this.comboBoxDecode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxDecode.FormattingEnabled = true;
            this.comboBoxDecode.Location = new System.Drawing.Point(120, 112);
            this.comboBoxDecode.Name = "comboBoxDecode";
            this.comboBoxDecode.Size = new System.Drawing.Size(146, 20);
            this.comboBoxDecode.TabIndex = 22;
            // 
            // labelShift
            // 
            this.labelShift.AutoSize = true;
            this.labelShift.Location = new System.Drawing.Point(12, 145);
            this.labelShift.Name = "labelShift";
            this.labelShift.TabIndex = 23;
            this.labelShift.Text = "Shift";
            // 
            // numericUpDownShift
            // 
            this.numericUpDownShift.Location = new System.Drawing.Point(120, 142);
            this.numericUpDownShift.Maximum = new decimal(new int[] {4, 0, 0, 0});
            this.numericUpDownShift.Minimum = new decimal(new int[] {0, 0, 0, 0});
            this.numericUpDownShift.Name = "numericUpDownShift";
            this.numericUpDownShift.Size = new System.Drawing.Size(146, 21);
            this.numericUpDownShift.TabIndex = 24;
            // 
            // labelTransport
            // 
            this.labelTransport.AutoSize = true;
            this.labelTransport.Location = new System.Drawing.Point(12, 175);
            this.labelTransport.Name = "labelTransport";
            this.labelTransport.TabIndex = 25;
            this.labelTransport.Text = "Transport";
            // 
            // numericUpDownTransport
            // 
            this.numericUpDownTransport.Location = new System.Drawing.Point(120, 172);
            this.numericUpDownTransport.Maximum = new decimal(new int[] {4, 0, 0, 0});
            this.numericUpDownTransport.Minimum = new decimal(new int[] {0, 0, 0, 0});
            this.numericUpDownTransport.Name = "numericUpDownTransport";
            this.numericUpDownTransport.Size = new System.Drawing.Size(146, 21);
            this.numericUpDownTransport.TabIndex = 26;
            // 
            // labelFrequency
            // 
            this.labelFrequency.AutoSize = true;
            this.labelFrequency.Location = new System.Drawing.Point(12, 205);
            this.labelFrequency.Name = "labelFrequency";
            this.labelFrequency.TabIndex = 27;
            this.labelFrequency.Text = "Frequency";
            // 
            // numericUpDownFrequency
            // 
            this.numericUpDownFrequency.Location = new System.Drawing.Point(120, 202);
            this.numericUpDownFrequency.Maximum = new decimal(new int[] {255, 0, 0, 0});
            this.numericUpDownFrequency.Minimum = new decimal(new int[] {0, 0, 0, 0});
            this.numericUpDownFrequency.Name = "numericUpDownFrequency";
            this.numericUpDownFrequency.Size = new System.Drawing.Size(146, 21);
            this.numericUpDownFrequency.TabIndex = 28;
            // 
            // labelXyTime
            // 
            this.labelXyTime.AutoSize = true;
            this.labelXyTime.Location = new System.Drawing.Point(12, 235);
            this.labelXyTime.Name = "labelXyTime";
            this.labelXyTime.TabIndex = 29;
            this.labelXyTime.Text = "XyTime";
            // 
            // numericUpDownXyTime
            // 
            this.numericUpDownXyTime.Location = new System.Drawing.Point(120, 232);
            this.numericUpDownXyTime.Maximum = new decimal(new int[] {255, 0, 0, 0});
            this.numericUpDownXyTime.Minimum = new decimal(new int[] {0, 0, 0, 0});
            this.numericUpDownXyTime.Name = "numericUpDownXyTime";
            this.numericUpDownXyTime.Size = new System.Drawing.Size(146, 21);
            this.numericUpDownXyTime.TabIndex = 30;
            // 
            // buttonLoad
            // 
            this.buttonLoad.Location = new System.Drawing.Point(12, 318);
            this.buttonLoad.Name = "buttonLoad";
            this.buttonLoad.Size = new System.Drawing.Size(80, 25);
            this.buttonLoad.TabIndex = 31;
            this.buttonLoad.Text = "Load";
            this.buttonLoad.UseVisualStyleBackColor = true;
            // 
            // buttonSave
            // 
            this.buttonSave.Location = new System.Drawing.Point(98, 318);
            this.buttonSave.Name = "buttonSave";
            this.buttonSave.Size = new System.Drawing.Size(80, 25);
            this.buttonSave.TabIndex = 32;
            this.buttonSave.Text = "Save";
            this.buttonSave.UseVisualStyleBackColor = true;
            // 
            // buttonRead
            // 
            this.buttonRead.Location = new System.Drawing.Point(184, 318);
            this.buttonRead.Name = "buttonRead";
            this.buttonRead.Size = new System.Drawing.Size(80, 25);
            this.buttonRead.TabIndex = 33;
            this.buttonRead.Text = "Read";
            this.buttonRead.UseVisualStyleBackColor = true;
            // 
            // buttonWrite
            // 
            this.buttonWrite.Location = new System.Drawing.Point(270, 318);
            this.buttonWrite.Name = "buttonWrite";
            this.buttonWrite.Size = new System.Drawing.Size(80, 25);
            this.buttonWrite.TabIndex = 34;
            this.buttonWrite.Text = "Config";
            this.buttonWrite.UseVisualStyleBackColor = true;
            // 
            // buttonOK
            // 
            this.buttonOK.Location = new System.Drawing.Point(438, 318);
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.Size = new System.Drawing.Size(80, 25);
            this.buttonOK.TabIndex = 35;
            this.buttonOK.Text = "OK";
            this.buttonOK.UseVisualStyleBackColor = true;
            // 
            // buttonCancel
            // 
            this.buttonCancel.Location = new System.Drawing.Point(524, 318);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(80, 25);
            this.buttonCancel.TabIndex = 36;
            this.buttonCancel.Text = "Cancel";
            this.buttonCancel.UseVisualStyleBackColor = true;
            // 
            // labelResult
            // 
            this.labelResult.Location = new System.Drawing.Point(12, 352);
            this.labelResult.Name = "labelResult";
            this.labelResult.Size = new System.Drawing.Size(592, 16);
            this.labelResult.TabIndex = 37;
            this.labelResult.Text = "";
            // 
            // FormDisplayConfiguration
            // 
            this.AcceptButton = this.buttonOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.buttonCancel;
            this.ClientSize = new System.Drawing.Size(616, 376);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormDisplayConfiguration";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "DisplayConfiguration";
            this.Controls.Add(this.labelResult);
            this.Controls.Add(this.buttonCancel);
            this.Controls.Add(this.buttonOK);
            this.Controls.Add(this.buttonWrite);
            this.Controls.Add(this.buttonRead);
            this.Controls.Add(this.buttonSave);
            this.Controls.Add(this.buttonLoad);
            this.Controls.Add(this.groupBoxSignal);
            this.Controls.Add(this.groupBoxScan);
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownDisplayNumber)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownScanNumber)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownSnakeTime)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownShift)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownTransport)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownFrequency)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownXyTime)).EndInit();
            this.groupBoxScan.ResumeLayout(false);
            this.groupBoxScan.PerformLayout();
            this.groupBoxSignal.ResumeLayout(false);
            this.groupBoxSignal.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.GroupBox groupBoxScan;
        private System.Windows.Forms.CheckBox checkBoxIntelligence;
        private System.Windows.Forms.Label labelLocation;
        private System.Windows.Forms.TextBox textBoxLocation;
        private System.Windows.Forms.Label labelInfomation;
        private System.Windows.Forms.TextBox textBoxInfomation;
        private System.Windows.Forms.Label labelDisplayNumber;
        private System.Windows.Forms.NumericUpDown numericUpDownDisplayNumber;
        private System.Windows.Forms.Label labelScanNumber;
        private System.Windows.Forms.NumericUpDown numericUpDownScanNumber;
        private System.Windows.Forms.Label labelSnakeTime;
        private System.Windows.Forms.NumericUpDown numericUpDownSnakeTime;
        private System.Windows.Forms.Label labelScanTable;
        private System.Windows.Forms.TextBox textBoxScanTable;
        private System.Windows.Forms.GroupBox groupBoxSignal;
        private System.Windows.Forms.Label labelDataPolar;
        private System.Windows.Forms.ComboBox comboBoxDataPolar;
        private System.Windows.Forms.Label labelOEPolar;
        private System.Windows.Forms.ComboBox comboBoxOEPolar;
        private System.Windows.Forms.Label labelColorSequence;
        private System.Windows.Forms.ComboBox comboBoxColorSequence;
        private System.Windows.Forms.Label labelDecode;
        private System.Windows.Forms.ComboBox comboBoxDecode;
        private System.Windows.Forms.Label labelShift;
        private System.Windows.Forms.NumericUpDown numericUpDownShift;
        private System.Windows.Forms.Label labelTransport;
        private System.Windows.Forms.NumericUpDown numericUpDownTransport;
        private System.Windows.Forms.Label labelFrequency;
        private System.Windows.Forms.NumericUpDown numericUpDownFrequency;
        private System.Windows.Forms.Label labelXyTime;
        private System.Windows.Forms.NumericUpDown numericUpDownXyTime;
        private System.Windows.Forms.Button buttonLoad;
        private System.Windows.Forms.Button buttonSave;
        private System.Windows.Forms.Button buttonRead;
        private System.Windows.Forms.Button buttonWrite;
        private System.Windows.Forms.Button buttonOK;
        private System.Windows.Forms.Button buttonCancel;
        private System.Windows.Forms.Label labelResult;
    }
}
