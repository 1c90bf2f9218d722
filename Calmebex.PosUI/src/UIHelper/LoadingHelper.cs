/*
 * Runs a caller-supplied function while sending a status message through a callback, with one to
 * six trailing dots that cycle. Run reports once at once, then again on each tick of a
 * PollingUtils timer started with 300, and stops the timer when the function returns or throws.
 * Dispose then releases the timer.
 */
using System;
using System.Windows.Forms;
using Calmebex.AppUtils;

namespace Calmebex.PosUI.UIHelper
{
    public delegate T SplashMethod<T>();

    public delegate void SplashReturn(string message);

    /// <summary>
    /// 启动画面上的一步：运行时不停地报告状态文字（后面跟着 1~6 个点），运行完返回结果
    /// </summary>
    public class SplashHelper<T> : IDisposable
    {
        private readonly string statusText;
        private readonly SplashReturn report;
        private PollingUtils polling;
        private string dots = string.Empty;

        public SplashHelper(string statusText, SplashReturn report)
        {
            this.statusText = statusText;
            this.report = report;
        }

        /// <summary>
        /// 报告状态文字并运行 method
        /// </summary>
        public T Run(SplashMethod<T> method)
        {
            Report();
            polling = new PollingUtils((sender, e) => Report());
            polling.TimerStart(300);
            try
            {
                return method();
            }
            finally
            {
                // Stopping in finally means the timer stops reporting even when method throws.
                polling.TimerStop();
            }
        }

        private void Report()
        {
            // Six dots wrap back to one, so "......" becomes "." and "..." becomes "....".
            dots = dots.Length >= 6 ? "." : dots + ".";
            if (report != null) report(statusText + dots);
        }

        public void Dispose()
        {
            // polling stays null until Run is called.
            if (polling != null) polling.TimerDispose();
        }
    }
}
