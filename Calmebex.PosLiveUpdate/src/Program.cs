/*
 * Starts the updater's message loop on an STA thread; the process lives exactly as long as
 * UpdateForm stays open.
 */
using System;
using System.Windows.Forms;

namespace Calmebex.PosLiveUpdate
{
    static class Program
    {
        /// <summary>
        /// 升级程序入口：由POS（AppUtil.RunPosLiveUpdateExe）在发现新版本时启动
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new UpdateForm());
        }
    }
}
