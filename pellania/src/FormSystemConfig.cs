/*
 * Shows a fixed dialog for editing four settings held by LEDCommon.SystemConfigHelper: the update
 * notice, the safety level, the default font name and the default Chinese word. The constructor
 * builds the controls, applies multilanguage text, copies the current settings into the controls
 * and then wires the save button. Edits stay in the controls until Save is clicked, so closing the
 * dialog without clicking leaves SystemConfigHelper unchanged.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace pellania
{
    /// <summary>
    /// User configurable option
    /// </summary>
    public class FormSystemConfig : Form
    {
        /// <summary>
        ///constructor
        /// </summary>
        public FormSystemConfig()
        {
            InitializeComponent();
            // Must follow InitializeComponent, because HandleAllControls is given this form and
            // its controls have to exist by then.
            ApplyResource();
            InitControls();
            // The Click handler is attached only here; attaching it a second time would run
            // SaveClick twice per click.
            RegControls();
        }
       
        /// <summary>
        ///Apply resources
        /// </summary>
        private void ApplyResource()
        {
            LEDCommon.Logger.Log(string.Format("multilanguage:{0}", Name));
            LEDCommon.MultiLanguage.HandleAllControls(this);
        }
        
        /// <summary>
        ///Initialize form
        /// </summary>
        private void InitControls()
        {
            PicturesIconsManagerHelper.LoadIconToForm(this);
            // Each pair of radio buttons stands for one boolean, with Yes and High meaning true.
            // Setting the partner to the opposite replaces the designer defaults, which check Yes
            // and Low.
            radioButtonYes.Checked = LEDCommon.SystemConfigHelper.UpdateNotice;
            radioButtonNo.Checked = !radioButtonYes.Checked;
            radioButtonHigh.Checked = LEDCommon.SystemConfigHelper.SafetyLevel;
            radioButtonLow.Checked = !radioButtonHigh.Checked;
            textBoxFontname.Text = LEDCommon.SystemConfigHelper.DefaultFontname;
            textBoxChineseword.Text = LEDCommon.SystemConfigHelper.DefaultChineseword;
        }
        
        /// <summary>
        ///Register events
        /// </summary>
        private void RegControls()
        {
            buttonSave.Click += new EventHandler(SaveClick);
        }

        /// <summary>
        ///Save configuration
        /// </summary>
        private void SaveClick(object sender ,EventArgs e)
        {
            // Only Yes and High are read back; the No and Low buttons are just their opposites.
            LEDCommon.SystemConfigHelper.UpdateNotice = radioButtonYes.Checked;
            LEDCommon.SystemConfigHelper.SafetyLevel = radioButtonHigh.Checked;
            LEDCommon.SystemConfigHelper.DefaultFontname = textBoxFontname.Text;
            LEDCommon.SystemConfigHelper.DefaultChineseword = textBoxChineseword.Text;

            // Called after all four properties are assigned, so Save sees the complete new
            // configuration.
            LEDCommon.SystemConfigHelper.Save();
        }

        /// <summary>
        ///Free resources
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            // InitializeComponent never assigns components, so it stays null here and only the
            // base disposal runs.
            if (disposing && components != null) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Control objects
        /// </summary>
        private System.Windows.Forms.GroupBox groupBoxUpdate;
        private System.Windows.Forms.Label labelAndroid;
        private System.Windows.Forms.RadioButton radioButtonNo;
        private System.Windows.Forms.RadioButton radioButtonYes;
        private System.Windows.Forms.GroupBox groupBoxSafety;
        private System.Windows.Forms.RadioButton radioButtonLow;
        private System.Windows.Forms.RadioButton radioButtonHigh;
        private System.Windows.Forms.Label labelSafety;
        private System.Windows.Forms.GroupBox groupBoxFontname;
        private System.Windows.Forms.Label labelFontname;
        private System.Windows.Forms.TextBox textBoxFontname;
        private System.Windows.Forms.GroupBox groupBoxChineseword;
        private System.Windows.Forms.TextBox textBoxChineseword;
        private System.Windows.Forms.Label labelChineseword;
        private IContainer components = null;
        private System.Windows.Forms.Button buttonSave;
       
        /// <summary>
        /// only for designer
        /// </summary>
        private void InitializeComponent()
        {
            this.groupBoxUpdate = new System.Windows.Forms.GroupBox();
            this.radioButtonNo = new System.Windows.Forms.RadioButton();
            this.radioButtonYes = new System.Windows.Forms.RadioButton();
            this.labelAndroid = new System.Windows.Forms.Label();
            this.groupBoxSafety = new System.Windows.Forms.GroupBox();
            this.radioButtonLow = new System.Windows.Forms.RadioButton();
            this.radioButtonHigh = new System.Windows.Forms.RadioButton();
            this.labelSafety = new System.Windows.Forms.Label();
            this.groupBoxFontname = new System.Windows.Forms.GroupBox();
            this.textBoxFontname = new System.Windows.Forms.TextBox();
            this.labelFontname = new System.Windows.Forms.Label();
            this.groupBoxChineseword = new System.Windows.Forms.GroupBox();
            this.textBoxChineseword = new System.Windows.Forms.TextBox();
            this.labelChineseword = new System.Windows.Forms.Label();
            this.buttonSave = new System.Windows.Forms.Button();
            this.groupBoxUpdate.SuspendLayout();
            this.groupBoxSafety.SuspendLayout();
            this.groupBoxFontname.SuspendLayout();
            this.groupBoxChineseword.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBoxUpdate
            // 
            this.groupBoxUpdate.Controls.Add(this.radioButtonNo);
            this.groupBoxUpdate.Controls.Add(this.radioButtonYes);
            this.groupBoxUpdate.Controls.Add(this.labelAndroid);
            this.groupBoxUpdate.Dock = System.Windows.Forms.DockStyle.Top;
            this.groupBoxUpdate.Location = new System.Drawing.Point(0, 0);
            this.groupBoxUpdate.Name = "groupBoxUpdate";
            this.groupBoxUpdate.Size = new System.Drawing.Size(420, 59);
            this.groupBoxUpdate.TabIndex = 2;
            this.groupBoxUpdate.TabStop = false;
            // 
            // radioButtonNo
            // 
            this.radioButtonNo.AutoSize = true;
            this.radioButtonNo.Location = new System.Drawing.Point(323, 25);
            this.radioButtonNo.Name = "radioButtonNo";
            this.radioButtonNo.Size = new System.Drawing.Size(35, 16);
            this.radioButtonNo.TabIndex = 2;
            this.radioButtonNo.Text = "No";
            this.radioButtonNo.UseVisualStyleBackColor = true;
            // 
            // radioButtonYes
            // 
            this.radioButtonYes.AutoSize = true;
            this.radioButtonYes.Checked = true;
            this.radioButtonYes.Location = new System.Drawing.Point(212, 27);
            this.radioButtonYes.Name = "radioButtonYes";
            this.radioButtonYes.Size = new System.Drawing.Size(41, 16);
            this.radioButtonYes.TabIndex = 1;
            this.radioButtonYes.TabStop = true;
            this.radioButtonYes.Text = "Yes";
            this.radioButtonYes.UseVisualStyleBackColor = true;
            // 
            // labelAndroid
            // 
            this.labelAndroid.AutoSize = true;
            this.labelAndroid.Location = new System.Drawing.Point(12, 27);
            this.labelAndroid.Name = "labelAndroid";
            this.labelAndroid.Size = new System.Drawing.Size(131, 12);
            this.labelAndroid.TabIndex = 0;
            this.labelAndroid.Text = "NewVersionFoundNotice";
            // 
            // groupBoxSafety
            // 
            this.groupBoxSafety.Controls.Add(this.radioButtonLow);
            this.groupBoxSafety.Controls.Add(this.radioButtonHigh);
            this.groupBoxSafety.Controls.Add(this.labelSafety);
            this.groupBoxSafety.Dock = System.Windows.Forms.DockStyle.Top;
            this.groupBoxSafety.Location = new System.Drawing.Point(0, 59);
            this.groupBoxSafety.Name = "groupBoxSafety";
            this.groupBoxSafety.Size = new System.Drawing.Size(420, 59);
            this.groupBoxSafety.TabIndex = 3;
            this.groupBoxSafety.TabStop = false;
            // 
            // radioButtonLow
            // 
            this.radioButtonLow.AutoSize = true;
            this.radioButtonLow.Checked = true;
            this.radioButtonLow.Location = new System.Drawing.Point(323, 25);
            this.radioButtonLow.Name = "radioButtonLow";
            this.radioButtonLow.Size = new System.Drawing.Size(41, 16);
            this.radioButtonLow.TabIndex = 2;
            this.radioButtonLow.TabStop = true;
            this.radioButtonLow.Text = "Low";
            this.radioButtonLow.UseVisualStyleBackColor = true;
            // 
            // radioButtonHigh
            // 
            this.radioButtonHigh.AutoSize = true;
            this.radioButtonHigh.Location = new System.Drawing.Point(212, 27);
            this.radioButtonHigh.Name = "radioButtonHigh";
            this.radioButtonHigh.Size = new System.Drawing.Size(47, 16);
            this.radioButtonHigh.TabIndex = 1;
            this.radioButtonHigh.Text = "High";
            this.radioButtonHigh.UseVisualStyleBackColor = true;
            // 
            // labelSafety
            // 
            this.labelSafety.AutoSize = true;
            this.labelSafety.Location = new System.Drawing.Point(12, 27);
            this.labelSafety.Name = "labelSafety";
            this.labelSafety.Size = new System.Drawing.Size(107, 12);
            this.labelSafety.TabIndex = 0;
            this.labelSafety.Text = "SafetyLevelConfig";
            // 
            // groupBoxFontname
            // 
            this.groupBoxFontname.Controls.Add(this.textBoxFontname);
            this.groupBoxFontname.Controls.Add(this.labelFontname);
            this.groupBoxFontname.Dock = System.Windows.Forms.DockStyle.Top;
            this.groupBoxFontname.Location = new System.Drawing.Point(0, 118);
            this.groupBoxFontname.Name = "groupBoxFontname";
            this.groupBoxFontname.Size = new System.Drawing.Size(420, 59);
            this.groupBoxFontname.TabIndex = 4;
            this.groupBoxFontname.TabStop = false;
            // 
            // textBoxFontname
            // 
            this.textBoxFontname.Location = new System.Drawing.Point(212, 24);
            this.textBoxFontname.Name = "textBoxFontname";
            this.textBoxFontname.Size = new System.Drawing.Size(100, 21);
            this.textBoxFontname.TabIndex = 1;
            // 
            // labelFontname
            // 
            this.labelFontname.AutoSize = true;
            this.labelFontname.Location = new System.Drawing.Point(12, 27);
            this.labelFontname.Name = "labelFontname";
            this.labelFontname.Size = new System.Drawing.Size(95, 12);
            this.labelFontname.TabIndex = 0;
            this.labelFontname.Text = "DefaultFontname";
            // 
            // groupBoxChineseword
            // 
            this.groupBoxChineseword.Controls.Add(this.textBoxChineseword);
            this.groupBoxChineseword.Controls.Add(this.labelChineseword);
            this.groupBoxChineseword.Dock = System.Windows.Forms.DockStyle.Top;
            this.groupBoxChineseword.Location = new System.Drawing.Point(0, 177);
            this.groupBoxChineseword.Name = "groupBoxChineseword";
            this.groupBoxChineseword.Size = new System.Drawing.Size(420, 59);
            this.groupBoxChineseword.TabIndex = 5;
            this.groupBoxChineseword.TabStop = false;
            // 
            // textBoxChineseword
            // 
            this.textBoxChineseword.Location = new System.Drawing.Point(212, 24);
            this.textBoxChineseword.Name = "textBoxChineseword";
            this.textBoxChineseword.Size = new System.Drawing.Size(100, 21);
            this.textBoxChineseword.TabIndex = 1;
            // 
            // labelChineseword
            // 
            this.labelChineseword.AutoSize = true;
            this.labelChineseword.Location = new System.Drawing.Point(12, 27);
            this.labelChineseword.Name = "labelChineseword";
            this.labelChineseword.Size = new System.Drawing.Size(113, 12);
            this.labelChineseword.TabIndex = 0;
            this.labelChineseword.Text = "DefaultChineseword";
            // 
            // buttonSave
            // 
            this.buttonSave.Location = new System.Drawing.Point(125, 302);
            this.buttonSave.Name = "buttonSave";
            this.buttonSave.Size = new System.Drawing.Size(134, 42);
            this.buttonSave.TabIndex = 6;
            this.buttonSave.Text = "buttonSave";
            this.buttonSave.UseVisualStyleBackColor = true;
            // 
            // FormSystemConfig
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(420, 368);
            this.Controls.Add(this.buttonSave);
            this.Controls.Add(this.groupBoxChineseword);
            this.Controls.Add(this.groupBoxFontname);
            this.Controls.Add(this.groupBoxSafety);
            this.Controls.Add(this.groupBoxUpdate);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormSystemConfig";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "SystemConfig";
            this.groupBoxUpdate.ResumeLayout(false);
            this.groupBoxUpdate.PerformLayout();
            this.groupBoxSafety.ResumeLayout(false);
            this.groupBoxSafety.PerformLayout();
            this.groupBoxFontname.ResumeLayout(false);
            this.groupBoxFontname.PerformLayout();
            this.groupBoxChineseword.ResumeLayout(false);
            this.groupBoxChineseword.PerformLayout();
            this.ResumeLayout(false);

        }
    }
}
