namespace pellania
{
    partial class Page_Movie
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

        #region 组件设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.panelEx1 = new System.Windows.Forms.Panel();
            this.groupBox6 = new System.Windows.Forms.GroupBox();
            this.bmpComboBoxFullColor = new LEDEntity.BmpComboBox();
            this.bmpComboBoxDoubleColor = new LEDEntity.BmpComboBox();
            this.bmpComboBoxSingleColor = new LEDEntity.BmpComboBox();
            this.labelX12 = new System.Windows.Forms.Label();
            this.checkBoxXFullColor = new System.Windows.Forms.RadioButton();
            this.chkBoxXEnabled = new System.Windows.Forms.CheckBox();
            this.labelX11 = new System.Windows.Forms.Label();
            this.checkBoxXDoubleColor = new System.Windows.Forms.RadioButton();
            this.checkBoxXSingleColor = new System.Windows.Forms.RadioButton();
            this.comboBoxExBorderPlayType = new System.Windows.Forms.ComboBox();
            this.comboBoxExBorderSpeed = new System.Windows.Forms.ComboBox();
            this.groupBox5 = new System.Windows.Forms.GroupBox();
            this.SliderBGroup = new System.Windows.Forms.GroupBox();
            this.sliderBlue = new System.Windows.Forms.TrackBar();
            this.SliderBText = new System.Windows.Forms.TextBox();
            this.SliderGGroup = new System.Windows.Forms.GroupBox();
            this.sliderGreen = new System.Windows.Forms.TrackBar();
            this.SliderGText = new System.Windows.Forms.TextBox();
            this.SliderRGroup = new System.Windows.Forms.GroupBox();
            this.sliderRed = new System.Windows.Forms.TrackBar();
            this.SliderRText = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.buttonXOpenFile = new System.Windows.Forms.Button();
            this.button2 = new System.Windows.Forms.Button();
            this.numericUpDown1 = new System.Windows.Forms.NumericUpDown();
            this.label3 = new System.Windows.Forms.Label();
            this.button1 = new System.Windows.Forms.Button();
            this.radioButton2 = new System.Windows.Forms.RadioButton();
            this.radioButton1 = new System.Windows.Forms.RadioButton();
            this.textBoxXTotalFrameCount = new System.Windows.Forms.TextBox();
            this.textBoxXPath = new System.Windows.Forms.TextBox();
            this.labelX7 = new System.Windows.Forms.Label();
            this.labelX6 = new System.Windows.Forms.Label();
            this.comboBoxExPlaySpeed = new System.Windows.Forms.ComboBox();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.numericUpDownHeight = new System.Windows.Forms.NumericUpDown();
            this.labelX4 = new System.Windows.Forms.Label();
            this.numericUpDownWidth = new System.Windows.Forms.NumericUpDown();
            this.labelX3 = new System.Windows.Forms.Label();
            this.numericUpDownY = new System.Windows.Forms.NumericUpDown();
            this.labelX2 = new System.Windows.Forms.Label();
            this.numericUpDownX = new System.Windows.Forms.NumericUpDown();
            this.labelX1 = new System.Windows.Forms.Label();
            this.panelEx1.SuspendLayout();
            this.groupBox6.SuspendLayout();
            this.groupBox5.SuspendLayout();
            this.SliderBGroup.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.sliderBlue)).BeginInit();
            this.SliderGGroup.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.sliderGreen)).BeginInit();
            this.SliderRGroup.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.sliderRed)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown1)).BeginInit();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownHeight)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownWidth)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownY)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownX)).BeginInit();
            this.SuspendLayout();
            // 
            // panelEx1
            // 
            this.panelEx1.Controls.Add(this.groupBox6);
            this.panelEx1.Controls.Add(this.groupBox5);
            this.panelEx1.Controls.Add(this.groupBox1);
            this.panelEx1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelEx1.Location = new System.Drawing.Point(0, 0);
            this.panelEx1.Name = "panelEx1";
            this.panelEx1.Size = new System.Drawing.Size(1035, 236);
            this.panelEx1.TabIndex = 0;
            // 
            // groupBox6
            // 
            this.groupBox6.Controls.Add(this.bmpComboBoxFullColor);
            this.groupBox6.Controls.Add(this.bmpComboBoxDoubleColor);
            this.groupBox6.Controls.Add(this.bmpComboBoxSingleColor);
            this.groupBox6.Controls.Add(this.labelX12);
            this.groupBox6.Controls.Add(this.checkBoxXFullColor);
            this.groupBox6.Controls.Add(this.chkBoxXEnabled);
            this.groupBox6.Controls.Add(this.labelX11);
            this.groupBox6.Controls.Add(this.checkBoxXDoubleColor);
            this.groupBox6.Controls.Add(this.checkBoxXSingleColor);
            this.groupBox6.Controls.Add(this.comboBoxExBorderPlayType);
            this.groupBox6.Controls.Add(this.comboBoxExBorderSpeed);
            this.groupBox6.Dock = System.Windows.Forms.DockStyle.Left;
            this.groupBox6.Location = new System.Drawing.Point(526, 0);
            this.groupBox6.Name = "groupBox6";
            this.groupBox6.Size = new System.Drawing.Size(200, 236);
            this.groupBox6.TabIndex = 8;
            this.groupBox6.TabStop = false;
            this.groupBox6.Text = "Border";
            // 
            // bmpComboBoxFullColor
            // 
            this.bmpComboBoxFullColor.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.bmpComboBoxFullColor.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.bmpComboBoxFullColor.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.bmpComboBoxFullColor.FormattingEnabled = true;
            this.bmpComboBoxFullColor.Location = new System.Drawing.Point(77, 120);
            this.bmpComboBoxFullColor.Name = "bmpComboBoxFullColor";
            this.bmpComboBoxFullColor.Size = new System.Drawing.Size(104, 22);
            this.bmpComboBoxFullColor.TabIndex = 36;
            // 
            // bmpComboBoxDoubleColor
            // 
            this.bmpComboBoxDoubleColor.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.bmpComboBoxDoubleColor.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.bmpComboBoxDoubleColor.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.bmpComboBoxDoubleColor.FormattingEnabled = true;
            this.bmpComboBoxDoubleColor.Location = new System.Drawing.Point(77, 80);
            this.bmpComboBoxDoubleColor.Name = "bmpComboBoxDoubleColor";
            this.bmpComboBoxDoubleColor.Size = new System.Drawing.Size(104, 22);
            this.bmpComboBoxDoubleColor.TabIndex = 35;
            // 
            // bmpComboBoxSingleColor
            // 
            this.bmpComboBoxSingleColor.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.bmpComboBoxSingleColor.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.bmpComboBoxSingleColor.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.bmpComboBoxSingleColor.FormattingEnabled = true;
            this.bmpComboBoxSingleColor.Location = new System.Drawing.Point(77, 40);
            this.bmpComboBoxSingleColor.Name = "bmpComboBoxSingleColor";
            this.bmpComboBoxSingleColor.Size = new System.Drawing.Size(104, 22);
            this.bmpComboBoxSingleColor.TabIndex = 34;
            // 
            // labelX12
            // 
            this.labelX12.Location = new System.Drawing.Point(13, 202);
            this.labelX12.Name = "labelX12";
            this.labelX12.Size = new System.Drawing.Size(58, 16);
            this.labelX12.TabIndex = 12;
            this.labelX12.Text = "Speed";
            this.labelX12.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // checkBoxXFullColor
            // 
            this.checkBoxXFullColor.AutoSize = true;
            this.checkBoxXFullColor.Location = new System.Drawing.Point(19, 122);
            this.checkBoxXFullColor.Name = "checkBoxXFullColor";
            this.checkBoxXFullColor.Size = new System.Drawing.Size(41, 16);
            this.checkBoxXFullColor.TabIndex = 21;
            this.checkBoxXFullColor.Text = "RGB";
            this.checkBoxXFullColor.UseVisualStyleBackColor = true;
            // 
            // chkBoxXEnabled
            // 
            this.chkBoxXEnabled.AutoSize = true;
            this.chkBoxXEnabled.CheckAlign = System.Drawing.ContentAlignment.BottomLeft;
            this.chkBoxXEnabled.Location = new System.Drawing.Point(65, 18);
            this.chkBoxXEnabled.Name = "chkBoxXEnabled";
            this.chkBoxXEnabled.Size = new System.Drawing.Size(60, 16);
            this.chkBoxXEnabled.TabIndex = 13;
            this.chkBoxXEnabled.Text = "Border";
            this.chkBoxXEnabled.UseVisualStyleBackColor = true;
            // 
            // labelX11
            // 
            this.labelX11.Location = new System.Drawing.Point(13, 162);
            this.labelX11.Name = "labelX11";
            this.labelX11.Size = new System.Drawing.Size(58, 16);
            this.labelX11.TabIndex = 11;
            this.labelX11.Text = "Style";
            this.labelX11.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // checkBoxXDoubleColor
            // 
            this.checkBoxXDoubleColor.AutoSize = true;
            this.checkBoxXDoubleColor.Location = new System.Drawing.Point(19, 82);
            this.checkBoxXDoubleColor.Name = "checkBoxXDoubleColor";
            this.checkBoxXDoubleColor.Size = new System.Drawing.Size(35, 16);
            this.checkBoxXDoubleColor.TabIndex = 20;
            this.checkBoxXDoubleColor.Text = "RG";
            this.checkBoxXDoubleColor.UseVisualStyleBackColor = true;
            // 
            // checkBoxXSingleColor
            // 
            this.checkBoxXSingleColor.AutoSize = true;
            this.checkBoxXSingleColor.Checked = true;
            this.checkBoxXSingleColor.Location = new System.Drawing.Point(19, 42);
            this.checkBoxXSingleColor.Name = "checkBoxXSingleColor";
            this.checkBoxXSingleColor.Size = new System.Drawing.Size(29, 16);
            this.checkBoxXSingleColor.TabIndex = 19;
            this.checkBoxXSingleColor.TabStop = true;
            this.checkBoxXSingleColor.Text = "R";
            this.checkBoxXSingleColor.UseVisualStyleBackColor = true;
            // 
            // comboBoxExBorderPlayType
            // 
            this.comboBoxExBorderPlayType.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.comboBoxExBorderPlayType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxExBorderPlayType.FormattingEnabled = true;
            this.comboBoxExBorderPlayType.Location = new System.Drawing.Point(77, 159);
            this.comboBoxExBorderPlayType.Name = "comboBoxExBorderPlayType";
            this.comboBoxExBorderPlayType.Size = new System.Drawing.Size(104, 20);
            this.comboBoxExBorderPlayType.TabIndex = 16;
            // 
            // comboBoxExBorderSpeed
            // 
            this.comboBoxExBorderSpeed.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.comboBoxExBorderSpeed.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxExBorderSpeed.FormattingEnabled = true;
            this.comboBoxExBorderSpeed.Location = new System.Drawing.Point(77, 198);
            this.comboBoxExBorderSpeed.Name = "comboBoxExBorderSpeed";
            this.comboBoxExBorderSpeed.Size = new System.Drawing.Size(104, 20);
            this.comboBoxExBorderSpeed.TabIndex = 14;
            // 
            // groupBox5
            // 
            this.groupBox5.Controls.Add(this.SliderBGroup);
            this.groupBox5.Controls.Add(this.SliderGGroup);
            this.groupBox5.Controls.Add(this.SliderRGroup);
            this.groupBox5.Controls.Add(this.label1);
            this.groupBox5.Controls.Add(this.buttonXOpenFile);
            this.groupBox5.Controls.Add(this.button2);
            this.groupBox5.Controls.Add(this.numericUpDown1);
            this.groupBox5.Controls.Add(this.label3);
            this.groupBox5.Controls.Add(this.button1);
            this.groupBox5.Controls.Add(this.radioButton2);
            this.groupBox5.Controls.Add(this.radioButton1);
            this.groupBox5.Controls.Add(this.textBoxXTotalFrameCount);
            this.groupBox5.Controls.Add(this.textBoxXPath);
            this.groupBox5.Controls.Add(this.labelX7);
            this.groupBox5.Controls.Add(this.labelX6);
            this.groupBox5.Controls.Add(this.comboBoxExPlaySpeed);
            this.groupBox5.Dock = System.Windows.Forms.DockStyle.Left;
            this.groupBox5.Location = new System.Drawing.Point(106, 0);
            this.groupBox5.Name = "groupBox5";
            this.groupBox5.Size = new System.Drawing.Size(420, 236);
            this.groupBox5.TabIndex = 7;
            this.groupBox5.TabStop = false;
            this.groupBox5.Text = "Settings";
            // 
            // SliderBGroup
            // 
            this.SliderBGroup.Controls.Add(this.sliderBlue);
            this.SliderBGroup.Controls.Add(this.SliderBText);
            this.SliderBGroup.Location = new System.Drawing.Point(177, 179);
            this.SliderBGroup.Name = "SliderBGroup";
            this.SliderBGroup.Size = new System.Drawing.Size(235, 48);
            this.SliderBGroup.TabIndex = 49;
            this.SliderBGroup.TabStop = false;
            this.SliderBGroup.Text = "B";
            // 
            // sliderBlue
            // 
            this.sliderBlue.Dock = System.Windows.Forms.DockStyle.Left;
            this.sliderBlue.LargeChange = 16;
            this.sliderBlue.Location = new System.Drawing.Point(3, 17);
            this.sliderBlue.Maximum = 255;
            this.sliderBlue.Name = "sliderBlue";
            this.sliderBlue.Size = new System.Drawing.Size(186, 45);
            this.sliderBlue.SmallChange = 4;
            this.sliderBlue.TabIndex = 48;
            this.sliderBlue.TickFrequency = 16;
            // 
            // SliderBText
            // 
            this.SliderBText.Dock = System.Windows.Forms.DockStyle.Right;
            this.SliderBText.Location = new System.Drawing.Point(195, 17);
            this.SliderBText.Name = "SliderBText";
            this.SliderBText.Size = new System.Drawing.Size(37, 21);
            this.SliderBText.TabIndex = 32;
            // 
            // SliderGGroup
            // 
            this.SliderGGroup.Controls.Add(this.sliderGreen);
            this.SliderGGroup.Controls.Add(this.SliderGText);
            this.SliderGGroup.Location = new System.Drawing.Point(177, 130);
            this.SliderGGroup.Name = "SliderGGroup";
            this.SliderGGroup.Size = new System.Drawing.Size(235, 48);
            this.SliderGGroup.TabIndex = 49;
            this.SliderGGroup.TabStop = false;
            this.SliderGGroup.Text = "G";
            // 
            // sliderGreen
            // 
            this.sliderGreen.Dock = System.Windows.Forms.DockStyle.Left;
            this.sliderGreen.LargeChange = 16;
            this.sliderGreen.Location = new System.Drawing.Point(3, 17);
            this.sliderGreen.Maximum = 255;
            this.sliderGreen.Name = "sliderGreen";
            this.sliderGreen.Size = new System.Drawing.Size(186, 45);
            this.sliderGreen.SmallChange = 4;
            this.sliderGreen.TabIndex = 48;
            this.sliderGreen.TickFrequency = 16;
            // 
            // SliderGText
            // 
            this.SliderGText.Dock = System.Windows.Forms.DockStyle.Right;
            this.SliderGText.Location = new System.Drawing.Point(195, 17);
            this.SliderGText.Name = "SliderGText";
            this.SliderGText.Size = new System.Drawing.Size(37, 21);
            this.SliderGText.TabIndex = 32;
            // 
            // SliderRGroup
            // 
            this.SliderRGroup.Controls.Add(this.sliderRed);
            this.SliderRGroup.Controls.Add(this.SliderRText);
            this.SliderRGroup.Location = new System.Drawing.Point(177, 81);
            this.SliderRGroup.Name = "SliderRGroup";
            this.SliderRGroup.Size = new System.Drawing.Size(235, 48);
            this.SliderRGroup.TabIndex = 49;
            this.SliderRGroup.TabStop = false;
            this.SliderRGroup.Text = "R";
            // 
            // sliderRed
            // 
            this.sliderRed.Dock = System.Windows.Forms.DockStyle.Left;
            this.sliderRed.LargeChange = 16;
            this.sliderRed.Location = new System.Drawing.Point(3, 17);
            this.sliderRed.Maximum = 255;
            this.sliderRed.Name = "sliderRed";
            this.sliderRed.Size = new System.Drawing.Size(186, 45);
            this.sliderRed.SmallChange = 4;
            this.sliderRed.TabIndex = 48;
            this.sliderRed.TickFrequency = 16;
            // 
            // SliderRText
            // 
            this.SliderRText.Dock = System.Windows.Forms.DockStyle.Right;
            this.SliderRText.Location = new System.Drawing.Point(195, 17);
            this.SliderRText.Name = "SliderRText";
            this.SliderRText.Size = new System.Drawing.Size(37, 21);
            this.SliderRText.TabIndex = 32;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.label1.Location = new System.Drawing.Point(130, 68);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(29, 12);
            this.label1.TabIndex = 45;
            this.label1.Text = "File";
            // 
            // buttonXOpenFile
            // 
            this.buttonXOpenFile.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.buttonXOpenFile.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.buttonXOpenFile.Location = new System.Drawing.Point(338, 56);
            this.buttonXOpenFile.Name = "buttonXOpenFile";
            this.buttonXOpenFile.Size = new System.Drawing.Size(41, 24);
            this.buttonXOpenFile.TabIndex = 44;
            this.buttonXOpenFile.Text = "Open";
            this.buttonXOpenFile.UseVisualStyleBackColor = true;
            // 
            // button2
            // 
            this.button2.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.button2.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.button2.Location = new System.Drawing.Point(338, 20);
            this.button2.Name = "button2";
            this.button2.Size = new System.Drawing.Size(41, 24);
            this.button2.TabIndex = 44;
            this.button2.Text = "Info";
            this.button2.UseVisualStyleBackColor = true;
            // 
            // numericUpDown1
            // 
            this.numericUpDown1.Increment = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this.numericUpDown1.Location = new System.Drawing.Point(283, 23);
            this.numericUpDown1.Maximum = new decimal(new int[] {
            200,
            0,
            0,
            0});
            this.numericUpDown1.Minimum = new decimal(new int[] {
            42,
            0,
            0,
            0});
            this.numericUpDown1.Name = "numericUpDown1";
            this.numericUpDown1.Size = new System.Drawing.Size(55, 21);
            this.numericUpDown1.TabIndex = 43;
            this.numericUpDown1.Value = new decimal(new int[] {
            42,
            0,
            0,
            0});
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.label3.Location = new System.Drawing.Point(216, 32);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(41, 12);
            this.label3.TabIndex = 42;
            this.label3.Text = "Period";
            // 
            // button1
            // 
            this.button1.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Lime;
            this.button1.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.button1.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.button1.Location = new System.Drawing.Point(130, 21);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(75, 23);
            this.button1.TabIndex = 41;
            this.button1.Text = "Edit";
            this.button1.UseVisualStyleBackColor = true;
            // 
            // radioButton2
            // 
            this.radioButton2.AutoSize = true;
            this.radioButton2.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.radioButton2.Location = new System.Drawing.Point(28, 28);
            this.radioButton2.Name = "radioButton2";
            this.radioButton2.Size = new System.Drawing.Size(101, 16);
            this.radioButton2.TabIndex = 39;
            this.radioButton2.TabStop = true;
            this.radioButton2.Text = "TextAnimation";
            this.radioButton2.UseVisualStyleBackColor = true;
            // 
            // radioButton1
            // 
            this.radioButton1.AutoSize = true;
            this.radioButton1.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.radioButton1.Location = new System.Drawing.Point(28, 64);
            this.radioButton1.Name = "radioButton1";
            this.radioButton1.Size = new System.Drawing.Size(83, 16);
            this.radioButton1.TabIndex = 37;
            this.radioButton1.TabStop = true;
            this.radioButton1.Text = "LocalFiles";
            this.radioButton1.UseVisualStyleBackColor = true;
            // 
            // textBoxXTotalFrameCount
            // 
            this.textBoxXTotalFrameCount.Location = new System.Drawing.Point(28, 193);
            this.textBoxXTotalFrameCount.Name = "textBoxXTotalFrameCount";
            this.textBoxXTotalFrameCount.Size = new System.Drawing.Size(128, 21);
            this.textBoxXTotalFrameCount.TabIndex = 32;
            // 
            // textBoxXPath
            // 
            this.textBoxXPath.Location = new System.Drawing.Point(179, 59);
            this.textBoxXPath.Name = "textBoxXPath";
            this.textBoxXPath.Size = new System.Drawing.Size(144, 21);
            this.textBoxXPath.TabIndex = 32;
            // 
            // labelX7
            // 
            this.labelX7.Location = new System.Drawing.Point(28, 168);
            this.labelX7.Name = "labelX7";
            this.labelX7.Size = new System.Drawing.Size(110, 16);
            this.labelX7.TabIndex = 31;
            this.labelX7.Text = "Frames";
            this.labelX7.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // labelX6
            // 
            this.labelX6.Location = new System.Drawing.Point(28, 116);
            this.labelX6.Name = "labelX6";
            this.labelX6.Size = new System.Drawing.Size(110, 16);
            this.labelX6.TabIndex = 31;
            this.labelX6.Text = "Speed";
            this.labelX6.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // comboBoxExPlaySpeed
            // 
            this.comboBoxExPlaySpeed.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.comboBoxExPlaySpeed.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxExPlaySpeed.FormattingEnabled = true;
            this.comboBoxExPlaySpeed.Location = new System.Drawing.Point(28, 140);
            this.comboBoxExPlaySpeed.Name = "comboBoxExPlaySpeed";
            this.comboBoxExPlaySpeed.Size = new System.Drawing.Size(130, 20);
            this.comboBoxExPlaySpeed.TabIndex = 30;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.numericUpDownHeight);
            this.groupBox1.Controls.Add(this.labelX4);
            this.groupBox1.Controls.Add(this.numericUpDownWidth);
            this.groupBox1.Controls.Add(this.labelX3);
            this.groupBox1.Controls.Add(this.numericUpDownY);
            this.groupBox1.Controls.Add(this.labelX2);
            this.groupBox1.Controls.Add(this.numericUpDownX);
            this.groupBox1.Controls.Add(this.labelX1);
            this.groupBox1.Dock = System.Windows.Forms.DockStyle.Left;
            this.groupBox1.Location = new System.Drawing.Point(0, 0);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(106, 236);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Location";
            // 
            // numericUpDownHeight
            // 
            this.numericUpDownHeight.Location = new System.Drawing.Point(8, 199);
            this.numericUpDownHeight.Name = "numericUpDownHeight";
            this.numericUpDownHeight.Size = new System.Drawing.Size(82, 21);
            this.numericUpDownHeight.TabIndex = 1;
            // 
            // labelX4
            // 
            this.labelX4.Location = new System.Drawing.Point(6, 180);
            this.labelX4.Name = "labelX4";
            this.labelX4.Size = new System.Drawing.Size(58, 16);
            this.labelX4.TabIndex = 0;
            this.labelX4.Text = "H";
            this.labelX4.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // numericUpDownWidth
            // 
            this.numericUpDownWidth.Location = new System.Drawing.Point(8, 145);
            this.numericUpDownWidth.Name = "numericUpDownWidth";
            this.numericUpDownWidth.Size = new System.Drawing.Size(82, 21);
            this.numericUpDownWidth.TabIndex = 1;
            // 
            // labelX3
            // 
            this.labelX3.Location = new System.Drawing.Point(6, 126);
            this.labelX3.Name = "labelX3";
            this.labelX3.Size = new System.Drawing.Size(58, 16);
            this.labelX3.TabIndex = 0;
            this.labelX3.Text = "W";
            this.labelX3.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // numericUpDownY
            // 
            this.numericUpDownY.Location = new System.Drawing.Point(8, 91);
            this.numericUpDownY.Name = "numericUpDownY";
            this.numericUpDownY.Size = new System.Drawing.Size(82, 21);
            this.numericUpDownY.TabIndex = 1;
            // 
            // labelX2
            // 
            this.labelX2.Location = new System.Drawing.Point(6, 72);
            this.labelX2.Name = "labelX2";
            this.labelX2.Size = new System.Drawing.Size(58, 16);
            this.labelX2.TabIndex = 0;
            this.labelX2.Text = "Y";
            this.labelX2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // numericUpDownX
            // 
            this.numericUpDownX.Location = new System.Drawing.Point(8, 37);
            this.numericUpDownX.Name = "numericUpDownX";
            this.numericUpDownX.Size = new System.Drawing.Size(82, 21);
            this.numericUpDownX.TabIndex = 1;
            // 
            // labelX1
            // 
            this.labelX1.Location = new System.Drawing.Point(6, 18);
            this.labelX1.Name = "labelX1";
            this.labelX1.Size = new System.Drawing.Size(58, 16);
            this.labelX1.TabIndex = 0;
            this.labelX1.Text = "X";
            this.labelX1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // Page_Movie
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.panelEx1);
            this.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.Name = "Page_Movie";
            this.Size = new System.Drawing.Size(1035, 236);
            this.panelEx1.ResumeLayout(false);
            this.groupBox6.ResumeLayout(false);
            this.groupBox6.PerformLayout();
            this.groupBox5.ResumeLayout(false);
            this.groupBox5.PerformLayout();
            this.SliderBGroup.ResumeLayout(false);
            this.SliderBGroup.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.sliderBlue)).EndInit();
            this.SliderGGroup.ResumeLayout(false);
            this.SliderGGroup.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.sliderGreen)).EndInit();
            this.SliderRGroup.ResumeLayout(false);
            this.SliderRGroup.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.sliderRed)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown1)).EndInit();
            this.groupBox1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownHeight)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownWidth)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownY)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownX)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Panel panelEx1;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.NumericUpDown numericUpDownHeight;
        private System.Windows.Forms.Label labelX4;
        private System.Windows.Forms.NumericUpDown numericUpDownWidth;
        private System.Windows.Forms.Label labelX3;
        private System.Windows.Forms.NumericUpDown numericUpDownY;
        private System.Windows.Forms.Label labelX2;
        private System.Windows.Forms.NumericUpDown numericUpDownX;
        private System.Windows.Forms.Label labelX1;
        private System.Windows.Forms.Label labelX12;
        private System.Windows.Forms.RadioButton checkBoxXFullColor;
        private System.Windows.Forms.Label labelX11;
        private System.Windows.Forms.RadioButton checkBoxXDoubleColor;
        private System.Windows.Forms.RadioButton checkBoxXSingleColor;
        private System.Windows.Forms.ComboBox comboBoxExBorderSpeed;
        private System.Windows.Forms.ComboBox comboBoxExBorderPlayType;
        private System.Windows.Forms.CheckBox chkBoxXEnabled;
        private System.Windows.Forms.GroupBox groupBox6;
        private System.Windows.Forms.GroupBox groupBox5;
        private System.Windows.Forms.TextBox textBoxXPath;
        private System.Windows.Forms.Label labelX7;
        private System.Windows.Forms.Label labelX6;
        private System.Windows.Forms.ComboBox comboBoxExPlaySpeed;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Button buttonXOpenFile;
        private System.Windows.Forms.Button button2;
        private System.Windows.Forms.NumericUpDown numericUpDown1;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Button button1;
        private System.Windows.Forms.RadioButton radioButton2;
        private System.Windows.Forms.RadioButton radioButton1;
        private System.Windows.Forms.TextBox textBoxXTotalFrameCount;
        private System.Windows.Forms.TrackBar sliderRed;
        private System.Windows.Forms.GroupBox SliderBGroup;
        private System.Windows.Forms.TrackBar sliderBlue;
        private System.Windows.Forms.TextBox SliderBText;
        private System.Windows.Forms.GroupBox SliderGGroup;
        private System.Windows.Forms.TrackBar sliderGreen;
        private System.Windows.Forms.TextBox SliderGText;
        private System.Windows.Forms.GroupBox SliderRGroup;
        private System.Windows.Forms.TextBox SliderRText;
        private LEDEntity.BmpComboBox bmpComboBoxFullColor;
        private LEDEntity.BmpComboBox bmpComboBoxDoubleColor;
        private LEDEntity.BmpComboBox bmpComboBoxSingleColor;


    }
}
