/*图文分区类*/

using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using LEDCommon;
using LEDTypes;
using LEDTools;
using Point = System.Drawing.Point;
namespace LEDPlayData
{
    /// <summary>
    /// 图文分区辅助类
    /// </summary>
    [Serializable]
    public class ImageTextPlayData : ILedPartitionPlayData
    {
        /// <summary>
        /// Byte widths of the per-frame image count, image size and data length fields that
        /// GenerateData writes for every frame.
        /// </summary>
        private readonly int LenOfBmpCount = 2;
        private readonly int LenOfImgSize = 2;
        private readonly int LenOfDataLen = 4;


        private ImgTxtAttr attr;
        private int bmpYOffset;
        private int bmpHeightStretch; //图像高度分割类型
        private Color bgColor = Color.Empty;//背景色
        private bool dataReady = false;

        public Color BgColor
        {
            get { return bgColor; }
            set { bgColor = value; }
        }

        /// <summary>
        /// 水平图片(String)起始Y坐标
        /// </summary>
        public int BmpYOffset
        {
            get { return bmpYOffset; }
            set { bmpYOffset = value; }
        }

        /// <summary>
        /// 水平滚动时的图像分行类型
        /// </summary>
        public int BmpHeightStretch
        {
            get { return bmpHeightStretch; }
            set { bmpHeightStretch = value; }
        }

        public int Width
        {
            get { return attr.info.width; }
            set { attr.info.width = value; }
        }


