/*
 * Holds one analogue clock area's settings in the attr struct and turns them into two outputs:
 * PaintOnBackGround draws the dial onto the background bitmap shared by all areas, and
 * GenerateData produces this area's bytes. GenerateData draws the same dial again, only to read
 * the text positions and hand lengths that WatchPlayDataHelper leaves in static properties. It
 * then writes a fixed field order: header, flag, number, geometry, reserved bytes, jet lag,
 * library sizes, the year, month, day and week blocks, the wheel settings, and finally the two
 * libraries with their lengths. The enable bytes depend on setter order: ShowDate and ShowWeek
 * overwrite what DateFormat2 and WeekFormat2 set, so the show flags must be set first.
 */
using System;
using System.Drawing;
using System.IO;
using System.Configuration;
using LEDCommon;
using LEDTools;
using LEDTypes;

namespace LEDPlayData
{
    /// <summary>
    /// Analogue clock area: it draws the dial into the shared background and writes hand, date and
    /// weekday settings plus two character libraries.
    /// </summary>
    [Serializable]
    public class WatchPlayData : ILedPartitionPlayData
    {
        //-----------------------------------------------------------
        //  内部类
        //-----------------------------------------------------------
        #region "内部类"

        [Serializable]
        private struct WatchAttr
        {
            /// <summary>
            /// Size in bytes of each library length field written at the end of the area data.
            /// </summary>
            public readonly static int LenOfWordLib = 2;
            /// <summary>
            /// The second 2-byte length field. GenerateData fills it with words.Length and writes
            /// it right after the first field, before either library.
            /// </summary>
            public readonly static int LenOfNumberLib = 2;
            // partitipn public info
            public PartitionPublicInfo info;

            /// <summary>
            /// Raw jet-lag byte. BITools.FromJetLag splits it into a JetLag kind and a count for
            /// drawing, and it is also written unchanged as the &lt;jetlag&gt; byte.
            /// </summary>
            public byte jetLag;
            // date
            public byte yearEnable;
            /// <summary>
            /// Uses the same 0 = shown, 1 = hidden bytes as yearEnable. These bytes change only
            /// through ShowDate, ShowWeek, DateFormat2 and WeekFormat2, because their properties
            /// are private.
            /// </summary>
            public byte monthEnable;
            public byte dayEnable;

            // week
            public byte weekEnable;

            // date/week
            public Point yearPt;
            /// <summary>
            /// GenerateData overwrites all four points with the positions computed while drawing
            /// the dial, so any earlier values are lost.
            /// </summary>
            public Point monthPt;
            public Point dayPt;
            public Point weekPt;

            /// <summary>
            /// The constructor sets these to red, and this class exposes no property that changes
            /// them. Each is written through ColorToBts according to the screen's gray setting.
            /// </summary>
            public Color yearColor;
            public Color monthColor;
            public Color dayColor;
            public Color weekColor;

            // hour wheel
            public int hourWheelWidth;
            /// <summary>
            /// These are stored as int but written as one byte each, so widths above 255 wrap.
            /// </summary>
            public int minuteWheelWidth;
            public int secondWheelWidth;
            /// <summary>
            /// Filled only inside GenerateData from the helper's wheel lengths. Before the first
            /// call they are 0.
            /// </summary>
            public byte hourLen;
            public byte minuteLen;
            public byte secondLen;
            public Color hourWheelColor;
            public Color minuteWheelColor;
            public Color secondWheelColor;

            /// <summary>
            /// Used twice: to build both character libraries and to draw the dial text.
            /// </summary>
            public Font libFont;
            /// <summary>
            /// Passed to GetDialBmp as the dial text. It is not written into the area data
            /// directly.
            /// </summary>
            public string text;

            // -- Host
            // 显示日期
            public bool showDate;
            // 显示星期
            public bool showWeek;

            // Set in showWeek = true 星期头
            public string weekHead;
            // Set in showDate = true 星期
            public string week;


            // Set In HostStye is Not null
            // 分钟针粗细
            public int minutePointSize;            
            // 分钟针样式
            public DialPointType minutePointType;
            // 分钟针颜色
            public Color minutePointColor;
            // 时针粗细
            public int hourPointSize;
            // 时针样式
            public DialPointType hourPointType;
            // 时针颜色
            public Color hourPointColor;
            // 369针粗细
            public int hour369PointSize;
            // 369针样式
            public DialPointType hour369PointType;
            // 369针颜色
            public Color hour369PointColor;

