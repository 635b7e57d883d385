/*
 * Models an analog clock zone: hour, minute and second hands, dial dots, and an optional date,
 * week and text line, drawn for the current time. Nearly every property reads and writes the
 * serialized WatchPlayData, which is the single store of the clock's settings; the zone itself
 * keeps only the UI control and a timed previewer. The editor image, the live preview and the size
 * check all draw through GetDialBmp. There are no frames to build, so Parse is empty.
 * AfterDeserialize rebuilds the control and previewer and then redraws through ClientChange, and
 * Clone copies every setting one property at a time.
 */
using System;
using System.Configuration;
using System.Drawing;
using System.Windows.Forms;
using LEDCommon;
using LEDPlayData;
using LEDPreview;
using LEDTools;
using LEDTypes;

namespace LEDEntity
{
    /// <summary>
    /// 表盘区：指针式时钟，时、分、秒针和表盘刻度点，可附带日期、星期和一行文字
    /// </summary>
    [Serializable]
    public class Zone_Watch : Partition, IGetPropertyPageIndex, IPackFile, IPartitionAfterDeserialize, ICloneable
    {
        /// <summary>
        /// Not serialized; AfterDeserialize creates it again.
        /// </summary>
        [NonSerialized]
        DraggablePictureBox displayCtrl;
        /// <summary>
        /// Field initializers do not run on deserialization, so AfterDeserialize creates this
        /// previewer again and rewires its paint procedure.
        /// </summary>
        [NonSerialized]
        TimingFreshPreviewer activeActParticipant = new TimingFreshPreviewer();

        /// <summary>
        /// Serialized store behind all the clock properties below.
        /// </summary>
        WatchPlayData playData = new WatchPlayData();

        public override Layer ShowLayer { get { return Layer.Middle; } }
        /// <summary>
        /// Always reports a background, whether or not the border is enabled.
        /// </summary>
        public override bool HaveBackground { get { return true; } }
        /// <summary>
        /// Also used as the image index of the tree node made by Clone.
        /// </summary>
        public override int TreeImgIndex { get { return 7; } }
        public override PictureBox DisplayCtrl { get { return displayCtrl; } }
        /// <summary>
        /// A dial is round, so the zone starts square.
        /// </summary>
        public override Size DefaultSize { get { return new Size(64, 64); } }

        public KeyEventHandler OnDelKey
        {
            set { displayCtrl.OnDelKey = value; }
        }

        public Zone_Watch(DragInfo dragLimitInfo, UpdatePartitionPosAndSizeToTextBoxDelegate posAndSizeProc)
        {
            // The previewer draws through PreviewPaint, so each refresh renders the dial again.
            activeActParticipant.PaintProc = PreviewPaint;
            activeActParticipant.PvType = PreviewType.DateTime;

            // The control calls back into this zone for selection state, painting and clicks.
            // Resizing by drag queues a background parse.
            displayCtrl = new DraggablePictureBox(dragLimitInfo, IsSelected, PicturePaint, DisplayCtrlClicked);
            displayCtrl.SizeChangeByDrag += DisplayCtrlDragSizeChange;
            posAndSizeToTextBox = posAndSizeProc;
            displayCtrl.UpdatePosAndSize += UpdatePosAndSizeToTextBox;
            borderObj = new PartitionBorder(displayCtrl);

            // Widths are 1-based (page_Watch shows width - 1), point sizes 0-based.
            HourWheelWidth = 3;
            MinuteWheelWidth = 2;
            SecondWheelWidth = 1;
            Hour369PointSize = 3;
            HourPointSize = 2;
            MinutePointSize = 1;
            Hour369PointType = DialPointType.Rect;
            HourPointType = DialPointType.Circle;
            MinutePointType = DialPointType.Circle;
            // Hands and dial dots all default to red.
            HourWheelColor = MinuteWheelColor = SecondWheelColor = Color.Red;
            Hour369PointColor = HourPointColor = MinutePointColor = Color.Red;
            ShowDate = false;
            ShowWeek = false;
            Text = string.Empty;
            // The weekday at the time of creation is stored as a string; the zone never updates it
            // afterwards.
            Week = Tools.GetWeekStr(DateTime.Now.DayOfWeek);
            // The font size comes from the DftFontSize application setting; int.Parse throws if
            // the setting is missing or is not a number.
            Ft = new Font(Tools.GetDefaultFontname(), (float)int.Parse(ConfigurationManager.AppSettings["DftFontSize"]));
            // The date and week shown under the dial use the same configured formats as the
            // date/time zone. They are set after ShowDate/ShowWeek, which reset the enables.
            playData.DateFormat2 = new DateFormat(ConfigurationManager.AppSettings["DefaultDateFormat"], new FormatStringPos(0, 4), new FormatStringPos(5, 2), new FormatStringPos(8, 2));
            playData.WeekFormat2 = new WeekFormat(ConfigurationManager.AppSettings["DefaultWeekFormat"], null,
                new string[] { "Sunday", "Monday", "Tuesday", "Wednesday", "Thursday", "Friday", "Saturday" }, new FormatStringPos(0, -1));
        }

