/*
 * Holds the settings of one counting partition in a single private struct that every property
 * reads and writes. The settings are the target moment, the timing flag, and for each of days,
 * hours, minutes and seconds a visibility switch, a format, a digit width and a colour.
 * GenerateData first renders the partition through CountPlayDataHelper.GetCountBmp only to read
 * back the unit positions the helper exposes in its static DayPt, HourPt, MinutePt and SecondPt.
 * It then serialises header, geometry, target time, four unit records and a digit font library
 * into one byte array. PaintOnBackGround draws the same rendering onto a preview background.
 */
using System;
using System.IO;
using System.Drawing;
using LEDCommon;
using LEDTypes;

namespace LEDPlayData
{
    [Serializable]
    public class CountPlayData : ILedPartitionPlayData
    {
        #region 结构属性

        /// <summary>
        /// Value-type bundle of every setting. Because attr is a field rather than a property,
        /// assignments such as attr.info.x = value change the stored copy in place; turning attr
        /// into a property would make those setters change a temporary copy.
        /// </summary>
        [Serializable]
        struct CountAttr
        {
            public PartitionPublicInfo info;
            public TimingFlag flag;

            /// <summary>
            /// GenerateData writes this as seven single bytes: century, year within century, month,
            /// day, hour, minute, second.
            /// </summary>
            public DateTime dt;//时间
            public bool showDay;//是否显示天
            /// <summary>
            /// No property sets this or the other three unit positions; GenerateData fills them
            /// from CountPlayDataHelper just before writing them, so any earlier value is replaced.
            /// </summary>
            public Point dayPt; //坐标
            public Color dayColor;//颜色
            public bool showHour;
            public Point hourPt;
            public Color hourColor;
            public bool showMinute;
            public Point minutePt;
            public Color minuteColor;
            public bool showSecond;
            public Point secondPt;
            public Color secondColor;
            public static readonly int LenOfYear = 2;
            public Font ft;//字体
            public LineMode lineMode;//显示模式：横向，纵向
            public string text; //显示文本
            public Color textColor;//颜色


            public string dayFormat;//格式串：如"0.00"
            public string hourFormat;
            public string minuteFormat;
            public string secondFormat;

            public int dayBit;//宽度，当数据大小超出宽度是会被截取，小于宽度时会高位补0
            public int hourBit;
            public int minuteBit;
            public int secondBit;

            public AlignMode countAlignMode;//自动排列时的对齐方式

            /// <summary>
            /// Number of bytes used for the length field written just before the digit library.
            /// </summary>
            public static readonly int LenOfNumberLib = 2;
        }

        #endregion

        private CountAttr attr;

        public DateTime Dt
        {
            get { return this.attr.dt; }
            set { this.attr.dt = value; }
        }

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
            get { return this.attr.lineMode; }
            set { this.attr.lineMode = value; }
        }

        public Color DayColor
        {
            get { return this.attr.dayColor; }
            set { this.attr.dayColor = value; }

        }

        public Color HourColor
        {
            get { return this.attr.hourColor; }
            set { this.attr.hourColor = value; }

        }

        public Color MinuteColor
        {
            get { return this.attr.minuteColor; }
            set { this.attr.minuteColor = value; }

        }

        public Color SecondColor
        {
            get { return this.attr.secondColor; }
            set { this.attr.secondColor = value; }

        }

        public string Text
        {
            get { return this.attr.text; }
            set { this.attr.text = value; }
        }

        

        public Color TextColor
        {
            get { return this.attr.textColor; }
            set { this.attr.textColor = value; }

        }

        public bool ShowDay
        {
            get { return this.attr.showDay; }
            set { this.attr.showDay = value; }

        }

        public bool ShowHour
        {
            get { return this.attr.showHour; }
            set { this.attr.showHour = value; }

        }

        public bool ShowMinute
        {
            get { return this.attr.showMinute; }
            set { this.attr.showMinute = value; }

        }

        public bool ShowSecond
        {
            get { return this.attr.showSecond; }
            set { this.attr.showSecond = value; }

        }

