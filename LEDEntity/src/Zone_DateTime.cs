/*
 * Shows a live date, time and weekday zone in an LED program editor, keeping its settings in a
 * serializable play-data object. Most public properties read and write playData directly.
 * GenerateShowBmp, PreviewPaint and SizeValid all render those settings through
 * DateTimePlayDataHelper.GetDateTimeBmp. A second path draws by hand from the separate uiParam
 * struct. In that path, PaintHelper dispatches by line mode to SingleLinePaint, DoubleLinePaint or
 * TrebleLinePaint, which place items through ShowItem and write each field's screen position into
 * param, and UIParamToParam fills param's remaining fields from uiParam. The non-serialized
 * preview timer and display control are rebuilt by AfterDeserialize, and OnDeserialized restores
 * any null format objects.
 */
using System;
using System.Configuration;
using System.Drawing;
using System.Globalization;
using System.Runtime.Serialization;
using System.Windows.Forms;
using LEDCommon;
using LEDPlayData;
using LEDPreview;
using LEDTools;
using LEDTypes;

namespace LEDEntity
{
    [Serializable]
    public class Zone_DateTime : Partition, IGetPropertyPageIndex, IPackFile, IPartitionAfterDeserialize,ICloneable
    {
        /// <summary>
        /// Item selectors passed to ShowItem. DoubleLinePaint and SingleLinePaint also pass the
        /// literals 1, 2 and 3, which must stay equal to these values.
        /// </summary>
        const int DateFlag = 1;
        const int TimeFlag = 2;
        const int WeekFlag = 3;

        /// <summary>
        /// Device-side parameter block. UIParamToParam writes its enable flags, colors, box and
        /// font. ShowItem and SingleLinePaint write the per-field x/y positions as a side effect of
        /// painting.
        /// </summary>
        S_Time param;
        [NonSerialized]
        DraggablePictureBox displayCtrl;
        /// <summary>
        /// Settings read by the hand-drawn painters and by UIParamToParam. The public properties
        /// write playData instead, so changing a property does not change what the painters here
        /// draw.
        /// </summary>
        public UIParam uiParam;
        public override LEDTypes.Layer ShowLayer { get { return LEDTypes.Layer.Middle; } }
        public override bool HaveBackground { get { return true; } }
        /// <summary>
        /// Write-only: stores the value in param and then calls ChangeLanguage, which has an empty
        /// body here.
        /// </summary>
        public int Num { set { param.num = value; ChangeLanguage(); } }

        public override int TreeImgIndex
        {
            get { return 6; }
        }

        public override PictureBox DisplayCtrl { get { return displayCtrl; } }

        public bool Navigationable
        {
            get { return false; }
        }

        public System.Collections.Generic.List<Bitmap> BmpList
        {
            get { return null; }
        }

        public int BmpFrameIndex
        {
            set {  }
            get { return -1; }
        }

        /// <summary>
        /// Forwards to the display control, so it needs displayCtrl to exist. The constructor and
        /// AfterDeserialize create it before any assignment.
        /// </summary>
        public KeyEventHandler OnDelKey
        {
            set { displayCtrl.OnDelKey = value; }
        }

        public override bool CanAddToProgram(LEDProgram program)
        {
            // The owning program decides whether a date/time zone is accepted; this class adds no
            // rule of its own.
            return program.CanReceiveDatetime(this);
        }

        public override void ChangeLanguage()
        {
        }

        /// <summary>
        /// Marked NonSerialized, and field initializers do not run when a formatter rebuilds the
        /// object. AfterDeserialize therefore creates a fresh previewer and rewires its paint
        /// callback.
        /// </summary>
        [NonSerialized]
        LEDPreview.TimingFreshPreviewer activeActParticipant = new TimingFreshPreviewer();

        [Serializable]
        public struct UIParam
        {
            public LineMode lineMode;
            public DoubleLineStyle dblLineStyle;
            public AlignMode align;
            public JetLag jetLagType;
            public int jetLagValue;

            public Font font;
            public int fontSize;
            public string fontName;

            public string dateFormat;
            public string timeFormat;
            public int dateFormatIndex;
            public int timeFormatIndex;
            public int weekFormatIndex;
            public Color dateColor;
            public Color timeColor;
            public Color weekColor;
            public bool showDate;
            public bool showTime;
            public bool showWeek;

        }
        /// <summary>
        /// Serialized backing store for nearly every public property. GetPlayData hands it to the
        /// base class, and the resize hooks below keep its rectangle current.
        /// </summary>
        LEDPlayData.DateTimePlayData playData = new DateTimePlayData();

        /// <summary>
        /// Wires the previewer to PreviewPaint and builds the draggable control and border around
        /// it. It then sets defaults through the properties, so they land in playData: red colors,
        /// time only, single line, centered. The three format objects are built last.
        /// </summary>
        public Zone_DateTime(DragInfo dragLimitInfo, UpdatePartitionPosAndSizeToTextBoxDelegate posAndSizeProc)
        {
            activeActParticipant.PaintProc = PreviewPaint;
            activeActParticipant.PvType = PreviewType.DateTime;

            displayCtrl = new DraggablePictureBox(dragLimitInfo, IsSelected, PicturePaint, DisplayCtrlClicked);
            displayCtrl.SizeChangeByDrag += DisplayCtrlDragSizeChange;
            posAndSizeToTextBox = posAndSizeProc;
            displayCtrl.UpdatePosAndSize += UpdatePosAndSizeToTextBox;
            borderObj = new PartitionBorder(displayCtrl);

            DateColor = Color.Red;
            TimeColor = Color.Red;
            WeekColor = Color.Red;
            ShowDate = false;
            ShowTime = true;
            ShowWeek = false;
            LineMode = LineMode.Single;
            Align = AlignMode.Middle;
            // Uses int.Parse on the DftFontSize app setting, so a missing or non-integer setting
            // throws here and the zone is never created.
            Ft = new Font(Tools.GetDefaultFontname(), (float)int.Parse(ConfigurationManager.AppSettings["DftFontSize"]));
           
            InitDateFormat();
            InitTimeFormat();
            InitWeekFormat();
        }

