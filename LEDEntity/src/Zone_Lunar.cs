/*
 * Lets the user place a lunar-date zone on the LED canvas that shows up to three texts: the
 * stem-branch year, the lunar month and day, and the current solar term. Settings live in one
 * LunarPlayData object that the properties forward to. Before each render and each hand-out of the
 * play data, GetLunarTexts builds the texts for the current date from ChineseLunisolarCalendar and
 * the fixed solarTermDates table and stores them in the play data. For rendering, the texts also
 * go to LunarPlayDataHelper; the result is either merged with the border for the canvas or drawn
 * into the timed previewer. AfterDeserialize rebuilds the UI objects that are not serialized.
 */
using System;
using System.Configuration;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;
using LEDCommon;
using LEDPlayData;
using LEDPreview;
using LEDTools;
using LEDTypes;

namespace LEDEntity
{
    /// <summary>
    /// 农历区：干支纪年(天干)、农历月日(农历)和节气。
    /// The card works the lunar date out itself from its word library; the texts made here for
    /// today only lay the zone out and show it on the canvas.
    /// </summary>
    [Serializable]
    public class Zone_Lunar : Partition, IGetPropertyPageIndex, IPackFile, IPartitionAfterDeserialize, ICloneable
    {
        /// <summary>
        /// Rebuilt in the constructor and in AfterDeserialize because it is not serialized.
        /// </summary>
        [NonSerialized]
        DraggablePictureBox displayCtrl;
        /// <summary>
        /// Timed previewer that paints through PreviewPaint; the four Changed overrides keep its
        /// Rect equal to RectWithoutBorder.
        /// </summary>
        [NonSerialized]
        TimingFreshPreviewer activeActParticipant = new TimingFreshPreviewer();

        /// <summary>
        /// Holds every setting plus the last texts made; GetPlayData returns this same object.
        /// </summary>
        LunarPlayData playData = new LunarPlayData();

        /// <summary>
        /// Gregorian month and day on which each of the 24 solar terms (in ChineseWordHelper order,
        /// from XiaoHan) usually falls; a term can move by a day from year to year.
        /// </summary>
        static readonly int[,] solarTermDates = new int[,]
        {
            { 1, 6 }, { 1, 20 }, { 2, 4 }, { 2, 19 }, { 3, 6 }, { 3, 21 }, { 4, 5 }, { 4, 20 },
            { 5, 6 }, { 5, 21 }, { 6, 6 }, { 6, 21 }, { 7, 7 }, { 7, 23 }, { 8, 8 }, { 8, 23 },
            { 9, 8 }, { 9, 23 }, { 10, 8 }, { 10, 23 }, { 11, 7 }, { 11, 22 }, { 12, 7 }, { 12, 22 },
        };

        public override Layer ShowLayer { get { return Layer.Middle; } }
        public override bool HaveBackground { get { return true; } }
        public override int TreeImgIndex { get { return 8; } }
        public override PictureBox DisplayCtrl { get { return displayCtrl; } }
        public override Size DefaultSize { get { return new Size(128, 16); } }

        public KeyEventHandler OnDelKey
        {
            set { displayCtrl.OnDelKey = value; }
        }

        public Zone_Lunar(DragInfo dragLimitInfo, UpdatePartitionPosAndSizeToTextBoxDelegate posAndSizeProc)
        {
            activeActParticipant.PaintProc = PreviewPaint;
            activeActParticipant.PvType = PreviewType.DateTime;

            displayCtrl = new DraggablePictureBox(dragLimitInfo, IsSelected, PicturePaint, DisplayCtrlClicked);
            displayCtrl.SizeChangeByDrag += DisplayCtrlDragSizeChange;
            posAndSizeToTextBox = posAndSizeProc;
            displayCtrl.UpdatePosAndSize += UpdatePosAndSizeToTextBox;
            borderObj = new PartitionBorder(displayCtrl);

            // By default the year and the lunar date are shown and the solar term is hidden, all
            // three in red on one centered line.
            ShowTg = true;
            ShowNl = true;
            ShowJq = false;
            TgColor = NlColor = JqColor = Color.Red;
            LineMode = LineMode.Single;
            Align = AlignMode.Center;
            // The size comes from DftFontSize and must be a whole number; int.Parse throws if the
            // key is missing or not an integer.
            Ft = new Font(Tools.GetDefaultFontname(), (float)int.Parse(ConfigurationManager.AppSettings["DftFontSize"]));
        }

