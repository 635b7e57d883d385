/*
 * Edits the settings of one analog clock zone through WinForms controls in four groups: location,
 * hand and marker settings, extra text, date and jet-lag options, and border. InitControls fills
 * the fixed lists, sets ranges and defaults, and attaches the handlers. ApplyResource loads the
 * localized lists, including the marker types. ReceiveObj then takes the zone, sets the colour
 * pickers' mode and copies every stored value into the controls with events muted. After that,
 * dial, text and colour changes reread the whole page into the zone and redraw it. Position, size
 * and border controls have their own handlers, which update the zone's rectangle, and
 * eventSwitchex gates all of them.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using LEDCommon;
using LEDEntity;
using LEDTools;
namespace pellania
{
	/// <summary>
	/// Settings page for one analog clock zone. Control edits are written into the Zone_Watch it
	/// holds. eventSwitchex mutes those writes while the page fills its own controls.
	/// </summary>
	public class page_Watch : UserControl,IReceiveObj,ILanguage
	{
		private Panel panelEx1;

		private GroupBox groupBox3;

		private GroupBox groupBox1;

		private NumericUpDown numericUpDownHeight;

		private Label labelX4;

		private NumericUpDown numericUpDownWidth;

		private Label labelX3;

		private NumericUpDown numericUpDownY;

		private Label labelX2;

		private NumericUpDown numericUpDownX;

		private Label labelX1;

		private Label labelX12;

		private RadioButton checkBoxXFullColor;

		private Label labelX11;

		private RadioButton checkBoxXDoubleColor;

		private RadioButton checkBoxXSingleColor;

		private ComboBox comboBoxExBorderSpeed;

		private ComboBox comboBoxExBorderPlayType;

		private CheckBox chkBoxXEnabled;

		private GroupBox groupBox6;

		private GroupBox groupBox5;

		private TextBox textBoxXJetLagValue;

		private Label labelX13;

		private Label labelX17;

		private ComboBox comboBoxExJetLagType;

		private NumericUpDown numericUpDownFontSize;

		private Label labelX15;

		private ComboBox comboBoxExFont;

		private ComboBox comboBoxExSecondWidth;

		private ComboBox comboBoxExMinuteWidth;

		private ComboBox comboBoxExHourWidth;

		private CheckBox checkBoxXShowWeek;

		private CheckBox checkBoxXShowDate;

		private ComboBox comboBoxExHourPointType;

		private ComboBox comboBoxExPoint369Type;

		private ComboBox comboBoxExMinutePointType;

		private Label labelX9;

		private Label labelX8;

		private Label labelX7;

		private Label labelX6;

		private Label labelX5;

		private ComboBox comboBoxExHourPointSize;

		private ComboBox comboBoxExPoint369Size;

		private ComboBox comboBoxExMinutePointSize;

		private Label labelX10;

		private TextBox textBoxXString;

		private ColorComboBox colorPickerButtonHourPointColor;

		private ColorComboBox colorPickerButtonPoint369Color;

		private ColorComboBox colorPickerButtonMinutePointColor;

		private ColorComboBox colorPickerButtonSecondColor;

		private ColorComboBox colorPickerButtonMinuteColor;

		private ColorComboBox colorPickerButtonHourColor;

		private BmpComboBox bmpComboBoxTripleColor;

		private BmpComboBox bmpComboBoxDoubleColor;

		private BmpComboBox bmpComboBoxSingleColor;

		/// <summary>
		/// The zone being edited, null until WatchObj or ReceiveObj sets it. Every handler checks
		/// it before writing, but UpdateObjParamToControls dereferences it directly.
		/// </summary>
		private Zone_Watch watchObj;

		/// <summary>
		/// Passed to each ColorComboBox constructor and disposed in Dispose.
		/// </summary>
		private IContainer components = null;

		/// <summary>
		/// Handlers run only while this is enabled. Every bulk load below disables it and
		/// re-enables it only if that call did the disabling, so nested loads don't re-enable it
		/// early.
		/// </summary>
		private EventSwitchEx eventSwitchex = new EventSwitchEx();

		/// <summary>
		/// The container is disposed only on the disposing path. base.Dispose then disposes the
		/// child controls in the usual WinForms way.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && this.components != null)
			{
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Builds the layout only and attaches no handlers. The four group boxes are docked Left
		/// inside a Fill panel, giving Location, Settings, MoreSettings and Border from left to
		/// right, as their Location values show. The R radio button starts checked, and the font
		/// size box is bounded to 8..200 here as well as in InitFontSize.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new Container();
			this.panelEx1 = new Panel();
			this.groupBox6 = new GroupBox();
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
			this.numericUpDownFontSize = new NumericUpDown();
			this.textBoxXString = new TextBox();
			this.textBoxXJetLagValue = new TextBox();
			this.labelX15 = new Label();
			this.labelX13 = new Label();
			this.checkBoxXShowWeek = new CheckBox();
			this.comboBoxExFont = new ComboBox();
			this.checkBoxXShowDate = new CheckBox();
			this.labelX17 = new Label();
			this.comboBoxExJetLagType = new ComboBox();
			this.groupBox3 = new GroupBox();
			this.colorPickerButtonHourPointColor = new ColorComboBox(this.components);
			this.colorPickerButtonPoint369Color = new ColorComboBox(this.components);
			this.colorPickerButtonMinutePointColor = new ColorComboBox(this.components);
			this.colorPickerButtonSecondColor = new ColorComboBox(this.components);
			this.colorPickerButtonMinuteColor = new ColorComboBox(this.components);
			this.colorPickerButtonHourColor = new ColorComboBox(this.components);
			this.comboBoxExHourPointSize = new ComboBox();
			this.comboBoxExHourPointType = new ComboBox();
			this.comboBoxExSecondWidth = new ComboBox();
			this.comboBoxExPoint369Size = new ComboBox();
			this.comboBoxExMinutePointSize = new ComboBox();
			this.comboBoxExPoint369Type = new ComboBox();
			this.comboBoxExMinutePointType = new ComboBox();
			this.comboBoxExMinuteWidth = new ComboBox();
			this.comboBoxExHourWidth = new ComboBox();
			this.labelX10 = new Label();
			this.labelX9 = new Label();
			this.labelX8 = new Label();
			this.labelX7 = new Label();
			this.labelX6 = new Label();
			this.labelX5 = new Label();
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
			this.groupBox6.SuspendLayout();
			this.groupBox5.SuspendLayout();
			((ISupportInitialize)this.numericUpDownFontSize).BeginInit();
			this.groupBox3.SuspendLayout();
			this.groupBox1.SuspendLayout();
			((ISupportInitialize)this.numericUpDownHeight).BeginInit();
			((ISupportInitialize)this.numericUpDownWidth).BeginInit();
			((ISupportInitialize)this.numericUpDownY).BeginInit();
			((ISupportInitialize)this.numericUpDownX).BeginInit();
			base.SuspendLayout();
			this.panelEx1.Controls.Add(this.groupBox6);
			this.panelEx1.Controls.Add(this.groupBox5);
			this.panelEx1.Controls.Add(this.groupBox3);
			this.panelEx1.Controls.Add(this.groupBox1);
			this.panelEx1.Dock = DockStyle.Fill;
			this.panelEx1.Location = new Point(0, 0);
			this.panelEx1.Name = "panelEx1";
			this.panelEx1.Size = new Size(1035, 236);
			this.panelEx1.TabIndex = 0;
			this.groupBox6.Controls.Add(this.bmpComboBoxTripleColor);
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
			this.groupBox6.Dock = DockStyle.Left;
			this.groupBox6.Location = new Point(690, 0);
			this.groupBox6.Name = "groupBox6";
			this.groupBox6.Size = new Size(200, 236);
			this.groupBox6.TabIndex = 8;
			this.groupBox6.TabStop = false;
			this.groupBox6.Text = "Border";
			this.bmpComboBoxTripleColor.AccessibleRole = AccessibleRole.PushButton;
			this.bmpComboBoxTripleColor.DrawMode = DrawMode.OwnerDrawFixed;
			this.bmpComboBoxTripleColor.DropDownStyle = ComboBoxStyle.DropDownList;
			this.bmpComboBoxTripleColor.FormattingEnabled = true;
			this.bmpComboBoxTripleColor.Location = new Point(77, 120);
			this.bmpComboBoxTripleColor.Name = "bmpComboBoxTripleColor";
			this.bmpComboBoxTripleColor.Size = new Size(104, 22);
			this.bmpComboBoxTripleColor.TabIndex = 30;
			this.bmpComboBoxDoubleColor.AccessibleRole = AccessibleRole.PushButton;
			this.bmpComboBoxDoubleColor.DrawMode = DrawMode.OwnerDrawFixed;
			this.bmpComboBoxDoubleColor.DropDownStyle = ComboBoxStyle.DropDownList;
			this.bmpComboBoxDoubleColor.FormattingEnabled = true;
			this.bmpComboBoxDoubleColor.Location = new Point(77, 80);
			this.bmpComboBoxDoubleColor.Name = "bmpComboBoxDoubleColor";
			this.bmpComboBoxDoubleColor.Size = new Size(104, 22);
			this.bmpComboBoxDoubleColor.TabIndex = 29;
			this.bmpComboBoxSingleColor.AccessibleRole = AccessibleRole.PushButton;
			this.bmpComboBoxSingleColor.DrawMode = DrawMode.OwnerDrawFixed;
			this.bmpComboBoxSingleColor.DropDownStyle = ComboBoxStyle.DropDownList;
			this.bmpComboBoxSingleColor.FormattingEnabled = true;
			this.bmpComboBoxSingleColor.Location = new Point(77, 40);
			this.bmpComboBoxSingleColor.Name = "bmpComboBoxSingleColor";
			this.bmpComboBoxSingleColor.Size = new Size(104, 22);
			this.bmpComboBoxSingleColor.TabIndex = 28;
			this.labelX12.Location = new Point(13, 202);
			this.labelX12.Name = "labelX12";
			this.labelX12.Size = new Size(58, 16);
			this.labelX12.TabIndex = 12;
			this.labelX12.Text = "Speed";
			this.labelX12.TextAlign = ContentAlignment.MiddleRight;
			this.checkBoxXFullColor.AutoSize = true;
			this.checkBoxXFullColor.Location = new Point(15, 122);
			this.checkBoxXFullColor.Name = "checkBoxXFullColor";
			this.checkBoxXFullColor.Size = new Size(41, 16);
			this.checkBoxXFullColor.TabIndex = 21;
			this.checkBoxXFullColor.Text = "RGB";
			this.checkBoxXFullColor.UseVisualStyleBackColor = true;
			this.chkBoxXEnabled.AutoSize = true;
			this.chkBoxXEnabled.CheckAlign = ContentAlignment.BottomLeft;
			this.chkBoxXEnabled.Location = new Point(65, 18);
			this.chkBoxXEnabled.Name = "chkBoxXEnabled";
			this.chkBoxXEnabled.Size = new Size(60, 16);
			this.chkBoxXEnabled.TabIndex = 13;
			this.chkBoxXEnabled.Text = "Border";
			this.chkBoxXEnabled.UseVisualStyleBackColor = true;
			this.labelX11.Location = new Point(13, 162);
			this.labelX11.Name = "labelX11";
			this.labelX11.Size = new Size(58, 16);
			this.labelX11.TabIndex = 11;
			this.labelX11.Text = "Style";
			this.labelX11.TextAlign = ContentAlignment.MiddleRight;
			this.checkBoxXDoubleColor.AutoSize = true;
			this.checkBoxXDoubleColor.Location = new Point(15, 82);
			this.checkBoxXDoubleColor.Name = "checkBoxXDoubleColor";
			this.checkBoxXDoubleColor.Size = new Size(35, 16);
			this.checkBoxXDoubleColor.TabIndex = 20;
			this.checkBoxXDoubleColor.Text = "RG";
			this.checkBoxXDoubleColor.UseVisualStyleBackColor = true;
			this.checkBoxXSingleColor.AutoSize = true;
			this.checkBoxXSingleColor.Checked = true;
			this.checkBoxXSingleColor.Location = new Point(15, 42);
			this.checkBoxXSingleColor.Name = "checkBoxXSingleColor";
			this.checkBoxXSingleColor.Size = new Size(29, 16);
			this.checkBoxXSingleColor.TabIndex = 19;
			this.checkBoxXSingleColor.TabStop = true;
			this.checkBoxXSingleColor.Text = "R";
			this.checkBoxXSingleColor.UseVisualStyleBackColor = true;
			this.comboBoxExBorderPlayType.AccessibleRole = AccessibleRole.PushButton;
			this.comboBoxExBorderPlayType.DropDownStyle = ComboBoxStyle.DropDownList;
			this.comboBoxExBorderPlayType.FormattingEnabled = true;
			this.comboBoxExBorderPlayType.Location = new Point(77, 159);
			this.comboBoxExBorderPlayType.Name = "comboBoxExBorderPlayType";
			this.comboBoxExBorderPlayType.Size = new Size(104, 20);
			this.comboBoxExBorderPlayType.TabIndex = 16;
			this.comboBoxExBorderSpeed.AccessibleRole = AccessibleRole.PushButton;
			this.comboBoxExBorderSpeed.DropDownStyle = ComboBoxStyle.DropDownList;
			this.comboBoxExBorderSpeed.FormattingEnabled = true;
			this.comboBoxExBorderSpeed.Location = new Point(77, 198);
			this.comboBoxExBorderSpeed.Name = "comboBoxExBorderSpeed";
			this.comboBoxExBorderSpeed.Size = new Size(104, 20);
			this.comboBoxExBorderSpeed.TabIndex = 14;
			this.groupBox5.Controls.Add(this.numericUpDownFontSize);
			this.groupBox5.Controls.Add(this.textBoxXString);
			this.groupBox5.Controls.Add(this.textBoxXJetLagValue);
			this.groupBox5.Controls.Add(this.labelX15);
			this.groupBox5.Controls.Add(this.labelX13);
			this.groupBox5.Controls.Add(this.checkBoxXShowWeek);
			this.groupBox5.Controls.Add(this.comboBoxExFont);
			this.groupBox5.Controls.Add(this.checkBoxXShowDate);
			this.groupBox5.Controls.Add(this.labelX17);
			this.groupBox5.Controls.Add(this.comboBoxExJetLagType);
			this.groupBox5.Dock = DockStyle.Left;
			this.groupBox5.Location = new Point(445, 0);
			this.groupBox5.Name = "groupBox5";
			this.groupBox5.Size = new Size(245, 236);
			this.groupBox5.TabIndex = 7;
			this.groupBox5.TabStop = false;
			this.groupBox5.Text = "MoreSettings";
			this.numericUpDownFontSize.Location = new Point(132, 119);
			this.numericUpDownFontSize.Maximum = new decimal(new int[] { 200, 0, 0, 0 });
			this.numericUpDownFontSize.Minimum = new decimal(new int[] { 8, 0, 0, 0 });
			this.numericUpDownFontSize.Name = "numericUpDownFontSize";
			this.numericUpDownFontSize.Size = new Size(58, 21);
			this.numericUpDownFontSize.TabIndex = 27;
			this.numericUpDownFontSize.Value = new decimal(new int[] { 8, 0, 0, 0 });
			this.textBoxXString.Location = new Point(37, 172);
			this.textBoxXString.Multiline = true;
			this.textBoxXString.Name = "textBoxXString";
			this.textBoxXString.Size = new Size(153, 41);
			this.textBoxXString.TabIndex = 32;
			this.textBoxXJetLagValue.Location = new Point(132, 58);
			this.textBoxXJetLagValue.Name = "textBoxXJetLagValue";
			this.textBoxXJetLagValue.Size = new Size(58, 21);
			this.textBoxXJetLagValue.TabIndex = 32;
			this.textBoxXJetLagValue.Text = "0";
			this.labelX15.Location = new Point(37, 98);
			this.labelX15.Name = "labelX15";
			this.labelX15.Size = new Size(58, 16);
			this.labelX15.TabIndex = 26;
			this.labelX15.Text = "Font";
			this.labelX15.TextAlign = ContentAlignment.MiddleLeft;
			this.labelX13.Location = new Point(37, 153);
			this.labelX13.Name = "labelX13";
			this.labelX13.Size = new Size(58, 16);
			this.labelX13.TabIndex = 31;
			this.labelX13.Text = "Text";
			this.labelX13.TextAlign = ContentAlignment.MiddleLeft;
			this.checkBoxXShowWeek.AutoSize = true;
			this.checkBoxXShowWeek.CheckAlign = ContentAlignment.MiddleRight;
			this.checkBoxXShowWeek.ImeMode = ImeMode.NoControl;
			this.checkBoxXShowWeek.Location = new Point(142, 17);
			this.checkBoxXShowWeek.Name = "checkBoxXShowWeek";
			this.checkBoxXShowWeek.Size = new Size(48, 16);
			this.checkBoxXShowWeek.TabIndex = 24;
			this.checkBoxXShowWeek.Text = "Week";
			this.checkBoxXShowWeek.UseVisualStyleBackColor = true;
			this.comboBoxExFont.AccessibleRole = AccessibleRole.PushButton;
			this.comboBoxExFont.DropDownStyle = ComboBoxStyle.DropDownList;
			this.comboBoxExFont.FormattingEnabled = true;
			this.comboBoxExFont.Location = new Point(37, 120);
			this.comboBoxExFont.Name = "comboBoxExFont";
			this.comboBoxExFont.Size = new Size(90, 20);
			this.comboBoxExFont.TabIndex = 17;
			this.checkBoxXShowDate.AutoSize = true;
			this.checkBoxXShowDate.CheckAlign = ContentAlignment.MiddleRight;
			this.checkBoxXShowDate.ImeMode = ImeMode.NoControl;
			this.checkBoxXShowDate.Location = new Point(37, 17);
			this.checkBoxXShowDate.Name = "checkBoxXShowDate";
			this.checkBoxXShowDate.Size = new Size(48, 16);
			this.checkBoxXShowDate.TabIndex = 23;
			this.checkBoxXShowDate.Text = "Date";
			this.checkBoxXShowDate.UseVisualStyleBackColor = true;
			this.labelX17.Location = new Point(37, 39);
			this.labelX17.Name = "labelX17";
			this.labelX17.Size = new Size(58, 16);
			this.labelX17.TabIndex = 31;
			this.labelX17.Text = "Jetlag";
			this.labelX17.TextAlign = ContentAlignment.MiddleLeft;
			this.comboBoxExJetLagType.AccessibleRole = AccessibleRole.PushButton;
			this.comboBoxExJetLagType.DropDownStyle = ComboBoxStyle.DropDownList;
			this.comboBoxExJetLagType.FormattingEnabled = true;
			this.comboBoxExJetLagType.Location = new Point(37, 59);
			this.comboBoxExJetLagType.Name = "comboBoxExJetLagType";
			this.comboBoxExJetLagType.Size = new Size(90, 20);
			this.comboBoxExJetLagType.TabIndex = 30;
			this.groupBox3.Controls.Add(this.colorPickerButtonHourPointColor);
			this.groupBox3.Controls.Add(this.colorPickerButtonPoint369Color);
			this.groupBox3.Controls.Add(this.colorPickerButtonMinutePointColor);
			this.groupBox3.Controls.Add(this.colorPickerButtonSecondColor);
			this.groupBox3.Controls.Add(this.colorPickerButtonMinuteColor);
			this.groupBox3.Controls.Add(this.colorPickerButtonHourColor);
			this.groupBox3.Controls.Add(this.comboBoxExHourPointSize);
			this.groupBox3.Controls.Add(this.comboBoxExHourPointType);
			this.groupBox3.Controls.Add(this.comboBoxExSecondWidth);
			this.groupBox3.Controls.Add(this.comboBoxExPoint369Size);
			this.groupBox3.Controls.Add(this.comboBoxExMinutePointSize);
			this.groupBox3.Controls.Add(this.comboBoxExPoint369Type);
			this.groupBox3.Controls.Add(this.comboBoxExMinutePointType);
			this.groupBox3.Controls.Add(this.comboBoxExMinuteWidth);
			this.groupBox3.Controls.Add(this.comboBoxExHourWidth);
			this.groupBox3.Controls.Add(this.labelX10);
			this.groupBox3.Controls.Add(this.labelX9);
			this.groupBox3.Controls.Add(this.labelX8);
			this.groupBox3.Controls.Add(this.labelX7);
			this.groupBox3.Controls.Add(this.labelX6);
			this.groupBox3.Controls.Add(this.labelX5);
			this.groupBox3.Dock = DockStyle.Left;
			this.groupBox3.Location = new Point(106, 0);
			this.groupBox3.Name = "groupBox3";
			this.groupBox3.Size = new Size(339, 236);
			this.groupBox3.TabIndex = 2;
			this.groupBox3.TabStop = false;
			this.groupBox3.Text = "Settings";
			this.colorPickerButtonHourPointColor.AccessibleRole = AccessibleRole.PushButton;
			this.colorPickerButtonHourPointColor.DropDownStyle = ComboBoxStyle.DropDownList;
			this.colorPickerButtonHourPointColor.FormattingEnabled = true;
			this.colorPickerButtonHourPointColor.Location = new Point(288, 201);
			this.colorPickerButtonHourPointColor.Name = "colorPickerButtonHourPointColor";
			this.colorPickerButtonHourPointColor.SelectedColor = Color.Black;
			this.colorPickerButtonHourPointColor.Size = new Size(45, 20);
			this.colorPickerButtonHourPointColor.TabIndex = 37;
			this.colorPickerButtonPoint369Color.AccessibleRole = AccessibleRole.PushButton;
			this.colorPickerButtonPoint369Color.DropDownStyle = ComboBoxStyle.DropDownList;
			this.colorPickerButtonPoint369Color.FormattingEnabled = true;
			this.colorPickerButtonPoint369Color.Location = new Point(288, 165);
			this.colorPickerButtonPoint369Color.Name = "colorPickerButtonPoint369Color";
			this.colorPickerButtonPoint369Color.SelectedColor = Color.Black;
			this.colorPickerButtonPoint369Color.Size = new Size(45, 20);
			this.colorPickerButtonPoint369Color.TabIndex = 36;
			this.colorPickerButtonMinutePointColor.AccessibleRole = AccessibleRole.PushButton;
			this.colorPickerButtonMinutePointColor.DropDownStyle = ComboBoxStyle.DropDownList;
			this.colorPickerButtonMinutePointColor.FormattingEnabled = true;
			this.colorPickerButtonMinutePointColor.Location = new Point(288, 129);
			this.colorPickerButtonMinutePointColor.Name = "colorPickerButtonMinutePointColor";
			this.colorPickerButtonMinutePointColor.SelectedColor = Color.Black;
			this.colorPickerButtonMinutePointColor.Size = new Size(45, 20);
			this.colorPickerButtonMinutePointColor.TabIndex = 35;
			this.colorPickerButtonSecondColor.AccessibleRole = AccessibleRole.PushButton;
			this.colorPickerButtonSecondColor.DropDownStyle = ComboBoxStyle.DropDownList;
			this.colorPickerButtonSecondColor.FormattingEnabled = true;
			this.colorPickerButtonSecondColor.Location = new Point(288, 93);
			this.colorPickerButtonSecondColor.Name = "colorPickerButtonSecondColor";
			this.colorPickerButtonSecondColor.SelectedColor = Color.Black;
			this.colorPickerButtonSecondColor.Size = new Size(45, 20);
			this.colorPickerButtonSecondColor.TabIndex = 34;
			this.colorPickerButtonMinuteColor.AccessibleRole = AccessibleRole.PushButton;
			this.colorPickerButtonMinuteColor.DropDownStyle = ComboBoxStyle.DropDownList;
			this.colorPickerButtonMinuteColor.FormattingEnabled = true;
			this.colorPickerButtonMinuteColor.Location = new Point(288, 57);
			this.colorPickerButtonMinuteColor.Name = "colorPickerButtonMinuteColor";
			this.colorPickerButtonMinuteColor.SelectedColor = Color.Black;
			this.colorPickerButtonMinuteColor.Size = new Size(45, 20);
			this.colorPickerButtonMinuteColor.TabIndex = 33;
			this.colorPickerButtonHourColor.AccessibleRole = AccessibleRole.PushButton;
			this.colorPickerButtonHourColor.DropDownStyle = ComboBoxStyle.DropDownList;
			this.colorPickerButtonHourColor.FormattingEnabled = true;
			this.colorPickerButtonHourColor.Location = new Point(288, 21);
			this.colorPickerButtonHourColor.Name = "colorPickerButtonHourColor";
			this.colorPickerButtonHourColor.SelectedColor = Color.Black;
			this.colorPickerButtonHourColor.Size = new Size(45, 20);
			this.colorPickerButtonHourColor.TabIndex = 32;
			this.comboBoxExHourPointSize.AccessibleRole = AccessibleRole.PushButton;
			this.comboBoxExHourPointSize.DropDownStyle = ComboBoxStyle.DropDownList;
			this.comboBoxExHourPointSize.FormattingEnabled = true;
			this.comboBoxExHourPointSize.Location = new Point(221, 201);
			this.comboBoxExHourPointSize.Name = "comboBoxExHourPointSize";
			this.comboBoxExHourPointSize.Size = new Size(55, 20);
			this.comboBoxExHourPointSize.TabIndex = 17;
			this.comboBoxExHourPointType.AccessibleRole = AccessibleRole.PushButton;
			this.comboBoxExHourPointType.DropDownStyle = ComboBoxStyle.DropDownList;
			this.comboBoxExHourPointType.FormattingEnabled = true;
			this.comboBoxExHourPointType.Location = new Point(93, 201);
			this.comboBoxExHourPointType.Name = "comboBoxExHourPointType";
			this.comboBoxExHourPointType.Size = new Size(108, 20);
			this.comboBoxExHourPointType.TabIndex = 17;
			this.comboBoxExSecondWidth.AccessibleRole = AccessibleRole.PushButton;
			this.comboBoxExSecondWidth.DropDownStyle = ComboBoxStyle.DropDownList;
			this.comboBoxExSecondWidth.FormattingEnabled = true;
			this.comboBoxExSecondWidth.Location = new Point(93, 93);
			this.comboBoxExSecondWidth.Name = "comboBoxExSecondWidth";
			this.comboBoxExSecondWidth.Size = new Size(183, 20);
			this.comboBoxExSecondWidth.TabIndex = 17;
			this.comboBoxExPoint369Size.AccessibleRole = AccessibleRole.PushButton;
			this.comboBoxExPoint369Size.DropDownStyle = ComboBoxStyle.DropDownList;
			this.comboBoxExPoint369Size.FormattingEnabled = true;
			this.comboBoxExPoint369Size.Location = new Point(221, 165);
			this.comboBoxExPoint369Size.Name = "comboBoxExPoint369Size";
			this.comboBoxExPoint369Size.Size = new Size(55, 20);
			this.comboBoxExPoint369Size.TabIndex = 17;
			this.comboBoxExMinutePointSize.AccessibleRole = AccessibleRole.PushButton;
			this.comboBoxExMinutePointSize.DropDownStyle = ComboBoxStyle.DropDownList;
			this.comboBoxExMinutePointSize.FormattingEnabled = true;
			this.comboBoxExMinutePointSize.Location = new Point(221, 129);
			this.comboBoxExMinutePointSize.Name = "comboBoxExMinutePointSize";
			this.comboBoxExMinutePointSize.Size = new Size(55, 20);
			this.comboBoxExMinutePointSize.TabIndex = 17;
			this.comboBoxExPoint369Type.AccessibleRole = AccessibleRole.PushButton;
			this.comboBoxExPoint369Type.DropDownStyle = ComboBoxStyle.DropDownList;
			this.comboBoxExPoint369Type.FormattingEnabled = true;
			this.comboBoxExPoint369Type.Location = new Point(93, 165);
			this.comboBoxExPoint369Type.Name = "comboBoxExPoint369Type";
			this.comboBoxExPoint369Type.Size = new Size(108, 20);
			this.comboBoxExPoint369Type.TabIndex = 17;
			this.comboBoxExMinutePointType.AccessibleRole = AccessibleRole.PushButton;
			this.comboBoxExMinutePointType.DropDownStyle = ComboBoxStyle.DropDownList;
			this.comboBoxExMinutePointType.FormattingEnabled = true;
			this.comboBoxExMinutePointType.Location = new Point(93, 129);
			this.comboBoxExMinutePointType.Name = "comboBoxExMinutePointType";
			this.comboBoxExMinutePointType.Size = new Size(108, 20);
			this.comboBoxExMinutePointType.TabIndex = 17;
			this.comboBoxExMinuteWidth.AccessibleRole = AccessibleRole.PushButton;
			this.comboBoxExMinuteWidth.DropDownStyle = ComboBoxStyle.DropDownList;
			this.comboBoxExMinuteWidth.FormattingEnabled = true;
			this.comboBoxExMinuteWidth.Location = new Point(93, 57);
			this.comboBoxExMinuteWidth.Name = "comboBoxExMinuteWidth";
			this.comboBoxExMinuteWidth.Size = new Size(183, 20);
			this.comboBoxExMinuteWidth.TabIndex = 17;
			this.comboBoxExHourWidth.AccessibleRole = AccessibleRole.PushButton;
			this.comboBoxExHourWidth.DropDownStyle = ComboBoxStyle.DropDownList;
			this.comboBoxExHourWidth.FormattingEnabled = true;
			this.comboBoxExHourWidth.Location = new Point(93, 21);
			this.comboBoxExHourWidth.Name = "comboBoxExHourWidth";
			this.comboBoxExHourWidth.Size = new Size(183, 20);
			this.comboBoxExHourWidth.TabIndex = 17;
			this.labelX10.Location = new Point(8, 203);
			this.labelX10.Name = "labelX10";
			this.labelX10.Size = new Size(75, 16);
			this.labelX10.TabIndex = 31;
			this.labelX10.Text = "HourPoint";
			this.labelX10.TextAlign = ContentAlignment.MiddleRight;
			this.labelX9.Location = new Point(8, 167);
			this.labelX9.Name = "labelX9";
			this.labelX9.Size = new Size(75, 16);
			this.labelX9.TabIndex = 31;
			this.labelX9.Text = "QuaPoint";
			this.labelX9.TextAlign = ContentAlignment.MiddleRight;
			this.labelX8.Location = new Point(8, 131);
			this.labelX8.Name = "labelX8";
			this.labelX8.Size = new Size(75, 16);
			this.labelX8.TabIndex = 31;
			this.labelX8.Text = "MinPoint";
			this.labelX8.TextAlign = ContentAlignment.MiddleRight;
			this.labelX7.Location = new Point(8, 95);
			this.labelX7.Name = "labelX7";
			this.labelX7.Size = new Size(75, 16);
			this.labelX7.TabIndex = 31;
			this.labelX7.Text = "SecWidth";
			this.labelX7.TextAlign = ContentAlignment.MiddleRight;
			this.labelX6.Location = new Point(8, 59);
			this.labelX6.Name = "labelX6";
			this.labelX6.Size = new Size(75, 16);
			this.labelX6.TabIndex = 31;
			this.labelX6.Text = "MinWidth";
			this.labelX6.TextAlign = ContentAlignment.MiddleRight;
			this.labelX5.Location = new Point(8, 23);
			this.labelX5.Name = "labelX5";
			this.labelX5.Size = new Size(75, 16);
			this.labelX5.TabIndex = 31;
			this.labelX5.Text = "HourWidth";
			this.labelX5.TextAlign = ContentAlignment.MiddleRight;
			this.groupBox1.Controls.Add(this.numericUpDownHeight);
			this.groupBox1.Controls.Add(this.labelX4);
			this.groupBox1.Controls.Add(this.numericUpDownWidth);
			this.groupBox1.Controls.Add(this.labelX3);
			this.groupBox1.Controls.Add(this.numericUpDownY);
			this.groupBox1.Controls.Add(this.labelX2);
			this.groupBox1.Controls.Add(this.numericUpDownX);
			this.groupBox1.Controls.Add(this.labelX1);
			this.groupBox1.Dock = DockStyle.Left;
			this.groupBox1.Location = new Point(0, 0);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new Size(106, 236);
			this.groupBox1.TabIndex = 0;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = "Location";
			this.numericUpDownHeight.Location = new Point(8, 199);
			this.numericUpDownHeight.Name = "numericUpDownHeight";
			this.numericUpDownHeight.Size = new Size(82, 21);
			this.numericUpDownHeight.TabIndex = 1;
			this.labelX4.Location = new Point(6, 180);
			this.labelX4.Name = "labelX4";
			this.labelX4.Size = new Size(58, 16);
			this.labelX4.TabIndex = 0;
			this.labelX4.Text = "H";
			this.labelX4.TextAlign = ContentAlignment.MiddleLeft;
			this.numericUpDownWidth.Location = new Point(8, 145);
			this.numericUpDownWidth.Name = "numericUpDownWidth";
			this.numericUpDownWidth.Size = new Size(82, 21);
			this.numericUpDownWidth.TabIndex = 1;
			this.labelX3.Location = new Point(6, 126);
			this.labelX3.Name = "labelX3";
			this.labelX3.Size = new Size(58, 16);
			this.labelX3.TabIndex = 0;
			this.labelX3.Text = "W";
			this.labelX3.TextAlign = ContentAlignment.MiddleLeft;
			this.numericUpDownY.Location = new Point(8, 91);
			this.numericUpDownY.Name = "numericUpDownY";
			this.numericUpDownY.Size = new Size(82, 21);
			this.numericUpDownY.TabIndex = 1;
			this.labelX2.Location = new Point(6, 72);
			this.labelX2.Name = "labelX2";
			this.labelX2.Size = new Size(58, 16);
			this.labelX2.TabIndex = 0;
			this.labelX2.Text = "Y";
			this.labelX2.TextAlign = ContentAlignment.MiddleLeft;
			this.numericUpDownX.Location = new Point(8, 37);
			this.numericUpDownX.Name = "numericUpDownX";
			this.numericUpDownX.Size = new Size(82, 21);
			this.numericUpDownX.TabIndex = 1;
			this.labelX1.Location = new Point(6, 18);
			this.labelX1.Name = "labelX1";
			this.labelX1.Size = new Size(58, 16);
			this.labelX1.TabIndex = 0;
			this.labelX1.Text = "X";
			this.labelX1.TextAlign = ContentAlignment.MiddleLeft;
			base.AutoScaleDimensions = new SizeF(6f, 12f);
			base.AutoScaleMode = AutoScaleMode.Font;
			base.Controls.Add(this.panelEx1);
			base.Margin = new Padding(3, 4, 3, 4);
			base.Name = "page_Watch";
			base.Size = new Size(1035, 236);
			this.panelEx1.ResumeLayout(false);
			this.groupBox6.ResumeLayout(false);
			this.groupBox6.PerformLayout();
			this.groupBox5.ResumeLayout(false);
			this.groupBox5.PerformLayout();
			((ISupportInitialize)this.numericUpDownFontSize).EndInit();
			this.groupBox3.ResumeLayout(false);
			this.groupBox1.ResumeLayout(false);
			((ISupportInitialize)this.numericUpDownHeight).EndInit();
			((ISupportInitialize)this.numericUpDownWidth).EndInit();
			((ISupportInitialize)this.numericUpDownY).EndInit();
			((ISupportInitialize)this.numericUpDownX).EndInit();
			base.ResumeLayout(false);
		}

		/// <summary>
		/// Stores the zone without refreshing the controls. ReceiveObj is the path that also fills
		/// the page.
		/// </summary>
		public Zone_Watch WatchObj
		{
			// There is no null check. A null value makes the handlers skip the zone from then on.
			set
			{
				this.watchObj = value;
			}
		}

		public void ApplyResource()
		{
			// The control's name is logged, and MultiLanguage then retranslates the control texts
			// before the lists are reloaded.
			Logger.Log(string.Format("multilanguage:{0}", base.Name));
			MultiLanguage.HandleAllControls(this);
			// Reloading combo items changes the selection. Muting events keeps those changes from
			// being written back into the zone.
			bool flag = this.eventSwitchex.TryDisable();
			ComboBoxItemsHelper.Load("BorderPlayType", this.comboBoxExBorderPlayType);
			SpeedHelper.LoadSpeed("BorderSpeed", this.comboBoxExBorderSpeed);
			// Only this path fills the three marker-type lists, because InitControls does not call
			// InitPointComboBox. It must run before ReceiveObj, whose SelectedIndex assignments
			// need those items.
			this.InitPointComboBox();
			if (flag)
			{
				this.eventSwitchex.Enable();
			}
		}

		private void InitPointComboBox()
		{
			// All three lists receive the same DialPointType items. The hour and quarter marker
			// lists keep the full set.
			ComboBoxItemsHelper.Load("DialPointType", this.comboBoxExHourPointType);
			ComboBoxItemsHelper.Load("DialPointType", this.comboBoxExMinutePointType);
			ComboBoxItemsHelper.Load("DialPointType", this.comboBoxExPoint369Type);
			// The minute marker list drops its last two entries. The remaining indices still cast
			// straight to DialPointType, so only trailing entries may be removed.
			this.comboBoxExMinutePointType.Items.RemoveAt(this.comboBoxExMinutePointType.Items.Count - 1);
			this.comboBoxExMinutePointType.Items.RemoveAt(this.comboBoxExMinutePointType.Items.Count - 1);
		}

		/// <summary>
		/// Only the layout is built here. Until InitControls runs, the lists are empty and no
		/// control change reaches a zone.
		/// </summary>
		public page_Watch()
		{
			this.InitializeComponent();
		}

		/// <summary>
		/// Sets Text rather than Value, so the TextChanged handlers fire and resize the zone unless
		/// events are muted.
		/// </summary>
		public void UpdateDialPosAndSizeToTextBox(int x, int y, int width, int height)
		{
			// For example, x = 10 writes "10" into the X box. With events enabled, XTextChanged
			// passes that box to MainTools and then calls UpdateRect.
			this.numericUpDownX.Text = x.ToString();
			this.numericUpDownY.Text = y.ToString();
			this.numericUpDownWidth.Text = width.ToString();
			this.numericUpDownHeight.Text = height.ToString();
		}

		public void ReceiveObj(object obj)
		{
			// The hard cast throws InvalidCastException for any object that is not a Zone_Watch.
			this.watchObj = (Zone_Watch)obj;
			bool flag = this.eventSwitchex.TryDisable();
			// The colour pickers' mode is set for the zone's colour type before the stored colours
			// are assigned to them.
			this.ChangeColor();
			// If a stored marker type, width, size, jet-lag type or font size falls outside the
			// loaded lists or ranges, this throws. Enable below is then skipped and the switch
			// stays disabled.
			this.UpdateObjParamToControls();
			if (flag)
			{
				this.eventSwitchex.Enable();
			}
		}

		public void InitControls()
		{
			// The font list is filled here. UpdateObjParamToControls later picks an entry by
			// assigning the font name to Text.
			Tools.InitFontComboBox(this.comboBoxExFont);
			this.InitFontSize();
			// NumericUpDown caps at 100 by default, which would clip positions and sizes on larger
			// screens.
			this.numericUpDownX.Maximum = new decimal(2147483647);
			// The limit is int.MaxValue, matching the (int) casts of X and Y in the width and
			// height handlers.
			this.numericUpDownY.Maximum = new decimal(2147483647);
			this.numericUpDownWidth.Maximum = new decimal(2147483647);
			this.numericUpDownHeight.Maximum = new decimal(2147483647);
			// The border effect and speed lists are loaded again by ApplyResource and
			// ChangeLanguage.
			ComboBoxItemsHelper.Load("BorderPlayType", this.comboBoxExBorderPlayType);
			SpeedHelper.LoadSpeed("BorderSpeed", this.CboBorderPlaySpeed);
			// The list order must match the JetLag enum, because the selected index is cast to
			// JetLag in RetrieveUIParam.
			JetLagFormatHelper.InitComboBox(this.comboBoxExJetLagType);
			this.comboBoxExHourWidth.Items.Clear();
			this.comboBoxExMinuteWidth.Items.Clear();
			this.comboBoxExSecondWidth.Items.Clear();
			// Width items are "1".."8", so index = width - 1.
			int i = 0;
			while (i < 8)
			{
				this.comboBoxExHourWidth.Items.Add((i + 1).ToString());
				this.comboBoxExMinuteWidth.Items.Add((i + 1).ToString());
				this.comboBoxExSecondWidth.Items.Add((i + 1).ToString());
				i++;
			}
			this.comboBoxExPoint369Size.Items.Clear();
			this.comboBoxExMinutePointSize.Items.Clear();
			this.comboBoxExHourPointSize.Items.Clear();
			// Point size items are "0".."4", so index = size.
			i = 0;
			while (i < 5)
			{
				this.comboBoxExPoint369Size.Items.Add(i.ToString());
				this.comboBoxExMinutePointSize.Items.Add(i.ToString());
				this.comboBoxExHourPointSize.Items.Add(i.ToString());
				i++;
			}
			// Defaults are width 1 (index 0) for each hand and point size 1 (index 1) for each
			// marker. ReceiveObj overwrites them.
			this.comboBoxExHourWidth.SelectedIndex = 0;
			this.comboBoxExMinuteWidth.SelectedIndex = 0;
			this.comboBoxExSecondWidth.SelectedIndex = 0;
			this.comboBoxExPoint369Size.SelectedIndex = 1;
			this.comboBoxExMinutePointSize.SelectedIndex = 1;
			this.comboBoxExHourPointSize.SelectedIndex = 1;
			// Each colour depth has its own bitmap folder, and each folder fills the matching
			// list.
			BorderCboBoxHelper.LoadBorders(PathManager.RBorderDir, this.bmpComboBoxSingleColor);
			BorderCboBoxHelper.LoadBorders(PathManager.RGBorderDir, this.bmpComboBoxDoubleColor);
			BorderCboBoxHelper.LoadBorders(PathManager.RGBBorderDir, this.bmpComboBoxTripleColor);
			// Handlers are attached last, so the default selections above don't reach a zone.
			this.RegisterEvents();
		}

		private void RegisterEvents()
		{
			// Position and size boxes are routed through MainTools and the zone's rectangle.
			this.numericUpDownX.TextChanged += new EventHandler(this.XTextChanged);
			this.numericUpDownY.TextChanged += new EventHandler(this.YTextChanged);
			this.numericUpDownWidth.TextChanged += new EventHandler(this.WidthTextChanged);
			this.numericUpDownHeight.TextChanged += new EventHandler(this.HeightTextChanged);
			// The border enable box, bitmap lists, colour radios, effect and speed are routed
			// through BorderEventHelper or UpdateBorderUIParam.
			this.chkBoxXEnabled.CheckedChanged += new EventHandler(this.chkBoxXEnabled_CheckedChanged);
			this.bmpComboBoxSingleColor.SelectedIndexChanged += new EventHandler(this.BorderBmpChanged);
			this.bmpComboBoxDoubleColor.SelectedIndexChanged += new EventHandler(this.BorderBmpChanged);
			this.bmpComboBoxTripleColor.SelectedIndexChanged += new EventHandler(this.BorderBmpChanged);
			this.checkBoxXSingleColor.CheckedChanged += new EventHandler(this.BorderColorChanged);
			this.checkBoxXDoubleColor.CheckedChanged += new EventHandler(this.BorderColorChanged);
			this.checkBoxXFullColor.CheckedChanged += new EventHandler(this.BorderColorChanged);
			this.comboBoxExBorderPlayType.SelectedIndexChanged += new EventHandler(this.BorderPlayTypeOrSpeedChanged);
			this.comboBoxExBorderSpeed.SelectedIndexChanged += new EventHandler(this.BorderPlayTypeOrSpeedChanged);
			// The jet-lag value has its own handler so its text is normalised before the page is
			// reread.
			this.textBoxXJetLagValue.TextChanged += new EventHandler(this.textBoxXJetLagValue_TextChanged);
			// Every remaining dial, date, font and text control shares UIEventHandler.
			this.comboBoxExHourWidth.SelectedIndexChanged += new EventHandler(this.UIEventHandler);
			this.comboBoxExMinuteWidth.SelectedIndexChanged += new EventHandler(this.UIEventHandler);
			this.comboBoxExSecondWidth.SelectedIndexChanged += new EventHandler(this.UIEventHandler);
			this.comboBoxExMinutePointSize.SelectedIndexChanged += new EventHandler(this.UIEventHandler);
			this.comboBoxExHourPointSize.SelectedIndexChanged += new EventHandler(this.UIEventHandler);
			this.comboBoxExPoint369Size.SelectedIndexChanged += new EventHandler(this.UIEventHandler);
			this.comboBoxExMinutePointType.SelectedIndexChanged += new EventHandler(this.UIEventHandler);
			this.comboBoxExHourPointType.SelectedIndexChanged += new EventHandler(this.UIEventHandler);
			this.comboBoxExPoint369Type.SelectedIndexChanged += new EventHandler(this.UIEventHandler);
			this.colorPickerButtonHourColor.SelectedIndexChanged += new EventHandler(this.UIEventHandler);
			this.colorPickerButtonMinuteColor.SelectedIndexChanged += new EventHandler(this.UIEventHandler);
			this.colorPickerButtonSecondColor.SelectedIndexChanged += new EventHandler(this.UIEventHandler);
			this.colorPickerButtonMinutePointColor.SelectedIndexChanged += new EventHandler(this.UIEventHandler);
			this.colorPickerButtonPoint369Color.SelectedIndexChanged += new EventHandler(this.UIEventHandler);
			this.colorPickerButtonHourPointColor.SelectedIndexChanged += new EventHandler(this.UIEventHandler);
			this.checkBoxXShowDate.CheckedChanged += new EventHandler(this.UIEventHandler);
			this.checkBoxXShowWeek.CheckedChanged += new EventHandler(this.UIEventHandler);
			this.comboBoxExJetLagType.SelectedIndexChanged += new EventHandler(this.UIEventHandler);
			this.comboBoxExFont.SelectedIndexChanged += new EventHandler(this.UIEventHandler);
			// TextChanged fires on each edit of the box text, not only when Value is committed.
			this.numericUpDownFontSize.TextChanged += new EventHandler(this.UIEventHandler);
			this.textBoxXString.TextChanged += new EventHandler(this.UIEventHandler);
		}

		private void UIEventHandler(object sender, EventArgs e)
		{
			// UIEventHandler serves every dial control. Any change rereads the whole page into the
			// zone.
			if (this.eventSwitchex.Enabled)
			{
				this.OnUIChanged();
			}
		}

		private void OnUIChanged()
		{
			// Changes made with no zone are dropped.
			bool flag = this.watchObj != null;
			if (flag)
			{
				this.RetrieveUIParam();
				// The zone is redrawn through its Partition type after RetrieveUIParam has already
				// run its own Redraw.
				Partition partition = this.watchObj;
				partition.Redraw();
			}
		}

		private void textBoxXJetLagValue_TextChanged(object sender, EventArgs e)
		{
			// Jet-lag text is normalised here, then the page is reread into the zone.
			if (this.eventSwitchex.Enabled)
			{
				// When normalising changes the text, for example "30" to "23" or "05" to "5", the
				// nested handler runs first. The outer OnUIChanged then runs again with the same
				// values.
				this.JetLagValueChanged();
				this.OnUIChanged();
			}
		}

		private BorderControls GetBorderCtrls()
		{
			// Struct filled field by field. The "triple" slots are the RGB radio button and its
			// bitmap list.
			BorderControls result;
			// The struct holds references, so the helpers read and change this page's live
			// controls.
			result.chkEnabled = this.chkBoxXEnabled;
			result.chkSingleColor = this.checkBoxXSingleColor;
			result.chkDoubleColor = this.checkBoxXDoubleColor;
			result.chkTripleColor = this.checkBoxXFullColor;
			result.cboSingleColor = this.bmpComboBoxSingleColor;
			result.cboDoubleColor = this.bmpComboBoxDoubleColor;
			result.cboTripleColor = this.bmpComboBoxTripleColor;
			result.cboPlayType = this.comboBoxExBorderPlayType;
			result.cboPlaySpeed = this.comboBoxExBorderSpeed;
			return result;
		}

		private void chkBoxXEnabled_CheckedChanged(object sender, EventArgs e)
		{
			// Unlike the other border handlers, this one also requires a zone, because it passes
			// the zone's colour type and border object to the helper.
			bool enabled = this.watchObj != null && this.eventSwitchex.Enabled;
			if (enabled)
			{
				// The helper adjusts the border controls first. UpdateBorderUIParam then reads
				// their new state, so this order matters.
				BorderEventHelper.EnableChanged(this.watchObj.CurrentColor, this.GetBorderCtrls(), this.watchObj.BorderObj);
				this.UpdateBorderUIParam();
				// The border may change the zone's rectangle, so it is recomputed before
				// redrawing.
				this.ReParseBecauseBorder();
			}
		}

		private void BorderBmpChanged(object sender, EventArgs e)
		{
			// The three bitmap lists share this handler. Each selection is stored and the
			// rectangle recomputed even when that list's colour depth is not the checked one.
			bool enabled = this.eventSwitchex.Enabled;
			if (enabled)
			{
				this.UpdateBorderUIParam();
				this.ReParseBecauseBorder();
			}
		}

		/// <summary>
		/// A RadioButton raises CheckedChanged for both the button being cleared and the one being
		/// set, so one switch runs this twice.
		/// </summary>
		private void BorderColorChanged(object sender, EventArgs e)
		{
			bool enabled = this.eventSwitchex.Enabled;
			if (enabled)
			{
				// The helper is given the controls only, not the zone. The zone picks up the
				// result through UpdateBorderUIParam.
				BorderEventHelper.ColorChanged(this.GetBorderCtrls());
				this.UpdateBorderUIParam();
				this.ReParseBecauseBorder();
			}
		}

		private void BorderPlayTypeOrSpeedChanged(object sender, EventArgs e)
		{
			bool enabled = this.eventSwitchex.Enabled;
			if (enabled)
			{
				// Effect and speed are stored without recomputing the rectangle or redrawing.
				this.UpdateBorderUIParam();
			}
		}

		private void UpdateBorderUIParam()
		{
			bool flag;
			ScreenColorType color;
			int items;
			Bitmap borderBmp;
			int borderEffect;
			int borderSpeed;
			// Values are read from the controls even when there is no zone, then dropped.
			BorderEventHelper.GetUIParam(this.GetBorderCtrls(), out flag, out color, out items, out borderBmp, out borderEffect, out borderSpeed);
			bool flag2 = this.watchObj != null;
			if (flag2)
			{
				// All six border fields are written together, so after this returns the zone holds
				// no mix of old and new border settings.
				this.watchObj.BorderEnableFlag = flag;
				this.watchObj.BorderColor = color;
				this.watchObj.BorderIndex = items;
				this.watchObj.BorderEffect = borderEffect;
				this.watchObj.BorderSpeed = borderSpeed;
				this.watchObj.BorderBmp = borderBmp;
			}
		}

		/// <summary>
		/// This is the shared tail of the enable, bitmap and colour handlers. The effect and speed
		/// handler stops before it.
		/// </summary>
		private void ReParseBecauseBorder()
		{
			bool flag = this.watchObj != null;
			if (flag)
			{
				this.watchObj.UpdateRect();
				this.watchObj.Redraw();
			}
		}

		public void ChangeLanguage()
		{
			this.ChangeLabelLanguage();
			// Items are reloaded with events muted so the reload doesn't write into the zone.
			bool flag = this.eventSwitchex.TryDisable();
			this.ChangeMinutePointCboLanguage();
			this.ChangeHourPointCboLanguage(this.comboBoxExHourPointType);
			this.ChangeHourPointCboLanguage(this.comboBoxExPoint369Type);
			// The border effect and speed lists are reloaded here in the same way as in
			// ApplyResource.
			ComboBoxItemsHelper.Load("BorderPlayType", this.comboBoxExBorderPlayType);
			SpeedHelper.LoadSpeed("BorderSpeed", this.CboBorderPlaySpeed);
			if (flag)
			{
				this.eventSwitchex.Enable();
			}
		}

		/// <summary>
		/// The border lists are exposed for callers outside the page. Changes made through them
		/// still raise this page's handlers while events are enabled.
		/// </summary>
		public BmpComboBox CboSingleColor
		{
			get
			{
				return this.bmpComboBoxSingleColor;
			}
		}

		public BmpComboBox CboDoubleColor
		{
			get
			{
				return this.bmpComboBoxDoubleColor;
			}
		}

		public BmpComboBox CboFullColor
		{
			get
			{
				return this.bmpComboBoxTripleColor;
			}
		}

		public ComboBox CboBorderPlayType
		{
			get
			{
				return this.comboBoxExBorderPlayType;
			}
		}

		public ComboBox CboBorderPlaySpeed
		{
			get
			{
				return this.comboBoxExBorderSpeed;
			}
		}

		/// <summary>
		/// Requires watchObj to be set; it is dereferenced without a check. Call it with events
		/// muted, or every assignment below writes back into the zone.
		/// </summary>
		public void UpdateObjParamToControls()
		{
			Partition zone_Watch = this.watchObj;
			// This is called on the Partition base. With events muted, any Text it sets in the
			// position boxes does not reach the position and size handlers.
			zone_Watch.UpdatePosAndSizeToTextBox();
			// The counterpart of UpdateBorderUIParam sets the border controls from the zone's six
			// stored border fields and its colour type.
			BorderEventHelper.UpdateUI(this.GetBorderCtrls(), this.watchObj.BorderEnableFlag, this.watchObj.CurrentColor, this.watchObj.BorderColor, this.watchObj.BorderIndex, this.watchObj.BorderBmp, this.watchObj.BorderEffect, this.watchObj.BorderSpeed);
			this.colorPickerButtonHourColor.SelectedColor = this.watchObj.HourWheelColor;
			this.colorPickerButtonMinuteColor.SelectedColor = this.watchObj.MinuteWheelColor;
			this.colorPickerButtonSecondColor.SelectedColor = this.watchObj.SecondWheelColor;
			this.colorPickerButtonHourPointColor.SelectedColor = this.watchObj.HourPointColor;
			this.colorPickerButtonMinutePointColor.SelectedColor = this.watchObj.MinutePointColor;
			this.colorPickerButtonPoint369Color.SelectedColor = this.watchObj.Hour369PointColor;
			// Enum values are used as indices, so each list must hold at least as many items as
			// the stored enum value.
			this.comboBoxExHourPointType.SelectedIndex = (int)this.watchObj.HourPointType;
			this.comboBoxExPoint369Type.SelectedIndex = (int)this.watchObj.Hour369PointType;
			this.comboBoxExMinutePointType.SelectedIndex = (int)this.watchObj.MinutePointType;
			this.checkBoxXShowDate.Checked = this.watchObj.ShowDate;
			this.checkBoxXShowWeek.Checked = this.watchObj.ShowWeek;
			// The font is selected by name through Text. The size goes into Value, which throws
			// ArgumentOutOfRangeException outside 8..200, so a stored size of 7.5 fails here.
			this.comboBoxExFont.Text = this.watchObj.Ft.Name;
			this.numericUpDownFontSize.Value = (decimal)this.watchObj.Ft.Size;
			JetLag jl = default(JetLag);
			int num = 0;
			// Splits the stored jet-lag byte into its type and its hour count, the reverse of
			// Tools.GetJetLag in RetrieveUIParam.
			LEDCommon.BITools.FromJetLag((int)this.watchObj.JetLag, out jl, out num);
			// The JetLag enum value is used as the list index, so the list order must match the
			// enum.
			this.comboBoxExJetLagType.SelectedIndex = (int)jl;
			this.textBoxXJetLagValue.Text = num.ToString();
			this.textBoxXString.Text = this.watchObj.Text;
			// Stored widths are 1-based. A width of 3 selects index 2. A value outside 1..8 makes
			// SelectedIndex throw ArgumentOutOfRangeException.
			this.comboBoxExHourWidth.SelectedIndex = this.watchObj.HourWheelWidth - 1;
			this.comboBoxExMinuteWidth.SelectedIndex = this.watchObj.MinuteWheelWidth - 1;
			this.comboBoxExSecondWidth.SelectedIndex = this.watchObj.SecondWheelWidth - 1;
			// A point size outside 0..4 throws the same way.
			this.comboBoxExPoint369Size.SelectedIndex = this.watchObj.Hour369PointSize;
			this.comboBoxExMinutePointSize.SelectedIndex = this.watchObj.MinutePointSize;
			this.comboBoxExHourPointSize.SelectedIndex = this.watchObj.HourPointSize;
			// The hand and marker colours are applied again, after every list selection above has
			// been made.
			this.colorPickerButtonHourColor.SelectedColor = this.watchObj.HourWheelColor;
			this.colorPickerButtonMinuteColor.SelectedColor = this.watchObj.MinuteWheelColor;
			this.colorPickerButtonSecondColor.SelectedColor = this.watchObj.SecondWheelColor;
			this.colorPickerButtonMinutePointColor.SelectedColor = this.watchObj.MinutePointColor;
			this.colorPickerButtonHourPointColor.SelectedColor = this.watchObj.HourPointColor;
			this.colorPickerButtonPoint369Color.SelectedColor = this.watchObj.Hour369PointColor;
		}

		public void ChangeColor()
		{
			bool flag = this.watchObj != null;
			if (flag)
			{
				// Every hand and marker colour picker is switched to the zone's colour type.
				// Without a zone, the pickers keep their current mode.
				this.colorPickerButtonHourColor.SetMode(this.watchObj.CurrentColor, true);
				this.colorPickerButtonHourPointColor.SetMode(this.watchObj.CurrentColor, true);
				this.colorPickerButtonMinuteColor.SetMode(this.watchObj.CurrentColor, true);
				this.colorPickerButtonMinutePointColor.SetMode(this.watchObj.CurrentColor, true);
				this.colorPickerButtonSecondColor.SetMode(this.watchObj.CurrentColor, true);
				this.colorPickerButtonPoint369Color.SetMode(this.watchObj.CurrentColor, true);
			}
		}

		private void ChangeLabelLanguage()
		{
		}

		/// <summary>
		/// The node's parent and its Tag are not checked. A missing parent throws
		/// NullReferenceException, and a Tag that is not an LEDProgram throws InvalidCastException.
		/// </summary>
		private void XTextChanged(object sender, EventArgs e)
		{
			bool flag = this.watchObj != null && this.eventSwitchex.Enabled;
			if (flag)
			{
				// The parent tree node's Tag holds the owning LEDProgram. The helper needs it to
				// check the new value against the program.
				LEDProgram prog = (LEDProgram)this.watchObj.Node.Parent.Tag;
				MainTools.PartitionXTextChanged(this.watchObj.DisplayCtrl, prog, this.numericUpDownX);
				this.watchObj.UpdateRect();
			}
		}

		private void YTextChanged(object sender, EventArgs e)
		{
			bool flag = this.watchObj != null && this.eventSwitchex.Enabled;
			if (flag)
			{
				// Same flow as XTextChanged, for the Y box.
				LEDProgram prog = (LEDProgram)this.watchObj.Node.Parent.Tag;
				MainTools.PartitionYTextChanged(this.watchObj.DisplayCtrl, prog, this.numericUpDownY);
				this.watchObj.UpdateRect();
			}
		}

		private void WidthTextChanged(object sender, EventArgs e)
		{
			bool flag = this.watchObj != null && this.eventSwitchex.Enabled;
			if (flag)
			{
				LEDProgram prog = (LEDProgram)this.watchObj.Node.Parent.Tag;
				// X is passed so the width can be checked against the zone's left edge. Height
				// gets Y for the same reason.
				MainTools.PartitionWidthTextChanged(this.watchObj.DisplayCtrl, prog, this.numericUpDownWidth, (int)this.numericUpDownX.Value);
				// A size change goes through ClientChange. A position change only needs
				// UpdateRect.
				this.watchObj.ClientChange();
			}
		}

		private void HeightTextChanged(object sender, EventArgs e)
		{
			bool flag = this.watchObj != null && this.eventSwitchex.Enabled;
			if (flag)
			{
				// The height is checked against the zone's top edge by passing Y, as the width
				// handler does with X.
				LEDProgram prog = (LEDProgram)this.watchObj.Node.Parent.Tag;
				MainTools.PartitionHeightTextChanged(this.watchObj.DisplayCtrl, prog, this.numericUpDownHeight, (int)this.numericUpDownY.Value);
				this.watchObj.ClientChange();
			}
		}

		private void ChangeHourPointCboLanguage(ComboBox box)
		{
		}

		private void ChangeMinutePointCboLanguage()
		{
		}

		private void InitFontSize()
		{
			// This range bounds the Value that UpdateObjParamToControls assigns from the stored
			// font size.
			this.numericUpDownFontSize.Maximum = new decimal(200);
			this.numericUpDownFontSize.Minimum = new decimal(8);
		}

		private void JetLagValueChanged()
		{
			int num;
			try
			{
				// Non-numeric or empty text becomes 0.
				num = Convert.ToInt32(this.textBoxXJetLagValue.Text);
			}
			catch
			{
				// Convert.ToInt32 throws FormatException for "" or "abc" and OverflowException for
				// digits beyond int range, and both end here as 0.
				num = 0;
			}
			// Only the upper bound is enforced. "30" becomes 23, and "-5" is kept.
			bool flag = num > 23;
			if (flag)
				num = 23;
			// Writing the text back raises TextChanged again. The second pass produces the same
			// text, so it settles.
			this.textBoxXJetLagValue.Text = num.ToString();
		}

		private void BorderCtrlsEventProc(object sender)
		{
			bool flag = sender == this.CboBorderPlaySpeed || sender == this.CboBorderPlayType;
			if (!flag)
			{
				bool flag2 = this.watchObj != null;
				if (flag2)
				{
					((Border)this.watchObj.BorderObj).BorderCtrlsEventProc(sender);
					((Border)this.watchObj.BorderObj).RetrieveBorderUIParam();
					this.watchObj.UpdateRect();
					this.watchObj.Redraw();
				}
			}
		}

		private void RetrieveUIParam()
		{
			// Each Convert.ToInt32 on a list's Text throws FormatException if that list has no
			// selection, because its Text is then empty.
			bool flag = this.watchObj != null;
			if (flag)
			{
				// Width and size combos hold plain digit strings, so Convert.ToInt32 on their Text
				// gives the stored value directly.
				this.watchObj.HourWheelWidth = Convert.ToInt32(this.comboBoxExHourWidth.Text);
				this.watchObj.HourWheelColor = this.colorPickerButtonHourColor.SelectedColor;
				this.watchObj.MinuteWheelWidth = Convert.ToInt32(this.comboBoxExMinuteWidth.Text);
				this.watchObj.MinuteWheelColor = this.colorPickerButtonMinuteColor.SelectedColor;
				this.watchObj.SecondWheelWidth = Convert.ToInt32(this.comboBoxExSecondWidth.Text);
				this.watchObj.SecondWheelColor = this.colorPickerButtonSecondColor.SelectedColor;
				// Marker types are stored as the raw list index, matching the cast used when
				// loading.
				this.watchObj.MinutePointType = (DialPointType)this.comboBoxExMinutePointType.SelectedIndex;
				// Point sizes come from items "0".."4", so the stored value equals the list index
				// used when loading.
				this.watchObj.MinutePointSize = Convert.ToInt32(this.comboBoxExMinutePointSize.Text);
				this.watchObj.MinutePointColor = this.colorPickerButtonMinutePointColor.SelectedColor;
				this.watchObj.Hour369PointType = (DialPointType)this.comboBoxExPoint369Type.SelectedIndex;
				this.watchObj.Hour369PointSize = Convert.ToInt32(this.comboBoxExPoint369Size.Text);
				this.watchObj.Hour369PointColor = this.colorPickerButtonPoint369Color.SelectedColor;
				this.watchObj.HourPointType = (DialPointType)this.comboBoxExHourPointType.SelectedIndex;
				this.watchObj.HourPointSize = Convert.ToInt32(this.comboBoxExHourPointSize.Text);
				this.watchObj.HourPointColor = this.colorPickerButtonHourPointColor.SelectedColor;
				this.watchObj.ShowDate = this.checkBoxXShowDate.Checked;
				this.watchObj.ShowWeek = this.checkBoxXShowWeek.Checked;
				// The value box has been reduced to an integer by JetLagValueChanged. Type and
				// hours are packed into one byte.
				this.watchObj.JetLag = (byte)Tools.GetJetLag((JetLag)this.comboBoxExJetLagType.SelectedIndex, Convert.ToInt32(this.textBoxXJetLagValue.Text));
				// A new Font is built on every change from the chosen family and the 8..200 size.
				this.watchObj.Ft = new Font(this.comboBoxExFont.Text, (float)this.numericUpDownFontSize.TypedValue());
				// The free text is stored as typed, including line breaks from the multiline box.
				this.watchObj.Text = this.textBoxXString.Text;
				// The weekday string is taken from the current date so the preview shows today.
				this.watchObj.Week = Tools.GetWeekStr(DateTime.Now.DayOfWeek);
				Partition zone_Watch = this.watchObj;
				zone_Watch.Redraw();
			}
		}
	}
}
