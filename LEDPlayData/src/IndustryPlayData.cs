/*
 * Holds the settings of one display area that shows a reading from a numbered sensor, with label
 * text, unit, digit counts, alarm limit and normal and warning colours, and turns them into a
 * binary record for the screen. All properties read and write one private struct. GenerateData
 * first renders a layout bitmap only to learn where the value goes. It then writes the header,
 * geometry, sensor settings, that position, both colours and a glyph library built from the
 * IndustryLib setting, with multi-byte numbers in big-endian order. PaintOnBackGround draws the
 * same layout onto a preview image.
 */
using System;
using System.Collections.Generic;
using LEDTypes;
using System.Drawing;
using LEDCommon;
using System.IO;
using System.Configuration;

namespace LEDPlayData
{
    [Serializable]
    public class IndustryPlayData : ILedPartitionPlayData
    {
        /// <summary>
        /// Bundle of every setting of the area; the class's properties read and write it in place
        /// through the attr field.
        /// </summary>
        [Serializable]
        struct IndustryAttr
        {
            public PartitionPublicInfo info;

            public int sensorNumber;//取值范围[0,255]对应485控制器中的数字传感器的编号（传感器参数设置请使用单独的控制软件设定）
            public int intBit;//取值范围[0,f]显示的整数位
            public int floatBit;//取值范围[0,f]显示的小数位
            public int alarm;//取值范围[0,15360]（15KHz）超过该值后需要将颜色改变

            /// <summary>
            /// Value position on the screen, filled by GenerateData from the layout render and
            /// written into the record.
            /// </summary>
            public Point pt;
            public Color normalColor;//默认颜色
            public Color warningColor;//报警颜色

            public LineMode lineMode;//双行
            public Font ft;//字体大小，用于计算lib
            public String text;
            public String unit;//传感器数值得单位
            public string wordlib;//当前用到的库
            public string defaultwordlib;
            public int threshold;
            public AlignMode alignmode;

            /// <summary>
            /// （15KHz）超过该值后需要将颜色改变,为2个字节
            /// </summary>
            public static readonly int LenOfAlarm = 2;

            /// <summary>
            /// 参数number表示显示数字库和单位库在自生成的库之间的偏移量；
            /// 偏移量的设定需要同屏端同色彩库区域从大到小的顺序一一对应，取值范围[0，10]
            /// </summary>
            public static readonly int LenOfNumberLib = 2;
        }

        private IndustryAttr attr;
        #region Properties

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

        public Font Ft
        {
            get { return attr.ft; }
            set { attr.ft = value; }
        }

        public string Text
        {
            get { return attr.text; }
            set { attr.text = value; }
        }

        public Color NormalColor
        {
            get { return attr.normalColor; }
            set { attr.normalColor = value; }
        }

        public Color WarningColor
        {
            get { return attr.warningColor; }
            set { attr.warningColor = value; }
        }

        public string WordLib
        {
            get { return attr.wordlib; }
            set { attr.wordlib = value;}
        }

        public string DefaultWordLib
        {
            get { return attr.defaultwordlib; }
            set { attr.defaultwordlib = value; }
        }

        public int Alarm
        {
            get { return attr.alarm; }
            set { attr.alarm = value; }
        }

        public LineMode LineMode
        {
            get { return attr.lineMode; }
            set { attr.lineMode = value; }
        }
        public AlignMode AlignMode
        {
            get {return  attr.alignmode;; }
            set { attr.alignmode=value; }
        } 

        public String Unit
        {
            get { return attr.unit; }
            set { attr.unit = value; }
        }

        public int IntBit
        {
            get { return attr.intBit; }
            set { attr.intBit = value; }
        }

        public int FloatBit
        {
            get { return attr.floatBit; }
            set { attr.floatBit = value; }
        }

        public int SensorNumber
        {
            get { return attr.sensorNumber; }
            set { attr.sensorNumber = value; }
        }

        /// <summary>
        /// Shares attr.ft with Ft, so setting either changes both the preview text's font and the
        /// font used to build the glyph library.
        /// </summary>
        public Font LibFont
        {
            get { return attr.ft; }
            set { attr.ft = value; }
        }