        #region 农历属性
        public LineMode LineMode
        {
            get { return playData.LineMode; }
            set { playData.LineMode = value; }
        }

        public AlignMode Align
        {
            get { return playData.Align; }
            set { playData.Align = value; }
        }

        public Font Ft
        {
            get { return playData.LibFont; }
            set { playData.LibFont = value; }
        }

        public bool ShowTg
        {
            get { return playData.ShowTg; }
            set { playData.ShowTg = value; }
        }

        public bool ShowNl
        {
            get { return playData.ShowNl; }
            set { playData.ShowNl = value; }
        }

        public bool ShowJq
        {
            get { return playData.ShowJq; }
            set { playData.ShowJq = value; }
        }

        public Color TgColor
        {
            get { return playData.TgColor; }
            set { playData.TgColor = value; }
        }

        public Color NlColor
        {
            get { return playData.NlColor; }
            set { playData.NlColor = value; }
        }

        public Color JqColor
        {
            get { return playData.JqColor; }
            set { playData.JqColor = value; }
        }
        #endregion

        /// <summary>
        /// Makes the three texts for a day from the words in ChineseWordHelper: the stem-branch
        /// year, the lunar month and day (a leap month gets the Leap word first), and the most
        /// recent solar term.
        /// </summary>
        public static void GetLunarTexts(DateTime date, out string tg, out string nl, out string jq)
        {
            // A new calendar is made on each call. Its Get methods throw
            // ArgumentOutOfRangeException for dates outside the range the calendar supports.
            ChineseLunisolarCalendar cal = new ChineseLunisolarCalendar();
            int year = cal.GetYear(date);
            int month = cal.GetMonth(date);
            int day = cal.GetDayOfMonth(date);
            // The sexagenary year runs from 1 to 60. Its stem (1 to 10) and branch (1 to 12) are
            // shifted to zero-based indexes into Gan and Zhi.
            int sexagenary = cal.GetSexagenaryYear(date);
            tg = ChineseWordHelper.Gan[cal.GetCelestialStem(sexagenary) - 1]
                + ChineseWordHelper.Zhi[cal.GetTerrestrialBranch(sexagenary) - 1]
                + ChineseWordHelper.Year;

            // In a year with a leap month the calendar numbers the months 1 to 13; the leap month
            // repeats the name of the month before it.
            int leapMonth = cal.GetLeapMonth(year);
            bool leap = leapMonth > 0 && month == leapMonth;
            // Every month from the leap month on is moved down by one so it reuses an ordinary
            // month's name. Example: if GetLeapMonth returns 5, month 5 gives leap = true and
            // becomes 4, so the text is Leap plus chinaMonthName[3]; month 7 becomes 6.
            if (leapMonth > 0 && month >= leapMonth)
            {
                month--;
            }
            string dayText;
            // Days 10, 20 and 30 have words of their own; any other day joins a tens word and a
            // units word. Example: day 15 gives dayStr2[1] + dayStr1[5], and day 3 gives
            // dayStr2[0] + dayStr1[3].
            switch (day)
            {
                case 10:
                    dayText = ChineseWordHelper.Ten;
                    break;
                case 20:
                    dayText = ChineseWordHelper.Twenty;
                    break;
                case 30:
                    dayText = ChineseWordHelper.Thirty;
                    break;
                default:
                    dayText = ChineseWordHelper.dayStr2[day / 10] + ChineseWordHelper.dayStr1[day % 10];
                    break;
            }
            // After the shift, month is 1 to 12, so month - 1 indexes chinaMonthName from zero.
            nl = (leap ? ChineseWordHelper.Leap : string.Empty) + ChineseWordHelper.chinaMonthName[month - 1] + dayText;

            // Before XiaoHan in January the latest term is last year's DongZhi.
            int term = solarTermDates.GetLength(0) - 1;
            // The table is in date order, so the last row not later than today wins. Example: on
            // March 10, rows up to index 4 (March 6) pass and index 5 (March 21) fails, so term =
            // 4.
            for (int i = 0; i < solarTermDates.GetLength(0); i++)
            {
                // Only the month and day are compared; the year is ignored.
                if (date.Month > solarTermDates[i, 0] || (date.Month == solarTermDates[i, 0] && date.Day >= solarTermDates[i, 1]))
                {
                    term = i;
                }
            }
            jq = ChineseWordHelper.solarTermName[term];
        }