            // 时差
            public JetLag jetLagType;
            public int jetLagValue;


        }
        #endregion


        //-----------------------------------------------------------
        //  私有变量
        //-----------------------------------------------------------
        #region  "私有变量"

        private WatchAttr attr;

        #endregion

        //-----------------------------------------------------------
        //  字段属性
        //-----------------------------------------------------------
        #region "字段属性"

        public int X
        {
            // Position and size give the dial rectangle for both drawing passes. They are also
            // written as the x, y, width and height fields.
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




        /// <summary>
        /// The hand styles, colours and sizes reach only GetDialBmp. They change the drawn
        /// background and the computed positions, but they get no bytes of their own in the area
        /// data.
        /// </summary>
        public DialPointType HourPointType
        {
            get { return attr.hourPointType; }
            set { attr.hourPointType = value; }
        }

        
        public DialPointType MinutePointType
        {
            get { return attr.minutePointType; }
            set { attr.minutePointType = value; }
        }

        public DialPointType Hour369PointType
        {
            get { return attr.hour369PointType; }
            set { attr.hour369PointType = value; }
        }

        
        /// <summary>
        /// Wheel widths go to the dial drawing and are also written as one-byte fields after the
        /// week block.
        /// </summary>
        public int HourWheelWidth
        {
             get { return attr.hourWheelWidth; }
             set { attr.hourWheelWidth= value; }
        }

        public int MinuteWheelWidth
        {
            get { return attr.minuteWheelWidth; }
            set { attr.minuteWheelWidth = value; }
        }


        public int SecondWheelWidth
        {
            get { return attr.secondWheelWidth; }
            set { attr.secondWheelWidth= value; }
        }



        

        /// <summary>
        /// Wheel colours are both drawn and written, each with ColorToBts at the screen's gray
        /// setting.
        /// </summary>
        public Color HourWheelColor
        {
             get { return attr.hourWheelColor; }
             set { attr.hourWheelColor= value; }
        }

        public Color MinuteWheelColor
        {
            get { return attr.minuteWheelColor; }
            set { attr.minuteWheelColor = value; }
        }


        public Color SecondWheelColor
        {
            get { return attr.secondWheelColor; }
            set { attr.secondWheelColor = value; }
        }




        /// <summary>
        /// Hand colours affect only the dial drawn onto the background.
        /// </summary>
        public Color HourPointColor
        {
            get { return attr.hourPointColor; }
            set {attr.hourPointColor=value; }
        }

        public Color MinutePointColor
        {
            get { return attr.minutePointColor; }
            set { attr.minutePointColor = value; }
        }

        public Color Hour369PointColor
        {
            get { return attr.hour369PointColor; }
            set { attr.hour369PointColor = value; }
        }

        /// <summary>
        /// Hand sizes, like the hand colours, are used only for drawing.
        /// </summary>
        public int HourPointSize
        {
            get { return attr.hourPointSize; }
            set { attr.hourPointSize= value; }
        }

        public int MinutePointSize
        {
            get { return attr.minutePointSize; }
            set { attr.minutePointSize = value; }
        }

        public int Hour369PointSize
        {
            get { return attr.hour369PointSize; }
            set { attr.hour369PointSize = value; }
        }
        

        /// <summary>
        /// Setting this re-runs EnableWeek2. Its WeekLib also picks the library that GenerateData
        /// writes first; a null format passes null as the library name.
        /// </summary>
        public WeekFormat WeekFormat2 { get { return weekFormat2; } set { weekFormat2 = value; EnableWeek2(); } }
        private WeekFormat weekFormat2;

        /// <summary>
        /// Setting this re-runs EnableDate2, which can enable each date part separately, as long as
        /// ShowDate is already true.
        /// </summary>
        public DateFormat DateFormat2 { get { return dateFormat2; } set { dateFormat2 = value; EnableDate2(); } }
        private DateFormat dateFormat2;

        private void EnableWeek2()
        {
            // Only the flag byte is changed here; 0 means shown, matching EnableFlag.Enable.
            if (ShowWeek && WeekFormat2 != null)
            {
                // The week is shown only when ShowWeek is true and a week format exists. Otherwise
                // it is hidden.
                WeekEnable = 0;
            }
            else
            {
                WeekEnable = 1;
            }
        }

        private void EnableDate2()
        {

            // Each date part is enabled only when the format gives it a position; the others are
            // written as disabled (1).
            if (ShowDate && DateFormat2 != null)
            {
                // Example: a format with YearPos null and MonthPos and DayPos set gives year 1,
                // month 0 and day 0, so only month and day are shown.
                byte stateEnable = 0;
                byte stateDisable = 1;
                YearEnable = (DateFormat2.YearPos != null) ? stateEnable : stateDisable;
                MonthEnable = (DateFormat2.MonthPos != null) ? stateEnable : stateDisable;
                DayEnable = (DateFormat2.DayPos != null) ? stateEnable : stateDisable;
            }
            else
            {
                // When the date is hidden or no format is set, all three parts are disabled
                // together.
                byte state = (int)EnableFlag.Disable;
                YearEnable = MonthEnable = DayEnable = state;
            }
        }
        

        public bool ShowWeek
        {
            // Reads the stored flag, not WeekEnable. After EnableWeek2 runs, the two can differ.
            get { return attr.showWeek; }
            set 
            {
                attr.showWeek = value;
                // Setting ShowWeek overwrites any flag set by EnableWeek2. If WeekFormat2 is set
                // first, set ShowWeek before it.
                if (ShowWeek)
                {
                    // This ignores WeekFormat2, so the week is marked shown even when no format is
                    // set.
                    WeekEnable = 0;
                }
                else
                {
                    WeekEnable = 1;
                }
            }
        }

        public bool ShowDate
        {
            get { return attr.showDate; }
            set 
            {
                // The flag is stored first because the checks below read it back through the
                // getter.
                attr.showDate = value;
                EnableFlag dateFlag;
                if (ShowDate)
                {
                    dateFlag = EnableFlag.Enable;
                }
                else
                {
                    dateFlag = EnableFlag.Disable;
                }

                // Setting ShowDate enables or disables all three date parts at once and overrides
                // per-part choices made by EnableDate2. Set DateFormat2 after ShowDate so those
                // choices take effect.
                YearEnable = MonthEnable = DayEnable = (byte)(int)(dateFlag);
            }
        }


        /// <summary>
        /// WeekHead and Week are passed only to GetDialBmp, which uses them when the week or the
        /// date is shown.
        /// </summary>
        public string WeekHead
        {
            get { return attr.weekHead; }
            set { attr.weekHead= value; }
        }

        public string Week
        {
            get { return attr.week; }
            set { attr.week= value; }
        }
        
        /// <summary>
        /// Any change to Text or LibFont changes both the background drawing and the library data
        /// on the next generation.
        /// </summary>
        public string Text
        {
            get { return attr.text; }
            set { attr.text= value; }
        }

        public Font LibFont
        {
            get { return attr.libFont; }
            set { attr.libFont= value; }
        }

        /// <summary>
        /// This is the raw byte that both drawing passes decode and GenerateData writes as is.
        /// </summary>
        public byte JetLag
        {
            get { return attr.jetLag; }
            set { attr.jetLag= value; }
        }
        /// <summary>
        /// These byte properties only forward to attr. Their values reach the output as the four
        /// enable bytes.
        /// </summary>
        private byte YearEnable
        {
            get { return attr.yearEnable; }
            set { attr.yearEnable = value; }
        }
        private byte MonthEnable
        {
            get { return attr.monthEnable; }
            set { attr.monthEnable = value; }
        }
        private byte DayEnable
        {
            get { return attr.dayEnable; }
            set { attr.dayEnable = value; }
        }
        private byte WeekEnable
        {
            get { return attr.weekEnable; }
            set { attr.weekEnable = value; }
        }

        #endregion

        /// <summary>
        /// The 5 reserved bytes match the reserved field of the area header. Date and weekday text
        /// defaults to red.
        /// </summary>
        public WatchPlayData()
        {
            // GenerateData writes this array at its own length, so it must exist before the first
            // call.
            attr.info.reserved = new byte[5];
            attr.yearColor = attr.monthColor = attr.dayColor = attr.weekColor = Color.Red;
        }


        /// <summary>
        /// Builds this area's bytes from scratch on every call and updates the stored points and
        /// hand lengths as a side effect. The length varies with the size of each library and with
        /// how many bytes ColorToBts returns per colour.
        /// </summary>
        public byte[] GenerateData(ScreenBasicConfiguration screen,
                                   DisplayConfiguration display,
                                   int rThreshold,
                                   int gThreshold,
                                   int bThreshold)
        {
            // The using block always assigns this before it is returned.
            byte[] all = null;


            // The stream lives only for this call and is disposed when the block ends.
            using (MemoryStream ms = new MemoryStream())
            {
                // get lib
                int numWidth, numHeight, wordWidth, wordHeight;
                // The library taken from WeekFormat2 is stored under the name "numbers", while the
                // one named by the NumberLib setting is stored as "words". Both are written in the
                // order shown below.
                byte[] numbers = LedPlayDataHelper.GetLibrary(WeekFormat2 == null ? null : WeekFormat2.WeekLib,
                    LibFont,display.datapolar,rThreshold,gThreshold,bThreshold,
                    out numWidth, out numHeight);

                // Reads the library name from the application settings. If the key is missing,
                // AppSettings returns null and that null is passed on.
                byte[] words = LedPlayDataHelper.GetWordLibrary(ConfigurationManager.AppSettings["NumberLib"],
                    LibFont,display.datapolar,rThreshold, gThreshold, bThreshold,
                    out wordWidth, out wordHeight);

                // Decoded once, here, for the dial drawn below. The raw byte is written later
                // unchanged.
                JetLag jetLag;
                int jetLagCount;
                BITools.FromJetLag(JetLag, out jetLag, out jetLagCount);

                // The dial is drawn only for its side effects: the helper leaves text positions
                // and hand lengths in static properties, which are read right after. The bitmap
                // itself is discarded.
                using (Bitmap dialbmp= WatchPlayDataHelper.GetDialBmp(new Rectangle(attr.info.x,attr.info.y,attr.info.width,attr.info.height),
                                                          false,
                                                          Text,
                                                          LibFont,
                                                          attr.showDate,
                                                          attr.showWeek,
                                                          attr.weekHead,
                                                          attr.week,
                                                          attr.minutePointSize,
                                                          attr.minutePointType,
                                                          attr.minutePointColor,
                                                          attr.hour369PointType,
                                                          attr.hour369PointColor,
                                                          attr.hour369PointSize,
                                                          attr.hourPointColor,
                                                          attr.hourPointSize,
                                                          attr.hourPointType,
                                                          attr.hourWheelColor,
                                                          attr.hourWheelWidth,
                                                          attr.minuteWheelColor,
                                                          attr.minuteWheelWidth,
                                                          attr.secondWheelColor,
                                                          attr.secondWheelWidth,
                                                          jetLag,
                                                          jetLagCount))
                {
                    // These static values come from the GetDialBmp call just made, so they must be
                    // read before any other dial is drawn.
                    attr.yearPt = WatchPlayDataHelper.YearPt;
                    attr.monthPt = WatchPlayDataHelper.MonthPt;
                    attr.dayPt = WatchPlayDataHelper.DayPt;
                    attr.weekPt = WatchPlayDataHelper.WeekPt;

                    // Hand lengths are stored in one byte, so values above 255 wrap.
                    attr.hourLen = (byte)WatchPlayDataHelper.HourWheelLen;
                    // Example of the one-byte wrap: a computed length of 300 is stored as 44.
                    attr.minuteLen = (byte)WatchPlayDataHelper.MinuteWheelLen;
                    attr.secondLen = (byte)WatchPlayDataHelper.SecondWheelLen;
                }
            
                // <head>
                ms.Write(LedPlayDataContants.Header, 0, LedPlayDataContants.Header.Length);

                // <watchflag>
                ms.WriteByte(LedPlayDataContants.WatchFlag);

                // <number>:1
                ms.WriteByte(attr.info.number);                
            
                // <x>:2
                byte[] bts = BITools.IntToBytes(attr.info.x, PartitionPublicInfo.LenOfXY);
                // Every coordinate uses the same helper and field width, LenOfXY for positions and
                // LenOfWH for sizes.
                ms.Write(bts, 0, bts.Length);

                // <y>:2
                bts = BITools.IntToBytes(attr.info.y, PartitionPublicInfo.LenOfXY);
                ms.Write(bts, 0, bts.Length);

                // <width>:2
                bts = BITools.IntToBytes(attr.info.width, PartitionPublicInfo.LenOfWH);
                ms.Write(bts, 0, bts.Length);

                // <height>:2
                bts = BITools.IntToBytes(attr.info.height, PartitionPublicInfo.LenOfWH);
                ms.Write(bts, 0, bts.Length);

                // <reserved>:5
                ms.Write(attr.info.reserved, 0, attr.info.reserved.Length);

                // <jetlag>:1
                ms.WriteByte(JetLag);

                // <nLibWidth>:1
                ms.WriteByte((byte)numWidth);

                // <nLibHeight>:1
                ms.WriteByte((byte)numHeight);

                // <wLibWidth>:1
                ms.WriteByte((byte)wordWidth);

                // <wLibHeight>:1
                ms.WriteByte((byte)wordHeight);


                // <yearEnable>:1
                ms.WriteByte(YearEnable);

                // <yearX>:2
                // <yearY>:2
                bts = BITools.IntToBytes(attr.yearPt.X, PartitionPublicInfo.LenOfXY);
                // Written even when the year is disabled. The enable byte tells the reader whether
                // to use it.
                ms.Write(bts, 0, bts.Length);
                bts = BITools.IntToBytes(attr.yearPt.Y, PartitionPublicInfo.LenOfXY);
                ms.Write(bts, 0, bts.Length);

                // <yearColor>:YearColor.GrayScale
                byte[] colorbts = LedPlayDataHelper.ColorToBts(attr.yearColor, screen.ScreenGray);
                // The number of colour bytes follows screen.ScreenGray, so the same settings give
                // different sizes on different screens.
                ms.Write(colorbts, 0, colorbts.Length);

                // <monthEnable>:1
                ms.WriteByte(MonthEnable);
            
                // <monthX>:2
                // <monthY>:2
                bts = BITools.IntToBytes(attr.monthPt.X, PartitionPublicInfo.LenOfXY);
                // The month block repeats the year block's layout: enable byte, two coordinates,
                // then colour.
                ms.Write(bts, 0, bts.Length);
                bts = BITools.IntToBytes(attr.monthPt.Y, PartitionPublicInfo.LenOfXY);
                ms.Write(bts, 0, bts.Length);

                // <monthColor>:MonthColor.GrayScale
                colorbts = LedPlayDataHelper.ColorToBts(attr.monthColor, screen.ScreenGray);
                ms.Write(colorbts, 0, colorbts.Length);
            
                // <dayEnable>:1
                ms.WriteByte(DayEnable);

                // <dayX>:2
                // <dayY>:2
                bts = BITools.IntToBytes(attr.dayPt.X, PartitionPublicInfo.LenOfXY);
                // The day block follows the same layout.
                ms.Write(bts, 0, bts.Length);
                bts = BITools.IntToBytes(attr.dayPt.Y, PartitionPublicInfo.LenOfXY);
                ms.Write(bts, 0, bts.Length);

                // <dayColor>:DayColor.GrayScale
                colorbts = LedPlayDataHelper.ColorToBts(attr.dayColor, screen.ScreenGray);
                ms.Write(colorbts, 0, colorbts.Length);
            
                // <weekEnable>:1
                ms.WriteByte(WeekEnable);

                // <weekX>:2
                // <weekY>:2
                bts = BITools.IntToBytes(attr.weekPt.X, PartitionPublicInfo.LenOfXY);
                // The week block follows the same layout, with weekPt taken from the dial helper.
                ms.Write(bts, 0, bts.Length);
                bts = BITools.IntToBytes(attr.weekPt.Y, PartitionPublicInfo.LenOfXY);
                ms.Write(bts, 0, bts.Length);

                // <weekColor>:WeekColor.GrayScale
                colorbts = LedPlayDataHelper.ColorToBts(attr.weekColor, screen.ScreenGray);
                ms.Write(colorbts, 0, colorbts.Length);

                // <hourWheelWidth>:1
                ms.WriteByte((byte)attr.hourWheelWidth);

                // <minuteWheelWidth>:1
                ms.WriteByte((byte)attr.minuteWheelWidth);

                // <secondWheelWidth>:1
                ms.WriteByte((byte)attr.secondWheelWidth);

                // <hourLen>:1
                ms.WriteByte(attr.hourLen);

                // <minuteLen>:1
                ms.WriteByte(attr.minuteLen);

                // <secondLen>:1
                ms.WriteByte(attr.secondLen);

                // <hourWheelColor>:HourWheelColor.GrayScale
                colorbts = LedPlayDataHelper.ColorToBts(attr.hourWheelColor, screen.ScreenGray);
                // Colour fields follow all six one-byte wheel fields, in hour, minute, second
                // order.
                ms.Write(colorbts, 0, colorbts.Length);

                // <minuteWheelColor>:MinuteWheelColor.GrayScale
                colorbts = LedPlayDataHelper.ColorToBts(attr.minuteWheelColor, screen.ScreenGray);
                ms.Write(colorbts, 0, colorbts.Length);

                // <secondWheelColor>:SecondWheelColor.GrayScale
                colorbts = LedPlayDataHelper.ColorToBts(attr.secondWheelColor, screen.ScreenGray);
                ms.Write(colorbts, 0, colorbts.Length);
            

                // <wordLibLen><numLibLen><wordLib><numLib>
                byte[] wordlen = BITools.IntToBytes(numbers.Length, WatchAttr.LenOfWordLib);
                // Each length field is paired by position with the library written at the same
                // position below: numbers first, then words.
                byte[] numberlen = BITools.IntToBytes(words.Length, WatchAttr.LenOfNumberLib);
                ms.Write(wordlen, 0, wordlen.Length);
                ms.Write(numberlen, 0, numberlen.Length);
                // The libraries are written in the same order as their lengths, so a reader can
                // split them by the two length fields.
                ms.Write(numbers, 0, numbers.Length);
                ms.Write(words, 0, words.Length);

                // Rewinds so the whole stream is copied into the result array.
                ms.Seek(0, SeekOrigin.Begin);
                all = new byte[ms.Length];
                ms.Read(all, 0, (int)ms.Length); 
            }

            return all;
        }

        /// <summary>
        /// Creates the background at screen size if no earlier area made one; the caller's
        /// reference then points at the new bitmap.
        /// </summary>
        public void PaintOnBackGround(int width, int height, ref Bitmap backgroumd)
        {
            // The first area to paint creates the background at screen size; later areas draw onto
            // that same bitmap.
            if(backgroumd==null)
            {
                backgroumd=new Bitmap(width,height);
            }

            // Decoded the same way as in GenerateData, so both passes draw the same dial.
            JetLag jetLag;
            int jetLagCount;
            BITools.FromJetLag(JetLag, out jetLag, out jetLagCount);

            // Drawing goes straight onto the shared bitmap, over anything earlier areas painted
            // there.
            using (Graphics g = Graphics.FromImage(backgroumd))
            {
                // Called with the same arguments as in GenerateData, so the positions written
                // there match what is painted here.
                using (Bitmap dialbmp=WatchPlayDataHelper.GetDialBmp(new Rectangle(attr.info.x,attr.info.y,attr.info.width,attr.info.height),
                                                          false,
                                                          Text,
                                                          LibFont,
                                                          attr.showDate,
                                                          attr.showWeek,
                                                          attr.weekHead,
                                                          attr.week,
                                                          attr.minutePointSize,
                                                          attr.minutePointType,
                                                          attr.minutePointColor,
                                                          attr.hour369PointType,
                                                          attr.hour369PointColor,
                                                          attr.hour369PointSize,
                                                          attr.hourPointColor,
                                                          attr.hourPointSize,
                                                          attr.hourPointType,
                                                          attr.hourWheelColor,
                                                          attr.hourWheelWidth,
                                                          attr.minuteWheelColor,
                                                          attr.minuteWheelWidth,
                                                          attr.secondWheelColor,
                                                          attr.secondWheelWidth,
                                                          jetLag,
                                                          jetLagCount))
                {
                    // DrawImage scales the dial bitmap into the area's rectangle at the area's own
                    // position.
                    g.DrawImage(dialbmp, new Rectangle(attr.info.x, attr.info.y, attr.info.width, attr.info.height)); 
                }
            }
        }


        /// <summary>
        /// Does nothing for a clock area; its size depends only on GenerateData.
        /// </summary>
        public void CalcDataSize(ScreenColorType clrType)
        {
        }


        public int Number
        {
            get
            {
                // Set by the owning program when the area is added or renumbered, and written as
                // the <number> byte.
                return attr.info.number;
            }
            set
            {
                // Truncated to one byte, matching the one-byte number field in the area data.
                attr.info.number = (byte)value;
            }
        }

        /// <summary>
        /// Always DateTime, so a clock never makes the program report that an area has image or
        /// text.
        /// </summary>
        public JmEndFlag GetJmEndFlag()
        {
            // With this value a program made only of clocks writes DateTime as its end flag.
            return JmEndFlag.DateTime;
        }
    }
}
