/*
 * Keeps the bottom-layer background of a program and turns its settings into the pictures that are
 * played, previewed and drawn in the editor. Parse builds one frame from GetPictures and hands it
 * to the play data; it also hands each picture of that frame to the previewer's list as its own
 * entry. The Speed setter, ClientChange, GenerateAnimation and Clone all end in Parse. SWF
 * pictures come only from GenerateAnimation and are not serialized, so the movie is saved by name
 * and parameters through SaveSwfBg and found again by Relocate. AfterDeserialize rebuilds the
 * non-serialized display control and previewer, then queues a parse.
 */
namespace LEDEntity
{
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.IO;
    using System.Windows.Forms;
    using System.Xml;
    using LEDCommon;
    using LEDEffect;
    using LEDLib;
    using LEDPlayData;
    using LEDPreview;
    using LEDTools;
    using LEDTypes;

    /// <summary>
    /// 背景区：节目最底层的动画背景，来源为SWF背景动画、细胞动画或固定Flash。
    /// 每个节目只能有一个背景区。
    /// </summary>
    [Serializable]
    public class Zone_Background : Partition, IGetPropertyPageIndex, IPackFile, IPartitionAfterDeserialize, ICloneable, IAnimationable
    {
        /// <summary>
        /// Editor control that shows bmpShow and reports drags; it is not serialized, so
        /// AfterDeserialize creates a new one.
        /// </summary>
        [NonSerialized]
        protected DraggablePictureBox displayCtrl;

        /// <summary>
        /// 事件,用于通知上级控件刷新导航控件
        /// </summary>
        [NonSerialized]
        public UpdateNavigationCtrlDelegate updateNavigationCtrl;

        #region 字段
        /// <summary>
        /// Background type and cell animation settings; Clone copies them through BgArgs.Clone so
        /// the two zones can be edited separately.
        /// </summary>
        private BackgroundArgs bgArgs = new BackgroundArgs();
        /// <summary>
        /// Speed step, which Parse turns into frame.speed = speed + 1; set it through Speed so the
        /// frames are rebuilt.
        /// </summary>
        private int speed;
        /// <summary>
        /// Name and parameter XML of the movie, kept because movie itself is not serialized;
        /// SaveSwfBg writes them and Relocate reads them.
        /// </summary>
        private string animationName;
        private string animationParamXml;
        [NonSerialized]
        private SwfMovie movie;
        /// <summary>
        /// Pictures captured by the last GenerateAnimation run; null until then and again after
        /// deserialization, when GetPictures yields none for an SWF background.
        /// </summary>
        [NonSerialized]
        private Bitmap[] swfPictures;
        [NonSerialized]
        private XmlElement cacheXmlElement;
        /// <summary>
        /// Single-frame list last built by Parse and passed to playData.
        /// </summary>
        [NonSerialized]
        private List<Frame> cacheFrameList;
        /// <summary>
        /// Previewer that plays previewFrameList; it keeps a reference to the list, so Parse
        /// refills that same list instead of replacing it.
        /// </summary>
        [NonSerialized]
        protected MultiActPreviewer multiActParticipant = new MultiActPreviewer(true);
        [NonSerialized]
        protected List<FrameEachPicture> previewFrameList = new List<FrameEachPicture>();

        /// <summary>
        /// Serialized play data; its position and size follow RectWithoutBorder through the
        /// XChanged, YChanged, WidthChanged and HeightChanged overrides.
        /// </summary>
        private BackgroundPlayData playData = new BackgroundPlayData();
        #endregion