        #region 表盘属性
        public Font Ft
        {
            get { return playData.LibFont; }
            set { playData.LibFont = value; }
        }

        /// <summary>
        /// A packed byte; GetDialBmp splits it into a time-zone type and a value with
        /// BITools.FromJetLag.
        /// </summary>
        public byte JetLag
        {
            get { return playData.JetLag; }
            set { playData.JetLag = value; }
        }

        public string Text
        {
            get { return playData.Text; }
            set { playData.Text = value; }
        }

        public string Week
        {
            get { return playData.Week; }
            set { playData.Week = value; }
        }

        public bool ShowDate
        {
            get { return playData.ShowDate; }
            set { playData.ShowDate = value; }
        }

        public bool ShowWeek
        {
            get { return playData.ShowWeek; }
            set { playData.ShowWeek = value; }
        }

        public Color HourWheelColor
        {
            get { return playData.HourWheelColor; }
            set { playData.HourWheelColor = value; }
        }

        public Color MinuteWheelColor
        {
            get { return playData.MinuteWheelColor; }
            set { playData.MinuteWheelColor = value; }
        }

        public Color SecondWheelColor
        {
            get { return playData.SecondWheelColor; }
            set { playData.SecondWheelColor = value; }
        }

        public int HourWheelWidth
        {
            get { return playData.HourWheelWidth; }
            set { playData.HourWheelWidth = value; }
        }

        public int MinuteWheelWidth
        {
            get { return playData.MinuteWheelWidth; }
            set { playData.MinuteWheelWidth = value; }
        }

        public int SecondWheelWidth
        {
            get { return playData.SecondWheelWidth; }
            set { playData.SecondWheelWidth = value; }
        }

        public Color Hour369PointColor
        {
            get { return playData.Hour369PointColor; }
            set { playData.Hour369PointColor = value; }
        }

        public int Hour369PointSize
        {
            get { return playData.Hour369PointSize; }
            set { playData.Hour369PointSize = value; }
        }

        public DialPointType Hour369PointType
        {
            get { return playData.Hour369PointType; }
            set { playData.Hour369PointType = value; }
        }

        public Color HourPointColor
        {
            get { return playData.HourPointColor; }
            set { playData.HourPointColor = value; }
        }

        public int HourPointSize
        {
            get { return playData.HourPointSize; }
            set { playData.HourPointSize = value; }
        }

        public DialPointType HourPointType
        {
            get { return playData.HourPointType; }
            set { playData.HourPointType = value; }
        }

        public Color MinutePointColor
        {
            get { return playData.MinutePointColor; }
            set { playData.MinutePointColor = value; }
        }

        public int MinutePointSize
        {
            get { return playData.MinutePointSize; }
            set { playData.MinutePointSize = value; }
        }

        public DialPointType MinutePointType
        {
            get { return playData.MinutePointType; }
            set { playData.MinutePointType = value; }
        }
        #endregion

        /// <summary>
        /// Draws the dial for the current time in the zone's time zone; the helper also leaves the
        /// date and week positions in its static points.
        /// </summary>
        Bitmap GetDialBmp(bool renderDots)
        {
            JetLag jetLagType;
            int jetLagVal;
            BITools.FromJetLag(JetLag, out jetLagType, out jetLagVal);
            // Takes RectWithoutBorder, so the static date and week points are in the same
            // coordinates that SizeValid checks against. renderDots is false only for the size
            // check.
            return WatchPlayDataHelper.GetDialBmp(RectWithoutBorder, renderDots, Text, Ft, ShowDate, ShowWeek, playData.WeekHead, Week,
                MinutePointSize, MinutePointType, MinutePointColor,
                Hour369PointType, Hour369PointColor, Hour369PointSize,
                HourPointColor, HourPointSize, HourPointType,
                HourWheelColor, HourWheelWidth, MinuteWheelColor, MinuteWheelWidth, SecondWheelColor, SecondWheelWidth,
                jetLagType, jetLagVal);
        }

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
            // Matches index 7 - 2 = 5 used for the position and size handler in AfterDeserialize.
            return 7;
        }

