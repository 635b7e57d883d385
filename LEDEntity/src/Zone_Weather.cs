/*
 * Keeps the settings of a weather zone on the LED layout and turns its rich text into play frames
 * and preview pictures. The text lives in rtfObj. Parse lays it out to the area inside the border,
 * wraps the page bitmaps into one Frame for playData, and refills the list the previewer reads.
 * Position and size changes pass that inner rectangle to playData and the previewer, while
 * GenerateShowBmp draws the current page for the editor. After loading, AfterDeserialize must run
 * to rebuild what was not serialized, and it queues a background parse; Clone builds an
 * independent copy and parses it.
 */
namespace LEDEntity
{
    using System;
    using System.Collections.Generic;
    using System.Configuration;
    using System.Drawing;
    using System.IO;
    using System.Windows.Forms;
    using LEDCommon;
    using LEDLib;
    using LEDPlayData;
    using LEDPreview;
    using LEDTools;
    using LEDTypes;

    /// <summary>
    /// 天气区：把天气信息(城市、天气、温度、风向、风力、指数)排成富文本播放。
    /// Page_Weather composes the text from WeatherData and the ticked fields and saves it into
    /// RtfObj; the zone keeps the settings and plays the text with its effect.
    /// </summary>
    [Serializable]
    public class Zone_Weather : Partition, IGetPropertyPageIndex, IBmpNavigation, IPackFile, IPartitionAfterDeserialize, ICloneable
    {
        /// <summary>
        /// Editor control that shows and drags the zone; it is not serialized, so both the
        /// constructor and AfterDeserialize create it.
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
        /// Holds the laid-out text pages; its RTF file is what PackFile and UnPackFile move and
        /// what Clone copies to a temporary folder.
        /// </summary>
        private RtfText rtfObj;
        /// <summary>
        /// Playback settings that Parse copies into the single Frame it builds.
        /// </summary>
        private FrameAttr effect;
        private WeatherData weatherData = new WeatherData();
        private AlignMode alignStyle = AlignMode.Left;
        private string province;
        private string city;
        private string area;
        /// <summary>
        /// The first six items start ticked; the next-day and third-day items start unticked.
        /// </summary>
        private bool checkBoxCityChecked = true;
        private bool checkBoxWeatherChecked = true;
        private bool checkBoxTemperatureChecked = true;
        private bool checkBoxWindChecked = true;
        private bool checkBoxReportChecked = true;
        private bool checkBoxIndexChecked = true;
        private bool checkBoxNextDayChecked;
        private bool checkBoxThirdDayChecked;
        private string fontName;
        private string fontSize;
        private Color foreColor = Color.Red;
        private bool isBold;
        private bool isItatlic;
        private bool isUnderline;
        private bool isVfont;
        private bool singleOrMultiLine = true;
        /// <summary>
        /// Single-frame list that every Parse rebuilds; it is null until Parse first runs,
        /// including after loading.
        /// </summary>
        [NonSerialized]
        private List<Frame> cacheFrameList;
        /// <summary>
        /// The previewer and this list are one pair: SetFrameList hands it this list, so Parse
        /// refills the same instance rather than replacing it.
        /// </summary>
        [NonSerialized]
        protected MultiActPreviewer multiActParticipant = new MultiActPreviewer(false);
        [NonSerialized]
        protected List<FrameEachPicture> previewFrameList = new List<FrameEachPicture>();

        /// <summary>
        /// Serialized play data; Parse sets its frame list, and the X, Y, Width and Height hooks
        /// keep its rectangle in step with the inner area.
        /// </summary>
        private ImageTextPlayData playData = new ImageTextPlayData();
        #endregion

