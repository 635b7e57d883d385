/*
 * A user control that edits one subtitle zone. It covers the rich text with its font, size,
 * colors, spacing and alignment, the entry effect with its exit, stay and speed, a switch between
 * plain and animated styles, a background flash, a border, and the zone's position and size.
 * InitCtrols fills every list and then wires the handlers. ReceiveObj binds a Zone_SubTitle and
 * copies its values into the controls. From then on each handler writes its control's value back
 * to that object and either calls Parse at once or queues it on PartitionBackgroundWorker. The
 * shared eventSwitchex gate keeps programmatic control updates from reaching those handlers.
 */
using System;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using LEDCommon;
using LEDEffect;
using LEDEntity;
using LEDTools;

namespace pellania
{
    public partial class Page_SubTitle : UserControl, IReceiveObj, ILanguage
    {
        /// <summary>
        /// Captures the SynchronizationContext of the creating thread. richTextBox1_KeyDown later
        /// posts Pasted through it.
        /// </summary>
        public Page_SubTitle()
        {
            InitializeComponent();
            uiSyncContext = SynchronizationContext.Current;
        }

        /// <summary>
        /// These getters hand out the designer's own combo box instances, so other code that fills
        /// or reads them changes what this control shows.
        /// </summary>
        public ComboBox CboFont
        {
            get { return comboBoxExFont; }
        }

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
            get { return bmpComboBoxFullColor; }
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

		/// <summary>
		/// Only the rich text box gets the context menu; the other controls keep their own.
		/// </summary>
		public void BindMenu(ContextMenuStrip menu)
		{
			richTextBox1.ContextMenuStrip = menu;
		}

		/// <summary>
		/// Returns the nine border controls in a fixed order: the enable check box, the single,
		/// double and full color radio buttons, their three bitmap lists, then play type and speed.
		/// A new array is built on each call.
		/// </summary>
		public Control[] GetBorderCtrlsOrgin()
		{
			return new Control[]
			{
				chkBoxXEnabled, 
				checkBoxXSingleColor, 
				checkBoxXDoubleColor, 
				checkBoxXFullColor, 
				bmpComboBoxSingleColor, 
				bmpComboBoxDoubleColor, 
				bmpComboBoxFullColor, 
				comboBoxExBorderPlayType,
                comboBoxExBorderSpeed
			};
		}

        /// <summary>
        /// Gate shared by all handlers; most act only while it is Enabled. Code that sets controls
        /// itself calls TryDisable and re-enables only when that call returned true, so a nested
        /// call made while already disabled leaves re-enabling to the outer one.
        /// </summary>
        EventSwitchEx eventSwitchex = new EventSwitchEx();

        /// <summary>
        /// Re-applies translated texts and reloads the translated lists. Toolbar item texts are set
        /// both before and after HandleAllControls, so whatever that call does to them, they end
        /// with GetUIString's text.
        /// </summary>
        public void ApplyResource()
        {
            Logger.Log(string.Format("multilanguage:{0}", Name));
            foreach (ToolStripItem item in toolStrip1.Items)
            {
                item.Text = MultiLanguage.GetUIString(this, item);
            }
            MultiLanguage.HandleAllControls(this);
            foreach (ToolStripItem item in toolStrip1.Items)
            {
                item.Text = MultiLanguage.GetUIString(this, item);
            }

            InitToolTip();

            colorButtonText.ApplyResource();
            colorButtonTextBg.ApplyResource();
            colorButtonBg.ApplyResource();

            // Reloading lists changes their selections; with the gate off, those changes are not
            // written back into the bound subtitle.
            var b = eventSwitchex.TryDisable();
            // The effect and exit lists depend on the subtitle's supported effects, so they are
            // reloaded only when one is bound. The speed and border lists are reloaded every time.
            if (subTitle != null)
            {
                EffectEventHelper.ReloadAndSetEffectAndClearTypeCboIndex(comboBoxExEffect,
                    subTitle.SupportedEffects, subTitle.Effect.effect,
                    comboBoxExClearType, subTitle.Effect.exitType);
            }

            SpeedHelper.LoadSpeed("EffectSpeed", comboBoxExEffectSpeed);


            ComboBoxItemsHelper.Load("BorderPlayType", comboBoxExBorderPlayType);
            SpeedHelper.LoadSpeed("BorderSpeed", comboBoxExBorderSpeed);

            if (b) eventSwitchex.Enable();
        }