        protected override void GenerateShowBmp()
        {
            // The dial is drawn at the inner size and merged with the border into an image of the
            // full zone size.
            using (Bitmap bmp = GetDialBmp(true))
            {
                MergeBmp mb = new MergeBmp(Width, Height, borderObj.Bmp, bmp);
                bmpShow = mb.Merge();
            }
        }

        /// <summary>
        /// Called by the previewer through PaintProc. It renders a fresh dial for the current time
        /// each call and disposes it after drawing.
        /// </summary>
        private void PreviewPaint(Graphics g)
        {
            using (Bitmap bmp = GetDialBmp(true))
            {
                g.DrawImage(bmp, 0, 0);
            }
        }

        /// <summary>
        /// Queues the zone for the background worker, as the other zones do.
        /// </summary>
        private void DisplayCtrlDragSizeChange()
        {
            PartitionBackgroundWorker.AddParseListItem(this);
        }

        public void Start()
        {
            activeActParticipant.Start();
        }

        protected override IPreview GetPreviewInterface()
        {
            return activeActParticipant;
        }

        protected override ILedPartitionPlayData GetPlayData()
        {
            return playData;
        }

        protected override void XChanged()
        {
            // On any single coordinate change, the previewer takes the whole inner rectangle.
            playData.X = RectWithoutBorder.X;
            activeActParticipant.Rect = RectWithoutBorder;
            base.XChanged();
        }

        protected override void YChanged()
        {
            playData.Y = RectWithoutBorder.Y;
            activeActParticipant.Rect = RectWithoutBorder;
            base.YChanged();
        }

        protected override void WidthChanged()
        {
            playData.Width = RectWithoutBorder.Width;
            activeActParticipant.Rect = RectWithoutBorder;
            base.WidthChanged();
        }

        protected override void HeightChanged()
        {
            playData.Height = RectWithoutBorder.Height;
            activeActParticipant.Rect = RectWithoutBorder;
            base.HeightChanged();
        }

        public override void ChangeColor(ScreenColorType color)
        {
            if (BITools.ColorIsHigh(CurrentColor, color))
            {
                // Only the hand and dot colours are reset to red.
                HourWheelColor = MinuteWheelColor = SecondWheelColor = Color.Red;
                Hour369PointColor = HourPointColor = MinutePointColor = Color.Red;
            }
        }

        /// <summary>
        /// Everything is drawn live from the settings, so there are no frames to build.
        /// </summary>
        public override void Parse()
        {
            // nothing to do.
        }

        public override void ClientChange()
        {
            // Without frames, a client change only recomputes the rectangle and redraws.
            UpdateRect();
            Redraw();
        }

        /// <summary>
        /// Valid when the shown date and week start inside the area without border.
        /// </summary>
        public override bool SizeValid()
        {
            // The dial is rendered without dots only so that the helper sets the date and week
            // positions; the image itself is discarded.
            using (Bitmap bmp = GetDialBmp(false))
            {
                bool success = true;
                if (ShowDate)
                {
                    // Rectangle.Contains excludes the right and bottom edges. With an inner
                    // rectangle at X = 0 and Width = 64, a YearPt with X = 64 fails.
                    success = RectWithoutBorder.Contains(WatchPlayDataHelper.YearPt) && RectWithoutBorder.Contains(WatchPlayDataHelper.MonthPt) && RectWithoutBorder.Contains(WatchPlayDataHelper.DayPt);
                }
                // The week is checked only if the date passed, or if no date is shown. With
                // ShowDate false and ShowWeek true, only WeekPt is tested.
                if (ShowWeek && success)
                {
                    success = RectWithoutBorder.Contains(WatchPlayDataHelper.WeekPt);
                }
                return success;
            }
        }

        public override void ChangeName(Func<string, string> getNameFunc)
        {
            if (null != node)
            {
                node.Text = GenerateName(getNameFunc("Watch"), Number);
            }
        }

