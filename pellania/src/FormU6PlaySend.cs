/*
 * Writes the selected screen's play file into a folder the user picks, showing progress and the
 * outcome in the dialog. The constructor fills the screen summary and the relative file path, then
 * wires the handlers. Load closes the dialog when no screen was passed. Send checks the folder,
 * hands the screen and folder to FormSavetoUdisk.SaveUPlayFile with ShowProgress as its callback,
 * and shows either the written path or the error message.
 */
using System;
using System.IO;
using System.Windows.Forms;
using LEDCardFunctions;
using LEDCommon;
using LEDEntity;
using LEDTools;

namespace pellania
{
    /// <summary>
    /// U盘播放发送：把所选屏幕的播放文件写到任意文件夹(例如之后复制到U盘的目录)，
    /// in the same layout as the U-disk save: folder\UPlayFileRoot\UPlayFileName.
    /// </summary>
    public partial class FormU6PlaySend : Form, ILanguage
    {
        private readonly LEDScreen screen;

        public FormU6PlaySend(LEDScreen screen)
        {
            InitializeComponent();
            PicturesIconsManagerHelper.LoadIconToForm(this);
            ApplyResource();
            this.screen = screen;
            if (screen != null)
            {
                textBoxScreen.Text = string.Format("{0}  {1} * {2}", screen.Name, screen.ScreenBasicConfig.ScreenWidth, screen.ScreenBasicConfig.ScreenHeight);
            }
            // Shows the relative path the file will get under whichever folder is chosen.
            labelFile.Text = Path.Combine(CommonCardFunctions.UPlayFileRoot, CommonCardFunctions.UPlayFileName);
            this.Load += FormU6PlaySend_Load;
            this.buttonBrowse.Click += BrowseClick;
            this.buttonSend.Click += SendClick;
        }

        public void ChangeLanguage()
        {
        }

        void ApplyResource()
        {
            Logger.Log(string.Format("multilanguage:{0}", this.Name));
            MultiLanguage.HandleAllControls(this);
        }

        void FormU6PlaySend_Load(object sender, EventArgs e)
        {
            // Form1 passes null when no screen node is selected and the tree is empty.
            if (screen == null)
            {
                MessageBox.Show(Tools.GetMsgFunc("NoScreenSelected"));
                // Setting DialogResult on a modal form closes it, so the dialog never shows with a
                // null screen.
                DialogResult = DialogResult.Cancel;
            }
        }

        void BrowseClick(object sender, EventArgs e)
        {
            using (FolderBrowserDialog dialog = new FolderBrowserDialog())
            {
                if (dialog.ShowDialog() == DialogResult.OK)
                {
                    textBoxPath.Text = dialog.SelectedPath;
                }
            }
        }

        void SendClick(object sender, EventArgs e)
        {
            string root = textBoxPath.Text.Trim();
            // An empty or nonexistent folder stops here, before anything is written.
            if (string.IsNullOrEmpty(root) || !Directory.Exists(root))
            {
                labelResult.Text = Tools.GetMsgFunc("FolderNotExist");
                return;
            }
            // SaveUPlayFile runs on the UI thread inside this handler. The button stays disabled
            // until it returns or throws, and is re-enabled on both paths.
            buttonSend.Enabled = false;
            try
            {
                string file = FormSavetoUdisk.SaveUPlayFile(screen, root, ShowProgress);
                labelResult.Text = string.Format("{0}:{1}", Tools.GetMsgFunc("SaveSuccess"), file);
            }
            catch (Exception ex)
            {
                Logger.Log(string.Format("UPlaySend Exception:{0}", ex.Message));
                labelResult.Text = string.Format("{0}:{1}", Tools.GetMsgFunc("SaveFailed"), ex.Message);
            }
            buttonSend.Enabled = true;
        }

        void ShowProgress(int written, int total)
        {
            // Keeps Maximum at least 1 and clamps Value, since an out-of-range Value throws. With
            // total 0 and written 0, this gives Maximum 1 and Value 0.
            progressBar1.Maximum = Math.Max(total, 1);
            progressBar1.Value = Math.Min(written, progressBar1.Maximum);
            // Forces a repaint while the save is still blocking the message loop.
            progressBar1.Update();
        }
    }
}
