/*
 * Edits a screen's module display configuration in a dialog: the constructor copies the module's
 * configuration into a private working copy, ConfigToUI shows it and UIToConfig reads the controls
 * back into it. OK commits the copy to the screen, while Load, Save, Read and Write move the same
 * copy between the controls and an XML file or the control card. Card requests connect through
 * StartComm, attach a one-shot completion handler and set sending, which blocks closing and
 * disables the buttons. The handler then closes the connection and updates the controls on the UI
 * thread.
 */
using System;
using System.IO;
using System.Windows.Forms;
using LEDCardFunctions;
using LEDCommon;
using LEDCommunication;
using LEDEntity;
using LEDTools;
using LEDTypes;

namespace pellania
{
    /// <summary>
    /// 显示设置(高级)：编辑屏幕模组的显示配置(扫描表、极性、色序、译码、移位、传输、频率、行消隐)，
    /// 可从文件加载/保存，也可从控制卡读取或写入控制卡。The values are edited on a copy; OK copies
    /// them into the screen's module display configuration, Cancel leaves it unchanged.
    /// </summary>
    public partial class FormDisplayConfiguration : Form, ILanguage
    {
        /// <summary>
        /// The screen whose ScreenGeneralModule.module_dc is edited; it is written only in OKClick.
        /// </summary>
        private readonly LEDScreen screen;
        /// <summary>
        /// The working copy that every action reads or fills; its reference never changes, and
        /// other configurations are copied into it field by field.
        /// </summary>
        private readonly DisplayConfiguration dc = new DisplayConfiguration();
        /// <summary>
        /// True from sending a card request until its completion handler runs; FormClosing checks
        /// it.
        /// </summary>
        private bool sending = false;

        public FormDisplayConfiguration(LEDScreen screen)
        {
            // The combos are filled before ConfigToUI runs, because setting SelectedIndex on an
            // empty ComboBox throws ArgumentOutOfRangeException.
            InitializeComponent();
            PicturesIconsManagerHelper.LoadIconToForm(this);
            ApplyResource();
            this.screen = screen;
            InitControls();
            // CopyDisplayConfiguration takes the destination first, so this copies the screen's
            // configuration into dc; OKClick later uses the reverse order.
            DisplayConfigurationManage.CopyDisplayConfiguration(dc, screen.ScreenGeneralModule.module_dc);
            ConfigToUI(dc);
            RegisterEvents();
        }

        void RegisterEvents()
        {
            this.buttonOK.Click += OKClick;
            this.buttonCancel.Click += CancelClick;
            this.buttonLoad.Click += LoadClick;
            this.buttonSave.Click += SaveClick;
            this.buttonRead.Click += ReadClick;
            this.buttonWrite.Click += WriteClick;
            this.FormClosing += FormDisplayConfiguration_FormClosing;
        }

        public void ChangeLanguage()
        {
        }

        void ApplyResource()
        {
            // Logs the form name, then translates the texts of all controls on the form.
            Logger.Log(string.Format("multilanguage:{0}", this.Name));
            MultiLanguage.HandleAllControls(this);
        }

        /// <summary>
        /// Each combo lists its enum in value order, so the selected index is the enum value
        /// (the enums also carry alias names such as Normal, which are left out).
        /// </summary>
        void InitControls()
        {
            // Each item is the localized text for the key, so its position must match the enum
            // value; for example, GRB sits at index 4, which is cast back to ColorSequence value
            // 4.
            FillCombo(comboBoxDataPolar, new string[] { "Negative", "Positive" });
            FillCombo(comboBoxOEPolar, new string[] { "OELow", "OEHigh" });
            FillCombo(comboBoxColorSequence, new string[] { "RG", "GR", "RGB", "RBG", "GRB", "GBR", "BRG", "BGR" });
            FillCombo(comboBoxDecode, new string[] { "Exit138", "No138" });
        }

