/*
 * Plays an animation zone from either pictures captured from an SWF movie or the frames of a local
 * GIF, chosen by animationType. Parse resizes every picture of the active source to the inner
 * rectangle, colour-filters it, and stores the pictures in one immediate-show frame in playData,
 * while refilling previewFrameList for the previewer. GenerateShowBmp shows only the first picture
 * merged with the border. Moving or resizing pushes the inner rectangle into playData and the
 * previewer. Pictures, the movie and UI objects are not serialized: AfterDeserialize rebuilds the
 * UI and queues a parse, UnPackFile reloads GIF frames, and Relocate finds the movie again by its
 * saved name.
 */
namespace LEDEntity
{
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.Drawing.Imaging;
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
    /// 变幻区：播放一段动画，来源为SWF文字动画或本地GIF文件，每张画面依次立即显示。
    /// The pictures are ColorFilter'ed with the zone's RGB thresholds before they are sent.
    /// </summary>
    [Serializable]
    public class Zone_Animation : Partition, IGetPropertyPageIndex, IPackFile, IPartitionAfterDeserialize, ICloneable, ISwfText
    {
        [NonSerialized]
        protected DraggablePictureBox displayCtrl;

        #region 字段
        /// <summary>
        /// Any value other than LocalFile selects the SWF pictures (see Pictures).
        /// </summary>
        private BgType animationType = BgType.Swf;
        private string path;
        private int speed;
        /// <summary>
        /// Per-channel thresholds passed to the colour filter in GetFilteredPictures.
        /// </summary>
        private int rThreshold = 100;
        private int gThreshold = 100;
        private int bThreshold = 100;
        /// <summary>
        /// The serialized name and parameter XML are all that survive of the movie; Relocate uses
        /// them to rebuild it.
        /// </summary>
        private string animationName;
        private string animationParamXml;
        [NonSerialized]
        private SwfMovie movie;
        /// <summary>
        /// Pictures captured from the SWF animation
        /// </summary>
        [NonSerialized]
        private Bitmap[] swfPictures;
        /// <summary>
        /// Frames of the local GIF file
        /// </summary>
        [NonSerialized]
        private Bitmap[] gifPictures;
        [NonSerialized]
        private XmlElement cacheXmlElement;
        [NonSerialized]
        private List<Frame> cacheFrameList;
        [NonSerialized]
        protected MultiActPreviewer multiActParticipant = new MultiActPreviewer(true);
        [NonSerialized]
        protected List<FrameEachPicture> previewFrameList = new List<FrameEachPicture>();

        /// <summary>
        /// Serialized play data; its rectangle is the inner area without the border, set by the
        /// Changed overrides.
        /// </summary>
        private ImageTextPlayData playData = new ImageTextPlayData();
        #endregion

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="swfTextParamTemplateXml">SWF文字动画的缺省参数，Relocate 时套用到找到的动画上</param>
        public Zone_Animation(DragInfo dragLimitInfo, UpdatePartitionPosAndSizeToTextBoxDelegate posAndSizeProc, string swfTextParamTemplateXml)
        {
            // The control must exist before the border, which receives it as its PartitionCtrl.
            this.displayCtrl = new DraggablePictureBox(dragLimitInfo, new IsSelectedDelegate(IsSelected), new PaintEventHandler(PicturePaint), new MouseEventHandler(DisplayCtrlClicked));
            this.displayCtrl.SizeChangeByDrag += new Action(DisplayCtrlDragSizeChange);
            base.posAndSizeToTextBox = posAndSizeProc;
            this.displayCtrl.UpdatePosAndSize += new Action(UpdatePosAndSizeToTextBox);
            borderObj = new PartitionBorder(this.displayCtrl);

            // Starts as the template, so a movie relocated before SaveSwfXml runs gets the default
            // parameters.
            animationParamXml = swfTextParamTemplateXml;
            // Parse refills this same list in place instead of replacing it, keeping the instance
            // handed to the previewer here.
            this.multiActParticipant.SetFrameList(previewFrameList);
        }

