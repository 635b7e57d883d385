/*
 * Renders a text label followed by a days/hours/minutes/seconds readout of the gap between a
 * target time and the current clock into a bitmap, on one line or two. GetCountBmp copies every
 * argument into static fields under a lock. PaintHelper then picks a separator and dispatches to
 * SingleLinePaint or DoubleLinePaint, which measure the row, choose a start point from the
 * alignment and call ShowItem once per visible segment. ShowItem draws each segment, advances x by
 * its measured width and records where each unit starts in the public points, which GetCountBmp
 * finally shifts into screen coordinates. Because all state is static, the lock keeps concurrent
 * calls from mixing their parameters.
 */
using System;
using System.Drawing;
using LEDCommon;
using System.Windows.Forms;

namespace LEDPlayData
{
    /// <summary>
    /// 计数屏内容帮助类
    /// </summary>
    public static class CountPlayDataHelper
    {
        /// <summary>
        /// Guards every static field below; GetCountBmp holds it for the whole store, paint and
        /// offset sequence, so another call cannot replace one call's parameters partway through
        /// painting.
        /// </summary>
        private static object SyncLock = new object(); //同步锁

        private static LineMode lineMode;//行模式，单行or双行
        private static string text;//文本内容
        private static Color textColor;//本文颜色
        private static Font ft;//字体
        private static Rectangle rect;//区域
        private static bool showDay;//显示天
        private static bool showHour;//显示小时
        private static bool showMinute;//显示分钟
        private static bool showSecond;//显示秒

        private static TimingFlag flag;//计数标志，正计时，倒计时，到计时
        private static DateTime dt;//时间
        private static Color dayColor;//天单位颜色
        private static Color hourColor;//小时单位颜色
        private static Color minuteColor;//分钟单位颜色
        private static Color secondColor;//秒单位颜色
        private static string format;//日期格式
        /// <summary>
        /// Start positions of each unit's text: ShowItem writes them in bitmap coordinates and
        /// GetCountBmp then shifts them by the render area's origin. All four share one Y value.
        /// </summary>
        public static Point DayPt = new Point();//天位置
        public static Point HourPt = new Point();//小时位置
        public static Point MinutePt = new Point();//分钟位置
        public static Point SecondPt = new Point();//秒位置
        /// <summary>
        /// Zero-padded digit strings rebuilt by UpdateCountingStr; a hidden unit stays empty.
        /// </summary>
        private static string day;
        private static string hour;
        private static string minute;
        private static string second;
        /// <summary>
        /// Unit labels drawn right after each number.
        /// </summary>
        private static string dayExt;
        private static string hourExt;
        private static string minuteExt;
        private static string secondExt;
        /// <summary>
        /// Minimum digit counts passed to PadLeft: dayBit 3 turns 5 days into "005", while 1234
        /// days stays "1234" because padding never truncates; a negative value makes PadLeft throw
        /// ArgumentOutOfRangeException.
        /// </summary>
        private static int dayBit;
        private static int hourBit;
        private static int minuteBit;
        private static int secondBit;
        private static AlignMode countAlignMode;
        /// <summary>
        /// Gap between the label and the readout, chosen by PaintHelper: empty when the label ends
        /// in a colon, otherwise two spaces.
        /// </summary>
        private static string Space;//分界线
        private static readonly string defaultSpace = "  ";//默认的分界线

        /// <summary>
        /// Selects which segment ShowItem draws: the label or one of the four units.
        /// </summary>
        private enum ItemFlag
        {
            Content,
            Day,
            Hour,
            Minute,
            Second,
        }

