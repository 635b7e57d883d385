/*
 * Builds background animation frames sized to a display window. CreateBgAnimation loops over the
 * colours and, for the LeftRight effect, calls CreateLeftRightAnimation for each one. That method
 * picks a source image by cell type, either a strip tiled with rectangle cells or a square canvas
 * of diagonal lines. It slices the source into scrolling frames and appends reversed clones, so
 * the motion plays forward and then back. The source builders fix the step at 25 pixels and hand
 * it on to the frame slicers through an out parameter.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Linq;

namespace LEDLib
{
    public static class ImageCellAnimationHelper
    {
        /// <summary>
        /// 创建矩行细胞
        /// </summary>
        /// <param name="cellSize">细胞大小</param>
        /// <param name="space">边框厚度</param>
        /// <param name="color">边框颜色</param>
        /// <returns>矩形细胞</returns>
        public static Bitmap CreateRectangleCell(Size cellSize, int space, Color color)
        {
            Bitmap bmp = new Bitmap(cellSize.Width, cellSize.Height);
            using (Graphics g = Graphics.FromImage(bmp))
            {
                g.Clear(Color.Black);
                // With a 16x16 cell and space 2, the outline starts at (2,0) and spans 12x12,
                // leaving a black margin that separates neighbouring tiles.
                g.DrawRectangle(
                    new Pen(color)
                    , new Rectangle(
                        space
                        , 0
                        , cellSize.Width - space * 2
                        , cellSize.Height - space * 2
                    )
                );
            }
            return bmp;
        }

        /// <summary>
        /// 生成背景动画素材
        /// </summary>
        /// <param name="type">背景细胞类型</param>
        /// <param name="imgCellCount">画面显示的细胞个数</param>
        /// <param name="color">细胞颜色(多色闪动时给出全部颜色,否则只有第一个有效)</param>
        /// <param name="effect">背景特效</param>
        /// <param name="displayWindowSize">显示区域大小</param>
        /// <returns>动画素材</returns>
        public static Bitmap[] CreateBgAnimation(ImageCellType type
            , int imgCellCount, Color[] color, ImageCellEffect effect, Size displayWindowSize)
        {
            // Frames for each colour are appended in colour order; an empty colour array or an
            // effect other than LeftRight yields an empty array.
            List<Bitmap> list = new List<Bitmap>();
            foreach (var clr in color)
            {
                switch (effect)
                {
                    case ImageCellEffect.LeftRight:
                        list.AddRange(CreateLeftRightAnimation(type, imgCellCount, clr, displayWindowSize));
                        break;
                }
            }
            return list.ToArray();
        }

        /// <summary>
        /// 生成图片从左到右再从右往左的特效
        /// </summary>
        /// <param name="type">背景细胞类型</param>
        /// <param name="imgCellCount">画面显示的细胞个数</param>
        /// <param name="color">细胞颜色</param>
        /// <param name="displayWindowSize">显示区域大小</param>
        /// <returns>水平移动特效</returns>
        private static IEnumerable<Bitmap> CreateLeftRightAnimation(ImageCellType type
            , int imgCellCount, Color color, Size displayWindowSize)
        {
            // Stays null for a cell type other than Rect or XLine, in which case an empty list is
            // returned.
            IEnumerable<Bitmap> animation = null;
            List<Bitmap> list = new List<Bitmap>();
            List<Bitmap> list2 = new List<Bitmap>();
            int step;
            switch (type)
            {
                case ImageCellType.Rect:
                    // The rectangle path always uses a 16x16 cell with a 2-pixel margin, whatever
                    // the display size.
                    Bitmap imgCell = CreateRectangleCell(new Size(16, 16), 2, color);
                    Bitmap tiledSource = CreateTiledImage(imgCell, imgCellCount, displayWindowSize, out step);
                    animation = CreateAnimationMoveLeft(
                        tiledSource
                        , displayWindowSize
                        , step);
                    break;
                case ImageCellType.XLine:
                    Bitmap source = CreateBgXLineSourceDisplayImage(imgCellCount, displayWindowSize, color, out step);
                    animation = CreateAnimationXLineMoveLeft(
                        source
                        , displayWindowSize
                        , step);
                    break;
            }
            if (animation != null)
            {
                foreach (var bmp in animation)
                {
                    list.Add(bmp);
                    // The second half holds clones, so each frame in the result is its own bitmap;
                    // 5 forward frames give 10, ordered 0..4 then 4..0, so the turning frame shows
                    // twice in a row.
                    list2.Add(bmp.Clone() as Bitmap);
                }
                list2.Reverse();
                list.AddRange(list2);
            }
            return list;
        }

        /// <summary>
        /// 生成平铺的画布
        /// </summary>
        /// <param name="imgCell">用于平铺的图像</param>
        /// <param name="imgCellCount">图像个数</param>
        /// <param name="displayWindowSize">显示窗口大小</param>
        /// <param name="step">动画步长</param>
        /// <returns>画布</returns>
        public static Bitmap CreateTiledImage(Image imgCell, int imgCellCount, Size displayWindowSize, out int step)
        {
            step = 25;
            TextureBrush tBrush = new TextureBrush(imgCell);
            tBrush.WrapMode = WrapMode.Tile;

            //平铺位图
            Bitmap bmp = new Bitmap(imgCell.Width * imgCellCount, displayWindowSize.Height);
            using (Graphics g = Graphics.FromImage(bmp))
            {
                // Rounds the display height down to a whole number of cells, e.g. height 40 with
                // 16-pixel cells gives 32. The tiled band is then drawn at y=(40-32)/2=4, leaving
                // equal unfilled strips above and below.
                int heightHalf = displayWindowSize.Height / imgCell.Width * imgCell.Width;
                using (Bitmap bmpHalf = ImageHelper.NewBmp(imgCell.Width * imgCellCount, heightHalf))
                {
                    using (Graphics gHalf = Graphics.FromImage(bmpHalf))
                    {
                        gHalf.FillRectangle(tBrush, new Rectangle(0, 0, bmpHalf.Width, bmpHalf.Height));
                    }
                    g.DrawImage(bmpHalf, new Point(0, (displayWindowSize.Height - heightHalf) / 2));
                }
            }
            return bmp;
        }

        /// <summary>
        /// 生成斜线状背景显示画布
        /// </summary>
        /// <param name="lineCount">斜线个数</param>
        /// <param name="displayWindowSize">显示区域大小</param>
        /// <param name="color">斜线颜色</param>
        /// <param name="step">动画步长</param>
        /// <returns>斜线状的画布</returns>
        private static Bitmap CreateBgXLineSourceDisplayImage(int lineCount
            , Size displayWindowSize, Color color, out int step)
        {
            step = 25;
            // Each extra line needs one more step of height; for a 64x32 display and 3 lines,
            // height is 32+2*25=82 and the square canvas is 64+32+82=178 pixels wide.
            int height = displayWindowSize.Height + (lineCount - 1) * step;
            int width = displayWindowSize.Width + displayWindowSize.Height + height;
            Bitmap bmp = new Bitmap(width, width);
            using (Graphics g = Graphics.FromImage(bmp))
            {
                Pen pen = new Pen(color);
                g.Clear(Color.Black);
                // Each pass draws a 45-degree line from (left,0) down to the right edge at
                // y=right, because both ends move by the same step. Successive lines sit 25 pixels
                // apart, and the loop stops after lineCount lines or when left reaches the edge.
                for (int left = 0, right = width
                    ; lineCount > 0 && left < width
                    ; left += step, right -= step)
                {
                    g.DrawLine(pen, left, 0, width, right);
                    lineCount--;
                }
            }
            return bmp;
        }

        /// <summary>
        /// 生成背景动画要播放的动画素材
        /// </summary>
        /// <param name="source">动画的图像(图像中间段将作为循环播放段)</param>
        /// <param name="displayWindowSize">屏幕显示的大小</param>
        /// <returns>动画播放的素材</returns>
        private static IEnumerable<Bitmap> CreateAnimationMoveLeft(Bitmap source, Size displayWindowSize, int step)
        {
            int turn = 0;
            List<Bitmap> listBmp = new List<Bitmap>();
            // Rounds displayWidth+sourceWidth up to a multiple of the source width. With a
            // 64-pixel display and a 160-pixel source, (64+160+159)/160*160=320, so turn takes
            // 0,25,...,300 and yields 13 frames.
            int totalLength = (displayWindowSize.Width + source.Width + source.Width - 1) / source.Width * source.Width;
            while (turn <= totalLength)
            {
                Bitmap bmp = new Bitmap(displayWindowSize.Width, displayWindowSize.Height);
                using (Graphics g = Graphics.FromImage(bmp))
                {
                    g.Clear(Color.Black);
                    // At turn 0 the source sits just past the right edge, so the first frame is
                    // black; each frame shifts it 25 pixels left.
                    int x = bmp.Width - turn;
                    if (x > 0)
                    {
                        g.DrawImage(source, new Rectangle(x, 0, source.Width, source.Height));
                    }
                    else if (x + source.Width > 0)
                    {
                        int realWidth = x + source.Width;
                        g.DrawImage(source
                            , new Rectangle(0, 0, realWidth, source.Height)
                            , new Rectangle(source.Width - realWidth, 0, realWidth, source.Height)
                            , GraphicsUnit.Pixel);
                    }
                }
                turn += step;
                listBmp.Add(bmp);
            }
            return listBmp;
        }

        /// <summary>
        /// 生成背景动画要播放的动画素材
        /// </summary>
        /// <param name="source">动画的图像(图像中间段将作为循环播放段)</param>
        /// <param name="displayWindowSize">屏幕显示的大小</param>
        /// <returns>动画播放的素材</returns>
        private static IEnumerable<Bitmap> CreateAnimationXLineMoveLeft(Bitmap source, Size displayWindowSize, int step)
        {
            int turn = 0;
            List<Bitmap> listBmp = new List<Bitmap>();
            // The window's x offset is fixed; with the canvas from CreateBgXLineSourceDisplayImage
            // it equals that method's height value, 178-64-32=82 in the example.
            int totalLength = source.Width - displayWindowSize.Width - displayWindowSize.Height;
            // Rounds the scroll range up to a whole number of steps, e.g. (178-32+24)/25*25=150,
            // so turn takes 0..150 and yields 7 frames.
            int length = (source.Width - displayWindowSize.Height + step - 1) / step * step;
            while (turn <= length)
            {
                Bitmap bmp = new Bitmap(displayWindowSize.Width, displayWindowSize.Height);
                using (Graphics g = Graphics.FromImage(bmp))
                {
                    g.DrawImage(source
                        , new Rectangle(0, 0, bmp.Width, bmp.Height)
                        , new Rectangle(totalLength, source.Height - turn - displayWindowSize.Height, displayWindowSize.Width, displayWindowSize.Height)
                        , GraphicsUnit.Pixel
                    );
                }
                listBmp.Add(bmp);
                turn += step;
            }
            return listBmp;
        }
    }
}
