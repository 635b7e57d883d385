/*
 * Builds the About dialog: control texts are translated, labels are filled from application
 * resources, two images and the form icon are loaded, and the computer text box is filled only
 * after the form is first shown.
 */
using LEDCommon;
using LEDLib;
using LEDTools;
using System;
using System.Windows.Forms;

namespace pellania
{
    public partial class FormAbout : Form
    {
        public FormAbout()
        {
            InitializeComponent();
            // Translation runs before InitControls, so the values InitControls assigns afterwards
            // are the ones the labels keep.
            ApplyResource();
            InitControls();
            RegControls();
        }

        private void ApplyResource()
        {
            Logger.Log("multilanguage:" + this.Name);
            MultiLanguage.HandleAllControls(this);
        }

        private void InitControls()
        {
            labelSoftname.Text = Properties.Resources.SoftName;
            labelVersion.Text = Properties.Resources.CurrentVersion;
            labelPublishTime.Text = Properties.Resources.PublishTime;
            textBoxDescription.ReadOnly = true;
            textBoxDescription.Text = Tools.GetMsgFunc("CorporationIntroduction");
            // Both paths are built by appending a file name to PathManager.QrcodePath, so that
            // value must end with a path separator.
            string imgPath1 = PathManager.QrcodePath + "android.png";
            string imgPath2 = PathManager.QrcodePath + "wechat.png";
            textBoxComputer.ReadOnly = true;
            PicturesIconsManagerHelper.LoadImageToPictureBox(imgPath1, pictureBoxAndroid);
            PicturesIconsManagerHelper.LoadImageToPictureBox(imgPath2, pictureBoxWechat);
            PicturesIconsManagerHelper.LoadIconToForm(this);
        }

        private void RegControls()
        {
            this.Shown += FormAbout_Shown;
        }

        /// <summary>
        /// Filling textBoxComputer waits for Shown, so the window appears before
        /// GetSystemInfomation is called.
        /// </summary>
        void FormAbout_Shown(object sender, EventArgs e)
        {
            this.Invoke(new Action(() =>
                {
                    textBoxComputer.Text = SystemHardWareAndSoftWareHelper.GetSystemInfomation();
                }));
        }
    }
}
