using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

using LEDCommon;

namespace LEDPlayData
{
    /// <summary>
    /// 表盘帮助类
    /// </summary>
    public static class WatchPlayDataHelper
    {
        /// <summary>
        /// Guards the static fields below, which every call overwrites.
        /// </summary>
        private static object SyncLock = new object();

        /// <summary>
        /// Date text drawn on the dial; the card writes the year, month and day from its number
        /// library at YearPt, MonthPt and DayPt.
        /// </summary>
        private static readonly string DateLayout = "yyyy-MM-dd";

        /// <summary>
        /// The dial's own text has no colour setting; it takes the red WatchPlayData gives the
        /// date and week by default.
        /// </summary>
        private static readonly Color TextColor = Color.Red;

        private static readonly string[] RomaNumbers = { "XII", "I", "II", "III", "IV", "V", "VI", "VII", "VIII", "IX", "X", "XI" };

        /// <summary>
        /// Outputs of the last GetDialBmp call, in screen coordinates; they are overwritten on
        /// every call.
        /// </summary>
        public static Point YearPt { get; private set; }
        public static Point MonthPt { get; private set; }
        public static Point DayPt { get; private set; }
        public static Point WeekPt { get; private set; }

        /// <summary>
        /// 指针长度(像素)
        /// </summary>
        public static int HourWheelLen { get; private set; }
        public static int MinuteWheelLen { get; private set; }
        public static int SecondWheelLen { get; private set; }

        /// <summary>
        /// 获取表盘位图
        /// </summary>
        /// <param name="rect">绘制区域</param>
        /// <param name="renderDots">是否绘制屏端自绘的部分(指针、日期数字、星期名)</param>
        /// <param name="text">表盘文字</param>
        /// <param name="font">字体</param>
        /// <param name="showDate">显示日期</param>
        /// <param name="showWeek">显示星期</param>
        /// <param name="weekHead">星期头</param>
        /// <param name="week">星期名</param>
        /// <returns>区域大小的位图,调用者负责释放</returns>
        public static Bitmap GetDialBmp(Rectangle rect, bool renderDots, string text, Font font, bool showDate, bool showWeek, string weekHead, string week,
            int minutePointSize, DialPointType minutePointType, Color minutePointColor,
            DialPointType hour369PointType, Color hour369PointColor, int hour369PointSize,
            Color hourPointColor, int hourPointSize, DialPointType hourPointType,
            Color hourWheelColor, int hourWheelWidth, Color minuteWheelColor, int minuteWheelWidth, Color secondWheelColor, int secondWheelWidth,
            JetLag jetLagType, int jetLagValue)
        {
            lock (SyncLock)
            {
                Bitmap bmp = new Bitmap(rect.Width, rect.Height);
                Point center = new Point(rect.Width / 2, rect.Height / 2);
                int radius = Math.Min(rect.Width, rect.Height) / 2;
                int pointSize = Math.Max(minutePointSize, Math.Max(hour369PointSize, hourPointSize));
                // The points sit on a ring just inside the edge; the hands stay inside that ring.
                int ring = radius - pointSize / 2 - 1;
                int inner = Math.Max(ring - pointSize / 2 - 1, 0);
                HourWheelLen = inner / 2;
                MinuteWheelLen = inner * 3 / 4;
                SecondWheelLen = inner * 9 / 10;

                Point year = Point.Empty, month = Point.Empty, day = Point.Empty, weekPt = Point.Empty;
                DateTime now = BITools.GetDatetime(jetLagType, jetLagValue);
                using (Graphics g = Graphics.FromImage(bmp))
                {
                    g.SmoothingMode = SmoothingMode.AntiAlias;
                    // Sixty points, one a minute; every fifth is an hour point and 12, 3, 6 and 9
                    // have their own style.
                    for (int i = 0; i < 60; i++)
                    {
                        double angle = i * Math.PI / 30;
                        Point pt = new Point(center.X + (int)Math.Round(ring * Math.Sin(angle)), center.Y - (int)Math.Round(ring * Math.Cos(angle)));
                        if (i % 15 == 0)
                        {
                            DrawPoint(g, hour369PointType, pt, hour369PointSize, hour369PointColor, i / 5, font);
                        }
                        else if (i % 5 == 0)
                        {
                            DrawPoint(g, hourPointType, pt, hourPointSize, hourPointColor, i / 5, font);
                        }
                        else
                        {
                            DrawPoint(g, minutePointType, pt, minutePointSize, minutePointColor, -1, font);
                        }
                    }

                    var flags = TextFormatFlags.NoPadding;
                    // Text in the upper half, date and week in the lower half, each centred.
                    if (!string.IsNullOrEmpty(text))
                    {
                        Size sz = TextRenderer.MeasureText(g, text, font, Size.Empty, flags);
                        TextRenderer.DrawText(g, text, font, new Point(center.X - sz.Width / 2, center.Y - inner / 2 - sz.Height / 2), TextColor, flags);
                    }
                    int y = center.Y + inner / 4;
                    if (showDate)
                    {
                        FormatStringPos yp = new FormatStringPos(0, 4), mp = new FormatStringPos(5, 2), dp = new FormatStringPos(8, 2);
                        FormatString fs = new FormatString(now.ToString(DateLayout), new[] { yp, mp, dp });
                        Size sz = FormatStringHelper.MeasureFormatString(fs, font, Size.Empty, false);
                        int x = center.X - sz.Width / 2;
                        FormatStringHelper.ShowFormatString(fs, ref x, y, g, font, TextColor, renderDots, Size.Empty, false);
                        year = yp.Pt;
                        month = mp.Pt;
                        day = dp.Pt;
                        y += sz.Height;
                    }
                    if (showWeek)
                    {
                        string head = weekHead ?? "";
                        FormatStringPos wp = new FormatStringPos(head.Length, -1);
                        FormatString fs = new FormatString(head + week, new[] { wp });
                        Size sz = FormatStringHelper.MeasureFormatString(fs, font, Size.Empty, false);
                        int x = center.X - sz.Width / 2;
                        FormatStringHelper.ShowFormatString(fs, ref x, y, g, font, TextColor, renderDots, Size.Empty, false);
                        weekPt = wp.Pt;
                    }

                    if (renderDots)
                    {
                        // Hands at the shown time; the hour hand moves on with the minutes.
                        DrawHand(g, center, (now.Hour % 12 + now.Minute / 60.0) * Math.PI / 6, HourWheelLen, hourWheelColor, hourWheelWidth);
                        DrawHand(g, center, now.Minute * Math.PI / 30, MinuteWheelLen, minuteWheelColor, minuteWheelWidth);
                        DrawHand(g, center, now.Second * Math.PI / 30, SecondWheelLen, secondWheelColor, secondWheelWidth);
                    }
                }
                YearPt = new Point(rect.X + year.X, rect.Y + year.Y);
                MonthPt = new Point(rect.X + month.X, rect.Y + month.Y);
                DayPt = new Point(rect.X + day.X, rect.Y + day.Y);
                WeekPt = new Point(rect.X + weekPt.X, rect.Y + weekPt.Y);
                return bmp;
            }
        }

