/*
 * Encodes a lunar-calendar partition: the partition rectangle, a glyph size, then for the three
 * items Tg, Nl and Jq a show flag, position and colour, and finally a word library built from the
 * chosen font. The item texts are used only to draw a layout bitmap through LunarPlayDataHelper,
 * whose static TgPoint, NlPoint and JqPoint are read right after that call and become the
 * positions written. All settings live in one private struct that the properties read and write in
 * place.
 */
using System;
using System.Drawing;
using System.IO;
using LEDCommon;
using LEDTools;
using System.Windows.Forms;
using LEDTypes;

namespace LEDPlayData
{
    /// <summary>
    /// 农历分区类
    /// </summary>
    [Serializable]
    public class LunarPlayData : ILedPartitionPlayData
    {
        /// <summary>
        /// 农历分区有关属性
        /// </summary>
        [Serializable]
        private struct LunarAttr
        {
            public PartitionPublicInfo info;                             //分区属性

            /// <summary>
            /// GenerateData overwrites these positions with the layout computed during its render,
            /// so values set through TgPoint, NlPoint and JqPoint do not reach the output.
            /// </summary>
            public Point tgPoint;                                        //天干坐标
            public Color tgColor;                                        //天干颜色

            public Point nlPt;                                           //农历坐标
            public Color nlColor;                                        //农历颜色

            public Point jqPt;                                           //节气坐标
            public Color jqColor;                                        //节气颜色

            /// <summary>
            /// Used both for the layout render and for building the word library, so it decides the
            /// glyph width and height bytes.
            /// </summary>
            public Font ft;                                              //字体结构

            public LineMode lineMode;                                    //单行,两行模式
            public AlignMode align;                                      //左对齐,右对齐,......

            /// <summary>
            /// The texts are passed only to the layout render; the output carries their positions
            /// and the word library, not the strings.
            /// </summary>
            public string tg;                                            //天干(当“是否显示天干”时有效)
            public string nl;                                            //农历(当“是否显示农历”时有效)
            public string jq;                                            //节气(当“是否显示节气”时有效)

            /// <summary>
            /// Each flag is written inverted, 0 when the item is shown and 1 when hidden, and the
            /// item's position and colour are written either way.
            /// </summary>
            public bool showTg;                                          //是否显示天干      
            public bool showNl;                                          //农历显示
            public bool showJq;                                          //节气显示

            /// <summary>
            /// Byte width of the word library length written just before the library.
            /// </summary>
            public static readonly int LenOfWordLibLen = 2;
        }

        private LunarAttr attr;

        #region 操作属性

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
        public string Tg
        {
            get { return attr.tg; }
            set { attr.tg = value; }
        }
        public string Nl
        {
            get { return attr.nl; }
            set { attr.nl = value; }
        }
        public string Jq
        {
            get { return attr.jq; }
            set { attr.jq = value; }
        }

        public AlignMode Align
        {
            get
            {
                return attr.align;
            }
            set
            {
                attr.align = value;
            }
        }

        public LineMode LineMode
        {
            get
            {
                return attr.lineMode;
            }
            set
            {
                attr.lineMode = value;
            }
        }
        public bool ShowTg
        {
            get { return attr.showTg; }
            set { attr.showTg = value; }
        }
        public bool ShowNl
        {
            get { return attr.showNl; }
            set { attr.showNl = value; }
        }
        public bool ShowJq
        {
            get { return attr.showJq; }
            set { attr.showJq = value; }
        }
        public Color TgColor
        {
            get
            {
                return attr.tgColor;
            }
            set
            {
                attr.tgColor = value;
            }
        }
        public Color NlColor
        {
            get
            {
                return attr.nlColor;
            }
            set
            {
                attr.nlColor = value;
            }
        }
        public Color JqColor
        {
            get
            {
                return attr.jqColor;
            }
            set
            {
                attr.jqColor = value;
            }
        }

        public Point TgPoint
        {
            get { return attr.tgPoint; }
            set { attr.tgPoint = value; }
        }
        public Point NlPoint
        {
            get { return attr.nlPt; }
            set { attr.nlPt = value; }
        }
        public Point JqPoint
        {
            get { return attr.jqPt; }
            set { attr.jqPt = value; }
        }
        public Font LibFont
        {
            get { return attr.ft; }
            set { attr.ft = value; }
        }
#endregion 属性设置
        /// <summary>
        /// The five reserved bytes are written unchanged after the partition rectangle.
        /// </summary>
        public LunarPlayData()
        {
            attr.info.reserved = new byte[5];
        }