        /// <summary>
        /// 获取计数图片
        /// </summary>
        /// <param name="rect">图片渲染区域</param>
        /// <param name="paintNumbers">是否渲染数字库</param>
        /// <param name="lineMode">单双行</param>
        /// <param name="text">文本</param>
        /// <param name="dayExt">天单位</param>
        /// <param name="hourExt">小时单位</param>
        /// <param name="minuteExt">分钟单位</param>
        /// <param name="secondExt">秒单位</param>
        /// <param name="dayBit">天位数</param>
        /// <param name="hourBit">小时单位</param>
        /// <param name="minuteBit">分钟单位</param>
        /// <param name="secondBit">秒单位</param>
        /// <param name="textColor">文本颜色</param>
        /// <param name="ft">字体样式</param>
        /// <param name="showDay">是否显示天</param>
        /// <param name="showHour">是否显示小时</param>
        /// <param name="showMinute">是否显示分钟</param>
        /// <param name="showSecond">是否显示秒</param>
        /// <param name="flag">计数标志，正计时，倒计时，到计时</param>
        /// <param name="dt">计数时间</param>
        /// <param name="dayColor">天单位颜色</param>
        /// <param name="hourColor">小时单位颜色</param>
        /// <param name="minuteColor">分钟单位颜色</param>
        /// <param name="secondColor">秒单位颜色</param>
        /// <param name="countAlignMode">对齐方式</param>
        /// <returns></returns>
        public static Bitmap GetCountBmp(Rectangle rect, bool paintNumbers, LineMode lineMode, string text, 
            string dayExt, string hourExt, string minuteExt, string secondExt, int dayBit, int hourBit, int minuteBit, int secondBit,
            Color textColor, Font ft,
            bool showDay, bool showHour, bool showMinute, bool showSecond,
            TimingFlag flag, DateTime dt,
            Color dayColor, Color hourColor, Color minuteColor, Color secondColor,
            AlignMode countAlignMode)
        {
            lock (SyncLock)
            {
                CountPlayDataHelper.rect = rect;
                CountPlayDataHelper.lineMode = lineMode;
                CountPlayDataHelper.text = text;
                // Only the day, hour and minute labels get a default: a null or empty one becomes
                // two spaces, so a visible unit without a label still leaves a gap before the
                // next. The seconds label is stored as given.
                CountPlayDataHelper.dayExt = string.IsNullOrEmpty(dayExt) ? defaultSpace : dayExt;
                CountPlayDataHelper.hourExt = string.IsNullOrEmpty(hourExt) ? defaultSpace : hourExt;
                CountPlayDataHelper.minuteExt = string.IsNullOrEmpty(minuteExt) ? defaultSpace : minuteExt;
                CountPlayDataHelper.secondExt = secondExt;
                CountPlayDataHelper.dayBit = dayBit;
                CountPlayDataHelper.hourBit = hourBit;
                CountPlayDataHelper.minuteBit = minuteBit;
                CountPlayDataHelper.secondBit = secondBit;
                CountPlayDataHelper.textColor = textColor;
                CountPlayDataHelper.ft = ft;
                CountPlayDataHelper.showDay = showDay;
                CountPlayDataHelper.showHour = showHour;
                CountPlayDataHelper.showMinute = showMinute;
                CountPlayDataHelper.showSecond = showSecond;
                CountPlayDataHelper.flag = flag;
                CountPlayDataHelper.dt = dt;
                CountPlayDataHelper.dayColor = dayColor;
                CountPlayDataHelper.hourColor = hourColor;
                CountPlayDataHelper.minuteColor = minuteColor;
                CountPlayDataHelper.secondColor = secondColor;
                CountPlayDataHelper.countAlignMode = countAlignMode;

                // The bitmap is sized to the area, so painting uses coordinates relative to its
                // top-left corner; a zero width or height makes the Bitmap constructor throw
                // ArgumentException. The caller owns the returned bitmap and must dispose it.
                Bitmap bmp = new Bitmap(rect.Width, rect.Height);
                using (Graphics g = Graphics.FromImage(bmp))
                {
                    PaintHelper(g, paintNumbers);
                }
                // ShowItem stored the unit positions relative to the bitmap; adding the area
                // origin turns them into screen positions. For example, a minute drawn at x=40 in
                // an area at X=16 ends up at 56.
                DayPt.X += rect.X;
                DayPt.Y += rect.Y;
                HourPt.X += rect.X;
                HourPt.Y += rect.Y;
                MinutePt.X += rect.X;
                MinutePt.Y += rect.Y;
                SecondPt.X += rect.X;
                SecondPt.Y += rect.Y;
                return bmp;
            }
        }