        /// <summary>
        /// Draws one dial point centred on pt. Digital and Roma write the hour number; a minute
        /// point (hour -1) of those types is drawn as a circle.
        /// </summary>
        private static void DrawPoint(Graphics g, DialPointType type, Point pt, int size, Color color, int hour, Font font)
        {
            if (hour >= 0 && (type == DialPointType.Digital || type == DialPointType.Roma))
            {
                string s = type == DialPointType.Digital ? (hour == 0 ? 12 : hour).ToString() : RomaNumbers[hour];
                Size sz = TextRenderer.MeasureText(g, s, font, Size.Empty, TextFormatFlags.NoPadding);
                TextRenderer.DrawText(g, s, font, new Point(pt.X - sz.Width / 2, pt.Y - sz.Height / 2), color, TextFormatFlags.NoPadding);
                return;
            }
            if (size <= 0)
            {
                return;
            }
            using (SolidBrush brush = new SolidBrush(color))
            {
                Rectangle r = new Rectangle(pt.X - size / 2, pt.Y - size / 2, size, size);
                if (type == DialPointType.Rect)
                {
                    g.FillRectangle(brush, r);
                }
                else
                {
                    g.FillEllipse(brush, r);
                }
            }
        }

        private static void DrawHand(Graphics g, Point center, double angle, int len, Color color, int width)
        {
            using (Pen pen = new Pen(color, Math.Max(width, 1)))
            {
                g.DrawLine(pen, center, new Point(center.X + (int)Math.Round(len * Math.Sin(angle)), center.Y - (int)Math.Round(len * Math.Cos(angle))));
            }
        }
    }
}
