using System.Linq;
using System.Text;
using LEDCommon;
using LEDEntity;
using LEDTools;
using System;
using System.Windows.Forms;
using System.Drawing;

namespace pellania
{
    public class Page_Weather: UserControl, IReceiveObj, ILanguage
    {
        private System.ComponentModel.IContainer components = null;
        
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
        private EventSwitchEx eventSwitchex = new EventSwitchEx();
        private System.Windows.Forms.ToolTip toolTip1;
        private System.Windows.Forms.GroupBox groupBox4;
        private BmpComboBox bmpComboBoxFullColor;
        private BmpComboBox bmpComboBoxDoubleColor;
        private BmpComboBox bmpComboBoxSingleColor;
        private System.Windows.Forms.Label labelX12;
        private System.Windows.Forms.ComboBox comboBoxExBorderSpeed;
        private System.Windows.Forms.RadioButton checkBoxXFullColor;
        private System.Windows.Forms.ComboBox comboBoxExBorderPlayType;
        private System.Windows.Forms.RadioButton checkBoxXSingleColor;
        private System.Windows.Forms.Label labelX11;
        private System.Windows.Forms.RadioButton checkBoxXDoubleColor;
        private System.Windows.Forms.CheckBox chkBoxXEnabled;
        private System.Windows.Forms.GroupBox groupBox3;
        private System.Windows.Forms.Label labelX7;
        private System.Windows.Forms.Label labelX9;
        private System.Windows.Forms.Label labelX8;
        private System.Windows.Forms.ComboBox comboBoxExEffectSpeed;
        private System.Windows.Forms.ComboBox comboBoxExEffect;
        private System.Windows.Forms.ComboBox comboBoxExEffectStay;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.RadioButton radioButtonMultiLine;
        private System.Windows.Forms.RadioButton radioButtonSingleLine;
        private System.Windows.Forms.ComboBox comboBoxExFont;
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
        private ColorButton colorButtonText;
        private System.Windows.Forms.ComboBox comboBoxFontSize;
        private System.Windows.Forms.TextBox textBoxAdvice;
        private System.Windows.Forms.TextBox textBoxHumidity;
        private System.Windows.Forms.TextBox textBoxWindInformation;
        private System.Windows.Forms.TextBox textBoxWindDirection;
        private System.Windows.Forms.CheckBox checkBoxHumidity;
        private System.Windows.Forms.CheckBox checkBoxWindI;
        private System.Windows.Forms.TextBox textBoxTemperature;
        private System.Windows.Forms.TextBox textBoxWeather;
        private System.Windows.Forms.TextBox textBoxCity;
        private System.Windows.Forms.CheckBox checkBoxWindD;
        private System.Windows.Forms.CheckBox checkBoxTemper;
        private System.Windows.Forms.CheckBox checkBoxWeather;
        private System.Windows.Forms.CheckBox checkBoxCity;
        private System.Windows.Forms.Label labelDistrict;
        private System.Windows.Forms.Label labelCity;
        private System.Windows.Forms.ComboBox comboBoxArea;
        private System.Windows.Forms.Label labelGoalProvince;
        private System.Windows.Forms.ComboBox comboBoxCity;
        private ComboBox comboBoxProvince;
        private Label labelState;
        private PictureBox pictureBoxRefresh;
        private Button buttonRefreshWeather;
        private RichTextBox richTextBox1 = new RichTextBox();
        private Zone_Weather weather;
        private System.Threading.SynchronizationContext uiSyncContext;
        private bool WeatherAcquiring = false;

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

        #region Windows 窗体设计器生成的代码

