/*
 * Translates the main form's interface texts and handles a set of menu and toolbar actions:
 * language switching, password-gated configuration dialogs, adding programs and the background
 * update check. Choosing a different language stores it through MultiLanguage and restarts the
 * application, while ApplyResource relabels the pages, tree, menus, tool strips, context menus and
 * status bar in place. Several handlers read the screen tree in treeView1, where level 0 nodes
 * carry an LEDScreen in Tag and their children carry LEDProgram objects. One static password
 * dialog is shared by the protected actions and is cleared before each use. Update results and
 * ShowMessage calls reach the status-bar labels through Invoke when they come from another thread.
 */
namespace pellania
{
    using LEDCommon;
    using LEDEffect;
    using LEDEntity;
    using LEDLib;
    using LEDPlayData;
    using LEDTools;
    using LEDTypes;
    using LEDUpdate;
    using LEDWifi;
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.IO;
    using System.Threading;
    using System.Windows.Forms;
    using pellania.Properties;

    public partial class Form1 : Form, ILanguage, IReceiveObj
    {
        /// <summary>
        /// A single static dialog is shared by every Form1 instance and reused on each call, so
        /// callers must clear it first or the previous entry would still be in it.
        /// </summary>
        private static FormPassword passwordForm = new FormPassword();
        /// <summary>
        /// Created when the type is initialized and closed in Form1_Shown, so the splash disappears
        /// once the main form is first shown.
        /// </summary>
        private static FormSplash splashForm = new FormSplash();

