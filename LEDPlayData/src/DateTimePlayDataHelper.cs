/*
 * Renders the current date, weekday and time, optionally shifted by BITools.GetDatetime, into a
 * bitmap the size of a display area, laid out in one, two or three rows. GetDateTimeBmp holds a
 * lock while it copies every setting into the static fields below and then calls the painter for
 * the chosen row mode. Each painter measures the strings, works out the gaps and draws each part
 * through ShowItem, which hands the formatted text to FormatStringHelper. After painting, it
 * stores the absolute position of each year, month, day, hour, minute, second and week part in
 * public static points that callers read once it returns.
 */
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

using LEDCommon;

namespace LEDPlayData
{
    /// <summary>
    /// 帮助类
    /// </summary>
    public static class DateTimePlayDataHelper
    {
        /// <summary>
        /// Guards the static fields. The painters read their settings from these fields instead of
        /// from parameters, so one call's settings must not be replaced by another thread while it
        /// paints.
        /// </summary>
        private static object SyncLock = new object();

        /// <summary>
        /// 日期显示方式
        /// </summary>
        static LEDCommon.JetLag jetLagType;
        /// <summary>
        /// 偏移值
        /// </summary>
        static int jetLagValue;
        /// <summary>
        /// 日期格式
        /// </summary>
        static DateFormat dateFormat;
        /// <summary>
        /// 时间格式
        /// </summary>
        static TimeFormat timeFormat;
        /// <summary>
        /// 星期格式
        /// </summary>
        static WeekFormat weekFormat;
        /// <summary>
        /// 字体
        /// </summary>
        static Font libFont;

        /// <summary>
        /// Chooses which parts SingleLinePaint and DoubleLinePaint lay out. TrebleLinePaint ignores
        /// these flags.
        /// </summary>
        static bool showDate;

        static bool showTime;

        static bool showWeek;

        /// <summary>
        /// 显示区域
        /// </summary>
        static Rectangle rect;


        /// <summary>
        /// Each color goes to FormatStringHelper only for its own part, in ShowItem.
        /// </summary>
        static Color dateColor;
        static Color timeColor;
        static Color weekColor;

        /// <summary>
        /// Only used by DoubleLinePaint when all three parts are shown, to choose which two share a
        /// row.
        /// </summary>
        static DoubleLineStyle dlbLineStyle;
        static AlignMode align;

        /// <summary>
        /// Only written here, by SingleLinePaint, which zeroes the offsets of a part it does not
        /// draw.
        /// </summary>
        static Point yearOffset;
        static Point monthOffset;
        static Point dayOffset;
        static Point hourOffset;
        static Point minuteOffset;
        static Point secondOffset;
        static Point weekOffset;