        static void FillCombo(ComboBox box, string[] keys)
        {
            box.Items.Clear();
            foreach (string key in keys)
            {
                box.Items.Add(Tools.GetMsgFunc(key));
            }
        }

        /// <summary>
        /// Casting an enum to int sets SelectedIndex directly; this relies on the order of the
        /// lists in InitControls.
        /// </summary>
        void ConfigToUI(DisplayConfiguration config)
        {
            checkBoxIntelligence.Checked = config.st.ByNumOrIntelligence;
            textBoxLocation.Text = config.st.Location;
            textBoxInfomation.Text = config.st.Infomation;
            numericUpDownDisplayNumber.Value = Clamp(config.st.DisplayNumber, numericUpDownDisplayNumber);
            numericUpDownScanNumber.Value = Clamp(config.st.ScanNumber, numericUpDownScanNumber);
            numericUpDownSnakeTime.Value = Clamp(config.st.SnakeTime, numericUpDownSnakeTime);
            textBoxScanTable.Text = config.st.ScanTableData;
            comboBoxDataPolar.SelectedIndex = (int)config.datapolar;
            comboBoxOEPolar.SelectedIndex = (int)config.oepolar;
            comboBoxColorSequence.SelectedIndex = (int)config.colorsequence;
            comboBoxDecode.SelectedIndex = (int)config.decode;
            numericUpDownShift.Value = Clamp(config.shift, numericUpDownShift);
            numericUpDownTransport.Value = Clamp(config.transport, numericUpDownTransport);
            numericUpDownFrequency.Value = Clamp(config.frequency, numericUpDownFrequency);
            numericUpDownXyTime.Value = Clamp(config.xytime, numericUpDownXyTime);
        }

        /// <summary>
        /// Keeps a value inside the control's range, which would throw if assigned directly; for
        /// example, with Minimum 0 and Maximum 255, 300 becomes 255 and -5 becomes 0.
        /// </summary>
        static decimal Clamp(int value, NumericUpDown box)
        {
            return Math.Max(box.Minimum, Math.Min(box.Maximum, value));
        }

        /// <summary>
        /// Copies the controls into config. The scan table text is comma-separated hex bytes, a
        /// multiple of 5 of them (ScanTableManage falls back to the default 16-scan table
        /// otherwise, here and when the data is sent); its length is the byte count. Returns
        /// false, with a message, for a token that is not a hex byte.
        /// </summary>
        bool UIToConfig(DisplayConfiguration config)
        {
            byte[] table;
            try
            {
                // This parses the text before any field is written, so an invalid token leaves
                // config unchanged.
                table = ScanTableManage.GetScanTableData(textBoxScanTable.Text);
            }
            catch (Exception ex)
            {
                // Convert.ToByte throws Format/Overflow/Argument exceptions for a token that is
                // not one hex byte.
                Logger.Log(string.Format("ScanTable Exception:{0}", ex.Message));
                labelResult.Text = Tools.GetMsgFunc("InvalidScanTable");
                return false;
            }
            // The remaining fields are plain control reads; the numeric values are truncated to
            // int, and each combo index is cast back to its enum.
            config.st.ByNumOrIntelligence = checkBoxIntelligence.Checked;
            config.st.Location = textBoxLocation.Text;
            config.st.Infomation = textBoxInfomation.Text;
            config.st.DisplayNumber = (int)numericUpDownDisplayNumber.Value;
            config.st.ScanNumber = (int)numericUpDownScanNumber.Value;
            config.st.SnakeTime = (int)numericUpDownSnakeTime.Value;
            // The text is kept as typed: module files are matched by comparing this text.
            config.st.ScanTableData = textBoxScanTable.Text;
            config.st.ScanTableLength = table.Length;
            config.datapolar = (DataPolar)comboBoxDataPolar.SelectedIndex;
            config.oepolar = (OEPolar)comboBoxOEPolar.SelectedIndex;
            config.colorsequence = (ColorSequence)comboBoxColorSequence.SelectedIndex;
            config.decode = (Decode)comboBoxDecode.SelectedIndex;
            config.shift = (int)numericUpDownShift.Value;
            config.transport = (int)numericUpDownTransport.Value;
            config.frequency = (int)numericUpDownFrequency.Value;
            config.xytime = (int)numericUpDownXyTime.Value;
            return true;
        }

