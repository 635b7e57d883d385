/*
 * A WinForms page shows and edits one background zone: its position and size, its background kind
 * (Swf, Local or Flash), its flash effect and its speed. ReceiveObj takes the zone, and
 * UpdateObjParamToControls copies its values into the controls while eventSwitch is off. After
 * that, user edits flow back through the handlers into the zone's BgArgs and Speed, or through
 * MainTools for position and size. InitCtrls must run once after construction, because it creates
 * both editors and attaches every handler. The checked radio decides which of the two Edit buttons
 * or the effect list is enabled.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using LEDCommon;
using LEDEntity;

namespace pellania
{
    /// <summary>
    /// Every handler checks the background field for null, so the page does nothing until
    /// ReceiveObj has been given a Zone_Background.
    /// </summary>
    public class Page_Background : UserControl, IReceiveObj, ILanguage
    {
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
        private System.Windows.Forms.GroupBox groupBox6;
        private System.Windows.Forms.Label label1;
        /// <summary>
        /// Speed list, filled with the texts 1 to 32 by InitCtrls; its index is what the zone
        /// stores.
        /// </summary>
        private System.Windows.Forms.ComboBox comboBoxEx2;
        /// <summary>
        /// Flash effect list, filled by FixedFlashHelper. Its text is turned into FlashPath and
        /// ViewType.
        /// </summary>
        private System.Windows.Forms.ComboBox comboBox1;
        private System.Windows.Forms.RadioButton radioButtonFlash;
        /// <summary>
        /// Opens the gif cell editor and is enabled only while Local is checked.
        /// </summary>
        private System.Windows.Forms.Button button3;
        /// <summary>
        /// Opens the swf editor and is enabled only while Swf is checked.
        /// </summary>
        private System.Windows.Forms.Button button2;
        private System.Windows.Forms.RadioButton radioButtonSwf;
        /// <summary>
        /// Shown as "Local", yet choosing it stores BgType.Gif.
        /// </summary>
        private System.Windows.Forms.RadioButton radioButtonGif;
        private System.Windows.Forms.Label labelTextColor;

        /// <summary>
        /// Never assigned in this class, so Dispose only reaches the base call.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.panelEx1 = new System.Windows.Forms.Panel();
            this.groupBox6 = new System.Windows.Forms.GroupBox();
            this.labelTextColor = new System.Windows.Forms.Label();
            this.comboBoxEx2 = new System.Windows.Forms.ComboBox();
            this.comboBox1 = new System.Windows.Forms.ComboBox();
            this.radioButtonFlash = new System.Windows.Forms.RadioButton();
            this.button3 = new System.Windows.Forms.Button();
            this.button2 = new System.Windows.Forms.Button();
            this.radioButtonSwf = new System.Windows.Forms.RadioButton();
            this.radioButtonGif = new System.Windows.Forms.RadioButton();
            this.label1 = new System.Windows.Forms.Label();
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
            this.panelEx1.Controls.Add(this.groupBox1);
            this.panelEx1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelEx1.Location = new System.Drawing.Point(0, 0);
            this.panelEx1.Name = "panelEx1";
            this.panelEx1.Size = new System.Drawing.Size(1035, 236);
            this.panelEx1.TabIndex = 0;
            // 
            // groupBox6
            // 
            this.groupBox6.Controls.Add(this.labelTextColor);
            this.groupBox6.Controls.Add(this.comboBoxEx2);
            this.groupBox6.Controls.Add(this.comboBox1);
            this.groupBox6.Controls.Add(this.radioButtonFlash);
            this.groupBox6.Controls.Add(this.button3);
            this.groupBox6.Controls.Add(this.button2);
            this.groupBox6.Controls.Add(this.radioButtonSwf);
            this.groupBox6.Controls.Add(this.radioButtonGif);
            this.groupBox6.Controls.Add(this.label1);
            this.groupBox6.Dock = System.Windows.Forms.DockStyle.Left;
            this.groupBox6.Location = new System.Drawing.Point(106, 0);
            this.groupBox6.Name = "groupBox6";
            this.groupBox6.Size = new System.Drawing.Size(581, 236);
            this.groupBox6.TabIndex = 8;
            this.groupBox6.TabStop = false;
            this.groupBox6.Text = "Style";
            // 
            // labelTextColor
            // 
            this.labelTextColor.AutoSize = true;
            this.labelTextColor.ForeColor = System.Drawing.Color.Red;
            this.labelTextColor.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.labelTextColor.Location = new System.Drawing.Point(321, 139);
            this.labelTextColor.Name = "labelTextColor";
            this.labelTextColor.Size = new System.Drawing.Size(119, 12);
            this.labelTextColor.TabIndex = 61;
            this.labelTextColor.Text = "SetTextColorToWhite";
            // 
            // comboBoxEx2
            // 
            this.comboBoxEx2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxEx2.FormattingEnabled = true;
            this.comboBoxEx2.Location = new System.Drawing.Point(149, 181);
            this.comboBoxEx2.Name = "comboBoxEx2";
            this.comboBoxEx2.Size = new System.Drawing.Size(154, 20);
            this.comboBoxEx2.TabIndex = 39;
            // 
            // comboBox1
            // 
            this.comboBox1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox1.FormattingEnabled = true;
            this.comboBox1.Location = new System.Drawing.Point(149, 135);
            this.comboBox1.Name = "comboBox1";
            this.comboBox1.Size = new System.Drawing.Size(154, 20);
            this.comboBox1.TabIndex = 39;
            // 
            // radioButtonFlash
            // 
            this.radioButtonFlash.AutoSize = true;
            this.radioButtonFlash.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.radioButtonFlash.Location = new System.Drawing.Point(18, 135);
            this.radioButtonFlash.Name = "radioButtonFlash";
            this.radioButtonFlash.Size = new System.Drawing.Size(53, 16);
            this.radioButtonFlash.TabIndex = 38;
            this.radioButtonFlash.TabStop = true;
            this.radioButtonFlash.Text = "Flash";
            this.radioButtonFlash.UseVisualStyleBackColor = true;
            // 
            // button3
            // 
            this.button3.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.button3.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.button3.Location = new System.Drawing.Point(149, 84);
            this.button3.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.button3.Name = "button3";
            this.button3.Size = new System.Drawing.Size(154, 25);
            this.button3.TabIndex = 37;
            this.button3.Text = "Edit";
            this.button3.UseVisualStyleBackColor = true;
            // 
            // button2
            // 
            this.button2.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.button2.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.button2.Location = new System.Drawing.Point(149, 33);
            this.button2.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.button2.Name = "button2";
            this.button2.Size = new System.Drawing.Size(154, 25);
            this.button2.TabIndex = 36;
            this.button2.Text = "Edit";
            this.button2.UseVisualStyleBackColor = true;
            // 
            // radioButtonSwf
            // 
            this.radioButtonSwf.AutoSize = true;
            this.radioButtonSwf.Checked = true;
            this.radioButtonSwf.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.radioButtonSwf.Location = new System.Drawing.Point(18, 37);
            this.radioButtonSwf.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.radioButtonSwf.Name = "radioButtonSwf";
            this.radioButtonSwf.Size = new System.Drawing.Size(41, 16);
            this.radioButtonSwf.TabIndex = 34;
            this.radioButtonSwf.TabStop = true;
            this.radioButtonSwf.Text = "Swf";
            this.radioButtonSwf.UseVisualStyleBackColor = true;
            // 
            // radioButtonGif
            // 
            this.radioButtonGif.AutoSize = true;
            this.radioButtonGif.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.radioButtonGif.Location = new System.Drawing.Point(18, 86);
            this.radioButtonGif.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.radioButtonGif.Name = "radioButtonGif";
            this.radioButtonGif.Size = new System.Drawing.Size(53, 16);
            this.radioButtonGif.TabIndex = 35;
            this.radioButtonGif.TabStop = true;
            this.radioButtonGif.Tag = "1";
            this.radioButtonGif.Text = "Local";
            this.radioButtonGif.UseVisualStyleBackColor = true;
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(18, 184);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(71, 16);
            this.label1.TabIndex = 33;
            this.label1.Text = "Speed";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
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
            // Page_Background
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.panelEx1);
            this.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.Name = "Page_Background";
            this.Size = new System.Drawing.Size(1035, 236);
            this.panelEx1.ResumeLayout(false);
            this.groupBox6.ResumeLayout(false);
            this.groupBox6.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownHeight)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownWidth)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownY)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownX)).EndInit();
            this.ResumeLayout(false);
        }
        #endregion

        /// <summary>
        /// While this switch is off, the handlers below skip their work, so copying zone values
        /// into controls does not write them back.
        /// </summary>
        private EventSwitchEx eventSwitch = new EventSwitchEx();

        /// <summary>
        /// The constructor builds the layout only. No handler is attached until InitCtrls runs.
        /// </summary>
        public Page_Background()
        {   
            InitializeComponent();
        }

        /// <summary>
        /// Creates the editors used by the Edit buttons and registers all handlers. It must be
        /// called before those buttons are used.
        /// </summary>
        public void InitCtrls()
        {
            // Both editors are created once here and reused by every Edit click.
            swfBgEdit = new FormSwfBgEdit();
            gifCellEditor = new FormGifCellEditor();

            // The NumericUpDown default maximum is 100. Raising it keeps larger positions and
            // sizes from being clamped.
            numericUpDownX.Maximum = int.MaxValue;
            numericUpDownY.Maximum = int.MaxValue;
            numericUpDownWidth.Maximum = int.MaxValue;
            numericUpDownHeight.Maximum = int.MaxValue;
            // Speeds 1 to 32 sit at indices 0 to 31, and the zone stores the index. For example,
            // Speed 0 shows as "1".
            for (int i = 1; i <= 32; i++)
            {
                comboBoxEx2.Items.Add(i.ToString());
            }
            FixedFlashHelper.InitComboBox(this.comboBox1);
            // A second call to InitCtrls would append another 32 speed items and attach every
            // handler a second time.
            RegisterEvents();
        }
        /// <summary>
        /// change for languange
        /// </summary>
        public void ApplyResource()
        {
            // The control name is logged before the texts are replaced for the current language.
            Logger.Log(string.Format("multilanguage:{0}", Name));
            MultiLanguage.HandleAllControls(this);
            
        }

        private void RegisterEvents()
        {
            // Only SpeedChanged and the four position and size handlers check eventSwitch. The
            // radio, Edit and effect handlers run regardless.
            comboBoxEx2.SelectedIndexChanged += SpeedChanged;
            button2.Click += EditSwfBg;
            button3.Click += EditGifCell;
            radioButtonSwf.Click += BgTypeChange;
            radioButtonGif.Click += BgTypeChange;
            radioButtonFlash.Click += BgTypeChange;
            numericUpDownX.TextChanged +=numericUpDownX_TextChanged;
            numericUpDownY.TextChanged +=numericUpDownY_TextChanged;
            numericUpDownWidth.TextChanged +=numericUpDownWidth_TextChanged;
            numericUpDownHeight.TextChanged +=numericUpDownHeight_TextChanged;
            // FlashFileChanged ignores eventSwitch. When UpdateObjParamToControls sets
            // SelectedItem and the selection changes, this handler rewrites FlashPath and ViewType
            // from the shown name.
            comboBox1.SelectedIndexChanged += FlashFileChanged;
        }

        /// <summary>
        /// An effect of type "fg" previews with Constraint and shows the text-colour hint. Any
        /// other type keeps its aspect ratio.
        /// </summary>
        void FlashFileChanged(object sender, EventArgs e)
        {
            if (background != null)
            {
                background.BgArgs.FlashPath = FixedFlashHelper.GetFlashFilename(comboBox1.Text);
                background.BgArgs.ViewType = FixedFlashHelper.GetFlashType(comboBox1.Text) == "fg" ? PreviewType.Constraint : PreviewType.KeepAspectRatio;
                labelTextColor.Visible = FixedFlashHelper.GetFlashType(comboBox1.Text) == "fg";
            }
        }

        void EditGifCell(object sender, EventArgs e)
        {
            if (background != null)
            {
                // The zone's current colour is passed with the arguments, so the editor works in
                // that colour.
                gifCellEditor.LoadBgEffect(background.BgArgs, background.CurrentColor);
                gifCellEditor.ShowDialog();
                // The cells set in the editor are made into pictures and drawn.
                background.Parse();
                background.Redraw();
            }
        }

        /// <summary>
        /// Wired to Click rather than CheckedChanged, so setting Checked from code does not change
        /// BgType.
        /// </summary>
        void BgTypeChange(object sender, EventArgs e)
        {
            if (background != null)
            {
                // A radio with AutoCheck sets its own Checked before raising Click, so these tests
                // see the newly chosen button.
                if (radioButtonSwf.Checked)
                {
                    background.BgArgs.BgType = BgType.Swf;
                }
                else if (radioButtonFlash.Checked)
                {
                    background.BgArgs.BgType = BgType.Flash;
                    // This reapplies the current effect choice, because FlashFileChanged only
                    // fires when the selection changes.
                    background.BgArgs.FlashPath = FixedFlashHelper.GetFlashFilename(comboBox1.Text);
                    background.BgArgs.ViewType = FixedFlashHelper.GetFlashType(comboBox1.Text) == "fg" ? PreviewType.Constraint : PreviewType.KeepAspectRatio;
                }
                else//radioButtonGif.Checked
                {
                    // Every type other than Swf or Flash lands here, matching how
                    // UpdateObjParamToControls shows such types as Local.
                    background.BgArgs.BgType = BgType.Gif;
                }
                // This updates which editor is reachable. For example, choosing Flash disables
                // both Edit buttons and enables the effect list.
                EnableControls();
            }
        }

        FormSwfBgEdit swfBgEdit = null;
        FormGifCellEditor gifCellEditor = null;
        void EditSwfBg(object sender, EventArgs e)
        {
            if (background != null)
            {
                // The movie is read back and saved whatever way the dialog closes.
                swfBgEdit.LoadMovie(background.RectWithoutBorder.Size, background.Movie);
                swfBgEdit.ShowDialog();
                background.Movie = swfBgEdit.Movie;
                // Saving runs right after the movie is replaced, so the zone and its saved swf
                // background stay in step.
                background.SaveSwfBg();
            }
        }

        /// <summary>
        /// Height handling also takes the current Y, and width the current X. Size changes end in
        /// ClientChange, position changes in UpdateRect.
        /// </summary>
        void numericUpDownHeight_TextChanged(object sender, EventArgs e)
        {
            if (background != null && eventSwitch.Enabled)
            {
                // The parent tree node's Tag must be an LEDProgram, or this cast throws.
                LEDProgram program = (LEDProgram)background.Node.Parent.Tag;
                MainTools.PartitionHeightTextChanged(background.DisplayCtrl, program, numericUpDownHeight, (int)numericUpDownY.Value);

                // ClientChange is called only after MainTools has handled the new height, so it
                // sees the updated value.
                background.ClientChange();
            }
        }

        void numericUpDownWidth_TextChanged(object sender, EventArgs e)
        {
            if (background != null && eventSwitch.Enabled)
            {
                LEDProgram program = (LEDProgram)background.Node.Parent.Tag;
                MainTools.PartitionWidthTextChanged(background.DisplayCtrl, program, numericUpDownWidth, (int)numericUpDownX.Value);

                background.ClientChange();
            }
        }

        void numericUpDownY_TextChanged(object sender, EventArgs e)
        {
            if (background != null && eventSwitch.Enabled)
            {
                LEDProgram program = (LEDProgram)background.Node.Parent.Tag;
                MainTools.PartitionYTextChanged(background.DisplayCtrl, program, numericUpDownY);

                // A position change ends in UpdateRect, not in ClientChange as a size change does.
                background.UpdateRect();
            }
        }

        void numericUpDownX_TextChanged(object sender, EventArgs e)
        {
            if (background != null && eventSwitch.Enabled)
            {
                LEDProgram program = (LEDProgram)background.Node.Parent.Tag;
                MainTools.PartitionXTextChanged(background.DisplayCtrl, program, numericUpDownX);

                background.UpdateRect();
            }
        }



        /// <summary>
        /// Because the as-cast yields null for any other type, passing a different object turns
        /// every handler into a no-op. UpdateObjParamToControls then leaves the controls as they
        /// were.
        /// </summary>
        Zone_Background background = null;
        public void ReceiveObj(object obj)
        {
            background = obj as Zone_Background;
            UpdateObjParamToControls();
        }

        /// <summary>
        /// It has an empty body, so a colour change needs no work on this page.
        /// </summary>
        public void ChangeColor()
        {
        }

        public void UpdateObjParamToControls()
        {
            if (background != null)
            {
                // Radios are set directly here. Only Click handlers are attached, so BgType stays
                // unchanged.
                radioButtonSwf.Checked = (background.BgArgs.BgType == BgType.Swf);
                // For example, any BgType other than Swf or Flash ticks Local, so exactly one of
                // the three radios is set.
                radioButtonGif.Checked = (background.BgArgs.BgType != BgType.Swf &&
                                          background.BgArgs.BgType != BgType.Flash);
                radioButtonFlash.Checked = background.BgArgs.BgType == BgType.Flash;
                if (radioButtonFlash.Checked)
                {
                    // The effect list is synced only for Flash. For the other kinds it keeps
                    // whatever it showed before.
                    this.comboBox1.SelectedItem = FixedFlashHelper.GetFlashDisplayname(background.BgArgs.FlashPath);
                }
                
                // This runs before the switch is disabled. It only sets Enabled, so no handler is
                // raised.
                EnableControls();

                // Handlers are switched off while values are copied in. They are switched back on
                // only if they were on before.
                bool enabled = eventSwitch.TryDisable();

                // Any numeric box text set during these two calls raises TextChanged. The handlers
                // ignore it while the switch is off, so nothing is written back to the zone.
                background.UpdatePosAndSizeToTextBox();
                background.UpdateUIParamToControls();
                // Speed must be -1 or an index below 32, otherwise SelectedIndex throws
                // ArgumentOutOfRangeException.
                comboBoxEx2.SelectedIndex = background.Speed;

                if (enabled)
                {
                    eventSwitch.Enable();
                }
            }
        }

        void EnableControls()
        {
            // The three flags follow the radios one to one, so with a single radio checked exactly
            // one control is enabled.
            button2.Enabled = radioButtonSwf.Checked;
            button3.Enabled = radioButtonGif.Checked;
            comboBox1.Enabled = radioButtonFlash.Checked;
        }

        void SpeedChanged(object sender, EventArgs e)
        {
            if (background != null && eventSwitch.Enabled)
            {
                // The index is stored, not the shown number. For example, picking "5" stores 4,
                // and -1 is stored when nothing is selected.
                background.Speed = comboBoxEx2.SelectedIndex;
            }
        }
        
        /// <summary>
        /// Setting Text raises TextChanged. While the switch is enabled, these values therefore
        /// flow back to the zone through the handlers above.
        /// </summary>
        public void UpdateBackgroundPosAndSizeToTextBox(int x, int y, int width, int height)
        {
            // X and Y are set before width and height. The width and height handlers read
            // numericUpDownX and numericUpDownY, so they already use the new position.
            numericUpDownX.Text = x.ToString();
            numericUpDownY.Text = y.ToString();
            numericUpDownWidth.Text = width.ToString();
            numericUpDownHeight.Text = height.ToString();
        }

        /// <summary>
        /// It has an empty body. Texts are relabelled through ApplyResource instead.
        /// </summary>
        public void ChangeLanguage()
        {
        }

        private void rdoloadGif_CheckedChanged(object sender, EventArgs e)
        {

        }

      


      

    }
}