        private static void PaintHelper(Graphics g, bool paintNumbers)
        {
            // A label such as "Left:" already ends with a colon, so it gets no extra gap; "Left"
            // gets two spaces before the numbers.
            if (!string.IsNullOrEmpty(text))
            {
                if (text.EndsWith(":"))
                {
                    Space = "";
                }
                else
                {
                    Space = defaultSpace;
                }
            }
            // Any line mode other than the two handled cases leaves the bitmap blank.
            switch (lineMode)
            {
                case LineMode.SingleLine:
                    SingleLinePaint(g, paintNumbers);
                    break;
                case LineMode.DoubleLine:
                    DoubleLinePaint(g, paintNumbers);
                    break;
            }
        }

        private static string GetTimeSpanStr()
        {
            return GetActualTimeSpanStr();
        }

        /// <summary>
        /// Splits the absolute time gap into the visible units, folding every hidden larger unit
        /// into the next visible one. For 1 day 2 h 3 min 4 s with days hidden and hours shown,
        /// hours become 24 + 2 = 26. With days and hours hidden and minutes shown, minutes become
        /// (24 + 2) * 60 + 3 = 1563. Hidden smaller units are dropped, not rounded: with seconds
        /// hidden, the 4 s simply disappear.
        /// </summary>
        private static void UpdateCountingStr()
        {
            // Clearing first stops a unit that is hidden on this call from keeping its text from
            // an earlier call.
            second = minute = hour = day = "";

            int minuteCount=0, secondCount = 0, hours = 0;

            TimeSpan ts = GetTimeSpan();
            if (showDay)
            {
                day = ts.Days.ToString().PadLeft(dayBit, '0');
            }
            else
            {
                // Days are hidden, so their hours carry forward; the minute and second counts are
                // precomputed in case hours and minutes are hidden too.
                hours = ts.Days * 24;
                minuteCount = hours * 60;
                secondCount = minuteCount * 60;
            }

            if (showHour)
            {
                // A visible hour absorbs all carried time, so the lower units must not add it
                // again.
                minuteCount = 0; secondCount = 0;
                hour = (hours + ts.Hours).ToString().PadLeft(hourBit, '0');
            }
            else
            {
                minuteCount = (hours + ts.Hours) * 60;
                secondCount = minuteCount * 60;
            }

            if (showMinute)
            {
                // Same reset as for hours: once minutes are shown, the seconds field holds only
                // ts.Seconds.
                secondCount = 0;
                minute = (minuteCount + ts.Minutes).ToString().PadLeft(minuteBit, '0');
            }
            else
            {
                // Minutes are hidden, so everything still carried plus the minutes is converted to
                // seconds.
                secondCount = (minuteCount + ts.Minutes) * 60;
            }

            if (showSecond)
            {
                second = (secondCount + ts.Seconds).ToString().PadLeft(secondBit, '0');
            }
        }

        /// <summary>
        /// Builds the whole readout, each visible number followed by its unit label, so the row can
        /// be measured before drawing. When no unit is visible it returns "NA", which is measured
        /// but never drawn.
        /// </summary>
        private static string GetActualTimeSpanStr()
        {
            UpdateCountingStr();
            string tsstr = null;
            if (showDay)
            {
                tsstr += day + dayExt;
            }
            if (showHour)
            {
                tsstr += hour + hourExt;
            }
            if (showMinute)
            {
                tsstr += minute + minuteExt;
            }
            if (showSecond)
            {
                tsstr += second + secondExt;
            }
            return tsstr ?? "NA";
        }

