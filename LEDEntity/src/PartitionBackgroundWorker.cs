/*
 * Serializes partition re-parsing through one background thread that waits on an AutoResetEvent
 * and drains a FIFO list. Each entry runs synchronously on the thread that called Run. Callers
 * queue partitions with AddParseListItem; until Run has been called, items accumulate but nothing
 * processes them. ObjectParsing and ParseComplete bracket each batch and are raised on the
 * background thread.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Windows.Forms;

namespace LEDEntity
{
    /// <summary>
    /// 在后台线程中排队重新解析分区(如改变大小、打开工程后)，解析本身在界面线程上做。
    /// 同一分区在队列中只排一次；开始处理一批时触发ObjectParsing，队列处理完时触发ParseComplete。
    /// </summary>
    public static class PartitionBackgroundWorker
    {
        /// <summary>
        /// FIFO of pending partitions; its lock also guards the one-time thread start in Run.
        /// </summary>
        private static readonly List<Partition> parseList = new List<Partition>();
        private static readonly AutoResetEvent itemAdded = new AutoResetEvent(false);
        private static Thread worker;
        /// <summary>
        /// 启动后台线程的线程(界面线程)。解析用GDI+排版画图，而libgdiplus经不起两个线程同时用，
        /// 所以解析和重画都交给这个线程；没有界面的线程启动时就在后台线程里做。
        /// </summary>
        private static SynchronizationContext uiContext;

        public static event Action ObjectParsing;
        public static event Action ParseComplete;

        public static void AddParseListItem(Partition partition)
        {
            lock (parseList)
            {
                // A partition already waiting is not added again, so several drags before the
                // worker wakes cause only one parse.
                if (!parseList.Contains(partition))
                {
                    parseList.Add(partition);
                }
            }
            // Signalled after the lock is released; an AutoResetEvent remembers only one signal,
            // which is enough because the worker drains the whole list on each wake-up.
            itemAdded.Set();
        }

        /// <summary>
        /// 启动后台线程，多次调用只启动一次
        /// </summary>
        public static void Run()
        {
            lock (parseList)
            {
                if (worker != null)
                {
                    return;
                }
                // Without a current context the plain SynchronizationContext is used, whose Send
                // runs the callback directly on the worker thread.
                uiContext = SynchronizationContext.Current ?? new SynchronizationContext();
                worker = new Thread(WorkProc);
                worker.IsBackground = true;
                // 解析富文本需要在STA线程上创建控件
                worker.SetApartmentState(ApartmentState.STA);
                worker.Start();
            }
        }

        private static void WorkProc()
        {
            while (true)
            {
                itemAdded.WaitOne();
                Partition partition = Next();
                // The list may already be empty when a signal set during the previous batch wakes
                // the thread; in that case no events are raised.
                if (partition == null)
                {
                    continue;
                }

                Raise(ObjectParsing);
                while (partition != null)
                {
                    try
                    {
                        // Send blocks until the parse and redraw have run, so partitions are
                        // handled one at a time in queue order.
                        uiContext.Send(state => { partition.Parse(); RedrawOnUIThread(partition); }, null);
                    }
                    catch (Exception ex)
                    {
                        // A failing partition is only traced, so the loop carries on with the rest
                        // of the queue.
                        System.Diagnostics.Trace.WriteLine(ex.ToString());
                    }
                    // Items queued while this batch runs are picked up here, so ParseComplete is
                    // raised only once the list is empty.
                    partition = Next();
                }
                Raise(ParseComplete);
            }
        }

        private static Partition Next()
        {
            lock (parseList)
            {
                if (parseList.Count == 0)
                {
                    return null;
                }
                Partition partition = parseList[0];
                parseList.RemoveAt(0);
                return partition;
            }
        }

        private static void RedrawOnUIThread(Partition partition)
        {
            Control ctrl = partition.DisplayCtrl;
            // When called inside Send on the UI thread, InvokeRequired is false and Redraw runs at
            // once. BeginInvoke is used only when running on another thread and the control has a
            // live handle.
            if (ctrl != null && !ctrl.IsDisposed && ctrl.IsHandleCreated && ctrl.InvokeRequired)
            {
                ctrl.BeginInvoke(new Action(partition.Redraw));
            }
            else
            {
                partition.Redraw();
            }
        }

        private static void Raise(Action handler)
        {
            if (handler != null)
            {
                handler();
            }
        }
    }
}