        public override System.Drawing.Size DefaultSize
        {
            get
            {
                return new System.Drawing.Size(64, 16);
            }
        }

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

        /// <summary>
        /// Packed time-offset value. BITools.FromJetLag splits it into an offset type and a number
        /// before each render call.
        /// </summary>
        public byte JetLag
        {
            get { return playData.JetLag; }
            set { playData.JetLag = value; }
        }

        public Font Ft
        {
            get { return playData.LibFont; }
            set { playData.LibFont = value; }
        }

        public DateFormat DateFormat2
        {
            get { return playData.DateFormat2; }
            set { playData.DateFormat2 = value; }
        }

        public TimeFormat TimeFormat2
        {
            get { return playData.TimeFormat2; }
            set { playData.TimeFormat2 = value; }
        }

        public WeekFormat WeekFormat2
        {
            get { return playData.WeekFormat2; }
            set { playData.WeekFormat2 = value; }
        }

        public Color DateColor
        {
            get { return playData.YearColor; }
            // One color is fanned out to year, month and day in playData. The getter returns only
            // the year color, on the assumption that the three stay equal.
            set { playData.YearColor = playData.MonthColor = playData.DayColor =  value; }
        }

        public Color TimeColor
        {
            get { return playData.HourColor; }
            // Same fan-out for hour, minute and second; the getter returns the hour color.
            set { playData.HourColor = playData.MinuteColor = playData.SecondColor = value; }
            
        }

        public Color WeekColor
        {
            get { return playData.WeekColor; }
            set { playData.WeekColor = value; }
        }

        public bool ShowDate
        {
            get { return playData.ShowDate; }
            set { playData.ShowDate = value; }
        }

        public bool ShowTime
        {
            get { return playData.ShowTime; }
            set { playData.ShowTime = value; }
        }

        public bool ShowWeek
        {
            get { return playData.ShowWeek; }
            set { playData.ShowWeek = value; }
        }

        public DoubleLineStyle DblLineStyle
        {
            get { return playData.DblLineStyle; }
            set { playData.DblLineStyle = value; }
        }

        /// <summary>
        /// Draws the hand-laid-out version into a bitmap the size of the display area, with
        /// paintNumbers false. Separators and labels are drawn, but date and time digits are
        /// skipped.
        /// </summary>
        public override void DrawToItemBmp(Graphics g)
        {
            Bitmap bmp = new Bitmap(DisplaySize.Width, DisplaySize.Height);
            Graphics gs = Graphics.FromImage(bmp);

            try
            {
                PaintHelper(gs, false);
            }
            finally
            {
                gs.Dispose();
            }

            // Offsets by BorderHeight on both axes so the content sits inside the border that
            // base.DrawToItemBmp draws afterwards.
            g.DrawImage(bmp, X + borderObj.BorderHeight, Y + borderObj.BorderHeight);
            base.DrawToItemBmp(g);
        }

        /// <summary>
        /// Runs once the formatter has filled the fields. Each format that came back null is
        /// rebuilt from the app-setting defaults, so GenerateShowBmp, PreviewPaint and SizeValid
        /// never receive a null format.
        /// </summary>
        [OnDeserialized]
        void OnDeserialized(StreamingContext context)
        {
            if (null == TimeFormat2)
            {
                InitTimeFormat();
            }

            if (null == DateFormat2)
            {
                InitDateFormat();
            }

            if (null == WeekFormat2)
            {
                InitWeekFormat();
            }
        }

        /// <summary>
        /// Builds the date format from the DefaultDateFormat setting. The position pairs 0/4, 5/2
        /// and 8/2 match the Substring offsets and lengths that ShowItem uses for year, month and
        /// day in year-first formats.
        /// </summary>
        private void InitDateFormat()
        {
            DateFormat2 = new DateFormat(ConfigurationManager.AppSettings["DefaultDateFormat"], new FormatStringPos(0, 4), new FormatStringPos(5, 2), new FormatStringPos(8, 2));
        }

        /// <summary>
        /// The pairs 0/2, 3/2 and 6/2 match ShowItem's slices for hours, minutes and seconds.
        /// </summary>
        private void InitTimeFormat()
        {
            TimeFormat2 = new TimeFormat(ConfigurationManager.AppSettings["DefaultTimeFormat"], new FormatStringPos(0, 2), new FormatStringPos(3, 2), new FormatStringPos(6, 2));
        }

        private void InitWeekFormat()
        {
            // Day names in Sunday-first order, the same order as the DayOfWeek enum.
            string[] formatStrs = new string[] { "Sunday", "Monday", "Tuesday", "Wednesday", "Thursday", "Friday", "Saturday" };
            WeekFormat2 = new WeekFormat(ConfigurationManager.AppSettings["DefaultWeekFormat"], null, formatStrs, new FormatStringPos(0, -1));
        }

        public override void UpdateUIParamToControls()
        {
        }

        public int GetPropertyPageIndex()
        {
            return 6;
        }