        /// <summary> 
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.panelEx1 = new System.Windows.Forms.Panel();
            this.groupBox4 = new System.Windows.Forms.GroupBox();
            this.labelX12 = new System.Windows.Forms.Label();
            this.comboBoxExBorderSpeed = new System.Windows.Forms.ComboBox();
            this.checkBoxXFullColor = new System.Windows.Forms.RadioButton();
            this.comboBoxExBorderPlayType = new System.Windows.Forms.ComboBox();
            this.checkBoxXSingleColor = new System.Windows.Forms.RadioButton();
            this.labelX11 = new System.Windows.Forms.Label();
            this.checkBoxXDoubleColor = new System.Windows.Forms.RadioButton();
            this.chkBoxXEnabled = new System.Windows.Forms.CheckBox();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.labelX7 = new System.Windows.Forms.Label();
            this.labelX9 = new System.Windows.Forms.Label();
            this.labelX8 = new System.Windows.Forms.Label();
            this.comboBoxExEffectSpeed = new System.Windows.Forms.ComboBox();
            this.comboBoxExEffect = new System.Windows.Forms.ComboBox();
            this.comboBoxExEffectStay = new System.Windows.Forms.ComboBox();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.labelState = new System.Windows.Forms.Label();
            this.pictureBoxRefresh = new System.Windows.Forms.PictureBox();
            this.buttonRefreshWeather = new System.Windows.Forms.Button();
            this.labelDistrict = new System.Windows.Forms.Label();
            this.labelCity = new System.Windows.Forms.Label();
            this.comboBoxArea = new System.Windows.Forms.ComboBox();
            this.labelGoalProvince = new System.Windows.Forms.Label();
            this.comboBoxCity = new System.Windows.Forms.ComboBox();
            this.comboBoxProvince = new System.Windows.Forms.ComboBox();
            this.textBoxHumidity = new System.Windows.Forms.TextBox();
            this.textBoxWindInformation = new System.Windows.Forms.TextBox();
            this.textBoxWindDirection = new System.Windows.Forms.TextBox();
            this.checkBoxHumidity = new System.Windows.Forms.CheckBox();
            this.checkBoxWindI = new System.Windows.Forms.CheckBox();
            this.textBoxTemperature = new System.Windows.Forms.TextBox();
            this.textBoxWeather = new System.Windows.Forms.TextBox();
            this.textBoxCity = new System.Windows.Forms.TextBox();
            this.checkBoxWindD = new System.Windows.Forms.CheckBox();
            this.checkBoxTemper = new System.Windows.Forms.CheckBox();
            this.checkBoxWeather = new System.Windows.Forms.CheckBox();
            this.checkBoxCity = new System.Windows.Forms.CheckBox();
            this.textBoxAdvice = new System.Windows.Forms.TextBox();
            this.radioButtonMultiLine = new System.Windows.Forms.RadioButton();
            this.radioButtonSingleLine = new System.Windows.Forms.RadioButton();
            this.comboBoxExFont = new System.Windows.Forms.ComboBox();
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
            this.comboBoxFontSize = new System.Windows.Forms.ComboBox();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.numericUpDownHeight = new System.Windows.Forms.NumericUpDown();
            this.labelX4 = new System.Windows.Forms.Label();
            this.numericUpDownWidth = new System.Windows.Forms.NumericUpDown();
            this.labelX3 = new System.Windows.Forms.Label();
            this.numericUpDownY = new System.Windows.Forms.NumericUpDown();
            this.labelX2 = new System.Windows.Forms.Label();
            this.numericUpDownX = new System.Windows.Forms.NumericUpDown();
            this.labelX1 = new System.Windows.Forms.Label();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.bmpComboBoxFullColor = new BmpComboBox();
            this.bmpComboBoxDoubleColor = new BmpComboBox();
            this.bmpComboBoxSingleColor = new BmpComboBox();
            this.colorButtonText = new ColorButton();
            this.panelEx1.SuspendLayout();
            this.groupBox4.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.groupBox2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxRefresh)).BeginInit();
            this.toolStrip1.SuspendLayout();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownHeight)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownWidth)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownY)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownX)).BeginInit();
            this.SuspendLayout();
            // 
            // panelEx1
            // 
            this.panelEx1.Controls.Add(this.groupBox4);
            this.panelEx1.Controls.Add(this.groupBox3);
            this.panelEx1.Controls.Add(this.groupBox2);
            this.panelEx1.Controls.Add(this.groupBox1);
            this.panelEx1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelEx1.Location = new System.Drawing.Point(0, 0);
            this.panelEx1.Name = "panelEx1";
            this.panelEx1.Size = new System.Drawing.Size(1170, 236);
            this.panelEx1.TabIndex = 0;
            // 
            // groupBox4
            // 
            this.groupBox4.Controls.Add(this.bmpComboBoxFullColor);
            this.groupBox4.Controls.Add(this.bmpComboBoxDoubleColor);
            this.groupBox4.Controls.Add(this.bmpComboBoxSingleColor);
            this.groupBox4.Controls.Add(this.labelX12);
            this.groupBox4.Controls.Add(this.comboBoxExBorderSpeed);
            this.groupBox4.Controls.Add(this.checkBoxXFullColor);
            this.groupBox4.Controls.Add(this.comboBoxExBorderPlayType);
            this.groupBox4.Controls.Add(this.checkBoxXSingleColor);
            this.groupBox4.Controls.Add(this.labelX11);
            this.groupBox4.Controls.Add(this.checkBoxXDoubleColor);
            this.groupBox4.Controls.Add(this.chkBoxXEnabled);
            this.groupBox4.Dock = System.Windows.Forms.DockStyle.Left;
            this.groupBox4.Location = new System.Drawing.Point(983, 0);
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.Size = new System.Drawing.Size(163, 236);
            this.groupBox4.TabIndex = 303;
            this.groupBox4.TabStop = false;
            this.groupBox4.Text = "Border";
            // 
            // labelX12
            // 
            this.labelX12.Location = new System.Drawing.Point(4, 201);
            this.labelX12.Name = "labelX12";
            this.labelX12.Size = new System.Drawing.Size(50, 17);
            this.labelX12.TabIndex = 303;
            this.labelX12.Text = "Speed";
            this.labelX12.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // comboBoxExBorderSpeed
            // 
            this.comboBoxExBorderSpeed.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.comboBoxExBorderSpeed.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxExBorderSpeed.FormattingEnabled = true;
            this.comboBoxExBorderSpeed.Location = new System.Drawing.Point(60, 197);
            this.comboBoxExBorderSpeed.Name = "comboBoxExBorderSpeed";
            this.comboBoxExBorderSpeed.Size = new System.Drawing.Size(91, 20);
            this.comboBoxExBorderSpeed.TabIndex = 305;
            // 
            // checkBoxXFullColor
            // 
            this.checkBoxXFullColor.AutoSize = true;
            this.checkBoxXFullColor.Location = new System.Drawing.Point(3, 121);
            this.checkBoxXFullColor.Name = "checkBoxXFullColor";
            this.checkBoxXFullColor.Size = new System.Drawing.Size(41, 16);
            this.checkBoxXFullColor.TabIndex = 309;
            this.checkBoxXFullColor.Text = "RGB";
            this.checkBoxXFullColor.UseVisualStyleBackColor = true;
            // 
            // comboBoxExBorderPlayType
            // 
            this.comboBoxExBorderPlayType.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.comboBoxExBorderPlayType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxExBorderPlayType.FormattingEnabled = true;
            this.comboBoxExBorderPlayType.Location = new System.Drawing.Point(60, 158);
            this.comboBoxExBorderPlayType.Name = "comboBoxExBorderPlayType";
            this.comboBoxExBorderPlayType.Size = new System.Drawing.Size(91, 20);
            this.comboBoxExBorderPlayType.TabIndex = 306;
            // 
            // checkBoxXSingleColor
            // 
            this.checkBoxXSingleColor.AutoSize = true;
            this.checkBoxXSingleColor.Checked = true;
            this.checkBoxXSingleColor.Location = new System.Drawing.Point(3, 41);
            this.checkBoxXSingleColor.Name = "checkBoxXSingleColor";
            this.checkBoxXSingleColor.Size = new System.Drawing.Size(29, 16);
            this.checkBoxXSingleColor.TabIndex = 307;
            this.checkBoxXSingleColor.TabStop = true;
            this.checkBoxXSingleColor.Text = "R";
            this.checkBoxXSingleColor.UseVisualStyleBackColor = true;
            // 
            // labelX11
            // 
            this.labelX11.Location = new System.Drawing.Point(4, 161);
            this.labelX11.Name = "labelX11";
            this.labelX11.Size = new System.Drawing.Size(50, 17);
            this.labelX11.TabIndex = 302;
            this.labelX11.Text = "Style";
            this.labelX11.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // checkBoxXDoubleColor
            // 
            this.checkBoxXDoubleColor.AutoSize = true;
            this.checkBoxXDoubleColor.Location = new System.Drawing.Point(3, 81);
            this.checkBoxXDoubleColor.Name = "checkBoxXDoubleColor";
            this.checkBoxXDoubleColor.Size = new System.Drawing.Size(35, 16);
            this.checkBoxXDoubleColor.TabIndex = 308;
            this.checkBoxXDoubleColor.Text = "RG";
            this.checkBoxXDoubleColor.UseVisualStyleBackColor = true;
            // 
            // chkBoxXEnabled
            // 
            this.chkBoxXEnabled.AutoSize = true;
            this.chkBoxXEnabled.CheckAlign = System.Drawing.ContentAlignment.BottomLeft;
            this.chkBoxXEnabled.Location = new System.Drawing.Point(48, 17);
            this.chkBoxXEnabled.Name = "chkBoxXEnabled";
            this.chkBoxXEnabled.Size = new System.Drawing.Size(60, 16);
            this.chkBoxXEnabled.TabIndex = 304;
            this.chkBoxXEnabled.Text = "Border";
            this.chkBoxXEnabled.UseVisualStyleBackColor = true;
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.labelX7);
            this.groupBox3.Controls.Add(this.labelX9);
            this.groupBox3.Controls.Add(this.labelX8);
            this.groupBox3.Controls.Add(this.comboBoxExEffectSpeed);
            this.groupBox3.Controls.Add(this.comboBoxExEffect);
            this.groupBox3.Controls.Add(this.comboBoxExEffectStay);
            this.groupBox3.Dock = System.Windows.Forms.DockStyle.Left;
            this.groupBox3.Location = new System.Drawing.Point(857, 0);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(126, 236);
            this.groupBox3.TabIndex = 302;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "Style";
            // 
            // labelX7
            // 
            this.labelX7.Location = new System.Drawing.Point(26, 22);
            this.labelX7.Name = "labelX7";
            this.labelX7.Size = new System.Drawing.Size(68, 22);
            this.labelX7.TabIndex = 313;
            this.labelX7.Text = "Style";
            this.labelX7.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // labelX9
            // 
            this.labelX9.Location = new System.Drawing.Point(26, 144);
            this.labelX9.Name = "labelX9";
            this.labelX9.Size = new System.Drawing.Size(68, 22);
            this.labelX9.TabIndex = 312;
            this.labelX9.Text = "Stay";
            this.labelX9.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // labelX8
            // 
            this.labelX8.Location = new System.Drawing.Point(26, 83);
            this.labelX8.Name = "labelX8";
            this.labelX8.Size = new System.Drawing.Size(68, 22);
            this.labelX8.TabIndex = 311;
            this.labelX8.Text = "Speed";
            this.labelX8.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // comboBoxExEffectSpeed
            // 
            this.comboBoxExEffectSpeed.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.comboBoxExEffectSpeed.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxExEffectSpeed.FormattingEnabled = true;
            this.comboBoxExEffectSpeed.Location = new System.Drawing.Point(6, 110);
            this.comboBoxExEffectSpeed.Name = "comboBoxExEffectSpeed";
            this.comboBoxExEffectSpeed.Size = new System.Drawing.Size(107, 20);
            this.comboBoxExEffectSpeed.TabIndex = 309;
            // 
            // comboBoxExEffect
            // 
            this.comboBoxExEffect.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.comboBoxExEffect.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxExEffect.FormattingEnabled = true;
            this.comboBoxExEffect.Location = new System.Drawing.Point(6, 51);
            this.comboBoxExEffect.Name = "comboBoxExEffect";
            this.comboBoxExEffect.Size = new System.Drawing.Size(107, 20);
            this.comboBoxExEffect.TabIndex = 310;
            // 
            // comboBoxExEffectStay
            // 
            this.comboBoxExEffectStay.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.comboBoxExEffectStay.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxExEffectStay.FormattingEnabled = true;
            this.comboBoxExEffectStay.Location = new System.Drawing.Point(6, 169);
            this.comboBoxExEffectStay.Name = "comboBoxExEffectStay";
            this.comboBoxExEffectStay.Size = new System.Drawing.Size(107, 20);
            this.comboBoxExEffectStay.TabIndex = 308;
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.labelState);
            this.groupBox2.Controls.Add(this.pictureBoxRefresh);
            this.groupBox2.Controls.Add(this.buttonRefreshWeather);
            this.groupBox2.Controls.Add(this.labelDistrict);
            this.groupBox2.Controls.Add(this.labelCity);
            this.groupBox2.Controls.Add(this.comboBoxArea);
            this.groupBox2.Controls.Add(this.labelGoalProvince);
            this.groupBox2.Controls.Add(this.comboBoxCity);
            this.groupBox2.Controls.Add(this.comboBoxProvince);
            this.groupBox2.Controls.Add(this.textBoxHumidity);
            this.groupBox2.Controls.Add(this.textBoxWindInformation);
            this.groupBox2.Controls.Add(this.textBoxWindDirection);
            this.groupBox2.Controls.Add(this.checkBoxHumidity);
            this.groupBox2.Controls.Add(this.checkBoxWindI);
            this.groupBox2.Controls.Add(this.textBoxTemperature);
            this.groupBox2.Controls.Add(this.textBoxWeather);
            this.groupBox2.Controls.Add(this.textBoxCity);
            this.groupBox2.Controls.Add(this.checkBoxWindD);
            this.groupBox2.Controls.Add(this.checkBoxTemper);
            this.groupBox2.Controls.Add(this.checkBoxWeather);
            this.groupBox2.Controls.Add(this.checkBoxCity);
            this.groupBox2.Controls.Add(this.textBoxAdvice);
            this.groupBox2.Controls.Add(this.radioButtonMultiLine);
            this.groupBox2.Controls.Add(this.radioButtonSingleLine);
            this.groupBox2.Controls.Add(this.comboBoxExFont);
            this.groupBox2.Controls.Add(this.toolStrip1);
            this.groupBox2.Controls.Add(this.colorButtonText);
            this.groupBox2.Controls.Add(this.comboBoxFontSize);
            this.groupBox2.Dock = System.Windows.Forms.DockStyle.Left;
            this.groupBox2.Location = new System.Drawing.Point(106, 0);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(751, 236);
            this.groupBox2.TabIndex = 1;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Settings";
            // 
            // labelState
            // 
            this.labelState.Location = new System.Drawing.Point(250, 94);
            this.labelState.Name = "labelState";
            this.labelState.Size = new System.Drawing.Size(44, 18);
            this.labelState.TabIndex = 350;
            this.labelState.Text = "OK";
            this.labelState.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // pictureBoxRefresh
            // 
            this.pictureBoxRefresh.Image = global::pellania.Properties.Resources.loading;
            this.pictureBoxRefresh.Location = new System.Drawing.Point(302, 89);
            this.pictureBoxRefresh.Name = "pictureBoxRefresh";
            this.pictureBoxRefresh.Size = new System.Drawing.Size(32, 32);
            this.pictureBoxRefresh.TabIndex = 349;
            this.pictureBoxRefresh.TabStop = false;
            // 
            // buttonRefreshWeather
            // 
            this.buttonRefreshWeather.Location = new System.Drawing.Point(252, 134);
            this.buttonRefreshWeather.Name = "buttonRefreshWeather";
            this.buttonRefreshWeather.Size = new System.Drawing.Size(80, 39);
            this.buttonRefreshWeather.TabIndex = 348;
            this.buttonRefreshWeather.Text = "RefreshWeather";
            this.buttonRefreshWeather.UseVisualStyleBackColor = true;
            // 
            // labelDistrict
            // 
            this.labelDistrict.Location = new System.Drawing.Point(251, 22);
            this.labelDistrict.Name = "labelDistrict";
            this.labelDistrict.Size = new System.Drawing.Size(82, 16);
            this.labelDistrict.TabIndex = 347;
            this.labelDistrict.Text = "District";
            this.labelDistrict.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // labelCity
            // 
            this.labelCity.Location = new System.Drawing.Point(137, 22);
            this.labelCity.Name = "labelCity";
            this.labelCity.Size = new System.Drawing.Size(82, 16);
            this.labelCity.TabIndex = 346;
            this.labelCity.Text = "City";
            this.labelCity.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // comboBoxArea
            // 
            this.comboBoxArea.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.comboBoxArea.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxArea.FormattingEnabled = true;
            this.comboBoxArea.Location = new System.Drawing.Point(251, 46);
            this.comboBoxArea.Name = "comboBoxArea";
            this.comboBoxArea.Size = new System.Drawing.Size(80, 20);
            this.comboBoxArea.TabIndex = 345;
            // 
            // labelGoalProvince
            // 
            this.labelGoalProvince.Location = new System.Drawing.Point(23, 22);
            this.labelGoalProvince.Name = "labelGoalProvince";
            this.labelGoalProvince.Size = new System.Drawing.Size(82, 16);
            this.labelGoalProvince.TabIndex = 344;
            this.labelGoalProvince.Text = "Province";
            this.labelGoalProvince.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // comboBoxCity
            // 
            this.comboBoxCity.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.comboBoxCity.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxCity.FormattingEnabled = true;
            this.comboBoxCity.Location = new System.Drawing.Point(137, 46);
            this.comboBoxCity.Name = "comboBoxCity";
            this.comboBoxCity.Size = new System.Drawing.Size(80, 20);
            this.comboBoxCity.TabIndex = 343;
            // 
            // comboBoxProvince
            // 
            this.comboBoxProvince.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.comboBoxProvince.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxProvince.FormattingEnabled = true;
            this.comboBoxProvince.Location = new System.Drawing.Point(23, 46);
            this.comboBoxProvince.Name = "comboBoxProvince";
            this.comboBoxProvince.Size = new System.Drawing.Size(80, 20);
            this.comboBoxProvince.TabIndex = 342;
            // 
            // textBoxHumidity
            // 
            this.textBoxHumidity.Location = new System.Drawing.Point(472, 197);
            this.textBoxHumidity.Name = "textBoxHumidity";
            this.textBoxHumidity.Size = new System.Drawing.Size(265, 21);
            this.textBoxHumidity.TabIndex = 341;
            this.textBoxHumidity.Text = "Humidity";
            // 
            // textBoxWindInformation
            // 
            this.textBoxWindInformation.Location = new System.Drawing.Point(472, 160);
            this.textBoxWindInformation.Name = "textBoxWindInformation";
            this.textBoxWindInformation.Size = new System.Drawing.Size(265, 21);
            this.textBoxWindInformation.TabIndex = 340;
            this.textBoxWindInformation.Text = "WindInformation";
            // 
            // textBoxWindDirection
            // 
            this.textBoxWindDirection.Location = new System.Drawing.Point(472, 123);
            this.textBoxWindDirection.Name = "textBoxWindDirection";
            this.textBoxWindDirection.Size = new System.Drawing.Size(265, 21);
            this.textBoxWindDirection.TabIndex = 339;
            this.textBoxWindDirection.Text = "WindDirection";
            // 
            // checkBoxHumidity
            // 
            this.checkBoxHumidity.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.checkBoxHumidity.Location = new System.Drawing.Point(384, 197);
            this.checkBoxHumidity.Name = "checkBoxHumidity";
            this.checkBoxHumidity.Size = new System.Drawing.Size(74, 16);
            this.checkBoxHumidity.TabIndex = 338;
            this.checkBoxHumidity.Text = "Humidity";
            this.checkBoxHumidity.UseVisualStyleBackColor = true;
            // 
            // checkBoxWindI
            // 
            this.checkBoxWindI.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.checkBoxWindI.Location = new System.Drawing.Point(384, 161);
            this.checkBoxWindI.Name = "checkBoxWindI";
            this.checkBoxWindI.Size = new System.Drawing.Size(74, 16);
            this.checkBoxWindI.TabIndex = 337;
            this.checkBoxWindI.Text = "WindI";
            this.checkBoxWindI.UseVisualStyleBackColor = true;
            // 
            // textBoxTemperature
            // 
            this.textBoxTemperature.Location = new System.Drawing.Point(472, 86);
            this.textBoxTemperature.Name = "textBoxTemperature";
            this.textBoxTemperature.Size = new System.Drawing.Size(265, 21);
            this.textBoxTemperature.TabIndex = 336;
            this.textBoxTemperature.Text = "Temperature";
            // 
            // textBoxWeather
            // 
            this.textBoxWeather.Location = new System.Drawing.Point(472, 49);
            this.textBoxWeather.Name = "textBoxWeather";
            this.textBoxWeather.Size = new System.Drawing.Size(265, 21);
            this.textBoxWeather.TabIndex = 335;
            this.textBoxWeather.Text = "Weather";
            // 
            // textBoxCity
            // 
            this.textBoxCity.Location = new System.Drawing.Point(472, 12);
            this.textBoxCity.Name = "textBoxCity";
            this.textBoxCity.Size = new System.Drawing.Size(265, 21);
            this.textBoxCity.TabIndex = 334;
            this.textBoxCity.Text = "City";
            // 
            // checkBoxWindD
            // 
            this.checkBoxWindD.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.checkBoxWindD.Location = new System.Drawing.Point(384, 125);
            this.checkBoxWindD.Name = "checkBoxWindD";
            this.checkBoxWindD.Size = new System.Drawing.Size(74, 16);
            this.checkBoxWindD.TabIndex = 332;
            this.checkBoxWindD.Text = "WindD";
            this.checkBoxWindD.UseVisualStyleBackColor = true;
            // 
            // checkBoxTemper
            // 
            this.checkBoxTemper.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.checkBoxTemper.Location = new System.Drawing.Point(385, 89);
            this.checkBoxTemper.Name = "checkBoxTemper";
            this.checkBoxTemper.Size = new System.Drawing.Size(73, 16);
            this.checkBoxTemper.TabIndex = 331;
            this.checkBoxTemper.Text = "Temper";
            this.checkBoxTemper.UseVisualStyleBackColor = true;
            // 
            // checkBoxWeather
            // 
            this.checkBoxWeather.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.checkBoxWeather.Location = new System.Drawing.Point(385, 53);
            this.checkBoxWeather.Name = "checkBoxWeather";
            this.checkBoxWeather.Size = new System.Drawing.Size(73, 16);
            this.checkBoxWeather.TabIndex = 330;
            this.checkBoxWeather.Text = "Weather";
            this.checkBoxWeather.UseVisualStyleBackColor = true;
            // 
            // checkBoxCity
            // 
            this.checkBoxCity.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.checkBoxCity.Location = new System.Drawing.Point(384, 17);
            this.checkBoxCity.Name = "checkBoxCity";
            this.checkBoxCity.Size = new System.Drawing.Size(74, 16);
            this.checkBoxCity.TabIndex = 333;
            this.checkBoxCity.Text = "City";
            this.checkBoxCity.UseVisualStyleBackColor = true;
            // 
            // textBoxAdvice
            // 
            this.textBoxAdvice.Location = new System.Drawing.Point(8, 186);
            this.textBoxAdvice.Multiline = true;
            this.textBoxAdvice.Name = "textBoxAdvice";
            this.textBoxAdvice.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.textBoxAdvice.Size = new System.Drawing.Size(296, 47);
            this.textBoxAdvice.TabIndex = 329;
            // 
            // radioButtonMultiLine
            // 
            this.radioButtonMultiLine.AutoSize = true;
            this.radioButtonMultiLine.Checked = true;
            this.radioButtonMultiLine.Location = new System.Drawing.Point(99, 86);
            this.radioButtonMultiLine.Name = "radioButtonMultiLine";
            this.radioButtonMultiLine.Size = new System.Drawing.Size(77, 16);
            this.radioButtonMultiLine.TabIndex = 305;
            this.radioButtonMultiLine.TabStop = true;
            this.radioButtonMultiLine.Text = "MultiLine";
            this.radioButtonMultiLine.UseVisualStyleBackColor = true;
            // 
            // radioButtonSingleLine
            // 
            this.radioButtonSingleLine.AutoSize = true;
            this.radioButtonSingleLine.Location = new System.Drawing.Point(6, 86);
            this.radioButtonSingleLine.Name = "radioButtonSingleLine";
            this.radioButtonSingleLine.Size = new System.Drawing.Size(83, 16);
            this.radioButtonSingleLine.TabIndex = 304;
            this.radioButtonSingleLine.Text = "SingleLine";
            this.radioButtonSingleLine.UseVisualStyleBackColor = true;
            // 
            // comboBoxExFont
            // 
            this.comboBoxExFont.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxExFont.FormattingEnabled = true;
            this.comboBoxExFont.Location = new System.Drawing.Point(6, 119);
            this.comboBoxExFont.Name = "comboBoxExFont";
            this.comboBoxExFont.Size = new System.Drawing.Size(99, 20);
            this.comboBoxExFont.TabIndex = 299;
            // 
            // toolStrip1
            // 
            this.toolStrip1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(215)))), ((int)(((byte)(228)))), ((int)(((byte)(242)))));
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
            this.toolStrip1.Location = new System.Drawing.Point(6, 158);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Size = new System.Drawing.Size(215, 25);
            this.toolStrip1.TabIndex = 301;
            this.toolStrip1.Text = "toolStrip1";
            // 
            // toolStripButtonLeft
            // 
            this.toolStripButtonLeft.CheckOnClick = true;
            this.toolStripButtonLeft.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButtonLeft.Image = global::pellania.Properties.Resources.left;
            this.toolStripButtonLeft.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonLeft.Name = "toolStripButtonLeft";
            this.toolStripButtonLeft.Size = new System.Drawing.Size(23, 22);
            this.toolStripButtonLeft.Text = "AlignLeft";
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(6, 25);
            // 
            // toolStripButtonCenter
            // 
            this.toolStripButtonCenter.CheckOnClick = true;
            this.toolStripButtonCenter.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButtonCenter.Image = global::pellania.Properties.Resources.center;
            this.toolStripButtonCenter.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonCenter.Name = "toolStripButtonCenter";
            this.toolStripButtonCenter.Size = new System.Drawing.Size(23, 22);
            this.toolStripButtonCenter.Text = "AlignCenter";
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(6, 25);
            // 
            // toolStripButtonRight
            // 
            this.toolStripButtonRight.CheckOnClick = true;
            this.toolStripButtonRight.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButtonRight.Image = global::pellania.Properties.Resources.right;
            this.toolStripButtonRight.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonRight.Name = "toolStripButtonRight";
            this.toolStripButtonRight.Size = new System.Drawing.Size(23, 22);
            this.toolStripButtonRight.Text = "AlignRight";
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            this.toolStripSeparator3.Size = new System.Drawing.Size(6, 25);
            // 
            // toolStripButtonBold
            // 
            this.toolStripButtonBold.CheckOnClick = true;
            this.toolStripButtonBold.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButtonBold.Image = global::pellania.Properties.Resources.bold;
            this.toolStripButtonBold.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonBold.Name = "toolStripButtonBold";
            this.toolStripButtonBold.Size = new System.Drawing.Size(23, 22);
            this.toolStripButtonBold.Text = "Bold";
            // 
            // toolStripSeparator4
            // 
            this.toolStripSeparator4.Name = "toolStripSeparator4";
            this.toolStripSeparator4.Size = new System.Drawing.Size(6, 25);
            // 
            // toolStripButtonItalic
            // 
            this.toolStripButtonItalic.CheckOnClick = true;
            this.toolStripButtonItalic.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButtonItalic.Image = global::pellania.Properties.Resources.italic;
            this.toolStripButtonItalic.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonItalic.Name = "toolStripButtonItalic";
            this.toolStripButtonItalic.Size = new System.Drawing.Size(23, 22);
            this.toolStripButtonItalic.Text = "Italic";
            // 
            // toolStripSeparator5
            // 
            this.toolStripSeparator5.Name = "toolStripSeparator5";
            this.toolStripSeparator5.Size = new System.Drawing.Size(6, 25);
            // 
            // toolStripButtonUnderline
            // 
            this.toolStripButtonUnderline.CheckOnClick = true;
            this.toolStripButtonUnderline.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButtonUnderline.Image = global::pellania.Properties.Resources.underline;
            this.toolStripButtonUnderline.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonUnderline.Name = "toolStripButtonUnderline";
            this.toolStripButtonUnderline.Size = new System.Drawing.Size(23, 22);
            this.toolStripButtonUnderline.Text = "Underline";
            // 
            // toolStripSeparator6
            // 
            this.toolStripSeparator6.Name = "toolStripSeparator6";
            this.toolStripSeparator6.Size = new System.Drawing.Size(6, 25);
            // 
            // toolStripButtonVFont
            // 
            this.toolStripButtonVFont.CheckOnClick = true;
            this.toolStripButtonVFont.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButtonVFont.Image = global::pellania.Properties.Resources.rotate16;
            this.toolStripButtonVFont.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonVFont.Name = "toolStripButtonVFont";
            this.toolStripButtonVFont.Size = new System.Drawing.Size(23, 22);
            this.toolStripButtonVFont.Text = "Couplet";
            // 
            // toolStripSeparator7
            // 
            this.toolStripSeparator7.Name = "toolStripSeparator7";
            this.toolStripSeparator7.Size = new System.Drawing.Size(6, 25);
            // 
            // comboBoxFontSize
            // 
            this.comboBoxFontSize.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxFontSize.FormattingEnabled = true;
            this.comboBoxFontSize.Location = new System.Drawing.Point(111, 119);
            this.comboBoxFontSize.Name = "comboBoxFontSize";
            this.comboBoxFontSize.Size = new System.Drawing.Size(44, 20);
            this.comboBoxFontSize.TabIndex = 300;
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
            // bmpComboBoxFullColor
            // 
            this.bmpComboBoxFullColor.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.bmpComboBoxFullColor.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.bmpComboBoxFullColor.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.bmpComboBoxFullColor.FormattingEnabled = true;
            this.bmpComboBoxFullColor.Location = new System.Drawing.Point(60, 119);
            this.bmpComboBoxFullColor.Name = "bmpComboBoxFullColor";
            this.bmpComboBoxFullColor.Size = new System.Drawing.Size(91, 22);
            this.bmpComboBoxFullColor.TabIndex = 312;
            // 
            // bmpComboBoxDoubleColor
            // 
            this.bmpComboBoxDoubleColor.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.bmpComboBoxDoubleColor.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.bmpComboBoxDoubleColor.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.bmpComboBoxDoubleColor.FormattingEnabled = true;
            this.bmpComboBoxDoubleColor.Location = new System.Drawing.Point(60, 79);
            this.bmpComboBoxDoubleColor.Name = "bmpComboBoxDoubleColor";
            this.bmpComboBoxDoubleColor.Size = new System.Drawing.Size(91, 22);
            this.bmpComboBoxDoubleColor.TabIndex = 311;
            // 
            // bmpComboBoxSingleColor
            // 
            this.bmpComboBoxSingleColor.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.bmpComboBoxSingleColor.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.bmpComboBoxSingleColor.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.bmpComboBoxSingleColor.FormattingEnabled = true;
            this.bmpComboBoxSingleColor.Location = new System.Drawing.Point(60, 39);
            this.bmpComboBoxSingleColor.Name = "bmpComboBoxSingleColor";
            this.bmpComboBoxSingleColor.Size = new System.Drawing.Size(91, 22);
            this.bmpComboBoxSingleColor.TabIndex = 310;
            // 
            // colorButtonText
            // 
            this.colorButtonText.Automatic = "Automatic";
            this.colorButtonText.Color = System.Drawing.Color.Transparent;
            this.colorButtonText.Location = new System.Drawing.Point(161, 119);
            this.colorButtonText.MoreColors = "More Colors...";
            this.colorButtonText.Name = "colorButtonText";
            this.colorButtonText.Size = new System.Drawing.Size(33, 20);
            this.colorButtonText.TabIndex = 302;
            this.colorButtonText.Text = "TextColor";
            this.colorButtonText.UseVisualStyleBackColor = true;
            // 
            // Page_Weather
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.panelEx1);
            this.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.Name = "Page_Weather";
            this.Size = new System.Drawing.Size(1170, 236);
            this.panelEx1.ResumeLayout(false);
            this.groupBox4.ResumeLayout(false);
            this.groupBox4.PerformLayout();
            this.groupBox3.ResumeLayout(false);
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxRefresh)).EndInit();
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownHeight)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownWidth)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownY)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownX)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion

        #region 对外接口

        public ComboBox CboFont
        {
            get { return this.comboBoxExFont; }
        }

        public BmpComboBox CboSingleColor
        {
            get { return this.bmpComboBoxSingleColor; }
        }

        public BmpComboBox CboDoubleColor
        {
            get { return this.bmpComboBoxDoubleColor; }
        }

        public BmpComboBox CboFullColor
        {
            get { return this.bmpComboBoxFullColor; }
        }

        public ComboBox CboBorderPlayType
        {
            get { return this.comboBoxExBorderPlayType; }
        }

        public ComboBox CboBorderPlaySpeed
        {
            get { return this.comboBoxExBorderSpeed; }
        }

        public ComboBox CboEffect
        {
            get { return this.comboBoxExEffect; }
        }

        public ComboBox CboEffectSpeed
        {
            get { return this.comboBoxExEffectSpeed; }
        }

        public Control[] GetBorderCtrlsOrgin()
        {
            return new Control[] 
            {
            this.chkBoxXEnabled,
            this.checkBoxXSingleColor,
            this.checkBoxXDoubleColor,
            this.checkBoxXFullColor,
            this.bmpComboBoxSingleColor,
            this.bmpComboBoxDoubleColor,
            this.bmpComboBoxFullColor,
            this.comboBoxExBorderPlayType,
            this.comboBoxExBorderSpeed,
            };
        }

        public Page_Weather()
        {
            InitializeComponent();
            uiSyncContext = System.Threading.SynchronizationContext.Current;
        }

        public void ApplyResource()
        {
            bool switchCookie = eventSwitchex.TryDisable();
            Logger.Log(string.Format("multilanguage:{0}", this.Name));
            MultiLanguage.HandleAllControls(this);

            foreach (ToolStripItem tsi in this.toolStrip1.Items)
            {
                tsi.Text = MultiLanguage.GetUIString(this, tsi);
            }

            if (this.weather != null)
            {
                EffectEventHelper.ReloadAndSetEffect(this.comboBoxExEffect, this.weather.SupportedEffects, this.weather.Effect.effect);
            }
            SpeedHelper.LoadSpeed("EffectSpeed", this.comboBoxExEffectSpeed);
            //以下代码必须,因为怀疑LEDTools工具类下静态的Dictionary数据本身就不会自动更新,实际上我们需要的是重读字典数据
            ComboBoxItemsHelper.Load("BorderPlayType", this.comboBoxExBorderPlayType);
            SpeedHelper.LoadSpeed("BorderSpeed", this.comboBoxExBorderSpeed);
            if (switchCookie)
            {
                eventSwitchex.Enable();
            }
        }

        /// <summary>
        /// 实现接口，接收当前选中的Partition来初始化界面的数据数据
        /// </summary>
        /// <param name="obj">当前选中的Partition对象</param>
        public void ReceiveObj(object obj)
        {
            weather = obj as Zone_Weather;

            bool switchCookie = eventSwitchex.TryDisable();
            ChangeColor();
            if (weather != null)
            {
                this.richTextBox1.LoadFile(weather.RtfObj.Path);
                EffectEventHelper.ReloadAndSetEffect(this.comboBoxExEffect, weather.SupportedEffects, weather.Effect.effect);
                //左上角坐标,宽度简单的设定
                weather.UpdatePosAndSizeToTextBox();
                //专属美化属性
                this.comboBoxExEffectSpeed.SelectedIndex = weather.Effect.speed == 0 ? 0 : weather.Effect.speed - 1;
                this.comboBoxExEffectStay.SelectedItem = weather.Effect.stayTime.ToString();

                BorderEventHelper.UpdateUI(GetBorderCtrls(), weather.BorderEnableFlag, weather.CurrentColor, weather.BorderColor,
                    weather.BorderIndex, weather.BorderBmp, weather.BorderEffect, weather.BorderSpeed);
                //字体
                if (!string.IsNullOrEmpty(weather.FontName))
                { this.comboBoxExFont.SelectedItem = weather.FontName; }
                else
                { weather.FontName = this.comboBoxExFont.SelectedItem.ToString(); }

                //字号设置
                if (!string.IsNullOrEmpty(weather.FontSize))
                { this.comboBoxFontSize.SelectedItem = weather.FontSize; }
                else
                { weather.FontSize = this.comboBoxFontSize.SelectedItem.ToString(); }

                //天气信息
                this.colorButtonText.Color = weather.ForeColor;
                // A new zone has no place yet and keeps the one shown; setting null would clear the
                // province and look up the cities of an empty province.
                this.comboBoxProvince.Text = weather.Province ?? this.comboBoxProvince.Text;
                this.comboBoxCity.Text = weather.City ?? this.comboBoxCity.Text;
                this.comboBoxArea.Text = weather.Area ?? this.comboBoxArea.Text;
                this.checkBoxCity.Checked = weather.CheckBoxCityChecked;
                this.checkBoxWeather.Checked = weather.CheckBoxWeatherChecked;
                this.checkBoxTemper.Checked = weather.CheckBoxTemperatureChecked;
                this.checkBoxWindD.Checked = weather.CheckBoxWindChecked;
                this.checkBoxWindI.Checked = weather.CheckBoxReportChecked;
                this.checkBoxHumidity.Checked = weather.CheckBoxIndexChecked;
                this.textBoxCity.Text = weather.WeatherData.City;
                this.textBoxWeather.Text = weather.WeatherData.Weather;
                this.textBoxTemperature.Text = weather.WeatherData.Temperature;
                this.textBoxWindDirection.Text = weather.WeatherData.Wind;
                this.textBoxWindInformation.Text = weather.WeatherData.Report;
                this.textBoxHumidity.Text = weather.WeatherData.Index;
                this.radioButtonSingleLine.Checked = weather.SingleOrMultiLine;
                this.radioButtonMultiLine.Checked = !this.radioButtonSingleLine.Checked;

                this.toolStripButtonLeft.Checked = weather.AlignStyle == AlignMode.Left;
                this.toolStripButtonCenter.Checked = weather.AlignStyle == AlignMode.Center;
                this.toolStripButtonRight.Checked = weather.AlignStyle == AlignMode.Right;
                this.toolStripButtonBold.Checked = weather.IsBold;
                this.toolStripButtonItalic.Checked = weather.IsItatlic;
                this.toolStripButtonUnderline.Checked = weather.IsUnderline;
                this.toolStripButtonVFont.Checked = weather.IsVfont;
            }

            if (switchCookie)
            {
                eventSwitchex.Enable();
            }
        }

        /// <summary>
        /// 更新控件上的位置信息,供后台视频Partititon调用
        /// </summary>
        /// <param name="x">x坐标</param>
        /// <param name="y">y坐标</param>
        /// <param name="width">宽度</param>
        /// <param name="height">高度</param>
        public void UpdateWeatherPosAndSizeToTextBox(int x, int y, int width, int height)
        {
            this.numericUpDownX.Text = x.ToString();
            this.numericUpDownY.Text = y.ToString();
            this.numericUpDownWidth.Text = width.ToString();
            this.numericUpDownHeight.Text = height.ToString();
        }

        /// <summary>
        /// 改变颜色状态下开启的灰度等级
        /// </summary>
        public void ChangeColor()
        {
            if (weather != null)
            {
                MainTools.SetColorMode(this.colorButtonText, weather.CurrentColor, BITools.HasGrayLevel(weather.GrayLevel), false);
            }
        }
        #endregion

        #region UI事件处理

        private void RegisterEvents()
        {
            this.numericUpDownX.TextChanged += new EventHandler(this.XTextChanged);
            this.numericUpDownY.TextChanged += new EventHandler(this.YTextChanged);
            this.numericUpDownWidth.TextChanged += new EventHandler(this.WidthTextChanged);
            this.numericUpDownHeight.TextChanged += new EventHandler(this.HeightTextChanged);

            this.toolStripButtonLeft.Click += new EventHandler(this.AlignButtonClick);
            this.toolStripButtonCenter.Click += new EventHandler(this.AlignButtonClick);
            this.toolStripButtonRight.Click += new EventHandler(this.AlignButtonClick);

            this.toolStripButtonBold.Click += new EventHandler(this.FontStyleChanged);
            this.toolStripButtonItalic.Click += new EventHandler(this.FontStyleChanged);
            this.toolStripButtonUnderline.Click += new EventHandler(this.FontStyleChanged);
            this.toolStripButtonVFont.Click += new EventHandler(this.RtfVFontClick);

            this.comboBoxExFont.SelectedIndexChanged += new EventHandler(this.RtfFontChanged);
            this.comboBoxFontSize.SelectedIndexChanged += new EventHandler(this.RtfSizeChanged);
            this.colorButtonText.Changed += new EventHandler(TextColorChanged);
            this.comboBoxExEffect.SelectedIndexChanged += new EventHandler(EffectSelectedIndexChanged);
            this.comboBoxExEffectSpeed.SelectedIndexChanged += new EventHandler(SpeedChanged);
            this.comboBoxExEffectStay.SelectedIndexChanged += new EventHandler(this.StayChanged);

            this.chkBoxXEnabled.CheckedChanged += new EventHandler(this.chkBoxXEnabled_CheckedChanged);
            this.bmpComboBoxSingleColor.SelectedIndexChanged += new EventHandler(this.BorderBmpChanged);
            this.bmpComboBoxDoubleColor.SelectedIndexChanged += new EventHandler(this.BorderBmpChanged);
            this.bmpComboBoxFullColor.SelectedIndexChanged += new EventHandler(this.BorderBmpChanged);
            this.checkBoxXSingleColor.CheckedChanged += new EventHandler(this.BorderColorChanged);
            this.checkBoxXDoubleColor.CheckedChanged += new EventHandler(this.BorderColorChanged);
            this.checkBoxXFullColor.CheckedChanged += new EventHandler(this.BorderColorChanged);
            this.comboBoxExBorderPlayType.SelectedIndexChanged += new EventHandler(this.BorderPlayTypeOrSpeedChanged);
            this.comboBoxExBorderSpeed.SelectedIndexChanged += new EventHandler(this.BorderPlayTypeOrSpeedChanged);

            this.buttonRefreshWeather.Click += this.RefreshWeatherClick;
            this.comboBoxProvince.SelectedIndexChanged += this.WeatherProvinceChanged;
            this.comboBoxCity.SelectedIndexChanged += this.WeatherCityChanged;
            this.radioButtonSingleLine.CheckedChanged += this.WeatherInfomationChanged;
            this.radioButtonMultiLine.CheckedChanged += this.WeatherInfomationChanged;
            this.checkBoxCity.CheckedChanged+=WeatherInfomationChanged;
            this.textBoxCity.TextChanged += WeatherInfomationChanged;
            this.checkBoxWeather.CheckedChanged+=WeatherInfomationChanged;
            this.textBoxWeather.TextChanged += WeatherInfomationChanged;
            this.checkBoxTemper.CheckedChanged+=WeatherInfomationChanged;
            this.textBoxTemperature.TextChanged += WeatherInfomationChanged;
            this.checkBoxWindD.CheckedChanged+=WeatherInfomationChanged;
            this.textBoxWindDirection.TextChanged += WeatherInfomationChanged;
            this.checkBoxWindI.CheckedChanged+=WeatherInfomationChanged;
            this.textBoxWindInformation.TextChanged += WeatherInfomationChanged;
            this.checkBoxHumidity.CheckedChanged+=WeatherInfomationChanged;
            this.textBoxHumidity.TextChanged += WeatherInfomationChanged;
        }

        private void WeatherProvinceChanged(object sender, EventArgs e)
        {
            WeatherBackgroundWorker.InitCityComboBox(this.comboBoxCity, this.comboBoxProvince.Text);
        }

        private void WeatherCityChanged(object sender, EventArgs e)
        {
            WeatherBackgroundWorker.InitAreaComboBox(this.comboBoxArea, this.comboBoxProvince.Text, this.comboBoxCity.Text);
        }

        private void RefreshWeatherClick(object sender, EventArgs e)
        {
            if (this.weather == null || !this.eventSwitchex.Enabled)
            {
                return;
            }
            //检查是否已经有获取天气的线程
            if (this.WeatherAcquiring)
            {
                return;
            }
            this.WeatherAcquiring = true;

            this.pictureBoxRefresh.Visible = true;
            this.labelState.Text = Tools.GetMsgFunc("Acquire");
            Application.DoEvents();

            //获取天气是耗时操作
            System.Threading.Thread thread = new System.Threading.Thread(this.WeatherAcquire);
            thread.Start();
        }

        private void WeatherAcquire()
        {
            string province = null, city = null, area = null;
            this.Invoke(new Action(() =>
            {
                province = this.comboBoxProvince.Text;
                city = this.comboBoxCity.Text;
                area = this.comboBoxArea.Text;
            }));
            string[] weather = WeatherBackgroundWorker.GetWeather(province, city, area);
            this.Invoke(new Action(() =>
            {
                this.pictureBoxRefresh.Visible = false;
                if (weather != null)
                {
                    this.labelState.Text = Tools.GetMsgFunc("Success");
                    this.eventSwitchex.TryDisable();
                    this.textBoxCity.Text = weather[0];
                    this.textBoxWeather.Text = weather[1];
                    this.textBoxTemperature.Text = weather[2];
                    this.textBoxWindDirection.Text = weather[3];
                    this.textBoxWindInformation.Text = weather[4];
                    this.textBoxHumidity.Text = weather[5];
                    this.eventSwitchex.Enable();
                    this.WeatherInfomationChanged(null, null);
                }
                else
                {
                    this.labelState.Text = Tools.GetMsgFunc("TryAgain");
                }
            }));
            this.WeatherAcquiring = false;
        }



        /// <summary>
        /// 将用户修改的数据复制一份在数据类中
        /// </summary>
        private void CloneWeatherInformation()
        {
            this.weather.WeatherData.City = this.textBoxCity.Text;
            this.weather.WeatherData.Weather = this.textBoxWeather.Text;
            this.weather.WeatherData.Temperature = this.textBoxTemperature.Text;
            this.weather.WeatherData.Wind = this.textBoxWindDirection.Text;
            this.weather.WeatherData.Report = this.textBoxWindInformation.Text;
            this.weather.WeatherData.Index = this.textBoxHumidity.Text;
            this.weather.WeatherData.NextDay = null;
            this.weather.WeatherData.ThirdDay = null;
        }

        private void InitToolTip()
        {
            this.toolTip1.SetToolTip(this.comboBoxExFont, "Font");
            this.toolTip1.SetToolTip(this.comboBoxFontSize, "Size");
            this.toolTip1.SetToolTip(this.colorButtonText, this.colorButtonText.Text);
        }

        /// <summary>
        /// 初始化穿衣建议信息
        /// </summary>
        private void InitTextBoxAdvice()
        {
            this.textBoxAdvice.ReadOnly = true;
            this.textBoxAdvice.Text = Tools.GetMsgFunc("WeatherAdvice");
        }

        /// <summary>
        /// 初始化复选框状态
        /// </summary>
        private void InitCheckBox()
        {
            this.checkBoxCity.Checked = true;
            this.checkBoxWeather.Checked = true;
            this.checkBoxTemper.Checked = true;
            this.checkBoxWindD.Checked = true;
            this.checkBoxWindI.Checked = true;
            this.checkBoxHumidity.Checked = true;
        }

        /// <summary>
        /// 垂直字体规则:垂直显示的字体在字体前面加@号
        /// </summary>
        private void RtfVFontClick(object sender, EventArgs e)
        {
            if (!eventSwitchex.Enabled)
            {
                return;
            }
            bool switchCookie = eventSwitchex.TryDisable();

            string fontName = this.comboBoxExFont.Text;
            ToolStripButton tsb = sender as ToolStripButton;
            bool vChecked = tsb != null && tsb.Checked;
            if (this.weather != null)
            {
                this.weather.IsVfont = vChecked;
            }
            if (vChecked)
            {
                if (!fontName.StartsWith("@"))
                {
                    fontName = "@" + fontName;
                }
            }
            else
            {
                fontName = fontName.Replace("@", "");
            }
            this.richTextBox1.SelectAll();
            RtfEventHelper.ChangeVFont(fontName, vChecked, this.richTextBox1);
            this.OnRtfAttributeChange();
            this.FontToUI();

            if (switchCookie)
            {
                eventSwitchex.Enable();
            }
        }

        /// <summary>
        /// 加粗、斜体、下划线属性改变
        /// </summary>
        private void FontStyleChanged(object sender, EventArgs e)
        {
            if (!eventSwitchex.Enabled)
            {
                return;
            }
            FontStyle fontStyle = FontStyle.Regular;
            if (this.toolStripButtonBold.Checked)
            {
                fontStyle |= FontStyle.Bold;
            }
            if (this.toolStripButtonItalic.Checked)
            {
                fontStyle |= FontStyle.Italic;
            }
            if (this.toolStripButtonUnderline.Checked)
            {
                fontStyle |= FontStyle.Underline;
            }
            if (this.weather != null)
            {
                this.weather.IsBold = this.toolStripButtonBold.Checked;
                this.weather.IsItatlic = this.toolStripButtonItalic.Checked;
                this.weather.IsUnderline = this.toolStripButtonUnderline.Checked;
            }
            this.richTextBox1.SelectAll();
            RtfEventHelper.ChangeFontStyle(fontStyle, this.richTextBox1);
            this.OnRtfAttributeChange();
        }

        /// <summary>
        /// 边框播放方式发生改变
        /// </summary>
        private void BorderPlayTypeOrSpeedChanged(object sender, EventArgs e)
        {
            if (!eventSwitchex.Enabled)
            {
                return;
            }
            UpdateBorderUIParam();
        }

        /// <summary>
        /// 边框颜色改变,需要同时修改相关联的位图数据源和播放类型
        /// </summary>
        private void BorderColorChanged(object sender, EventArgs e)
        {
            if (!eventSwitchex.Enabled)
            {
                return;
            }
            BorderEventHelper.ColorChanged(GetBorderCtrls());
            UpdateBorderUIParam();
            ReParseBecauseBorder();
        }

        /// <summary>
        /// 根据UI取数据出来更改Partition边框属性
        /// </summary>
        private void UpdateBorderUIParam()
        {
            bool enable;
            ScreenColorType color;
            int index;
            Bitmap bmp;
            int playType, playSpeed;
            BorderEventHelper.GetUIParam(GetBorderCtrls(), out enable, out color, out index, out bmp, out playType, out playSpeed);
            if (this.weather != null)
            {
                this.weather.BorderEnableFlag = enable;
                this.weather.BorderColor = color;
                this.weather.BorderIndex = index;
                this.weather.BorderEffect = playType;
                this.weather.BorderSpeed = playSpeed;
                this.weather.BorderBmp = bmp;
            }
        }

        private void ReParseBecauseBorder()
        {
            //后台重新生成文件
            if (weather != null)
            {
                PartitionBackgroundWorker.AddParseListItem(weather);
            }
        }

        /// <summary>
        /// 边框图片被改变
        /// </summary>
        private void BorderBmpChanged(object sender, EventArgs e)
        {
            if (!eventSwitchex.Enabled)
            {
                return;
            }
            UpdateBorderUIParam();
            ReParseBecauseBorder();
        }

        /// <summary>
        /// 天气信息发生改变
        /// </summary>
        private void WeatherInfomationChanged(object sender, EventArgs e)
        {
            if (!eventSwitchex.Enabled)
            {
                return;
            }
            weather.Province = comboBoxProvince.Text;
            weather.City = comboBoxCity.Text;
            weather.Area = comboBoxArea.Text;
            //设置是否检查的数据
            if (this.weather != null)
            {
                this.weather.SingleOrMultiLine = this.radioButtonSingleLine.Checked;
                this.weather.CheckBoxCityChecked = this.checkBoxCity.Checked;
                this.weather.CheckBoxWeatherChecked = this.checkBoxWeather.Checked;
                this.weather.CheckBoxTemperatureChecked = this.checkBoxTemper.Checked;
                this.weather.CheckBoxWindChecked = this.checkBoxWindD.Checked;
                this.weather.CheckBoxReportChecked = this.checkBoxWindI.Checked;
                this.weather.CheckBoxIndexChecked = this.checkBoxHumidity.Checked;

                //全部设定为不需要明天和后天的数据
                this.weather.CheckBoxNextDayChecked = false;
                this.weather.CheckBoxThirdDayChecked = false;
            }
            //复制数据
            this.CloneWeatherInformation();

            //将界面信息组合成一个对象传入天气对象进入解析,不使用天气的明天和明天之后的数据
            StringBuilder strBuild = new StringBuilder();
            string wrap;
            if (this.radioButtonSingleLine.Checked)
            { wrap = ","; }
            else
            { wrap = System.Environment.NewLine; }
            if (this.checkBoxCity.Checked && !string.IsNullOrEmpty(this.textBoxCity.Text))
            {
                strBuild.Append(this.textBoxCity.Text + wrap);
            }
            if (this.checkBoxWeather.Checked)
            {
                if (!string.IsNullOrEmpty(this.textBoxWeather.Text))
                    strBuild.Append(this.textBoxWeather.Text + wrap);
            }
            if (this.checkBoxTemper.Checked && !string.IsNullOrEmpty(this.textBoxTemperature.Text))
            {
                strBuild.Append(this.textBoxTemperature.Text + wrap);
            }
            if (this.checkBoxWindD.Checked && !string.IsNullOrEmpty(this.textBoxWindDirection.Text))
            {
                strBuild.Append(this.textBoxWindDirection.Text + wrap);
            }
            if (this.checkBoxWindI.Checked && !string.IsNullOrEmpty(this.textBoxWindInformation.Text))
            {
                strBuild.Append(this.textBoxWindInformation.Text + wrap);
            }
            if (this.checkBoxHumidity.Checked && !string.IsNullOrEmpty(this.textBoxHumidity.Text))
            {
                strBuild.Append(this.textBoxHumidity.Text + wrap);
            }
            string para = strBuild.ToString();
            para = para.TrimEnd(wrap[0]);
            if (!string.IsNullOrEmpty(para))
            {
                this.richTextBox1.Text = para;
            }
            else
            {
                this.richTextBox1.Text = "Weather...";
            }
            this.richTextBox1.SelectAll();
            this.richTextBox1.SelectionColor = this.weather.ForeColor;
            FontStyle fontStyle = (this.weather.IsBold ? FontStyle.Bold : FontStyle.Regular) | (this.weather.IsItatlic ? FontStyle.Italic : FontStyle.Regular) | (this.weather.IsUnderline ? FontStyle.Underline : FontStyle.Regular);
            string fontName = this.comboBoxExFont.Text.Replace("@", "");
            this.richTextBox1.SelectionFont = new Font(fontName, float.Parse(this.comboBoxFontSize.Text), fontStyle);
            if (this.weather.IsVfont)
            { RtfEventHelper.ChangeVFont("@" + fontName, true, this.richTextBox1); }
            this.OnRtfAttributeChange();
        }

        internal BorderControls GetBorderCtrls()
        {
            BorderControls bc;
            bc.chkEnabled = this.chkBoxXEnabled;
            bc.chkSingleColor = this.checkBoxXSingleColor;
            bc.chkDoubleColor = this.checkBoxXDoubleColor;
            bc.chkTripleColor = this.checkBoxXFullColor;
            bc.cboSingleColor = this.bmpComboBoxSingleColor;
            bc.cboDoubleColor = this.bmpComboBoxDoubleColor;
            bc.cboTripleColor = this.bmpComboBoxFullColor;
            bc.cboPlayType = this.comboBoxExBorderPlayType;
            bc.cboPlaySpeed = this.comboBoxExBorderSpeed;
            return bc;
        }

        private void chkBoxXEnabled_CheckedChanged(object sender, EventArgs e)
        {
            if (!eventSwitchex.Enabled)
            {
                return;
            }
            if (this.weather != null)
            {
                BorderEventHelper.EnableChanged(weather.CurrentColor, GetBorderCtrls(), this.weather.BorderObj);
            }
            UpdateBorderUIParam();
            ReParseBecauseBorder();
        }

        /// <summary>
        /// 更改清屏方式,清屏方式屏蔽
        /// </summary>
        private void comboBoxExClearType_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (!eventSwitchex.Enabled)
            {
                return;
            }

            if (this.weather != null)
            {
                FrameAttr attr = this.weather.Effect;
                attr.exitType = 0;
                this.weather.Effect = attr;
                //此方法内容中已经决定是否需要回调
                weather.Parse(false);
            }
        }

        /// <summary>
        /// 停留时间更改
        /// </summary>
        private void StayChanged(object sender, EventArgs e)
        {
            if (!eventSwitchex.Enabled)
            {
                return;
            }

            if (this.weather != null)
            {
                FrameAttr attr = this.weather.Effect;
                try
                {
                    attr.stayTime = byte.Parse(this.comboBoxExEffectStay.Text);
                }
                catch
                {//解析失败使用默认的值:0
                    attr.stayTime = 0;
                }
                this.weather.Effect = attr;
                //此方法内容中已经决定是否需要回调
                weather.Parse(false);
            }
        }

        /// <summary>
        /// 速度改变
        /// </summary>
        private void SpeedChanged(object sender, EventArgs e)
        {
            if (!eventSwitchex.Enabled)
            {
                return;
            }

            if (this.weather != null)
            {
                FrameAttr attr = this.weather.Effect;
                attr.speed = (byte)(this.comboBoxExEffectSpeed.SelectedIndex + 1);
                this.weather.Effect = attr;
                //此方法内容中已经决定是否需要回调
                weather.Parse(false);
            }
        }

        /// <summary>
        /// 获取Rtf的文字框输入的最大宽度
        /// </summary>
        /// <param name="e"></param>
        /// <returns></returns>
        private int GetRtfBoxInputWidth(Effect e)
        {
            switch (e)
            {
                case Effect.闪烁://图片中闪烁效果固定做法
                case Effect.镜头://镜头特效固定做法
                    return 0;
                default:
                    return this.weather == null ? 0 : this.weather.RectWithoutBorder.Width;
            }
        }

        /// <summary>
        /// 特技改变
        /// </summary>
        private void EffectSelectedIndexChanged(object sender, EventArgs e)
        {
            if (!eventSwitchex.Enabled)
            {
                return;
            }
            bool switchCookie = eventSwitchex.TryDisable();

            if (this.weather != null)
            {
                FrameAttr attr = this.weather.Effect;
                attr.effect = (byte)EffectEventHelper.GetEffectCboCodeByText(this.comboBoxExEffect.Text);
                attr.exitType = 0;
                this.weather.Effect = attr;
                this.richTextBox1.RightMargin = GetRtfBoxInputWidth((Effect)attr.effect);
                this.OnRtfAttributeChange();
            }
            if (switchCookie)
            {
                eventSwitchex.Enable();
            }
        }

        /// <summary>
        /// 文字颜色改变
        /// </summary>
        private void TextColorChanged(object sender, EventArgs e)
        {
            if (!eventSwitchex.Enabled)
            {
                return;
            }
            this.richTextBox1.SelectAll();
            if (this.weather != null)
            {
                this.weather.ForeColor = this.colorButtonText.Color;
            }
            RtfEventHelper.ChangeFontColor(this.colorButtonText.Color, this.richTextBox1);
            this.OnRtfAttributeChange();
        }

        /// <summary>
        /// 字号改变
        /// </summary>
        private void RtfSizeChanged(object sender, EventArgs e)
        {
            if (!eventSwitchex.Enabled)
            {
                return;
            }

            int size;
            if (int.TryParse(this.comboBoxFontSize.Text, out size))
            {
                bool switchCookie = eventSwitchex.TryDisable();
                this.richTextBox1.SelectAll();
                if (this.weather != null)
                {
                    this.weather.FontSize = this.comboBoxFontSize.Text;
                }
                RtfEventHelper.ChangeFontSize(size, this.richTextBox1);
                if (switchCookie)
                {
                    eventSwitchex.Enable();
                }
                this.OnRtfAttributeChange();
            }
        }

        /// <summary>
        /// 字体改变
        /// </summary>
        private void RtfFontChanged(object sender, EventArgs e)
        {
            if (!eventSwitchex.Enabled)
            {
                return;
            }
            bool switchCookie = eventSwitchex.TryDisable();

            this.richTextBox1.SelectAll();
            if (this.weather != null)
            {
                this.weather.FontName = this.comboBoxExFont.Text;
            }
            if (this.comboBoxExFont.Text.StartsWith("@"))
            { RtfEventHelper.ChangeVFont(this.comboBoxExFont.Text, true, this.richTextBox1); }
            else
            { RtfEventHelper.ChangeFontName(this.comboBoxExFont.Text, this.richTextBox1); }
            this.OnRtfAttributeChange();

            if (switchCookie)
            {
                eventSwitchex.Enable();
            }
        }

        /// <summary>
        /// 只需要响应三种方式之一
        /// </summary>
        private void AlignButtonClick(object sender, EventArgs e)
        {
            if (!eventSwitchex.Enabled)
            {
                return;
            }
            AlignHelper.LineMode(sender, this.toolStripButtonLeft, this.toolStripButtonCenter, this.toolStripButtonRight, this.richTextBox1);
            if (this.weather != null)
            {
                if (this.toolStripButtonLeft.Checked)
                {
                    this.weather.AlignStyle = AlignMode.Left;
                }
                else if (this.toolStripButtonCenter.Checked)
                {
                    this.weather.AlignStyle = AlignMode.Center;
                }
                else if (this.toolStripButtonRight.Checked)
                {
                    this.weather.AlignStyle = AlignMode.Right;
                }
            }
            this.OnRtfAttributeChange();
        }
        #endregion

        #region 其它方法

        /// <summary>
        /// 初始化界面数据,为输入框设置数据上限来防止输入超过范围
        /// </summary>
        public void InitCtrols()
        {
            //常规属性
            Tools.InitFontComboBox(this.comboBoxExFont);
            InitSizeAndPos();
            InitCheckBox();
            
            //美化属性
            ComboBoxItemsHelper.Load("BorderPlayType", this.comboBoxExBorderPlayType);
            SpeedHelper.LoadSpeed("BorderSpeed", this.CboBorderPlaySpeed);
            Tools.InitFontSizeComboBox(this.comboBoxFontSize);
            //天气停留时间可设置为0
            Tools.InitStayCboBox(this.comboBoxExEffectStay);

            //天气初始化
            WeatherBackgroundWorker.InitProvinceComboBox(this.comboBoxProvince);
            WeatherBackgroundWorker.InitCityComboBox(this.comboBoxCity, this.comboBoxProvince.Text);
            WeatherBackgroundWorker.InitAreaComboBox(this.comboBoxArea, this.comboBoxProvince.Text, this.comboBoxCity.Text);
            this.pictureBoxRefresh.Visible = false;

            BorderCboBoxHelper.LoadBorders(PathManager.RBorderDir, this.bmpComboBoxSingleColor);
            BorderCboBoxHelper.LoadBorders(PathManager.RGBorderDir, this.bmpComboBoxDoubleColor);
            BorderCboBoxHelper.LoadBorders(PathManager.RGBBorderDir, this.bmpComboBoxFullColor);

            RegisterEvents();
            InitToolTip();
            InitTextBoxAdvice();
        }

        /// <summary>
        /// 运行时更改语言所需要调用的接口
        /// </summary>
        public void ChangeLanguage()
        {
            bool switchCookie = eventSwitchex.TryDisable();

            ComboBoxItemsHelper.Load("BorderPlayType", this.comboBoxExBorderPlayType);
            SpeedHelper.LoadSpeed("BorderSpeed", this.CboBorderPlaySpeed);

            //美化属性
            EffectEventHelper.LoadEffects();
            SpeedHelper.LoadSpeed("EffectSpeed", this.comboBoxExEffectSpeed);

            if (switchCookie)
            {
                eventSwitchex.Enable();
            }
        }

        /// <summary>
        /// 在其它单元修改数据后需要回调的接口
        /// </summary>
        public void UpdateObjParamToControls()
        {
            if (this.weather != null)
            {
                this.weather.UpdatePosAndSizeToTextBox();
                this.weather.RtfObj.LoadFile();
                if (richTextBox1.Text == "") { this.richTextBox1.SelectionColor = Color.Red; }
            }
        }

        /// <summary>
        /// 初始化数据范围
        /// </summary>
        private void InitSizeAndPos()
        {
            this.numericUpDownX.Maximum = int.MaxValue;
            this.numericUpDownY.Maximum = int.MaxValue;
            this.numericUpDownWidth.Maximum = int.MaxValue;
            this.numericUpDownHeight.Maximum = int.MaxValue;
        }

        /// <summary>
        /// Rtf文件改变
        /// </summary>
        private void OnRtfAttributeChange()
        {
            if (this.weather != null)
            {
                while (true)
                {
                    try
                    {
                        this.richTextBox1.SaveFile(this.weather.RtfObj.Path, RichTextBoxStreamType.RichText);
                    }
                    catch (System.IO.IOException ex)
                    {//防止文件被占用
                        Logger.Log(ex.Message);
                        return;
                    }
                    break;
                }
                PartitionBackgroundWorker.AddParseListItem(this.weather);
            }
        }

        /// <summary>
        /// 将当前选中文字的字体同步到字体下拉框
        /// </summary>
        private void FontToUI()
        {
            if (this.richTextBox1.SelectionFont != null)
            {
                this.comboBoxExFont.SelectedItem = Tools.GetOrginFontName(this.richTextBox1.SelectionFont);
            }
        }

        private void XTextChanged(object sender, EventArgs e)
        {
            if (this.weather == null || !this.eventSwitchex.Enabled)
            {
                return;
            }
            try
            {
                LEDProgram p = (LEDProgram)this.weather.Node.Parent.Tag;
                MainTools.PartitionXTextChanged(this.weather.DisplayCtrl, p, this.numericUpDownX);
                this.weather.UpdateRect();
            }
            catch
            {
            }
        }

        private void YTextChanged(object sender, EventArgs e)
        {
            if (this.weather == null || !this.eventSwitchex.Enabled)
            {
                return;
            }
            try
            {
                LEDProgram p = (LEDProgram)this.weather.Node.Parent.Tag;
                MainTools.PartitionYTextChanged(this.weather.DisplayCtrl, p, this.numericUpDownY);
                this.weather.UpdateRect();
            }
            catch
            {
            }
        }

        private void WidthTextChanged(object sender, EventArgs e)
        {
            if (this.weather == null || !this.eventSwitchex.Enabled)
            {
                return;
            }
            try
            {
                LEDProgram p = (LEDProgram)this.weather.Node.Parent.Tag;
                MainTools.PartitionWidthTextChanged(this.weather.DisplayCtrl, p, this.numericUpDownWidth, (int)this.numericUpDownX.Value);
                PartitionBackgroundWorker.AddParseListItem(this.weather);
            }
            catch
            {
            }
        }

        private void HeightTextChanged(object sender, EventArgs e)
        {
            if (this.weather == null || !this.eventSwitchex.Enabled)
            {
                return;
            }
            try
            {
                LEDProgram p = (LEDProgram)this.weather.Node.Parent.Tag;
                MainTools.PartitionHeightTextChanged(this.weather.DisplayCtrl, p, this.numericUpDownHeight, (int)this.numericUpDownY.Value);
                PartitionBackgroundWorker.AddParseListItem(this.weather);
            }
            catch
            {
            }
        }
        #endregion
    }
}
