using System.Drawing;
using System.Drawing.Imaging;
using LEDCommon;

namespace LEDLib
{
    /// <summary>
    /// 图像处理
    /// </summary>
    public static class ImageHelper
    {
        /// <summary>
        /// 新建位图，尺寸非法时异常信息中给出宽高
        /// </summary>
        public static Bitmap NewBmp(int width, int height)
        {
            return BITools.NewBmp(width, height);
        }

        /// <summary>
        /// 按屏的灰度过滤颜色，使预览与屏上显示一致。
        /// Without gray levels (grayLevel 1) a channel lights fully when it reaches filterLevel and
        /// is off below it, as the card data does. With gray levels each channel keeps its top
        /// grayLevel bits.
        /// </summary>
        /// <param name="bmp">要处理的图像(直接修改)</param>
        /// <param name="grayLevel">灰度位数</param>
        /// <param name="filterLevel">无灰度时的亮灭阈值</param>
        public static unsafe void ColorFilter(Bitmap bmp, int grayLevel, int filterLevel)
        {
            int shift = 8 - (grayLevel > 8 ? 8 : grayLevel);
            bool hasGray = BITools.HasGrayLevel(grayLevel);
            Rectangle rect = new Rectangle(0, 0, bmp.Width, bmp.Height);
            BitmapData data = bmp.LockBits(rect, ImageLockMode.ReadWrite, PixelFormat.Format32bppArgb);
            try
            {
                for (int y = 0; y < data.Height; y++)
                {
                    byte* p = (byte*)data.Scan0 + y * data.Stride;
                    for (int x = 0; x < data.Width; x++, p += 4)
                    {
                        // B, G, R; the alpha byte is left as it is.
                        for (int i = 0; i < 3; i++)
                        {
                            if (hasGray)
                            {
                                p[i] = (byte)((p[i] >> shift) << shift);
                            }
                            else
                            {
                                p[i] = p[i] >= filterLevel ? (byte)0xFF : (byte)0;
                            }
                        }
                    }
                }
            }
            finally
            {
                bmp.UnlockBits(data);
            }
        }

        /// <summary>
        /// 给图像加背景色：图像中黑色(不亮)的点显示为背景色
        /// </summary>
        /// <param name="bmp">源图像</param>
        /// <param name="bgColor">背景色</param>
        /// <param name="disposeSource">true:释放源图像</param>
        /// <returns>新图像</returns>
        public static Bitmap AppendBackground(Bitmap bmp, Color bgColor, bool disposeSource)
        {
            Bitmap result = NewBmp(bmp.Width, bmp.Height);
            using (Graphics g = Graphics.FromImage(result))
            using (ImageAttributes attr = new ImageAttributes())
            {
                g.Clear(bgColor);
                attr.SetColorKey(Color.Black, Color.Black);
                g.DrawImage(bmp, new Rectangle(0, 0, bmp.Width, bmp.Height), 0, 0, bmp.Width, bmp.Height, GraphicsUnit.Pixel, attr);
            }
            if (disposeSource)
            {
                bmp.Dispose();
            }
            return result;
        }
    }
}
