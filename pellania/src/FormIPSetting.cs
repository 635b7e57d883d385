/*
 * Reads and writes a control card's Ethernet parameters from a dialog. The constructor fills the
 * controls from the screen's stored parameters. Read and Config each open the screen's
 * communication through StartComm, attach a one-shot completion handler to the static
 * CommonCardFunctions events, set the sending flag and disable both buttons before sending. The
 * completion handler detaches itself, closes the communication and clears the flag; if the form is
 * still visible, it updates the result label and controls on the UI thread through Invoke. While
 * the flag is set the dialog cannot be closed.
 */
using System;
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
    /// 以太网参数设置：读取、设置控制卡的网络参数(IP、掩码、网关、DNS、MAC、端口、服务器)。
    /// The card is reached through the screen's own communication settings, which this dialog
    /// does not change; the values edited here are the card's.
    /// </summary>
    public partial class FormIPSetting : Form, ILanguage
    {
        /// <summary>
        /// May be null; the Load handler then cancels the dialog before any request can be sent.
        /// </summary>
        private readonly LEDScreen screen;
        /// <summary>
        /// True from sending a request until its completion handler runs.
        /// </summary>
        private bool sending = false;

        public FormIPSetting(LEDScreen screen)
        {
            InitializeComponent();
            PicturesIconsManagerHelper.LoadIconToForm(this);
            ApplyResource();
            this.screen = screen;
            // Controls keep their designer defaults when there is no screen.
            if (screen != null)
            {
                ParameterToUI(screen.ScreenEthernetParameter);
            }
            // Events are hooked after the controls are filled; ParameterToUI sets the enabled
            // state itself.
            RegisterEvents();
        }

        void RegisterEvents()
        {
            this.Load += FormIPSetting_Load;
            this.FormClosing += FormIPSetting_FormClosing;
            this.buttonRead.Click += ReadClick;
            this.buttonWrite.Click += WriteClick;
            this.checkBoxDhcp.CheckedChanged += DhcpCheckedChanged;
            this.checkBoxClient.CheckedChanged += ClientCheckedChanged;
        }

        public void ChangeLanguage()
        {
        }

        void ApplyResource()
        {
            Logger.Log(string.Format("multilanguage:{0}", this.Name));
            MultiLanguage.HandleAllControls(this);
        }

        void FormIPSetting_Load(object sender, EventArgs e)
        {
            // Without a selected screen there is no link to the card, so the dialog closes at once.
            if (screen == null)
            {
                MessageBox.Show(Tools.GetMsgFunc("NoScreenSelected"));
                // Setting DialogResult during Load closes a modal dialog, and the caller sees
                // Cancel.
                DialogResult = DialogResult.Cancel;
            }
        }

        void FormIPSetting_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (sending)
            {
                MessageBox.Show(Tools.GetMsgFunc("WaitForComm"));
                // The close is refused until the completion handler clears the flag.
                e.Cancel = true;
            }
        }

        void DhcpCheckedChanged(object sender, EventArgs e)
        {
            EnableControls();
        }

        void ClientCheckedChanged(object sender, EventArgs e)
        {
            EnableControls();
        }

        void EnableControls()
        {
            // A card that takes its address by DHCP ignores the fixed address fields.
            textBoxIP.Enabled = textBoxNetMask.Enabled = textBoxGateWay.Enabled = textBoxDNS.Enabled = !checkBoxDhcp.Checked;
            // Server address, port and heartbeat are editable only in client mode.
            textBoxServerIP.Enabled = numericUpDownServerPort.Enabled = numericUpDownHeartBeat.Enabled = checkBoxClient.Checked;
        }

        void ParameterToUI(EthernetParameter ethernet)
        {
            checkBoxDhcp.Checked = ethernet.Dhcp != 0;
            textBoxIP.Text = ethernet.IP;
            textBoxNetMask.Text = ethernet.NetMask;
            textBoxGateWay.Text = ethernet.GateWay;
            textBoxDNS.Text = ethernet.DNS;
            textBoxMAC.Text = ethernet.MAC;
            // Port and server port must lie in 1000 to 65535 and heartbeat in 10 to 255, the spin
            // boxes' ranges, or setting Value throws.
            numericUpDownPort.Value = ethernet.Port;
            checkBoxClient.Checked = ethernet.Client != 0;
            textBoxServerIP.Text = ethernet.ServerIP;
            numericUpDownServerPort.Value = ethernet.ServerPort;
            numericUpDownHeartBeat.Value = ethernet.HeartBeat;
            textBoxDescription.Text = ethernet.NetDescription;
            EnableControls();
        }

        /// <summary>
        /// Starts from the screen's parameters (sign, protocol) and takes every edited field from
        /// the controls. EthernetParameter's setters keep the old value for an address that is not
        /// legal, so the controls are refilled afterwards to show what is really sent.
        /// </summary>
        EthernetParameter UIToParameter()
        {
            EthernetParameter ethernet = new EthernetParameter();
            // Sign, protocol and MACManual have no controls here, so they pass through unchanged
            // from the screen's stored parameters.
            ethernet.Sign = screen.ScreenEthernetParameter.Sign;
            ethernet.Protocol = screen.ScreenEthernetParameter.Protocol;
            ethernet.MACManual = screen.ScreenEthernetParameter.MACManual;
            ethernet.Dhcp = checkBoxDhcp.Checked ? 1 : 0;
            ethernet.IP = textBoxIP.Text.Trim();
            ethernet.NetMask = textBoxNetMask.Text.Trim();
            ethernet.GateWay = textBoxGateWay.Text.Trim();
            ethernet.DNS = textBoxDNS.Text.Trim();
            ethernet.MAC = textBoxMAC.Text.Trim();
            ethernet.Port = (int)numericUpDownPort.Value;
            ethernet.Client = checkBoxClient.Checked ? 1 : 0;
            ethernet.ServerIP = textBoxServerIP.Text.Trim();
            ethernet.ServerPort = (int)numericUpDownServerPort.Value;
            ethernet.HeartBeat = (int)numericUpDownHeartBeat.Value;
            // The card stores exactly 16 description bytes.
            ethernet.NetDescription = textBoxDescription.Text.PadRight(EthernetParameter.NetDescriptionLength).Substring(0, EthernetParameter.NetDescriptionLength);
            return ethernet;
        }

        bool StartComm()
        {
            string error;
            CommunicationBase comm;
            // Returns true only when the communication could be built and is not null. A failure
            // to build it shows its error, while success with a null communication returns false
            // with no message.
            if (MainTools.InitCommunication(screen, out error, out comm))
            {
                if (comm != null)
                {
                    // The communication is set on the static CommonCardFunctions, so every caller
                    // of those functions shares it until Close.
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
                // The handler is attached for each request and detached in the completion handler.
                CommonCardFunctions.CommonReadEthernetComplete += CommonCardFunctions_CommonReadEthernetComplete;
                sending = true;
                EnableBtn(false);
                ShowResult(Tools.GetMsgFunc("Sending"));
                // The request runs asynchronously; the reply arrives in the completion handler
                // below.
                CommonCardFunctions.CommonReadEthernet(screen.ScreenBasicConfig.ScreenAddress, false);
            }
        }

        void CommonCardFunctions_CommonReadEthernetComplete(CommonReadDataCompleteArgs obj)
        {
            string error;
            // The handler detaches itself first, so it never runs for a later request and the next
            // attach adds it only once.
            CommonCardFunctions.CommonReadEthernetComplete -= CommonCardFunctions_CommonReadEthernetComplete;
            CommonCardFunctions.Close(out error);
            // The flag is cleared before the visibility check, so a hidden form can still close.
            sending = false;
            string result = GetResultText(obj.Data.CommResult);
            EthernetParameter ethernet = null;
            // Parameters are taken only from a successful reply; otherwise the controls keep their
            // values and only the result text changes.
            if (obj.Data.CommResult.Result == LedCommunicationResult.Ok)
            {
                ethernet = obj.Data.ParsedData as EthernetParameter;
            }
            // May run off the UI thread; a hidden form only gets its flag cleared.
            if (this.Visible)
            {
                // Invoke runs the updates on the UI thread and waits for them to finish.
                this.Invoke((Action)delegate
                {
                    ShowResult(string.Format("{0},{1}", Tools.GetMsgFunc("ReadEthernet"), result));
                    if (ethernet != null)
                    {
                        ParameterToUI(ethernet);
                    }
                    EnableBtn(true);
                });
            }
        }

        void WriteClick(object sender, EventArgs e)
        {
            EthernetParameter ethernet = UIToParameter();
            ParameterToUI(ethernet);
            if (StartComm())
            {
                CommonCardFunctions.CommonSetEthernetComplete += CommonCardFunctions_CommonSetEthernetComplete;
                sending = true;
                EnableBtn(false);
                ShowResult(Tools.GetMsgFunc("Sending"));
                CommonCardFunctions.CommonSetEthernet(screen.ScreenBasicConfig.ScreenAddress, CmdHelper.GetEthernetData(ethernet), false);
            }
        }

        void CommonCardFunctions_CommonSetEthernetComplete(CommonWriteDataCompleteArgs obj)
        {
            string error;
            CommonCardFunctions.CommonSetEthernetComplete -= CommonCardFunctions_CommonSetEthernetComplete;
            CommonCardFunctions.Close(out error);
            sending = false;
            // Same result lookup as for reading; a write returns no parameters, only its result.
            string result = GetResultText(obj.WriteDataResult);
            if (this.Visible)
            {
                this.Invoke((Action)delegate
                {
                    ShowResult(string.Format("{0},{1}", Tools.GetMsgFunc("SetEthernet"), result));
                    EnableBtn(true);
                });
            }
        }

        static string GetResultText(LedCommunicationResultArgs args)
        {
            // The result's own text, if any, is looked up as a message key; otherwise the name of
            // the result value is, such as "Ok" for LedCommunicationResult.Ok.
            if (args.ResultData != null && !string.IsNullOrEmpty(args.ResultData.Text))
            {
                return Tools.GetMsgFunc(args.ResultData.Text);
            }
            return Tools.GetMsgFunc(args.Result.ToString());
        }

        void ShowResult(string text)
        {
            labelResult.Text = text;
        }

        void EnableBtn(bool flag)
        {
            // Both buttons are disabled together while a request is out, so at most one completion
            // handler is attached at a time.
            buttonRead.Enabled = flag;
            buttonWrite.Enabled = flag;
        }
    }
}