        /// <summary>
        /// Fixed order: header, LunarFlag, number, rectangle, reserved bytes, glyph width and
        /// height bytes, three groups of show flag, x, y and colour, then the two-byte library
        /// length and the library itself.
        /// </summary>
        public byte[] GenerateData(ScreenBasicConfiguration screen, DisplayConfiguration display, int rThreshold, int gThreshold, int bThreshold)
        {
            byte[] output;
            using (MemoryStream ms = new MemoryStream())  //总数据流
            {
                // The bitmap is disposed at once; it is drawn only so the helper computes the item
                // positions, which must be copied here before the TgPoint, NlPoint and JqPoint
                // reads below.
                using (Bitmap bmp = LunarPlayDataHelper.GetLunarBmp(new Rectangle(attr.info.x, attr.info.y, attr.info.width, attr.info.height), attr.lineMode, attr.align, attr.tg, attr.nl, attr.jq, attr.ft, attr.showTg, attr.showNl, attr.showJq, attr.tgColor, attr.nlColor, attr.jqColor))
                {
                    attr.tgPoint = LunarPlayDataHelper.TgPoint;
                    attr.nlPt = LunarPlayDataHelper.NlPoint;
                    attr.jqPt = LunarPlayDataHelper.JqPoint;
                }

                //写数据到流里面

                ms.Write(LedPlayDataContants.Header, 0, LedPlayDataContants.Header.Length); //写包头
                ms.WriteByte(LedPlayDataContants.LunarFlag); //写分区标志
                ms.WriteByte(attr.info.number); //写分区号

                int wCnt, hCnt;
                // wCnt and hCnt are the two counts GetLibrary reports for this font and data
                // polarity; each is later cast to one byte, so values above 255 keep only their
                // low eight bits.
                byte[] wordLib = LedPlayDataHelper.GetLibrary(ChineseWordHelper.LunarWordLib, attr.ft, display.datapolar, rThreshold, gThreshold, bThreshold, out wCnt, out hCnt); //获取字库
                //获取起始x坐标
                byte[] xpos = BITools.IntToBytes(attr.info.x, PartitionPublicInfo.LenOfXY);  //起始x
                byte[] ypos = BITools.IntToBytes(attr.info.y, PartitionPublicInfo.LenOfXY);  //起始y
                byte[] width = BITools.IntToBytes(attr.info.width, PartitionPublicInfo.LenOfWH);
                byte[] height = BITools.IntToBytes(attr.info.height, PartitionPublicInfo.LenOfWH);

                ms.Write(xpos, 0, xpos.Length);
                ms.Write(ypos, 0, ypos.Length);
                ms.Write(width, 0, width.Length);
                ms.Write(height, 0, height.Length);
                ms.Write(attr.info.reserved, 0, attr.info.reserved.Length);

                ms.WriteByte((byte)wCnt);  //汉字宽
                ms.WriteByte((byte)hCnt);  //汉字高

                if (ShowTg)
                    ms.WriteByte(0);
                else
                    ms.WriteByte(1);
                // The position is read through the TgPoint property, which now holds the value
                // copied from the layout render.
                xpos = BITools.IntToBytes(TgPoint.X, PartitionPublicInfo.LenOfXY);
                ypos = BITools.IntToBytes(TgPoint.Y, PartitionPublicInfo.LenOfXY);  //起始y
                ms.Write(xpos, 0, xpos.Length);
                ms.Write(ypos, 0, ypos.Length);
                // The number of colour bytes comes from ColorToBts, which is given the screen's
                // gray setting.
                byte[] clr = LedPlayDataHelper.ColorToBts(attr.tgColor, screen.ScreenGray);
                ms.Write(clr, 0, clr.Length);

                if (ShowNl)
                    ms.WriteByte(0);
                else
                    ms.WriteByte(1);
                xpos = BITools.IntToBytes(NlPoint.X, PartitionPublicInfo.LenOfXY);
                ypos = BITools.IntToBytes(NlPoint.Y, PartitionPublicInfo.LenOfXY);  //起始y
                ms.Write(xpos, 0, xpos.Length);
                ms.Write(ypos, 0, ypos.Length);
                clr = LedPlayDataHelper.ColorToBts(attr.nlColor, screen.ScreenGray);
                ms.Write(clr, 0, clr.Length);

                if (ShowJq)
                    ms.WriteByte(0);
                else
                    ms.WriteByte(1);
                xpos = BITools.IntToBytes(JqPoint.X, PartitionPublicInfo.LenOfXY);
                ypos = BITools.IntToBytes(JqPoint.Y, PartitionPublicInfo.LenOfXY);  //起始y
                ms.Write(xpos, 0, xpos.Length);
                ms.Write(ypos, 0, ypos.Length);
                clr = LedPlayDataHelper.ColorToBts(attr.jqColor, screen.ScreenGray);
                ms.Write(clr, 0, clr.Length);

                // The length goes into LenOfWordLibLen bytes, and the library bytes follow
                // unchanged.
                byte[] ln = BITools.IntToBytes(wordLib.Length, LunarAttr.LenOfWordLibLen);
                ms.Write(ln, 0, ln.Length);

                ms.Write(wordLib, 0, wordLib.Length);

                // Rewinds so the whole stream, from the header onward, is copied into the result
                // before the using block disposes it.
                ms.Seek(0, SeekOrigin.Begin);

                output = new byte[ms.Length];

                ms.Read(output, 0, (int)ms.Length);
            }

            return output;
        }

        public void PaintOnBackGround(int width, int height, ref Bitmap backgroumd)
        {

        }

        public void CalcDataSize(ScreenColorType clrType)
        {
        }

        /// <summary>
        /// The setter keeps only the low eight bits of the value, the same byte GenerateData writes
        /// after LunarFlag.
        /// </summary>
        public int Number
        {
            get
            {
                return attr.info.number;
            }

            set
            {
                attr.info.number = (byte)value;
            }
        }

        public JmEndFlag GetJmEndFlag()
        {
            return JmEndFlag.DateTime;
        }
    }
}
