/*
 * Lists removable drives, lets the user pick one or any other folder, and writes the selected
 * screen's play file there. The constructor fills the drive list, and WndProc refreshes it when a
 * drive arrives or leaves. SaveClick checks the folder and then calls SaveUPlayFile with
 * ShowProgress as its callback. SaveUPlayFile is static and needs only a screen, a folder and an
 * optional callback, so it works without the form. Everything runs on the UI thread: the save
 * button is disabled while the file is written, and the progress bar is repainted after each part.
 */
using System;
using System.IO;
using System.Windows.Forms;
using LEDCardFunctions;
using LEDCommon;
using LEDEntity;
using LEDTools;
using LEDTypes;

namespace pellania
{
    /// <summary>
    /// 保存到U盘：把屏幕的播放文件(校时、配置、显示、开关机、亮度时段和节目数据)写到所选U盘的
    /// UPlayFileRoot\UPlayFileName，控制卡插上U盘即可读取。Removable drives are listed and the
    /// list follows plugging and unplugging; any other folder can be typed or browsed to.
    /// </summary>
    public partial class FormSavetoUdisk : Form, ILanguage
    {
        /// <summary>
        /// Screen whose play file is written; may be null, in which case FormSavetoUdisk_Load shows
        /// a message and sets DialogResult to Cancel.
        /// </summary>
        private readonly LEDScreen screen;

        public FormSavetoUdisk(LEDScreen screen)
        {
            InitializeComponent();
            PicturesIconsManagerHelper.LoadIconToForm(this);
            ApplyResource();
            this.screen = screen;
            // Filled here, before the form is shown, so the first drive is already selected when
            // it opens.
            LoadDrives();
            this.Load += FormSavetoUdisk_Load;
            this.buttonBrowse.Click += BrowseClick;
            this.buttonSave.Click += SaveClick;
        }

        public void ChangeLanguage()
        {
        }

        void ApplyResource()
        {
            Logger.Log(string.Format("multilanguage:{0}", this.Name));
            MultiLanguage.HandleAllControls(this);
        }

        void FormSavetoUdisk_Load(object sender, EventArgs e)
        {
            // Setting DialogResult closes a form shown with ShowDialog, so the user cannot go on
            // to save without a screen.
            if (screen == null)
            {
                MessageBox.Show(Tools.GetMsgFunc("NoScreenSelected"));
                DialogResult = DialogResult.Cancel;
            }
        }

        /// <summary>
        /// A drive plugged in or removed makes Windows send WM_DEVICECHANGE; the list is then read
        /// again.
        /// </summary>
        protected override void WndProc(ref Message m)
        {
            // The base handler runs first so normal message handling is unchanged; the
            // device-change case only adds a reload.
            base.WndProc(ref m);
            if (m.Msg == Consts.WM_DEVICECHANGE)
            {
                int wParam = m.WParam.ToInt32();
                if (wParam == Consts.DBT_DEVICEARRIVAL || wParam == Consts.DBT_DEVICEREMOVECOMPLETE)
                {
                    LoadDrives();
                }
            }
        }

        void LoadDrives()
        {
            // The text is kept before clearing so the chosen drive stays selected if it is still
            // present. A browsed folder is never in Items, so a drive change replaces it with the
            // first listed drive.
            string current = comboBoxDrives.Text;
            comboBoxDrives.Items.Clear();
            foreach (DriveInfo drive in DriveInfo.GetDrives())
            {
                try
                {
                    if (drive.DriveType == DriveType.Removable && drive.IsReady)
                    {
                        comboBoxDrives.Items.Add(drive.RootDirectory.FullName);
                    }
                }
                catch (IOException)
                {
                    // A drive removed while being listed is skipped.
                }
            }
            if (comboBoxDrives.Items.Contains(current))
            {
                comboBoxDrives.Text = current;
            }
            else if (comboBoxDrives.Items.Count > 0)
            {
                comboBoxDrives.SelectedIndex = 0;
            }
            labelResult.Text = comboBoxDrives.Items.Count > 0 ? string.Empty : Tools.GetMsgFunc("NoUdiskFound");
        }

        void BrowseClick(object sender, EventArgs e)
        {
            using (FolderBrowserDialog dialog = new FolderBrowserDialog())
            {
                if (dialog.ShowDialog() == DialogResult.OK)
                {
                    // The folder only replaces the combo text and is not added to Items.
                    comboBoxDrives.Text = dialog.SelectedPath;
                }
            }
        }

