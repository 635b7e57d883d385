/*
 * Holds a count zone that shows the time left until a goal, or the time elapsed since it, as days,
 * hours, minutes and seconds with a text and a colour per field. Every setting is a pass-through
 * property onto CountPlayData, so the play data always holds the current settings and Parse has
 * nothing to build. GetCountBmp renders the count through CountPlayDataHelper in three places: for
 * the editor bitmap, for the TimingFreshPreviewer's PreviewPaint, and for SizeValid. SizeValid
 * then reads the field positions that the helper left behind. AfterDeserialize rebuilds the
 * non-serialized control and previewer and redraws.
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
    /// 计数区：到目标时间的倒计时，或从目标时间起的正计时，按天、时、分、秒显示
    /// </summary>
    [Serializable]
    public class Zone_Count : Partition, IGetPropertyPageIndex, IPackFile, IPartitionAfterDeserialize, ICloneable
    {
        /// <summary>
        /// Editor control; it is not serialized, so AfterDeserialize creates it again.
        /// </summary>
        [NonSerialized]
        DraggablePictureBox displayCtrl;
        /// <summary>
        /// Previewer that paints by calling PreviewPaint; not serialized.
        /// </summary>
        [NonSerialized]
        TimingFreshPreviewer activeActParticipant = new TimingFreshPreviewer();

        /// <summary>
        /// The settings live in the play data, so it exists before the constructor sets them.
        /// </summary>
        CountPlayData playData = new CountPlayData();

        public override Layer ShowLayer { get { return Layer.Middle; } }
        public override bool HaveBackground { get { return true; } }
        public override int TreeImgIndex { get { return 9; } }
        public override PictureBox DisplayCtrl { get { return displayCtrl; } }
        public override Size DefaultSize { get { return new Size(64, 16); } }

        public KeyEventHandler OnDelKey
        {
            set { displayCtrl.OnDelKey = value; }
        }

        public Zone_Count(DragInfo dragLimitInfo, UpdatePartitionPosAndSizeToTextBoxDelegate posAndSizeProc)
        {
            // The previewer draws through PreviewPaint, which renders the count anew each time.
            activeActParticipant.PaintProc = PreviewPaint;
            activeActParticipant.PvType = PreviewType.DateTime;

            displayCtrl = new DraggablePictureBox(dragLimitInfo, IsSelected, PicturePaint, DisplayCtrlClicked);
            // A resize by dragging queues the zone on PartitionBackgroundWorker.
            displayCtrl.SizeChangeByDrag += DisplayCtrlDragSizeChange;
            posAndSizeToTextBox = posAndSizeProc;
            displayCtrl.UpdatePosAndSize += UpdatePosAndSizeToTextBox;
            borderObj = new PartitionBorder(displayCtrl);

            // The digit indexes are the defaults Page_Count selects: 4 for days, 2 for the rest.
            DayBit = 4;
            HourBit = 2;
            MinuteBit = 2;
            SecondBit = 2;
            DayFormat = Tools.GetMsgFunc("Day");
            HourFormat = Tools.GetMsgFunc("Hour");
            MinuteFormat = Tools.GetMsgFunc("Minute");
            SecondFormat = Tools.GetMsgFunc("Second");
            ShowDay = ShowHour = ShowMinute = ShowSecond = true;
            Text = string.Empty;
            TextColor = DayColor = HourColor = MinuteColor = SecondColor = Color.Red;
            LineMode = LineMode.Single;
            CountAlignMode = AlignMode.Center;
            // The size comes from the DftFontSize app setting; int.Parse throws if it is missing
            // or not a whole number, and the constructor fails with it.
            Ft = new Font(Tools.GetDefaultFontname(), (float)int.Parse(ConfigurationManager.AppSettings["DftFontSize"]));
            // A new zone counts down to tomorrow's midnight.
            GoalDateTime = DateTime.Today.AddDays(1);
        }

        #region 计数属性
        public AlignMode CountAlignMode
        {
            get { return playData.CountAlignMode; }
            set { playData.CountAlignMode = value; }
        }

        public LineMode LineMode
        {
            get { return playData.LineMode; }
            set { playData.LineMode = value; }
        }

        public Font Ft
        {
            get { return playData.LibFont; }
            set { playData.LibFont = value; }
        }

        /// <summary>
        /// 目标时间。A goal still ahead counts down to it; a goal already passed counts up from it.
        /// </summary>
        public DateTime GoalDateTime
        {
            get { return playData.Dt; }
            set
            {
                // Example: set at noon to tomorrow's midnight, the goal is later than now, so Flag
                // becomes Negative and the zone counts down.
                playData.Dt = value;
                // The direction is decided once, against the clock at the moment of assignment;
                // assigning the same goal again later, as Clone does, can flip it.
                playData.Flag = value > DateTime.Now ? TimingFlag.Negative : TimingFlag.Positive;
            }
        }

        public string Text
        {
            get { return playData.Text; }
            set { playData.Text = value; }
        }

        public Color TextColor
        {
            get { return playData.TextColor; }
            set { playData.TextColor = value; }
        }

        public int DayBit
        {
            get { return playData.DayBit; }
            set { playData.DayBit = value; }
        }

        public int HourBit
        {
            get { return playData.HourBit; }
            set { playData.HourBit = value; }
        }

        public int MinuteBit
        {
            get { return playData.MinuteBit; }
            set { playData.MinuteBit = value; }
        }

        public int SecondBit
        {
            get { return playData.SecondBit; }
            set { playData.SecondBit = value; }
        }

        public Color DayColor
        {
            get { return playData.DayColor; }
            set { playData.DayColor = value; }
        }

        public Color HourColor
        {
            get { return playData.HourColor; }
            set { playData.HourColor = value; }
        }

        public Color MinuteColor
        {
            get { return playData.MinuteColor; }
            set { playData.MinuteColor = value; }
        }

        public Color SecondColor
        {
            get { return playData.SecondColor; }
            set { playData.SecondColor = value; }
        }

        public string DayFormat
        {
            get { return playData.DayFormat; }
            set { playData.DayFormat = value; }
        }

        public string HourFormat
        {
            get { return playData.HourFormat; }
            set { playData.HourFormat = value; }
        }

        public string MinuteFormat
        {
            get { return playData.MinuteFormat; }
            set { playData.MinuteFormat = value; }
        }

        public string SecondFormat
        {
            get { return playData.SecondFormat; }
            set { playData.SecondFormat = value; }
        }

        public bool ShowDay
        {
            get { return playData.ShowDay; }
            set { playData.ShowDay = value; }
        }

        public bool ShowHour
        {
            get { return playData.ShowHour; }
            set { playData.ShowHour = value; }
        }

        public bool ShowMinute
        {
            get { return playData.ShowMinute; }
            set { playData.ShowMinute = value; }
        }

        public bool ShowSecond
        {
            get { return playData.ShowSecond; }
            set { playData.ShowSecond = value; }
        }
        #endregion

        /// <summary>
        /// Renders the count for the given area; the helper also leaves the field positions in its
        /// static points.
        /// </summary>
        Bitmap GetCountBmp(bool paintNumbers)
        {
            // Reads everything through the properties, so the result matches the current play
            // data; SizeValid passes false, while the editor bitmap and the preview pass true.
            return CountPlayDataHelper.GetCountBmp(RectWithoutBorder, paintNumbers, LineMode, Text,
                DayFormat, HourFormat, MinuteFormat, SecondFormat, DayBit, HourBit, MinuteBit, SecondBit,
                TextColor, Ft, ShowDay, ShowHour, ShowMinute, ShowSecond, playData.Flag, GoalDateTime,
                DayColor, HourColor, MinuteColor, SecondColor, CountAlignMode);
        }

        public override bool CanAddToProgram(LEDProgram program)
        {
            // Any number of count zones may be added to a program.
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
            return 9;
        }

        protected override void GenerateShowBmp()
        {
            // The rendered count is disposed once it has been merged with the border into bmpShow.
            using (Bitmap bmp = GetCountBmp(true))
            {
                MergeBmp mb = new MergeBmp(Width, Height, borderObj.Bmp, bmp);
                bmpShow = mb.Merge();
            }
        }

        private void PreviewPaint(Graphics g)
        {
            using (Bitmap bmp = GetCountBmp(true))
            {
                // Drawn at the origin of the previewer's Graphics; the bitmap is disposed after
                // each paint.
                g.DrawImage(bmp, 0, 0);
            }
        }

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
            // Play data takes the area without border; the previewer gets the whole rectangle on
            // every change of position or size.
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

        /// <summary>
        /// When the screen can no longer show the current colours, every field falls back to red.
        /// </summary>
        public override void ChangeColor(ScreenColorType color)
        {
            if (BITools.ColorIsHigh(CurrentColor, color))
            {
                // All five colours are reset together, the text colour included.
                TextColor = DayColor = HourColor = MinuteColor = SecondColor = Color.Red;
            }
        }

        /// <summary>
        /// The properties write straight into playData and bitmaps are rendered on demand, so there
        /// is no frame list to build.
        /// </summary>
        public override void Parse()
        {
            // nothing to do.
        }

        public override void ClientChange()
        {
            // Only the rectangle and the editor bitmap are renewed; no Parse is needed.
            UpdateRect();
            Redraw();
        }

        /// <summary>
        /// Valid when every shown field starts inside the area without border.
        /// </summary>
        public override bool SizeValid()
        {
            // Rendering fills CountPlayDataHelper's static field points, which must be read before
            // the next render replaces them.
            using (Bitmap bmp = GetCountBmp(false))
            {
                bool success = true;
                // Each shown field's point is checked only while all earlier ones passed, and with
                // no field shown the zone is always valid. Example: a rectangle at X 0 with Width
                // 64 fails for a point at X 64, since Contains excludes the right edge.
                if (ShowDay) success = RectWithoutBorder.Contains(CountPlayDataHelper.DayPt);
                if (ShowHour && success) success = RectWithoutBorder.Contains(CountPlayDataHelper.HourPt);
                if (ShowMinute && success) success = RectWithoutBorder.Contains(CountPlayDataHelper.MinutePt);
                if (ShowSecond && success) success = RectWithoutBorder.Contains(CountPlayDataHelper.SecondPt);
                return success;
            }
        }

        public override void ChangeName(Func<string, string> getNameFunc)
        {
            if (null != node)
            {
                node.Text = GenerateName(getNameFunc("Count"), Number);
            }
        }

        public void AfterDeserialize(TreeNode treeNode, DragInfo dragLimitInfo, UpdatePartitionPosAndSizeToTextBoxDelegate[] posAndSizeProcs, UpdateNavigationCtrlDelegate updateNavigation, KeyEventHandler deleteKeyProc)
        {
            // The non-serialized previewer is null after loading and is rebuilt with the same
            // paint callback and preview type.
            activeActParticipant = new TimingFreshPreviewer();
            activeActParticipant.PaintProc = PreviewPaint;
            activeActParticipant.PvType = PreviewType.DateTime;

            node = treeNode;
            Selected = false;

            displayCtrl = new DraggablePictureBox(dragLimitInfo, IsSelected, PicturePaint, DisplayCtrlClicked);
            displayCtrl.SizeChangeByDrag += DisplayCtrlDragSizeChange;
            // Index 7 of the handler array belongs to the count zone (property page 9 - 2).
            posAndSizeToTextBox = posAndSizeProcs[7];
            displayCtrl.UpdatePosAndSize += UpdatePosAndSizeToTextBox;
            borderObj.AfterDeserialize();
            borderObj.SetRect(BorderRect);
            borderObj.PartitionCtrl = displayCtrl;
            // Cell coordinates scaled by the cell width for the zoom level give the control's
            // pixel position and size.
            displayCtrl.Left = X * Tools.ZoomNumToCellWidth(ZoomNum);
            displayCtrl.Top = Y * Tools.ZoomNumToCellWidth(ZoomNum);
            displayCtrl.Width = Width * Tools.ZoomNumToCellWidth(ZoomNum);
            displayCtrl.Height = Height * Tools.ZoomNumToCellWidth(ZoomNum);
            // Redrawn directly here, with no queued parse.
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
            // The constructor sets all defaults, which the copies below then overwrite.
            Zone_Count rst = new Zone_Count(null, this.posAndSizeToTextBox);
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

            rst.CountAlignMode = this.CountAlignMode;
            rst.LineMode = this.LineMode;
            rst.Ft = this.Ft;
            // Assigning the goal again recomputes Flag against the current time, so a clone made
            // after the goal has passed counts up.
            rst.GoalDateTime = this.GoalDateTime;
            rst.Text = this.Text;
            rst.TextColor = this.TextColor;
            rst.DayBit = this.DayBit;
            rst.HourBit = this.HourBit;
            rst.MinuteBit = this.MinuteBit;
            rst.SecondBit = this.SecondBit;
            rst.DayColor = this.DayColor;
            rst.HourColor = this.HourColor;
            rst.MinuteColor = this.MinuteColor;
            rst.SecondColor = this.SecondColor;
            rst.DayFormat = this.DayFormat;
            rst.HourFormat = this.HourFormat;
            rst.MinuteFormat = this.MinuteFormat;
            rst.SecondFormat = this.SecondFormat;
            rst.ShowDay = this.ShowDay;
            rst.ShowHour = this.ShowHour;
            rst.ShowMinute = this.ShowMinute;
            rst.ShowSecond = this.ShowSecond;

            rst.BorderEnableFlag = this.BorderEnableFlag;
            rst.BorderEffect = this.BorderEffect;
            rst.BorderSpeed = this.BorderSpeed;
            rst.BorderIndex = this.BorderIndex;
            rst.BorderColor = this.BorderColor;
            // The border bitmap is cloned so the two zones don't share it.
            Bitmap bmp = this.BorderBmp;
            if (bmp != null)
            {
                bmp = bmp.Clone() as Bitmap;
            }
            rst.BorderBmp = bmp;
            // Returned without a Redraw; node.Text is left unset.
            return rst;
        }
    }
}
