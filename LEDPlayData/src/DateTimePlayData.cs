/*
 * Holds the settings of one date-and-time partition: a clock offset byte, layout options, a font,
 * three format objects, and for each of year, month, day, week, hour, minute and second an enable
 * byte, a position and a colour. Each Show* and *Format2 setter recomputes the matching enable
 * bytes, so they stay consistent whichever of the two is assigned last. GenerateData builds a
 * week-name library and a digit library, renders through DateTimePlayDataHelper.GetDateTimeBmp
 * only to collect the item positions that helper exposes statically, then serialises header,
 * geometry, offset, glyph sizes, seven item records and both libraries. PaintOnBackGround performs
 * the same rendering onto a preview background.
 */
using System;
using System.Drawing;
using System.IO;
using LEDCommon;
using LEDTypes;

namespace LEDPlayData
{
    [Serializable]
    public class DateTimePlayData :ILedPartitionPlayData
    {
        #region 结构

        /// <summary>
        /// Per-item output values. attr is a field, so setters such as X or DayPt change this
        /// stored copy in place rather than a temporary copy.
        /// </summary>
        [Serializable]
        struct DateTimeAttr
        {
            public PartitionPublicInfo info;

            /// <summary>
            /// Encoded clock offset; written raw to the output and decoded by BITools.FromJetLag
            /// into an offset kind and hour count before rendering.
            /// </summary>
            public byte jetlag;

            /// <summary>
            /// Enable bytes use 0 for shown and 1 for hidden, as set by the Enable*2 methods.
            /// </summary>
            public byte yearEnable;
            public Point yearPt;
            public Color yearColor;
            /// <summary>
            /// Number of bytes in the week-library length field.
            /// </summary>
            public static readonly int LenOfWordLib = 2;

            /// <summary>
            /// Number of bytes in the digit-library length field.
            /// </summary>
            public static readonly int LenOfNumberLib = 2;

            public byte monthEnable;
            public Point monthPt;
            public Color monthColor;

            public byte dayEnable;
            public Point dayPt;
            public Color dayColor;

            public byte weekEnable;
            public Point weekPt;
            public Color weekColor;

            public byte hourEnable;
            public Point hourPt;
            public Color hourColor;

            public byte minuteEnable;
            public Point minutePt;
            public Color minuteColor;

            public byte secondEnable;
            public Point secondPt;
            public Color secondColor;

            /// <summary>
            /// Byte counts for each item's X and Y in the output, separate from the LenOfXY used
            /// for the partition rectangle.
            /// </summary>
            public static readonly int LenOfPosX = 2;
            public static readonly int LenOfPosY = 2;
        }

        #endregion

        private DateTimeAttr attr;

        private Font libFont;
        private LineMode lineMode;
        private string timeFormat;
        private string dateFormat;
        private WeekFormat weekFormat2;
        /// <summary>
        /// Assigning recomputes WeekEnable. GenerateData reads WeekLib from this object without a
        /// null check, so a null here makes generation throw NullReferenceException.
        /// </summary>
        public WeekFormat WeekFormat2
        {
            get { return this.weekFormat2; }
            set { this.weekFormat2 = value; this.EnableWeek2(); }
        }
        private TimeFormat timeFormat2;
        /// <summary>
        /// Assigning recomputes the hour, minute and second enable bytes from which unit positions
        /// the format defines.
        /// </summary>
        public TimeFormat TimeFormat2
        {
            get { return this.timeFormat2; }
            set { this.timeFormat2 = value; this.EnableTime2(); }
        }
        private DateFormat dateFormat2;
        /// <summary>
        /// Assigning recomputes the year, month and day enable bytes from which positions the
        /// format defines.
        /// </summary>
        public DateFormat DateFormat2
        {
            get { return this.dateFormat2; }
            set { this.dateFormat2 = value; this.EnableDate2(); }
        }
        /// <summary>
        /// These take effect only through their properties, whose setters re-run the matching
        /// Enable*2; writing the fields directly would leave the enable bytes unchanged.
        /// </summary>
        private bool showDate;  //设置是否参加打包数据
        private bool showTime;  //设置是否参加打包数据
        private bool showWeek;  //设置是否参加打包数据
        public int X
        {
            get { return attr.info.x; }
            set { attr.info.x = value; }
        }

        public int Y
        {
            get { return attr.info.y; }
            set { attr.info.y = value; }
        }

        public int Width
        {
            get { return attr.info.width; }
            set { attr.info.width = value; }
        }

        public int Height
        {
            get { return attr.info.height; }
            set { attr.info.height = value; }
        }

