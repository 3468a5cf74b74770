/*
 * Runs MainForm as a single instance, guarded by a named mutex.
 */
using System;
using System.Windows.Forms;
using System.Threading;

namespace oneKeyOK
{
    static class Program
    {
        /// <summary>
        /// 应用程序的主入口点。
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            bool isrun;
            // The mutex is named after Application.ProductName; isrun is false when another
            // process already owns it.
            Mutex mutex = new Mutex(true, Application.ProductName, out isrun);
            if (isrun)
            {
                Application.Run(new MainForm());
                // Keeps the mutex reachable until the form closes.
                GC.KeepAlive(mutex);
            }
            else
            {
                MessageBox.Show("该程序已经启动","提示信息",MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
        }
    }
}