        /// <summary>
        /// 构造函数。特效、停留时间和清屏方式取配置的文字缺省值
        /// </summary>
        public Zone_Weather(DragInfo dragLimitInfo, UpdatePartitionPosAndSizeToTextBoxDelegate posAndSizeProc, UpdateNavigationCtrlDelegate updateNavigation)
        {
            // The picture box calls back into this zone for selection state, painting and clicks.
            this.displayCtrl = new DraggablePictureBox(dragLimitInfo, new IsSelectedDelegate(IsSelected), new PaintEventHandler(PicturePaint), new MouseEventHandler(DisplayCtrlClicked));
            this.displayCtrl.SizeChangeByDrag += new Action(DisplayCtrlDragSizeChange);
            base.posAndSizeToTextBox = posAndSizeProc;
            this.displayCtrl.UpdatePosAndSize += new Action(UpdatePosAndSizeToTextBox);
            this.updateNavigationCtrl = updateNavigation;
            // The border draws on the same control, so it is created after displayCtrl.
            borderObj = new PartitionBorder(this.displayCtrl);

            rtfObj = new RtfText();
            // byte.Parse throws when a setting is missing, not numeric or outside 0 to 255, so
            // construction fails in that case.
            effect.effect = byte.Parse(ConfigurationManager.AppSettings["DftTextEffect"]);
            effect.stayTime = byte.Parse(ConfigurationManager.AppSettings["DftTextStay"]);
            effect.exitType = byte.Parse(ConfigurationManager.AppSettings["DftTextExit"]);
            // Links the previewer to the list Parse fills.
            this.multiActParticipant.SetFrameList(previewFrameList);
        }

        #region 分区属性
        public override Layer ShowLayer { get { return Layer.Only; } }
        public override bool HaveBackground { get { return this.borderObj.Enabled; } }
        public override Size DefaultSize { get { return new Size(64, 16); } }
        public override int TreeImgIndex { get { return 10; } }
        public override PictureBox DisplayCtrl { get { return this.displayCtrl; } }

        public KeyEventHandler OnDelKey { set { this.displayCtrl.OnDelKey = value; } }
        #endregion

        #region 天气属性
        /// <summary>
        /// 天气文字
        /// </summary>
        public RtfText RtfObj { get { return rtfObj; } }

        /// <summary>
        /// 特效、速度、停留时间和清屏方式
        /// </summary>
        public FrameAttr Effect
        {
            get { return effect; }
            set { effect = value; }
        }

        /// <summary>
        /// 最近一次取得(或用户填写)的天气信息
        /// </summary>
        public WeatherData WeatherData { get { return weatherData; } }

        public AlignMode AlignStyle { get { return alignStyle; } set { alignStyle = value; } }
        public string Province { get { return province; } set { province = value; } }
        public string City { get { return city; } set { city = value; } }
        public string Area { get { return area; } set { area = value; } }
        public bool CheckBoxCityChecked { get { return checkBoxCityChecked; } set { checkBoxCityChecked = value; } }
        public bool CheckBoxWeatherChecked { get { return checkBoxWeatherChecked; } set { checkBoxWeatherChecked = value; } }
        public bool CheckBoxTemperatureChecked { get { return checkBoxTemperatureChecked; } set { checkBoxTemperatureChecked = value; } }
        public bool CheckBoxWindChecked { get { return checkBoxWindChecked; } set { checkBoxWindChecked = value; } }
        public bool CheckBoxReportChecked { get { return checkBoxReportChecked; } set { checkBoxReportChecked = value; } }
        public bool CheckBoxIndexChecked { get { return checkBoxIndexChecked; } set { checkBoxIndexChecked = value; } }
        public bool CheckBoxNextDayChecked { get { return checkBoxNextDayChecked; } set { checkBoxNextDayChecked = value; } }
        public bool CheckBoxThirdDayChecked { get { return checkBoxThirdDayChecked; } set { checkBoxThirdDayChecked = value; } }
        public string FontName { get { return fontName; } set { fontName = value; } }
        public string FontSize { get { return fontSize; } set { fontSize = value; } }
        public Color ForeColor { get { return foreColor; } set { foreColor = value; } }
        public bool IsBold { get { return isBold; } set { isBold = value; } }
        public bool IsItatlic { get { return isItatlic; } set { isItatlic = value; } }
        public bool IsUnderline { get { return isUnderline; } set { isUnderline = value; } }
        public bool IsVfont { get { return isVfont; } set { isVfont = value; } }
        /// <summary>
        /// true: 各项用逗号连成一行；false: 每项一行
        /// </summary>
        public bool SingleOrMultiLine { get { return singleOrMultiLine; } set { singleOrMultiLine = value; } }
        #endregion