        /// <summary>
        /// Order matters here: each page and the navigator relabel themselves first, then the tree
        /// node texts, then MultiLanguage walks the form's controls.
        /// </summary>
        private void ApplyResource()
        {
            this.page_SubTitle.ApplyResource();
            this.page_Richview.ApplyResource();
            this.page_DateTime.ApplyResource();
            this.page_Watch.ApplyResource();
            this.page_Lunar.ApplyResource();
            this.page_Count.ApplyResource();
            this.page_Industry.ApplyResource();
            this.page_Weather.ApplyResource();
            this.page_Background.ApplyResource();
            this.page_Movie.ApplyResource();
            this.page_Screen.ApplyResource();
            this.page_Program.ApplyResource();
            this.navigator1.ApplyResource();
            this.ChangeTreeNodesTextLanguage();
            Logger.Log(string.Format("multilanguage:{0}", this.Name));
            // Tool strip items are not Controls, so the loops below look up each item's text
            // separately.
            MultiLanguage.HandleAllControls(this);
            // Only top-level menu entries and their direct drop-down items are translated; items
            // nested one level deeper keep their old text. Every item on menuStrip1 must be a
            // ToolStripMenuItem or this cast throws.
            foreach (ToolStripMenuItem item in this.menuStrip1.Items)
            {
                item.Text = MultiLanguage.GetUIString(this, item);
                foreach (ToolStripItem item2 in item.DropDownItems)
                {
                    item2.Text = MultiLanguage.GetUIString(this, item2);
                }
            }
            foreach (ToolStripItem item2 in this.toolStripAdjust.Items)
            {
                item2.Text = MultiLanguage.GetUIString(this, item2);
            }
            foreach (ToolStripItem item2 in this.toolStrip2.Items)
            {
                item2.Text = MultiLanguage.GetUIString(this, item2);
            }
            foreach (ToolStripItem item2 in this.toolStrip1.Items)
            {
                item2.Text = MultiLanguage.GetUIString(this, item2);
            }
            foreach (ToolStripItem item2 in this.contextMenuStripCopy.Items)
            {
                item2.Text = MultiLanguage.GetUIString(this, item2);
            }
            foreach (ToolStripItem item2 in this.contextMenuStripPartition.Items)
            {
                item2.Text = MultiLanguage.GetUIString(this, item2);
            }
            foreach (ToolStripItem item2 in this.contextMenuStripProgram.Items)
            {
                item2.Text = MultiLanguage.GetUIString(this, item2);
            }
            foreach (ToolStripItem item2 in this.contextMenuStripScreen.Items)
            {
                item2.Text = MultiLanguage.GetUIString(this, item2);
            }
            foreach (ToolStripItem item2 in this.statusStrip1.Items)
            {
                item2.Text = MultiLanguage.GetUIString(this, item2);
            }
            // Runs after the menu loop, so this text replaces whatever the lookup gave for the
            // Auto entry.
            this.autoToolStripMenuItem.Text = Tools.GetMsgFunc("Auto");
            this.WifiConnectionChanged();
            // Passing through Normal before Maximized makes the state change take effect even when
            // the window was already maximized, and the form ends up maximized.
            this.WindowState = FormWindowState.Normal;
            this.WindowState = FormWindowState.Maximized;
        }
        /// <summary>
        /// Picks the operating system's language; when it already matches the stored language
        /// nothing happens and no message is shown.
        /// </summary>
        private void AutoLanguageClick(object sender, EventArgs e)
        {
            Logger.Log("AutoLanguageClick");
            if (MultiLanguage.GetCurrentLanguage != Tools.GetOsLanguage().ToString())
            {
                MultiLanguage.SetCurrentLanguage(Tools.GetOsLanguage().ToString());
                MessageBox.Show(Tools.GetMsgFunc("RestartSoftwareToApply"));
                // The shared mutex is closed before Application.Restart launches the new process,
                // so this process no longer holds it.
                Program.mutex.Close();
                Application.Restart();
            }
        }
        /// <summary>
        /// Each language handler below follows one pattern: compare with the stored language, store
        /// the new one, tell the user, close the mutex and restart. A click on the current language
        /// does nothing.
        /// </summary>
        private void SimpleChineseClick(object sender, EventArgs e)
        {
            Logger.Log("SimpleChineseClick");
            if (MultiLanguage.GetCurrentLanguage != LanguageCode.chinese.ToString())
            {
                MultiLanguage.SetCurrentLanguage(LanguageCode.chinese.ToString());
                MessageBox.Show(Tools.GetMsgFunc("RestartSoftwareToApply"));
                Program.mutex.Close();
                Application.Restart();
            }
        }
        private void EnglishClick(object sender, EventArgs e)
        {
            Logger.Log("EnglishClick");
            if (MultiLanguage.GetCurrentLanguage != LanguageCode.english.ToString())
            {
                MultiLanguage.SetCurrentLanguage(LanguageCode.English.ToString());
                MessageBox.Show(Tools.GetMsgFunc("RestartSoftwareToApply"));
                Program.mutex.Close();
                Application.Restart();
            }
        }
        private void TraditionalChineseClick(object sender, EventArgs e)
        {
            Logger.Log("TraditionalChineseClick");
            if (MultiLanguage.GetCurrentLanguage != LanguageCode.big5.ToString())
            {
                MultiLanguage.SetCurrentLanguage(LanguageCode.big5.ToString());
                MessageBox.Show(Tools.GetMsgFunc("RestartSoftwareToApply"));
                Program.mutex.Close();
                Application.Restart();
            }
        }
        private void RussianClick(object sender, EventArgs e)
        {
            Logger.Log("RussianClick");
            if (MultiLanguage.GetCurrentLanguage != LanguageCode.russian.ToString())
            {
                MultiLanguage.SetCurrentLanguage(LanguageCode.Russian.ToString());
                MessageBox.Show(Tools.GetMsgFunc("RestartSoftwareToApply"));
                Program.mutex.Close();
                Application.Restart();
            }
        }
        private void KoreanClick(object sender, EventArgs e)
        {
            Logger.Log("KoreanClick");
            if (MultiLanguage.GetCurrentLanguage != LanguageCode.korean.ToString())
            {
                MultiLanguage.SetCurrentLanguage(LanguageCode.Korean.ToString());
                MessageBox.Show(Tools.GetMsgFunc("RestartSoftwareToApply"));
                Program.mutex.Close();
                Application.Restart();
            }
        }
        private void JapaneseClick(object sender, EventArgs e)
        {
            Logger.Log("JapaneseClick");
            if (MultiLanguage.GetCurrentLanguage != LanguageCode.japanese.ToString())
            {
                MultiLanguage.SetCurrentLanguage(LanguageCode.Japanese.ToString());
                MessageBox.Show(Tools.GetMsgFunc("RestartSoftwareToApply"));
                Program.mutex.Close();
                Application.Restart();
            }
        }
        private void GermanClick(object sender, EventArgs e)
        {
            Logger.Log("GermanClick");
            if (MultiLanguage.GetCurrentLanguage != LanguageCode.german.ToString())
            {
                MultiLanguage.SetCurrentLanguage(LanguageCode.German.ToString());
                MessageBox.Show(Tools.GetMsgFunc("RestartSoftwareToApply"));
                Program.mutex.Close();
                Application.Restart();
            }
        }

