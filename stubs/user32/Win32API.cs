// Stand-in for the Windows user32/kernel32 calls behind 001 Hook (the low-level keyboard hook that
// minimises and restores the till with Alt+~). There is no user32 under Mono on Linux: no hook is
// installed, no window is found, and the calls do nothing, so the program goes on without Alt+~.
// Compiled into Calmebex.AppUtils (001) by its project file.
using System;
using Calmebex.AppUtils.Hook;

namespace Calmebex.AppUtils
{
    public static class Win32API
    {
        public static IntPtr SetWindowsHookEx(int idHook, Hook.Hook.HookHandlerDelegate lpfn, IntPtr hMod, int dwThreadId) { return IntPtr.Zero; }

        public static bool UnhookWindowsHookEx(IntPtr hhk) { return true; }

        public static IntPtr CallNextHookEx(IntPtr hhk, int nCode, IntPtr wParam, ref KbHookStruct lParam) { return IntPtr.Zero; }

        public static IntPtr GetModuleHandle(string lpModuleName) { return IntPtr.Zero; }

        public static IntPtr FindWindow(string lpClassName, string lpWindowName) { return IntPtr.Zero; }

        public static IntPtr GetForegroundWindow() { return IntPtr.Zero; }

        public static bool IsIconic(IntPtr hWnd) { return false; }

        public static bool IsZoomed(IntPtr hWnd) { return false; }

        public static bool ShowWindow(IntPtr hWnd, int nCmdShow) { return false; }
    }
}
