/*
 * Installs a low-level keyboard hook for the current process and registers Alt plus the OemTilde
 * key in ShortCenter's shared key list. When a registered combination is pressed, the callback
 * toggles a target window between minimized and maximized and swallows the key. The target is
 * looked up by title in SetPosWindowId, and until that finds a window every key passes straight
 * through. All state is static, so one hook and one target window serve the whole process, and
 * DeleteHook removes the hook.
 */
using System;

namespace Calmebex.AppUtils.Hook
{
    public class Hook
    {
        private const int WM_KEYDOWN = 0x100;//键盘
        private const int WM_KEYUP = 0x101;
        private const int WH_KEYBOARD_LL = 13;
        private const int WH_MOUSE_LL = 14;
        private const int WM_SYSKEYDOWN = 0x104;
        private const int WM_SYSKEYUP = 0x105;
        private const int WM_LBUTTONDOWN = 0x201;//鼠标
        private const int WM_LBUTTONUP = 0x202;
        private static IntPtr keyHookID = IntPtr.Zero;
        private static IntPtr posWindowId = IntPtr.Zero;
        /// <summary>
        /// Matches the native low-level keyboard procedure, with lParam received by reference as
        /// the key event structure.
        /// </summary>
        public delegate IntPtr HookHandlerDelegate(int nCode, IntPtr wParam, ref KbHookStruct lParam);
        /// <summary>
        /// Kept in a static field so the delegate handed to native code is not garbage-collected
        /// while the hook is installed.
        /// </summary>
        private static HookHandlerDelegate keyProc;

        public static void KeyHookStart()
        {
            keyProc = new HookHandlerDelegate(KeyHookCallback);

            using (System.Diagnostics.Process curProcess = System.Diagnostics.Process.GetCurrentProcess())
            using (System.Diagnostics.ProcessModule curModule = curProcess.MainModule)
            {
                // Thread id 0 with WH_KEYBOARD_LL makes the hook see keyboard input for the whole
                // desktop, not just this process.
                keyHookID = Win32API.SetWindowsHookEx(WH_KEYBOARD_LL, keyProc,
                    Win32API.GetModuleHandle(curModule.ModuleName), 0);
            }
            ShortKey key = new ShortKey();
            key.Key = Calmebex.Enums.CommonKey.OemTilde;
            key.ControlKey = System.Windows.Forms.Keys.Alt;
            ShortCenter.Instance.Keys.Add(key);
        }

        public static void DeleteHook()
        {
            if (keyHookID != IntPtr.Zero)
            {
                Win32API.UnhookWindowsHookEx(keyHookID);
            }
        }

        private static IntPtr KeyHookCallback(int nCode, IntPtr wParam, ref KbHookStruct lParam)
        {
            // A negative nCode must go straight to CallNextHookEx; key-ups are ignored, and
            // WM_SYSKEYDOWN is included because a key pressed with Alt arrives as a system key.
            if (nCode >= 0 && (wParam == (IntPtr)WM_KEYDOWN || wParam == (IntPtr)WM_SYSKEYDOWN))
            {
                if (posWindowId != IntPtr.Zero)
                {
                    bool IsCurrentWindow = (IntPtr)posWindowId == Win32API.GetForegroundWindow();
                    foreach (ShortKey key in ShortCenter.Instance.Keys)
                    {
                        if ((int)key.Key == lParam.vkCode)
                        {
                            // The modifiers must match exactly, so for the Alt entry, Ctrl+Alt
                            // with the same key does not trigger.
                            if (System.Windows.Forms.Control.ModifierKeys == key.ControlKey)
                            {
                                // ShowWindow command 2 minimizes a maximized window that is in the
                                // foreground, and command 3 maximizes a minimized one; returning a
                                // non-zero value stops the key from reaching the next hook and the
                                // window.
                                if (Win32API.IsZoomed(posWindowId) && IsCurrentWindow)
                                {
                                    Win32API.ShowWindow(posWindowId, 2);
                                    return (IntPtr)1;
                                }
                                else if (Win32API.IsIconic(posWindowId))
                                {
                                    Win32API.ShowWindow(posWindowId, 3);
                                    return (IntPtr)1;
                                }
                            }
                        }
                    }
                }
            }
            // Every key that is not handled above is passed on to the next hook unchanged.
            return Win32API.CallNextHookEx(keyHookID, nCode, wParam, ref lParam);
        }

        public static void SetPosWindowId(string windowName)
        {
            // FindWindow with a null class matches the exact window title; if nothing matches, the
            // handle is zero and the toggle is disabled.
            posWindowId = Win32API.FindWindow(null, windowName);
        }
    }
}
