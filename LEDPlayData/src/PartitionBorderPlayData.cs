/*
 * Describes a decorative border drawn around a display area from one top-edge image, and
 * serialises it for the screen. Setting TopBmp derives the border cell's height, 8-aligned width
 * and cell count. GenerateData writes the header, border flag, partition number, big-endian
 * geometry and reserved bytes, then those cell values followed by effect and speed as single
 * bytes. PaintOnBackGround draws the image along all four edges, rotating it for each side.
 */
using System;
using System.Drawing;
using LEDTypes;
using System.IO;
using LEDCommon;

namespace LEDPlayData
{
    [Serializable]
    public class PartitionBorderPlayData:ILedPartitionPlayData
    {
        private PartitionBorderAttr attr;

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

        /// <summary>
        /// Effect and speed are stored as single bytes; values outside 0–255 keep only their low
        /// byte.
        /// </summary>
        public int Effect
        {
            get { return attr.effect; }
            set { attr.effect = (byte)value; }
        }

        public int Speed
        {
            get { return attr.speed; }
            set { attr.speed = (byte)value; }
        }

        public Bitmap TopBmp
        {
            get { return attr.topBmp; }
            set
            {
                attr.topBmp = value;
                // A null image zeroes width, height and count, so the record describes no cell. An
                // image 13 pixels wide and 4 high gives width 16 and height 4; the byte cast keeps
                // only the low byte, so an image taller than 255 pixels wraps.
                if (TopBmp != null)
                {
                    attr.height = (byte)TopBmp.Height;
                    // As the program border: the cell width rounded up to a multiple of 8, one cell.
                    attr.width = (byte)((TopBmp.Width + 7) / 8 * 8);
                    attr.count = 1;
                }
                else
                {
                    attr.height = 0;
                    attr.width = 0;
                    attr.count = 0;
                }
            }
        }
        public PartitionBorderPlayData()
        {
            // GenerateData writes this array as the reserved block, so its five bytes fix that
            // field's size in the record.
            attr.info.reserved = new byte[5];
        }

        /// <summary>
        /// 获取Border节目数据
        /// </summary>
        /// <returns></returns>
        public byte[] GenerateData(ScreenBasicConfiguration screen, DisplayConfiguration display, int rThreshold, int gThreshold, int bThreshold)
        {
            byte[] data;
            using (MemoryStream ms = new MemoryStream())
            {
                ms.Write(LedPlayDataContants.Header, 0, LedPlayDataContants.Header.Length);//写入头信息
                ms.WriteByte(LedPlayDataContants.PartitionBorderFlag);
                ms.WriteByte(attr.info.number);

                byte[] x = BITools.IntToBytes(X, PartitionPublicInfo.LenOfXY, DataType.BigEndian);
                byte[] y = BITools.IntToBytes(Y, PartitionPublicInfo.LenOfXY, DataType.BigEndian);
                byte[] width = BITools.IntToBytes(Width, PartitionPublicInfo.LenOfWH, DataType.BigEndian);
                byte[] height = BITools.IntToBytes(Height, PartitionPublicInfo.LenOfWH, DataType.BigEndian);
                ms.Write(x, 0, x.Length);
                ms.Write(y, 0, y.Length);
                ms.Write(width, 0, width.Length);
                ms.Write(height, 0, height.Length);

                ms.Write(attr.info.reserved, 0, attr.info.reserved.Length);//保留
                // Cell width, height and count come from the TopBmp setter and stay zero if no
                // image was ever set.
                ms.WriteByte(attr.width);
                ms.WriteByte(attr.height);
                ms.WriteByte(attr.count);
                ms.WriteByte(attr.effect);
                ms.WriteByte(attr.speed);
                ms.Seek(0, SeekOrigin.Begin);
                data = new byte[ms.Length];
                ms.Read(data, 0, (int)ms.Length);
            }
            return data;
        }

        /// <summary>
        /// 节目在屏宽度和高度上的真实数据大小，沙漏式是高度方向上，双色交替是宽度方向上
        /// </summary>
        /// <param name="clrType"></param>
        public void CalcDataSize(ScreenColorType clrType)
        {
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
            // A null background is replaced by a screen-sized bitmap that is returned through ref.
            if (backgroumd == null)
            {
                backgroumd = new Bitmap(width, height);
            }
            using (Graphics g = Graphics.FromImage(backgroumd))
            {
                // TopBmp must be set, and its height is the border thickness on every side. For
                // X=0, Y=0, a 64x32 area and a 4-pixel image, the strips are top (0,0,64,4), right
                // (60,4,4,28), bottom (0,28,60,4) and left (0,4,4,24), so they tile the edge
                // without overlapping.
                int size = TopBmp.Height;
                BorderHelper.PaintBorder(g, new Rectangle(X, Y, Width, size), RotateFlipType.RotateNoneFlipNone, TopBmp);
                BorderHelper.PaintBorder(g, new Rectangle(X + Width - size, Y + size, size, Height - size), RotateFlipType.Rotate90FlipNone, TopBmp);
                BorderHelper.PaintBorder(g, new Rectangle(X, Y + Height - size, Width - size, size), RotateFlipType.Rotate180FlipNone, TopBmp);

                BorderHelper.PaintBorder(g, new Rectangle(X, Y + size, size, Height - size * 2), RotateFlipType.Rotate270FlipNone, TopBmp);
            }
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
