/*
 * Binds one LED program's border settings and play conditions (count, date range, time range,
 * weekdays) to a page of WinForms controls and keeps the two in step. InitCtrols fills the
 * play-count, border style, speed and bitmap lists and only then attaches the handlers. ReceiveObj
 * stores the program and copies its fields into the controls through UpdateObjParamToControls with
 * eventSwitchex off. A user edit reaches a handler that runs only while the switch is on. Border
 * handlers read every border control through BorderEventHelper into the program's Border fields,
 * and most then call OnBorderChanged, FitPartitionsInBorder and Redraw. Play-condition handlers
 * refresh enabled states, raise end values to their begin values where needed, and copy the whole
 * condition panel back with RetrieveUIParam.
 */
using System;
using System.Windows.Forms;

using LEDEntity;
using LEDCommon;

using System.Drawing;
namespace pellania
{
    /// <summary>
    /// Property page for one LEDProgram's border and play conditions. Values flow both ways:
    /// ReceiveObj fills the controls from the program, and the control handlers write edits back.
    /// eventSwitchex keeps the first direction from setting off the second.
    /// </summary>
    public class Page_Program : UserControl, IReceiveObj, ILanguage
    {
        /// <summary>
        /// Exposes the single-color bitmap list. An assignment to its selection made while the
        /// switch is on runs BorderBmpChanged like a user edit.
        /// </summary>
        public BmpComboBox CboSingleColor
        {
            get { return this.bmpComboBoxSingleColor; }
        }

        public BmpComboBox CboDoubleColor
        {
            get { return this.bmpComboBoxDoubleColor; }
        }

        /// <summary>
        /// Despite the name, this returns the triple-color list, the one InitCtrols fills from
        /// RGBBorderDir.
        /// </summary>
        public BmpComboBox CboFullColor
        {
            get { return this.bmpComboBoxTripleColor; }
        }

        /// <summary>
        /// Returns the same combo box that InitCtrols and ApplyResource load with
        /// ComboBoxItemsHelper, so its items are replaced by either call.
        /// </summary>
        public ComboBox CboBorderPlayType
        {
            get { return this.comboBoxExBorderPlayType; }
        }

        public ComboBox CboBorderPlaySpeed
        {
            get { return this.comboBoxExBorderSpeed; }
        }

        /// <summary>
        /// Only builds the designer controls. The lists stay empty and no handler is attached until
        /// InitCtrols runs.
        /// </summary>
        public Page_Program()
        {
            InitializeComponent();
        }

        #region ILanguage 成员

        public void ApplyResource()
        {
            // Logs the page's control name, which InitializeComponent sets to "Page_Program".
            Logger.Log(string.Format("multilanguage:{0}", this.Name));

            // Runs over the whole page, so every label, group box and check box text set in
            // InitializeComponent can be replaced here.
            LEDCommon.MultiLanguage.HandleAllControls(this);

            // The item lists are reloaded with the switch off, so the selection changes this
            // causes are not written into programObj.
            Boolean disableFlag = this.eventSwitchex.TryDisable();

            // Border Setting
            ComboBoxItemsHelper.Load(
                "ProgramBorderPlayType",
                this.comboBoxExBorderPlayType);

            // Speed
            SpeedHelper.LoadSpeed(
                "ProgramBorderSpeed",
                this.comboBoxExBorderSpeed);

            // Enabling only when this call did the disabling keeps a switch that a caller had
            // already turned off in its off state.
            if (disableFlag)
            {
                this.eventSwitchex.Enable();
            }
        }

        #endregion

        #region IReceiveObj 成员
        /// <summary>
        /// The program being edited. It stays null until ReceiveObj. Every method that writes to it
        /// or reads from it checks for null first, so without a program the controls still respond
        /// but nothing is stored.
        /// </summary>
        private LEDProgram programObj = null;
        public void ReceiveObj(object obj)
        {
            // A non-LEDProgram argument throws on the cast. A null one leaves the controls showing
            // the previous values, while edits reach no program.
            this.programObj = (LEDProgram)obj;
            // Enable only when this call's TryDisable returned true, so a caller that had already
            // turned the switch off still has it off afterwards.
            Boolean disableFlag = this.eventSwitchex.TryDisable();
            // This sets check boxes, pickers and lists whose handlers are attached by then. With
            // the switch off those handlers return at once, so the program's own values are not
            // written back into it halfway through the copy.
            UpdateObjParamToControls();
            if (disableFlag)
            {
                this.eventSwitchex.Enable();
            }
        }

        #endregion

	#region ILanguage 成员

		/// <summary>
		/// Left empty; the language work of this page is done in ApplyResource.
		/// </summary>
		public void ChangeLanguage()
		{
		}

		#endregion


        /// <summary>
        /// Every handler returns at once while this is off. It is the only thing stopping
        /// programmatic control changes from being written into programObj.
        /// </summary>
        private EventSwitchEx eventSwitchex = new EventSwitchEx();

        /// <summary>
        /// Each call attaches another set of handlers through RegisterEvents, so this is meant to
        /// run once.
        /// </summary>
        public void InitCtrols()
        {
            //初始化播放次数
            InitPlayCountCbo();
            // No handler is attached yet, so these set the enabled states from the designer
            // defaults directly.
            EnablePlayCount();
            EnablePlayDate();
            EnablePlayTime();
            EnableWeek();

            // Border Setting
            ComboBoxItemsHelper.Load(
                "ProgramBorderPlayType",
                this.comboBoxExBorderPlayType);

            // Speed
            SpeedHelper.LoadSpeed(
                "ProgramBorderSpeed",
                this.CboBorderPlaySpeed);

            // Each color mode gets its own bitmap list from its own directory: single, double and
            // triple color in that order, matching the three radio buttons above the lists.
            BorderCboBoxHelper.LoadBorders(PathManager.RBorderDir, bmpComboBoxSingleColor);
            BorderCboBoxHelper.LoadBorders(PathManager.RGBorderDir, bmpComboBoxDoubleColor);
            BorderCboBoxHelper.LoadBorders(PathManager.RGBBorderDir, bmpComboBoxTripleColor);

            // Handlers are attached last, so filling the lists and selecting the first play count
            // above raise nothing.
            RegisterEvents();
        }

