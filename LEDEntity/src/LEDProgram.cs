/*
 * Holds a programme: its size in display-screen cells, a black PictureBox that hosts the
 * partitions' own controls, a programme border and the play conditions. Partitions live as child
 * tree nodes whose Tag is the Partition. AddPartition or BuildRelation wires each one into this
 * programme's play data and preview manager, and border enable events add or remove border data on
 * the fly. Every play-condition setter pushes all settings into the play data. After
 * deserialization, AfterDeserialize must run before BuildRelation, because the display control,
 * drag limits, play data and preview manager are not serialized and stay null until rebuilt.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Runtime.Serialization;
using System.Windows.Forms;
using LEDCommon;
using LEDPlayData;
using LEDPreview;
using LEDTools;

namespace LEDEntity
{
    /// <summary>
    /// 节目：在一个显示控件上容纳若干分区(树节点的子节点)，带节目边框和播放条件，
    /// 生成节目播放数据并负责预览。大小以显示屏单元为单位，显示控件按缩放等级放大。
    /// </summary>
    [Serializable]
    public class LEDProgram : IChangeName, IChangeColor, IChangeSize, IZoomObserver, ILanguage, IGetPropertyPageIndex, IDisposable, ICloneable
    {
        /// <summary>
        /// 一个节目最多的分区数，与节目播放数据的分区编号范围一致
        /// </summary>
        const int MAX_PARTITION_COUNT = 32;

        #region 字段

        private TreeNode node;
        private int number;
        private Size sizeInCells;
        private int zoomNum = 1;
        private ScreenColorType currentColor;
        private ProgramBorder borderObj = new ProgramBorder();
        private SubItemCounting partitionCounting = new SubItemCounting(MAX_PARTITION_COUNT);

        private PlayCountMode playCountMode = PlayCountMode.EndlessPlay;
        private int playCount = 1;
        private bool playByDate;
        private bool playByTime;
        private bool playByWeek;
        private DateTime beginDate = DateTime.Today;
        private DateTime endDate = DateTime.Today.AddYears(1);
        private DateTime beginTime = DateTime.Today;
        private DateTime endTime = DateTime.Today.AddDays(1).AddSeconds(-1);
        private bool monday = true;
        private bool tuesday = true;
        private bool wednesday = true;
        private bool thursday = true;
        private bool friday = true;
        private bool saturday = true;
        private bool sunday = true;

        /// <summary>
        /// Mono的BinaryFormatter不保存TreeNode的子节点，分区节点在这里另存一份
        /// </summary>
        private List<TreeNode> partitionNodes;

        [NonSerialized]
        private PictureBox displayCtrl;
        [NonSerialized]
        private DragInfo dragLimitInfo;
        [NonSerialized]
        private LedProgramPlayData playData;
        [NonSerialized]
        private PreviewMgr previewMgr;
        [NonSerialized]
        private Bitmap bmpShow;
        [NonSerialized]
        private bool disposed;

        /// <summary>
        /// 节目释放时回收节目编号
        /// </summary>
        [NonSerialized]
        public RecoverItemNumDelegate recoverNum;

        #endregion

        /// <summary>
        /// node为节目树节点(父节点为显示屏节点)，width/height为显示控件的像素大小
        /// </summary>
        public LEDProgram(TreeNode node, Control displayPanel, int width, int height)
        {
            this.node = node;
            // A node with no parent screen keeps zoom 1 and the default colour.
            LEDScreen screen = node != null && node.Parent != null ? node.Parent.Tag as LEDScreen : null;
            if (screen != null)
            {
                zoomNum = screen.ZoomNum;
                currentColor = screen.CurrentColor;
            }
            int cellWidth = Tools.ZoomNumToCellWidth(zoomNum);
            // Integer division drops partial cells: with a cell width of 4, a 130-pixel width
            // gives 32 cells, and the control later becomes 128 pixels wide.
            sizeInCells = new Size(width / cellWidth, height / cellWidth);
            borderObj.X = 0;
            borderObj.Y = 0;
            borderObj.Width = sizeInCells.Width;
            borderObj.Height = sizeInCells.Height;

            CreateDisplayCtrl(displayPanel);
            playData = new LedProgramPlayData();
            previewMgr = new PreviewMgr();
            // Must follow the creation of playData, since ApplyPlaySettings does nothing while it
            // is null.
            ApplyPlaySettings();
            // Removing before adding keeps a single subscription even when the handler was
            // attached earlier.
            borderObj.PlayDataWrapperEnableChanged -= PlayDataWrapperEnableChanged;
            borderObj.PlayDataWrapperEnableChanged += PlayDataWrapperEnableChanged;
        }

        private void CreateDisplayCtrl(Control displayPanel)
        {
            int cellWidth = Tools.ZoomNumToCellWidth(zoomNum);
            displayCtrl = new PictureBox();
            displayCtrl.BackColor = Color.Black;
            // Control size is cells times cell width, so it is always a whole number of cells.
            displayCtrl.Size = new Size(sizeInCells.Width * cellWidth, sizeInCells.Height * cellWidth);
            // The Paint handler draws the composed programme bitmap scaled to this size.
            displayCtrl.Paint += DisplayCtrlPaint;
            if (displayPanel != null)
            {
                displayPanel.Controls.Add(displayCtrl);
            }
            // BorderHeight is captured here; OnBorderChanged refreshes it when the border later
            // changes.
            dragLimitInfo = new DragInfo { Ctrl = displayCtrl, BorderHeight = BorderHeight, ZoomNum = zoomNum };
        }

        #region 属性

        public TreeNode Node
        {
            get { return node; }
            set { node = value; }
        }

        public int Number
        {
            get { return number; }
            set { number = value; }
        }

        public int TreeImgIndex
        {
            get { return 1; }
        }

        public PictureBox DisplayCtrl
        {
            get { return displayCtrl; }
        }

        /// <summary>
        /// 分区拖动的限制信息，本节目所有分区共用
        /// </summary>
        public DragInfo DragLimitInfo
        {
            get { return dragLimitInfo; }
        }

        public int DragInfoZoomNum
        {
            // Reads the drag limits rather than the zoomNum field, so it throws while
            // dragLimitInfo is null, for example after deserialization and before
            // AfterDeserialize.
            get { return dragLimitInfo.ZoomNum; }
            set { dragLimitInfo.ZoomNum = value; }
        }

        public int ZoomNum
        {
            // Setting this only changes the drag limits; Zoom copies the value into zoomNum and
            // resizes the control, so call Zoom afterwards.
            get { return dragLimitInfo.ZoomNum; }
            set { dragLimitInfo.ZoomNum = value; }
        }

        /// <summary>
        /// 一个显示屏单元的像素宽度
        /// </summary>
        public int ZoomMultiple
        {
            get { return Tools.ZoomNumToCellWidth(ZoomNum); }
        }

        public int BorderHeight
        {
            get { return borderObj.BorderHeight; }
        }

        public Border BorderObj
        {
            get { return borderObj; }
        }

        /// <summary>
        /// 去掉边框后的节目大小(单元)
        /// </summary>
        public Size SizeWidthoutBorder
        {
            // For example, a 64×32 programme with a border 2 cells thick gives 60×28; a border
            // thicker than half the size gives a negative size.
            get { return new Size(sizeInCells.Width - BorderHeight * 2, sizeInCells.Height - BorderHeight * 2); }
        }

        public ScreenColorType CurrentColor
        {
            get { return currentColor; }
            set { currentColor = value; }
        }

        public bool CanPreview
        {
            get { return previewMgr.CanPreview; }
        }

        #region 边框

        public bool BorderEnableFlag
        {
            get { return borderObj.Enabled; }
            set { borderObj.Enabled = value; }
        }

        public ScreenColorType BorderColor
        {
            get { return borderObj.Color; }
            set { borderObj.Color = value; }
        }

        public int BorderIndex
        {
            get { return borderObj.Index; }
            set { borderObj.Index = value; }
        }

        public int BorderEffect
        {
            get { return borderObj.Effect; }
            set { borderObj.Effect = value; }
        }

        public int BorderSpeed
        {
            get { return borderObj.Speed; }
            set { borderObj.Speed = value; }
        }

        public Bitmap BorderBmp
        {
            get { return borderObj.Bmp; }
            set { borderObj.Bmp = value; }
        }

        #endregion

        #region 播放条件

        public PlayCountMode PlayCountMode
        {
            get { return playCountMode; }
            set
            {
                playCountMode = value;
                // Every setter re-sends the whole set of conditions, not only the field that
                // changed.
                ApplyPlaySettings();
            }
        }

        public int PlayCount
        {
            get { return playCount; }
            set
            {
                playCount = value;
                ApplyPlaySettings();
            }
        }

        public bool PlayByDate
        {
            get { return playByDate; }
            set { playByDate = value; ApplyPlaySettings(); }
        }

        public bool PlayByTime
        {
            get { return playByTime; }
            set { playByTime = value; ApplyPlaySettings(); }
        }

        public bool PlayByWeek
        {
            get { return playByWeek; }
            set { playByWeek = value; ApplyPlaySettings(); }
        }

        public DateTime BeginDate
        {
            get { return beginDate; }
            set { beginDate = value; ApplyPlaySettings(); }
        }

        public DateTime EndDate
        {
            get { return endDate; }
            set { endDate = value; ApplyPlaySettings(); }
        }

        public DateTime BeginTime
        {
            get { return beginTime; }
            set { beginTime = value; ApplyPlaySettings(); }
        }

        public DateTime EndTime
        {
            get { return endTime; }
            set { endTime = value; ApplyPlaySettings(); }
        }

        public bool Monday
        {
            get { return monday; }
            set { monday = value; ApplyPlaySettings(); }
        }

        public bool Tuesday
        {
            get { return tuesday; }
            set { tuesday = value; ApplyPlaySettings(); }
        }

        public bool Wednesday
        {
            get { return wednesday; }
            set { wednesday = value; ApplyPlaySettings(); }
        }

        public bool Thursday
        {
            get { return thursday; }
            set { thursday = value; ApplyPlaySettings(); }
        }

        public bool Friday
        {
            get { return friday; }
            set { friday = value; ApplyPlaySettings(); }
        }

        public bool Saturday
        {
            get { return saturday; }
            set { saturday = value; ApplyPlaySettings(); }
        }

        public bool Sunday
        {
            get { return sunday; }
            set { sunday = value; ApplyPlaySettings(); }
        }

        /// <summary>
        /// 把播放条件写入节目播放数据。一直播放写次数0(控制卡的一直播放)
        /// </summary>
        private void ApplyPlaySettings()
        {
            // playData is not serialized, so a freshly deserialized programme skips this until
            // AfterDeserialize creates it.
            if (playData == null)
            {
                return;
            }
            // Endless play sends 0 whatever playCount holds; PlayByCount with playCount 3 sends 3.
            playData.SetPlayCount(playCountMode == PlayCountMode.EndlessPlay ? 0 : playCount);
            playData.SetPlayMode(playByDate, playByTime, playByWeek);
            playData.StartDate = beginDate;
            playData.EndDate = endDate;
            playData.StartTime = beginTime;
            playData.EndTime = endTime;
            // The seven day flags are passed in Monday-to-Sunday order.
            playData.SetDisableWeek(monday, tuesday, wednesday, thursday, friday, saturday, sunday);
        }

        #endregion

        #endregion

        #region 分区

        private IEnumerable<Partition> Partitions
        {
            get
            {
                // A fresh list is built on each call, so loops over it are not disturbed by
                // changes to node.Nodes. Nodes whose Tag is not a Partition are skipped, and the
                // list is empty when node is null.
                List<Partition> list = new List<Partition>();
                if (node != null)
                {
                    foreach (TreeNode n in node.Nodes)
                    {
                        Partition p = n.Tag as Partition;
                        if (p != null)
                        {
                            list.Add(p);
                        }
                    }
                }
                return list;
            }
        }

        /// <summary>
        /// 新分区加入节目：分配编号，加入播放数据与预览。分区的树节点由调用者加入节目节点
        /// </summary>
        public void AddPartition(Partition partition)
        {
            // The CanReceive checks call GetNextItemNum only to test for -1, so the number is
            // marked used separately below before the next call.
            int num = partitionCounting.GetNextItemNum();
            partition.Number = num;
            partitionCounting.MakeNumUsed(num);
            // A new partition takes the programme's colour.
            partition.CurrentColor = CurrentColor;
            Relate(partition);
        }

        /// <summary>
        /// 打开工程后重建分区与节目的关系(编号沿用保存的编号)
        /// </summary>
        public void BuildRelation(Partition partition)
        {
            // Keeps the saved number and marks it used, so a later AddPartition cannot hand out
            // the same number.
            partitionCounting.MakeNumUsed(partition.Number);
            Relate(partition);
        }

        private void Relate(Partition partition)
        {
            PictureBox ctrl = partition.DisplayCtrl;
            // Moves the partition's control onto this programme's control only when it is not
            // already there.
            if (ctrl != null && ctrl.Parent != displayCtrl)
            {
                displayCtrl.Controls.Add(ctrl);
            }
            playData.Add(partition.PlayData);
            previewMgr.Add(partition.Previewer);

            Border border = partition.BorderObj;
            // Removing before adding means a partition related twice still raises only one handler
            // call per border change.
            border.PlayDataWrapperEnableChanged -= PlayDataWrapperEnableChanged;
            border.PlayDataWrapperEnableChanged += PlayDataWrapperEnableChanged;
            // A disabled border adds nothing now; its data arrives through the enable event when
            // it is switched on.
            if (border.Enabled)
            {
                playData.Add(border.GetPlayData());
                previewMgr.Add(border.GetPreviewInterface());
            }
        }

        public void DeletePartition(Partition partition)
        {
            // Unsubscribing first keeps later border toggles on the deleted partition from
            // touching this programme's data. The partition's tree node and control are not
            // touched here.
            Border border = partition.BorderObj;
            border.PlayDataWrapperEnableChanged -= PlayDataWrapperEnableChanged;
            if (border.Enabled)
            {
                playData.Remove(border.GetPlayData());
                previewMgr.Remove(border.GetPreviewInterface());
            }
            playData.Remove(partition.PlayData);
            previewMgr.Remove(partition.Previewer);
            // The number becomes free for the next AddPartition.
            partitionCounting.RecoverItemNum(partition.Number);
        }

        /// <summary>
        /// 边框启用或停用时加入或移除边框的播放数据和预览
        /// </summary>
        private void PlayDataWrapperEnableChanged(object sender, PlayDataWrapperEnabledChangeArgs e)
        {
            if (playData == null)
            {
                return;
            }
            // The same handler serves the programme border and every partition border; the event
            // args carry whose data to add or remove.
            if (e.Enabled)
            {
                playData.Add(e.PlayData);
                previewMgr.Add(e.Previewer);
            }
            else
            {
                playData.Remove(e.PlayData);
                previewMgr.Remove(e.Previewer);
            }
        }

        /// <summary>
        /// Reports whether the programme already has a background: subtitles first, then the
        /// programme play data's own check.
        /// </summary>
        public bool BackgroundExist()
        {
            // A subtitle showing its fixed flash background holds the programme's one background too.
            foreach (Partition p in Partitions)
            {
                Zone_SubTitle subTitle = p as Zone_SubTitle;
                if (subTitle != null && subTitle.BgEnabled) return true;
            }
            return playData.BackgroundExist();
        }

        public bool CanReceiveDatetime(Zone_DateTime zone)
        {
            // -1 from the counter means no partition number is free, so the zone cannot be added.
            return partitionCounting.GetNextItemNum() != -1;
        }

        public bool CanReceiveImageText(Zone_Richview zone)
        {
            return partitionCounting.GetNextItemNum() != -1;
        }

        /// <summary>
        /// 检查分区是否重叠。背景分区可以与其它分区重叠；发现重叠时提示并返回true
        /// </summary>
        public bool IsPartitionOverlapped(Func<string, string> getMsg)
        {
            // Each pair is tested once (i < j): three partitions give (0,1), (0,2) and (1,2).
            // Partitions on the Background or Downmost layer are skipped on either side, and the
            // method stops at the first overlap. IntersectsWith needs a shared area, so rectangles
            // that only touch at an edge, such as x 0–10 and 10–20, do not count.
            List<Partition> list = new List<Partition>(Partitions);
            for (int i = 0; i < list.Count; i++)
            {
                if (IsBackgroundLayer(list[i]))
                {
                    continue;
                }
                for (int j = i + 1; j < list.Count; j++)
                {
                    if (IsBackgroundLayer(list[j]))
                    {
                        continue;
                    }
                    if (list[i].BorderRect.IntersectsWith(list[j].BorderRect))
                    {
                        // getMsg turns the key into display text; a partition without a tree node
                        // is shown with an empty name.
                        string msg = string.Format("{0}: {1}, {2}", getMsg("PartitionOverlapped"), list[i].Node != null ? list[i].Node.Text : "", list[j].Node != null ? list[j].Node.Text : "");
                        // Shows a modal message box, so this must run on the UI thread.
                        MessageBox.Show(msg, Tools.GetRemindString(), MessageBoxButtons.OK, MessageBoxIcon.Information);
                        return true;
                    }
                }
            }
            return false;
        }

        private static bool IsBackgroundLayer(Partition partition)
        {
            // Both the Background and the Downmost layer count as background for the overlap
            // check.
            return partition.ShowLayer == LEDTypes.Layer.Background || partition.ShowLayer == LEDTypes.Layer.Downmost;
        }

        #endregion

        #region 显示

        /// <summary>
        /// 节目边框改变后更新边框区域和分区拖动限制
        /// </summary>
        public void OnBorderChanged()
        {
            // The programme border always spans the whole programme from the origin.
            borderObj.X = 0;
            borderObj.Y = 0;
            borderObj.Width = sizeInCells.Width;
            borderObj.Height = sizeInCells.Height;
            // Partitions share dragLimitInfo, so the new border height limits their dragging at
            // once.
            dragLimitInfo.BorderHeight = BorderHeight;
        }

        /// <summary>
        /// 边框启用或变粗后，把伸进边框的分区截回边框内，画布上的边框才不被分区盖住；
        /// 只截去伸进边框的部分，相邻的分区不会因此重叠
        /// </summary>
        public void FitPartitionsInBorder()
        {
            // With a 2-cell border on a 64×32 programme, the inner rectangle is (2,2,60,28).
            Rectangle inner = new Rectangle(new Point(BorderHeight, BorderHeight), SizeWidthoutBorder);
            foreach (Partition p in Partitions)
            {
                // A partition at (0,5,20,10) becomes (2,5,18,10). A partition lying wholly inside
                // the border strip gives Rectangle.Empty, so its width and height become 0.
                Rectangle r = Rectangle.Intersect(p.BorderRect, inner);
                if (r != p.BorderRect)
                {
                    p.X = r.X;
                    p.Y = r.Y;
                    p.Width = r.Width;
                    p.Height = r.Height;
                    // Moves the partition's control to its new cell rectangle, then lets the
                    // partition react to the change.
                    p.UpdateDisplayPanelLocation();
                    p.ClientChange();
                }
            }
        }

        /// <summary>
        /// 重画节目(黑底和边框)，需要时也重画各分区
        /// </summary>
        public void Redraw(bool redrawPartitions)
        {
            // A disabled border contributes no bitmap, which leaves a plain black background.
            Bitmap border = borderObj.Enabled ? borderObj.Bmp : null;
            Bitmap old = bmpShow;
            // The new bitmap is assigned before the old one is disposed, so bmpShow never refers
            // to a disposed bitmap when Paint runs.
            bmpShow = new MergeBmp(sizeInCells.Width, sizeInCells.Height, border, null).Merge();
            if (old != null)
            {
                old.Dispose();
            }
            // Invalidate queues a repaint, and DisplayCtrlPaint then draws the new bitmap.
            displayCtrl.Invalidate();
            if (redrawPartitions)
            {
                foreach (Partition p in Partitions)
                {
                    p.Redraw();
                }
            }
        }

        private void DisplayCtrlPaint(object sender, PaintEventArgs e)
        {
            // While a preview frame is set as the control's Image, the PictureBox shows that frame
            // and the programme bitmap is not drawn.
            if (bmpShow != null && displayCtrl.Image == null)
            {
                // Nearest-neighbour sampling with a half-pixel offset turns each cell into a crisp
                // square block: a 64×32 bitmap drawn into 256×128 gives 4×4 blocks with no blurred
                // or shifted edges.
                e.Graphics.InterpolationMode = InterpolationMode.NearestNeighbor;
                e.Graphics.PixelOffsetMode = PixelOffsetMode.Half;
                e.Graphics.DrawImage(bmpShow, new Rectangle(0, 0, displayCtrl.Width, displayCtrl.Height));
            }
        }

        /// <summary>
        /// 按缩放等级重新放置节目显示控件
        /// </summary>
        public void Zoom()
        {
            // Takes over the zoom level already stored in the drag limits through ZoomNum.
            zoomNum = ZoomNum;
            int cellWidth = ZoomMultiple;
            displayCtrl.Size = new Size(sizeInCells.Width * cellWidth, sizeInCells.Height * cellWidth);
            // Only the programme is redrawn here; partitions are not resized or redrawn by this
            // method.
            Redraw(false);
        }

        public void ShowSubControls()
        {
            foreach (Partition p in Partitions)
            {
                p.DisplayCtrl.Visible = true;
            }
        }

        public void HideSubControls()
        {
            foreach (Partition p in Partitions)
            {
                p.DisplayCtrl.Visible = false;
            }
        }

        /// <summary>
        /// 在节目显示控件上播放预览，每帧按缩放等级放大显示
        /// </summary>
        public void StartPreview()
        {
            previewMgr.Size = sizeInCells;
            previewMgr.Previewing -= OnPreviewing;
            // Removing first keeps a second StartPreview from attaching the frame handler twice.
            previewMgr.Previewing += OnPreviewing;
            previewMgr.Start();
        }

        public void StopPreview()
        {
            previewMgr.Stop();
            previewMgr.Previewing -= OnPreviewing;
            // Clearing the Image lets Paint show the programme bitmap again.
            ShowPreviewFrame(null);
        }

        private void OnPreviewing(Bitmap bmp)
        {
            // Each preview frame is scaled up by the cell width before it is shown.
            Bitmap frame = PreviewZoneZoom.mixtureScrBmp(ZoomMultiple, bmp);
            if (displayCtrl.InvokeRequired)
            {
                // Frames can arrive off the UI thread; BeginInvoke posts the update to the UI
                // thread without waiting for it.
                displayCtrl.BeginInvoke(new Action<Bitmap>(ShowPreviewFrame), frame);
            }
            else
            {
                ShowPreviewFrame(frame);
            }
        }

        private void ShowPreviewFrame(Bitmap frame)
        {
            // A frame that arrives after Stop, for example one already queued by BeginInvoke, is
            // disposed and dropped; a null frame always passes through to clear the image.
            if (frame != null && !previewMgr.Running)
            {
                frame.Dispose();
                return;
            }
            Image old = displayCtrl.Image;
            displayCtrl.Image = frame;
            if (old != null)
            {
                // The old frame is disposed only after the control has switched to the new one.
                old.Dispose();
            }
        }

        #endregion

        #region 颜色、大小、名称

        public void ChangeColor(ScreenColorType color)
        {
            // The programme border, each partition, each partition border and each partition's
            // CurrentColor all take the new colour before everything is redrawn.
            borderObj.ChangeColor(color);
            foreach (Partition p in Partitions)
            {
                p.ChangeColor(color);
                p.BorderObj.ChangeColor(color);
                p.CurrentColor = color;
            }
            CurrentColor = color;
            OnBorderChanged();
            Redraw(true);
        }

        /// <summary>
        /// 显示屏大小(单元)改变：节目随之改变，超出的分区移回节目内
        /// </summary>
        public void ChangeSize(Size size)
        {
            sizeInCells = size;
            OnBorderChanged();
            // OnBorderChanged resizes the border to the new size first, then Zoom resizes the
            // control, so the inner size below reflects both.
            Zoom();
            Size inner = SizeWidthoutBorder;
            int bh = BorderHeight;
            foreach (Partition p in Partitions)
            {
                // Partitions are first shrunk to fit inside the border, then clamped into it. With
                // an inner size of 60×28 and a border of 2, a partition at X 50 with width 20
                // moves to X 42 (2 + 60 − 20). A partition with width 80 becomes 60 wide at X 2.
                p.Width = Math.Min(p.Width, inner.Width);
                p.Height = Math.Min(p.Height, inner.Height);
                p.X = Math.Max(bh, Math.Min(p.X, bh + inner.Width - p.Width));
                p.Y = Math.Max(bh, Math.Min(p.Y, bh + inner.Height - p.Height));
                p.UpdateDisplayPanelLocation();
                p.ClientChange();
            }
        }

        public void ChangeName(Func<string, string> getNameFunc)
        {
            if (node != null)
            {
                // The text is built from the display text for "Program" and this programme's
                // number.
                node.Text = Partition.GenerateName(getNameFunc("Program"), Number);
            }
        }

        public void ChangeLanguage()
        {
            // Nothing is renamed while no message function has been set.
            if (Tools.GetMsgFunc != null)
            {
                ChangeName(Tools.GetMsgFunc);
            }
        }

        public int GetPropertyPageIndex()
        {
            return 1;
        }

        #endregion

        public LedProgramPlayData GetPlayData()
        {
            // Returns the live object, which is null on a deserialized programme until
            // AfterDeserialize has run.
            return playData;
        }

        #region 序列化

        [OnSerializing]
        private void OnSerializing(StreamingContext context)
        {
            // Copies the current child nodes into a list, so the partition nodes are written along
            // with the programme.
            partitionNodes = new List<TreeNode>();
            if (node != null)
            {
                foreach (TreeNode n in node.Nodes)
                {
                    partitionNodes.Add(n);
                }
            }
        }

        [OnDeserialized]
        private void OnDeserialized(StreamingContext context)
        {
            // Restores the children only when the node came back without any, so a runtime that
            // did keep them does not end up with duplicates.
            if (node != null && node.Nodes.Count == 0 && partitionNodes != null)
            {
                foreach (TreeNode n in partitionNodes)
                {
                    node.Nodes.Add(n);
                }
            }
            // The list is needed only while serializing, so it is dropped here.
            partitionNodes = null;
        }

        /// <summary>
        /// 打开工程后重建不参与序列化的部分：显示控件、拖动限制、播放数据和预览。
        /// screenWidth/screenHeight为显示屏大小(单元)；分区随后由BuildRelation加入
        /// </summary>
        public void AfterDeserialize(TreeNode node, Control displayPanel, int screenWidth, int screenHeight)
        {
            // Adopts the given tree node. The size comes from the screen, while the zoomNum field
            // keeps its deserialized value and sizes the new control.
            this.node = node;
            sizeInCells = new Size(screenWidth, screenHeight);
            CreateDisplayCtrl(displayPanel);
            playData = new LedProgramPlayData();
            previewMgr = new PreviewMgr();
            ApplyPlaySettings();
            // Removing before adding keeps a single subscription even when the handler was
            // attached earlier.
            borderObj.PlayDataWrapperEnableChanged -= PlayDataWrapperEnableChanged;
            borderObj.PlayDataWrapperEnableChanged += PlayDataWrapperEnableChanged;
            // Relate handles only partition borders, so the programme's own enabled border is
            // added here.
            if (borderObj.Enabled)
            {
                playData.Add(borderObj.GetPlayData());
                previewMgr.Add(borderObj.GetPreviewInterface());
            }
            // Fits the border to the new size and refreshes the drag limits before the first
            // redraw.
            OnBorderChanged();
            // Partitions are not redrawn here; they join later through BuildRelation.
            Redraw(false);
        }

        #endregion

        /// <summary>
        /// 复制节目：新节目有自己的树节点、显示控件和播放数据，分区逐个克隆
        /// </summary>
        public object Clone()
        {
            int cellWidth = ZoomMultiple;
            // The new tree node has no parent screen, so the constructor computes cells at zoom 1.
            // That count can be wrong, so sizeInCells is overwritten and Zoom is called right
            // after.
            LEDProgram rst = new LEDProgram(new TreeNode(), displayCtrl.Parent, sizeInCells.Width * cellWidth, sizeInCells.Height * cellWidth);
            // Writes the new programme's drag limits; the Zoom call below copies the value into
            // its zoomNum field and resizes its control.
            rst.ZoomNum = ZoomNum;
            rst.sizeInCells = sizeInCells;
            rst.Zoom();
            // 在粘贴并选中之前不显示
            rst.displayCtrl.Visible = false;
            // The Tag must point at the new programme so tree lookups find it.
            rst.node.Tag = rst;
            rst.node.ImageIndex = TreeImgIndex;
            rst.node.SelectedImageIndex = TreeImgIndex;
            rst.currentColor = currentColor;

            rst.borderObj.UIPm = borderObj.UIPm;
            rst.BorderEnableFlag = BorderEnableFlag;
            rst.BorderColor = BorderColor;
            rst.BorderIndex = BorderIndex;
            rst.BorderEffect = BorderEffect;
            rst.BorderSpeed = BorderSpeed;
            Bitmap bmp = BorderBmp;
            // The border bitmap is cloned so the two programmes never share, and later dispose,
            // the same bitmap.
            rst.BorderBmp = bmp != null ? bmp.Clone() as Bitmap : null;
            rst.OnBorderChanged();

            // Fields are copied directly so that ApplyPlaySettings runs only once, instead of once
            // for each property setter.
            rst.playCountMode = playCountMode;
            rst.playCount = playCount;
            rst.playByDate = playByDate;
            rst.playByTime = playByTime;
            rst.playByWeek = playByWeek;
            rst.beginDate = beginDate;
            rst.endDate = endDate;
            rst.beginTime = beginTime;
            rst.endTime = endTime;
            rst.monday = monday;
            rst.tuesday = tuesday;
            rst.wednesday = wednesday;
            rst.thursday = thursday;
            rst.friday = friday;
            rst.saturday = saturday;
            rst.sunday = sunday;
            rst.ApplyPlaySettings();

            foreach (Partition p in Partitions)
            {
                ICloneable cloneable = p as ICloneable;
                if (cloneable == null)
                {
                    // Partitions that cannot be cloned are left out of the copy.
                    continue;
                }
                Partition copy = (Partition)cloneable.Clone();
                // The copy shares the new programme's drag limits rather than the source
                // programme's.
                copy.DragLimit = rst.DragLimitInfo;
                copy.UpdateDisplayPanelLocation();
                // The node is added first so that Partitions, and the final Redraw, can find the
                // copy.
                rst.node.Nodes.Add(copy.Node);
                // The copy gets a fresh number from the new programme's counter, which may differ
                // from the source partition's number.
                rst.AddPartition(copy);
                if (Tools.GetMsgFunc != null)
                {
                    // Renames the copy so its name matches its new number.
                    copy.ChangeName(Tools.GetMsgFunc);
                }
            }
            rst.Redraw(true);
            return rst;
        }

        /// <summary>
        /// 删除节目：停止预览，释放分区和显示控件，移出树并回收节目编号
        /// </summary>
        public void Dispose()
        {
            // A second Dispose returns at once.
            if (disposed)
            {
                return;
            }
            disposed = true;
            if (previewMgr != null)
            {
                previewMgr.Stop();
            }
            // Partitions is a snapshot list, so disposing partitions does not disturb the loop.
            foreach (Partition p in Partitions)
            {
                p.Dispose();
            }
            if (displayCtrl != null)
            {
                if (displayCtrl.Parent != null)
                {
                    displayCtrl.Parent.Controls.Remove(displayCtrl);
                }
                displayCtrl.Dispose();
            }
            if (node != null)
            {
                node.Remove();
            }
            if (recoverNum != null)
            {
                // Hands the programme's number back to whoever supplied the callback.
                recoverNum(Number);
            }
        }
    }
}
