using System;
using System.ComponentModel;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using LEDCommon;
using LEDTools;
using LEDUpdate;

namespace pellania
{
    /// <summary>
    /// 检查更新：下载版本描述文件（地址在res\download\led-ecs.txt），与当前版本比较，有新版本时下载安装文件到download目录
    /// </summary>
    public partial class FormUpdate : Form
    {
        /// <summary>
        /// While the installer downloads, the progress bar and label are in use, so the form
        /// refuses to close.
        /// </summary>
        bool downloading = false;

        public FormUpdate()
        {
            InitializeComponent();
            ApplyResource();
            PicturesIconsManagerHelper.LoadIconToForm(this);
            labelVersion.Text = Properties.Resources.CurrentVersion;
            labelState.Text = null;
            labelSpeed.Text = null;
            buttonDownload.Enabled = false;
            this.Shown += FormUpdate_Shown;
            this.Closing += FormUpdate_Closing;
            buttonCheck.Click += CheckClick;
            buttonDownload.Click += DownloadClick;
        }

        private void ApplyResource()
        {
            Logger.Log("multilanguage:" + this.Name);
            MultiLanguage.HandleAllControls(this);
        }

        void FormUpdate_Shown(object sender, EventArgs e)
        {
            CheckUpdate();
        }

        void FormUpdate_Closing(object sender, CancelEventArgs e)
        {
            if (downloading)
            {
                e.Cancel = true;
            }
        }

        private void CheckClick(object sender, EventArgs e)
        {
            CheckUpdate();
        }

        /// <summary>
        /// The description file is fetched on a worker thread, as the automatic check at start does,
        /// and read back on the UI thread.
        /// </summary>
        private void CheckUpdate()
        {
            Logger.Log("CheckUpdate");
            buttonCheck.Enabled = false;
            buttonDownload.Enabled = false;
            textBoxDescription.Text = null;
            labelState.Text = Tools.GetMsgFunc("CheckingUpdate");
            Directory.CreateDirectory(PathManager.DownloadTargetPath);
            // GetUpdateDescriptionFile names the file even when its download fails; an old copy
            // would be read as this check's answer.
            File.Delete(PathManager.DownloadTargetPath + "VILPUPDATE.xml");
            Thread thread = new Thread(() =>
            {
                string ftpPath;
                string updateDescriptionFile = DownloadFileHelper.GetUpdateDescriptionFile(out ftpPath);
                try
                {
                    this.Invoke(new Action(() => ShowCheckResult(updateDescriptionFile, ftpPath)));
                }
                catch
                {
                    // The form was closed before the check finished.
                }
            });
            thread.IsBackground = true;
            thread.Start();
        }

        private void ShowCheckResult(string updateDescriptionFile, string ftpPath)
        {
            buttonCheck.Enabled = true;
            if (DownloadFileHelper.CheckIsLatestVersion(updateDescriptionFile, ftpPath))
            {
                textBoxDescription.Text = DownloadFileHelper.latestVersionDescription;
                // Same rule as the automatic check: any version other than this build's is new.
                if (DownloadFileHelper.ftpVersion == Properties.Resources.CurrentVersion)
                {
                    labelState.Text = Tools.GetMsgFunc("LatestVersion");
                }
                else
                {
                    labelState.Text = Tools.GetMsgFunc("FindNewVersion");
                    buttonDownload.Enabled = true;
                }
            }
            else
            {
                labelState.Text = Tools.GetMsgFunc("CheckUpdateFailed");
            }
        }

        /// <summary>
        /// DownloadFile runs on the UI thread: it moves the progress bar and keeps the window
        /// alive with Application.DoEvents.
        /// </summary>
        private void DownloadClick(object sender, EventArgs e)
        {
            string file = DownloadFileHelper.downloadFilePath;
            Logger.Log("DownloadUpdate:" + DownloadFileHelper.downloadLinkPath);
            downloading = true;
            buttonCheck.Enabled = false;
            buttonDownload.Enabled = false;
            // DownloadFile leaves a file only when the server answered; an old copy would hide a
            // failed download.
            if (File.Exists(file))
            {
                File.Delete(file);
            }
            DownloadFileHelper.DownloadFile(DownloadFileHelper.downloadLinkPath, file, 0, progressBarDownload, labelSpeed);
            downloading = false;
            buttonCheck.Enabled = true;
            if (File.Exists(file) && new FileInfo(file).Length == progressBarDownload.Maximum)
            {
                labelState.Text = string.Format("{0}:{1}", Tools.GetMsgFunc("DownloadComplete"), file);
            }
            else
            {
                labelState.Text = Tools.GetMsgFunc("Failed");
                buttonDownload.Enabled = true;
            }
        }
    }
}
