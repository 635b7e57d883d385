/*
 * Builds each kind of partition play data, calls GenerateData and reads back the byte layout. Each
 * zone's bytes open with 0xBB 0xCC 0xDD and a kind flag, then geometry, item blocks, colours and
 * glyph tables, and the total length is checked against these parts. Further tests cover a screen
 * packing programs at absolute addresses, format strings drawing fixed text apart from numbers,
 * countdown units folding into the next shown unit, and the preview manager drawing and clearing
 * an immediate-show frame. The static helpers share one font, one 64x32 single-colour screen and
 * little- or big-endian field readers.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using LEDCommon;
using LEDPlayData;
using LEDPreview;
using LEDTypes;
using Xunit;

namespace Tests
{
    public class PlayDataTests
    {
        /// <summary>
        /// One font for every zone and every measurement, so the glyph cell sizes written into the
        /// data match what the tests measure with it.
        /// </summary>
        static readonly Font Ft = new Font(FontFamily.GenericMonospace, 9);
        /// <summary>
        /// Seven day names, Sunday first; every week glyph table checked below holds exactly seven
        /// cells.
        /// </summary>
        static readonly string[] Week = { "Sun", "Mon", "Tue", "Wed", "Thu", "Fri", "Sat" };

        /// <summary>
        /// The gray level is passed through. The border test uses 2 to get two sets of edges, and
        /// the image tests use 1 for a single bit plane.
        /// </summary>
        static ScreenBasicConfiguration Screen(int gray)
        {
            return new ScreenBasicConfiguration { ScreenWidth = 64, ScreenHeight = 32, ScreenColor = ScreenColorType.SingleColor, ScreenGray = gray };
        }

        // Positive polarity: a lit pixel is a 1 bit
        static byte[] Gen(ILedPartitionPlayData p, int gray = 8)
        {
            // Every zone test generates through here with the same three trailing values, so
            // differences in the data come only from the zone itself.
            return p.GenerateData(Screen(gray), new DisplayConfiguration { datapolar = DataPolar.Positive }, 100, 100, 100);
        }

        /// <summary>
        /// Little-endian: bytes 0x02, 0x01 read as 0x0102 = 258. B16 is the big-endian form, which
        /// the industry test uses.
        /// </summary>
        static int U16(byte[] d, int i) { return d[i] | d[i + 1] << 8; }
        static int B16(byte[] d, int i) { return d[i] << 8 | d[i + 1]; }
        /// <summary>
        /// Two little-endian halves; the background test reads 256 here from bytes 00 01 00 00.
        /// </summary>
        static int U32(byte[] d, int i) { return U16(d, i) | U16(d, i + 2) << 16; }
        // a glyph table: count cells of w x h pixels, rows padded to whole bytes
        static int Lib(int count, int w, int h) { return count * ((w + 7) / 8) * h; }

        /// <summary>
        /// Disposes the Graphics but returns the Bitmap, which the caller then owns.
        /// </summary>
        static Bitmap Solid(int w, int h, Color c)
        {
            var b = new Bitmap(w, h);
            using (var g = Graphics.FromImage(b)) g.Clear(c);
            return b;
        }

        /// <summary>
        /// Scans columns x0 up to but not including x1 over the full height. A red channel above
        /// 100 counts as lit, so red and white pass and black does not.
        /// </summary>
        static bool Lit(Bitmap b, int x0, int x1)
        {
            for (int x = x0; x < x1; x++)
                for (int y = 0; y < b.Height; y++)
                    if (b.GetPixel(x, y).R > 100) return true;
            return false;
        }

        [Fact]
        public void DateTimeZoneWritesItemPositionsColoursAndGlyphTables()
        {
            // as Zone_DateTime: show flags first, then the formats
            var p = new DateTimePlayData { X = 8, Y = 4, Width = 120, Height = 16, LibFont = Ft, LineMode = LineMode.SingleLine, ShowDate = true, ShowTime = true, ShowWeek = false, JetLag = 133, YearColor = Color.FromArgb(1, 2, 3) };
            // Each position is a start and a length in the format text: yyyy at 0 for 4, MM at 5
            // for 2, dd at 8 for 2.
            p.DateFormat2 = new DateFormat("yyyy-MM-dd", new FormatStringPos(0, 4), new FormatStringPos(5, 2), new FormatStringPos(8, 2));
            p.TimeFormat2 = new TimeFormat("HH:mm", new FormatStringPos(0, 2), new FormatStringPos(3, 2), null);
            // A length of -1 marks an item drawn from a library cell; the format-string test shows
            // such an item takes the cell's width.
            p.WeekFormat2 = new WeekFormat("dddd", null, Week, new FormatStringPos(0, -1));
            byte[] d = Gen(p);

            // Flag 5 marks a date/time zone.
            Assert.Equal(new byte[] { 0xBB, 0xCC, 0xDD, 5 }, d.Take(4));
            // X, Y, width and height as little-endian pairs from byte 5.
            Assert.Equal(new[] { 8, 4, 120, 16 }, new[] { U16(d, 5), U16(d, 7), U16(d, 9), U16(d, 11) });
            // The JetLag value is written as the single byte at 18.
            Assert.Equal(133, d[18]);
            // seven 8-byte items from 23 (year month day week hour minute second): enable, x, y, colour
            Assert.Equal(new[] { 0, 0, 0, 1, 0, 0, 1 }, Enumerable.Range(0, 7).Select(i => (int)d[23 + 8 * i]));
            // Bytes 28..30 are the colour of item 0 (year): the enable byte is at 23, x at 24, y
            // at 26, colour at 28.
            Assert.Equal(new byte[] { 1, 2, 3 }, d.Skip(28).Take(3));
            // Reads x and y of all seven items; the week and second, hidden here, have enable byte
            // 1.
            var pts = Enumerable.Range(0, 7).Select(i => new Point(U16(d, 24 + 8 * i), U16(d, 26 + 8 * i))).ToArray();
            // Only the shown items, indices 0, 1, 2, 4 and 5, are compared for order and row.
            var shown = new[] { pts[0], pts[1], pts[2], pts[4], pts[5] };
            // one line: year < month < day < hour < minute, all on one row inside the zone
            Assert.True(shown.Zip(shown.Skip(1), (a, b) => a.X < b.X).All(x => x));
            Assert.All(shown, pt => Assert.True(new Rectangle(8, 4, 120, 16).Contains(pt) && pt.Y == pts[0].Y));
            // The two table lengths sit right after the seven items: 23 + 7 * 8 = 79.
            int weekLen = U16(d, 79), numLen = U16(d, 81);
            // The cell width and height at 19 and 20 size the week table, and those at 21 and 22
            // size the digit table.
            Assert.Equal(Lib(7, d[19], d[20]), weekLen);
            Assert.Equal(Lib(10, d[21], d[22]), numLen);
            // A header of 83 bytes, 79 plus the two lengths, followed by both tables.
            Assert.Equal(83 + weekLen + numLen, d.Length);
        }

        [Fact]
        public void CountZoneWritesTargetTimeAndDigitWidths()
        {
            // The target year 2048 is chosen so that it splits into two bytes, 20 and 48.
            var p = new CountPlayData { Width = 160, Height = 16, LibFont = Ft, LineMode = LineMode.SingleLine, Text = "Left", ShowDay = true, ShowHour = true, ShowMinute = true, ShowSecond = false, DayBit = 3, HourBit = 2, MinuteBit = 2, SecondBit = 2, DayFormat = "d", HourFormat = "h", MinuteFormat = "m", Flag = TimingFlag.Negative, Dt = new DateTime(2048, 3, 4, 5, 6, 7), CountAlignMode = AlignMode.Center };
            byte[] d = Gen(p);

            // Flag 8 marks a countdown zone.
            Assert.Equal(new byte[] { 0xBB, 0xCC, 0xDD, 8 }, d.Take(4));
            // The target as year split into 20 and 48, then month, day, hour, minute and second.
            Assert.Equal(new byte[] { 1, 20, 48, 3, 4, 5, 6, 7 }, d.Skip(20).Take(8));
            // enable byte: bit 0 hidden, high nibble digit count
            Assert.Equal(new byte[] { 0x30, 0x20, 0x20, 0x21 }, Enumerable.Range(0, 4).Select(i => d[28 + 8 * i]));
            // The x of each item sits one byte after its enable byte, items 8 bytes apart from 28.
            int dayX = U16(d, 29), hourX = U16(d, 37), minuteX = U16(d, 45);
            Assert.True(0 < dayX && dayX < hourX && hourX < minuteX && minuteX < 160);
            // Day and hour share one y on a single line.
            Assert.Equal(U16(d, 31), U16(d, 39));
            // the width byte is twice the glyph width
            int numLen = U16(d, 60);
            // Halving the width byte gives the glyph width used to size the ten-digit table.
            Assert.Equal(Lib(10, d[18] / 2, d[19]), numLen);
            // The header ends at 62: the length at 60 plus two bytes.
            Assert.Equal(62 + numLen, d.Length);
        }

        [Fact]
        public void LunarZoneWritesItemPositionsAndWordLibrary()
        {
            var p = new LunarPlayData { X = 16, Y = 8, Width = 200, Height = 16, LibFont = Ft, LineMode = LineMode.SingleLine, Align = AlignMode.Center, Tg = "JiaChen", Nl = "ZhengYue", Jq = "LiChun", ShowTg = true, ShowNl = true, ShowJq = false };
            byte[] d = Gen(p);

            // Flag 7 marks a lunar zone.
            Assert.Equal(new byte[] { 0xBB, 0xCC, 0xDD, 7 }, d.Take(4));
            // Enable bytes of the three 8-byte items from 20; only the hidden solar term carries
            // 1.
            Assert.Equal(new[] { 0, 0, 1 }, new[] { d[20], d[28], d[36] }.Select(b => (int)b));
            int tgX = U16(d, 21), nlX = U16(d, 29);
            // Both shown items lie between the zone's left edge 16 and its right edge 16 + 200 =
            // 216, in order.
            Assert.True(16 < tgX && tgX < nlX && nlX < 216);
            // a hidden item sits at the zone's corner
            Assert.Equal(new[] { 16, 8 }, new[] { U16(d, 37), U16(d, 39) });
            // The word library length follows the three items: 20 + 3 * 8 = 44.
            int libLen = U16(d, 44);
            // The table has one cell per word in ChineseWordHelper.LunarWordLib.
            Assert.Equal(Lib(ChineseWordHelper.LunarWordLib.Length, d[18], d[19]), libLen);
            // The whole lunar zone is its 46-byte header followed by the word table.
            Assert.Equal(46 + libLen, d.Length);
            // a day without a solar term: an empty item is drawn as nothing, on one line or three
            p.Jq = ""; p.Nl = ""; p.ShowJq = true;
            // The library does not depend on today's text, so emptying two items keeps the length
            // unchanged.
            Assert.Equal(d.Length, Gen(p).Length);
            p.LineMode = LineMode.TrebleLine;
            // The length is also unchanged in three-line mode, where the empty items still produce
            // nothing.
            Assert.Equal(d.Length, Gen(p).Length);
        }

        [Fact]
        public void ClockZoneWritesHandsAndDateWeekPositions()
        {
            var p = new WatchPlayData { X = 10, Y = 0, Width = 96, Height = 96, LibFont = Ft, Text = "LED", ShowDate = true, ShowWeek = true, WeekHead = "W:", Week = "Mon", HourWheelWidth = 3, MinuteWheelWidth = 2, SecondWheelWidth = 1, HourPointSize = 4, MinutePointSize = 2, Hour369PointSize = 4 };
            p.DateFormat2 = new DateFormat("yyyy-MM-dd", new FormatStringPos(0, 4), new FormatStringPos(5, 2), new FormatStringPos(8, 2));
            p.WeekFormat2 = new WeekFormat("dddd", null, Week, new FormatStringPos(0, -1));
            byte[] d = Gen(p);

            // Flag 6 marks a clock zone.
            Assert.Equal(new byte[] { 0xBB, 0xCC, 0xDD, 6 }, d.Take(4));
            // Year, month, day and week items from 23, all enabled since ShowDate and ShowWeek are
            // set.
            Assert.Equal(new[] { 0, 0, 0, 0 }, new[] { d[23], d[31], d[39], d[47] }.Select(b => (int)b));
            Point year = new Point(U16(d, 24), U16(d, 26)), month = new Point(U16(d, 32), U16(d, 34)), day = new Point(U16(d, 40), U16(d, 42)), week = new Point(U16(d, 48), U16(d, 50));
            Assert.True(year.X < month.X && month.X < day.X && year.Y == day.Y);
            // date below the centre, week below the date, all inside the dial
            Assert.True(48 < year.Y && year.Y < week.Y && week.Y < 96 && 10 < year.X && day.X < 106);
            // The hour, minute and second hand widths, in that order.
            Assert.Equal(new byte[] { 3, 2, 1 }, d.Skip(55).Take(3));
            // Three rising sizes, all under half the 96-pixel dial.
            Assert.True(0 < d[58] && d[58] < d[59] && d[59] < d[60] && d[60] < 48);
            // The week and digit table lengths follow the clock fields.
            int weekLen = U16(d, 70), numLen = U16(d, 72);
            Assert.Equal(Lib(7, d[19], d[20]), weekLen);
            Assert.Equal(Lib(10, d[21], d[22]), numLen);
            // A 74-byte header followed by the week table and then the digit table.
            Assert.Equal(74 + weekLen + numLen, d.Length);
        }

        [Fact]
        public void ProgramBorderWritesCellAndFourRotatedEdgesPerGrayLevel()
        {
            // as ProgramBorder: a 13x4 top edge with one lit pixel at its top-left corner
            var top = Solid(13, 4, Color.Black);
            // The single lit pixel makes its position in each rotated edge easy to find.
            top.SetPixel(0, 0, Color.White);
            // X is 0x0102 so its byte order shows: the zone writes it high byte first, as 1 then
            // 2.
            var p = new BorderPlayData { X = 0x0102, Y = 0, Width = 64, Height = 32, TopBmp = top, Period = 2, Effect = 1, Speed = 3, Step = 1 };
            // Gray 2 gives two sets of four edges.
            byte[] d = Gen(p, 2);

            // Flag 1 marks a program border.
            Assert.Equal(new byte[] { 0xBB, 0xCC, 0xDD, 1 }, d.Take(4));
            Assert.Equal(new byte[] { 1, 2 }, d.Skip(5).Take(2));
            // cell width rounded up to 8, height, count, period, effect, speed, step
            Assert.Equal(new byte[] { 16, 4, 1, 2, 1, 3, 1 }, d.Skip(18).Take(7));
            // per gray level: top 16x4, left 8x13, right 16x4, bottom 8x13
            Assert.Equal(25 + 2 * (8 + 13 + 8 + 13), d.Length);
            // Top edge rows are 2 bytes wide (16 bits); the corner pixel is the high bit of its
            // first byte.
            Assert.Equal(0x80, d[25]);
            // turned 90 degrees the corner pixel lands at x 3 of the left edge's first row
            Assert.Equal(0x10, d[33]);
            // a partition border sends the same cell width, height and count
            Assert.Equal(new byte[] { 16, 4, 1 }, Gen(new PartitionBorderPlayData { TopBmp = top }).Skip(18).Take(3));
        }

        /// <summary>
        /// Builds one frame holding every given bitmap and runs CalcStayTime2 on it before use, as
        /// the zones receive it.
        /// </summary>
        static List<Frame> Frames(byte effect, params Bitmap[] bmps)
        {
            var f = new Frame { effect = effect, speed = 2, stayTime = 3, playTimes = 1, reserved = new byte[Frame.LenOfReserved], bmps = bmps };
            f.CalcStayTime2(false, 2, 3);
            return new List<Frame> { f };
        }

        [Fact]
        public void ImageTextZoneWritesFrameFieldsAndPixelsShiftedToItsX()
        {
            var bmp = Solid(20, 8, Color.Black);
            // One red pixel at the image's own column 0 shows where the zone shifts the bitmap.
            bmp.SetPixel(0, 0, Color.Red);
            // as Zone_Richview: SetX/SetY/SetWidth/SetHeight, then the parsed frames
            var p = new ImageTextPlayData();
            // This zone takes its geometry through setters rather than properties.
            p.SetX(3); p.SetY(0); p.SetWidth(20); p.SetHeight(8);
            // One frame carrying two bitmaps, each of which is written as its own image block
            // below.
            p.SetFrameList(Frames((byte)Effect.Left, bmp, Solid(20, 8, Color.Black)));
            byte[] d = Gen(p, 1);

            // Flag 2 marks an image/text zone, followed by a fifth byte of 1.
            Assert.Equal(new byte[] { 0xBB, 0xCC, 0xDD, 2, 1 }, d.Take(5));
            Assert.Equal(1, d[18]);
            // Two images follow, one for each bitmap in the frame.
            Assert.Equal(2, U16(d, 19));
            Assert.Equal(new byte[] { 3, 2, 3, 0, 0, 1 }, d.Skip(21).Take(6));
            // the image size field: the width of the first bitmap
            Assert.Equal(20, U16(d, 27));
            // x 3..23 covers bytes 0..2 of each row: 3 * 8 rows
            Assert.Equal(24, U32(d, 29));
            Assert.Equal(60, U16(d, 33));
            // A 19-byte head, 18 bytes of frame fields, then two 24-byte images.
            Assert.Equal(19 + 18 + 2 * 24, d.Length);
            // pixel 0 of the image is screen column 3: bit 4 of the first byte
            Assert.Equal(0x10, d[37]);
        }

        /// <summary>
        /// Checks the background's own flag, its full-screen plane, red-then-green plane order, and
        /// that a program can find it.
        /// </summary>
        [Fact]
        public void BackgroundZoneUsesItsOwnFlagAndIsFoundByTheProgram()
        {
            var p = new BackgroundPlayData();
            p.SetX(0); p.SetY(0); p.SetWidth(64); p.SetHeight(32);
            p.SetFrameList(Frames((byte)Effect.ImmediatelyShow, Solid(64, 32, Color.Red)));
            byte[] d = Gen(p, 1);

            // Flag 12 marks a background zone.
            Assert.Equal(new byte[] { 0xBB, 0xCC, 0xDD, 12 }, d.Take(4));
            // 64 * 32 pixels at one bit each gives 256 bytes.
            Assert.Equal(256, U32(d, 29));
            // The solid red fills every byte of the single plane with lit bits.
            Assert.True(d.Skip(37).All(b => b == 0xFF));
            // a bicolour screen sending red then green: the red plane goes first
            var rg = p.GenerateData(new ScreenBasicConfiguration { ScreenWidth = 64, ScreenHeight = 32, ScreenColor = ScreenColorType.DoubleColor, ScreenGray = 1 }, new DisplayConfiguration { datapolar = DataPolar.Positive, colorsequence = ColorSequence.RG }, 100, 100, 100);
            // Two colour planes of 256 bytes after the 37-byte head.
            Assert.Equal(37 + 512, rg.Length);
            // Red is lit in the first plane and green, pixel free, is zero in the second.
            Assert.Equal(new[] { 0xFF, 0 }, new[] { rg[37], rg[37 + 256] }.Select(b => (int)b));
            var program = new LedProgramPlayData();
            // An empty program has no background; adding the zone makes BackgroundExist true.
            Assert.False(program.BackgroundExist());
            program.Add(p);
            Assert.True(program.BackgroundExist());
        }

        [Fact]
        public void IndustryZoneWritesSensorDigitsAlarmAndValuePosition()
        {
            var p = new IndustryPlayData { X = 4, Y = 2, Width = 120, Height = 16, Ft = Ft, Text = "T:", Unit = "C", IntBit = 3, FloatBit = 1, Alarm = 0x1234, SensorNumber = 5, LineMode = LineMode.SingleLine, AlignMode = AlignMode.Left, NormalColor = Color.FromArgb(10, 20, 30), WarningColor = Color.FromArgb(40, 50, 60) };
            byte[] d = Gen(p);

            // Flag 10 marks an industry zone.
            Assert.Equal(new byte[] { 0xBB, 0xCC, 0xDD, 10 }, d.Take(4));
            // This zone writes its geometry big-endian, unlike the date/time zone.
            Assert.Equal(new[] { 4, 2, 120, 16 }, new[] { B16(d, 5), B16(d, 7), B16(d, 9), B16(d, 11) });
            // The sensor number sits at byte 18.
            Assert.Equal(new byte[] { 5 }, d.Skip(18).Take(1));
            // A zero, the integer and fraction digit counts, then the alarm 0x1234 high byte
            // first.
            Assert.Equal(new byte[] { 0, 3, 1, 0x12, 0x34 }, d.Skip(21).Take(5));
            // value after the left-aligned text, vertically inside the zone
            int vx = B16(d, 26), vy = B16(d, 28);
            // The text width with NoPadding; the value should start at X 4 plus this width.
            int textWidth = TextRenderer.MeasureText("T:", Ft, Size.Empty, TextFormatFlags.NoPadding).Width;
            // One pixel of slack either side of 4 + textWidth.
            Assert.InRange(vx, 3 + textWidth, 5 + textWidth);
            // The value's y stays between the zone's top 2 and its bottom 2 + 16.
            Assert.True(2 <= vy && vy < 18);
            // The normal colour then the warning colour, as RGB triples.
            Assert.Equal(new byte[] { 10, 20, 30, 40, 50, 60 }, d.Skip(30).Take(6));
            int libLen = B16(d, 36);
            // The table holds one cell for each of the 12 characters in "0123456789.-".
            Assert.Equal(Lib("0123456789.-".Length, d[19], d[20]), libLen);
            // A 38-byte header followed by the character table.
            Assert.Equal(38 + libLen, d.Length);
        }

        [Fact]
        public void ScreenPacksProgramsWithAbsoluteAddressesAndPadsTo1K()
        {
            var text = new ImageTextPlayData();
            text.SetX(0); text.SetY(0); text.SetWidth(16); text.SetHeight(8);
            text.SetFrameList(Frames((byte)Effect.Left, Solid(16, 8, Color.Red)));
            // The clock sits below the 16x8 text, at y 8.
            var clock = new DateTimePlayData { X = 0, Y = 8, Width = 64, Height = 16, LibFont = Ft, LineMode = LineMode.SingleLine, ShowTime = true };
            clock.TimeFormat2 = new TimeFormat("HH:mm:ss", new FormatStringPos(0, 2), new FormatStringPos(3, 2), new FormatStringPos(6, 2));
            clock.DateFormat2 = new DateFormat("yyyy-MM-dd", new FormatStringPos(0, 4), new FormatStringPos(5, 2), new FormatStringPos(8, 2));
            clock.WeekFormat2 = new WeekFormat("dddd", null, Week, new FormatStringPos(0, -1));
            // The start year 2030 is read back from the program head.
            var program = new LedProgramPlayData { StartDate = new DateTime(2030, 1, 2) };
            program.SetPlayMode(true, false, true);
            program.SetPlayCount(3);
            // The clock is added first, and the partition order in the data follows.
            program.AddRange(new ILedPartitionPlayData[] { clock, text });
            // as LEDScreen.GetPlayData
            var screen = new LedScreenPlayData { Screen = Screen(1), Display = new DisplayConfiguration() };
            screen.Add(program);
            byte[] d = screen.GenerateData();

            // The screen head: 0x55, width 64 and height 32 little-endian, then three more bytes.
            Assert.Equal(new byte[] { 0x55, 64, 0, 32, 0, 0, 1, 0 }, d.Take(8));
            int prog = U32(d, 8);
            // The first program starts right after the 12-byte screen head.
            Assert.Equal(12, prog);
            // program head: flag 0, date+week limits, 3 plays, image/text present, start year 2030
            Assert.Equal(new byte[] { 0xBB, 0xCC, 0xDD, 0, 0x0A, 3, 0 }, d.Skip(prog).Take(7));
            // The start year follows the first 7 program bytes, little-endian.
            Assert.Equal(2030, U16(d, prog + 7));
            // the clock's static text is drawn into a 64x32 background: 256 bytes at one bit a pixel
            Assert.Equal(256, U32(d, prog + 22));
            // The partition table follows a 34-byte program head and the 256-byte background.
            int parts = prog + 34 + 256;
            // The table opens with the partition count, 2.
            Assert.Equal(2, d[parts]);
            int a0 = U32(d, parts + 1), a1 = U32(d, parts + 5);
            // Addresses count from the start of the whole data: the first part follows the count
            // byte and two 4-byte addresses.
            Assert.Equal(parts + 9, a0);
            // The clock comes first with fifth byte 1, and the text follows with 2, matching the
            // order they were added.
            Assert.Equal(new byte[] { 0xBB, 0xCC, 0xDD, 5, 1 }, d.Skip(a0).Take(5));
            Assert.Equal(new byte[] { 0xBB, 0xCC, 0xDD, 2, 2 }, d.Skip(a1).Take(5));
            // The total is padded up to a multiple of 1024, ending in 0xFF.
            Assert.Equal(0, d.Length % 1024);
            Assert.Equal(0xFF, d[d.Length - 1]);
        }

        [Fact]
        public void FormatStringsDrawFixedTextAlwaysAndItemsOnlyWithNumbers()
        {
            // Hour at 0 for 2 and minute at 3 for 2 in "12:34"; drawing sets each position's Pt.
            var hour = new FormatStringPos(0, 2);
            var minute = new FormatStringPos(3, 2);
            // Draws "12:34" from x 0, with or without the numbered items; a null entry in the list
            // is skipped.
            Func<bool, Bitmap> draw = numbers =>
            {
                var b = Solid(60, 16, Color.Black);
                int x = 0;
                using (var g = Graphics.FromImage(b))
                    FormatStringHelper.ShowFormatString(new FormatString("12:34", new[] { minute, null, hour }), ref x, 0, g, Ft, Color.Red, numbers, Size.Empty, false);
                return b;
            };
            Bitmap without = draw(false), with = draw(true);
            int colon;
            using (var g = Graphics.FromImage(with))
                colon = TextRenderer.MeasureText(g, ":", Ft, Size.Empty, TextFormatFlags.NoPadding).Width;
            // The hour ends where the colon begins, one colon width before the minute.
            int hourEnd = minute.Pt.X - colon;
            Assert.Equal(0, hour.Pt.X);
            Assert.True(hourEnd > 0);
            // Without numbers the hour digits stay black; with them the hour is drawn.
            Assert.False(Lit(without, 0, hourEnd));
            Assert.True(Lit(with, 0, hourEnd));
            // The colon is fixed text and is drawn either way; the minutes are drawn only with
            // numbers.
            Assert.True(Lit(without, hourEnd, minute.Pt.X));
            Assert.False(Lit(without, minute.Pt.X, 60));

            // a library-cell item takes the cell's width, whatever today's text
            var item = new FormatStringPos(2, -1);
            // Advanced by the drawing, so end minus the item's x is the width the item took.
            int end = 0;
            using (var b = new Bitmap(100, 16))
            using (var g = Graphics.FromImage(b))
                FormatStringHelper.ShowFormatString(new FormatString("W:Mon", new[] { item }), ref end, 0, g, Ft, Color.Red, true, new Size(40, 12), true);
            // 40 comes from the given cell Size(40, 12), not from the width of "Mon".
            Assert.Equal(40, end - item.Pt.X);
            // a position past the end of the text is cut, not thrown
            int x2 = 0;
            // Start 5 in the two-character "12" must simply not throw.
            using (var b = new Bitmap(10, 10))
            using (var g = Graphics.FromImage(b))
                FormatStringHelper.ShowFormatString(new FormatString("12", new[] { new FormatStringPos(5, 2) }), ref x2, 0, g, Ft, Color.Red, true, Size.Empty, false);

            // the week is as wide as its head plus the widest name on every day
            var wide = new WeekFormat("x", "W", new[] { "S", "MMMMMMMM", "T", "W", "T", "F", "S" }, new FormatStringPos(1, -1));
            // One pixel of slack under the measured width of head plus widest name.
            Assert.True(wide.GetWeekSize(Ft).Width >= TextRenderer.MeasureText("WMMMMMMMM", Ft, Size.Empty, TextFormatFlags.NoPadding).Width - 1);
            // GetPosList skips the null second position, leaving starts 0 and 5.
            Assert.Equal(new[] { 0, 5 }, new DateFormat("yyyy-MM", new FormatStringPos(0, 4), new FormatStringPos(5, 2), null).GetPosList().Select(q => q.Start));
        }

        /// <summary>
        /// Builds and disposes a countdown bitmap, then reads the strings GetCountBmp left in
        /// CountPlayDataHelper's private static fields day, hour, minute and second.
        /// </summary>
        static string[] CountStrings(TimeSpan fromNow, bool day, bool hour, bool minute, bool second)
        {
            using (CountPlayDataHelper.GetCountBmp(new Rectangle(0, 0, 200, 16), true, LineMode.SingleLine, "", "d", "h", "m", "s", 3, 2, 2, 2, Color.Red, Ft,
                day, hour, minute, second, TimingFlag.Negative, DateTime.Now + fromNow, Color.Red, Color.Red, Color.Red, Color.Red, AlignMode.Left)) { }
            return new[] { "day", "hour", "minute", "second" }
                .Select(n => (string)typeof(CountPlayDataHelper).GetField(n, BindingFlags.NonPublic | BindingFlags.Static).GetValue(null)).ToArray();
        }

        [Fact]
        public void CountFoldsHiddenUnitsIntoTheNextShownOne()
        {
            // 2 days, 3 hours, 5 minutes and 30 seconds; the 30 seconds leave room for the clock
            // to tick during the call.
            var span = new TimeSpan(2, 3, 5, 30);
            // Day, hour and minute are padded to 3, 2 and 2 digits, and the hidden second gives
            // "".
            Assert.Equal(new[] { "002", "03", "05", "" }, CountStrings(span, true, true, true, false));
            // With the day hidden its time moves into hours: 2 * 24 + 3 = 51.
            Assert.Equal(new[] { "", "51", "05", "" }, CountStrings(span, false, true, true, false));
            // With day and hour hidden, minutes are 51 * 60 + 5 = 3065, more digits than
            // MinuteBit's 2.
            Assert.Equal(new[] { "", "", "3065", "" }, CountStrings(span, false, false, true, false));
            // a past target counts up with the same value
            Assert.Equal(new[] { "002", "03", "05", "" }, CountStrings(-span - TimeSpan.FromSeconds(10), true, true, true, false));
        }

        [Fact]
        public void ImmediateShowPreviewDrawsTheFrameAtItsAreaThenClearsIt()
        {
            // Each entry records whether (12,4), inside the area, and (4,4), outside it, are red.
            var seen = new List<Tuple<bool, bool>>();
            var done = new ManualResetEvent(false);
            var mgr = new PreviewMgr { Size = new Size(16, 8) };
            // The area is the right half of the 16x8 canvas, columns 8 to 15.
            var previewer = new MultiActPreviewer { PvType = PreviewType.Main, Rect = new Rectangle(8, 0, 8, 8) };
            previewer.SetFrameList(new[] { new FrameEachPicture { bmp = Solid(8, 8, Color.Red), attr = new FrameAttr { effect = (byte)Effect.ImmediatelyShow } } });
            mgr.Add(previewer);
            mgr.Previewing += bmp =>
            {
                // Locks the bitmap while reading pixels in the Previewing handler.
                lock (bmp) seen.Add(Tuple.Create(bmp.GetPixel(12, 4).R > 100, bmp.GetPixel(4, 4).R > 100));
                // Stops after seven frames, which PreviewExit then reports.
                if (seen.Count > 6) mgr.Stop();
            };
            mgr.PreviewExit += () => done.Set();
            mgr.Start();
            // Waits up to ten seconds for the preview to exit.
            Assert.True(done.WaitOne(10000));

            Assert.Equal(Effect.ImmediatelyShow, previewer.Effect);
            // red inside the area, never outside, and cleared to black after the stay
            int shown = seen.FindIndex(1, s => s.Item1);
            Assert.True(shown > 0);
            Assert.Contains(seen.Skip(shown), s => !s.Item1);
            // No frame after the first shows red outside the area.
            Assert.DoesNotContain(seen.Skip(1), s => s.Item2);
        }
    }
}
