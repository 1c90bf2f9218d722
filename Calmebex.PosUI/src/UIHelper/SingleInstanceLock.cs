/*
 * Stops a second POS client from running under Mono by holding an exclusive, non-blocking flock on
 * a file in the temp directory for the life of the process.
 */
using System;
using System.IO;
using System.Runtime.InteropServices;

namespace Calmebex.PosUI.UIHelper
{
    /// <summary>
    /// 只运行一个POS客户端。Windows 上命名的 Mutex 在各进程间共用；Mono 上命名的 Mutex 只在本进程里有效，
    /// 所以在 Mono 上另用临时目录里一个文件的排它锁（flock），进程结束时锁自动放开。
    /// </summary>
    internal static class SingleInstanceLock
    {
        private const int LOCK_EX = 2;
        private const int LOCK_NB = 4;

        [DllImport("libc", SetLastError = true)]
        private static extern int flock(int fd, int operation);

        /// <summary>
        /// 进程运行期间一直打开
        /// </summary>
        private static FileStream lockFile;

        /// <summary>
        /// 取得运行锁；已有一个客户端在运行时返回 false（不在 Mono 上时总是 true）
        /// </summary>
        internal static bool Acquire(string name)
        {
            if (Type.GetType("Mono.Runtime") == null) return true;
            FileStream file = new FileStream(Path.Combine(Path.GetTempPath(), name + ".lock"), FileMode.OpenOrCreate, FileAccess.ReadWrite, FileShare.ReadWrite);
            // LOCK_EX | LOCK_NB (6) asks for an exclusive lock without waiting; a nonzero result
            // means another process already holds it.
            if (flock((int)file.SafeFileHandle.DangerousGetHandle(), LOCK_EX | LOCK_NB) != 0)
            {
                file.Dispose();
                return false;
            }
            // The stream is kept in a static field so it stays reachable; if it were collected,
            // its handle would close and the lock would be released.
            lockFile = file;
            return true;
        }
    }
}
