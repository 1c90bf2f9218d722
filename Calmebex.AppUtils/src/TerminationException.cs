/*
 * Defines an exception that carries an integer ErrorNo, set either on its own or alongside a
 * message.
 */
using System;
namespace Calmebex.AppUtils
{
    /// <summary>
    /// 中断线程异常类
    /// </summary>
    public class TerminationException : Exception
    {
        private int r;
        public TerminationException(string msg)
            : base(msg) { }

        public int ErrorNo
        {
            get { return r; }
            set { r = value; }
        }

        public TerminationException(int errorNo)
        {
            ErrorNo = errorNo;
        }

        /// <summary>
        /// The no-argument form sets ErrorNo to 0, and the message form also leaves it at the int
        /// default of 0.
        /// </summary>
        public TerminationException()
            : this(0) { }
    }
}