        void OKClick(object sender, EventArgs e)
        {
            // An invalid scan table keeps the dialog open with the error message and does not
            // touch the screen's configuration.
            if (UIToConfig(dc))
            {
                DisplayConfigurationManage.CopyDisplayConfiguration(screen.ScreenGeneralModule.module_dc, dc);
                DialogResult = DialogResult.OK;
            }
        }

        void CancelClick(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
        }

        void FormDisplayConfiguration_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Closing by the title bar or by Cancel is refused while a request is pending, so the
            // completion handler still has a live form to report to.
            if (sending)
            {
                MessageBox.Show(Tools.GetMsgFunc("WaitForComm"));
                e.Cancel = true;
            }
        }

        void LoadClick(object sender, EventArgs e)
        {
            using (OpenFileDialog dialog = new OpenFileDialog())
            {
                dialog.Filter = "xml|*.xml";
                // InitialDirectory is set only when the folder exists; otherwise the dialog opens
                // where it chooses.
                if (Directory.Exists(PathManager.ScreenDisplayConfigurationPath))
                {
                    dialog.InitialDirectory = PathManager.ScreenDisplayConfigurationPath;
                }
                if (dialog.ShowDialog() == DialogResult.OK)
                {
                    // A null result means the file could not be read as a configuration; dc and
                    // the controls then stay as they were.
                    DisplayConfiguration config = DisplayConfigurationManage.OpenDisplayConfiguration(dialog.FileName);
                    if (config != null)
                    {
                        DisplayConfigurationManage.CopyDisplayConfiguration(dc, config);
                        ConfigToUI(dc);
                        labelResult.Text = dialog.FileName;
                    }
                    else
                    {
                        labelResult.Text = Tools.GetMsgFunc("OpenFailed");
                    }
                }
            }
        }

        void SaveClick(object sender, EventArgs e)
        {
            // The controls are copied into dc first, so both the suggested file name and the saved
            // content reflect the current edits.
            if (!UIToConfig(dc))
            {
                return;
            }
            using (SaveFileDialog dialog = new SaveFileDialog())
            {
                dialog.Filter = "xml|*.xml";
                // CreateDirectory does nothing if the folder already exists; this makes sure the
                // dialog can start there.
                Directory.CreateDirectory(PathManager.ScreenDisplayConfigurationPath);
                dialog.InitialDirectory = PathManager.ScreenDisplayConfigurationPath;
                dialog.FileName = dc.GetFileName();
                if (dialog.ShowDialog() == DialogResult.OK)
                {
                    bool saved = DisplayConfigurationManage.SaveDisplayConfiguration(dc, dialog.FileName);
                    labelResult.Text = string.Format("{0}:{1}", Tools.GetMsgFunc(saved ? "SaveSuccess" : "SaveFailed"), dialog.FileName);
                }
            }
        }

        /// <summary>
        /// Returns true only when communication was set up with a non-null object and Connect was
        /// called. If setup fails, the error is shown; a successful setup with a null object
        /// returns false silently.
        /// </summary>
        bool StartComm()
        {
            string error;
            CommunicationBase comm;
            if (MainTools.InitCommunication(screen, out error, out comm))
            {
                if (comm != null)
                {
                    CommonCardFunctions.SetCommunication(comm);
                    CommonCardFunctions.Connect(ref error);
                    return true;
                }
            }
            else
            {
                MessageBox.Show(error);
            }
            return false;
        }

