/*
 * Asks an LED control card for its hardware info and fills four read-only boxes with the answer. A
 * read starts when the dialog is shown and again on each Read click. ReadClick opens communication
 * for the screen, subscribes to the static completion event, raises the sending flag and starts
 * the read. The completion handler unsubscribes, closes the link, clears the flag and moves the
 * results onto the UI thread. While sending is true, FormClosing refuses to close the dialog.
 */
using System;
using System.Text;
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
    /// 产品查询：读取控制卡的硬件信息(代理号、卡号、版本、芯片序列号)
    /// </summary>
    public partial class FormInquiryProduct : Form, ILanguage
    {
        /// <summary>
        /// May be null; Load then cancels the dialog and Shown skips the read.
        /// </summary>
        private readonly LEDScreen screen;
        private bool sending = false;

        public FormInquiryProduct(LEDScreen screen)
        {
            InitializeComponent();
            PicturesIconsManagerHelper.LoadIconToForm(this);
            ApplyResource();
            this.screen = screen;
            this.Load += FormInquiryProduct_Load;
            this.Shown += FormInquiryProduct_Shown;
            this.FormClosing += FormInquiryProduct_FormClosing;
            this.buttonRead.Click += ReadClick;
        }

        public void ChangeLanguage()
        {
        }

        void ApplyResource()
        {
            Logger.Log(string.Format("multilanguage:{0}", this.Name));
            MultiLanguage.HandleAllControls(this);
        }

        void FormInquiryProduct_Load(object sender, EventArgs e)
        {
            if (screen == null)
            {
                MessageBox.Show(Tools.GetMsgFunc("NoScreenSelected"));
                // Setting DialogResult on a dialog shown modally closes it.
                DialogResult = DialogResult.Cancel;
            }
        }

        /// <summary>
        /// The card is asked as soon as the dialog appears; Read asks again.
        /// </summary>
        void FormInquiryProduct_Shown(object sender, EventArgs e)
        {
            if (screen != null)
            {
                ReadClick(null, null);
            }
        }

        void FormInquiryProduct_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (sending)
            {
                MessageBox.Show(Tools.GetMsgFunc("WaitForComm"));
                e.Cancel = true;
            }
        }

        void ReadClick(object sender, EventArgs e)
        {
            string error;
            CommunicationBase comm;
            // If this succeeds but comm comes back null, nothing happens: the label stays as it is
            // and the button stays enabled.
            if (MainTools.InitCommunication(screen, out error, out comm))
            {
                if (comm != null)
                {
                    CommonCardFunctions.SetCommunication(comm);
                    CommonCardFunctions.Connect(ref error);
                    // Attached per request and detached in the completion handler.
                    CommonCardFunctions.CommonReadCardInfoComplete += CommonCardFunctions_CommonReadCardInfoComplete;
                    sending = true;
                    buttonRead.Enabled = false;
                    labelResult.Text = Tools.GetMsgFunc("Sending");
                    // The handler and the flag are set before this call, so a reply is never
                    // raised before anything is listening for it.
                    CommonCardFunctions.CommonReadCardInfo(screen.ScreenBasicConfig.ScreenAddress, false);
                }
            }
            else
            {
                labelResult.Text = error;
            }
        }

        void CommonCardFunctions_CommonReadCardInfoComplete(CommonReadDataCompleteArgs obj)
        {
            string error;
            // Detaching first keeps one subscription per request, so a later read, from this form
            // or any other, does not run this handler again.
            CommonCardFunctions.CommonReadCardInfoComplete -= CommonCardFunctions_CommonReadCardInfoComplete;
            CommonCardFunctions.Close(out error);
            sending = false;
            LedCommunicationResultArgs commResult = obj.Data.CommResult;
            // Prefers the reply's own text and falls back to the enum name; a reply with no
            // ResultData and Result Ok gives "Ok". Either way the string is then used as a message
            // key.
            string result = (commResult.ResultData != null && !string.IsNullOrEmpty(commResult.ResultData.Text)) ? commResult.ResultData.Text : commResult.Result.ToString();
            CardHardwareInfo info = null;
            if (commResult.Result == LedCommunicationResult.Ok)
            {
                // info stays null unless the result is Ok and the parsed data is a
                // CardHardwareInfo; the boxes then keep their previous values.
                info = obj.Data.ParsedData as CardHardwareInfo;
            }
            // May run off the UI thread; a hidden form only gets its flag cleared.
            if (this.Visible)
            {
                this.Invoke((Action)delegate
                {
                    labelResult.Text = string.Format("{0},{1}", Tools.GetMsgFunc("ReadCardInfo"), Tools.GetMsgFunc(result));
                    if (info != null)
                    {
                        textBoxAgentNo.Text = BytesToText(info.AgentNo);
                        textBoxCardNo.Text = BytesToText(info.CardNo);
                        textBoxVersion.Text = BytesToText(info.Version);
                        textBoxSerialNo.Text = BytesToText(info.SerialNo);
                    }
                    buttonRead.Enabled = true;
                });
            }
        }

        /// <summary>
        /// The card sends its numbers as ASCII characters; anything else is shown as hex bytes.
        /// </summary>
        static string BytesToText(byte[] data)
        {
            if (data == null)
            {
                return string.Empty;
            }
            foreach (byte b in data)
            {
                // Only printable ASCII, 0x20 to 0x7E, counts as text: {0x41,0x42} gives "AB",
                // while {0x41,0x00} is returned whole as hex. An empty array falls through and
                // yields an empty string.
                if (b < 0x20 || b > 0x7E)
                {
                    return BITools.BytesToHex(data);
                }
            }
            return Encoding.ASCII.GetString(data);
        }
    }
}