        /// <summary>
        /// Aligns the label and readout as one row (left, right or centred) and centres that row
        /// vertically on the readout's height.
        /// </summary>
        private static void SingleLinePaint(Graphics g, bool paintNumbers)
        {
            Size fixedTextSize;
            if (string.IsNullOrEmpty(text))
                fixedTextSize = new Size(0, 0);

            else
                fixedTextSize = TextRenderer.MeasureText(g, text + Space, ft,
                    new Size(0, 0), TextFormatFlags.NoPadding);

            Size countTextSize = TextRenderer.MeasureText(g, GetActualTimeSpanStr(), ft,
                    new Size(0, 0), TextFormatFlags.NoPadding);
            // temp is half the free width. For a 128-pixel area with a 40-pixel label and a
            // 60-pixel readout it is 14, giving x = 0 for left, 14 for centre and 28 for right.
            // When the free width is odd, integer division leaves one pixel unused on the right.
            int temp = (rect.Width - fixedTextSize.Width - countTextSize.Width) / 2;
            int x,y = (rect.Height - countTextSize.Height) / 2;
            if (countAlignMode == AlignMode.Left)
            {
                x = 0;
            }
            else if (countAlignMode == AlignMode.Right)
            {
                x = 2 * temp;
            }
            else
            {
                x = temp;
            }
            // The label is drawn first so that x has advanced past it before the first unit is
            // placed.
            if (text != "")
            {
                ShowItem(ItemFlag.Content, ref x, ref y, g, paintNumbers);
            }
            if (showDay)
                ShowItem(ItemFlag.Day, ref x, ref y, g, paintNumbers);
            if (showHour)
                ShowItem(ItemFlag.Hour, ref x, ref y, g, paintNumbers);
            if (showMinute)
                ShowItem(ItemFlag.Minute, ref x, ref y, g, paintNumbers);
            if (showSecond)
                ShowItem(ItemFlag.Second, ref x, ref y, g, paintNumbers);
        }

        /// <summary>
        /// Places the label on one line and the readout on the next, each aligned on its own width;
        /// without a label, the readout is centred vertically.
        /// </summary>
        private static void DoubleLinePaint(Graphics g, bool paintNumbers)
        {
            Size fixedTextSize;
            if (string.IsNullOrEmpty(text))
                fixedTextSize = new Size(0, 0);

            else
                fixedTextSize = TextRenderer.MeasureText(g, text + Space, ft,
                    new Size(0, 0), TextFormatFlags.NoPadding);

            Size countTextSize = TextRenderer.MeasureText(g, GetActualTimeSpanStr(), ft,
                    new Size(0, 0), TextFormatFlags.NoPadding);
            int x, y;
            if (!string.IsNullOrEmpty(text))
            {
                int fix = (rect.Width - fixedTextSize.Width) / 2;
                // temp splits the leftover height into three equal gaps: above the label, between
                // the lines and below the readout. For a 32-pixel area with two 12-pixel lines,
                // temp is 2, so the label sits at y=2 and the readout at 2 + 2 + 12 = 16.
                int temp = (rect.Height - fixedTextSize.Height - countTextSize.Height) / 3;
                if (countAlignMode == AlignMode.Left)
                {
                    x = 0;
                }
                else if (countAlignMode == AlignMode.Right)
                {
                    x = 2 * fix;
                }
                else
                {
                    x = fix;
                }
                y = temp;
                ShowItem(ItemFlag.Content, ref x, ref y, g, paintNumbers);
                // y moves below the label plus one gap; x is recomputed below for the readout
                // line.
                y = y + temp + fixedTextSize.Height;
            }
            else
            {
                y = (rect.Height - countTextSize.Height) / 2;
            }
            
            // The readout line is aligned independently of the label, using the same
            // half-free-width rule as the single-line layout.
            int temp1 = (rect.Width - countTextSize.Width) / 2;
            if (countAlignMode == AlignMode.Left)
            {
                x = 0;
            }
            else if (countAlignMode == AlignMode.Right)
            {
                x = 2 * temp1;
            }
            else
            {
                x = temp1;
            }
            if (showDay)
                ShowItem(ItemFlag.Day, ref x, ref y, g, paintNumbers);
            if (showHour)
                ShowItem(ItemFlag.Hour, ref x, ref y, g, paintNumbers);
            if (showMinute)
                ShowItem(ItemFlag.Minute, ref x, ref y, g, paintNumbers);
            if (showSecond)
                ShowItem(ItemFlag.Second, ref x, ref y, g, paintNumbers);
        }

