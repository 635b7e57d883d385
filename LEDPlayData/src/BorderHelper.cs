/*
 * Makes rotated copies of a border tile and paints them as a tiled strip inside a rectangle on a
 * target Graphics. PaintBorder gets a rotated clone from GetBorder, wraps it in a tiling brush,
 * fills an off-screen bitmap the size of the rectangle, and draws that bitmap at the rectangle's
 * top-left corner.
 */
using System.Drawing;
using System.Drawing.Imaging;
using LEDCommon;

namespace LEDPlayData
{
    public static class BorderHelper
    {
        public static Bitmap GetBorder(Bitmap bmp, RotateFlipType rotate)
        {
            Bitmap bitmap = null;
            // Clones while holding a lock on the source, then rotates only the clone, so the
            // shared source bitmap is never rotated.
            lock (bmp)
            {
                bitmap = (Bitmap)bmp.Clone();
            }
            bitmap.RotateFlip(rotate);
            return bitmap;
        }
        public static void PaintBorder(Graphics g, Rectangle rc, RotateFlipType rotate, Bitmap borderBmp)
        {
            using (TextureBrush tb = new TextureBrush(GetBorder(borderBmp, rotate)))
            {
                // Tile mode repeats the rotated tile across the whole rectangle, so a rectangle
                // larger than the tile is still filled.
                tb.WrapMode = System.Drawing.Drawing2D.WrapMode.Tile;
                using (Bitmap bmp = new Bitmap(rc.Width, rc.Height))
                {
                    using (Graphics bg = Graphics.FromImage(bmp))
                    {
                        bg.FillRectangle(tb, new Rectangle(0, 0, bmp.Width, bmp.Height));
                        g.DrawImage(bmp, rc.Left, rc.Top);
                    }
                }
            }
        }
    }
}
