using System;
using System.Windows.Forms;
using LEDCommon;
using LEDEntity;

namespace pellania
{
    /// <summary>
    /// 通讯数据窗口。Form1 creates one at start-up and hands Box to the CommunicationLog that all
    /// four links share; the log only writes while the box is visible, so the frames of the jobs
    /// run while this window is open appear here as hex.
    /// </summary>
    public partial class FormShowCommData : Form, ILanguage
    {
        public FormShowCommData()
        {
            InitializeComponent();
            PicturesIconsManagerHelper.LoadIconToForm(this);
            ApplyResource();
            this.buttonClear.Click += ClearClick;
            this.FormClosing += FormShowCommData_FormClosing;
        }

        /// <summary>
        /// 通讯日志输出框
        /// </summary>
        public RichTextBox Box
        {
            get { return richTextBoxData; }
        }

        void ApplyResource()
        {
            Logger.Log(string.Format("multilanguage:{0}", this.Name));
            MultiLanguage.HandleAllControls(this);
        }

        public void ChangeLanguage()
        {
        }

        void ClearClick(object sender, EventArgs e)
        {
            richTextBoxData.Clear();
        }

        /// <summary>
        /// Form1 keeps this instance and shows it again by setting Visible, so closing by the user
        /// only hides it; disposing it would break the next show and the shared log.
        /// </summary>
        void FormShowCommData_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (e.CloseReason == CloseReason.UserClosing)
            {
                e.Cancel = true;
                this.Hide();
            }
        }
    }
}
