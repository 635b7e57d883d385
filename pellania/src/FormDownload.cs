using System;
using System.ComponentModel;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using System.Xml;
using LEDCommon;
using LEDTools;
using LEDUpdate;

namespace pellania
{
    /// <summary>
    /// 下载资源（说明书、帮助文件等）。
    /// The list is download.xml (Root/Download/{Filename, Description}) in the same server folder as
    /// the update description file named in res\download\led-ecs.txt; it is kept as
    /// PathManager.downloadXmlFile and the chosen files go to the download folder.
    /// </summary>
    public partial class FormDownload : Form
    {
        private const string downloadXmlName = "download.xml";

        /// <summary>
        /// Server folder of the list and the files, null until the list is fetched.
        /// </summary>
        string ftpPath;

        /// <summary>
        /// While files download, the progress bar and label are in use, so the form refuses to
        /// close.
        /// </summary>
        bool downloading = false;

        public FormDownload()
        {
            InitializeComponent();
            ApplyResource();
            PicturesIconsManagerHelper.LoadIconToForm(this);
            labelState.Text = null;
            labelSpeed.Text = null;
            buttonDownload.Enabled = false;
            this.Shown += FormDownload_Shown;
            this.Closing += FormDownload_Closing;
            buttonDownload.Click += DownloadClick;
        }

        private void ApplyResource()
        {
            Logger.Log("multilanguage:" + this.Name);
            MultiLanguage.HandleAllControls(this);
            columnHeaderName.Text = Tools.GetMsgFunc("name");
            columnHeaderDescription.Text = Tools.GetMsgFunc("Description");
            columnHeaderResult.Text = Tools.GetMsgFunc("result");
        }

        void FormDownload_Closing(object sender, CancelEventArgs e)
        {
            if (downloading)
            {
                e.Cancel = true;
            }
        }

        /// <summary>
        /// The list is fetched on a worker thread and shown on the UI thread.
        /// </summary>
        void FormDownload_Shown(object sender, EventArgs e)
        {
            labelState.Text = Tools.GetMsgFunc("Acquire");
            Directory.CreateDirectory(PathManager.DownloadTargetPath);
            Thread thread = new Thread(() =>
            {
                string path;
                DownloadFileHelper.GetUpdateDescriptionFile(out path);
                if (path != null)
                {
                    if (File.Exists(PathManager.downloadXmlFile))
                    {
                        File.Delete(PathManager.downloadXmlFile);
                    }
                    DownloadFileHelper.DownloadFile(path + downloadXmlName, PathManager.downloadXmlFile, 0, null, null);
                }
                try
                {
                    this.Invoke(new Action(() => ShowList(path)));
                }
                catch
                {
                    // The form was closed before the list came.
                }
            });
            thread.IsBackground = true;
            thread.Start();
        }

        private void ShowList(string path)
        {
            listViewFiles.Items.Clear();
            try
            {
                if (path != null && File.Exists(PathManager.downloadXmlFile))
                {
                    XmlDocument doc = new XmlDocument();
                    doc.Load(PathManager.downloadXmlFile);
                    foreach (XmlNode node in doc["Root"].ChildNodes)
                    {
                        if (node.Name != "Download" || node["Filename"] == null)
                        {
                            continue;
                        }
                        string filename = node["Filename"].InnerText;
                        ListViewItem item = new ListViewItem(filename);
                        item.SubItems.Add(node["Description"] != null ? node["Description"].InnerText : null);
                        item.SubItems.Add(File.Exists(PathManager.DownloadTargetPath + filename) ? Tools.GetMsgFunc("Saved") : null);
                        listViewFiles.Items.Add(item);
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.Log(string.Format("Download list Exception:{0}", ex.Message));
            }
            ftpPath = path;
            if (listViewFiles.Items.Count > 0)
            {
                labelState.Text = null;
                buttonDownload.Enabled = true;
            }
            else
            {
                labelState.Text = Tools.GetMsgFunc("DownloadListNotFound");
            }
        }

        /// <summary>
        /// The checked files download one after another on the UI thread (DownloadFile moves the
        /// progress bar and keeps the window alive with Application.DoEvents).
        /// </summary>
        private void DownloadClick(object sender, EventArgs e)
        {
            downloading = true;
            buttonDownload.Enabled = false;
            foreach (ListViewItem item in listViewFiles.CheckedItems)
            {
                string file = PathManager.DownloadTargetPath + item.Text;
                Logger.Log("Download:" + ftpPath + item.Text);
                item.SubItems[2].Text = Tools.GetMsgFunc("Acquire");
                // DownloadFile leaves a file only when the server answered; an old copy would hide
                // a failed download.
                if (File.Exists(file))
                {
                    File.Delete(file);
                }
                DownloadFileHelper.DownloadFile(ftpPath + item.Text, file, 0, progressBarDownload, labelSpeed);
                bool ok = File.Exists(file) && new FileInfo(file).Length == progressBarDownload.Maximum;
                item.SubItems[2].Text = Tools.GetMsgFunc(ok ? "Success" : "Failed");
            }
            downloading = false;
            buttonDownload.Enabled = true;
        }
    }
}