        /// <summary>
        /// Copies the uiParam settings into the device parameter block. It uses the zone's position
        /// and size without the border.
        /// </summary>
        public void UIParamToParam()
        {
            param.flag = 5;
            // Example: X = 10 with BorderHeight 1 gives param.x = 11, and Width 64 gives
            // param.width 64 - 2 = 62.
            param.x = X + borderObj.BorderHeight;
            param.y = Y + borderObj.BorderHeight;
            param.width = Width - borderObj.BorderHeight * 2;
            param.height = Height - borderObj.BorderHeight * 2;
            param.jetLag = Tools.GetJetLag(uiParam.jetLagType, uiParam.jetLagValue);

            // In these enable fields, 0 marks a shown field and 1 a hidden one. A year-first
            // format enables all three date fields, and a month-first format hides only the year.
            if (uiParam.showDate)
            {
                // If showDate is set but the date format matches none of these six keys, the three
                // date enable fields keep whatever values they held before.
                if (uiParam.dateFormat == Tools.GetMsgFunc("yyyy?MM?dd?") || uiParam.dateFormat == Tools.GetMsgFunc("yyyy/MM/dd") || uiParam.dateFormat == Tools.GetMsgFunc("yyyy-MM-dd"))
                {
                    param.yearEnable = 0;
                    param.monthEnable = 0;
                    param.dayEnable = 0;
                }
                else if (uiParam.dateFormat == Tools.GetMsgFunc("MM?dd?") || uiParam.dateFormat == Tools.GetMsgFunc("MM/dd") || uiParam.dateFormat == Tools.GetMsgFunc("MM-dd"))
                {
                    param.yearEnable = 1;
                    param.monthEnable = 0;
                    param.dayEnable = 0;
                }
            }
            else
            {
                // Date not shown: all three date fields are hidden.
                param.yearEnable = 1;
                param.monthEnable = 1;
                param.dayEnable = 1;
            }

            // Colors are converted even when their fields are hidden, so param always carries a
            // color code.
            param.yearColor = Tools.GetColorCode(uiParam.dateColor);
            param.monthColor = param.yearColor;
            param.dayColor = param.yearColor;

            if (uiParam.showTime)
            {
                // Both seconds-bearing formats enable hour, minute and second.
                if (uiParam.timeFormat == Tools.GetMsgFunc("HH?mm?ss?") || uiParam.timeFormat == Tools.GetMsgFunc("HH:mm:ss"))
                {
                    param.hourEnable = 0;
                    param.minuteEnable = 0;
                    param.secondEnable = 0;
                }
                else
                {
                    // Any other time format shows hours and minutes and hides seconds.
                    param.hourEnable = 0;
                    param.minuteEnable = 0;
                    param.secondEnable = 1;
                }
            }
            else
            {
                param.hourEnable = 1;
                param.minuteEnable = 1;
                param.secondEnable = 1;
            }

            param.hourColor = Tools.GetColorCode(uiParam.timeColor);
            param.minuteColor = param.hourColor;
            param.secondColor = param.hourColor;

            // The weekday uses the same 0-shown, 1-hidden convention.
            if (uiParam.showWeek)
                param.weekEnable = 0;
            else
                param.weekEnable = 1;

            param.weekColor = Tools.GetColorCode(uiParam.weekColor);
            param.LibraryFont = uiParam.font;            
        }

        public void UpdateNavigationCtrl()
        {
        }

        public void ShowPrevFrame()
        {
        }

        public void ShowNextFrame()
        {
        }

        public void ShowFirstFrame()
        {
        }

        public void ShowLastFrame()
        {
        }

        private void DisplayCtrlDragSizeChange()
        {
            // After the user resizes the control by dragging, the zone is handed to
            // PartitionBackgroundWorker.AddParseListItem. Parse itself has nothing to do here.
            PartitionBackgroundWorker.AddParseListItem(this);
        }

        public void Start()
        {
            activeActParticipant.Start();
        }

        public void PreparePreviewData()
        {
        }

        /// <summary>
        /// Renders from playData inside the borderless rectangle, then merges the result with the
        /// border bitmap into bmpShow. The rendered bitmap is disposed when the using block ends,
        /// after the merge.
        /// </summary>
        protected override void GenerateShowBmp()
        {
            JetLag jetLagType;
            int jetLagVal;
            BITools.FromJetLag(JetLag, out jetLagType, out jetLagVal);

            using (Bitmap bmp = DateTimePlayDataHelper.GetDateTimeBmp(RectWithoutBorder, LineMode, true, jetLagType, jetLagVal, DateFormat2, TimeFormat2, WeekFormat2, Ft,
                ShowDate, ShowTime, ShowWeek, DateColor, TimeColor, WeekColor, DblLineStyle, Align))
            {
                MergeBmp mb = new MergeBmp(Width, Height, borderObj.Bmp, bmp);
                bmpShow = mb.Merge();
            }
        }

