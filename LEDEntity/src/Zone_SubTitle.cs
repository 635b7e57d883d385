/*
 * Models a subtitle zone of an LED program. A rich-text object is laid out to the zone's inner
 * size and turned into one play frame: either its text pages played with the chosen effect, or, in
 * animation mode, pictures captured from a SWF movie. Parse is the hub. It re-lays out the text
 * when asked, rebuilds the cached frame list, hands that list to the play data, flattens it into
 * per-picture preview entries and asks the host to refresh navigation. Position and size changes
 * are copied into both the play data and the previewer. Controls, the movie, captured pictures and
 * caches are not serialized, so AfterDeserialize rebuilds the UI pieces and Relocate finds the
 * movie again by its saved name.
 */
namespace LEDEntity
{
    using System;
    using System.Collections.Generic;
    using System.Configuration;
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
    /// 字幕区：一段富文本，按特效(缺省为连续左移)滚动播放；
    /// 也可以改用SWF文字动画播放，并可叠加固定Flash背景
    /// </summary>
    [Serializable]
    public class Zone_SubTitle : Partition, IGetPropertyPageIndex, IBmpNavigation, IPackFile, IPartitionAfterDeserialize, ICloneable, ISwfText
    {
        /// <summary>
        /// 分区专用显示媒介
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
        /// Holds the laid-out pages and the current page index that navigation moves and
        /// GenerateShowBmp draws.
        /// </summary>
        private RtfText rtfObj;
        /// <summary>
        /// A value type, copied whole by the Effect property and by Clone. Only its effect byte
        /// reaches the text layout, so changing it without Parse(true) leaves pages laid out for
        /// the old effect.
        /// </summary>
        private FrameAttr effect;
        /// <summary>
        /// The Black default lives only in this field: the initializer bypasses the BgColor setter,
        /// so rtfObj and playData get a colour only when BgColor is assigned.
        /// </summary>
        private Color bgColor = Color.Black;
        private bool bgEnabled;
        private string bgFlashPath;
        private int bgSpeed;
        private PreviewType bgViewType = PreviewType.Background;
        private bool isAnimation;
        /// <summary>
        /// Serialized together with animationParamXml so that Relocate can find the unserialized
        /// movie by name and restore its parameters.
        /// </summary>
        private string animationName;
        private string animationParamXml;
        [NonSerialized]
        private SwfMovie movie;
        /// <summary>
        /// Captured by GenerateAnimation and not serialized, so after loading, the animation frame
        /// has no pictures until GenerateAnimation runs again.
        /// </summary>
        [NonSerialized]
        private Bitmap[] swfPictures;
        [NonSerialized]
        private XmlElement cacheXmlElement;
        /// <summary>
        /// Written by Parse before PreviewParse reads it; PreviewParse iterates it, so it must be
        /// built first.
        /// </summary>
        [NonSerialized]
        private List<Frame> cacheFrameList;
        /// <summary>
        /// The previewer plays previewFrameList by reference. Field initializers do not run on
        /// deserialization, which is why AfterDeserialize creates both again and links them.
        /// </summary>
        [NonSerialized]
        protected MultiActPreviewer multiActParticipant = new MultiActPreviewer(false);
        [NonSerialized]
        protected List<FrameEachPicture> previewFrameList = new List<FrameEachPicture>();

        /// <summary>
        /// Serialized; receives the frame list, inner position and size, background colour and
        /// bitmap adjustments through the hooks below.
        /// </summary>
        private ImageTextPlayData playData = new ImageTextPlayData();
        #endregion