        void ReadClick(object sender, EventArgs e)
        {
            if (StartComm())
            {
                // Attached per request and detached in the completion handler.
                CommonCardFunctions.CommonReadDisplayConfigComplete += CommonCardFunctions_CommonReadDisplayConfigComplete;
                // Load and Save stay enabled, but a configuration read from the card replaces dc
                // and the controls when it arrives.
                sending = true;
                EnableBtn(false);
                labelResult.Text = Tools.GetMsgFunc("Sending");
                CommonCardFunctions.CommReadDisplay(screen.ScreenBasicConfig.ScreenAddress, screen.CommIsBroadcast);
            }
        }

        void CommonCardFunctions_CommonReadDisplayConfigComplete(CommonReadDataCompleteArgs obj)
        {
            string error;
            // Detaching first means a later Read adds exactly one handler again, so one completion
            // never runs this code twice.
            CommonCardFunctions.CommonReadDisplayConfigComplete -= CommonCardFunctions_CommonReadDisplayConfigComplete;
            CommonCardFunctions.Close(out error);
            sending = false;
            string result = GetResultText(obj.Data.CommResult);
            DisplayConfiguration config = null;
            if (obj.Data.CommResult.Result == LedCommunicationResult.Ok)
            {
                // The as cast yields null for any other payload type, in which case only the
                // result text is shown.
                config = obj.Data.ParsedData as DisplayConfiguration;
            }
            // Invoke marshals the control updates to the thread that owns them; nothing is updated
            // once the form is no longer visible.
            if (this.Visible)
            {
                this.Invoke((Action)delegate
                {
                    labelResult.Text = string.Format("{0},{1}", Tools.GetMsgFunc("ReadDisplay"), result);
                    if (config != null)
                    {
                        DisplayConfigurationManage.CopyDisplayConfiguration(dc, config);
                        ConfigToUI(dc);
                    }
                    EnableBtn(true);
                });
            }
        }

        void WriteClick(object sender, EventArgs e)
        {
            // The && short-circuits, so a bad scan table stops the write before any connection is
            // made; the bytes sent are built from dc.
            if (UIToConfig(dc) && StartComm())
            {
                CommonCardFunctions.CommonWriteDisplayConfigComplete += CommonCardFunctions_CommonWriteDisplayConfigComplete;
                sending = true;
                EnableBtn(false);
                labelResult.Text = Tools.GetMsgFunc("Sending");
                CommonCardFunctions.CommWriteDisplay(screen.ScreenBasicConfig.ScreenAddress, CmdHelper.GetDisplayData(dc), screen.CommIsBroadcast);
            }
        }

        void CommonCardFunctions_CommonWriteDisplayConfigComplete(CommonWriteDataCompleteArgs obj)
        {
            string error;
            CommonCardFunctions.CommonWriteDisplayConfigComplete -= CommonCardFunctions_CommonWriteDisplayConfigComplete;
            CommonCardFunctions.Close(out error);
            sending = false;
            // The write handler follows the same pattern as the read handler: detach, close, clear
            // sending, then report on the UI thread.
            string result = GetResultText(obj.WriteDataResult);
            if (this.Visible)
            {
                this.Invoke((Action)delegate
                {
                    labelResult.Text = string.Format("{0},{1}", Tools.GetMsgFunc("WriteDisplay"), result);
                    EnableBtn(true);
                });
            }
        }

        /// <summary>
        /// Text sent back by the card takes precedence as the message key; otherwise the result
        /// enum name is used, for example Ok looks up GetMsgFunc("Ok").
        /// </summary>
        static string GetResultText(LedCommunicationResultArgs args)
        {
            if (args.ResultData != null && !string.IsNullOrEmpty(args.ResultData.Text))
            {
                return Tools.GetMsgFunc(args.ResultData.Text);
            }
            return Tools.GetMsgFunc(args.Result.ToString());
        }

        void EnableBtn(bool flag)
        {
            // Only Read, Write, OK and Cancel are toggled, so no second request or commit can
            // start while one is pending.
            buttonRead.Enabled = buttonWrite.Enabled = buttonOK.Enabled = buttonCancel.Enabled = flag;
        }
    }
}