        /// <summary>
        /// 构造函数。拖动范围可以为空，之后由 DragLimit 设定
        /// </summary>
        public Zone_Background(DragInfo dragLimitInfo, UpdatePartitionPosAndSizeToTextBoxDelegate posAndSizeProc, UpdateNavigationCtrlDelegate updateNavigation)
        {
            // The control calls back into IsSelected, PicturePaint and DisplayCtrlClicked of this
            // zone.
            this.displayCtrl = new DraggablePictureBox(dragLimitInfo, new IsSelectedDelegate(IsSelected), new PaintEventHandler(PicturePaint), new MouseEventHandler(DisplayCtrlClicked));
            // A resize by dragging queues a parse on PartitionBackgroundWorker, since cell
            // pictures are generated at the zone size.
            this.displayCtrl.SizeChangeByDrag += new Action(DisplayCtrlDragSizeChange);
            base.posAndSizeToTextBox = posAndSizeProc;
            this.displayCtrl.UpdatePosAndSize += new Action(UpdatePosAndSizeToTextBox);
            this.updateNavigationCtrl = updateNavigation;
            borderObj = new PartitionBorder(this.displayCtrl);

            // The previewer is given the list once here; later Parse calls only change its
            // content.
            this.multiActParticipant.PvType = PreviewType.Background;
            this.multiActParticipant.SetFrameList(previewFrameList);
        }

        #region 分区属性
        /// <summary>
        /// Drawn below every other zone of the program.
        /// </summary>
        public override Layer ShowLayer { get { return Layer.Downmost; } }
        public override bool HaveBackground { get { return true; } }
        public override Size DefaultSize { get { return new Size(64, 32); } }
        public override int TreeImgIndex { get { return 5; } }
        public override PictureBox DisplayCtrl { get { return this.displayCtrl; } }

        public KeyEventHandler OnDelKey { set { this.displayCtrl.OnDelKey = value; } }
        #endregion

        #region 背景属性
        /// <summary>
        /// 背景类型及各类型的设置
        /// </summary>
        public BackgroundArgs BgArgs
        {
            get { return bgArgs; }
        }

        /// <summary>
        /// SWF背景动画
        /// </summary>
        public SwfMovie Movie
        {
            get { return movie; }
            set { movie = value; }
        }

        /// <summary>
        /// 播放速度档位，0最快；每张画面停留(档位+1)x50毫秒
        /// </summary>
        public int Speed
        {
            get { return speed; }
            set
            {
                speed = value;
                // Rebuilds the frame at once, so a new speed reaches play data and preview without
                // another call.
                Parse();
            }
        }

        XmlElement CacheXmlElement
        {
            // Created on first use from a new XmlDocument and reused afterwards; being
            // non-serialized, it is created again after loading.
            get { return cacheXmlElement ?? (cacheXmlElement = new XmlDocument().CreateElement("AnimationNew")); }
        }
        #endregion

        /// <summary>
        /// 保存背景动画的名称和参数，工程打开后据此找回动画(Relocate)
        /// </summary>
        public void SaveSwfBg()
        {
            // Without a movie, the previously saved name and XML stay unchanged.
            if (movie == null) return;
            // Only name and parameters are stored; the movie data itself comes back through
            // Relocate.
            animationParamXml = movie.MovieParam.GetXmlValue(CacheXmlElement).OuterXml;
            animationName = movie.MovieData.Name;
        }

        /// <summary>
        /// 当前背景类型的画面：SWF为播放时截取的画面，细胞动画按设置生成；固定Flash没有画面
        /// </summary>
        IEnumerable<Bitmap> GetPictures()
        {
            switch (bgArgs.BgType)
            {
                case BgType.Swf:
                    // Empty until GenerateAnimation has captured pictures.
                    return swfPictures ?? new Bitmap[0];
                case BgType.Gif:
                    // Generated anew on every call at the size of the area without border, so
                    // Parse and GenerateShowBmp each get their own bitmaps.
                    return ImageCellAnimationHelper.CreateBgAnimation(bgArgs.CellType, bgArgs.CellCount, bgArgs.CellColors, bgArgs.CellEffect, RectWithoutBorder.Size);
                default:
                    return new Bitmap[0];
            }
        }

