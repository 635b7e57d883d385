using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using FlashPlayer;
using LEDCommon;

namespace LEDEffect
{
    /// <summary>
    /// 动画预览图播放器: plays a swf movie with its parameters at the given size and captures a
    /// frame every AnimationPlayerConfiuration.SnapPeriod ms, up to FrameMaxium frames. Shown in
    /// FormAmPlayer, which closes when the player has finished.
    /// </summary>
    public class AnimationPlayer : UserControl
    {
        private SwfRenderer renderer;
        private Timer timer = new Timer();
        private List<Bitmap> bmps = new List<Bitmap>();

        public event EventHandler Finished;

        public AnimationPlayer(Size size, SwfMovie movie)
        {
            Size = size;
            renderer = new SwfRenderer(size);
            if (movie != null)
            {
                renderer.Load(movie.MovieData.Data, movie.MovieParam.ToFlashVars());
            }
            timer.Interval = AnimationPlayerConfiuration.SnapPeriod;
            timer.Tick += Snap;
        }

        /// <summary>
        /// The frames captured so far.
        /// </summary>
        public Bitmap[] Bmps
        {
            get { return bmps.ToArray(); }
        }

        public void Start()
        {
            timer.Start();
        }

        private void Snap(object sender, EventArgs e)
        {
            bmps.Add(renderer.NextFrame());
            Invalidate();

            if (bmps.Count >= AnimationPlayerConfiuration.FrameMaxium)
            {
                timer.Stop();
                var finished = Finished;
                if (finished != null)
                    finished(this, EventArgs.Empty);
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            if (bmps.Count > 0)
                e.Graphics.DrawImageUnscaled(bmps[bmps.Count - 1], 0, 0);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
                timer.Dispose();
            base.Dispose(disposing);
        }
    }
}