        /// <summary>
        /// Draws one item at x, y in zone-local coordinates and advances x by reference past
        /// everything it measured, so callers can chain items on one line. It records each number's
        /// screen position in param, which is the local point plus X/Y plus BorderHeight. With
        /// paintNumbers false, the digits are skipped but separators are still drawn and all
        /// positions are still recorded.
        /// </summary>
        void ShowItem(int itemFlag, ref int x, int y, Graphics g, bool paintNumbers)
        {
            Size sizeItem;
            DateTime now = Tools.GetDatetime(uiParam.jetLagType, uiParam.jetLagValue);
            // Formatted with the invariant culture, so the Substring offsets below apply no matter
            // which culture the machine uses.
            string dateStr = now.ToString(uiParam.dateFormat, DateTimeFormatInfo.InvariantInfo);
            string timeStr = now.ToString(uiParam.timeFormat, DateTimeFormatInfo.InvariantInfo);
            string weekStr = Tools.GetWeekStr(now.DayOfWeek);

            TextFormatFlags tf = TextFormatFlags.NoPadding;

            if (DateFlag == itemFlag)
            {
                // Year, month and day share one row, so all three get the same y.
                param.dayY = param.monthY = param.yearY = y + Y + borderObj.BorderHeight;

                // Year-first layout: digits at 0-3, separator at 4, month at 5-6, separator at 7,
                // day at 8-9. The first key adds an eleventh character at index 10.
                if (uiParam.dateFormat == Tools.GetMsgFunc("yyyy?MM?dd?") || uiParam.dateFormat == Tools.GetMsgFunc("yyyy/MM/dd") || uiParam.dateFormat == Tools.GetMsgFunc("yyyy-MM-dd"))
                {
                    param.yearX = x + X + borderObj.BorderHeight;
                    if (paintNumbers)
                        TextRenderer.DrawText(g, dateStr.Substring(0, 4), uiParam.font, new Point(x, y), uiParam.dateColor, tf);

                    sizeItem = TextRenderer.MeasureText(g, dateStr.Substring(0, 4), uiParam.font, new Size(0, 0), tf);
                    x += sizeItem.Width;

                    // Separators are drawn whatever the value of paintNumbers, and x moves past
                    // them so the next field's position is correct.
                    TextRenderer.DrawText(g, dateStr.Substring(4, 1), uiParam.font, new Point(x, y), uiParam.dateColor, tf);
                    x += TextRenderer.MeasureText(g, dateStr.Substring(4, 1), uiParam.font, new Size(0, 0), tf).Width;

                    param.monthX = x + X + borderObj.BorderHeight;
                    if (paintNumbers)
                        TextRenderer.DrawText(g, dateStr.Substring(5, 2), uiParam.font, new Point(x, y), uiParam.dateColor, tf);

                    sizeItem = TextRenderer.MeasureText(g, dateStr.Substring(5, 2), uiParam.font, new Size(0, 0), tf);
                    x += sizeItem.Width;

                    TextRenderer.DrawText(g, dateStr.Substring(7, 1), uiParam.font, new Point(x, y), uiParam.dateColor, tf);
                    x += TextRenderer.MeasureText(g, dateStr.Substring(7, 1), uiParam.font, new Size(0, 0), tf).Width;

                    param.dayX = x + X + borderObj.BorderHeight;
                    if (paintNumbers)
                        TextRenderer.DrawText(g, dateStr.Substring(8, 2), uiParam.font, new Point(x, y), uiParam.dateColor, tf);

                    sizeItem = TextRenderer.MeasureText(g, dateStr.Substring(8, 2), uiParam.font, new Size(0, 0), tf);
                    x += sizeItem.Width;

                    if (uiParam.dateFormat == Tools.GetMsgFunc("yyyy?MM?dd?"))
                    {
                        TextRenderer.DrawText(g, dateStr.Substring(10, 1), uiParam.font, new Point(x, y), uiParam.dateColor, tf);
                        x += TextRenderer.MeasureText(g, dateStr.Substring(10, 1), uiParam.font, new Size(0, 0), tf).Width;
                    }
                }
                else if (uiParam.dateFormat == Tools.GetMsgFunc("MM?dd?") || uiParam.dateFormat == Tools.GetMsgFunc("MM/dd") || uiParam.dateFormat == Tools.GetMsgFunc("MM-dd"))
                {
                    param.monthX = x + X + borderObj.BorderHeight;
                    if (paintNumbers)
                        TextRenderer.DrawText(g, dateStr.Substring(0, 2), uiParam.font, new Point(x, y), uiParam.dateColor, tf);

                    sizeItem = TextRenderer.MeasureText(g, dateStr.Substring(0, 2), uiParam.font, new Size(0, 0), tf);
                    x += sizeItem.Width;

                    TextRenderer.DrawText(g, dateStr.Substring(2, 1), uiParam.font, new Point(x, y), uiParam.dateColor, tf);
                    sizeItem = TextRenderer.MeasureText(g, dateStr.Substring(2, 1), uiParam.font, new Size(0, 0), tf);
                    x += sizeItem.Width;

                    param.dayX = x + X + borderObj.BorderHeight;
                    if (paintNumbers)
                        TextRenderer.DrawText(g, dateStr.Substring(3, 2), uiParam.font, new Point(x, y), uiParam.dateColor, tf);

                    sizeItem = TextRenderer.MeasureText(g, dateStr.Substring(3, 2), uiParam.font, new Size(0, 0), tf);
                    x += sizeItem.Width;

                    if (uiParam.dateFormat == Tools.GetMsgFunc("MM?dd?"))
                    {
                        TextRenderer.DrawText(g, dateStr.Substring(5, 1), uiParam.font, new Point(x, y), uiParam.dateColor, tf);
                        x += TextRenderer.MeasureText(g, dateStr.Substring(5, 1), uiParam.font, new Size(0, 0), tf).Width;
                    }
                }
            }
            else if (WeekFlag == itemFlag)
            {
                // The weekday row gets its y first. The first two characters of the weekday string
                // are always drawn, and weekX is taken at the point after them.
                param.weekY = y + Y + borderObj.BorderHeight;
                TextRenderer.DrawText(g, weekStr.Substring(0, 2), uiParam.font, new Point(x, y), uiParam.weekColor, tf);

                sizeItem = TextRenderer.MeasureText(g, weekStr.Substring(0, 2), uiParam.font, new Size(0, 0), tf);
                x += sizeItem.Width;

                param.weekX = x + X + borderObj.BorderHeight;
                // Only the third character is treated as the number and is skipped when
                // paintNumbers is false.
                if (paintNumbers)
                    TextRenderer.DrawText(g, weekStr.Substring(2, 1), uiParam.font, new Point(x, y), uiParam.weekColor, tf);

                sizeItem = TextRenderer.MeasureText(g, weekStr.Substring(2, 1), uiParam.font, new Size(0, 0), tf);
                x += sizeItem.Width;
            }
            else if (TimeFlag == itemFlag)
            {
                // Hours sit at 0-1, the separator at 2 and minutes at 3-4. Seconds exist only for
                // the two seconds-bearing formats, at 6-7 after the separator at 5.
                param.secondY = param.minuteY = param.hourY = y + Y + borderObj.BorderHeight;
                param.hourX = x + X + borderObj.BorderHeight;
                if (paintNumbers)
                    TextRenderer.DrawText(g, timeStr.Substring(0, 2), uiParam.font, new Point(x, y), uiParam.timeColor, tf);

                sizeItem = TextRenderer.MeasureText(g, timeStr.Substring(0, 2), uiParam.font, new Size(0, 0), tf);
                x += sizeItem.Width;

                TextRenderer.DrawText(g, timeStr.Substring(2, 1), uiParam.font, new Point(x, y), uiParam.timeColor, tf);
                sizeItem = TextRenderer.MeasureText(g, timeStr.Substring(2, 1), uiParam.font, new Size(0, 0), tf);
                x += sizeItem.Width;

                param.minuteX = x + X + borderObj.BorderHeight;
                if (paintNumbers)
                    TextRenderer.DrawText(g, timeStr.Substring(3, 2), uiParam.font, new Point(x, y), uiParam.timeColor, tf);

                sizeItem = TextRenderer.MeasureText(g, timeStr.Substring(3, 2), uiParam.font, new Size(0, 0), tf);
                x += sizeItem.Width;

                // The character at index 5 is drawn for any format other than the HH:mm key. x
                // moves past it only in the two seconds-bearing formats below.
                if (Tools.GetMsgFunc("HH:mm") != uiParam.timeFormat)
                {
                    TextRenderer.DrawText(g, timeStr.Substring(5, 1), uiParam.font, new Point(x, y), uiParam.timeColor, tf);
                }

                if (Tools.GetMsgFunc("HH:mm:ss") == uiParam.timeFormat || Tools.GetMsgFunc("HH?mm?ss?") == uiParam.timeFormat)
                {
                    sizeItem = TextRenderer.MeasureText(g, timeStr.Substring(5, 1), uiParam.font, new Size(0, 0), tf);
                    x += sizeItem.Width;

                    param.secondX = x + X + borderObj.BorderHeight;
                    if (paintNumbers)
                        TextRenderer.DrawText(g, timeStr.Substring(6, 2), uiParam.font, new Point(x, y), uiParam.timeColor, tf);

                    sizeItem = TextRenderer.MeasureText(g, timeStr.Substring(6, 2), uiParam.font, new Size(0, 0), tf);
                    x += sizeItem.Width;

                    // The other seconds format also has a trailing character at index 8.
                    if (Tools.GetMsgFunc("HH?mm?ss?") == uiParam.timeFormat)
                    {
                        TextRenderer.DrawText(g, timeStr.Substring(8, 1), uiParam.font, new Point(x, y), uiParam.timeColor, tf);
                        x += TextRenderer.MeasureText(g, timeStr.Substring(8, 1), uiParam.font, new Size(0, 0), tf).Width;
                    }
                }
            }
        }