        /// <summary>
        /// 写入初始文字并重新解析
        /// </summary>
        public void SetInitText(string text)
        {
            rtfObj.SetInitText(text);
            // New text changes the pages, so the layout is redone rather than reused.
            Parse(true);
        }

        /// <summary>
        /// 解析控件的数据
        /// </summary>
        /// <param name="parseRtf">true需要重新排版富文本，false沿用已有的页</param>
        public void Parse(bool parseRtf)
        {
            // false skips the costly layout, reuses the pages already in rtfObj and only rebuilds
            // the frame and the preview.
            if (parseRtf)
            {
                // Pages are laid out to the inner area, so the border never covers text.
                rtfObj.DisplaySize = RectWithoutBorder.Size;
                rtfObj.UpdateBmpList((LEDCommon.Effect)effect.effect);
            }
            // Frame is a struct, so every field, even those replaced later, must be assigned
            // before CalcStayTime2 can be called on it.
            Frame frame;
            frame.effect = effect.effect;
            frame.speed = effect.speed;
            frame.stayTime = effect.stayTime;
            frame.exitType = effect.exitType;
            // The text plays once per frame, with exit speed 1 and two reserved bytes.
            frame.playTimes = 1;
            frame.exitSpeed = 1;
            frame.reserved = new byte[2];
            frame.stayTime2 = null;
            frame.bmps = null;
            // stayTime2 is derived from speed and stay time before the bitmaps are filled in.
            frame.CalcStayTime2(false, effect.speed, effect.stayTime);
            // Page bitmaps get the zone's height stretch and Y offset and are sized to the inner
            // area.
            frame.bmps = PartitionHelper.GetRtfBmpList(rtfObj, effect, this.BmpHeightStretch, this.BmpYOffset, this.RectWithoutBorder.Size);
            // The play data always receives a list holding exactly one frame, whose pages are its
            // bitmaps.
            cacheFrameList = new List<Frame> { frame };
            playData.SetFrameList(cacheFrameList);

            // Cleared in place because the previewer holds this list instance.
            previewFrameList.Clear();
            FrameEachPicture picture = new FrameEachPicture();
            picture.attr.effect = frame.effect;
            picture.attr.exitType = frame.exitType;
            picture.attr.stayTime = frame.stayTime;
            picture.attr.speed = frame.speed;
            // One entry is added per page bitmap; a frame with no pages leaves the preview list
            // empty.
            foreach (Bitmap bmp in frame.bmps)
            {
                picture.bmp = bmp;
                previewFrameList.Add(picture);
            }
            // Lets the parent refresh its page navigator, since the page count may have changed.
            UpdateNavigationCtrl();
        }

        /// <summary>
        /// 解析，供工程恢复和后台解析调用
        /// </summary>
        public override void Parse()
        {
            // Always passes true, so the pages match the current size after a restore or a drag
            // resize.
            Parse(true);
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
            return 10;
        }

        public override void ChangeName(Func<string, string> getNameFunc)
        {
            // The name is set only once the zone has a tree node; it joins the name getNameFunc
            // gives for "Weather" with Number.
            if (null != node)
            {
                node.Text = GenerateName(getNameFunc("Weather"), Number);
            }
        }

        public override bool SizeValid()
        {
            return true;
        }

        public override void ClientChange()
        {
            // Order matters: the rectangle is updated first so Parse lays out to the new inner
            // size, and only then is the editor picture redrawn.
            UpdateRect();
            Parse(true);
            Redraw();
        }

        /// <summary>
        /// 屏的颜色类型变低时文字改为红色
        /// </summary>
        public override void ChangeColor(ScreenColorType color)
        {
            // Both the stored colour setting and the colour in the RTF text are changed, so the
            // property page and the played text stay in step.
            if (BITools.ColorIsHigh(this.CurrentColor, color))
            {
                foreColor = Color.Red;
                rtfObj.SetColor(Color.Red);
            }
        }

