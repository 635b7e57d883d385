/*
 * Drives a set of IPreview workers that draw into shared foreground and background bitmaps, and
 * publishes each finished frame through the Previewing event. Start queues StartPreivew on the
 * thread pool. StartPreivew builds one SyncEvents per previewer, creates the bitmaps each layer
 * needs, hands both to every previewer and starts it. Its loop waits until every previewer signals
 * a frame, merges the two layers when both exist, raises Previewing, and then either releases each
 * worker thread or resets its notify count. Stop only clears Running; the loop notices it after
 * the current frame, waits for every worker's exit event and raises PreviewExit.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Threading;
using System.Drawing;

using LEDCommon;


namespace LEDPreview
{
    public class PreviewMgr
    {
        /// <summary>
        /// Entry i belongs to previewers[i]; these arrays are rebuilt from the current list on each
        /// start.
        /// </summary>
        private SyncEvents[] syncEvents; //each previewer owns one Sync Event
        /// <summary>
        /// Gathered from each SyncEvents so the manager can WaitAll on them; WaitHandle.WaitAll
        /// accepts at most 64 handles, which caps the number of previewers.
        /// </summary>
        private AutoResetEvent[] waitEvents; //MyThread wait event
        private AutoResetEvent[] exitEvents;  //MyThread exit event

        private Size size;
        public Size Size { get { return size; } set { size = value; } }
        private Graphics foreG; //所有层级的前景Graphic，即非background的中间文字，字符部分的graphic
        private Graphics bgG;
        /// <summary>
        /// Created only when some previewer has PvType PreviewFore; bgPic only when some previewer
        /// has another type; either is null otherwise.
        /// </summary>
        private Bitmap forePic;
        private Bitmap bgPic;

        public bool Running { get; private set; }


        /// <summary>
        /// The bitmap passed may be disposed after handlers return (the start-up, black and merged
        /// frames) or may be the shared layer the previewers keep drawing into, so a handler that
        /// keeps the image should copy it.
        /// </summary>
        public event Action<Bitmap> Previewing;

        private void OnPreviewing(Bitmap bmp)
        {
            if (Previewing != null)
            {
                Previewing(bmp);
            }
        }

        public event Action PreviewExit;
        private void OnPreviewExit()
        {
            if (PreviewExit != null)
            {
                PreviewExit();
            }
        }


        List<IPreview> previewers = new List<IPreview>();
        /// <summary>
        /// Scratch flag for Merge, recomputed for every pixel.
        /// </summary>
        bool forePicTransparent = false;


        /// <summary>
        /// Duplicate instances are ignored, so each previewer gets one slot and one SyncEvents.
        /// </summary>
        public void Add(IPreview iPreview)
        {
            if (!previewers.Contains(iPreview))
                previewers.Add(iPreview);
        }

        public bool CanPreview { get { return previewers.Count > 0; } }

        public void AddRange(IEnumerable<IPreview> range)
        {
            foreach (IPreview preview in range)
                Add(preview);
        }

        public void Remove(IPreview iPreview)
        {
            previewers.Remove(iPreview);
        }

        /// <summary>
        /// Returns at once; Size must be set beforehand because the layer bitmaps are sized from
        /// it.
        /// </summary>
        public void Start()
        {
            ThreadPool.QueueUserWorkItem(new WaitCallback(StartPreivew));
        }

        /// <summary>
        /// The frame loop reads this after its current frame and forwards it to each previewer
        /// before shutting down.
        /// </summary>
        public void Stop()
        {
            Running = false;
        }


        void StartPreivew(object state)
        {
            // Disposes the events of a previous run before new ones are made.
            ClearEvent();
            syncEvents = new SyncEvents[previewers.Count];
            waitEvents = new AutoResetEvent[previewers.Count];
            exitEvents = new AutoResetEvent[previewers.Count];

            for (int i = 0; i < syncEvents.Length; i++)
            {
                syncEvents[i] = new SyncEvents(new AutoResetEvent(false), new AutoResetEvent(false),
                                                new AutoResetEvent(false));
                waitEvents[i] = syncEvents[i].SyncMgrThreadEvent;
                exitEvents[i] = syncEvents[i].SyncWorkThreadExitEvent;
            }

            Running = true;

            #region init forePic & bgPic
            bool foreG_existed = false;
            bool bgG_existed = false;
            Bitmap returnBmp = null;
            foreach (IPreview preview in previewers)
            {
                if (preview.PvType == PreviewType.PreviewFore)
                    foreG_existed = true;
                else
                    bgG_existed = true;
            }
            // When both layers exist, returnBmp ends up as bgPic but is replaced by a merged
            // bitmap every frame; with one layer, that layer itself is published.
            if (foreG_existed)
            {
                forePic = new Bitmap(size.Width, size.Height);
                foreG = Graphics.FromImage(forePic);
                returnBmp = forePic;
            }
            else
            {
                forePic = null;
                foreG = null;
            }
            if (bgG_existed)
            {
                bgPic = new Bitmap(size.Width, size.Height);
                bgG = Graphics.FromImage(bgPic);
                returnBmp = bgPic;
            }
            else
            {
                bgPic = null;
                bgG = null;
            }
            #endregion

            for (int i = 0; i < previewers.Count; i++)
            {
                previewers[i].SyncEvent = syncEvents[i];
                previewers[i].Running = Running;
                previewers[i].ForeG = foreG;
                previewers[i].ForePic = forePic;
                previewers[i].BgPic = bgPic;
                previewers[i].BG = bgG;
                previewers[i].Start();
            }
            #region ShowStarting
            // Sends a red "Starting..." frame before any previewer has finished one; the temporary
            // bitmap is disposed right after the handlers return.
            using (Bitmap tbmp = new Bitmap(Size.Width, Size.Height))
            {
                using (Graphics tg = Graphics.FromImage(tbmp))
                {
                    tg.DrawString("Starting...", new Font(SystemFonts.DefaultFont.Name, 12),
                        new SolidBrush(Color.Red), new RectangleF(0, 0, Size.Width, Size.Height));
                }
                OnPreviewing(tbmp);
            }
            #endregion

            bool showNoBGThread = false;
            bool first = true;
            // With zero previewers, Running drops back to false and the frame loop is skipped.
            bool running = Running = waitEvents.Length > 0;

            while (running)
            {
                Trace.WriteLine("Wait Main Thread");
                // Blocks until every previewer has signalled its frame; with no previewers the
                // frame loop is not entered.
                WaitHandle.WaitAll(waitEvents);
                Trace.WriteLine("Main Thread");

                // The first completed wait publishes one black frame ahead of the real content.
                if (first)
                {
                    using (Bitmap bmp = new Bitmap(Size.Width, Size.Height))
                    {
                        using (Graphics g = Graphics.FromImage(bmp))
                        {
                            g.Clear(Color.Black);
                        }
                        OnPreviewing(bmp);
                    }
                    first = false;
                }

                if (foreG_existed && bgG_existed)
                {
                    returnBmp = Merge();
                    showNoBGThread = true;
                }
                OnPreviewing(returnBmp);

                // Only merged bitmaps are disposed. Once set, the flag stays true, which holds
                // because merging happens every frame when both layers exist.
                if (showNoBGThread)
                {
                    returnBmp.Dispose();
                    returnBmp = null;
                }

                // Running is read once here, so the loop condition and every previewer see the
                // same value for this frame.
                running = Running;

                foreach (IPreview preview in previewers)
                {
                    preview.Running = Running;
                }

                foreach (SyncEvents syncEvent in syncEvents)
                {
                    // A worker that asks to be freed gets its SyncWorkThreadEvent set; otherwise
                    // its TimerNotify count is brought down to zero.
                    if (syncEvent.NeedSetWorkThreadFree)
                    {
                        //Thread Free
                        Trace.WriteLine("release thread");
                        syncEvent.SyncWorkThreadEvent.Set();
                    }
                    else
                    {
                        //current thread not read value yet
                        //so let write thread keep silent
                        Trace.WriteLine(string.Format("syncEvent:{0}", syncEvent.TimerNotify.ToString()));
                        syncEvent.DecrementTimerNotifyToZero();
                    }
                }
            }
            Trace.WriteLine("Over");
            // Waits until every worker signals its exit event, so PreviewExit fires only after all
            // previewers have stopped.
            if (exitEvents.Length > 0)
                WaitHandle.WaitAll(exitEvents);
            Trace.WriteLine("All Over");
            OnPreviewExit();
        }

        /// <summary>
        /// Builds a new 24-bit bitmap from the two layers: each pixel takes the foreground colour,
        /// or the background colour when that foreground pixel is pure black. Inside the Rect of
        /// any PreviewEffect previewer whose Effect is TransparentFg, the test is inverted:
        /// non-black foreground pixels show the background and black ones stay. The caller owns the
        /// result and must dispose it.
        /// </summary>
        unsafe Bitmap Merge()
        {
            int width = forePic.Width;
            int height = forePic.Height;
            int arraySize = height * 3 * width;
            byte[] buffer = new byte[arraySize];
            Bitmap big = new Bitmap(width, height);

            System.Drawing.Imaging.BitmapData foreData = forePic.LockBits(new Rectangle(0, 0, width, height),
                System.Drawing.Imaging.ImageLockMode.ReadOnly, System.Drawing.Imaging.PixelFormat.Format24bppRgb);
            System.Drawing.Imaging.BitmapData bgData = bgPic.LockBits(new Rectangle(0, 0, width, height),
                System.Drawing.Imaging.ImageLockMode.ReadOnly, System.Drawing.Imaging.PixelFormat.Format24bppRgb);
            System.Drawing.Imaging.BitmapData destData = big.LockBits(new Rectangle(0, 0, width, height),
                System.Drawing.Imaging.ImageLockMode.ReadWrite, System.Drawing.Imaging.PixelFormat.Format24bppRgb);
            IntPtr foreP = foreData.Scan0;
            IntPtr bgP = bgData.Scan0;
            IntPtr destP = destData.Scan0;

            int foreStep = foreData.Stride;
            int bgStep = bgData.Stride;
            int destStep = destData.Stride;

            byte* pbao = (byte*)(void*)foreP;
            byte* pbab = (byte*)(void*)bgP;
            byte* pbad = (byte*)(void*)destP;
            // Stride is the row length in bytes padded to a multiple of four, so after a row's
            // width*3 bytes these skip the padding; for width 10, 30 bytes are used, stride is 32
            // and 2 bytes are skipped.
            int foreSetp = foreStep - width * 3;
            int bgStep_ = bgStep - width * 3;
            int destStep_ = destStep - width * 3;
            for (int y = 0; y < height; ++y)
            {
                for (int x = 0; x < width; ++x)
                {
                    //fore priority effect priority
                    *pbad = *pbao;
                    *(pbad + 1) = *(pbao + 1);
                    *(pbad + 2) = *(pbao + 2);
                    forePicTransparent = false;
                    // Scans every previewer for each pixel, so the cost grows with width × height
                    // × previewer count.
                    using (List<IPreview>.Enumerator iter = previewers.GetEnumerator())
                    {
                        while (iter.MoveNext())
                        {
                            if (iter.Current.Rect.Contains(x, y)
                                && iter.Current.PvType == PreviewType.PreviewEffect && iter.Current.Effect == Effect.TransparentFg)
                            {
                                forePicTransparent = true;
                                break;
                            }
                        }
                    }
                    bool isBlack = forePicTransparent ? (!(*pbao == 0 && *(pbao + 1) == 0 && *(pbao + 2) == 0))
                        : (*pbao == 0 && *(pbao + 1) == 0 && *(pbao + 2) == 0);
                    if (isBlack)
                    {
                        *pbad = *pbab;
                        *(pbad + 1) = *(pbab + 1);
                        *(pbad + 2) = *(pbab + 2);
                    }

                    // Three bytes per pixel; all three are copied alike, so the channel order
                    // doesn't matter here.
                    pbad += 3;
                    pbao += 3;
                    pbab += 3;
                }
                pbao += foreSetp;
                pbab += bgStep_;
                pbad += destStep_;
            }

            // Unlocking commits the destination bytes and releases the layers so the previewers
            // can draw into them again.
            forePic.UnlockBits(foreData);
            bgPic.UnlockBits(bgData);
            big.UnlockBits(destData);
            return big;
        }

        /// <summary>
        /// Disposes every SyncEvents of the last run; before the first run it does nothing.
        /// </summary>
        private void ClearEvent()
        {
            if (syncEvents != null)
            {
                foreach (SyncEvents @event in syncEvents)
                {
                    @event.Dispose();
                }
                syncEvents = null;
                waitEvents = null;
            }
        }
    }
}
