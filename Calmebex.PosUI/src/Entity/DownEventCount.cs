/*
 * Counts outstanding download events with a counter that is read and written under a lock on the
 * instance. It also keeps a success flag and message, which setfalse sets together.
 */
namespace Calmebex.PosUI.Entity
{
    /// <summary>
    /// 下载事件计数
    /// </summary>
    public class DownEventCount
    {
        private int count = 0;

        private string ExMess="";

        private bool isSuccess = true;

        public DownEventCount() { }

        public void setfalse(string mess)
        {
            // The flag and message are written without the lock. Nothing in this class sets the
            // flag back to true.
            isSuccess=false;

            ExMess = mess;
        }

        public bool getSuccess()
        {
            return isSuccess;
        }

        public string getMessage()
        {
            return ExMess;
        }

        public void setValue(int value)
        {
            lock (this)
            {
                count = value;
            }
        }

        public void reduceValue()
        {
            lock (this)
            {
                // The counter stops at zero, so extra calls at zero leave it unchanged.
                if (count > 0)
                {
                    count--;
                }
            }
        }

        public int GetValue()
        {
            lock (this)
            {
                return count;
            }
        }
    }
}