        /// <summary>
        /// Every line adds a delegate, so a second call would make each control run its handler
        /// twice per change.
        /// </summary>
        private void RegisterEvents()
        {
            // Border
            this.chkBoxXEnabled.CheckedChanged += new EventHandler(chkBoxXEnabled_CheckedChanged);
            // All three bitmap lists share one handler, which ignores sender and reads every
            // border control afresh.
            this.bmpComboBoxSingleColor.SelectedIndexChanged += new EventHandler(BorderBmpChanged);
            this.bmpComboBoxDoubleColor.SelectedIndexChanged += new EventHandler(BorderBmpChanged);
            this.bmpComboBoxTripleColor.SelectedIndexChanged += new EventHandler(BorderBmpChanged);
            // The three color radio buttons share BorderColorChanged, which lets BorderEventHelper
            // adjust the border controls for the new color before they are read.
            this.checkBoxXSingleColor.CheckedChanged += new EventHandler(BorderColorChanged);
            this.checkBoxXDoubleColor.CheckedChanged += new EventHandler(BorderColorChanged);
            this.checkBoxXTripleColor.CheckedChanged += new EventHandler(BorderColorChanged);
            // Style and speed share a handler that only stores the values, without the refit and
            // redraw the other border handlers trigger.
            this.comboBoxExBorderPlayType.SelectedIndexChanged += new EventHandler(BorderPlayTypeOrSpeedChanged);
            this.comboBoxExBorderSpeed.SelectedIndexChanged += new EventHandler(BorderPlayTypeOrSpeedChanged);

            // Play condition
            this.checkBoxXEndlessPLay.CheckedChanged += new EventHandler(PlayModeChanged);
            this.checkBoxXPlayByCount.CheckedChanged += new EventHandler(PlayModeChanged);
            this.checkBoxXPlayByDate.CheckedChanged += new EventHandler(PlayByDateChanged);
            this.checkBoxXPlayByTime.CheckedChanged += new EventHandler(PlayByTimeChanged);
            this.checkBoxXPlayByWeek.CheckedChanged += new EventHandler(PlayByWeekChanged);

            // All four pickers share DateTimeChanged, so a change to either range rechecks both
            // the date range and the time range.
            this.dateTimePickerBeginDate.ValueChanged += new EventHandler(DateTimeChanged);
            this.dateTimePickerEndDate.ValueChanged += new EventHandler(DateTimeChanged);

            this.dateTimePickerBeginTime.ValueChanged += new EventHandler(DateTimeChanged);
            this.dateTimePickerEndTime.ValueChanged += new EventHandler(DateTimeChanged);

            // Weekday boxes and the count list only copy the panel back; they change no enabled
            // state, unlike the section check boxes.
            this.checkBoxXMonday.CheckedChanged += new EventHandler(UIEventHandle);
            this.checkBoxXTuesday.CheckedChanged += new EventHandler(UIEventHandle);
            this.checkBoxXWednesday.CheckedChanged += new EventHandler(UIEventHandle);
            this.checkBoxXThursday.CheckedChanged += new EventHandler(UIEventHandle);
            this.checkBoxXFriday.CheckedChanged += new EventHandler(UIEventHandle);
            this.checkBoxXSaturday.CheckedChanged += new EventHandler(UIEventHandle);
            this.checkBoxXSunday.CheckedChanged += new EventHandler(UIEventHandle);

            this.comboBoxExPlayCount.SelectedIndexChanged += new EventHandler(UIEventHandle);
        }

        // Play condition
        private void UIEventHandle(object sender, EventArgs e)
        {
            // While ReceiveObj, ApplyResource or any other caller has the switch off, control
            // changes stop here and programObj keeps its values.
            if (!this.eventSwitchex.Enabled)
            {
                return;
            }

            this.RetrieveUIParam();
        }

        private void DateTimeChanged(object sender, EventArgs e)
        {
            if (!this.eventSwitchex.Enabled)
            {
                return;
            }

            // The check runs before the copy so that a corrected end value is the one stored.
            // Example: end date moved before begin date, end is set to begin, then both are
            // written.
            this.DateTimeValidCheck();
            this.RetrieveUIParam();
        }

        private void PlayByWeekChanged(object sender, EventArgs e)
        {
            if (!this.eventSwitchex.Enabled)
            {
                return;
            }

            // Enabling only changes which boxes the user can click; RetrieveUIParam still stores
            // all seven day values either way.
            this.EnableWeek();
            this.RetrieveUIParam();
        }

        private void PlayByTimeChanged(object sender, EventArgs e)
        {
            if (!this.eventSwitchex.Enabled)
            {
                return;
            }

            this.EnablePlayTime();
            // The date check runs here as well, so toggling the time condition can also correct
            // the date range.
            this.DateTimeValidCheck();
            this.RetrieveUIParam();
        }

        private void PlayByDateChanged(object sender, EventArgs e)
        {
            if (!this.eventSwitchex.Enabled)
            {
                return;
            }

            // The pickers are enabled or disabled first, then the ranges are corrected, then
            // everything is stored, so the stored end never lies before its begin.
            this.EnablePlayDate();
            this.DateTimeValidCheck();
            this.RetrieveUIParam();
        }

        private void PlayModeChanged(object sender, EventArgs e)
        {
            if (!this.eventSwitchex.Enabled)
            {
                return;
            }
            // Both play-mode radio buttons route here, so a switch runs this twice.
            // EnablePlayCount leaves the count list as it is if neither button is checked.
            this.EnablePlayCount();
            this.RetrieveUIParam();
        }

        // Border
        private void chkBoxXEnabled_CheckedChanged(object sender, EventArgs e)
        {
            if (!this.eventSwitchex.Enabled)
            {
                return;
            }

            // Without a program there is no CurrentColor or BorderObj to pass, so the helper's
            // adjustment of the controls is skipped and only the plain read follows.
            if (this.programObj != null)
            {
                // The helper adjusts the border controls first, so UpdateBorderUIParam then reads
                // them in their adjusted state.
                BorderEventHelper.EnableChanged(
                    this.programObj.CurrentColor,
                    this.GetBorderCtrls(),
                    this.programObj.BorderObj
                );
            }
            this.UpdateBorderUIParam();
            this.ReParseBecauseBorder();
        }

        /// <summary>
        /// Any of the three bitmap lists changing leads here. The stored bitmap and index come from
        /// whichever list GetUIParam picks for the checked color.
        /// </summary>
        private void BorderBmpChanged(object sender, EventArgs e)
        {
            if (!this.eventSwitchex.Enabled)
            {
                return;
            }

            this.UpdateBorderUIParam();
            this.ReParseBecauseBorder();
        }

        private void BorderColorChanged(object sender, EventArgs e)
        {
            if (!this.eventSwitchex.Enabled)
            {
                return;
            }

            // These are radio buttons, so one click raises CheckedChanged on both the button
            // turned off and the one turned on, and this handler runs twice.
            BorderEventHelper.ColorChanged(this.GetBorderCtrls());
            this.UpdateBorderUIParam();
            this.ReParseBecauseBorder();
        }

        private void BorderPlayTypeOrSpeedChanged(object sender, EventArgs e)
        {
            if (!this.eventSwitchex.Enabled)
            {
                return;
            }

            // Only the stored fields change. Unlike the other border handlers, no OnBorderChanged
            // or Redraw follows.
            this.UpdateBorderUIParam();
        }

        /// <summary>
        /// Reads all seven border values from the controls at once through BorderEventHelper and
        /// then stores each into the matching Border field of programObj. A partial read is not
        /// possible, so even a speed change rewrites the enable flag, color, index and bitmap too.
        /// </summary>
        private void UpdateBorderUIParam()
        {
            Boolean enableFlag;
            ScreenColorType colorType;
            int index;
            Bitmap bmp;
            int borderEffect;
            int borderSpeed;

            BorderEventHelper.GetUIParam(
                this.GetBorderCtrls(),
                out enableFlag,
                out colorType,
                out index,
                out bmp,
                out borderEffect,
                out borderSpeed
            );

            // The UI is read even without a program, but the values are then dropped.
            if (this.programObj != null)
            {
                this.programObj.BorderEnableFlag = enableFlag;

                this.programObj.BorderColor = colorType;
                this.programObj.BorderIndex = index;
                this.programObj.BorderEffect = borderEffect;
                this.programObj.BorderSpeed = borderSpeed;
                this.programObj.BorderBmp = bmp;
            }
        }

