/*
 * Draws a still or scrolling frame around the preview rectangle on a worker thread, using one
 * border bitmap whose height is the frame thickness. SetBorder must be called before Start,
 * because the worker's first step builds four texture brushes from that bitmap, one per side. Each
 * frame is drawn into ForeG while ForePic is locked. The worker then hands control to the managing
 * thread through the SyncEvents handshake and blocks until it is released. When Running turns
 * false, the worker signals once more and sets the exit event.
 */
using System.Drawing;
using System.Threading;
using LEDCommon;

namespace LEDPreview
{
    public class BorderPreviewer : IPreview
    {
        private PreviewType pvType = PreviewType.TwoG;
        private SyncEvents syncEvent;
        private Rectangle rect;
        private Graphics bg;
        private Graphics foreG;
        private Bitmap bgPic, forePic;
        private bool running;
        private Bitmap border;
        private BorderEffect borderEffect;
        private int speed;
        /// <summary>
        /// Gives the direction the visible pattern moves on screen. GetHBorder tests only
        /// RightToLeft and GetVBorder tests only DownToUp; any other value takes the opposite
        /// branch.
        /// </summary>
        enum Direction
        {
            LeftToRight,
            RightToLeft,
            UpToDown,
            DownToUp
        }


        /// <summary>
        /// 四个角色块
        /// </summary>
        TextureBrush textureBrush1;/*上*/
        TextureBrush textureBrush2;/*右*/
        TextureBrush textureBrush3;/*下*/
        TextureBrush textureBrush4;/*左*/

        /// <summary>
        /// Builds one brush per side from the same bitmap, passing 0, 90, 180 or 270 as marked. It
        /// runs once at the start of Preview, so the brushes are built only once per Start.
        /// </summary>
        private void InitTextureBrush()
        {
            textureBrush1 = BITools.GetBorderTextureBrush(border, /*上*/0);
            textureBrush2 = BITools.GetBorderTextureBrush(border, /*右*/90);
            textureBrush3 = BITools.GetBorderTextureBrush(border, /*下*/180);
            textureBrush4 = BITools.GetBorderTextureBrush(border, /*左*/270);
        }

        /// <summary>
        /// Stores the settings the worker reads. The bitmap's height becomes the frame thickness in
        /// every show method.
        /// </summary>
        public void SetBorder(Bitmap border, BorderEffect effect, int speed)
        {
            this.border = border;
            borderEffect = effect;
            this.speed = speed;
        }
        public Graphics ForeG
        {
            get { return foreG; }
            set { foreG = value; }
        }

        public Graphics BG
        {
            get { return bg; }
            set
            {
                bg = value;
            }
        }

        public PreviewType PvType
        {
            get
            {
                return pvType;
            }
            set
            {
                pvType = value;
            }
        }

        public Rectangle Rect
        {
            get { return rect; }
            set { rect = value; }
        }

        public bool Running
        {
            get
            {
                return running;
            }

            set
            {
                running = value;
            }
        }

        public SyncEvents SyncEvent
        {
            get { return syncEvent; }
            set { syncEvent = value; }
        }

        public Bitmap ForePic
        {
            get { return forePic; }
            set { forePic = value; }
        }

        public Bitmap BgPic
        {
            get { return bgPic; }
            set { bgPic = value; }
        }

        /// <summary>
        /// This previewer draws in place with no entry effect, so it never asks for a transparent
        /// foreground.
        /// </summary>
        public Effect Effect
        {
            get { return Effect.ImmediatelyShow; }
        }


        /// <summary>
        /// Returns at once and leaves the work to a thread-pool thread. Running and SyncEvent must
        /// be set first, because the worker checks Running and touches syncEvent on every path.
        /// </summary>
        public void Start()
        {

            ThreadPool.QueueUserWorkItem(new WaitCallback(Preview));
        }

        /// <summary>
        /// Static has no loop of its own, so this loop redraws it once per handshake. The round
        /// effects loop inside their own methods until Running is false, so for them this body runs
        /// once. Any unlisted effect falls back to clockwise.
        /// </summary>
        void Preview(object state)
        {
            InitTextureBrush();
            while (Running)
            {
                switch (borderEffect)
                {
                    case BorderEffect.Static:
                        StaticShow();
                        break;
                    case BorderEffect.RoundClockwise:
                        ClockwiseShow();
                        break;
                    case BorderEffect.RoundCounterClockwise:
                        CounterClockwiseShow();
                        break;
                    default:
                        ClockwiseShow();
                        break;
                }
                }
            // The final Signal wakes the manager once more with NeedSetWorkThreadFree cleared; the
            // exit event then reports that the thread has finished.
            Signal();
            syncEvent.SyncWorkThreadExitEvent.Set();
        }