        public LineMode LineMode
        {
            get { return this.lineMode; }
            set { this.lineMode = value; }
        }

        /// <summary>
        /// Align and DblLineStyle are passed only to GetDateTimeBmp; they shape the computed
        /// positions but are not written to the output themselves.
        /// </summary>
        private AlignMode align;

        public AlignMode Align
        {
            get { return align; }
            set { align = value; }
        }
        private DoubleLineStyle dblLineStyle;


        public DoubleLineStyle DblLineStyle
        {
            get { return dblLineStyle; }
            set { dblLineStyle = value; }
        }
        public string DateFormat
        {
            get { return this.dateFormat; }
            set { this.dateFormat = value; }
        }

        /// <summary>
        /// Sets each time enable byte to 0 when time is shown, a format is set and that format has
        /// a position for the unit, otherwise to 1. Example: ShowTime true with a format lacking
        /// SecondPos gives hour 0, minute 0, second 1; ShowTime false gives 1 for all three
        /// whatever the format.
        /// </summary>
        private void EnableTime2()
        {
            if (this.ShowTime && this.TimeFormat2 != null)
            {
                byte b = 0, b1 = 1;
                this.HourEnable = this.TimeFormat2.HourPos != null ? b : b1;
                this.MinuteEnable = this.TimeFormat2.MinutePos != null ? b : b1;
                this.SecondEnable = this.TimeFormat2.SecondPos != null ? b : b1;
            }
            else
            {
                this.HourEnable = this.MinuteEnable = this.SecondEnable = 1;
            }
        }

        /// <summary>
        /// Week has a single enable byte: 0 only when ShowWeek is true and a week format is set.
        /// </summary>
        private void EnableWeek2()
        {
            if (this.ShowWeek && this.WeekFormat2 != null)
            {
                this.WeekEnable = 0;
            }
            else
            {
                this.WeekEnable = 1;
            }
        }

        /// <summary>
        /// Same rule as EnableTime2, applied to year, month and day through YearPos, MonthPos and
        /// DayPos.
        /// </summary>
        private void EnableDate2()
        {
            if (this.ShowDate && this.DateFormat2 != null)
            {
                byte b = 0, b1 = 1;
                this.YearEnable = this.DateFormat2.YearPos != null ? b : b1;
                this.MonthEnable = this.DateFormat2.MonthPos != null ? b : b1;
                this.DayEnable = this.DateFormat2.DayPos != null ? b : b1;
            }
            else
            {
                this.YearEnable = this.MonthEnable = this.DayEnable = 1;
            }
        }

        public string TimeFormat
        {
            get { return this.timeFormat; }
            set { this.timeFormat = value; }
        }
        
        public Font LibFont
        {
            get { return this.libFont; }
            set { this.libFont = value; }
        }

        /// <summary>
        /// The same raw byte is both written to the output and decoded for rendering, so the two
        /// always agree.
        /// </summary>
        public byte JetLag
        {
            get { return attr.jetlag; }
            set { attr.jetlag = value; }
        }

        public bool ShowDate
        {
            get { return this.showDate; }
            set { this.showDate = value; this.EnableDate2(); }
        }

        public bool ShowTime
        {
            get { return this.showTime; }
            set { this.showTime = value; this.EnableTime2(); }
        }

        public bool ShowWeek
        {
            get { return this.showWeek; }
            set { this.showWeek = value; this.EnableWeek2(); }
        }

        /// <summary>
        /// Year and month enable bytes and positions are private, while day, hour, minute, second
        /// and week enable bytes have public setters; a value assigned to those is replaced the
        /// next time a Show* or *Format2 setter runs.
        /// </summary>
        private byte YearEnable
        {
            get { return attr.yearEnable; }
            set { attr.yearEnable = value; }
        }
        private Point YearPt
        {
            get { return attr.yearPt; }
            set { attr.yearPt = value; }
        }

        public Color YearColor
        {
            get { return attr.yearColor; }
            set { attr.yearColor = value; }
        }

        private byte MonthEnable
        {
            get { return attr.monthEnable; }
            set { attr.monthEnable = value; }
        }
        private Point MonthPt
        {
            get { return attr.monthPt; }
            set { attr.monthPt = value; }
        }

        public Color MonthColor
        {
            get { return attr.monthColor; }
            set { attr.monthColor = value; }
        }

        public byte DayEnable
        {
            get { return attr.dayEnable; }
            set { attr.dayEnable = value; }
        }
        /// <summary>
        /// Public, but GenerateData overwrites it from the helper, so an assigned position lasts
        /// only until the next generation.
        /// </summary>
        public Point DayPt
        {
            get { return attr.dayPt; }
            set { attr.dayPt = value; }
        }