        // Event functions
        private void ReParseBecauseBorder()
        {
            // OnBorderChanged, FitPartitionsInBorder and Redraw(false) run in this order, so the
            // redraw comes after the border change and the partition fit have been applied to the
            // program.
            if (this.programObj != null)
            {
                // Relies on the fields UpdateBorderUIParam has just written, which is why every
                // border handler calls that first.
                this.programObj.OnBorderChanged();
                this.programObj.FitPartitionsInBorder();
                this.programObj.Redraw(false);
            }
        }

        // Control functions
        private BorderControls GetBorderCtrls()
        {
            // A fresh value is filled on every call. As a struct local, every field must be
            // assigned before it is returned, so a field added to BorderControls needs a line
            // here.
            BorderControls borderControls;
            // Only references to the page's controls are copied, so the helper methods read and
            // change the live controls.
            borderControls.chkEnabled = this.chkBoxXEnabled;
            borderControls.chkSingleColor = this.checkBoxXSingleColor;
            borderControls.chkDoubleColor = this.checkBoxXDoubleColor;
            borderControls.chkTripleColor = this.checkBoxXTripleColor;

            borderControls.cboSingleColor = this.bmpComboBoxSingleColor;
            borderControls.cboDoubleColor = this.bmpComboBoxDoubleColor;
            borderControls.cboTripleColor = this.bmpComboBoxTripleColor;
            borderControls.cboPlayType = this.comboBoxExBorderPlayType;
            borderControls.cboPlaySpeed = this.comboBoxExBorderSpeed;

            return borderControls;
        }

        #region private function

        //通过节目参数更新UI
        public void UpdateObjParamToControls()
        {
            // The method does not turn the switch off itself. Called with the switch on, each
            // assignment below raises its handler, which writes the partly updated panel back into
            // programObj before the copy is complete.
            if (programObj != null)
            {
                //Border
                BorderEventHelper.UpdateUI(
                    this.GetBorderCtrls(),
                    this.programObj.BorderEnableFlag,
                    this.programObj.CurrentColor,
                    this.programObj.BorderColor,
                    this.programObj.BorderIndex,
                    this.programObj.BorderBmp,
                    this.programObj.BorderEffect,
                    this.programObj.BorderSpeed
                );

                //播放次数：	
                if (programObj.PlayCountMode == PlayCountMode.Endless)
                {
                    // Any mode other than Endless is shown as count mode.
                    this.checkBoxXEndlessPLay.Checked = true;
                    this.checkBoxXPlayByCount.Checked = false;

                }
                else
                {
                    this.checkBoxXEndlessPLay.Checked = false;
                    this.checkBoxXPlayByCount.Checked = true;
                }
                // Runs after the buttons are set, so the count list is disabled for endless play
                // and enabled for count play.
                EnablePlayCount();

                // The items hold 1 to 255, so only a count in that range matches an item of this
                // drop-down list.
                this.comboBoxExPlayCount.Text = programObj.PlayCount.ToString();

                //播放日期
                this.checkBoxXPlayByDate.Checked = programObj.PlayByDate;
                // Enabled states follow the section boxes set just above, since no handler runs
                // while the switch is off.
                EnablePlayDate();

                // The range is shown as stored. DateTimeValidCheck does not run here, so a begin
                // later than its end stays on screen until a picker is changed.
                this.dateTimePickerBeginDate.Value = programObj.BeginDate;
                this.dateTimePickerEndDate.Value = programObj.EndDate;

                //播放时间
                this.checkBoxXPlayByTime.Checked = programObj.PlayByTime;
                EnablePlayTime();

                // The stored time values are given in full, including their date part, which
                // DateTimeValidCheck also compares.
                this.dateTimePickerBeginTime.Value = programObj.BeginTime;
                this.dateTimePickerEndTime.Value = programObj.EndTime;

                //播放周
                this.checkBoxXPlayByWeek.Checked = programObj.PlayByWeek;
                EnableWeek();

                // The day boxes are set even when the week section is off, so the program's saved
                // days show when it is switched back on.
                this.checkBoxXMonday.Checked = programObj.Monday;
                this.checkBoxXTuesday.Checked = programObj.Tuesday;
                this.checkBoxXWednesday.Checked = programObj.Wednesday;
                this.checkBoxXThursday.Checked = programObj.Thursday;
                this.checkBoxXFriday.Checked = programObj.Friday;
                this.checkBoxXSaturday.Checked = programObj.Saturday;
                this.checkBoxXSunday.Checked = programObj.Sunday;

            }
        }

        /// <summary>
        /// Empty; color changes for the border are handled through BorderColorChanged and
        /// BorderEventHelper.
        /// </summary>
        public void ChangeColor()
        {
        }

        #region Play condition

        //初始化播放次数下拉列表
        private void InitPlayCountCbo()
        {
            // Clearing first keeps a repeated call from adding a second run of numbers.
            comboBoxExPlayCount.Items.Clear();

            // 255 entries, 1 through 255; index 0 selects 1.
            for (int i = 1; i < 256; i++)
            {
                this.comboBoxExPlayCount.Items.Add(i);
            }

            // Selected before handlers are attached, so the count text reads "1" until a program
            // with another count arrives.
            this.comboBoxExPlayCount.SelectedIndex = 0;
        }

        private void EnablePlayCount()
        {
            // With neither radio button checked, the list keeps its current enabled state.
            if (this.checkBoxXEndlessPLay.Checked == true)
            {
                this.comboBoxExPlayCount.Enabled = false;
            }
            else if (this.checkBoxXPlayByCount.Checked == true)
            {
                this.comboBoxExPlayCount.Enabled = true;
            }
        }

        private void EnablePlayDate()
        {
            // Only the enabled state changes; the picker values are kept for RetrieveUIParam to
            // store.
            if (this.checkBoxXPlayByDate.Checked == true)
            {
                this.dateTimePickerBeginDate.Enabled = true;
                this.dateTimePickerEndDate.Enabled = true;
            }
            else
            {
                this.dateTimePickerBeginDate.Enabled = false;
                this.dateTimePickerEndDate.Enabled = false;
            }
        }

        private void EnablePlayTime()
        {
            if (this.checkBoxXPlayByTime.Checked == true)
            {
                this.dateTimePickerBeginTime.Enabled = true;
                this.dateTimePickerEndTime.Enabled = true;
            }
            else
            {
                this.dateTimePickerBeginTime.Enabled = false;
                this.dateTimePickerEndTime.Enabled = false;
            }
        }

