/*
 * Wraps a System.Timers.Timer that raises the constructor's handler on thread-pool threads at a
 * fixed interval. TimerStart(double) sets the interval and attaches the handler, TimerStop pauses,
 * the parameterless TimerStart resumes, and TimerDispose releases the timer.
 */
using System.Timers;

namespace Calmebex.AppUtils
{
    public class PollingUtils
    {
        public ElapsedEventHandler e;

        private Timer timer = null;

        public PollingUtils(ElapsedEventHandler e1)
        {
            e = e1;
            timer = new Timer();
        }

        public void TimerStart(double interval)
        {
            if (timer != null)
            {
                timer.Interval = interval;
                // Each call subscribes the handler again, so after two calls it runs twice per
                // tick; use the parameterless overload to resume after TimerStop.
                timer.Elapsed += e;
                timer.Enabled = true;
                timer.AutoReset = true;
                timer.Start();
            }
        }

        public void TimerStop()
        {
            if (timer != null)
                timer.Stop();
        }

        /// <summary>
        /// Does not attach the handler, so it only raises the callback once TimerStart(double) has
        /// run.
        /// </summary>
        public void TimerStart()
        {
            if (timer != null)
                timer.Start();
        }

        public void TimerDispose()
        {
            if (timer != null)
            {
                timer.Close();
                timer.Dispose();
            }
        }
    }
}