        public Color DayColor
        {
            get { return attr.dayColor; }
            set { attr.dayColor = value; }
        }

        public byte HourEnable
        {
            get { return attr.hourEnable; }
            set { attr.hourEnable = value; }
        }
        public Point HourPt
        {
            get { return attr.hourPt; }
            set { attr.hourPt = value; }
        }

        public Color HourColor
        {
            get { return attr.hourColor; }
            set { attr.hourColor = value; }
        }
        public byte MinuteEnable
        {
            get { return attr.minuteEnable; }
            set { attr.minuteEnable = value; }
        }

        public Point MinutePt
        {
            get { return attr.minutePt; }
            set { attr.minutePt = value; }
        }

        public Color MinuteColor
        {
            get { return attr.minuteColor; }
            set { attr.minuteColor = value; }
        }

        public byte SecondEnable
        {
            get { return attr.secondEnable; }
            set { attr.secondEnable = value; }
        }

        public Point SecondPt
        {
            get { return attr.secondPt; }
            set { attr.secondPt = value; }
        }
        public Color SecondColor
        {
            get { return attr.secondColor; }
            set { attr.secondColor = value; }
        }

        public byte WeekEnable
        {
            get { return attr.weekEnable; }
            set { attr.weekEnable = value; }
        }

        public Point WeekPt
        {
            get { return attr.weekPt; }
            set { attr.weekPt = value; }
        }

        public Color WeekColor
        {
            get { return attr.weekColor; }
            set { attr.weekColor = value; }
        }

        /// <summary>
        /// reserved is written verbatim after the partition size and MemoryStream.Write throws on a
        /// null buffer, so the array must exist; five bytes is its fixed size in the output.
        /// </summary>
        public DateTimePlayData()
        {
            //为保留字节开辟大小
            attr.info.reserved = new byte[5];

        }

        public void CalcDataSize(ScreenColorType clrType)
        {

        }

