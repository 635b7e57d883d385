/*
 * Scales a bitmap by an integer factor for preview. mixtureScrBmp draws each source pixel as a
 * sharp n×n block, then overlays a tiled dot-pattern image picked per factor. The pattern's color
 * at one sample pixel is keyed out so the enlarged image shows through there. zoomScrBmp does a
 * plain scaled draw, and only for factors 3 to 7.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Drawing.Drawing2D;

namespace LEDTools
{
    /// <summary>
    /// 预览区域放大显示类
    /// </summary>
    public static class PreviewZoneZoom
    {

        /// <summary>
        /// 根据显示比例合成显示图片
        /// </summary>
        /// <param name="ZoomCoefficient">显示比例</param>
        /// <param name="ScrBmp">显示背景图片</param>
        /// <returns></returns>
        public static Bitmap mixtureScrBmp(int ZoomCoefficient, Bitmap ScrBmp)
        {
            int n = ZoomCoefficient;
            Bitmap shapeImg = null;
            int shapeImgX = 0;//设置点阵形状图片X轴中心
            int shapeImgY = 1;//设置点阵形状图片Y轴中心
            // Only factors 2, 3, 4, 5 and 10 have a pattern; any other value returns an unscaled
            // copy of the source.
            switch (n)
            {
                case 2:
                    shapeImg = LEDTools.Properties.Resources.PreviewZoneZoom_2;
                    break;
                case 3:
                    shapeImg = LEDTools.Properties.Resources.PreviewZoneZoom_3;
                    break;
                case 4:
                    shapeImg = LEDTools.Properties.Resources.PreviewZoneZoom_4;
                    break;
                case 5:
                    shapeImg = LEDTools.Properties.Resources.PreviewZoneZoom_5;
                    break;
                case 10:
                    shapeImg = LEDTools.Properties.Resources.PreviewZoneZoom_10;
                    // The factor-10 pattern takes its key color from (5,5) instead of (0,1).
                    shapeImgX = shapeImgY = 5;
                    break;
                default:
                    return ScrBmp.Clone() as Bitmap;
            }

            TextureBrush brush = new TextureBrush(shapeImg);
            brush.WrapMode = WrapMode.Tile;//设置为平铺

            //创建一个准备好形状大小的画板
            Bitmap bmpt = new Bitmap((ScrBmp.Width * n), (ScrBmp.Height * n));
            Graphics g = Graphics.FromImage(bmpt);
            //用画板来装入点阵形状
            g.FillRectangle(brush, new Rectangle(0, 0,  bmpt.Width,  bmpt.Height));

            Bitmap map = new Bitmap((ScrBmp.Width * n), (ScrBmp.Height * n));
            Graphics gs = Graphics.FromImage(map);
            ImageAttributes imageAtt = new ImageAttributes();
            // Pattern pixels matching the sampled color become transparent, letting the scaled
            // source show through.
            imageAtt.SetColorKey(shapeImg.GetPixel(shapeImgX, shapeImgY), shapeImg.GetPixel(shapeImgX, shapeImgY));
            gs.InterpolationMode = InterpolationMode.NearestNeighbor;
            // For example, a 3×2 source at n=4 becomes 12×8, with each pixel a crisp 4×4 block.
            gs.PixelOffsetMode = PixelOffsetMode.Half;
            gs.DrawImage(ScrBmp,new Rectangle(0, 0, (ScrBmp.Width * n),  ScrBmp.Height * n));
            gs.DrawImage(bmpt, new Rectangle(0, 0, bmpt.Width, bmpt.Height), 0, 0, bmpt.Width, bmpt.Height, GraphicsUnit.Pixel, imageAtt);

            // Only the temporary pattern bitmap is disposed; the caller owns the returned map.
            bmpt.Dispose(); bmpt = null;
            return map;
        }

        /// <summary>
        ///根据显示比例放大显示图像
        /// </summary>
        /// <param name="zoomCoefficient">显示比例</param>
        /// <param name="zoomScrBmp">显示背景图片</param>
        /// <returns></returns>
        public static Bitmap zoomScrBmp(int zoomCoefficient, Bitmap zoomScrBmp)
        {
            // Outside 3 through 7, the very object passed in is returned, not a copy, so callers
            // must not dispose it twice.
            if (zoomCoefficient > 2 && zoomCoefficient < 8)
            {
                Bitmap photo = new Bitmap((zoomScrBmp.Width * zoomCoefficient), (zoomScrBmp.Height * zoomCoefficient));
                Graphics gphoto = Graphics.FromImage(photo);
               
                // No interpolation mode is set, so the Graphics default applies.
                gphoto.DrawImage(zoomScrBmp, new Rectangle(0, 0, zoomScrBmp.Width * zoomCoefficient, zoomScrBmp.Height * zoomCoefficient));


                return photo;
            }
            return zoomScrBmp;
        }
    }
}
