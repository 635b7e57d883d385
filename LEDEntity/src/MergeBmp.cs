/*
 * Builds one width-by-height bitmap from an optional border image and an optional center image.
 * The constructor only stores the sizes and the two bitmaps, and Merge makes a new canvas on every
 * call. When a border is present, its height sets the thickness of a band drawn on all four sides
 * through Tools.ShowSingleBorder, rotated 0, 90, 180 and 270 degrees. The center image then goes
 * inside that band.
 */
using System.Drawing;
using LEDTools;
using LEDLib;

namespace LEDEntity
{
    public class MergeBmp
    {
        private int width;
        private int height;
        private Bitmap borderBmp;
        private Bitmap centerBmp;

        public MergeBmp(int w, int h, Bitmap border, Bitmap major)
        {
            width = w;
            height = h;
            borderBmp = border;
            centerBmp = major;
        }

        public Bitmap Merge()
        {
            Bitmap returnBmp = ImageHelper.NewBmp(width, height);
            Graphics graphics = null;
            using (Graphics g = Graphics.FromImage(returnBmp))
            {
                // The canvas is cleared to black first, so any area that neither image covers
                // stays black. With both images null, the result is a plain black bitmap.
                g.Clear(Color.Black);
            }
         
             if (borderBmp == null)
             {
                 if (centerBmp == null)
                 {
                     return returnBmp;
                 }
                 else
                 {
                      graphics = Graphics.FromImage(returnBmp);
                      
                      // If the image is larger in either dimension, it is drawn from the top-left
                      // corner and the canvas crops it. Otherwise it is centred: for a 64-wide
                      // canvas and a 40-wide image, x = (64 - 40) / 2 = 12.
                      if (centerBmp.Width > width || centerBmp.Height > height)//图片缩小
                      {
                          graphics.DrawImage(centerBmp, 0, 0);
                      }
                      else//图片放大
                      {
                          graphics.DrawImage(centerBmp, (width - centerBmp.Width) / 2, (height - centerBmp.Height) / 2);//居中，顶边，底边
                      }
                      return returnBmp;
                 }

             }
             else
             {
                 graphics = Graphics.FromImage(returnBmp); 
                 
                 int borderBmpHeight = 0;
                 lock (borderBmp)
                 {
                     // The border bitmap's height is the band thickness for every side, including
                     // the rotated left and right edges.
                     borderBmpHeight = borderBmp.Height;
                 }

                 Rectangle topEdge = new Rectangle(0, 0, width, borderBmpHeight);                                              //顶边
                 // For a 64-wide canvas and an 8-pixel band, the right edge starts at x = 56.
                 Rectangle rightEdge = new Rectangle(width - borderBmpHeight, 0, borderBmpHeight, height);                           //右边
                 Rectangle botEdge = new Rectangle(0, height - borderBmpHeight, width, borderBmpHeight);                                 //底边
                 Rectangle leftEdge = new Rectangle(0, 0, borderBmpHeight, height);                                             //左边

                 Tools.ShowSingleBorder(graphics, topEdge, 0, borderBmp);                      //顶边
                 Tools.ShowSingleBorder(graphics, rightEdge, 90, borderBmp);                        //右边
                 Tools.ShowSingleBorder(graphics, botEdge, 180, borderBmp);                    //底边
                 Tools.ShowSingleBorder(graphics, leftEdge, 270, borderBmp);                    //左边

                 // The interior is what remains inside the band: 64x32 with an 8-pixel band leaves
                 // 48x16.
                 int cenWidth = width - borderBmpHeight * 2;
                 int cenHeight = height - borderBmpHeight * 2;                 

                 if (centerBmp != null)
                 {
                     if (centerBmp.Width > cenWidth || centerBmp.Height > cenHeight)//图片缩小
                     {
                         // The clip keeps an oversized image inside the interior, so it cannot
                         // paint over the border already drawn.
                         graphics.Clip = new Region(new Rectangle(borderBmpHeight, borderBmpHeight, cenWidth, cenHeight));
                         graphics.DrawImage(centerBmp, borderBmpHeight, borderBmpHeight);
                     }
                     else//图片放大
                     {
                         graphics.DrawImage(centerBmp, borderBmpHeight + (cenWidth - centerBmp.Width) / 2, borderBmpHeight + (cenHeight - centerBmp.Height) / 2);//居中，顶边，底边
                     }
                 }
                 return returnBmp;
             }
        }
    }
}