        #region 分区属性
        public override Layer ShowLayer { get { return Layer.Only; } }
        /// <summary>
        /// The zone has a background only when the border is enabled.
        /// </summary>
        public override bool HaveBackground { get { return this.borderObj.Enabled; } }
        public override Size DefaultSize { get { return new Size(64, 32); } }
        public override int TreeImgIndex { get { return 4; } }
        public override PictureBox DisplayCtrl { get { return this.displayCtrl; } }

        public KeyEventHandler OnDelKey { set { this.displayCtrl.OnDelKey = value; } }
        #endregion

        #region 动画属性
        /// <summary>
        /// 动画来源：Swf 文字动画或 LocalFile 本地GIF
        /// </summary>
        public BgType AnimationType
        {
            get { return animationType; }
            set { animationType = value; }
        }

        /// <summary>
        /// 本地GIF文件路径
        /// </summary>
        public string Path
        {
            get { return path; }
        }

        /// <summary>
        /// 画面张数
        /// </summary>
        public int FrameCount
        {
            get
            {
                // Zero until pictures are captured or a GIF is loaded, because both arrays are
                // null after construction or loading.
                Bitmap[] source = Pictures;
                return source == null ? 0 : source.Length;
            }
        }

        /// <summary>
        /// 当前来源的画面
        /// </summary>
        Bitmap[] Pictures
        {
            get { return animationType == BgType.LocalFile ? gifPictures : swfPictures; }
        }

        public int RThreshold
        {
            get { return rThreshold; }
            set { rThreshold = value; }
        }

        public int GThreshold
        {
            get { return gThreshold; }
            set { gThreshold = value; }
        }

        public int BThreshold
        {
            get { return bThreshold; }
            set { bThreshold = value; }
        }

        /// <summary>
        /// 播放速度档位，0最快；每张画面停留(档位+1)x50毫秒
        /// </summary>
        public int Speed
        {
            get { return speed; }
            set
            {
                // Reparses at once so the frame speed follows; there is no redraw, since the shown
                // bitmap does not depend on speed.
                speed = value;
                Parse();
            }
        }

        /// <summary>
        /// SWF文字动画
        /// </summary>
        public SwfMovie Movie
        {
            get { return movie; }
            set { movie = value; }
        }

        XmlElement CacheXmlElement
        {
            // Created once and reused; SaveSwfXml builds its parameter XML on this element.
            get { return cacheXmlElement ?? (cacheXmlElement = new XmlDocument().CreateElement("AnimationNew")); }
        }
        #endregion

        /// <summary>
        /// 载入本地GIF：读出每一帧并重新解析
        /// </summary>
        public void LoadFile(string path)
        {
            this.path = path;
            // Frames are loaded before Parse because Parse reads them through Pictures.
            LoadGifFrames();
            Parse();
            Redraw();
        }

        /// <summary>
        /// Reads every frame of the GIF at path; a missing file leaves no pictures.
        /// </summary>
        void LoadGifFrames()
        {
            // Cleared first, so a missing or empty path leaves no GIF pictures rather than stale
            // ones from an earlier file.
            gifPictures = null;
            if (string.IsNullOrEmpty(path) || !File.Exists(path))
            {
                return;
            }
            using (Image gif = Image.FromFile(path))
            {
                // Frames are read along the image's first frame dimension; each new Bitmap is
                // built from the active frame, so the array outlives the disposed image.
                FrameDimension dimension = new FrameDimension(gif.FrameDimensionsList[0]);
                int count = gif.GetFrameCount(dimension);
                Bitmap[] frames = new Bitmap[count];
                for (int i = 0; i < count; i++)
                {
                    gif.SelectActiveFrame(dimension, i);
                    frames[i] = new Bitmap(gif);
                }
                gifPictures = frames;
            }
        }