        /// <summary>
        /// 构造函数。字幕缺省连续左移，速度取屏的自适应图片速度
        /// </summary>
        public Zone_SubTitle(DragInfo dragLimitInfo, UpdatePartitionPosAndSizeToTextBoxDelegate posAndSizeProc, UpdateNavigationCtrlDelegate updateNavigation, int autofitPictureSpeed)
        {
            // The control calls back into this zone to ask whether it is selected, to paint and on
            // click. Resizing by drag queues a background parse.
            this.displayCtrl = new DraggablePictureBox(dragLimitInfo, new IsSelectedDelegate(IsSelected), new PaintEventHandler(PicturePaint), new MouseEventHandler(DisplayCtrlClicked));
            this.displayCtrl.SizeChangeByDrag += new Action(DisplayCtrlDragSizeChange);
            base.posAndSizeToTextBox = posAndSizeProc;
            this.displayCtrl.UpdatePosAndSize += new Action(UpdatePosAndSizeToTextBox);
            this.updateNavigationCtrl = updateNavigation;
            borderObj = new PartitionBorder(this.displayCtrl);

            rtfObj = new RtfText();
            // The default effect is set before any Parse, because the text layout depends on it.
            effect.effect = (byte)LEDCommon.Effect.ContinuousLeft;
            // A speed of zero or less keeps the default speed, as for image-text items.
            if (autofitPictureSpeed > 0)
            {
                // The cast to byte keeps only the low eight bits: 300 becomes 44.
                effect.speed = (byte)autofitPictureSpeed;
            }
            // PreviewParse clears and refills this same list object, so the previewer sees every
            // new parse without being handed the list again.
            this.multiActParticipant.SetFrameList(previewFrameList);
        }

        #region 分区属性
        public override Layer ShowLayer { get { return Layer.Only; } }
        /// <summary>
        /// A background is reported only while the border is enabled.
        /// </summary>
        public override bool HaveBackground { get { return this.borderObj.Enabled; } }
        public override Size DefaultSize { get { return new Size(64, 16); } }
        public override int TreeImgIndex { get { return 2; } }
        public override PictureBox DisplayCtrl { get { return this.displayCtrl; } }

        public KeyEventHandler OnDelKey { set { this.displayCtrl.OnDelKey = value; } }
        #endregion

        #region 字幕属性
        /// <summary>
        /// 字幕的富文本
        /// </summary>
        public RtfText RtfObj { get { return rtfObj; } }

        /// <summary>
        /// 特效、速度、停留时间和清屏方式
        /// </summary>
        public FrameAttr Effect
        {
            get { return effect; }
            // Setting the effect does not re-parse; call Parse(true) so the pages and frames
            // follow.
            set { effect = value; }
        }

        /// <summary>
        /// 整个字幕的背景色
        /// </summary>
        public Color BgColor
        {
            get { return bgColor; }
            set
            {
                // Three copies are kept in step: the field, the text object and the play data.
                bgColor = value;
                rtfObj.BgColor = value;
                playData.BgColor = value;
            }
        }

        /// <summary>
        /// 是否叠加固定Flash背景
        /// </summary>
        public bool BgEnabled
        {
            get { return bgEnabled; }
            set { bgEnabled = value; }
        }

        /// <summary>
        /// 固定Flash背景的文件名
        /// </summary>
        public string BgFlashPath
        {
            get { return bgFlashPath; }
            set { bgFlashPath = value; }
        }

        public int BgSpeed
        {
            get { return bgSpeed; }
            set { bgSpeed = value; }
        }

        /// <summary>
        /// 固定Flash在文字前面(Foreground)还是后面(Background)
        /// </summary>
        public PreviewType BgViewType
        {
            get { return bgViewType; }
            set { bgViewType = value; }
        }

        /// <summary>
        /// true: 用SWF文字动画播放；false: 按特效播放富文本
        /// </summary>
        public bool IsAnimation
        {
            get { return isAnimation; }
            set { isAnimation = value; }
        }

        /// <summary>
        /// 行间距
        /// </summary>
        public int LineSpace
        {
            get { return rtfObj.LineSpace; }
            // Changes only the text object; the pages change only at the next Parse(true).
            set { rtfObj.LineSpace = value; }
        }