        public string DayFormat
        {
            get { return this.attr.dayFormat; }
            set { this.attr.dayFormat = value; }

        }

        public string HourFormat
        {
            get { return this.attr.hourFormat; }
            set { this.attr.hourFormat = value; }

        }

        public string MinuteFormat
        {
            get { return this.attr.minuteFormat; }
            set { this.attr.minuteFormat = value; }

        }

        public string SecondFormat
        {
            get { return this.attr.secondFormat; }
            set { this.attr.secondFormat = value; }

        }

        public int DayBit
        {
            get { return this.attr.dayBit; }
            set { this.attr.dayBit = value; }

        }

        public int HourBit
        {
            get { return this.attr.hourBit; }
            set { this.attr.hourBit = value; }

        }

        public int MinuteBit
        {
            get { return this.attr.minuteBit; }
            set { this.attr.minuteBit = value; }

        }

        public int SecondBit
        {
            get { return this.attr.secondBit; }
            set { this.attr.secondBit = value; }

        }

       
        public AlignMode CountAlignMode
        {
            get { return this.attr.countAlignMode; }
            set { this.attr.countAlignMode = value; }
        }
        /// <summary>
        /// Font used both by GetCountBmp for layout and by GetWordLibrary for the glyphs, so the
        /// computed positions and the library glyph sizes come from the same font.
        /// </summary>
        public Font LibFont
        {
            get { return this.attr.ft; }
            set { this.attr.ft = value; }
        }

        /// <summary>
        /// Written as a single byte in GenerateData, so its underlying value must lie in 0–255 to
        /// survive the cast.
        /// </summary>
        public TimingFlag Flag { get { return this.attr.flag; } set { this.attr.flag = value; } }

        /// <summary>
        /// GenerateData writes reserved verbatim after the width and height, and MemoryStream.Write
        /// throws on a null buffer, so the array must exist; its five bytes are its fixed size in
        /// the output.
        /// </summary>
        public CountPlayData()
        {
            //为保留字节开辟大小
            attr.info.reserved = new byte[5];
        }