        /// <summary>
        /// 保存动画的名称和参数，工程打开后据此找回动画(Relocate)
        /// </summary>
        public void SaveSwfXml()
        {
            // Without a movie, the previously saved name and parameters are kept unchanged.
            if (movie == null) return;
            animationParamXml = movie.MovieParam.GetXmlValue(CacheXmlElement).OuterXml;
            animationName = movie.MovieData.Name;
        }

        /// <summary>
        /// 修改RGB阈值并重新解析
        /// </summary>
        public void UpdateRgbThresholdValue(int r, int g, int b)
        {
            rThreshold = r;
            gThreshold = g;
            bThreshold = b;
            Parse();
            Redraw();
        }

        /// <summary>
        /// 当前来源的画面，按区域大小缩放并按RGB阈值滤色
        /// </summary>
        IEnumerable<Bitmap> GetFilteredPictures()
        {
            List<Bitmap> rst = new List<Bitmap>();
            Bitmap[] source = Pictures;
            if (source != null)
            {
                foreach (Bitmap bmp in source)
                {
                    // Each call builds a fresh list scaled to the inner rectangle, for example
                    // 62x30 for a 64x32 zone with a one-cell border; ColorFilter then works on b
                    // with CurrentColor and the three thresholds.
                    Bitmap b = BmpTools.AutoAdjustBmp(bmp, RectWithoutBorder.Size);
                    BmpTools.ColorFilter(CurrentColor, b, rThreshold, gThreshold, bThreshold);
                    rst.Add(b);
                }
            }
            return rst;
        }

        /// <summary>
        /// One frame holding every picture, each shown at once for (Speed + 1) x 50 ms.
        /// </summary>
        public override void Parse()
        {
            Frame frame;
            frame.effect = (byte)Effect.ImmediatelyShow;
            // Speed 0 gives 1 and Speed 2 gives 3; the same (Speed + 1) step is passed to
            // CalcStayTime2.
            frame.speed = (byte)(speed + 1);
            frame.stayTime = 0;
            frame.exitType = 1;
            frame.playTimes = 1;
            frame.exitSpeed = 1;
            frame.reserved = new byte[2];
            frame.stayTime2 = null;
            frame.bmps = null;
            frame.CalcStayTime2(true, speed + 1, 0);
            frame.bmps = GetFilteredPictures();
            // playData and the local cache both hold a list containing this single frame.
            cacheFrameList = new List<Frame> { frame };
            playData.SetFrameList(cacheFrameList);

            previewFrameList.Clear();
            FrameEachPicture picture = new FrameEachPicture();
            picture.attr.effect = frame.effect;
            picture.attr.exitType = frame.exitType;
            picture.attr.speed = frame.speed;
            // One preview entry per filtered picture, each carrying the frame's effect, exit type
            // and speed.
            foreach (Bitmap bmp in frame.bmps)
            {
                picture.bmp = bmp;
                previewFrameList.Add(picture);
            }
        }

        #region Partition 成员
        public override bool CanAddToProgram(LEDProgram program)
        {
            return true;
        }

        public override void ChangeLanguage()
        {
        }

        public override void UpdateUIParamToControls()
        {
        }

        public int GetPropertyPageIndex()
        {
            return 4;
        }

        public override void ChangeName(Func<string, string> getNameFunc)
        {
            if (null != node)
            {
                // Without a tree node nothing is renamed; otherwise the text is the looked-up
                // prefix joined to Number.
                node.Text = GenerateName(getNameFunc("Magic"), Number);
            }
        }

        public override bool SizeValid()
        {
            return true;
        }

        public override void ClientChange()
        {
            // The rectangle is read back from the control first, so Parse scales the pictures to
            // the new size.
            UpdateRect();
            Parse();
            Redraw();
        }

        public override void ChangeColor(ScreenColorType color)
        {
            // Parse filters with CurrentColor rather than the argument, so CurrentColor must
            // already hold the new color; the shown bitmap is not redrawn here.
            Parse();
        }

