/*
 * Edits up to four timed brightness periods for an LED screen, each a start time and a level,
 * previews them as coloured bands across a 24-hour strip, and reads or writes them to the
 * controller card. On show, ScreenToUI copies the screen's ScreenPeriodBrightness model into the
 * controls, and only then are change handlers wired. Each edit runs BrightnessPeriodChanged, which
 * re-enables rows and reruns InputValid to check start order and redraw the strip. Writing packs
 * the controls into the model with UIToScreen and sends bytes through CommonCardFunctions. Reading
 * fills the model in a completion callback and refreshes the UI through Invoke, while the sending
 * flag blocks closing.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using LEDCardFunctions;
using LEDCommon;
using LEDCommunication;
using LEDEntity;
using LEDTools;
using LEDTypes;

using Logger = LEDCommon.Logger;

namespace pellania
{
    public class FormPeriodBrightness : Form, ILanguage
    {
        /// <summary>
        /// One enabled period during validation: its start time, its level as the combo's selected
        /// index, and the status label beside its row that shows OK or ERROR.
        /// </summary>
        struct DtPare
        {
            public DateTime dt;
            public int grade;
            public Label label;
        };

        private LEDScreen screen;
        private EventSwitchEx eventSwitch = new EventSwitchEx();
        /// <summary>
        /// True from the moment a read or write request is issued until its completion callback
        /// runs; FormClosing refuses to close while it is set.
        /// </summary>
        private bool sending = false;

        // 亮度控制等级最大值 
        int MaxBrightnessLevel;

        /// <summary>
        /// InitializeComponent must run first so the controls exist before texts and level lists
        /// are applied. Event wiring waits for Shown, so nothing here triggers validation.
        /// </summary>
        public FormPeriodBrightness(LEDScreen screen)
        {
            InitializeComponent();

            ApplyResource();

            PicturesIconsManagerHelper.LoadIconToForm(this);
            SpeedHelper.LoadSpeed("Brightness", comboBoxExSeg1BrightnessLv);
            SpeedHelper.LoadSpeed("Brightness", comboBoxExSeg2BrightnessLv);
            SpeedHelper.LoadSpeed("Brightness", comboBoxExSeg3BrightnessLv);
            SpeedHelper.LoadSpeed("Brightness", comboBoxExSeg4BrightnessLv);

            // The top level is the last index of the level list, for example 16 items give 15. It
            // is used only as the level shown for the preview band before the first period starts.
            if (this.comboBoxExSeg1BrightnessLv.Items.Count > 0)
            {
                // comboBoxExSeg1BrightnessLv 哪个colomboBox都一样，随便取一个。
                this.MaxBrightnessLevel = (this.comboBoxExSeg1BrightnessLv.Items.Count - 1);
            }
            else
            {
                // 否则没有数据 LoadSpeed方法没有初始化成功 

                this.MaxBrightnessLevel =  255;
            }
            this.screen = screen;
            this.Shown += FormPeriodBrightness_Shown;
        }

        #region 多语言处理

        /// <summary>
        /// Logs the form name and applies translated texts to every control once, at construction.
        /// </summary>
        private void ApplyResource()
        {
            Logger.Log(string.Format("multilanguage:{0}", this.Name));
            MultiLanguage.HandleAllControls(this);
        }

        #endregion
          
        #region UI事件处理

        /// <summary>
        /// 根据使能时间段复选框使能对应的时间控件
        /// </summary>
        private void EnableControls()
        {
            // The chained assignment gives the picker and the combo the checkbox's state. A
            // disabled row keeps its values, and UIToScreen still saves them.
            this.comboBoxExSeg1BrightnessLv.Enabled = dateTimePickerBrightBegin1.Enabled = this.checkBoxEnable1.Checked;
            this.comboBoxExSeg2BrightnessLv.Enabled = dateTimePickerBrightBegin2.Enabled = this.checkBoxEnable2.Checked;
            this.comboBoxExSeg3BrightnessLv.Enabled = dateTimePickerBrightBegin3.Enabled = this.checkBoxEnable3.Checked;
            this.comboBoxExSeg4BrightnessLv.Enabled = dateTimePickerBrightBegin4.Enabled = this.checkBoxEnable4.Checked;
        }

        /// <summary>
        /// 判断启用的各时间段起始时间是否按先后顺序排列，并刷新预览
        /// </summary>
        /// <returns>操作是否合法</returns>
        private bool InputValid()
        {
            // Enabled periods are collected in order 1 to 4, so list positions are compacted: with
            // periods 1 and 3 enabled, tempList[0] is period 1 and tempList[1] is period 3.
            List<DtPare> tempList = new List<DtPare>();
            List<Label> labelList = new List<Label>();
            labelList.Clear();
            // All five preview bands are hidden first; SetOnePreview shows again only the bands
            // the current enabled set needs.
            this.labelPeriod1.Visible = false;
            this.labelPeriod2.Visible = false;
            this.labelPeriod3.Visible = false;
            this.labelPeriod4.Visible = false;
            this.labelPeriod5.Visible = false;
            labelList.Add(this.labelPeriod1);
            labelList.Add(this.labelPeriod2);
            labelList.Add(this.labelPeriod3);
            labelList.Add(this.labelPeriod4);
            labelList.Add(this.labelPeriod5);
            tempList.Clear();

            DtPare tempValue;
            if (this.checkBoxEnable1.Checked)
            {
                tempValue.dt = this.dateTimePickerBrightBegin1.Value;
                tempValue.grade = this.comboBoxExSeg1BrightnessLv.SelectedIndex;
                tempValue.label = this.labelPeriod1Check;
                tempList.Add(tempValue);
            }
            if (this.checkBoxEnable2.Checked)
            {
                tempValue.dt = this.dateTimePickerBrightBegin2.Value;
                tempValue.grade = this.comboBoxExSeg2BrightnessLv.SelectedIndex;
                tempValue.label = this.labelPeriod2Check;
                tempList.Add(tempValue);
            }
            if (this.checkBoxEnable3.Checked)
            {
                tempValue.dt = this.dateTimePickerBrightBegin3.Value;
                tempValue.grade = this.comboBoxExSeg3BrightnessLv.SelectedIndex;
                tempValue.label = this.labelPeriod3Check;
                tempList.Add(tempValue);
            }
            if (this.checkBoxEnable4.Checked)
            {
                tempValue.dt = this.dateTimePickerBrightBegin4.Value;
                tempValue.grade = this.comboBoxExSeg4BrightnessLv.SelectedIndex;
                tempValue.label = this.labelPeriod4Check;
                tempList.Add(tempValue);
            }

            // 预览区域
            DateTime minDateNow = new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day, 0, 0, 0);
            // These two bounds are today's midnight and 23:59:59, for the first and last bands.
            // Only their hour and minute affect the layout.
            DateTime maxDateNow = new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day, 23, 59, 59);

            // With no period enabled the loop never runs, the strip keeps its default colour and
            // the method returns true. SetOnePreview turns it black once any band is drawn.
            this.panelView.BackColor = Color.Empty;

            // Band 0 runs from midnight to the first start at MaxBrightnessLevel. Band j ends up
            // spanning start j-1 to start j at period j-1's level, because later passes overwrite
            // it. The final band runs from the last start to 23:59:59. For starts 06:00 (level 3)
            // and 18:00 (level 1): 00:00–06:00 at max, 06:00–18:00 at 3, 18:00–23:59 at 1.
            for (int i = 0; i < tempList.Count; i++)
            {
                // Each row's status is reset to OK when its turn comes as the earlier period of a
                // comparison.
                tempList[i].label.Text = "OK";
                tempList[i].label.BackColor = Color.Empty; ;

                // 第一段时间
                if (i == 0)
                {
                    SetOnePreview(labelList[i], i, MaxBrightnessLevel, minDateNow, tempList[i].dt);
                }

                // 最后一段时间
                if (i == tempList.Count - 1)
                {
                    SetOnePreview(labelList[i + 1], i + 1, tempList[i].grade, tempList[i].dt, maxDateNow);
                }

                for (int j = i + 1; j < tempList.Count; j++)
                {
                    // Equal starts pass. The comparison uses the pickers' full DateTime values,
                    // date part included, while the preview uses only hour and minute.
                    bool sts = tempList[i].dt <= tempList[j].dt;
                    // 当前预览区块的大小
                    SetOnePreview(labelList[j], j, tempList[i].grade, tempList[i].dt, tempList[j].dt);
                    if (!sts)
                    {
                        // The first out-of-order later period found is flagged, and validation
                        // stops there, leaving further pairs unchecked.
                        tempList[j].label.Text = "ERROR";
                        tempList[j].label.BackColor = Color.Red;
                        return false;
                    }
                }
            }

            return true;
        }

        /// <summary>
        /// Turns one label into a band across panelView: x from begin's minute of the day, width
        /// from the minute span, text "index:level". Indexes 0 to 4 pick the five colours directly.
        /// If begin is after end, the band is drawn red from end to begin instead.
        /// </summary>
        private void SetOnePreview(Label lable, int index, int value, DateTime begin, DateTime end)
        {
            lable.Visible = true;

            int parentWidth = this.panelView.Width;
            int parentHight = this.panelView.Height;
            List<Color> tempList = new List<Color>();
            tempList.Clear();
            tempList.Add(Color.FromArgb(0, 255, 0));
            tempList.Add(Color.FromArgb(255, 255, 0));
            tempList.Add(Color.FromArgb(255, 0, 255));
            tempList.Add(Color.FromArgb(0, 255, 255));
            tempList.Add(Color.FromArgb(255, 128, 255));
            this.panelView.BackColor = Color.Black;

            // 文字提示
            lable.Text = string.Format("{0}:{1}", index, value);
            if (begin > end)
            {
                lable.BackColor = Color.Red;
                lable.Location = new Point(GetPointLocation(end, parentWidth), 0);
                lable.Size = new System.Drawing.Size(GetSizeWidth(end, begin, parentWidth), parentHight);
            }
            else
            {
               
                lable.BackColor = tempList[index % tempList.Count];
                lable.Location = new Point(GetPointLocation(begin, parentWidth), 0);
                lable.Size = new System.Drawing.Size(GetSizeWidth(begin, end, parentWidth), parentHight);
            }
        }

        /// <summary>
        /// Maps hour and minute to x across the panel, ignoring seconds: on a 549-pixel panel,
        /// 06:00 is 360/1440 × 549 = 137.25, truncated to 137.
        /// </summary>
        private int GetPointLocation(DateTime dt, int parentWidth)
        {
            float labelPointLocation = 0;

            float totalMiu = 1440;  // 24*60
            float dtValue = dt.Hour * 60 + dt.Minute;
            labelPointLocation = (dtValue / totalMiu) * parentWidth;

            return (int)labelPointLocation;
        }

        /// <summary>
        /// Width is proportional to the minute difference, truncated, and at least 1, so equal or
        /// reversed times still leave a visible sliver. For example 06:00 to 18:00 on 549 pixels is
        /// 720/1440 × 549 = 274.
        /// </summary>
        private int GetSizeWidth(DateTime beign, DateTime end, int parentWidth)
        {
            float labelWidth = 0;

            float totalMiu = 1440;  // 24*60
            float dtValue = ((end.Hour * 60 + end.Minute) - (beign.Hour * 60 + beign.Minute));
            labelWidth = (dtValue / totalMiu) * parentWidth;

            return (int)(labelWidth < 1 ? 1 : labelWidth);
        }

        /// <summary>
        /// Called once from Shown; calling it again would subscribe every handler twice. Checkboxes
        /// use Click, so setting Checked in code does not fire it, but picker and combo changes
        /// made by ScreenToUI after a read do.
        /// </summary>
        private void RegisterEvents()
        {
            this.buttonX1.Click += InstructClick;
            this.FormClosing += FormPeriodBrightness_FormClosing;
            // 启用亮度分段时间
            this.checkBoxEnable1.Click += BrightnessPeriodChanged;
            this.checkBoxEnable2.Click += BrightnessPeriodChanged;
            this.checkBoxEnable3.Click += BrightnessPeriodChanged;
            this.checkBoxEnable4.Click += BrightnessPeriodChanged;

            this.dateTimePickerBrightBegin1.ValueChanged += BrightnessPeriodChanged;
            this.comboBoxExSeg1BrightnessLv.SelectedIndexChanged += BrightnessPeriodChanged;

            this.dateTimePickerBrightBegin2.ValueChanged += BrightnessPeriodChanged;
            this.comboBoxExSeg2BrightnessLv.SelectedIndexChanged += BrightnessPeriodChanged;

            this.dateTimePickerBrightBegin3.ValueChanged += BrightnessPeriodChanged;
            this.comboBoxExSeg3BrightnessLv.SelectedIndexChanged += BrightnessPeriodChanged;

            this.dateTimePickerBrightBegin4.ValueChanged += BrightnessPeriodChanged;
            this.comboBoxExSeg4BrightnessLv.SelectedIndexChanged += BrightnessPeriodChanged;
            // 下发定时亮度
            this.buttonXConfigCard.Click += WriteClick;
            // 读取定时亮度
            this.buttonXRead.Click += ReadClick;
        }
        /// <summary>
        /// Shows the instruction text from the message table.
        /// </summary>
        private void InstructClick(object sender, EventArgs e)
        {
            MessageBox.Show(Tools.GetMsgFunc("PeriodBrightnessInstruct"));
        }
        /// <summary>
        /// The two checks are independent: even when a transfer cancels the close, validation still
        /// runs, and if the input is valid UIToScreen still updates the model.
        /// </summary>
        private void FormPeriodBrightness_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (this.sending)
            {
                // 正在通讯中,请等待通讯结束
                MessageBox.Show(Tools.GetMsgFunc("WaitForComm"));
                e.Cancel = true;
            }

            if (!InputValid())
            {
                MessageBox.Show(Tools.GetMsgFunc("InvalidPeriodBrightness"));
                e.Cancel = true;
            }
            else
            {
                // A valid close stores the edits in the screen model without sending anything to
                // the card.
                UIToScreen();
            }
        }

        /// <summary>
        /// Loading values before RegisterEvents keeps the initial fill from firing change handlers;
        /// EnableControls then matches the rows to the loaded checkboxes.
        /// </summary>
        private void FormPeriodBrightness_Shown(object sender, EventArgs e)
        {
            ScreenToUI();

            RegisterEvents();

            EnableControls();
        }

        /// <summary>
        /// 时间段设置变化时刷新控件状态并重新校验
        /// </summary>
        private void BrightnessPeriodChanged(object sender, EventArgs e)
        {
            EnableControls();
            InputValid();
        }

        public void ChangeLanguage()
        {
            
        }

        #endregion

        #region 读取定时亮度

        /// <summary>
        /// When InitCommunication fails, its reason is shown. When it succeeds with a null
        /// communication, nothing happens and no message appears.
        /// </summary>
        private void ReadClick(object sender, EventArgs e)
        {
            string reason;
            CommunicationBase communication;

            if (MainTools.InitCommunication(this.screen, out reason, out communication))
            {
                if (communication != null)
                {
                    CommonCardFunctions.SetCommunication(communication);

                    // The connect outcome is not inspected here; the read is issued regardless,
                    // and its result arrives through the completion event.
                    CommonCardFunctions.Connect(ref reason);

                    // Subscribes before issuing the read so the completion is not missed; the
                    // callback unsubscribes itself, so each click adds exactly one handler.
                    CommonCardFunctions.CommonReadBrightnessPeriodComplete += CommonCardFunctions_CommonReadBrightnessPeriodComplete;

                    this.sending = true;

                    this.EnableBtn(false);

                    CommonCardFunctions.CommonReadBrightnessPeriod(this.screen.ScreenBasicConfig.ScreenAddress, false);
                }
            }
            else
            {
                MessageBox.Show(reason);
            }
        }

        /// <summary>
        /// 读取定时亮度执行完成回调
        /// </summary>
        /// <param name="obj"></param>
        private void CommonCardFunctions_CommonReadBrightnessPeriodComplete(CommonReadDataCompleteArgs obj)
        {
            // UI work here goes through Invoke, since the event is raised by CommonCardFunctions
            // rather than by a control. Unsubscribing first keeps a later read from calling this
            // handler twice.
            CommonCardFunctions.CommonReadBrightnessPeriodComplete -= CommonCardFunctions_CommonReadBrightnessPeriodComplete;

            string reason;
            CommonCardFunctions.Close(out reason);

            this.sending = false;

            ScreenBrightnessPeriod cfg = null;
            // The result text is taken whether or not the read succeeded, and it is always shown
            // to the user.
            string result = obj.Data.CommResult.ResultData.Text;

            if (obj.Data.CommResult.Result == LedCommunicationResult.Success)
            {
                // Only a ScreenBrightnessPeriod payload is accepted; otherwise cfg stays null and
                // the controls are not refreshed.
                cfg = obj.Data.ParsedData as ScreenBrightnessPeriod;

                if (cfg != null)
                {
                    // If an assignment throws ArgumentOutOfRangeException, the fields copied
                    // before it stay, an error message is shown, and cfg stays non-null, so
                    // ScreenToUI still runs.
                    try
                    {
                        this.screen.ScreenPeriodBrightness.Bright_Control = cfg.Bright_Control;
                        this.screen.ScreenPeriodBrightness.No1_time = cfg.No1_time;
                        this.screen.ScreenPeriodBrightness.No1_grade = cfg.No1_grade;
                        this.screen.ScreenPeriodBrightness.No2_time = cfg.No2_time;
                        this.screen.ScreenPeriodBrightness.No2_grade = cfg.No2_grade;
                        this.screen.ScreenPeriodBrightness.No3_time = cfg.No3_time;
                        this.screen.ScreenPeriodBrightness.No3_grade = cfg.No3_grade;
                        this.screen.ScreenPeriodBrightness.No4_time = cfg.No4_time;
                        this.screen.ScreenPeriodBrightness.No4_grade = cfg.No4_grade;
                    }
                    catch (ArgumentOutOfRangeException)
                    {
                        // 不合法数据.       
                        MessageBox.Show(Tools.GetMsgFunc("InvalidData"));
                    }
                }
            }

            // If the form is no longer visible, no message is shown and the buttons are not
            // re-enabled, although the model was already updated above.
            if (this.Visible)
            {
                this.Invoke((Action)(() =>
                {
                    MessageBox.Show(result);

                    if (cfg != null)
                    {
                        ScreenToUI();
                    }

                    EnableBtn(true);
                }));
            }
        }

        /// <summary>
        /// Read and write are toggled together, so only one request is in flight from this form at
        /// a time.
        /// </summary>
        private void EnableBtn(bool flag)
        {
            this.buttonXRead.Enabled = flag;
            this.buttonXConfigCard.Enabled = flag;
        }

        #endregion

        #region 设置定时亮度

        /// <summary>
        /// Bright_Control is a bit mask: period 1 adds 1, period 2 adds 2, period 3 adds 4 and
        /// period 4 adds 8, so periods 1 and 3 give 5.
        /// </summary>
        private void UIToScreen()
        {
            this.screen.ScreenPeriodBrightness.Bright_Control = 0;
            if (this.checkBoxEnable1.Checked)
            {
                this.screen.ScreenPeriodBrightness.Bright_Control = (byte)(this.screen.ScreenPeriodBrightness.Bright_Control + 1);
            }
            if (this.checkBoxEnable2.Checked)
            {
                this.screen.ScreenPeriodBrightness.Bright_Control = (byte)(this.screen.ScreenPeriodBrightness.Bright_Control + 2);
            }
            if (this.checkBoxEnable3.Checked)
            {
                this.screen.ScreenPeriodBrightness.Bright_Control = (byte)(this.screen.ScreenPeriodBrightness.Bright_Control + 4);
            }
            if (this.checkBoxEnable4.Checked)
            {
                this.screen.ScreenPeriodBrightness.Bright_Control = (byte)(this.screen.ScreenPeriodBrightness.Bright_Control + 8);
            }

            // All four times and levels are stored whatever the enabled state. A level is the
            // combo's selected index cast to byte, so no selection, -1, becomes 255.
            this.screen.ScreenPeriodBrightness.No1_time = this.dateTimePickerBrightBegin1.Value;
            this.screen.ScreenPeriodBrightness.No1_grade = (byte)this.comboBoxExSeg1BrightnessLv.SelectedIndex;
            this.screen.ScreenPeriodBrightness.No2_time = this.dateTimePickerBrightBegin2.Value;
            this.screen.ScreenPeriodBrightness.No2_grade = (byte)this.comboBoxExSeg2BrightnessLv.SelectedIndex;
            this.screen.ScreenPeriodBrightness.No3_time = this.dateTimePickerBrightBegin3.Value;
            this.screen.ScreenPeriodBrightness.No3_grade = (byte)this.comboBoxExSeg3BrightnessLv.SelectedIndex;
            this.screen.ScreenPeriodBrightness.No4_time = this.dateTimePickerBrightBegin4.Value;
            this.screen.ScreenPeriodBrightness.No4_grade = (byte)this.comboBoxExSeg4BrightnessLv.SelectedIndex;
        }

        /// <summary>
        /// Decodes the same mask, so 5 checks periods 1 and 3. Setting Checked does not fire the
        /// Click handlers, but setting picker values and combo indexes fires the change handlers
        /// once they are wired.
        /// </summary>
        private void ScreenToUI()
        {
            this.checkBoxEnable1.Checked = ((this.screen.ScreenPeriodBrightness.Bright_Control & 1) == 1);
            this.checkBoxEnable2.Checked = ((this.screen.ScreenPeriodBrightness.Bright_Control & 2) == 2);
            this.checkBoxEnable3.Checked = ((this.screen.ScreenPeriodBrightness.Bright_Control & 4) == 4);
            this.checkBoxEnable4.Checked = ((this.screen.ScreenPeriodBrightness.Bright_Control & 8) == 8);

            this.dateTimePickerBrightBegin1.Value = this.screen.ScreenPeriodBrightness.No1_time;
            // The stored level is taken modulo the item count, so an out-of-range value wraps, for
            // example 20 with 16 items gives 4. An empty list would make the modulo throw
            // DivideByZeroException.
            this.comboBoxExSeg1BrightnessLv.SelectedIndex = this.screen.ScreenPeriodBrightness.No1_grade % this.comboBoxExSeg1BrightnessLv.Items.Count;

            this.dateTimePickerBrightBegin2.Value = this.screen.ScreenPeriodBrightness.No2_time;
            this.comboBoxExSeg2BrightnessLv.SelectedIndex = this.screen.ScreenPeriodBrightness.No2_grade % this.comboBoxExSeg2BrightnessLv.Items.Count;

            this.dateTimePickerBrightBegin3.Value = this.screen.ScreenPeriodBrightness.No3_time;
            this.comboBoxExSeg3BrightnessLv.SelectedIndex = this.screen.ScreenPeriodBrightness.No3_grade % this.comboBoxExSeg3BrightnessLv.Items.Count;

            this.dateTimePickerBrightBegin4.Value = this.screen.ScreenPeriodBrightness.No4_time;
            this.comboBoxExSeg4BrightnessLv.SelectedIndex = this.screen.ScreenPeriodBrightness.No4_grade % this.comboBoxExSeg4BrightnessLv.Items.Count;

            EnableControls();
        }


        /// <summary>
        /// UIToScreen runs before the connection is set up, so the model holds the edits even when
        /// InitCommunication fails.
        /// </summary>
        private void WriteClick(object sender, EventArgs e)
        {
            if (InputValid())
            {
                UIToScreen();

                string reason;
                CommunicationBase communication;

                if (MainTools.InitCommunication(this.screen, out reason, out communication))
                {
                    if (communication != null)
                    {
                        CommonCardFunctions.SetCommunication(communication);

                        CommonCardFunctions.Connect(ref reason);

                        CommonCardFunctions.CommonSetBrightnessPeriodComplete += CommonCardFunctions_CommonSetBrightnessPeriodComplete;

                        this.sending = true;

                        this.EnableBtn(false);

                        // The payload is built from the model just updated by UIToScreen, so it
                        // matches the controls at the moment of the click.
                        CommonCardFunctions.CommonSetBrightnessPeriod(this.screen.ScreenBasicConfig.ScreenAddress, GetPeriodBrightnessData(), false);
                    }
                }
                else
                {
                    MessageBox.Show(reason);
                }
            }
            else
            {
                //新下发的定时亮度非法，请检查后再试
                MessageBox.Show(Tools.GetMsgFunc("InvalidPeriodBrightness"));
            }
        }

        /// <summary>
        /// Serialises the screen model, not the controls, so UIToScreen must run first for the
        /// bytes to reflect the current edits.
        /// </summary>
        private byte[] GetPeriodBrightnessData()
        {
            return CmdHelper.GetPeriodBrightnessData(this.screen.ScreenPeriodBrightness);
        }

        /// <summary>
        /// 设置定时亮度执行完成回调
        /// </summary>
        /// <param name="obj"></param>
        private void CommonCardFunctions_CommonSetBrightnessPeriodComplete(CommonWriteDataCompleteArgs obj)
        {
            // Same pattern as the read callback, but no data is parsed: the connection is closed,
            // the flag is cleared and only the result text is shown.
            CommonCardFunctions.CommonSetBrightnessPeriodComplete -= CommonCardFunctions_CommonSetBrightnessPeriodComplete;

            string reason;
            CommonCardFunctions.Close(out reason);

            this.sending = false;

            string result = obj.WriteDataResult.ResultData.Text;

            if (this.Visible)
            {
                this.Invoke((Action)(() =>
                {
                    MessageBox.Show(result);
                    EnableBtn(true);
                }));
            }
        }

        #endregion

        #region 窗体设计器生成的代码

        private IContainer components = null;

        /// <summary>
        /// Disposes the designer container when disposing; the base class handles the controls.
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
        /// The pickers use "HH:mm" with up-down buttons, so only time of day is edited. The combos
        /// are drop-down lists, so a level is always a list index. groupBox2's caption marks 00:00,
        /// 12:00 and 23:59 above panelView, where labelPeriod1 to 5 become the preview bands.
        /// </summary>
        private void InitializeComponent()
        {
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.labelPeriod4Check = new System.Windows.Forms.Label();
            this.labelPeriod3Check = new System.Windows.Forms.Label();
            this.labelPeriod2Check = new System.Windows.Forms.Label();
            this.labelPeriod1Check = new System.Windows.Forms.Label();
            this.comboBoxExSeg4BrightnessLv = new System.Windows.Forms.ComboBox();
            this.comboBoxExSeg3BrightnessLv = new System.Windows.Forms.ComboBox();
            this.comboBoxExSeg2BrightnessLv = new System.Windows.Forms.ComboBox();
            this.comboBoxExSeg1BrightnessLv = new System.Windows.Forms.ComboBox();
            this.dateTimePickerBrightBegin4 = new System.Windows.Forms.DateTimePicker();
            this.dateTimePickerBrightBegin3 = new System.Windows.Forms.DateTimePicker();
            this.dateTimePickerBrightBegin2 = new System.Windows.Forms.DateTimePicker();
            this.dateTimePickerBrightBegin1 = new System.Windows.Forms.DateTimePicker();
            this.labelX4 = new System.Windows.Forms.Label();
            this.labelX2 = new System.Windows.Forms.Label();
            this.labelX25 = new System.Windows.Forms.Label();
            this.labelX23 = new System.Windows.Forms.Label();
            this.labelX3 = new System.Windows.Forms.Label();
            this.labelX1 = new System.Windows.Forms.Label();
            this.labelX24 = new System.Windows.Forms.Label();
            this.labelX22 = new System.Windows.Forms.Label();
            this.checkBoxEnable4 = new System.Windows.Forms.CheckBox();
            this.checkBoxEnable3 = new System.Windows.Forms.CheckBox();
            this.checkBoxEnable2 = new System.Windows.Forms.CheckBox();
            this.checkBoxEnable1 = new System.Windows.Forms.CheckBox();
            this.buttonXRead = new System.Windows.Forms.Button();
            this.buttonXConfigCard = new System.Windows.Forms.Button();
            this.buttonX1 = new System.Windows.Forms.Button();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.panelView = new System.Windows.Forms.Panel();
            this.labelPeriod5 = new System.Windows.Forms.Label();
            this.labelPeriod4 = new System.Windows.Forms.Label();
            this.labelPeriod3 = new System.Windows.Forms.Label();
            this.labelPeriod2 = new System.Windows.Forms.Label();
            this.labelPeriod1 = new System.Windows.Forms.Label();
            this.groupBox1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.panelView.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.labelPeriod4Check);
            this.groupBox1.Controls.Add(this.labelPeriod3Check);
            this.groupBox1.Controls.Add(this.labelPeriod2Check);
            this.groupBox1.Controls.Add(this.labelPeriod1Check);
            this.groupBox1.Controls.Add(this.comboBoxExSeg4BrightnessLv);
            this.groupBox1.Controls.Add(this.comboBoxExSeg3BrightnessLv);
            this.groupBox1.Controls.Add(this.comboBoxExSeg2BrightnessLv);
            this.groupBox1.Controls.Add(this.comboBoxExSeg1BrightnessLv);
            this.groupBox1.Controls.Add(this.dateTimePickerBrightBegin4);
            this.groupBox1.Controls.Add(this.dateTimePickerBrightBegin3);
            this.groupBox1.Controls.Add(this.dateTimePickerBrightBegin2);
            this.groupBox1.Controls.Add(this.dateTimePickerBrightBegin1);
            this.groupBox1.Controls.Add(this.labelX4);
            this.groupBox1.Controls.Add(this.labelX2);
            this.groupBox1.Controls.Add(this.labelX25);
            this.groupBox1.Controls.Add(this.labelX23);
            this.groupBox1.Controls.Add(this.labelX3);
            this.groupBox1.Controls.Add(this.labelX1);
            this.groupBox1.Controls.Add(this.labelX24);
            this.groupBox1.Controls.Add(this.labelX22);
            this.groupBox1.Controls.Add(this.checkBoxEnable4);
            this.groupBox1.Controls.Add(this.checkBoxEnable3);
            this.groupBox1.Controls.Add(this.checkBoxEnable2);
            this.groupBox1.Controls.Add(this.checkBoxEnable1);
            this.groupBox1.Dock = System.Windows.Forms.DockStyle.Top;
            this.groupBox1.Location = new System.Drawing.Point(0, 0);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(555, 306);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            // 
            // labelPeriod4Check
            // 
            this.labelPeriod4Check.AutoSize = true;
            this.labelPeriod4Check.Location = new System.Drawing.Point(199, 275);
            this.labelPeriod4Check.Name = "labelPeriod4Check";
            this.labelPeriod4Check.Size = new System.Drawing.Size(17, 12);
            this.labelPeriod4Check.TabIndex = 15;
            this.labelPeriod4Check.Text = "OK";
            // 
            // labelPeriod3Check
            // 
            this.labelPeriod3Check.AutoSize = true;
            this.labelPeriod3Check.Location = new System.Drawing.Point(199, 197);
            this.labelPeriod3Check.Name = "labelPeriod3Check";
            this.labelPeriod3Check.Size = new System.Drawing.Size(17, 12);
            this.labelPeriod3Check.TabIndex = 14;
            this.labelPeriod3Check.Text = "OK";
            // 
            // labelPeriod2Check
            // 
            this.labelPeriod2Check.AutoSize = true;
            this.labelPeriod2Check.Location = new System.Drawing.Point(199, 119);
            this.labelPeriod2Check.Name = "labelPeriod2Check";
            this.labelPeriod2Check.Size = new System.Drawing.Size(17, 12);
            this.labelPeriod2Check.TabIndex = 13;
            this.labelPeriod2Check.Text = "OK";
            // 
            // labelPeriod1Check
            // 
            this.labelPeriod1Check.AutoSize = true;
            this.labelPeriod1Check.Location = new System.Drawing.Point(199, 41);
            this.labelPeriod1Check.Name = "labelPeriod1Check";
            this.labelPeriod1Check.Size = new System.Drawing.Size(17, 12);
            this.labelPeriod1Check.TabIndex = 12;
            this.labelPeriod1Check.Text = "OK";
            // 
            // comboBoxExSeg4BrightnessLv
            // 
            this.comboBoxExSeg4BrightnessLv.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxExSeg4BrightnessLv.FormattingEnabled = true;
            this.comboBoxExSeg4BrightnessLv.Location = new System.Drawing.Point(383, 270);
            this.comboBoxExSeg4BrightnessLv.Name = "comboBoxExSeg4BrightnessLv";
            this.comboBoxExSeg4BrightnessLv.Size = new System.Drawing.Size(108, 20);
            this.comboBoxExSeg4BrightnessLv.TabIndex = 3;
            // 
            // comboBoxExSeg3BrightnessLv
            // 
            this.comboBoxExSeg3BrightnessLv.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxExSeg3BrightnessLv.FormattingEnabled = true;
            this.comboBoxExSeg3BrightnessLv.Location = new System.Drawing.Point(383, 193);
            this.comboBoxExSeg3BrightnessLv.Name = "comboBoxExSeg3BrightnessLv";
            this.comboBoxExSeg3BrightnessLv.Size = new System.Drawing.Size(108, 20);
            this.comboBoxExSeg3BrightnessLv.TabIndex = 3;
            // 
            // comboBoxExSeg2BrightnessLv
            // 
            this.comboBoxExSeg2BrightnessLv.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxExSeg2BrightnessLv.FormattingEnabled = true;
            this.comboBoxExSeg2BrightnessLv.Location = new System.Drawing.Point(383, 116);
            this.comboBoxExSeg2BrightnessLv.Name = "comboBoxExSeg2BrightnessLv";
            this.comboBoxExSeg2BrightnessLv.Size = new System.Drawing.Size(108, 20);
            this.comboBoxExSeg2BrightnessLv.TabIndex = 3;
            // 
            // comboBoxExSeg1BrightnessLv
            // 
            this.comboBoxExSeg1BrightnessLv.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxExSeg1BrightnessLv.FormattingEnabled = true;
            this.comboBoxExSeg1BrightnessLv.Location = new System.Drawing.Point(383, 39);
            this.comboBoxExSeg1BrightnessLv.Name = "comboBoxExSeg1BrightnessLv";
            this.comboBoxExSeg1BrightnessLv.Size = new System.Drawing.Size(108, 20);
            this.comboBoxExSeg1BrightnessLv.TabIndex = 3;
            // 
            // dateTimePickerBrightBegin4
            // 
            this.dateTimePickerBrightBegin4.CustomFormat = "HH:mm";
            this.dateTimePickerBrightBegin4.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dateTimePickerBrightBegin4.Location = new System.Drawing.Point(108, 270);
            this.dateTimePickerBrightBegin4.Name = "dateTimePickerBrightBegin4";
            this.dateTimePickerBrightBegin4.ShowUpDown = true;
            this.dateTimePickerBrightBegin4.Size = new System.Drawing.Size(85, 21);
            this.dateTimePickerBrightBegin4.TabIndex = 2;
            // 
            // dateTimePickerBrightBegin3
            // 
            this.dateTimePickerBrightBegin3.CustomFormat = "HH:mm";
            this.dateTimePickerBrightBegin3.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dateTimePickerBrightBegin3.Location = new System.Drawing.Point(108, 193);
            this.dateTimePickerBrightBegin3.Name = "dateTimePickerBrightBegin3";
            this.dateTimePickerBrightBegin3.ShowUpDown = true;
            this.dateTimePickerBrightBegin3.Size = new System.Drawing.Size(85, 21);
            this.dateTimePickerBrightBegin3.TabIndex = 2;
            // 
            // dateTimePickerBrightBegin2
            // 
            this.dateTimePickerBrightBegin2.CustomFormat = "HH:mm";
            this.dateTimePickerBrightBegin2.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dateTimePickerBrightBegin2.Location = new System.Drawing.Point(108, 116);
            this.dateTimePickerBrightBegin2.Name = "dateTimePickerBrightBegin2";
            this.dateTimePickerBrightBegin2.ShowUpDown = true;
            this.dateTimePickerBrightBegin2.Size = new System.Drawing.Size(85, 21);
            this.dateTimePickerBrightBegin2.TabIndex = 2;
            // 
            // dateTimePickerBrightBegin1
            // 
            this.dateTimePickerBrightBegin1.CustomFormat = "HH:mm";
            this.dateTimePickerBrightBegin1.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dateTimePickerBrightBegin1.Location = new System.Drawing.Point(108, 39);
            this.dateTimePickerBrightBegin1.Name = "dateTimePickerBrightBegin1";
            this.dateTimePickerBrightBegin1.ShowUpDown = true;
            this.dateTimePickerBrightBegin1.Size = new System.Drawing.Size(85, 21);
            this.dateTimePickerBrightBegin1.TabIndex = 2;
            // 
            // labelX4
            // 
            this.labelX4.BackColor = System.Drawing.Color.Transparent;
            this.labelX4.Location = new System.Drawing.Point(302, 270);
            this.labelX4.Name = "labelX4";
            this.labelX4.Size = new System.Drawing.Size(84, 16);
            this.labelX4.TabIndex = 1;
            this.labelX4.Text = "Brightness";
            this.labelX4.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // labelX2
            // 
            this.labelX2.BackColor = System.Drawing.Color.Transparent;
            this.labelX2.Location = new System.Drawing.Point(302, 193);
            this.labelX2.Name = "labelX2";
            this.labelX2.Size = new System.Drawing.Size(84, 16);
            this.labelX2.TabIndex = 1;
            this.labelX2.Text = "Brightness";
            this.labelX2.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // labelX25
            // 
            this.labelX25.BackColor = System.Drawing.Color.Transparent;
            this.labelX25.Location = new System.Drawing.Point(302, 116);
            this.labelX25.Name = "labelX25";
            this.labelX25.Size = new System.Drawing.Size(84, 16);
            this.labelX25.TabIndex = 1;
            this.labelX25.Text = "Brightness";
            this.labelX25.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // labelX23
            // 
            this.labelX23.BackColor = System.Drawing.Color.Transparent;
            this.labelX23.Location = new System.Drawing.Point(302, 39);
            this.labelX23.Name = "labelX23";
            this.labelX23.Size = new System.Drawing.Size(84, 16);
            this.labelX23.TabIndex = 1;
            this.labelX23.Text = "Brightness";
            this.labelX23.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // labelX3
            // 
            this.labelX3.BackColor = System.Drawing.Color.Transparent;
            this.labelX3.Location = new System.Drawing.Point(21, 270);
            this.labelX3.Name = "labelX3";
            this.labelX3.Size = new System.Drawing.Size(84, 16);
            this.labelX3.TabIndex = 1;
            this.labelX3.Text = "StartTime";
            this.labelX3.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // labelX1
            // 
            this.labelX1.BackColor = System.Drawing.Color.Transparent;
            this.labelX1.Location = new System.Drawing.Point(21, 193);
            this.labelX1.Name = "labelX1";
            this.labelX1.Size = new System.Drawing.Size(84, 16);
            this.labelX1.TabIndex = 1;
            this.labelX1.Text = "StartTime";
            this.labelX1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // labelX24
            // 
            this.labelX24.BackColor = System.Drawing.Color.Transparent;
            this.labelX24.Location = new System.Drawing.Point(21, 116);
            this.labelX24.Name = "labelX24";
            this.labelX24.Size = new System.Drawing.Size(84, 16);
            this.labelX24.TabIndex = 1;
            this.labelX24.Text = "StartTime";
            this.labelX24.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // labelX22
            // 
            this.labelX22.BackColor = System.Drawing.Color.Transparent;
            this.labelX22.Location = new System.Drawing.Point(21, 39);
            this.labelX22.Name = "labelX22";
            this.labelX22.Size = new System.Drawing.Size(84, 16);
            this.labelX22.TabIndex = 1;
            this.labelX22.Text = "StartTime";
            this.labelX22.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // checkBoxEnable4
            // 
            this.checkBoxEnable4.AutoSize = true;
            this.checkBoxEnable4.Location = new System.Drawing.Point(220, 244);
            this.checkBoxEnable4.Name = "checkBoxEnable4";
            this.checkBoxEnable4.Size = new System.Drawing.Size(66, 16);
            this.checkBoxEnable4.TabIndex = 0;
            this.checkBoxEnable4.Text = "Period4";
            this.checkBoxEnable4.UseVisualStyleBackColor = true;
            // 
            // checkBoxEnable3
            // 
            this.checkBoxEnable3.AutoSize = true;
            this.checkBoxEnable3.Location = new System.Drawing.Point(220, 167);
            this.checkBoxEnable3.Name = "checkBoxEnable3";
            this.checkBoxEnable3.Size = new System.Drawing.Size(66, 16);
            this.checkBoxEnable3.TabIndex = 0;
            this.checkBoxEnable3.Text = "Period3";
            this.checkBoxEnable3.UseVisualStyleBackColor = true;
            // 
            // checkBoxEnable2
            // 
            this.checkBoxEnable2.AutoSize = true;
            this.checkBoxEnable2.Location = new System.Drawing.Point(220, 90);
            this.checkBoxEnable2.Name = "checkBoxEnable2";
            this.checkBoxEnable2.Size = new System.Drawing.Size(66, 16);
            this.checkBoxEnable2.TabIndex = 0;
            this.checkBoxEnable2.Text = "Period2";
            this.checkBoxEnable2.UseVisualStyleBackColor = true;
            // 
            // checkBoxEnable1
            // 
            this.checkBoxEnable1.AutoSize = true;
            this.checkBoxEnable1.Location = new System.Drawing.Point(220, 13);
            this.checkBoxEnable1.Name = "checkBoxEnable1";
            this.checkBoxEnable1.Size = new System.Drawing.Size(66, 16);
            this.checkBoxEnable1.TabIndex = 0;
            this.checkBoxEnable1.Text = "Period1";
            this.checkBoxEnable1.UseVisualStyleBackColor = true;
            // 
            // buttonXRead
            // 
            this.buttonXRead.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.buttonXRead.Location = new System.Drawing.Point(415, 394);
            this.buttonXRead.Name = "buttonXRead";
            this.buttonXRead.Size = new System.Drawing.Size(111, 28);
            this.buttonXRead.TabIndex = 4;
            this.buttonXRead.Text = "Read";
            this.buttonXRead.UseVisualStyleBackColor = true;
            // 
            // buttonXConfigCard
            // 
            this.buttonXConfigCard.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.buttonXConfigCard.Location = new System.Drawing.Point(219, 394);
            this.buttonXConfigCard.Name = "buttonXConfigCard";
            this.buttonXConfigCard.Size = new System.Drawing.Size(111, 28);
            this.buttonXConfigCard.TabIndex = 4;
            this.buttonXConfigCard.Text = "Config";
            this.buttonXConfigCard.UseVisualStyleBackColor = true;
            // 
            // buttonX1
            // 
            this.buttonX1.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.buttonX1.Location = new System.Drawing.Point(23, 394);
            this.buttonX1.Name = "buttonX1";
            this.buttonX1.Size = new System.Drawing.Size(111, 28);
            this.buttonX1.TabIndex = 4;
            this.buttonX1.Text = "Instruct";
            this.buttonX1.UseVisualStyleBackColor = true;
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.panelView);
            this.groupBox2.Dock = System.Windows.Forms.DockStyle.Top;
            this.groupBox2.Location = new System.Drawing.Point(0, 306);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(555, 69);
            this.groupBox2.TabIndex = 9;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "00:00                                     12:00                                     23:59";
            // 
            // panelView
            // 
            this.panelView.Controls.Add(this.labelPeriod5);
            this.panelView.Controls.Add(this.labelPeriod4);
            this.panelView.Controls.Add(this.labelPeriod3);
            this.panelView.Controls.Add(this.labelPeriod2);
            this.panelView.Controls.Add(this.labelPeriod1);
            this.panelView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelView.Location = new System.Drawing.Point(3, 17);
            this.panelView.Name = "panelView";
            this.panelView.Size = new System.Drawing.Size(549, 49);
            this.panelView.TabIndex = 0;
            // 
            // labelPeriod5
            // 
            this.labelPeriod5.BackColor = System.Drawing.Color.Transparent;
            this.labelPeriod5.Location = new System.Drawing.Point(462, 9);
            this.labelPeriod5.Name = "labelPeriod5";
            this.labelPeriod5.Size = new System.Drawing.Size(84, 21);
            this.labelPeriod5.TabIndex = 6;
            this.labelPeriod5.Text = "5";
            this.labelPeriod5.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // labelPeriod4
            // 
            this.labelPeriod4.BackColor = System.Drawing.Color.Transparent;
            this.labelPeriod4.Location = new System.Drawing.Point(349, 9);
            this.labelPeriod4.Name = "labelPeriod4";
            this.labelPeriod4.Size = new System.Drawing.Size(84, 21);
            this.labelPeriod4.TabIndex = 5;
            this.labelPeriod4.Text = "4";
            this.labelPeriod4.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // labelPeriod3
            // 
            this.labelPeriod3.BackColor = System.Drawing.Color.Transparent;
            this.labelPeriod3.Location = new System.Drawing.Point(250, 9);
            this.labelPeriod3.Name = "labelPeriod3";
            this.labelPeriod3.Size = new System.Drawing.Size(84, 21);
            this.labelPeriod3.TabIndex = 4;
            this.labelPeriod3.Text = "3";
            this.labelPeriod3.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // labelPeriod2
            // 
            this.labelPeriod2.BackColor = System.Drawing.Color.Transparent;
            this.labelPeriod2.Location = new System.Drawing.Point(137, 9);
            this.labelPeriod2.Name = "labelPeriod2";
            this.labelPeriod2.Size = new System.Drawing.Size(84, 21);
            this.labelPeriod2.TabIndex = 3;
            this.labelPeriod2.Text = "2";
            this.labelPeriod2.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // labelPeriod1
            // 
            this.labelPeriod1.BackColor = System.Drawing.Color.Transparent;
            this.labelPeriod1.Location = new System.Drawing.Point(36, 9);
            this.labelPeriod1.Name = "labelPeriod1";
            this.labelPeriod1.Size = new System.Drawing.Size(84, 21);
            this.labelPeriod1.TabIndex = 2;
            this.labelPeriod1.Text = "1";
            this.labelPeriod1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // FormPeriodBrightness
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(555, 434);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.buttonXRead);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.buttonXConfigCard);
            this.Controls.Add(this.buttonX1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormPeriodBrightness";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "TimeBrightAdjust";
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.panelView.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.DateTimePicker dateTimePickerBrightBegin1;
        private System.Windows.Forms.Label labelX22;
        private System.Windows.Forms.CheckBox checkBoxEnable1;
        private System.Windows.Forms.ComboBox comboBoxExSeg1BrightnessLv;
        private System.Windows.Forms.Label labelX23;
        private System.Windows.Forms.ComboBox comboBoxExSeg4BrightnessLv;
        private System.Windows.Forms.ComboBox comboBoxExSeg3BrightnessLv;
        private System.Windows.Forms.ComboBox comboBoxExSeg2BrightnessLv;
        private System.Windows.Forms.DateTimePicker dateTimePickerBrightBegin4;
        private System.Windows.Forms.DateTimePicker dateTimePickerBrightBegin3;
        private System.Windows.Forms.DateTimePicker dateTimePickerBrightBegin2;
        private System.Windows.Forms.Label labelX4;
        private System.Windows.Forms.Label labelX2;
        private System.Windows.Forms.Label labelX25;
        private System.Windows.Forms.Label labelX3;
        private System.Windows.Forms.Label labelX1;
        private System.Windows.Forms.Label labelX24;
        private System.Windows.Forms.CheckBox checkBoxEnable4;
        private System.Windows.Forms.CheckBox checkBoxEnable3;
        private System.Windows.Forms.CheckBox checkBoxEnable2;
        private System.Windows.Forms.Button buttonXRead;
        private System.Windows.Forms.Button buttonXConfigCard;
        private System.Windows.Forms.Button buttonX1;
        /// <summary>
        /// Per-row status labels that InputValid sets to OK or ERROR; the first four rows map to
        /// these through DtPare.label.
        /// </summary>
        private System.Windows.Forms.Label labelPeriod4Check;
        private System.Windows.Forms.Label labelPeriod3Check;
        private System.Windows.Forms.Label labelPeriod2Check;
        private System.Windows.Forms.Label labelPeriod1Check;
        private System.Windows.Forms.GroupBox groupBox2;
        /// <summary>
        /// Its width is the 24-hour scale for every band position and size in the preview.
        /// </summary>
        private System.Windows.Forms.Panel panelView;
        private System.Windows.Forms.Label labelPeriod4;
        private System.Windows.Forms.Label labelPeriod3;
        private System.Windows.Forms.Label labelPeriod2;
        private System.Windows.Forms.Label labelPeriod1;
        private System.Windows.Forms.Label labelPeriod5;

        #endregion
    }
}