        /// <summary>
        /// If the configuration directory does not exist the click has no effect and shows no
        /// message.
        /// </summary>
        private void OpenProjDirClick(object sender, EventArgs e)
        {
            string configFileDir = Tools.GetConfigFileDir();
            Logger.Log("OpenProjDirClick");
            if (Directory.Exists(configFileDir))
            {
                DirectoryHelper.OpenDir(configFileDir);
            }
        }
        private void ProductClick(object sender, EventArgs e)
        {
            Logger.Log("ProductClick");
            // Clearing first keeps a password typed on an earlier click from being reused.
            passwordForm.Clear();
            if (passwordForm.ShowDialog() == DialogResult.OK)
            {
                PasswordEnum password = passwordForm.GetPassword();
                // Only this value opens the card editor; any other password, or a cancelled
                // dialog, does nothing.
                if (password == PasswordEnum.Password685)
                {
                    FormCardInfoEdit edit = new FormCardInfoEdit();
                    edit.ShowDialog();
                }
            }
        }
        private void ConfigClick(object sender, EventArgs e)
        {
            Logger.Log("ConfigClick");
            passwordForm.Clear();
            if (passwordForm.ShowDialog() == DialogResult.OK)
            {
                // Two values open the online configuration, differing only in the broadcast flag;
                // the other two listed values, and any value not listed, do nothing.
                switch (passwordForm.GetPassword())
                {
                    case PasswordEnum.Password168:
                        this.OnlineConfig(false);
                        break;

                    case PasswordEnum.Password888:
                        this.OnlineConfig(true);
                        break;

                    case PasswordEnum.Password666:
                        break;

                    case PasswordEnum.Password111:
                        break;
                }
            }
        }
        /// <summary>
        /// Shows the configuration dialog over the current screens, then applies its two result
        /// lists to the tree once the dialog has closed.
        /// </summary>
        private void OnlineConfig(bool broadcast)
        {
            IEnumerable<LEDScreen> newScreenList = null;
            IEnumerable<ScreenInfo> modifiedScreenList = null;
            FormConfiguration configuration = new FormConfiguration(this.GetSreens(), broadcast);
            configuration.ShowDialog();
            newScreenList = configuration.NewScreenList;
            modifiedScreenList = configuration.ModifiedScreenList;
            TreeNode node = null;
            TreeNode program = null;
            // Each new screen gets a tree node with its icon, a new name and one program, and
            // becomes the selected node, so the last new screen is the one left selected.
            foreach (LEDScreen screen in newScreenList)
            {
                node = MainTools.AddExistScreen(screen, this.treeView1);
                node.ImageIndex = screen.TreeImgIndex;
                node.SelectedImageIndex = screen.TreeImgIndex;
                screen.ChangeName();
                program = screen.AddProgram(this.panelExFrame);
                this.treeView1.SelectedNode = node;
            }
            // The colour and size checks are independent: a screen that changed in both gets both
            // updates. For example, an original 128x32 screen now set to 256x32 differs in width,
            // so each of its programs gets ChangeSize(256, 32).
            foreach (ScreenInfo info2 in modifiedScreenList)
            {
                if (info2.OrginClrType != info2.Screen.CurrentColor)
                {
                    // Every child node's Tag must be an LEDProgram; otherwise the as-cast gives
                    // null and the method call throws.
                    foreach (TreeNode node3 in info2.Screen.Node.Nodes)
                    {
                        (node3.Tag as LEDProgram).ChangeColor(info2.Screen.CurrentColor);
                    }
                }
                if ((info2.OrginWidth != info2.Screen.ScreenBasicConfig.ScreenWidth) || (info2.OrginHeight != info2.Screen.ScreenBasicConfig.ScreenHeight))
                {
                    foreach (TreeNode node3 in info2.Screen.Node.Nodes)
                    {
                        (node3.Tag as LEDProgram).ChangeSize(new Size(info2.Screen.ScreenBasicConfig.ScreenWidth, info2.Screen.ScreenBasicConfig.ScreenHeight));
                    }
                }
            }
            this.treeView1.ExpandAll();
            // Setting SelectedNode to the node that is already selected raises no AfterSelect, so
            // the handler is called directly with null arguments to refresh the view after edits.
            if (this.treeView1.Nodes.Count > 0)
            {
                if (this.treeView1.SelectedNode == null)
                {
                    this.treeView1.SelectedNode = this.treeView1.Nodes[0];
                }
                else
                {
                    this.TreeViewAfterSelect(null, null);
                }
            }
        }

