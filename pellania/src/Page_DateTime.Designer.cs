using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using LEDEntity;
namespace pellania
{
	public partial class Page_DateTime : UserControl, ILanguage, IReceiveObj
	{
		private Panel panelEx1;

		private GroupBox groupBox4;

		private GroupBox groupBox3;

		private RadioButton checkBoxXTrebleLine;

		private RadioButton checkBoxXDoubleLine;

		private RadioButton checkBoxXSingleLine;

		private GroupBox groupBox1;

		private NumericUpDown numericUpDownHeight;

		private Label labelX4;

		private NumericUpDown numericUpDownWidth;

		private Label labelX3;

		private NumericUpDown numericUpDownY;

		private Label labelX2;

		private NumericUpDown numericUpDownX;

		private Label labelX1;

		private GroupBox groupPanel4;

		private Label labelX12;

		private RadioButton checkBoxXFullColor;

		private Label labelX11;

		private RadioButton checkBoxXDoubleColor;

		private RadioButton checkBoxXSingleColor;

		private ComboBox comboBoxExBorderSpeed;

		private ComboBox comboBoxExBorderPlayType;

		private CheckBox chkBoxXEnabled;

		private GroupBox groupPanel5;

		private GroupBox groupBox5;

		private TextBox textBoxXJetLagValue;

		private Label labelX5;

		private Label labelX8;

		private ComboBox comboBoxExJetLagType;

		private RadioButton checkBoxXAlignRight;

		private RadioButton checkBoxXAlignCenter;

		private RadioButton checkBoxXAlignLeft;

		private Label labelX7;

		private ComboBox comboBoxExDoubleLineStyle;

		private NumericUpDown numericUpDownFontSize;

		private Label labelX6;

		private CheckBox checkBoxXWeek;

		private ComboBox comboBoxExFont;

		private ComboBox comboBoxExWeek;

		private ComboBox comboBoxExTime;

		private ComboBox comboBoxExDate;

		private CheckBox checkBoxXTime;

		private CheckBox checkBoxXDate;

		private LEDEntity.Zone_DateTime dateObj;

		private ColorComboBox colorPickerButtonWeek;

		private ColorComboBox colorPickerButtonTime;

		private ColorComboBox colorPickerButtonDate;

		private BmpComboBox bmpComboBoxTripleColor;

		private BmpComboBox bmpComboBoxDoubleColor;

		private BmpComboBox bmpComboBoxSingleColor;