        public void AfterDeserialize(TreeNode treeNode, DragInfo dragLimitInfo, UpdatePartitionPosAndSizeToTextBoxDelegate[] posAndSizeProcs, UpdateNavigationCtrlDelegate updateNavigation, KeyEventHandler deleteKeyProc)
        {
            // Recreated and rewired exactly as in the constructor.
            activeActParticipant = new TimingFreshPreviewer();
            activeActParticipant.PaintProc = PreviewPaint;
            activeActParticipant.PvType = PreviewType.DateTime;

            node = treeNode;
            Selected = false;

            displayCtrl = new DraggablePictureBox(dragLimitInfo, IsSelected, PicturePaint, DisplayCtrlClicked);
            displayCtrl.SizeChangeByDrag += DisplayCtrlDragSizeChange;
            // Index 5 of the handler array belongs to the watch zone (property page 7 - 2).
            posAndSizeToTextBox = posAndSizeProcs[5];
            displayCtrl.UpdatePosAndSize += UpdatePosAndSizeToTextBox;
            borderObj.AfterDeserialize();
            borderObj.SetRect(BorderRect);
            borderObj.PartitionCtrl = displayCtrl;
            // Cell coordinates are scaled to pixels by the zoom's cell width. For example, with Y
            // = 3 and a cell width of 4, Top becomes 12.
            displayCtrl.Left = X * Tools.ZoomNumToCellWidth(ZoomNum);
            displayCtrl.Top = Y * Tools.ZoomNumToCellWidth(ZoomNum);
            displayCtrl.Width = Width * Tools.ZoomNumToCellWidth(ZoomNum);
            displayCtrl.Height = Height * Tools.ZoomNumToCellWidth(ZoomNum);
            // Unlike the subtitle zone, this redraws at once instead of queueing a background
            // parse.
            ClientChange();
            OnDelKey = deleteKeyProc;
        }

        public void PackFile(System.IO.Stream destStream)
        {
        }

        public void UnPackFile(System.IO.Stream sourceStream)
        {
        }

        public object Clone()
        {
            // A null drag limit is passed. The constructor's defaults are then overwritten by the
            // copies below.
            Zone_Watch rst = new Zone_Watch(null, this.posAndSizeToTextBox);
            rst.borderObj.UIPm = this.borderObj.UIPm;
            rst.node = new TreeNode();
            rst.node.Tag = rst;
            rst.node.ImageIndex = this.TreeImgIndex;
            rst.node.SelectedImageIndex = this.TreeImgIndex;
            rst.displayCtrl.Width = this.displayCtrl.Width;
            rst.displayCtrl.Height = this.displayCtrl.Height;

            rst.posAndSize = this.posAndSize;
            rst.X = this.X;
            rst.Y = this.Y;
            rst.Width = this.Width;
            rst.Height = this.Height;

            rst.Ft = this.Ft;
            rst.JetLag = this.JetLag;
            rst.Text = this.Text;
            rst.Week = this.Week;
            rst.ShowDate = this.ShowDate;
            rst.ShowWeek = this.ShowWeek;
            // The formats have no zone properties, so they are copied directly on the play data,
            // after ShowDate and ShowWeek as in the constructor.
            rst.playData.DateFormat2 = this.playData.DateFormat2;
            rst.playData.WeekFormat2 = this.playData.WeekFormat2;
            rst.HourWheelColor = this.HourWheelColor;
            rst.MinuteWheelColor = this.MinuteWheelColor;
            rst.SecondWheelColor = this.SecondWheelColor;
            rst.HourWheelWidth = this.HourWheelWidth;
            rst.MinuteWheelWidth = this.MinuteWheelWidth;
            rst.SecondWheelWidth = this.SecondWheelWidth;
            rst.Hour369PointColor = this.Hour369PointColor;
            rst.Hour369PointSize = this.Hour369PointSize;
            rst.Hour369PointType = this.Hour369PointType;
            rst.HourPointColor = this.HourPointColor;
            rst.HourPointSize = this.HourPointSize;
            rst.HourPointType = this.HourPointType;
            rst.MinutePointColor = this.MinutePointColor;
            rst.MinutePointSize = this.MinutePointSize;
            rst.MinutePointType = this.MinutePointType;

            rst.BorderEnableFlag = this.BorderEnableFlag;
            rst.BorderEffect = this.BorderEffect;
            rst.BorderSpeed = this.BorderSpeed;
            rst.BorderIndex = this.BorderIndex;
            rst.BorderColor = this.BorderColor;
            // The border bitmap is cloned so the two zones do not share one image.
            Bitmap bmp = this.BorderBmp;
            if (bmp != null)
            {
                bmp = bmp.Clone() as Bitmap;
            }
            rst.BorderBmp = bmp;
            // No parse is needed, because the clock draws from its settings on every paint.
            return rst;
        }
    }
}
