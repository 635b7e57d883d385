/*
 * Repeatedly runs a caller-supplied drawing routine into the preview rectangle on a worker thread,
 * one frame per handshake with the managing thread. Preview picks the foreground or background
 * surface from PvType. Each frame then clears an off-screen canvas to black, lets PaintProc draw
 * on it, and copies the canvas to Rect's top-left while the matching bitmap is locked. Shutdown
 * signals the manager, sets the exit event and logs the thread id.
 */
using System;
using System.Drawing;
using System.Threading;
using LEDCommon;

namespace LEDPreview
{
    public class TimingFreshPreviewer : IPreview
    {
        private PreviewType pvType = PreviewType.TwoG;
        private SyncEvents syncEvent;
        private Rectangle rect;
        private Graphics bg;
        private Graphics foreG;
        private Bitmap bgPic, forePic;
        private bool running;
        /// <summary>
        /// Called each frame with a Graphics for a black canvas the size of Rect, where (0,0) is
        /// Rect's top-left. It is read fresh each frame, so it can be set or replaced after Start.
        /// </summary>
        public Action<Graphics> PaintProc;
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

        public void Start()
        {


            ThreadPool.QueueUserWorkItem(new WaitCallback(Preview));
        }

        void Preview(object state)
        {
            Graphics g = null;
            Bitmap bmp = null;
            // TwoG draws on the foreground pair and every other type on the background pair. The
            // matching bitmap serves as the lock object.
            if (pvType == PreviewType.TwoG)
            {
                g = ForeG;
                bmp = ForePic;
            }
            else
            {
                g = BG;
                bmp = BgPic;
            }

            // The canvas is sized from Rect once, when the worker starts. A later change to Rect
            // moves only where the canvas is copied, not its size.
            using (Bitmap canvas = new Bitmap(Rect.Width, Rect.Height))
            using (Graphics cGra = Graphics.FromImage(canvas))
            {
                while (Running)
                {
                    // With no routine set, the worker still completes a handshake on each pass,
                    // keeping the same rhythm with the manager.
                    if(PaintProc == null)
                    {
                        SignalAndWait(); //这样做 减少检查再退出一次
                        continue;
                    }
                    cGra.Clear(Color.Black);
                    PaintProc(cGra);



                    lock (bmp)
                    {
                        g.DrawImage(canvas, this.Rect.Left, this.Rect.Top);
                    }
                    SignalAndWait();
                    
               }
            }
            // Runs the same closing sequence as the border previewer: a final signal with the flag
            // cleared, then the exit event.
            Signal();
            syncEvent.SyncWorkThreadExitEvent.Set();
            Logger.Log(string.Format("{0} Exit", Thread.CurrentThread.ManagedThreadId.ToString()));

        }

        /// <summary>
        /// Marks this worker as waiting to be freed before waking the managing thread, then blocks until
        /// released; if Running is already false it returns without blocking so the loop can end.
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

        private void Signal()
        {
            syncEvent.SyncMgrThreadEvent.Set();
            syncEvent.NeedSetWorkThreadFree = false;
        }

    }
}
