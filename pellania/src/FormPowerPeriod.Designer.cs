namespace pellania
{
    partial class FormPowerPeriod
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

        private void InitializeComponent()
        {
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.labelClose4Check = new System.Windows.Forms.Label();
            this.labelOpen4Check = new System.Windows.Forms.Label();
            this.labelClose3Check = new System.Windows.Forms.Label();
            this.labelOpen3Check = new System.Windows.Forms.Label();
            this.labelClose2Check = new System.Windows.Forms.Label();
            this.labelOpen2Check = new System.Windows.Forms.Label();
            this.labelClose1Check = new System.Windows.Forms.Label();
            this.labelOpen1Check = new System.Windows.Forms.Label();
            this.dateTimePickerPowerOff4 = new System.Windows.Forms.DateTimePicker();
            this.dateTimePickerPowerOff3 = new System.Windows.Forms.DateTimePicker();
            this.dateTimePickerPowerOn4 = new System.Windows.Forms.DateTimePicker();
            this.dateTimePickerPowerOff2 = new System.Windows.Forms.DateTimePicker();
            this.dateTimePickerPowerOn3 = new System.Windows.Forms.DateTimePicker();
            this.dateTimePickerPowerOff1 = new System.Windows.Forms.DateTimePicker();
            this.dateTimePickerPowerOn2 = new System.Windows.Forms.DateTimePicker();
            this.dateTimePickerPowerOn1 = new System.Windows.Forms.DateTimePicker();
            this.labelX4 = new System.Windows.Forms.Label();
            this.labelX2 = new System.Windows.Forms.Label();
            this.labelX21 = new System.Windows.Forms.Label();
            this.labelX19 = new System.Windows.Forms.Label();
            this.labelX3 = new System.Windows.Forms.Label();
            this.labelX1 = new System.Windows.Forms.Label();
            this.labelX20 = new System.Windows.Forms.Label();
            this.labelX18 = new System.Windows.Forms.Label();
            this.checkBox4 = new System.Windows.Forms.CheckBox();
            this.checkBox3 = new System.Windows.Forms.CheckBox();
            this.checkBox2 = new System.Windows.Forms.CheckBox();
            this.checkBox1 = new System.Windows.Forms.CheckBox();
            this.buttonXReadInfoBack = new System.Windows.Forms.Button();
            this.buttonXConfigCard = new System.Windows.Forms.Button();
            this.buttonX1 = new System.Windows.Forms.Button();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.panelView = new System.Windows.Forms.Panel();
            this.labelPeriod4 = new System.Windows.Forms.Label();
            this.labelPeriod3 = new System.Windows.Forms.Label();
            this.labelPeriod2 = new System.Windows.Forms.Label();
            this.labelPeriod1 = new System.Windows.Forms.Label();
            this.groupBox1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.panelView.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.labelClose4Check);
            this.groupBox1.Controls.Add(this.labelOpen4Check);
            this.groupBox1.Controls.Add(this.labelClose3Check);
            this.groupBox1.Controls.Add(this.labelOpen3Check);
            this.groupBox1.Controls.Add(this.labelClose2Check);
            this.groupBox1.Controls.Add(this.labelOpen2Check);
            this.groupBox1.Controls.Add(this.labelClose1Check);
            this.groupBox1.Controls.Add(this.labelOpen1Check);
            this.groupBox1.Controls.Add(this.dateTimePickerPowerOff4);
            this.groupBox1.Controls.Add(this.dateTimePickerPowerOff3);
            this.groupBox1.Controls.Add(this.dateTimePickerPowerOn4);
            this.groupBox1.Controls.Add(this.dateTimePickerPowerOff2);
            this.groupBox1.Controls.Add(this.dateTimePickerPowerOn3);
            this.groupBox1.Controls.Add(this.dateTimePickerPowerOff1);
            this.groupBox1.Controls.Add(this.dateTimePickerPowerOn2);
            this.groupBox1.Controls.Add(this.dateTimePickerPowerOn1);
            this.groupBox1.Controls.Add(this.labelX4);
            this.groupBox1.Controls.Add(this.labelX2);
            this.groupBox1.Controls.Add(this.labelX21);
            this.groupBox1.Controls.Add(this.labelX19);
            this.groupBox1.Controls.Add(this.labelX3);
            this.groupBox1.Controls.Add(this.labelX1);
            this.groupBox1.Controls.Add(this.labelX20);
            this.groupBox1.Controls.Add(this.labelX18);
            this.groupBox1.Controls.Add(this.checkBox4);
            this.groupBox1.Controls.Add(this.checkBox3);
            this.groupBox1.Controls.Add(this.checkBox2);
            this.groupBox1.Controls.Add(this.checkBox1);
            this.groupBox1.Dock = System.Windows.Forms.DockStyle.Top;
            this.groupBox1.Location = new System.Drawing.Point(0, 0);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(555, 306);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            // 
            // labelClose4Check
            // 
            this.labelClose4Check.AutoSize = true;
            this.labelClose4Check.Location = new System.Drawing.Point(477, 277);
            this.labelClose4Check.Name = "labelClose4Check";
            this.labelClose4Check.Size = new System.Drawing.Size(17, 12);
            this.labelClose4Check.TabIndex = 12;
            this.labelClose4Check.Text = "OK";
            // 
            // labelOpen4Check
            // 
            this.labelOpen4Check.AutoSize = true;
            this.labelOpen4Check.Location = new System.Drawing.Point(199, 277);
            this.labelOpen4Check.Name = "labelOpen4Check";
            this.labelOpen4Check.Size = new System.Drawing.Size(17, 12);
            this.labelOpen4Check.TabIndex = 11;
            this.labelOpen4Check.Text = "OK";
            // 
            // labelClose3Check
            // 
            this.labelClose3Check.AutoSize = true;
            this.labelClose3Check.Location = new System.Drawing.Point(477, 199);
            this.labelClose3Check.Name = "labelClose3Check";
            this.labelClose3Check.Size = new System.Drawing.Size(17, 12);
            this.labelClose3Check.TabIndex = 10;
            this.labelClose3Check.Text = "OK";
            // 
            // labelOpen3Check
            // 
            this.labelOpen3Check.AutoSize = true;
            this.labelOpen3Check.Location = new System.Drawing.Point(199, 199);
            this.labelOpen3Check.Name = "labelOpen3Check";
            this.labelOpen3Check.Size = new System.Drawing.Size(17, 12);
            this.labelOpen3Check.TabIndex = 9;
            this.labelOpen3Check.Text = "OK";
            // 
            // labelClose2Check
            // 
            this.labelClose2Check.AutoSize = true;
            this.labelClose2Check.Location = new System.Drawing.Point(477, 121);
            this.labelClose2Check.Name = "labelClose2Check";
            this.labelClose2Check.Size = new System.Drawing.Size(17, 12);
            this.labelClose2Check.TabIndex = 8;
            this.labelClose2Check.Text = "OK";
            // 
            // labelOpen2Check
            // 
            this.labelOpen2Check.AutoSize = true;
            this.labelOpen2Check.Location = new System.Drawing.Point(199, 121);
            this.labelOpen2Check.Name = "labelOpen2Check";
            this.labelOpen2Check.Size = new System.Drawing.Size(17, 12);
            this.labelOpen2Check.TabIndex = 7;
            this.labelOpen2Check.Text = "OK";
            // 
            // labelClose1Check
            // 
            this.labelClose1Check.AutoSize = true;
            this.labelClose1Check.Location = new System.Drawing.Point(477, 43);
            this.labelClose1Check.Name = "labelClose1Check";
            this.labelClose1Check.Size = new System.Drawing.Size(17, 12);
            this.labelClose1Check.TabIndex = 6;
            this.labelClose1Check.Text = "OK";
            // 
            // labelOpen1Check
            // 
            this.labelOpen1Check.AutoSize = true;
            this.labelOpen1Check.Location = new System.Drawing.Point(199, 43);
            this.labelOpen1Check.Name = "labelOpen1Check";
            this.labelOpen1Check.Size = new System.Drawing.Size(17, 12);
            this.labelOpen1Check.TabIndex = 5;
            this.labelOpen1Check.Text = "OK";
            // 
            // dateTimePickerPowerOff4
            // 
            this.dateTimePickerPowerOff4.CustomFormat = "HH:mm";
            this.dateTimePickerPowerOff4.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dateTimePickerPowerOff4.Location = new System.Drawing.Point(386, 276);
            this.dateTimePickerPowerOff4.Name = "dateTimePickerPowerOff4";
            this.dateTimePickerPowerOff4.ShowUpDown = true;
            this.dateTimePickerPowerOff4.Size = new System.Drawing.Size(85, 21);
            this.dateTimePickerPowerOff4.TabIndex = 2;
            // 
            // dateTimePickerPowerOff3
            // 
            this.dateTimePickerPowerOff3.CustomFormat = "HH:mm";
            this.dateTimePickerPowerOff3.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dateTimePickerPowerOff3.Location = new System.Drawing.Point(386, 197);
            this.dateTimePickerPowerOff3.Name = "dateTimePickerPowerOff3";
            this.dateTimePickerPowerOff3.ShowUpDown = true;
            this.dateTimePickerPowerOff3.Size = new System.Drawing.Size(85, 21);
            this.dateTimePickerPowerOff3.TabIndex = 2;
            // 
            // dateTimePickerPowerOn4
            // 
            this.dateTimePickerPowerOn4.CustomFormat = "HH:mm";
            this.dateTimePickerPowerOn4.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dateTimePickerPowerOn4.Location = new System.Drawing.Point(108, 276);
            this.dateTimePickerPowerOn4.Name = "dateTimePickerPowerOn4";
            this.dateTimePickerPowerOn4.ShowUpDown = true;
            this.dateTimePickerPowerOn4.Size = new System.Drawing.Size(85, 21);
            this.dateTimePickerPowerOn4.TabIndex = 2;
            // 
            // dateTimePickerPowerOff2
            // 
            this.dateTimePickerPowerOff2.CustomFormat = "HH:mm";
            this.dateTimePickerPowerOff2.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dateTimePickerPowerOff2.Location = new System.Drawing.Point(386, 118);
            this.dateTimePickerPowerOff2.Name = "dateTimePickerPowerOff2";
            this.dateTimePickerPowerOff2.ShowUpDown = true;
            this.dateTimePickerPowerOff2.Size = new System.Drawing.Size(85, 21);
            this.dateTimePickerPowerOff2.TabIndex = 2;
            // 
            // dateTimePickerPowerOn3
            // 
            this.dateTimePickerPowerOn3.CustomFormat = "HH:mm";
            this.dateTimePickerPowerOn3.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dateTimePickerPowerOn3.Location = new System.Drawing.Point(108, 197);
            this.dateTimePickerPowerOn3.Name = "dateTimePickerPowerOn3";
            this.dateTimePickerPowerOn3.ShowUpDown = true;
            this.dateTimePickerPowerOn3.Size = new System.Drawing.Size(85, 21);
            this.dateTimePickerPowerOn3.TabIndex = 2;
            // 
            // dateTimePickerPowerOff1
            // 
            this.dateTimePickerPowerOff1.CustomFormat = "HH:mm";
            this.dateTimePickerPowerOff1.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dateTimePickerPowerOff1.Location = new System.Drawing.Point(386, 39);
            this.dateTimePickerPowerOff1.Name = "dateTimePickerPowerOff1";
            this.dateTimePickerPowerOff1.ShowUpDown = true;
            this.dateTimePickerPowerOff1.Size = new System.Drawing.Size(85, 21);
            this.dateTimePickerPowerOff1.TabIndex = 2;
            // 
            // dateTimePickerPowerOn2
            // 
            this.dateTimePickerPowerOn2.CustomFormat = "HH:mm";
            this.dateTimePickerPowerOn2.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dateTimePickerPowerOn2.Location = new System.Drawing.Point(108, 118);
            this.dateTimePickerPowerOn2.Name = "dateTimePickerPowerOn2";
            this.dateTimePickerPowerOn2.ShowUpDown = true;
            this.dateTimePickerPowerOn2.Size = new System.Drawing.Size(85, 21);
            this.dateTimePickerPowerOn2.TabIndex = 2;
            // 
            // dateTimePickerPowerOn1
            // 
            this.dateTimePickerPowerOn1.CustomFormat = "HH:mm";
            this.dateTimePickerPowerOn1.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dateTimePickerPowerOn1.Location = new System.Drawing.Point(108, 39);
            this.dateTimePickerPowerOn1.Name = "dateTimePickerPowerOn1";
            this.dateTimePickerPowerOn1.ShowUpDown = true;
            this.dateTimePickerPowerOn1.Size = new System.Drawing.Size(85, 21);
            this.dateTimePickerPowerOn1.TabIndex = 2;
            // 
            // labelX4
            // 
            this.labelX4.BackColor = System.Drawing.Color.Transparent;
            this.labelX4.Location = new System.Drawing.Point(296, 276);
            this.labelX4.Name = "labelX4";
            this.labelX4.Size = new System.Drawing.Size(84, 16);
            this.labelX4.TabIndex = 1;
            this.labelX4.Text = "CloseTime";
            this.labelX4.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // labelX2
            // 
            this.labelX2.BackColor = System.Drawing.Color.Transparent;
            this.labelX2.Location = new System.Drawing.Point(296, 197);
            this.labelX2.Name = "labelX2";
            this.labelX2.Size = new System.Drawing.Size(84, 16);
            this.labelX2.TabIndex = 1;
            this.labelX2.Text = "CloseTime";
            this.labelX2.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // labelX21
            // 
            this.labelX21.BackColor = System.Drawing.Color.Transparent;
            this.labelX21.Location = new System.Drawing.Point(296, 118);
            this.labelX21.Name = "labelX21";
            this.labelX21.Size = new System.Drawing.Size(84, 16);
            this.labelX21.TabIndex = 1;
            this.labelX21.Text = "CloseTime";
            this.labelX21.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // labelX19
            // 
            this.labelX19.BackColor = System.Drawing.Color.Transparent;
            this.labelX19.Location = new System.Drawing.Point(296, 39);
            this.labelX19.Name = "labelX19";
            this.labelX19.Size = new System.Drawing.Size(84, 16);
            this.labelX19.TabIndex = 1;
            this.labelX19.Text = "CloseTime";
            this.labelX19.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // labelX3
            // 
            this.labelX3.BackColor = System.Drawing.Color.Transparent;
            this.labelX3.Location = new System.Drawing.Point(21, 276);
            this.labelX3.Name = "labelX3";
            this.labelX3.Size = new System.Drawing.Size(84, 16);
            this.labelX3.TabIndex = 1;
            this.labelX3.Text = "OpenTime";
            this.labelX3.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // labelX1
            // 
            this.labelX1.BackColor = System.Drawing.Color.Transparent;
            this.labelX1.Location = new System.Drawing.Point(21, 197);
            this.labelX1.Name = "labelX1";
            this.labelX1.Size = new System.Drawing.Size(84, 16);
            this.labelX1.TabIndex = 1;
            this.labelX1.Text = "OpenTime";
            this.labelX1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // labelX20
            // 
            this.labelX20.BackColor = System.Drawing.Color.Transparent;
            this.labelX20.Location = new System.Drawing.Point(21, 118);
            this.labelX20.Name = "labelX20";
            this.labelX20.Size = new System.Drawing.Size(84, 16);
            this.labelX20.TabIndex = 1;
            this.labelX20.Text = "OpenTime";
            this.labelX20.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // labelX18
            // 
            this.labelX18.BackColor = System.Drawing.Color.Transparent;
            this.labelX18.Location = new System.Drawing.Point(21, 39);
            this.labelX18.Name = "labelX18";
            this.labelX18.Size = new System.Drawing.Size(84, 16);
            this.labelX18.TabIndex = 1;
            this.labelX18.Text = "OpenTime";
            this.labelX18.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // checkBox4
            // 
            this.checkBox4.AutoSize = true;
            this.checkBox4.Location = new System.Drawing.Point(218, 250);
            this.checkBox4.Name = "checkBox4";
            this.checkBox4.Size = new System.Drawing.Size(66, 16);
            this.checkBox4.TabIndex = 0;
            this.checkBox4.Text = "Period4";
            this.checkBox4.UseVisualStyleBackColor = true;
            // 
            // checkBox3
            // 
            this.checkBox3.AutoSize = true;
            this.checkBox3.Location = new System.Drawing.Point(218, 171);
            this.checkBox3.Name = "checkBox3";
            this.checkBox3.Size = new System.Drawing.Size(66, 16);
            this.checkBox3.TabIndex = 0;
            this.checkBox3.Text = "Period3";
            this.checkBox3.UseVisualStyleBackColor = true;
            // 
            // checkBox2
            // 
            this.checkBox2.AutoSize = true;
            this.checkBox2.Location = new System.Drawing.Point(218, 92);
            this.checkBox2.Name = "checkBox2";
            this.checkBox2.Size = new System.Drawing.Size(66, 16);
            this.checkBox2.TabIndex = 0;
            this.checkBox2.Text = "Period2";
            this.checkBox2.UseVisualStyleBackColor = true;
            // 
            // checkBox1
            // 
            this.checkBox1.AutoSize = true;
            this.checkBox1.Location = new System.Drawing.Point(218, 13);
            this.checkBox1.Name = "checkBox1";
            this.checkBox1.Size = new System.Drawing.Size(66, 16);
            this.checkBox1.TabIndex = 0;
            this.checkBox1.Text = "Period1";
            this.checkBox1.UseVisualStyleBackColor = true;
            // 
            // buttonXReadInfoBack
            // 
            this.buttonXReadInfoBack.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.buttonXReadInfoBack.Location = new System.Drawing.Point(393, 395);
            this.buttonXReadInfoBack.Name = "buttonXReadInfoBack";
            this.buttonXReadInfoBack.Size = new System.Drawing.Size(110, 27);
            this.buttonXReadInfoBack.TabIndex = 7;
            this.buttonXReadInfoBack.Text = "Read";
            this.buttonXReadInfoBack.UseVisualStyleBackColor = true;
            // 
            // buttonXConfigCard
            // 
            this.buttonXConfigCard.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.buttonXConfigCard.Location = new System.Drawing.Point(201, 395);
            this.buttonXConfigCard.Name = "buttonXConfigCard";
            this.buttonXConfigCard.Size = new System.Drawing.Size(110, 27);
            this.buttonXConfigCard.TabIndex = 6;
            this.buttonXConfigCard.Text = "Config";
            this.buttonXConfigCard.UseVisualStyleBackColor = true;
            // 
            // buttonX1
            // 
            this.buttonX1.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.buttonX1.Location = new System.Drawing.Point(30, 395);
            this.buttonX1.Name = "buttonX1";
            this.buttonX1.Size = new System.Drawing.Size(110, 27);
            this.buttonX1.TabIndex = 5;
            this.buttonX1.Text = "Instruct";
            this.buttonX1.UseVisualStyleBackColor = true;
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.panelView);
            this.groupBox2.Dock = System.Windows.Forms.DockStyle.Top;
            this.groupBox2.Location = new System.Drawing.Point(0, 306);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(555, 69);
            this.groupBox2.TabIndex = 8;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "00:00                                     12:00                                     23:59";
            // 
            // panelView
            // 
            this.panelView.Controls.Add(this.labelPeriod4);
            this.panelView.Controls.Add(this.labelPeriod3);
            this.panelView.Controls.Add(this.labelPeriod2);
            this.panelView.Controls.Add(this.labelPeriod1);
            this.panelView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelView.Location = new System.Drawing.Point(3, 17);
            this.panelView.Name = "panelView";
            this.panelView.Size = new System.Drawing.Size(549, 49);
            this.panelView.TabIndex = 0;
            // 
            // labelPeriod4
            // 
            this.labelPeriod4.BackColor = System.Drawing.Color.Transparent;
            this.labelPeriod4.Location = new System.Drawing.Point(381, 9);
            this.labelPeriod4.Name = "labelPeriod4";
            this.labelPeriod4.Size = new System.Drawing.Size(84, 21);
            this.labelPeriod4.TabIndex = 5;
            this.labelPeriod4.Text = "4";
            this.labelPeriod4.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // labelPeriod3
            // 
            this.labelPeriod3.BackColor = System.Drawing.Color.Transparent;
            this.labelPeriod3.Location = new System.Drawing.Point(282, 9);
            this.labelPeriod3.Name = "labelPeriod3";
            this.labelPeriod3.Size = new System.Drawing.Size(84, 21);
            this.labelPeriod3.TabIndex = 4;
            this.labelPeriod3.Text = "3";
            this.labelPeriod3.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // labelPeriod2
            // 
            this.labelPeriod2.BackColor = System.Drawing.Color.Transparent;
            this.labelPeriod2.Location = new System.Drawing.Point(151, 9);
            this.labelPeriod2.Name = "labelPeriod2";
            this.labelPeriod2.Size = new System.Drawing.Size(84, 21);
            this.labelPeriod2.TabIndex = 3;
            this.labelPeriod2.Text = "2";
            this.labelPeriod2.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // labelPeriod1
            // 
            this.labelPeriod1.BackColor = System.Drawing.Color.Transparent;
            this.labelPeriod1.Location = new System.Drawing.Point(36, 9);
            this.labelPeriod1.Name = "labelPeriod1";
            this.labelPeriod1.Size = new System.Drawing.Size(84, 21);
            this.labelPeriod1.TabIndex = 2;
            this.labelPeriod1.Text = "1";
            this.labelPeriod1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // FormPowerPeriod
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(555, 434);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.buttonXReadInfoBack);
            this.Controls.Add(this.buttonXConfigCard);
            this.Controls.Add(this.buttonX1);
            this.Controls.Add(this.groupBox1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormPowerPeriod";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "TimePowerOnOff";
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.panelView.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.DateTimePicker dateTimePickerPowerOn1;
        private System.Windows.Forms.Label labelX18;
        private System.Windows.Forms.CheckBox checkBox1;
        private System.Windows.Forms.Label labelX19;
        private System.Windows.Forms.DateTimePicker dateTimePickerPowerOn4;
        private System.Windows.Forms.DateTimePicker dateTimePickerPowerOn3;
        private System.Windows.Forms.DateTimePicker dateTimePickerPowerOn2;
        private System.Windows.Forms.Label labelX4;
        private System.Windows.Forms.Label labelX2;
        private System.Windows.Forms.Label labelX21;
        private System.Windows.Forms.Label labelX3;
        private System.Windows.Forms.Label labelX1;
        private System.Windows.Forms.Label labelX20;
        private System.Windows.Forms.CheckBox checkBox4;
        private System.Windows.Forms.CheckBox checkBox3;
        private System.Windows.Forms.CheckBox checkBox2;
        private System.Windows.Forms.DateTimePicker dateTimePickerPowerOff4;
        private System.Windows.Forms.DateTimePicker dateTimePickerPowerOff3;
        private System.Windows.Forms.DateTimePicker dateTimePickerPowerOff2;
        private System.Windows.Forms.DateTimePicker dateTimePickerPowerOff1;
        private System.Windows.Forms.Label labelClose1Check;
        private System.Windows.Forms.Label labelOpen1Check;
        private System.Windows.Forms.Label labelClose4Check;
        private System.Windows.Forms.Label labelOpen4Check;
        private System.Windows.Forms.Label labelClose3Check;
        private System.Windows.Forms.Label labelOpen3Check;
        private System.Windows.Forms.Label labelClose2Check;
        private System.Windows.Forms.Label labelOpen2Check;
        private System.Windows.Forms.Button buttonXReadInfoBack;
        private System.Windows.Forms.Button buttonXConfigCard;
        private System.Windows.Forms.Button buttonX1;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.Panel panelView;
        private System.Windows.Forms.Label labelPeriod4;
        private System.Windows.Forms.Label labelPeriod3;
        private System.Windows.Forms.Label labelPeriod2;
        private System.Windows.Forms.Label labelPeriod1;
    }
}
