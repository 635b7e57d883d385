/*
 * Image helpers for picture zones: centring, fitting a picture into the display area, and cutting
 * a picture down to the channels a screen can light. AutoAdjustBmp returns a new bitmap, while
 * ColorFilter changes the given one in place.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using LEDCommon;

namespace LEDTools
{
    /// <summary>
    /// 图文区图片处理：居中、自动适应显示区域、按屏幕颜色过滤
    /// </summary>
    public static class BmpTools
    {
        /// <summary>
        /// 将图像平移至中心位置，返回新图
        /// </summary>
        public static Bitmap ShowCenterBmp(Bitmap bmp, Size size)
        {
            return BITools.ShowCenterBmp(bmp, size);
        }

        /// <summary>
        /// 将图像按比例缩放至显示区域内并居中，空白处为黑色，返回新图
        /// </summary>
        public static Bitmap AutoAdjustBmp(Bitmap bmp, Size size)
        {
            // The result always has the display size; a null picture gives an all-black bitmap.
            Bitmap tarBmp = new Bitmap(size.Width, size.Height);
            using (Graphics g = Graphics.FromImage(tarBmp))
            {
                g.Clear(Color.Black);
                if (bmp == null)
                {
                    return tarBmp;
                }
                // The picture keeps its aspect ratio and fills the area on one axis.
                double scale = Math.Min((double)size.Width / bmp.Width, (double)size.Height / bmp.Height);
                // At least 1 pixel each way, so very thin pictures still draw.
                int w = Math.Max(1, (int)(bmp.Width * scale));
                int h = Math.Max(1, (int)(bmp.Height * scale));
                g.InterpolationMode = InterpolationMode.HighQualityBicubic;
                g.DrawImage(bmp, new Rectangle((size.Width - w) / 2, (size.Height - h) / 2, w, h));
            }
            return tarBmp;
        }

        /// <summary>
        /// 按屏幕颜色过滤图像(原图上修改)：各通道高于阈值为255，否则为0；屏幕没有的颜色通道清零
        /// </summary>
        /// <param name="color">屏幕颜色类型</param>
        /// <param name="bmp">图像</param>
        /// <param name="rThreshold">红色阈值</param>
        /// <param name="gThreshold">绿色阈值</param>
        /// <param name="bThreshold">蓝色阈值</param>
        public static unsafe void ColorFilter(ScreenColorType color, Bitmap bmp, int rThreshold, int gThreshold, int bThreshold)
        {
            // Locking as 24-bit RGB gives three bytes per pixel whatever the bitmap's own format;
            // the changes are written back on UnlockBits.
            BitmapData data = bmp.LockBits(new Rectangle(0, 0, bmp.Width, bmp.Height),
                                           ImageLockMode.ReadWrite, PixelFormat.Format24bppRgb);
            byte* ptr = (byte*)(void*)data.Scan0;
            for (int y = 0; y < bmp.Height; y++)
            {
                for (int x = 0; x < bmp.Width * 3; x += 3)
                {
                    // Rows are Stride bytes apart, which may include padding past Width * 3.
                    int off = y * data.Stride + x;
                    // Bytes are in BGR order.
                    bool b = ptr[off] > bThreshold;
                    // A channel passes only when strictly above its threshold, so a value equal to
                    // it turns off.
                    bool g = ptr[off + 1] > gThreshold;
                    bool r = ptr[off + 2] > rThreshold;
                    switch (color)
                    {
                        case ScreenColorType.SingleColor:
                            // A single-colour screen lights red wherever any channel passes.
                            r = r || g || b;
                            g = false;
                            b = false;
                            break;
                        // A two-colour screen keeps red and green; any other type keeps all three
                        // channels.
                        case ScreenColorType.DoubleColor:
                            b = false;
                            break;
                    }
                    ptr[off] = (byte)(b ? 255 : 0);
                    ptr[off + 1] = (byte)(g ? 255 : 0);
                    ptr[off + 2] = (byte)(r ? 255 : 0);
                }
            }
            bmp.UnlockBits(data);
        }
    }
}