        /// <summary>
        /// Builds the partition's output block; the write order and byte sizes below are the
        /// format, so nothing may be reordered or resized. The thresholds and display.datapolar
        /// only feed the font library conversion, and screen.ScreenGray only feeds colour
        /// conversion.
        /// </summary>
        public byte[] GenerateData(ScreenBasicConfiguration screen, DisplayConfiguration display, int rThreshold, int gThreshold, int bThreshold)
        {
            byte[] result;

            using (MemoryStream ms = new MemoryStream())
            {
                //计算出天，时，分，秒的坐标
                using (Bitmap timing = CountPlayDataHelper.GetCountBmp(new Rectangle(attr.info.x, attr.info.y, attr.info.width, attr.info.height), false,
                    attr.lineMode, attr.text, attr.dayFormat, attr.hourFormat, attr.minuteFormat, attr.secondFormat, attr.dayBit, attr.hourBit, attr.minuteBit,
                    attr.secondBit, attr.textColor, attr.ft, attr.showDay, attr.showHour, attr.showMinute, attr.showSecond, attr.flag, attr.dt,
                    attr.dayColor, attr.hourColor, attr.minuteColor, attr.secondColor, attr.countAlignMode))
                {
                    // Positions come from static helper properties rather than the return value,
                    // so they are read inside the using right after the render; the bitmap itself
                    // is discarded.
                    attr.dayPt = CountPlayDataHelper.DayPt;
                    attr.hourPt = CountPlayDataHelper.HourPt;
                    attr.minutePt = CountPlayDataHelper.MinutePt;
                    attr.secondPt = CountPlayDataHelper.SecondPt;
                }

                //写文件头
                ms.Write(LedPlayDataContants.Header, 0, LedPlayDataContants.Header.Length);
                //写计时标志
                ms.WriteByte(LedPlayDataContants.TimingFlag);
                //写序号
                ms.WriteByte(attr.info.number);

                // Glyph dimensions reported by GetWordLibrary for the digit library, written below
                // as single bytes.
                int rows, cols;
                //获得字模表
                byte[] timeBits = LedPlayDataHelper.GetWordLibrary(System.Configuration.ConfigurationManager.AppSettings["NumberLib"], this.LibFont, display.datapolar, rThreshold, gThreshold, bThreshold, out rows, out cols);

                // Partition rectangle, each value converted to the fixed byte counts
                // PartitionPublicInfo defines for position and size.
                byte[] btsX = BITools.IntToBytes(attr.info.x, PartitionPublicInfo.LenOfXY, DataType.Int);
                byte[] btsY = BITools.IntToBytes(attr.info.y, PartitionPublicInfo.LenOfXY, DataType.Int);
                byte[] btsWidth = BITools.IntToBytes(attr.info.width, PartitionPublicInfo.LenOfWH, DataType.Int);
                byte[] btsHeight = BITools.IntToBytes(attr.info.height, PartitionPublicInfo.LenOfWH, DataType.Int);
                ms.Write(btsX, 0, btsX.Length);
                ms.Write(btsY, 0, btsY.Length);
                ms.Write(btsWidth, 0, btsWidth.Length);
                ms.Write(btsHeight, 0, btsHeight.Length);
                ms.Write(attr.info.reserved, 0, attr.info.reserved.Length);

                //写宽度
                ms.WriteByte((byte)(rows * 2));
                // Column count follows the doubled row count written just above. Both casts keep
                // only the low 8 bits, e.g. rows 130 doubles to 260 and is written as 4.
                ms.WriteByte((byte)cols);

                ms.WriteByte((byte)Flag);
                // Year is split into two bytes, e.g. 2025 is written as 20 then 25; month through
                // second each fit one byte.
                ms.WriteByte((byte)(attr.dt.Year / 100));
                ms.WriteByte((byte)(attr.dt.Year % 100));
                ms.WriteByte((byte)attr.dt.Month);
                ms.WriteByte((byte)attr.dt.Day);
                ms.WriteByte((byte)attr.dt.Hour);
                ms.WriteByte((byte)attr.dt.Minute);
                ms.WriteByte((byte)attr.dt.Second);

                //写天显示标志及坐标，颜色
                ms.WriteByte(GetEnableByte(this.ShowDay, this.DayBit));
                // Day record: the enable/width byte written just above, then X and Y of the
                // helper-computed position, then the colour from ColorToBts for screen.ScreenGray.
                // Hour, minute and second follow with the identical layout.
                btsX = BITools.IntToBytes(attr.dayPt.X, PartitionPublicInfo.LenOfXY, DataType.Int);
                btsY = BITools.IntToBytes(attr.dayPt.Y, PartitionPublicInfo.LenOfXY, DataType.Int);
                ms.Write(btsX, 0, btsX.Length);
                ms.Write(btsY, 0, btsY.Length);
                byte[] btsClr = LedPlayDataHelper.ColorToBts(this.attr.dayColor, screen.ScreenGray);
                ms.Write(btsClr, 0, btsClr.Length);

                //时
                ms.WriteByte(GetEnableByte(this.ShowHour, this.HourBit));
                btsX = BITools.IntToBytes(attr.hourPt.X, PartitionPublicInfo.LenOfXY, DataType.Int);
                btsY = BITools.IntToBytes(attr.hourPt.Y, PartitionPublicInfo.LenOfXY, DataType.Int);
                ms.Write(btsX, 0, btsX.Length);
                ms.Write(btsY, 0, btsY.Length);
                btsClr = LedPlayDataHelper.ColorToBts(this.attr.hourColor, screen.ScreenGray);
                ms.Write(btsClr, 0, btsClr.Length);

                //分
                ms.WriteByte(GetEnableByte(this.ShowMinute, this.MinuteBit));
                btsX = BITools.IntToBytes(attr.minutePt.X, PartitionPublicInfo.LenOfXY, DataType.Int);
                btsY = BITools.IntToBytes(attr.minutePt.Y, PartitionPublicInfo.LenOfXY, DataType.Int);
                ms.Write(btsX, 0, btsX.Length);
                ms.Write(btsY, 0, btsY.Length);
                btsClr = LedPlayDataHelper.ColorToBts(this.attr.minuteColor, screen.ScreenGray);
                ms.Write(btsClr, 0, btsClr.Length);

                //秒
                ms.WriteByte(GetEnableByte(this.ShowSecond, this.SecondBit));
                btsX = BITools.IntToBytes(attr.secondPt.X, PartitionPublicInfo.LenOfXY, DataType.Int);
                btsY = BITools.IntToBytes(attr.secondPt.Y, PartitionPublicInfo.LenOfXY, DataType.Int);

                ms.Write(btsX, 0, btsX.Length);
                ms.Write(btsY, 0, btsY.Length);
                btsClr = LedPlayDataHelper.ColorToBts(this.attr.secondColor, screen.ScreenGray);
                ms.Write(btsClr, 0, btsClr.Length);

                //写字模长度
                byte[] btsNumLibLen = BITools.IntToBytes(timeBits.Length, CountPlayData.CountAttr.LenOfNumberLib, DataType.Int);

                // The length of timeBits in bytes precedes the library so a reader can find where
                // the block ends.
                ms.Write(btsNumLibLen, 0, btsNumLibLen.Length);

                //写时间数据库
                ms.Write(timeBits, 0, timeBits.Length);

                // Rewind so Read starts at the first byte; result is sized to the whole stream, so
                // it holds every byte written above.
                ms.Seek(0, SeekOrigin.Begin);
                result = new byte[ms.Length];
                ms.Read(result, 0, (int)ms.Length);
            }

            return result;
        }

