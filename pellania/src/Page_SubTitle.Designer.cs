namespace pellania
{
    partial class Page_SubTitle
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
            this.components = new System.ComponentModel.Container();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.groupBox5 = new System.Windows.Forms.GroupBox();
            this.richTextBox1 = new System.Windows.Forms.RichTextBox();
            this.Font_panel = new System.Windows.Forms.Panel();
            this.colorButtonTextBg = new ColorButton();
            this.colorButtonBg = new ColorButton();
            this.colorButtonText = new ColorButton();
            this.myNumericUpDownWordSpace = new System.Windows.Forms.NumericUpDown();
            this.myNumericUpDownLineSpace = new System.Windows.Forms.NumericUpDown();
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.toolStripButtonLeft = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripButtonCenter = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripButtonRight = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripButtonBold = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripButtonItalic = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator5 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripButtonUnderline = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator6 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripButtonVFont = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator7 = new System.Windows.Forms.ToolStripSeparator();
            this.comboBoxExFont = new System.Windows.Forms.ComboBox();
            this.comboBox3 = new System.Windows.Forms.ComboBox();
            this.groupBoxBorder = new System.Windows.Forms.GroupBox();
            this.bmpComboBoxFullColor = new LEDEntity.BmpComboBox();
            this.bmpComboBoxDoubleColor = new LEDEntity.BmpComboBox();
            this.bmpComboBoxSingleColor = new LEDEntity.BmpComboBox();
            this.labelX12 = new System.Windows.Forms.Label();
            this.comboBoxExBorderSpeed = new System.Windows.Forms.ComboBox();
            this.checkBoxXFullColor = new System.Windows.Forms.RadioButton();
            this.comboBoxExBorderPlayType = new System.Windows.Forms.ComboBox();
            this.chkBoxXEnabled = new System.Windows.Forms.CheckBox();
            this.checkBoxXSingleColor = new System.Windows.Forms.RadioButton();
            this.labelX11 = new System.Windows.Forms.Label();
            this.checkBoxXDoubleColor = new System.Windows.Forms.RadioButton();
            this.groupBoxStyle = new System.Windows.Forms.GroupBox();
            this.checkBox1 = new System.Windows.Forms.CheckBox();
            this.radioButton2 = new System.Windows.Forms.RadioButton();
            this.radioButton1 = new System.Windows.Forms.RadioButton();
            this.comboBox1 = new System.Windows.Forms.ComboBox();
            this.comboBox2 = new System.Windows.Forms.ComboBox();
            this.labelX10 = new System.Windows.Forms.Label();
            this.comboBoxExClearType = new System.Windows.Forms.ComboBox();
            this.label6 = new System.Windows.Forms.Label();
            this.labelX9 = new System.Windows.Forms.Label();
            this.comboBox4 = new System.Windows.Forms.ComboBox();
            this.labelX8 = new System.Windows.Forms.Label();
            this.comboBoxExEffectSpeed = new System.Windows.Forms.ComboBox();
            this.comboBox5 = new System.Windows.Forms.ComboBox();
            this.comboBoxExEffect = new System.Windows.Forms.ComboBox();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.numericUpDownHeight = new System.Windows.Forms.NumericUpDown();
            this.labelX4 = new System.Windows.Forms.Label();
            this.numericUpDownWidth = new System.Windows.Forms.NumericUpDown();
            this.labelX3 = new System.Windows.Forms.Label();
            this.numericUpDownY = new System.Windows.Forms.NumericUpDown();
            this.labelX2 = new System.Windows.Forms.Label();
            this.numericUpDownX = new System.Windows.Forms.NumericUpDown();
            this.labelX1 = new System.Windows.Forms.Label();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.groupBox5.SuspendLayout();
            this.Font_panel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.myNumericUpDownWordSpace)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.myNumericUpDownLineSpace)).BeginInit();
            this.toolStrip1.SuspendLayout();
            this.groupBoxBorder.SuspendLayout();
            this.groupBoxStyle.SuspendLayout();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownHeight)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownWidth)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownY)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownX)).BeginInit();
            this.SuspendLayout();

            this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer1.Location = new System.Drawing.Point(106, 0);
            this.splitContainer1.Name = "splitContainer1";
            this.splitContainer1.Panel1.Controls.Add(this.groupBox5);
            this.splitContainer1.Panel2.Controls.Add(this.groupBoxBorder);
            this.splitContainer1.Panel2.Controls.Add(this.groupBoxStyle);
            this.splitContainer1.Size = new System.Drawing.Size(1168, 236);
            this.splitContainer1.SplitterDistance = 736;
            this.splitContainer1.TabIndex = 3;

            this.groupBox5.Controls.Add(this.richTextBox1);
            this.groupBox5.Controls.Add(this.Font_panel);
            this.groupBox5.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBox5.Location = new System.Drawing.Point(0, 0);
            this.groupBox5.Name = "groupBox5";
            this.groupBox5.Size = new System.Drawing.Size(736, 236);
            this.groupBox5.TabIndex = 7;
            this.groupBox5.TabStop = false;
            this.groupBox5.Text = "Edit";

            this.richTextBox1.BackColor = System.Drawing.Color.Black;
            this.richTextBox1.DetectUrls = false;
            this.richTextBox1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.richTextBox1.Font = new System.Drawing.Font("Times New Roman", 10.5F);
            this.richTextBox1.ForeColor = System.Drawing.Color.Red;
            this.richTextBox1.HideSelection = false;
            this.richTextBox1.Location = new System.Drawing.Point(3, 58);
            this.richTextBox1.Margin = new System.Windows.Forms.Padding(2, 4, 2, 4);
            this.richTextBox1.Name = "richTextBox1";
            this.richTextBox1.Size = new System.Drawing.Size(730, 175);
            this.richTextBox1.TabIndex = 3;
            this.richTextBox1.Text = "";

            this.Font_panel.Controls.Add(this.colorButtonTextBg);
            this.Font_panel.Controls.Add(this.colorButtonBg);
            this.Font_panel.Controls.Add(this.colorButtonText);
            this.Font_panel.Controls.Add(this.myNumericUpDownWordSpace);
            this.Font_panel.Controls.Add(this.myNumericUpDownLineSpace);
            this.Font_panel.Controls.Add(this.toolStrip1);
            this.Font_panel.Controls.Add(this.comboBoxExFont);
            this.Font_panel.Controls.Add(this.comboBox3);
            this.Font_panel.Dock = System.Windows.Forms.DockStyle.Top;
            this.Font_panel.Location = new System.Drawing.Point(3, 17);
            this.Font_panel.Name = "Font_panel";
            this.Font_panel.Size = new System.Drawing.Size(730, 41);
            this.Font_panel.TabIndex = 0;

            this.colorButtonTextBg.Automatic = "Automatic";
            this.colorButtonTextBg.Color = System.Drawing.Color.Transparent;
            this.colorButtonTextBg.Location = new System.Drawing.Point(205, 4);
            this.colorButtonTextBg.MoreColors = "More Colors...";
            this.colorButtonTextBg.Name = "colorButtonTextBg";
            this.colorButtonTextBg.Size = new System.Drawing.Size(33, 20);
            this.colorButtonTextBg.TabIndex = 62;
            this.colorButtonTextBg.Text = "SelectionBackColor";
            this.colorButtonTextBg.UseVisualStyleBackColor = true;

            this.colorButtonBg.Automatic = "Automatic";
            this.colorButtonBg.Color = System.Drawing.Color.Transparent;
            this.colorButtonBg.Location = new System.Drawing.Point(247, 4);
            this.colorButtonBg.MoreColors = "More Colors...";
            this.colorButtonBg.Name = "colorButtonBg";
            this.colorButtonBg.Size = new System.Drawing.Size(33, 20);
            this.colorButtonBg.TabIndex = 61;
            this.colorButtonBg.Text = "BackGroundColor";
            this.colorButtonBg.UseVisualStyleBackColor = true;

            this.colorButtonText.Automatic = "Automatic";
            this.colorButtonText.Color = System.Drawing.Color.Transparent;
            this.colorButtonText.Location = new System.Drawing.Point(163, 4);
            this.colorButtonText.MoreColors = "More Colors...";
            this.colorButtonText.Name = "colorButtonText";
            this.colorButtonText.Size = new System.Drawing.Size(33, 20);
            this.colorButtonText.TabIndex = 61;
            this.colorButtonText.Text = "TextColor";
            this.colorButtonText.UseVisualStyleBackColor = true;

            this.myNumericUpDownWordSpace.Location = new System.Drawing.Point(338, 4);
            this.myNumericUpDownWordSpace.Maximum = 1000M;
            this.myNumericUpDownWordSpace.Minimum = -100M;
            this.myNumericUpDownWordSpace.Name = "myNumericUpDownWordSpace";
            this.myNumericUpDownWordSpace.Size = new System.Drawing.Size(47, 21);
            this.myNumericUpDownWordSpace.TabIndex = 5;

            this.myNumericUpDownLineSpace.Location = new System.Drawing.Point(286, 4);
            this.myNumericUpDownLineSpace.Minimum = 1M;
            this.myNumericUpDownLineSpace.Name = "myNumericUpDownLineSpace";
            this.myNumericUpDownLineSpace.Size = new System.Drawing.Size(47, 21);
            this.myNumericUpDownLineSpace.TabIndex = 4;
            this.myNumericUpDownLineSpace.Value = 1M;

            this.toolStrip1.BackColor = System.Drawing.Color.FromArgb(215, 228, 242);
            this.toolStrip1.Dock = System.Windows.Forms.DockStyle.None;
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
                this.toolStripButtonLeft,
                this.toolStripSeparator1,
                this.toolStripButtonCenter,
                this.toolStripSeparator2,
                this.toolStripButtonRight,
                this.toolStripSeparator3,
                this.toolStripButtonBold,
                this.toolStripSeparator4,
                this.toolStripButtonItalic,
                this.toolStripSeparator5,
                this.toolStripButtonUnderline,
                this.toolStripSeparator6,
                this.toolStripButtonVFont,
                this.toolStripSeparator7});
            this.toolStrip1.Location = new System.Drawing.Point(390, 4);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Size = new System.Drawing.Size(215, 25);
            this.toolStrip1.TabIndex = 55;
            this.toolStrip1.Text = "toolStrip1";

            this.toolStripButtonLeft.CheckOnClick = true;
            this.toolStripButtonLeft.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButtonLeft.Image = pellania.Properties.Resources.left;
            this.toolStripButtonLeft.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonLeft.Name = "toolStripButtonLeft";
            this.toolStripButtonLeft.Size = new System.Drawing.Size(23, 22);
            this.toolStripButtonLeft.Text = "AlignLeft";

            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(6, 25);

            this.toolStripButtonCenter.CheckOnClick = true;
            this.toolStripButtonCenter.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButtonCenter.Image = pellania.Properties.Resources.center;
            this.toolStripButtonCenter.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonCenter.Name = "toolStripButtonCenter";
            this.toolStripButtonCenter.Size = new System.Drawing.Size(23, 22);
            this.toolStripButtonCenter.Text = "AlignCenter";

            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(6, 25);

            this.toolStripButtonRight.CheckOnClick = true;
            this.toolStripButtonRight.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButtonRight.Image = pellania.Properties.Resources.right;
            this.toolStripButtonRight.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonRight.Name = "toolStripButtonRight";
            this.toolStripButtonRight.Size = new System.Drawing.Size(23, 22);
            this.toolStripButtonRight.Text = "AlignRight";

            this.toolStripSeparator3.Name = "toolStripSeparator3";
            this.toolStripSeparator3.Size = new System.Drawing.Size(6, 25);

            this.toolStripButtonBold.CheckOnClick = true;
            this.toolStripButtonBold.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButtonBold.Image = pellania.Properties.Resources.bold;
            this.toolStripButtonBold.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonBold.Name = "toolStripButtonBold";
            this.toolStripButtonBold.Size = new System.Drawing.Size(23, 22);
            this.toolStripButtonBold.Text = "Bold";

            this.toolStripSeparator4.Name = "toolStripSeparator4";
            this.toolStripSeparator4.Size = new System.Drawing.Size(6, 25);

            this.toolStripButtonItalic.CheckOnClick = true;
            this.toolStripButtonItalic.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButtonItalic.Image = pellania.Properties.Resources.italic;
            this.toolStripButtonItalic.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonItalic.Name = "toolStripButtonItalic";
            this.toolStripButtonItalic.Size = new System.Drawing.Size(23, 22);
            this.toolStripButtonItalic.Text = "Italic";

            this.toolStripSeparator5.Name = "toolStripSeparator5";
            this.toolStripSeparator5.Size = new System.Drawing.Size(6, 25);

            this.toolStripButtonUnderline.CheckOnClick = true;
            this.toolStripButtonUnderline.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButtonUnderline.Image = pellania.Properties.Resources.underline;
            this.toolStripButtonUnderline.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonUnderline.Name = "toolStripButtonUnderline";
            this.toolStripButtonUnderline.Size = new System.Drawing.Size(23, 22);
            this.toolStripButtonUnderline.Text = "Underline";

            this.toolStripSeparator6.Name = "toolStripSeparator6";
            this.toolStripSeparator6.Size = new System.Drawing.Size(6, 25);

            this.toolStripButtonVFont.CheckOnClick = true;
            this.toolStripButtonVFont.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButtonVFont.Image = pellania.Properties.Resources.rotate16;
            this.toolStripButtonVFont.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonVFont.Name = "toolStripButtonVFont";
            this.toolStripButtonVFont.Size = new System.Drawing.Size(23, 22);
            this.toolStripButtonVFont.Text = "Couplet";

            this.toolStripSeparator7.Name = "toolStripSeparator7";
            this.toolStripSeparator7.Size = new System.Drawing.Size(6, 25);

            this.comboBoxExFont.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxExFont.FormattingEnabled = true;
            this.comboBoxExFont.Location = new System.Drawing.Point(3, 4);
            this.comboBoxExFont.Name = "comboBoxExFont";
            this.comboBoxExFont.Size = new System.Drawing.Size(99, 20);
            this.comboBoxExFont.TabIndex = 54;

            this.comboBox3.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox3.FormattingEnabled = true;
            this.comboBox3.Location = new System.Drawing.Point(107, 4);
            this.comboBox3.Name = "comboBox3";
            this.comboBox3.Size = new System.Drawing.Size(51, 20);
            this.comboBox3.TabIndex = 54;

            this.groupBoxBorder.Controls.Add(this.bmpComboBoxFullColor);
            this.groupBoxBorder.Controls.Add(this.bmpComboBoxDoubleColor);
            this.groupBoxBorder.Controls.Add(this.bmpComboBoxSingleColor);
            this.groupBoxBorder.Controls.Add(this.labelX12);
            this.groupBoxBorder.Controls.Add(this.comboBoxExBorderSpeed);
            this.groupBoxBorder.Controls.Add(this.checkBoxXFullColor);
            this.groupBoxBorder.Controls.Add(this.comboBoxExBorderPlayType);
            this.groupBoxBorder.Controls.Add(this.chkBoxXEnabled);
            this.groupBoxBorder.Controls.Add(this.checkBoxXSingleColor);
            this.groupBoxBorder.Controls.Add(this.labelX11);
            this.groupBoxBorder.Controls.Add(this.checkBoxXDoubleColor);
            this.groupBoxBorder.Dock = System.Windows.Forms.DockStyle.Left;
            this.groupBoxBorder.Location = new System.Drawing.Point(212, 0);
            this.groupBoxBorder.Name = "groupBoxBorder";
            this.groupBoxBorder.Size = new System.Drawing.Size(194, 236);
            this.groupBoxBorder.TabIndex = 9;
            this.groupBoxBorder.TabStop = false;
            this.groupBoxBorder.Text = "Border";

            this.bmpComboBoxFullColor.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.bmpComboBoxFullColor.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.bmpComboBoxFullColor.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.bmpComboBoxFullColor.FormattingEnabled = true;
            this.bmpComboBoxFullColor.Location = new System.Drawing.Point(93, 121);
            this.bmpComboBoxFullColor.Name = "bmpComboBoxFullColor";
            this.bmpComboBoxFullColor.Size = new System.Drawing.Size(91, 22);
            this.bmpComboBoxFullColor.TabIndex = 53;

            this.bmpComboBoxDoubleColor.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.bmpComboBoxDoubleColor.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.bmpComboBoxDoubleColor.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.bmpComboBoxDoubleColor.FormattingEnabled = true;
            this.bmpComboBoxDoubleColor.Location = new System.Drawing.Point(93, 81);
            this.bmpComboBoxDoubleColor.Name = "bmpComboBoxDoubleColor";
            this.bmpComboBoxDoubleColor.Size = new System.Drawing.Size(91, 22);
            this.bmpComboBoxDoubleColor.TabIndex = 52;

            this.bmpComboBoxSingleColor.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.bmpComboBoxSingleColor.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.bmpComboBoxSingleColor.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.bmpComboBoxSingleColor.FormattingEnabled = true;
            this.bmpComboBoxSingleColor.Location = new System.Drawing.Point(93, 41);
            this.bmpComboBoxSingleColor.Name = "bmpComboBoxSingleColor";
            this.bmpComboBoxSingleColor.Size = new System.Drawing.Size(91, 22);
            this.bmpComboBoxSingleColor.TabIndex = 51;

            this.labelX12.Location = new System.Drawing.Point(6, 203);
            this.labelX12.Name = "labelX12";
            this.labelX12.Size = new System.Drawing.Size(81, 17);
            this.labelX12.TabIndex = 44;
            this.labelX12.Text = "Speed";
            this.labelX12.TextAlign = System.Drawing.ContentAlignment.MiddleRight;

            this.comboBoxExBorderSpeed.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.comboBoxExBorderSpeed.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxExBorderSpeed.FormattingEnabled = true;
            this.comboBoxExBorderSpeed.Location = new System.Drawing.Point(93, 199);
            this.comboBoxExBorderSpeed.Name = "comboBoxExBorderSpeed";
            this.comboBoxExBorderSpeed.Size = new System.Drawing.Size(91, 20);
            this.comboBoxExBorderSpeed.TabIndex = 46;

            this.checkBoxXFullColor.AutoSize = true;
            this.checkBoxXFullColor.Location = new System.Drawing.Point(25, 123);
            this.checkBoxXFullColor.Name = "checkBoxXFullColor";
            this.checkBoxXFullColor.Size = new System.Drawing.Size(41, 16);
            this.checkBoxXFullColor.TabIndex = 50;
            this.checkBoxXFullColor.Text = "RGB";
            this.checkBoxXFullColor.UseVisualStyleBackColor = true;

            this.comboBoxExBorderPlayType.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.comboBoxExBorderPlayType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxExBorderPlayType.FormattingEnabled = true;
            this.comboBoxExBorderPlayType.Location = new System.Drawing.Point(93, 160);
            this.comboBoxExBorderPlayType.Name = "comboBoxExBorderPlayType";
            this.comboBoxExBorderPlayType.Size = new System.Drawing.Size(91, 20);
            this.comboBoxExBorderPlayType.TabIndex = 47;

            this.chkBoxXEnabled.AutoSize = true;
            this.chkBoxXEnabled.CheckAlign = System.Drawing.ContentAlignment.BottomLeft;
            this.chkBoxXEnabled.Location = new System.Drawing.Point(81, 19);
            this.chkBoxXEnabled.Name = "chkBoxXEnabled";
            this.chkBoxXEnabled.Size = new System.Drawing.Size(60, 16);
            this.chkBoxXEnabled.TabIndex = 45;
            this.chkBoxXEnabled.Text = "Border";
            this.chkBoxXEnabled.UseVisualStyleBackColor = true;

            this.checkBoxXSingleColor.AutoSize = true;
            this.checkBoxXSingleColor.Checked = true;
            this.checkBoxXSingleColor.Location = new System.Drawing.Point(25, 43);
            this.checkBoxXSingleColor.Name = "checkBoxXSingleColor";
            this.checkBoxXSingleColor.Size = new System.Drawing.Size(29, 16);
            this.checkBoxXSingleColor.TabIndex = 48;
            this.checkBoxXSingleColor.TabStop = true;
            this.checkBoxXSingleColor.Text = "R";
            this.checkBoxXSingleColor.UseVisualStyleBackColor = true;

            this.labelX11.Location = new System.Drawing.Point(6, 163);
            this.labelX11.Name = "labelX11";
            this.labelX11.Size = new System.Drawing.Size(81, 17);
            this.labelX11.TabIndex = 43;
            this.labelX11.Text = "Style";
            this.labelX11.TextAlign = System.Drawing.ContentAlignment.MiddleRight;

            this.checkBoxXDoubleColor.AutoSize = true;
            this.checkBoxXDoubleColor.Location = new System.Drawing.Point(25, 83);
            this.checkBoxXDoubleColor.Name = "checkBoxXDoubleColor";
            this.checkBoxXDoubleColor.Size = new System.Drawing.Size(35, 16);
            this.checkBoxXDoubleColor.TabIndex = 49;
            this.checkBoxXDoubleColor.Text = "RG";
            this.checkBoxXDoubleColor.UseVisualStyleBackColor = true;

            this.groupBoxStyle.Controls.Add(this.checkBox1);
            this.groupBoxStyle.Controls.Add(this.radioButton2);
            this.groupBoxStyle.Controls.Add(this.radioButton1);
            this.groupBoxStyle.Controls.Add(this.comboBox1);
            this.groupBoxStyle.Controls.Add(this.comboBox2);
            this.groupBoxStyle.Controls.Add(this.labelX10);
            this.groupBoxStyle.Controls.Add(this.comboBoxExClearType);
            this.groupBoxStyle.Controls.Add(this.label6);
            this.groupBoxStyle.Controls.Add(this.labelX9);
            this.groupBoxStyle.Controls.Add(this.comboBox4);
            this.groupBoxStyle.Controls.Add(this.labelX8);
            this.groupBoxStyle.Controls.Add(this.comboBoxExEffectSpeed);
            this.groupBoxStyle.Controls.Add(this.comboBox5);
            this.groupBoxStyle.Controls.Add(this.comboBoxExEffect);
            this.groupBoxStyle.Dock = System.Windows.Forms.DockStyle.Left;
            this.groupBoxStyle.Location = new System.Drawing.Point(0, 0);
            this.groupBoxStyle.Name = "groupBoxStyle";
            this.groupBoxStyle.Size = new System.Drawing.Size(212, 236);
            this.groupBoxStyle.TabIndex = 8;
            this.groupBoxStyle.TabStop = false;
            this.groupBoxStyle.Text = "Style";

            this.checkBox1.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.checkBox1.Location = new System.Drawing.Point(12, 177);
            this.checkBox1.Name = "checkBox1";
            this.checkBox1.Size = new System.Drawing.Size(81, 22);
            this.checkBox1.TabIndex = 56;
            this.checkBox1.Text = "BEffect";
            this.checkBox1.UseVisualStyleBackColor = true;

            this.radioButton2.Checked = true;
            this.radioButton2.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.radioButton2.Location = new System.Drawing.Point(12, 15);
            this.radioButton2.Name = "radioButton2";
            this.radioButton2.Size = new System.Drawing.Size(87, 22);
            this.radioButton2.TabIndex = 55;
            this.radioButton2.TabStop = true;
            this.radioButton2.Text = "Style";
            this.radioButton2.UseVisualStyleBackColor = true;

            this.radioButton1.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.radioButton1.Location = new System.Drawing.Point(12, 45);
            this.radioButton1.Name = "radioButton1";
            this.radioButton1.Size = new System.Drawing.Size(87, 22);
            this.radioButton1.TabIndex = 54;
            this.radioButton1.Text = "MagicStyle";
            this.radioButton1.UseVisualStyleBackColor = true;

            this.comboBox1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox1.FormattingEnabled = true;
            this.comboBox1.Location = new System.Drawing.Point(99, 176);
            this.comboBox1.Name = "comboBox1";
            this.comboBox1.Size = new System.Drawing.Size(107, 20);
            this.comboBox1.TabIndex = 57;

            this.comboBox2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox2.FormattingEnabled = true;
            this.comboBox2.Location = new System.Drawing.Point(99, 203);
            this.comboBox2.Name = "comboBox2";
            this.comboBox2.Size = new System.Drawing.Size(107, 20);
            this.comboBox2.TabIndex = 59;

            this.labelX10.Location = new System.Drawing.Point(12, 135);
            this.labelX10.Name = "labelX10";
            this.labelX10.Size = new System.Drawing.Size(81, 20);
            this.labelX10.TabIndex = 52;
            this.labelX10.Text = "Exit";
            this.labelX10.TextAlign = System.Drawing.ContentAlignment.MiddleRight;

            this.comboBoxExClearType.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.comboBoxExClearType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxExClearType.FormattingEnabled = true;
            this.comboBoxExClearType.Location = new System.Drawing.Point(99, 135);
            this.comboBoxExClearType.Name = "comboBoxExClearType";
            this.comboBoxExClearType.Size = new System.Drawing.Size(107, 20);
            this.comboBoxExClearType.TabIndex = 46;

            this.label6.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.label6.Location = new System.Drawing.Point(12, 204);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(81, 22);
            this.label6.TabIndex = 58;
            this.label6.Text = "Speed";
            this.label6.TextAlign = System.Drawing.ContentAlignment.MiddleRight;

            this.labelX9.Location = new System.Drawing.Point(12, 103);
            this.labelX9.Name = "labelX9";
            this.labelX9.Size = new System.Drawing.Size(81, 22);
            this.labelX9.TabIndex = 53;
            this.labelX9.Text = "Stay";
            this.labelX9.TextAlign = System.Drawing.ContentAlignment.MiddleRight;

            this.comboBox4.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.comboBox4.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox4.FormattingEnabled = true;
            this.comboBox4.Location = new System.Drawing.Point(99, 105);
            this.comboBox4.Name = "comboBox4";
            this.comboBox4.Size = new System.Drawing.Size(107, 20);
            this.comboBox4.TabIndex = 47;

            this.labelX8.Location = new System.Drawing.Point(12, 73);
            this.labelX8.Name = "labelX8";
            this.labelX8.Size = new System.Drawing.Size(81, 22);
            this.labelX8.TabIndex = 51;
            this.labelX8.Text = "Speed";
            this.labelX8.TextAlign = System.Drawing.ContentAlignment.MiddleRight;

            this.comboBoxExEffectSpeed.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.comboBoxExEffectSpeed.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxExEffectSpeed.FormattingEnabled = true;
            this.comboBoxExEffectSpeed.Location = new System.Drawing.Point(99, 75);
            this.comboBoxExEffectSpeed.Name = "comboBoxExEffectSpeed";
            this.comboBoxExEffectSpeed.Size = new System.Drawing.Size(107, 20);
            this.comboBoxExEffectSpeed.TabIndex = 48;

            this.comboBox5.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.comboBox5.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox5.FormattingEnabled = true;
            this.comboBox5.Location = new System.Drawing.Point(99, 45);
            this.comboBox5.Name = "comboBox5";
            this.comboBox5.Size = new System.Drawing.Size(107, 20);
            this.comboBox5.TabIndex = 50;

            this.comboBoxExEffect.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.comboBoxExEffect.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxExEffect.FormattingEnabled = true;
            this.comboBoxExEffect.Location = new System.Drawing.Point(99, 15);
            this.comboBoxExEffect.Name = "comboBoxExEffect";
            this.comboBoxExEffect.Size = new System.Drawing.Size(107, 20);
            this.comboBoxExEffect.TabIndex = 49;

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
            this.groupBox1.TabIndex = 2;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Location";

            this.numericUpDownHeight.Location = new System.Drawing.Point(8, 199);
            this.numericUpDownHeight.Name = "numericUpDownHeight";
            this.numericUpDownHeight.Size = new System.Drawing.Size(82, 21);
            this.numericUpDownHeight.TabIndex = 1;

            this.labelX4.Location = new System.Drawing.Point(6, 180);
            this.labelX4.Name = "labelX4";
            this.labelX4.Size = new System.Drawing.Size(58, 16);
            this.labelX4.TabIndex = 0;
            this.labelX4.Text = "H";
            this.labelX4.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;

            this.numericUpDownWidth.Location = new System.Drawing.Point(8, 145);
            this.numericUpDownWidth.Name = "numericUpDownWidth";
            this.numericUpDownWidth.Size = new System.Drawing.Size(82, 21);
            this.numericUpDownWidth.TabIndex = 1;

            this.labelX3.Location = new System.Drawing.Point(6, 126);
            this.labelX3.Name = "labelX3";
            this.labelX3.Size = new System.Drawing.Size(58, 16);
            this.labelX3.TabIndex = 0;
            this.labelX3.Text = "W";
            this.labelX3.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;

            this.numericUpDownY.Location = new System.Drawing.Point(8, 91);
            this.numericUpDownY.Name = "numericUpDownY";
            this.numericUpDownY.Size = new System.Drawing.Size(82, 21);
            this.numericUpDownY.TabIndex = 1;

            this.labelX2.Location = new System.Drawing.Point(6, 72);
            this.labelX2.Name = "labelX2";
            this.labelX2.Size = new System.Drawing.Size(58, 16);
            this.labelX2.TabIndex = 0;
            this.labelX2.Text = "Y";
            this.labelX2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;

            this.numericUpDownX.Location = new System.Drawing.Point(8, 37);
            this.numericUpDownX.Name = "numericUpDownX";
            this.numericUpDownX.Size = new System.Drawing.Size(82, 21);
            this.numericUpDownX.TabIndex = 1;

            this.labelX1.Location = new System.Drawing.Point(6, 18);
            this.labelX1.Name = "labelX1";
            this.labelX1.Size = new System.Drawing.Size(58, 16);
            this.labelX1.TabIndex = 0;
            this.labelX1.Text = "X";
            this.labelX1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;

            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.splitContainer1);
            this.Controls.Add(this.groupBox1);
            this.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.Name = "Page_SubTitle";
            this.Size = new System.Drawing.Size(1274, 236);
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            this.splitContainer1.ResumeLayout(false);
            this.groupBox5.ResumeLayout(false);
            this.Font_panel.ResumeLayout(false);
            this.Font_panel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.myNumericUpDownWordSpace)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.myNumericUpDownLineSpace)).EndInit();
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.groupBoxBorder.ResumeLayout(false);
            this.groupBoxBorder.PerformLayout();
            this.groupBoxStyle.ResumeLayout(false);
            this.groupBox1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownHeight)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownWidth)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownY)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownX)).EndInit();
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.ToolTip toolTip1;
        private System.Windows.Forms.SplitContainer splitContainer1;
        private System.Windows.Forms.GroupBox groupBox5;
        private System.Windows.Forms.RichTextBox richTextBox1;
        private System.Windows.Forms.Panel Font_panel;
        private ColorButton colorButtonTextBg;
        private ColorButton colorButtonBg;
        private ColorButton colorButtonText;
        private System.Windows.Forms.NumericUpDown myNumericUpDownWordSpace;
        private System.Windows.Forms.NumericUpDown myNumericUpDownLineSpace;
        private System.Windows.Forms.ToolStrip toolStrip1;
        private System.Windows.Forms.ToolStripButton toolStripButtonLeft;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripButton toolStripButtonCenter;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripButton toolStripButtonRight;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
        private System.Windows.Forms.ToolStripButton toolStripButtonBold;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator4;
        private System.Windows.Forms.ToolStripButton toolStripButtonItalic;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator5;
        private System.Windows.Forms.ToolStripButton toolStripButtonUnderline;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator6;
        private System.Windows.Forms.ToolStripButton toolStripButtonVFont;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator7;
        private System.Windows.Forms.ComboBox comboBoxExFont;
        private System.Windows.Forms.ComboBox comboBox3;
        private System.Windows.Forms.GroupBox groupBoxStyle;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.NumericUpDown numericUpDownHeight;
        private System.Windows.Forms.Label labelX4;
        private System.Windows.Forms.NumericUpDown numericUpDownWidth;
        private System.Windows.Forms.Label labelX3;
        private System.Windows.Forms.NumericUpDown numericUpDownY;
        private System.Windows.Forms.Label labelX2;
        private System.Windows.Forms.NumericUpDown numericUpDownX;
        private System.Windows.Forms.Label labelX1;
        private System.Windows.Forms.GroupBox groupBoxBorder;
        private LEDEntity.BmpComboBox bmpComboBoxFullColor;
        private LEDEntity.BmpComboBox bmpComboBoxDoubleColor;
        private LEDEntity.BmpComboBox bmpComboBoxSingleColor;
        private System.Windows.Forms.Label labelX12;
        private System.Windows.Forms.ComboBox comboBoxExBorderSpeed;
        private System.Windows.Forms.RadioButton checkBoxXFullColor;
        private System.Windows.Forms.ComboBox comboBoxExBorderPlayType;
        private System.Windows.Forms.CheckBox chkBoxXEnabled;
        private System.Windows.Forms.RadioButton checkBoxXSingleColor;
        private System.Windows.Forms.Label labelX11;
        private System.Windows.Forms.RadioButton checkBoxXDoubleColor;
        private System.Windows.Forms.CheckBox checkBox1;
        private System.Windows.Forms.RadioButton radioButton2;
        private System.Windows.Forms.RadioButton radioButton1;
        private System.Windows.Forms.ComboBox comboBox1;
        private System.Windows.Forms.ComboBox comboBox2;
        private System.Windows.Forms.Label labelX10;
        private System.Windows.Forms.ComboBox comboBoxExClearType;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label labelX9;
        private System.Windows.Forms.ComboBox comboBox4;
        private System.Windows.Forms.Label labelX8;
        private System.Windows.Forms.ComboBox comboBoxExEffectSpeed;
        private System.Windows.Forms.ComboBox comboBox5;
        private System.Windows.Forms.ComboBox comboBoxExEffect;
    }
}
