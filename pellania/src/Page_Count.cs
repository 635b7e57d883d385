/*
 * Runs a settings page whose controls mirror one Zone_Count: position and size, border, goal date
 * and time, alignment, font, line mode, and for each of day, hour, minute and second a show flag,
 * a label format, a digit choice and a color. InitControls fills the lists and then attaches the
 * handlers. ReceiveObj then binds a zone and copies its values into the controls while the shared
 * EventSwitchEx is off. While the switch is on, user edits flow back into the zone. Content
 * controls go through UIEventHandler to CountingEventProc, border controls go through
 * UpdateBorderUIParam, and the X, Y, W and H boxes go through MainTools before the zone's
 * rectangle or layout is refreshed. ApplyResource and ChangeLanguage reload item lists under the
 * same switch, so a reload writes nothing back.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;

using LEDCommon;
using LEDEntity;
using LEDTools;

using System.Drawing;

namespace pellania
{
    public class Page_Count : UserControl, IReceiveObj, ILanguage
    {
        /// <summary>
        /// A single switch that every handler on the page checks. TryDisable returns whether this
        /// call turned it off, and ApplyResource, ChangeLanguage and ReceiveObj each call Enable
        /// only when it returned true, so one bulk load can run inside another.
        /// </summary>
        private EventSwitchEx eventSwitchex = new EventSwitchEx();
        /// <summary>
        /// The zone being edited, set only by ReceiveObj. Handlers that touch it check for null
        /// first, directly or through UpdateBorderUIParam, ReParseBecauseBorder or
        /// CountingEventProc.
        /// </summary>
        Zone_Count count;
        /// <summary>
        /// Re-applies translated texts to every control through MultiLanguage, then reloads the
        /// border play-type and speed lists and the four digit lists.
        /// </summary>
        public void ApplyResource()
        {            
            Logger.Log(String.Format("multilanguage:{0}",this.Name));
            MultiLanguage.HandleAllControls(this);
            // Reloading the item lists and resetting the indices fires SelectedIndexChanged, so
            // events are switched off first. They are switched back on only when this call was the
            // one that turned them off, which keeps a caller's outer disable in place.
            bool bExcptEvtSwtEx = eventSwitchex.TryDisable();                      
                       
            ComboBoxItemsHelper.Load("BorderPlayType", comboBoxExBorderPlayType);
            SpeedHelper.LoadSpeed("BorderSpeed", comboBoxExBorderSpeed);
            CountFormatHelper.InitComboBox(comboBoxDayBit);
            CountFormatHelper.InitComboBox(comboBoxHourBit);
            CountFormatHelper.InitComboBox(comboBoxMinuteBit);
            CountFormatHelper.InitComboBox(comboBoxSecondBit);            
            
            // The reload leaves each digit list at its default pick: index 4 for days and 2 for
            // the others. These are the same indices that clear the warning in CountingEventProc.
            // Events are off, so the zone's stored digit choices are not changed here.
            comboBoxDayBit.SelectedIndex = 4;
            comboBoxHourBit.SelectedIndex = 2;
            comboBoxMinuteBit.SelectedIndex = 2;
            comboBoxSecondBit.SelectedIndex = 2;
            if (bExcptEvtSwtEx)
            {
                eventSwitchex.Enable();
            }
        }

        /// <summary>
        /// These accessors expose the three border bitmap lists and the play-type and speed lists.
        /// CboFullColor returns the list paired with the RGB radio button.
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

        /// <summary>
        /// Only builds the controls. Until InitControls runs, the lists are empty and no handlers
        /// are attached, so edits reach no zone.
        /// </summary>
        public Page_Count()
        {
            InitializeComponent();
        }
        /// <summary>
        /// Only the combo box item lists are reloaded here, and events are paused so the reload
        /// does not push values into the zone.
        /// </summary>
        public void ChangeLanguage()
        {
            ChangeLabelLanguage();
            bool bExcptEvtSwtEx = eventSwitchex.TryDisable();
            ChangeFormatCboBoxLanguage();

            ComboBoxItemsHelper.Load("BorderPlayType", comboBoxExBorderPlayType);
            SpeedHelper.LoadSpeed("BorderSpeed", CboBorderPlaySpeed);
            if (bExcptEvtSwtEx)
            {
                eventSwitchex.Enable();
            }
        }
        /// <summary>
        /// Setting Text raises TextChanged, which goes through the X/Y/W/H handlers. Those handlers
        /// act only while events are enabled.
        /// </summary>
        public void UpdateCountPosAndSizeToTextBox(int x, int y, int width, int height)
        {
            // The boxes are set in the order X, Y, width, height. With events on, the width and
            // height handlers therefore check against the X and Y values just written.
            numericUpDownX.Text = x.ToString();
            numericUpDownY.Text = y.ToString();
            numericUpDownWidth.Text = width.ToString();
            numericUpDownHeight.Text = height.ToString();
        }
        public void ReceiveObj(object obj)
        {
            // A non-Zone_Count object leaves count null. Every update path then does nothing.
            count = obj as Zone_Count;
            // Color modes are applied before the values so the color pickers can accept the stored
            // colors. Events stay off during the whole copy so that filling the controls does not
            // write values back into the zone through CountingEventProc.
            bool bExcptEvtSwtEx = eventSwitchex.TryDisable();
            ChangeColor();
            UpdateObjParamToControls();
            if (bExcptEvtSwtEx)
            {
                eventSwitchex.Enable();
            }
        }
        /// <summary>
        /// Puts each of the four unit color pickers into the zone's CurrentColor mode. With no zone
        /// bound, the pickers keep whatever mode they had.
        /// </summary>
        public void ChangeColor()
        {
            if (count != null)
            {
                colorPickerButtonDay.SetMode(count.CurrentColor, true);
                colorPickerButtonHour.SetMode(count.CurrentColor, true);
                colorPickerButtonMinute.SetMode(count.CurrentColor, true);
                colorPickerButtonSecond.SetMode(count.CurrentColor, true);                
            }
        }
        /// <summary>
        /// Copies every zone field into its control. It has no event switch of its own. A caller
        /// other than ReceiveObj must turn events off first, or each assignment below fires a
        /// handler that writes the half-filled controls back into the zone.
        /// </summary>
        public void UpdateObjParamToControls()
        {
            if (null != count)
            {
                count.UpdatePosAndSizeToTextBox();
                // BorderEventHelper receives all border controls in one BorderControls value
                // together with the zone's stored border settings, and sets those controls from
                // them.
                BorderEventHelper.UpdateUI(GetBorderCtrls(), count.BorderEnableFlag, count.CurrentColor,
                    count.BorderColor, count.BorderIndex, count.BorderBmp, count.BorderEffect, count.BorderSpeed);
                colorPickerButtonDay.SelectedColor = count.DayColor;
                colorPickerButtonHour.SelectedColor = count.HourColor;
                colorPickerButtonMinute.SelectedColor = count.MinuteColor;
                colorPickerButtonSecond.SelectedColor = count.SecondColor;
                // The date picker uses the yyyy-MM-dd format and the time picker the Time format,
                // so each one shows only its own half of the same GoalDateTime.
                dateTimePickerDate.Value = count.GoalDateTime;
                dateTimePickerTime.Value = count.GoalDateTime;
                checkBoxXShowDay.Checked = count.ShowDay;
                checkBoxXShowHour.Checked = count.ShowHour;
                checkBoxXShowMinute.Checked = count.ShowMinute;
                checkBoxXShowSecond.Checked = count.ShowSecond;
                textBoxXContent.Text = count.Text;

                // The four label formats travel as plain text in both directions. The designer
                // defaults Day, Hour, Minute and Second show only until a zone is bound.
                textBoxDayFormat.Text = count.DayFormat;
                textBoxHourFormat.Text = count.HourFormat;
                textBoxMinuteFormat.Text = count.MinuteFormat;
                textBoxSecondFormat.Text = count.SecondFormat;

                // The modulo keeps a stored digit index inside the list that was loaded; with 5
                // items a stored 7 selects 2. If the list were empty this would divide by zero, so
                // InitComboBox must have run first.
                comboBoxDayBit.SelectedIndex = count.DayBit % comboBoxDayBit.Items.Count;
                comboBoxHourBit.SelectedIndex = count.HourBit % comboBoxHourBit.Items.Count;
                comboBoxMinuteBit.SelectedIndex = count.MinuteBit % comboBoxMinuteBit.Items.Count;
                comboBoxSecondBit.SelectedIndex = count.SecondBit % comboBoxSecondBit.Items.Count;
                // The box under the line modes shows the digit warning the zone's digits give, as
                // CountingEventProc does while they are edited.
                textBoxWarning.Text = (count.DayBit != 4 || count.HourBit != 2 || count.MinuteBit != 2 || count.SecondBit != 2) ? Tools.GetMsgFunc("CountBitWarning") : null;
                
                radioButtonLeft.Checked = (count.CountAlignMode == AlignMode.Left);
                radioButtonRight.Checked = (count.CountAlignMode == AlignMode.Right);
                // Center is the fallback, so any alignment value other than Left or Right shows as
                // Center. Because a stored Center would otherwise never be checked here, it is
                // derived instead of being compared.
                radioButtonCenter.Checked = !(radioButtonLeft.Checked || radioButtonRight.Checked);
                // The font list is a DropDownList, so setting Text selects the entry whose text
                // equals the zone font's name. Nothing can be typed into it.
                comboBoxExFont.Text = count.Ft.Name;
                // Value is set so the number stays in range, and Text is set as well so the
                // displayed string matches. Value must stay within 8 to 200, or NumericUpDown
                // throws.
                numericUpDownFontsize.Value = (decimal)count.Ft.Size;
                numericUpDownFontsize.Text = count.Ft.Size.ToString();
                // These are radio buttons, so checking one clears the other, and only the checked
                // one needs to be set.
                if (count.LineMode == LineMode.Single)
                    checkBoxXSingleLine.Checked = true;
                else
                    checkBoxXDoubleLine.Checked = true;
            }
        }
        
        #region InitControls, RegisterEvents
        public void InitControls()
        {
            // The position and size boxes are opened up to int.MaxValue so large panel coordinates
            // are not clipped by the default maximum of 100.
            numericUpDownX.Maximum = int.MaxValue;
            numericUpDownY.Maximum = int.MaxValue;
            numericUpDownWidth.Maximum = int.MaxValue;
            numericUpDownHeight.Maximum = int.MaxValue;

            // The digit lists are filled here and again in ApplyResource. Both places select the
            // same default indices afterwards.
            CountFormatHelper.InitComboBox(comboBoxDayBit);
            CountFormatHelper.InitComboBox(comboBoxHourBit);
            CountFormatHelper.InitComboBox(comboBoxMinuteBit);
            CountFormatHelper.InitComboBox(comboBoxSecondBit);

            comboBoxDayBit.SelectedIndex = 4;
            comboBoxHourBit.SelectedIndex = 2;
            comboBoxMinuteBit.SelectedIndex = 2;
            comboBoxSecondBit.SelectedIndex = 2;
            
            // The font list must be filled before a zone is bound, so that the font name set in
            // UpdateObjParamToControls has an entry to match.
            Tools.InitFontComboBox(comboBoxExFont);
            ComboBoxItemsHelper.Load("BorderPlayType", comboBoxExBorderPlayType);
            SpeedHelper.LoadSpeed("BorderSpeed", CboBorderPlaySpeed);

            // One bitmap list is loaded for each border color mode, each from its own directory,
            // matching the R, RG and RGB radio buttons.
            BorderCboBoxHelper.LoadBorders(PathManager.RBorderDir, bmpComboBoxSingleColor);
            BorderCboBoxHelper.LoadBorders(PathManager.RGBorderDir, bmpComboBoxDoubleColor);
            BorderCboBoxHelper.LoadBorders(PathManager.RGBBorderDir, bmpComboBoxTripleColor);
            // Handlers are attached last, so the default selections above do not fire any of them.
            // This method must therefore be called only once, or every handler would run twice.
            RegisterEvents();
        }
        /// <summary>
        /// Wires three groups of handlers. The X, Y, W and H boxes get their own partition
        /// handlers. The border controls get the border handlers, where all three bitmap lists
        /// share BorderBmpChanged and all three color radios share BorderColorChanged, since each
        /// handler rereads the whole border state. Every content control goes to UIEventHandler.
        /// </summary>
        private void RegisterEvents()
        {
            numericUpDownX.TextChanged += new EventHandler(XTextChanged);
            numericUpDownY.TextChanged += new EventHandler(YTextChanged);
            numericUpDownWidth.TextChanged += new EventHandler(WidthTextChanged);
            numericUpDownHeight.TextChanged += new EventHandler(HeightTextChanged);
            chkBoxXEnabled.CheckedChanged += new EventHandler(chkBoxXEnabled_CheckedChanged);
            bmpComboBoxSingleColor.SelectedIndexChanged += new EventHandler(BorderBmpChanged);
            bmpComboBoxDoubleColor.SelectedIndexChanged += new EventHandler(BorderBmpChanged);
            bmpComboBoxTripleColor.SelectedIndexChanged += new EventHandler(BorderBmpChanged);
            checkBoxXSingleColor.CheckedChanged += new EventHandler(BorderColorChanged);
            checkBoxXDoubleColor.CheckedChanged += new EventHandler(BorderColorChanged);
            checkBoxXTripleColor.CheckedChanged += new EventHandler(BorderColorChanged);
            comboBoxExBorderPlayType.SelectedIndexChanged += new EventHandler(BorderPlayTypeOrSpeedChanged);
            comboBoxExBorderSpeed.SelectedIndexChanged += new EventHandler(BorderPlayTypeOrSpeedChanged);
            
            // Moving from one alignment or line-mode radio button to another raises CheckedChanged
            // on both buttons, so CountingEventProc runs twice for one click. The second run sees
            // the final state.
            radioButtonLeft.CheckedChanged += new EventHandler(UIEventHandler);
            radioButtonCenter.CheckedChanged += new EventHandler(UIEventHandler);
            radioButtonRight.CheckedChanged += new EventHandler(UIEventHandler);
            checkBoxXSingleLine.CheckedChanged += new EventHandler(UIEventHandler);
            checkBoxXDoubleLine.CheckedChanged += new EventHandler(UIEventHandler);
            dateTimePickerDate.ValueChanged += new EventHandler(UIEventHandler);
            dateTimePickerTime.ValueChanged += new EventHandler(UIEventHandler);
            textBoxXContent.TextChanged += new EventHandler(UIEventHandler);
            textBoxDayFormat.TextChanged += new EventHandler(UIEventHandler);
            textBoxHourFormat.TextChanged += new EventHandler(UIEventHandler);
            textBoxMinuteFormat.TextChanged += new EventHandler(UIEventHandler);
            textBoxSecondFormat.TextChanged += new EventHandler(UIEventHandler);

            comboBoxDayBit.SelectedIndexChanged += new EventHandler(UIEventHandler);
            comboBoxHourBit.SelectedIndexChanged += new EventHandler(UIEventHandler);
            comboBoxMinuteBit.SelectedIndexChanged += new EventHandler(UIEventHandler);
            comboBoxSecondBit.SelectedIndexChanged += new EventHandler(UIEventHandler);

            comboBoxExFont.SelectedIndexChanged += new EventHandler(UIEventHandler);
            // The font size is watched through TextChanged, so typing in the box triggers an
            // update, not only the spin arrows.
            numericUpDownFontsize.TextChanged += new EventHandler(UIEventHandler);
            checkBoxXShowDay.CheckedChanged += new EventHandler(UIEventHandler);
            checkBoxXShowHour.CheckedChanged += new EventHandler(UIEventHandler);
            checkBoxXShowMinute.CheckedChanged += new EventHandler(UIEventHandler);
            checkBoxXShowSecond.CheckedChanged += new EventHandler(UIEventHandler);
            colorPickerButtonDay.SelectedIndexChanged += new EventHandler(UIEventHandler);
            colorPickerButtonHour.SelectedIndexChanged += new EventHandler(UIEventHandler);
            colorPickerButtonMinute.SelectedIndexChanged += new EventHandler(UIEventHandler);
            colorPickerButtonSecond.SelectedIndexChanged += new EventHandler(UIEventHandler);
        }
        /// <summary>
        /// The sender is ignored. Any content change rewrites all content fields of the zone at
        /// once.
        /// </summary>
        private void UIEventHandler(object sender, EventArgs e)
        {
            // Every content control goes through this guard, so no values are written back while a
            // bulk load has events switched off.
            if(eventSwitchex.Enabled)
            {
                CountingEventProc();
            }
        }
        /// <summary>
        /// When the border is switched on or off, BorderEventHelper first adjusts the other border
        /// controls using the zone's color mode and border object. The resulting control state is
        /// then stored and ClientChange is called.
        /// </summary>
        private void chkBoxXEnabled_CheckedChanged(object sender, EventArgs e)
        {
            if (null != count && eventSwitchex.Enabled)
            {
                // This reads count, so it acts only once ReceiveObj has been given a Zone_Count.
                BorderEventHelper.EnableChanged(count.CurrentColor, GetBorderCtrls(), count.BorderObj);
                UpdateBorderUIParam();
                ReParseBecauseBorder();
            }
        }
        /// <summary>
        /// The sender is not used. UpdateBorderUIParam rereads every border control, whichever of
        /// the three lists changed.
        /// </summary>
        private void BorderBmpChanged(object sender, EventArgs e)
        {
            if (eventSwitchex.Enabled)
            {
                UpdateBorderUIParam();
                ReParseBecauseBorder();
            }
        }
        /// <summary>
        /// ColorChanged runs before the values are read, so any control changes it makes for the
        /// new color mode are included in what gets stored.
        /// </summary>
        private void BorderColorChanged(object sender, EventArgs e)
        {
            if(eventSwitchex.Enabled)
            {   
                BorderEventHelper.ColorChanged(GetBorderCtrls());
                UpdateBorderUIParam();
                ReParseBecauseBorder();
            }
        }
        /// <summary>
        /// Play type and speed only update the stored border values. Unlike bitmap, color or enable
        /// changes, they do not call ClientChange.
        /// </summary>
        private void BorderPlayTypeOrSpeedChanged(object sender, EventArgs e)
        {
            if (eventSwitchex.Enabled)
            {
                UpdateBorderUIParam();
            }
        }
        /// <summary>
        /// Copies the border settings shown in the controls into the zone without redrawing it.
        /// Callers that need a redraw must also call ReParseBecauseBorder.
        /// </summary>
        private void UpdateBorderUIParam()
        {
            // Out parameters need no initial values. GetUIParam has to assign all six before it
            // returns.
            bool flag;
            ScreenColorType color;
            int index;
            Bitmap bmp;        
            int effect, speed;
            // The border values are read from the controls even when count is null. They are
            // applied only if a zone is present.
            BorderEventHelper.GetUIParam(GetBorderCtrls(), out flag, out color,
                out index, out bmp, out effect, out speed);
            if (null != count)
            {
                count.BorderEnableFlag = flag;
                count.BorderColor = color;
                count.BorderIndex = index;
                count.BorderEffect = effect;
                count.BorderSpeed = speed;
                count.BorderBmp = bmp;
            }
        }
        /// <summary>
        /// Border edits and width or height edits end here in ClientChange. Content edits call
        /// Redraw instead, and X or Y edits call UpdateRect.
        /// </summary>
        private void ReParseBecauseBorder()
        {
            if (null != count)
            {
                count.ClientChange();
            }
        }

        /// <summary>
        /// BorderControls is a struct, so a fresh copy is built on every call and each field has to
        /// be assigned before it is returned.
        /// </summary>
        private BorderControls GetBorderCtrls()
        {
            BorderControls ctrls;
            ctrls.chkEnabled = chkBoxXEnabled;
            ctrls.chkSingleColor = checkBoxXSingleColor;
            ctrls.chkDoubleColor = checkBoxXDoubleColor;
            ctrls.chkTripleColor = checkBoxXTripleColor;
            ctrls.cboSingleColor = bmpComboBoxSingleColor;
            ctrls.cboDoubleColor = bmpComboBoxDoubleColor;
            ctrls.cboTripleColor = bmpComboBoxTripleColor;
            ctrls.cboPlayType = comboBoxExBorderPlayType;
            ctrls.cboPlaySpeed = comboBoxExBorderSpeed;
            return ctrls;
        }
        #endregion
        #region ReceiveControlEvent
        
        /// <summary>
        /// The X box, the display controller and the owning program are handed to MainTools, and
        /// then UpdateRect is called. The Y handler follows the same two steps.
        /// </summary>
        private void XTextChanged(object sender, EventArgs e)
        {
            if (null != count && eventSwitchex.Enabled)
            {
                // The owning program is read from the tree parent of the zone's node, so the zone
                // must already sit under a program node whose Tag is an LEDProgram.
                LEDProgram program = (LEDProgram)count.Node.Parent.Tag;
                MainTools.PartitionXTextChanged(count.DisplayCtrl,program, numericUpDownX);
                // Moving the zone only updates its rectangle, while a size change below calls
                // ClientChange, presumably because the content has to be laid out again.
                count.UpdateRect();
            }
        }
        private void YTextChanged(object sender, EventArgs e)
        {
            if (null != count && eventSwitchex.Enabled)
            {
                LEDProgram program = (LEDProgram)count.Node.Parent.Tag;
                MainTools.PartitionYTextChanged(count.DisplayCtrl,program, numericUpDownY);
                count.UpdateRect();
            }
        }

        private void WidthTextChanged(object sender, EventArgs e)
        {
            if (null != count && eventSwitchex.Enabled)
            {
                LEDProgram program = (LEDProgram)count.Node.Parent.Tag;
                // Width is checked together with the current X, and height with the current Y, so
                // the position boxes must hold their values before the size boxes are handled.
                MainTools.PartitionWidthTextChanged(count.DisplayCtrl,program, numericUpDownWidth, (int)numericUpDownX.Value);
                count.ClientChange();
            }
        }

        /// <summary>
        /// Mirrors WidthTextChanged: height is passed to MainTools with the current Y, whole-number
        /// part only, and then ClientChange is called.
        /// </summary>
        private void HeightTextChanged(object sender, EventArgs e)
        {
            if (null != count && eventSwitchex.Enabled)
            {
                LEDProgram program = (LEDProgram)count.Node.Parent.Tag;
                MainTools.PartitionHeightTextChanged(count.DisplayCtrl,program, numericUpDownHeight, (int)numericUpDownY.Value);
                count.ClientChange();
            }
        }
        #endregion

        private void ChangeLabelLanguage()
        {
        }

        /// <summary>
        /// Copies every content control into the zone in one pass, whichever control raised the
        /// event, and calls Redraw once at the end.
        /// </summary>
        private void CountingEventProc()
        {
            if (null != count)
            {
                count.Text = textBoxXContent.Text;
                // The text color is always set to red here, whatever is chosen in the picker.
                count.TextColor = Color.Red;
                count.DayColor = colorPickerButtonDay.SelectedColor;
                count.HourColor = colorPickerButtonHour.SelectedColor;
                count.MinuteColor = colorPickerButtonMinute.SelectedColor;
                count.SecondColor = colorPickerButtonSecond.SelectedColor;

                count.ShowDay = checkBoxXShowDay.Checked;
                count.ShowHour = checkBoxXShowHour.Checked;
                count.ShowMinute = checkBoxXShowMinute.Checked;
                count.ShowSecond = checkBoxXShowSecond.Checked;

                count.DayFormat = textBoxDayFormat.Text;
                count.HourFormat = textBoxHourFormat.Text;
                count.MinuteFormat = textBoxMinuteFormat.Text;
                count.SecondFormat = textBoxSecondFormat.Text;
                // The digit choice is stored as the list index itself, so its meaning depends on
                // the item order that CountFormatHelper.InitComboBox gives the list.
                // UpdateObjParamToControls reads it back with a modulo.
                count.DayBit = comboBoxDayBit.SelectedIndex;
                count.HourBit = comboBoxHourBit.SelectedIndex;
                count.MinuteBit = comboBoxMinuteBit.SelectedIndex;
                count.SecondBit = comboBoxSecondBit.SelectedIndex;
                
                // Index 4 for days and 2 for hours, minutes and seconds are the same defaults that
                // ApplyResource and InitControls select, so any other digit choice shows the
                // CountBitWarning text, and going back to those exact indices clears it. Keep
                // these numbers in step with the defaults in those two methods.
                if (count.DayBit != 4 || count.HourBit != 2 || count.MinuteBit != 2 || count.SecondBit != 2)
                {
                    textBoxWarning.Text = Tools.GetMsgFunc("CountBitWarning");
                }
                else
                {
                    textBoxWarning.Text = null;
                }

                // Each line keeps the previous mode unless its own radio button is checked, so the
                // last checked button wins. If none is checked, the stored mode stays as it was.
                count.CountAlignMode = (radioButtonLeft.Checked ? AlignMode.Left : count.CountAlignMode);
                count.CountAlignMode = (radioButtonCenter.Checked ? AlignMode.Center : count.CountAlignMode);
                count.CountAlignMode = (radioButtonRight.Checked ? AlignMode.Right : count.CountAlignMode);
                // The font size is cut to a whole number before the font is built, so 12.5 becomes
                // 12. The size box limits it to the range 8 to 200.
                count.Ft = new Font(comboBoxExFont.Text, (float)(int)numericUpDownFontsize.TypedValue());

                // Only the single-line radio button is read. If it is unchecked, the mode becomes
                // Double.
                if (checkBoxXSingleLine.Checked)
                    count.LineMode = LineMode.Single;
                else
                    count.LineMode = LineMode.Double;

                // The goal is built from two pickers: the calendar date from one and the time of
                // day from the other. For example, a date of 3 May with any clock part plus a time
                // of 14:30:00 gives 3 May 14:30:00. UpdateObjParamToControls writes the same full
                // value into both pickers.
                DateTime date = dateTimePickerDate.Value.Date + dateTimePickerTime.Value.TimeOfDay;
                count.GoalDateTime = date;

                count.Redraw();
            }

        }
 
        private void ChangeFormatCboBoxLanguage()
        {
        }

        /// <summary>
        /// Items of this type show their text field in a combo box. The format field is carried
        /// along without being displayed.
        /// </summary>
        public struct S_FormatCboItem
        {
            /// <summary>
            /// A combo box displays an item's ToString result, so returning text is what puts that
            /// field on screen.
            /// </summary>
            public override string ToString()
            {
                return text;
            }
            public string text;
            public string format;
        }

        #region Component Designer generated code

        /// <summary>
        /// Container handed to the four ColorComboBox pickers when they are constructed. Dispose
        /// disposes the container along with them.
        /// </summary>
        private IContainer components = null;

        /// <summary>
        /// With disposing true, the container is disposed before base.Dispose releases the child
        /// controls. When disposing is false, the container is left alone.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the control tree: five group boxes docked left inside a panel that fills the
        /// page, from left to right Location, Mode, GoalTime, Settings and Border. SuspendLayout
        /// and BeginInit hold back layout and NumericUpDown initialization while properties are
        /// set, and each needs its matching ResumeLayout or EndInit at the end. The designer checks
        /// the R, Center and SingleLine radios and sets font size 8 as the starting state shown
        /// before a zone is bound.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.panelEx1 = new System.Windows.Forms.Panel();
            this.groupPanel4 = new System.Windows.Forms.GroupBox();
            this.bmpComboBoxTripleColor = new LEDEntity.BmpComboBox();
            this.bmpComboBoxDoubleColor = new LEDEntity.BmpComboBox();
            this.bmpComboBoxSingleColor = new LEDEntity.BmpComboBox();
            this.labelX12 = new System.Windows.Forms.Label();
            this.checkBoxXTripleColor = new System.Windows.Forms.RadioButton();
            this.labelX11 = new System.Windows.Forms.Label();
            this.checkBoxXDoubleColor = new System.Windows.Forms.RadioButton();
            this.checkBoxXSingleColor = new System.Windows.Forms.RadioButton();
            this.comboBoxExBorderSpeed = new System.Windows.Forms.ComboBox();
            this.comboBoxExBorderPlayType = new System.Windows.Forms.ComboBox();
            this.chkBoxXEnabled = new System.Windows.Forms.CheckBox();
            this.groupBox6 = new System.Windows.Forms.GroupBox();
            this.comboBoxSecondBit = new System.Windows.Forms.ComboBox();
            this.textBoxSecondFormat = new System.Windows.Forms.TextBox();
            this.comboBoxMinuteBit = new System.Windows.Forms.ComboBox();
            this.textBoxMinuteFormat = new System.Windows.Forms.TextBox();
            this.comboBoxHourBit = new System.Windows.Forms.ComboBox();
            this.textBoxHourFormat = new System.Windows.Forms.TextBox();
            this.comboBoxDayBit = new System.Windows.Forms.ComboBox();
            this.textBoxDayFormat = new System.Windows.Forms.TextBox();
            this.colorPickerButtonSecond = new ColorComboBox(this.components);
            this.colorPickerButtonMinute = new ColorComboBox(this.components);
            this.colorPickerButtonHour = new ColorComboBox(this.components);
            this.colorPickerButtonDay = new ColorComboBox(this.components);
            this.textBoxXContent = new System.Windows.Forms.TextBox();
            this.labelX8 = new System.Windows.Forms.Label();
            this.labelX5 = new System.Windows.Forms.Label();
            this.numericUpDownFontsize = new System.Windows.Forms.NumericUpDown();
            this.comboBoxExFont = new System.Windows.Forms.ComboBox();
            this.checkBoxXShowSecond = new System.Windows.Forms.CheckBox();
            this.checkBoxXShowMinute = new System.Windows.Forms.CheckBox();
            this.checkBoxXShowHour = new System.Windows.Forms.CheckBox();
            this.checkBoxXShowDay = new System.Windows.Forms.CheckBox();
            this.groupBox4 = new System.Windows.Forms.GroupBox();
            this.radioButtonRight = new System.Windows.Forms.RadioButton();
            this.radioButtonCenter = new System.Windows.Forms.RadioButton();
            this.radioButtonLeft = new System.Windows.Forms.RadioButton();
            this.dateTimePickerTime = new System.Windows.Forms.DateTimePicker();
            this.dateTimePickerDate = new System.Windows.Forms.DateTimePicker();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.checkBoxXDoubleLine = new System.Windows.Forms.RadioButton();
            this.checkBoxXSingleLine = new System.Windows.Forms.RadioButton();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.numericUpDownHeight = new System.Windows.Forms.NumericUpDown();
            this.labelX4 = new System.Windows.Forms.Label();
            this.numericUpDownWidth = new System.Windows.Forms.NumericUpDown();
            this.labelX3 = new System.Windows.Forms.Label();
            this.numericUpDownY = new System.Windows.Forms.NumericUpDown();
            this.labelX2 = new System.Windows.Forms.Label();
            this.numericUpDownX = new System.Windows.Forms.NumericUpDown();
            this.labelX1 = new System.Windows.Forms.Label();
            this.textBoxWarning = new System.Windows.Forms.TextBox();
            this.labelShowMode = new System.Windows.Forms.Label();
            this.labelFormat = new System.Windows.Forms.Label();
            this.labelBitNo = new System.Windows.Forms.Label();
            this.labelColor = new System.Windows.Forms.Label();
            this.panelEx1.SuspendLayout();
            this.groupPanel4.SuspendLayout();
            this.groupBox6.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownFontsize)).BeginInit();
            this.groupBox4.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownHeight)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownWidth)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownY)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownX)).BeginInit();
            this.SuspendLayout();
            // 
            // panelEx1
            // 
            this.panelEx1.Controls.Add(this.groupPanel4);
            this.panelEx1.Controls.Add(this.groupBox6);
            this.panelEx1.Controls.Add(this.groupBox4);
            this.panelEx1.Controls.Add(this.groupBox3);
            this.panelEx1.Controls.Add(this.groupBox1);
            this.panelEx1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelEx1.Location = new System.Drawing.Point(0, 0);
            this.panelEx1.Name = "panelEx1";
            this.panelEx1.Size = new System.Drawing.Size(1035, 236);
            this.panelEx1.TabIndex = 0;
            // 
            // groupPanel4
            // 
            this.groupPanel4.Controls.Add(this.bmpComboBoxTripleColor);
            this.groupPanel4.Controls.Add(this.bmpComboBoxDoubleColor);
            this.groupPanel4.Controls.Add(this.bmpComboBoxSingleColor);
            this.groupPanel4.Controls.Add(this.labelX12);
            this.groupPanel4.Controls.Add(this.checkBoxXTripleColor);
            this.groupPanel4.Controls.Add(this.labelX11);
            this.groupPanel4.Controls.Add(this.checkBoxXDoubleColor);
            this.groupPanel4.Controls.Add(this.checkBoxXSingleColor);
            this.groupPanel4.Controls.Add(this.comboBoxExBorderSpeed);
            this.groupPanel4.Controls.Add(this.comboBoxExBorderPlayType);
            this.groupPanel4.Controls.Add(this.chkBoxXEnabled);
            this.groupPanel4.Dock = System.Windows.Forms.DockStyle.Left;
            this.groupPanel4.Location = new System.Drawing.Point(759, 0);
            this.groupPanel4.Name = "groupPanel4";
            this.groupPanel4.Size = new System.Drawing.Size(232, 236);
            this.groupPanel4.TabIndex = 6;
            this.groupPanel4.TabStop = false;
            this.groupPanel4.Text = "Border";
            // 
            // bmpComboBoxTripleColor
            // 
            this.bmpComboBoxTripleColor.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.bmpComboBoxTripleColor.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.bmpComboBoxTripleColor.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.bmpComboBoxTripleColor.FormattingEnabled = true;
            this.bmpComboBoxTripleColor.Location = new System.Drawing.Point(97, 122);
            this.bmpComboBoxTripleColor.Name = "bmpComboBoxTripleColor";
            this.bmpComboBoxTripleColor.Size = new System.Drawing.Size(104, 22);
            this.bmpComboBoxTripleColor.TabIndex = 24;
            // 
            // bmpComboBoxDoubleColor
            // 
            this.bmpComboBoxDoubleColor.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.bmpComboBoxDoubleColor.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.bmpComboBoxDoubleColor.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.bmpComboBoxDoubleColor.FormattingEnabled = true;
            this.bmpComboBoxDoubleColor.Location = new System.Drawing.Point(97, 82);
            this.bmpComboBoxDoubleColor.Name = "bmpComboBoxDoubleColor";
            this.bmpComboBoxDoubleColor.Size = new System.Drawing.Size(104, 22);
            this.bmpComboBoxDoubleColor.TabIndex = 23;
            // 
            // bmpComboBoxSingleColor
            // 
            this.bmpComboBoxSingleColor.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.bmpComboBoxSingleColor.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.bmpComboBoxSingleColor.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.bmpComboBoxSingleColor.FormattingEnabled = true;
            this.bmpComboBoxSingleColor.Location = new System.Drawing.Point(97, 42);
            this.bmpComboBoxSingleColor.Name = "bmpComboBoxSingleColor";
            this.bmpComboBoxSingleColor.Size = new System.Drawing.Size(104, 22);
            this.bmpComboBoxSingleColor.TabIndex = 22;
            // 
            // labelX12
            // 
            this.labelX12.Location = new System.Drawing.Point(33, 204);
            this.labelX12.Name = "labelX12";
            this.labelX12.Size = new System.Drawing.Size(58, 16);
            this.labelX12.TabIndex = 12;
            this.labelX12.Text = "Speed";
            this.labelX12.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // checkBoxXTripleColor
            // 
            this.checkBoxXTripleColor.AutoSize = true;
            this.checkBoxXTripleColor.Location = new System.Drawing.Point(38, 124);
            this.checkBoxXTripleColor.Name = "checkBoxXTripleColor";
            this.checkBoxXTripleColor.Size = new System.Drawing.Size(41, 16);
            this.checkBoxXTripleColor.TabIndex = 21;
            this.checkBoxXTripleColor.Text = "RGB";
            this.checkBoxXTripleColor.UseVisualStyleBackColor = true;
            // 
            // labelX11
            // 
            this.labelX11.Location = new System.Drawing.Point(33, 164);
            this.labelX11.Name = "labelX11";
            this.labelX11.Size = new System.Drawing.Size(58, 16);
            this.labelX11.TabIndex = 11;
            this.labelX11.Text = "Style";
            this.labelX11.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // checkBoxXDoubleColor
            // 
            this.checkBoxXDoubleColor.AutoSize = true;
            this.checkBoxXDoubleColor.Location = new System.Drawing.Point(38, 84);
            this.checkBoxXDoubleColor.Name = "checkBoxXDoubleColor";
            this.checkBoxXDoubleColor.Size = new System.Drawing.Size(35, 16);
            this.checkBoxXDoubleColor.TabIndex = 20;
            this.checkBoxXDoubleColor.Text = "RG";
            this.checkBoxXDoubleColor.UseVisualStyleBackColor = true;
            // 
            // checkBoxXSingleColor
            // 
            this.checkBoxXSingleColor.AutoSize = true;
            this.checkBoxXSingleColor.Checked = true;
            this.checkBoxXSingleColor.Location = new System.Drawing.Point(38, 44);
            this.checkBoxXSingleColor.Name = "checkBoxXSingleColor";
            this.checkBoxXSingleColor.Size = new System.Drawing.Size(29, 16);
            this.checkBoxXSingleColor.TabIndex = 19;
            this.checkBoxXSingleColor.TabStop = true;
            this.checkBoxXSingleColor.Text = "R";
            this.checkBoxXSingleColor.UseVisualStyleBackColor = true;
            // 
            // comboBoxExBorderSpeed
            // 
            this.comboBoxExBorderSpeed.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.comboBoxExBorderSpeed.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxExBorderSpeed.FormattingEnabled = true;
            this.comboBoxExBorderSpeed.Location = new System.Drawing.Point(97, 200);
            this.comboBoxExBorderSpeed.Name = "comboBoxExBorderSpeed";
            this.comboBoxExBorderSpeed.Size = new System.Drawing.Size(104, 20);
            this.comboBoxExBorderSpeed.TabIndex = 14;
            // 
            // comboBoxExBorderPlayType
            // 
            this.comboBoxExBorderPlayType.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.comboBoxExBorderPlayType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxExBorderPlayType.FormattingEnabled = true;
            this.comboBoxExBorderPlayType.Location = new System.Drawing.Point(97, 161);
            this.comboBoxExBorderPlayType.Name = "comboBoxExBorderPlayType";
            this.comboBoxExBorderPlayType.Size = new System.Drawing.Size(104, 20);
            this.comboBoxExBorderPlayType.TabIndex = 16;
            // 
            // chkBoxXEnabled
            // 
            this.chkBoxXEnabled.AutoSize = true;
            this.chkBoxXEnabled.CheckAlign = System.Drawing.ContentAlignment.BottomLeft;
            this.chkBoxXEnabled.Location = new System.Drawing.Point(85, 20);
            this.chkBoxXEnabled.Name = "chkBoxXEnabled";
            this.chkBoxXEnabled.Size = new System.Drawing.Size(60, 16);
            this.chkBoxXEnabled.TabIndex = 13;
            this.chkBoxXEnabled.Text = "Border";
            this.chkBoxXEnabled.UseVisualStyleBackColor = true;
            // 
            // groupBox6
            // 
            this.groupBox6.Controls.Add(this.labelColor);
            this.groupBox6.Controls.Add(this.labelBitNo);
            this.groupBox6.Controls.Add(this.labelFormat);
            this.groupBox6.Controls.Add(this.labelShowMode);
            this.groupBox6.Controls.Add(this.comboBoxSecondBit);
            this.groupBox6.Controls.Add(this.textBoxSecondFormat);
            this.groupBox6.Controls.Add(this.comboBoxMinuteBit);
            this.groupBox6.Controls.Add(this.textBoxMinuteFormat);
            this.groupBox6.Controls.Add(this.comboBoxHourBit);
            this.groupBox6.Controls.Add(this.textBoxHourFormat);
            this.groupBox6.Controls.Add(this.comboBoxDayBit);
            this.groupBox6.Controls.Add(this.textBoxDayFormat);
            this.groupBox6.Controls.Add(this.colorPickerButtonSecond);
            this.groupBox6.Controls.Add(this.colorPickerButtonMinute);
            this.groupBox6.Controls.Add(this.colorPickerButtonHour);
            this.groupBox6.Controls.Add(this.colorPickerButtonDay);
            this.groupBox6.Controls.Add(this.textBoxXContent);
            this.groupBox6.Controls.Add(this.labelX5);
            this.groupBox6.Controls.Add(this.checkBoxXShowSecond);
            this.groupBox6.Controls.Add(this.checkBoxXShowMinute);
            this.groupBox6.Controls.Add(this.checkBoxXShowHour);
            this.groupBox6.Controls.Add(this.checkBoxXShowDay);
            this.groupBox6.Dock = System.Windows.Forms.DockStyle.Left;
            this.groupBox6.Location = new System.Drawing.Point(450, 0);
            this.groupBox6.Name = "groupBox6";
            this.groupBox6.Size = new System.Drawing.Size(309, 236);
            this.groupBox6.TabIndex = 5;
            this.groupBox6.TabStop = false;
            this.groupBox6.Text = "Settings";
            // 
            // comboBoxSecondBit
            // 
            this.comboBoxSecondBit.FormattingEnabled = true;
            this.comboBoxSecondBit.Location = new System.Drawing.Point(182, 195);
            this.comboBoxSecondBit.Name = "comboBoxSecondBit";
            this.comboBoxSecondBit.Size = new System.Drawing.Size(49, 20);
            this.comboBoxSecondBit.TabIndex = 20;
            // 
            // textBoxSecondFormat
            // 
            this.textBoxSecondFormat.Location = new System.Drawing.Point(88, 195);
            this.textBoxSecondFormat.Name = "textBoxSecondFormat";
            this.textBoxSecondFormat.Size = new System.Drawing.Size(88, 21);
            this.textBoxSecondFormat.TabIndex = 19;
            this.textBoxSecondFormat.Text = "Second";
            // 
            // comboBoxMinuteBit
            // 
            this.comboBoxMinuteBit.FormattingEnabled = true;
            this.comboBoxMinuteBit.Location = new System.Drawing.Point(182, 165);
            this.comboBoxMinuteBit.Name = "comboBoxMinuteBit";
            this.comboBoxMinuteBit.Size = new System.Drawing.Size(49, 20);
            this.comboBoxMinuteBit.TabIndex = 18;
            // 
            // textBoxMinuteFormat
            // 
            this.textBoxMinuteFormat.Location = new System.Drawing.Point(88, 165);
            this.textBoxMinuteFormat.Name = "textBoxMinuteFormat";
            this.textBoxMinuteFormat.Size = new System.Drawing.Size(88, 21);
            this.textBoxMinuteFormat.TabIndex = 17;
            this.textBoxMinuteFormat.Text = "Minute";
            // 
            // comboBoxHourBit
            // 
            this.comboBoxHourBit.FormattingEnabled = true;
            this.comboBoxHourBit.Location = new System.Drawing.Point(182, 135);
            this.comboBoxHourBit.Name = "comboBoxHourBit";
            this.comboBoxHourBit.Size = new System.Drawing.Size(49, 20);
            this.comboBoxHourBit.TabIndex = 16;
            // 
            // textBoxHourFormat
            // 
            this.textBoxHourFormat.Location = new System.Drawing.Point(88, 135);
            this.textBoxHourFormat.Name = "textBoxHourFormat";
            this.textBoxHourFormat.Size = new System.Drawing.Size(88, 21);
            this.textBoxHourFormat.TabIndex = 15;
            this.textBoxHourFormat.Text = "Hour";
            // 
            // comboBoxDayBit
            // 
            this.comboBoxDayBit.FormattingEnabled = true;
            this.comboBoxDayBit.Location = new System.Drawing.Point(182, 105);
            this.comboBoxDayBit.Name = "comboBoxDayBit";
            this.comboBoxDayBit.Size = new System.Drawing.Size(49, 20);
            this.comboBoxDayBit.TabIndex = 14;
            // 
            // textBoxDayFormat
            // 
            this.textBoxDayFormat.Location = new System.Drawing.Point(88, 105);
            this.textBoxDayFormat.Name = "textBoxDayFormat";
            this.textBoxDayFormat.Size = new System.Drawing.Size(88, 21);
            this.textBoxDayFormat.TabIndex = 13;
            this.textBoxDayFormat.Text = "Day";
            // 
            // colorPickerButtonSecond
            // 
            this.colorPickerButtonSecond.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.colorPickerButtonSecond.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.colorPickerButtonSecond.FormattingEnabled = true;
            this.colorPickerButtonSecond.Location = new System.Drawing.Point(237, 195);
            this.colorPickerButtonSecond.Name = "colorPickerButtonSecond";
            this.colorPickerButtonSecond.SelectedColor = System.Drawing.Color.Black;
            this.colorPickerButtonSecond.Size = new System.Drawing.Size(45, 20);
            this.colorPickerButtonSecond.TabIndex = 12;
            // 
            // colorPickerButtonMinute
            // 
            this.colorPickerButtonMinute.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.colorPickerButtonMinute.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.colorPickerButtonMinute.FormattingEnabled = true;
            this.colorPickerButtonMinute.Location = new System.Drawing.Point(237, 165);
            this.colorPickerButtonMinute.Name = "colorPickerButtonMinute";
            this.colorPickerButtonMinute.SelectedColor = System.Drawing.Color.Black;
            this.colorPickerButtonMinute.Size = new System.Drawing.Size(45, 20);
            this.colorPickerButtonMinute.TabIndex = 12;
            // 
            // colorPickerButtonHour
            // 
            this.colorPickerButtonHour.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.colorPickerButtonHour.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.colorPickerButtonHour.FormattingEnabled = true;
            this.colorPickerButtonHour.Location = new System.Drawing.Point(237, 135);
            this.colorPickerButtonHour.Name = "colorPickerButtonHour";
            this.colorPickerButtonHour.SelectedColor = System.Drawing.Color.Black;
            this.colorPickerButtonHour.Size = new System.Drawing.Size(45, 20);
            this.colorPickerButtonHour.TabIndex = 12;
            // 
            // colorPickerButtonDay
            // 
            this.colorPickerButtonDay.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.colorPickerButtonDay.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.colorPickerButtonDay.FormattingEnabled = true;
            this.colorPickerButtonDay.Location = new System.Drawing.Point(237, 105);
            this.colorPickerButtonDay.Name = "colorPickerButtonDay";
            this.colorPickerButtonDay.SelectedColor = System.Drawing.Color.Black;
            this.colorPickerButtonDay.Size = new System.Drawing.Size(45, 20);
            this.colorPickerButtonDay.TabIndex = 12;
            // 
            // textBoxXContent
            // 
            this.textBoxXContent.Location = new System.Drawing.Point(17, 35);
            this.textBoxXContent.Multiline = true;
            this.textBoxXContent.Name = "textBoxXContent";
            this.textBoxXContent.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.textBoxXContent.Size = new System.Drawing.Size(265, 38);
            this.textBoxXContent.TabIndex = 11;
            // 
            // labelX8
            // 
            this.labelX8.Location = new System.Drawing.Point(7, 181);
            this.labelX8.Name = "labelX8";
            this.labelX8.Size = new System.Drawing.Size(44, 16);
            this.labelX8.TabIndex = 10;
            this.labelX8.Text = "Font";
            this.labelX8.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // labelX5
            // 
            this.labelX5.Location = new System.Drawing.Point(16, 16);
            this.labelX5.Name = "labelX5";
            this.labelX5.Size = new System.Drawing.Size(58, 16);
            this.labelX5.TabIndex = 10;
            this.labelX5.Text = "Text";
            this.labelX5.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // numericUpDownFontsize
            // 
            this.numericUpDownFontsize.Location = new System.Drawing.Point(57, 204);
            this.numericUpDownFontsize.Maximum = new decimal(new int[] {
            200,
            0,
            0,
            0});
            this.numericUpDownFontsize.Minimum = new decimal(new int[] {
            8,
            0,
            0,
            0});
            this.numericUpDownFontsize.Name = "numericUpDownFontsize";
            this.numericUpDownFontsize.Size = new System.Drawing.Size(70, 21);
            this.numericUpDownFontsize.TabIndex = 5;
            this.numericUpDownFontsize.Value = new decimal(new int[] {
            8,
            0,
            0,
            0});
            // 
            // comboBoxExFont
            // 
            this.comboBoxExFont.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.comboBoxExFont.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxExFont.FormattingEnabled = true;
            this.comboBoxExFont.Location = new System.Drawing.Point(57, 179);
            this.comboBoxExFont.Name = "comboBoxExFont";
            this.comboBoxExFont.Size = new System.Drawing.Size(131, 20);
            this.comboBoxExFont.TabIndex = 7;
            // 
            // checkBoxXShowSecond
            // 
            this.checkBoxXShowSecond.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.checkBoxXShowSecond.Location = new System.Drawing.Point(17, 197);
            this.checkBoxXShowSecond.Name = "checkBoxXShowSecond";
            this.checkBoxXShowSecond.Size = new System.Drawing.Size(65, 16);
            this.checkBoxXShowSecond.TabIndex = 3;
            this.checkBoxXShowSecond.Text = "Sec";
            this.checkBoxXShowSecond.UseVisualStyleBackColor = true;
            // 
            // checkBoxXShowMinute
            // 
            this.checkBoxXShowMinute.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.checkBoxXShowMinute.Location = new System.Drawing.Point(18, 167);
            this.checkBoxXShowMinute.Name = "checkBoxXShowMinute";
            this.checkBoxXShowMinute.Size = new System.Drawing.Size(64, 16);
            this.checkBoxXShowMinute.TabIndex = 3;
            this.checkBoxXShowMinute.Text = "Min";
            this.checkBoxXShowMinute.UseVisualStyleBackColor = true;
            // 
            // checkBoxXShowHour
            // 
            this.checkBoxXShowHour.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.checkBoxXShowHour.Location = new System.Drawing.Point(18, 137);
            this.checkBoxXShowHour.Name = "checkBoxXShowHour";
            this.checkBoxXShowHour.Size = new System.Drawing.Size(64, 16);
            this.checkBoxXShowHour.TabIndex = 2;
            this.checkBoxXShowHour.Text = "Hour";
            this.checkBoxXShowHour.UseVisualStyleBackColor = true;
            // 
            // checkBoxXShowDay
            // 
            this.checkBoxXShowDay.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.checkBoxXShowDay.Location = new System.Drawing.Point(18, 107);
            this.checkBoxXShowDay.Name = "checkBoxXShowDay";
            this.checkBoxXShowDay.Size = new System.Drawing.Size(65, 16);
            this.checkBoxXShowDay.TabIndex = 4;
            this.checkBoxXShowDay.Text = "Day";
            this.checkBoxXShowDay.UseVisualStyleBackColor = true;
            // 
            // groupBox4
            // 
            this.groupBox4.Controls.Add(this.radioButtonRight);
            this.groupBox4.Controls.Add(this.radioButtonCenter);
            this.groupBox4.Controls.Add(this.radioButtonLeft);
            this.groupBox4.Controls.Add(this.dateTimePickerTime);
            this.groupBox4.Controls.Add(this.dateTimePickerDate);
            this.groupBox4.Controls.Add(this.comboBoxExFont);
            this.groupBox4.Controls.Add(this.labelX8);
            this.groupBox4.Controls.Add(this.numericUpDownFontsize);
            this.groupBox4.Dock = System.Windows.Forms.DockStyle.Left;
            this.groupBox4.Location = new System.Drawing.Point(256, 0);
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.Size = new System.Drawing.Size(194, 236);
            this.groupBox4.TabIndex = 3;
            this.groupBox4.TabStop = false;
            this.groupBox4.Text = "GoalTime";
            // 
            // radioButtonRight
            // 
            this.radioButtonRight.AutoSize = true;
            this.radioButtonRight.Location = new System.Drawing.Point(31, 153);
            this.radioButtonRight.Name = "radioButtonRight";
            this.radioButtonRight.Size = new System.Drawing.Size(83, 16);
            this.radioButtonRight.TabIndex = 6;
            this.radioButtonRight.Text = "AlignRight";
            this.radioButtonRight.UseVisualStyleBackColor = true;
            // 
            // radioButtonCenter
            // 
            this.radioButtonCenter.AutoSize = true;
            this.radioButtonCenter.Checked = true;
            this.radioButtonCenter.Location = new System.Drawing.Point(31, 124);
            this.radioButtonCenter.Name = "radioButtonCenter";
            this.radioButtonCenter.Size = new System.Drawing.Size(89, 16);
            this.radioButtonCenter.TabIndex = 5;
            this.radioButtonCenter.TabStop = true;
            this.radioButtonCenter.Text = "AlignCenter";
            this.radioButtonCenter.UseVisualStyleBackColor = true;
            // 
            // radioButtonLeft
            // 
            this.radioButtonLeft.AutoSize = true;
            this.radioButtonLeft.Location = new System.Drawing.Point(31, 93);
            this.radioButtonLeft.Name = "radioButtonLeft";
            this.radioButtonLeft.Size = new System.Drawing.Size(77, 16);
            this.radioButtonLeft.TabIndex = 5;
            this.radioButtonLeft.Text = "AlignLeft";
            this.radioButtonLeft.UseVisualStyleBackColor = true;
            // 
            // dateTimePickerTime
            // 
            this.dateTimePickerTime.Format = System.Windows.Forms.DateTimePickerFormat.Time;
            this.dateTimePickerTime.Location = new System.Drawing.Point(15, 59);
            this.dateTimePickerTime.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.dateTimePickerTime.Name = "dateTimePickerTime";
            this.dateTimePickerTime.ShowUpDown = true;
            this.dateTimePickerTime.Size = new System.Drawing.Size(138, 21);
            this.dateTimePickerTime.TabIndex = 4;
            // 
            // dateTimePickerDate
            // 
            this.dateTimePickerDate.CustomFormat = "yyyy-MM-dd";
            this.dateTimePickerDate.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dateTimePickerDate.Location = new System.Drawing.Point(15, 21);
            this.dateTimePickerDate.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.dateTimePickerDate.Name = "dateTimePickerDate";
            this.dateTimePickerDate.ShowUpDown = true;
            this.dateTimePickerDate.Size = new System.Drawing.Size(138, 21);
            this.dateTimePickerDate.TabIndex = 3;
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.textBoxWarning);
            this.groupBox3.Controls.Add(this.checkBoxXDoubleLine);
            this.groupBox3.Controls.Add(this.checkBoxXSingleLine);
            this.groupBox3.Dock = System.Windows.Forms.DockStyle.Left;
            this.groupBox3.Location = new System.Drawing.Point(106, 0);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(150, 236);
            this.groupBox3.TabIndex = 2;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "Mode";
            // 
            // checkBoxXDoubleLine
            // 
            this.checkBoxXDoubleLine.AutoSize = true;
            this.checkBoxXDoubleLine.Location = new System.Drawing.Point(45, 96);
            this.checkBoxXDoubleLine.Name = "checkBoxXDoubleLine";
            this.checkBoxXDoubleLine.Size = new System.Drawing.Size(77, 16);
            this.checkBoxXDoubleLine.TabIndex = 0;
            this.checkBoxXDoubleLine.Text = "MultiLine";
            this.checkBoxXDoubleLine.UseVisualStyleBackColor = true;
            // 
            // checkBoxXSingleLine
            // 
            this.checkBoxXSingleLine.AutoSize = true;
            this.checkBoxXSingleLine.Checked = true;
            this.checkBoxXSingleLine.Location = new System.Drawing.Point(45, 32);
            this.checkBoxXSingleLine.Name = "checkBoxXSingleLine";
            this.checkBoxXSingleLine.Size = new System.Drawing.Size(83, 16);
            this.checkBoxXSingleLine.TabIndex = 0;
            this.checkBoxXSingleLine.TabStop = true;
            this.checkBoxXSingleLine.Text = "SingleLine";
            this.checkBoxXSingleLine.UseVisualStyleBackColor = true;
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
            // textBoxWarning
            // 
            this.textBoxWarning.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.textBoxWarning.Location = new System.Drawing.Point(3, 139);
            this.textBoxWarning.Multiline = true;
            this.textBoxWarning.Name = "textBoxWarning";
            this.textBoxWarning.ReadOnly = true;
            this.textBoxWarning.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.textBoxWarning.Size = new System.Drawing.Size(144, 94);
            this.textBoxWarning.TabIndex = 1;
            // 
            // labelShowMode
            // 
            this.labelShowMode.Location = new System.Drawing.Point(18, 82);
            this.labelShowMode.Name = "labelShowMode";
            this.labelShowMode.Size = new System.Drawing.Size(44, 16);
            this.labelShowMode.TabIndex = 21;
            this.labelShowMode.Text = "Style";
            this.labelShowMode.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // labelFormat
            // 
            this.labelFormat.Location = new System.Drawing.Point(88, 82);
            this.labelFormat.Name = "labelFormat";
            this.labelFormat.Size = new System.Drawing.Size(44, 16);
            this.labelFormat.TabIndex = 22;
            this.labelFormat.Text = "Format";
            this.labelFormat.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // labelBitNo
            // 
            this.labelBitNo.Location = new System.Drawing.Point(182, 82);
            this.labelBitNo.Name = "labelBitNo";
            this.labelBitNo.Size = new System.Drawing.Size(44, 16);
            this.labelBitNo.TabIndex = 23;
            this.labelBitNo.Text = "BitNo";
            this.labelBitNo.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // labelColor
            // 
            this.labelColor.Location = new System.Drawing.Point(237, 82);
            this.labelColor.Name = "labelColor";
            this.labelColor.Size = new System.Drawing.Size(44, 16);
            this.labelColor.TabIndex = 24;
            this.labelColor.Text = "Color";
            this.labelColor.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // Page_Count
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.panelEx1);
            this.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.Name = "Page_Count";
            this.Size = new System.Drawing.Size(1035, 236);
            this.panelEx1.ResumeLayout(false);
            this.groupPanel4.ResumeLayout(false);
            this.groupPanel4.PerformLayout();
            this.groupBox6.ResumeLayout(false);
            this.groupBox6.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownFontsize)).EndInit();
            this.groupBox4.ResumeLayout(false);
            this.groupBox4.PerformLayout();
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownHeight)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownWidth)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownY)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownX)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.Panel panelEx1;
        private System.Windows.Forms.GroupBox groupBox4;
        private System.Windows.Forms.GroupBox groupBox3;
        /// <summary>
        /// These two are RadioButtons in groupBox3, so checking one clears the other.
        /// UpdateObjParamToControls relies on this when it sets only one of them.
        /// </summary>
        private System.Windows.Forms.RadioButton checkBoxXDoubleLine;
        private System.Windows.Forms.RadioButton checkBoxXSingleLine;
        private System.Windows.Forms.GroupBox groupBox1;
        /// <summary>
        /// The position and size boxes. InitControls raises their Maximum, and they are the only
        /// boxes whose edits pass through MainTools.
        /// </summary>
        private System.Windows.Forms.NumericUpDown numericUpDownHeight;
        private System.Windows.Forms.Label labelX4;
        private System.Windows.Forms.NumericUpDown numericUpDownWidth;
        private System.Windows.Forms.Label labelX3;
        private System.Windows.Forms.NumericUpDown numericUpDownY;
        private System.Windows.Forms.Label labelX2;
        private System.Windows.Forms.NumericUpDown numericUpDownX;
        private System.Windows.Forms.Label labelX1;
        private System.Windows.Forms.GroupBox groupPanel4;
        private System.Windows.Forms.Label labelX12;
        /// <summary>
        /// The three border color modes are also RadioButtons, all inside groupPanel4, so exactly
        /// one of them can be checked at a time.
        /// </summary>
        private System.Windows.Forms.RadioButton checkBoxXTripleColor;
        private System.Windows.Forms.Label labelX11;
        private System.Windows.Forms.RadioButton checkBoxXDoubleColor;
        private System.Windows.Forms.RadioButton checkBoxXSingleColor;
        private System.Windows.Forms.ComboBox comboBoxExBorderSpeed;
        private System.Windows.Forms.ComboBox comboBoxExBorderPlayType;
        private System.Windows.Forms.CheckBox chkBoxXEnabled;
        private System.Windows.Forms.GroupBox groupBox6;
        private System.Windows.Forms.NumericUpDown numericUpDownFontsize;
        private System.Windows.Forms.ComboBox comboBoxExFont;
        private System.Windows.Forms.CheckBox checkBoxXShowSecond;
        private System.Windows.Forms.CheckBox checkBoxXShowMinute;
        private System.Windows.Forms.CheckBox checkBoxXShowHour;
        private System.Windows.Forms.CheckBox checkBoxXShowDay;
        private System.Windows.Forms.DateTimePicker dateTimePickerTime;
        private System.Windows.Forms.DateTimePicker dateTimePickerDate;
        private System.Windows.Forms.TextBox textBoxXContent;
        private System.Windows.Forms.Label labelX8;
        private System.Windows.Forms.Label labelX5;
        /// <summary>
        /// Color pickers for the four units. ChangeColor sets their mode, and
        /// UpdateObjParamToControls sets their SelectedColor.
        /// </summary>
        private ColorComboBox colorPickerButtonSecond;
        private ColorComboBox colorPickerButtonMinute;
        private ColorComboBox colorPickerButtonHour;
        private ColorComboBox colorPickerButtonDay;
        /// <summary>
        /// One border bitmap list for each color mode, filled from the R, RG and RGB border
        /// directories in InitControls.
        /// </summary>
        private LEDEntity.BmpComboBox bmpComboBoxTripleColor;
        private LEDEntity.BmpComboBox bmpComboBoxDoubleColor;
        private LEDEntity.BmpComboBox bmpComboBoxSingleColor;
        /// <summary>
        /// Each unit has a format text box and a digit list. The lists stay empty until
        /// CountFormatHelper fills them, which UpdateObjParamToControls needs for its modulo.
        /// </summary>
        private System.Windows.Forms.ComboBox comboBoxSecondBit;
        private System.Windows.Forms.TextBox textBoxSecondFormat;
        private System.Windows.Forms.ComboBox comboBoxMinuteBit;
        private System.Windows.Forms.TextBox textBoxMinuteFormat;
        private System.Windows.Forms.ComboBox comboBoxHourBit;
        private System.Windows.Forms.TextBox textBoxHourFormat;
        private System.Windows.Forms.ComboBox comboBoxDayBit;
        private System.Windows.Forms.TextBox textBoxDayFormat;
        private System.Windows.Forms.RadioButton radioButtonRight;
        private System.Windows.Forms.RadioButton radioButtonCenter;
        private System.Windows.Forms.RadioButton radioButtonLeft;
        /// <summary>
        /// This box is read-only and holds either the CountBitWarning message or nothing.
        /// </summary>
        private System.Windows.Forms.TextBox textBoxWarning;
        private System.Windows.Forms.Label labelColor;
        private System.Windows.Forms.Label labelBitNo;
        private System.Windows.Forms.Label labelFormat;
        private System.Windows.Forms.Label labelShowMode;
    }
}