        /// <summary>
        /// An object that is not a Zone_SubTitle, or null, unbinds the control. The controls then
        /// keep whatever values they last showed, and the handlers stop writing anywhere.
        /// </summary>
        public void ReceiveObj(Object obj)
        {            
            subTitle = obj as Zone_SubTitle;

            bool b = eventSwitchex.TryDisable();

            // Runs before the text is loaded, so the color buttons are already set to the
            // subtitle's color mode when its values are shown.
            ChangeColor();

            if (subTitle != null)
            {

                richTextBox1.LoadFile(subTitle.RtfObj.Path);
                EffectEventHelper.ReloadAndSetEffectAndClearTypeCboIndex(comboBoxExEffect, 
                    subTitle.SupportedEffects, subTitle.Effect.effect,
                    comboBoxExClearType, subTitle.Effect.exitType);

                subTitle.UpdatePosAndSizeToTextBox();

                // Speed is stored 1-based and the list is 0-based; for example, speed 3 selects
                // index 2. Speed 0 also maps to index 0, the same as speed 1.
                // comboBoxExEffectSpeed_SelectedIndexChanged writes the reverse, index + 1.
                comboBoxExEffectSpeed.SelectedIndex = subTitle.Effect.speed == 0 ? 0 : subTitle.Effect.speed - 1;
                comboBox4.SelectedItem = subTitle.Effect.stayTime.ToString();

                colorButtonBg.Color = subTitle.BgColor;

                BorderEventHelper.UpdateUI(GetBorderCtrls(), subTitle.BorderEnableFlag,  subTitle.CurrentColor,
                    subTitle.BorderColor,  subTitle.BorderIndex,  subTitle.BorderBmp,
                    subTitle.BorderEffect,subTitle.BorderSpeed);

                // NumericUpDown.Value throws ArgumentOutOfRangeException outside its range. For
                // line space that is the designer's minimum of 1 up to the default maximum of 100;
                // for word space it is -100 to 1000.
                myNumericUpDownLineSpace.Value = subTitle.LineSpace;
                myNumericUpDownWordSpace.Value = subTitle.RtfObj.WordSpace;

                checkBox1.Checked = subTitle.BgEnabled;

                // Both radio buttons are set explicitly, and EnableEffect then enables the lists
                // that belong to the chosen mode.
                radioButton2.Checked = !subTitle.IsAnimation;
                radioButton1.Checked = subTitle.IsAnimation;

                EnableEffect();

                if (subTitle.IsAnimation)
                {
                    // The movie is matched by its translated display name, so the list must have
                    // been filled by InitAnimationEffect in the current language.
                    comboBox5.SelectedItem = SwfTextLanguageHelper.GetEffectDisplayName(subTitle.Movie.MovieData.Name);
                }

                EnableBgControls();
                if (checkBox1.Checked)
                {
                    comboBox1.SelectedItem = FixedFlashHelper.GetFlashDisplayname( subTitle.BgFlashPath);
                    // Clamped to the last item. With the 256 entries from InitBgSpeed, a stored
                    // BgSpeed of 300 selects index 255, which shows "256".
                    comboBox2.SelectedIndex = Math.Min(subTitle.BgSpeed, comboBox2.Items.Count - 1);
                }
            }

            if (b) eventSwitchex.Enable();
        }

        /// <summary>
        /// Setting Text raises the TextChanged handlers wired in RegisterEvents. They move or
        /// resize the zone only while eventSwitchex is enabled, so callers that only want to
        /// display values should disable the gate first.
        /// </summary>
        public void UpdateSubtitlePosAndSizeToTextBox(int x, int y, int width, int height)
        {
            numericUpDownX.Text = x.ToString();
            numericUpDownY.Text = y.ToString();
            numericUpDownWidth.Text = width.ToString();
            numericUpDownHeight.Text = height.ToString();
        }


        /// <summary>
        /// Shows the X field's maximum, which is int.MaxValue once InitSizeAndPos has run.
        /// </summary>
        public void SetMaxValue()
        {
            MessageBox.Show(numericUpDownX.Maximum.ToString());
        }

        /// <summary>
        /// All three buttons follow the subtitle's color type and gray level. The text color button
        /// differs from the two background buttons only in the last argument.
        /// </summary>
        public void ChangeColor()
        {
            if (subTitle != null)
            {
                MainTools.SetColorMode(colorButtonText, subTitle.CurrentColor, subTitle.GrayLevel.HasGrayLevel(), false);
                MainTools.SetColorMode(colorButtonTextBg, subTitle.CurrentColor, subTitle.GrayLevel.HasGrayLevel(), true);
                MainTools.SetColorMode(colorButtonBg, subTitle.CurrentColor, subTitle.GrayLevel.HasGrayLevel(), true);
            }
        }

        /// <summary>
        /// Called once, at the end of InitCtrols. Because += adds another subscription, calling it
        /// again would run every handler twice per event.
        /// </summary>
        void RegisterEvents()
        {
            radioButton2.Click += EffectTypeClick;
            radioButton1.Click += EffectTypeClick;

            comboBox5.SelectedIndexChanged += AnimationEffectChanged;

            comboBox2.SelectedIndexChanged += BgSelectedIndexChanged;
            checkBox1.Click += EnableBgClick;
            comboBox1.SelectedIndexChanged += BgFlashChanged;


            colorButtonTextBg.Changed += TextBgColorChange;
            Font_panel.ClientSizeChanged += ResetToolStripSize;
            numericUpDownX.TextChanged += XTextChanged;

            numericUpDownY.TextChanged += YTextChanged;

            numericUpDownWidth.TextChanged += WidthTextChanged;

            numericUpDownHeight.TextChanged += HeightTextChanged;

            colorButtonBg.Changed += BgColorChanged;

            myNumericUpDownLineSpace.TextChanged += LineSpaceChanged;

            myNumericUpDownWordSpace.TextChanged += WordSpaceChanged;

            toolStripButtonLeft.Click += AlignButtonClick;

            toolStripButtonCenter.Click += AlignButtonClick;

            toolStripButtonRight.Click += AlignButtonClick;

            comboBoxExFont.SelectedIndexChanged += RtfFontChanged;

            comboBox3.SelectedIndexChanged += RtfSizeChanged;

            colorButtonText.Changed += TextColorChanged;

            comboBoxExEffect.SelectedIndexChanged += EffectSelectedIndexChanged;

            comboBoxExEffectSpeed.SelectedIndexChanged += comboBoxExEffectSpeed_SelectedIndexChanged;

            comboBox4.SelectedIndexChanged += StayChanged;

            comboBoxExClearType.SelectedIndexChanged += comboBoxExClearType_SelectedIndexChanged;

            richTextBox1.TextChanged += richTextBox1_TextChanged;

            richTextBox1.SelectionChanged += RtfSelectionChanged;

            richTextBox1.KeyDown += richTextBox1_KeyDown;

            chkBoxXEnabled.CheckedChanged += chkBoxXEnabled_CheckedChanged;

            bmpComboBoxSingleColor.SelectedIndexChanged += BorderBmpChanged;
            bmpComboBoxDoubleColor.SelectedIndexChanged += BorderBmpChanged;
            bmpComboBoxFullColor.SelectedIndexChanged += BorderBmpChanged;

            checkBoxXSingleColor.CheckedChanged += BorderColorChanged;
            checkBoxXDoubleColor.CheckedChanged += BorderColorChanged;
            checkBoxXFullColor.CheckedChanged += BorderColorChanged;

            comboBoxExBorderPlayType.SelectedIndexChanged += BorderPlayTypeOrSpeedChanged;
            comboBoxExBorderSpeed.SelectedIndexChanged += BorderPlayTypeOrSpeedChanged;

            toolStripButtonBold.Click += FontStyleChanged;
            toolStripButtonItalic.Click += FontStyleChanged;
            toolStripButtonUnderline.Click += FontStyleChanged;
            toolStripButtonVFont.Click += RtfVFontClick;
        }

