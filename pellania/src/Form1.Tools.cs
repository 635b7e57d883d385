/*
 * Wires the editor's main window to its commands and keeps menu and toolbar state in step with the
 * tree of screens, programs and partitions. RegControls subscribes every handler at start-up; the
 * handlers then find their target through treeView1's selection and the Tag each node carries.
 * Copy and paste go through the shared clipbord object: CopyClick stores a clone plus the source
 * screen's colour and size, and PasteClick compares them before inserting. Zoom and scroll
 * handlers reposition the program's display control using a cell width derived from the screen's
 * zoom level. Background parse events and rich-text context-menu actions are routed here too.
 */
using LEDCommon;
using LEDEntity;
using LEDLib;
using LEDPlayData;
using LEDTools;
using LEDTypes;
using LEDUpdate;
using LEDWifi;
using LEDPreview;
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Net.Sockets;
using System.Security.Cryptography;
using System.Text;
using System.Windows.Forms;
namespace pellania
{
    public partial class Form1 : Form, ILanguage, IReceiveObj
    {
        #region
        /// <summary>
        /// Sets the enabled state of the copy and paste menu items from the selected node's depth
        /// and whether clipbord holds an object. At level 0 only the items assigned in that branch
        /// change; copyToolStripMenuItemProgram, copyToolStripMenuItemPartition and
        /// pasteToolStripMenuItem keep the state they already had.
        /// </summary>
        private void EnableCopyPasteCutMenu()// CopyPasteCut
        {
            if (treeView1.SelectedNode != null)
            {
                if (treeView1.SelectedNode.Level == 0)
                {
                    copyToolStripMenuItem.Enabled = false;

                    // A root node cannot be copied, but a copied node may still be pasted onto it,
                    // depending on the level the clip was taken from.
                    if (clipbord.obj != null)
                    {
                        if (clipbord.clipNodeLevel == (int)NodeLevel.eNodeLevel.Partition)
                        {
                            pasteToolStripMenuItemPartition.Enabled = false;
                        }
                        else
                        {
                            pasteToolStripMenuItemProgram.Enabled = true;
                        }
                    }
                    else
                    {
                        pasteToolStripMenuItemPartition.Enabled = false;
                        pasteToolStripMenuItemProgram.Enabled = false;
                    }
                }
                else
                {
                    // Any node below the root can be copied, and every paste item follows only
                    // whether a clip exists, not which level it came from.
                    copyToolStripMenuItem.Enabled = true;

                    copyToolStripMenuItemProgram.Enabled = true;
                    copyToolStripMenuItemPartition.Enabled = true;

                    if (clipbord.obj != null)
                    {
                        pasteToolStripMenuItem.Enabled = true;
                        pasteToolStripMenuItemProgram.Enabled = true;
                        pasteToolStripMenuItemPartition.Enabled = true;
                    }
                    else
                    {
                        pasteToolStripMenuItem.Enabled = false;
                        pasteToolStripMenuItemProgram.Enabled = false;
                        pasteToolStripMenuItemPartition.Enabled = false;
                    }
                }
            }
            else
            {
                // With nothing selected there is no source and no target, so all six items are
                // disabled.
                copyToolStripMenuItem.Enabled = false;
                copyToolStripMenuItemProgram.Enabled = false;
                copyToolStripMenuItemPartition.Enabled = false;

                pasteToolStripMenuItem.Enabled = false;
                pasteToolStripMenuItemProgram.Enabled = false;
                pasteToolStripMenuItemPartition.Enabled = false;

            }
        }

        /// <summary>
        /// Takes a clone of the selected node's Tag, so later edits to the original do not change
        /// what will be pasted. The node level is stored with it because PasteClick dispatches on
        /// that level.
        /// </summary>
        private void CopyClick(object sender, EventArgs e)
        {
            clipbord.clipNodeLevel = treeView1.SelectedNode.Level;
            clipbord.obj = (treeView1.SelectedNode.Tag as ICloneable).Clone();

            LEDScreen screen = null;
            // Finds the owning screen by climbing the tree: one parent up from a program, two up
            // from a partition.
            switch (treeView1.SelectedNode.Level)
            {
                case (int)NodeLevel.eNodeLevel.Program:
                    screen = treeView1.SelectedNode.Parent.Tag as LEDScreen;
                    break;
                case (int)NodeLevel.eNodeLevel.Partition:
                    screen = treeView1.SelectedNode.Parent.Parent.Tag as LEDScreen;
                    break;
                default:
                    break;
            }
            // PasteClick compares the colour, width and height stored here against the target
            // screen; the card type is stored but not compared there.
            clipbord.wlpCardName = screen.ScreenCardType;
            clipbord.screenColor = screen.CurrentColor;
            clipbord.screenWidth = screen.ScreenBasicConfig.ScreenWidth;
            clipbord.screenHeight = screen.ScreenBasicConfig.ScreenHeight;

            // Refreshes the menus so the paste items reflect the clip just taken.
            EnableCopyPasteCutMenu();
            Logger.Log("CopyClick");
        }