        /// <summary>
        /// SWF文字动画
        /// </summary>
        public SwfMovie Movie
        {
            get { return movie; }
            set
            {
                movie = value;
                // The name is updated only when the movie and its data are present. Assigning null
                // leaves animationName and the saved parameters unchanged.
                if (movie != null && movie.MovieData != null)
                {
                    animationName = movie.MovieData.Name;
                }
            }
        }

        XmlElement CacheXmlElement
        {
            // Created lazily from a throwaway document and reused as the element passed to
            // GetXmlValue. It is not serialized, so it is created again on first use after
            // loading.
            get { return cacheXmlElement ?? (cacheXmlElement = new XmlDocument().CreateElement("AnimationNew")); }
        }
        #endregion

        /// <summary>
        /// 写入初始文字并重新解析
        /// </summary>
        public void SetInitText(string text)
        {
            rtfObj.SetInitText(text);
            // Re-lays out the text so that pages and frames match the new text at once.
            Parse(true);
        }

        /// <summary>
        /// 保存动画的名称和参数，工程打开后据此找回动画(Relocate)
        /// </summary>
        public void SaveAnimationParam()
        {
            // Without a movie, the previously saved name and parameters stay as they are.
            if (movie == null) return;
            animationParamXml = movie.MovieParam.GetXmlValue(CacheXmlElement).OuterXml;
            animationName = movie.MovieData.Name;
        }

        /// <summary>
        /// 解析控件的数据
        /// </summary>
        /// <param name="parseRtf">true需要重新排版富文本，false沿用已有的页</param>
        public void Parse(bool parseRtf)
        {
            if (parseRtf)
            {
                // Pages are sized to the zone minus its border. Resizing without Parse(true)
                // leaves pages sized for the old rectangle.
                rtfObj.DisplaySize = RectWithoutBorder.Size;
                rtfObj.UpdateBmpList((LEDCommon.Effect)effect.effect);
            }
            // Order matters: the frame list is built first, then the play data and preview list
            // are filled from it, and navigation is refreshed last so it sees the new page count.
            cacheFrameList = GetFrameList();
            playData.SetFrameList(cacheFrameList);
            PreviewParse();
            UpdateNavigationCtrl();
        }

        /// <summary>
        /// 解析，供工程恢复和后台解析调用
        /// </summary>
        public override void Parse()
        {
            // The background worker and restore path always re-lay out the text.
            Parse(true);
        }

        /// <summary>
        /// One frame: the animation pictures (effect 9, exit 1, as for animation items of the
        /// image-text zone), or the text pages with the zone's effect.
        /// </summary>
        List<Frame> GetFrameList()
        {
            Frame frame;
            frame.effect = effect.effect;
            frame.speed = effect.speed;
            frame.stayTime = effect.stayTime;
            frame.exitType = effect.exitType;
            frame.playTimes = 1;
            // Every frame plays once with exit speed 1, whatever the zone's settings.
            frame.exitSpeed = 1;
            frame.reserved = new byte[2];
            frame.bmps = null;
            frame.stayTime2 = null;
            // Stay time 2 is computed from the zone's own speed and stay time, before animation
            // mode replaces the effect and exit type.
            frame.CalcStayTime2(isAnimation, effect.speed, effect.stayTime);
            if (isAnimation)
            {
                // Before GenerateAnimation runs, the frame has an empty bitmap array rather than
                // null.
                frame.bmps = swfPictures ?? new Bitmap[0];
                frame.effect = 9;
                frame.exitType = 1;
            }
            else
            {
                // Text pages get the same height stretch and Y offset as the on-screen image, so
                // the playback matches the display.
                frame.bmps = PartitionHelper.GetRtfBmpList(rtfObj, effect, this.BmpHeightStretch, this.BmpYOffset, this.RectWithoutBorder.Size);
            }
            // The result always holds exactly one frame.
            return new List<Frame> { frame };
        }

