/*
 * Handles the project file menu, preview stop, adding partitions to a program, validation before
 * sending and a few password-gated dialogs on the main form. The tree view is the project model:
 * root nodes hold LEDScreen tags, their children LEDProgram tags and the third level Partition
 * tags. A project is stored as a pack file. PackProject serializes the tree to a temporary file
 * through SaveProject, and PackFileHelper writes that first. Each IPackFile partition then appends
 * its own data in tree order. UnpackProject reads everything back in the same order, and
 * AfterDeserialize then rewires the loaded objects to the form.
 */
using System;
using System.Linq;
using System.Runtime.Serialization.Formatters.Binary;
using System.Windows.Forms;
using LEDCardFunctions;
using LEDCommon;
using LEDEffect;
using LEDEntity;
using LEDPlayData;
using LEDTools;
using LEDTypes;
using LEDUpdate;
using LEDWifi;
using System.IO;

namespace pellania
{
    public partial class Form1 : Form, ILanguage, IReceiveObj
    {

        #region 文件菜单的控制
        /// <summary>
        /// Undoes the preview lockout by re-enabling the toolbar buttons, menus, tree, tabs, frame
        /// panel and navigator, then the toolbar and zoom buttons through their helpers.
        /// </summary>
        private void UnInitPreview()
        {
            this.toolStripButtonUp.Enabled = true;
            this.toolStripButtonDown.Enabled = true;
            this.toolStripButtonStretch.Enabled = true;
            this.toolStripButtonPress.Enabled = true;
            this.toolStripButtonPage.Enabled = true;
            this.menuStrip1.Enabled = true;
            this.toolStrip1.Enabled = true;
            this.treeView1.Enabled = true;
            this.tabControl1.Enabled = true;
            this.panelExFrame.Enabled = true;
            this.navigator1.Enabled = true;
            this.EnableToolbar();
            this.EnableZoomButton();
        }
        /// <summary>
        /// Stops the preview of the program that owns the selected node and restores the editing
        /// controls. Nothing is stopped when no node is selected or the selection is a screen, but
        /// the log entry is written in every case.
        /// </summary>
        private void StopPreviewClick(object sender, EventArgs e)
        {
            if (treeView1.SelectedNode != null)
            {
                LEDProgram program = null;
                // Level 1 is a program node, so its own tag is the program. Level 2 is a
                // partition, so the program is the parent's tag. Level 0 leaves program null.
                switch (this.treeView1.SelectedNode.Level)
                {
                    case 1:   //program node                       
                        program = (LEDProgram)this.treeView1.SelectedNode.Tag;
                        break;
                    case 2:    //partition node
                        program = (LEDProgram)this.treeView1.SelectedNode.Parent.Tag;
                        break;
                }

                if (null != program)
                {
                    // Stop is disabled before StopPreview and Start is enabled after it, so the
                    // two buttons never show as enabled together during the switch.
                    this.toolStripButtonStop.Enabled = false;
                    program.StopPreview();
                    program.ShowSubControls();
                    this.toolStripButtonStart.Enabled = true;

                    UnInitPreview();
                }
            }

            Logger.Log("StopPreview");
        }
        /// <summary>
        /// Asks for a save path and returns it, or null when the dialog is not confirmed. Callers
        /// treat null as "do not save".
        /// </summary>
        private string GetInputProjectName()
        {
            SaveFileDialog saveFileDialog = new SaveFileDialog();
            saveFileDialog.DefaultExt = Consts.ProjectExtFileName;
            saveFileDialog.Filter = Consts.ProjectFilter;
            saveFileDialog.InitialDirectory = Tools.GetProjectDir();
            // The suggested name is a fixed prefix, then a 14-digit timestamp (year, month, day,
            // hours, minutes, seconds), then the project extension.
            saveFileDialog.FileName = "MELRIVEX" + DateTime.Now.ToString("yyyyMMddHHmmss") + Consts.ProjectExtFileName;
            Logger.Log("InputProject->" + saveFileDialog.FileName);
            if (DialogResult.OK == saveFileDialog.ShowDialog())
            {
                return saveFileDialog.FileName;
            }
            else
                return null;
        }
        /// <summary>
        /// Reads a pack file written by PackProject. The order of reads must match the order of
        /// writes exactly, because both share the same stream position.
        /// </summary>
        private void UnpackProject(string path)
        {
            Logger.Log("UnpackProject");

            using (FileStream fs = new FileStream(path, FileMode.Open))
            {
                // UnPackFile reads the pack header from fs and leaves the path of the extracted
                // serialized project in PackFileHelper.Path, which is opened just below.
                PackFileHelper.UnPackFile(fs);

                // The serialized project is loaded from the extracted file before the loop below,
                // because the partition nodes that read their extra data only exist once
                // LoadProject has added them to the tree.
                using (FileStream fs2 = new FileStream(PackFileHelper.Path, System.IO.FileMode.Open))
                {
                    LoadProject(fs2);
                }

                // This walks screens, then programs, then partitions in the same order as
                // PackProject, so each IPackFile reads back the bytes it wrote. Any nodes already
                // in the tree before loading are walked too, which is why callers dispose the old
                // screens first.
                for (int i = 0; i < this.treeView1.Nodes.Count; i++)
                {
                    for (int j = 0; j < this.treeView1.Nodes[i].Nodes.Count; j++)
                    {
                        for (int k = 0; k < this.treeView1.Nodes[i].Nodes[j].Nodes.Count; k++)
                        {
                            IPackFile file = this.treeView1.Nodes[i].Nodes[j].Nodes[k].Tag as IPackFile;
                            if (null != file)
                            {
                                // Each packed partition reads its own section from the same
                                // stream, continuing from wherever the previous one stopped.
                                file.UnPackFile(fs);
                            }
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Reads the project settings first and then one TreeNode per screen until the stream ends.
        /// This mirrors SaveProject, which writes the settings and then each root node.
        /// </summary>
        private void LoadProject(FileStream fs)
        {
            // The ProjectFileBinder is assigned as the formatter's Binder, so type resolution for
            // both the project data and the tree nodes goes through it.
            BinaryFormatter bf = new BinaryFormatter { Binder = new ProjectFileBinder() };
            Project.Deserialize(fs, bf);

            TreeNode node = null;
            Logger.Log("LoadProject:" + fs.Length.ToString() + "bytes");
            // There is no count in the stream, so the loop simply reads root nodes until the end.
            // An empty remainder yields an empty tree, and a truncated node makes Deserialize
            // throw.
            while (fs.Position != fs.Length)
            {
                node = (TreeNode)bf.Deserialize(fs);
                this.treeView1.Nodes.Add(node);
            }
        }
        /// <summary>
        /// Writes the project settings and every screen node to a newly named temporary file and
        /// returns its full path. PackProject stores that path in PackFileHelper.Path before
        /// packing.
        /// </summary>
        private string SaveProject()
        {
            string newFileName = Tools.GenerateNewFileName();
            string tmpPathName = Tools.GetTempFileFullPath(newFileName);
            Logger.Log("SaveProject:" + tmpPathName);
            using (FileStream fs = new FileStream(tmpPathName, FileMode.Create))
            {
                BinaryFormatter bf = new BinaryFormatter();
                // The project settings go first because LoadProject reads them back before any
                // tree node.
                Project.Serialize(fs, bf);
                for (int i = 0; i < this.treeView1.Nodes.Count; i++)
                {
                    for (int j = 0; j < this.treeView1.Nodes[i].Nodes.Count; j++)
                    {
                        for (int k = 0; k < this.treeView1.Nodes[i].Nodes[j].Nodes.Count; k++)
                        {
                            // Each partition's rectangle is refreshed by UpdateRect before its
                            // screen's node is serialized, so the saved tree carries the current
                            // positions.
                            var partition = this.treeView1.Nodes[i].Nodes[j].Nodes[k].Tag as Partition;
                            partition.UpdateRect();
                        }
                    }
                    // Serializing the root node writes its whole subtree, with programs and
                    // partitions as child nodes and their tags, as one object graph per screen.
                    bf.Serialize(fs, this.treeView1.Nodes[i]);
                }
            }
            return tmpPathName;
        }
        /// <summary>
        /// Builds the pack file at path and returns whether it was written. Only a missing
        /// directory is caught and reported with the localized error. Any other exception reaches
        /// the caller.
        /// </summary>
        private bool PackProject(string path)
        {
            Logger.Log("PackProject:" + path);
            try
            {
                // FileMode.Create truncates an existing file. WriteThrough together with the Flush
                // below pushes the data out before the method returns.
                using (FileStream fs = new FileStream(path, FileMode.Create, FileAccess.Write, FileShare.None, 8192, FileOptions.WriteThrough))
                {
                    // SaveProject runs first so that PackFile has a finished temporary project
                    // file to embed at the head of the pack.
                    PackFileHelper.Path = SaveProject();
                    //sign that the file is pack file
                    PackFileHelper.PackFile(fs);
                    
                    // Partition data is appended after the header in screen, program, partition
                    // order. UnpackProject depends on this exact order.
                    for (int i = 0; i < this.treeView1.Nodes.Count; i++)
                    {
                        for (int j = 0; j < this.treeView1.Nodes[i].Nodes.Count; j++)
                        {
                            for (int k = 0; k < this.treeView1.Nodes[i].Nodes[j].Nodes.Count; k++)
                            {
                                IPackFile file = this.treeView1.Nodes[i].Nodes[j].Nodes[k].Tag as IPackFile;
                                if (null != file)
                                {
                                    file.PackFile(fs);
                                }
                            }
                        }
                    }
                    fs.Flush();
                }
            }
            catch (DirectoryNotFoundException ex)
            {
                // The message joins the localized error text and the exception message with a
                // colon.
                MessageBox.Show(string.Format("{0}:{1}",GetXmlString("SaveProjError"),ex.Message));
                return false;
            }
            return true;
        }
        /// <summary>
        /// Saves to the recorded last path when there is one, and otherwise asks for a path. The
        /// notice about the save location is shown before every save attempt.
        /// </summary>
        private void SaveProjClick(object sender, EventArgs e)
        {
           bool lastExist= Project.LoadLastSaveInfo();
            string path =null;

            //save to the same place as last time,<save> behavior of newer styles 
            MessageBox.Show(Tools.GetMsgFunc("SaveProjectNotUdisk"));
            // When a last save path exists, the project is written there without a prompt.
            // Otherwise the user picks a path, and cancelling skips saving.
            if (lastExist)
            {
                path = Project.LastSavePath; // the saving path where we store the the project file
            }
            else
            {
                path = GetInputProjectName();
            }
            // The path is recorded and the title refreshed only after the pack succeeds. A
            // cancelled dialog or a failed pack leaves both unchanged.
            if (path != null && PackProject(path))
            {
                Project.SaveProjectPath(path);
                ShowFormTitle();
                MessageBox.Show(GetXmlString("SaveProjectSuccess"), Tools.GetRemindString(), MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            Logger.Log("SaveProjClick");
        }
        /// <summary>
        /// Asks before quitting. On OK it stops a running preview, saves like SaveProjClick and
        /// lets the form close. The close still goes ahead when the user cancels the path dialog or
        /// packing fails. Answering Cancel keeps the form open.
        /// </summary>
        private void Form1_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (DialogResult.OK == MessageBox.Show(GetXmlString("QuitQuery"), Tools.GetRemindString(), MessageBoxButtons.OKCancel, MessageBoxIcon.Question))
            {
                // A disabled Start button means a preview is running, so it is stopped first to
                // restore the controls before saving.
                if (!this.toolStripButtonStart.Enabled)
                {
                    StopPreviewClick(null, null);
                }
                //save info for the last save position in pack project file
                bool lastExist = Project.LoadLastSaveInfo();
                string path=null;
                // This uses the same path choice as SaveProjClick: the recorded last path if
                // present, otherwise a dialog.
                if (lastExist)
                {
                    path = Project.LastSavePath;
                }
                else
                {
                    path = GetInputProjectName();
                }
                if (path != null && PackProject(path))
                {                   
                    Project.SaveProjectPath(path);
                    ShowFormTitle();
                     MessageBox.Show(GetXmlString("SaveProjectSuccess"), Tools.GetRemindString(), MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
                Logger.Log("Application Exit");
                // The form is allowed to close whether or not the save above succeeded.
                e.Cancel = false;
                
            }
            else
            {
                e.Cancel = true;
            }
        }
        /// <summary>
        /// Reconnects deserialized objects to the live tree and form. Each screen, program and
        /// partition gets its node reference, image indices, handlers and relations back. It must
        /// run after UnpackProject and before the tree is used.
        /// </summary>
        private void AfterDeserialize()
        {
            Logger.Log("Deserialize");
            for (int i = 0; i < treeView1.Nodes.Count; i++)
            {
                // Every root tag is cast directly to LEDScreen, so the tree is expected to hold
                // only screens at level 0.
                LEDScreen screen = (LEDScreen)this.treeView1.Nodes[i].Tag;
                Project.AddScreenDeleteEvent(screen);
                // The screen's Node is pointed at the node that was actually deserialized into the
                // tree, and tree icons are taken from the screen's TreeImgIndex.
                screen.Node = this.treeView1.Nodes[i];
                screen.Node.ImageIndex = screen.TreeImgIndex;
                screen.Node.SelectedImageIndex = screen.TreeImgIndex;

                for (int j = 0; j < this.treeView1.Nodes[i].Nodes.Count; j++)
                {
                    LEDProgram program = (LEDProgram)this.treeView1.Nodes[i].Nodes[j].Tag;
                    // Each program is registered with its screen in two steps, with
                    // AfterDeserialize in between. The program's own AfterDeserialize receives its
                    // node, the frame panel and the screen's width and height.
                    screen.AddProgramRecoverNumProc(program);
                    program.AfterDeserialize(this.treeView1.Nodes[i].Nodes[j], this.panelExFrame, screen.ScreenBasicConfig.ScreenWidth, screen.ScreenBasicConfig.ScreenHeight);
                    screen.AddDeserializeProgram(program);
                    this.treeView1.Nodes[i].Nodes[j].ImageIndex = program.TreeImgIndex;
                    this.treeView1.Nodes[i].Nodes[j].SelectedImageIndex = program.TreeImgIndex;
                    for (int k = 0; k < this.treeView1.Nodes[i].Nodes[j].Nodes.Count; k++)
                    {
                        Partition partition = this.treeView1.Nodes[i].Nodes[j].Nodes[k].Tag as Partition;
                        // Only partitions that implement IPartitionAfterDeserialize get handlers
                        // and icons restored. BuildRelation below runs for every non-null
                        // partition.
                        var item = partition as IPartitionAfterDeserialize;
                        if (null != item)
                        {
                            // Each such partition receives its node, the program's drag limits,
                            // the position and size text box delegates, the navigation updater and
                            // the delete-key handler.
                            item.AfterDeserialize(this.treeView1.Nodes[i].Nodes[j].Nodes[k], program.DragLimitInfo, PartitionPosAndSizeToTextBoxDelegates(), new UpdateNavigationCtrlDelegate(UpdateNavigation),new KeyEventHandler(DeleteKeyProc));
                            this.treeView1.Nodes[i].Nodes[j].Nodes[k].ImageIndex = (this.treeView1.Nodes[i].Nodes[j].Nodes[k].Tag as Partition).TreeImgIndex;
                            this.treeView1.Nodes[i].Nodes[j].Nodes[k].SelectedImageIndex = (this.treeView1.Nodes[i].Nodes[j].Nodes[k].Tag as Partition).TreeImgIndex;
                            // SWF text and animated background partitions look their movies up
                            // again by name through GetTextSwf and GetBgSwf.
                            if (item is ISwfText)
                            {
                                (item as ISwfText).Relocate(GetTextSwf);
                            }
                            if (item is IAnimationable)
                            {
                                (item as IAnimationable).Relocate(GetBgSwf);
                            }
                        }

                        // The program's relation to each partition is rebuilt whether or not the
                        // partition took part in the step above.
                        if (null != partition)
                        {
                            program.BuildRelation(partition);
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Returns the text SWF movie whose MovieData.Name equals name, checked by linear search.
        /// When no name matches, it returns the first loaded movie, or null when none are loaded.
        /// </summary>
        internal static SwfMovie GetTextSwf(string name)
        {
            Logger.Log("GetTextSwf");

            foreach (var item in SwfTextResourceManager.SwfTextMovies)
            {
                if (item.MovieData.Name == name)
                {
                    return item;
                }
            }


            // This fallback means a project that names a missing movie still loads, using the
            // first available one in its place.
            return SwfTextResourceManager.SwfTextMovies.FirstOrDefault();
        }
        /// <summary>
        /// This is the background counterpart of GetTextSwf. It matches by MovieData.Name, falls
        /// back to the first background movie, and returns null only when the list is empty.
        /// </summary>
        private SwfMovie GetBgSwf(string name)
        {
            Logger.Log("BackgroundSwf");

            foreach (var item in SwfBackgroundResourceManager.BackgroundMovies)
            {
                if (item.MovieData.Name == name)
                {
                    return item;
                }
            }


            return SwfBackgroundResourceManager.BackgroundMovies.FirstOrDefault();
        }
        #endregion

        #region Program -> Add 菜单的控制
        /// <summary>
        /// Adds a background partition to the selected program. A program may hold at most one
        /// background. If one already exists, a notice is shown and the method returns before
        /// logging.
        /// </summary>
        private void AddBackgroundClick(object sender, EventArgs e)
        {
            LEDScreen screen = null;
            LEDProgram program = null;
            TreeNode programNode = null;

            // The screen, program and program node are all filled from the current selection. The
            // action runs only when all three are non-null.
            GetCurrentSelectedScreenAndProgram(ref screen, ref program, ref programNode);

            if (null != screen && null != program && null != programNode)
            {
                if (program.BackgroundExist())
                {
                    MessageBox.Show(GetXmlString("BackgroundExist"), Tools.GetRemindString(), MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }

                // Unlike the other zones, the background receives no drag limit in its
                // constructor. It is assigned from the program just after.
                Zone_Background backgroundZone = new Zone_Background(null,new UpdatePartitionPosAndSizeToTextBoxDelegate(UpdateBackgroundPosAndSizeToTextbox),
                    new UpdateNavigationCtrlDelegate(UpdateNavigation));
                backgroundZone.DragLimit = program.DragLimitInfo;
                // The partition is added to the tree first and then to the program. ChangeName and
                // Relocate run after both, so it is named in the current language and bound to its
                // background movie.
                this.AddPartition(programNode, backgroundZone);
                program.AddPartition(backgroundZone);
                backgroundZone.ChangeName(GetXmlString);
                backgroundZone.Relocate(GetBgSwf);
                treeView1.SelectedNode = backgroundZone.Node;
                backgroundZone.updateNavigationCtrl += new UpdateNavigationCtrlDelegate(UpdateNavigation);
            }

            Logger.Log("AddBackG");
        }
        /// <summary>
        /// Adds a lunar partition to the selected program using the same order as the other add
        /// handlers: tree node, program, localized name, delete-key handler, then selection.
        /// </summary>
        private void AddLunarClick(object sender, EventArgs e)
        {
            LEDScreen screen = null;
            LEDProgram program = null;
            TreeNode programNode = null;

            GetCurrentSelectedScreenAndProgram(ref screen, ref program, ref programNode);

            if (null != screen && null != program && null != programNode)
            {
                // The lunar zone takes the program's drag limits and its own position and size
                // updater, and no navigation delegate.
                Zone_Lunar lunar = new Zone_Lunar(program.DragLimitInfo,new UpdatePartitionPosAndSizeToTextBoxDelegate(UpdateLunarPosAndSizeToTextbox));

                this.AddPartition(programNode, lunar);
                program.AddPartition(lunar);
                lunar.ChangeName(GetXmlString);
                lunar.OnDelKey = DeleteKeyProc;
                treeView1.SelectedNode = lunar.Node;
            }

            Logger.Log("AddLunar");
        }
        /// <summary>
        /// Adds a count partition to the selected program. The steps match AddLunarClick, with the
        /// count zone's position and size updater.
        /// </summary>
        private void AddCountClick(object sender, EventArgs e)
        {
            LEDScreen screen = null;
            LEDProgram program = null;
            TreeNode programNode = null;

            GetCurrentSelectedScreenAndProgram(ref screen, ref program, ref programNode);

            if (null != screen && null != program && null != programNode)
            {
                Zone_Count count = new Zone_Count(program.DragLimitInfo, new UpdatePartitionPosAndSizeToTextBoxDelegate(UpdateCountPosAndSizeToTextbox));

                this.AddPartition(programNode, count);
                program.AddPartition(count);
                count.ChangeName(GetXmlString);
                count.OnDelKey = DeleteKeyProc;
                treeView1.SelectedNode = count.Node;
            }

            Logger.Log("AddCount");
        }
        /// <summary>
        /// Adds a weather partition. Apart from the common steps, its rich-text object is sized to
        /// the zone and given localized starting text.
        /// </summary>
        private void AddWeatherClick(object sender, EventArgs e)
        {
            LEDScreen screen = null;
            LEDProgram program = null;
            TreeNode programNode = null;

            GetCurrentSelectedScreenAndProgram(ref screen, ref program, ref programNode);

            if (null != screen && null != program && null != programNode)
            {
                Zone_Weather weather = new Zone_Weather(program.DragLimitInfo,
                    new UpdatePartitionPosAndSizeToTextBoxDelegate(UpdateWeatherPosAndSizeToTextbox),
                    new UpdateNavigationCtrlDelegate(UpdateNavigation));

                this.AddPartition(programNode, weather);
                program.AddPartition(weather);
                weather.ChangeName(GetXmlString);
                // The rich-text object's DisplaySize is copied from the zone once it has been
                // created and added.
                weather.RtfObj.DisplaySize = weather.DisplaySize;
                weather.OnDelKey = DeleteKeyProc;
                // The starting text is the localized "Weather" string from GetXmlString.
                weather.SetInitText(GetXmlString("Weather"));
                treeView1.SelectedNode = weather.Node;
            }

            Logger.Log("AddWeather");
        }        
        /// <summary>
        /// Adds an industry partition with the same steps as AddCountClick, using the industry
        /// position and size updater.
        /// </summary>
        private void AddIndustryClick(object sender, EventArgs e)
        {
            LEDScreen screen = null;
            LEDProgram program = null;
            TreeNode programNode = null;

            GetCurrentSelectedScreenAndProgram(ref screen, ref program, ref programNode);

            if (null != screen && null != program && null != programNode)
            {
                Zone_Industry count = new Zone_Industry(program.DragLimitInfo, new UpdatePartitionPosAndSizeToTextBoxDelegate(UpdateIndustryPosAndSizeToTextbox));

                this.AddPartition(programNode, count);
                program.AddPartition(count);
                count.ChangeName(GetXmlString);

                count.OnDelKey = DeleteKeyProc;
                treeView1.SelectedNode = count.Node;
            }

            Logger.Log("AddIndustry");
        }      
        #endregion

        /// <summary>
        /// Only writes a log entry.
        /// </summary>
        private void InitLanguageMenuItemTag()
        {           
            Logger.Log("InitLanguageMenuItem");
        }
        /// <summary>
        /// Copies the texts of the main menu's copy, paste, delete, config and program items to the
        /// matching context menu items for programs, screens and partitions.
        /// </summary>
        private void ChangeContextMenuLanguage()
        {
            this.copyToolStripMenuItemProgram.Text = this.copyToolStripMenuItem.Text;
            this.pasteToolStripMenuItemProgram.Text = this.pasteToolStripMenuItem.Text;
            this.deleteToolStripMenuItemProgram.Text = this.deleteToolStripMenuItem.Text; 
            this.subtitleToolStripMenuItemProgram.Text = this.subtitleToolStripMenuItemProgram.Text;
            this.richtextToolStripMenuItemProgram.Text = this.richtextToolStripMenuItemProgram.Text;
            this.magicToolStripMenuItemProgram.Text = this.magicToolStripMenuItemProgram.Text;
            this.backGToolStripMenuItemProgram.Text = this.backGToolStripMenuItemProgram.Text;
            this.dateTimeToolStripMenuItemProgram.Text=this.dateTimeToolStripMenuItemProgram.Text;
            this.watchToolStripMenuItemProgram.Text =this.watchToolStripMenuItemProgram.Text;
            this.lunarToolStripMenuItemProgram.Text = this.lunarToolStripMenuItemProgram.Text; 
            this.countToolStripMenuItemProgram.Text = this.countToolStripMenuItemProgram.Text; 
            this.weatherToolStripMenuItemProgram.Text = this.weatherToolStripMenuItemProgram.Text;
            this.industryToolStripMenuItemProgram.Text = this.industryToolStripMenuItemProgram.Text;         
            this.configToolStripMenuItemScreen.Text = this.configToolStripMenuItem.Text;
            this.programToolStripMenuItemScreen.Text=this.programToolStripMenuItem.Text;
            this.copyToolStripMenuItemPartition.Text = this.copyToolStripMenuItem.Text;
            this.pasteToolStripMenuItemPartition.Text = this.pasteToolStripMenuItem.Text;
            this.deleteToolStripMenuItemPartition.Text=this.deleteToolStripMenuItem.Text;
            Logger.Log("ChangeContextMenuLanguage");
        }
        /// <summary>
        /// Regenerates animations for every direct child of the program's node. A partition that is
        /// both IAnimationable and ISwfText has both animations generated.
        /// </summary>
        private void GenerateBgAnimation(LEDProgram programme)
        {
            foreach (TreeNode node in programme.Node.Nodes)
            {
                var bg = node.Tag as IAnimationable;
                if (null != bg)
                {
                    bg.GenerateAnimation();
                }

                var text = node.Tag as ISwfText;
                if (text != null)
                {
                    text.GenerateAnimation();
                }
            }

            Logger.Log("GenerateBgAnimation");
        }

        #region 发布 -->Send
        /// <summary>
        /// Checks every program for overlapping partitions and every partition for a valid size,
        /// generating animations along the way. FormSend opens only when nothing failed.
        /// </summary>
        private void SendClick(object sender, EventArgs e)
        {
            bool sizeValid = true;
            bool overlap = false;
            Logger.Log("SendClick");
            // The sizeValid and !overlap conditions on the outer loops end the whole walk once any
            // inner break has reported a problem.
            for (int i = 0; i < treeView1.Nodes.Count && sizeValid && !overlap; i++)
            {
                LEDProgram programme;
                for (int j = 0; j < treeView1.Nodes[i].Nodes.Count && sizeValid && !overlap; j++)
                {
                    programme = (LEDProgram)treeView1.Nodes[i].Nodes[j].Tag;
                    // IsPartitionOverlapped receives GetXmlString, so any message it shows is
                    // localized. One overlapping program stops all further checks.
                    if (programme.IsPartitionOverlapped(GetXmlString))
                    {
                        overlap = true;
                        break;
                    }

                    for (int k = 0; k < treeView1.Nodes[i].Nodes[j].Nodes.Count; k++)
                    {
                        var partition = treeView1.Nodes[i].Nodes[j].Nodes[k].Tag as Partition;
                        // At the first partition with an invalid size, the message names its
                        // screen, program and partition by node text, and the walk stops.
                        if (!partition.SizeValid())
                        {
                            sizeValid = false;
                            string t = string.Format(GetXmlString("SizeValid"), treeView1.Nodes[i].Text, treeView1.Nodes[i].Nodes[j].Text, treeView1.Nodes[i].Nodes[j].Nodes[k].Text);
                            MessageBox.Show(t, Tools.GetRemindString(), MessageBoxButtons.OK, MessageBoxIcon.Information);
                            break;
                        }
                        // Animations are generated only for partitions reached before any failure.
                        IAnimationable bg = partition as IAnimationable;
                        ISwfText text = partition as ISwfText;
                        if (null != bg)
                        {
                            bg.GenerateAnimation();
                        }
                        if (null != text)
                        {
                            text.GenerateAnimation();
                        }
                    }
                }
            }

            // FormSend gets the whole tree's root nodes and covers all screens.
            if (sizeValid && !overlap)
            {
                (new FormSend(treeView1.Nodes)).ShowDialog();
            }

        }

        #endregion

       
        /// <summary>
        /// Saves to the last path or a chosen one and reports the result. It returns false when the
        /// dialog is cancelled or PackProject fails.
        /// </summary>
        private bool SaveCurrentProject()
        {
            //save info for the last save position in pack project file
            bool success = true;
            bool lastExist = Project.LoadLastSaveInfo();
            string path = null;
            if (lastExist)
            {
                path = Project.LastSavePath;
            }
            else
            {
                path = GetInputProjectName();
            }
            // The save path is recorded only after a successful pack.
            if (path != null && PackProject(path))
            {
                Project.SaveProjectPath(path);
            }
            else
            {
                success = false;
            }
            Logger.Log("SaveCurrentProject");
            return success;
        }
        /// <summary>
        /// Startup loading: unpacks the last saved project if its file still exists, and otherwise,
        /// or on any unpack error, loads the default project. It then expands the tree and selects
        /// under the last screen.
        /// </summary>
        private void LoadLastProject()
        {
            if (Project.LoadLastSaveInfo() && File.Exists(Project.LastSavePath))
            {
                // hasError stays true when unpacking succeeds and becomes false in the catch, so
                // true selects AfterDeserialize below.
                bool hasError = true;
                try
                {
                    UnpackProject(Project.LastSavePath);
                }
                catch
                { hasError = false;
                // Screens already added by a partial unpack are disposed, walking backwards from
                // the last index.
                for (int i = this.treeView1.Nodes.Count - 1; i >= 0; i--)
                {
                    (this.treeView1.Nodes[i].Tag as LEDScreen).Dispose();
                }
                // The last save path is cleared so the failing file is not recorded as the current
                // project.
                Project.EmptyLastSavePath();
                }
                // On success the loaded objects are rewired and node texts switched to the current
                // language. On failure the default project is loaded.
                if (hasError)
                {
                    AfterDeserialize();
                    ChangeTreeNodesTextLanguage();
                }
                else
                {
                    AddDefaultProject();
                }
            }
            else
            {
                AddDefaultProject();
            }
            // SetSubNodeSelected is called only when at least one screen exists, because with an
            // empty tree the index Count - 1 would be -1.
            treeView1.ExpandAll();
            if (treeView1.Nodes.Count > 0)
            {
                SetSubNodeSelected(treeView1.Nodes[treeView1.Nodes.Count-1]);
            }
        }
        /// <summary>
        /// Starts a new project after asking whether to save. Yes saves first, No discards, and
        /// Cancel or a failed save leaves everything unchanged. An existing tree is cut down to its
        /// first screen with one new program. An empty tree gets the default project.
        /// </summary>
        private void NewProjClick(object sender, EventArgs e)
        {
            DialogResult dlgRs= MessageBox.Show(GetXmlString("NewProjectQuery"), Tools.GetRemindString(), MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
            bool saveSuccess = false;
            if (dlgRs==DialogResult.Yes)
            {
                saveSuccess = SaveCurrentProject();
            }
            // This block runs only on No, or on Yes when SaveCurrentProject returned true.
            if (dlgRs==DialogResult.No ||saveSuccess)
            {
            if (this.treeView1.Nodes.Count > 0)
            {
                // The loop stops at i > 0, so the first screen is kept and every later screen is
                // disposed.
                for (int i = this.treeView1.Nodes.Count - 1; i > 0; i--)
                {
                    (this.treeView1.Nodes[i].Tag as LEDScreen).Dispose();
                }

                // All programs under the kept first screen are disposed, from the last to the
                // first.
                for (int i = this.treeView1.Nodes[0].Nodes.Count - 1; i >= 0; i--)
                {
                    (this.treeView1.Nodes[0].Nodes[i].Tag as IDisposable).Dispose();
                }
                // The first screen is selected first because AddProgramClick adds to the current
                // selection, which gives the new project one fresh program.
                this.treeView1.SelectedNode = this.treeView1.Nodes[0];
                this.AddProgramClick(null, null);
                Project.EmptyLastSavePath();
            }
            else
            {
                Project.EmptyLastSavePath();
                AddDefaultProject();
            }
            ShowFormTitle();
            treeView1.ExpandAll();
            if (treeView1.Nodes.Count > 0)
            {
                SetSubNodeSelected(treeView1.Nodes[treeView1.Nodes.Count - 1]);
            }
            }

            Logger.Log("NewProjClick");
        }
        /// <summary>
        /// Restores the bundled default project to its working location and loads it. When
        /// LoadDefaultProject returns no path, only a log entry is written and the tree stays as it
        /// is.
        /// </summary>
        private void AddDefaultProject()
        {
            CopyDefaultProject();
            string path = Project.LoadDefaultProject();
            // AfterDeserialize runs directly after a successful unpack, as the other load paths
            // do.
            if (path != null)
            {
                UnpackProject(path);
                AfterDeserialize();
            }
            else
            {
                Logger.Log("AddDefaultProject");
            }
        }
        /// <summary>
        /// Puts a fresh copy of the bundled default project in place and records it as the save
        /// path. An existing file is kept as a .bak backup. Any I/O error is shown in a message box
        /// and not rethrown.
        /// </summary>
        private void CopyDefaultProject()
        {
            try
            {
                if (System.IO.File.Exists(Project.GetDefaultProjectPath()))
                {
                    // An older .bak is deleted first because File.Move throws when its destination
                    // already exists.
                    if (System.IO.File.Exists(Project.GetDefaultProjectPath() + ".bak"))
                    {
                        System.IO.File.Delete(Project.GetDefaultProjectPath() + ".bak");
                    }
                    System.IO.File.Move(Project.GetDefaultProjectPath(), Project.GetDefaultProjectPath() + ".bak");//先重命名备份已存在默认文件为*.bak
                }                
                // Once the move has cleared the destination, File.Copy without overwrite can
                // succeed. The source is the default project file next to the executable.
                System.IO.File.Copy(Application.StartupPath + "\\" + Project.GetDefaultProjectName(), Project.GetDefaultProjectPath());//拷贝默认文件
                Project.SaveProjectPath(Project.GetDefaultProjectPath());//保存初始化项目默认文件位置
            }
            catch (Exception error)
            {
                // After an error only the message is shown. AddDefaultProject still goes on to
                // call LoadDefaultProject.
                MessageBox.Show(error.Message);
            }
        }
        /// <summary>
        /// Opens a project chosen by the user. Yes saves the current project first, but the open
        /// goes ahead even if that save fails. No skips saving, and Cancel aborts.
        /// </summary>
        private void OpenProjClick(object sender, EventArgs e)
        {
         DialogResult dlgResult=   MessageBox.Show(GetXmlString("NewProjectQuery"), Tools.GetRemindString(), MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
                    if (dlgResult==DialogResult.Yes)
                    {
                       SaveCurrentProject(); 
                    }

                    Logger.Log("OpenProjClick");
            // Any answer other than Cancel continues to the file dialog.
            if (dlgResult!=DialogResult.Cancel)
            {
                OpenFileDialog openFileDialog = new OpenFileDialog();
                openFileDialog.DefaultExt = Consts.ProjectExtFileName;
                openFileDialog.Filter = Consts.ProjectFilter;
                openFileDialog.InitialDirectory = Tools.GetProjectDir();
                if (DialogResult.OK == openFileDialog.ShowDialog())
                {
                    // The current screens are disposed only after a file is chosen, so cancelling
                    // the dialog keeps the open project.
                    for (int i = this.treeView1.Nodes.Count - 1; i >= 0; i--)
                    {
                        (this.treeView1.Nodes[i].Tag as LEDScreen).Dispose();
                    }
                    try
                    {
                        // The chosen file is passed to Project.OpenProject before its contents are
                        // unpacked and rewired.
                        Project.OpenProject(openFileDialog.FileName);
                        UnpackProject(openFileDialog.FileName);
                        AfterDeserialize();

                        //ajust program panel location;
                        ResetProgramPanelPos();

                        ShowFormTitle();


                        treeView1.ExpandAll();
                        if (treeView1.Nodes.Count > 0)
                        {
                            SetSubNodeSelected(treeView1.Nodes[treeView1.Nodes.Count - 1]);
                        }
                    }
                    catch (Exception ex)
                    {
                        // as at start: an unreadable project gives way to the default one
                        MessageBox.Show(string.Format("{0}:{1}", GetXmlString("OpenFailed"), ex.Message));
                        // Screens partly loaded from the bad file are disposed, walking backwards.
                        for (int i = this.treeView1.Nodes.Count - 1; i >= 0; i--)
                        {
                            (this.treeView1.Nodes[i].Tag as LEDScreen).Dispose();
                        }
                        // The last save path is cleared before LoadLastProject runs, whose
                        // File.Exists check on that path decides between unpacking and
                        // AddDefaultProject.
                        Project.EmptyLastSavePath();
                        LoadLastProject();
                        ShowFormTitle();
                    }
                }
            }
            
        }

        /// <summary>
        /// Always asks for a new path, then packs. The chosen path becomes the recorded save path
        /// and the title is refreshed only on success.
        /// </summary>
        private void SaveAsClick(object sender, EventArgs e)
        {
            string path = null;

            path = GetInputProjectName();
            if (path != null && PackProject(path))
            {
                Project.SaveProjectPath(path);
                ShowFormTitle();
            }

            Logger.Log("SaveAsClick");
        }

        /// <summary>
        /// Application.Exit raises FormClosing on open forms, so the quit prompt and save in
        /// Form1_FormClosing still run and can cancel the exit.
        /// </summary>
        private void ExitClick(object sender, EventArgs e)
        {
            Application.Exit();
        }
  /// <summary>
  /// Opens the screen dialog with all root nodes so it can reach every screen in the project.
  /// </summary>
  private void OpenScreenClick(object sender, EventArgs e)
        {
            (new FormOpenScreen(this.treeView1.Nodes)).ShowDialog();

            Logger.Log("OpenScreenClick");
        }

        private void CloseScreenClick(object sender, EventArgs e)
        {
            (new FormCloseScreen(this.treeView1.Nodes)).ShowDialog();

            Logger.Log("CloseScreenClick");
        }

        private void AdjustBrightnessClick(object sender, EventArgs e)
        {
            (new FormAdjustBrightness(this.treeView1.Nodes)).ShowDialog();

            Logger.Log("AdjustBrightnessClick");
        }

        private void VerifyTimeClick(object sender, EventArgs e)
        {
            (new FormVerifyTime(this.treeView1.Nodes)).ShowDialog();

            Logger.Log("VerifyTimeClick");
        }

        /// <summary>
        /// Opens IP settings for the selected screen only when the password form returns
        /// Password168. Any other result does nothing.
        /// </summary>
        private void IPClick(object sender, EventArgs e)
        {
            // The shared password form is cleared before each use so earlier input is not carried
            // over.
            passwordForm.Clear();

            if (DialogResult.OK == passwordForm.ShowDialog())
            {
                PasswordEnum passwordTyped=passwordForm.GetPassword();
                switch (passwordTyped)
                {
                    case PasswordEnum.Password168:
                        // GetSelectedScreen may return null when nothing is selected, and that
                        // value is passed to FormIPSetting as it is.
                        FormIPSetting ipform = new FormIPSetting(GetSelectedScreen());
                        ipform.ShowDialog();            
                        break;
                    
                }
            }
         

            Logger.Log("IPClick");
        }

        /// <summary>
        /// Makes the communication data form visible only when the password form returns
        /// Password666.
        /// </summary>
        private void ShowCommDataClick(object sender, EventArgs e)
        {
            passwordForm.Clear();

            if (DialogResult.OK == passwordForm.ShowDialog())
            {
                PasswordEnum passwordTyped = passwordForm.GetPassword();
                switch (passwordTyped)
                {
                    case PasswordEnum.Password666:
                        this.CommDataForm.Visible = true;
                        break;
                }
            }           

            Logger.Log("ShowCommDataClick");
        }
   

        /// <summary>
        /// Returns the screen that owns the selected node by walking up as many parents as the
        /// node's level. It returns null with no selection, at deeper levels, or when the tag is
        /// not an LEDScreen.
        /// </summary>
        private LEDScreen GetSelectedScreen()
        {
            LEDScreen screen = null;

            if (null != this.treeView1.SelectedNode)
            {
                switch (this.treeView1.SelectedNode.Level)
                {
                    case 0:
                        screen = this.treeView1.SelectedNode.Tag as LEDScreen;
                        break;
                    case 1:
                        screen = this.treeView1.SelectedNode.Parent.Tag as LEDScreen;
                        break;
                    case 2:
                        screen = this.treeView1.SelectedNode.Parent.Parent.Tag as LEDScreen;
                        break;
                }
            }

            return screen;
        }
        
        
    }
}