        /// <summary>
        /// Two-row layout. The blank space is split into three equal gaps, using the date's height
        /// for both rows. Example: height 32 and text height 12 give y = (32 - 24) / 3 = 2, so row
        /// one is at 2 and row two at 2 + 12 + 2 = 16.
        /// </summary>
        private void DoubleLinePaint(Graphics g, bool paintNumbers)
        {
            DateTime now = Tools.GetDatetime(uiParam.jetLagType, uiParam.jetLagValue);
            string dateStr = now.ToString(uiParam.dateFormat, DateTimeFormatInfo.InvariantInfo);
            string timeStr = now.ToString(uiParam.timeFormat, DateTimeFormatInfo.InvariantInfo);
            string weekStr = Tools.GetWeekStr(now.DayOfWeek);
            TextFormatFlags tf = TextFormatFlags.NoPadding;
            Size sizeDate = TextRenderer.MeasureText(g, dateStr, uiParam.font, new Size(0, 0), tf);
            Size sizeWeek = TextRenderer.MeasureText(g, weekStr, uiParam.font, new Size(0, 0), tf);
            Size sizeTime = TextRenderer.MeasureText(g, timeStr, uiParam.font, new Size(0, 0), tf);
            int x = 0;
            int x2 = 0;
            int x3 = 0;
            int y = (DisplaySize.Height - sizeDate.Height * 2) / 3;         // first blank height;
            int y2 = y;                                                     // second blank height;
            int itemCount = 0;
            int y3 = 0;

            // Counts the visible items to pick a layout. With none visible, nothing is drawn and
            // param is left unchanged.
            if (uiParam.showDate)
            {
                itemCount++;
            }

            if (uiParam.showTime)
            {
                itemCount++;
            }

            if (uiParam.showWeek)
            {
                itemCount++;
            }

            if (1 == itemCount)
            {
                // A single item cannot fill two rows, so it falls back to the one-row layout.
                SingleLinePaint(g, paintNumbers);
            }
            else if (2 == itemCount)
            {
                int firstLineY = y2, secondLineY = y2 + sizeDate.Height + y;
                int itemFlag, secondItemFlag;

                // With two items, the date goes on row one whenever it is shown, with the weekday
                // or time below it. Otherwise time is on row one and the weekday below. Each row
                // is centered on its own measured width.
                if (uiParam.showDate)
                {
                    x = DisplaySize.Width / 2 - sizeDate.Width / 2;
                    itemFlag = 1;
                    if (uiParam.showWeek)
                    {
                        secondItemFlag = 3;
                        x2 = DisplaySize.Width / 2 - sizeWeek.Width / 2;
                    }
                    else
                    {
                        secondItemFlag = 2;
                        x2 = DisplaySize.Width / 2 - sizeTime.Width / 2;
                    }
                }
                else
                {
                    x = DisplaySize.Width / 2 - sizeTime.Width / 2;
                    itemFlag = 2;
                    secondItemFlag = 3;
                    x2 = DisplaySize.Width / 2 - sizeWeek.Width / 2;
                }

                ShowItem(itemFlag, ref x, firstLineY, g, paintNumbers);
                ShowItem(secondItemFlag, ref x2, secondLineY, g, paintNumbers);
            }
            else if (3 == itemCount)
            {
                y3 = 0;
                int y3spare = 0;

                // With all three shown, DblLineStyle picks which pair shares a row. Any other
                // style value draws nothing.
                switch (DblLineStyle)
                {
                    case DoubleLineStyle.Style1:
                        x = DisplaySize.Width / 2 - sizeDate.Width / 2;
                        // Three equal gaps around the two items that share row two. Example: width
                        // 64, weekday 20 and time 30 give spare (64 - 50) / 3 = 4, so time spans
                        // 4-34 and the weekday starts at 38.
                        y3spare = (DisplaySize.Width - sizeWeek.Width - sizeTime.Width) / 3;
                        x2 = y3spare;
                        ShowItem(DateFlag, ref x, y2, g, paintNumbers);
                        // Row two's top is two gaps plus one text height below the top, the same
                        // result as secondLineY in the two-item case.
                        y3 = y2 * 2 + sizeDate.Height;
                        ShowItem(TimeFlag, ref x2, y3, g, paintNumbers);
                        x2 += y3spare;
                        ShowItem(WeekFlag, ref x2, y3, g, paintNumbers);
                        break;
                    case DoubleLineStyle.Style2:
                        x = DisplaySize.Width / 2 - sizeDate.Width / 2;
                        y3spare = (DisplaySize.Width - sizeWeek.Width - sizeTime.Width) / 3;
                        x2 = y3spare;
                        ShowItem(DateFlag, ref x, y2, g, paintNumbers);
                        y3 = y2 * 2 + sizeDate.Height;
                        ShowItem(WeekFlag, ref x2, y3, g, paintNumbers);
                        x2 += y3spare;
                        ShowItem(TimeFlag, ref x2, y3, g, paintNumbers);
                        break;
                    case DoubleLineStyle.Style3:
                        // Styles 3 and 4 put the date and one other item on row one with three
                        // equal gaps, and center the remaining item on row two.
                        x3 = (DisplaySize.Width - sizeWeek.Width - sizeDate.Width) / 3;
                        x = x3;
                        ShowItem(DateFlag, ref x, y2, g, paintNumbers);
                        x += x3;
                        ShowItem(WeekFlag, ref x, y2, g, paintNumbers);
                        y3 = y2 * 2 + sizeDate.Height;
                        x2 = DisplaySize.Width / 2 - sizeTime.Width / 2;
                        ShowItem(TimeFlag, ref x2, y3, g, paintNumbers);
                        break;
                    case DoubleLineStyle.Style4:
                        x3 = (DisplaySize.Width - sizeTime.Width - sizeDate.Width) / 3;
                        x = x3;
                        ShowItem(DateFlag, ref x, y2, g, paintNumbers);
                        x += x3;
                        ShowItem(TimeFlag, ref x, y2, g, paintNumbers);
                        y3 = y2 * 2 + sizeDate.Height;
                        x2 = DisplaySize.Width / 2 - sizeWeek.Width / 2;
                        ShowItem(WeekFlag, ref x2, y3, g, paintNumbers);
                        break;
                }
            }
        }