        /// <summary>
        /// 界面显示第一张画面；还没有画面时为带分区名的空白图
        /// </summary>
        protected override void GenerateShowBmp()
        {
            Bitmap currElement = null;
            // Only the first filtered picture is shown.
            foreach (Bitmap bmp in GetFilteredPictures())
            {
                currElement = bmp;
                break;
            }
            if (currElement == null)
            {
                // The placeholder has the inner size and shows the node text, or nothing when the
                // zone has no node.
                currElement = ImageHelper.NewBmp(this.RectWithoutBorder.Width, this.RectWithoutBorder.Height);
                using (Graphics g = Graphics.FromImage(currElement))
                {
                    var text = this.node != null ? this.node.Text : "";
                    g.DrawString(text, SystemFonts.CaptionFont, SystemBrushes.ControlLight, new RectangleF(new PointF(), new SizeF(currElement.Width, currElement.Height)));
                }
            }
            // Combined at the full outer size so the border frames the picture.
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
            // Play data and previewer take the inner rectangle, for example X 3 for a zone at X 2
            // with a one-cell border, while base.XChanged gives the border the outer X 2.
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
            multiActParticipant.Start();
        }
        #endregion

        #region ISwfText 成员
        /// <summary>
        /// SWF动画在模态播放器里播放一遍，保留截取的画面；本地GIF已有画面
        /// </summary>
        public void GenerateAnimation()
        {
            if (animationType == BgType.Swf)
            {
                // ShowDialog blocks until the player closes; the pictures it captured at the inner
                // size are then kept as swfPictures.
                using (FormAmPlayer formAmPlayer = new FormAmPlayer())
                {
                    formAmPlayer.Title = Tools.GetMsgFunc("GenerateAnimation");
                    var animationPlayer = new AnimationPlayer(new Size(RectWithoutBorder.Width, RectWithoutBorder.Height), movie);
                    formAmPlayer.AddPlayer(animationPlayer);
                    formAmPlayer.ShowDialog();

                    swfPictures = animationPlayer.Bmps;
                }
            }
            // Parse runs for both sources; for a local GIF it only rebuilds the frame from frames
            // already loaded.
            Parse();
        }