        /// <summary>
        /// One frame holding every picture, each shown at once for (Speed + 1) x 50 ms.
        /// </summary>
        public override void Parse()
        {
            // The local is used without new, so every field is assigned before CalcStayTime2 is
            // called on it.
            Frame frame;
            frame.effect = (byte)Effect.ImmediatelyShow;
            // Example: Speed 2 gives frame.speed 3, which by the Speed summary is 150 ms per
            // picture.
            frame.speed = (byte)(speed + 1);
            frame.stayTime = 0;
            frame.exitType = 1;
            frame.playTimes = 1;
            frame.exitSpeed = 1;
            frame.reserved = new byte[2];
            frame.stayTime2 = null;
            frame.bmps = null;
            frame.CalcStayTime2(true, speed + 1, 0);
            // The pictures are attached only after the stay times are calculated.
            frame.bmps = GetPictures();
            cacheFrameList = new List<Frame> { frame };
            // The play data gets a new one-frame list each time; the previous list is dropped.
            playData.SetFrameList(cacheFrameList);

            // Cleared and refilled in place because the previewer holds this list object.
            previewFrameList.Clear();
            FrameEachPicture picture = new FrameEachPicture();
            picture.attr.effect = frame.effect;
            picture.attr.exitType = frame.exitType;
            picture.attr.speed = frame.speed;
            // One preview entry per picture, all sharing the frame's effect, exit type and speed;
            // an empty picture set leaves the list empty.
            foreach (Bitmap bmp in frame.bmps)
            {
                picture.bmp = bmp;
                previewFrameList.Add(picture);
            }
            // Tells the owner to refresh its navigation control now that the pictures have
            // changed.
            UpdateNavigationCtrl();
        }

        public void UpdateNavigationCtrl()
        {
            // Does nothing when no delegate was given.
            if (updateNavigationCtrl != null) updateNavigationCtrl(this);
        }

        #region Partition 成员
        /// <summary>
        /// 节目里已有背景时不能再加入
        /// </summary>
        public override bool CanAddToProgram(LEDProgram program)
        {
            // Only one background zone per program.
            return !program.BackgroundExist();
        }

        public override void ChangeLanguage()
        {
        }

        public override void UpdateUIParamToControls()
        {
        }

        public int GetPropertyPageIndex()
        {
            return 5;
        }

        public override void ChangeName(Func<string, string> getNameFunc)
        {
            if (null != node)
            {
                node.Text = GenerateName(getNameFunc("BackG"), Number);
            }
        }

        public override bool SizeValid()
        {
            return true;
        }

        public override void ClientChange()
        {
            // UpdateRect comes first because cell pictures are generated at the size of
            // RectWithoutBorder.
            UpdateRect();
            Parse();
            Redraw();
        }

        /// <summary>
        /// 细胞颜色超出屏的颜色类型时改为红色
        /// </summary>
        public override void ChangeColor(ScreenColorType color)
        {
            // Only the cell colours are replaced; a single red colour also makes the divisor in
            // GenerateShowBmp 1.
            if (BITools.ColorIsHigh(this.CurrentColor, color))
            {
                bgArgs.CellColors = new Color[] { Color.Red };
            }
        }

        /// <summary>
        /// 界面显示第一种颜色去程中间的一张画面(动画多从空白开始；细胞动画每种颜色先去后回，
        /// 画面总数的中间正是去回或换色处的空白画面)；还没有画面时为带分区名的空白图
        /// </summary>
        protected override void GenerateShowBmp()
        {
            Bitmap currElement = null;
            // Copied into an array so it can be indexed; for a cell animation this generates a
            // fresh set.
            Bitmap[] pictures = new List<Bitmap>(GetPictures()).ToArray();
            if (pictures.Length > 0)
            {
                // Integer division. Example: 48 pictures over 3 colours gives 48 / 3 = 16 per
                // colour, then 16 / 4 = 4, the middle of the first colour's outgoing half.
                currElement = BmpTools.AutoAdjustBmp(pictures[pictures.Length / bgArgs.CellColors.Length / 4], RectWithoutBorder.Size);
            }
            if (currElement == null)
            {
                // The placeholder is a blank picture carrying the tree node's text, or no text
                // when the zone has no node yet.
                currElement = ImageHelper.NewBmp(this.RectWithoutBorder.Width, this.RectWithoutBorder.Height);
                using (Graphics g = Graphics.FromImage(currElement))
                {
                    var text = this.node != null ? this.node.Text : "";
                    g.DrawString(text, SystemFonts.CaptionFont, SystemBrushes.ControlLight, new RectangleF(new PointF(), new SizeF(currElement.Width, currElement.Height)));
                }
            }
            // The border bitmap and the picture are merged into the full-size bitmap that the
            // editor shows.
            MergeBmp merge = new MergeBmp(this.Width, this.Height, borderObj.Bmp, currElement);
            bmpShow = merge.Merge();
        }