        /// <summary>
        /// 生成用于界面显示的位图：天气文字的当前页
        /// </summary>
        protected override void GenerateShowBmp()
        {
            Bitmap currElement;
            // The current page is centred in the inner area, adjusted by height stretch and Y
            // offset, passed through ImageHelper.ColorFilter with GrayLevel and the FilterLevel
            // setting, then given the text's background colour.
            using (Bitmap temp = BmpTools.ShowCenterBmp(rtfObj.CurrentPage, RectWithoutBorder.Size))
            {
                Bitmap temp2 = BITools.GetMicroAdjustBmp(temp, this.BmpHeightStretch, this.BmpYOffset, true);
                ImageHelper.ColorFilter(temp2, GrayLevel, int.Parse(ConfigurationManager.AppSettings["FilterLevel"]));
                currElement = ImageHelper.AppendBackground(temp2, rtfObj.BgColor, true);
            }
            // Border bitmap and text picture are merged at the zone's full size into bmpShow.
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
        /// The X, Y, Width and Height hooks all give the play data and the previewer the area
        /// inside the border before the base class handles the change.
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
            // Only the play data is told here; Parse and GenerateShowBmp read the value when they
            // next run.
            this.playData.BmpYOffset = this.BmpYOffset;
        }

        protected override void BmpHeightStretchChanged()
        {
            // Only the play data is told here; Parse and GenerateShowBmp read the value when they
            // next run.
            this.playData.BmpHeightStretch = this.BmpHeightStretch;
        }

        public override bool BmpAdjustable
        {
            get { return true; }
        }

        public void Start()
        {
            // The previewer plays previewFrameList, so it is empty until Parse has run.
            multiActParticipant.Start();
        }
        #endregion

        #region IBmpNavigation 成员
        public bool Navigationable
        {
            get { return true; }
        }

        public int BmpFrameIndex
        {
            get { return rtfObj.BmpFrameIndex; }
            // Setting the page index redraws the editor picture, which shows rtfObj's current
            // page.
            set { rtfObj.BmpFrameIndex = value; Redraw(); }
        }

        public int GetFrameCount()
        {
            return rtfObj.GetFrameCount();
        }

        public void ShowPrevFrame()
        {
            // Page navigation moves rtfObj's current page and redraws; it leaves the play frames
            // alone.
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
            // Does nothing when no parent callback was given.
            if (updateNavigationCtrl != null) updateNavigationCtrl(this);
        }
        #endregion

        #region 反序列化与打包
        public void AfterDeserialize(TreeNode treeNode, DragInfo dragLimitInfo, UpdatePartitionPosAndSizeToTextBoxDelegate[] posAndSizeProcs, UpdateNavigationCtrlDelegate updateNavigation, KeyEventHandler deleteKeyProc)
        {
            // Field initializers and the constructor do not run on deserialization, so these
            // non-serialized fields come back null and are rebuilt and linked here first.
            multiActParticipant = new MultiActPreviewer(false);
            previewFrameList = new List<FrameEachPicture>();
            multiActParticipant.SetFrameList(previewFrameList);

            this.node = treeNode;
            // Loaded zones always start unselected.
            this.Selected = false;
            this.updateNavigationCtrl = updateNavigation;
            this.displayCtrl = new DraggablePictureBox(dragLimitInfo, new IsSelectedDelegate(this.IsSelected), new PaintEventHandler(this.PicturePaint), new MouseEventHandler(this.DisplayCtrlClicked));
            this.displayCtrl.SizeChangeByDrag += new Action(DisplayCtrlDragSizeChange);
            // Index 8 of the handler array belongs to the weather zone (property page 10 - 2).
            posAndSizeToTextBox = posAndSizeProcs[8];
            this.displayCtrl.UpdatePosAndSize += new Action(this.UpdatePosAndSizeToTextBox);
            // Text and border restore their own state before the border receives its rectangle and
            // the new control.
            rtfObj.AfterDeserialize();

            borderObj.AfterDeserialize();
            borderObj.SetRect(BorderRect);
            borderObj.PartitionCtrl = this.displayCtrl;

            // Zone coordinates are in cells; multiplying by the cell width for ZoomNum gives
            // pixels, e.g. X 10 with a cell width of 3 puts the control at 30.
            displayCtrl.Left = X * Tools.ZoomNumToCellWidth(ZoomNum);
            displayCtrl.Top = Y * Tools.ZoomNumToCellWidth(ZoomNum);
            displayCtrl.Width = Width * Tools.ZoomNumToCellWidth(ZoomNum);
            displayCtrl.Height = Height * Tools.ZoomNumToCellWidth(ZoomNum);

            // The text is parsed later on the background worker, after everything above is in
            // place.
            PartitionBackgroundWorker.AddParseListItem(this);
            this.OnDelKey = deleteKeyProc;
        }