        /// <summary>
        /// A begin value later than its end is not rejected; the end picker is set equal to it.
        /// Whole DateTime values are compared, so the date part carried by the HH:mm time pickers
        /// counts too. Example: begin 10:00, end 09:00 on the same day become 10:00 and 10:00.
        /// </summary>
        private void DateTimeValidCheck()
        {
            // The date pickers show only yyyy-MM-dd but hold a time of day too. Example: both on
            // the same day, begin at 15:00 and end at 09:00, compares greater than zero, so end
            // becomes the begin value.
            if (DateTime.Compare(this.dateTimePickerBeginDate.Value,
                                    this.dateTimePickerEndDate.Value) > 0)
            {
                Logger.Log(string.Format("DateTimeValidCheck:Begin{0},End{1}",
                    this.dateTimePickerBeginDate.Value,
                    this.dateTimePickerEndDate.Value));
                // Assigning End raises ValueChanged, which re-enters DateTimeChanged while the
                // switch is on. That nested pass finds Begin equal to End, changes nothing, and
                // writes the panel into programObj before this method returns.
                this.dateTimePickerEndDate.Value = this.dateTimePickerBeginDate.Value;
            }

            // The time range is checked independently of the date range, and neither check looks
            // at the PlayByDate or PlayByTime boxes, so a disabled section can still be corrected.
            if (DateTime.Compare(this.dateTimePickerBeginTime.Value,
                                    this.dateTimePickerEndTime.Value) > 0)
            {

                Logger.Log(string.Format("DateTimeValidCheck:Begin{0},End{1}",
                    this.dateTimePickerBeginTime.Value,
                    this.dateTimePickerEndTime.Value));
                // This assignment also re-enters DateTimeChanged while the switch is on, and that
                // nested pass stores the panel before this method returns.
                this.dateTimePickerEndTime.Value = this.dateTimePickerBeginTime.Value;
            }

        }

        /// <summary>
        /// Only the seven day boxes change; their checked values stay as they were.
        /// </summary>
        private void EnableWeek()
        {
            if (this.checkBoxXPlayByWeek.Checked == true)
            {
                this.checkBoxXMonday.Enabled = true;
                this.checkBoxXTuesday.Enabled = true;
                this.checkBoxXWednesday.Enabled = true;
                this.checkBoxXThursday.Enabled = true;
                this.checkBoxXFriday.Enabled = true;
                this.checkBoxXSaturday.Enabled = true;
                this.checkBoxXSunday.Enabled = true;
            }
            else
            {
                this.checkBoxXMonday.Enabled = false;
                this.checkBoxXTuesday.Enabled = false;
                this.checkBoxXWednesday.Enabled = false;
                this.checkBoxXThursday.Enabled = false;
                this.checkBoxXFriday.Enabled = false;
                this.checkBoxXSaturday.Enabled = false;
                this.checkBoxXSunday.Enabled = false;
            }
        }

        /// <summary>
        /// Copies the whole play-condition state into programObj. This includes dates, times and
        /// weekdays whose section is switched off, so those values are kept for when it is switched
        /// back on. Does nothing without a program.
        /// </summary>
        private void RetrieveUIParam()
        {
            // Without a program the whole copy is skipped, so edits made before ReceiveObj are not
            // kept anywhere.
            if (this.programObj != null)
            {
                // With neither radio button checked, the mode is left unchanged. PlayCount is
                // written only in count mode, so choosing endless keeps the earlier count.
                if (this.checkBoxXEndlessPLay.Checked == true)
                {
                    programObj.PlayCountMode = PlayCountMode.Endless;
                }
                else if (this.checkBoxXPlayByCount.Checked == true)
                {
                    programObj.PlayCountMode = PlayCountMode.Count;
                    // The drop-down list offers only 1 to 255 and starts at index 0, so the text
                    // parses as one of those numbers.
                    programObj.PlayCount = Convert.ToInt32(this.comboBoxExPlayCount.Text);
                }

                // The three section flags are stored as they stand, independent of the date and
                // time correction.
                programObj.PlayByDate = this.checkBoxXPlayByDate.Checked;
                programObj.PlayByTime = this.checkBoxXPlayByTime.Checked;
                programObj.PlayByWeek = this.checkBoxXPlayByWeek.Checked;

                // Picker values are stored even when their section is off, so a disabled range
                // still holds its last picked values.
                programObj.BeginDate = this.dateTimePickerBeginDate.Value;
                programObj.EndDate = this.dateTimePickerEndDate.Value;

                programObj.BeginTime = this.dateTimePickerBeginTime.Value;
                programObj.EndTime = this.dateTimePickerEndTime.Value;

                programObj.Monday = this.checkBoxXMonday.Checked;
                programObj.Tuesday = this.checkBoxXTuesday.Checked;
                programObj.Wednesday = this.checkBoxXWednesday.Checked;
                programObj.Thursday = this.checkBoxXThursday.Checked;
                programObj.Friday = this.checkBoxXFriday.Checked;
                programObj.Saturday = this.checkBoxXSaturday.Checked;
                programObj.Sunday = this.checkBoxXSunday.Checked;
            }
        }
        #endregion

        #endregion

        #region program Id
        #region Border
        private void BorderCtrlsEventProc(object sender)
        {
            // BorderObj is cast to Border on each call, so an object of another type throws
            // InvalidCastException. The sender is passed on first, then the border re-reads its
            // own UI values.
            if (this.programObj != null)
            {
                ((Border)this.programObj.BorderObj).BorderCtrlsEventProc(sender);
                ((Border)this.programObj.BorderObj).RetrieveBorderUIParam();
            }
        }

        #endregion
        #endregion