        /// <summary>
        /// Runs from ApplyResource, so the tooltips follow each language change.
        /// </summary>
        private void InitToolTip()
        {
			toolTip1.SetToolTip(comboBoxExFont, Tools.GetMsgFunc("Font"));
			toolTip1.SetToolTip(comboBox3, Tools.GetMsgFunc("Size"));
			toolTip1.SetToolTip(colorButtonText, Tools.GetMsgFunc("TextColor"));
			toolTip1.SetToolTip(colorButtonTextBg, Tools.GetMsgFunc("TextBGColor"));
			toolTip1.SetToolTip(colorButtonBg, Tools.GetMsgFunc("AllTextBGColor"));

			toolTip1.SetToolTip(myNumericUpDownLineSpace, Tools.GetMsgFunc("LineSpace"));
			toolTip1.SetToolTip(myNumericUpDownWordSpace, Tools.GetMsgFunc("WordSpace"));
        }

        /// <summary>
        /// Finds the first movie whose internal name matches the chosen display name, binds it and
        /// forces exit type 1. If nothing matches, the current movie stays bound, but its
        /// parameters are still saved. EffectTypeClick also calls this directly with null
        /// arguments.
        /// </summary>
        void AnimationEffectChanged(object sender, EventArgs e)
        {
            if (eventSwitchex.Enabled)
            {
                foreach (var swfMovie in SwfTextResourceManager.SwfTextMovies)
                {
                    if (swfMovie.MovieData.Name == SwfTextLanguageHelper.GetEffectName(comboBox5.Text))
                    {
                        if (subTitle != null)
                        {
                            subTitle.Movie = swfMovie;
                            var param = subTitle.Effect;
                            param.exitType = 1;
                            subTitle.Effect = param;
                        }

                        break;
                    }
                }

                if (subTitle != null)
                {
                    subTitle.SaveAnimationParam();
                }
            }
        }

        /// <summary>
        /// Not gated by eventSwitchex, because it runs only on a user click. Switching to the plain
        /// style makes the subtitle parse its text again. Switching to animation binds the chosen
        /// movie and sets the stay and exit values. Both paths end with Redraw.
        /// </summary>
        void EffectTypeClick(object sender, EventArgs e)
        {
            EnableEffect();

            if (subTitle != null)
            {
                subTitle.IsAnimation = radioButton1.Checked;
                if (!subTitle.IsAnimation)
                {
                    subTitle.Parse();
                }
                else
                {
                    AnimationEffectChanged(null, null);

                    // Animation mode replaces a word space of 0 with 3. When the gate is enabled,
                    // this also runs WordSpaceChanged, which saves the text and queues a parse.
                    if (myNumericUpDownWordSpace.Value == 0)
                    {
                        myNumericUpDownWordSpace.Value = 3;
                    }

                    var param = subTitle.Effect;
                    
                    // Any sender other than radioButton2, including radioButton1, takes the else
                    // branch: stay time 0, exit type 1, and the stay and exit lists disabled.
                    if ((sender as RadioButton) == radioButton2)
                    {
                        param.stayTime = (byte)comboBox4.SelectedIndex;
                        param.exitType = (byte)comboBoxExClearType.SelectedIndex;
                        comboBox4.Enabled = true;
                        comboBoxExClearType.Enabled = true;
                    }
                    else
                    {
                        param.stayTime = 0;
                        param.exitType = 1;
                        comboBox4.Enabled = false;
                        comboBoxExClearType.Enabled = false;
                    }

                    subTitle.Effect = param;

                }
                subTitle.Redraw();
            }
        }

        /// <summary>
        /// BgSpeed stores the list index, which is one less than the shown text; selecting "1"
        /// stores 0.
        /// </summary>
        void BgSelectedIndexChanged(object sender, EventArgs e)
        {
            if (eventSwitchex.Enabled)
            {
                if (subTitle != null)
                {
                    subTitle.BgSpeed = comboBox2.SelectedIndex;
                }
            }
        }