        /// <summary>
        /// Three-row layout with date, weekday and time, top to bottom, drawn even when their show
        /// flags are off. The leftover height is split into four equal gaps. Example: height 48 and
        /// three 12-pixel rows give y = 3, so the rows start at 3, 18 and 33.
        /// </summary>
        private void TrebleLinePaint(Graphics g, bool paintNumbers)
        {
            DateTime now = Tools.GetDatetime(uiParam.jetLagType, uiParam.jetLagValue);
            string dateStr = now.ToString(uiParam.dateFormat, DateTimeFormatInfo.InvariantInfo);
            string timeStr = now.ToString(uiParam.timeFormat, DateTimeFormatInfo.InvariantInfo);
            string weekStr = Tools.GetWeekStr(now.DayOfWeek);
            TextFormatFlags tf = TextFormatFlags.VerticalCenter | TextFormatFlags.NoPadding;
            Size sizeDate = TextRenderer.MeasureText(g, dateStr, uiParam.font, new Size(0, 0), tf);
            Size sizeWeek = TextRenderer.MeasureText(g, weekStr, uiParam.font, new Size(0, 0), tf);
            Size sizeTime = TextRenderer.MeasureText(g, timeStr, uiParam.font, new Size(0, 0), tf);
            int x = 0;
            int x2 = 0;
            int x3 = 0;
            int y = (DisplaySize.Height - sizeDate.Height - sizeTime.Height - sizeWeek.Height) / 4;
            int y2 = y;
            int y3 = y * 2 + sizeDate.Height;
            int y4 = y * 3 + sizeDate.Height + sizeWeek.Height;

            // Horizontal alignment comes from playData's Align property. Left keeps every x at 0,
            // and Middle and Right align each row on its own width.
            switch (Align)
            {
                case AlignMode.Left:
                    break;
                case AlignMode.Middle:
                    x = DisplaySize.Width / 2 - sizeDate.Width / 2;
                    x2 = DisplaySize.Width / 2 - sizeWeek.Width / 2;
                    x3 = DisplaySize.Width / 2 - sizeTime.Width / 2;
                    break;
                case AlignMode.Right:
                    x = DisplaySize.Width - sizeDate.Width;
                    x2 = DisplaySize.Width - sizeWeek.Width;
                    x3 = DisplaySize.Width - sizeTime.Width;
                    break;
            }

            ShowItem(DateFlag, ref x, y2, g, paintNumbers);
            ShowItem(WeekFlag, ref x2, y3, g, paintNumbers);
            ShowItem(TimeFlag, ref x3, y4, g, paintNumbers);
        }