        /// <summary>
        /// Puts today's texts into the play data and renders them; the helper also leaves the
        /// text positions in its static points.
        /// </summary>
        Bitmap GetLunarBmp()
        {
            string tg, nl, jq;
            // Each call reads the clock, so the next paint after midnight shows the new day.
            GetLunarTexts(DateTime.Now, out tg, out nl, out jq);
            playData.Tg = tg;
            playData.Nl = nl;
            playData.Jq = jq;
            return LunarPlayDataHelper.GetLunarBmp(RectWithoutBorder, LineMode, Align, tg, nl, jq, Ft, ShowTg, ShowNl, ShowJq, TgColor, NlColor, JqColor);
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
            return 8;
        }

        protected override void GenerateShowBmp()
        {
            // The helper's bitmap is disposed after merging; bmpShow keeps only the merged Width
            // by Height image with the border drawn in.
            using (Bitmap bmp = GetLunarBmp())
            {
                MergeBmp mb = new MergeBmp(Width, Height, borderObj.Bmp, bmp);
                bmpShow = mb.Merge();
            }
        }

        private void PreviewPaint(Graphics g)
        {
            using (Bitmap bmp = GetLunarBmp())
            {
                g.DrawImage(bmp, 0, 0);
            }
        }

        private void DisplayCtrlDragSizeChange()
        {
            // A drag resize only queues this zone; no drawing is done in this handler.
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
            string tg, nl, jq;
            // The texts are made again from the current time, so the data handed out matches the
            // moment of this call and not the last render.
            GetLunarTexts(DateTime.Now, out tg, out nl, out jq);
            playData.Tg = tg;
            playData.Nl = nl;
            playData.Jq = jq;
            return playData;
        }

        protected override void XChanged()
        {
            // Each change pushes the new borderless value into the play data and the previewer
            // before the base handler runs, so both already hold it when the base handler reacts.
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
            // All three colors are forced to red when BITools.ColorIsHigh returns true for the
            // current and the requested color type.
            if (BITools.ColorIsHigh(CurrentColor, color))
            {
                TgColor = NlColor = JqColor = Color.Red;
            }
        }

        public override void Parse()
        {
            // nothing to do.
        }

        public override void ClientChange()
        {
            // The rectangle is updated before Redraw so the texts are laid out for the new size.
            UpdateRect();
            Redraw();
        }

        /// <summary>
        /// Valid when every shown text starts inside the area without border.
        /// </summary>
        public override bool SizeValid()
        {
            // Renders only to refresh LunarPlayDataHelper's TgPoint, NlPoint and JqPoint. Each
            // shown text is checked in turn, and the first one outside the area ends the checks.
            // Hidden texts are skipped, so with all three hidden the zone is always valid.
            using (Bitmap bmp = GetLunarBmp())
            {
                bool success = true;
                if (ShowTg) success = RectWithoutBorder.Contains(LunarPlayDataHelper.TgPoint);
                if (ShowNl && success) success = RectWithoutBorder.Contains(LunarPlayDataHelper.NlPoint);
                if (ShowJq && success) success = RectWithoutBorder.Contains(LunarPlayDataHelper.JqPoint);
                return success;
            }
        }

