/*
 * Plays a list of picture frames into one rectangular region of a shared bitmap, bringing each
 * frame in with one of many transition effects and then holding it for its stay time. Start runs
 * Preview on a thread-pool thread, which walks the frame list over and over while Running is true,
 * resolves each frame's effect and calls the matching drawing method. Each drawing method picks
 * ForeG/ForePic or BG/BgPic by PvType, draws one step at a time inside a lock on that bitmap, and
 * after each step hands control to a managing thread through the SyncEvents object with
 * SignalAndWait. Holds go through Wait, which arms a 100 ms System.Threading.Timer whose callback,
 * TimerProc, counts elapsed time, keeps waking the managing thread through Signal, and releases
 * the worker through an AutoResetEvent. SyncEvent, Rect, the Graphics objects and the bitmaps must
 * be set before Start; clearing Running makes the animation loops stop at their next test and lets
 * Preview leave its loop and set the exit event.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Threading;
using System.Drawing;
using System.Diagnostics;

using LEDCommon;

namespace LEDPreview
{  
    /// <summary>
    /// Apart from the lock on random, the only locks taken here are on the target bitmap; the
    /// timing fields, Running and currentEffect are written and read directly by the Preview
    /// thread, the timer callback and callers of the public properties.
    /// </summary>
    public class MultiActPreviewer : IPreview
    {
        /// <summary>
        /// Enumerated afresh on each pass of Preview's loop, so a list handed in through
        /// SetFrameList is picked up at the next pass, while the current foreach keeps the list it
        /// started with.
        /// </summary>
        private IEnumerable<FrameEachPicture> frameList;
        /// <summary>
        /// Connects this worker to the managing thread: SyncMgrThreadEvent wakes that thread,
        /// SyncWorkThreadEvent is what the worker blocks on, TimerNotify counts timer wake-ups that
        /// Wait must see drained, and SyncWorkThreadExitEvent is set when Preview ends. It is used
        /// without a null check, so it must be assigned before Start.
        /// </summary>
        private SyncEvents syncEvent;
        private int[] effects;
        /// <summary>
        /// Filled lazily by BlackBrush and reused for every black fill in the Move effects.
        /// </summary>
        SolidBrush blackBrush;

        /// <summary>
        /// In the shown code this object serves as the monitor that Preview locks while resolving
        /// Effect.Random.
        /// </summary>
        private System.Random random = new Random();
        /// <summary>
        /// Built stopped in the constructor; Wait arms it with dueTime and periodInMS, and
        /// TimerProc disarms it once the hold has run out or Running is false, so it ticks only
        /// during a hold.
        /// </summary>
        System.Threading.Timer timer;
        /// <summary>
        /// Auto-reset: each Set from TimerProc lets one WaitOne in Wait through and clears itself,
        /// so a later hold blocks again until its own timer run finishes.
        /// </summary>
        AutoResetEvent timerEvent;
        /// <summary>
        /// Length of the current hold in milliseconds, written by Wait before the timer starts and
        /// compared by TimerProc against pastTimeInMS.
        /// </summary>
        int waitTimeInMS = 0;
        /// <summary>
        /// Time counted so far in the current hold; TimerProc adds periodInMS per tick, so a 2000
        /// ms hold is reached on the 20th tick. Both Wait and TimerProc reset it to 0.
        /// </summary>
        int pastTimeInMS = 0;
        /// <summary>
        /// Tick length of the timer, fixed at 100 by the constructor; GetWaitTimeBySpeed also
        /// scales from it.
        /// </summary>
        int periodInMS = 0;
        /// <summary>
        /// Main makes every effect draw through ForeG into ForePic; any other value uses BG and
        /// BgPic.
        /// </summary>
        private PreviewType pvType;

        /// <summary>
        /// Effect chosen for the frame being played, after Random has been replaced; exposed
        /// through the Effect property.
        /// </summary>
        private Effect currentEffect;
        /// <summary>
        /// Target region in the pixel coordinates of the shared bitmap. Clones of that bitmap are
        /// read at Rect.Left/Top offsets, while each effect's cache bitmap is Rect-sized and drawn
        /// with coordinates starting at 0.
        /// </summary>
        System.Drawing.Rectangle rect;
        private System.Drawing.Graphics bg;
        private System.Drawing.Graphics foreG;
        private Bitmap bgPic;
        private Bitmap forePic;
        /// <summary>
        /// Starts false. Preview, most effect loops, TimerProc and SignalAndWait test it, so it
        /// must be true before Start and cleared to stop playback.
        /// </summary>
        private bool running;

        /// <summary>
        /// Read only by ImmediatelyShow: when true, a None or O_None frame is held for a
        /// speed-based time instead of its stay time in seconds.
        /// </summary>
        private bool isAnimation = false;
        /// <summary>
        /// Delay before the first tick of each hold; Wait passes it to Timer.Change.
        /// </summary>
        private readonly int dueTime = 100;

        /// <summary>
        /// Sets up only the timer objects; the frame list, region, surfaces, SyncEvent and Running
        /// are assigned afterwards through the setters.
        /// </summary>
        public MultiActPreviewer( bool animation = false)
        {
            isAnimation = animation;
            timerEvent = new AutoResetEvent(false);
            periodInMS = 100;
            // Timeout.Infinite as due time keeps the callback from firing until Wait calls Change;
            // the 100 ms period is stored but has no effect until then.
            timer = new System.Threading.Timer(TimerProc, null, Timeout.Infinite, periodInMS);
        }

        /// <summary>
        /// Stores the reference as given; Preview reads it at the start of each pass.
        /// </summary>
        public void SetFrameList(IEnumerable<FrameEachPicture> frameList)
        {
            this.frameList = frameList;
        }

        /// <summary>
        /// Timer callback, run on a thread-pool thread every periodInMS while a hold is active.
        /// Each tick either ends the hold, stopping the timer and releasing Wait through
        /// timerEvent, or, while time remains, calls Signal so the managing thread keeps being
        /// woken during the hold. With a 300 ms hold and 100 ms ticks, ticks one and two call
        /// Signal and tick three releases Wait.
        /// </summary>
        private void TimerProc(object state)
        {
            Trace.WriteLine(string.Format("timer process-> {0} {1}",PvType.ToString(),Thread.CurrentThread.ManagedThreadId.ToString()));
            pastTimeInMS += periodInMS;
            // Running false ends the hold on the next tick whatever time is left, so a stop does
            // not wait out a long stay.
            if ( pastTimeInMS >= waitTimeInMS || !Running)
            {
                // The timer is disarmed before timerEvent is set, so Wait is released only after
                // ticking has been switched off.
                timer.Change(Timeout.Infinite, periodInMS);
                Trace.WriteLine(string.Format("past:{0} wait:{1} {2} {3}", pastTimeInMS.ToString()
                                                              , waitTimeInMS.ToString()
                                                              , PvType.ToString()
                                                              , Thread.CurrentThread.ManagedThreadId.ToString()));
                timerEvent.Set();
                // Cleared after the release; Wait also clears it before arming the next hold.
                pastTimeInMS = 0;
            }
            else
            {
                // Signal does nothing while TimerNotify is above 0, so a tick adds no wake-up
                // while an earlier one is still counted.
                Signal();
            }
            Trace.WriteLine(string.Format("out timer {0} {1}",PvType.ToString(), Thread.CurrentThread.ManagedThreadId.ToString()));
        }

   
        public int[] Effects
        {
            set
            {
                effects = value;
            }
        }

        /// <summary>
        /// Created on first use and kept; only the four Move effects use it, while the other
        /// effects create a new SolidBrush for each black fill.
        /// </summary>
        SolidBrush BlackBrush
        {
            get
            {
                if (blackBrush == null)
                {
                    blackBrush = new SolidBrush(Color.Black);
                }
                return blackBrush;
            }
        }

        /// <summary>
        /// Returns at once; Preview runs on a thread-pool thread. If Running is still false,
        /// Preview skips its loop and goes straight to its exit signals.
        /// </summary>
        public void Start()
        {
            ThreadPool.QueueUserWorkItem(new WaitCallback(Preview));
        }

        /// <summary>
        /// Worker loop: walks the whole frame list again and again while Running is true and plays
        /// each frame that has a bitmap through its effect method, each of which blocks on the
        /// managing thread after every drawing step and on the timer during the hold. When Running
        /// turns false, most effects stop at their next test, the remaining frames are passed over
        /// by the Running check, and the method wakes the managing thread once more before setting
        /// the exit event.
        /// </summary>
        private void Preview(object state)
        {

            while (Running)
            {
                // The list is read again on every pass, so its frames play in a continuous cycle
                // until Running is cleared.
                if (frameList != null &&
                    EnumerableHelper.Any(frameList))
                {
                    // Stays false when every frame in this pass had a null bitmap, or when Running
                    // fell before the first one was played.
                    bool shown = false;
                    foreach (FrameEachPicture frame in frameList)
                    {
                        // Frames without a bitmap are passed over; each effect method dereferences
                        // frame.bmp with no check of its own.
                        if (frame.bmp != null &&
                            Running)
                        {
                            shown = true;
                            var effect = (Effect)frame.attr.effect;
                            // A frame whose effect is Random gets a new value each time it is
                            // played: the current clock second, 0 to 59, cast to Effect. A second
                            // that matches no case below falls to the default branch and plays as
                            // MoveUp.
                            lock (random)
                            {
                                if(Effect.Random == effect)
                                {
                                    effect = (Effect)DateTime.Now.Second;
                                }
                            }
                            Trace.WriteLine(effect.ToString() + " " + Thread.CurrentThread.ManagedThreadId.ToString() + " " + PvType.ToString());

                            // Written before the effect runs, so the Effect property reports the
                            // resolved value for the whole time the frame is playing.
                            currentEffect = effect;
                            switch (effect)
                            {
                                case Effect.MoveUp:
                                case Effect.ContinuousUp:
                                    MoveUp(frame);
                                    break;
                                case Effect.MoveDown:
                                    MoveDown(frame);
                                    break;
                                case Effect.MoveLeft:
                                case Effect.ContinuousLeft:
                                    MoveLeft(frame);
                                    break;
                                // The O_ variants play as their plain counterparts but set
                                // exitType to 1 first, so the effect skips its final black fill
                                // and leaves the frame in place; the next frame's effect then
                                // starts from that picture, which the Move effects clone and
                                // scroll out.
                                case Effect.O_MoveUp:
                                    var before = frame;
                                    before.attr.exitType = 1;
                                    MoveUp(before);
                                    break;
                                case Effect.O_MoveLeft:
                                    var before1 = frame;
                                    before1.attr.exitType = 1;
                                    MoveLeft(before1);
                                    break;
                                case Effect.O_MoveRight:
                                    var before2 = frame;
                                    before2.attr.exitType = 1;
                                    MoveRight(before2);
                                    break;
                                case Effect.MoveRight:
                                case Effect.ContinuousRight:
                                    MoveRight(frame);
                                    break;
                                case Effect.Slidingscreen_Up:
                                    Slidingscreen(frame,Direction.Up);
                                    break;
                                case Effect.Slidingscreen_Down:
                                    Slidingscreen(frame,Direction.Down);
                                    break;
                                case Effect.Slidingscreen_Left:
                                    Slidingscreen(frame,Direction.Left);
                                    break;
                                case Effect.Slidingscreen_Right:
                                    Slidingscreen(frame,Direction.Right);
                                    break;
                                // Both None values draw the frame at once with no animation;
                                // ImmediatelyShow is also the only method that uses isAnimation.
                                case Effect.None:
                                case Effect.O_None:
                                    ImmediatelyShow(frame);
                                    break;
                                case Effect.Side_To_Center_Horizontal:
                                    SideToCenter(frame,SideToCenterDirection.Horizontal);
                                    break;
                                case Effect.Side_To_Center_Vertical:
                                    SideToCenter(frame,SideToCenterDirection.Vertical);
                                    break;
                                case Effect.Side_To_Center_Both:
                                    SideToCenter(frame,SideToCenterDirection.Both);
                                    break;
                                case Effect.Slidingscreen_Bottom_Right_To_Top_Left:
                                    Slidingscreen(frame,Direction.BottomRight);
                                    break;
                                case Effect.Slidingscreen_Bottom_Left_To_Top_Right:
                                    Slidingscreen(frame, Direction.TopRight);
                                    break;
                                case Effect.Slidingscreen_Top_Left_To_Bottom_Right:
                                    Slidingscreen(frame, Direction.TopLeft);
                                    break;
                                case Effect.Slidingscreen_Top_Right_To_Bottom_Left:
                                    Slidingscreen(frame, Direction.BottomLeft);
                                    break;
                                case Effect.Louvre_Window_Up:
                                    Louvrewindow(frame, Direction.Up);
                                    break;
                                case Effect.Louvre_Window_Down:
                                    Louvrewindow(frame, Direction.Down);
                                    break;
                                case Effect.Louvre_Window_Left:
                                    Louvrewindow(frame, Direction.Left);
                                    break;
                                case Effect.Louvre_Window_Right:
                                    Louvrewindow(frame, Direction.Right);
                                    break;
                                case Effect.Slidingscreen_Bottom_Right_45:
                                    Slidingscreen45(frame, Direction.BottomRight);
                                    break;
                                case Effect.Slidingscreen_Top_Right_45:
                                    Slidingscreen45(frame, Direction.TopRight);
                                    break;
                                case Effect.Slidingscreen_Top_Left_45:
                                    Slidingscreen45(frame, Direction.TopLeft);
                                    break;
                                case Effect.Slidingscreen_Bottom_Left_45:
                                    Slidingscreen45(frame, Direction.BottomLeft);
                                    break;
                                case Effect.Diamond:
                                    Diamond(frame);
                                    break;
                                case Effect.Stretch_LeftToRight:
                                    StretchLeft(frame);
                                    break;
                                case Effect.Stretch_RightToLeft:
                                    StretchRight(frame);
                                    break;
                                case Effect.Stretch_UpToBottom:
                                    StretchDown(frame);
                                    break;
                                case Effect.Scroll_Open:
                                    OpenScroll(frame);
                                    break;
                                case Effect.Scroll_Close:
                                    CloseScroll(frame);
                                    break;
                                case Effect.Laser_LeftToRight:
                                    LaserLeft(frame);
                                    break;
                                case Effect.Laser_RightToLeft:
                                    LaserRight(frame);
                                    break;
                                case Effect.Laser_UpToBottom:
                                    LaserUp(frame);
                                    break;
                                case Effect.Laser_BottomToUp:
                                    LaserDown(frame);
                                    break;
                                case Effect.Snowing:
                                    Snowing(frame);
                                    break;
                                case Effect.Stretch_BottomToUp:
                                    StretchUp(frame);
                                    break;
                                case Effect.Flicker:
                                    Flicker(frame);
                                    break;
                                // Any effect value not listed, including one produced by the
                                // Random replacement that no case matches, plays as MoveUp.
                                default:
                                    MoveUp(frame);
                                    break;
                            }
                        }

                    }
                    // With nothing drawn in this pass, one handshake with the managing thread
                    // keeps the loop from running flat out over a list with no bitmaps.
                    if (!shown)
                    {
                        SignalAndWait();
                    }
                }
                else
                {
                    SignalAndWait();               //如果播放列表中没有帧，则需要唤醒管理线程空循环
                }
            }

            // Wakes the managing thread, if no timer wake-up is pending, before the exit event
            // tells it that the worker has finished.
            Signal();
            syncEvent.SyncWorkThreadExitEvent.Set();        //发送线程播放结束信号
            Trace.WriteLine(string.Format("{0} previewer Exit", Thread.CurrentThread.ManagedThreadId.ToString()));
        }

        /// <summary>
        /// Holds the current picture for miliSeconds by letting the timer count it out instead of
        /// sleeping, so the managing thread keeps receiving Signal wake-ups during the hold.
        /// Returns at once for 0, and ends early on the first tick after Running turns false.
        /// </summary>
        private void Wait(int miliSeconds)
        {

            Trace.WriteLine(string.Format("----------------------------wait {0} {1}",miliSeconds.ToString(),PvType.ToString()));
            if (0 == miliSeconds) return;
            waitTimeInMS = miliSeconds;
            pastTimeInMS = 0;
            // The first tick comes after dueTime, then one every periodInMS, and each adds 100 ms:
            // a 1000 ms hold is released on the 10th tick, about one second after this call.
            timer.Change(dueTime, periodInMS);     //启动定时器每100毫秒为时间判断单位

            timerEvent.WaitOne();      //等待定时器的计时结束
            Trace.WriteLine(string.Format("----------------------------timer stop {0}",PvType.ToString()));
            // TimerNotify was raised by Signal; the worker polls every 5 ms until it is back at 0
            // before it draws again.
            while (syncEvent.TimerNotify > 0)             //如果尚未开始新的播放，则需要Sleep
            {
                Trace.WriteLine(string.Format("Wait Timer:{0} {1}",syncEvent.TimerNotify.ToString(),PvType.ToString()));
                Thread.Sleep(5);         
                
            }
            Trace.WriteLine(string.Format("start preview->{0}",PvType.ToString()));
        }

        /// <summary>
        /// Gives the managing thread one drawing step: it marks the worker as waiting (before the
        /// wake-up, so the managing thread always sees it), wakes that thread, and blocks until
        /// the managing thread releases it. When Running is false it does not block, so shutdown
        /// cannot hang here.
        /// </summary>
        private void SignalAndWait()
        {
            Thread.Sleep(3); 
            syncEvent.NeedSetWorkThreadFree = true;
            syncEvent.SyncMgrThreadEvent.Set();               //通知管理者线程准备空循环事件
            if (Running)
            {
                syncEvent.SyncWorkThreadEvent.WaitOne();      //等待来自管理者线程的空循环结束信号
            }
        }

        /// <summary>
        /// Wakes the managing thread for a step with no worker waiting on SyncWorkThreadEvent, and
        /// records the wake-up in TimerNotify. Called by TimerProc during holds and once by Preview
        /// on exit.
        /// </summary>
        private void Signal()
        {
            if (syncEvent.TimerNotify == 0)
            {
                Trace.WriteLine(string.Format("{0} timer Signal {1}", Thread.CurrentThread.ManagedThreadId.ToString(),PvType.ToString()));
                // SignalAndWait sets this flag to true before its wake-up; this path sets it to
                // false, so the flag tells which of the two paths raised SyncMgrThreadEvent.
                syncEvent.NeedSetWorkThreadFree = false;
                // Raised before the wake-up, so Wait's poll loop holds the worker until the count
                // is brought back to 0.
                syncEvent.IncrementTimerNotify();
                Trace.WriteLine(string.Format("adding...{0} {1}",syncEvent.TimerNotify.ToString(),PvType.ToString()));
                syncEvent.SyncMgrThreadEvent.Set();
            }
        }

        /// <summary>
        /// Pixels to advance per animation step. Only MoveLeft and O_MoveLeft use the
        /// speed-and-width table; every other effect gets lowSpeed, 2. Within the table, lower
        /// speed values and wider regions give the larger steps.
        /// </summary>
        private int GetStep(Effect effect,int speed)
        {
            var standardSpeed = 3;
            var lowSpeed = 2;
            var minSpeed = 1;
            switch (effect)
            {
                case Effect.MoveLeft:
                case Effect.O_MoveLeft:
                    // Example: speed 3 on a 200-pixel-wide region gives 2; speed 10 on the same
                    // region gives 1; speed 20 needs a width of 512 or more to get 2.
                    if (speed < 5)
                    {
                        if (Rect.Width < 128)
                            return minSpeed;
                        if (Rect.Width < 256)
                            return lowSpeed;
                        return standardSpeed;
                    }
                    else if (speed < 15)
                    {
                        if (Rect.Width < 256)
                            return minSpeed;
                        return lowSpeed;
                    }
                    else
                    {
                        if (Rect.Width < 512)
                            return minSpeed;
                        return lowSpeed;
                    }
            }
            return lowSpeed;
        }

        /// <summary>
        /// Scrolls the region's current content up and out while the frame comes in from the bottom
        /// edge. Each step composes old and new into a Rect-sized cache bitmap and blits it in one
        /// locked draw, so each step reaches the shared surface as a single draw.
        /// </summary>
        private void MoveUp(FrameEachPicture frame)
        {
            Graphics g = null;
            Bitmap bmp = null;
            Effect effect = (Effect)(frame.attr.effect);

            if (PvType == PreviewType.Main)
            {
                g = ForeG;
                bmp = ForePic;
            }
            else
            {
                g = BG;
                bmp = BgPic;
            }

            int step = 1;
            Bitmap orgBmp = null;

            // The clone is a snapshot of the whole shared bitmap taken under its lock, so the
            // outgoing picture stays fixed while this effect overwrites the region it came from.
            lock (bmp)
            {
                orgBmp = (Bitmap)bmp.Clone();
            }
            
            using (Bitmap cacheBmp = new Bitmap(Rect.Size.Width, Rect.Size.Height))
            {
                using (Graphics cacheG = Graphics.FromImage(cacheBmp))
                {
                    // Bounded by the frame's height rather than Rect's; with a 32-pixel frame and
                    // steps of 2 the loop draws at 1, 3, …, 31 and stops at 33, 16 steps in all.
                    while (Running && step <= frame.bmp.Height)
                    {
                        cacheG.Clear(Color.Black);
                        // Example with Rect at (0,0), 32 high, step 5: old rows 5–31 move to cache
                        // rows 0–26, and the frame is drawn from cache row 27, so frame rows 0–4
                        // fill rows 27–31.
                        cacheG.DrawImage(orgBmp, new Rectangle(0, 0, Rect.Width, Rect.Height - step), new Rectangle(Rect.Left, Rect.Top + step, Rect.Width, Rect.Height - step), GraphicsUnit.Pixel);
                        cacheG.DrawImage(frame.bmp, 0, Rect.Height - step);
                        lock (bmp)
                        {
                            g.DrawImage(cacheBmp, Rect.Left, Rect.Top);
                        }
                        // Each step waits for the managing thread before moving on, so animation
                        // speed comes from that handshake plus the 10 ms sleep, not from a timer.
                        SignalAndWait();
                        step += GetStep(effect, frame.attr.speed);
                        Thread.Sleep(10);
                    }
                    // After the entry animation the frame is held for its stay time; exitType 0
                    // then blacks out the region, and any other value leaves the picture for the
                    // next frame's effect.
                    Wait(frame.attr.stayTime * 1000);
                    if (frame.attr.exitType == 0)
                    {
                        lock (bmp)
                        {
                            g.FillRectangle(BlackBrush, Rect);
                        }
                    }
                }
            }
            orgBmp.Dispose();
        }

        /// <summary>
        /// Same scheme as MoveUp on the horizontal axis: old content slides left and the frame
        /// enters from the right edge, left columns first. It advances a fixed 3 pixels per step
        /// and stops before step reaches the frame's width, so a 64-wide frame draws at 1, 4, …,
        /// 61, 21 steps.
        /// </summary>
        private void MoveLeft(FrameEachPicture frame)
        {
            Graphics g = null;
            Bitmap bmp = null;
            if (PvType == PreviewType.Main)
            {
                bmp = ForePic;
                g = ForeG;
            }
            else
            {
                bmp = BgPic;
                g = BG;
            }

            Bitmap orgBmp;
            lock (bmp)
            {
                orgBmp = (Bitmap)bmp.Clone();
            }
            int step = 1;
            Effect effect = (Effect)(frame.attr.effect);
            using (Bitmap cacheBmp = new Bitmap(Rect.Size.Width, Rect.Size.Height))
            {
                using (Graphics cacheG = Graphics.FromImage(cacheBmp))
                {
                    while (Running && step < frame.bmp.Width)
                    {
                        cacheG.Clear(Color.Black);
                        // Example for a 64-wide frame and region at (0,0), step 10: old columns
                        // 10–63 go to cache columns 0–53, and frame columns 0–9 fill cache columns
                        // 54–63.
                        cacheG.DrawImage(orgBmp, new Rectangle(0, 0, Rect.Size.Width - step, Rect.Height), new Rectangle(Rect.Left + step, Rect.Top, Rect.Size.Width - step, Rect.Height), GraphicsUnit.Pixel);

                        cacheG.DrawImage(frame.bmp, new Rectangle(Rect.Size.Width - step, 0, step, Rect.Height), new Rectangle(0, 0, step, Rect.Height), GraphicsUnit.Pixel);
                        lock (bmp)
                        {
                            g.DrawImage(cacheBmp, Rect.Left, Rect.Top);
                        }
                        SignalAndWait();
                        step += 3;
                        Thread.Sleep(10);
                    }
                    Wait(frame.attr.stayTime * 1000);
                    if (frame.attr.exitType == 0)
                    {
                        lock (bmp)
                        {
                            g.FillRectangle(BlackBrush, Rect);
                        }
                    }
                }
            }
            orgBmp.Dispose();
            orgBmp = null;
        }

        /// <summary>
        /// Mirror of MoveLeft: old content slides right and the frame enters from the left edge,
        /// showing its rightmost columns first, 3 pixels per step.
        /// </summary>
        private void MoveRight(FrameEachPicture frame)
        {
            Graphics g = null;
            Bitmap bmp = null;
            if (PvType == PreviewType.Main)
            {
                bmp = ForePic;
                g = ForeG;
            }
            else
            {
                bmp = BgPic;
                g = BG;
            }
            Bitmap orgBmp;
            lock (bmp)
            {
                orgBmp = (Bitmap)bmp.Clone();
            }
            int step = 1;
            Effect effect = (Effect)(frame.attr.effect);

            using (Bitmap cacheBmp = new Bitmap(Rect.Size.Width, Rect.Size.Height))
            {
                using (Graphics cacheG = Graphics.FromImage(cacheBmp))
                {
                    while (Running && step < frame.bmp.Width)
                    {
                        cacheG.Clear(Color.Black);
                        // Example for width 64, step 10: old columns 0–53 move to 10–63, and frame
                        // columns 54–63 fill columns 0–9.
                        cacheG.DrawImage(orgBmp, new Rectangle(step, 0, Rect.Size.Width - step, Rect.Height), new Rectangle(Rect.Left, Rect.Top, Rect.Size.Width - step, Rect.Height), GraphicsUnit.Pixel);
                        cacheG.DrawImage(frame.bmp, new Rectangle(0, 0, step, Rect.Height), new Rectangle(frame.bmp.Width - step, 0, step, Rect.Height), GraphicsUnit.Pixel);

                        lock (bmp)
                        {
                            g.DrawImage(cacheBmp, Rect.Left, Rect.Top);
                        }
                        SignalAndWait();
                        step += 3;
                        Thread.Sleep(10);
                    }
                    Wait(frame.attr.stayTime * 1000);
                    if (frame.attr.exitType == 0)
                    {
                        lock (bmp)
                        {
                            g.FillRectangle(BlackBrush, Rect);
                        }
                    }
                }
            }
            orgBmp.Dispose();
        }

        /// <summary>
        /// Vertical mirror of MoveUp: old content slides down and the frame enters from the top,
        /// bottom rows first. Unlike MoveUp, the loop is bounded by Rect.Height.
        /// </summary>
        private void MoveDown(FrameEachPicture frame)
        {
            Effect effect = (Effect)(frame.attr.effect);
            Graphics g = null;
            Bitmap bmp = null;
            if (PvType == PreviewType.Main)
            {
                bmp = ForePic;
                g = ForeG;
            }
            else
            {
                bmp = BgPic;
                g = BG;
            }
            Bitmap orgBmp;
            lock (bmp)
            {
                orgBmp = (Bitmap)bmp.Clone();
            }
            int step = 1;
            using (Bitmap cacheBmp = new Bitmap(Rect.Size.Width, Rect.Size.Height))
            {
                using (Graphics cacheG = Graphics.FromImage(cacheBmp))
                {
                    while (Running && step < Rect.Height)
                    {
                        cacheG.Clear(Color.Black);
                        // Example for height 32, step 5: old rows 0–26 move to rows 5–31, and
                        // frame rows 27–31 fill rows 0–4.
                        cacheG.DrawImage(orgBmp, new Rectangle(0, step, Rect.Width, Rect.Height - step), new Rectangle(Rect.Left, Rect.Top, Rect.Width, Rect.Height - step), GraphicsUnit.Pixel);
                        cacheG.DrawImage(frame.bmp, new Rectangle(0, 0, Rect.Width, step), new Rectangle(0, Rect.Height - step, Rect.Width, step), GraphicsUnit.Pixel);
                       
                        lock (bmp)
                        {
                            g.DrawImage(cacheBmp, Rect.Left, Rect.Top);
                        }
                        SignalAndWait();
                        step += GetStep(effect,frame.attr.speed);
                        Thread.Sleep(10);
                    }
                    Wait(frame.attr.stayTime * 1000);
                    if (frame.attr.exitType == 0)
                    {
                        lock (bmp)
                        {
                            g.FillRectangle(BlackBrush, Rect);
                        }
                    }
                }
            }
            orgBmp.Dispose();
        }

        /// <summary>
        /// Brings the frame in from the right in two phases. First a copy of the frame stretched to
        /// twice its width slides in from the right edge while the old content scrolls left; once
        /// step reaches Rect.Width, the unstretched frame grows from the left edge while the rest
        /// of the stretched copy is drawn beside it, so the picture appears to settle to its true
        /// width.
        /// </summary>
        private void StretchLeft(FrameEachPicture frame)
        {
            Graphics g = null;
            Bitmap bmp = null;
            Effect effect = (Effect)(frame.attr.effect);
            if (PvType == PreviewType.Main)
            {
                bmp = ForePic;
                g = ForeG;
            }
            else
            {
                bmp = BgPic;
                g = BG;
            }

            Bitmap orgBmp;
            lock (bmp)
            {
                orgBmp = (Bitmap)(bmp.Clone());
            }
            int step = 1;
            const int speed = 3;
            // src is the frame scaled to double width; its width bounds the loop, so with a frame
            // as wide as the region each phase covers Rect.Width pixels of step.
            Bitmap src = new Bitmap(frame.bmp.Width * 2, frame.bmp.Height);
            using (Graphics gsrc = Graphics.FromImage(src))
            {
                gsrc.DrawImage(frame.bmp, new Rectangle(0, 0, src.Width, src.Height), new Rectangle(0, 0, frame.bmp.Width, frame.bmp.Height), GraphicsUnit.Pixel);
            }
            using (Bitmap cacheBmp = new Bitmap(Rect.Size.Width, Rect.Size.Height))
            {
                using (Graphics cacheG = Graphics.FromImage(cacheBmp))
                {

                    while (Running && step < src.Width)
                    {
                        
                        // Phase two. Example with a 64-wide frame and region at Left 0, so src is
                        // 128 wide, step 82: frame columns 0–17 are drawn at x 0–17, and src
                        // columns 36–81 at x 18–63.
                        if (step >= Rect.Width)
                        {
                            lock (bmp)
                            {
                                //Draw old seg
                                g.DrawImage(src, new Rectangle(Rect.Left + step - Rect.Width, Rect.Top, src.Width - step, src.Height),
                                                        new Rectangle((step - Rect.Width) * 2, 0, src.Width - step, src.Height), GraphicsUnit.Pixel);

                                //Draw new seg
                                g.DrawImage(frame.bmp, new Rectangle(Rect.Left, Rect.Top, step - Rect.Width, Rect.Height),
                                                        new Rectangle(0, 0, step - Rect.Width, Rect.Height), GraphicsUnit.Pixel);
                            }
                        }
                        else
                        {
                            // Phase one: the cache holds the old content shifted left by step, and
                            // src's first step columns are then drawn straight onto the surface at
                            // the right edge under the same lock.
                            cacheG.Clear(Color.Black);
                            if(null != orgBmp)
                                cacheG.DrawImage(orgBmp, new Rectangle(0, 0, Rect.Width - step, Rect.Height), new Rectangle(Rect.Left + step, Rect.Top, Rect.Width - step, Rect.Height), GraphicsUnit.Pixel);
                            lock (bmp)
                            {
                                g.DrawImage(cacheBmp, Rect.Left, Rect.Top);
                                g.DrawImage(src, new Rectangle(Rect.Right - step, Rect.Top, step, Rect.Height),
                                                   new Rectangle(0, 0, step, Rect.Height), GraphicsUnit.Pixel);
                            }
                        }
                        SignalAndWait();
                        step += speed;
                        Thread.Sleep(10);
                    }
                    Wait(frame.attr.stayTime * 1000);
                    if (frame.attr.exitType == 0)
                    {
                        lock (bmp)
                        {
                            g.FillRectangle(new SolidBrush(Color.Black), Rect);
                        }
                    }
                    
                }
            }

            if (null != orgBmp)
                orgBmp.Dispose();
            src.Dispose();
        }

        /// <summary>
        /// Mirror of StretchLeft: the double-width copy enters from the left edge while old content
        /// scrolls right, then the unstretched frame grows in from the right edge.
        /// </summary>
        private void StretchRight(FrameEachPicture frame)
        {
            Graphics g = null;
            Bitmap bmp = null;
            Effect effect = (Effect)(frame.attr.effect);
            if (PvType == PreviewType.Main)
            {
                bmp = ForePic;
                g = ForeG;
            }
            else
            {
                bmp = BgPic;
                g = BG;
            }

            // This clone is taken under the lock on bmp, as in the Move effects.
            Bitmap orgBmp;
            lock (bmp)
            {
                orgBmp = (Bitmap)bmp.Clone();
            }
            int step = 1;
            const int speed = 3;
            Bitmap src = new Bitmap(frame.bmp.Width * 2, frame.bmp.Height);
            using (Graphics gsrc = Graphics.FromImage(src))
            {
                gsrc.DrawImage(frame.bmp, new Rectangle(0, 0, src.Width, src.Height), new Rectangle(0, 0, frame.bmp.Width, frame.bmp.Height), GraphicsUnit.Pixel);
            }
            using (Bitmap cacheBmp = new Bitmap(Rect.Size.Width, Rect.Size.Height))
            {
                using (Graphics cacheG = Graphics.FromImage(cacheBmp))
                {

                    while (Running && step < src.Width)
                    {
                        // Phase two example with a 64-wide frame, region at Left 0, step 82: src
                        // columns 46–91 go to x 0–45, and frame columns 46–63 to x 46–63.
                        if (step >= Rect.Width)
                        {
                            lock (bmp)
                            {   
                                //Draw new seg
                                g.DrawImage(src, new Rectangle(Rect.Left, Rect.Top, src.Width - step, src.Height),
                                                        new Rectangle(src.Width - step, 0, src.Width - step, src.Height), GraphicsUnit.Pixel);
                                
                                //Draw old seg
                                g.DrawImage(frame.bmp, new Rectangle(Rect.Left + src.Width - step, Rect.Top, step - Rect.Width, Rect.Height),
                                                        new Rectangle(frame.bmp.Width - step + Rect.Width, 0, step - Rect.Width, Rect.Height), GraphicsUnit.Pixel);
                            }
                        }
                        else
                        {
                            // Phase one: old content shifted right by step in the cache, then
                            // src's last step columns drawn at the left edge.
                            cacheG.Clear(Color.Black);
                            cacheG.DrawImage(orgBmp, new Rectangle(step, 0, Rect.Width - step, Rect.Height), new Rectangle(Rect.Left, Rect.Top, Rect.Width - step, Rect.Height), GraphicsUnit.Pixel);
                            lock (bmp)
                            {
                                g.DrawImage(cacheBmp, Rect.Left, Rect.Top);
                                g.DrawImage(src, new Rectangle(Rect.Left, Rect.Top, step, Rect.Height),
                                                   new Rectangle(src.Width - step, 0, step, Rect.Height), GraphicsUnit.Pixel);
                            }
                        }
                        SignalAndWait();
                        step += speed;
                        Thread.Sleep(10);
                    }
                    Wait(frame.attr.stayTime * 1000);
                    if (frame.attr.exitType == 0)
                    {
                        lock (bmp)
                        {
                            g.FillRectangle(new SolidBrush(Color.Black), Rect);
                        }
                    }

                }
            }
            orgBmp.Dispose();
            src.Dispose();
        }

        /// <summary>
        /// Vertical form of StretchLeft: a double-height copy rises from the bottom while old
        /// content scrolls up, then the unstretched frame grows down from the top. It steps by
        /// GetStep, which gives 2 for this effect.
        /// </summary>
        private void StretchUp(FrameEachPicture frame)
        {
            Graphics g = null;
            Bitmap bmp = null;
            Effect effect = (Effect)(frame.attr.effect);
            if (PvType == PreviewType.Main)
            {
                bmp = ForePic;
                g = ForeG;
            }
            else
            {
                bmp = BgPic;
                g = BG;
            }

            Bitmap orgBmp;
            lock (bmp)
            {
                orgBmp = (Bitmap)bmp.Clone();
            }
            int step = 1;
            Bitmap src = new Bitmap(frame.bmp.Width, frame.bmp.Height * 2);
            using (Graphics gsrc = Graphics.FromImage(src))
            {
                gsrc.DrawImage(frame.bmp, new Rectangle(0, 0, src.Width, src.Height), new Rectangle(0, 0, frame.bmp.Width, frame.bmp.Height), GraphicsUnit.Pixel);
            }
            using (Bitmap cacheBmp = new Bitmap(Rect.Size.Width, Rect.Size.Height))
            {
                using (Graphics cacheG = Graphics.FromImage(cacheBmp))
                {

                    while (Running && step < src.Height)
                    {
                        // Phase two example with a 32-high frame and region at Top 0, src 64 high,
                        // step 41: frame rows 0–8 go to y 0–8, and src rows 18–40 to y 9–31.
                        if (step >= Rect.Height)
                        {
                            lock (bmp)
                            {
                                //Draw old seg
                                g.DrawImage(src, new Rectangle(Rect.Left, Rect.Top + step - Rect.Height,src.Width, src.Height - step),
                                                        new Rectangle(0, (step - Rect.Height) * 2, src.Width, src.Height - step), GraphicsUnit.Pixel);                                
                                //Draw new seg                                
                                g.DrawImage(frame.bmp, new Rectangle(Rect.Left, Rect.Top, Rect.Width, step - Rect.Height),
                                                        new Rectangle(0, 0, Rect.Width, step - Rect.Height), GraphicsUnit.Pixel);
                            }
                        }
                        else
                        {
                            cacheG.Clear(Color.Black);
                            cacheG.DrawImage(orgBmp, new Rectangle(0, 0, Rect.Width, Rect.Height - step), new Rectangle(Rect.Left, Rect.Top + step, Rect.Width, Rect.Height - step), GraphicsUnit.Pixel);
                            lock (bmp)
                            {
                                g.DrawImage(cacheBmp, Rect.Left, Rect.Top);
                                g.DrawImage(src, new Rectangle(Rect.Left, Rect.Bottom - step, Rect.Width, step),
                                                   new Rectangle(0, 0, src.Width, step), GraphicsUnit.Pixel);
                            }
                        }
                        SignalAndWait();
                        step += GetStep(effect,frame.attr.speed);
                        Thread.Sleep(10);
                    }
                    Wait(frame.attr.stayTime * 1000);
                    if (frame.attr.exitType == 0)
                    {
                        lock (bmp)
                        {
                            g.FillRectangle(new SolidBrush(Color.Black), Rect);
                        }
                    }

                }
            }
            orgBmp.Dispose();
            src.Dispose();
        }

        /// <summary>
        /// Vertical form of StretchRight: the double-height copy comes down from the top while old
        /// content scrolls down, then the unstretched frame grows up from the bottom.
        /// </summary>
        private void StretchDown(FrameEachPicture frame)
        {
            Graphics g = null;
            Bitmap bmp = null;
            Effect effect = (Effect)(frame.attr.effect);
            if (PvType == PreviewType.Main)
            {
                bmp = ForePic;
                g = ForeG;
            }
            else
            {
                bmp = BgPic;
                g = BG;
            }

            Bitmap orgBmp;
            lock (bmp)
            {
                orgBmp = (Bitmap)bmp.Clone();
            }
            int step = 1;
            Bitmap src = new Bitmap(frame.bmp.Width, frame.bmp.Height * 2);
            using (Graphics gsrc = Graphics.FromImage(src))
            {
                gsrc.DrawImage(frame.bmp, new Rectangle(0, 0, src.Width, src.Height), new Rectangle(0, 0, frame.bmp.Width, frame.bmp.Height), GraphicsUnit.Pixel);
            }
            using (Bitmap cacheBmp = new Bitmap(Rect.Width, Rect.Height))
            {
                using (Graphics cacheG = Graphics.FromImage(cacheBmp))
                {
                    while (Running && step < src.Height)
                    {
                        // Phase two example, 32-high frame at Top 0, step 41: src rows 23–45 go to
                        // y 0–22, and frame rows 23–31 to y 23–31.
                        if (step >= Rect.Height)
                        {
                            lock (bmp)
                            {
                                //Draw old seg
                                g.DrawImage(src, new Rectangle(Rect.Left, Rect.Top, src.Width, src.Height - step),
                                                            new Rectangle(0, src.Height - step, src.Width, src.Height - step), GraphicsUnit.Pixel);

                                //Draw new seg
                                g.DrawImage(frame.bmp, new Rectangle(Rect.Left, Rect.Top + src.Height - step, Rect.Width, step - Rect.Height),
                                                                     new Rectangle(0, src.Height - step, Rect.Width, step - Rect.Height), GraphicsUnit.Pixel);
                            }
                        }
                        else
                        {
                            cacheG.Clear(Color.Black);
                            cacheG.DrawImage(orgBmp, new Rectangle(0, step, Rect.Width, Rect.Height - step), new Rectangle(Rect.Left, Rect.Top, Rect.Width, Rect.Height - step), GraphicsUnit.Pixel);
                            lock (bmp)
                            {
                                g.DrawImage(cacheBmp, Rect.Left, Rect.Top);
                                g.DrawImage(src, new Rectangle(Rect.Left, Rect.Top, Rect.Width, step),
                                                   new Rectangle(0, src.Height - step, src.Width, step), GraphicsUnit.Pixel);
                            }
                        }
                        SignalAndWait();
                        step += GetStep(effect,frame.attr.speed);
                        Thread.Sleep(10);
                    }
                }
            }
            // Here the snapshot is disposed before the hold, and the hold runs outside the cache's
            // using block; the drawing order matches the other Stretch effects.
            orgBmp.Dispose();
            Wait(frame.attr.stayTime * 1000);
            if (frame.attr.exitType == 0)
            {
                lock (bmp)
                {
                    g.FillRectangle(new SolidBrush(Color.Black), Rect);
                }
            }
            src.Dispose();
        }

        /// <summary>
        /// Draws a bitmap built by BITools.GetSnowingBmp from the frame, downward from the top edge
        /// one row per step, with the same two-phase arithmetic as StretchDown but no snapshot or
        /// cache: while step is below Rect.Height, the bottom step rows of that bitmap are drawn at
        /// the top of the region.
        /// </summary>
        private void Snowing(FrameEachPicture frame)
        {
            Graphics g = null;
            Bitmap bmp = null;
            if (PvType == PreviewType.Main)
            {
                bmp = ForePic;
                g = ForeG;
            }
            else
            {
                bmp = BgPic;
                g = BG;
            }

            int step = 1;
            int speed = 1;
            Bitmap src = BITools.GetSnowingBmp(frame.bmp);
            // Runs until step reaches the built bitmap's height; if that bitmap is no taller than
            // Rect, the second branch never runs.
            while (Running && step < src.Height)
            {

                // Second phase: the built bitmap's rows shift up out of the region while the
                // frame's own rows fill the bottom, as in StretchDown.
                if (step >= Rect.Height)
                {
                    lock (bmp)
                    {
                        //Draw old seg
                        g.DrawImage(src, new Rectangle(Rect.Left, Rect.Top, src.Width, src.Height - step),
                                                new Rectangle(0, src.Height - step, src.Width, src.Height - step), GraphicsUnit.Pixel);

                        //Draw new seg
                        g.DrawImage(frame.bmp, new Rectangle(Rect.Left, Rect.Top + src.Height - step, Rect.Width, step - Rect.Height),
                                                             new Rectangle(0, src.Height - step, src.Width, step - Rect.Height), GraphicsUnit.Pixel);
                    }
                }
                else
                {
                    lock (bmp)
                    {
                        g.DrawImage(src, new Rectangle(Rect.Left, Rect.Top, src.Width, step),
                                                   new Rectangle(0, src.Height - step, src.Width, step), GraphicsUnit.Pixel);
                    }
                }
                SignalAndWait();
                step += speed;
                Thread.Sleep(10);
            }
            Wait(frame.attr.stayTime * 1000);
            if (frame.attr.exitType == 0)
            {
                lock (bmp)
                {
                    g.FillRectangle(new SolidBrush(Color.Black), Rect);
                }
            }

        }

        /// <summary>
        /// Reveals the frame over the old content by drawing ever larger strips of it straight onto
        /// the surface, with no snapshot: from one edge, or from two edges at once for the four
        /// diagonal directions. Strips grow by 2 pixels per step; rectOrg holds the target strips
        /// and rectNow the matching source strips of the frame.
        /// </summary>
        private void Slidingscreen(FrameEachPicture frame, Direction direction)
        {
            Graphics g = null;
            Bitmap bmp = null;
            if (PvType == PreviewType.Main)
            {
                bmp = ForePic;
                g = ForeG;
            }
            else
            {
                bmp = BgPic;
                g = BG;
            }

            int step = 1;
            int speed = 2;
            bool doRun = true;
            Rectangle[] rectOrg = null;
            Rectangle[] rectNow = null;

            while (Running && doRun)
            {
                switch (direction)
                {
                    // Up: a strip anchored at the bottom of the region, holding the frame's bottom
                    // rows, grows upward.
                    case Direction.Up:
                        rectOrg = new Rectangle[] { new Rectangle(Rect.Left, Rect.Top + Rect.Height - step, Rect.Width, step) };
                        rectNow = new Rectangle[] { new Rectangle(0, frame.bmp.Height - step, frame.bmp.Width, step) };
                        // doRun is tested after step has grown: with a 32-high region the strips
                        // drawn are 1, 3, …, 31 rows high, then step 33 ends the loop.
                        step += speed;
                        doRun = step < (Rect.Height);
                        break;
                    case Direction.Down:
                        // The strip starts at the top of the region and its height grows with
                        // step, so it covers rows 0 through step.
                        rectOrg = new Rectangle[] { new Rectangle(Rect.Left, Rect.Top, Rect.Width, step) };
                        rectNow = new Rectangle[] { new Rectangle(0, 0, frame.bmp.Width, step) };
                        step += speed;
                        doRun = step < (Rect.Height);
                        break;
                    // Left: a strip at the right edge, taken from the frame's right columns, grows
                    // leftward.
                    case Direction.Left:
                        rectOrg = new Rectangle[] { new Rectangle(Rect.Right - step, Rect.Top, step, Rect.Height) };
                        rectNow = new Rectangle[] { new Rectangle(frame.bmp.Width - step, 0, step, frame.bmp.Height) };
                        step += speed;
                        doRun = step < (Rect.Width);
                        break;
                    // Right: a strip at the left edge, taken from the frame's left columns, grows
                    // rightward.
                    case Direction.Right:
                        rectOrg = new Rectangle[] { new Rectangle(Rect.Left, Rect.Top, step, Rect.Height) };
                        rectNow = new Rectangle[] { new Rectangle(0, 0, step, frame.bmp.Height) };
                        step += speed;
                        doRun = step < (Rect.Width);
                        break;
                    // The diagonal directions draw two strips per step, one full-height column and
                    // one full-width row. BottomRight grows both from the top-left corner; the
                    // loop ends as soon as step reaches either the width or the height.
                    case Direction.BottomRight:
                        rectOrg = new Rectangle[2] { new Rectangle(Rect.Left, Rect.Top, step, Rect.Height),
                                                         new Rectangle(Rect.Left, Rect.Top, Rect.Width, step)};
                        rectNow = new Rectangle[2] { new Rectangle(0, 0, step, frame.bmp.Height),
                                                        new Rectangle(0, 0, frame.bmp.Width, step)};
                        step += speed;
                        doRun = step < (Rect.Width) && step < (Rect.Height);
                        break;
                    // TopRight: column at the left edge and row at the bottom edge.
                    case Direction.TopRight:
                        rectOrg = new Rectangle[2] { new Rectangle(Rect.Left, Rect.Top, step, Rect.Height),
                                                         new Rectangle(Rect.Left, Rect.Bottom - step, Rect.Width, step)};
                        rectNow = new Rectangle[2] { new Rectangle(0, 0, step, frame.bmp.Height),
                                                        new Rectangle(0, frame.bmp.Height - step, frame.bmp.Width, step)};

                        step += speed;
                        doRun = step < (Rect.Width) && step < (Rect.Height);
                        break;
                    // TopLeft: column at the right edge and row at the bottom edge.
                    case Direction.TopLeft:
                        rectOrg = new Rectangle[2] { new Rectangle(Rect.Right - step, Rect.Top, step, Rect.Height),
                                                         new Rectangle(Rect.Left, Rect.Bottom - step, Rect.Width, step)};
                        rectNow = new Rectangle[2] { new Rectangle(frame.bmp.Width - step, 0, step, frame.bmp.Height),
                                                        new Rectangle(0, frame.bmp.Height - step, frame.bmp.Width, step)};

                        step += speed;
                        doRun = step < (Rect.Width) && step < (Rect.Height);
                        break;
                    // BottomLeft: column at the right edge and row at the top edge.
                    case Direction.BottomLeft:
                        rectOrg = new Rectangle[2] { new Rectangle(Rect.Right - step, Rect.Top, step, Rect.Height),
                                                         new Rectangle(Rect.Left, Rect.Top, Rect.Width, step)};
                        rectNow = new Rectangle[2] { new Rectangle(frame.bmp.Width - step, 0, step, frame.bmp.Height),
                                                        new Rectangle(0, 0, frame.bmp.Width, step)};

                        step += speed;
                        doRun = step < (Rect.Width) && step < (Rect.Height);
                        break;
                }

                // All strips of a step are drawn under one lock, so the two strips of a diagonal
                // step land together.
                lock (bmp)
                {
                    for (int i = 0; i < rectOrg.Length; i++)
                    {
                        g.DrawImage(frame.bmp, rectOrg[i], rectNow[i], GraphicsUnit.Pixel);
                    }
                }
                SignalAndWait();
                Thread.Sleep(10);
            }
            Wait(frame.attr.stayTime * 1000);
            if (frame.attr.exitType == 0)
            {
                lock (bmp)
                {
                    g.FillRectangle(new SolidBrush(Color.Black), Rect);
                }
            }
        }

        /// <summary>
        /// Blinks the frame three times, drawing it and then blacking the region, each state held
        /// for speed × 50 + 200 ms, then draws it once more for its stay time. Example: speed 4
        /// holds each state 400 ms, so the blinking takes about 2.4 s.
        /// </summary>
        private void Flicker(FrameEachPicture frame)
        {
            Graphics g = null;
            Bitmap bmp = null;
            if (PvType == PreviewType.Main)
            {
                bmp = ForePic;
                g = ForeG;
            }
            else
            {
                bmp = BgPic;
                g = BG;
            }

            int step = 0;
            // The loop has no Running test; after a stop, Wait's timer ends each hold on its next
            // tick and SignalAndWait does not block.
            while (step < 3)
            {
                lock (bmp)
                {
                    g.DrawImage(frame.bmp, Rect.Left, Rect.Top);
                }
                SignalAndWait();
                Wait(frame.attr.speed * 50 + 200);

                lock (bmp)
                {
                    g.FillRectangle(new SolidBrush(Color.Black), Rect);
                }
                Wait(frame.attr.speed * 50 + 200);
                SignalAndWait();
                step++;
            }

            // Final draw, so the frame is on screen during its stay however the blinking ended.
            lock (bmp)
            {
                g.DrawImage(frame.bmp, Rect.Left, Rect.Top);
            }
            SignalAndWait();
            Wait(frame.attr.stayTime * 1000);
            if (frame.attr.exitType == 0)
            {
                lock (bmp)
                {
                    g.FillRectangle(new SolidBrush(Color.Black), Rect);
                }
                // Flicker and ImmediatelyShow hand the exit fill to the managing thread with one
                // more handshake, which the other effects do not.
                SignalAndWait();
            } 
        }

        /// <summary>
        /// Draws the whole frame in one step, holds it, and blacks it out afterwards when exitType
        /// is 0.
        /// </summary>
        private void ImmediatelyShow(FrameEachPicture frame)
        {
            Graphics g = null;
            Bitmap bmp = null;
            if (PvType == PreviewType.Main)
            {
                bmp = ForePic;
                g = ForeG;
            }
            else
            {
                bmp = BgPic;
                g = BG;
            }

            int stayTime=0;
            lock (bmp)
            {
                g.DrawImage(frame.bmp, Rect.Left, Rect.Top);
            }
   
            SignalAndWait();

            // Animation mode holds the frame for GetWaitTimeBySpeed(speed) milliseconds; otherwise
            // stayTime counts seconds. Example: speed 6 gives 200 ms, stayTime 3 gives 3000 ms.
            if(isAnimation)
            {
                stayTime = GetWaitTimeBySpeed(frame.attr.speed);
            }
            else
            {
                stayTime = frame.attr.stayTime * 1000;
            }
            Wait(stayTime);
            
            if (frame.attr.exitType == 0)
            {
                lock (bmp)
                {
                    g.FillRectangle(new SolidBrush(Color.Black), Rect);
                }
                SignalAndWait();
            }
  
        }

        /// <summary>
        /// Hold time in milliseconds for animation frames: periodInMS × speed / 3 with integer
        /// division, so with the 100 ms period speed 1 gives 33, speed 3 gives 100, and speed 0
        /// gives 0, which Wait treats as no hold.
        /// </summary>
        private int GetWaitTimeBySpeed(int speed)
        {
            return periodInMS * speed / 3;
        }

        /// <summary>
        /// Reveals the frame from the edges toward the centre: each step draws the whole frame and
        /// then blacks out a centred rectangle inset by stepGap on the chosen sides, and the inset
        /// grows by 2 per step until that rectangle has no area.
        /// </summary>
        private void SideToCenter(FrameEachPicture frame, SideToCenterDirection direction)
        {
            Graphics g = null;
            Bitmap bmp = null;
            if (PvType == PreviewType.Main)
            {
                g = ForeG;
                bmp = ForePic;
            }
            else
            {
                g = BG;
                bmp = BgPic;
            }

            int speed = 2;
            System.Drawing.Rectangle clearRect = Rect;
            bool doRun = true;
            // Starting at 10 means a 10-pixel border of the frame is already visible on the first
            // step.
            int stepGap=10;

            // Region size and position are captured once, so the insets come from the region as it
            // was when the effect started.
            Size obrSize = Rect.Size;
            Point obrLocation = Rect.Location;

            while (Running && doRun)
            {
                lock (bmp)
                {
                    g.DrawImage(frame.bmp, Rect.Left, Rect.Top);
                }


                switch (direction)
                {
                    case SideToCenterDirection.Horizontal:
                        clearRect = new System.Drawing.Rectangle(new System.Drawing.Point(obrLocation.X + stepGap, obrLocation.Y)
                                                , new System.Drawing.Size(obrSize.Width - stepGap*2, obrSize.Height));
                          break;
                    case SideToCenterDirection.Vertical:
                          clearRect = new System.Drawing.Rectangle(new System.Drawing.Point(obrLocation.X, obrLocation.Y + stepGap)
                                                  , new System.Drawing.Size(obrSize.Width, obrSize.Height - stepGap * 2));
                        break;
                    case SideToCenterDirection.Both:
                          clearRect = new System.Drawing.Rectangle(new System.Drawing.Point(obrLocation.X + stepGap, obrLocation.Y + stepGap)
                                                  , new System.Drawing.Size(obrSize.Width - stepGap * 2, obrSize.Height - stepGap * 2));
                        break;
                }

                // Example, Horizontal on a 64-wide region: insets 10, 12, …, 30 black out 44, 40,
                // …, 4 columns; at 32 the width is 0, so nothing is blacked, that step shows the
                // whole frame, and the loop ends after 12 steps. For Both, whichever dimension
                // reaches 0 first ends it.
                doRun = clearRect.Width > 0 && clearRect.Height > 0;
                if (doRun)
                {
                    lock (bmp)
                    {
                        g.FillRectangle(new SolidBrush(Color.Black), clearRect);
                    }
                }

                SignalAndWait();
                stepGap += speed;
                Thread.Sleep(10);
            }

             

            Wait(frame.attr.stayTime * 1000);
            if (frame.attr.exitType == 0)
            {
                lock (bmp)
                {
                    g.FillRectangle(new SolidBrush(Color.Black), Rect);
                }
            }
        }

        /// <summary>
        /// Two red edge lines close in from the sides of the region toward its centre by 3 pixels
        /// each per step; the frame is drawn outside them while the band between keeps what the
        /// region held before, and when the band reaches the centre the whole frame is drawn.
        /// </summary>
        private void CloseScroll(FrameEachPicture frame)
        {
            Graphics g = null;
            Bitmap bmp = null;
            if (PvType == PreviewType.Main)
            {
                g = ForeG;
                bmp = ForePic;
            }
            else
            {
                g = BG;
                bmp = BgPic;
            }

            const int speed = 3;
            System.Drawing.Rectangle clearRect = Rect;
            // Starts one pixel in from each side, so the first band covers all but the outer
            // columns.
            clearRect.Inflate(-1 , 0);

            bool doRun = true;
            System.Drawing.Drawing2D.GraphicsPath gPath = null;
            System.Drawing.Point[] pts = null;
            System.Drawing.Region rg = null;

            while (Running && doRun)
            {
                lock (bmp)
                {
                    // Until the band's left edge sits at the centre, the band is excluded from the
                    // clip so the frame is drawn only on both sides of it.
                    if (clearRect.X != Rect.X + Rect.Width / 2)
                    {
                        pts = new [] {clearRect.Location, 
                                                new Point(clearRect.Left, clearRect.Bottom),
                                                new Point(clearRect.Right, clearRect.Bottom),
                                                new Point(clearRect.Right, clearRect.Top)};
                        gPath = new System.Drawing.Drawing2D.GraphicsPath();
                        gPath.AddPolygon(pts);
                        rg = new System.Drawing.Region(gPath);                      

                        g.ResetClip();
                        // The clip is set on the shared Graphics and removed again once the
                        // frame has been drawn.
                        g.ExcludeClip(rg);

                        // The two red lines mark the band's left and right edges.
                        g.DrawLine(new System.Drawing.Pen(new System.Drawing.SolidBrush(System.Drawing.Color.Red)),
                                    new Point(clearRect.Left - 1, clearRect.Top),
                                    new Point(clearRect.Left - 1, clearRect.Bottom - 1));

                        g.DrawLine(new System.Drawing.Pen(new System.Drawing.SolidBrush(System.Drawing.Color.Red)),
                                    new Point(clearRect.Right, clearRect.Top),
                                    new Point(clearRect.Right, clearRect.Bottom - 1));
                    }
                    else
                    {
                        // Band at the centre: with the clip cleared, the draw below covers the
                        // whole region.
                        g.ResetClip();
                    }
                       

                    g.DrawImage(frame.bmp, Rect.Left, Rect.Top);
                    g.ResetClip();
                }

                clearRect.X += speed;
                clearRect.Width -= speed * 2;
                // A step that carries X past the centre is pulled back onto it, so the closing
                // pass lands exactly there. Example, region at X 0 and 64 wide: X runs 1, 4, …,
                // 31, then 34 is set to 32; that pass draws the whole frame, X becomes 35 and the
                // loop ends.
                if (clearRect.X > Rect.X + Rect.Width / 2 && clearRect.X - speed < Rect.X + Rect.Width / 2)
                {
                    clearRect.X = Rect.X + Rect.Width / 2;
                }

                doRun = clearRect.X <= Rect.X + Rect.Width / 2;

                SignalAndWait();
                Thread.Sleep(10);
            }

            Wait(frame.attr.stayTime * 1000);
            if (frame.attr.exitType == 0)
            {
                lock (bmp)
                {
                    g.FillRectangle(new SolidBrush(Color.Black), Rect);
                }
            }
        }

        /// <summary>
        /// Opposite of CloseScroll: a band that starts 1 pixel wide at the centre widens by 3
        /// pixels on each side per step and shows the matching columns of the frame, with red lines
        /// on its edges while it is narrower than Rect.Width - 2.
        /// </summary>
        private void OpenScroll(FrameEachPicture frame)
        {
            Graphics g = null;
            Bitmap bmp = null;
            if (PvType == PreviewType.Main)
            {
                g = ForeG;
                bmp = ForePic;
            }
            else
            {
                g = BG;
                bmp = BgPic;
            }

            const int speed = 3;
            System.Drawing.Rectangle clearRect = Rect;
            clearRect.X = Rect.Left + Rect.Width / 2;
            clearRect.Width = 1;

            bool doRun = true;

            while (Running && doRun)
            {
                lock (bmp)
                {


                    // The source columns are offset by Rect.Left, so the band shows the part of
                    // the frame that belongs at that position.
                    g.DrawImage(frame.bmp,
                                    clearRect, new Rectangle(clearRect.X - Rect.Left, 0, clearRect.Width, clearRect.Height), GraphicsUnit.Pixel);

                    if( clearRect.Width < Rect.Width - 2)
                    {
                        g.DrawLine(new System.Drawing.Pen(new System.Drawing.SolidBrush(System.Drawing.Color.Red)),
                                    clearRect.Location,
                                    new Point(clearRect.Left, clearRect.Bottom - 1));

                        g.DrawLine(new System.Drawing.Pen(new System.Drawing.SolidBrush(System.Drawing.Color.Red)),
                                    new Point(clearRect.Right, clearRect.Top),
                                    new Point(clearRect.Right, clearRect.Bottom - 1));
                    }
                    
                }

                // Example, region at X 0 and 64 wide: the band runs X 32 width 1, X 29 width 7, …,
                // X 2 width 61; the next step gives X -1, which is replaced by the whole region,
                // drawn without red lines, and the step after that ends the loop.
                clearRect.X -= speed;
                clearRect.Width += speed * 2;
                if (clearRect.X < Rect.X && clearRect.X + speed > Rect.X)
                {
                    clearRect = Rect;
                }

                // The loop stops once X goes below the left edge of the region. A step that would
                // pass the left edge is widened to the whole region, so the last strip covers it.
                doRun = clearRect.X >= Rect.X;

                SignalAndWait();
                Thread.Sleep(10);
            }

            Wait(frame.attr.stayTime * 1000);
            if (frame.attr.exitType == 0)
            {
                lock (bmp)
                {
                    g.FillRectangle(new SolidBrush(Color.Black), Rect);
                }
            }
        }

        /// <summary>
        /// Reveals the frame from the bottom up, two rows per step, blacking out the region above,
        /// and draws a vertical beam in each column above the revealed part, coloured by that
        /// column's pixel in the topmost revealed row; columns whose pixel is pure black get no
        /// beam.
        /// </summary>
        private unsafe void LaserDown(FrameEachPicture frame)
        {
            Graphics g = null;
            Bitmap bmp = null;
            if (PvType == PreviewType.Main)
            {
                g = ForeG;
                bmp = ForePic;
            }
            else
            {
                g = BG;
                bmp = BgPic;
            }

            int speed = 2;
            int offset = 1;

            // Pixels are read from a clone locked read-only as 24-bit RGB, so frame.bmp itself can
            // still be drawn while the clone is locked. The pointer pS is valid only until
            // UnlockBits below.
            Bitmap src = (Bitmap)frame.bmp.Clone();
            System.Drawing.Imaging.BitmapData srcData = 
                                    src.LockBits(new System.Drawing.Rectangle(0, 0, src.Width, src.Height),
                                                                System.Drawing.Imaging.ImageLockMode.ReadOnly,
                                                                System.Drawing.Imaging.PixelFormat.Format24bppRgb);
            byte* pS = (byte*)srcData.Scan0;

            // Offsets run 1, 3, 5, … up to the frame's height.
            while (Running && offset <= frame.bmp.Height)
            {
                lock (bmp)
                {
                    // Example, 32-high region, offset 5: frame rows 27–31 fill the bottom five
                    // rows, the 27 rows above are blacked out, and the beams take their colours
                    // from frame row 27.
                    g.DrawImage(frame.bmp, new Rectangle(Rect.Left, Rect.Bottom - offset, Rect.Width, offset)
                                        , new Rectangle(0, Rect.Height - offset, Rect.Width, offset), GraphicsUnit.Pixel);
                    g.FillRectangle(new SolidBrush(Color.Black), new Rectangle(Rect.Left, Rect.Top, Rect.Width, Rect.Height - offset));

                    for (int x = 0; x < Rect.Width; x++)
                    {
                        // Locked 24-bit rows are Stride bytes apart and hold 3 bytes per pixel in
                        // blue, green, red order; row and column here come from Rect's size, so
                        // the reads stay inside the locked data when the frame and the region are
                        // the same size.
                        int index = (Rect.Height - offset) * srcData.Stride + x * 3;
                        if (!(pS[index] == 0 && pS[index + 1] == 0 && pS[index + 2] == 0))
                        {
                            // Builds an opaque colour from the red, green and blue bytes.
                            System.Drawing.Color c = System.Drawing.Color.FromArgb(unchecked((int)0xFF000000) + (pS[index + 2] << 16) + (pS[index + 1] << 8) + pS[index]);

                            g.DrawLine(new System.Drawing.Pen(new System.Drawing.SolidBrush(c)),
                                new Point(Rect.Left + x, Rect.Top),
                                new Point(Rect.Left + x, Rect.Bottom - offset));
                        }
                    }

                }

                SignalAndWait();
                Thread.Sleep(10);

                offset += speed;
            }

            src.UnlockBits(srcData);
            src.Dispose();

            Wait(frame.attr.stayTime * 1000);
            if (frame.attr.exitType == 0)
            {
                lock (bmp)
                {
                    g.FillRectangle(new SolidBrush(Color.Black), Rect);
                }
            }
        }

        /// <summary>
        /// Mirror of LaserDown: reveals from the top down, two rows per step, and draws beams below
        /// the revealed part in the colours of its bottom row.
        /// </summary>
        private unsafe void LaserUp(FrameEachPicture frame)
        {
            Graphics g = null;
            Bitmap bmp = null;
            if (PvType == PreviewType.Main)
            {
                g = ForeG;
                bmp = ForePic;
            }
            else
            {
                g = BG;
                bmp = BgPic;
            }

            int speed = 2;
            int offset = 1;

            Bitmap src = (Bitmap)frame.bmp.Clone();
            System.Drawing.Imaging.BitmapData srcData =
                                    src.LockBits(new System.Drawing.Rectangle(0, 0, src.Width, src.Height),
                                                                System.Drawing.Imaging.ImageLockMode.ReadOnly,
                                                                System.Drawing.Imaging.PixelFormat.Format24bppRgb);
            byte* pS = (byte*)srcData.Scan0;

            while (Running && offset <= frame.bmp.Height)
            {
                lock (bmp)
                {
                    g.DrawImage(frame.bmp, new Rectangle(Rect.Left, Rect.Top, Rect.Width, offset)
                                        , new Rectangle(0, 0, Rect.Width, offset), GraphicsUnit.Pixel);
                    g.FillRectangle(new SolidBrush(Color.Black), new Rectangle(Rect.Left, Rect.Top + offset, Rect.Width, Rect.Height - offset));

                    for (int x = 0; x < Rect.Width; x++)
                    {
                        // Row offset - 1 is the lowest revealed row; example: offset 5 reads row 4
                        // and draws beams from Top + 5 to the bottom row.
                        int index = (offset - 1) * srcData.Stride + x * 3;
                        if (!(pS[index] == 0 && pS[index + 1] == 0 && pS[index + 2] == 0))
                        {
                            System.Drawing.Color c = System.Drawing.Color.FromArgb(unchecked((int)0xFF000000) + (pS[index + 2] << 16) + (pS[index + 1] << 8) + pS[index]);

                            g.DrawLine(new System.Drawing.Pen(new System.Drawing.SolidBrush(c)),
                                new Point(Rect.Left + x, Rect.Top + offset),
                                new Point(Rect.Left + x, Rect.Bottom - 1));
                        }
                    }

                }

                SignalAndWait();
                Thread.Sleep(10);

                offset += speed;
            }

            src.UnlockBits(srcData);
            src.Dispose();

            Wait(frame.attr.stayTime * 1000);
            if (frame.attr.exitType == 0)
            {
                lock (bmp)
                {
                    g.FillRectangle(new SolidBrush(Color.Black), Rect);
                }
            }
        }

        /// <summary>
        /// Horizontal form: reveals the frame from the right edge leftward, three columns per step,
        /// and draws horizontal beams to the left of the revealed part in the colours of the column
        /// just left of it.
        /// </summary>
        private unsafe void LaserRight(FrameEachPicture frame)
        {
            Graphics g = null;
            Bitmap bmp = null;
            if (PvType == PreviewType.Main)
            {
                g = ForeG;
                bmp = ForePic;
            }
            else
            {
                g = BG;
                bmp = BgPic;
            }

            int speed = 3;
            int offset = 1;

            Bitmap src = (Bitmap)frame.bmp.Clone();
            System.Drawing.Imaging.BitmapData srcData =
                                    src.LockBits(new System.Drawing.Rectangle(0, 0, src.Width, src.Height),
                                                                System.Drawing.Imaging.ImageLockMode.ReadOnly,
                                                                System.Drawing.Imaging.PixelFormat.Format24bppRgb);
            byte* pS = (byte*)srcData.Scan0;

            while (Running && offset <= frame.bmp.Width)
            {
                lock (bmp)
                {
                    g.DrawImage(frame.bmp, new Rectangle(Rect.Right - offset, Rect.Top, offset, Rect.Height)
                                        , new Rectangle(frame.bmp.Width - offset, 0, offset, Rect.Height), GraphicsUnit.Pixel);
                    // The blacked width uses frame.bmp.Width, so it matches the unrevealed part
                    // when the frame is as wide as the region.
                    g.FillRectangle(new SolidBrush(Color.Black), new Rectangle(Rect.Left, Rect.Top, frame.bmp.Width - offset, Rect.Height));

                    // At offset equal to the frame width the whole frame is revealed and the
                    // column index would be -1, so no beams are drawn on that step.
                    if (offset < frame.bmp.Width)
                    {
                        for (int y = 0; y < Rect.Height; y++)
                        {
                            // Example, 64-wide frame, offset 10: frame columns 54–63 show at the
                            // right, and beams from Rect.Left to Rect.Right - 10 take colours from
                            // column 53.
                            int index = y * srcData.Stride + (frame.bmp.Width - offset - 1) * 3;
                            if (!(pS[index] == 0 && pS[index + 1] == 0 && pS[index + 2] == 0))
                            {
                                System.Drawing.Color c = System.Drawing.Color.FromArgb(unchecked((int)0xFF000000) + (pS[index + 2] << 16) + (pS[index + 1] << 8) + pS[index]);

                            g.DrawLine(new System.Drawing.Pen(new System.Drawing.SolidBrush(c)),
                                new Point(Rect.Left, Rect.Top + y),
                                new Point(Rect.Right - offset, Rect.Top + y));
                            }
                        }
                    }

                }

                SignalAndWait();
                Thread.Sleep(10);

                offset += speed;
            }

            src.UnlockBits(srcData);
            src.Dispose();

            Wait(frame.attr.stayTime * 1000);
            if (frame.attr.exitType == 0)
            {
                lock (bmp)
                {
                    g.FillRectangle(new SolidBrush(Color.Black), Rect);
                }
            }
        }

        /// <summary>
        /// Reveals from the left edge rightward, three columns per step, with beams to the right of
        /// the revealed part coloured from its last column.
        /// </summary>
        private unsafe void LaserLeft(FrameEachPicture frame)
        {
            Graphics g = null;
            Bitmap bmp = null;
            if (PvType == PreviewType.Main)
            {
                g = ForeG;
                bmp = ForePic;
            }
            else
            {
                g = BG;
                bmp = BgPic;
            }

            int speed = 3;
            int offset = 1;

            Bitmap src = (Bitmap)frame.bmp.Clone();
            System.Drawing.Imaging.BitmapData srcData =
                                    src.LockBits(new System.Drawing.Rectangle(0, 0, src.Width, src.Height),
                                                                System.Drawing.Imaging.ImageLockMode.ReadOnly,
                                                                System.Drawing.Imaging.PixelFormat.Format24bppRgb);
            byte* pS = (byte*)srcData.Scan0;

            while (Running && offset <= frame.bmp.Width)
            {
                lock (bmp)
                {
                    g.DrawImage(frame.bmp, new Rectangle(Rect.Left, Rect.Top, offset, Rect.Height)
                                        , new Rectangle(0, 0, offset, Rect.Height), GraphicsUnit.Pixel);
                    g.FillRectangle(new SolidBrush(Color.Black), new Rectangle(Rect.Left + offset, Rect.Top, Rect.Width - offset, Rect.Height));

                    // The step that reveals the whole frame draws no beams.
                    if (offset < frame.bmp.Width)
                    {
                        for (int y = 0; y < Rect.Height; y++)
                        {
                            // Example, offset 10: columns 0–9 show, and beams from Rect.Left + 10
                            // to Rect.Right - 1 take colours from column 9.
                            int index = y * srcData.Stride + (offset - 1) * 3;
                            if (!(pS[index] == 0 && pS[index + 1] == 0 && pS[index + 2] == 0))
                            {
                                System.Drawing.Color c = System.Drawing.Color.FromArgb(unchecked((int)0xFF000000) + (pS[index + 2] << 16) + (pS[index + 1] << 8) + pS[index]);

                                g.DrawLine(new System.Drawing.Pen(new System.Drawing.SolidBrush(c)),
                                    new Point(Rect.Left + offset, Rect.Top + y),
                                    new Point(Rect.Right - 1, Rect.Top + y));
                            }
                        }
                    }
                }

                SignalAndWait();
                Thread.Sleep(10);

                offset += speed;
            }

            src.UnlockBits(srcData);
            src.Dispose();

            Wait(frame.attr.stayTime * 1000);
            if (frame.attr.exitType == 0)
            {
                lock (bmp)
                {
                    g.FillRectangle(new SolidBrush(Color.Black), Rect);
                }
            }
        }

        /// <summary>
        /// Two-phase stretch for one of the four straight directions: a copy of the frame stretched
        /// 2.1 times along that axis is first scrolled in from an edge 3 pixels per step; then the
        /// frame is redrawn each step at a scale shrinking by 0.01 from 2.1, showing the part that
        /// fits the region, until the scale drops below 1 and the frame is drawn at its own size.
        /// </summary>
        private void Stretch(FrameEachPicture frame, Direction direction)
        {
            Graphics g = null;
            Bitmap bmp = null;
            if (PvType == PreviewType.Main)
            {
                g = ForeG;
                bmp = ForePic;
            }
            else
            {
                g = BG;
                bmp = BgPic;
            }

            int speed = 3;
            Bitmap src = null;
            bool doRun = true;
            bool firstStep = false;
            bool fixSizeAfterFinish = false;

            int scrolOffset = 0;
            float fixScale = 2.1f;


            // scrolOffset starts at the edge the copy enters from: the right edge for Left, the
            // left edge for Right, the bottom for Up and the top for Down.
            switch (direction)
            {
                case Direction.Left:
                    scrolOffset = Rect.Right;
                    src = new Bitmap((int)(frame.bmp.Width * fixScale), frame.bmp.Height);
                    break;
                case Direction.Right:
                    scrolOffset = Rect.Left;
                    src = new Bitmap((int)(frame.bmp.Width * fixScale), frame.bmp.Height);
                    break;
                case Direction.Up:
                    scrolOffset = Rect.Bottom;
                    src = new Bitmap(frame.bmp.Width, (int)(frame.bmp.Height * fixScale));
                    break;
                case Direction.Down:
                    scrolOffset = Rect.Top;
                    src = new Bitmap(frame.bmp.Width, (int)(frame.bmp.Height * fixScale));
                    break;
            }

            // The frame is scaled to fill src, widening or heightening it by 2.1.
            using (Graphics gsrc = Graphics.FromImage(src))
            {
                gsrc.DrawImage(frame.bmp, new Rectangle(0, 0, src.Width, src.Height));
            }

            while (Running && doRun)
            {
                // firstStep turns true when scrolOffset lands exactly on the opposite edge; from
                // then on the inner loop runs phase two until it ends the effect.
                if (firstStep)
                {

                    Bitmap cacheBmp = null;
                    float fixRatio = 0.01f;
                    int newBmpWidth = 0;
                    int newBmpHeight = 0;

                    while (Running && doRun)
                    {
                        // Each inner pass lowers the scale by 0.01 before drawing; from 2.1 it
                        // falls below 1 after about 111 passes, and the pass after that draws the
                        // frame unscaled and clears doRun.
                        fixScale -= fixRatio;

                        if(fixSizeAfterFinish)
                        {
                            lock (bmp)
                            {
                                g.DrawImage(frame.bmp, Rect.Left,Rect.Top);
                            }
                            SignalAndWait();
                            Thread.Sleep(10);

                            doRun = false;
                        }

                        switch (direction)
                        {
                            case Direction.Left:
                                // Left keeps the scaled frame's left part in view; Right, below,
                                // keeps its right part, and Up and Down do the same for top and
                                // bottom rows.
                                if (fixScale < 1f)
                                {
                                    newBmpWidth = frame.bmp.Width;
                                    fixSizeAfterFinish = true;
                                }
                                else
                                {
                                    newBmpWidth = (int)(frame.bmp.Width * fixScale);
                                }
                                cacheBmp = new Bitmap(newBmpWidth,frame.bmp.Height);
                                using (Graphics gsrc = Graphics.FromImage(cacheBmp))
                                {
                                    gsrc.DrawImage(frame.bmp, new Rectangle(0, 0, cacheBmp.Width, cacheBmp.Height));
                                }
                                lock (bmp)
                                {
                                    // Only the first Rect.Width columns of the scaled bitmap are
                                    // drawn, so more of the frame fits into view as the scale
                                    // shrinks.
                                    g.DrawImage(cacheBmp, Rect, new Rectangle(0, 0, Rect.Width, Rect.Height), GraphicsUnit.Pixel);
                                }
                                cacheBmp.Dispose();
                                SignalAndWait();
                                Thread.Sleep(10);
                                break;
                            case Direction.Right:
                                if (fixScale < 1f)
                                {
                                    newBmpWidth = frame.bmp.Width;
                                    fixSizeAfterFinish = true;
                                }
                                else
                                {
                                    newBmpWidth = (int)(frame.bmp.Width * fixScale);
                                }
                                cacheBmp = new Bitmap(newBmpWidth, frame.bmp.Height);
                                using (Graphics gsrc = Graphics.FromImage(cacheBmp))
                                {
                                    gsrc.DrawImage(frame.bmp, new Rectangle(0, 0, cacheBmp.Width, cacheBmp.Height));
                                }
                                lock (bmp)
                                {
                                    g.DrawImage(cacheBmp, Rect, new Rectangle(cacheBmp.Width - Rect.Width, 0, Rect.Width, Rect.Height), GraphicsUnit.Pixel);
                                }
                                cacheBmp.Dispose();
                                SignalAndWait();
                                Thread.Sleep(10);
                                break;
                            case Direction.Up:
                                if (fixScale < 1f)
                                {
                                    newBmpHeight = frame.bmp.Height;
                                    fixSizeAfterFinish = true;
                                }
                                else
                                {
                                    newBmpHeight = (int)(frame.bmp.Height * fixScale);
                                }
                                cacheBmp = new Bitmap(frame.bmp.Width, newBmpHeight);
                                using (Graphics gsrc = Graphics.FromImage(cacheBmp))
                                {
                                    gsrc.DrawImage(frame.bmp, new Rectangle(0, 0, cacheBmp.Width, cacheBmp.Height));
                                }
                                lock (bmp)
                                {
                                    g.DrawImage(cacheBmp, Rect, new Rectangle(0, 0, Rect.Width, Rect.Height), GraphicsUnit.Pixel);
                                }
                                cacheBmp.Dispose();
                                SignalAndWait();
                                Thread.Sleep(10);
                                break;
                            case Direction.Down:
                                if (fixScale < 1f)
                                {
                                    newBmpHeight = frame.bmp.Height;
                                    fixSizeAfterFinish = true;
                                }
                                else
                                {
                                    newBmpHeight = (int)(frame.bmp.Height * fixScale);
                                }
                                cacheBmp = new Bitmap(frame.bmp.Width, newBmpHeight);
                                using (Graphics gsrc = Graphics.FromImage(cacheBmp))
                                {
                                    gsrc.DrawImage(frame.bmp, new Rectangle(0, 0, cacheBmp.Width, cacheBmp.Height));
                                }
                                lock (bmp)
                                {
                                    g.DrawImage(cacheBmp, Rect, new Rectangle(0, cacheBmp.Height - Rect.Height, Rect.Width, Rect.Height), GraphicsUnit.Pixel);
                                }
                                cacheBmp.Dispose();
                                SignalAndWait();
                                Thread.Sleep(10);
                                break;
                        }
                    }
                }
                else
                {
                    // Phase one: each pass draws a growing slice of the stretched copy from the
                    // entry edge and moves scrolOffset toward the far edge.
                    lock (bmp)
                    {
                        switch (direction)
                        {
                            case Direction.Left:
                                // Example, region at Left 0 and 63 wide: scrolOffset starts at 63
                                // and drops by 3; at 30 the copy's first 33 columns are drawn from
                                // x 30, and after the pass that leaves it at 0, phase two begins.
                                g.DrawImage(src, new Rectangle(scrolOffset, Rect.Top, Rect.Right - scrolOffset, Rect.Height), new Rectangle(0, 0, Rect.Right - scrolOffset, Rect.Height), GraphicsUnit.Pixel);
                                scrolOffset -= speed;
                                firstStep = scrolOffset == Rect.Left;
                                break;
                            case Direction.Right:
                                g.DrawImage(src, new Rectangle(Rect.Left, Rect.Top, scrolOffset - Rect.Left, Rect.Height), new Rectangle(src.Width - (scrolOffset - Rect.Left), 0, scrolOffset - Rect.Left, Rect.Height), GraphicsUnit.Pixel);
                                scrolOffset += speed;
                                firstStep = scrolOffset == Rect.Right;
                                break;
                            case Direction.Up:
                                g.DrawImage(src, new Rectangle(Rect.Left, scrolOffset, Rect.Width, Rect.Bottom - scrolOffset), new Rectangle(0, 0, Rect.Width, Rect.Bottom - scrolOffset), GraphicsUnit.Pixel);
                                scrolOffset -= speed;
                                firstStep = scrolOffset == Rect.Top;
                                break;
                            case Direction.Down:
                                g.DrawImage(src, new Rectangle(Rect.Left, Rect.Top, Rect.Width, scrolOffset - Rect.Top), new Rectangle(0, src.Height - (scrolOffset - Rect.Top), Rect.Width, scrolOffset - Rect.Top), GraphicsUnit.Pixel);
                                scrolOffset += speed;
                                firstStep = scrolOffset == Rect.Bottom;
                                break;
                        }
                    }
                }

                SignalAndWait();
                Thread.Sleep(10);
            }

            Wait(frame.attr.stayTime * 1000);
            if (frame.attr.exitType == 0)
            {
                lock (bmp)
                {
                    g.FillRectangle(new SolidBrush(Color.Black), Rect);
                }
            }
        }

        /// <summary>
        /// Reveals the frame from the four corners inward: each step draws the frame everywhere
        /// except inside a diamond whose points sit on the region's edge midpoints, and each point
        /// moves 1 pixel inward per step. When the diamond closes, the clip is cleared and the
        /// whole frame drawn.
        /// </summary>
        private void Diamond(FrameEachPicture frame)
        {
            Graphics g = null;
            Bitmap bmp = null;
            if (PvType == PreviewType.Main)
            {
                g = ForeG;
                bmp = ForePic;
            }
            else
            {
                g = BG;
                bmp = BgPic;
            }

            System.Drawing.Point[] pts ={   new Point(Rect.Left + Rect.Width/2 , Rect.Top), 
                                            new Point(Rect.Right, Rect.Top  + Rect.Height/2), 
                                            new Point(Rect.Left + Rect.Width/2, Rect.Bottom),
                                            new Point(Rect.Left, Rect.Top + Rect.Height/2)
                                        };
            const int speed = 1;
            System.Drawing.Drawing2D.GraphicsPath gPath = null;
            System.Drawing.Region rg = null;

            // Example, 64 × 32 region at (0,0): the top and bottom points start 32 apart and close
            // by 2 per step, the side points 64 apart; the vertical gap closes first, after 16
            // steps, and the final draw below fills what the diamond still covered.
            while (Running && pts[0].Y < pts[2].Y && pts[3].X < pts[1].X)
            {
                lock (bmp)
                {
                    gPath = new System.Drawing.Drawing2D.GraphicsPath();
                    gPath.AddPolygon(pts);
                    rg = new System.Drawing.Region(gPath);

                    g.ResetClip();
                    // The clip set here stays on the shared Graphics until the next pass resets
                    // it; the reset after the loop clears it before the final draw.
                    g.ExcludeClip(rg);
                    g.DrawImage( frame.bmp, Rect.Left, Rect.Top);
                    
                    
                }

                SignalAndWait();
                pts[0].Y += speed;
                pts[2].Y -= speed;
                pts[1].X -= speed;
                pts[3].X += speed;
                Thread.Sleep(10);
            }

            lock (bmp)
            {
                g.ResetClip();    
                g.DrawImage(frame.bmp, Rect.Left, Rect.Top);
            }

            Wait(frame.attr.stayTime * 1000);
            if (frame.attr.exitType == 0)
            {
                lock (bmp)
                {
                    g.FillRectangle(new SolidBrush(Color.Black), Rect);
                }
            }
        }

        /// <summary>
        /// Venetian-blind reveal: the region is cut into 30-pixel bands across the chosen axis, and
        /// each step every band shows one more row or column of the frame, so all bands fill
        /// together in 30 steps.
        /// </summary>
        private void Louvrewindow(FrameEachPicture frame, Direction direction)
        {
            Graphics g = null;
            Bitmap bmp = null;
            if (PvType == PreviewType.Main)
            {
                g = ForeG;
                bmp = ForePic;
            }
            else
            {
                g = BG;
                bmp = BgPic;
            }

            Rectangle[] orgSrc = null;
            Rectangle[] curSrc = null;
            bool doRun = true;
            // Band size in pixels; theOffset, the visible depth of each band, runs from 1 to 30
            // and the loop ends after 30 draws.
            int blinds = 30;
            int speed = 1;
            int theOffset = speed;
            Bitmap src = null; 

            src = frame.bmp;
  
            Size obrSize = Rect.Size;
            Point obrLocation = Rect.Location;

            while (Running && doRun)
            {
                switch (direction)
                {
                    case Direction.Up:
                        // Band count rounds up: a 64-high region gives 3 bands, rows 0–29, 30–59
                        // and a partial band 60–63, with lastOffset 4.
                        int blindCountX = (obrSize.Height + blinds - 1) / blinds;
                        int lastOffset = obrSize.Height % blinds;
                        orgSrc = new Rectangle[blindCountX];
                        curSrc = new Rectangle[blindCountX];

                        for (int i = 0; i < blindCountX; i++)
                        {
                            // The partial last band is anchored at the region's edge and drawn
                            // only while theOffset is at most lastOffset; after that it is marked
                            // Empty, so in the example above it fills during the first 4 steps.
                            if (i == blindCountX - 1 && lastOffset != 0)
                            {
                                if (theOffset > lastOffset)
                                {
                                    orgSrc[i] = System.Drawing.Rectangle.Empty;
                                    curSrc[i] = System.Drawing.Rectangle.Empty;
                                }
                                else
                                {
                                    orgSrc[i] = new System.Drawing.Rectangle(obrLocation.X, obrLocation.Y + obrSize.Height - theOffset, obrSize.Width, theOffset);
                                    curSrc[i] = new System.Drawing.Rectangle(0, frame.bmp.Height - theOffset, frame.bmp.Width, theOffset);
                                }
                                
                            }
                            else
                            {
                                // Up: each full band fills upward from its bottom row, covering
                                // rows (i + 1) × 30 - theOffset through (i + 1) × 30 - 1.
                                orgSrc[i] = new System.Drawing.Rectangle(obrLocation.X, obrLocation.Y + (i + 1) * blinds - theOffset, obrSize.Width, theOffset);
                                curSrc[i] = new System.Drawing.Rectangle(0, (i + 1) * blinds - theOffset, frame.bmp.Width, theOffset);
                            }
                        }

                        theOffset += speed;
                        doRun = theOffset <= blinds;
                        break;
                    case Direction.Down:
                        // lastOffset and blindCountX were declared in the Up section; switch
                        // sections share one scope in C#, so the other sections only assign them.
                        lastOffset = obrSize.Height % blinds;
                        blindCountX = (obrSize.Height + blinds - 1) / blinds;
                        orgSrc = new Rectangle[blindCountX];
                        curSrc = new Rectangle[blindCountX];

                        for (int i = 0; i < blindCountX; i++)
                        {
                            if( i == blindCountX - 1 && lastOffset != 0)
                            {
                                if (theOffset > lastOffset)
                                {
                                    orgSrc[i] = System.Drawing.Rectangle.Empty;
                                    curSrc[i] = System.Drawing.Rectangle.Empty;
                                }
                                else
                                {
                                    // Down: each band, the partial one too, fills downward from
                                    // its top row i × 30.
                                    orgSrc[i] = new System.Drawing.Rectangle(obrLocation.X, obrLocation.Y + i * (blinds), obrSize.Width, theOffset);
                                    curSrc[i] = new System.Drawing.Rectangle(0, i * (blinds), frame.bmp.Width, theOffset);
                                }
                                
                            }
                            else
                            {
                                orgSrc[i] = new System.Drawing.Rectangle(obrLocation.X, obrLocation.Y + i * (blinds), obrSize.Width, theOffset);
                                curSrc[i] = new System.Drawing.Rectangle(0, i * (blinds), frame.bmp.Width, theOffset);
                            }
                        }

                        theOffset += speed;
                        doRun = theOffset <= (blinds);
                        break;
                    case Direction.Left:
                        lastOffset = obrSize.Width % blinds;
                        blindCountX = (obrSize.Width + blinds - 1) / blinds;
                        orgSrc = new Rectangle[blindCountX];
                        curSrc = new Rectangle[blindCountX];

                        for (int i = 0; i < blindCountX; i++)
                        {
                            if (i == blindCountX - 1 && lastOffset != 0)
                            {
                                if (theOffset > lastOffset)
                                {
                                    orgSrc[i] = System.Drawing.Rectangle.Empty;
                                    curSrc[i] = System.Drawing.Rectangle.Empty;
                                }
                                else
                                {
                                    orgSrc[i] = new System.Drawing.Rectangle(obrLocation.X + obrSize.Width - theOffset, obrLocation.Y, theOffset, obrSize.Height);
                                    curSrc[i] = new System.Drawing.Rectangle(frame.bmp.Width - theOffset, 0, theOffset, frame.bmp.Height);
                                }
                                
                            }
                            else
                            {
                                // Left: each full band fills leftward from its right column;
                                // Right, below, fills rightward from each band's left column.
                                orgSrc[i] = new System.Drawing.Rectangle(obrLocation.X + (i + 1) * blinds - theOffset, obrLocation.Y, theOffset, obrSize.Height);
                                curSrc[i] = new System.Drawing.Rectangle((i + 1) * blinds - theOffset, 0, theOffset, frame.bmp.Height);
                            }
                        }

                        theOffset += speed;
                        doRun = theOffset <= (blinds);
                        break;
                    case Direction.Right:
                        lastOffset = obrSize.Width % blinds;
                        blindCountX = (obrSize.Width + blinds - 1) / blinds;
                        orgSrc = new Rectangle[blindCountX];
                        curSrc = new Rectangle[blindCountX];

                        for (int i = 0; i < blindCountX; i++)
                        {
                            if (i == blindCountX - 1 && lastOffset != 0)
                            {
                                if (theOffset > lastOffset)
                                {
                                    orgSrc[i] = System.Drawing.Rectangle.Empty;
                                    curSrc[i] = System.Drawing.Rectangle.Empty;
                                }
                                else
                                {
                                    orgSrc[i] = new System.Drawing.Rectangle(obrLocation.X + i * blinds, obrLocation.Y, theOffset, obrSize.Height);
                                    curSrc[i] = new System.Drawing.Rectangle(i * blinds, 0, theOffset, frame.bmp.Height);
                                }
                                
                            }
                            else
                            {
                                orgSrc[i] = new System.Drawing.Rectangle(obrLocation.X + i * blinds, obrLocation.Y, theOffset, obrSize.Height);
                                curSrc[i] = new System.Drawing.Rectangle(i * blinds, 0, theOffset, frame.bmp.Height);
                            }
                        }

                        theOffset += speed;
                        doRun = theOffset <= (blinds);
                        break;
                }              

                lock (bmp)
                {
                    for (int i = 0; i < orgSrc.Length; i++)
                    {
                        // Only the last entry can be Empty, so only it is checked before drawing.
                        if (i == orgSrc.Length - 1)
                        {
                            if (orgSrc[i] != System.Drawing.Rectangle.Empty)
                                g.DrawImage(src, orgSrc[i], curSrc[i], GraphicsUnit.Pixel);
                        }
                        else
                        {
                            g.DrawImage(src, orgSrc[i], curSrc[i], GraphicsUnit.Pixel);
                        }
                    }
                        
                }
                SignalAndWait();
                Thread.Sleep(10);
            }

            Wait(frame.attr.stayTime * 1000);
            if (frame.attr.exitType == 0)
            {
                lock (bmp)
                {
                    g.FillRectangle(new SolidBrush(Color.Black), Rect);
                }
            }
        }

        /// <summary>
        /// Reveals the frame behind a sloping edge that sweeps across the region in two legs: a
        /// point, offset, moves 5 pixels per step along one edge to a corner and then along the
        /// next edge, and each step the frame is drawn everywhere except a polygon built from
        /// offset and the corners the edge has not yet passed.
        /// </summary>
        private void Slidingscreen45(FrameEachPicture frame, Direction direction)
        {
            Graphics g = null;
            Bitmap bmp = null;
            if (PvType == PreviewType.Main)
            {
                g = ForeG;
                bmp = ForePic;
            }
            else
            {
                g = BG;
                bmp = BgPic;
            }


            Point offset = default(Point);

            // Start points: BottomRight at one eighth of the width along the top edge, TopRight
            // one eighth of the height up from the bottom on the left edge, TopLeft one eighth of
            // the width in from the right on the bottom edge, BottomLeft one eighth in from the
            // right on the top edge.
            switch (direction)
            {
                case Direction.BottomRight:
                    offset = new System.Drawing.Point(Rect.Left + Rect.Width / 8,
                                                      Rect.Top);
                    break;
                case Direction.TopRight:
                    offset = new System.Drawing.Point(Rect.Left,
                                                      Rect.Bottom - Rect.Height / 8);
                    break;
                case Direction.TopLeft:
                    offset = new System.Drawing.Point(Rect.Right - Rect.Width / 8,
                                                      Rect.Bottom);
                    break;
                case Direction.BottomLeft:
                    offset = new System.Drawing.Point(Rect.Right - Rect.Width / 8,
                                                      Rect.Top);
                    break;
            }

            // Also the most by which the moving coordinate can overshoot before it is clamped to
            // the far edge; each leg ends only when offset equals that edge exactly.
            const int speed = 5;
            System.Drawing.Drawing2D.GraphicsPath gPath = null;
            Point[] pts = null;
            System.Drawing.Region rg = null;
            bool doRun = true;


            while (Running && doRun)
            {
                switch (direction)
                {
                    // BottomRight: offset moves right along the top edge, then down the right
                    // edge, and the cut runs from offset at 45° down-left. Example, 64 × 32 at
                    // (0,0): offset starts at (8,0), so the pentagon meets the left edge at (0,8)
                    // and only the corner triangle (0,0), (8,0), (0,8) of the frame shows; once
                    // offset.X passes 32 the cut meets the bottom edge instead, at x = offset.X -
                    // 32.
                    case Direction.BottomRight:
                        if (offset.X != Rect.Right)
                        {
                            if (offset.X - Rect.Left < Rect.Height)
                            {
                                pts = new[]{offset,
                                            new Point( Rect.Right,Rect.Top),
                                            new Point( Rect.Right,Rect.Bottom),
                                            new Point( Rect.Left,Rect.Bottom),
                                            new Point( Rect.Left,Rect.Top + (offset.X - Rect.Left))};
                            }
                            else
                            {
                                pts = new[]{offset,
                                            new Point( Rect.Right,Rect.Top),
                                            new Point( Rect.Right,Rect.Bottom),
                                            new Point( Rect.Left + offset.X - Rect.Height,Rect.Bottom) };
                            }
                            
                            offset.X += speed;
                            // Clamped so that the equality test above moves on to the second leg
                            // instead of stepping past it.
                            if (offset.X > Rect.Right)
                            {
                                offset.X = Rect.Right;
                            }
                        }
                        else if (offset.Y != Rect.Bottom)
                        {
                            if (Rect.Bottom - offset.Y > Rect.Width)
                            {
                                pts = new[]{offset,
                                            new Point( Rect.Right,Rect.Bottom),
                                            new Point( Rect.Left,Rect.Bottom),
                                            new Point( Rect.Left,Rect.Top + offset.Y + Rect.Width)};
                            }
                            else
                            {
                                pts = new[]{offset,
                                            new Point( Rect.Right,Rect.Bottom),
                                            new Point( Rect.Right - (Rect.Bottom - offset.Y),Rect.Bottom)};
                            }
                            
                            offset.Y += speed;
                            if (offset.Y > Rect.Bottom)
                            {
                                offset.Y = Rect.Bottom;
                            }
                        }
                        else
                        {
                            // With both legs done doRun is cleared, but pts still holds the last
                            // polygon, so this final pass repeats that draw.
                            doRun = false;
                        }
                        break;
                    // TopRight: offset moves up the left edge, then right along the top edge.
                    case Direction.TopRight:
                        if (offset.Y != Rect.Top)
                        {
                            if (Rect.Bottom - offset.Y < Rect.Width)
                            {
                                pts = new[]{offset,
                                            new Point( Rect.Left, Rect.Top),
                                            new Point( Rect.Right,Rect.Top),
                                            new Point( Rect.Right,Rect.Bottom),
                                            new Point( Rect.Left + (Rect.Bottom - offset.Y), Rect.Bottom)};
                            }
                            else
                            {
                                pts = new[]{offset,
                                            new Point( Rect.Left, Rect.Top),
                                            new Point( Rect.Right,Rect.Top),
                                            new Point( Rect.Right,Rect.Bottom - (Rect.Bottom - offset.Y - Rect.Width)) };
                            }
                            
                            offset.Y -= speed;
                            if (offset.Y < Rect.Top)
                            {
                                offset.Y = Rect.Top;
                            }
                        }
                        else if (offset.X != Rect.Right)
                        {
                            if (Rect.Right - offset.X > Rect.Height)
                            {
                                pts = new[]{offset,
                                            new Point( Rect.Right,Rect.Top),
                                            new Point( Rect.Right,Rect.Bottom),
                                            new Point( Rect.Left + Rect.Height +offset.X - Rect.Left,Rect.Bottom)};
                            }
                            else
                            {
                                pts = new[]{offset,
                                            new Point( Rect.Right,Rect.Top),
                                            new Point( Rect.Right,Rect.Top + Rect.Right - offset.X) };
                            }
                            
                            offset.X += speed;
                            if (offset.X > Rect.Right)
                            {
                                offset.X = Rect.Right;
                            }
                        }
                        else
                        {
                            doRun = false;
                        }
                        break;

                    // TopLeft: offset moves left along the bottom edge, then up the left edge.
                    case Direction.TopLeft:
                        if (offset.X != Rect.Left)
                        {
                            if (Rect.Bottom - offset.X < Rect.Height)
                            {
                                pts = new[]{offset,
                                            new Point( Rect.Left, Rect.Bottom),
                                            new Point( Rect.Left, Rect.Top),
                                            new Point( Rect.Right,Rect.Top),
                                            new Point( Rect.Right,Rect.Bottom - (Rect.Right - offset.X))};
                            }
                            else
                            {
                                pts = new[]{offset,
                                            new Point( Rect.Left, Rect.Bottom),
                                            new Point( Rect.Left, Rect.Top),
                                            new Point( Rect.Right - (Rect.Right - offset.X - Rect.Height),Rect.Top) };
                            }
                            
                            offset.X -= speed;
                            if (offset.X < Rect.Left)
                            {
                                offset.X = Rect.Left;
                            }
                        }
                        else if (offset.Y != Rect.Top)
                        {
                            if (offset.Y - Rect.Top > Rect.Width)
                            {
                                pts = new[]{offset,
                                            new Point( Rect.Left, Rect.Top),
                                            new Point( Rect.Right,Rect.Top),
                                            new Point( Rect.Right,Rect.Top + (offset.Y - Rect.Top - Rect.Width))};
                            }
                            else
                            {
                                pts = new[]{offset,
                                            new Point( Rect.Left, Rect.Top),
                                            new Point( Rect.Left + offset.Y - Rect.Top,Rect.Top) };
                            }
                            
                            offset.Y -= speed;
                            if (offset.Y < Rect.Top)
                            {
                                offset.Y = Rect.Top;
                            }
                        }
                        else
                        {
                            doRun = false;
                        }
                        break;
                    // BottomLeft: offset moves left along the top edge, then down the left edge.
                    case Direction.BottomLeft:
                        if (offset.X != Rect.Left)
                        {
                            if (Rect.Bottom - offset.X < Rect.Height)
                            {
                                pts = new[]{offset,
                                            new Point( Rect.Left, Rect.Top),
                                            new Point( Rect.Left, Rect.Bottom),
                                            new Point( Rect.Right,Rect.Bottom),
                                            new Point( Rect.Right,Rect.Top + (Rect.Right - offset.X))};
                            }
                            else
                            {
                                pts = new[]{offset,
                                            new Point( Rect.Left, Rect.Top),
                                            new Point( Rect.Left, Rect.Bottom),
                                            new Point( Rect.Right - (Rect.Right - offset.X - Rect.Height),Rect.Bottom) };
                            }
                            
                            offset.X -= speed;
                            if (offset.X < Rect.Left)
                            {
                                offset.X = Rect.Left;
                            }
                        }
                        else if (offset.Y != Rect.Bottom)
                        {
                            if (Rect.Bottom - offset.Y > Rect.Width)
                            {
                                pts = new[]{offset,
                                            new Point( Rect.Left, Rect.Bottom),
                                            new Point( Rect.Right,Rect.Bottom),
                                            new Point( Rect.Right,Rect.Top + (offset.Y - Rect.Top) + Rect.Width)};
                            }
                            else
                            {
                                pts = new[]{offset,
                                            new Point( Rect.Left, Rect.Bottom),
                                            new Point( Rect.Left + Rect.Bottom - offset.Y,Rect.Bottom) };
                            }
                            
                            offset.Y += speed;
                            if (offset.Y > Rect.Bottom)
                            {
                                offset.Y = Rect.Bottom;
                            }
                        }
                        else
                        {
                            doRun = false;
                        }
                        break;
                }

                // pts is null only if the direction matched no case above.
                if (null != pts)
                {
                    lock (bmp)
                    {
                        gPath = new System.Drawing.Drawing2D.GraphicsPath();
                        gPath.AddPolygon(pts);
                        rg = new System.Drawing.Region(gPath);

                        g.ResetClip();
                        // The clip applies to this draw only and is removed right after it.
                        g.ExcludeClip(rg);
                        g.DrawImage(frame.bmp, Rect.Left, Rect.Top);
                        g.ResetClip();
                    }
                }
                SignalAndWait();
                Thread.Sleep(10);
            }

            Wait(frame.attr.stayTime * 1000);
            if (frame.attr.exitType == 0)
            {
                lock (bmp)
                {
                    g.FillRectangle(new SolidBrush(Color.Black), Rect);
                }
            }
        }

        /// <summary>
        /// Graphics for the Main surface; the effects take the old content from ForePic and lock
        /// ForePic while drawing through ForeG, so the two are used as a pair.
        /// </summary>
        public Graphics ForeG
        {
            get
            {
                return foreG;
            }
            set
            {
                foreG = value;
            }
        }

        /// <summary>
        /// Paired with BgPic in the same way for any PvType other than Main.
        /// </summary>
        public Graphics BG
        {
            get
            {
                return bg;
            }
            set
            {
                bg = value;
            }
        }

        /// <summary>
        /// Read at the start of every effect call to choose the surface pair, and in the trace
        /// messages.
        /// </summary>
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

        /// <summary>
        /// Writes the field rect directly; Rectangle is a struct, so rect.X changes the stored
        /// value where Rect.X = value would not compile. Y, Width and Height below work the same
        /// way.
        /// </summary>
        public int X
        {
            get
            {
                return rect.X;
            }
            set
            {
                rect.X = value;
            }
        }

        public int Y
        {
            get
            {
                return rect.Y;
            }
            set
            {
                rect.Y = value;
            }
        }

        public int Width
        {
            get
            {
                return rect.Width;
            }
            set
            {
                rect.Width = value;
            }
        }

        public int Height
        {
            get
            {
                return rect.Height;
            }
            set
            {
                rect.Height = value;
            }
        }

        /// <summary>
        /// Read many times per step by the effects, so a change while an effect runs alters the
        /// geometry in the middle of the animation.
        /// </summary>
        public Rectangle Rect
        {
            get
            {
                return rect;
            }
            set
            {
                rect = value;
            }
        }

        /// <summary>
        /// Read by the worker, the timer callback and SignalAndWait; see the running field.
        /// </summary>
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

        /// <summary>
        /// Must be set before Start; see the syncEvent field.
        /// </summary>
        public SyncEvents SyncEvent
        {
            get
            {
                return syncEvent;
            }
            set
            {
                syncEvent = value;
            }
        }

        /// <summary>
        /// Target bitmap for the Main surface and the lock object for all drawing into it; it must
        /// be non-null before a frame plays.
        /// </summary>
        public Bitmap ForePic
        {
            get
            {
                return forePic;
            }
            set
            {
                forePic = value;
            }
        }

        public Bitmap BgPic
        {
            get
            {
                return bgPic;
            }
            set
            {
                bgPic = value;
            }
        }

        /// <summary>
        /// Resolved effect of the frame now playing, so Random shows as its replacement value.
        /// </summary>
        public Effect Effect
        {
            get
            {
                return currentEffect;
            }
        }

        /// <summary>
        /// Direction for Slidingscreen, Slidingscreen45, Louvrewindow and Stretch; Louvrewindow and
        /// Stretch handle only the first four values.
        /// </summary>
        private enum Direction
        {
            Up,
            Down,
            Left,
            Right,
            BottomRight,
            TopRight,
            TopLeft,
            BottomLeft
        };

        /// <summary>
        /// Which sides SideToCenter insets: left and right, top and bottom, or all four.
        /// </summary>
        private enum SideToCenterDirection
        {
            Horizontal,
            Vertical,
            Both,
        }
    }
}