        /// <summary>
        /// Marks this worker as waiting to be freed before waking the managing thread, then blocks until
        /// released unless Running is already false.
        /// </summary>
        private void SignalAndWait()
        {
            syncEvent.NeedSetWorkThreadFree = true;
            syncEvent.SyncMgrThreadEvent.Set();
            if (Running)
            {
                syncEvent.SyncWorkThreadEvent.WaitOne();
            }

        }

        /// <summary>
        /// Used only after the loop has ended. It wakes the manager without blocking and clears
        /// NeedSetWorkThreadFree.
        /// </summary>
        private void Signal()
        {
            syncEvent.SyncMgrThreadEvent.Set();
            syncEvent.NeedSetWorkThreadFree = false;
        }
        private void StaticShow()
        {
            Graphics g = ForeG;
            Bitmap bmp = ForePic;
            #region 准备工作
            // The four strips tile the frame without overlap. For Rect (0,0,100,50) and thickness
            // 4: top (0,0,100,4), right (96,4,4,46), bottom (0,46,96,4), left (0,4,4,42). Rect
            // must be wider than the thickness and taller than twice it, or a strip gets a zero or
            // negative size.
            int borderThickness = border.Height;
            Rectangle rtUp = new Rectangle(Rect.Left,
                    Rect.Top, Rect.Width, borderThickness);
            Rectangle rtRight = new Rectangle(Rect.Right - borderThickness,
                Rect.Top + borderThickness, borderThickness, Rect.Height - borderThickness);
            Rectangle rtDown = new Rectangle(Rect.Left, Rect.Bottom - borderThickness, Rect.Width - borderThickness, borderThickness);
            Rectangle rtLeft = new Rectangle(Rect.Left, Rect.Top + borderThickness, borderThickness, Rect.Height - borderThickness * 2);

            // Each strip is filled in its own bitmap starting at (0,0), so the brush tiling starts
            // at the strip's corner rather than at the screen origin.
            Bitmap bmpUp = new Bitmap(rtUp.Width, rtUp.Height);
            Bitmap bmpRight = new Bitmap(rtRight.Width, rtRight.Height);
            Bitmap bmpDown = new Bitmap(rtDown.Width, rtDown.Height);
            Bitmap bmpLeft = new Bitmap(rtLeft.Width, rtLeft.Height);
            Graphics gc1 = Graphics.FromImage(bmpUp);
            Graphics gc2 = Graphics.FromImage(bmpRight);
            Graphics gc3 = Graphics.FromImage(bmpDown);
            Graphics gc4 = Graphics.FromImage(bmpLeft);
            gc1.FillRectangle(textureBrush1, new Rectangle(0, 0, bmpUp.Width, bmpUp.Height));
            gc2.FillRectangle(textureBrush2, new Rectangle(0, 0, bmpRight.Width, bmpRight.Height));
            gc3.FillRectangle(textureBrush3, new Rectangle(0, 0, bmpDown.Width, bmpDown.Height));
            gc4.FillRectangle(textureBrush4, new Rectangle(0, 0, bmpLeft.Width, bmpLeft.Height));
            #endregion
            // All four strips are drawn under one lock on ForePic, so any other code locking the
            // same bitmap sees them as a unit.
            lock (bmp)
            {
                g.DrawImage(bmpUp, rtUp);
                g.DrawImage(bmpRight, rtRight);
                g.DrawImage(bmpDown, rtDown);
                g.DrawImage(bmpLeft, rtLeft);
            }
            gc1.Dispose();
            gc2.Dispose();
            gc3.Dispose();
            gc4.Dispose();
            bmpUp.Dispose();
            bmpRight.Dispose();
            bmpDown.Dispose();
            bmpLeft.Dispose();
            // Because Preview calls this method again on each pass, the static frame is rebuilt
            // and redrawn after every release.
            SignalAndWait();
        }
        /// <summary>
        /// Copies a strip-wide window, starting at column x, out of a canvas twice the strip width
        /// (w), then advances x for the next frame. When x rises (RightToLeft) it stays in 0..w-1;
        /// when it falls it stays in 1..w, so the window never leaves the canvas. Example with w =
        /// 100, step 1, falling: x is 100, 99, ..., 1, then 0 resets to 100.
        /// </summary>
        private Bitmap GetHBorder(Bitmap hCanvas, ref int x, Direction direction, int step)
        {
            Bitmap ret = BITools.NewBmp(hCanvas.Width / 2, hCanvas.Height);
            using (Graphics g = Graphics.FromImage(ret))
            {
                g.DrawImage(hCanvas,
                    new Rectangle(new Point(), ret.Size),
                    new Rectangle(new Point(x, 0), ret.Size), GraphicsUnit.Pixel);
            }
            if (direction == Direction.RightToLeft)
            {
                x = x + step;
                if (x >= ret.Width)
                {
                    x = 0;
                }
            }
            else
            {
                x = x - step;
                if (x <= 0)
                {
                    x = ret.Width;
                }
            }
            return ret;
        }