        protected override IPreview GetPreviewInterface()
        {
            return this.multiActParticipant;
        }

        protected override ILedPartitionPlayData GetPlayData()
        {
            return playData;
        }

        protected override void XChanged()
        {
            // Play data and previewer use the area without border, not the zone including its
            // border.
            this.playData.SetX(this.RectWithoutBorder.X);
            this.multiActParticipant.X = this.RectWithoutBorder.X;
            base.XChanged();
        }

        protected override void YChanged()
        {
            this.playData.SetY(this.RectWithoutBorder.Y);
            this.multiActParticipant.Y = this.RectWithoutBorder.Y;
            base.YChanged();
        }

        protected override void WidthChanged()
        {
            this.playData.SetWidth(this.RectWithoutBorder.Width);
            this.multiActParticipant.Width = RectWithoutBorder.Width;
            base.WidthChanged();
        }

        protected override void HeightChanged()
        {
            this.playData.SetHeight(this.RectWithoutBorder.Height);
            this.multiActParticipant.Height = this.RectWithoutBorder.Height;
            base.HeightChanged();
        }

        public void Start()
        {
            // Starts the preview playback of previewFrameList.
            multiActParticipant.Start();
        }
        #endregion

        #region IAnimationable 成员
        /// <summary>
        /// SWF背景在模态播放器里播放一遍并保留截取的画面，然后重新解析
        /// </summary>
        public void GenerateAnimation()
        {
            // Only an SWF background is captured; other types just parse again.
            if (bgArgs.BgType == BgType.Swf)
            {
                using (FormAmPlayer formAmPlayer = new FormAmPlayer())
                {
                    formAmPlayer.Title = Tools.GetMsgFunc("GenerateAnimation");
                    var animationPlayer = new AnimationPlayer(new Size(RectWithoutBorder.Width, RectWithoutBorder.Height), movie);
                    formAmPlayer.AddPlayer(animationPlayer);
                    // Modal, so it returns only after the player window closes, and the pictures
                    // captured during playback are then kept.
                    formAmPlayer.ShowDialog();

                    // Replaces any earlier capture; these bitmaps are not serialized.
                    swfPictures = animationPlayer.Bmps;
                }
            }
            Parse();
        }

        /// <summary>
        /// Looks the background movie up by its saved name and restores its saved parameters.
        /// </summary>
        public void Relocate(Func<string, SwfMovie> getMovieFunc)
        {
            // The lookup uses the saved name; when nothing is found, the current movie is kept.
            var found = getMovieFunc(animationName);
            if (found != null)
            {
                try
                {
                    movie = found;
                    animationName = movie.MovieData.Name;
                    if (!string.IsNullOrEmpty(animationParamXml))
                    {
                        // Saved parameters are applied only when some were saved; an exception
                        // while restoring is caught and ignored, leaving movie set to the found
                        // one.
                        movie.MovieParam.SetXmlValue(new XmlDocument() { InnerXml = animationParamXml }.DocumentElement);
                    }
                }
                catch { }
            }
        }
        #endregion