        /// <summary>
        /// One-row layout in the fixed order date, weekday, time. Free width is split into count +
        /// 1 equal gaps. Example: width 64 with only a 40-pixel date gives spare (64 - 40) / 2 =
        /// 12, so the date starts at x = 12.
        /// </summary>
        private void SingleLinePaint(Graphics g, bool paintNumbers)
        {
            DateTime now = Tools.GetDatetime(uiParam.jetLagType, uiParam.jetLagValue);
            string dateStr = now.ToString(uiParam.dateFormat);
            string timeStr = now.ToString(uiParam.timeFormat);
            string weekStr = Tools.GetWeekStr(now.DayOfWeek);

            TextFormatFlags tf = TextFormatFlags.NoPadding;
            
            Size sizeDate = TextRenderer.MeasureText(g, dateStr, uiParam.font, new Size(0, 0), tf);
            Size sizeWeek = TextRenderer.MeasureText(g, weekStr, uiParam.font, new Size(0, 0), tf);
            Size sizeTime = TextRenderer.MeasureText(g, timeStr, uiParam.font, new Size(0, 0), tf);
            int y = 0;
            int x = 0;
            int sum = 0;
            int count = 0;
            int spare = 0;
            // Vertically centered on the date's height for every item.
            y = DisplaySize.Height / 2 - sizeDate.Height / 2;

            if (uiParam.showDate)
            {
                sum += sizeDate.Width;
                count++;
            }

            if (uiParam.showTime)
            {
                sum += sizeTime.Width;
                count++;
            }

            if (uiParam.showWeek)
            {
                sum += sizeWeek.Width;
                count++;
            }

            // The guard avoids dividing by zero when no item is visible, and spare stays 0.
            if (0 != count)
            {
                spare = (DisplaySize.Width - sum) / (count + 1);
            }

            x = spare;
            if (uiParam.showDate)
            {
                ShowItem(1, ref x, y, g, paintNumbers);
                x += spare;
            }
            else
            {
                // Hidden items get zeroed positions in param, so stale coordinates from an earlier
                // layout do not carry over.
                param.dayY = 0;
                param.dayX = 0;
                param.monthY = 0;
                param.monthX = 0;
                param.yearY = 0;
                param.yearX = 0;
            }

            if (uiParam.showWeek)
            {
                ShowItem(WeekFlag, ref x, y, g, paintNumbers);
                x += spare;
            }
            else
            {
                param.weekY = 0;
                param.weekX = 0;
            }

            if (uiParam.showTime)
            {
                ShowItem(TimeFlag, ref x, y, g, paintNumbers);
                x += spare;
            }
            else
            {
                param.secondY = 0;
                param.secondX = 0;
                param.minuteY = 0;
                param.minuteX = 0;
                param.hourY = 0;
                param.hourX = 0;
            }
        }

        /// <summary>
        /// PaintProc for the timing previewer. It renders the playData settings into the borderless
        /// rectangle and draws the result at the origin of the preview surface.
        /// </summary>
        private void PreviewPaint(Graphics g)
        {
            JetLag jetLagType;
            int jetLagVal;
            BITools.FromJetLag(JetLag, out jetLagType, out jetLagVal);

            using (Bitmap bmp = DateTimePlayDataHelper.GetDateTimeBmp(RectWithoutBorder, LineMode, true, jetLagType, jetLagVal, DateFormat2, TimeFormat2, WeekFormat2, Ft,
                ShowDate, ShowTime, ShowWeek, DateColor, TimeColor, WeekColor, DblLineStyle, Align))
            {
                g.DrawImage(bmp, 0, 0);
            }
        }

        /// <summary>
        /// Chooses the hand-drawn layout from playData's LineMode, while the painters themselves
        /// read uiParam. An unlisted mode draws nothing.
        /// </summary>
        private void PaintHelper(Graphics g, bool paintNumbers)
        {
            switch (LineMode)
            {
                case LineMode.Single:
                    SingleLinePaint(g, paintNumbers);
                    break;
                case LineMode.Double:
                    DoubleLinePaint(g, paintNumbers);
                    break;
                case LineMode.Treble:
                    TrebleLinePaint(g, paintNumbers);
                    break;
                default:
                    break;
            }
        }

        protected override IPreview GetPreviewInterface()
        {
            return activeActParticipant;
        }

        protected override ILedPartitionPlayData GetPlayData()
        {
            return playData;
        }

        /// <summary>
        /// Each geometry hook copies the borderless rectangle into playData and the previewer
        /// before the base class reacts, so rendering and preview follow moves and resizes.
        /// </summary>
        protected override void XChanged()
        {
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
            // When BITools.ColorIsHigh reports true for the current and new screen color types,
            // all three colors fall back to red, the constructor's default.
            if (BITools.ColorIsHigh(CurrentColor, color))
            {
                WeekColor = TimeColor = DateColor = Color.Red;
            }
        }

        public override void Parse()
        {
            // nothing to do.
        }