        #endregion

        public IndustryPlayData()
        {
            // GenerateData writes this array as the reserved block, so its length of five bytes
            // fixes that field's size in the record. Both colours start as red.
            attr.info.reserved = new byte[5];
            attr.warningColor = attr.normalColor = Color.Red;
        }

        /// <summary>
        /// 获取工业传感器分区的LED数据
        /// </summary>
        /// <returns></returns>
        public byte[] GenerateData(ScreenBasicConfiguration screen, DisplayConfiguration display, int rThreshold, int gThreshold, int bThreshold)
        {
            byte[] data = null;
            using (MemoryStream ms = new MemoryStream())
            {
                //生成图片，不渲染点阵，快速获取图片，作为坐标使用
                using (IndustryPlayDataHelper.GetIndustryBmp(new Rectangle(attr.info.x, attr.info.y,
                    attr.info.width, attr.info.height), false,
                    attr.text, attr.ft, attr.intBit, attr.floatBit, attr.lineMode,attr.alignmode, attr.unit, attr.normalColor))
                {
                    // The rendered bitmap is disposed unused; only the position the helper exposes
                    // after rendering is kept, as the value coordinate.
                    attr.pt = IndustryPlayDataHelper.Pt;
                }
                ms.Write(LedPlayDataContants.Header, 0, LedPlayDataContants.Header.Length);//写入头信息
                ms.WriteByte(LedPlayDataContants.HumitureFlag);
                ms.WriteByte(attr.info.number);

                int width, height;
                // Renders each configured character into a glyph library using the library font,
                // the display's polarity and the colour thresholds, and reports a width and height
                // that go into the record.
                byte[] lib = LedPlayDataHelper.GetLibrary(GetWordLib(), LibFont, display.datapolar, rThreshold, gThreshold, bThreshold, out width, out height);
                byte[] x = BITools.IntToBytes(attr.info.x, PartitionPublicInfo.LenOfXY, DataType.BigEndian);
                byte[] y = BITools.IntToBytes(attr.info.y, PartitionPublicInfo.LenOfXY, DataType.BigEndian);
                byte[] wide = BITools.IntToBytes(attr.info.width, PartitionPublicInfo.LenOfWH, DataType.BigEndian);
                byte[] hight = BITools.IntToBytes(attr.info.height, PartitionPublicInfo.LenOfWH, DataType.BigEndian);
                ms.Write(x, 0, x.Length);
                ms.Write(y, 0, y.Length);
                ms.Write(wide, 0, wide.Length);
                ms.Write(hight, 0, hight.Length);

                ms.Write(attr.info.reserved, 0, attr.info.reserved.Length);//保留

                //取值范围[0,255]对应485控制器中的数字传感器的编号（传感器参数设置请使用单独的控制软件设定）
                ms.WriteByte((byte)attr.sensorNumber);
                // The byte casts keep only the low eight bits, so width and height must stay
                // within 0–255; 300 would be written as 44.
                ms.WriteByte((byte)width);
                ms.WriteByte((byte)height);
                ms.WriteByte((byte)0);
                ms.WriteByte((byte)attr.intBit);
                ms.WriteByte((byte)attr.floatBit);

                // The alarm limit takes two big-endian bytes, enough for its documented maximum of
                // 15360 (0x3C00).
                byte[] alarm = BITools.IntToBytes(attr.alarm, IndustryPlayData.IndustryAttr.LenOfAlarm, DataType.BigEndian);
                ms.Write(alarm, 0, alarm.Length);

                // The x and y variables are reused for the value position, written with the same
                // byte width as the area origin.
                x = BITools.IntToBytes(attr.pt.X, PartitionPublicInfo.LenOfXY, DataType.BigEndian);
                y = BITools.IntToBytes(attr.pt.Y, PartitionPublicInfo.LenOfXY, DataType.BigEndian);

                ms.Write(x, 0, x.Length);
                ms.Write(y, 0, y.Length);

                // The normal colour precedes the warning colour, each converted for the screen's
                // gray level.
                byte[] bts = LedPlayDataHelper.ColorToBts(attr.normalColor, screen.ScreenGray);
                ms.Write(bts, 0, bts.Length);
                bts = LedPlayDataHelper.ColorToBts(attr.warningColor, screen.ScreenGray);
                ms.Write(bts, 0, bts.Length);

                // The library is prefixed with its byte count in two big-endian bytes: a 1200-byte
                // library starts with 0x04 0xB0, and no more than 65535 bytes can be represented.
                byte[] number = BITools.IntToBytes(lib.Length, IndustryPlayData.IndustryAttr.LenOfNumberLib, DataType.BigEndian);
                ms.Write(number, 0, number.Length);
                ms.Write(lib, 0, lib.Length);

                // Rewinding and reading the whole stream copies everything written into the
                // returned array.
                ms.Seek(0, SeekOrigin.Begin);
                data = new byte[ms.Length];
                ms.Read(data, 0, (int)ms.Length);
            }
            return data;
        }