        /// <summary>
        /// Looks the animation up by its saved name and applies the saved (or template) parameters to
        /// the zone's own copy of it; a parameter XML that does not load leaves the movie's own.
        /// </summary>
        public void Relocate(Func<string, SwfMovie> getMovieFunc)
        {
            var found = getMovieFunc(animationName);
            if (found != null)
            {
                try
                {
                    // The zone works on a clone, so applying parameters does not change the movie
                    // returned by the lookup.
                    movie = found.Clone();
                    animationName = movie.MovieData.Name;
                    if (!string.IsNullOrEmpty(animationParamXml))
                    {
                        // The clone and its name are already stored before the parameter XML is
                        // parsed and applied.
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
            // Non-serialized members are null after loading, so the previewer and its list are
            // rebuilt before anything can parse.
            multiActParticipant = new MultiActPreviewer(true);
            previewFrameList = new List<FrameEachPicture>();
            multiActParticipant.SetFrameList(previewFrameList);

            this.node = treeNode;
            // Selection is not serialized and is reset explicitly.
            this.Selected = false;
            this.displayCtrl = new DraggablePictureBox(dragLimitInfo, new IsSelectedDelegate(this.IsSelected), new PaintEventHandler(this.PicturePaint), new MouseEventHandler(this.DisplayCtrlClicked));
            this.displayCtrl.SizeChangeByDrag += new Action(DisplayCtrlDragSizeChange);
            // Index 2 of the handler array belongs to the animation zone (property page 4 - 2).
            posAndSizeToTextBox = posAndSizeProcs[2];
            this.displayCtrl.UpdatePosAndSize += new Action(this.UpdatePosAndSizeToTextBox);

            // The border is restored first and then given the outer rectangle and the new control.
            borderObj.AfterDeserialize();
            borderObj.SetRect(BorderRect);
            borderObj.PartitionCtrl = this.displayCtrl;

            // Places the control the same way UpdateDisplayPanelLocation does, multiplying cells
            // by the cell width.
            displayCtrl.Left = X * Tools.ZoomNumToCellWidth(ZoomNum);
            displayCtrl.Top = Y * Tools.ZoomNumToCellWidth(ZoomNum);
            displayCtrl.Width = Width * Tools.ZoomNumToCellWidth(ZoomNum);
            displayCtrl.Height = Height * Tools.ZoomNumToCellWidth(ZoomNum);

            // Parsing is queued rather than run here; it only happens once
            // PartitionBackgroundWorker is running.
            PartitionBackgroundWorker.AddParseListItem(this);
            // Set last because it writes to the new display control.
            this.OnDelKey = deleteKeyProc;
        }

        private void DisplayCtrlDragSizeChange()
        {
            // Queued rather than parsed at once; repeated drags collapse into one pending entry.
            PartitionBackgroundWorker.AddParseListItem(this);
        }

        bool HasLocalFile
        {
            // A SWF zone, or one with an empty path, has no file to pack or restore.
            get { return animationType == BgType.LocalFile && !string.IsNullOrEmpty(path); }
        }

        /// <summary>
        /// 打包本地GIF文件(只有本地文件方式有文件)
        /// </summary>
        public void PackFile(Stream destStream)
        {
            if (HasLocalFile)
            {
                // The GIF is first copied to the temp directory, and that copy is packed.
                this.PackFileHelper.Path = Tools.CopyToTempDir(path);
                this.PackFileHelper.PackFile(destStream);
            }
        }

        /// <summary>
        /// 还原本地GIF文件并读出画面
        /// </summary>
        public void UnPackFile(Stream sourceStream)
        {
            if (HasLocalFile)
            {
                // After unpacking, path points at the restored file, and the frames are read again
                // from it.
                this.PackFileHelper.UnPackFile(sourceStream);
                path = this.PackFileHelper.Path;
                LoadGifFrames();
            }
        }
        #endregion

        public object Clone()
        {
            // A null drag limit means the clone's control is not yet on any program and has no
            // position.
            Zone_Animation rst = new Zone_Animation(null, this.posAndSizeToTextBox, this.animationParamXml);
            rst.displayCtrl.Width = this.displayCtrl.Width;
            rst.displayCtrl.Height = this.displayCtrl.Height;
            rst.borderObj.UIPm = borderObj.UIPm;
            rst.animationType = this.animationType;
            // A non-empty path is copied to the temp directory so the clone does not share the
            // original file.
            rst.path = string.IsNullOrEmpty(this.path) ? this.path : Tools.CopyToTempDir(this.path);
            rst.speed = this.speed;
            rst.rThreshold = this.rThreshold;
            rst.gThreshold = this.gThreshold;
            rst.bThreshold = this.bThreshold;
            rst.animationName = this.animationName;
            rst.movie = this.movie == null ? null : this.movie.Clone();
            // The picture arrays are shared by reference, not copied.
            rst.swfPictures = this.swfPictures;
            rst.gifPictures = this.gifPictures;

            rst.node = new TreeNode();
            rst.node.ImageIndex = this.TreeImgIndex;
            rst.node.SelectedImageIndex = this.TreeImgIndex;
            rst.node.Tag = rst;
            // posAndSize is copied directly, then each setter runs again so the Changed hooks
            // update play data, previewer and border.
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
            // The border bitmap is cloned so the two zones do not share one locked bitmap.
            Bitmap temp = this.BorderBmp;
            if (temp != null)
                temp = temp.Clone() as Bitmap;
            rst.BorderBmp = temp;
            // Parsed at once so the clone has its frame and preview list without waiting for the
            // background worker.
            rst.Parse();
            return rst;
        }
    }
}
