/*
 * Adds and lays out display zones inside the program tree, keeps the toolbar and menus in step
 * with the selected tree node, sizes the scrolling frame that shows the screen canvas, and handles
 * deleting, aligning, stretching and previewing zones. The tree has three levels: screens at level
 * 0, programs at level 1 and partitions at level 2. Each node's Tag holds the matching LEDScreen,
 * LEDProgram or Partition, and most handlers find their objects by walking up from the selected
 * node. Each add handler builds a zone, places it with AddPartition, registers it with the
 * program, names it and selects its node. Layout handlers move the zone's PictureBox in pixels,
 * using other zones' edges and the program border as limits, and then rerun TreeViewAfterSelect.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using LEDCommon;
using LEDEffect;
using LEDEntity;
using LEDTools;
using LEDPreview;
using Control = System.Windows.Forms.Control;

namespace pellania
{
    public partial class Form1 : Form, ILanguage, IReceiveObj
    {
        /// <summary>
        /// Creates the tree node for a new partition under programNode and gives it a size and
        /// position inside the program. The default size is clamped to the program area without its
        /// border, and the display control is scaled by ZoomMultiple. Example: area 64x32, default
        /// 128x16 and ZoomMultiple 4 give a 64x16 partition shown as a 256x64 control. The node is
        /// added with empty text; callers set the name later through ChangeName.
        /// </summary>
        private void AddPartition(TreeNode programNode, Partition partition)
        {
            // The program object is read from the parent node's Tag, so programNode must be a
            // level-1 node.
            var pro = programNode.Tag as LEDProgram;
            var partitionNode = programNode.Nodes.Add("");
            // The partition and its node point to each other, which lets later handlers go from a
            // selected node to its partition and back.
            partition.Node = partitionNode;
            partitionNode.Tag = partition;
            partitionNode.ImageIndex = partition.TreeImgIndex;
            partitionNode.SelectedImageIndex = partition.TreeImgIndex;
            Size sizeWidthoutBorder = pro.SizeWidthoutBorder;
            // Min keeps a new partition from being larger than the usable program area when its
            // default size is bigger than the screen.
            int width = Math.Min(sizeWidthoutBorder.Width, partition.DefaultSize.Width);
            int height = Math.Min(sizeWidthoutBorder.Height, partition.DefaultSize.Height);
            partition.Width = width;
            partition.Height = height;
            partition.DisplayCtrl.Width = width * pro.ZoomMultiple;
            partition.DisplayCtrl.Height = height * pro.ZoomMultiple;
            // X and Y are both set from BorderHeight, so a new partition starts just inside the
            // top-left corner of the border. With border 1 and ZoomMultiple 4, the control is
            // placed at pixel 4,4.
            partition.X = pro.BorderHeight;
            partition.Y = pro.BorderHeight;
            partition.DisplayCtrl.Left = pro.BorderHeight * pro.ZoomMultiple;
            partition.DisplayCtrl.Top = pro.BorderHeight * pro.ZoomMultiple;
            Logger.Log("AddPartition");
        }

        /// <summary>
        /// 添加图文区
        /// </summary>
        private void AddImgTxtClick(object sender, EventArgs e)
        {
            // Filled through ref by the lookup below; any of the three can remain null when
            // nothing suitable is selected.
            LEDScreen screen = null;
            LEDProgram program = null;
            TreeNode programNode = null;
            GetCurrentSelectedScreenAndProgram(ref screen, ref program, ref programNode);
            // Nothing is added unless a screen, a program and its node were all found; the log
            // line runs either way.
            if (screen != null && program != null && null != programNode)
            {
                var zone_xinwen = new Zone_Richview(program.DragLimitInfo, UpdateImgTxtPosAndSizeToTextBox);
                // The zone reports navigation changes back to this form through UpdateNavigation.
                zone_xinwen.updateNavigationCtrl +=  new UpdateNavigationCtrlDelegate(UpdateNavigation);
                // The tree node and size are set before the program learns of the zone, so the
                // zone is already placed when it is registered.
                AddPartition(programNode, zone_xinwen);
                program.AddPartition(zone_xinwen);

                zone_xinwen.ChangeName(GetXmlString);

                zone_xinwen.OnDelKey = DeleteKeyProc;

                // The default effect, stay time and exit type come from app settings parsed as
                // bytes, so each key must be present and hold a whole number from 0 to 255, or
                // byte.Parse throws.
                Effect effect = (Effect) byte.Parse(ConfigurationManager.AppSettings["DftTextEffect"]);
                byte time = byte.Parse(ConfigurationManager.AppSettings["DftTextStay"]);
                ExitType exitType = (ExitType) byte.Parse(ConfigurationManager.AppSettings["DftTextExit"]);
                // Gives the new rich-text zone a first entry using the configured defaults and the
                // screen's autofit speed.
                zone_xinwen.AddRtf(null, effect, time, exitType, (int) screen.AutofitPictureSpeed);
                // Selects that first entry before redrawing, so the zone draws its only page.
                zone_xinwen.SelectedIndex = 0;
                zone_xinwen.Redraw();
                // Selecting the node makes the new zone the current item in the tree.
                treeView1.SelectedNode = zone_xinwen.Node;
            }
            Logger.Log("AddRichtext");
        }

        /// <summary>
        /// 添加字幕区
        /// </summary>
        private void AddSubtitleClick(object sender, EventArgs e)
        {
            LEDScreen screen = null;
            LEDProgram program = null;
            TreeNode programNode = null;
            GetCurrentSelectedScreenAndProgram(ref screen, ref program, ref programNode);
            if (screen != null && program != null && null != programNode)
            {
                // The subtitle zone gets its update and navigation callbacks and the screen's
                // autofit speed at construction, rather than through separate assignments as the
                // rich-text zone does.
                var zone_zimu = new Zone_SubTitle(program.DragLimitInfo, UpdateSubtitlePosAndSizeToTextBox, UpdateNavigation, (int) screen.AutofitPictureSpeed);
                zone_zimu.Relocate(GetTextSwf);

                AddPartition(programNode, zone_zimu);
                program.AddPartition(zone_zimu);

                zone_zimu.ChangeName(GetXmlString);

                // Copied after AddPartition has set the zone's width and height, so the text
                // object gets the size the zone has after placement.
                zone_zimu.RtfObj.DisplaySize = zone_zimu.DisplaySize;

                zone_zimu.OnDelKey = DeleteKeyProc;

                // Starts the subtitle with the localized "Welcome" string and redraws it so the
                // new zone does not appear empty.
                zone_zimu.SetInitText(GetXmlString("Welcome"));
                zone_zimu.Redraw();
                treeView1.SelectedNode = zone_zimu.Node;
            }
            Logger.Log("AddSubtitle");
        }

        /// <summary>
        /// 添加变幻区
        /// </summary>
        private void AddMagicClick(object sender, EventArgs e)
        {
            LEDScreen screen = null;
            LEDProgram program = null;
            TreeNode programNode = null;
            GetCurrentSelectedScreenAndProgram(ref screen, ref program, ref programNode);
            if (screen != null && program != null && null != programNode)
            {
                // Built with the text parameter template from the project resources; unlike the
                // subtitle and rich-text zones, it gets no starting content or redraw here.
                var zone_bianhua = new Zone_Animation(program.DragLimitInfo, UpdateAnimationPosAndSizeToTextBox, Properties.Resources.SwfTextParamTemplate);
                zone_bianhua.Relocate(GetTextSwf);

                AddPartition(programNode, zone_bianhua);
                program.AddPartition(zone_bianhua);

                zone_bianhua.ChangeName(GetXmlString);

                zone_bianhua.OnDelKey = DeleteKeyProc;
                treeView1.SelectedNode = zone_bianhua.Node;
            }
            Logger.Log("Magic");
        }

        /// <summary>
        /// 添加时间区
        /// </summary>
        private void AddTimeClick(object sender, EventArgs e)
        {
            LEDScreen screen = null;
            LEDProgram program = null;
            TreeNode programNode = null;
            GetCurrentSelectedScreenAndProgram(ref screen, ref program, ref programNode);
            if (screen != null && program != null && null != programNode)
            {
                var zone_date_time = new Zone_DateTime(program.DragLimitInfo, UpdateDateTimePosAndSizeToTextbox);

                // The date-time settings page is pointed at the new zone before it is placed, so
                // the page edits the newly added zone.
                page_DateTime.DateObj = zone_date_time;

                AddPartition(programNode, zone_date_time);
                program.AddPartition(zone_date_time);

                zone_date_time.ChangeName(GetXmlString);

                zone_date_time.OnDelKey = DeleteKeyProc;
                treeView1.SelectedNode = zone_date_time.Node;
            }
            Logger.Log("AddDateTime");
        }

        /// <summary>
        /// 添加表盘区
        /// </summary>
        private void AddWatchClick(object sender, EventArgs e)
        {
            LEDScreen screen = null;
            LEDProgram program = null;
            TreeNode programNode = null;
            GetCurrentSelectedScreenAndProgram(ref screen, ref program, ref programNode);
            if (screen != null && program != null && null != programNode)
            {
                var zone_bianpan = new Zone_Watch(program.DragLimitInfo, UpdateWatchPosAndSizeToTextbox);

                // The watch settings page is pointed at the new zone, as the date-time page is for
                // date-time zones.
                page_Watch.WatchObj = zone_bianpan;

                AddPartition(programNode, zone_bianpan);
                program.AddPartition(zone_bianpan);

                zone_bianpan.ChangeName(GetXmlString);

                zone_bianpan.OnDelKey = DeleteKeyProc;
                treeView1.SelectedNode = zone_bianpan.Node;
            }
            Logger.Log("AddWatch");
        }

        /// <summary>
        /// Returns the root nodes, which are the screens, or null instead of an empty collection
        /// when the tree has none.
        /// </summary>
        private TreeNodeCollection GetScreenNodes()
        {
            if (treeView1.Nodes.Count == 0)
            {
                return null;
            }
            return treeView1.Nodes;
        }

        /// <summary>
        /// Returns the position among root nodes of the screen that owns the selected node, or -1
        /// when nothing is selected.
        /// </summary>
        private int GetCurrentSelectedScreenIndex()
        {
            if (treeView1.SelectedNode == null)
            {
                return -1;
            }
            TreeNode screenNode = null;
            // Climbs from the selected node to its screen: level 0 is the screen itself, level 1 a
            // program and level 2 a partition. Any deeper level leaves screenNode null, and the
            // search below then returns -1.
            switch (treeView1.SelectedNode.Level)
            {
                case 0:
                    screenNode = treeView1.SelectedNode;
                    break;
                case 1:
                    screenNode = treeView1.SelectedNode.Parent;
                    break;
                case 2:
                    screenNode = treeView1.SelectedNode.Parent.Parent;
                    break;
            }
            for (int i = 0; i < treeView1.Nodes.Count; i++)
            {
                if (treeView1.Nodes[i] == screenNode)
                {
                    return i;
                }
            }
            return -1;
        }

        /// <summary>
        /// 根据当前treeview中节点选择状态，使能应该使能的Toolbar按钮
        /// </summary>
        // ReSharper disable once CognitiveComplexity
        private void EnableToolbar()
        {
            // Nothing changes when no node is selected.
            if (treeView1.SelectedNode != null)
            {
                LEDScreen screen = null;
                // The five image and page buttons are turned off first, so only the partition
                // branch can turn them back on.
                toolStripButtonUp.Enabled = false;
                toolStripButtonDown.Enabled = false;
                toolStripButtonStretch.Enabled = false;
                toolStripButtonPress.Enabled = false;
                toolStripButtonPage.Enabled = false;
                switch (treeView1.SelectedNode.Level)
                {
                    // With a screen selected, every add, edit, layout and preview command is off,
                    // since there is no program to act on.
                    case 0:
                        screen = treeView1.SelectedNode.Tag as LEDScreen;

                        toolStripButtonSubtitle.Enabled = false;
                        toolStripButtonRichtext.Enabled = false;
                        toolStripButtonMagic.Enabled = false;
                        toolStripButtonBackG.Enabled = false;
                        toolStripButtonDateTime.Enabled = false;
                        toolStripButtonWatch.Enabled = false;
                        toolStripButtonLunar.Enabled = false;
                        toolStripButtonCount.Enabled = false;
                        toolStripButtonWeather.Enabled = false;
                        toolStripButtonIndustry.Enabled = false;
                        toolStripButtonDelete.Enabled = false;
						
                        copyToolStripMenuItem.Enabled = false;
                        pasteToolStripMenuItem.Enabled = false;
                        deleteToolStripMenuItem.Enabled = false;
                        programToolStripMenuItem.Enabled = false;
                        subtitleToolStripMenuItem.Enabled = false;
                        richtextToolStripMenuItem.Enabled = false;
                        magicToolStripMenuItem.Enabled = false;
                        backGToolStripMenuItem.Enabled = false;
                        dateTimeToolStripMenuItem.Enabled = false;
                        watchToolStripMenuItem.Enabled = false;
                        lunarToolStripMenuItem.Enabled = false;
                        countToolStripMenuItem.Enabled = false;
                        weatherToolStripMenuItem.Enabled = false;
                        industryToolStripMenuItem.Enabled = false;

                        toolStripButtonLeft.Enabled = false;
                        toolStripButtonRight.Enabled = false;
                        toolStripButtonTop.Enabled = false;
                        toolStripButtonBottom.Enabled = false;
                        toolStripButtonWidth.Enabled = false;
                        toolStripButtonHeight.Enabled = false;
                        toolStripButtonFull.Enabled = false;
                        toolStripButtonStart.Enabled = false;

                        toolStripButtonDelete.Enabled = false;

                        break;
						
                    // With a program selected, zones can be added and preview started, but the
                    // layout buttons stay off because no partition is chosen.
                    case 1:
                        screen = treeView1.SelectedNode.Parent.Tag as LEDScreen;

                        toolStripButtonSubtitle.Enabled = true;
                        toolStripButtonRichtext.Enabled = true;
                        toolStripButtonMagic.Enabled = true;
                        toolStripButtonBackG.Enabled = true;
                        toolStripButtonDateTime.Enabled = true;
                        toolStripButtonWatch.Enabled = true;
                        toolStripButtonLunar.Enabled = true;
                        toolStripButtonCount.Enabled = true;
                        toolStripButtonWeather.Enabled = true;
                        toolStripButtonIndustry.Enabled = true;
                        toolStripButtonDelete.Enabled = true;

                        copyToolStripMenuItem.Enabled = true;
                        pasteToolStripMenuItem.Enabled = true;
                        deleteToolStripMenuItem.Enabled = true;
                        programToolStripMenuItem.Enabled = true;
                        subtitleToolStripMenuItem.Enabled = true;
                        richtextToolStripMenuItem.Enabled = true;
                        magicToolStripMenuItem.Enabled = true;
                        backGToolStripMenuItem.Enabled = true;
                        dateTimeToolStripMenuItem.Enabled = true;
                        watchToolStripMenuItem.Enabled = true;
                        lunarToolStripMenuItem.Enabled = true;
                        countToolStripMenuItem.Enabled = true;
                        weatherToolStripMenuItem.Enabled = true;
                        industryToolStripMenuItem.Enabled = true;

                        toolStripButtonLeft.Enabled = false;
                        toolStripButtonRight.Enabled = false;
                        toolStripButtonTop.Enabled = false;
                        toolStripButtonBottom.Enabled = false;
                        toolStripButtonWidth.Enabled = false;
                        toolStripButtonHeight.Enabled = false;
                        toolStripButtonFull.Enabled = false;
                        toolStripButtonStart.Enabled = true;

                        break;
						
                    // With a partition selected, every add, layout and preview command is on.
                    case 2:
                        var curPartion = GetSelPartition();
                        if (curPartion != null)
                        {
                            // The image adjustment buttons follow the partition's BmpAdjustable
                            // flag.
                            toolStripButtonUp.Enabled = curPartion.BmpAdjustable;
                            toolStripButtonDown.Enabled = curPartion.BmpAdjustable;
                            toolStripButtonStretch.Enabled = curPartion.BmpAdjustable;
                            toolStripButtonPress.Enabled = curPartion.BmpAdjustable;
                        }
                        // The page button needs a partition that implements IFullPreview; a null
                        // partition fails the test and leaves it off.
                        toolStripButtonPage.Enabled = curPartion is IFullPreview;

                        screen = treeView1.SelectedNode.Parent.Parent.Tag as LEDScreen;

                        toolStripButtonSubtitle.Enabled = true;
                        toolStripButtonRichtext.Enabled = true;
                        toolStripButtonMagic.Enabled = true;
                        toolStripButtonBackG.Enabled = true;
                        toolStripButtonDateTime.Enabled = true;
                        toolStripButtonWatch.Enabled = true;
                        toolStripButtonLunar.Enabled = true;
                        toolStripButtonCount.Enabled = true;
                        toolStripButtonWeather.Enabled = true;
                        toolStripButtonIndustry.Enabled = true;
                        toolStripButtonDelete.Enabled = true;

                        copyToolStripMenuItem.Enabled = true;
                        pasteToolStripMenuItem.Enabled = true;
                        deleteToolStripMenuItem.Enabled = true;
                        programToolStripMenuItem.Enabled = true;
                        subtitleToolStripMenuItem.Enabled = true;
                        richtextToolStripMenuItem.Enabled = true;
                        magicToolStripMenuItem.Enabled = true;
                        backGToolStripMenuItem.Enabled = true;
                        dateTimeToolStripMenuItem.Enabled = true;
                        watchToolStripMenuItem.Enabled = true;
                        lunarToolStripMenuItem.Enabled = true;
                        countToolStripMenuItem.Enabled = true;
                        weatherToolStripMenuItem.Enabled = true;
                        industryToolStripMenuItem.Enabled = true;

                        toolStripButtonLeft.Enabled = true;
                        toolStripButtonRight.Enabled = true;
                        toolStripButtonTop.Enabled = true;
                        toolStripButtonBottom.Enabled = true;
                        toolStripButtonWidth.Enabled = true;
                        toolStripButtonHeight.Enabled = true;
                        toolStripButtonFull.Enabled = true;
                        toolStripButtonStart.Enabled = true;

                        break;
                }
                EnableZoomButton();
                Logger.Log("EnableToolbar->AutoFrameSize");
                // After the buttons are set, the frame is resized for the owning screen at its
                // current zoom.
                AutoFrameSize(screen, screen.ZoomNum);
                // The flag is cleared before ZoomNum is assigned its own value, so the zoom is
                // applied again just once per request.
                if (panelExFrameNeedZoom)
                {
                    panelExFrameNeedZoom = false;
                    screen.ZoomNum = screen.ZoomNum;
                }
            }
        }

        /// <summary>
        /// Returns a fixed small step of 5 pixels for the horizontal scroll bar.
        /// </summary>
        private int GetScrollBarWidthSmallChange(int len)
        {
            return 5;
        }

        /// <summary>
        /// A page step of one full window width, never less than 2.
        /// </summary>
        private int GetScrollBarWidthLargeChange(int windowLen)
        {
            return Math.Max(2, windowLen);
        }

        /// <summary>
        /// Sizes and centers panelExFrame, the visible window onto a canvas of screen cells at the
        /// given zoom, and shows a scroll bar for each axis where the canvas is larger than the
        /// window. Example: 200 cells wide at a cell width of 4 gives an 800-pixel canvas; a client
        /// width of 653 gives a limit of 600, so the frame is 600 wide and a horizontal scroll bar
        /// appears.
        /// </summary>
        private void AutoFrameSize(LEDScreen screen, int zoomValue)
        {
            int cellBitmapWidth = zoomValue.ZoomNumToCellWidth();

            int canvasWidth = screen.ScreenBasicConfig.ScreenWidth * cellBitmapWidth;
            int canvasHeight = screen.ScreenBasicConfig.ScreenHeight * cellBitmapWidth;

            // Leaves a 50-pixel margin and rounds down to a whole number of cells, so a cell is
            // never cut at the frame edge: (653 - 50) / 4 * 4 = 600.
            int maxWidth = (picture_panelEx.ClientSize.Width - 50) / cellBitmapWidth * cellBitmapWidth;
            int maxHeight = (picture_panelEx.ClientSize.Height - 50) / cellBitmapWidth * cellBitmapWidth;

            panelExFrame.Size = new Size(Math.Min(maxWidth, canvasWidth), Math.Min(maxHeight, canvasHeight));

            // Centers the frame in the outer panel using the space left on each side.
            panelExFrame.Location = new Point((picture_panelEx.Width - panelExFrame.Width) / 2, (picture_panelEx.Height - panelExFrame.Height) / 2);
            Logger.Log($"{zoomValue}:{panelExFrame.Size},{panelExFrame.Location}");
            // The size and scroll bar settings are changed between TryDisable and Enable on this
            // switch.
            panelFrameClientSwitch.TryDisable();

            // The horizontal bar is needed only when the frame is narrower than the canvas.
            if (panelExFrame.Width != canvasWidth)
            {
                hScrollBarAdv1.Visible = true;
                hScrollBarAdv1.Minimum = 0;
                hScrollBarAdv1.SmallChange = GetScrollBarWidthSmallChange(panelExFrame.Width);
                hScrollBarAdv1.LargeChange = GetScrollBarWidthLargeChange(panelExFrame.Width);
                // Adds LargeChange to the scrolled range because a scroll bar's value stops one
                // page short of Maximum. Example: canvas 800 and frame 600 give Maximum 800, so
                // the value can reach about the 200 hidden pixels.
                hScrollBarAdv1.Maximum = Math.Max(0, canvasWidth - panelExFrame.Width + GetScrollBarWidthLargeChange(panelExFrame.Width));
            }
            else
            {
                hScrollBarAdv1.Visible = false;
            }
            if (panelExFrame.Height != canvasHeight)
            {
                vScrollBarAdv1.Visible = true;
                vScrollBarAdv1.Minimum = 0;
                // The vertical steps scale with the frame height. Example: a 400-pixel frame gives
                // a small step of 40 and a page of 80, and a 600-pixel canvas gives Maximum 600 -
                // 400 + 80 = 280.
                vScrollBarAdv1.SmallChange = Math.Max(2, panelExFrame.Height / 10);
                vScrollBarAdv1.LargeChange = Math.Max(5, panelExFrame.Height / 5);
                vScrollBarAdv1.Maximum = Math.Max(0, canvasHeight - panelExFrame.Height + vScrollBarAdv1.LargeChange);
            }
            else
            {
                vScrollBarAdv1.Visible = false;
            }
            panelFrameClientSwitch.Enable();
            Logger.Log("AutoFrameSize");
        }

        /// <summary>
        /// Moves each control in the frame back to its origin and sets both scroll bars to 0, so
        /// the scroll values and the content offset agree again.
        /// </summary>
        private void ResetProgramPanelPos()
        {
            foreach (Control ctrl in panelExFrame.Controls)
            {
                ctrl.Left = 0;
                ctrl.Top = 0;
            }
            hScrollBarAdv1.Value = 0;
            vScrollBarAdv1.Value = 0;
        }

        /// <summary>
        /// Runs when the display area's client size changes; the content is reset to its origin
        /// only when a screen is selected.
        /// </summary>
        private void DisplayAreaClientSizeChanged(object sender, EventArgs e)
        {
            var screen = GetSelectedScreen();
            if (screen != null)
            {
                ResetProgramPanelPos();
            }
        }

        /// <summary>
        /// 响应显示区Delete键
        /// </summary>
        private void DeleteKeyProc(object sender, KeyEventArgs e)
        {
            // Attached to each zone's OnDelKey, so pressing Delete in a zone goes through the same
            // confirmation as the delete button.
            if (e.KeyCode == Keys.Delete)
            {
                DeleteClick(null, null);
            }
        }

        /// <summary>
        /// 删除
        /// </summary>
        private void DeleteClick(object sender, EventArgs e)
        {
            // The user is asked first, and answering No leaves the tree unchanged.
            if (DialogResult.No == MessageBox.Show(GetXmlString("DeleteQuery"), Tools.GetRemindString(), MessageBoxButtons.YesNo, MessageBoxIcon.Question))
            {
                return;
            }
            if (treeView1.SelectedNode != null)
            {
                // A program is removed from its screen and a partition from its program; after the
                // switch, the selected node's Tag is disposed.
                switch (treeView1.SelectedNode.Level)
                {
                    case 1:
                        (treeView1.SelectedNode.Parent.Tag as LEDScreen).DeleteProgram(treeView1.SelectedNode.Tag as LEDProgram);
                        Logger.Log("DeleteProgram");
                        break;
                    case 2:
                        (treeView1.SelectedNode.Parent.Tag as LEDProgram).DeletePartition(treeView1.SelectedNode.Tag as Partition);
                        Logger.Log("DeletePartion");
                        break;
                }
                (treeView1.SelectedNode.Tag as IDisposable).Dispose();
            }
        }

        /// <summary>
        /// 左对齐
        /// </summary>
        private void LeftClick(object sender, EventArgs e)
        {
            // Acts only on a selected partition (level 2). The zone moves left to the nearest
            // right edge of another zone that lies fully to its left, or to the inner border edge
            // if there is none; its width is kept.
            if (treeView1.SelectedNode != null && treeView1.SelectedNode.Level == 2)
            {
                var program = (LEDProgram) treeView1.SelectedNode.Parent.Tag;
                PictureBox pictureBox = program.DisplayCtrl;
                PictureBox zoneBox = (treeView1.SelectedNode.Tag as Partition).DisplayCtrl;

                // The list starts with the inner border edge in pixels, the border height in cells
                // times the cell width, so the zone never moves into the border.
                List<int> pos = new List<int> {((Border) program.BorderObj).BorderHeight * program.ZoomNum.ZoomNumToCellWidth()};

                for (int i = 0; i < pictureBox.Controls.Count; i++)
                {
                    // Only controls whose right edge is at or left of this zone's left edge can
                    // stop it.
                    if (pictureBox.Controls[i] != zoneBox && pictureBox.Controls[i].Right <= zoneBox.Left)
                    {
                        pos.Add(pictureBox.Controls[i].Right);
                    }
                }

                pos.Sort();

                // After sorting, the last value is the largest and closest limit. Example: border
                // 4, other right edges 40 and 100 and zone left 120 give [4, 40, 100], so Left
                // becomes 100.
                zoneBox.Left = pos[pos.Count - 1];

                // Reruns the tree selection handler so whatever it updates for the selected node
                // sees the new position.
                TreeViewAfterSelect(null, null);
            }
            Logger.Log("AlignLeft");
        }

        /// <summary>
        /// 右对齐
        /// </summary>
        private void RightClick(object sender, EventArgs e)
        {
            if (treeView1.SelectedNode != null && treeView1.SelectedNode.Level == 2)
            {
                var program = (LEDProgram) treeView1.SelectedNode.Parent.Tag;
                PictureBox pictureBox = program.DisplayCtrl;
                PictureBox zoneBox = (treeView1.SelectedNode.Tag as Partition).DisplayCtrl;

                // Starts from the inner right border edge: the control width minus the border in
                // pixels.
                List<int> pos = new List<int> {pictureBox.Width - ((Border) program.BorderObj).BorderHeight * program.ZoomNum.ZoomNumToCellWidth()};

                for (int i = 0; i < pictureBox.Controls.Count; i++)
                {
                    if (pictureBox.Controls[i] != zoneBox && pictureBox.Controls[i].Left >= zoneBox.Right)
                    {
                        pos.Add(pictureBox.Controls[i].Left);
                    }
                }

                pos.Sort();

                // The smallest left edge to the right is the closest stop, and the zone is placed
                // so its right edge meets it. Example: limits 508, 350 and 400 and a width of 80
                // give Left = 350 - 80 = 270.
                zoneBox.Left = pos[0] - zoneBox.Width;

                TreeViewAfterSelect(null, null);
            }
            Logger.Log("AlignRight");
        }

        /// <summary>
        /// 上对齐
        /// </summary>
        private void TopClick(object sender, EventArgs e)
        {
            if (treeView1.SelectedNode != null && treeView1.SelectedNode.Level == 2)
            {
                var program = (LEDProgram) treeView1.SelectedNode.Parent.Tag;
                PictureBox pictureBox = program.DisplayCtrl;
                PictureBox zoneBox = (treeView1.SelectedNode.Tag as Partition).DisplayCtrl;

                // The same as left alignment on the vertical axis: the list starts at the inner
                // top border edge and collects bottoms of zones fully above.
                List<int> pos = new List<int> {((Border) program.BorderObj).BorderHeight * program.ZoomNum.ZoomNumToCellWidth()};

                for (int i = 0; i < pictureBox.Controls.Count; i++)
                {
                    if (pictureBox.Controls[i] != zoneBox && pictureBox.Controls[i].Bottom <= zoneBox.Top)
                    {
                        pos.Add(pictureBox.Controls[i].Bottom);
                    }
                }

                pos.Sort();

                // The largest bottom above the zone is the closest one, so the zone's top moves up
                // to it while its height stays the same.
                zoneBox.Top = pos[pos.Count - 1];
                TreeViewAfterSelect(null, null);
            }
            Logger.Log("AlignTop");
        }

        /// <summary>
        /// 下对齐
        /// </summary>
        private void BottomClick(object sender, EventArgs e)
        {
            if (treeView1.SelectedNode != null && treeView1.SelectedNode.Level == 2)
            {
                var program = (LEDProgram) treeView1.SelectedNode.Parent.Tag;
                PictureBox pictureBox = program.DisplayCtrl;
                PictureBox zoneBox = (treeView1.SelectedNode.Tag as Partition).DisplayCtrl;

                // Starts from the inner bottom border edge: the control height minus the border in
                // pixels.
                List<int> pos = new List<int> {pictureBox.Height - ((Border) program.BorderObj).BorderHeight * program.ZoomNum.ZoomNumToCellWidth()};

                for (int i = 0; i < pictureBox.Controls.Count; i++)
                {
                    if (pictureBox.Controls[i] != zoneBox && pictureBox.Controls[i].Top >= zoneBox.Bottom)
                    {
                        pos.Add(pictureBox.Controls[i].Top);
                    }
                }

                pos.Sort();

                // The zone is placed so its bottom meets the closest top edge below it, and its
                // height is kept.
                zoneBox.Top = pos[0] - zoneBox.Height;

                TreeViewAfterSelect(null, null);
            }
            Logger.Log("AlignBottom");
        }

        /// <summary>
        /// 水平拉伸
        /// </summary>
        private void WidthStretchClick(object sender, EventArgs e)
        {
            // Keeps the zone's vertical position and widens it to fill the gap between the nearest
            // limits on its left and right.
            if (treeView1.SelectedNode != null && treeView1.SelectedNode.Level == 2)
            {
                var program = (LEDProgram) treeView1.SelectedNode.Parent.Tag;
                PictureBox pictureBox = program.DisplayCtrl;
                PictureBox zoneBox = (treeView1.SelectedNode.Tag as Partition).DisplayCtrl;

                var partition = treeView1.SelectedNode.Tag as Partition;

                // The border is in cells, so it is multiplied by the cell width to get pixels, as
                // in the align handlers. Example: border 1 at cell width 4 gives 4 pixels.
                List<int> posL = new List<int> {((Border) program.BorderObj).BorderHeight * program.ZoomNum.ZoomNumToCellWidth()};
                // The right limit starts at the inner right border edge.
                List<int> posR = new List<int> {pictureBox.Width - ((Border) program.BorderObj).BorderHeight * program.ZoomNum.ZoomNumToCellWidth()};

                for (int i = 0; i < pictureBox.Controls.Count; i++)
                {
                    if (pictureBox.Controls[i] != zoneBox && pictureBox.Controls[i].Right <= zoneBox.Left)
                    {
                        posL.Add(pictureBox.Controls[i].Right);
                    }
                    if (pictureBox.Controls[i] != zoneBox && pictureBox.Controls[i].Left >= zoneBox.Right)
                    {
                        posR.Add(pictureBox.Controls[i].Left);
                    }
                }

                posL.Sort();
                posR.Sort();

                zoneBox.Left = posL[posL.Count - 1];
                // Width is the gap between the two limits. Example: left limit 100 and right limit
                // 350 give Left 100 and Width 250.
                zoneBox.Width = posR[0] - zoneBox.Left;

                // Unlike the align handlers, the stretch handlers change the zone's size, so the
                // partition is queued with the background worker.
                PartitionBackgroundWorker.AddParseListItem(partition);

                TreeViewAfterSelect(null, null);
            }
            Logger.Log("AlignStretchHorizon");
        }

        /// <summary>
        /// 垂直拉伸
        /// </summary>
        private void HeightStretchClick(object sender, EventArgs e)
        {
            // Does the same as the horizontal stretch on the vertical axis, filling the gap
            // between the nearest bottom edge above and top edge below.
            if (treeView1.SelectedNode != null && treeView1.SelectedNode.Level == 2)
            {
                var program = (LEDProgram) treeView1.SelectedNode.Parent.Tag;
                PictureBox pictureBox = program.DisplayCtrl;
                PictureBox zoneBox = (treeView1.SelectedNode.Tag as Partition).DisplayCtrl;

                var partition = treeView1.SelectedNode.Tag as Partition;

                List<int> posL = new List<int> {((Border) program.BorderObj).BorderHeight * program.ZoomNum.ZoomNumToCellWidth()};
                List<int> posR = new List<int> {pictureBox.Height - ((Border) program.BorderObj).BorderHeight * program.ZoomNum.ZoomNumToCellWidth()};

                for (int i = 0; i < pictureBox.Controls.Count; i++)
                {
                    if (pictureBox.Controls[i] != zoneBox && pictureBox.Controls[i].Bottom <= zoneBox.Top)
                    {
                        posL.Add(pictureBox.Controls[i].Bottom);
                    }
                    if (pictureBox.Controls[i] != zoneBox && pictureBox.Controls[i].Top >= zoneBox.Bottom)
                    {
                        posR.Add(pictureBox.Controls[i].Top);
                    }
                }

                posL.Sort();
                posR.Sort();

                zoneBox.Top = posL[posL.Count - 1];
                // Height is the gap between the two limits. Example: limits 20 and 140 give Top 20
                // and Height 120.
                zoneBox.Height = posR[0] - zoneBox.Top;

                PartitionBackgroundWorker.AddParseListItem(partition);

                TreeViewAfterSelect(null, null);
            }
            Logger.Log("AlignStretchVertical");
        }

        /// <summary>
        /// 全屏填充
        /// </summary>
        private void FullStretchClick(object sender, EventArgs e)
        {
            // Stretches the zone on both axes to the nearest limits in all four directions,
            // starting from the inner border edges.
            if (treeView1.SelectedNode != null && treeView1.SelectedNode.Level == 2)
            {
                var program = (LEDProgram) treeView1.SelectedNode.Parent.Tag;
                PictureBox pictureBox = program.DisplayCtrl;
                PictureBox zoneBox = (treeView1.SelectedNode.Tag as Partition).DisplayCtrl;

                var partition = treeView1.SelectedNode.Tag as Partition;

                List<int> posXL = new List<int> {((Border) program.BorderObj).BorderHeight * program.ZoomNum.ZoomNumToCellWidth()};
                List<int> posXR = new List<int> {pictureBox.Width - ((Border) program.BorderObj).BorderHeight * program.ZoomNum.ZoomNumToCellWidth()};
                List<int> posYL = new List<int> {((Border) program.BorderObj).BorderHeight * program.ZoomNum.ZoomNumToCellWidth()};
                List<int> posYR = new List<int> {pictureBox.Height - ((Border) program.BorderObj).BorderHeight * program.ZoomNum.ZoomNumToCellWidth()};

                // Each control is tested against each side on its own, so a control counts as a
                // horizontal limit whatever its vertical position, and the other way round.
                for (int i = 0; i < pictureBox.Controls.Count; i++)
                {
                    if (pictureBox.Controls[i] != zoneBox && pictureBox.Controls[i].Right <= zoneBox.Left)
                    {
                        posXL.Add(pictureBox.Controls[i].Right);
                    }
                    if (pictureBox.Controls[i] != zoneBox && pictureBox.Controls[i].Left >= zoneBox.Right)
                    {
                        posXR.Add(pictureBox.Controls[i].Left);
                    }
                    if (pictureBox.Controls[i] != zoneBox && pictureBox.Controls[i].Bottom <= zoneBox.Top)
                    {
                        posYL.Add(pictureBox.Controls[i].Bottom);
                    }
                    if (pictureBox.Controls[i] != zoneBox && pictureBox.Controls[i].Top >= zoneBox.Bottom)
                    {
                        posYR.Add(pictureBox.Controls[i].Top);
                    }
                }

                posXL.Sort();
                posXR.Sort();
                posYL.Sort();
                posYR.Sort();

                // Left and Top are set before Width and Height because each size is measured from
                // the new edge.
                zoneBox.Left = posXL[posXL.Count - 1];
                zoneBox.Width = posXR[0] - zoneBox.Left;
                zoneBox.Top = posYL[posYL.Count - 1];
                zoneBox.Height = posYR[0] - zoneBox.Top;

                PartitionBackgroundWorker.AddParseListItem(partition);

                TreeViewAfterSelect(null, null);
            }
            Logger.Log("AlignFullFill");
        }

        /// <summary>
        /// 开始预览
        /// </summary>
        private void StartPreviewClick(object sender, EventArgs e)
        {
            // Preview starts from a selected program or from a partition's parent program; a
            // selected screen does nothing.
            if (treeView1.SelectedNode != null)
            {
                LEDProgram pro = null;
                switch (treeView1.SelectedNode.Level)
                {
                    case 1:
                        pro = (LEDProgram) treeView1.SelectedNode.Tag;
                        break;
                    case 2:
                        pro = (LEDProgram) treeView1.SelectedNode.Parent.Tag;
                        break;
                }
                if (pro != null)
                {
                    // Preview runs only when the program allows it and no two of its partitions
                    // overlap; GetXmlString is passed in for localized text.
                    if (pro.CanPreview && !pro.IsPartitionOverlapped(GetXmlString))
                    {
                        // The background animation is built and the UI locked before the program's
                        // sub controls are hidden and playback starts.
                        GenerateBgAnimation(pro);
                        InitPreview();
                        pro.HideSubControls();
                        // Start is turned off and Stop on, so preview cannot be started twice.
                        toolStripButtonStart.Enabled = false;
                        toolStripButtonStop.Enabled = true;
                        pro.StartPreview();
                    }
                }
            }
            Logger.Log("StartPreview");
        }

        /// <summary>
        /// Disables the menu, toolbar, tree, tabs, frame and navigator, and the layout, zoom and
        /// image buttons by name, so the program cannot be edited during preview.
        /// </summary>
        private void InitPreview()
        {
            menuStrip1.Enabled = false;
            toolStrip1.Enabled = false;
            treeView1.Enabled = false;
            tabControl1.Enabled = false;
            panelExFrame.Enabled = false;
            navigator1.Enabled = false;

            toolStripButtonLeft.Enabled = false;
            toolStripButtonRight.Enabled = false;
            toolStripButtonTop.Enabled = false;
            toolStripButtonBottom.Enabled = false;
            toolStripButtonWidth.Enabled = false;
            toolStripButtonHeight.Enabled = false;
            toolStripButtonFull.Enabled = false;
            toolStripButtonZoomIn.Enabled = false;
            toolStripButtonZoomOut.Enabled = false;
            toolStripButtonUp.Enabled = false;
            toolStripButtonDown.Enabled = false;
            toolStripButtonStretch.Enabled = false;
            toolStripButtonPress.Enabled = false;
            toolStripButtonPage.Enabled = false;
        }
    }
}