        /// <summary>
        /// Rebuilds everything marked NonSerialized after loading: the previewer with its paint
        /// callback, and the draggable control with its event handlers. It then reattaches the
        /// border to the new control.
        /// </summary>
        public void AfterDeserialize(TreeNode treeNode, DragInfo dragLimitInfo, UpdatePartitionPosAndSizeToTextBoxDelegate[] posAndSizeProcs, UpdateNavigationCtrlDelegate updateNavigation, KeyEventHandler deleteKeyProc)
        {
            activeActParticipant = new TimingFreshPreviewer();
            activeActParticipant.PaintProc = PreviewPaint;
            activeActParticipant.PvType = PreviewType.DateTime;

            node = treeNode;
            Selected = false;

            displayCtrl = new DraggablePictureBox(dragLimitInfo, IsSelected, PicturePaint, DisplayCtrlClicked);
            displayCtrl.SizeChangeByDrag += DisplayCtrlDragSizeChange;
            // Takes the delegate at index 4 of the supplied array, so an array with fewer than
            // five entries throws here.
            posAndSizeToTextBox = posAndSizeProcs[4];
            displayCtrl.UpdatePosAndSize += UpdatePosAndSizeToTextBox;
            borderObj.AfterDeserialize();
            borderObj.SetRect(BorderRect);
            borderObj.PartitionCtrl = displayCtrl;
            // Control bounds are cell coordinates multiplied by the zoom's cell width. Example: X
            // = 3 with a factor of 4 gives Left = 12.
            displayCtrl.Left = X * Tools.ZoomNumToCellWidth(ZoomNum);
            displayCtrl.Top = Y * Tools.ZoomNumToCellWidth(ZoomNum);
            displayCtrl.Width = Width * Tools.ZoomNumToCellWidth(ZoomNum);
            displayCtrl.Height = Height * Tools.ZoomNumToCellWidth(ZoomNum);
            // Recomputes the rectangle and redraws, so the rebuilt control shows current content
            // before the delete handler is attached.
            ClientChange();
            OnDelKey = deleteKeyProc;
        }

        public override void ChangeName(Func<string, string> getNameFunc)
        {
            // A zone not yet placed in the tree has no node, and renaming is then skipped.
            if (null != node)
            {
                node.Text = GenerateName(getNameFunc("DateTime"), Number);
            }
        }

        public override void ClientChange()
        {
            UpdateRect();
            Redraw();
        }

        /// <summary>
        /// Renders once with the current settings, then checks that every visible field's anchor
        /// point lies inside the borderless rectangle. The point properties on
        /// DateTimePlayDataHelper are read only after GetDateTimeBmp has run for this zone.
        /// </summary>
        public override bool SizeValid()
        {
            JetLag jetLagType;
            int jetLagVal;
            BITools.FromJetLag(JetLag, out jetLagType, out jetLagVal);
            using (Bitmap bitmap = DateTimePlayDataHelper.GetDateTimeBmp(RectWithoutBorder, LineMode, true, jetLagType, jetLagVal, DateFormat2, TimeFormat2, WeekFormat2, Ft,
                ShowDate, ShowTime, ShowWeek, DateColor, TimeColor, WeekColor, DblLineStyle, Align)
                )
            {

                bool success = true;
                // Checks run in the order date, weekday, time and stop at the first failure,
                // because each later check requires success to be true.
                if (ShowDate)
                {
                    success = RectWithoutBorder.Contains(DateTimePlayDataHelper.YearPt) && RectWithoutBorder.Contains(DateTimePlayDataHelper.MonthPt) && RectWithoutBorder.Contains(DateTimePlayDataHelper.DayPt);
                }

                if (ShowWeek && success)
                {
                    success = RectWithoutBorder.Contains(DateTimePlayDataHelper.WeekPt);
                }

                if (ShowTime && success)
                {
                    success = RectWithoutBorder.Contains(DateTimePlayDataHelper.HourPt) && RectWithoutBorder.Contains(DateTimePlayDataHelper.MinutePt) && RectWithoutBorder.Contains(DateTimePlayDataHelper.SecondPt);
                }

                return success;
            }
        }

        public void PackFile(System.IO.Stream destStream)
        {
        }

        public void UnPackFile(System.IO.Stream sourceStream)
        {
        }

        /// <summary>
        /// Builds a new zone with no drag limits but the same position callback. It copies the
        /// uiParam struct by value, though the Font it holds stays shared. A new tree node is
        /// created whose Tag points at the clone.
        /// </summary>
        public object Clone()
        {
            Zone_DateTime dt = new Zone_DateTime(null, this.posAndSizeToTextBox);
            dt.uiParam = this.uiParam;
            dt.borderObj.UIPm = this.borderObj.UIPm;
            dt.node = new TreeNode();
            dt.node.Tag = dt;
            dt.node.ImageIndex = this.TreeImgIndex;
            dt.node.SelectedImageIndex = this.TreeImgIndex;
            dt.displayCtrl.Width = this.displayCtrl.Width;
            dt.displayCtrl.Height = this.displayCtrl.Height;

            dt.posAndSize = this.posAndSize;
            // Geometry is assigned through the properties, so the clone's change hooks update its
            // playData and previewer rectangles.
            dt.X = this.X;
            dt.Y = this.Y;
            dt.Width = this.Width;
            dt.Height = this.Height;

            dt.Align = this.Align;
            dt.DateColor = this.DateColor;
            // Format objects are assigned by reference, so both zones share the same DateFormat2,
            // TimeFormat2, WeekFormat2 and Ft instances.
            dt.DateFormat2 = this.DateFormat2;
            dt.DblLineStyle = this.DblLineStyle;
            dt.Ft = this.Ft;
            dt.JetLag = this.JetLag;
            dt.LineMode = this.LineMode;
            dt.ShowDate = this.ShowDate;
            dt.ShowTime = this.ShowTime;
            dt.ShowWeek = this.ShowWeek;
            dt.TimeColor = this.TimeColor;
            dt.TimeFormat2 = this.TimeFormat2;
            dt.WeekColor = this.WeekColor;
            dt.WeekFormat2 = this.WeekFormat2;

            //borderlayer
            dt.BorderEnableFlag = this.BorderEnableFlag;
            dt.BorderEffect = this.BorderEffect;
            dt.BorderSpeed = this.BorderSpeed;
            dt.BorderIndex = this.BorderIndex;
            dt.BorderColor = this.BorderColor;
            // Unlike the format objects, the border bitmap is cloned, so the two zones do not
            // share it.
            Bitmap bmp = this.BorderBmp;
            if (bmp != null)
            {
                bmp = bmp.Clone() as Bitmap;
            }
            dt.BorderBmp = bmp;

            return dt;
        }

    }
}