        void EnableBgControls()
        {
            comboBox1.Enabled = comboBox2.Enabled = checkBox1.Checked;
        }

        /// <summary>
        /// Runs inside InitCtrols before RegisterEvents, so selecting index 0 here does not reach
        /// BgSelectedIndexChanged.
        /// </summary>
        private void InitBgSpeed()
        {
            comboBox2.Items.Clear();
            for (int j = 1; j <= 256; j++)
            {
                comboBox2.Items.Add(j.ToString());
            }
            comboBox2.SelectedIndex = 0;
        }

        /// <summary>
        /// Plain style enables the effect, stay and exit lists. Animated style enables only the
        /// movie list.
        /// </summary>
        void EnableEffect()
        {
            comboBoxExClearType.Enabled = comboBox4.Enabled = comboBoxExEffect.Enabled = radioButton2.Checked;
            comboBox5.Enabled = radioButton1.Checked;
        }
        /// <summary>
        /// With an empty list, nothing is selected and comboBox5 stays blank.
        /// </summary>
        void InitAnimationEffect()
        {
            comboBox5.Items.Clear();

            foreach (string effectDisplayName in SwfTextLanguageHelper.GetEffectDisplayNames())
            {
                comboBox5.Items.Add(effectDisplayName);
            }

            if (comboBox5.Items.Count > 0)
            {
                comboBox5.SelectedIndex = 0;
            }

        }

        void BgFlashChanged(object sender, EventArgs e)
        {
            if (eventSwitchex.Enabled)
            {
                if (subTitle != null)
                {
                    subTitle.BgFlashPath = FixedFlashHelper.GetFlashFilename( comboBox1.Text);
                    // A flash whose type is "fg" is previewed as a foreground; any other type,
                    // including an unknown one, is previewed as a background.
                    subTitle.BgViewType = FixedFlashHelper.GetFlashType(comboBox1.Text) == "fg" ? PreviewType.Foreground : PreviewType.Background;
                }
            }
        }

        /// <summary>
        /// A program may hold only one background. Turning this one on while the parent program
        /// already reports a background shows a message and unchecks the box without changing the
        /// subtitle. Turning it off still refreshes the flash path and view type when a flash is
        /// selected.
        /// </summary>
        void EnableBgClick(object sender, EventArgs e)
        {
            if (subTitle != null)
            {
                LEDProgram pg = subTitle.Node.Parent.Tag as LEDProgram;
                if (checkBox1.Checked && pg != null && pg.BackgroundExist())
                {
                    MessageBox.Show(Form1.GetXmlString("BackgroundExist"));
                    checkBox1.Checked = false;
                }
                else
                {
                    subTitle.BgEnabled = checkBox1.Checked;
                    if (comboBox1.SelectedIndex >= 0)
                    {
                        subTitle.BgFlashPath = FixedFlashHelper.GetFlashFilename(comboBox1.Text);
                        subTitle.BgViewType = FixedFlashHelper.GetFlashType(comboBox1.Text) == "fg" ? PreviewType.Foreground : PreviewType.Background;
                    }
                    EnableBgControls();
                }
            }
        }

        /// <summary>
        /// With nothing selected, the whole text is selected first, so the color applies to every
        /// character and the selection stays on the whole text afterwards. The gate is off
        /// meanwhile, so the SelectionChanged raised by SelectAll does not copy the old colors back
        /// into the buttons.
        /// </summary>
        void TextBgColorChange(object sender, EventArgs e)
        {
            if (eventSwitchex.Enabled)
            {
                bool b = eventSwitchex.TryDisable();
                if (richTextBox1.SelectionLength == 0)
                {
                    richTextBox1.SelectAll();
                }
                richTextBox1.SelectionBackColor = colorButtonTextBg.Color;
                OnRtfAttributeChange();
                if (b) eventSwitchex.Enable();
            }
        }

        void ResetToolStripSize(object sender, EventArgs e)
        {

        }


        /// <summary>
        /// Word space is written to the subtitle before the file is saved, so the queued parse uses
        /// the new value. Without a bound subtitle, OnRtfAttributeChange does nothing.
        /// </summary>
        void WordSpaceChanged(object sender, EventArgs e)
        {
            if (eventSwitchex.Enabled)
            {
                if (subTitle != null)
                {
                    subTitle.RtfObj.WordSpace = (int)myNumericUpDownWordSpace.Value;
                }
                OnRtfAttributeChange();

            }
        }

        /// <summary>
        /// The background color does not live in the RTF file, so only a parse is queued and
        /// nothing is saved.
        /// </summary>
        void BgColorChanged(object sender, EventArgs e)
        {
            if (eventSwitchex.Enabled)
            {
                if (subTitle != null)
                {
                    subTitle.BgColor = colorButtonBg.Color;
                    PartitionBackgroundWorker.AddParseListItem(subTitle);
                }
            }
        }

        void LineSpaceChanged(object sender, EventArgs e)
        {
            if (eventSwitchex.Enabled)
            {
                if (subTitle != null)
                {
                    subTitle.LineSpace = (int)myNumericUpDownLineSpace.Value;
                }
                OnRtfAttributeChange();
            }
        }