        /// <summary>
        /// The five reserved bytes are written unchanged into the partition head by GenerateData,
        /// right after x, y, width and height.
        /// </summary>
        public ImageTextPlayData()
        {
            attr.info.reserved = new byte[5];
            attr.info.number = 1; //缺省分区号为1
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

        /// <summary>
        /// SetX, SetY, SetWidth and SetHeight write the same fields as the X, Y, Width and Height
        /// properties.
        /// </summary>
        public void SetX(int x)
        {
            attr.info.x = x;
        }
        public void SetY(int y)
        {
            attr.info.y = y;
        }
        public void SetWidth(int w)
        {
            attr.info.width = w;
        }
        public int Height
        {
            get { return attr.info.height; }
            set { attr.info.height = value; }
        }
        public void SetHeight(int h)
        {
            attr.info.height = h;

        }
        /// <summary>
        /// Keeps the caller's list object itself, so later changes to that list show up in the next
        /// GenerateData, which enumerates it and writes its count.
        /// </summary>
        public void SetFrameList(List<Frame> list)
        {
            attr.frames = list;
        }
        /// <summary>
        /// Virtual so BackgroundPlayData can put its own flag here; both versions write one byte,
        /// and the partition number follows directly after it.
        /// </summary>
        protected virtual void WritePartitionFlag(MemoryStream ms)
        {

            ms.WriteByte(LedPlayDataContants.ImageTextFlag);
        }

        /// <summary>
        /// Builds the partition block: header and flag, partition number, rectangle and reserved
        /// bytes, a one-byte frame count, then for each frame a descriptor immediately followed by
        /// that frame's pixel data. The thresholds and the screen's gray and colour settings only
        /// affect pixel conversion. With two frames the block is the fixed head, descriptor 1,
        /// pixels 1, descriptor 2, pixels 2.
        /// </summary>
        public byte[] GenerateData(ScreenBasicConfiguration screen, DisplayConfiguration display, int rThreshold, int gThreshold, int bThreshold)
        {
            //计算数据长度
            MemoryStream ms = new MemoryStream();
            ms.Write(LedPlayDataContants.Header, 0, LedPlayDataContants.Header.Length); //写包头
            WritePartitionFlag(ms);//写图文标志

            ms.WriteByte(attr.info.number); //写分区号
            byte[] xpos = BITools.IntToBytes(attr.info.x, PartitionPublicInfo.LenOfXY);  //起始x
            byte[] ypos = BITools.IntToBytes(attr.info.y, PartitionPublicInfo.LenOfXY);  //起始y
            byte[] width = BITools.IntToBytes(attr.info.width, PartitionPublicInfo.LenOfWH);
            byte[] height = BITools.IntToBytes(attr.info.height, PartitionPublicInfo.LenOfWH);
            ms.Write(xpos, 0, xpos.Length);
            ms.Write(ypos, 0, ypos.Length);
            ms.Write(width, 0, width.Length);
            ms.Write(height, 0, height.Length);
            ms.Write(attr.info.reserved, 0, attr.info.reserved.Length);

            // The count is cast to one byte, so only its low eight bits are kept; a list of 300
            // frames is written as 44.
            ms.WriteByte((byte)attr.frames.Count); //写帧个数
            // Both values live outside the frame loop, so a Cursor or other non-stacked frame with
            // no bitmaps keeps the previous frame's values in the size switch below (0 for the
            // first frame).
            int actualWidth = 0; //实际分区要播放的图片高度
            int dataLen = 0;  //图片数据长度

            int bmpCount = 0;  //图像个数
            //写每一帧的具体内容并累加数据长度
            foreach (Frame frame in attr.frames)
            {
                // Reset for every frame because the stacked branch further down overwrites x with
                // 0.
                int x = attr.info.x;

                Effect eft = (Effect)frame.effect;

                // Stacked effects encode all bitmaps as one combined image in the pixel section,
                // so the count written is 1; every other effect writes the number of bitmaps.
                switch (eft)
                {
                    case Effect.StackUp:
                    case Effect.StackDown:
                        bmpCount = 1;
                        break;

                    default:
                        bmpCount = frame.bmps.Count();
                        break;
                }


                byte[] bufBmpCount = BITools.IntToBytes(bmpCount, LenOfBmpCount);

                ms.Write(bufBmpCount, 0, bufBmpCount.Length);  //写图像数
                ms.WriteByte(frame.effect);                    //写特效
                ms.WriteByte(frame.speed);                     //写速度等级
                ms.WriteByte(frame.stayTime);                  //写停留时间
                ms.WriteByte(frame.exitType);                  //写出场方式
                ms.WriteByte(frame.exitSpeed);                 //写出场速度
                ms.WriteByte(frame.playTimes);                 //播放次数

                // For stacked effects the size field is the combined width reported for all
                // bitmaps, and the data length uses x of 0 with that width and the partition
                // height.
                switch (eft)
                {
                    case Effect.StackUp:
                    case Effect.StackDown:
                        actualWidth = LedPlayDataHelper.GetContinuousLRBmpWidth(frame.bmps);
                        dataLen = LedPlayDataHelper.GetImageDataLen(0, actualWidth, attr.info.height);
                        break;

                    case Effect.Cursor:
                        // Only the first bitmap is read: its height becomes the size field and,
                        // with the partition width and x, gives the data length.
                        foreach (Bitmap b in frame.bmps)
                        {
                            actualWidth = b.Height;

                            dataLen = LedPlayDataHelper.GetImageDataLen(x, attr.info.width, actualWidth);
                            break;
                        }
                        break;

                    // Only the first bitmap sets the data length and the size field, which is
                    // taken from its width.
                    default:
                        foreach (Bitmap b in frame.bmps)
                        {
                            actualWidth = b.Width;
                            dataLen = LedPlayDataHelper.GetImageDataLen(x, b.Width, b.Height);
                            break;
                        }
                        break;
                }

                // The two-byte size field comes before the four-byte data length; the frame's
                // stayTime2 and reserved arrays follow at whatever length they have.
                byte[] bufActualWidth = BITools.IntToBytes(actualWidth, LenOfImgSize);               //单位为8个点
                byte[] bufDataLen = BITools.IntToBytes(dataLen, LenOfDataLen);
                ms.Write(bufActualWidth, 0, bufActualWidth.Length);
                ms.Write(bufDataLen, 0, bufDataLen.Length);  //写图片数据长度

                ms.Write(frame.stayTime2, 0, frame.stayTime2.Length);
                ms.Write(frame.reserved, 0, frame.reserved.Length);
                byte[] buf;

                // Stacked frames pass x as 0 and the partition height, and append one data block
                // per value returned by GetGrayLevelBits for the screen's gray setting, in that
                // order.
                if (frame.effect == (int)Effect.StackDown || frame.effect == (int)Effect.StackUp)
                {
                    x = 0; //x强制赋值为0
                    byte[][] bmpGrayData = LedPlayDataHelper.GetHorizontallyCombinedBmpData(frame.bmps, x, attr.info.height);

                    byte[] grayLevels = LedPlayDataHelper.GetGrayLevelBits(screen.ScreenGray);

                    byte data;
                    foreach (int i in grayLevels)
                    {
                        data = (byte)i;
                        buf = LedPlayDataHelper.ImageToData(bmpGrayData, BITools.HasGrayLevel(screen.ScreenGray), data, screen.ScreenColor, display.datapolar, display.colorsequence, rThreshold, gThreshold, bThreshold, false, x);
                        ms.Write(buf, 0, buf.Length);
                    }
                }
                else if ((int)eft == 250)
                {
                    // For effect value 250 each bitmap is converted once, passing the screen gray
                    // setting itself rather than one gray-level value per call.
                    foreach (Bitmap b in frame.bmps)
                    {
                        buf = LedPlayDataHelper.ImageToData(b, screen.ScreenGray, screen.ScreenColor, display.datapolar, display.colorsequence, rThreshold, gThreshold, bThreshold, false, x);
                        ms.Write(buf, 0, buf.Length);
                    }
                }
                else
                {
                    //每张图片根据当前设置的灰度级别分别写入图像数据
                    foreach (Bitmap b in frame.bmps)
                    {
                        // Other effects write, for each bitmap in order, one block per gray-level
                        // value, so 3 bitmaps with a gray-level list of 2 entries yield 6 blocks.
                        byte[] grayLevels = LedPlayDataHelper.GetGrayLevelBits(screen.ScreenGray);

                        byte data;
                        foreach (int i in grayLevels)
                        {
                            data = (byte)i;
                            buf = LedPlayDataHelper.ImageToData(b, BITools.HasGrayLevel(screen.ScreenGray), data, screen.ScreenColor, display.datapolar, display.colorsequence, rThreshold, gThreshold, bThreshold, false, x);
                            ms.Write(buf, 0, buf.Length);
                        }
                    }
                }
            }

            // The stream is read back from position 0 so the result holds every byte written, in
            // the order written.
            byte[] output = new byte[ms.Length];
            ms.Position = 0;
            ms.Read(output, 0, output.Length);

            ms.Dispose();

            return output;
        }

        public void PaintOnBackGround(int width, int height, ref Bitmap backgroumd)
        {

        }

        public void CalcDataSize(ScreenColorType clrType)
        {
        }

        /// <summary>
        /// The setter keeps only the low eight bits, so 257 becomes 1; GenerateData writes this
        /// single byte right after the flag.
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
            return JmEndFlag.ImgTxt;
        }

    }
}