        private void DisplayCtrlDragSizeChange()
        {
            // A drag resize only queues a background parse, so the frames catch up with the new
            // size later.
            PartitionBackgroundWorker.AddParseListItem(this);
        }

        /// <summary>
        /// 打包天气文字的RTF文件
        /// </summary>
        public void PackFile(Stream destStream)
        {
            // The helper is pointed at the RTF file before packing.
            this.PackFileHelper.Path = rtfObj.Path;
            this.PackFileHelper.PackFile(destStream);
        }

        /// <summary>
        /// 还原天气文字的RTF文件
        /// </summary>
        public void UnPackFile(Stream sourceStream)
        {
            this.PackFileHelper.UnPackFile(sourceStream);
            // The path is read back after unpacking, so rtfObj follows the file to wherever the
            // helper put it.
            rtfObj.Path = this.PackFileHelper.Path;
        }
        #endregion

        /// <summary>
        /// 克隆天气区，RTF文件复制到临时目录
        /// </summary>
        public object Clone()
        {
            // The copy gets the same position and navigation callbacks but no drag limits.
            Zone_Weather rst = new Zone_Weather(null, this.posAndSizeToTextBox, this.updateNavigationCtrl);
            rst.displayCtrl.Width = this.displayCtrl.Width;
            rst.displayCtrl.Height = this.displayCtrl.Height;
            rst.borderObj.UIPm = borderObj.UIPm;
            // The RTF file is copied, so the clone and the original never edit the same file;
            // spacing and background colour are copied after it.
            rst.rtfObj = new RtfText(Tools.CopyToTempDir(rtfObj.Path));
            rst.rtfObj.WordSpace = rtfObj.WordSpace;
            rst.rtfObj.LineSpace = rtfObj.LineSpace;
            rst.rtfObj.BgColor = rtfObj.BgColor;
            rst.effect = this.effect;
            // A new WeatherData with the same values, so the two zones do not share one object.
            rst.weatherData = new WeatherData
            {
                City = weatherData.City,
                Weather = weatherData.Weather,
                Temperature = weatherData.Temperature,
                Wind = weatherData.Wind,
                Report = weatherData.Report,
                Index = weatherData.Index,
                NextDay = weatherData.NextDay,
                ThirdDay = weatherData.ThirdDay,
            };
            rst.alignStyle = this.alignStyle;
            rst.province = this.province;
            rst.city = this.city;
            rst.area = this.area;
            rst.checkBoxCityChecked = this.checkBoxCityChecked;
            rst.checkBoxWeatherChecked = this.checkBoxWeatherChecked;
            rst.checkBoxTemperatureChecked = this.checkBoxTemperatureChecked;
            rst.checkBoxWindChecked = this.checkBoxWindChecked;
            rst.checkBoxReportChecked = this.checkBoxReportChecked;
            rst.checkBoxIndexChecked = this.checkBoxIndexChecked;
            rst.checkBoxNextDayChecked = this.checkBoxNextDayChecked;
            rst.checkBoxThirdDayChecked = this.checkBoxThirdDayChecked;
            rst.fontName = this.fontName;
            rst.fontSize = this.fontSize;
            rst.foreColor = this.foreColor;
            rst.isBold = this.isBold;
            rst.isItatlic = this.isItatlic;
            rst.isUnderline = this.isUnderline;
            rst.isVfont = this.isVfont;
            rst.singleOrMultiLine = this.singleOrMultiLine;

            // A fresh tree node whose Tag points back at the clone.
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
            // The border bitmap is cloned so each zone owns its own; null stays null.
            Bitmap temp = this.BorderBmp;
            if (temp != null)
                temp = temp.Clone() as Bitmap;
            rst.BorderBmp = temp;
            // Parsing last builds the clone's frames from the copied text and settings.
            rst.Parse(true);
            return rst;
        }
    }
}