        void RtfVFontClick(object sender, EventArgs e)
        {
            if (eventSwitchex.Enabled)
            {

                bool b = eventSwitchex.TryDisable();
                string fontname = comboBoxExFont.Text;
                ToolStripButton bt = sender as ToolStripButton;
                bool vfont = bt != null && bt.Checked;
                if (vfont)
                {
                    if (!fontname.StartsWith("@"))
                    {
                        fontname = "@" + fontname;
                    }
                }
                else
                {
                    fontname = fontname.Replace("@", "");
                }
                bool flag = false;
                for (int index = 0; index < comboBoxExFont.Items.Count; index++)
                {
                    if (comboBoxExFont.Items[index].ToString() == fontname)
                    {
                        flag = true;
                        comboBoxExFont.SelectedIndex = index;
                    }
                }
                if (!flag)
                {
                    fontname = comboBoxExFont.Text;
                    bt.Checked = !bt.Checked;
                    MessageBox.Show(Tools.GetMsgFunc("NotSupport"));
                }
                RtfEventHelper.ChangeVFont(fontname, vfont, richTextBox1);
                OnRtfAttributeChange();
                FontToUI();
                if (b) eventSwitchex.Enable();
            }
        }



        /// <summary>
        /// The style is rebuilt from all three buttons, not only the one clicked. With Bold and
        /// Underline checked it becomes Bold | Underline, and with none checked it becomes Regular.
        /// </summary>
        void FontStyleChanged(object sender, EventArgs e)
        {
            if (eventSwitchex.Enabled)
            {
                FontStyle fs = FontStyle.Regular;
                if (toolStripButtonBold.Checked)
                {
                    fs |= FontStyle.Bold;
                }
                if (toolStripButtonItalic.Checked)
                {
                    fs |= FontStyle.Italic;
                }
                if (toolStripButtonUnderline.Checked)
                {
                    fs |= FontStyle.Underline;
                }

                RtfEventHelper.ChangeFontStyle(fs, richTextBox1);

                // For an "@" font the vertical face is applied again after the style, just as
                // RtfSizeChanged does after a size change.
                if (comboBoxExFont.Text.StartsWith("@"))
                {
                    RtfEventHelper.ChangeVFont(comboBoxExFont.Text, true, richTextBox1);
                }

                OnRtfAttributeChange();
            }
        }

        /// <summary>
        /// Play type and speed only update the stored border values. Color, bitmap and enable
        /// changes also queue a parse.
        /// </summary>
        void BorderPlayTypeOrSpeedChanged(object sender, EventArgs e)
        {
            if (eventSwitchex.Enabled)
            {
                UpdateBorderUIParam();
            }
        }

        /// <summary>
        /// When a radio button is switched, CheckedChanged fires on both the one turned off and the
        /// one turned on, so one click runs this twice. The helper adjusts the controls first, then
        /// the result is read back and stored.
        /// </summary>
        void BorderColorChanged(object sender, EventArgs e)
        {
            if (eventSwitchex.Enabled)
            {
                BorderEventHelper.ColorChanged(GetBorderCtrls());
                UpdateBorderUIParam();
                ReParseBecauseBorder();
            }
        }

        /// <summary>
        /// Reads every border value from the controls in one call through the helper, then copies
        /// them to the bound subtitle. Without a subtitle, the values are read and dropped.
        /// </summary>
        private void UpdateBorderUIParam()
        {
            bool chkEnabled;
            ScreenColorType colorType;
            int borderIndex;
            Bitmap bmp;
            int playType;
            int playSpeed;
            BorderEventHelper.GetUIParam(GetBorderCtrls(), out chkEnabled, out colorType, out borderIndex, out bmp, out playType, out playSpeed);
            if (subTitle != null)
            {
                subTitle.BorderEnableFlag = chkEnabled;
                subTitle.BorderColor = colorType;
                subTitle.BorderIndex = borderIndex;
                subTitle.BorderEffect = playType;
                subTitle.BorderSpeed = playSpeed;

                subTitle.BorderBmp = bmp;
            }
        }

        private void ReParseBecauseBorder()
        {
            if (subTitle != null)
            {
                PartitionBackgroundWorker.AddParseListItem(subTitle);
            }
        }

        void BorderBmpChanged(object sender, EventArgs e)
        {
            if (eventSwitchex.Enabled)
            {
                UpdateBorderUIParam();
                ReParseBecauseBorder();
            }
        }

        /// <summary>
        /// Every keystroke that changes the text saves the RTF file and queues a parse.
        /// </summary>
        void richTextBox1_TextChanged(object sender, EventArgs e)
        {
            if (eventSwitchex.Enabled)
            {
                OnRtfAttributeChange();
            }
        }


        /// <summary>
        /// Selects the effect by its code with exit type 0. The effect handler then runs only if
        /// the gate is enabled.
        /// </summary>
        internal void SetEffectCode(int effectCode)
        {
            if (subTitle != null)
            {
                EffectEventHelper.SetEffectAndClearTypeCboIndex(comboBoxExEffect, effectCode, comboBoxExClearType, 0);
            }
        }


        /// <summary>
        /// BorderControls is filled field by field without new, which C# allows only for a struct.
        /// It holds the same controls as GetBorderCtrlsOrgin, and the "Triple" fields are the full
        /// color controls.
        /// </summary>
        internal BorderControls GetBorderCtrls()
        {
            BorderControls ret;
            ret.chkEnabled = chkBoxXEnabled;

            ret.chkSingleColor = checkBoxXSingleColor;
            ret.chkDoubleColor = checkBoxXDoubleColor;
            ret.chkTripleColor = checkBoxXFullColor;

            ret.cboSingleColor = bmpComboBoxSingleColor;
            ret.cboDoubleColor = bmpComboBoxDoubleColor;
            ret.cboTripleColor = bmpComboBoxFullColor;

            ret.cboPlayType = comboBoxExBorderPlayType;
            ret.cboPlaySpeed = comboBoxExBorderSpeed;
            return ret;
        }