        #region 反序列化与打包
        public void AfterDeserialize(TreeNode treeNode, DragInfo dragLimitInfo, UpdatePartitionPosAndSizeToTextBoxDelegate[] posAndSizeProcs, UpdateNavigationCtrlDelegate updateNavigation, KeyEventHandler deleteKeyProc)
        {
            // Non-serialized fields are null after deserialization, so the previewer and its list
            // are rebuilt and linked first.
            multiActParticipant = new MultiActPreviewer(true);
            multiActParticipant.PvType = PreviewType.Background;
            previewFrameList = new List<FrameEachPicture>();
            multiActParticipant.SetFrameList(previewFrameList);

            this.node = treeNode;
            this.Selected = false;
            this.updateNavigationCtrl = updateNavigation;
            this.displayCtrl = new DraggablePictureBox(dragLimitInfo, new IsSelectedDelegate(this.IsSelected), new PaintEventHandler(this.PicturePaint), new MouseEventHandler(this.DisplayCtrlClicked));
            this.displayCtrl.SizeChangeByDrag += new Action(DisplayCtrlDragSizeChange);
            // Index 3 of the handler array belongs to the background zone (property page 5 - 2).
            posAndSizeToTextBox = posAndSizeProcs[3];
            this.displayCtrl.UpdatePosAndSize += new Action(this.UpdatePosAndSizeToTextBox);

            borderObj.AfterDeserialize();
            borderObj.SetRect(BorderRect);
            borderObj.PartitionCtrl = this.displayCtrl;

            // Control coordinates are the zone's cell coordinates times the cell width for the
            // current zoom.
            displayCtrl.Left = X * Tools.ZoomNumToCellWidth(ZoomNum);
            displayCtrl.Top = Y * Tools.ZoomNumToCellWidth(ZoomNum);
            displayCtrl.Width = Width * Tools.ZoomNumToCellWidth(ZoomNum);
            displayCtrl.Height = Height * Tools.ZoomNumToCellWidth(ZoomNum);

            // Parsing is queued on PartitionBackgroundWorker instead of being run here.
            PartitionBackgroundWorker.AddParseListItem(this);
            this.OnDelKey = deleteKeyProc;
        }

        private void DisplayCtrlDragSizeChange()
        {
            PartitionBackgroundWorker.AddParseListItem(this);
        }

        /// <summary>
        /// 背景没有自己的媒体文件：SWF按名称找回，细胞动画按设置生成
        /// </summary>
        public void PackFile(Stream destStream)
        {
        }

        public void UnPackFile(Stream sourceStream)
        {
        }
        #endregion

        public object Clone()
        {
            // A null drag range is passed; the new zone gets its own control and, below, its own
            // tree node.
            Zone_Background rst = new Zone_Background(null, this.posAndSizeToTextBox, this.updateNavigationCtrl);
            rst.displayCtrl.Width = this.displayCtrl.Width;
            rst.displayCtrl.Height = this.displayCtrl.Height;
            rst.borderObj.UIPm = borderObj.UIPm;
            rst.bgArgs = this.bgArgs.Clone();
            rst.speed = this.speed;
            rst.animationName = this.animationName;
            rst.animationParamXml = this.animationParamXml;
            // The movie is cloned, while swfPictures is the same array, so both zones show the
            // same captured bitmaps.
            rst.movie = this.movie == null ? null : this.movie.Clone();
            rst.swfPictures = this.swfPictures;

            // The new node's Tag points at the clone; its Text is left unset.
            rst.node = new TreeNode();
            rst.node.ImageIndex = this.TreeImgIndex;
            rst.node.SelectedImageIndex = this.TreeImgIndex;
            rst.node.Tag = rst;
            rst.posAndSize = this.posAndSize;
            rst.X = this.X;
            rst.Y = this.Y;
            rst.Width = this.Width;
            rst.Height = this.Height;
            rst.BorderEnableFlag = this.BorderEnableFlag;
            rst.BorderEffect = this.BorderEffect;
            rst.BorderSpeed = this.BorderSpeed;
            rst.BorderIndex = this.BorderIndex;
            rst.BorderColor = this.BorderColor;
            // The border bitmap is cloned so the two zones don't share it.
            Bitmap temp = this.BorderBmp;
            if (temp != null)
                temp = temp.Clone() as Bitmap;
            rst.BorderBmp = temp;
            // Builds the clone's frames, play data and preview list from the copied settings.
            rst.Parse();
            return rst;
        }
    }
}
