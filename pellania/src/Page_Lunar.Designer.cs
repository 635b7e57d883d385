using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using LEDEntity;
namespace pellania
{
	public partial class Page_Lunar : UserControl, ILanguage, IReceiveObj
	{
		private Panel panelEx1;

		private GroupBox groupBox1;

		private NumericUpDown numericUpDownHeight;

		private Label labelX4;

		private NumericUpDown numericUpDownWidth;

		private Label labelX3;

		private NumericUpDown numericUpDownY;

		private Label labelX2;

		private NumericUpDown numericUpDownX;

		private Label labelX1;

		private GroupBox groupBox3;

		private CheckBox checkBoxXTg;

		private CheckBox checkBoxXNl;

		private CheckBox checkBoxXJq;

		private ColorComboBox colorPickerButtonTg;

		private ColorComboBox colorPickerButtonNl;

		private ColorComboBox colorPickerButtonJq;

		private Label labelX6;

		private ComboBox comboBoxExFont;

		private NumericUpDown numericUpDownFontSize;

		private GroupBox groupBox4;

		private RadioButton checkBoxXSingleLine;

		private RadioButton checkBoxXDoubleLine;

		private RadioButton checkBoxXTrebleLine;

		private GroupBox groupPanel4;

		private RadioButton checkBoxXAlignLeft;

		private RadioButton checkBoxXAlignCenter;

		private RadioButton checkBoxXAlignRight;

		private GroupBox groupPanel5;

		private CheckBox chkBoxXEnabled;

		private RadioButton checkBoxXSingleColor;

		private RadioButton checkBoxXDoubleColor;

		private RadioButton checkBoxXFullColor;

		private BmpComboBox bmpComboBoxSingleColor;

		private BmpComboBox bmpComboBoxDoubleColor;

		private BmpComboBox bmpComboBoxTripleColor;

		private Label labelX11;

		private ComboBox comboBoxExBorderPlayType;

		private Label labelX12;

		private ComboBox comboBoxExBorderSpeed;