        /// <summary>
        /// Produces the partition's output block; field order and byte sizes here are the format.
        /// WeekFormat2 must be set, and the thresholds and display.datapolar only affect font
        /// library conversion.
        /// </summary>
        public byte[] GenerateData(ScreenBasicConfiguration screen, DisplayConfiguration display, int rThreshold, int gThreshold, int bThreshold)
        {
            byte[] result;

            using (MemoryStream ms = new MemoryStream())
            {
                // Week glyph dimensions, written below as single bytes before the digit
                // dimensions.
                int weekRows, weekCols;
                //一周星期数据
                byte[] weekBits = LedPlayDataHelper.GetLibrary(this.WeekFormat2.WeekLib, this.LibFont, display.datapolar, rThreshold, gThreshold, bThreshold, out weekRows, out weekCols);

                int rows, cols;
                //数字库字模
                byte[] timeBits = LedPlayDataHelper.GetWordLibrary(System.Configuration.ConfigurationManager.AppSettings["NumberLib"], this.LibFont, display.datapolar, rThreshold, gThreshold, bThreshold, out rows, out cols);

                // Decodes the stored offset byte into the offset kind and hour count the renderer
                // needs; the encoded byte itself is written further down.
                LEDCommon.JetLag jetlag = default(LEDCommon.JetLag);
                int hour = 0;
                BITools.FromJetLag(this.JetLag, out jetlag, out hour);
                using (Bitmap dt=DateTimePlayDataHelper.GetDateTimeBmp(new Rectangle(attr.info.x, attr.info.y, attr.info.width, attr.info.height),
                    this.LineMode, false, jetlag, hour, this.DateFormat2, this.TimeFormat2, this.WeekFormat2, this.LibFont, this.ShowDate, this.ShowTime, ShowWeek,
                    YearColor, HourColor, WeekColor,DblLineStyle,Align))
	            {
                    // Copies the positions from the helper's static properties right after
                    // rendering; the bitmap is discarded, so these positions are the only result
                    // used.
                    this.YearPt = DateTimePlayDataHelper.YearPt;			 
                    this.MonthPt = DateTimePlayDataHelper.MonthPt;
                    this.DayPt = DateTimePlayDataHelper.DayPt;
                    this.HourPt = DateTimePlayDataHelper.HourPt;
                    this.MinutePt = DateTimePlayDataHelper.MinutePt;
                    this.SecondPt = DateTimePlayDataHelper.SecondPt;
                    this.WeekPt = DateTimePlayDataHelper.WeekPt;
	            }
                
                //写文件头
                ms.Write(LedPlayDataContants.Header, 0, LedPlayDataContants.Header.Length);

                //写时间日期
                ms.WriteByte(LedPlayDataContants.DateTimeFlag);
                //写序号
                ms.WriteByte(this.attr.info.number);

                // Partition rectangle in the byte counts PartitionPublicInfo defines, followed by
                // the reserved bytes.
                byte[] btsX = BITools.IntToBytes(this.attr.info.x, PartitionPublicInfo.LenOfXY, DataType.Int);
                byte[] btsY = BITools.IntToBytes(this.attr.info.y, PartitionPublicInfo.LenOfXY, DataType.Int);
                byte[] btsWidth = BITools.IntToBytes(this.attr.info.width, PartitionPublicInfo.LenOfWH, DataType.Int);
                byte[] btsHeight = BITools.IntToBytes(this.attr.info.height, PartitionPublicInfo.LenOfWH, DataType.Int);
                ms.Write(btsX, 0, btsX.Length);
                ms.Write(btsY, 0, btsY.Length);
                ms.Write(btsWidth, 0, btsWidth.Length);
                ms.Write(btsHeight, 0, btsHeight.Length);
                ms.Write(this.attr.info.reserved, 0, this.attr.info.reserved.Length);

                //写时差
                ms.WriteByte(this.JetLag);

                // Glyph sizes as single bytes: week rows and columns, then digit rows and columns;
                // each cast keeps only the low 8 bits.
                ms.WriteByte((byte)weekRows);
                ms.WriteByte((byte)weekCols);
                ms.WriteByte((byte)rows);
                ms.WriteByte((byte)cols);

                //时间日期数据项
                //year
                ms.WriteByte(this.YearEnable);
                // Each item record is its enable byte, X and Y in LenOfPosX and LenOfPosY bytes,
                // then the colour from ColorToBts for screen.ScreenGray. Items are written as
                // year, month, day, week, hour, minute, second.
                btsX = BITools.IntToBytes(this.YearPt.X, DateTimePlayData.DateTimeAttr.LenOfPosX, DataType.Int);
                btsY = BITools.IntToBytes(this.YearPt.Y, DateTimePlayData.DateTimeAttr.LenOfPosY, DataType.Int);
                byte[] btsClr = LedPlayDataHelper.ColorToBts(YearColor, screen.ScreenGray);
                ms.Write(btsX, 0, btsX.Length);
                ms.Write(btsY, 0, btsY.Length);
                ms.Write(btsClr, 0, btsClr.Length);

                //month
                ms.WriteByte(this.MonthEnable);
                btsX = BITools.IntToBytes(this.MonthPt.X, DateTimePlayData.DateTimeAttr.LenOfPosX, DataType.Int);
                btsY = BITools.IntToBytes(this.MonthPt.Y, DateTimePlayData.DateTimeAttr.LenOfPosY, DataType.Int);
                btsClr = LedPlayDataHelper.ColorToBts(MonthColor, screen.ScreenGray);
                ms.Write(btsX, 0, btsX.Length);
                ms.Write(btsY, 0, btsY.Length);
                ms.Write(btsClr, 0, btsClr.Length);

                //day
                ms.WriteByte(this.DayEnable);
                btsX = BITools.IntToBytes(this.DayPt.X, DateTimePlayData.DateTimeAttr.LenOfPosX, DataType.Int);
                btsY = BITools.IntToBytes(this.DayPt.Y, DateTimePlayData.DateTimeAttr.LenOfPosY, DataType.Int);
                btsClr = LedPlayDataHelper.ColorToBts(DayColor, screen.ScreenGray);
                ms.Write(btsX, 0, btsX.Length);
                ms.Write(btsY, 0, btsY.Length);
                ms.Write(btsClr, 0, btsClr.Length);

                //week
                ms.WriteByte(this.WeekEnable);
                // Week sits between day and hour in the record sequence, unlike its place among
                // the properties.
                btsX = BITools.IntToBytes(this.WeekPt.X, DateTimePlayData.DateTimeAttr.LenOfPosX, DataType.Int);
                btsY = BITools.IntToBytes(this.WeekPt.Y, DateTimePlayData.DateTimeAttr.LenOfPosY, DataType.Int);
                btsClr = LedPlayDataHelper.ColorToBts(WeekColor, screen.ScreenGray);
                ms.Write(btsX, 0, btsX.Length);
                ms.Write(btsY, 0, btsY.Length);
                ms.Write(btsClr, 0, btsClr.Length);

                 //hour
                ms.WriteByte(this.HourEnable);
                btsX = BITools.IntToBytes(this.HourPt.X, DateTimePlayData.DateTimeAttr.LenOfPosX, DataType.Int);
                btsY = BITools.IntToBytes(this.HourPt.Y, DateTimePlayData.DateTimeAttr.LenOfPosY, DataType.Int);
                btsClr = LedPlayDataHelper.ColorToBts(HourColor, screen.ScreenGray);
                ms.Write(btsX, 0, btsX.Length);
                ms.Write(btsY, 0, btsY.Length);
                ms.Write(btsClr, 0, btsClr.Length);

                 //minute
                ms.WriteByte(this.MinuteEnable);
                btsX = BITools.IntToBytes(this.MinutePt.X, DateTimePlayData.DateTimeAttr.LenOfPosX, DataType.Int);
                btsY = BITools.IntToBytes(this.MinutePt.Y, DateTimePlayData.DateTimeAttr.LenOfPosY, DataType.Int);
                btsClr = LedPlayDataHelper.ColorToBts(MinuteColor, screen.ScreenGray);
                ms.Write(btsX, 0, btsX.Length);
                ms.Write(btsY, 0, btsY.Length);
                ms.Write(btsClr, 0, btsClr.Length);

                 //second
                ms.WriteByte(this.SecondEnable);
                btsX = BITools.IntToBytes(this.SecondPt.X, DateTimePlayData.DateTimeAttr.LenOfPosX, DataType.Int);
                btsY = BITools.IntToBytes(this.SecondPt.Y, DateTimePlayData.DateTimeAttr.LenOfPosY, DataType.Int);
                btsClr = LedPlayDataHelper.ColorToBts(SecondColor, screen.ScreenGray);
                ms.Write(btsX, 0, btsX.Length);
                ms.Write(btsY, 0, btsY.Length);
                ms.Write(btsClr, 0, btsClr.Length);
                
                //星期库
                byte[] btsWeekLibLen = BITools.IntToBytes(weekBits.Length, DateTimePlayData.DateTimeAttr.LenOfWordLib, DataType.Int);

                //数字
                byte[] btsNumLibLen = BITools.IntToBytes(timeBits.Length, DateTimePlayData.DateTimeAttr.LenOfNumberLib, DataType.Int);
                // Both lengths are written before both libraries, in the same week-then-digit
                // order, so the digit library starts right after the number of week-library bytes
                // given by the first length.
                ms.Write(btsWeekLibLen, 0, btsWeekLibLen.Length);
                ms.Write(btsNumLibLen, 0, btsNumLibLen.Length);

                ms.Write(weekBits, 0, weekBits.Length);
                ms.Write(timeBits, 0, timeBits.Length);

                // Rewind so Read starts at the first byte; result is sized to the whole stream.
                ms.Seek(0, SeekOrigin.Begin);
                result = new byte[ms.Length];
                ms.Read(result, 0, (int)ms.Length);
            }

            return result;
        }

