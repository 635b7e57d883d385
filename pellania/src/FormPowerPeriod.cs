/*
 * Edits up to four daily power-on/off periods of an LED screen, keeping them in the screen's
 * ScreenPeriodOnOff object and exchanging them with the card over a communication link. At
 * construction the controls are filled from that object; after that, every checkbox click or
 * picker change re-enables the pickers and redraws a 24-hour bar preview. Edits go back into the
 * object when the form closes with valid input, and again just before a write. Reads and writes
 * run asynchronously: a completion event is subscribed before the request, removed in its handler,
 * and the UI is updated through Invoke.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using LEDCardFunctions;
using LEDCommon;
using LEDEntity;
using LEDTools;
using System.Drawing;

namespace pellania
{
    /// <summary>
    /// 开关机定时
    /// </summary>
    public partial class FormPowerPeriod : Form, ILanguage
    {
        /// <summary>
        /// True from the moment a read or write request is sent until its completion handler runs;
        /// FormClosing checks it to refuse closing while a request is in flight.
        /// </summary>
        private bool sending = false;
        /// <summary>
        /// Shared configuration object: Save and the read handler write into its ScreenPeriodOnOff,
        /// UIparamtoControls reads from it, and the write payload is encoded from it.
        /// </summary>
        private readonly LEDScreen screen;

        public FormPowerPeriod(LEDScreen screen)
        {
            // Order matters: screen must be assigned before UIparamtoControls reads it, and events
            // are registered last so that loading the initial values does not raise
            // PowerPeriodChanged; EnableControls and SetPreview are called explicitly instead.
            InitializeComponent();
            PicturesIconsManagerHelper.LoadIconToForm(this);
            ApplyResource();
            this.screen = screen;
            UIparamtoControls();
            EnableControls();
            SetPreview();
            RegisterEvents();
        }

        void RegisterEvents()
        {
            // Checkboxes use Click, which fires on user clicks but not when Checked is set in
            // code; picker ValueChanged fires in both cases.
            checkBox1.Click += new EventHandler(PowerPeriodChanged);
            checkBox2.Click += new EventHandler(PowerPeriodChanged);
            checkBox3.Click += new EventHandler(PowerPeriodChanged);
            checkBox4.Click += new EventHandler(PowerPeriodChanged);
            dateTimePickerPowerOn1.ValueChanged += new EventHandler(PowerPeriodChanged);
            dateTimePickerPowerOff1.ValueChanged += new EventHandler(PowerPeriodChanged);

            dateTimePickerPowerOn2.ValueChanged += new EventHandler(PowerPeriodChanged);
            dateTimePickerPowerOff2.ValueChanged += new EventHandler(PowerPeriodChanged);

            dateTimePickerPowerOn3.ValueChanged += new EventHandler(PowerPeriodChanged);
            dateTimePickerPowerOff3.ValueChanged += new EventHandler(PowerPeriodChanged);

            dateTimePickerPowerOn4.ValueChanged += new EventHandler(PowerPeriodChanged);
            dateTimePickerPowerOff4.ValueChanged += new EventHandler(PowerPeriodChanged);

            this.buttonX1.Click += new EventHandler(InstructClick);
            this.buttonXReadInfoBack.Click += new EventHandler(ReadClick);
            this.buttonXConfigCard.Click += new EventHandler(WriteClick);
            this.FormClosing += new FormClosingEventHandler(FormPowerPeriod_FormClosing);
        }

        void EnableControls()
        {
            // Each period's pair of pickers is editable only while its checkbox is ticked.
            dateTimePickerPowerOn1.Enabled = dateTimePickerPowerOff1.Enabled = checkBox1.Checked;
            dateTimePickerPowerOn2.Enabled = dateTimePickerPowerOff2.Enabled = checkBox2.Checked;
            dateTimePickerPowerOn3.Enabled = dateTimePickerPowerOff3.Enabled = checkBox3.Checked;
            dateTimePickerPowerOn4.Enabled = dateTimePickerPowerOff4.Enabled = checkBox4.Checked;
        }

        void FormPowerPeriod_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Cancels the close while a request is in flight; the validation and save below still
            // run after this check.
            if (sending)
            {
                MessageBox.Show(Form1.GetXmlString("WaitForComm"));
                e.Cancel = true;
            }

            // Invalid enabled periods also cancel the close, so closing the form is the point
            // where valid edits are committed to the screen object.
            if (!InputValid())
            {
                MessageBox.Show(Form1.GetXmlString("InvalidTimingPower"));
                e.Cancel = true;
            }
            else
            {
                Save();
            }
        }

        void Save()
        {
            // Show_Control is rebuilt as a bit mask, one bit per ticked period; for example,
            // periods 1 and 3 ticked give 0x01 + 0x04 = 0x05.
            screen.ScreenPeriodOnOff.Show_Control = 0;
            if (checkBox1.Checked) screen.ScreenPeriodOnOff.Show_Control += 0x01;
            if (checkBox2.Checked) screen.ScreenPeriodOnOff.Show_Control += 0x02;
            if (checkBox3.Checked) screen.ScreenPeriodOnOff.Show_Control += 0x04;
            if (checkBox4.Checked) screen.ScreenPeriodOnOff.Show_Control += 0x08;

            // All eight times are copied whether or not their period is ticked, so a disabled
            // period keeps its last picker values.
            screen.ScreenPeriodOnOff.No1_open = dateTimePickerPowerOn1.Value;
            screen.ScreenPeriodOnOff.No1_close = dateTimePickerPowerOff1.Value;

            screen.ScreenPeriodOnOff.No2_open = dateTimePickerPowerOn2.Value;
            screen.ScreenPeriodOnOff.No2_close = dateTimePickerPowerOff2.Value;

            screen.ScreenPeriodOnOff.No3_open = dateTimePickerPowerOn3.Value;
            screen.ScreenPeriodOnOff.No3_close = dateTimePickerPowerOff3.Value;

            screen.ScreenPeriodOnOff.No4_open = dateTimePickerPowerOn4.Value;
            screen.ScreenPeriodOnOff.No4_close = dateTimePickerPowerOff4.Value;
        }

        /// <summary>
        /// 保存之前 先验证时间
        /// </summary>
        private bool InputValid()
        {
            // Only ticked periods are collected, in order 1 to 4, so unticked gaps make neighbours
            // adjacent; with periods 1 and 3 ticked, period 3 is compared against period 1.
            var validateList = new List<DtPare>();
            // DtPare is a struct, so Add stores a copy and reusing this local for the next period
            // leaves earlier entries unchanged; every field is assigned before each Add.
            DtPare data;
            if (checkBox1.Checked)
            {
                data.begin = this.dateTimePickerPowerOn1.Value;
                data.end = dateTimePickerPowerOff1.Value;
                data.labelbegin = this.labelOpen1Check;
                data.labelend = labelClose1Check;
                validateList.Add(data);
            }

            if (checkBox2.Checked)
            {
                data.begin = this.dateTimePickerPowerOn2.Value;
                data.end = dateTimePickerPowerOff2.Value;
                data.labelbegin = this.labelOpen2Check;
                data.labelend = labelClose2Check;
                validateList.Add(data);
            }

            if (checkBox3.Checked)
            {
                data.begin = this.dateTimePickerPowerOn3.Value;
                data.end = dateTimePickerPowerOff3.Value;
                data.labelbegin = this.labelOpen3Check;
                data.labelend = labelClose3Check;
                validateList.Add(data);
            }

            if (checkBox4.Checked)
            {
                data.begin = this.dateTimePickerPowerOn4.Value;
                data.end = dateTimePickerPowerOff4.Value;
                data.labelbegin = this.labelOpen4Check;
                data.labelend = labelClose4Check;
                validateList.Add(data);
            }

            // Rules: a period's open must not be later than its close (equal is allowed), and its
            // close must be strictly earlier than the next collected period's open. For example,
            // 08:00–12:00 followed by 12:00–18:00 fails because 12:00 >= 12:00. The comparisons
            // use whole DateTime values, date part included. With no ticked period the loop is
            // skipped and the result is true.
            for (int i = 0; i < validateList.Count; i++)
            {
                if (validateList[i].begin > validateList[i].end)
                {
                    // A reversed period resets its open label and flags only its close label;
                    // validation stops at this first failure, so labels of later periods keep
                    // their previous state.
                    validateList[i].labelbegin.Text = "OK";
                    validateList[i].labelbegin.BackColor = Color.Empty;
                    validateList[i].labelend.Text = "Error";
                    validateList[i].labelend.BackColor = Color.Red;
                    return false;
                }
                else
                {
                    validateList[i].labelbegin.Text = "OK";
                    validateList[i].labelbegin.BackColor = Color.Empty;
                    validateList[i].labelend.Text = "OK";
                    validateList[i].labelend.BackColor = Color.Empty;

                    if (i + 1 < validateList.Count)
                    {
                        if (validateList[i].end >= validateList[i + 1].begin)
                        {
                            // An overlap is flagged on the next period's open label; that period's
                            // close label is not touched before returning.
                            validateList[i + 1].labelbegin.Text = "Error";
                            validateList[i + 1].labelbegin.BackColor = Color.Red;
                            return false;
                        }
                    }
                }
            }

            return true;
        }

        void SetPreview()
        {
            // Reset first; any ticked period turns the panel black, so the bar stays uncoloured
            // when no period is enabled.
            this.panelView.BackColor = Color.Empty;
            SetOnePreview(checkBox1, labelPeriod1, dateTimePickerPowerOn1, dateTimePickerPowerOff1);
            SetOnePreview(checkBox2, labelPeriod2, dateTimePickerPowerOn2, dateTimePickerPowerOff2);
            SetOnePreview(checkBox3, labelPeriod3, dateTimePickerPowerOn3, dateTimePickerPowerOff3);
            SetOnePreview(checkBox4, labelPeriod4, dateTimePickerPowerOn4, dateTimePickerPowerOff4);
        }

        /// <summary>
        /// Draws one period's label as a bar on a 00:00–24:00 scale across the panel width. A
        /// reversed period is drawn red from close to open, a valid one green from open to close.
        /// Example with width 549 and 06:00–12:00: x = 360/1440*549 = 137.25, truncated to 137, and
        /// width is 137.
        /// </summary>
        void SetOnePreview(CheckBox checkBox, Label lable, DateTimePicker dateTimePickerPowerOn, DateTimePicker dateTimePickerPowerOff)
        {
            int width = panelView.Width;
            int height = panelView.Height;
            if (checkBox.Checked)
            {
                this.panelView.BackColor = Color.Black;
                lable.Visible = true;
                if (dateTimePickerPowerOn.Value > dateTimePickerPowerOff.Value)
                {
                    lable.BackColor = Color.Red;
                    lable.Location = new Point(GetPointLocation(dateTimePickerPowerOff.Value, width), 0);
                    lable.Size = new Size(GetSizeWidth(dateTimePickerPowerOff.Value, dateTimePickerPowerOn.Value, width), height);
                }
                else
                {
                    lable.BackColor = Color.Green;
                    lable.Location = new Point(GetPointLocation(dateTimePickerPowerOn.Value, width), 0);
                    lable.Size = new Size(GetSizeWidth(dateTimePickerPowerOn.Value, dateTimePickerPowerOff.Value, width), height);
                }
            }
            else
            {
                lable.Visible = false;
            }
        }

        /// <summary>
        /// Minutes since midnight are scaled to the panel width, ignoring seconds; 12:00 with width
        /// 549 gives 720/1440*549 = 274.5, truncated to 274.
        /// </summary>
        int GetPointLocation(DateTime dt, int parentWidth)
        {
            float ret = 0f;
            float total = 24f * 60;
            int minute = dt.Hour * 60 + dt.Minute;
            ret = minute / total * parentWidth;
            return (int)ret;
        }

        int GetSizeWidth(DateTime beign, DateTime end, int parentWidth)
        {
            float ret = 0f;
            float total = 24f * 60;
            // The int minute count is divided by a float total, so the division is done in
            // floating point rather than integer arithmetic.
            int minute = end.Hour * 60 + end.Minute - (beign.Hour * 60 + beign.Minute);
            ret = minute / total * parentWidth;
            // Clamped to at least 1 so that equal open and close times still show a 1-pixel bar.
            ret = ret < 1 ? 1f : ret;
            return (int)ret;
        }

        /// <summary>
        /// Shared by all checkboxes and pickers: refreshes picker enabling and the preview after
        /// any change.
        /// </summary>
        void PowerPeriodChanged(object sender, EventArgs e)
        {
            EnableControls();
            SetPreview();
        }

        /// <summary>
        /// Empty ILanguage implementation; text resources are applied once in ApplyResource during
        /// construction.
        /// </summary>
        public void ChangeLanguage() { }

        void ApplyResource()
        {
            Logger.Log(string.Format("multilanguage:{0}", new object[1] { this.Name }));
            MultiLanguage.HandleAllControls(this);
        }

        void WriteClick(object sender, System.EventArgs e)
        {
            // Save must run before sending because GetPeriodPowerData encodes from
            // screen.ScreenPeriodOnOff, not from the controls.
            if (InputValid())
            {
                Save();
                string error;
                LEDCommunication.CommunicationBase comm;
                if (MainTools.InitCommunication(screen, out error, out comm))
                {
                    if (comm != null)
                    {
                        CommonCardFunctions.SetCommunication(comm);
                        CommonCardFunctions.Connect(ref error);
                        // The handler is attached before the request is sent, and sending plus
                        // disabled buttons stay in effect until the handler runs.
                        CommonCardFunctions.CommonSetPowerPeriodComplete += CommonCardFunctions_CommonSetPowerPeriodComplete;
                        sending = true;
                        EnableBtn(false);
                        CommonCardFunctions.CommonSetPowerPeriod(screen.ScreenBasicConfig.ScreenAddress, GetPeriodPowerData(), false);
                    }
                }
                else
                {
                    MessageBox.Show(error);
                }
            }
            else
            {
                MessageBox.Show(Tools.GetMsgFunc("InvalidPeroidPower"));
            }
        }

        private byte[] GetPeriodPowerData()
        {
            // Payload is built from the screen object, so it reflects the last Save rather than
            // any unsaved control edits.
            return CmdHelper.GetPeriodPowerData(this.screen.ScreenPeriodOnOff);
        }

        void CommonCardFunctions_CommonSetPowerPeriodComplete(CommonWriteDataCompleteArgs obj)
        {
            string error;
            // Detaches itself so each request has exactly one subscription and later writes do not
            // run this handler again.
            CommonCardFunctions.CommonSetPowerPeriodComplete -= CommonCardFunctions_CommonSetPowerPeriodComplete;
            CommonCardFunctions.Close(out error);
            sending = false;
            string result = obj.WriteDataResult.ResultData.Text;
            if (this.Visible)
            {
                // Invoke runs the message box and the button re-enable on the form's UI thread;
                // nothing is shown if the form is no longer visible.
                this.Invoke((Action)delegate
                {
                    MessageBox.Show(result);
                    EnableBtn(true);
                });
            }
        }

        void ReadClick(object sender, System.EventArgs e)
        {
            string error;
            LEDCommunication.CommunicationBase comm;
            if (MainTools.InitCommunication(screen, out error, out comm))
            {
                if (comm != null)
                {
                    CommonCardFunctions.SetCommunication(comm);
                    CommonCardFunctions.Connect(ref error);
                    // Same pattern as WriteClick: subscribe, mark sending, disable buttons, then
                    // request.
                    CommonCardFunctions.CommonReadPowerPeriodComplete += CommonCardFunctions_CommonReadPowerPeriodComplete;
                    sending = true;
                    EnableBtn(false);
                    CommonCardFunctions.CommonReadPowerPeriod(screen.ScreenBasicConfig.ScreenAddress, false);
                }
            }
            else
            {
                MessageBox.Show(error);
            }
        }

        void CommonCardFunctions_CommonReadPowerPeriodComplete(CommonReadDataCompleteArgs obj)
        {
            string error;
            CommonCardFunctions.CommonReadPowerPeriodComplete -= CommonCardFunctions_CommonReadPowerPeriodComplete;
            CommonCardFunctions.Close(out error);
            sending = false;
            LEDTypes.ScreenOnOffPeriod cfg = null;
            string result = obj.Data.CommResult.ResultData.Text;
            // Parsed values reach the screen object only when the result is Ok and the parsed data
            // has the expected type.
            if (obj.Data.CommResult.Result == LedCommunicationResult.Ok)
            {
                cfg = obj.Data.ParsedData as LEDTypes.ScreenOnOffPeriod;
                if (cfg != null)
                {
                    try
                    {
                        this.screen.ScreenPeriodOnOff.Show_Control = cfg.Show_Control;
                        this.screen.ScreenPeriodOnOff.No1_open = cfg.No1_open;
                        this.screen.ScreenPeriodOnOff.No1_close = cfg.No1_close;
                        this.screen.ScreenPeriodOnOff.No2_open = cfg.No2_open;
                        this.screen.ScreenPeriodOnOff.No2_close = cfg.No2_close;
                        this.screen.ScreenPeriodOnOff.No3_open = cfg.No3_open;
                        this.screen.ScreenPeriodOnOff.No3_close = cfg.No3_close;
                        this.screen.ScreenPeriodOnOff.No4_open = cfg.No4_open;
                        this.screen.ScreenPeriodOnOff.No4_close = cfg.No4_close;
                    }
                    catch (ArgumentOutOfRangeException)
                    {
                    }
                }
            }
            if (this.Visible)
            {
                this.Invoke((Action)delegate
                {
                    MessageBox.Show(result);
                    // Controls are reloaded only when a configuration was parsed; the result
                    // message is shown either way.
                    if (cfg != null)
                    {
                        ScreenToUI();
                    }
                    EnableBtn(true);
                });
            }
        }

        void EnableBtn(bool flag)
        {
            // The Instruct button is not affected and stays usable during a request.
            buttonXReadInfoBack.Enabled = flag;
            buttonXConfigCard.Enabled = flag;
        }

        void UIparamtoControls()
        {
            // Decodes the Show_Control bit mask; for example, 0x05 ticks periods 1 and 3 and
            // leaves 2 and 4 unticked.
            checkBox1.Checked = (screen.ScreenPeriodOnOff.Show_Control & 0x01) == 0x01;
            checkBox2.Checked = (screen.ScreenPeriodOnOff.Show_Control & 0x02) == 0x02;
            checkBox3.Checked = (screen.ScreenPeriodOnOff.Show_Control & 0x04) == 0x04;
            checkBox4.Checked = (screen.ScreenPeriodOnOff.Show_Control & 0x08) == 0x08;

            dateTimePickerPowerOn1.Value = screen.ScreenPeriodOnOff.No1_open;
            dateTimePickerPowerOff1.Value = screen.ScreenPeriodOnOff.No1_close;
            dateTimePickerPowerOn2.Value = screen.ScreenPeriodOnOff.No2_open;
            dateTimePickerPowerOff2.Value = screen.ScreenPeriodOnOff.No2_close;
            dateTimePickerPowerOn3.Value = screen.ScreenPeriodOnOff.No3_open;
            dateTimePickerPowerOff3.Value = screen.ScreenPeriodOnOff.No3_close;
            dateTimePickerPowerOn4.Value = screen.ScreenPeriodOnOff.No4_open;
            dateTimePickerPowerOff4.Value = screen.ScreenPeriodOnOff.No4_close;
        }

        void ScreenToUI()
        {
            // Setting Checked here raises no Click, so enabling is refreshed explicitly; the
            // preview is redrawn only through picker ValueChanged events raised by the reload.
            UIparamtoControls();
            EnableControls();
        }

        void InstructClick(object sender, System.EventArgs e)
        {
            MessageBox.Show(string.Format("{0}:{1}", Tools.GetMsgFunc("PowerPeroidInstruct"), "Close > Oopen"));
        }

        /// <summary>
        /// Pairs a period's open and close times with their status labels so validation can mark
        /// the right labels when a rule fails.
        /// </summary>
        struct DtPare
        {
            public DateTime begin;

            public Label labelbegin;

            public DateTime end;

            public Label labelend;
        }
    }
}