        private void chkBoxXEnabled_CheckedChanged(object sender, EventArgs e)
        {
            if (eventSwitchex.Enabled)
            {

                if (subTitle != null)
                {
                    // The helper needs the bound subtitle's color type and border object, so it is
                    // skipped when nothing is bound. The values are still read and stored
                    // afterwards.
                    BorderEventHelper.EnableChanged(subTitle.CurrentColor, GetBorderCtrls(), subTitle.BorderObj);
                }

                UpdateBorderUIParam();
                ReParseBecauseBorder();
            }
        }


        void comboBoxExClearType_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (eventSwitchex.Enabled)
            {
                if (subTitle != null)
                {
                    var param = subTitle.Effect;
                    // With no selection, SelectedIndex is -1, which the byte cast turns into 255
                    // in the default unchecked context. Parse(false) runs at once here, instead of
                    // being queued.
                    param.exitType = (byte)comboBoxExClearType.SelectedIndex;
                    subTitle.Effect = param;
                    subTitle.Parse(false);
                }
            }
        }

        void StayChanged(object sender, EventArgs e)
        {
            if (eventSwitchex.Enabled)
            {
                if (subTitle != null)
                {
                    var param = subTitle.Effect;
                    try
                    {
                        // Text that is not a number from 0 to 255 gives stay time 0; "5" gives 5,
                        // "300" gives 0. EffectTypeClick and EffectSelectedIndexChanged use
                        // SelectedIndex instead, and the two agree only when each item's text
                        // equals its index.
                        param.stayTime = byte.Parse(comboBox4.Text);
                    }
                    catch
                    {
                        param.stayTime = 0;
                    }
                    subTitle.Effect = param;
                    subTitle.Parse(false);
                }
            }
        }