        /// <summary>
        /// 获取数字库
        /// </summary>
        /// <returns></returns>
        private IEnumerable<String> GetWordLib()
        {
            // The IndustryLib setting must exist, since its Length is read without a null check.
            // Each character becomes one library entry, so "0123456789." yields eleven entries.
            // The raw value is logged before it is split.
            string libraryList = ConfigurationManager.AppSettings["IndustryLib"];
            Logger.Log(string.Format("IndustryLib:{0}", libraryList));
            List<String> lst = new List<string>();
            for (int i = 0; i < libraryList.Length; i++)
            {
                lst.Add(libraryList.Substring(i, 1));
            }
            return lst;
        }

        /// <summary>
        /// 将当前方案渲染到指定背景图片上
        /// 如果背景图片为null，则创建一个新的。
        /// 用于模拟播放指定方案
        /// </summary>
        /// <param name="width">屏宽度</param>
        /// <param name="height">屏高度</param>
        /// <param name="backgroumd"></param>
        public void PaintOnBackGround(int width, int height, ref Bitmap backgroumd)
        {
            // A null background is replaced by a new screen-sized bitmap, and the ref parameter
            // hands that new bitmap back to the caller.
            if (backgroumd == null)
            {
                backgroumd = new Bitmap(width, height);
            }
            using (Graphics g = Graphics.FromImage(backgroumd))
            {
                using (Bitmap bmp = IndustryPlayDataHelper.GetIndustryBmp(new Rectangle(attr.info.x, attr.info.y,
                    attr.info.width, attr.info.height), false,
                    attr.text, attr.ft, attr.intBit, attr.floatBit, attr.lineMode,attr.alignmode, attr.unit, attr.normalColor))
                {
                    // The layout bitmap is the size of the area, so drawing it into the area's
                    // rectangle places it at its screen position without scaling.
                    g.DrawImage(bmp, new Rectangle(attr.info.x, attr.info.y, attr.info.width, attr.info.height));
                }
            }
        }

        /// <summary>
        /// 节目在屏宽度和高度上的真实数据大小，沙漏式是高度方向上，双色交替是宽度方向上
        /// </summary>
        /// <param name="clrType"></param>
        public void CalcDataSize(ScreenColorType clrType)
        {

        }

        /// <summary>
        /// 分区编号（0-255）自动生成（只读）
        /// 取值范围[0,255]。分区编号表示该区域在节目区域中的位置顺序，该值可在编辑软件中通过右键菜单永久改变，规则为：
        /// 最左上角分区编号为最大编号，向右依次减少。
        /// 到了最右侧时向下跳转到下一行左侧，依次向右减少；
        /// 直到最右下角编号 0。
        /// </summary>
        public int Number
        {
            get
            {
                return attr.info.number;
            }
            set
            {
                // The setter keeps only the low byte, so 256 is stored as 0 and the getter always
                // returns 0–255.
                attr.info.number = (byte) value;
            }
        }

        public JmEndFlag GetJmEndFlag()
        {
            // Reports DateTime as the end condition regardless of the settings.
            return JmEndFlag.DateTime;
        }
    }
}