        /// <summary>
        /// Draws the partition onto a background, creating a width×height bitmap when none is
        /// given; because the parameter is by ref, the caller receives that new bitmap. Passes true
        /// to GetCountBmp where GenerateData passes false, and does not store the helper's
        /// positions.
        /// </summary>
        public void PaintOnBackGround(int width, int height, ref Bitmap backgroumd)
        {
            if (backgroumd == null)
            {
                backgroumd = new Bitmap(width, height);
            }
            using (Graphics g = Graphics.FromImage(backgroumd))
            {
                using (Bitmap timing = CountPlayDataHelper.GetCountBmp(new Rectangle(attr.info.x, attr.info.y, attr.info.width, attr.info.height), true,
                   attr.lineMode, attr.text, attr.dayFormat, attr.hourFormat, attr.minuteFormat, attr.secondFormat, attr.dayBit, attr.hourBit, attr.minuteBit,
                    attr.secondBit, attr.textColor, attr.ft, attr.showDay, attr.showHour, attr.showMinute, attr.showSecond, attr.flag, attr.dt,
                    attr.dayColor, attr.hourColor, attr.minuteColor, attr.secondColor, attr.countAlignMode))
                {
                    // Draws the rendering into the partition's own rectangle on the background.
                    g.DrawImage(timing, new Rectangle(attr.info.x, attr.info.y, attr.info.width, attr.info.height));
                }
            }
        }

        public void CalcDataSize(ScreenColorType clrType)
        {

        }

        /// <summary>
        /// Packs visibility into bit 0 and digit width into the high nibble; bit 0 is 0 when shown
        /// and 1 when hidden, and widths above 8 become 0. Example: shown with width 3 gives 0 | (3
        /// &lt;&lt; 4) = 0x30; hidden with width 9 gives 1 | 0 = 0x01.
        /// </summary>
        private byte GetEnableByte(bool enable, int len)
        {
            if (len > 8)
            {
                len = 0;
            }
            byte b = (byte)(enable ? 0 : 1);

            return (byte)(b | (len << 4));
        }

        /// <summary>
        /// Stored as a byte; values outside 0–255 keep only their low 8 bits, e.g. 300 becomes 44.
        /// </summary>
        public int Number
        {
            get
            {
                return this.attr.info.number;
            }
            set
            {

                this.attr.info.number = (byte)value;
            }
        }


        /// <summary>
        /// Returns DateTime, the same value DateTimePlayData returns.
        /// </summary>
        public JmEndFlag GetJmEndFlag()
        {
            return JmEndFlag.DateTime;
        }
    }
}