        /// <summary>
        /// 计算时差
        /// </summary>
        /// <returns></returns>
        private static TimeSpan GetTimeSpan()
        {
            // Returns the absolute distance to dt, so a target 90 seconds ahead and one 90 seconds
            // behind both give 1 min 30 s; the sign is never kept.
            if (DateTime.Now > dt)
            {
                return DateTime.Now - dt;
            }
            return dt - DateTime.Now;
        }

        /// <summary>
        /// Draws one segment at (x, y) in its colour and advances x by the segment's measured
        /// width, so successive calls lay the segments out left to right. The unit strings are
        /// refreshed from the clock first, so the digits drawn reflect the time at the moment each
        /// segment is drawn.
        /// </summary>
        private static void ShowItem(ItemFlag itemFlag, ref int x, ref int y, Graphics g, bool paintNumbers)
        {
            UpdateCountingStr();
            TimeSpan ts = GetTimeSpan();
            if (ItemFlag.Content == itemFlag)
            {
                if (lineMode == 0)//单行,需要加上字符分割线
                {
                    TextRenderer.DrawText(g, text + Space, ft, new Point(x, y), textColor, TextFormatFlags.NoPadding);
                    // Advancing by the width including the separator leaves the gap before the
                    // first unit.
                    x += TextRenderer.MeasureText(g, text + Space, ft, new System.Drawing.Size(0, 0), TextFormatFlags.NoPadding).Width;
                }
                else
                {
                    TextRenderer.DrawText(g, text, ft, new Point(x, y), textColor, TextFormatFlags.NoPadding);
                    x += TextRenderer.MeasureText(g, text, ft, new System.Drawing.Size(0, 0), TextFormatFlags.NoPadding).Width;
                }
            }
            else if (ItemFlag.Day == itemFlag)
            {
                // Each unit records its own start x; all four Y values are set together, so after
                // a row is drawn they all hold that row's y.
                DayPt.X = x;
                DayPt.Y = HourPt.Y = MinutePt.Y = SecondPt.Y = y;
                TextRenderer.DrawText(g, day + dayExt, ft, new Point(x, y), dayColor, TextFormatFlags.NoPadding);
                x = x + System.Windows.Forms.TextRenderer.MeasureText(g, day + dayExt, ft, new Size(0, 0), TextFormatFlags.NoPadding).Width;
            }
            else if (ItemFlag.Hour == itemFlag)
            {
                HourPt.X = x;
                DayPt.Y = HourPt.Y = MinutePt.Y = SecondPt.Y = y;
                TextRenderer.DrawText(g, hour + hourExt, ft, new Point(x, y), hourColor, TextFormatFlags.NoPadding);
                x = x + TextRenderer.MeasureText(g, hour + hourExt, ft, new Size(0, 0), TextFormatFlags.NoPadding).Width;
            }
            else if (ItemFlag.Minute == itemFlag)
            {
                MinutePt.X = x;
                DayPt.Y = HourPt.Y = MinutePt.Y = SecondPt.Y = y;
                TextRenderer.DrawText(g, minute + minuteExt, ft, new Point(x, y), minuteColor, TextFormatFlags.NoPadding);
                x = x + TextRenderer.MeasureText(g, minute + minuteExt, ft, new Size(0, 0), TextFormatFlags.NoPadding).Width;
            }
            else if (ItemFlag.Second == itemFlag)
            {
                SecondPt.X = x;
                DayPt.Y = HourPt.Y = MinutePt.Y = SecondPt.Y = y;
                TextRenderer.DrawText(g, second + secondExt, ft, new Point(x, y), secondColor, TextFormatFlags.NoPadding);
                x = x + TextRenderer.MeasureText(g, second + secondExt, ft, new Size(0, 0), TextFormatFlags.NoPadding).Width;
            }
        }
    }
}