		private Zone_Lunar lunarObj;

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
			this.groupPanel4 = new GroupBox();
			this.checkBoxXAlignRight = new RadioButton();
			this.checkBoxXAlignCenter = new RadioButton();
			this.checkBoxXAlignLeft = new RadioButton();
			this.groupBox4 = new GroupBox();
			this.checkBoxXTrebleLine = new RadioButton();
			this.checkBoxXDoubleLine = new RadioButton();
			this.checkBoxXSingleLine = new RadioButton();
			this.groupBox3 = new GroupBox();
			this.colorPickerButtonJq = new ColorComboBox(this.components);
			this.colorPickerButtonNl = new ColorComboBox(this.components);
			this.colorPickerButtonTg = new ColorComboBox(this.components);
			this.numericUpDownFontSize = new NumericUpDown();
			this.labelX6 = new Label();
			this.comboBoxExFont = new ComboBox();
			this.checkBoxXJq = new CheckBox();
			this.checkBoxXNl = new CheckBox();
			this.checkBoxXTg = new CheckBox();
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
			this.groupPanel5.Location = new System.Drawing.Point(676, 0);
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
			this.groupPanel4.Controls.Add(this.checkBoxXAlignRight);
			this.groupPanel4.Controls.Add(this.checkBoxXAlignCenter);
			this.groupPanel4.Controls.Add(this.checkBoxXAlignLeft);
			this.groupPanel4.Dock = DockStyle.Left;
			this.groupPanel4.Enabled = false;
			this.groupPanel4.Location = new System.Drawing.Point(536, 0);
			this.groupPanel4.Name = "groupPanel4";
			this.groupPanel4.Size = new System.Drawing.Size(140, 236);
			this.groupPanel4.TabIndex = 6;
			this.groupPanel4.TabStop = false;
			this.groupPanel4.Text = "Align";
			this.checkBoxXAlignRight.AutoSize = true;
			this.checkBoxXAlignRight.Location = new System.Drawing.Point(39, 162);
			this.checkBoxXAlignRight.Name = "checkBoxXAlignRight";
			this.checkBoxXAlignRight.Size = new System.Drawing.Size(53, 16);
			this.checkBoxXAlignRight.TabIndex = 8;
			this.checkBoxXAlignRight.Text = "Right";
			this.checkBoxXAlignRight.UseVisualStyleBackColor = true;
			this.checkBoxXAlignCenter.AutoSize = true;
			this.checkBoxXAlignCenter.Checked = true;
			this.checkBoxXAlignCenter.Location = new System.Drawing.Point(39, 111);
			this.checkBoxXAlignCenter.Name = "checkBoxXAlignCenter";
			this.checkBoxXAlignCenter.Size = new System.Drawing.Size(59, 16);
			this.checkBoxXAlignCenter.TabIndex = 7;
			this.checkBoxXAlignCenter.TabStop = true;
			this.checkBoxXAlignCenter.Text = "Center";
			this.checkBoxXAlignCenter.UseVisualStyleBackColor = true;
			this.checkBoxXAlignLeft.AutoSize = true;
			this.checkBoxXAlignLeft.Location = new System.Drawing.Point(39, 60);
			this.checkBoxXAlignLeft.Name = "checkBoxXAlignLeft";
			this.checkBoxXAlignLeft.Size = new System.Drawing.Size(47, 16);
			this.checkBoxXAlignLeft.TabIndex = 6;
			this.checkBoxXAlignLeft.Text = "Left";
			this.checkBoxXAlignLeft.UseVisualStyleBackColor = true;
			this.groupBox4.Controls.Add(this.checkBoxXTrebleLine);
			this.groupBox4.Controls.Add(this.checkBoxXDoubleLine);
			this.groupBox4.Controls.Add(this.checkBoxXSingleLine);
			this.groupBox4.Dock = DockStyle.Left;
			this.groupBox4.Location = new System.Drawing.Point(386, 0);
			this.groupBox4.Name = "groupBox4";
			this.groupBox4.Size = new System.Drawing.Size(150, 236);
			this.groupBox4.TabIndex = 3;
			this.groupBox4.TabStop = false;
			this.groupBox4.Text = "Layout";
			this.checkBoxXTrebleLine.AutoSize = true;
			this.checkBoxXTrebleLine.Location = new System.Drawing.Point(34, 162);
			this.checkBoxXTrebleLine.Name = "checkBoxXTrebleLine";
			this.checkBoxXTrebleLine.Size = new System.Drawing.Size(83, 16);
			this.checkBoxXTrebleLine.TabIndex = 2;
			this.checkBoxXTrebleLine.Text = "TripleLine";
			this.checkBoxXTrebleLine.UseVisualStyleBackColor = true;
			this.checkBoxXDoubleLine.AutoSize = true;
			this.checkBoxXDoubleLine.Location = new System.Drawing.Point(34, 111);
			this.checkBoxXDoubleLine.Name = "checkBoxXDoubleLine";
			this.checkBoxXDoubleLine.Size = new System.Drawing.Size(83, 16);
			this.checkBoxXDoubleLine.TabIndex = 1;
			this.checkBoxXDoubleLine.Text = "DoubleLine";
			this.checkBoxXDoubleLine.UseVisualStyleBackColor = true;
			this.checkBoxXSingleLine.AutoSize = true;
			this.checkBoxXSingleLine.Checked = true;
			this.checkBoxXSingleLine.Location = new System.Drawing.Point(34, 60);
			this.checkBoxXSingleLine.Name = "checkBoxXSingleLine";
			this.checkBoxXSingleLine.Size = new System.Drawing.Size(83, 16);
			this.checkBoxXSingleLine.TabIndex = 0;
			this.checkBoxXSingleLine.TabStop = true;
			this.checkBoxXSingleLine.Text = "SingleLine";
			this.checkBoxXSingleLine.UseVisualStyleBackColor = true;
			this.groupBox3.Controls.Add(this.colorPickerButtonJq);
			this.groupBox3.Controls.Add(this.colorPickerButtonNl);
			this.groupBox3.Controls.Add(this.colorPickerButtonTg);
			this.groupBox3.Controls.Add(this.numericUpDownFontSize);
			this.groupBox3.Controls.Add(this.labelX6);
			this.groupBox3.Controls.Add(this.comboBoxExFont);
			this.groupBox3.Controls.Add(this.checkBoxXJq);
			this.groupBox3.Controls.Add(this.checkBoxXNl);
			this.groupBox3.Controls.Add(this.checkBoxXTg);
			this.groupBox3.Dock = DockStyle.Left;
			this.groupBox3.Location = new System.Drawing.Point(106, 0);
			this.groupBox3.Name = "groupBox3";
			this.groupBox3.Size = new System.Drawing.Size(280, 236);
			this.groupBox3.TabIndex = 2;
			this.groupBox3.TabStop = false;
			this.groupBox3.Text = "Format";
			this.colorPickerButtonJq.AccessibleRole = AccessibleRole.PushButton;
			this.colorPickerButtonJq.DropDownStyle = ComboBoxStyle.DropDownList;
			this.colorPickerButtonJq.FormattingEnabled = true;
			this.colorPickerButtonJq.Location = new System.Drawing.Point(200, 134);
			this.colorPickerButtonJq.Name = "colorPickerButtonJq";
			this.colorPickerButtonJq.SelectedColor = System.Drawing.Color.Black;
			this.colorPickerButtonJq.Size = new System.Drawing.Size(60, 20);
			this.colorPickerButtonJq.TabIndex = 30;
			this.colorPickerButtonNl.AccessibleRole = AccessibleRole.PushButton;
			this.colorPickerButtonNl.DropDownStyle = ComboBoxStyle.DropDownList;
			this.colorPickerButtonNl.FormattingEnabled = true;
			this.colorPickerButtonNl.Location = new System.Drawing.Point(200, 78);
			this.colorPickerButtonNl.Name = "colorPickerButtonNl";
			this.colorPickerButtonNl.SelectedColor = System.Drawing.Color.Black;
			this.colorPickerButtonNl.Size = new System.Drawing.Size(60, 20);
			this.colorPickerButtonNl.TabIndex = 29;
			this.colorPickerButtonTg.AccessibleRole = AccessibleRole.PushButton;
			this.colorPickerButtonTg.DropDownStyle = ComboBoxStyle.DropDownList;
			this.colorPickerButtonTg.FormattingEnabled = true;
			this.colorPickerButtonTg.Location = new System.Drawing.Point(200, 22);
			this.colorPickerButtonTg.Name = "colorPickerButtonTg";
			this.colorPickerButtonTg.SelectedColor = System.Drawing.Color.Black;
			this.colorPickerButtonTg.Size = new System.Drawing.Size(60, 20);
			this.colorPickerButtonTg.TabIndex = 28;
			this.numericUpDownFontSize.Location = new System.Drawing.Point(150, 197);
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
			this.comboBoxExFont.AccessibleRole = AccessibleRole.PushButton;
			this.comboBoxExFont.DropDownStyle = ComboBoxStyle.DropDownList;
			this.comboBoxExFont.FormattingEnabled = true;
			this.comboBoxExFont.Location = new System.Drawing.Point(17, 198);
			this.comboBoxExFont.Name = "comboBoxExFont";
			this.comboBoxExFont.Size = new System.Drawing.Size(120, 20);
			this.comboBoxExFont.TabIndex = 17;
			this.checkBoxXJq.AutoSize = true;
			this.checkBoxXJq.Location = new System.Drawing.Point(18, 136);
			this.checkBoxXJq.Name = "checkBoxXJq";
			this.checkBoxXJq.Size = new System.Drawing.Size(120, 16);
			this.checkBoxXJq.TabIndex = 25;
			this.checkBoxXJq.Text = "SolarTerm";
			this.checkBoxXJq.UseVisualStyleBackColor = true;
			this.checkBoxXNl.AutoSize = true;
			this.checkBoxXNl.Checked = true;
			this.checkBoxXNl.CheckState = CheckState.Checked;
			this.checkBoxXNl.Location = new System.Drawing.Point(18, 80);
			this.checkBoxXNl.Name = "checkBoxXNl";
			this.checkBoxXNl.Size = new System.Drawing.Size(120, 16);
			this.checkBoxXNl.TabIndex = 24;
			this.checkBoxXNl.Text = "LunarDate";
			this.checkBoxXNl.UseVisualStyleBackColor = true;
			this.checkBoxXTg.AutoSize = true;
			this.checkBoxXTg.Checked = true;
			this.checkBoxXTg.CheckState = CheckState.Checked;
			this.checkBoxXTg.Location = new System.Drawing.Point(18, 24);
			this.checkBoxXTg.Name = "checkBoxXTg";
			this.checkBoxXTg.Size = new System.Drawing.Size(120, 16);
			this.checkBoxXTg.TabIndex = 23;
			this.checkBoxXTg.Text = "CyclicalYear";
			this.checkBoxXTg.UseVisualStyleBackColor = true;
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
			base.Name = "Page_Lunar";
			base.Size = new System.Drawing.Size(1035, 236);
			this.panelEx1.ResumeLayout(false);
			this.groupPanel5.ResumeLayout(false);
			this.groupPanel5.PerformLayout();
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