        void comboBoxExEffectSpeed_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (eventSwitchex.Enabled)
            {
                if (subTitle != null)
                {
                    var param = subTitle.Effect;
                    // Index 0 is stored as speed 1, the reverse of the mapping in ReceiveObj.
                    param.speed = (byte)(comboBoxExEffectSpeed.SelectedIndex + 1);
                    subTitle.Effect = param;
                    subTitle.Parse(false);
                }
            }
        }

        /// <summary>
        /// Marquee effects get 0; every other effect gets the zone's width without its border.
        /// EffectSelectedIndexChanged applies this as the text box's RightMargin.
        /// </summary>
        private int GetRtfBoxInputWidth(Effect effect)
        {
            switch (effect)
            {
                case Effect.Marquee:
                case Effect.InitMarquee:
                    return 0;
                default:
                    return subTitle != null ? subTitle.RectWithoutBorder.Width : 0;
            }
        }

        void EffectSelectedIndexChanged(object sender, EventArgs e)
        {
            if (eventSwitchex.Enabled)
            {
                // The gate stays off while the exit list is adjusted, so the exit handler does not
                // run a separate parse before the new effect is stored.
                bool b = eventSwitchex.TryDisable();
                EffectEventHelper.EffectCboIndexChanged(comboBoxExEffect, comboBoxExClearType);

                if (subTitle != null)
                {
                    var param = subTitle.Effect;
                    param.effect = (byte)EffectEventHelper.GetEffectCboCodeByText(comboBoxExEffect.Text);
                    param.exitType = (byte)comboBoxExClearType.SelectedIndex;
                    // Effect codes of 250 and above force stay time 0 and disable the stay list;
                    // for example, code 252 stores stay 0. Lower codes take the stay list's index.
                    if (param.effect >= 250)
                    {
                        comboBox4.Enabled = false;
                        param.stayTime = 0;
                    }
                    else
                    {
                        comboBox4.Enabled = true;
                        param.stayTime = (byte)comboBox4.SelectedIndex;
                    }
                    subTitle.Effect = param;
                    richTextBox1.RightMargin = GetRtfBoxInputWidth((Effect)param.effect);
                    OnRtfAttributeChange();
                }
                if (b) eventSwitchex.Enable();
            }
        }


        void TextColorChanged(object sender, EventArgs e)
        {
            if (eventSwitchex.Enabled)
            {
                RtfEventHelper.ChangeFontColor(colorButtonText.Color, richTextBox1);

                OnRtfAttributeChange();
            }
        }

        /// <summary>
        /// Text that is not a whole number, such as "10.5", is ignored and nothing changes. Unlike
        /// the other handlers here, it re-enables the gate before saving.
        /// </summary>
        void RtfSizeChanged(object sender, EventArgs e)
        {
            if (eventSwitchex.Enabled)
            {
                int fontsize;
                if (int.TryParse(comboBox3.Text, out fontsize))
                {
                    bool b = eventSwitchex.TryDisable();

                    RtfEventHelper.ChangeFontSize(fontsize, richTextBox1);

                    if (comboBoxExFont.Text.StartsWith("@"))
                    {
                        RtfEventHelper.ChangeVFont(comboBoxExFont.Text, true, richTextBox1);
                    }
                    if (b) eventSwitchex.Enable();
                    OnRtfAttributeChange();
                }
            }
        }

        void RtfFontChanged(object sender, EventArgs e)
        {
            if (eventSwitchex.Enabled)
            {
                bool b = eventSwitchex.TryDisable();
                // "@" fonts go through ChangeVFont so the vertical face is used; other names only
                // change the font name of the selection.
                if (comboBoxExFont.Text.StartsWith("@"))
                {
                    RtfEventHelper.ChangeVFont(comboBoxExFont.Text, true, richTextBox1);
                }
                else
                {
                    RtfEventHelper.ChangeFontName(comboBoxExFont.Text, richTextBox1);
                }

                OnRtfAttributeChange();

                if (b) eventSwitchex.Enable();
            }
        }

        void AlignButtonClick(object sender, EventArgs e)
        {
            if (eventSwitchex.Enabled)
            {

                // The helper receives the clicked button along with all three buttons and the text
                // box.
                AlignHelper.LineMode(sender, toolStripButtonLeft, toolStripButtonCenter, toolStripButtonRight, richTextBox1);
                OnRtfAttributeChange();
            }
        }

        /// <summary>
        /// Fills the lists and sets defaults first, and wires the handlers last, so filling the
        /// lists never reaches a handler. It is meant to run once; a second call would subscribe
        /// every handler again.
        /// </summary>
        public void InitCtrols()
        {
            Tools.InitFontComboBox(comboBoxExFont);

            colorButtonText.Color = Color.Red;
            colorButtonTextBg.Color = Color.Black;
            colorButtonBg.Color = Color.Black;

            InitLineSpace();
            InitCharSpace();

            InitSizeAndPos();

            ComboBoxItemsHelper.Load("BorderPlayType", comboBoxExBorderPlayType);
            // CboBorderPlaySpeed returns comboBoxExBorderSpeed, the same list ApplyResource loads.
            SpeedHelper.LoadSpeed("BorderSpeed", CboBorderPlaySpeed);

            FixedFlashHelper.InitComboBox(comboBox1);

            Tools.InitFontSizeComboBox(comboBox3);

            Tools.InitStayCboBox(comboBox4);

            InitAnimationEffect();

            BorderCboBoxHelper.LoadBorders(PathManager.RBorderDir, bmpComboBoxSingleColor);
            BorderCboBoxHelper.LoadBorders(PathManager.RGBorderDir, bmpComboBoxDoubleColor);
            BorderCboBoxHelper.LoadBorders(PathManager.RGBBorderDir, bmpComboBoxFullColor);

            InitBgSpeed();

            RegisterEvents();
        }

        /// <summary>
        /// Reloads the translated lists with the gate off, so their new selections are not written
        /// to the subtitle.
        /// </summary>
        public void ChangeLanguage()
        {
            bool b = eventSwitchex.TryDisable();

            ChangeLabelLanguage();

            ComboBoxItemsHelper.Load("BorderPlayType", comboBoxExBorderPlayType);
            SpeedHelper.LoadSpeed("BorderSpeed", CboBorderPlaySpeed);

            EffectEventHelper.LoadEffects();
            SpeedHelper.LoadSpeed("EffectSpeed", comboBoxExEffectSpeed);

            if (b) eventSwitchex.Enable();
        }

        public void UpdateObjParamToControls()
        {
            if (subTitle != null)
            {
                subTitle.UpdatePosAndSizeToTextBox();
                subTitle.RtfObj.LoadFile();
                // In an empty box, new typing starts in red, the same color as the designer's
                // ForeColor and the default text color in InitCtrols.
                if (richTextBox1.Text == "")
                {
                    richTextBox1.SelectionColor = Color.Red;
                }
            }
        }

        void ChangeLabelLanguage()
        {

        }

        void InitLineSpace()
        {

        }

        void InitCharSpace()
        {

        }

        void InitSizeAndPos()
        {
            // Only the maximum is raised. The minimum stays at the NumericUpDown default of 0, so
            // negative positions are outside the range.
            numericUpDownX.Maximum = int.MaxValue;
            numericUpDownY.Maximum = int.MaxValue;
            numericUpDownWidth.Maximum = int.MaxValue;
            numericUpDownHeight.Maximum = int.MaxValue;
        }

        private void OnRtfAttributeChange()
        {
            if (subTitle != null)
            {
                // An IOException skips this save and the parse; a later change saves again.
                // Any other exception propagates out of the calling handler.
                while (true)
                {
                    try
                    {
                        richTextBox1.SaveFile(subTitle.RtfObj.Path, RichTextBoxStreamType.RichText);
                        break;
                    }
                    catch (IOException)
                    { return; }
                }

                // The animation parameters are saved and the parse is queued only after the text
                // file has been written successfully.
                subTitle.SaveAnimationParam();

                PartitionBackgroundWorker.AddParseListItem(subTitle);
            }
        }

        private void FontToUI()
        {
            // SelectionFont is null when the selection mixes fonts; the font list then keeps its
            // current entry.
            if (richTextBox1.SelectionFont != null)
            {
                comboBoxExFont.SelectedItem = Tools.GetOrginFontName(richTextBox1.SelectionFont);
            }
        }

        /// <summary>
        /// Copies the formatting of the selection into the toolbar with the gate off, so setting
        /// these controls does not reformat the text. When the selection mixes fonts, nothing is
        /// updated.
        /// </summary>
        void RtfSelectionChanged(object sender, EventArgs e)
        {
            if (eventSwitchex.Enabled)
            {
                if (richTextBox1.SelectionFont != null)
                {
                    bool b = eventSwitchex.TryDisable();

                    FontToUI();


                    try
                    {
                        // The size is shown in invariant form, for example "10.5". An exception
                        // while setting it is ignored, so the other controls are still updated.
                        comboBox3.SelectedItem = richTextBox1.SelectionFont.Size.ToString(CultureInfo.InvariantCulture);
                    }
                    catch
                    { }


                    colorButtonText.Color = richTextBox1.SelectionColor;
                    colorButtonTextBg.Color = richTextBox1.SelectionBackColor;
                    toolStripButtonBold.Checked = ((richTextBox1.SelectionFont.Style & FontStyle.Bold) == FontStyle.Bold);
                    toolStripButtonItalic.Checked = ((richTextBox1.SelectionFont.Style & FontStyle.Italic) == FontStyle.Italic);
                    toolStripButtonUnderline.Checked = ((richTextBox1.SelectionFont.Style & FontStyle.Underline) == FontStyle.Underline);

                    if (b) eventSwitchex.Enable();
                }
            }
        }

        /// <summary>
        /// Moves the zone through its display control and then refreshes its rectangle. Every
        /// exception is swallowed, including the InvalidCastException when the parent node's Tag is
        /// not an LEDProgram, so a failed move leaves the zone as it was.
        /// </summary>
        void XTextChanged(object sender, EventArgs e)
        {
            if (subTitle != null)
            {
                if (eventSwitchex.Enabled)
                {

                    try
                    {
                        LEDProgram p = (LEDProgram)subTitle.Node.Parent.Tag;
                        subTitle.DisplayCtrl.PartitionXTextChanged(p, numericUpDownX);
                        subTitle.UpdateRect();
                    }
                    catch
                    { }
                }
            }
        }

        void YTextChanged(object sender, EventArgs e)
        {
            if (subTitle != null)
            {
                if (eventSwitchex.Enabled)
                {
                    try
                    {
                        LEDProgram p = (LEDProgram)subTitle.Node.Parent.Tag;
                        subTitle.DisplayCtrl.PartitionYTextChanged(p, numericUpDownY);
                        subTitle.UpdateRect();
                    }
                    catch
                    { }
                }
            }
        }

        /// <summary>
        /// Width and height also pass the current X or Y value, and they queue a parse instead of
        /// only refreshing the rectangle, because a size change affects how the text is laid out.
        /// </summary>
        void WidthTextChanged(object sender, EventArgs e)
        {
            if (subTitle != null)
            {
                if (eventSwitchex.Enabled)
                {
                    try
                    {
                        LEDProgram p = (LEDProgram)subTitle.Node.Parent.Tag;
                        subTitle.DisplayCtrl.PartitionWidthTextChanged(p, numericUpDownWidth, (int)numericUpDownX.Value);
                        PartitionBackgroundWorker.AddParseListItem(subTitle);
                    }
                    catch
                    { }
                }
            }
        }

        void HeightTextChanged(object sender, EventArgs e)
        {
            if (subTitle != null)
            {
                if (eventSwitchex.Enabled)
                {
                    try
                    {
                        LEDProgram p = (LEDProgram)subTitle.Node.Parent.Tag;
                        subTitle.DisplayCtrl.PartitionHeightTextChanged(p, numericUpDownHeight, (int)numericUpDownY.Value);
                        PartitionBackgroundWorker.AddParseListItem(subTitle);
                    }
                    catch
                    { }
                }
            }
        }

        void richTextBox1_KeyDown(object sender, KeyEventArgs e)
        {
            Effect effect = (Effect)EffectEventHelper.GetEffectCboCodeByText(comboBoxExEffect.Text);
            // Only Ctrl+V is handled here, not Shift+Insert or the context menu. Start and the
            // length after the selection are recorded before the paste; with 20 characters, start
            // 5 and 3 selected, the rest is 12. Posting runs Pasted later on the UI thread, once
            // this key event has been handled.
            if ((e.KeyCode == Keys.V) && ((ModifierKeys & Keys.Control) == Keys.Control))
            {
                pastStart = this.richTextBox1.SelectionStart;
                pastRest = this.richTextBox1.TextLength - pastStart - this.richTextBox1.SelectionLength;
                uiSyncContext.Post(Pasted, null);

            }
            else if (e.KeyCode == Keys.Return)
            {
                // Return in a marquee switches the effect to code 1. The caret position is saved
                // before the switch and put back after it.
                if (effect == Effect.InitMarquee || effect == Effect.Marquee)
                {
                    int start = richTextBox1.SelectionStart;
                    EffectEventHelper.SetEffectAndClearTypeCboIndex(comboBoxExEffect, 1, comboBoxExClearType, 0);
                    this.richTextBox1.SelectionStart = start;
                }
            }
        }

        /// <summary>
        /// Recolors only the pasted span, which lies between pastStart and the last pastRest
        /// characters of the text.
        /// </summary>
        private void Pasted(object state)
        {
            RtfPasteHelper.ResetPastedTextColor(pastStart, pastRest, richTextBox1);
        }

        /// <summary>
        /// The bound zone; null until ReceiveObj receives a Zone_SubTitle. Every handler checks it
        /// before writing.
        /// </summary>
        Zone_SubTitle subTitle;
        /// <summary>
        /// Selection start at the moment Ctrl+V was pressed, and the length of the text after the
        /// selection then; read later by Pasted.
        /// </summary>
        int pastStart = 0;
        int pastRest = 0;
        /// <summary>
        /// Set once in the constructor and used only to post Pasted.
        /// </summary>
        SynchronizationContext uiSyncContext;
    }
}
