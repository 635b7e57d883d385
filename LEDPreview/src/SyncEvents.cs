/*
 * Bundles three auto-reset events to be shared by a manager thread and a work thread, together
 * with a free flag and a timer-notification counter that is raised and cleared through
 * Interlocked.
 */
using System;
using System.Threading;

namespace LEDPreview
{
    public class SyncEvents : IDisposable
    {
        public readonly AutoResetEvent SyncMgrThreadEvent;
        public readonly AutoResetEvent SyncWorkThreadEvent;
        public readonly AutoResetEvent SyncWorkThreadExitEvent;

        public bool NeedSetWorkThreadFree { get; set; }
        private int timerNotify;//普通变量赋值为一个整数，如果不考虑数据读取和赋值的顺序问题，是没有问题的
        public int TimerNotify { get { return timerNotify; } }

        public void IncrementTimerNotify() { Interlocked.Increment(ref timerNotify); }//保证线程同步，防止干扰
        /// <summary>
        /// Atomic reset to zero: an increment that lands just before it is discarded, while one
        /// that lands after it survives.
        /// </summary>
        public void DecrementTimerNotifyToZero() { Interlocked.Exchange(ref timerNotify, 0); }


        public SyncEvents(AutoResetEvent mEvent, AutoResetEvent wEvent, AutoResetEvent exitEvent)
        {
            SyncMgrThreadEvent = mEvent;
            SyncWorkThreadEvent = wEvent;
            SyncWorkThreadExitEvent = exitEvent;
        }
        public void Dispose()
        {
            SyncMgrThreadEvent.Dispose();
            SyncWorkThreadEvent.Dispose();
        }
    }
}