        private void UplaySendClick(object sender, EventArgs e)
        {
            Logger.Log("UplaySendClick");
            LEDScreen tag = null;
            // With an empty tree the send dialog gets null. If the selected node holds something
            // other than an LEDScreen, such as a program, the as-cast also yields null.
            if (this.treeView1.Nodes.Count > 0)
            {
                if (this.treeView1.SelectedNode == null)
                {
                    this.treeView1.SelectedNode = this.treeView1.Nodes[0];
                    // The green background marks the node chosen here on the user's behalf because
                    // nothing was selected.
                    this.treeView1.SelectedNode.BackColor = Color.Green;
                }
                tag = this.treeView1.SelectedNode.Tag as LEDScreen;
            }
            FormU6PlaySend send = new FormU6PlaySend(tag);
            send.ShowDialog();
        }

        private void AddProgramClick(object sender, EventArgs e)
        {
            Logger.Log("AddProgramClick");
            if (this.treeView1.SelectedNode != null)
            {
                LEDScreen tag = null;
                // Walks up from the selected node to its screen: level 0 is the screen, level 1 a
                // program, level 2 an item under a program. A deeper node leaves tag null and the
                // AddProgram call throws.
                switch (this.treeView1.SelectedNode.Level)
                {
                    case 0:
                        tag = (LEDScreen) this.treeView1.SelectedNode.Tag;
                        break;

                    case 1:
                        tag = (LEDScreen) this.treeView1.SelectedNode.Parent.Tag;
                        break;

                    case 2:
                        tag = (LEDScreen) this.treeView1.SelectedNode.Parent.Parent.Tag;
                        break;
                }
                TreeNode node = tag.AddProgram(this.panelExFrame);
                // Selecting the new program node moves the view to the program just added.
                this.treeView1.SelectedNode = node;
            }
        }
        private void Form1_Shown(object sender, EventArgs e)
        {
            splashForm.Close();
            // The update check runs on a separate thread so network access does not block the
            // first display of the form.
            Thread thread = new Thread(new ThreadStart(this.AutoCheckUpdate));
            Logger.Log("AutoCheckUpdate");
            // The label is set before the thread starts, so a quick result cannot be overwritten
            // by this text.
            this.toolStripStatusLabelUpdate.Text = Tools.GetMsgFunc("CheckingUpdate");
            thread.Start();
            this.InitTabControl();
            PartitionBackgroundWorker.Run();
        }
        /// <summary>
        /// Fetches the update description off the UI thread, then marshals all label changes back
        /// with Invoke. Any exception, including one from Invoke after the form is gone, is caught
        /// and ignored, and the label keeps its checking text.
        /// </summary>
        private void AutoCheckUpdate()
        {
            try
            {
                string ftpPath;
                string updateDescriptionFile = DownloadFileHelper.GetUpdateDescriptionFile(out ftpPath);
                this.Invoke(new Action(() => {
                    if (DownloadFileHelper.CheckIsLatestVersion(updateDescriptionFile, ftpPath))
                    {
                        // A newer version is reported only when the server version string differs
                        // from Resources.CurrentVersion; equal strings show the latest-version
                        // text and reset the colour.
                        if (DownloadFileHelper.ftpVersion == Resources.CurrentVersion)
                        {
                            this.toolStripStatusLabelUpdate.Text = Tools.GetMsgFunc("LatestVersion");
                            this.toolStripStatusLabelUpdate.BackColor = Color.Empty;
                        }
                        else
                        {
                            this.toolStripStatusLabelUpdate.Text = Tools.GetMsgFunc("FindNewVersion");
                            this.toolStripStatusLabelUpdate.BackColor = Color.Green;
                            // The pop-up is optional and controlled by the UpdateNotice setting;
                            // the green status label is shown either way.
                            if (SystemConfigHelper.UpdateNotice)
                            {
                                MessageBox.Show(Tools.GetMsgFunc("FindNewVersion"));
                            }
                        }
                    }
                    else
                    {
                        // A single space empties the label without setting it to null.
                        this.toolStripStatusLabelUpdate.Text = " ";
                    }
                }));
            }
            catch
            {
            }
        }
        private void RemoveLastUpdateRecord()
        {
            // Deletes the stored update description in the download folder if it is present; a
            // failed delete is ignored.
            if (File.Exists(PathManager.DownloadTargetPath + "VILPUPDATE.xml"))
            {
                try
                {
                    File.Delete(PathManager.DownloadTargetPath + "VILPUPDATE.xml");
                }
                catch
                {
                }
            }
        }
        /// <summary>
        /// Updates the local, remote and status labels from any thread; a null argument leaves its
        /// label unchanged. For example, ShowMessage(null, null, "Sending") changes only the status
        /// label. It always returns null.
        /// </summary>
        public object ShowMessage(object objMaster, object objSlave, object objStatus)
        {
            if (this.InvokeRequired)
            {
                // Invoke waits for the UI thread, so the labels are updated before the method
                // returns on both paths.
                this.Invoke(new Action(() =>
                {
                    if (objMaster != null)
                    {
                        this.toolStripStatusLabelLocal.Text = objMaster.ToString();
                    }
                    if (objSlave != null)
                    {
                        this.toolStripStatusLabelRemote.Text = objSlave.ToString();
                    }
                    if (objStatus != null)
                    {
                        this.toolStripStatusLabelStatus.Text = objStatus.ToString();
                    }
                }));
            }
            else
            {
                if (objMaster != null)
                {
                    this.toolStripStatusLabelLocal.Text = objMaster.ToString();
                }
                if (objSlave != null)
                {
                    this.toolStripStatusLabelRemote.Text = objSlave.ToString();
                }
                if (objStatus != null)
                {
                    this.toolStripStatusLabelStatus.Text = objStatus.ToString();
                }
            }
            return null;
        }

        /// <summary>
        /// Groups a card name, a screen colour type, a width and height, a node level and an
        /// untyped object into one value.
        /// </summary>
        private struct S_Clipbord
        {
            public string wlpCardName;
            public ScreenColorType screenColor;
            public int screenWidth;
            public int screenHeight;
            public int clipNodeLevel;
            public object obj;
        }
    }
}