        /// <summary>
        /// 获取日期时间位图
        /// </summary>
        /// <param name="rect">绘制区域</param>
        /// <param name="lineMode">行显示方式</param>
        /// <param name="paintNumbers">是否仅显示数字</param>
        /// <param name="jetLagType">日期显示方式(系统日期,向前偏移...,向后偏移...)</param>
        /// <param name="jetLagValue">偏移值</param>
        /// <param name="dateFormat">日期格式</param>
        /// <param name="timeFormat">时间格式</param>
        /// <param name="weekFormat">星期格式</param>
        /// <param name="libFont">字体库</param>
        /// <param name="showDate">显示日期</param>
        /// <param name="showTime">显示时间</param>
        /// <param name="showWeek">显示星期</param>
        /// <param name="dateColor">日期颜色</param>
        /// <param name="timeColor">时间颜色</param>
        /// <param name="weekColor">星期颜色</param>
        /// <param name="dblLineStyle">双行显示方式</param>
        /// <param name="align">三行显示对齐方式</param>
        /// <returns></returns>
        public static Bitmap GetDateTimeBmp(Rectangle rect, LineMode lineMode, bool paintNumbers, JetLag jetLagType, int jetLagValue, DateFormat dateFormat, TimeFormat timeFormat, WeekFormat weekFormat, Font libFont, bool showDate, bool showTime, bool showWeek, Color dateColor, Color timeColor, Color weekColor, LEDCommon.DoubleLineStyle dblLineStyle, LEDCommon.AlignMode align)
        {
            // The lock covers storing the settings, painting and computing the public points.
            // Callers read those points after return without the lock, so they hold the result of
            // the most recent call.
            lock (SyncLock)
            {
                DateTimePlayDataHelper.jetLagType = jetLagType;
                DateTimePlayDataHelper.jetLagValue = jetLagValue;
                DateTimePlayDataHelper.dateFormat = dateFormat;
                DateTimePlayDataHelper.timeFormat = timeFormat;
                DateTimePlayDataHelper.weekFormat = weekFormat;
                DateTimePlayDataHelper.libFont = libFont;
                DateTimePlayDataHelper.showDate = showDate;
                DateTimePlayDataHelper.showTime = showTime;
                DateTimePlayDataHelper.showWeek = showWeek;
                DateTimePlayDataHelper.dateColor = dateColor;
                DateTimePlayDataHelper.timeColor = timeColor;
                DateTimePlayDataHelper.weekColor = weekColor;
                dlbLineStyle = dblLineStyle;
                DateTimePlayDataHelper.align = align;
                DateTimePlayDataHelper.rect = rect;

                // Painters draw at coordinates relative to the bitmap's own origin, not to
                // rect.Location. A zero width or height makes the Bitmap constructor throw
                // ArgumentException.
                Bitmap bmp = new Bitmap(rect.Width, rect.Height);
                using (Graphics g = Graphics.FromImage(bmp))
                {
                    // There is no default branch. Any other LineMode returns a blank bitmap, but
                    // the points below are still computed.
                    switch (lineMode)
                    {
                        case LineMode.SingleLine:
                            SingleLinePaint(g, paintNumbers);
                            break;
                        case LineMode.DoubleLine:
                            DoubleLinePaint(g, paintNumbers);
                            break;
                        case LineMode.TrebleLine:
                            TrebleLinePaint(g, paintNumbers);
                            break;
                    }
                }
                // Point is a struct, so each of the three gets its own copy of rect.Location. A
                // null position leaves that point at the area's corner. Example: rect at (10,20)
                // and YearPos.Pt (4,2) give YearPt (14,22).
                DayPt = YearPt = MonthPt = rect.Location;
                if (dateFormat.YearPos != null)
                {
                    YearPt.X += dateFormat.YearPos.Pt.X;
                    YearPt.Y += dateFormat.YearPos.Pt.Y;
                }
                if (dateFormat.MonthPos != null)
                {
                    MonthPt.X += dateFormat.MonthPos.Pt.X;
                    MonthPt.Y += dateFormat.MonthPos.Pt.Y;
                }
                if (dateFormat.DayPos != null)
                {
                    DayPt.X += dateFormat.DayPos.Pt.X;
                    DayPt.Y += dateFormat.DayPos.Pt.Y;
                }

                SecondPt = MinutePt = HourPt = rect.Location;
                if (timeFormat.HourPos != null)
                {
                    HourPt.X += timeFormat.HourPos.Pt.X;
                    HourPt.Y += timeFormat.HourPos.Pt.Y;
                }
                if (timeFormat.MinutePos != null)
                {
                    MinutePt.X += timeFormat.MinutePos.Pt.X;
                    MinutePt.Y += timeFormat.MinutePos.Pt.Y;
                }
                if (timeFormat.SecondPos != null)
                {
                    SecondPt.X += timeFormat.SecondPos.Pt.X;
                    SecondPt.Y += timeFormat.SecondPos.Pt.Y;
                }

                // Unlike the date and time parts, the week offset is added without a null check on
                // WeekPos.
                WeekPt = rect.Location;
                WeekPt.X += weekFormat.WeekPos.Pt.X;
                WeekPt.Y += weekFormat.WeekPos.Pt.Y;

                return bmp;
            }
        }

        /// <summary>
        /// Absolute screen positions of each part, equal to the area's location plus the offset
        /// from its format. They are overwritten on every GetDateTimeBmp call.
        /// </summary>
        public static Point YearPt;
        public static Point MonthPt;
        public static Point DayPt;
        public static Point HourPt;
        public static Point MinutePt;
        public static Point SecondPt;
        public static Point WeekPt;

