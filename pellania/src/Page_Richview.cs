/*
 * Hosts the editor for a Zone_Richview, where the user manages its text, image, grid,
 * colourful-word and SWF text items, each item's effect, speed, stay and exit, the zone's position
 * and size, and its border. InitCtrols must run once first: it fills the combo boxes and then
 * attaches every handler. ReceiveObj binds a zone and fills the controls from it. Each handler
 * guards on imgTxtObj and on the shared eventSwitchex flag, which is off whenever code fills
 * controls. When on, a handler writes the control values back into the zone. It then reparses the
 * zone at once, queues it on PartitionBackgroundWorker, or only stores the values.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Configuration;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

using LEDCardFunctions;
using LEDCommon;
using LEDEffect;
using LEDEntity;
using LEDLib;
using LEDTools;

namespace pellania
{
    #region Class : Page_Richview

    /// <summary>
    /// Editor page for one Zone_Richview. listBox1 holds one caption per zone item, in the zone's
    /// own order, so a list index is also an item index. Every add, remove and move below updates
    /// both together to keep them aligned.
    /// </summary>
    public class Page_Richview : UserControl, IReceiveObj, ILanguage
    {
        #region Fields

        /// <summary>
        /// Container disposed in Dispose. InitializeComponent never assigns it, so it stays null
        /// and Dispose only forwards to the base class.
        /// </summary>
        private IContainer components = null;

        /// <summary>
        /// The zone being edited. It is null until ReceiveObj runs, and most handlers return at
        /// once while it is null.
        /// </summary>
        private Zone_Richview imgTxtObj;
        /// <summary>
        /// The navigation delegate handed to InitCtrols, stored after the handlers are registered.
        /// </summary>
        private UpdateNavigationCtrlDelegate updateNavigation;
        /// <summary>
        /// Created once in InitCtrols and reused for every colourful-word edit. EditColorfulWord
        /// loads the selected word into it before each ShowDialog.
        /// </summary>
        private FormColorfulWordEditor colorfulWordEditor;
        /// <summary>
        /// Created once in InitCtrols and reused. Edit loads the selected item's movie into it
        /// before each ShowDialog.
        /// </summary>
        private FormSwfTextEdit fmSwfTextEditor;
        /// <summary>
        /// The one switch shared by all handlers. Each handler reads Enabled and returns while it
        /// is off. Code that fills controls turns it off with TryDisable and turns it back on only
        /// when that call did the turning off.
        /// </summary>
        private EventSwitchEx eventSwitchex = new EventSwitchEx();

        #endregion

        #region Methods

        #region #Dispose
        /// <summary>
        /// The base class disposes the child controls built by InitializeComponent. Only the
        /// designer container is handled here.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && ( components != null ))
            {
                components.Dispose();
            }
            base.Dispose( disposing );
        }
        #endregion

        #region #Components Designer generated code
        /// <summary>
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.panelEx1 = new System.Windows.Forms.Panel();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.labelX12 = new System.Windows.Forms.Label();
            this.comboBoxExBorderSpeed = new System.Windows.Forms.ComboBox();
            this.checkBoxXFullColor = new System.Windows.Forms.RadioButton();
            this.comboBoxExBorderPlayType = new System.Windows.Forms.ComboBox();
            this.chkBoxXEnabled = new System.Windows.Forms.CheckBox();
            this.checkBoxXSingleColor = new System.Windows.Forms.RadioButton();
            this.labelX11 = new System.Windows.Forms.Label();
            this.checkBoxXDoubleColor = new System.Windows.Forms.RadioButton();
            this.groupBox6 = new System.Windows.Forms.GroupBox();
            this.labelX10 = new System.Windows.Forms.Label();
            this.comboBoxExClearType = new System.Windows.Forms.ComboBox();
            this.labelX9 = new System.Windows.Forms.Label();
            this.comboBox1 = new System.Windows.Forms.ComboBox();
            this.labelX8 = new System.Windows.Forms.Label();
            this.comboBoxExEffectSpeed = new System.Windows.Forms.ComboBox();
            this.label2 = new System.Windows.Forms.Label();
            this.comboBox2 = new System.Windows.Forms.ComboBox();
            this.label1 = new System.Windows.Forms.Label();
            this.comboBoxExEffect = new System.Windows.Forms.ComboBox();
            this.groupBox5 = new System.Windows.Forms.GroupBox();
            this.listBox1 = new System.Windows.Forms.ListBox();
            this.panel1 = new System.Windows.Forms.Panel();
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.toolStripButtonAddRtf = new System.Windows.Forms.ToolStripButton();
            this.toolStripButton2 = new System.Windows.Forms.ToolStripButton();
            this.toolStripButton1 = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonAddImage = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonAddGrid = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonOpen = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonDel = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonUp = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonDown = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonEdit = new System.Windows.Forms.ToolStripButton();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.numericUpDownHeight = new System.Windows.Forms.NumericUpDown();
            this.labelX4 = new System.Windows.Forms.Label();
            this.numericUpDownWidth = new System.Windows.Forms.NumericUpDown();
            this.labelX3 = new System.Windows.Forms.Label();
            this.numericUpDownY = new System.Windows.Forms.NumericUpDown();
            this.labelX2 = new System.Windows.Forms.Label();
            this.numericUpDownX = new System.Windows.Forms.NumericUpDown();
            this.labelX1 = new System.Windows.Forms.Label();
            this.bmpComboBoxTripleColor = new BmpComboBox();
            this.bmpComboBoxDoubleColor = new BmpComboBox();
            this.bmpComboBoxSingleColor = new BmpComboBox();
            this.panelEx1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.groupBox6.SuspendLayout();
            this.groupBox5.SuspendLayout();
            this.panel1.SuspendLayout();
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
            this.panelEx1.Controls.Add(this.groupBox2);
            this.panelEx1.Controls.Add(this.groupBox6);
            this.panelEx1.Controls.Add(this.groupBox5);
            this.panelEx1.Controls.Add(this.groupBox1);
            this.panelEx1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelEx1.Location = new System.Drawing.Point(0, 0);
            this.panelEx1.Name = "panelEx1";
            this.panelEx1.Size = new System.Drawing.Size(1035, 236);
            this.panelEx1.TabIndex = 0;
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.bmpComboBoxTripleColor);
            this.groupBox2.Controls.Add(this.bmpComboBoxDoubleColor);
            this.groupBox2.Controls.Add(this.bmpComboBoxSingleColor);
            this.groupBox2.Controls.Add(this.labelX12);
            this.groupBox2.Controls.Add(this.comboBoxExBorderSpeed);
            this.groupBox2.Controls.Add(this.checkBoxXFullColor);
            this.groupBox2.Controls.Add(this.comboBoxExBorderPlayType);
            this.groupBox2.Controls.Add(this.chkBoxXEnabled);
            this.groupBox2.Controls.Add(this.checkBoxXSingleColor);
            this.groupBox2.Controls.Add(this.labelX11);
            this.groupBox2.Controls.Add(this.checkBoxXDoubleColor);
            this.groupBox2.Dock = System.Windows.Forms.DockStyle.Left;
            this.groupBox2.Location = new System.Drawing.Point(686, 0);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(206, 236);
            this.groupBox2.TabIndex = 9;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Border";
            // 
            // labelX12
            // 
            this.labelX12.Location = new System.Drawing.Point(12, 204);
            this.labelX12.Name = "labelX12";
            this.labelX12.Size = new System.Drawing.Size(58, 16);
            this.labelX12.TabIndex = 12;
            this.labelX12.Text = "Speed";
            this.labelX12.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // comboBoxExBorderSpeed
            // 
            this.comboBoxExBorderSpeed.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.comboBoxExBorderSpeed.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxExBorderSpeed.FormattingEnabled = true;
            this.comboBoxExBorderSpeed.Location = new System.Drawing.Point(76, 200);
            this.comboBoxExBorderSpeed.Name = "comboBoxExBorderSpeed";
            this.comboBoxExBorderSpeed.Size = new System.Drawing.Size(104, 20);
            this.comboBoxExBorderSpeed.TabIndex = 14;
            // 
            // checkBoxXFullColor
            // 
            this.checkBoxXFullColor.AutoSize = true;
            this.checkBoxXFullColor.Location = new System.Drawing.Point(14, 124);
            this.checkBoxXFullColor.Name = "checkBoxXFullColor";
            this.checkBoxXFullColor.Size = new System.Drawing.Size(41, 16);
            this.checkBoxXFullColor.TabIndex = 21;
            this.checkBoxXFullColor.Text = "RGB";
            this.checkBoxXFullColor.UseVisualStyleBackColor = true;
            // 
            // comboBoxExBorderPlayType
            // 
            this.comboBoxExBorderPlayType.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.comboBoxExBorderPlayType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxExBorderPlayType.FormattingEnabled = true;
            this.comboBoxExBorderPlayType.Location = new System.Drawing.Point(76, 161);
            this.comboBoxExBorderPlayType.Name = "comboBoxExBorderPlayType";
            this.comboBoxExBorderPlayType.Size = new System.Drawing.Size(104, 20);
            this.comboBoxExBorderPlayType.TabIndex = 16;
            // 
            // chkBoxXEnabled
            // 
            this.chkBoxXEnabled.AutoSize = true;
            this.chkBoxXEnabled.CheckAlign = System.Drawing.ContentAlignment.BottomLeft;
            this.chkBoxXEnabled.Location = new System.Drawing.Point(64, 20);
            this.chkBoxXEnabled.Name = "chkBoxXEnabled";
            this.chkBoxXEnabled.Size = new System.Drawing.Size(60, 16);
            this.chkBoxXEnabled.TabIndex = 13;
            this.chkBoxXEnabled.Text = "Border";
            this.chkBoxXEnabled.UseVisualStyleBackColor = true;
            // 
            // checkBoxXSingleColor
            // 
            this.checkBoxXSingleColor.AutoSize = true;
            this.checkBoxXSingleColor.Checked = true;
            this.checkBoxXSingleColor.Location = new System.Drawing.Point(14, 44);
            this.checkBoxXSingleColor.Name = "checkBoxXSingleColor";
            this.checkBoxXSingleColor.Size = new System.Drawing.Size(29, 16);
            this.checkBoxXSingleColor.TabIndex = 19;
            this.checkBoxXSingleColor.TabStop = true;
            this.checkBoxXSingleColor.Text = "R";
            this.checkBoxXSingleColor.UseVisualStyleBackColor = true;
            // 
            // labelX11
            // 
            this.labelX11.Location = new System.Drawing.Point(12, 164);
            this.labelX11.Name = "labelX11";
            this.labelX11.Size = new System.Drawing.Size(58, 16);
            this.labelX11.TabIndex = 11;
            this.labelX11.Text = "Style";
            this.labelX11.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // checkBoxXDoubleColor
            // 
            this.checkBoxXDoubleColor.AutoSize = true;
            this.checkBoxXDoubleColor.Location = new System.Drawing.Point(14, 84);
            this.checkBoxXDoubleColor.Name = "checkBoxXDoubleColor";
            this.checkBoxXDoubleColor.Size = new System.Drawing.Size(35, 16);
            this.checkBoxXDoubleColor.TabIndex = 20;
            this.checkBoxXDoubleColor.Text = "RG";
            this.checkBoxXDoubleColor.UseVisualStyleBackColor = true;
            // 
            // groupBox6
            // 
            this.groupBox6.Controls.Add(this.labelX10);
            this.groupBox6.Controls.Add(this.comboBoxExClearType);
            this.groupBox6.Controls.Add(this.labelX9);
            this.groupBox6.Controls.Add(this.comboBox1);
            this.groupBox6.Controls.Add(this.labelX8);
            this.groupBox6.Controls.Add(this.comboBoxExEffectSpeed);
            this.groupBox6.Controls.Add(this.label2);
            this.groupBox6.Controls.Add(this.comboBox2);
            this.groupBox6.Controls.Add(this.label1);
            this.groupBox6.Controls.Add(this.comboBoxExEffect);
            this.groupBox6.Dock = System.Windows.Forms.DockStyle.Left;
            this.groupBox6.Location = new System.Drawing.Point(526, 0);
            this.groupBox6.Name = "groupBox6";
            this.groupBox6.Size = new System.Drawing.Size(160, 236);
            this.groupBox6.TabIndex = 8;
            this.groupBox6.TabStop = false;
            this.groupBox6.Text = "Style";
            // 
            // labelX10
            // 
            this.labelX10.Location = new System.Drawing.Point(17, 185);
            this.labelX10.Name = "labelX10";
            this.labelX10.Size = new System.Drawing.Size(128, 16);
            this.labelX10.TabIndex = 33;
            this.labelX10.Text = "Exit";
            this.labelX10.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // comboBoxExClearType
            // 
            this.comboBoxExClearType.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.comboBoxExClearType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxExClearType.FormattingEnabled = true;
            this.comboBoxExClearType.Location = new System.Drawing.Point(17, 204);
            this.comboBoxExClearType.Name = "comboBoxExClearType";
            this.comboBoxExClearType.Size = new System.Drawing.Size(128, 20);
            this.comboBoxExClearType.TabIndex = 32;
            // 
            // labelX9
            // 
            this.labelX9.Location = new System.Drawing.Point(17, 143);
            this.labelX9.Name = "labelX9";
            this.labelX9.Size = new System.Drawing.Size(128, 16);
            this.labelX9.TabIndex = 33;
            this.labelX9.Text = "Stay";
            this.labelX9.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // comboBox1
            // 
            this.comboBox1.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.comboBox1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox1.FormattingEnabled = true;
            this.comboBox1.Location = new System.Drawing.Point(17, 162);
            this.comboBox1.Name = "comboBox1";
            this.comboBox1.Size = new System.Drawing.Size(128, 20);
            this.comboBox1.TabIndex = 32;
            // 
            // labelX8
            // 
            this.labelX8.Location = new System.Drawing.Point(17, 101);
            this.labelX8.Name = "labelX8";
            this.labelX8.Size = new System.Drawing.Size(128, 16);
            this.labelX8.TabIndex = 33;
            this.labelX8.Text = "Speed";
            this.labelX8.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // comboBoxExEffectSpeed
            // 
            this.comboBoxExEffectSpeed.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.comboBoxExEffectSpeed.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxExEffectSpeed.FormattingEnabled = true;
            this.comboBoxExEffectSpeed.Location = new System.Drawing.Point(17, 120);
            this.comboBoxExEffectSpeed.Name = "comboBoxExEffectSpeed";
            this.comboBoxExEffectSpeed.Size = new System.Drawing.Size(128, 20);
            this.comboBoxExEffectSpeed.TabIndex = 32;
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(17, 59);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(128, 16);
            this.label2.TabIndex = 33;
            this.label2.Text = "MagicStyle";
            this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // comboBox2
            // 
            this.comboBox2.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.comboBox2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox2.FormattingEnabled = true;
            this.comboBox2.Location = new System.Drawing.Point(17, 78);
            this.comboBox2.Name = "comboBox2";
            this.comboBox2.Size = new System.Drawing.Size(128, 20);
            this.comboBox2.TabIndex = 32;
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(17, 17);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(128, 16);
            this.label1.TabIndex = 33;
            this.label1.Text = "Style";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // comboBoxExEffect
            // 
            this.comboBoxExEffect.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.comboBoxExEffect.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxExEffect.FormattingEnabled = true;
            this.comboBoxExEffect.Location = new System.Drawing.Point(17, 36);
            this.comboBoxExEffect.Name = "comboBoxExEffect";
            this.comboBoxExEffect.Size = new System.Drawing.Size(128, 20);
            this.comboBoxExEffect.TabIndex = 32;
            // 
            // groupBox5
            // 
            this.groupBox5.Controls.Add(this.listBox1);
            this.groupBox5.Controls.Add(this.panel1);
            this.groupBox5.Dock = System.Windows.Forms.DockStyle.Left;
            this.groupBox5.Location = new System.Drawing.Point(106, 0);
            this.groupBox5.Name = "groupBox5";
            this.groupBox5.Size = new System.Drawing.Size(420, 236);
            this.groupBox5.TabIndex = 7;
            this.groupBox5.TabStop = false;
            this.groupBox5.Text = "Edit";
            // 
            // listBox1
            // 
            this.listBox1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.listBox1.FormattingEnabled = true;
            this.listBox1.ItemHeight = 12;
            this.listBox1.Location = new System.Drawing.Point(3, 64);
            this.listBox1.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.listBox1.Name = "listBox1";
            this.listBox1.Size = new System.Drawing.Size(414, 169);
            this.listBox1.TabIndex = 2;
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.toolStrip1);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel1.Location = new System.Drawing.Point(3, 17);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(414, 47);
            this.panel1.TabIndex = 0;
            // 
            // toolStrip1
            // 
            this.toolStrip1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(215)))), ((int)(((byte)(228)))), ((int)(((byte)(242)))));
            this.toolStrip1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.toolStrip1.Font = new System.Drawing.Font("Arial", 9F);
            this.toolStrip1.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripButtonAddRtf,
            this.toolStripButton2,
            this.toolStripButton1,
            this.toolStripButtonAddImage,
            this.toolStripButtonAddGrid,
            this.toolStripButtonOpen,
            this.toolStripButtonDel,
            this.toolStripButtonUp,
            this.toolStripButtonDown,
            this.toolStripButtonEdit});
            this.toolStrip1.Location = new System.Drawing.Point(0, 0);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Size = new System.Drawing.Size(414, 47);
            this.toolStrip1.TabIndex = 15;
            this.toolStrip1.Text = "toolStrip1";
            // 
            // toolStripButtonAddRtf
            // 
            this.toolStripButtonAddRtf.Image = global::pellania.Properties.Resources.text;
            this.toolStripButtonAddRtf.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonAddRtf.Name = "toolStripButtonAddRtf";
            this.toolStripButtonAddRtf.Size = new System.Drawing.Size(40, 44);
            this.toolStripButtonAddRtf.Text = "Word";
            this.toolStripButtonAddRtf.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            // 
            // toolStripButton2
            // 
            this.toolStripButton2.Image = global::pellania.Properties.Resources.swftext16;
            this.toolStripButton2.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButton2.Name = "toolStripButton2";
            this.toolStripButton2.Size = new System.Drawing.Size(31, 44);
            this.toolStripButton2.Text = "Swf";
            this.toolStripButton2.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            // 
            // toolStripButton1
            // 
            this.toolStripButton1.Image = global::pellania.Properties.Resources.colorfullWord16;
            this.toolStripButton1.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButton1.Name = "toolStripButton1";
            this.toolStripButton1.Size = new System.Drawing.Size(41, 44);
            this.toolStripButton1.Text = "Color";
            this.toolStripButton1.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            // 
            // toolStripButtonAddImage
            // 
            this.toolStripButtonAddImage.Image = global::pellania.Properties.Resources.img;
            this.toolStripButtonAddImage.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonAddImage.Name = "toolStripButtonAddImage";
            this.toolStripButtonAddImage.Size = new System.Drawing.Size(28, 44);
            this.toolStripButtonAddImage.Text = "Pic";
            this.toolStripButtonAddImage.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            // 
            // toolStripButtonAddGrid
            // 
            this.toolStripButtonAddGrid.Image = global::pellania.Properties.Resources.grid;
            this.toolStripButtonAddGrid.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonAddGrid.Name = "toolStripButtonAddGrid";
            this.toolStripButtonAddGrid.Size = new System.Drawing.Size(34, 44);
            this.toolStripButtonAddGrid.Text = "Grid";
            this.toolStripButtonAddGrid.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            // 
            // toolStripButtonOpen
            // 
            this.toolStripButtonOpen.Image = global::pellania.Properties.Resources.open;
            this.toolStripButtonOpen.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonOpen.Name = "toolStripButtonOpen";
            this.toolStripButtonOpen.Size = new System.Drawing.Size(41, 44);
            this.toolStripButtonOpen.Text = "Open";
            this.toolStripButtonOpen.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            // 
            // toolStripButtonDel
            // 
            this.toolStripButtonDel.Image = global::pellania.Properties.Resources.del;
            this.toolStripButtonDel.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonDel.Name = "toolStripButtonDel";
            this.toolStripButtonDel.Size = new System.Drawing.Size(30, 44);
            this.toolStripButtonDel.Text = "Del";
            this.toolStripButtonDel.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            // 
            // toolStripButtonUp
            // 
            this.toolStripButtonUp.Image = global::pellania.Properties.Resources.up;
            this.toolStripButtonUp.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonUp.Name = "toolStripButtonUp";
            this.toolStripButtonUp.Size = new System.Drawing.Size(27, 44);
            this.toolStripButtonUp.Text = "Up";
            this.toolStripButtonUp.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            // 
            // toolStripButtonDown
            // 
            this.toolStripButtonDown.Image = global::pellania.Properties.Resources.down;
            this.toolStripButtonDown.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonDown.Name = "toolStripButtonDown";
            this.toolStripButtonDown.Size = new System.Drawing.Size(43, 44);
            this.toolStripButtonDown.Text = "Down";
            this.toolStripButtonDown.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            // 
            // toolStripButtonEdit
            // 
            this.toolStripButtonEdit.Image = global::pellania.Properties.Resources.edit16;
            this.toolStripButtonEdit.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonEdit.Name = "toolStripButtonEdit";
            this.toolStripButtonEdit.Size = new System.Drawing.Size(32, 44);
            this.toolStripButtonEdit.Text = "Edit";
            this.toolStripButtonEdit.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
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
            // bmpComboBoxTripleColor
            // 
            this.bmpComboBoxTripleColor.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.bmpComboBoxTripleColor.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.bmpComboBoxTripleColor.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.bmpComboBoxTripleColor.FormattingEnabled = true;
            this.bmpComboBoxTripleColor.Location = new System.Drawing.Point(76, 122);
            this.bmpComboBoxTripleColor.Name = "bmpComboBoxTripleColor";
            this.bmpComboBoxTripleColor.Size = new System.Drawing.Size(104, 22);
            this.bmpComboBoxTripleColor.TabIndex = 39;
            // 
            // bmpComboBoxDoubleColor
            // 
            this.bmpComboBoxDoubleColor.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.bmpComboBoxDoubleColor.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.bmpComboBoxDoubleColor.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.bmpComboBoxDoubleColor.FormattingEnabled = true;
            this.bmpComboBoxDoubleColor.Location = new System.Drawing.Point(76, 82);
            this.bmpComboBoxDoubleColor.Name = "bmpComboBoxDoubleColor";
            this.bmpComboBoxDoubleColor.Size = new System.Drawing.Size(104, 22);
            this.bmpComboBoxDoubleColor.TabIndex = 38;
            // 
            // bmpComboBoxSingleColor
            // 
            this.bmpComboBoxSingleColor.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.bmpComboBoxSingleColor.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.bmpComboBoxSingleColor.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.bmpComboBoxSingleColor.FormattingEnabled = true;
            this.bmpComboBoxSingleColor.Location = new System.Drawing.Point(76, 42);
            this.bmpComboBoxSingleColor.Name = "bmpComboBoxSingleColor";
            this.bmpComboBoxSingleColor.Size = new System.Drawing.Size(104, 22);
            this.bmpComboBoxSingleColor.TabIndex = 37;
            // 
            // Page_Richview
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.panelEx1);
            this.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.Name = "Page_Richview";
            this.Size = new System.Drawing.Size(1035, 236);
            this.panelEx1.ResumeLayout(false);
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.groupBox6.ResumeLayout(false);
            this.groupBox5.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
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
        #endregion

        #region Construct
        /// <summary>
        /// Builds the controls only. No handler is attached and the combo lists are empty until
        /// InitCtrols runs.
        /// </summary>
        public Page_Richview()
        {
            InitializeComponent();
        }
        #endregion

        #region #IReceiveObj 成员

        /// <summary>
        /// Binds the page to a zone and shows its items, selection, position and border. ReceiveObj
        /// expects a Zone_Richview. Anything else leaves imgTxtObj null, and the member call on it
        /// below then throws. The call can be repeated for another zone, because the list is
        /// rebuilt each time.
        /// </summary>
        public void ReceiveObj(object obj)
        {
            this.imgTxtObj = obj as Zone_Richview;

            // Handlers are switched off while controls are filled from the zone, so filling them
            // does not write values back into it. Enable is only called if this call did the
            // disabling; that keeps an outer caller's disabled state when calls nest.
            bool bAtuoCommit = eventSwitchex.TryDisable();

            // The list is filled before the selection is set, so the zone's index refers to an
            // existing entry.
            LoadItems();
            // ChangeColor has an empty body on this page.
            ChangeColor();
            // Runs while events are off, so any TextChanged it raises on the position boxes
            // returns early and writes nothing back.
            imgTxtObj.UpdatePosAndSizeToTextBox();
            // ListBox throws ArgumentOutOfRangeException for an index past the end. -1 clears the
            // selection. The SelectedIndexChanged raised here reaches ListItemIndexChanged, which
            // returns because events are off.
            this.listBox1.SelectedIndex = imgTxtObj.SelectedIndex;
            // Fills the enable box, the colour radio buttons, the bitmap combos, the play type and
            // the speed from the zone's border values. Events are off, so BorderBmpChanged,
            // BorderColorChanged and the others do not write these values back.
            BorderEventHelper.UpdateUI(GetBorderCtrls(),imgTxtObj.BorderEnableFlag, imgTxtObj.CurrentColor, imgTxtObj.BorderColor, imgTxtObj.BorderIndex, imgTxtObj.BorderBmp, imgTxtObj.BorderEffect, imgTxtObj.BorderSpeed);

            if (bAtuoCommit) eventSwitchex.Enable() ;
            // Runs after events are back on, because ListItemIndexChanged returns early while they
            // are off. This loads the selected item's effect controls and redraws.
            ListItemIndexChanged(null, null);
        }

        #region #ILanguage 成员

        /// <summary>
        /// Relabels the page for the current language and then reloads the combo lists with events
        /// off, so refilling them changes nothing in the zone.
        /// </summary>
        public void ApplyResource()
        {
            Logger.Log(string.Format("multilanguage:{0}", Name));
            MultiLanguage.HandleAllControls(this);
            // Each toolbar button's text is looked up on its own in this loop.
            foreach (ToolStripItem ti in toolStrip1.Items)
            {
                ti.Text = MultiLanguage.GetUIString(this, ti);
            }
            //combox 列表项的切换:
            bool bAtuoCommit = eventSwitchex.TryDisable();
            // The test reads the zone's SelectedIndex while the lookup uses the list's.
            // ListItemIndexChanged and the add and delete handlers keep the two equal.
            if (imgTxtObj != null && imgTxtObj.SelectedIndex >= 0)
            {
                FrameAttr attr = imgTxtObj.GetEffect(listBox1.SelectedIndex);
                
                // The effect and exit lists are rebuilt only when an item is selected, because
                // their contents depend on the item's current effect.
                EffectEventHelper.ReloadAndSetEffectAndClearTypeCboIndex(comboBoxExEffect, imgTxtObj.SupportedEffects, attr.effect, comboBoxExClearType, attr.exitType);
            }
            // The speed and play-type lists are reloaded whether or not an item is selected.
            SpeedHelper.LoadSpeed("EffectSpeed", comboBoxExEffectSpeed);
            
            ComboBoxItemsHelper.Load("BorderPlayType", comboBoxExBorderPlayType);
            SpeedHelper.LoadSpeed("BorderSpeed", comboBoxExBorderSpeed);
            if (bAtuoCommit) eventSwitchex.Enable();
        }

        #endregion
        #endregion

        #region #InitCtrols
        /// <summary>
        /// Call once, before ReceiveObj. A second call would attach every handler again, and each
        /// event would then run its handler twice.
        /// </summary>
        public void InitCtrols(UpdateNavigationCtrlDelegate updateNavigationCtrl)
        {
            // Combo boxes are filled before RegisterEvents runs, so the first selections made
            // while filling them trigger no handlers.
            fmSwfTextEditor = new FormSwfTextEdit();
            // The maxima are raised before any position or size is written into the boxes.
            InitSizeAndPos();
            ComboBoxItemsHelper.Load("BorderPlayType", comboBoxExBorderPlayType);
            // CboBorderPlaySpeed returns comboBoxExBorderSpeed, so this fills the same border
            // speed combo that GetBorderCtrls hands out.
            SpeedHelper.LoadSpeed("BorderSpeed", CboBorderPlaySpeed);

            // Each border combo is filled from its own directory, one each for R, RG and RGB
            // borders.
            BorderCboBoxHelper.LoadBorders(PathManager.RBorderDir, bmpComboBoxSingleColor);
            BorderCboBoxHelper.LoadBorders(PathManager.RGBorderDir, bmpComboBoxDoubleColor);
            BorderCboBoxHelper.LoadBorders(PathManager.RGBBorderDir, bmpComboBoxTripleColor);

            // StayChanged later parses this combo's text as a byte.
            MainTools.InitStayCboBox(comboBox1);
            // Runs before RegisterEvents, so selecting the first animation here does not reach
            // SwfTextEffectChanged.
            InitAnimationEffect();

            colorfulWordEditor = new FormColorfulWordEditor();
            RegisterEvents();
            updateNavigation = updateNavigationCtrl;
        }
        /// <summary>
        /// The one place where handlers are attached. Both the Edit button and a double-click on
        /// the list go to OnEdit.
        /// </summary>
        void RegisterEvents()
        {
            this.toolStripButton2.Click += AddSwfText;
            this.comboBox2.SelectedIndexChanged += SwfTextEffectChanged;

            // TextChanged fires on each text change in a box, not only when its value is
            // committed. Each change goes through the MainTools checks.
            this.numericUpDownX.TextChanged += XTextChanged;
            this.numericUpDownY.TextChanged += YTextChanged;
            this.numericUpDownWidth.TextChanged += WidthTextChanged;
            this.numericUpDownHeight.TextChanged += HeightTextChanged;
            // The three bitmap combos share one handler, which reads all border controls together.
            this.bmpComboBoxSingleColor.SelectedIndexChanged += BorderBmpChanged;
            this.bmpComboBoxDoubleColor.SelectedIndexChanged += BorderBmpChanged;
            this.bmpComboBoxTripleColor.SelectedIndexChanged += BorderBmpChanged;
            // A RadioButton raises CheckedChanged both when it is unchecked and when it is
            // checked. Switching colour therefore runs BorderColorChanged twice, and the first run
            // may see no button checked.
            this.checkBoxXSingleColor.CheckedChanged += BorderColorChanged;
            this.checkBoxXDoubleColor.CheckedChanged += BorderColorChanged;
            this.checkBoxXFullColor.CheckedChanged += BorderColorChanged;
            // Play type and speed share one handler, which stores values without queuing a
            // reparse.
            this.comboBoxExBorderPlayType.SelectedIndexChanged += BorderPlayTypeOrSpeedChanged;
            this.comboBoxExBorderSpeed.SelectedIndexChanged += BorderPlayTypeOrSpeedChanged;
            this.chkBoxXEnabled.CheckedChanged += chkBoxXEnabled_CheckedChanged;
            this.comboBoxExEffect.SelectedIndexChanged += comboBoxExEffect_SelectedIndexChanged;
            this.comboBoxExEffectSpeed.SelectedIndexChanged += SpeedChanged;
            this.comboBox1.SelectedIndexChanged += StayChanged;
            this.comboBoxExClearType.SelectedIndexChanged += comboBoxExClearType_SelectedIndexChanged;



            this.toolStripButtonAddRtf.Click += AddRtfClick;
            this.toolStripButtonAddImage.Click += AddImageClick;
            this.toolStripButtonAddGrid.Click += AddGridClick;
            this.toolStripButtonOpen.Click += toolStripButtonOpen_Click;
            this.toolStripButtonDel.Click += toolStripButtonDel_Click;
            this.toolStripButtonUp.Click += toolStripButtonUp_Click;
            this.toolStripButtonDown.Click += toolStripButtonDown_Click;

            this.toolStripButton1.Click += AddColorfulWordClick;
            this.toolStripButtonEdit.Click += OnEdit;

            this.listBox1.DoubleClick += OnEdit;
            // Every selection change ends in ListItemIndexChanged, which also copies the index to
            // the zone's SelectedIndex.
            this.listBox1.SelectedIndexChanged += ListItemIndexChanged;



        }

        /// <summary>
        /// Swaps the selected SWF text item's animation. It finds the shared movie whose name
        /// matches the chosen display name, mapped back to an effect name, and the item's own movie
        /// takes its data, keeping the item's current parameters. The loop stops at the first
        /// match. When nothing matches, only SaveAnimationParam runs.
        /// </summary>
        void SwfTextEffectChanged(object sender, EventArgs e)
        {
            // The three guards leave the zone unchanged when there is no zone, events are off, or
            // no item is selected.
            if (imgTxtObj == null) return;
            if (eventSwitchex.Enabled == false) return;
            if (listBox1.SelectedIndex < 0) return;

            // When there is no movie for the selected index, nothing changes and the parameters
            // are not saved.
            SwfMovie movie = imgTxtObj.GetIteMovie(listBox1.SelectedIndex);
            if (movie == null) return;

            foreach( SwfMovie  sm in SwfTextResourceManager.SwfTextMovies)
            {
                // The selected display name is mapped back to an effect name on each pass and
                // compared with each shared movie's name.
                if (sm.MovieData.Name == SwfTextLanguageHelper.GetEffectName(comboBox2.Text))
                {
                    movie.MovieData = sm.MovieData;
                    break;
                }
            }
            imgTxtObj.SaveAnimationParam(listBox1.SelectedIndex);
        }
        /// <summary>
        /// The template's WelcomeSwftext placeholder is replaced with the localised welcome message
        /// before the item is added.
        /// </summary>
        void AddSwfText(object sender, EventArgs e)
        {
            // Unlike the effect handlers, the add handlers do not check the event switch.
            if (imgTxtObj == null) return;

            string param = Properties.Resources.SwfTextParamTemplate;
            param = param.Replace("WelcomeSwftext", Tools.GetMsgFunc("WelcomeSwftext"));
            imgTxtObj.AddSwfText(param);

            imgTxtObj.Relocate(Form1.GetTextSwf);

            // The zone appends the new SWF text item at the end, so its caption is read from the
            // last index.
            listBox1.Items.Add(imgTxtObj.GetItemCaption(imgTxtObj.GetItemsCount() - 1));
            listBox1.SelectedIndex = listBox1.Items.Count - 1;
            // Setting the list's index raises ListItemIndexChanged, which copies it to the zone
            // only while events are on. The explicit assignment covers the case where they are
            // off.
            imgTxtObj.SelectedIndex = listBox1.SelectedIndex;
            // The editor opens at once for the new item.
            this.Edit();
        }
        /// <summary>
        /// Both defaults come from appSettings, and byte.Parse throws if a key is missing or not in
        /// 0..255. The stored DftTextExit value becomes the word's exit.
        /// </summary>
        void AddColorfulWordClick(object sender, EventArgs e)
        {
            Effect effect = (Effect)byte.Parse(ConfigurationManager.AppSettings["DftTextEffect"]);
            byte stopTime = byte.Parse(ConfigurationManager.AppSettings["DftTextExit"]);

            // With no zone, the two defaults are still parsed and nothing is added.
            if (imgTxtObj != null)
            {
                ColorfulWord cw;
                cw.text = Tools.GetMsgFunc("Welcome");
                cw.font = Tools.GetDefaultFontname();
                // These are the starting values only: size 13, angle 45, line space 1, and speed
                // and stay 0. EffectToUI shows a stored speed of 0 as speed index 0.
                cw.fontSize = 13;
                cw.angle = 45;
                cw.rectBlend = false;
                cw.effect = effect;
                cw.speed = 0;
                cw.stay = 0;
                cw.exit = stopTime;
                // The blend colours are derived from the zone's current colour mode.
                cw.colors = BITools.GetBelendColors(imgTxtObj.CurrentColor);
                cw.lineSpace = 1;
                imgTxtObj.AddColorFullWord(cw);

                // The caption is read from the last zone item, because the zone appends new items
                // at the end. The new entry is then selected and opened for editing.
                listBox1.Items.Add(imgTxtObj.GetItemCaption(imgTxtObj.GetItemsCount() - 1));
                listBox1.SelectedIndex = listBox1.Items.Count - 1;
                imgTxtObj.SelectedIndex = listBox1.SelectedIndex;
                this.Edit();
            }
        }

        /// <summary>
        /// Serves both the Edit button and a double-click on the list. Redraw runs after the dialog
        /// closes so the preview shows the edit. It also runs when nothing is selected, in which
        /// case Edit returns at once.
        /// </summary>
        void OnEdit(object sender, EventArgs e)
        {
            if (imgTxtObj != null)
            {
                Edit();
                imgTxtObj.Redraw();
            }
        }

        /// <summary>
        /// The scroll effects pass 0 to the RTF editor. Every other effect passes the zone's width
        /// inside the border.
        /// </summary>
        int GetRtfBoxInputWidth(Effect e)
        {
            // With no zone the result is 0, the same value the scroll effects pass.
            if (imgTxtObj != null)
            {
                switch (e)
                {
                    case Effect.Scroll:
                    case Effect.ScrollDot:
                        return 0;
                    default:
                        return imgTxtObj.RectWithoutBorder.Width;
                }
            }
            return 0;
        }

        /// <summary>
        /// Rebuilds the SWF animation combo from the localised display names. The first name is
        /// selected only when the list is not empty.
        /// </summary>
        void InitAnimationEffect()
        {
            comboBox2.Items.Clear();
            foreach (string s in SwfTextLanguageHelper.GetEffectDisplayNames())
            {
                this.comboBox2.Items.Add(s);
            }
            if (this.comboBox2.Items.Count > 0)
            {
                this.comboBox2.SelectedIndex = 0;
            }
        }

        /// <summary>
        /// Opens the editor that matches the selected item's type and writes the result back into
        /// the zone. Every branch shows a modal dialog, so the method returns only after the user
        /// closes it.
        /// </summary>
        void Edit()
        {
            if (imgTxtObj == null) return;
            if (listBox1.SelectedIndex < 0) return;

            ImgTxtItemType type = imgTxtObj.GetItemType(listBox1.SelectedIndex);
            switch (type)
            {
                // The grid dialog writes its result to a new temporary file. That file is copied
                // into the temp directory and loaded as the item's bitmap.
                case ImgTxtItemType.GridImg:
                    {
                        string dst = Tools.GetTempFileFullPath(Tools.GenerateNewFileName());
                        FormGrid f = new FormGrid(FormGrid.Mode.Load, imgTxtObj.GetItemPath(listBox1.SelectedIndex), dst, imgTxtObj.DisplaySize, imgTxtObj.CurrentColor,imgTxtObj.GrayLevel);
                        f.ShowDialog();
                        // The bitmap is read from the copy that Tools.CopyToTempDir returns, not
                        // from dst itself.
                        Bitmap bmp = new Bitmap(Tools.CopyToTempDir(dst));
                        imgTxtObj.SetGridBmp(listBox1.SelectedIndex, bmp);
                        // Reparses at once, so the zone's output uses the new grid bitmap.
                        imgTxtObj.ReParse(false);
                    }
                    break;
                case ImgTxtItemType.TextImg:
                    {
                        // The RtfChanged handler below captures this local. Once it has switched
                        // the effect to Span, later calls see Span and do not set the effect
                        // again.
                        FrameAttr effect = imgTxtObj.GetEffect(listBox1.SelectedIndex);
                        // The editor gets the item's file path, the colour mode, gray level,
                        // spacing and background colour. Its width is 0 for the scroll effects.
                        FormRtfEdit edtFm = new FormRtfEdit(imgTxtObj.GetItemPath(listBox1.SelectedIndex), imgTxtObj.CurrentColor, imgTxtObj.GrayLevel, imgTxtObj.GetLineSpace(listBox1.SelectedIndex), imgTxtObj.GetWordSpace(listBox1.SelectedIndex), imgTxtObj.GetRtfBgColor(listBox1.SelectedIndex), GetRtfBoxInputWidth((Effect)effect.effect));
                        // Runs each time the RTF changes in the dialog. If Enter was pressed while
                        // the item uses Scroll or ScrollDot, the effect becomes Span with a Freeze
                        // exit, so text with line breaks never keeps a scroll effect. Line space,
                        // word space and background colour are copied back on every change.
                        edtFm.RtfChanged += delegate
                        {
                            if (edtFm.EnterPressed)
                            {
                                if (effect.effect == (byte)Effect.Scroll || effect.effect == (byte)Effect.ScrollDot)
                                {
                                    effect.effect = (byte)Effect.Span;
                                    effect.exitType = (byte)ExitType.Freeze;
                                    imgTxtObj.SetEffect(listBox1.SelectedIndex, effect);
                                }
                            }
                            imgTxtObj.SetLineSpace(listBox1.SelectedIndex, edtFm.LineSpace);
                            imgTxtObj.SetWordSpace(listBox1.SelectedIndex, edtFm.WordSpace);
                            imgTxtObj.SetRtfBgColor( listBox1.SelectedIndex, edtFm.BgColor);
                            // Each change in the dialog refreshes the caption and queues a
                            // background reparse, so the preview follows the edit.
                            OnRtfAttributeChange();
                        };
                        // A new form is built for each edit, so the handler attached above belongs
                        // only to this dialog.
                        edtFm.ShowDialog();
                    }
                    break;
                case ImgTxtItemType.ColorfulWord:
                    {

                        EditColorfulWord();
                    }
                    break;
                case ImgTxtItemType.SWFText:
                    {
                        // The movie is loaded at the zone's size without the border. After the
                        // dialog closes, the parameters are saved and the animation combo is
                        // resynced to the movie's name.
                        fmSwfTextEditor.LoadMovie(this.imgTxtObj.RectWithoutBorder.Size, imgTxtObj.GetIteMovie(listBox1.SelectedIndex), imgTxtObj.CurrentColor);
                        fmSwfTextEditor.ShowDialog();
                        imgTxtObj.SaveAnimationParam(listBox1.SelectedIndex);
                        UpdateMovieEffectUI();
                    }
                    break;
            }
        }

        /// <summary>
        /// Requires a selected item, because the word is read and written at
        /// listBox1.SelectedIndex.
        /// </summary>
        void EditColorfulWord()
        {
            if (imgTxtObj != null)
            {
                // The dialog's values replace the whole ColorfulWord, including effect, speed and
                // stay. EffectToUI then shows those values in the shared effect controls.
                colorfulWordEditor.LoadColorfulWord( imgTxtObj.CurrentColor,imgTxtObj.SupportedEffects,
                    imgTxtObj.GetColorfulWord(listBox1.SelectedIndex), imgTxtObj.RectWithoutBorder.Size);
                // The values below are read back whenever the dialog closes, whatever its result.
                colorfulWordEditor.ShowDialog();
                imgTxtObj.SetColorfullWord(listBox1.SelectedIndex,
                    new ColorfulWord()
                    {
                        text = colorfulWordEditor.Content,
                        font = colorfulWordEditor.FontName,
                        fontSize = colorfulWordEditor.FontSize,
                        colors = colorfulWordEditor.Colors,
                        angle = colorfulWordEditor.Angle,
                        effect = colorfulWordEditor.Effect,
                        exit = colorfulWordEditor.Exit,
                        lineSpace = colorfulWordEditor.LineSpace,
                        rectBlend = colorfulWordEditor.RectBlend,
                        speed = colorfulWordEditor.Speed,
                        stay = colorfulWordEditor.Stay
                    });
                // The text may have changed, so the list entry is refreshed from the zone.
                UpdateListBoxCaption(listBox1.SelectedIndex);
                // Runs with events on, so the combo selections that EffectToUI makes may raise
                // their handlers, which store the same values again.
                EffectToUI();
            }
        }
        /// <summary>
        /// Deletes the selected item from the zone first and then from the list, so both stay
        /// index-aligned. The selection moves to the item that took its place, or to the new last
        /// item. For example, deleting index 2 of 3 selects 1. Deleting the only item leaves the
        /// index at -1.
        /// </summary>
        void toolStripButtonDel_Click(object sender, EventArgs e)
        {
            if (imgTxtObj == null) return;
            if (!eventSwitchex.Enabled) return;

            int index = listBox1.SelectedIndex;
            if (index < 0) return;
            imgTxtObj.RemoveItem(index);
            listBox1.Items.RemoveAt(index);
            // Reparses at once, so the zone's output no longer includes the removed item.
            imgTxtObj.ReParse(false);
            listBox1.SelectedIndex = Math.Min(index, listBox1.Items.Count - 1);
            imgTxtObj.SelectedIndex = listBox1.SelectedIndex;
            // Redraws after the selection is final, so the preview shows the item that is now
            // selected.
            imgTxtObj.Redraw();
        }
        /// <summary>
        /// Needs a selected index, because the list entry below is indexed by
        /// listBox1.SelectedIndex directly.
        /// </summary>
        void richTextBox1_TextChanged(object sender, EventArgs e)
        {
            if (imgTxtObj == null) return;
            if (!eventSwitchex.Enabled) return;
            OnRtfAttributeChange();
            imgTxtObj.UpdateItemCaption(listBox1.SelectedIndex);
            // Events are off while the entry is replaced, as in UpdateListBoxCaption.
            bool bAtuoCommit = eventSwitchex.TryDisable();
            listBox1.Items[listBox1.SelectedIndex] = imgTxtObj.GetItemCaption(listBox1.SelectedIndex);
            if (bAtuoCommit) eventSwitchex.Enable();
        }

        void AddGridClick(object sender, EventArgs e)
        {
            // Two new temp names are made. fname becomes the item's source path and dst receives
            // the image the grid dialog renders.
            string fname = Tools.GetTempFileFullPath(Tools.GenerateNewFileName());
            string dst = Tools.GetTempFileFullPath(Tools.GenerateNewFileName());
            if (imgTxtObj != null)
            {
                // New mode starts an empty grid that will be saved to fname, with its rendered
                // image going to dst.
                FormGrid f = new FormGrid(FormGrid.Mode.New, fname, dst, imgTxtObj.DisplaySize, imgTxtObj.CurrentColor, imgTxtObj.GrayLevel);
                f.ShowDialog();

                //读取文件
                Bitmap bmp = new Bitmap(Tools.CopyToTempDir(dst));
                // The zone keeps the bitmap for display and fname as the source that Edit later
                // reopens in Load mode.
                imgTxtObj.AddGrid(bmp, fname);
                listBox1.Items.Add(imgTxtObj.GetItemCaption(imgTxtObj.GetItemsCount() - 1));
                // Selecting the new entry raises ListItemIndexChanged, which syncs the zone and
                // redraws while events are on. Unlike the other add paths, no editor opens
                // afterwards, because the grid dialog has already been shown.
                listBox1.SelectedIndex = listBox1.Items.Count - 1;
            }
        }
        /// <summary>
        /// The last item cannot move down. Both captions are refreshed before the selection moves,
        /// because each caption is read from the zone by index. Moving the selection then raises
        /// ListItemIndexChanged, which syncs the zone's SelectedIndex.
        /// </summary>
        void toolStripButtonDown_Click(object sender, EventArgs e)
        {
            if (imgTxtObj != null)
            {
                // With 3 items, index 2 is last and returns at once. -1, meaning no selection,
                // also returns.
                if (listBox1.SelectedIndex < 0 || listBox1.SelectedIndex >= listBox1.Items.Count - 1)
                {
                    return;
                }
                // The zone swaps first, because the captions below are read from it by index.
                imgTxtObj.Chang2ItemsPos(listBox1.SelectedIndex, listBox1.SelectedIndex + 1);
                UpdateListBoxCaption(listBox1.SelectedIndex);
                UpdateListBoxCaption(listBox1.SelectedIndex + 1);
                // The increment raises SelectedIndexChanged, which moves the zone's SelectedIndex
                // and redraws.
                listBox1.SelectedIndex += 1;
            }
        }
        void toolStripButtonUp_Click(object sender, EventArgs e)
        {
            if (imgTxtObj != null)
            {
                // The first item cannot move up. Captions are refreshed before the selection
                // moves, as in the Down handler.
                if (listBox1.SelectedIndex <= 0)
                {
                    return;
                }
                // Swaps the selected item with the one above. For example, index 3 swaps with 2
                // and the selection then moves to 2.
                imgTxtObj.Chang2ItemsPos(listBox1.SelectedIndex, listBox1.SelectedIndex - 1);

                UpdateListBoxCaption(listBox1.SelectedIndex);
                UpdateListBoxCaption(listBox1.SelectedIndex - 1);
                listBox1.SelectedIndex -= 1;
            }
        }
        /// <summary>
        /// Out-of-range indices, including -1, are ignored. Events are off while the entry is
        /// replaced, in case replacing it raises SelectedIndexChanged and redraws mid-update.
        /// </summary>
        void UpdateListBoxCaption(int index)
        {
            if (imgTxtObj != null)
            {
                if (index < 0 || index >= listBox1.Items.Count) return;
                // The zone recomputes the caption before it is read.
                imgTxtObj.UpdateItemCaption(index);
                bool bAtuoCommit = eventSwitchex.TryDisable();
                listBox1.Items[index] = imgTxtObj.GetItemCaption(index);
                if (bAtuoCommit) eventSwitchex.Enable();
            }
        }
        /// <summary>
        /// Adds each chosen file in the order the dialog returns them. Files ending in .rtf become
        /// text items and all others become image items.
        /// </summary>
        void toolStripButtonOpen_Click(object sender, EventArgs e)
        {
            OpenFileDialog openDialog = new OpenFileDialog();
            openDialog.Filter = "ImageTxt Files(*.bmp;*.jpg;*.jpeg;*.rtf)|*.bmp;*.jpg;*.jpeg;*.rtf|Image files (*.bmp;*.jpg;*.jpeg;)|*.bmp;*.jpg;*.jpeg|Txt Files(*.rtf)|*.rtf";
            openDialog.Multiselect = true;
            if (DialogResult.OK == openDialog.ShowDialog())
            {
                foreach (string file in openDialog.FileNames)
                {
                    string ext = Path.GetExtension(file);
                    // The .rtf check ignores case. Every other selected file is added as an image,
                    // one at a time.
                    if (string.Compare(ext, ".rtf", true) ==0)
                    {
                        // AddRtf opens the editor, so choosing several .rtf files opens one editor
                        // after another.
                        AddRtf(file);
                    }
                    else
                    {
                        string[] fs = new string[1] { file };
                        // One file at a time keeps mixed RTF and image files in their chosen
                        // order.
                        AddImages(fs);
                    }
                }
            }
        }

        /// <summary>
        /// Unlike Open, this filter also allows .png. The dialog starts in res\pictures under the
        /// program's startup folder.
        /// </summary>
        void AddImageClick(object sender, System.EventArgs e)
        {
            OpenFileDialog openDialog = new OpenFileDialog();
            openDialog.Filter = "Image Files(*.bmp;*.jpg;*.jpeg;*.png)|*.bmp;*.jpg;*.jpeg;*.png";
            openDialog.InitialDirectory = Application.StartupPath + "\\res\\pictures\\";
            openDialog.Multiselect = true;
            if (DialogResult.OK == openDialog.ShowDialog())
            {
                AddImages(openDialog.FileNames);
            }
        }

        void AddRtfClick(object sender, System.EventArgs e)
        {
            // Passes null instead of a file path. Open passes the chosen file.
            AddRtf(null);
        }

        /// <summary>
        /// Stores the newly chosen effect together with the exit type the helper leaves selected,
        /// then refreshes the caption and queues a reparse.
        /// </summary>
        void comboBoxExEffect_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (imgTxtObj == null) return;
            if (!eventSwitchex.Enabled) return;
            if (listBox1.SelectedIndex < 0) return;

            // The exit combo is adjusted to the new effect first. Events stay off meanwhile, so
            // its own handler does not run; the exit type is stored here together with the effect.
            bool bAtuoCommit = eventSwitchex.TryDisable();
            // The helper adjusts the exit combo to the newly chosen effect.
            EffectEventHelper.EffectCboIndexChanged(comboBoxExEffect,comboBoxExClearType);
            FrameAttr effect = imgTxtObj.GetEffect(listBox1.SelectedIndex);

            // The effect code is looked up from the combo's text, not its index, because the list
            // is rebuilt from the zone's supported effects.
            effect.effect = (byte)EffectEventHelper.GetEffectCboCodeByText(comboBoxExEffect.Text);
            // The exit type is stored as the exit combo's index.
            effect.exitType = (byte)comboBoxExClearType.SelectedIndex;
            imgTxtObj.SetEffect(listBox1.SelectedIndex, effect);
            // Queues a background reparse rather than calling ReParse, and refreshes the caption
            // too.
            OnRtfAttributeChange();

            if (bAtuoCommit) eventSwitchex.Enable();
        }
        /// <summary>
        /// Stores the stay time of the selected item's effect and reparses the zone at once.
        /// </summary>
        void StayChanged(object sender, EventArgs e)
        {
            if (imgTxtObj == null) return;
            if (!eventSwitchex.Enabled) return;
            if (listBox1.SelectedIndex < 0) return;

            // GetEffect returns the item's attributes, and SetEffect stores the changed copy back
            // for this index.
            FrameAttr fe = imgTxtObj.GetEffect(listBox1.SelectedIndex);
            try
            {
                // Non-numeric text, or a value above 255, makes byte.Parse throw, and stay falls
                // back to 0.
                fe.stayTime = byte.Parse(comboBox1.Text);
            }
            catch
            {
                fe.stayTime = 0;
            }
            imgTxtObj.SetEffect(listBox1.SelectedIndex, fe);
            // Stay, speed and exit changes reparse at once rather than queuing.
            imgTxtObj.ReParse(false);
        }
        /// <summary>
        /// Stores the selected item's speed. An empty selection stores 0, since -1 + 1 = 0.
        /// </summary>
        void SpeedChanged(object sender, EventArgs e)
        {
            if (imgTxtObj == null) return;
            if (!eventSwitchex.Enabled) return;
            if (listBox1.SelectedIndex < 0) return;

            FrameAttr fe = imgTxtObj.GetEffect(listBox1.SelectedIndex);
            // Speed is stored 1-based, so index 0 is stored as 1 and index 2 as 3. EffectToUI
            // reverses this.
            fe.speed = (byte)(comboBoxExEffectSpeed.SelectedIndex + 1);
            imgTxtObj.SetEffect(listBox1.SelectedIndex, fe);
            imgTxtObj.ReParse(false);
        }

        void comboBoxExClearType_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (imgTxtObj == null) return;
            if (!eventSwitchex.Enabled) return;
            if (listBox1.SelectedIndex < 0) return;

            FrameAttr fe = imgTxtObj.GetEffect(listBox1.SelectedIndex);
            // The exit combo's index is the stored code. An empty selection (-1) casts to 255 in
            // C#'s default unchecked context.
            fe.exitType = (byte)comboBoxExClearType.SelectedIndex;
            imgTxtObj.SetEffect(listBox1.SelectedIndex, fe);
            imgTxtObj.ReParse(false);
        }

        /// <summary>
        /// The helper updates the border controls for the new enabled state before all of them are
        /// read back into the zone.
        /// </summary>
        void chkBoxXEnabled_CheckedChanged(object sender, EventArgs e)
        {
            if (imgTxtObj == null) return;
            if (!eventSwitchex.Enabled) return;
            BorderEventHelper.EnableChanged(this.imgTxtObj.CurrentColor, GetBorderCtrls(), this.imgTxtObj.BorderObj);
            UpdateBorderUIParam();
            ReParseBecauseBorder();
        }

        /// <summary>
        /// Requires a zone. The caption update ignores a selection of -1, but the zone is queued
        /// regardless.
        /// </summary>
        void OnRtfAttributeChange()
        {
            if (imgTxtObj != null)
            {
                UpdateListBoxCaption(listBox1.SelectedIndex);
                PartitionBackgroundWorker.AddParseListItem(imgTxtObj);
            }
        }
        /// <summary>
        /// Has no zone check of its own, because UpdateBorderUIParam and ReParseBecauseBorder each
        /// test the zone.
        /// </summary>
        void BorderBmpChanged(object sender, EventArgs e)
        {
            if (!eventSwitchex.Enabled) return;
            UpdateBorderUIParam();
            ReParseBecauseBorder();
        }
        /// <summary>
        /// Queues the zone on the background worker instead of parsing on the UI thread.
        /// </summary>
        void ReParseBecauseBorder()
        {
            if (imgTxtObj != null)
            {
                PartitionBackgroundWorker.AddParseListItem(imgTxtObj);
            }
        }
        void BorderColorChanged(object sender, EventArgs e)
        {
            if (!eventSwitchex.Enabled) return;
            // The helper updates the border controls for the chosen colour before they are read
            // back.
            BorderEventHelper.ColorChanged(GetBorderCtrls());
            UpdateBorderUIParam();
            ReParseBecauseBorder();
        }
        /// <summary>
        /// Play type and speed are saved without queuing a reparse. Bitmap, colour and enable
        /// changes do queue one.
        /// </summary>
        void BorderPlayTypeOrSpeedChanged(object sender, EventArgs e)
        {
            if (!eventSwitchex.Enabled) return;
            UpdateBorderUIParam();
        }


        /// <summary>
        /// All border controls are read into the zone together. With no zone, the values are read
        /// and then dropped.
        /// </summary>
        void UpdateBorderUIParam()
        {
            bool enabled;
            ScreenColorType colorType;
            int index;
            Bitmap border;
            int style, speed;
            // The helper reads every border control in one call through out parameters.
            BorderEventHelper.GetUIParam(GetBorderCtrls(), out enabled, out colorType, out index, out border, out style, out speed);
            if (imgTxtObj != null)
            {
                imgTxtObj.BorderEnableFlag = enabled;
                imgTxtObj.BorderColor = colorType;
                imgTxtObj.BorderIndex = index;
                imgTxtObj.BorderEffect = style;
                imgTxtObj.BorderSpeed = speed;
                imgTxtObj.BorderBmp = border;
            }
        }

        /// <summary>
        /// Fields are assigned to an unassigned local with no constructor call, which C# allows
        /// only for a struct. Every field must be set before the return.
        /// </summary>
        BorderControls GetBorderCtrls()
        {
           BorderControls c;
           c.chkEnabled = chkBoxXEnabled;
           c.chkSingleColor = checkBoxXSingleColor;
           c.chkDoubleColor = checkBoxXDoubleColor;
           // The RGB radio button and combo fill the triple-colour slots.
           c.chkTripleColor =checkBoxXFullColor;
           c.cboSingleColor =bmpComboBoxSingleColor;
           c.cboDoubleColor=bmpComboBoxDoubleColor;
           c.cboTripleColor=bmpComboBoxTripleColor;
           c.cboPlayType =comboBoxExBorderPlayType;
           c.cboPlaySpeed = comboBoxExBorderSpeed;
           return c;
        }

        #region #CtrlsChanged
        /// <summary>
        /// Read-only accessors that let other code reach the border and effect combo boxes.
        /// </summary>
        public BmpComboBox CboSingleColor
        {
            get { return bmpComboBoxSingleColor; }
        }
        public BmpComboBox CboDoubleColor
        {
            get { return bmpComboBoxDoubleColor; }
        }
        public BmpComboBox CboFullColor
        {
            get { return bmpComboBoxTripleColor; }
        }
        public ComboBox CboBorderPlayType
        {
            get { return comboBoxExBorderPlayType; }
        }
        public ComboBox CboBorderPlaySpeed
        {
            get { return comboBoxExBorderSpeed; }
        }
        public ComboBox CboEffect
        {
            get { return comboBoxExEffect; }
        }
        public ComboBox CboEffectSpeed
        {
            get { return comboBoxExEffectSpeed; }
        }
        public ComboBox CboClearType
        {
            get { return comboBoxExClearType; }
        }
        #endregion

        #region #Common Helpers
        /// <summary>
        /// Setting Text raises TextChanged on these boxes. Callers that only display values should
        /// have events switched off first.
        /// </summary>
        public void UpdateImgTxtPosAndSizeToTextBox(int x, int y, int width, int height)
        {
            numericUpDownX.Text = x.ToString();
            numericUpDownY.Text = y.ToString();
            numericUpDownWidth.Text = width.ToString();
            numericUpDownHeight.Text = height.ToString();
        }
        #endregion

        #region #ICustomCtrl
        /// <summary>
        /// Has an empty body on this page.
        /// </summary>
        public void DisplayCtrlClientSizeChanged()
        {
        }
        /// <summary>
        /// Has an empty body. ReceiveObj still calls it.
        /// </summary>
        public void ChangeColor()
        {
        }
        public void UpdateObjParamToControls()
        {
        }
        #endregion


        #region  #ILanguage Members


        /// <summary>
        /// Reloads the border play type, border speed and effect speed lists with events off.
        /// Unlike ApplyResource, it does not rebuild the effect and exit lists.
        /// </summary>
        public void ChangeLanguage()
        {

            // ChangeLabelLanguage has an empty body.
            ChangeLabelLanguage();

            bool bAtuoCommit = eventSwitchex.TryDisable();
            ComboBoxItemsHelper.Load("BorderPlayType", comboBoxExBorderPlayType);
            SpeedHelper.LoadSpeed("BorderSpeed", CboBorderPlaySpeed);
            SpeedHelper.LoadSpeed("EffectSpeed", comboBoxExEffectSpeed);

            if (bAtuoCommit) eventSwitchex.Enable();
        }
        #endregion

        void XTextChanged(object sender, EventArgs e)
        {
            if (imgTxtObj == null) return;
            if (!eventSwitchex.Enabled) return;
            // The zone's tree node parent carries the LEDProgram in its Tag. X and Y changes only
            // update the rectangle and do not queue a reparse.
            LEDProgram pro = (LEDProgram)imgTxtObj.Node.Parent.Tag;

            // MainTools receives the display control, the program and the box, and reads the new X
            // from the box.
            MainTools.PartitionXTextChanged(imgTxtObj.DisplayCtrl, pro, numericUpDownX);

            // The zone recomputes its rectangle from the new position.
            imgTxtObj.UpdateRect();
        }

        void YTextChanged(object sender, EventArgs e)
        {
            if (imgTxtObj == null) return;
            if (!eventSwitchex.Enabled) return;
            // The cast throws InvalidCastException if the parent node's Tag is not an LEDProgram.
            LEDProgram pro = (LEDProgram)imgTxtObj.Node.Parent.Tag;

            MainTools.PartitionYTextChanged(imgTxtObj.DisplayCtrl, pro, numericUpDownY);

            imgTxtObj.UpdateRect();
        }

        void WidthTextChanged(object sender, EventArgs e)
        {
            if (imgTxtObj == null) return;
            if (!eventSwitchex.Enabled) return;
            LEDProgram pro = (LEDProgram)imgTxtObj.Node.Parent.Tag;

            // Passes the current X so the width can be checked against the zone's left edge. A
            // width change queues a reparse.
            MainTools.PartitionWidthTextChanged(imgTxtObj.DisplayCtrl, pro, numericUpDownWidth, (int)numericUpDownX.Value);

            // The zone is queued for a background reparse after the width check.
            PartitionBackgroundWorker.AddParseListItem(imgTxtObj);
        }

        void HeightTextChanged(object sender, EventArgs e)
        {
            if (imgTxtObj == null) return;
            if (!eventSwitchex.Enabled) return;
            LEDProgram pro = (LEDProgram)imgTxtObj.Node.Parent.Tag;

            // Passes the current Y so the height can be checked against the zone's top edge.
            MainTools.PartitionHeightTextChanged(imgTxtObj.DisplayCtrl, pro, numericUpDownHeight, (int)numericUpDownY.Value);

            // A height change queues a reparse in the same way as a width change.
            PartitionBackgroundWorker.AddParseListItem(imgTxtObj);
        }

        /// <summary>
        /// Rebuilds the list from scratch, one caption per zone item in zone order.
        /// </summary>
        void LoadItems()
        {
            if (imgTxtObj == null) return;

            // Clearing first avoids duplicate captions when ReceiveObj runs again for the same
            // zone.
            listBox1.Items.Clear();
            int count = imgTxtObj.GetItemsCount();
            for (int i = 0; i < count; i++)
            {
                this.listBox1.Items.Add(imgTxtObj.GetItemCaption(i));
            }
        }

        #region #IsItemColorCtrlsOnItemChusLeave
        /// <summary>
        /// Has an empty body.
        /// </summary>
        void EffectCtrlsEventProc(object sender)
        {
        }
        /// <summary>
        /// Has an empty body.
        /// </summary>
        void RtfCtrlsEventProc(object sender)
        {
        }
        #endregion

        #region #InitSizeAndPos
        /// <summary>
        /// Minimum keeps its default of 0, so negative positions cannot be entered.
        /// </summary>
        void InitSizeAndPos()
        {
            // NumericUpDown defaults to a maximum of 100, which would clamp positions and sizes on
            // larger displays.
            numericUpDownX.Maximum = int.MaxValue;
            numericUpDownY.Maximum = int.MaxValue;
            numericUpDownWidth.Maximum = int.MaxValue;
            numericUpDownHeight.Maximum = int.MaxValue;
        }
        #endregion

        /// <summary>
        /// The default effect, stay and exit come from appSettings, and parsing throws if a key is
        /// missing or out of byte range. The new item is appended, selected and opened at once.
        /// </summary>
        void AddRtf(string rtfPath)
        {
            // With no zone, nothing is parsed or added.
            if (imgTxtObj != null)
            {
                Effect effect = (Effect)byte.Parse(ConfigurationManager.AppSettings["DftTextEffect"]);
                byte stayTime = byte.Parse(ConfigurationManager.AppSettings["DftTextStay"]);
                ExitType exitType = (ExitType)byte.Parse(ConfigurationManager.AppSettings["DftTextExit"]);
                // A null rtfPath comes from the Word button, and a file path comes from Open. The
                // zone appends the item at the end.
                imgTxtObj.AddRtf(rtfPath, effect, stayTime, exitType, 0);
                listBox1.Items.Add(imgTxtObj.GetItemCaption(imgTxtObj.GetItemsCount() - 1));
                listBox1.SelectedIndex = listBox1.Items.Count - 1;
                // The zone's index is also set directly, in case events are off when the list
                // selection changes.
                imgTxtObj.SelectedIndex = listBox1.SelectedIndex;
                this.Edit();
            }
        }
        void ChangeLabelLanguage()
        {

        }
        #region #ButtonClick
        /// <summary>
        /// Adds an RTF item with no file, like the Word toolbar button.
        /// </summary>
        private void buttonX1_Click(object sender, EventArgs e)
        {
            AddRtf(null);
        }

        private void buttonXDel_Click(object sender, EventArgs e)
        {
            // Removes the selected item from the zone and then from the list.
            if (imgTxtObj != null)
            {
                if (listBox1.SelectedIndex < 0)
                {
                    return;
                }
                // Unlike the toolbar delete, this always selects the last item afterwards.
                imgTxtObj.RemoveItem(listBox1.SelectedIndex);
                // listBox1.SelectedIndex still holds the removed item's index here, because the
                // zone removal does not touch the list.
                listBox1.Items.RemoveAt(listBox1.SelectedIndex);
                // When the list becomes empty, the selection stays at -1. No reparse or redraw
                // follows here, unlike the toolbar delete.
                if (listBox1.Items.Count != 0)
                {
                    listBox1.SelectedIndex = listBox1.Items.Count - 1;
                }
            }
        }
        #endregion

        /// <summary>
        /// Selects the animation name that matches the item's movie. ListItemIndexChanged calls it
        /// with events off. Edit calls it with events on, so SwfTextEffectChanged may run and
        /// assign the matching movie data again.
        /// </summary>
        void UpdateMovieEffectUI()
        {
            if (imgTxtObj == null) return;
            SwfMovie movie = imgTxtObj.GetIteMovie(listBox1.SelectedIndex);
            if (movie != null)
            {
                comboBox2.SelectedItem = SwfTextLanguageHelper.GetEffectDisplayName(movie.MovieData.Name);
            }
        }

        /// <summary>
        /// Shows the selected item's effect, exit, speed and stay in the shared controls. Setting
        /// these selections raises their SelectedIndexChanged handlers unless events are off, and
        /// ListItemIndexChanged turns events off before calling it.
        /// </summary>
        void EffectToUI()
        {
            if (imgTxtObj == null) return;
            FrameAttr attr = imgTxtObj.GetEffect(listBox1.SelectedIndex);
            EffectEventHelper.ReloadAndSetEffectAndClearTypeCboIndex(comboBoxExEffect, imgTxtObj.SupportedEffects, attr.effect, comboBoxExClearType, attr.exitType);

            // Reverses the 1-based speed: stored 3 shows index 2. Stored 0 and stored 1 both show
            // index 0.
            comboBoxExEffectSpeed.SelectedIndex = attr.speed == 0 ? 0 : attr.speed - 1;
            // Stay is selected by its text, for example a stored 5 selects the entry "5".
            comboBox1.SelectedItem = attr.stayTime.ToString();
        }

        /// <summary>
        /// Does nothing while events are off, so controls filled by code never reach the zone. For
        /// SWF text only the animation combo is enabled, and effect, exit and stay are disabled.
        /// For text items, the position boxes show the border rectangle. The zone's SelectedIndex
        /// is written even when it is -1.
        /// </summary>
        void ListItemIndexChanged(object sender, EventArgs e)
        {
            if (imgTxtObj == null) return;
            if (eventSwitchex.Enabled)
            {
                if (listBox1.SelectedIndex >= 0)
                {
                    // The type decides which controls are enabled and whether the position boxes
                    // show the border rectangle.
                    ImgTxtItemType type = imgTxtObj.GetItemType(listBox1.SelectedIndex);

                    bool bAtuoCommit = eventSwitchex.TryDisable();
                    EffectToUI();
                    bool swfText = type == ImgTxtItemType.SWFText;
                    comboBox2.Enabled = swfText;
                    // One chained assignment sets all three to the same value: off for SWF text,
                    // on for the other types.
                    comboBoxExEffect.Enabled = comboBoxExClearType.Enabled = comboBox1.Enabled = !swfText;
                    if (swfText)
                    {
                        UpdateMovieEffectUI();
                    }

                    switch (type)
                    {
                        case ImgTxtItemType.TextImg:
                            // The boxes are written while events are off, so their TextChanged
                            // handlers do not move or resize the zone.
                            UpdateImgTxtPosAndSizeToTextBox(imgTxtObj.BorderRect.X, imgTxtObj.BorderRect.Y, imgTxtObj.BorderRect.Width, imgTxtObj.BorderRect.Height);
                            break;
                        default:
                            break;
                    }
                    if (bAtuoCommit) eventSwitchex.Enable();
                }
                // Runs on every selection change while events are on, including a change to -1.
                imgTxtObj.SelectedIndex = listBox1.SelectedIndex;
                imgTxtObj.Redraw();
                // Redraw and the navigation update run after the index is stored, so both see the
                // new selection.
                imgTxtObj.UpdateNavigationCtrl();
            }
        }

        /// <summary>
        /// Appends one image item per path, in order, with one caption each.
        /// </summary>
        void AddImages(string[] paths)
        {
            if (imgTxtObj != null)
            {
                foreach (string fileName in paths)
                {
                    // Each image is appended to the zone before its caption is read from the last
                    // index.
                    imgTxtObj.AddImage(fileName);
                    listBox1.Items.Add(imgTxtObj.GetItemCaption(imgTxtObj.GetItemsCount() - 1));
                }
                // Only the last added image ends up selected. The list and the zone get the same
                // index.
                imgTxtObj.SelectedIndex = listBox1.SelectedIndex = listBox1.Items.Count - 1;
            }
        }
        #endregion
        #region #Fields
        /// <summary>
        /// Controls built by InitializeComponent. The handlers in RegisterEvents read and set their
        /// values.
        /// </summary>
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
        private Label labelX12;
        /// <summary>
        /// The three colour fields are RadioButtons in one group box, so checking one unchecks the
        /// other two.
        /// </summary>
        private RadioButton checkBoxXFullColor;
        private Label labelX11;
        private RadioButton checkBoxXDoubleColor;
        private RadioButton checkBoxXSingleColor;
        private ComboBox comboBoxExBorderSpeed;
        private ComboBox comboBoxExBorderPlayType;
        private CheckBox chkBoxXEnabled;
        private GroupBox groupBox6;
        private GroupBox groupBox5;
        private GroupBox groupBox2;
        private Label labelX10;
        private ComboBox comboBoxExClearType;
        private Label labelX9;
        private ComboBox comboBox1;
        private Label labelX8;
        private ComboBox comboBoxExEffectSpeed;
        private Label label2;
        private ComboBox comboBox2;
        private Label label1;
        private ComboBox comboBoxExEffect;
        private ListBox listBox1;
        private Panel panel1;
        private ToolStrip toolStrip1;
        private ToolStripButton toolStripButtonAddRtf;
        private ToolStripButton toolStripButton2;
        private ToolStripButton toolStripButton1;
        private ToolStripButton toolStripButtonAddImage;
        private ToolStripButton toolStripButtonAddGrid;
        private ToolStripButton toolStripButtonOpen;
        private ToolStripButton toolStripButtonDel;
        private ToolStripButton toolStripButtonUp;
        private ToolStripButton toolStripButtonDown;
        private ToolStripButton toolStripButtonEdit;
        private BmpComboBox bmpComboBoxTripleColor;
        private BmpComboBox bmpComboBoxDoubleColor;
        private BmpComboBox bmpComboBoxSingleColor;
        #endregion
    }
    #endregion

}