        /// <summary>
        /// Builds one preview entry per bitmap, each carrying its frame's effect, speed, stay time
        /// and exit type. A text frame of 3 pages gives 3 entries; a frame with null bitmaps adds
        /// none.
        /// </summary>
        void PreviewParse()
        {
            previewFrameList.Clear();
            FrameEachPicture picture = new FrameEachPicture();
            foreach (Frame frm in cacheFrameList)
            {
                picture.attr.effect = frm.effect;
                picture.attr.exitType = frm.exitType;
                picture.attr.stayTime = frm.stayTime;
                picture.attr.reserved = 0;
                picture.attr.speed = frm.speed;
                if (frm.bmps != null)
                {
                    foreach (Bitmap bmp in frm.bmps)
                    {
                        picture.bmp = bmp;
                        previewFrameList.Add(picture);
                    }
                }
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
            return 2;
        }

        public override void ChangeName(Func<string, string> getNameFunc)
        {
            if (null != node)
            {
                // The name comes from the localized "SubTitle" text and the zone's number.
                node.Text = GenerateName(getNameFunc("SubTitle"), Number);
            }
        }

        public override bool SizeValid()
        {
            return true;
        }

        public override void ClientChange()
        {
            // The rectangle is updated first, because Parse(true) lays out to RectWithoutBorder
            // and the redraw shows the new pages.
            UpdateRect();
            Parse(true);
            Redraw();
        }

        /// <summary>
        /// 屏的颜色类型变低时文字改为红色
        /// </summary>
        public override void ChangeColor(ScreenColorType color)
        {
            if (BITools.ColorIsHigh(this.CurrentColor, color))
            {
                // Only the text colour changes; the pages are laid out again only at the next
                // Parse(true).
                rtfObj.SetColor(Color.Red);
            }
        }

        /// <summary>
        /// 生成用于界面显示的位图：当前页，动画方式时为带分区名的空白图
        /// </summary>
        protected override void GenerateShowBmp()
        {
            Bitmap currElement;
            if (!isAnimation)
            {
                // The current page is centred in the inner size; the border is merged in at the
                // end.
                using (Bitmap temp = BmpTools.ShowCenterBmp(rtfObj.CurrentPage, RectWithoutBorder.Size))
                {
                    Bitmap temp2 = BITools.GetMicroAdjustBmp(temp, this.BmpHeightStretch, this.BmpYOffset, true);
                    // The filter level is read from the application settings on every draw;
                    // int.Parse throws if the key is missing or is not a number.
                    ImageHelper.ColorFilter(temp2, GrayLevel, int.Parse(ConfigurationManager.AppSettings["FilterLevel"]));
                    currElement = ImageHelper.AppendBackground(temp2, bgColor, true);
                }
            }
            else
            {
                // In animation mode there are no pages to show, so a blank image carries the tree
                // node's text, or nothing when the zone has no node yet.
                currElement = ImageHelper.NewBmp(this.RectWithoutBorder.Width, this.RectWithoutBorder.Height);
                using (Graphics g = Graphics.FromImage(currElement))
                {
                    var text = this.node != null ? this.node.Text : "";
                    g.DrawString(text, SystemFonts.CaptionFont, SystemBrushes.ControlLight, new RectangleF(new PointF(), new SizeF(currElement.Width, currElement.Height)));
                }
            }
            // The border image and the content are merged into an image of the full zone size.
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

        protected override void SupportedEffectsChanged()
        {
            this.multiActParticipant.Effects = this.SupportedEffects;
        }

        /// <summary>
        /// Each geometry hook copies one coordinate of the inner rectangle into both the play data
        /// and the previewer before the base handling runs.
        /// </summary>
        protected override void XChanged()
        {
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

        protected override void BmpYOffsetChanged()
        {
            // Only the play data takes the value here. GetFrameList reads BmpYOffset directly, so
            // frames follow at the next Parse.
            this.playData.BmpYOffset = this.BmpYOffset;
        }

        protected override void BmpHeightStretchChanged()
        {
            this.playData.BmpHeightStretch = this.BmpHeightStretch;
        }

        public override bool BmpAdjustable
        {
            // Bitmap adjustment and navigation act on text pages, so both are off in animation
            // mode.
            get { return !isAnimation; }
        }

        public void Start()
        {
            multiActParticipant.Start();
        }
        #endregion

        #region IBmpNavigation 成员
        public bool Navigationable
        {
            get { return !isAnimation; }
        }

        public int BmpFrameIndex
        {
            get { return rtfObj.BmpFrameIndex; }
            // Moves the page that GenerateShowBmp draws and redraws at once.
            set { rtfObj.BmpFrameIndex = value; Redraw(); }
        }

        public int GetFrameCount()
        {
            return rtfObj.GetFrameCount();
        }

        public void ShowPrevFrame()
        {
            rtfObj.ShowPrevFrame();
            Redraw();
        }

        public void ShowNextFrame()
        {
            rtfObj.ShowNextFrame();
            Redraw();
        }

        public void ShowFirstFrame()
        {
            rtfObj.ShowFirstFrame();
            Redraw();
        }

        public void ShowLastFrame()
        {
            rtfObj.ShowLastFrame();
            Redraw();
        }

        public void UpdateNavigationCtrl()
        {
            // Does nothing when no handler was given.
            if (updateNavigationCtrl != null) updateNavigationCtrl(this);
        }
        #endregion

        #region ISwfText 成员
        /// <summary>
        /// Plays the animation once in a modal player and keeps the pictures it captured.
        /// </summary>
        public void GenerateAnimation()
        {
            // Outside animation mode this does nothing.
            if (isAnimation)
            {
                using (FormAmPlayer formAmPlayer = new FormAmPlayer())
                {
                    formAmPlayer.Title = Tools.GetMsgFunc("GenerateAnimation");
                    // The player renders at the inner size so the captured pictures fit the zone
                    // without scaling.
                    var animationPlayer = new AnimationPlayer(new Size(RectWithoutBorder.Width, RectWithoutBorder.Height), movie);
                    formAmPlayer.AddPlayer(animationPlayer);
                    // Blocks until the user closes the player; the pictures are read only after
                    // that.
                    formAmPlayer.ShowDialog();

                    // Replaces any earlier capture.
                    swfPictures = animationPlayer.Bmps;
                }
                // Parse(false) keeps the text pages and only rebuilds frames, play data and
                // preview from the new pictures.
                Parse(false);
            }
        }

        /// <summary>
        /// Looks the animation up by its saved name and restores its saved parameters; with no
        /// saved parameters the movie keeps its own.
        /// </summary>
        public void Relocate(Func<string, SwfMovie> getMovieFunc)
        {
            // Called even when no name was ever saved.
            var found = getMovieFunc(animationName);
            if (found != null)
            {
                try
                {
                    // Any exception while restoring is ignored; the found movie stays assigned
                    // with whatever parameters were applied before the failure.
                    movie = found;
                    animationName = movie.MovieData.Name;
                    if (!string.IsNullOrEmpty(animationParamXml))
                    {
                        // The saved XML is loaded into a new document, and its root element is
                        // passed back to the movie's parameters.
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
            // Not serialized, so they are created and linked again here, as in the constructor.
            multiActParticipant = new MultiActPreviewer(false);
            previewFrameList = new List<FrameEachPicture>();
            multiActParticipant.SetFrameList(previewFrameList);

            this.node = treeNode;
            // A loaded zone always starts unselected.
            this.Selected = false;
            this.updateNavigationCtrl = updateNavigation;
            this.displayCtrl = new DraggablePictureBox(dragLimitInfo, new IsSelectedDelegate(this.IsSelected), new PaintEventHandler(this.PicturePaint), new MouseEventHandler(this.DisplayCtrlClicked));
            this.displayCtrl.SizeChangeByDrag += new Action(DisplayCtrlDragSizeChange);
            // Index 0 of the handler array belongs to the subtitle zone (property page 2 - 2).
            posAndSizeToTextBox = posAndSizeProcs[0];
            this.displayCtrl.UpdatePosAndSize += new Action(this.UpdatePosAndSizeToTextBox);
            rtfObj.AfterDeserialize();

            borderObj.AfterDeserialize();
            borderObj.SetRect(BorderRect);
            borderObj.PartitionCtrl = this.displayCtrl;

            // Cell coordinates are scaled to pixels. For example, with X = 10 and a cell width of
            // 4, Left becomes 40.
            displayCtrl.Left = X * Tools.ZoomNumToCellWidth(ZoomNum);
            displayCtrl.Top = Y * Tools.ZoomNumToCellWidth(ZoomNum);
            displayCtrl.Width = Width * Tools.ZoomNumToCellWidth(ZoomNum);
            displayCtrl.Height = Height * Tools.ZoomNumToCellWidth(ZoomNum);

            // Frames are rebuilt by the background worker rather than here, so the zone has no
            // frames until that parse runs.
            PartitionBackgroundWorker.AddParseListItem(this);
            this.OnDelKey = deleteKeyProc;
        }

        private void DisplayCtrlDragSizeChange()
        {
            PartitionBackgroundWorker.AddParseListItem(this);
        }

        /// <summary>
        /// 打包字幕的RTF文件
        /// </summary>
        public void PackFile(Stream destStream)
        {
            // Only the RTF file at rtfObj.Path is packed.
            this.PackFileHelper.Path = rtfObj.Path;
            this.PackFileHelper.PackFile(destStream);
        }

        /// <summary>
        /// 还原字幕的RTF文件
        /// </summary>
        public void UnPackFile(Stream sourceStream)
        {
            this.PackFileHelper.UnPackFile(sourceStream);
            // After unpacking, the text object points at the restored file.
            rtfObj.Path = this.PackFileHelper.Path;
        }
        #endregion

        /// <summary>
        /// 克隆字幕区，RTF文件复制到临时目录
        /// </summary>
        public object Clone()
        {
            // Passing 0 keeps the constructor's default speed, but the effect copied below
            // replaces it anyway.
            Zone_SubTitle rst = new Zone_SubTitle(null, this.posAndSizeToTextBox, this.updateNavigationCtrl, 0);
            rst.displayCtrl.Width = this.displayCtrl.Width;
            rst.displayCtrl.Height = this.displayCtrl.Height;
            rst.borderObj.UIPm = borderObj.UIPm;
            // The copy gets its own RTF file in a temporary directory, so editing one zone's text
            // does not change the other.
            rst.rtfObj = new RtfText(Tools.CopyToTempDir(rtfObj.Path));
            rst.rtfObj.WordSpace = rtfObj.WordSpace;
            rst.effect = this.effect;
            // Assigned through the property so that the copy's text object and play data get the
            // colour too.
            rst.BgColor = this.bgColor;
            rst.LineSpace = this.LineSpace;
            rst.bgEnabled = this.bgEnabled;
            rst.bgFlashPath = this.bgFlashPath;
            rst.bgSpeed = this.bgSpeed;
            rst.bgViewType = this.bgViewType;
            rst.isAnimation = this.isAnimation;
            rst.animationName = this.animationName;
            rst.animationParamXml = this.animationParamXml;
            // The movie is cloned, but the captured picture array is shared with the original.
            rst.movie = this.movie == null ? null : this.movie.Clone();
            rst.swfPictures = this.swfPictures;

            rst.node = new TreeNode();
            rst.node.ImageIndex = this.TreeImgIndex;
            rst.node.SelectedImageIndex = this.TreeImgIndex;
            // The new tree node points back at the clone.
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
            // The border bitmap is cloned so the two zones do not share one image.
            Bitmap temp = this.BorderBmp;
            if (temp != null)
                temp = temp.Clone() as Bitmap;
            rst.BorderBmp = temp;
            // Builds the clone's pages and frames so it can be played without a separate parse.
            rst.Parse(true);
            return rst;
        }
    }
}