        /// <summary>
        /// InitializeComponent never assigns this container, so it stays null and Dispose only
        /// passes to the base class.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Releases the container when disposing from code; the child controls are released by the
        /// base UserControl.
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
        /// Builds the page: three group boxes docked left inside attribute_panel, play mode (119
        /// wide), play condition (605) and border (206), so the border box starts at 119 + 605 =
        /// 724 of the 1035 width. The condition box stacks date, time and week panels docked top,
        /// each 60 high. Designer defaults are endless play, R color, all seven days checked and
        /// all three section boxes clear. These are the states that InitCtrols' enable calls see
        /// before any program arrives.
        /// </summary>
        private void InitializeComponent()
        {
            this.attribute_panel = new System.Windows.Forms.Panel();
            this.groupPanelBorder = new System.Windows.Forms.GroupBox();
            this.bmpComboBoxTripleColor = new LEDEntity.BmpComboBox();
            this.bmpComboBoxDoubleColor = new LEDEntity.BmpComboBox();
            this.bmpComboBoxSingleColor = new LEDEntity.BmpComboBox();
            this.labelX12 = new System.Windows.Forms.Label();
            this.comboBoxExBorderSpeed = new System.Windows.Forms.ComboBox();
            this.checkBoxXTripleColor = new System.Windows.Forms.RadioButton();
            this.comboBoxExBorderPlayType = new System.Windows.Forms.ComboBox();
            this.chkBoxXEnabled = new System.Windows.Forms.CheckBox();
            this.checkBoxXSingleColor = new System.Windows.Forms.RadioButton();
            this.labelX11 = new System.Windows.Forms.Label();
            this.checkBoxXDoubleColor = new System.Windows.Forms.RadioButton();
            this.groupPanel2 = new System.Windows.Forms.GroupBox();
            this.panelEx3 = new System.Windows.Forms.GroupBox();
            this.checkBoxXSunday = new System.Windows.Forms.CheckBox();
            this.checkBoxXSaturday = new System.Windows.Forms.CheckBox();
            this.checkBoxXFriday = new System.Windows.Forms.CheckBox();
            this.checkBoxXThursday = new System.Windows.Forms.CheckBox();
            this.checkBoxXWednesday = new System.Windows.Forms.CheckBox();
            this.checkBoxXTuesday = new System.Windows.Forms.CheckBox();
            this.checkBoxXMonday = new System.Windows.Forms.CheckBox();
            this.checkBoxXPlayByWeek = new System.Windows.Forms.CheckBox();
            this.panelEx2 = new System.Windows.Forms.GroupBox();
            this.labelX4 = new System.Windows.Forms.Label();
            this.labelX3 = new System.Windows.Forms.Label();
            this.checkBoxXPlayByTime = new System.Windows.Forms.CheckBox();
            this.dateTimePickerEndTime = new System.Windows.Forms.DateTimePicker();
            this.dateTimePickerBeginTime = new System.Windows.Forms.DateTimePicker();
            this.panelEx1 = new System.Windows.Forms.GroupBox();
            this.labelX2 = new System.Windows.Forms.Label();
            this.labelX1 = new System.Windows.Forms.Label();
            this.checkBoxXPlayByDate = new System.Windows.Forms.CheckBox();
            this.dateTimePickerEndDate = new System.Windows.Forms.DateTimePicker();
            this.dateTimePickerBeginDate = new System.Windows.Forms.DateTimePicker();
            this.groupPanel1 = new System.Windows.Forms.GroupBox();
            this.checkBoxXPlayByCount = new System.Windows.Forms.RadioButton();
            this.checkBoxXEndlessPLay = new System.Windows.Forms.RadioButton();
            this.comboBoxExPlayCount = new System.Windows.Forms.ComboBox();
            this.attribute_panel.SuspendLayout();
            this.groupPanelBorder.SuspendLayout();
            this.groupPanel2.SuspendLayout();
            this.panelEx3.SuspendLayout();
            this.panelEx2.SuspendLayout();
            this.panelEx1.SuspendLayout();
            this.groupPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // attribute_panel
            // 
            this.attribute_panel.Controls.Add(this.groupPanelBorder);
            this.attribute_panel.Controls.Add(this.groupPanel2);
            this.attribute_panel.Controls.Add(this.groupPanel1);
            this.attribute_panel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.attribute_panel.Location = new System.Drawing.Point(0, 0);
            this.attribute_panel.Name = "attribute_panel";
            this.attribute_panel.Size = new System.Drawing.Size(1035, 236);
            this.attribute_panel.TabIndex = 0;
            // 
            // groupPanelBorder
            // 
            this.groupPanelBorder.Controls.Add(this.bmpComboBoxTripleColor);
            this.groupPanelBorder.Controls.Add(this.bmpComboBoxDoubleColor);
            this.groupPanelBorder.Controls.Add(this.bmpComboBoxSingleColor);
            this.groupPanelBorder.Controls.Add(this.labelX12);
            this.groupPanelBorder.Controls.Add(this.comboBoxExBorderSpeed);
            this.groupPanelBorder.Controls.Add(this.checkBoxXTripleColor);
            this.groupPanelBorder.Controls.Add(this.comboBoxExBorderPlayType);
            this.groupPanelBorder.Controls.Add(this.chkBoxXEnabled);
            this.groupPanelBorder.Controls.Add(this.checkBoxXSingleColor);
            this.groupPanelBorder.Controls.Add(this.labelX11);
            this.groupPanelBorder.Controls.Add(this.checkBoxXDoubleColor);
            this.groupPanelBorder.Dock = System.Windows.Forms.DockStyle.Left;
            this.groupPanelBorder.Location = new System.Drawing.Point(724, 0);
            this.groupPanelBorder.Name = "groupPanelBorder";
            this.groupPanelBorder.Size = new System.Drawing.Size(206, 236);
            this.groupPanelBorder.TabIndex = 9;
            this.groupPanelBorder.TabStop = false;
            this.groupPanelBorder.Text = "Border";
            // 
            // bmpComboBoxTripleColor
            // 
            this.bmpComboBoxTripleColor.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.bmpComboBoxTripleColor.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.bmpComboBoxTripleColor.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.bmpComboBoxTripleColor.FormattingEnabled = true;
            this.bmpComboBoxTripleColor.Location = new System.Drawing.Point(76, 112);
            this.bmpComboBoxTripleColor.Name = "bmpComboBoxTripleColor";
            this.bmpComboBoxTripleColor.Size = new System.Drawing.Size(104, 22);
            this.bmpComboBoxTripleColor.TabIndex = 33;
            // 
            // bmpComboBoxDoubleColor
            // 
            this.bmpComboBoxDoubleColor.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.bmpComboBoxDoubleColor.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.bmpComboBoxDoubleColor.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.bmpComboBoxDoubleColor.FormattingEnabled = true;
            this.bmpComboBoxDoubleColor.Location = new System.Drawing.Point(76, 77);
            this.bmpComboBoxDoubleColor.Name = "bmpComboBoxDoubleColor";
            this.bmpComboBoxDoubleColor.Size = new System.Drawing.Size(104, 22);
            this.bmpComboBoxDoubleColor.TabIndex = 32;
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
            this.bmpComboBoxSingleColor.TabIndex = 31;
            // 
            // labelX12
            // 
            this.labelX12.Location = new System.Drawing.Point(12, 184);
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
            this.comboBoxExBorderSpeed.Location = new System.Drawing.Point(76, 180);
            this.comboBoxExBorderSpeed.Name = "comboBoxExBorderSpeed";
            this.comboBoxExBorderSpeed.Size = new System.Drawing.Size(104, 20);
            this.comboBoxExBorderSpeed.TabIndex = 14;
            // 
            // checkBoxXTripleColor
            // 
            this.checkBoxXTripleColor.AutoSize = true;
            this.checkBoxXTripleColor.Location = new System.Drawing.Point(11, 114);
            this.checkBoxXTripleColor.Name = "checkBoxXTripleColor";
            this.checkBoxXTripleColor.Size = new System.Drawing.Size(41, 16);
            this.checkBoxXTripleColor.TabIndex = 21;
            this.checkBoxXTripleColor.Text = "RGB";
            this.checkBoxXTripleColor.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.checkBoxXTripleColor.UseVisualStyleBackColor = true;
            // 
            // comboBoxExBorderPlayType
            // 
            this.comboBoxExBorderPlayType.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.comboBoxExBorderPlayType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxExBorderPlayType.FormattingEnabled = true;
            this.comboBoxExBorderPlayType.Location = new System.Drawing.Point(76, 147);
            this.comboBoxExBorderPlayType.Name = "comboBoxExBorderPlayType";
            this.comboBoxExBorderPlayType.Size = new System.Drawing.Size(104, 20);
            this.comboBoxExBorderPlayType.TabIndex = 16;
            // 
            // chkBoxXEnabled
            // 
            this.chkBoxXEnabled.AutoSize = true;
            this.chkBoxXEnabled.CheckAlign = System.Drawing.ContentAlignment.BottomLeft;
            this.chkBoxXEnabled.Location = new System.Drawing.Point(64, 15);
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
            this.checkBoxXSingleColor.Location = new System.Drawing.Point(11, 44);
            this.checkBoxXSingleColor.Name = "checkBoxXSingleColor";
            this.checkBoxXSingleColor.Size = new System.Drawing.Size(29, 16);
            this.checkBoxXSingleColor.TabIndex = 19;
            this.checkBoxXSingleColor.TabStop = true;
            this.checkBoxXSingleColor.Text = "R";
            this.checkBoxXSingleColor.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.checkBoxXSingleColor.UseVisualStyleBackColor = true;
            // 
            // labelX11
            // 
            this.labelX11.Location = new System.Drawing.Point(12, 149);
            this.labelX11.Name = "labelX11";
            this.labelX11.Size = new System.Drawing.Size(58, 16);
            this.labelX11.TabIndex = 11;
            this.labelX11.Text = "Style";
            this.labelX11.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // checkBoxXDoubleColor
            // 
            this.checkBoxXDoubleColor.AutoSize = true;
            this.checkBoxXDoubleColor.Location = new System.Drawing.Point(11, 79);
            this.checkBoxXDoubleColor.Name = "checkBoxXDoubleColor";
            this.checkBoxXDoubleColor.Size = new System.Drawing.Size(35, 16);
            this.checkBoxXDoubleColor.TabIndex = 20;
            this.checkBoxXDoubleColor.Text = "RG";
            this.checkBoxXDoubleColor.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.checkBoxXDoubleColor.UseVisualStyleBackColor = true;
            // 
            // groupPanel2
            // 
            this.groupPanel2.Controls.Add(this.panelEx3);
            this.groupPanel2.Controls.Add(this.panelEx2);
            this.groupPanel2.Controls.Add(this.panelEx1);
            this.groupPanel2.Dock = System.Windows.Forms.DockStyle.Left;
            this.groupPanel2.Location = new System.Drawing.Point(119, 0);
            this.groupPanel2.Name = "groupPanel2";
            this.groupPanel2.Size = new System.Drawing.Size(605, 236);
            this.groupPanel2.TabIndex = 8;
            this.groupPanel2.TabStop = false;
            this.groupPanel2.Text = "PlayCondition";
            // 
            // panelEx3
            // 
            this.panelEx3.Controls.Add(this.checkBoxXSunday);
            this.panelEx3.Controls.Add(this.checkBoxXSaturday);
            this.panelEx3.Controls.Add(this.checkBoxXFriday);
            this.panelEx3.Controls.Add(this.checkBoxXThursday);
            this.panelEx3.Controls.Add(this.checkBoxXWednesday);
            this.panelEx3.Controls.Add(this.checkBoxXTuesday);
            this.panelEx3.Controls.Add(this.checkBoxXMonday);
            this.panelEx3.Controls.Add(this.checkBoxXPlayByWeek);
            this.panelEx3.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelEx3.Location = new System.Drawing.Point(3, 137);
            this.panelEx3.Name = "panelEx3";
            this.panelEx3.Size = new System.Drawing.Size(599, 60);
            this.panelEx3.TabIndex = 63;
            this.panelEx3.TabStop = false;
            this.panelEx3.Text = "Week";
            // 
            // checkBoxXSunday
            // 
            this.checkBoxXSunday.AutoSize = true;
            this.checkBoxXSunday.Checked = true;
            this.checkBoxXSunday.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBoxXSunday.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.checkBoxXSunday.Location = new System.Drawing.Point(533, 45);
            this.checkBoxXSunday.Name = "checkBoxXSunday";
            this.checkBoxXSunday.Size = new System.Drawing.Size(60, 16);
            this.checkBoxXSunday.TabIndex = 9;
            this.checkBoxXSunday.Text = "Sunday";
            this.checkBoxXSunday.UseVisualStyleBackColor = true;
            // 
            // checkBoxXSaturday
            // 
            this.checkBoxXSaturday.AutoSize = true;
            this.checkBoxXSaturday.Checked = true;
            this.checkBoxXSaturday.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBoxXSaturday.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.checkBoxXSaturday.Location = new System.Drawing.Point(447, 45);
            this.checkBoxXSaturday.Name = "checkBoxXSaturday";
            this.checkBoxXSaturday.Size = new System.Drawing.Size(72, 16);
            this.checkBoxXSaturday.TabIndex = 11;
            this.checkBoxXSaturday.Text = "Saturday";
            this.checkBoxXSaturday.UseVisualStyleBackColor = true;
            // 
            // checkBoxXFriday
            // 
            this.checkBoxXFriday.AutoSize = true;
            this.checkBoxXFriday.Checked = true;
            this.checkBoxXFriday.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBoxXFriday.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.checkBoxXFriday.Location = new System.Drawing.Point(376, 45);
            this.checkBoxXFriday.Name = "checkBoxXFriday";
            this.checkBoxXFriday.Size = new System.Drawing.Size(60, 16);
            this.checkBoxXFriday.TabIndex = 12;
            this.checkBoxXFriday.Text = "Friday";
            this.checkBoxXFriday.UseVisualStyleBackColor = true;
            // 
            // checkBoxXThursday
            // 
            this.checkBoxXThursday.AutoSize = true;
            this.checkBoxXThursday.Checked = true;
            this.checkBoxXThursday.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBoxXThursday.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.checkBoxXThursday.Location = new System.Drawing.Point(287, 45);
            this.checkBoxXThursday.Name = "checkBoxXThursday";
            this.checkBoxXThursday.Size = new System.Drawing.Size(72, 16);
            this.checkBoxXThursday.TabIndex = 13;
            this.checkBoxXThursday.Text = "Thursday";
            this.checkBoxXThursday.UseVisualStyleBackColor = true;
            // 
            // checkBoxXWednesday
            // 
            this.checkBoxXWednesday.AutoSize = true;
            this.checkBoxXWednesday.Checked = true;
            this.checkBoxXWednesday.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBoxXWednesday.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.checkBoxXWednesday.Location = new System.Drawing.Point(184, 45);
            this.checkBoxXWednesday.Name = "checkBoxXWednesday";
            this.checkBoxXWednesday.Size = new System.Drawing.Size(78, 16);
            this.checkBoxXWednesday.TabIndex = 10;
            this.checkBoxXWednesday.Text = "Wednesday";
            this.checkBoxXWednesday.UseVisualStyleBackColor = true;
            // 
            // checkBoxXTuesday
            // 
            this.checkBoxXTuesday.AutoSize = true;
            this.checkBoxXTuesday.Checked = true;
            this.checkBoxXTuesday.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBoxXTuesday.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.checkBoxXTuesday.Location = new System.Drawing.Point(99, 45);
            this.checkBoxXTuesday.Name = "checkBoxXTuesday";
            this.checkBoxXTuesday.Size = new System.Drawing.Size(66, 16);
            this.checkBoxXTuesday.TabIndex = 7;
            this.checkBoxXTuesday.Text = "Tuesday";
            this.checkBoxXTuesday.UseVisualStyleBackColor = true;
            // 
            // checkBoxXMonday
            // 
            this.checkBoxXMonday.AutoSize = true;
            this.checkBoxXMonday.Checked = true;
            this.checkBoxXMonday.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBoxXMonday.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.checkBoxXMonday.Location = new System.Drawing.Point(19, 45);
            this.checkBoxXMonday.Name = "checkBoxXMonday";
            this.checkBoxXMonday.Size = new System.Drawing.Size(60, 16);
            this.checkBoxXMonday.TabIndex = 8;
            this.checkBoxXMonday.Text = "Monday";
            this.checkBoxXMonday.UseVisualStyleBackColor = true;
            // 
            // checkBoxXPlayByWeek
            // 
            this.checkBoxXPlayByWeek.AutoSize = true;
            this.checkBoxXPlayByWeek.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.checkBoxXPlayByWeek.Location = new System.Drawing.Point(6, 20);
            this.checkBoxXPlayByWeek.Name = "checkBoxXPlayByWeek";
            this.checkBoxXPlayByWeek.Size = new System.Drawing.Size(84, 16);
            this.checkBoxXPlayByWeek.TabIndex = 6;
            this.checkBoxXPlayByWeek.Text = "PlayByWeek";
            this.checkBoxXPlayByWeek.UseVisualStyleBackColor = true;
            // 
            // panelEx2
            // 
            this.panelEx2.Controls.Add(this.labelX4);
            this.panelEx2.Controls.Add(this.labelX3);
            this.panelEx2.Controls.Add(this.checkBoxXPlayByTime);
            this.panelEx2.Controls.Add(this.dateTimePickerEndTime);
            this.panelEx2.Controls.Add(this.dateTimePickerBeginTime);
            this.panelEx2.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelEx2.Location = new System.Drawing.Point(3, 77);
            this.panelEx2.Name = "panelEx2";
            this.panelEx2.Size = new System.Drawing.Size(599, 60);
            this.panelEx2.TabIndex = 62;
            this.panelEx2.TabStop = false;
            this.panelEx2.Text = "Time";
            // 
            // labelX4
            // 
            this.labelX4.Location = new System.Drawing.Point(372, 40);
            this.labelX4.Name = "labelX4";
            this.labelX4.Size = new System.Drawing.Size(71, 16);
            this.labelX4.TabIndex = 37;
            this.labelX4.Text = "End";
            this.labelX4.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // labelX3
            // 
            this.labelX3.Location = new System.Drawing.Point(103, 40);
            this.labelX3.Name = "labelX3";
            this.labelX3.Size = new System.Drawing.Size(71, 16);
            this.labelX3.TabIndex = 36;
            this.labelX3.Text = "Start";
            this.labelX3.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // checkBoxXPlayByTime
            // 
            this.checkBoxXPlayByTime.AutoSize = true;
            this.checkBoxXPlayByTime.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.checkBoxXPlayByTime.Location = new System.Drawing.Point(6, 18);
            this.checkBoxXPlayByTime.Name = "checkBoxXPlayByTime";
            this.checkBoxXPlayByTime.Size = new System.Drawing.Size(84, 16);
            this.checkBoxXPlayByTime.TabIndex = 7;
            this.checkBoxXPlayByTime.Text = "PlayByTime";
            this.checkBoxXPlayByTime.UseVisualStyleBackColor = true;
            // 
            // dateTimePickerEndTime
            // 
            this.dateTimePickerEndTime.CustomFormat = "HH:mm";
            this.dateTimePickerEndTime.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dateTimePickerEndTime.Location = new System.Drawing.Point(449, 38);
            this.dateTimePickerEndTime.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.dateTimePickerEndTime.Name = "dateTimePickerEndTime";
            this.dateTimePickerEndTime.ShowUpDown = true;
            this.dateTimePickerEndTime.Size = new System.Drawing.Size(138, 21);
            this.dateTimePickerEndTime.TabIndex = 6;
            // 
            // dateTimePickerBeginTime
            // 
            this.dateTimePickerBeginTime.CustomFormat = "HH:mm";
            this.dateTimePickerBeginTime.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dateTimePickerBeginTime.Location = new System.Drawing.Point(180, 38);
            this.dateTimePickerBeginTime.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.dateTimePickerBeginTime.Name = "dateTimePickerBeginTime";
            this.dateTimePickerBeginTime.ShowUpDown = true;
            this.dateTimePickerBeginTime.Size = new System.Drawing.Size(138, 21);
            this.dateTimePickerBeginTime.TabIndex = 5;
            // 
            // panelEx1
            // 
            this.panelEx1.Controls.Add(this.labelX2);
            this.panelEx1.Controls.Add(this.labelX1);
            this.panelEx1.Controls.Add(this.checkBoxXPlayByDate);
            this.panelEx1.Controls.Add(this.dateTimePickerEndDate);
            this.panelEx1.Controls.Add(this.dateTimePickerBeginDate);
            this.panelEx1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelEx1.Location = new System.Drawing.Point(3, 17);
            this.panelEx1.Name = "panelEx1";
            this.panelEx1.Size = new System.Drawing.Size(599, 60);
            this.panelEx1.TabIndex = 61;
            this.panelEx1.TabStop = false;
            this.panelEx1.Text = "Date";
            // 
            // labelX2
            // 
            this.labelX2.Location = new System.Drawing.Point(372, 32);
            this.labelX2.Name = "labelX2";
            this.labelX2.Size = new System.Drawing.Size(71, 16);
            this.labelX2.TabIndex = 35;
            this.labelX2.Text = "End";
            this.labelX2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // labelX1
            // 
            this.labelX1.Location = new System.Drawing.Point(103, 32);
            this.labelX1.Name = "labelX1";
            this.labelX1.Size = new System.Drawing.Size(71, 16);
            this.labelX1.TabIndex = 34;
            this.labelX1.Text = "Start";
            this.labelX1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // checkBoxXPlayByDate
            // 
            this.checkBoxXPlayByDate.AutoSize = true;
            this.checkBoxXPlayByDate.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.checkBoxXPlayByDate.Location = new System.Drawing.Point(6, 15);
            this.checkBoxXPlayByDate.Name = "checkBoxXPlayByDate";
            this.checkBoxXPlayByDate.Size = new System.Drawing.Size(84, 16);
            this.checkBoxXPlayByDate.TabIndex = 7;
            this.checkBoxXPlayByDate.Text = "PlayByDate";
            this.checkBoxXPlayByDate.UseVisualStyleBackColor = true;
            // 
            // dateTimePickerEndDate
            // 
            this.dateTimePickerEndDate.CustomFormat = "yyyy-MM-dd";
            this.dateTimePickerEndDate.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dateTimePickerEndDate.Location = new System.Drawing.Point(449, 30);
            this.dateTimePickerEndDate.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.dateTimePickerEndDate.Name = "dateTimePickerEndDate";
            this.dateTimePickerEndDate.ShowUpDown = true;
            this.dateTimePickerEndDate.Size = new System.Drawing.Size(138, 21);
            this.dateTimePickerEndDate.TabIndex = 6;
            // 
            // dateTimePickerBeginDate
            // 
            this.dateTimePickerBeginDate.CustomFormat = "yyyy-MM-dd";
            this.dateTimePickerBeginDate.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dateTimePickerBeginDate.Location = new System.Drawing.Point(180, 30);
            this.dateTimePickerBeginDate.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.dateTimePickerBeginDate.Name = "dateTimePickerBeginDate";
            this.dateTimePickerBeginDate.ShowUpDown = true;
            this.dateTimePickerBeginDate.Size = new System.Drawing.Size(138, 21);
            this.dateTimePickerBeginDate.TabIndex = 5;
            // 
            // groupPanel1
            // 
            this.groupPanel1.Controls.Add(this.checkBoxXPlayByCount);
            this.groupPanel1.Controls.Add(this.checkBoxXEndlessPLay);
            this.groupPanel1.Controls.Add(this.comboBoxExPlayCount);
            this.groupPanel1.Dock = System.Windows.Forms.DockStyle.Left;
            this.groupPanel1.Location = new System.Drawing.Point(0, 0);
            this.groupPanel1.Name = "groupPanel1";
            this.groupPanel1.Size = new System.Drawing.Size(119, 236);
            this.groupPanel1.TabIndex = 0;
            this.groupPanel1.TabStop = false;
            this.groupPanel1.Text = "PlayMode";
            // 
            // checkBoxXPlayByCount
            // 
            this.checkBoxXPlayByCount.AutoSize = true;
            this.checkBoxXPlayByCount.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.checkBoxXPlayByCount.Location = new System.Drawing.Point(9, 111);
            this.checkBoxXPlayByCount.Name = "checkBoxXPlayByCount";
            this.checkBoxXPlayByCount.Size = new System.Drawing.Size(89, 16);
            this.checkBoxXPlayByCount.TabIndex = 41;
            this.checkBoxXPlayByCount.TabStop = true;
            this.checkBoxXPlayByCount.Text = "ByCountPlay";
            this.checkBoxXPlayByCount.UseVisualStyleBackColor = true;
            // 
            // checkBoxXEndlessPLay
            // 
            this.checkBoxXEndlessPLay.AutoSize = true;
            this.checkBoxXEndlessPLay.Checked = true;
            this.checkBoxXEndlessPLay.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.checkBoxXEndlessPLay.Location = new System.Drawing.Point(9, 45);
            this.checkBoxXEndlessPLay.Name = "checkBoxXEndlessPLay";
            this.checkBoxXEndlessPLay.Size = new System.Drawing.Size(89, 16);
            this.checkBoxXEndlessPLay.TabIndex = 40;
            this.checkBoxXEndlessPLay.TabStop = true;
            this.checkBoxXEndlessPLay.Text = "EndlessPlay";
            this.checkBoxXEndlessPLay.UseVisualStyleBackColor = true;
            // 
            // comboBoxExPlayCount
            // 
            this.comboBoxExPlayCount.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxExPlayCount.FormattingEnabled = true;
            this.comboBoxExPlayCount.Location = new System.Drawing.Point(9, 177);
            this.comboBoxExPlayCount.Name = "comboBoxExPlayCount";
            this.comboBoxExPlayCount.Size = new System.Drawing.Size(91, 20);
            this.comboBoxExPlayCount.TabIndex = 39;
            // 
            // Page_Program
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.attribute_panel);
            this.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.Name = "Page_Program";
            this.Size = new System.Drawing.Size(1035, 236);
            this.attribute_panel.ResumeLayout(false);
            this.groupPanelBorder.ResumeLayout(false);
            this.groupPanelBorder.PerformLayout();
            this.groupPanel2.ResumeLayout(false);
            this.panelEx3.ResumeLayout(false);
            this.panelEx3.PerformLayout();
            this.panelEx2.ResumeLayout(false);
            this.panelEx2.PerformLayout();
            this.panelEx1.ResumeLayout(false);
            this.panelEx1.PerformLayout();
            this.groupPanel1.ResumeLayout(false);
            this.groupPanel1.PerformLayout();
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Fills the whole page and holds the three group boxes.
        /// </summary>
        private System.Windows.Forms.Panel attribute_panel;
        private System.Windows.Forms.GroupBox groupPanel1;
        private System.Windows.Forms.Label labelX12;
        /// <summary>
        /// The three color radio buttons sit in the same group box, so checking one clears the
        /// other two and raises CheckedChanged on both.
        /// </summary>
        private System.Windows.Forms.RadioButton checkBoxXTripleColor;
        private System.Windows.Forms.Label labelX11;
        private System.Windows.Forms.RadioButton checkBoxXDoubleColor;
        private System.Windows.Forms.RadioButton checkBoxXSingleColor;
        private System.Windows.Forms.ComboBox comboBoxExBorderSpeed;
        private System.Windows.Forms.ComboBox comboBoxExBorderPlayType;
        private System.Windows.Forms.CheckBox chkBoxXEnabled;
        private System.Windows.Forms.GroupBox groupPanel2;
        private System.Windows.Forms.GroupBox groupPanelBorder;
        /// <summary>
        /// A DropDownList, so the user can only pick one of the numbers InitPlayCountCbo adds.
        /// </summary>
        private System.Windows.Forms.ComboBox comboBoxExPlayCount;
        private System.Windows.Forms.GroupBox panelEx3;
        private System.Windows.Forms.CheckBox checkBoxXSunday;
        private System.Windows.Forms.CheckBox checkBoxXSaturday;
        private System.Windows.Forms.CheckBox checkBoxXFriday;
        private System.Windows.Forms.CheckBox checkBoxXThursday;
        private System.Windows.Forms.CheckBox checkBoxXWednesday;
        private System.Windows.Forms.CheckBox checkBoxXTuesday;
        private System.Windows.Forms.CheckBox checkBoxXMonday;
        /// <summary>
        /// Controls whether the seven day boxes are enabled; the days themselves are stored
        /// whatever its state.
        /// </summary>
        private System.Windows.Forms.CheckBox checkBoxXPlayByWeek;
        private System.Windows.Forms.GroupBox panelEx2;
        private System.Windows.Forms.Label labelX4;
        private System.Windows.Forms.Label labelX3;
        private System.Windows.Forms.CheckBox checkBoxXPlayByTime;
        /// <summary>
        /// Shown as HH:mm with up-down arrows, but the value still carries a date part that
        /// DateTimeValidCheck compares.
        /// </summary>
        private System.Windows.Forms.DateTimePicker dateTimePickerEndTime;
        private System.Windows.Forms.DateTimePicker dateTimePickerBeginTime;
        private System.Windows.Forms.GroupBox panelEx1;
        private System.Windows.Forms.Label labelX2;
        private System.Windows.Forms.Label labelX1;
        private System.Windows.Forms.CheckBox checkBoxXPlayByDate;
        /// <summary>
        /// Shown as yyyy-MM-dd with up-down arrows; the time part of the value is kept and compared
        /// as well.
        /// </summary>
        private System.Windows.Forms.DateTimePicker dateTimePickerEndDate;
        private System.Windows.Forms.DateTimePicker dateTimePickerBeginDate;
        /// <summary>
        /// The two play-mode radio buttons share groupPanel1 with the count list, so they form one
        /// group and exactly one is checked once the designer default is set.
        /// </summary>
        private System.Windows.Forms.RadioButton checkBoxXPlayByCount;
        private System.Windows.Forms.RadioButton checkBoxXEndlessPLay;
        /// <summary>
        /// Owner-drawn, fixed-height lists, filled from the border bitmap directories in
        /// InitCtrols.
        /// </summary>
        private LEDEntity.BmpComboBox bmpComboBoxTripleColor;
        private LEDEntity.BmpComboBox bmpComboBoxDoubleColor;
        private LEDEntity.BmpComboBox bmpComboBoxSingleColor;

    }
}
