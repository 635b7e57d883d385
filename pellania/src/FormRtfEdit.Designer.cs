namespace pellania
{
    partial class FormRtfEdit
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormRtfEdit));
            this.richTextBox1 = new System.Windows.Forms.RichTextBox();
            this.Font_panel = new System.Windows.Forms.Panel();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.toolStrip2 = new System.Windows.Forms.ToolStrip();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripButtonLeft = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonCenter = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonRight = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonBold = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonItalic = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonUnderline = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonVFont = new System.Windows.Forms.ToolStripButton();
            this.numericUpDownFontSize = new System.Windows.Forms.NumericUpDown();
            this.comboBoxExFont = new System.Windows.Forms.ComboBox();
            this.colorButtonText = new ColorButton();
            this.colorButtonBg = new ColorButton();
            this.colorButtonTextBg = new ColorButton();
            this.myNumericUpDownLineSpace = new System.Windows.Forms.NumericUpDown();
            this.myNumericUpDownWordSpace = new System.Windows.Forms.NumericUpDown();
            this.miniToolStrip = new System.Windows.Forms.ToolStrip();
            this.richview_panel = new System.Windows.Forms.Panel();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.Font_panel.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            this.toolStrip2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownFontSize)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.myNumericUpDownLineSpace)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.myNumericUpDownWordSpace)).BeginInit();
            this.richview_panel.SuspendLayout();
            this.SuspendLayout();
            // 
            // richTextBox1
            // 
            this.richTextBox1.BackColor = System.Drawing.Color.Black;
            this.richTextBox1.DetectUrls = false;
            resources.ApplyResources(this.richTextBox1, "richTextBox1");
            this.richTextBox1.ForeColor = System.Drawing.Color.Red;
            this.richTextBox1.HideSelection = false;
            this.richTextBox1.Name = "richTextBox1";
            // 
            // Font_panel
            // 
            this.Font_panel.Controls.Add(this.tableLayoutPanel1);
            resources.ApplyResources(this.Font_panel, "Font_panel");
            this.Font_panel.Name = "Font_panel";
            // 
            // tableLayoutPanel1
            // 
            resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
            this.tableLayoutPanel1.Controls.Add(this.toolStrip2, 8, 0);
            this.tableLayoutPanel1.Controls.Add(this.numericUpDownFontSize, 1, 0);
            this.tableLayoutPanel1.Controls.Add(this.comboBoxExFont, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.colorButtonText, 2, 0);
            this.tableLayoutPanel1.Controls.Add(this.colorButtonBg, 4, 0);
            this.tableLayoutPanel1.Controls.Add(this.colorButtonTextBg, 3, 0);
            this.tableLayoutPanel1.Controls.Add(this.myNumericUpDownLineSpace, 5, 0);
            this.tableLayoutPanel1.Controls.Add(this.myNumericUpDownWordSpace, 6, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            // 
            // toolStrip2
            // 
            resources.ApplyResources(this.toolStrip2, "toolStrip2");
            this.toolStrip2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(215)))), ((int)(((byte)(228)))), ((int)(((byte)(242)))));
            this.toolStrip2.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.toolStrip2.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripSeparator1,
            this.toolStripButtonLeft,
            this.toolStripButtonCenter,
            this.toolStripButtonRight,
            this.toolStripButtonBold,
            this.toolStripButtonItalic,
            this.toolStripButtonUnderline,
            this.toolStripButtonVFont});
            this.toolStrip2.Name = "toolStrip2";
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            resources.ApplyResources(this.toolStripSeparator1, "toolStripSeparator1");
            // 
            // toolStripButtonLeft
            // 
            this.toolStripButtonLeft.CheckOnClick = true;
            this.toolStripButtonLeft.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButtonLeft.Image = global::pellania.Properties.Resources.alignLeft;
            resources.ApplyResources(this.toolStripButtonLeft, "toolStripButtonLeft");
            this.toolStripButtonLeft.Name = "toolStripButtonLeft";
            // 
            // toolStripButtonCenter
            // 
            this.toolStripButtonCenter.CheckOnClick = true;
            this.toolStripButtonCenter.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButtonCenter.Image = global::pellania.Properties.Resources.alignCenter;
            resources.ApplyResources(this.toolStripButtonCenter, "toolStripButtonCenter");
            this.toolStripButtonCenter.Name = "toolStripButtonCenter";
            // 
            // toolStripButtonRight
            // 
            this.toolStripButtonRight.CheckOnClick = true;
            this.toolStripButtonRight.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButtonRight.Image = global::pellania.Properties.Resources.alignRight;
            resources.ApplyResources(this.toolStripButtonRight, "toolStripButtonRight");
            this.toolStripButtonRight.Name = "toolStripButtonRight";
            // 
            // toolStripButtonBold
            // 
            this.toolStripButtonBold.CheckOnClick = true;
            this.toolStripButtonBold.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButtonBold.Image = global::pellania.Properties.Resources.bold;
            resources.ApplyResources(this.toolStripButtonBold, "toolStripButtonBold");
            this.toolStripButtonBold.Name = "toolStripButtonBold";
            // 
            // toolStripButtonItalic
            // 
            this.toolStripButtonItalic.CheckOnClick = true;
            this.toolStripButtonItalic.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButtonItalic.Image = global::pellania.Properties.Resources.italic;
            resources.ApplyResources(this.toolStripButtonItalic, "toolStripButtonItalic");
            this.toolStripButtonItalic.Name = "toolStripButtonItalic";
            // 
            // toolStripButtonUnderline
            // 
            this.toolStripButtonUnderline.CheckOnClick = true;
            this.toolStripButtonUnderline.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButtonUnderline.Image = global::pellania.Properties.Resources.underline;
            resources.ApplyResources(this.toolStripButtonUnderline, "toolStripButtonUnderline");
            this.toolStripButtonUnderline.Name = "toolStripButtonUnderline";
            // 
            // toolStripButtonVFont
            // 
            this.toolStripButtonVFont.CheckOnClick = true;
            this.toolStripButtonVFont.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButtonVFont.Image = global::pellania.Properties.Resources.rotate16;
            resources.ApplyResources(this.toolStripButtonVFont, "toolStripButtonVFont");
            this.toolStripButtonVFont.Name = "toolStripButtonVFont";
            // 
            // numericUpDownFontSize
            // 
            this.numericUpDownFontSize.Increment = new decimal(new int[] {
            5,
            0,
            0,
            0});
            resources.ApplyResources(this.numericUpDownFontSize, "numericUpDownFontSize");
            this.numericUpDownFontSize.Name = "numericUpDownFontSize";
            // 
            // comboBoxExFont
            // 
            this.comboBoxExFont.FormattingEnabled = true;
            resources.ApplyResources(this.comboBoxExFont, "comboBoxExFont");
            this.comboBoxExFont.Name = "comboBoxExFont";
            // 
            // colorButtonText
            // 
            this.colorButtonText.Automatic = "Automatic";
            this.colorButtonText.Color = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.colorButtonText, "colorButtonText");
            this.colorButtonText.MoreColors = "More Colors...";
            this.colorButtonText.Name = "colorButtonText";
            this.colorButtonText.UseVisualStyleBackColor = true;
            // 
            // colorButtonBg
            // 
            this.colorButtonBg.Automatic = "Automatic";
            this.colorButtonBg.Color = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.colorButtonBg, "colorButtonBg");
            this.colorButtonBg.MoreColors = "More Colors...";
            this.colorButtonBg.Name = "colorButtonBg";
            this.colorButtonBg.UseVisualStyleBackColor = true;
            // 
            // colorButtonTextBg
            // 
            this.colorButtonTextBg.Automatic = "Automatic";
            this.colorButtonTextBg.Color = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.colorButtonTextBg, "colorButtonTextBg");
            this.colorButtonTextBg.MoreColors = "More Colors...";
            this.colorButtonTextBg.Name = "colorButtonTextBg";
            this.colorButtonTextBg.UseVisualStyleBackColor = true;
            // 
            // myNumericUpDownLineSpace
            // 
            this.myNumericUpDownLineSpace.Increment = new decimal(new int[] {
            5,
            0,
            0,
            0});
            resources.ApplyResources(this.myNumericUpDownLineSpace, "myNumericUpDownLineSpace");
            this.myNumericUpDownLineSpace.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.myNumericUpDownLineSpace.Name = "myNumericUpDownLineSpace";
            this.myNumericUpDownLineSpace.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // myNumericUpDownWordSpace
            // 
            this.myNumericUpDownWordSpace.Increment = new decimal(new int[] {
            5,
            0,
            0,
            0});
            resources.ApplyResources(this.myNumericUpDownWordSpace, "myNumericUpDownWordSpace");
            this.myNumericUpDownWordSpace.Maximum = new decimal(new int[] {
            1000,
            0,
            0,
            0});
            this.myNumericUpDownWordSpace.Minimum = new decimal(new int[] {
            100,
            0,
            0,
            -2147483648});
            this.myNumericUpDownWordSpace.Name = "myNumericUpDownWordSpace";
            // 
            // miniToolStrip
            // 
            resources.ApplyResources(this.miniToolStrip, "miniToolStrip");
            this.miniToolStrip.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(215)))), ((int)(((byte)(228)))), ((int)(((byte)(242)))));
            this.miniToolStrip.CanOverflow = false;
            this.miniToolStrip.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.miniToolStrip.Name = "miniToolStrip";
            // 
            // richview_panel
            // 
            this.richview_panel.Controls.Add(this.richTextBox1);
            this.richview_panel.Controls.Add(this.Font_panel);
            resources.ApplyResources(this.richview_panel, "richview_panel");
            this.richview_panel.Name = "richview_panel";
            // 
            // FormRtfEdit
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.richview_panel);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormRtfEdit";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.Font_panel.ResumeLayout(false);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.toolStrip2.ResumeLayout(false);
            this.toolStrip2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownFontSize)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.myNumericUpDownLineSpace)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.myNumericUpDownWordSpace)).EndInit();
            this.richview_panel.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        private System.Windows.Forms.RichTextBox richTextBox1;
        private System.Windows.Forms.Panel Font_panel;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.ToolStrip toolStrip2;
        private System.Windows.Forms.ToolStripButton toolStripButtonLeft;
        private System.Windows.Forms.ToolStripButton toolStripButtonCenter;
        private System.Windows.Forms.ToolStripButton toolStripButtonRight;
        private System.Windows.Forms.ToolStripButton toolStripButtonBold;
        private System.Windows.Forms.ToolStripButton toolStripButtonItalic;
        private System.Windows.Forms.ToolStripButton toolStripButtonUnderline;
        private System.Windows.Forms.ToolStripButton toolStripButtonVFont;
        private System.Windows.Forms.NumericUpDown numericUpDownFontSize;
        private System.Windows.Forms.ToolStrip miniToolStrip;
        private System.Windows.Forms.Panel richview_panel;
        private System.Windows.Forms.ComboBox comboBoxExFont;
        private ColorButton colorButtonText;
        private ColorButton colorButtonTextBg;
        private ColorButton colorButtonBg;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.NumericUpDown myNumericUpDownWordSpace;
        private System.Windows.Forms.NumericUpDown myNumericUpDownLineSpace;
        private System.Windows.Forms.ToolTip toolTip1;
    }
}