        public override void ChangeName(Func<string, string> getNameFunc)
        {
            // A zone that has no tree node yet is left unnamed.
            if (null != node)
            {
                node.Text = GenerateName(getNameFunc("Lunar"), Number);
            }
        }

        public void AfterDeserialize(TreeNode treeNode, DragInfo dragLimitInfo, UpdatePartitionPosAndSizeToTextBoxDelegate[] posAndSizeProcs, UpdateNavigationCtrlDelegate updateNavigation, KeyEventHandler deleteKeyProc)
        {
            // NonSerialized fields come back unset after deserialization, so the previewer and
            // control are made again with the constructor's wiring.
            activeActParticipant = new TimingFreshPreviewer();
            activeActParticipant.PaintProc = PreviewPaint;
            activeActParticipant.PvType = PreviewType.DateTime;

            node = treeNode;
            // Loaded zones always start deselected.
            Selected = false;

            displayCtrl = new DraggablePictureBox(dragLimitInfo, IsSelected, PicturePaint, DisplayCtrlClicked);
            displayCtrl.SizeChangeByDrag += DisplayCtrlDragSizeChange;
            // Index 6 of the handler array belongs to the lunar zone (property page 8 - 2).
            posAndSizeToTextBox = posAndSizeProcs[6];
            displayCtrl.UpdatePosAndSize += UpdatePosAndSizeToTextBox;
            // The border object itself is serialized, but its rectangle and its link to the new
            // control have to be restored.
            borderObj.AfterDeserialize();
            borderObj.SetRect(BorderRect);
            borderObj.PartitionCtrl = displayCtrl;
            // Cell coordinates are scaled to screen pixels by the cell width for the zoom.
            // Example: Y = 3 with a cell width of 4 gives Top = 12.
            displayCtrl.Left = X * Tools.ZoomNumToCellWidth(ZoomNum);
            displayCtrl.Top = Y * Tools.ZoomNumToCellWidth(ZoomNum);
            displayCtrl.Width = Width * Tools.ZoomNumToCellWidth(ZoomNum);
            displayCtrl.Height = Height * Tools.ZoomNumToCellWidth(ZoomNum);
            // Runs after the control is sized so the redraw matches the restored layout. The
            // delete handler is attached last, once displayCtrl exists.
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
            // Built without drag limits; the constructor's defaults are overwritten by the copies
            // below.
            Zone_Lunar rst = new Zone_Lunar(null, this.posAndSizeToTextBox);
            rst.borderObj.UIPm = this.borderObj.UIPm;
            // The copy gets its own tree node that points back to it, but the node is not placed
            // in any tree here.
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

            rst.LineMode = this.LineMode;
            rst.Align = this.Align;
            rst.Ft = this.Ft;
            rst.ShowTg = this.ShowTg;
            rst.ShowNl = this.ShowNl;
            rst.ShowJq = this.ShowJq;
            rst.TgColor = this.TgColor;
            rst.NlColor = this.NlColor;
            rst.JqColor = this.JqColor;

            rst.BorderEnableFlag = this.BorderEnableFlag;
            rst.BorderEffect = this.BorderEffect;
            rst.BorderSpeed = this.BorderSpeed;
            rst.BorderIndex = this.BorderIndex;
            rst.BorderColor = this.BorderColor;
            Bitmap bmp = this.BorderBmp;
            if (bmp != null)
            {
                // The border bitmap is cloned so each zone holds its own image; a null bitmap
                // stays null.
                bmp = bmp.Clone() as Bitmap;
            }
            rst.BorderBmp = bmp;
            return rst;
        }
    }
}