        private void PasteClick(object sender, EventArgs e)
        {
            LEDScreen screen = null;
            LEDProgram program = null;
            TreeNode node = null;
            bool isDone = false;

            Logger.Log("PasteClick");
            // The branch is chosen by the level the clip was copied from, not by the level now
            // selected.
            switch (clipbord.clipNodeLevel)
            {
                case (int)NodeLevel.eNodeLevel.Program:
                    // Climbs from whichever node is selected to its screen, so a program can be
                    // pasted onto a screen, a program or a partition node.
                    if ((int)NodeLevel.eNodeLevel.Screen == treeView1.SelectedNode.Level)
                    {
                        screen = treeView1.SelectedNode.Tag as LEDScreen;
                    }
                    else if ((int)NodeLevel.eNodeLevel.Program == treeView1.SelectedNode.Level)
                    {
                        screen = treeView1.SelectedNode.Parent.Tag as LEDScreen;
                    }
                    else if ((int)NodeLevel.eNodeLevel.Partition == treeView1.SelectedNode.Level)
                    {
                        screen = treeView1.SelectedNode.Parent.Parent.Tag as LEDScreen;
                    }

                    // The colour check and then the size check each show a localized message and
                    // return with nothing added. For example, a program copied from a 64×32 screen
                    // and pasted into a 128×32 screen fails the width test.
                    if (screen.CurrentColor != clipbord.screenColor)
                    {
                        MessageBox.Show(GetXmlString("PasteProgramErrorForDifferentColor"),
                            LEDTools.Tools.GetRemindString(),
                            MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        return;
                    }

                    if (screen.ScreenBasicConfig.ScreenWidth != clipbord.screenWidth 
                        || screen.ScreenBasicConfig.ScreenHeight != clipbord.screenHeight)
                    {
                        MessageBox.Show(GetXmlString("PasteProgramErrorForDifferentSize"),
                            LEDTools.Tools.GetRemindString(),
                                                    MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        return;
                    }

                    // The clipped program is added as it stands, then the screen re-checks default
                    // play types now that it holds one more program.
                    screen.AddExistedProgram(clipbord.obj as LEDProgram);
                    screen.MultiProgramDefaultPlayTypeCheck();
                    isDone = true;
                    break;
                case (int)NodeLevel.eNodeLevel.Partition:
                    // Fills screen, program and node from the current selection through the ref
                    // parameters; node is the tree node that the partition's own node is added
                    // under.
                    GetCurrentSelectedScreenAndProgram(ref screen, ref program, ref node);

                    if (screen.CurrentColor != clipbord.screenColor)
                    {
                        MessageBox.Show(GetXmlString("PasteProgramErrorForDifferentColor"),
                            LEDTools.Tools.GetRemindString(),
                            MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        return;
                    }

                    if (screen.ScreenBasicConfig.ScreenWidth != clipbord.screenWidth
                        || screen.ScreenBasicConfig.ScreenHeight != clipbord.screenHeight)
                    {
                        MessageBox.Show(GetXmlString("PasteProgramErrorForDifferentSize"),
                            LEDTools.Tools.GetRemindString(),
                                                    MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        return;
                    }

                    Partition wp = clipbord.obj as Partition;
                    // When CanAddToProgram refuses, nothing is added, isDone stays false and no
                    // message is shown.
                    if (wp.CanAddToProgram(program))
                    {
                        // The partition takes the target program's drag limits before its display
                        // location is recalculated, so the position is computed against the new
                        // program.
                        wp.DragLimit = program.DragLimitInfo;
                        wp.UpdateDisplayPanelLocation();
                        node.Nodes.Add(wp.Node);
                        program.AddPartition(wp);
                        wp.ChangeName(GetXmlString);
                        wp.Zoom();
                        isDone = true;
                    }
                    break;
                default:

                    break;
            }

            // The pasted instance now belongs to the target, so the clip is cloned again; without
            // this a second paste would insert the same object twice.
            if (isDone)
            {
                clipbord.obj = (clipbord.obj as ICloneable).Clone();
                treeView1.ExpandAll();
            }
        }
        #endregion

        #region "Card Tools"
        /// <summary>
        /// Opens the product inquiry dialog for the selected screen as a modal window; nothing
        /// happens when no screen is selected.
        /// </summary>
        private void CheckHardwareInfoClick(object sender, EventArgs e)
        {
            LEDScreen screen = GetSelectedScreen();
            Logger.Log("CheckHardwareInfoClick");
            if (screen != null)
            {
                FormInquiryProduct fipro = new FormInquiryProduct(screen);
                fipro.ShowDialog();
            }
        }

        /// <summary>
        /// Opens the power period dialog modally for the selected screen, or does nothing without
        /// one.
        /// </summary>
        private void PeriodPowerClick(object sender, EventArgs e)
        {
            LEDScreen screen = GetSelectedScreen();
            Logger.Log("PeriodPowerClick");
            if (screen != null)
            {
                FormPowerPeriod fppp = new FormPowerPeriod(screen);
                fppp.ShowDialog();
            }
        }

        /// <summary>
        /// Opens the period brightness dialog modally for the selected screen, or does nothing
        /// without one.
        /// </summary>
        private void PeriodBrightnessClick(object sender, EventArgs e)
        {
            LEDScreen screen = GetSelectedScreen();
            Logger.Log("PeriodBrightnessClick");
            if (screen != null)
            {
                FormPeriodBrightness fppb = new FormPeriodBrightness(screen);
                fppb.ShowDialog();
            }
        }
        #endregion "Card Tools"

        #region "ZoomIn ZoomOut"
        /// <summary>
        /// AutoFrameSize receives the new zoom level before ZoomNum is incremented, then the
        /// buttons are refreshed. Starting at 3, the frame is sized for 4 and ZoomNum becomes 4.
        /// The 1 to 5 range is held only by EnableZoomButton disabling the buttons at its ends.
        /// </summary>
        private void ZoomInClick(object sender, EventArgs e)
        {
            LEDScreen screen = GetSelectedScreen();
            Logger.Log("ZoomInClick->AutoFrameSize");
            if (screen != null)
            {
                AutoFrameSize(screen, screen.ZoomNum + 1);
                screen.ZoomNum++;
                EnableZoomButton(); 
            }
        }

        /// <summary>
        /// Disables zoom out at level 1 and zoom in at level 5, enabling each otherwise. With no
        /// selected screen both buttons keep their current state.
        /// </summary>
        private void EnableZoomButton()// ZoomButton
        {
            LEDScreen screen = GetSelectedScreen();
            if (screen != null)
            {
                if (screen.ZoomNum == 1)
                {
                    toolStripButtonZoomOut.Enabled = false;
                }
                else
                {
                    toolStripButtonZoomOut.Enabled = true;
                }

                if (screen.ZoomNum == 5)
                {
                    toolStripButtonZoomIn.Enabled = false;
                }
                else
                {
                    toolStripButtonZoomIn.Enabled = true;
                }
            }
        }

        /// <summary>
        /// Mirrors ZoomInClick: the frame is sized for ZoomNum - 1 before the field is decremented.
        /// </summary>
        private void ZoomOutClick(object sender, EventArgs e)
        {
            LEDScreen screen = GetSelectedScreen();
            Logger.Log("ZoomOutClick->AutoFrameSize");
            if (screen != null)
            {
                AutoFrameSize(screen, screen.ZoomNum - 1);
                screen.ZoomNum--;
                EnableZoomButton();
            }
        }
        #endregion

        #region "Form remind"
        /// <summary>
        /// Converts the scrollbar's pixel value into whole cells and moves the program's display
        /// control up by that many cells.
        /// </summary>
        private void vScrollBarAdv1_Scroll(object sender, ScrollEventArgs e)
        {
            LEDScreen screen = null;
            LEDProgram program = null;
            TreeNode node = null;

            GetCurrentSelectedScreenAndProgram(ref screen, ref program, ref node);

            if (screen != null && program != null)
            {
                // Largest cell offset that still keeps the display filled. Example: height 64,
                // cell width 4, panel height 200 gives (256 - 200) / 4 = 14.
                int maxVScrollBarAdvValue = (screen.ScreenBasicConfig.ScreenHeight * Tools.ZoomNumToCellWidth(screen.ZoomNum) - panelExFrame.Height) / Tools.ZoomNumToCellWidth(screen.ZoomNum);
                int value = vScrollBarAdv1.Value / Tools.ZoomNumToCellWidth(screen.ZoomNum);
                // Continuing that example, a bar value of 60 gives 60 / 4 = 15, which is clamped
                // to 14 while the bar is pushed to its Maximum.
                if (value > maxVScrollBarAdvValue)
                {
                    value = maxVScrollBarAdvValue;
                    vScrollBarAdv1.Value = vScrollBarAdv1.Maximum;
                }

                // A negative Top slides the control upward; with an offset of 14 cells of width 4,
                // Top becomes -56.
                program.DisplayCtrl.Top = -value * Tools.ZoomNumToCellWidth(screen.ZoomNum);

                program.Redraw(false);

                // After the program is redrawn, the partition held by each child node of the
                // program's tree node is redrawn too.
                foreach (TreeNode n in node.Nodes)
                {
                    Partition p = n.Tag as Partition;
                    p.Redraw();
                }
            }
        }

        /// <summary>
        /// The horizontal counterpart uses ScreenWidth and panel width with the same cell
        /// arithmetic, and only redraws partitions that exist and whose display control is visible.
        /// </summary>
        private void hScrollBarAdv1_Scroll(object sender, ScrollEventArgs e)
        {
            LEDScreen screen = null;
            LEDProgram program = null;
            TreeNode node = null;
            GetCurrentSelectedScreenAndProgram(ref screen, ref program, ref node);

            if (screen != null && program != null)
            {
                int maxHScrollBarAdvValue = (screen.ScreenBasicConfig.ScreenWidth * LEDTools.Tools.ZoomNumToCellWidth(screen.ZoomNum) - panelExFrame.Width) / LEDTools.Tools.ZoomNumToCellWidth(screen.ZoomNum);
                int value = hScrollBarAdv1.Value / LEDTools.Tools.ZoomNumToCellWidth(screen.ZoomNum);
                if (value > maxHScrollBarAdvValue)
                {
                    value = maxHScrollBarAdvValue;
                    hScrollBarAdv1.Value = hScrollBarAdv1.Maximum;
                }

                program.DisplayCtrl.Left = -value * LEDTools.Tools.ZoomNumToCellWidth(screen.ZoomNum);

                program.Redraw(false);

                foreach (TreeNode n in node.Nodes)
                {
                    Partition p = n.Tag as Partition;
                    if(p != null && p.DisplayCtrl.Visible)
                        p.Redraw();
                }
            }
        }

        /// <summary>
        /// SourceControl is the control the context menu was opened on; the action runs only when
        /// that control is a RichTextBox with a non-empty selection.
        /// </summary>
        private void RtfCopyClick(object sender, EventArgs e)
        {
            RichTextBox rtb = contextMenuStripCopy.SourceControl as RichTextBox;
            if (rtb != null)
            {
                if (rtb.SelectedText != "")
                    rtb.Copy();
            }
        }

        /// <summary>
        /// Same guard as copy: cuts only from a RichTextBox source with a non-empty selection.
        /// </summary>
        private void RtfCutClick(object sender, EventArgs e)
        {
            RichTextBox rtb = contextMenuStripCopy.SourceControl as RichTextBox;
            if (rtb != null)
            {
                if (rtb.SelectedText != "")
                    rtb.Cut();
            }
        }

        private void RtfPasteClick(object sender, EventArgs e)
        {
            RichTextBox rtb = contextMenuStripCopy.SourceControl as RichTextBox;
            if (rtb != null)
            {
                int selectStart = rtb.SelectionStart;
                // rest counts the characters after the selection. It is taken before pasting so
                // the pasted range can be found afterwards: text of 10 with the selection at 3 for
                // 2 gives rest 5, and after a 4-character paste the new text runs from 3 up to 12
                // - 5 = 7.
                int rest = rtb.TextLength - selectStart - rtb.SelectionLength;

                if (rtb.RightMargin == 0)
                {
                    //水平排列选择换行
                    RtfPasteHelper.ClearClipboardRtfNewLines();
                }
                rtb.Paste();

                // Receives the old start and the unchanged tail length, which together bound the
                // text just pasted.
                RtfPasteHelper.ResetPastedTextColor(selectStart, rest, rtb);
            }
        }

        private void RtfSelectallClick(object sender, EventArgs e)
        {
            // Selects all text only when the menu was opened on a RichTextBox.
            RichTextBox rtb = contextMenuStripCopy.SourceControl as RichTextBox;
            if (rtb != null)
            {
                rtb.SelectAll();
            }
        }
        #endregion "Form remind"

        /// <summary>
        /// 检查更新
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void CheckUpdateClick(object sender, EventArgs e)
        {
            Logger.Log("CheckUpdateClick");
            FormUpdate fu = new FormUpdate();
            fu.ShowDialog();
        }

        private void AppConfigClick(object sender, EventArgs e)
        {
            Logger.Log("AppConfigClick");
            FormSystemConfig fsc = new FormSystemConfig();

            fsc.ShowDialog();
        }

        /// <summary>
        /// Each click shifts the selected partition's bitmap offset by one, shows the new value (0
        /// becomes -1), and passes the partition to PartitionBackgroundWorker.AddParseListItem.
        /// </summary>
        private void MicroMoveUpClick(object sender, EventArgs e)
        {
            Partition p = GetSelPartition();
            Logger.Log("MicroMoveUpClick");
            if (p != null)
            {
                p.BmpYOffset -= 1;
                toolStripLabelUpDown.Text = p.BmpYOffset.ToString();
                PartitionBackgroundWorker.AddParseListItem(p);
            }
        }

        /// <summary>
        /// Moves the offset by +1 and follows the same display and worker steps as the upward move.
        /// </summary>
        private void MicroMoveDownClick(object sender, EventArgs e)
        {
            Partition p = GetSelPartition();
            Logger.Log("MicroMoveDownClick");
            if (p != null)
            {
                p.BmpYOffset += 1;
                toolStripLabelUpDown.Text = p.BmpYOffset.ToString();
                PartitionBackgroundWorker.AddParseListItem(p);
            }
        }

        /// <summary>
        /// Changes BmpHeightStretch by +1, shows it in toolStripLabelStretch and hands the
        /// partition to the parse worker; no limit is checked here.
        /// </summary>
        private void MicroHeightStretchClick(object sender, EventArgs e)
        {
            Partition p = GetSelPartition();
            Logger.Log("MicroHeightStretchClick");
            if (p != null)
            {
                p.BmpHeightStretch += 1;
                toolStripLabelStretch.Text = p.BmpHeightStretch.ToString();
                PartitionBackgroundWorker.AddParseListItem(p);
            }
        }

        /// <summary>
        /// Decreases BmpHeightStretch by one, mirroring the stretch handler, with no lower bound
        /// checked here.
        /// </summary>
        private void MicroHeightPressClick(object sender, EventArgs e)
        {
            Partition p = GetSelPartition();
            Logger.Log("MicroHeightPressClick");
            if (p != null)
            {
                p.BmpHeightStretch -= 1;
                toolStripLabelStretch.Text = p.BmpHeightStretch.ToString();
                PartitionBackgroundWorker.AddParseListItem(p);
            }
        }

        private void ManualHelpClick(object sender, EventArgs e)
        {
            Logger.Log("ManualHelpClick");
            // Passes the help file name to DirectoryHelper.OpenDir.
            DirectoryHelper.OpenDir("help.CHM");
        }

        private void ToolStripMenuItemAuto_Click(object sender, EventArgs e)
        {
            Logger.Log("AutoLanguage");
            AutoLanguage();
        }

        /// <summary>
        /// Toggles the source RichTextBox between right-to-left and left-to-right and keeps the
        /// menu check mark matching. Both branches end with all text selected and coloured red.
        /// </summary>
        private void RtfRightToLeftClick(object sender, EventArgs e)
        {
            RichTextBox rtb = contextMenuStripCopy.SourceControl as RichTextBox;
            if (rtb != null)
            {
                if (rtb.RightToLeft == RightToLeft.Yes)
                {
                    rtb.RightToLeft = RightToLeft.No;
                    RtfRightToLeftToolStripMenuItem.Checked = false;
                    rtb.SelectAll();
                    rtb.SelectionColor = Color.Red;
                }
                else
                {
                    rtb.RightToLeft = RightToLeft.Yes;
                    RtfRightToLeftToolStripMenuItem.Checked = true;
                    rtb.SelectAll();
                    rtb.SelectionColor = Color.Red;
                }
            }
        }

        /// <summary>
        /// Subscribes every form, control and worker event to its handler; many commands are
        /// reached from a toolbar button, the main menu and a context menu, all pointing to one
        /// handler. Each call adds another subscription, so calling it twice would run every
        /// handler twice per event. It ends by writing a start banner to the log.
        /// </summary>
        void RegControls()
        {
            FormClosing += new FormClosingEventHandler(Form1_FormClosing);
            toolStripButtonPage.Click += new EventHandler(FullPreviewClick);

            // These worker events feed OnDataParsing and OnWeatherRefreshing, which toggle the
            // selected screen's busy indicator.
            PartitionBackgroundWorker.ObjectParsing += PartitionBackgroundWorker_ObjectParsing;
            PartitionBackgroundWorker.ParseComplete += PartitionBackgroundWorker_ParseComplete;
            WeatherBackgroundWorker.ObjectParsing += WeatherBackgroundWorker_ObjectParsing;
            WeatherBackgroundWorker.ParseComplete += WeatherBackgroundWorker_ParseComplete;

            treeView1.AfterSelect += new TreeViewEventHandler(TreeViewAfterSelect);
            panelExFrame.ClientSizeChanged += new EventHandler(DisplayAreaClientSizeChanged);
            picture_panelEx.ClientSizeChanged += new EventHandler(picture_panelEx_ClientSizeChanged);
            systemConfigToolStripMenuItem.Click += new EventHandler(AppConfigClick);
            toolStripButtonUp.Click += new EventHandler(MicroMoveUpClick);
            toolStripButtonDown.Click += new EventHandler(MicroMoveDownClick);
            toolStripButtonStretch.Click += new EventHandler(MicroHeightStretchClick);
            toolStripButtonPress.Click += new EventHandler(MicroHeightPressClick);
            hScrollBarAdv1.Scroll += new ScrollEventHandler(hScrollBarAdv1_Scroll);
            vScrollBarAdv1.Scroll += new ScrollEventHandler(vScrollBarAdv1_Scroll);
            toolStripButtonProgram.Click += new EventHandler(AddProgramClick);
            programToolStripMenuItem.Click += new EventHandler(AddProgramClick);
            programToolStripMenuItemScreen.Click += new EventHandler(AddProgramClick);
            toolStripButtonRichtext.Click += new EventHandler(AddImgTxtClick);
            richtextToolStripMenuItem.Click += new EventHandler(AddImgTxtClick);
            richtextToolStripMenuItemProgram.Click += new EventHandler(AddImgTxtClick);
            toolStripButtonSubtitle.Click += new EventHandler(AddSubtitleClick);
            subtitleToolStripMenuItem.Click += new EventHandler(AddSubtitleClick);
            subtitleToolStripMenuItemProgram.Click += new EventHandler(AddSubtitleClick);
            toolStripButtonMagic.Click += new EventHandler(AddMagicClick);
            magicToolStripMenuItem.Click += new EventHandler(AddMagicClick);
            magicToolStripMenuItemProgram.Click += new EventHandler(AddMagicClick);
            toolStripButtonBackG.Click += new EventHandler(AddBackgroundClick);
            backGToolStripMenuItem.Click += new EventHandler(AddBackgroundClick);
            backGToolStripMenuItemProgram.Click += new EventHandler(AddBackgroundClick);
            toolStripButtonDateTime.Click += new EventHandler(AddTimeClick);
            dateTimeToolStripMenuItem.Click += new EventHandler(AddTimeClick);
            dateTimeToolStripMenuItemProgram.Click += new EventHandler(AddTimeClick);
            toolStripButtonWatch.Click += new EventHandler(AddWatchClick);
            watchToolStripMenuItem.Click += new EventHandler(AddWatchClick);
            watchToolStripMenuItemProgram.Click += new EventHandler(AddWatchClick);
            toolStripButtonLunar.Click += new EventHandler(AddLunarClick);
            lunarToolStripMenuItem.Click += new EventHandler(AddLunarClick);
            lunarToolStripMenuItemProgram.Click += new EventHandler(AddLunarClick);
            toolStripButtonCount.Click += new EventHandler(AddCountClick);
            countToolStripMenuItem.Click += new EventHandler(AddCountClick);
            countToolStripMenuItemProgram.Click += new EventHandler(AddCountClick);
            toolStripButtonWeather.Click += new EventHandler(AddWeatherClick);
            weatherToolStripMenuItem.Click += new EventHandler(AddWeatherClick);
            weatherToolStripMenuItemProgram.Click += new EventHandler(AddWeatherClick);
            toolStripButtonIndustry.Click += new EventHandler(AddIndustryClick);
            industryToolStripMenuItem.Click += new EventHandler(AddIndustryClick);
            industryToolStripMenuItemProgram.Click += new EventHandler(AddIndustryClick);
            toolStripButtonConfig.Click += new EventHandler(ConfigClick);
            screenConfigToolStripMenuItem.Click += new EventHandler(ConfigClick);
            configToolStripMenuItemScreen.Click += new EventHandler(ConfigClick);
            iPConfigToolStripMenuItem.Click += new EventHandler(IPClick);
            showCommDataToolStripMenuItem.Click += new EventHandler(ShowCommDataClick);
            toolStripButtonDelete.Click += new EventHandler(DeleteClick);
            deleteToolStripMenuItem.Click += new EventHandler(DeleteClick);
            deleteToolStripMenuItemProgram.Click += new EventHandler(DeleteClick);
            deleteToolStripMenuItemPartition.Click += new EventHandler(DeleteClick);

            toolStripButtonWifi.Click += new EventHandler(ConnectWifiClick);
            toolStripButtonUdisk.Click += new EventHandler(SaveToUDiskClick);
            toolStripButtonSend.Click += new EventHandler(SendClick);
            uplaySendToolStripMenuItem.Click += new EventHandler(UplaySendClick);
            productEditToolStripMenuItem.Click += new EventHandler(ProductClick);
            toolStripButtonNew.Click += new EventHandler(NewProjClick);
            newToolStripMenuItem.Click += new EventHandler(NewProjClick);
            toolStripButtonOpen.Click += new EventHandler(OpenProjClick);
            openToolStripMenuItem.Click += new EventHandler(OpenProjClick);
            toolStripButtonSave.Click += new EventHandler(SaveProjClick);
            saveToolStripMenuItem.Click += new EventHandler(SaveProjClick);
            saveAsToolStripMenuItem.Click += new EventHandler(SaveAsClick);
            openDirtoolStripMenuItem.Click += new EventHandler(OpenProjDirClick);
            exitAppToolStripMenuItem.Click += new EventHandler(ExitClick);

            // Rich text copy cut paste
            RtfCopyToolStripMenuItem.Click += new EventHandler(RtfCopyClick);
            RtfCutToolStripMenuItem.Click += new EventHandler(RtfCutClick);
            RtfPasteToolStripMenuItem.Click += new EventHandler(RtfPasteClick);
            RtfSelectAllToolStripMenuItem.Click += new EventHandler(RtfSelectallClick);
            RtfRightToLeftToolStripMenuItem.Click += new EventHandler(RtfRightToLeftClick);

            toolStripButtonLeft.Click += new EventHandler(LeftClick);
            toolStripButtonRight.Click += new EventHandler(RightClick);
            toolStripButtonTop.Click += new EventHandler(TopClick);
            toolStripButtonBottom.Click += new EventHandler(BottomClick);
            toolStripButtonWidth.Click += new EventHandler(WidthStretchClick);
            toolStripButtonHeight.Click += new EventHandler(HeightStretchClick);
            toolStripButtonFull.Click += new EventHandler(FullStretchClick);
            toolStripButtonStart.Click += new EventHandler(StartPreviewClick);
            toolStripButtonStop.Click += new EventHandler(StopPreviewClick);
            toolStripButtonZoomIn.Click += new EventHandler(ZoomInClick);
            toolStripButtonZoomOut.Click += new EventHandler(ZoomOutClick);
            openScreenToolStripMenuItem.Click += new EventHandler(OpenScreenClick);
            closeScreenToolStripMenuItem.Click += new EventHandler(CloseScreenClick);
            adjustBrightnessToolStripMenuItem.Click += new EventHandler(AdjustBrightnessClick);
            verifyTimeToolStripMenuItem.Click += new EventHandler(VerifyTimeClick);
            powerPeriodToolStripMenuItem.Click += new EventHandler(PeriodPowerClick);
            brightnessPeriodToolStripMenuItem.Click += new EventHandler(PeriodBrightnessClick);
            inquiryProductToolStripMenuItem.Click += new EventHandler(CheckHardwareInfoClick);
            wifiManageToolStripMenuItem.Click += new EventHandler(WifiManageClick);//wifi管理
            startServertoolStripMenuItem.Click += new EventHandler(StartServerClick);//开启服务器
            // A static event; the subscription lasts as long as WifiMgr holds it.
            WifiMgr.ConnectionChanged += WifiConnectionChanged;
            // Language
            autoToolStripMenuItem.Click += new EventHandler(AutoLanguageClick);
            simleChineseToolStripMenuItem.Click += new EventHandler(SimpleChineseClick);
            englishToolStripMenuItem.Click += new EventHandler(EnglishClick);
            traditionalChineseToolStripMenuItem.Click += new EventHandler(TraditionalChineseClick);
            russianToolStripMenuItem.Click += new EventHandler(RussianClick);
            koreanToolStripMenuItem.Click += new EventHandler(KoreanClick);
            japaneseToolStripMenuItem.Click += new EventHandler(JapaneseClick);
            germanToolStripMenuItem.Click += new EventHandler(GermanClick);

            manualToolStripMenuItem.Click += new EventHandler(ManualClick);
            firewareToolStripMenuItem.Click += new EventHandler(UpdateCardClick);
            downloadtoolStripMenuItem.Click += new EventHandler(DownloadClick);
            suggestionToolStripMenuItem.Click += new EventHandler(SuggestionClick);
            updateToolStripMenuItem.Click += new EventHandler(CheckUpdateClick);
            aboutToolStripMenuItem.Click += new EventHandler(AboutClick);
            this.Shown += new EventHandler(Form1_Shown);

            // Blank lines separate this run's entries from earlier runs in the same log.
            Logger.Log("\r\n\r\n");
            Logger.Log(this.Text);
            Logger.Log(DateTime.Now.ToString());
            Logger.Log("Application Running...");
        }

        private void FullPreviewClick(object sender, EventArgs e)
        {
            // Only a selected partition that implements IFullPreview can be previewed; any other
            // selection, or none, shows the FullTextTip message instead.
            IFullPreview screen = GetSelPartition() as IFullPreview;
            Logger.Log("FullPreviewClick");
            if (screen != null)
            {
                FormFullPreview ffp = new FormFullPreview();
                ffp.LoadData(screen.GetFullPreviewData());
                ffp.ShowDialog();
            }
            else
            {
                MessageBox.Show(GetXmlString("FullTextTip"));
            }
        }

        /// <summary>
        /// 分区数据解析完成事件处理方法
        /// </summary>
        void PartitionBackgroundWorker_ParseComplete()
        {
            OnDataParsing(false);
        }

        /// <summary>
        /// 数据解析中
        /// </summary>
        /// <param name="parsing"></param>
        void OnDataParsing(bool parsing)
        {
            // Invoke runs the update on the thread that owns the form, which lets worker events be
            // raised from other threads. The update is skipped while the form is hidden.
            if (this.Visible)
            {
                this.Invoke(new Action(() =>
                {
                    LEDScreen screen = GetSelectedScreen();
                    if (screen != null)
                    {
                        screen.ProgressbarStatus.IsBusy(parsing);
                    }
                })
                );
            }
        }

        private void PartitionBackgroundWorker_ObjectParsing()
        {
            OnDataParsing(true);
        }

        private void WeatherBackgroundWorker_ParseComplete()
        {
            OnWeatherRefreshing(false);
        }

        private void WeatherBackgroundWorker_ObjectParsing()
        {
            OnWeatherRefreshing(true);
        }

        /// <summary>
        /// Uses the same ProgressbarStatus as OnDataParsing, so the partition and weather workers
        /// both drive one busy indicator on the selected screen.
        /// </summary>
        void OnWeatherRefreshing(bool parsing)
        {
            if (this.Visible)
            {
                this.Invoke(new Action(() =>
                {
                    LEDScreen screen = GetSelectedScreen();
                    if (screen != null)
                    {
                        screen.ProgressbarStatus.IsBusy(parsing);
                    }
                })
                );
            }
        }

        #region "Wifi connection"

        /// <summary>
        /// 解析Wifi描述，转换为字符串
        /// </summary>
        /// <param name="wd"></param>
        /// <returns></returns>
        private string GetWifiItemText(WifiDescribe wd)
        {
            // Joins the four fields with "  |  ", for example "Net  |  Adapter  |  80  |
            // connected"; GetWifiItem splits on the same separator to rebuild the struct.
            StringBuilder sb = new StringBuilder();
            string split = "  |  ";
            sb.Append(wd.hotSpotName);
            sb.Append(split);
            sb.Append(wd.adapterName);
            sb.Append(split);
            sb.Append(wd.signal);
            sb.Append(split);
            sb.Append(wd.status);
            Logger.Log(sb.ToString());
            return sb.ToString();
        }

        /// <summary>
        /// 由Wifi描述字符串解析出结构体
        /// </summary>
        /// <param name="text"></param>
        /// <returns></returns>
        private WifiDescribe GetWifiItem(string text)
        {
            WifiDescribe wd;
            string split = "  |  ";
            // Takes the first four parts, so the text must contain at least three separators or an
            // IndexOutOfRangeException is thrown; any further parts are ignored.
            string[] values = text.Split(new string[] { split }, StringSplitOptions.None);
            wd.hotSpotName = values[0];
            wd.adapterName = values[1];
            wd.signal = values[2];
            wd.status = values[3];
            return wd;
        }
        #endregion

        #region "Form Action"

        private void picture_panelEx_ClientSizeChanged(object sender, EventArgs e)
        {
            // Resizing the picture panel re-fits the frame at the current zoom only while
            // panelFrameClientSwitch is enabled.
            if (panelFrameClientSwitch.Enabled)
            {
                LEDScreen screen = GetSelectedScreen();
                Logger.Log("picture_panelEx_ClientSizeChanged->AutoFrameSize");
                if (screen != null)
                {
                    AutoFrameSize(screen, screen.ZoomNum);
                }
            }
        }

        /// <summary>
        /// 获得TreeView中选择的分区
        /// </summary>
        /// <returns></returns>
        Partition GetSelPartition()
        {
            // Returns null when nothing is selected or when the selected node's Tag is not a
            // Partition, which is the case callers test for.
            if (treeView1.SelectedNode != null)
            {
                return treeView1.SelectedNode.Tag as Partition;
            }
            return null;
        }

        #endregion

        private void WifiManageClick(object sender, EventArgs e)
        {
            // Opens the Wi-Fi management dialog modally for the selected screen, or does nothing
            // without one.
            LEDScreen screen = GetSelectedScreen();
            Logger.Log("WifiManageClick");
            if (screen != null)
            {
                FormWifiManage ff = new FormWifiManage(screen);
                ff.ShowDialog();
            }
        }

        /// <summary>
        /// 开启服务器
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void StartServerClick(object sender, EventArgs e)
        {
            Logger.Log("StartServerClick");
            // Opens the server dialog modally; it needs no selected screen.
            FormStartServer ff = new FormStartServer();
            ff.ShowDialog();
        }

        /// <summary>
        /// 连接WIFI
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ConnectWifiClick (object sender,EventArgs e)
        {
            Logger.Log("ConnectWifiClick");
            // Opens the Wi-Fi connection dialog modally with no screen argument.
            FormConnectWifi ff = new FormConnectWifi();
            ff.ShowDialog();
        }
    }
}