        void SaveClick(object sender, EventArgs e)
        {
            string root = comboBoxDrives.Text.Trim();
            // Any existing folder is accepted, not only a removable drive. An empty or missing
            // path sets the message and writes nothing.
            if (string.IsNullOrEmpty(root) || !Directory.Exists(root))
            {
                labelResult.Text = Tools.GetMsgFunc("NoUdiskFound");
                return;
            }
            // Disabled while the synchronous save runs so a second click cannot start another. It
            // is re-enabled after both outcomes because the catch takes every exception.
            buttonSave.Enabled = false;
            try
            {
                string file = SaveUPlayFile(screen, root, ShowProgress);
                labelResult.Text = string.Format("{0}:{1}", Tools.GetMsgFunc("SaveSuccess"), file);
            }
            catch (Exception ex)
            {
                Logger.Log(string.Format("SaveToUdisk Exception:{0}", ex.Message));
                labelResult.Text = string.Format("{0}:{1}", Tools.GetMsgFunc("SaveFailed"), ex.Message);
            }
            buttonSave.Enabled = true;
        }

        void ShowProgress(int written, int total)
        {
            // Maximum is set before Value and Value is capped at it, because a ProgressBar throws
            // when Value exceeds Maximum. A total of 0 still gives a Maximum of 1.
            progressBar1.Maximum = Math.Max(total, 1);
            progressBar1.Value = Math.Min(written, progressBar1.Maximum);
            // Update repaints at once, since the save keeps the UI thread busy and queued paints
            // would otherwise wait until it ends.
            progressBar1.Update();
        }

        /// <summary>
        /// Builds the screen's play file (CommonCardFunctions.GetUPlayData: time, configuration,
        /// display, power periods, brightness periods and package-count frames, then the program
        /// data) and writes it to root\UPlayFileRoot\UPlayFileName, UPackageSize bytes at a time.
        /// Returns the file written; IO errors are left to the caller.
        /// </summary>
        internal static string SaveUPlayFile(LEDScreen screen, string root, Action<int, int> progress)
        {
            // DateTime.Now is read here, so the time data holds the moment the file is built.
            byte[] data = CommonCardFunctions.GetUPlayData(screen.ScreenBasicConfig.ScreenAddress,
                CmdHelper.GetAdjustTimeData(DateTime.Now),
                CmdHelper.GetConfigurationData(screen.ScreenBasicConfig),
                CmdHelper.GetDisplayData(screen.ScreenGeneralModule.module_dc),
                CmdHelper.GetPeriodPowerData(screen.ScreenPeriodOnOff),
                CmdHelper.GetPeriodBrightnessData(screen.ScreenPeriodBrightness),
                screen.GenerateData());

            string dir = Path.Combine(root, CommonCardFunctions.UPlayFileRoot);
            // CreateDirectory does nothing if the folder already exists, and FileMode.Create below
            // overwrites any earlier play file.
            Directory.CreateDirectory(dir);
            string file = Path.Combine(dir, CommonCardFunctions.UPlayFileName);

            // Written in as many parts as the card reads packages (UPackageSize), for the progress.
            int total = Math.Max(1, CommonCardFunctions.GetUPackageCount(data));
            // Uses ceiling division so the parts cover every byte: 10 bytes in 3 packages give
            // parts of 4, 4 and 2. With more packages than bytes the trailing parts are empty: 2
            // bytes in 3 packages give 1, 1 and 0.
            int partSize = Math.Max(1, (data.Length + total - 1) / total);
            using (FileStream fs = new FileStream(file, FileMode.Create, FileAccess.Write))
            {
                int written = 0;
                for (int i = 0; i < total; i++)
                {
                    // Never negative, since written stops at data.Length; this keeps the last,
                    // shorter part inside the array.
                    int len = Math.Min(partSize, data.Length - written);
                    fs.Write(data, written, len);
                    written += len;
                    if (progress != null)
                    {
                        // Reports the part count, not bytes, so progress runs from 1 to total.
                        progress(i + 1, total);
                    }
                }
            }
            Logger.Log(string.Format("UPlayFile:{0},Length:{1}", file, data.Length));
            return file;
        }
    }
}