        /// <summary>
        /// Draws the partition onto a background, creating a width×height bitmap when null and
        /// handing it back through ref. Uses the same rendering call and arguments as GenerateData
        /// but leaves the stored positions untouched.
        /// </summary>
        public void PaintOnBackGround(int width, int height, ref Bitmap backgroumd)
        {
            if (backgroumd == null)
            {
                backgroumd = new Bitmap(width, height);
            }
            LEDCommon.JetLag jetlag = default(LEDCommon.JetLag);
            int hour = 0;
            using (Graphics g = Graphics.FromImage(backgroumd))
            {
                // Decoded on every paint from the current JetLag, so the preview uses the same
                // offset as generation.
                BITools.FromJetLag(this.JetLag, out jetlag, out hour);
                using (Bitmap dt = DateTimePlayDataHelper.GetDateTimeBmp(new Rectangle(attr.info.x, attr.info.y, attr.info.width, attr.info.height),
                    this.LineMode, false, jetlag, hour, this.DateFormat2, this.TimeFormat2, this.WeekFormat2, this.LibFont, this.ShowDate, this.ShowTime, ShowWeek,
                    YearColor, HourColor, WeekColor,DblLineStyle,Align))
                {
                    // Draws the rendering into the partition's own rectangle on the background.
                    g.DrawImage(dt, new Rectangle(attr.info.x, attr.info.y, attr.info.width, attr.info.height));
                }
            }
        }

        /// <summary>
        /// Stored as a byte; values outside 0–255 keep only their low 8 bits, e.g. 300 becomes 44.
        /// </summary>
        public int Number
        {
            get { return this.attr.info.number; }
            set { this.attr.info.number = (byte)value; }
        }

        /// <summary>
        /// Returns DateTime, the same value CountPlayData returns.
        /// </summary>
        public JmEndFlag GetJmEndFlag()
        {
            return JmEndFlag.DateTime;
        }
    }
}
