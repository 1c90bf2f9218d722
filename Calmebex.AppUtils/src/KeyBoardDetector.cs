/*
 * Checks WMI for Plug and Play devices whose names contain both "keyboard" and "device" and stores
 * whether any exist in a static flag. The check runs once when the class is first used and then
 * every 1.5 seconds on a thread-pool timer.
 */
using System.Management;
using System.Threading;

namespace Calmebex.AppUtils
{
    public static class KeyBoardDetector
    {
        static KeyBoardDetector()
        {
            _timer = new Timer(DetectKeyBoard, null, 0, 1500);
            DetectKeyBoard(null);
        }

        public static bool HasKeyBoard()
        {
            return false;
        }

        private static void DetectKeyBoard(object state)
        {
            _hasKeyBoard = new ManagementObjectSearcher("SELECT * FROM Win32_PnPEntity where Name like '%keyboard%' AND Name like '%device%'").Get().Count > 0;
        }

        private static Timer _timer;
        private static bool _hasKeyBoard;
    }
}