		protected override void Dispose(bool disposing)
		{
			bool flag = disposing && this.components != null;
			if (flag)
			{
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			this.components = new Container();
			this.panelEx1 = new Panel();
			this.groupPanel5 = new GroupBox();
			this.bmpComboBoxTripleColor = new BmpComboBox();
			this.bmpComboBoxDoubleColor = new BmpComboBox();
			this.bmpComboBoxSingleColor = new BmpComboBox();
			this.labelX12 = new Label();
			this.checkBoxXFullColor = new RadioButton();
			this.chkBoxXEnabled = new CheckBox();
			this.labelX11 = new Label();
			this.checkBoxXDoubleColor = new RadioButton();
			this.checkBoxXSingleColor = new RadioButton();
			this.comboBoxExBorderPlayType = new ComboBox();
			this.comboBoxExBorderSpeed = new ComboBox();
			this.groupBox5 = new GroupBox();
			this.textBoxXJetLagValue = new TextBox();
			this.labelX5 = new Label();
			this.labelX8 = new Label();
			this.comboBoxExJetLagType = new ComboBox();
			this.groupPanel4 = new GroupBox();
			this.checkBoxXAlignRight = new RadioButton();
			this.checkBoxXAlignCenter = new RadioButton();
			this.checkBoxXAlignLeft = new RadioButton();
			this.groupBox4 = new GroupBox();
			this.labelX7 = new Label();
			this.checkBoxXTrebleLine = new RadioButton();
			this.comboBoxExDoubleLineStyle = new ComboBox();
			this.checkBoxXDoubleLine = new RadioButton();
			this.checkBoxXSingleLine = new RadioButton();
			this.groupBox3 = new GroupBox();
			this.colorPickerButtonWeek = new ColorComboBox(this.components);
			this.colorPickerButtonTime = new ColorComboBox(this.components);
			this.colorPickerButtonDate = new ColorComboBox(this.components);
			this.numericUpDownFontSize = new NumericUpDown();
			this.labelX6 = new Label();
			this.checkBoxXWeek = new CheckBox();
			this.comboBoxExFont = new ComboBox();
			this.comboBoxExWeek = new ComboBox();
			this.comboBoxExTime = new ComboBox();
			this.comboBoxExDate = new ComboBox();
			this.checkBoxXTime = new CheckBox();
			this.checkBoxXDate = new CheckBox();
			this.groupBox1 = new GroupBox();
			this.numericUpDownHeight = new NumericUpDown();
			this.labelX4 = new Label();
			this.numericUpDownWidth = new NumericUpDown();
			this.labelX3 = new Label();
			this.numericUpDownY = new NumericUpDown();
			this.labelX2 = new Label();
			this.numericUpDownX = new NumericUpDown();
			this.labelX1 = new Label();
			this.panelEx1.SuspendLayout();
			this.groupPanel5.SuspendLayout();
			this.groupBox5.SuspendLayout();
			this.groupPanel4.SuspendLayout();
			this.groupBox4.SuspendLayout();
			this.groupBox3.SuspendLayout();
			((ISupportInitialize)this.numericUpDownFontSize).BeginInit();
			this.groupBox1.SuspendLayout();
			((ISupportInitialize)this.numericUpDownHeight).BeginInit();
			((ISupportInitialize)this.numericUpDownWidth).BeginInit();
			((ISupportInitialize)this.numericUpDownY).BeginInit();
			((ISupportInitialize)this.numericUpDownX).BeginInit();
			base.SuspendLayout();
			this.panelEx1.Controls.Add(this.groupPanel5);
			this.panelEx1.Controls.Add(this.groupBox5);
			this.panelEx1.Controls.Add(this.groupPanel4);
			this.panelEx1.Controls.Add(this.groupBox4);
			this.panelEx1.Controls.Add(this.groupBox3);
			this.panelEx1.Controls.Add(this.groupBox1);
			this.panelEx1.Dock = DockStyle.Fill;
			this.panelEx1.Location = new System.Drawing.Point(0, 0);
			this.panelEx1.Name = "panelEx1";
			this.panelEx1.Size = new System.Drawing.Size(1035, 236);
			this.panelEx1.TabIndex = 0;
			this.groupPanel5.Controls.Add(this.bmpComboBoxTripleColor);
			this.groupPanel5.Controls.Add(this.bmpComboBoxDoubleColor);
			this.groupPanel5.Controls.Add(this.bmpComboBoxSingleColor);
			this.groupPanel5.Controls.Add(this.labelX12);
			this.groupPanel5.Controls.Add(this.checkBoxXFullColor);
			this.groupPanel5.Controls.Add(this.chkBoxXEnabled);
			this.groupPanel5.Controls.Add(this.labelX11);
			this.groupPanel5.Controls.Add(this.checkBoxXDoubleColor);
			this.groupPanel5.Controls.Add(this.checkBoxXSingleColor);
			this.groupPanel5.Controls.Add(this.comboBoxExBorderPlayType);
			this.groupPanel5.Controls.Add(this.comboBoxExBorderSpeed);
			this.groupPanel5.Dock = DockStyle.Left;
			this.groupPanel5.Location = new System.Drawing.Point(817, 0);
			this.groupPanel5.Name = "groupPanel5";
			this.groupPanel5.Size = new System.Drawing.Size(200, 236);
			this.groupPanel5.TabIndex = 8;
			this.groupPanel5.TabStop = false;
			this.groupPanel5.Text = "Border";
			this.bmpComboBoxTripleColor.AccessibleRole = AccessibleRole.PushButton;
			this.bmpComboBoxTripleColor.DrawMode = DrawMode.OwnerDrawFixed;
			this.bmpComboBoxTripleColor.DropDownStyle = ComboBoxStyle.DropDownList;
			this.bmpComboBoxTripleColor.FormattingEnabled = true;
			this.bmpComboBoxTripleColor.Location = new System.Drawing.Point(77, 120);
			this.bmpComboBoxTripleColor.Name = "bmpComboBoxTripleColor";
			this.bmpComboBoxTripleColor.Size = new System.Drawing.Size(104, 22);
			this.bmpComboBoxTripleColor.TabIndex = 27;
			this.bmpComboBoxDoubleColor.AccessibleRole = AccessibleRole.PushButton;
			this.bmpComboBoxDoubleColor.DrawMode = DrawMode.OwnerDrawFixed;
			this.bmpComboBoxDoubleColor.DropDownStyle = ComboBoxStyle.DropDownList;
			this.bmpComboBoxDoubleColor.FormattingEnabled = true;
			this.bmpComboBoxDoubleColor.Location = new System.Drawing.Point(77, 80);
			this.bmpComboBoxDoubleColor.Name = "bmpComboBoxDoubleColor";
			this.bmpComboBoxDoubleColor.Size = new System.Drawing.Size(104, 22);
			this.bmpComboBoxDoubleColor.TabIndex = 26;
			this.bmpComboBoxSingleColor.AccessibleRole = AccessibleRole.PushButton;
			this.bmpComboBoxSingleColor.DrawMode = DrawMode.OwnerDrawFixed;
			this.bmpComboBoxSingleColor.DropDownStyle = ComboBoxStyle.DropDownList;
			this.bmpComboBoxSingleColor.FormattingEnabled = true;
			this.bmpComboBoxSingleColor.Location = new System.Drawing.Point(77, 40);
			this.bmpComboBoxSingleColor.Name = "bmpComboBoxSingleColor";
			this.bmpComboBoxSingleColor.Size = new System.Drawing.Size(104, 22);
			this.bmpComboBoxSingleColor.TabIndex = 25;
			this.labelX12.Location = new System.Drawing.Point(13, 202);
			this.labelX12.Name = "labelX12";
			this.labelX12.Size = new System.Drawing.Size(58, 16);
			this.labelX12.TabIndex = 12;
			this.labelX12.Text = "Speed";
			this.labelX12.TextAlign = ContentAlignment.MiddleRight;
			this.checkBoxXFullColor.AutoSize = true;
			this.checkBoxXFullColor.Location = new System.Drawing.Point(19, 122);
			this.checkBoxXFullColor.Name = "checkBoxXFullColor";
			this.checkBoxXFullColor.Size = new System.Drawing.Size(41, 16);
			this.checkBoxXFullColor.TabIndex = 21;
			this.checkBoxXFullColor.Text = "RGB";
			this.checkBoxXFullColor.UseVisualStyleBackColor = true;
			this.chkBoxXEnabled.AutoSize = true;
			this.chkBoxXEnabled.CheckAlign = ContentAlignment.BottomLeft;
			this.chkBoxXEnabled.Location = new System.Drawing.Point(65, 18);
			this.chkBoxXEnabled.Name = "chkBoxXEnabled";
			this.chkBoxXEnabled.Size = new System.Drawing.Size(60, 16);
			this.chkBoxXEnabled.TabIndex = 13;
			this.chkBoxXEnabled.Text = "Border";
			this.chkBoxXEnabled.UseVisualStyleBackColor = true;
			this.labelX11.Location = new System.Drawing.Point(13, 162);
			this.labelX11.Name = "labelX11";
			this.labelX11.Size = new System.Drawing.Size(58, 16);
			this.labelX11.TabIndex = 11;
			this.labelX11.Text = "Style";
			this.labelX11.TextAlign = ContentAlignment.MiddleRight;
			this.checkBoxXDoubleColor.AutoSize = true;
			this.checkBoxXDoubleColor.Location = new System.Drawing.Point(19, 82);
			this.checkBoxXDoubleColor.Name = "checkBoxXDoubleColor";
			this.checkBoxXDoubleColor.Size = new System.Drawing.Size(35, 16);
			this.checkBoxXDoubleColor.TabIndex = 20;
			this.checkBoxXDoubleColor.Text = "RG";
			this.checkBoxXDoubleColor.UseVisualStyleBackColor = true;
			this.checkBoxXSingleColor.AutoSize = true;
			this.checkBoxXSingleColor.Checked = true;
			this.checkBoxXSingleColor.Location = new System.Drawing.Point(19, 42);
			this.checkBoxXSingleColor.Name = "checkBoxXSingleColor";
			this.checkBoxXSingleColor.Size = new System.Drawing.Size(29, 16);
			this.checkBoxXSingleColor.TabIndex = 19;
			this.checkBoxXSingleColor.TabStop = true;
			this.checkBoxXSingleColor.Text = "R";
			this.checkBoxXSingleColor.UseVisualStyleBackColor = true;
			this.comboBoxExBorderPlayType.AccessibleRole = AccessibleRole.PushButton;
			this.comboBoxExBorderPlayType.DropDownStyle = ComboBoxStyle.DropDownList;
			this.comboBoxExBorderPlayType.FormattingEnabled = true;
			this.comboBoxExBorderPlayType.Location = new System.Drawing.Point(77, 159);
			this.comboBoxExBorderPlayType.Name = "comboBoxExBorderPlayType";
			this.comboBoxExBorderPlayType.Size = new System.Drawing.Size(104, 20);
			this.comboBoxExBorderPlayType.TabIndex = 16;
			this.comboBoxExBorderSpeed.AccessibleRole = AccessibleRole.PushButton;
			this.comboBoxExBorderSpeed.DropDownStyle = ComboBoxStyle.DropDownList;
			this.comboBoxExBorderSpeed.FormattingEnabled = true;
			this.comboBoxExBorderSpeed.Location = new System.Drawing.Point(77, 198);
			this.comboBoxExBorderSpeed.Name = "comboBoxExBorderSpeed";
			this.comboBoxExBorderSpeed.Size = new System.Drawing.Size(104, 20);
			this.comboBoxExBorderSpeed.TabIndex = 14;
			this.groupBox5.Controls.Add(this.textBoxXJetLagValue);
			this.groupBox5.Controls.Add(this.labelX5);
			this.groupBox5.Controls.Add(this.labelX8);
			this.groupBox5.Controls.Add(this.comboBoxExJetLagType);
			this.groupBox5.Dock = DockStyle.Left;
			this.groupBox5.Location = new System.Drawing.Point(666, 0);
			this.groupBox5.Name = "groupBox5";
			this.groupBox5.Size = new System.Drawing.Size(151, 236);
			this.groupBox5.TabIndex = 7;
			this.groupBox5.TabStop = false;
			this.groupBox5.Text = "Jetlag";
			this.textBoxXJetLagValue.Location = new System.Drawing.Point(19, 192);
			this.textBoxXJetLagValue.Name = "textBoxXJetLagValue";
			this.textBoxXJetLagValue.Size = new System.Drawing.Size(102, 21);
			this.textBoxXJetLagValue.TabIndex = 32;
			this.textBoxXJetLagValue.Text = "0";
			this.labelX5.Location = new System.Drawing.Point(19, 173);
			this.labelX5.Name = "labelX5";
			this.labelX5.Size = new System.Drawing.Size(58, 16);
			this.labelX5.TabIndex = 31;
			this.labelX5.Text = "Hours";
			this.labelX5.TextAlign = ContentAlignment.MiddleLeft;
			this.labelX8.Location = new System.Drawing.Point(19, 37);
			this.labelX8.Name = "labelX8";
			this.labelX8.Size = new System.Drawing.Size(58, 16);
			this.labelX8.TabIndex = 31;
			this.labelX8.Text = "Type";
			this.labelX8.TextAlign = ContentAlignment.MiddleLeft;
			this.comboBoxExJetLagType.AccessibleRole = AccessibleRole.PushButton;
			this.comboBoxExJetLagType.DropDownStyle = ComboBoxStyle.DropDownList;
			this.comboBoxExJetLagType.FormattingEnabled = true;
			this.comboBoxExJetLagType.Location = new System.Drawing.Point(19, 59);
			this.comboBoxExJetLagType.Name = "comboBoxExJetLagType";
			this.comboBoxExJetLagType.Size = new System.Drawing.Size(102, 20);
			this.comboBoxExJetLagType.TabIndex = 30;
			this.groupPanel4.Controls.Add(this.checkBoxXAlignRight);
			this.groupPanel4.Controls.Add(this.checkBoxXAlignCenter);
			this.groupPanel4.Controls.Add(this.checkBoxXAlignLeft);
			this.groupPanel4.Dock = DockStyle.Left;
			this.groupPanel4.Location = new System.Drawing.Point(526, 0);
			this.groupPanel4.Name = "groupPanel4";
			this.groupPanel4.Size = new System.Drawing.Size(140, 236);
			this.groupPanel4.TabIndex = 6;
			this.groupPanel4.TabStop = false;
			this.groupPanel4.Text = "Align";
			this.checkBoxXAlignRight.AutoSize = true;
			this.checkBoxXAlignRight.ImeMode = ImeMode.NoControl;
			this.checkBoxXAlignRight.Location = new System.Drawing.Point(39, 162);
			this.checkBoxXAlignRight.Name = "checkBoxXAlignRight";
			this.checkBoxXAlignRight.Size = new System.Drawing.Size(53, 16);
			this.checkBoxXAlignRight.TabIndex = 8;
			this.checkBoxXAlignRight.Text = "Right";
			this.checkBoxXAlignRight.UseVisualStyleBackColor = true;
			this.checkBoxXAlignCenter.AutoSize = true;
			this.checkBoxXAlignCenter.ImeMode = ImeMode.NoControl;
			this.checkBoxXAlignCenter.Location = new System.Drawing.Point(39, 111);
			this.checkBoxXAlignCenter.Name = "checkBoxXAlignCenter";
			this.checkBoxXAlignCenter.Size = new System.Drawing.Size(59, 16);
			this.checkBoxXAlignCenter.TabIndex = 7;
			this.checkBoxXAlignCenter.Text = "Center";
			this.checkBoxXAlignCenter.UseVisualStyleBackColor = true;
			this.checkBoxXAlignLeft.AutoSize = true;
			this.checkBoxXAlignLeft.Checked = true;
			this.checkBoxXAlignLeft.ImeMode = ImeMode.NoControl;
			this.checkBoxXAlignLeft.Location = new System.Drawing.Point(39, 60);
			this.checkBoxXAlignLeft.Name = "checkBoxXAlignLeft";
			this.checkBoxXAlignLeft.Size = new System.Drawing.Size(47, 16);
			this.checkBoxXAlignLeft.TabIndex = 6;
			this.checkBoxXAlignLeft.TabStop = true;
			this.checkBoxXAlignLeft.Text = "Left";
			this.checkBoxXAlignLeft.UseVisualStyleBackColor = true;
			this.groupBox4.Controls.Add(this.labelX7);
			this.groupBox4.Controls.Add(this.checkBoxXTrebleLine);
			this.groupBox4.Controls.Add(this.comboBoxExDoubleLineStyle);
			this.groupBox4.Controls.Add(this.checkBoxXDoubleLine);
			this.groupBox4.Controls.Add(this.checkBoxXSingleLine);
			this.groupBox4.Dock = DockStyle.Left;
			this.groupBox4.Location = new System.Drawing.Point(356, 0);
			this.groupBox4.Name = "groupBox4";
			this.groupBox4.Size = new System.Drawing.Size(170, 236);
			this.groupBox4.TabIndex = 3;
			this.groupBox4.TabStop = false;
			this.groupBox4.Text = "Layout";
			this.labelX7.Location = new System.Drawing.Point(34, 176);
			this.labelX7.Name = "labelX7";
			this.labelX7.Size = new System.Drawing.Size(110, 16);
			this.labelX7.TabIndex = 29;
			this.labelX7.Text = "DoubleLineLayout";
			this.labelX7.TextAlign = ContentAlignment.MiddleLeft;
			this.checkBoxXTrebleLine.AutoSize = true;
			this.checkBoxXTrebleLine.Location = new System.Drawing.Point(34, 135);
			this.checkBoxXTrebleLine.Name = "checkBoxXTrebleLine";
			this.checkBoxXTrebleLine.Size = new System.Drawing.Size(83, 16);
			this.checkBoxXTrebleLine.TabIndex = 0;
			this.checkBoxXTrebleLine.Text = "TripleLine";
			this.checkBoxXTrebleLine.UseVisualStyleBackColor = true;
			this.comboBoxExDoubleLineStyle.AccessibleRole = AccessibleRole.PushButton;
			this.comboBoxExDoubleLineStyle.DropDownStyle = ComboBoxStyle.DropDownList;
			this.comboBoxExDoubleLineStyle.FormattingEnabled = true;
			this.comboBoxExDoubleLineStyle.Location = new System.Drawing.Point(34, 196);
			this.comboBoxExDoubleLineStyle.Name = "comboBoxExDoubleLineStyle";
			this.comboBoxExDoubleLineStyle.Size = new System.Drawing.Size(102, 20);
			this.comboBoxExDoubleLineStyle.TabIndex = 28;
			this.checkBoxXDoubleLine.AutoSize = true;
			this.checkBoxXDoubleLine.Location = new System.Drawing.Point(34, 81);
			this.checkBoxXDoubleLine.Name = "checkBoxXDoubleLine";
			this.checkBoxXDoubleLine.Size = new System.Drawing.Size(83, 16);
			this.checkBoxXDoubleLine.TabIndex = 0;
			this.checkBoxXDoubleLine.Text = "DoubleLine";
			this.checkBoxXDoubleLine.UseVisualStyleBackColor = true;
			this.checkBoxXSingleLine.AutoSize = true;
			this.checkBoxXSingleLine.Checked = true;
			this.checkBoxXSingleLine.Location = new System.Drawing.Point(34, 27);
			this.checkBoxXSingleLine.Name = "checkBoxXSingleLine";
			this.checkBoxXSingleLine.Size = new System.Drawing.Size(83, 16);
			this.checkBoxXSingleLine.TabIndex = 0;
			this.checkBoxXSingleLine.TabStop = true;
			this.checkBoxXSingleLine.Text = "SingleLine";
			this.checkBoxXSingleLine.UseVisualStyleBackColor = true;
			this.groupBox3.Controls.Add(this.colorPickerButtonWeek);
			this.groupBox3.Controls.Add(this.colorPickerButtonTime);
			this.groupBox3.Controls.Add(this.colorPickerButtonDate);
			this.groupBox3.Controls.Add(this.numericUpDownFontSize);
			this.groupBox3.Controls.Add(this.labelX6);
			this.groupBox3.Controls.Add(this.checkBoxXWeek);
			this.groupBox3.Controls.Add(this.comboBoxExFont);
			this.groupBox3.Controls.Add(this.comboBoxExWeek);
			this.groupBox3.Controls.Add(this.comboBoxExTime);
			this.groupBox3.Controls.Add(this.comboBoxExDate);
			this.groupBox3.Controls.Add(this.checkBoxXTime);
			this.groupBox3.Controls.Add(this.checkBoxXDate);
			this.groupBox3.Dock = DockStyle.Left;
			this.groupBox3.Location = new System.Drawing.Point(106, 0);
			this.groupBox3.Name = "groupBox3";
			this.groupBox3.Size = new System.Drawing.Size(250, 236);
			this.groupBox3.TabIndex = 2;
			this.groupBox3.TabStop = false;
			this.groupBox3.Text = "Format";
			this.colorPickerButtonWeek.AccessibleRole = AccessibleRole.PushButton;
			this.colorPickerButtonWeek.DropDownStyle = ComboBoxStyle.DropDownList;
			this.colorPickerButtonWeek.FormattingEnabled = true;
			this.colorPickerButtonWeek.Location = new System.Drawing.Point(180, 134);
			this.colorPickerButtonWeek.Name = "colorPickerButtonWeek";
			this.colorPickerButtonWeek.SelectedColor = System.Drawing.Color.Black;
			this.colorPickerButtonWeek.Size = new System.Drawing.Size(45, 20);
			this.colorPickerButtonWeek.TabIndex = 30;
			this.colorPickerButtonTime.AccessibleRole = AccessibleRole.PushButton;
			this.colorPickerButtonTime.DropDownStyle = ComboBoxStyle.DropDownList;
			this.colorPickerButtonTime.FormattingEnabled = true;
			this.colorPickerButtonTime.Location = new System.Drawing.Point(180, 78);
			this.colorPickerButtonTime.Name = "colorPickerButtonTime";
			this.colorPickerButtonTime.SelectedColor = System.Drawing.Color.Black;
			this.colorPickerButtonTime.Size = new System.Drawing.Size(45, 20);
			this.colorPickerButtonTime.TabIndex = 29;
			this.colorPickerButtonDate.AccessibleRole = AccessibleRole.PushButton;
			this.colorPickerButtonDate.DropDownStyle = ComboBoxStyle.DropDownList;
			this.colorPickerButtonDate.FormattingEnabled = true;
			this.colorPickerButtonDate.Location = new System.Drawing.Point(180, 22);
			this.colorPickerButtonDate.Name = "colorPickerButtonDate";
			this.colorPickerButtonDate.SelectedColor = System.Drawing.Color.Black;
			this.colorPickerButtonDate.Size = new System.Drawing.Size(45, 20);
			this.colorPickerButtonDate.TabIndex = 28;
			this.numericUpDownFontSize.Location = new System.Drawing.Point(116, 197);
			this.numericUpDownFontSize.Maximum = new decimal(new int[] { 200, 0, 0, 0 });
			this.numericUpDownFontSize.Minimum = new decimal(new int[] { 8, 0, 0, 0 });
			this.numericUpDownFontSize.Name = "numericUpDownFontSize";
			this.numericUpDownFontSize.Size = new System.Drawing.Size(58, 21);
			this.numericUpDownFontSize.TabIndex = 27;
			this.numericUpDownFontSize.Value = new decimal(new int[] { 8, 0, 0, 0 });
			this.labelX6.Location = new System.Drawing.Point(17, 176);
			this.labelX6.Name = "labelX6";
			this.labelX6.Size = new System.Drawing.Size(58, 16);
			this.labelX6.TabIndex = 26;
			this.labelX6.Text = "Font";
			this.labelX6.TextAlign = ContentAlignment.MiddleLeft;
			this.checkBoxXWeek.AutoSize = true;
			this.checkBoxXWeek.CheckAlign = ContentAlignment.MiddleRight;
			this.checkBoxXWeek.ImeMode = ImeMode.NoControl;
			this.checkBoxXWeek.Location = new System.Drawing.Point(18, 136);
			this.checkBoxXWeek.Name = "checkBoxXWeek";
			this.checkBoxXWeek.Size = new System.Drawing.Size(48, 16);
			this.checkBoxXWeek.TabIndex = 25;
			this.checkBoxXWeek.Text = "Week";
			this.checkBoxXWeek.UseVisualStyleBackColor = true;
			this.comboBoxExFont.AccessibleRole = AccessibleRole.PushButton;
			this.comboBoxExFont.DropDownStyle = ComboBoxStyle.DropDownList;
			this.comboBoxExFont.FormattingEnabled = true;
			this.comboBoxExFont.Location = new System.Drawing.Point(17, 198);
			this.comboBoxExFont.Name = "comboBoxExFont";
			this.comboBoxExFont.Size = new System.Drawing.Size(90, 20);
			this.comboBoxExFont.TabIndex = 17;
			this.comboBoxExWeek.AccessibleRole = AccessibleRole.PushButton;
			this.comboBoxExWeek.DropDownStyle = ComboBoxStyle.DropDownList;
			this.comboBoxExWeek.FormattingEnabled = true;
			this.comboBoxExWeek.Location = new System.Drawing.Point(72, 134);
			this.comboBoxExWeek.Name = "comboBoxExWeek";
			this.comboBoxExWeek.Size = new System.Drawing.Size(102, 20);
			this.comboBoxExWeek.TabIndex = 17;
			this.comboBoxExTime.AccessibleRole = AccessibleRole.PushButton;
			this.comboBoxExTime.DropDownStyle = ComboBoxStyle.DropDownList;
			this.comboBoxExTime.FormattingEnabled = true;
			this.comboBoxExTime.Location = new System.Drawing.Point(72, 78);
			this.comboBoxExTime.Name = "comboBoxExTime";
			this.comboBoxExTime.Size = new System.Drawing.Size(102, 20);
			this.comboBoxExTime.TabIndex = 17;
			this.comboBoxExDate.AccessibleRole = AccessibleRole.PushButton;
			this.comboBoxExDate.DropDownStyle = ComboBoxStyle.DropDownList;
			this.comboBoxExDate.FormattingEnabled = true;
			this.comboBoxExDate.Location = new System.Drawing.Point(72, 22);
			this.comboBoxExDate.Name = "comboBoxExDate";
			this.comboBoxExDate.Size = new System.Drawing.Size(102, 20);
			this.comboBoxExDate.TabIndex = 17;
			this.checkBoxXTime.AutoSize = true;
			this.checkBoxXTime.CheckAlign = ContentAlignment.MiddleRight;
			this.checkBoxXTime.Checked = true;
			this.checkBoxXTime.CheckState = CheckState.Checked;
			this.checkBoxXTime.ImeMode = ImeMode.NoControl;
			this.checkBoxXTime.Location = new System.Drawing.Point(18, 80);
			this.checkBoxXTime.Name = "checkBoxXTime";
			this.checkBoxXTime.Size = new System.Drawing.Size(48, 16);
			this.checkBoxXTime.TabIndex = 24;
			this.checkBoxXTime.Text = "Time";
			this.checkBoxXTime.UseVisualStyleBackColor = true;
			this.checkBoxXDate.AutoSize = true;
			this.checkBoxXDate.CheckAlign = ContentAlignment.MiddleRight;
			this.checkBoxXDate.ImeMode = ImeMode.NoControl;
			this.checkBoxXDate.Location = new System.Drawing.Point(18, 24);
			this.checkBoxXDate.Name = "checkBoxXDate";
			this.checkBoxXDate.Size = new System.Drawing.Size(48, 16);
			this.checkBoxXDate.TabIndex = 23;
			this.checkBoxXDate.Text = "Date";
			this.checkBoxXDate.UseVisualStyleBackColor = true;
			this.groupBox1.Controls.Add(this.numericUpDownHeight);
			this.groupBox1.Controls.Add(this.labelX4);
			this.groupBox1.Controls.Add(this.numericUpDownWidth);
			this.groupBox1.Controls.Add(this.labelX3);
			this.groupBox1.Controls.Add(this.numericUpDownY);
			this.groupBox1.Controls.Add(this.labelX2);
			this.groupBox1.Controls.Add(this.numericUpDownX);
			this.groupBox1.Controls.Add(this.labelX1);
			this.groupBox1.Dock = DockStyle.Left;
			this.groupBox1.Location = new System.Drawing.Point(0, 0);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(106, 236);
			this.groupBox1.TabIndex = 0;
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
			this.labelX4.TextAlign = ContentAlignment.MiddleLeft;
			this.numericUpDownWidth.Location = new System.Drawing.Point(8, 145);
			this.numericUpDownWidth.Name = "numericUpDownWidth";
			this.numericUpDownWidth.Size = new System.Drawing.Size(82, 21);
			this.numericUpDownWidth.TabIndex = 1;
			this.labelX3.Location = new System.Drawing.Point(6, 126);
			this.labelX3.Name = "labelX3";
			this.labelX3.Size = new System.Drawing.Size(58, 16);
			this.labelX3.TabIndex = 0;
			this.labelX3.Text = "W";
			this.labelX3.TextAlign = ContentAlignment.MiddleLeft;
			this.numericUpDownY.Location = new System.Drawing.Point(8, 91);
			this.numericUpDownY.Name = "numericUpDownY";
			this.numericUpDownY.Size = new System.Drawing.Size(82, 21);
			this.numericUpDownY.TabIndex = 1;
			this.labelX2.Location = new System.Drawing.Point(6, 72);
			this.labelX2.Name = "labelX2";
			this.labelX2.Size = new System.Drawing.Size(58, 16);
			this.labelX2.TabIndex = 0;
			this.labelX2.Text = "Y";
			this.labelX2.TextAlign = ContentAlignment.MiddleLeft;
			this.numericUpDownX.Location = new System.Drawing.Point(8, 37);
			this.numericUpDownX.Name = "numericUpDownX";
			this.numericUpDownX.Size = new System.Drawing.Size(82, 21);
			this.numericUpDownX.TabIndex = 1;
			this.labelX1.Location = new System.Drawing.Point(6, 18);
			this.labelX1.Name = "labelX1";
			this.labelX1.Size = new System.Drawing.Size(58, 16);
			this.labelX1.TabIndex = 0;
			this.labelX1.Text = "X";
			this.labelX1.TextAlign = ContentAlignment.MiddleLeft;
			base.AutoScaleDimensions = new System.Drawing.SizeF(6f, 12f);
			base.AutoScaleMode = AutoScaleMode.Font;
			base.Controls.Add(this.panelEx1);
			base.Margin = new Padding(3, 4, 3, 4);
			base.Name = "Page_DateTime";
			base.Size = new System.Drawing.Size(1035, 236);
			this.panelEx1.ResumeLayout(false);
			this.groupPanel5.ResumeLayout(false);
			this.groupPanel5.PerformLayout();
			this.groupBox5.ResumeLayout(false);
			this.groupBox5.PerformLayout();
			this.groupPanel4.ResumeLayout(false);
			this.groupPanel4.PerformLayout();
			this.groupBox4.ResumeLayout(false);
			this.groupBox4.PerformLayout();
			this.groupBox3.ResumeLayout(false);
			this.groupBox3.PerformLayout();
			((ISupportInitialize)this.numericUpDownFontSize).EndInit();
			this.groupBox1.ResumeLayout(false);
			((ISupportInitialize)this.numericUpDownHeight).EndInit();
			((ISupportInitialize)this.numericUpDownWidth).EndInit();
			((ISupportInitialize)this.numericUpDownY).EndInit();
			((ISupportInitialize)this.numericUpDownX).EndInit();
			base.ResumeLayout(false);
		}
	}
}
