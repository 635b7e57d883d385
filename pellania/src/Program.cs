using System;
using System.Threading;
using System.Windows.Forms;

namespace pellania
{
    static class Program
    {
        /// <summary>
        /// Held for the whole run so that a second start finds the name taken and quits. The
        /// language menu handlers close it just before Application.Restart, so the new process
        /// can take it.
        /// </summary>
        internal static Mutex mutex = null;

        /// <summary>
        /// 应用程序的主入口点。
        /// </summary>
        [STAThread]
        static void Main()
        {
            bool createdNew;
            mutex = new Mutex(true, "pellania", out createdNew);
            // Only the first instance runs; a later one leaves without a window.
            if (!createdNew)
            {
                mutex.Close();
                return;
            }
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new Form1());
        }
    }
}