        /// <summary>
        /// 显示项索引
        /// </summary>
        private enum ItemFlag
        {
            Date,
            Week,
            Time,
        }
        /// <summary>
        /// 显示格式化字符串
        /// </summary>
        /// <param name="itemFlag">项目</param>
        /// <param name="x">起始X坐标</param>
        /// <param name="y">起始Y坐标</param>
        /// <param name="g">绘图层</param>
        /// <param name="paintNumbers">仅显示数字</param>
        static void ShowItem(ItemFlag itemFlag, ref int x, int y, Graphics g, bool paintNumbers)
        {
            // x is passed by ref, so any change FormatStringHelper makes to it reaches the caller.
            // The painters then continue from that returned x. Only the weekday passes a library
            // size from LedPlayDataHelper.GetLibSize together with true; date and time pass
            // Size.Empty and false.
            switch (itemFlag)
            {
                case ItemFlag.Date:
                    FormatStringHelper.ShowFormatString(
                        new FormatString(GetDateString(), dateFormat.GetPosList())
                        , ref x, y, g, libFont, dateColor, paintNumbers, Size.Empty, false);
                    break;
                case ItemFlag.Time:
                    FormatStringHelper.ShowFormatString(
                        new FormatString(GetTimeString(), timeFormat.GetPosList())
                        , ref x, y, g, libFont, timeColor, paintNumbers, Size.Empty, false);
                    break;
                case ItemFlag.Week:
                    FormatStringHelper.ShowFormatString(
                        new FormatString(weekFormat.GetWeekString(), weekFormat.GetPosList())
                        , ref x, y, g, libFont, weekColor, paintNumbers, LedPlayDataHelper.GetLibSize(weekFormat.WeekLib, libFont), true);
                    break;
            }
        }
        /// <summary>
        /// 获取当前日期的格式化字符串
        /// </summary>
        /// <returns></returns>
        static string GetDateString()
        {
            // Reads the clock again on every call and applies the stored shift type and value. The
            // result is formatted with dateFormat.Format as a DateTime format string.
            return BITools.GetDatetime(jetLagType, jetLagValue).ToString(dateFormat.Format);
        }
        /// <summary>
        /// 获取当前时间的格式化字符串
        /// </summary>
        /// <returns></returns>
        static string GetTimeString()
        {
            return BITools.GetDatetime(jetLagType, jetLagValue).ToString(timeFormat.Format);
        }
        /// <summary>
        /// 单行显示
        /// </summary>
        /// <param name="g"></param>
        /// <param name="paintNumbers"></param>
        static void SingleLinePaint(Graphics g, bool paintNumbers)
        {
            // Sizes are measured from these strings, but ShowItem formats the strings again from a
            // new clock read when it draws.
            string date = GetDateString();
            string time = GetTimeString();
            var flags = TextFormatFlags.NoPadding;
            // NoPadding leaves TextRenderer's extra side padding out of the width. The weekday is
            // sized by its own format instead.
            Size dateSize = TextRenderer.MeasureText(g, date, libFont, Size.Empty, flags);
            Size weekSize = weekFormat.GetWeekSize(libFont);
            Size timeSize = TextRenderer.MeasureText(g, time, libFont, Size.Empty, flags);

            int middleSpace = 0;
            int totalWidth = 0;
            int itemNum = 0;
            int x = 0;
            int y = 0;

            // All parts share one baseline, centered on the date's height.
            y = (int)(rect.Height / 2) - dateSize.Height / 2;
            if (showDate)
            {
                totalWidth += dateSize.Width;
                itemNum++;
            }
            if (showTime)
            {
                totalWidth += timeSize.Width;
                itemNum++;
            }
            if (showWeek)
            {
                totalWidth += weekSize.Width;
                itemNum++;
            }
            // With nothing shown, the gap stays 0 and no part is drawn.
            if (0 != itemNum)
            {
                // The gaps are equal, including both edges. Example: width 200, date 80, time 60,
                // week hidden gives total 140 and gap 60/3=20, so date at 20, time at 120 and 20
                // left at the right. If the parts are wider than the area, the gap goes negative.
                middleSpace = (rect.Width - totalWidth) / (itemNum + 1);
            }

            // Parts are always drawn in the order date, week, time, each starting one gap after
            // where the previous one left x.
            x = middleSpace;
            if (showDate)
            {
                ShowItem(ItemFlag.Date, ref x, y, g, paintNumbers);
                x += middleSpace;
            }
            else
            {
                // A hidden part has its offsets cleared.
                yearOffset.X = yearOffset.Y = monthOffset.X = monthOffset.Y = dayOffset.X = dayOffset.Y = 0;
            }
            if (showWeek)
            {
                ShowItem(ItemFlag.Week, ref x, y, g, paintNumbers);
                x += middleSpace;
            }
            else
            {
                weekOffset.X = weekOffset.Y = 0;
            }
            if (showTime)
            {
                ShowItem(ItemFlag.Time, ref x, y, g, paintNumbers);
                x += middleSpace;
            }
            else
            {
                hourOffset.X = hourOffset.Y = minuteOffset.X = minuteOffset.Y = secondOffset.X = secondOffset.Y = 0;
            }
        }
        /// <summary>
        /// 双行显示
        /// </summary>
        /// <param name="g"></param>
        /// <param name="paintNumbers"></param>
        static void DoubleLinePaint(Graphics g, bool paintNumbers)
        {
            string date = GetDateString();
            string time = GetTimeString();
            var flags = TextFormatFlags.NoPadding;
            Size dateSize = TextRenderer.MeasureText(g, date, libFont, Size.Empty, flags);
            Size weekSize = weekFormat.GetWeekSize(libFont);
            Size timeSize = TextRenderer.MeasureText(g, time, libFont, Size.Empty, flags);

            int x = 0;
            int middleSpace = 0;
            int totalWidth = 0;
            int midSpace = 0;
            // Splits the height into three equal gaps around two rows of date height. Example:
            // height 64, date height 16 gives 32/3=10, so rows at y=10 and y=36. With no part
            // shown, none of the branches below draws anything.
            int topSpace = (rect.Height - dateSize.Height * 2) / 3;

            int itemNum = 0;
            if (showDate)
            {
                itemNum++;
            }
            if (showTime)
            {
                itemNum++;
            }
            if (showWeek)
            {
                itemNum++;
            }
            // A single part is drawn as one centered line instead.
            if (1 == itemNum)
            {
                SingleLinePaint(g, paintNumbers);
                return;
            }
            // Each of the two parts is centered on its own row. The date comes first when shown;
            // otherwise time is on top and week below.
            if (2 == itemNum)
            {
                int y1 = topSpace;
                int y2 = topSpace + dateSize.Height + topSpace;
                ItemFlag firstFlag;
                ItemFlag secondFlag;
                if (showDate)
                {
                    x = rect.Width / 2 - dateSize.Width / 2;
                    firstFlag = ItemFlag.Date;
                    if (showWeek)
                    {
                        secondFlag = ItemFlag.Week;
                        middleSpace = rect.Width / 2 - weekSize.Width / 2;
                    }
                    else
                    {
                        secondFlag = ItemFlag.Time;
                        middleSpace = rect.Width / 2 - timeSize.Width / 2;
                    }
                }
                else
                {
                    x = rect.Width / 2 - timeSize.Width / 2;
                    firstFlag = ItemFlag.Time;
                    secondFlag = ItemFlag.Week;
                    middleSpace = rect.Width / 2 - weekSize.Width / 2;
                }
                ShowItem(firstFlag, ref x, y1, g, paintNumbers);
                // middleSpace is used here as the second row's x, not as a gap.
                ShowItem(secondFlag, ref middleSpace, y2, g, paintNumbers);
                return;
            }
            if (3 == itemNum)
            {
                int y = 0;
                // Two parts share a row, spaced with equal gaps like SingleLinePaint, and the
                // third is centered on the other row. A style not listed draws nothing.
                switch (dlbLineStyle)
                {
                    case DoubleLineStyle.Date1_Time23:
                        x = rect.Width / 2 - dateSize.Width / 2;
                        // Example: width 200, week 50, time 60 leaves 90 and a gap of 30, so time
                        // starts at 30 and week one gap after where time leaves x.
                        totalWidth = rect.Width - weekSize.Width - timeSize.Width;
                        midSpace = totalWidth / 3;
                        middleSpace = midSpace;
                        ShowItem(ItemFlag.Date, ref x, topSpace, g, paintNumbers);
                        y = topSpace * 2 + dateSize.Height;
                        ShowItem(ItemFlag.Time, ref middleSpace, y, g, paintNumbers);
                        middleSpace += midSpace;
                        ShowItem(ItemFlag.Week, ref middleSpace, y, g, paintNumbers);
                        break;
                    case DoubleLineStyle.Date1_Week23:
                        x = rect.Width / 2 - dateSize.Width / 2;
                        totalWidth = rect.Width - weekSize.Width - timeSize.Width;
                        midSpace = totalWidth / 3;
                        middleSpace = midSpace;
                        ShowItem(ItemFlag.Date, ref x, topSpace, g, paintNumbers);
                        y = topSpace * 2 + dateSize.Height;
                        ShowItem(ItemFlag.Week, ref middleSpace, y, g, paintNumbers);
                        middleSpace += midSpace;
                        ShowItem(ItemFlag.Time, ref middleSpace, y, g, paintNumbers);
                        break;
                    case DoubleLineStyle.Date12_Time3:
                        // Date and week share the top row; time is centered alone below.
                        totalWidth = rect.Width - weekSize.Width - dateSize.Width;
                        midSpace = totalWidth / 3;
                        x = midSpace;
                        ShowItem(ItemFlag.Date, ref x, topSpace, g, paintNumbers);
                        x += midSpace;
                        ShowItem(ItemFlag.Week, ref x, topSpace, g, paintNumbers);
                        y = topSpace * 2 + dateSize.Height;
                        middleSpace = rect.Width / 2 - timeSize.Width / 2;
                        ShowItem(ItemFlag.Time, ref middleSpace, y, g, paintNumbers);
                        break;
                    case DoubleLineStyle.Date12_Week3:
                        // Date and time share the top row; week is centered alone below.
                        totalWidth = rect.Width - timeSize.Width - dateSize.Width;
                        midSpace = totalWidth / 3;
                        x = midSpace;
                        ShowItem(ItemFlag.Date, ref x, topSpace, g, paintNumbers);
                        x += midSpace;
                        ShowItem(ItemFlag.Time, ref x, topSpace, g, paintNumbers);
                        y = topSpace * 2 + dateSize.Height;
                        middleSpace = rect.Width / 2 - weekSize.Width / 2;
                        ShowItem(ItemFlag.Week, ref middleSpace, y, g, paintNumbers);
                        break;
                }
            }
        }
        /// <summary>
        /// 三行显示
        /// </summary>
        /// <param name="g"></param>
        /// <param name="paintNumbers"></param>
        static void TrebleLinePaint(Graphics g, bool paintNumbers)
        {
            // All three parts are drawn, whatever the show flags say.
            int x = 0, wx = 0, tx = 0;

            string date = GetDateString();
            string time = GetTimeString();
            // Unlike the other painters, the measuring here adds VerticalCenter.
            var flags = TextFormatFlags.VerticalCenter | TextFormatFlags.NoPadding;
            Size dateSize = TextRenderer.MeasureText(g, date, libFont, Size.Empty, flags);
            Size weekSize = weekFormat.GetWeekSize(libFont);
            Size timeSize = TextRenderer.MeasureText(g, time, libFont, Size.Empty, flags);

            // Four equal gaps around the three rows. Example: height 96 with each row 16 high
            // gives space 12, so y=12, wy=40, ty=68.
            int space = (rect.Height - dateSize.Height - timeSize.Height - weekSize.Height) / 4;

            int y = space, wy = space * 2 + dateSize.Height, ty = space * 3 + dateSize.Height + weekSize.Height;

            // Left keeps every x at 0; Middle centers each row; Right puts each row's right edge
            // on the area's edge. An unlisted mode behaves like Left.
            switch (align)
            {
                case AlignMode.Left:
                    break;
                case AlignMode.Middle:
                    x = rect.Width / 2 - dateSize.Width / 2;
                    wx = rect.Width / 2 - weekSize.Width / 2;
                    tx = rect.Width / 2 - timeSize.Width / 2;
                    break;
                case AlignMode.Right:
                    x = rect.Width - dateSize.Width;
                    wx = rect.Width - weekSize.Width;
                    tx = rect.Width - timeSize.Width;
                    break;
            }
            ShowItem(ItemFlag.Date, ref x, y, g, paintNumbers);
            ShowItem(ItemFlag.Week, ref wx, wy, g, paintNumbers);
            ShowItem(ItemFlag.Time, ref tx, ty, g, paintNumbers);
        }
    }
}
