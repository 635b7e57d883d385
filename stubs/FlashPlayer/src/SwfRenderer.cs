/*
 * Stands in for the Flash player (the Shockwave Flash ActiveX control) that plays a .swf movie
 * with its FlashVars parameters and whose frames LEDEffect.AnimationPlayer captures. That
 * renderer can't run here: this one takes the movie and parameters and gives blank (black)
 * frames of the size asked, counting them as the real player would advance.
 */
using System.Drawing;

namespace FlashPlayer
{
    public class SwfRenderer
    {
        private Size size;
        private byte[] movie;
        private string flashVars;
        private int currentFrame;

        public SwfRenderer(Size size)
        {
            this.size = size;
        }

        public int CurrentFrame
        {
            get { return currentFrame; }
        }

        /// <summary>
        /// Loads a movie (the .swf bytes) with its parameters ("name=value&amp;..."), from frame 0.
        /// </summary>
        public void Load(byte[] swf, string flashVars)
        {
            movie = swf;
            this.flashVars = flashVars;
            currentFrame = 0;
        }

        /// <summary>
        /// Renders the next frame.
        /// </summary>
        public Bitmap NextFrame()
        {
            var bmp = new Bitmap(size.Width, size.Height);
            using (var g = Graphics.FromImage(bmp))
            {
                g.Clear(Color.Black);
            }
            currentFrame++;
            return bmp;
        }
    }
}
