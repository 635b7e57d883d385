/*
 * Converts bitmaps and rendered text into packed 1-bit-per-pixel bit planes for LED screen data.
 * Each pixel is either thresholded per channel or tested against one gray-level bit. Eight pixels
 * go into each byte, with the leftmost pixel in the high bit, and rows are padded so they start
 * and end on 8-pixel boundaries relative to the screen x coordinate. MergeData then concatenates
 * the per-channel planes in the order that the screen color type and color sequence call for, and
 * gray-level screens get one such frame per bit. Other helpers compute the resulting byte counts,
 * join bitmaps side by side into padded raw rows, cut those rows into fixed-width pieces, and
 * build font libraries by drawing each glyph in red and keeping only the red plane.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Runtime.InteropServices;
using System.Windows.Forms;

using LEDCommon;
using LEDTools;

namespace LEDPlayData
{
    /// <summary>
    /// 数据转换类
    /// </summary>
    public static class LedPlayDataHelper
    {
        /// <summary>
        /// Bit position 7, the high bit of a byte. It is the top gray-level bit, and it is passed
        /// as the mask whenever gray level is off, where the mask is ignored.
        /// </summary>
        public static readonly byte Bit7 = 7;

        /// <summary>
        /// 根据灰度级别获得对应数据掩码
        /// </summary>
        /// <param name="grayLevel">灰度级别</param>
        /// <returns>数据掩码</returns>
        public static byte[] GetGrayLevelBits(int grayLevel)
        {
            // The valid range is 1 to 8 planes, one per bit of an 8-bit channel.
            if (grayLevel < 1 || grayLevel > 8)
            {
                throw new ArgumentException("Invalid grayLevel, grayLevel must be in 1~8");
            }
            // Collects the top grayLevel bit positions counting down from 7, then reverses them so
            // the lowest bit comes first. For example, grayLevel 3 collects 7, 6, 5 and returns
            // {5, 6, 7}, and grayLevel 8 returns 0 through 7.
            List<byte> lgbs = new List<byte>();
            int j = 0;
            while (grayLevel > 0)
            {
                lgbs.Add((byte)(Bit7 - j++));
                grayLevel--;
            }
            lgbs.Reverse();
            return lgbs.ToArray();
        }

        /// <summary>
        /// Gray-level screens get the three raw channel bytes R, G, B. Otherwise the first byte is
        /// whatever code Tools.GetColorCode gives for the color, followed by two zero bytes, so the
        /// result is always three bytes long.
        /// </summary>
        public static byte[] ColorToBts(Color color, int grayLevel = 1)
        {
            if (BITools.HasGrayLevel(grayLevel))
            {
                return new byte[] { color.R, color.G, color.B };
            }
            else
            {
                return new byte[] { (byte)Tools.GetColorCode(color), 0, 0 };
            }
        }

        /// <summary>
        /// Total pixel width of the bitmaps laid side by side; an empty sequence gives 0.
        /// </summary>
        public static int GetContinuousLRBmpWidth(IEnumerable<Bitmap> bmps)
        {
            int width = 0;
            foreach (Bitmap bmp in bmps)
            {
                width += bmp.Width;
            }
            return width;
        }

        /// <summary>
        /// Joins bitmaps left to right into one raw row per scanline, 3 bytes per pixel in the
        /// blue, green, red order of 24bpp memory, padded so the row starts and ends on an 8-pixel
        /// boundary relative to screen column x. Every bitmap must have exactly the given height.
        /// Example: x = 13 with widths 10 and 7 gives 5 leading blank pixels, a running width of
        /// 22, 2 trailing blank pixels, and 24 pixels (72 bytes) per row.
        /// </summary>
        public static byte[][] GetHorizontallyCombinedBmpData(IEnumerable<Bitmap> bmps, int x, int height)
        {
            //偏移不足8像素的位数
            int offsetValue = x % 8;
            //合并后的数据
            List<byte>[] mergedData = new List<byte>[height];
            for (int i = 0; i < mergedData.Length; i++)
            {
                mergedData[i] = new List<byte>();
            }
            int btsPerPixel = 3;//假设全部都是24色彩,一个像素3个字节
            //加入空白数据
            if (x > 0)
            {
                // Prepends x % 8 zero (black) pixels. When x is a nonzero multiple of 8 this array
                // is empty and nothing is added.
                byte[] blank = new byte[((x % 8) * btsPerPixel)];
                //横向阵列的头添加空白数据
                for (int i = 0; i < mergedData.Length; i++)
                {
                    mergedData[i].AddRange(blank);
                }
            }
            //合并图片数据
            int bmpsCount = bmps.Count();
            // widthSum starts at the leading padding, so the trailing padding below is computed
            // from the full row width and not just the bitmaps' widths.
            int widthSum = offsetValue;
            int count = 0;
            foreach(Bitmap bmp in bmps)
            {
                // This check runs before LockBits, so a mismatch throws without leaving this
                // bitmap locked.
                if (bmp.Height != height)
                {
                    string ex = string.Format("continus move left Exception,bmp can't match with Parameter,Parameter:{0},bmp:{1},", height.ToString(), bmp.Height.ToString());
                    throw new InvalidDataException(ex);
                }
                // Locking as Format24bppRgb converts other pixel formats, so every pixel here
                // occupies exactly 3 bytes whatever the bitmap's own format.
                BitmapData data = bmp.LockBits(new Rectangle(0, 0, bmp.Width, bmp.Height), ImageLockMode.ReadOnly, PixelFormat.Format24bppRgb);
                //用来拷贝一行数据
                byte[] rowData = new byte[bmp.Width * btsPerPixel];
                // Copies the whole locked buffer, including stride padding. Each row is then read
                // from offset i * Stride, keeping only Width * 3 bytes so the padding is dropped.
                byte[] bmpData = new byte[bmp.Height * data.Stride];
                Marshal.Copy(data.Scan0, bmpData, 0, bmpData.Length);
                for (int i = 0; i < bmp.Height; i++)
                {
                    Buffer.BlockCopy(bmpData, i * data.Stride, rowData, 0, rowData.Length);
                    mergedData[i].AddRange(rowData);
                }
                // The bitmap is unlocked after copying; this method does not dispose it.
                bmp.UnlockBits(data);
                widthSum += bmp.Width;
                count++;
            }
            //尾部加入空白数据
            if (widthSum % 8 != 0)
            {
                // Appends 8 - widthSum % 8 zero pixels so every row length is a multiple of 8
                // pixels, which the byte[][] ImageToBicolorData overload relies on.
                byte[] blank = new byte[((8 - widthSum % 8) * btsPerPixel)];
                for (int i = 0; i < height; i++)                
                {
                    mergedData[i].AddRange(blank);
                }
            }
            //结果
            byte[][] btsRet = new byte[height][];
            for (int i = 0; i < height; i++)
            {
                btsRet[i] = mergedData[i].ToArray();
            }
            return btsRet;
        }

        /// <summary>
        /// Splits combined rows into consecutive pieces of partitionWidth pixels and zero-fills
        /// whatever part of the last piece runs past the data. Example: 24-pixel rows cut at 10
        /// give pieces for pixels 0-9 and 10-19, then 20-23 followed by 6 zero pixels. At least one
        /// row is needed, because the width is read from data[0].
        /// </summary>
        public static List<byte[][]> CutHorizontallyCombinedBmpData(byte[][] data, int partitionWidth)
        {
            List<byte[][]> ret = new List<byte[][]>();
            int height = data.Length;
            int btsPerPixel = 3;
            int width = data[0].Length / btsPerPixel;
            int index = 0;
            // Allocates fresh full-width arrays for each piece, so pieces never share buffers with
            // each other or with data.
            Func<byte[][]> getNewData = () =>
            {
                byte[][] d = new byte[height][];
                for (int i = 0; i < height; i++)
                {
                    d[i] = new byte[partitionWidth * btsPerPixel];
                }
                return d;
            };
            // width counts the pixels not yet copied, and index is the byte offset in each row
            // where the next piece starts.
            while (width > 0)
            {
                byte[][] d = getNewData();
                if (width >= partitionWidth)
                {
                    for (int i = 0; i < d.Length; i++)
                    {
                        Buffer.BlockCopy(data[i], index, d[i], 0, partitionWidth * btsPerPixel);
                    }
                    width -= partitionWidth;
                }
                else
                {
                    // Last, shorter piece: copies the remaining width pixels and writes zero bytes
                    // for the rest of the partition.
                    int blankWidth = partitionWidth - width;
                    byte[] blankData = new byte[blankWidth * btsPerPixel];
                    for (int i = 0; i < d.Length; i++)
                    {
                        Buffer.BlockCopy(data[i], index, d[i], 0, width * btsPerPixel);
                        Buffer.BlockCopy(blankData, 0, d[i], width * btsPerPixel, blankData.Length);
                    }
                    width = 0;
                }
                index += partitionWidth * btsPerPixel;
                ret.Add(d);
            }
            return ret;
        }

        /// <summary>
        /// Sort comparison by area, Width * Height; the sign of the difference sets the order.
        /// </summary>
        private static int CompareSize(Size sz1, Size sz2)
        {
            return (sz1.Width * sz1.Height) - (sz2.Width * sz2.Height);
        }

        /// <summary>
        /// Measures each string with no padding on a scratch 100x100 bitmap's Graphics and returns
        /// the measured size with the largest area. That is one string's box, not the largest width
        /// and largest height taken separately. An empty sequence leaves the list empty, and
        /// reading sizes[-1] then throws ArgumentOutOfRangeException.
        /// </summary>
        public static Size GetLibSize(IEnumerable<string> libStrings, Font font)
        {
            List<Size> sizes = new List<Size>();
            using (Bitmap bmp = new Bitmap(100, 100))
            using (Graphics graph = Graphics.FromImage(bmp))
            {
                foreach (var s in libStrings)
                {
                    Size sz = TextRenderer.MeasureText(graph, s, font, new Size(0, 0), TextFormatFlags.NoPadding);
                    sizes.Add(sz);
                }
            }
            sizes.Sort(CompareSize);
            return sizes[sizes.Count - 1];
        }

        /// <summary>
        /// 获取字库数据，要求字体等宽
        /// </summary>
        /// <param name="words"></param>
        /// <param name="font"></param>
        /// <param name="dataPolar"></param>
        /// <param name="threshold"></param>
        /// <param name="width"></param>
        /// <param name="height"></param>
        /// <returns></returns>
        public static byte[] GetLibrary(IEnumerable<string> words, Font font, DataPolar dataPolar, int rThreshold, int gThreshold, int bThreshold, out int width, out int height)
        {
            // A null word list yields a null library and a 0 x 0 cell rather than an exception.
            if (words == null)
            {
                width = 0;
                height = 0;
                return null;
            }
            // GetLibSize gives one cell size that every glyph shares, so all library entries have
            // the same byte length.
            Size sz = GetLibSize(words, font);
            width = sz.Width;
            height = sz.Height;
            using (Bitmap bmp = new Bitmap(sz.Width, sz.Height))
            using (Graphics graph = Graphics.FromImage(bmp))
            {
                List<byte> bytes = new List<byte>();
                foreach (var s in words)
                {
                    // The bitmap is reused, so it is cleared to black before each glyph; otherwise
                    // the previous glyph's pixels would be thresholded as part of this one.
                    graph.Clear(Color.Black);
                    sz = TextRenderer.MeasureText(graph, s, font, new Size(0, 0), TextFormatFlags.NoPadding);
                    // Each string is centered horizontally and top-aligned in the cell. Drawing in
                    // red lets the red plane alone carry the glyph.
                    TextRenderer.DrawText(graph, s, font, new Point((width - sz.Width) / 2, 0), Color.Red, TextFormatFlags.NoPadding);
                    byte[] r, g, b;
                    // With gray level off and x = 0, the cell is padded on the right to a multiple
                    // of 8 pixels, so each row becomes ceil(width / 8) bytes. For example, a 12 x
                    // 16 cell gives 2 bytes per row and 32 bytes per glyph. Because dataAdd0 is
                    // true, the padding columns take the clear color chosen by polarity.
                    ImageToBicolorData(bmp, false, (int)Bit7, dataPolar, rThreshold, gThreshold, bThreshold, 0, true, out r, out g, out b);
                    // Only the red plane is kept; the green and blue planes are discarded.
                    bytes.AddRange(r);
                }
                return bytes.ToArray();
            }
        }

        /// <summary>
        /// Builds a library from each single character of wordLib. The cell is sized from the
        /// character at index 1, so wordLib needs at least two characters or Substring throws.
        /// Unlike GetLibrary, glyphs are drawn at the left edge rather than centered, all in that
        /// one measured cell.
        /// </summary>
        public static byte[] GetWordLibrary(string wordLib, Font font, DataPolar dataPolar, int rThreshold, int gThreshold, int bThreshold, out int width, out int height)
        {
            Bitmap bmp = new Bitmap(100, 100);
            Graphics graph = Graphics.FromImage(bmp);
            Size sz = TextRenderer.MeasureText(graph, wordLib.Substring(1, 1), font, new Size(0, 0), TextFormatFlags.NoPadding);
            width = sz.Width;
            height = sz.Height;
            bmp.Dispose();

            bmp = new Bitmap(width, height);
            graph = Graphics.FromImage(bmp);
            MemoryStream ms = new MemoryStream();
            byte[] r = null;
            byte[] g = null;
            byte[] b = null;
            for (int i = 0; i <= wordLib.Length - 1; i++)
            {
                string str = wordLib.Substring(i, 1);
                // Repaints the whole cell black before each character so earlier glyphs stay out
                // of the current one.
                graph.FillRectangle(new SolidBrush(Color.Black), 0, 0, width, height);
                TextRenderer.DrawText(graph, str, font, new Point(0, 0), Color.Red, TextFormatFlags.NoPadding);
                // Same conversion as GetLibrary: x = 0, gray level off, and only the red plane
                // goes to the stream. Each character therefore adds ceil(width / 8) * height
                // bytes.
                LedPlayDataHelper.ImageToBicolorData(bmp, false, (int)Bit7, dataPolar, rThreshold, gThreshold, bThreshold, 0, true, out r, out g, out b);
                ms.Write(r, 0, r.Length);
            }
            // Reads the stream back from position 0 into an array of its full length to return the
            // concatenated glyph data.
            byte[] btData = new byte[ms.Length];
            ms.Position = 0;
            ms.Read(btData, 0, btData.Length);
            ms.Dispose();
            return btData;
        }

        /// <summary>
        /// Byte count of one frame covering pixels x to x + width - 1, with each row widened to
        /// whole bytes, multiplied by the ScreenColorType's integer value plus one. Example: x =
        /// 13, width 10, height 16 gives xBase 8 and right edge 23 rounded up to 24, so (24 - 8) *
        /// 16 / 8 = 32 bytes per plane.
        /// </summary>
        public static int GetFrameDataSize(ScreenColorType clrType, int x, int width, int height)
        {
            int xBase = x - x % 8; //取x的8倍数
            int x1 = x + width; //原始宽度
            if (x1 % 8 != 0)
            {
                x1 = ((x + width + 7) / 8) * 8;
            }
            return ((x1 - xBase) * height / 8) * ((int)clrType + 1);
        }

        /// <summary>
        /// 将图片转成LED数据(不需要重新排序数据)
        /// </summary>
        /// <param name="bmp">图像对象</param>
        /// <param name="hasGrayLevel">是否有灰度级</param>
        /// <param name="mask">灰度级别</param>
        /// <param name="clrType">屏颜色类型</param>
        /// <param name="dataPolar">数据极性</param>
        /// <param name="order">红、绿、蓝发送顺序</param>
        /// <param name="rThreshold">红色分量阈值</param>
        /// <param name="gThreshold">绿色分量阈值</param>
        /// <param name="bThreshold">蓝色分量阈值</param>
        /// <param name="dataAdd0">数据是否缺1位补0</param>
        /// <param name="x">坐标</param>
        public static void ImageToData(Bitmap bmp, bool hasGrayLevel, int mask, ScreenColorType clrType, DataPolar dataPolar, ColorSequence order, int rThreshold, int gThreshold, int bThreshold, bool dataAdd0, int x, out byte[] red, out byte[] green, out byte[] blue)
        {
            // Returns the three planes unmerged; the overloads below pass them to MergeData.
            red = green = blue = null;
            ImageToBicolorData(bmp, hasGrayLevel, mask, dataPolar, rThreshold, gThreshold, bThreshold, x, dataAdd0, out red, out green, out blue);
        }

        /// <summary>
        /// 将图片转成LED数据
        /// </summary>
        /// <param name="bmp">图像对象</param>
        /// <param name="grayLevel">灰度级</param>
        /// <param name="clrType">屏颜色类型</param>
        /// <param name="dataPolar">数据极性</param>
        /// <param name="order">红、绿、蓝发送顺序</param>
        /// <param name="rThreshold">红色分量阈值</param>
        /// <param name="gThreshold">绿色分量阈值</param>
        /// <param name="bThreshold">蓝色分量阈值</param>
        /// <param name="dataAdd0">数据是否缺1位补0</param>
        /// <param name="x">坐标</param>
        /// <returns>数据</returns>
        public static byte[] ImageToData(Bitmap bmp, int grayLevel, ScreenColorType clrType, DataPolar dataPolar, ColorSequence order, int rThreshold, int gThreshold, int bThreshold, bool dataAdd0, int x)
        {
            // Gray-level screens get one complete merged frame per bit from GetGrayLevelBits,
            // lowest bit first, concatenated. For example, grayLevel 3 yields frames for bits 5, 6
            // and 7, three times the single-frame size. Other screens get one thresholded frame.
            List<byte> display = new List<byte>();
            if (BITools.HasGrayLevel(grayLevel))//灰度屏
            {
                byte[] masks = GetGrayLevelBits(grayLevel);
                foreach (byte mask in masks)
                {
                    byte[] d = ImageToData(bmp, true, mask, clrType, dataPolar, order, rThreshold, gThreshold, bThreshold, dataAdd0, x);
                    display.AddRange(d);
                }
            }
            else
            {
                // Bit7 only fills the mask parameter here; with hasGrayLevel false, the channel
                // thresholds decide each pixel.
                byte[] d = ImageToData(bmp, false, (int)Bit7, clrType, dataPolar, order, rThreshold, gThreshold, bThreshold, dataAdd0, x);
                display.AddRange(d);
            }
            return display.ToArray();
        }

        /// <summary>
        /// Converts one bitmap into planes for a single mask (or the thresholds) and concatenates
        /// them in screen color order.
        /// </summary>
        public static byte[] ImageToData(Bitmap bmp, bool hasGrayLevel, int mask, ScreenColorType clrType, DataPolar dataPolar, ColorSequence order, int rThreshold, int gThreshold, int bThreshold, bool dataAdd0, int x)
        {
            byte[] r, g, b;
            ImageToData(bmp, hasGrayLevel, mask, clrType, dataPolar, order, rThreshold, gThreshold, bThreshold, dataAdd0, x, out r, out g, out b);
            return MergeData(clrType, order, r, g, b);
        }

        /// <summary>
        /// Same as the Bitmap overload, but for rows already in 24bpp blue, green, red byte order,
        /// such as those from GetHorizontallyCombinedBmpData or CutHorizontallyCombinedBmpData.
        /// Their row widths must already be whole bytes.
        /// </summary>
        public static byte[] ImageToData(byte[][] bmpData, bool hasGrayLevel, int mask, ScreenColorType clrType, DataPolar dataPolar, ColorSequence order, int rThreshold, int gThreshold, int bThreshold, bool dataAdd0, int x)
        {
            byte[] r, g, b;
            ImageToBicolorData(bmpData, hasGrayLevel, mask, dataPolar, rThreshold, gThreshold, bThreshold, x, dataAdd0, out r, out g, out b);
            return MergeData(clrType, order, r, g, b);
        }

        /// <summary>
        /// Converts the leftmost 32 columns of bmp into three thresholded planes, laid out strip by
        /// strip. For each of the four 8-pixel strips there is one byte per row, top to bottom, at
        /// index strip * Height + row. Each plane is therefore 4 * Height bytes, and bmp must be at
        /// least 32 pixels wide for GetPixel to succeed.
        /// </summary>
        public static byte[] ProgramBorderImageToData(Bitmap bmp, ScreenColorType clrType, DataPolar dataPolar, ColorSequence order, int rThreshold, int gThreshold, int bThreshold)
        {
            byte red = 0, green = 0, blue = 0;
            byte r = 0, g = 0, b = 0;
            int n;
            byte[] btR = new byte[32 * bmp.Height / 8];
            byte[] btG = new byte[32 * bmp.Height / 8];
            byte[] btB = new byte[32 * bmp.Height / 8];
            for (int x0 = 0; x0 < 32; x0 += 8)
            {
                for (int y0 = 0; y0 < bmp.Height; y0++)
                {
                    for (int x = x0; x - x0 < 8; x++)
                    {
                        n = x / 8;
                        r = bmp.GetPixel(x, y0).R;
                        g = bmp.GetPixel(x, y0).G;
                        b = bmp.GetPixel(x, y0).B;
                        // Same polarity rule as IsPointLightOn in threshold mode: a channel at or
                        // above its threshold writes the DataPolar value, and a lower one writes 1
                        // minus it.
                        if (r < rThreshold)
                        {
                            r = (byte)(1 - (int)dataPolar);
                        }
                        else
                        {
                            r = (byte)dataPolar;
                        }
                        if (g < gThreshold)
                        {
                            g = (byte)(1 - (int)dataPolar);
                        }
                        else
                        {
                            g = (byte)dataPolar;
                        }
                        if (b < bThreshold)
                        {
                            b = (byte)(1 - (int)dataPolar);
                        }
                        else
                        {
                            b = (byte)dataPolar;
                        }
                        // Packs the strip's 8 pixels with the first in bit 7. Position 1 resets
                        // each byte, later positions add lower bits, and position 0 (the 8th
                        // pixel) completes and stores the byte. The break only leaves the switch;
                        // the column loop ends through its own x - x0 < 8 test.
                        switch ((x + 1) % 8)
                        {
                            case 1:
                                red = (byte)(r << 7);
                                green = (byte)(g << 7);
                                blue = (byte)(b << 7);
                                break;
                            case 2:
                                red += (byte)(r << 6);
                                green += (byte)(g << 6);
                                blue += (byte)(b << 6);
                                break;
                            case 3:
                                red += (byte)(r << 5);
                                green += (byte)(g << 5);
                                blue += (byte)(b << 5);
                                break;
                            case 4:
                                red += (byte)(r << 4);
                                green += (byte)(g << 4);
                                blue += (byte)(b << 4);
                                break;
                            case 5:
                                red += (byte)(r << 3);
                                green += (byte)(g << 3);
                                blue += (byte)(b << 3);
                                break;
                            case 6:
                                red += (byte)(r << 2);
                                green += (byte)(g << 2);
                                blue += (byte)(b << 2);
                                break;
                            case 7:
                                red += (byte)(r << 1);
                                green += (byte)(g << 1);
                                blue += (byte)(b << 1);
                                break;
                            case 0:
                                red += (byte)r;
                                green += (byte)(g);
                                blue += (byte)b;
                                // n = x / 8 is the strip index, so each strip's bytes are stored
                                // contiguously by row.
                                btR[n * bmp.Height + y0] = red;
                                btG[n * bmp.Height + y0] = green;
                                btB[n * bmp.Height + y0] = blue;
                                break;//当x为8的倍数时跳出循环
                        }
                    }
                }
            }
            return LedPlayDataHelper.MergeData(clrType, order, btR, btG, btB);
        }

        /// <summary>
        /// 图像数据的字节数
        /// </summary>
        /// <param name="x"></param>
        /// <param name="width"></param>
        /// <param name="height"></param>
        /// <returns></returns>
        public static int GetImageDataLen(int x, int width, int height)
        {
            // Bytes in one plane for an image at column x: the span from x rounded down to x +
            // width rounded up, both to multiples of 8, times height, divided by 8. This matches
            // GetFrameDataSize's per-plane count; for example, x = 3, width 5, height 2 gives a
            // span of 0 to 8 and 2 bytes.
            int xBase = x - x % 8;
            int xr = (x + width + 7) / 8 * 8;
            return (xr - xBase) * height / 8;
        }

        /// <summary>
        /// 把图像转换成彩色数据,数据未经排序处理
        /// </summary>
        /// <param name="Bmp"></param>
        /// <param name="dataPolar"></param>
        /// <param name="rThreshold"></param>
        /// <param name="gThreshold"></param>
        /// <param name="bThreshold"></param>
        /// <param name="x"></param>
        /// <param name="dataAdd0"></param>
        /// <param name="red"></param>
        /// <param name="green"></param>
        /// <param name="blue"></param>
        unsafe private static void ImageToBicolorData(Bitmap Bmp, bool hasGrayLevel, int mask, DataPolar dataPolar, int rThreshold, int gThreshold, int bThreshold, int x, bool dataAdd0, out byte[] red, out byte[] green, out byte[] blue)
        {
            // Widens the image to whole bytes around screen column x. bmp2 spans from x rounded
            // down to a multiple of 8 up to x + width rounded up, and Bmp is drawn at offset x %
            // 8. Example: x = 13, width 10 gives bmp2 16 pixels wide with the image in columns 5
            // to 14.
            int xBase = x - x % 8; //取x的8倍数
            int x1 = (x + Bmp.Width + 7) / 8 * 8;
            Bitmap bmp2 = new Bitmap(x1 - xBase, Bmp.Height);
            using (Graphics graph = Graphics.FromImage(bmp2))
            {
                // Padding columns keep the clear color. With dataAdd0 it depends on polarity
                // (white for NORMAL, black otherwise); without it they are black.
                if (dataAdd0)
                {
                    graph.Clear(dataPolar == DataPolar.NORMAL ? Color.White : Color.Black);
                }
                else
                {
                    graph.Clear(Color.Black);
                }
                graph.DrawImage(Bmp, x % 8, 0);
            }
            //把bmp2的数据放到red,blue,green
            int len = bmp2.Width * bmp2.Height / 8;
            // bmp2's width is a multiple of 8, so each row is exactly Width / 8 bytes and len has
            // no remainder.
            red = new byte[len];
            green = new byte[len];
            blue = new byte[len];
            BitmapData bmpData2 = bmp2.LockBits(new Rectangle(0, 0, bmp2.Width, bmp2.Height), ImageLockMode.ReadOnly, PixelFormat.Format24bppRgb);
            Byte* pIn2 = (Byte*)(void*)bmpData2.Scan0;
            // stride2 is the padding after each row's Width * 3 pixel bytes; skipping it puts the
            // pointer on the next row's first pixel.
            int stride2 = bmpData2.Stride - bmp2.Width * 3;

            byte ri = 0, gi = 0, bi = 0, rt = 0, gt = 0, bt = 0;
            for (int i = 0; i < bmp2.Height; i++)
            {
                for (int j = 0; j < bmp2.Width; j++)
                {
                    // In 24bpp memory each pixel is stored blue, green, red, so offset 0 is tested
                    // against bThreshold and offset 2 against rThreshold.
                    if (IsPointLightOn(*pIn2, hasGrayLevel, mask, bThreshold))
                    {
                        bt = (byte)dataPolar;
                    }
                    else
                    {
                        bt = (byte)(1 - (int)dataPolar);
                    }
                    if (IsPointLightOn(*(pIn2 + 1), hasGrayLevel, mask, gThreshold))
                    {
                        gt = (byte)dataPolar;
                    }
                    else
                    {
                        gt = (byte)(1 - (int)dataPolar);
                    }
                    if (IsPointLightOn(*(pIn2 + 2), hasGrayLevel, mask, rThreshold))
                    {
                        rt = (byte)dataPolar;
                    }
                    else
                    {
                        rt = (byte)(1 - (int)dataPolar);
                    }
                    // Packs 8 pixels per byte with the leftmost in bit 7. Case 1 overwrites the
                    // accumulators, so bits from the previous byte never carry over.
                    switch ((j + 1) % 8)
                    {
                        case 1:
                            ri = (byte)(rt << 7);
                            gi = (byte)(gt << 7);
                            bi = (byte)(bt << 7);
                            break;
                        case 2:
                            ri += (byte)(rt << 6);
                            gi += (byte)(gt << 6);
                            bi += (byte)(bt << 6);
                            break;
                        case 3:
                            ri += (byte)(rt << 5);
                            gi += (byte)(gt << 5);
                            bi += (byte)(bt << 5);
                            break;
                        case 4:
                            ri += (byte)(rt << 4);
                            gi += (byte)(gt << 4);
                            bi += (byte)(bt << 4);
                            break;
                        case 5:
                            ri += (byte)(rt << 3);
                            gi += (byte)(gt << 3);
                            bi += (byte)(bt << 3);
                            break;
                        case 6:
                            ri += (byte)(rt << 2);
                            gi += (byte)(gt << 2);
                            bi += (byte)(bt << 2);
                            break;
                        case 7:
                            ri += (byte)(rt << 1);
                            gi += (byte)(gt << 1);
                            bi += (byte)(bt << 1);
                            break;
                        case 0:
                            ri += (byte)rt;
                            gi += (byte)gt;
                            bi += (byte)bt;
                            // After the 8th pixel of a group, (i * Width + j + 1) / 8 - 1 is the
                            // byte's row-major index. For example, Width 16, row 1, j = 15 gives
                            // (16 + 16) / 8 - 1 = 3, the second byte of row 1.
                            red[(i * bmp2.Width + j + 1) / 8 - 1] = ri;
                            green[(i * bmp2.Width + j + 1) / 8 - 1] = gi;
                            blue[(i * bmp2.Width + j + 1) / 8 - 1] = bi;
                            break;
                    }
                    pIn2 += 3;
                }
                pIn2 += stride2;
            }
            // Unlocks and disposes the temporary widened bitmap; the caller's Bmp is only read.
            bmp2.UnlockBits(bmpData2);
            bmp2.Dispose();
        }

        /// <summary>
        /// In gray-level mode a pixel is lit when BITools.GetIntegerSomeBit returns 1 for the
        /// channel value and bitMask, and threshold is ignored. Otherwise it is lit when the value
        /// is at or above threshold, and bitMask is ignored.
        /// </summary>
        private static bool IsPointLightOn(byte grayValue, bool hasGrayLevel, int bitMask, int threshold)
        {
            if (hasGrayLevel)
            {
                return BITools.GetIntegerSomeBit((int)grayValue, bitMask) == 1;
            }
            else
            {
                return grayValue >= threshold;
            }
        }

        /// <summary>
        /// 对经过预处理的图像数据进行转换
        /// </summary>
        /// <param name="data"></param>
        /// <param name="dataPolar"></param>
        /// <param name="rThreshold"></param>
        /// <param name="gThreshold"></param>
        /// <param name="bThreshold"></param>
        /// <param name="x"></param>
        /// <param name="dataAdd0"></param>
        /// <param name="red"></param>
        /// <param name="green"></param>
        /// <param name="blue"></param>
        private static void ImageToBicolorData(byte[][] data, bool hasGrayLevel, int mask, DataPolar dataPolar, int rThreshold, int gThreshold, int bThreshold, int x, bool dataAdd0, out byte[] red, out byte[] green, out byte[] blue)
        {
            // Packs raw 24bpp rows (blue, green, red) exactly like the Bitmap overload, but
            // applies no widening or offset. Each row's pixel count must already be a multiple of
            // 8 for the byte indices below to line up with rows. At least one row is required,
            // because the width is read from data[0].
            int btsPerPixel = 3;
            int height = data.Length;
            int width = data[0].Length / btsPerPixel;
            int len = (width * height) / 8;
            red = new byte[len];
            green = new byte[len];
            blue = new byte[len];

            int index = 0;
            byte ri = 0, gi = 0, bi = 0, rt = 0, gt = 0, bt = 0;
            for (int y = 0; y < data.Length; y++)
            {
                for (int j = 0; j < data[y].Length; j += btsPerPixel)//像素数据
                {
                    // index is the pixel's column within the row, which sets both its bit position
                    // and its output byte.
                    index = j / btsPerPixel;
                    if (IsPointLightOn(data[y][j], hasGrayLevel, mask, bThreshold))
                    {
                        bt = (byte)dataPolar;
                    }
                    else
                    {
                        bt = (byte)(1 - (int)dataPolar);
                    }
                    if (IsPointLightOn(data[y][j + 1], hasGrayLevel, mask, gThreshold))
                    {
                        gt = (byte)dataPolar;
                    }
                    else
                    {
                        gt = (byte)(1 - (int)dataPolar);
                    }
                    if (IsPointLightOn(data[y][j + 2], hasGrayLevel, mask, rThreshold))
                    {
                        rt = (byte)dataPolar;
                    }
                    else
                    {
                        rt = (byte)(1 - (int)dataPolar);
                    }
                    switch ((index + 1) % 8)
                    {
                        case 1:
                            ri = (byte)(rt << 7);
                            gi = (byte)(gt << 7);
                            bi = (byte)(bt << 7);
                            break;
                        case 2:
                            ri += (byte)(rt << 6);
                            gi += (byte)(gt << 6);
                            bi += (byte)(bt << 6);
                            break;
                        case 3:
                            ri += (byte)(rt << 5);
                            gi += (byte)(gt << 5);
                            bi += (byte)(bt << 5);
                            break;
                        case 4:
                            ri += (byte)(rt << 4);
                            gi += (byte)(gt << 4);
                            bi += (byte)(bt << 4);
                            break;
                        case 5:
                            ri += (byte)(rt << 3);
                            gi += (byte)(gt << 3);
                            bi += (byte)(bt << 3);
                            break;
                        case 6:
                            ri += (byte)(rt << 2);
                            gi += (byte)(gt << 2);
                            bi += (byte)(bt << 2);
                            break;
                        case 7:
                            ri += (byte)(rt << 1);
                            gi += (byte)(gt << 1);
                            bi += (byte)(bt << 1);
                            break;
                        case 0:
                            ri += (byte)rt;
                            gi += (byte)gt;
                            bi += (byte)bt;
                            // Row-major output index, as in the Bitmap overload; for example,
                            // width 24, row 0, index 15 gives 16 / 8 - 1 = 1.
                            red[(y * width + index + 1) / 8 - 1] = ri;
                            green[(y * width + index + 1) / 8 - 1] = gi;
                            blue[(y * width + index + 1) / 8 - 1] = bi;
                            break;
                    }
                }
            }
        }

        /// <summary>
        /// Copies each pixel's channels into three one-byte-per-pixel arrays in row-major order,
        /// red from offset 2 and blue from offset 0 of the 24bpp data, with no thresholding or bit
        /// packing.
        /// </summary>
        unsafe private static void ImageToFullColorData(Bitmap Bmp, int x, out byte[] red, out byte[] green, out byte[] blue)
        {
            red = new byte[Bmp.Width * Bmp.Height];
            green = new byte[Bmp.Width * Bmp.Height];
            blue = new byte[Bmp.Width * Bmp.Height];
            BitmapData bmpData = Bmp.LockBits(new Rectangle(0, 0, Bmp.Width, Bmp.Height), ImageLockMode.ReadOnly, PixelFormat.Format24bppRgb);
            Byte* pIn = (Byte*)(void*)bmpData.Scan0;
            // Padding after each row's Width * 3 bytes, skipped at the end of every row.
            int stride = bmpData.Stride - Bmp.Width * 3;
            for (int i = 0; i < Bmp.Height; i++)
            {
                for (int j = 0; j < Bmp.Width; j++)
                {
                    red[i * Bmp.Width + j] = *(Byte*)(pIn + 2);
                    green[i * Bmp.Width + j] = *(Byte*)(pIn + 1);
                    blue[i * Bmp.Width + j] = *pIn;
                    pIn += 3;
                }
                pIn += stride;
            }
            Bmp.UnlockBits(bmpData);
        }

        /// <summary>
        /// 根据颜色类型和颜色顺序合并数据
        /// </summary>
        /// <param name="clrType"></param>
        /// <param name="order"></param>
        /// <param name="r"></param>
        /// <param name="g"></param>
        /// <param name="b"></param>
        /// <returns></returns>
        public static byte[] MergeData(ScreenColorType clrType, ColorSequence order, byte[] r, byte[] g, byte[] b)
        {
            // MONO returns the red array itself rather than a copy. BICOLOR puts green first for
            // GR and red first for any other order. FULLCOLOR concatenates the three planes in
            // sequence order, treating any unlisted sequence as RGB, and any other color type
            // returns null. Example: FULLCOLOR GBR with 32-byte planes puts green at 0, blue at 32
            // and red at 64.
            byte[] data = null;
            switch (clrType)
            {
                case ScreenColorType.MONO:
                    data = r;
                    break;
                case ScreenColorType.BICOLOR:
                    if (order == ColorSequence.GR)
                    {
                        data = new byte[g.Length + r.Length];
                        Buffer.BlockCopy(g, 0, data, 0, g.Length);
                        Buffer.BlockCopy(r, 0, data, g.Length, r.Length);
                    }
                    else
                    {
                        data = new byte[g.Length + r.Length];
                        Buffer.BlockCopy(r, 0, data, 0, r.Length);
                        Buffer.BlockCopy(g, 0, data, r.Length, g.Length);
                    }
                    break;
                case ScreenColorType.FULLCOLOR:
                    if (order == ColorSequence.RBG)
                    {
                        data = new byte[r.Length + g.Length + b.Length];
                        Buffer.BlockCopy(r, 0, data, 0, r.Length);
                        Buffer.BlockCopy(b, 0, data, r.Length, b.Length);
                        Buffer.BlockCopy(g, 0, data, r.Length + b.Length, b.Length);
                    }
                    else if (order == ColorSequence.GRB)//GRB
                    {
                        data = new byte[r.Length + g.Length + b.Length];
                        Buffer.BlockCopy(g, 0, data, 0, g.Length);
                        Buffer.BlockCopy(r, 0, data, g.Length, r.Length);
                        Buffer.BlockCopy(b, 0, data, g.Length + r.Length, b.Length);
                    }
                    else if (order == ColorSequence.GBR)
                    {
                        data = new byte[r.Length + g.Length + b.Length];
                        Buffer.BlockCopy(g, 0, data, 0, g.Length);
                        Buffer.BlockCopy(b, 0, data, g.Length, b.Length);
                        Buffer.BlockCopy(r, 0, data, g.Length + b.Length, r.Length);
                    }
                    else if (order == ColorSequence.BRG)
                    {
                        data = new byte[r.Length + g.Length + b.Length];
                        Buffer.BlockCopy(b, 0, data, 0, b.Length);
                        Buffer.BlockCopy(r, 0, data, b.Length, r.Length);
                        Buffer.BlockCopy(g, 0, data, b.Length + r.Length, g.Length);
                    }
                    else if (order == ColorSequence.BGR)
                    {
                        data = new byte[r.Length + g.Length + b.Length];
                        Buffer.BlockCopy(b, 0, data, 0, b.Length);
                        Buffer.BlockCopy(g, 0, data, b.Length, g.Length);
                        Buffer.BlockCopy(r, 0, data, b.Length + g.Length, r.Length);
                    }
                    else//RGB
                    {
                        data = new byte[r.Length + g.Length + b.Length];
                        Buffer.BlockCopy(r, 0, data, 0, r.Length);
                        Buffer.BlockCopy(g, 0, data, r.Length, g.Length);
                        Buffer.BlockCopy(b, 0, data, r.Length + g.Length, b.Length);
                    }
                    break;
                default:
                    break;
            }
            return data;
        }
    }
}