        /// <summary>
        /// Works as the vertical counterpart of GetHBorder, using half the canvas height as the
        /// window. A rising y (DownToUp) scrolls the content upward and a falling y scrolls it
        /// downward, with the same wrap rules.
        /// </summary>
        private Bitmap GetVBorder(Bitmap vCanvas, ref int y, Direction direction, int step)
        {
            Bitmap ret = BITools.NewBmp(vCanvas.Width, vCanvas.Height / 2);
            using (Graphics g = Graphics.FromImage(ret))
            {
                g.DrawImage(vCanvas,
                    new Rectangle(new Point(), ret.Size),
                    new Rectangle(new Point(0, y), ret.Size), GraphicsUnit.Pixel);
            }
            if (direction == Direction.DownToUp)
            {
                y = y + step;
                if (y >= ret.Height)
                {
                    y = 0;
                }
            }
            else
            {
                y = y - step;
                if (y <= 0)
                {
                    y = ret.Height;
                }
            }
            return ret;
        }
        /// <summary>
        /// Fills canvases twice each strip's length once, then loops on its own, showing a sliding
        /// window of each canvas every frame. The top moves right, the right side down, the bottom
        /// left and the left side up, so the pattern runs clockwise.
        /// </summary>
        private void ClockwiseShow()
        {
            Graphics g = ForeG;
            Bitmap bmp = ForePic;
            #region 准备工作
            int borderThickness = border.Height;
            Rectangle rtUp = new Rectangle(Rect.Left,
                    Rect.Top, Rect.Width, borderThickness);
            Rectangle rtRight = new Rectangle(Rect.Right - borderThickness,
                Rect.Top + borderThickness, borderThickness, Rect.Height - borderThickness);
            Rectangle rtDown = new Rectangle(Rect.Left, Rect.Bottom - borderThickness, Rect.Width - borderThickness, borderThickness);
            Rectangle rtLeft = new Rectangle(Rect.Left, Rect.Top + borderThickness, borderThickness, Rect.Height - borderThickness * 2);

            Rectangle rectUp = rtUp; rectUp.Width *= 2;
            Bitmap hUpCanvas = BITools.NewBmp(rectUp.Width, rectUp.Height);
            Rectangle rectRight = rtRight; rectRight.Height *= 2;
            Bitmap vRightCanvas = BITools.NewBmp(rectRight.Width, rectRight.Height);
            Rectangle rectDown = rtDown; rectDown.Width *= 2;
            Bitmap hDownCanvas = BITools.NewBmp(rectDown.Width, rectDown.Height);
            Rectangle rectLeft = rtLeft; rectLeft.Height *= 2;
            Bitmap vLeftCanvas = BITools.NewBmp(rectLeft.Width, rectLeft.Height);
            Point zero = new Point();
            using (Graphics gc1 = Graphics.FromImage(hUpCanvas))
            { gc1.FillRectangle(textureBrush1, new Rectangle(zero, hUpCanvas.Size)); }
            using (Graphics gc2 = Graphics.FromImage(vRightCanvas))
            {
                gc2.FillRectangle(textureBrush2, new Rectangle(zero, vRightCanvas.Size));
            }
            using (Graphics gc3 = Graphics.FromImage(hDownCanvas))
            {
                gc3.FillRectangle(textureBrush3, new Rectangle(zero, hDownCanvas.Size));
            }
            using (Graphics gc4 = Graphics.FromImage(vLeftCanvas))
            {
                gc4.FillRectangle(textureBrush4, new Rectangle(zero, vLeftCanvas.Size));
            }

            // Offsets that fall (top, right) start at their maximum and offsets that rise (bottom,
            // left) start at 0, so the first window for each is in range.
            int upX = rtUp.Width,
                rightY = rtRight.Height,
                downX = 0,
                leftY = 0;

            #endregion
            // Each strip moves one pixel per frame. The frame rate is set by how often the manager
            // releases the worker.
            int step = 1;
            while (Running)
            {
                lock (bmp)
                {
                    using (Bitmap hBmp = GetHBorder(hUpCanvas, ref upX, Direction.LeftToRight, step))
                    {
                        g.DrawImage(hBmp, rtUp);
                    }
                    using (Bitmap vBmp = GetVBorder(vRightCanvas, ref rightY, Direction.UpToDown, step))
                    {
                        g.DrawImage(vBmp, rtRight);
                    }
                    using (Bitmap hBmp2 = GetHBorder(hDownCanvas, ref downX, Direction.RightToLeft, step))
                    {
                        g.DrawImage(hBmp2, rtDown);
                    }
                    using (Bitmap vBmp2 = GetVBorder(vLeftCanvas, ref leftY, Direction.DownToUp, step))
                    {
                        g.DrawImage(vBmp2, rtLeft);
                    }
                }
                // The handshake sits outside the lock, so ForePic is not held while the worker
                // waits.
                SignalAndWait();

            }
            // The canvases live for the whole loop and are freed only after Running turns false.
            hUpCanvas.Dispose();
            vRightCanvas.Dispose();
            hDownCanvas.Dispose();
            vLeftCanvas.Dispose();
        }
        /// <summary>
        /// Mirrors ClockwiseShow, with every side scrolling the other way and the starting offsets
        /// swapped to match.
        /// </summary>
        private void CounterClockwiseShow()
        {
            Graphics g = ForeG;
            Bitmap bmp = ForePic;
            #region 准备工作
            int borderThickness = border.Height;
            Rectangle rtUp = new Rectangle(Rect.Left,
                    Rect.Top, Rect.Width, borderThickness);
            Rectangle rtRight = new Rectangle(Rect.Right - borderThickness,
                Rect.Top + borderThickness, borderThickness, Rect.Height - borderThickness);
            Rectangle rtDown = new Rectangle(Rect.Left, Rect.Bottom - borderThickness, Rect.Width - borderThickness, borderThickness);
            Rectangle rtLeft = new Rectangle(Rect.Left, Rect.Top + borderThickness, borderThickness, Rect.Height - borderThickness * 2);

            Rectangle rectUp = rtUp; rectUp.Width *= 2;
            Bitmap hUpCanvas = BITools.NewBmp(rectUp.Width, rectUp.Height);
            Rectangle rectRight = rtRight; rectRight.Height *= 2;
            Bitmap vRightCanvas = BITools.NewBmp(rectRight.Width, rectRight.Height);
            Rectangle rectDown = rtDown; rectDown.Width *= 2;
            Bitmap hDownCanvas = BITools.NewBmp(rectDown.Width, rectDown.Height);
            Rectangle rectLeft = rtLeft; rectLeft.Height *= 2;
            Bitmap vLeftCanvas = BITools.NewBmp(rectLeft.Width, rectLeft.Height);
            Point zero = new Point();
            using (Graphics gc1 = Graphics.FromImage(hUpCanvas))
            { gc1.FillRectangle(textureBrush1, new Rectangle(zero, hUpCanvas.Size)); }
            using (Graphics gc2 = Graphics.FromImage(vRightCanvas))
            {
                gc2.FillRectangle(textureBrush2, new Rectangle(zero, vRightCanvas.Size));
            }
            using (Graphics gc3 = Graphics.FromImage(hDownCanvas))
            {
                gc3.FillRectangle(textureBrush3, new Rectangle(zero, hDownCanvas.Size));
            }
            using (Graphics gc4 = Graphics.FromImage(vLeftCanvas))
            {
                gc4.FillRectangle(textureBrush4, new Rectangle(zero, vLeftCanvas.Size));
            }

            int upX = 0,
                rightY = 0,
                downX = rtDown.Width,
                leftY = rtLeft.Height;

            #endregion
            int step = 1;
            while (Running)
            {
                lock (bmp)
                {
                    using (Bitmap hBmp1 = GetHBorder(hUpCanvas, ref upX, Direction.RightToLeft, step))
                    {
                        g.DrawImage(hBmp1, rtUp);
                    }
                    using (Bitmap vBmp = GetVBorder(vRightCanvas, ref rightY, Direction.DownToUp, step))
                    {
                        g.DrawImage(vBmp, rtRight);
                    }
                    using (Bitmap hBmp2 = GetHBorder(hDownCanvas, ref downX, Direction.LeftToRight, step))
                    {
                        g.DrawImage(hBmp2, rtDown);
                    }
                    using (Bitmap vBmp2 = GetVBorder(vLeftCanvas, ref leftY, Direction.UpToDown, step))
                    {
                        g.DrawImage(vBmp2, rtLeft);
                    }
                }
                SignalAndWait();

            }
            hUpCanvas.Dispose();
            vRightCanvas.Dispose();
            hDownCanvas.Dispose();
            vLeftCanvas.Dispose();
        }

    }
}
