/*
 * Declares the managed entry points into a native contactless card-reader library and has no logic
 * of its own. A caller opens the reader with rf_init, passes the returned handle as icdev to every
 * device call, and closes it with rf_exit. As the summary notes, a card must be found and
 * authenticated before any card operation, so the usual chain is rf_request, rf_anticoll,
 * rf_select, rf_authentication, then rf_read or rf_write. Every import uses StdCall and
 * SetLastError, so Marshal.GetLastWin32Error can be read after a call.
 */
using System;
using System.Runtime.InteropServices;

namespace GarveTo.Class
{
    ///<summary>
    /// CardMHNewClass 的摘要说明

    /// 2012版读写卡动态连接库
    /// 使用步骤：
    /// 1、读卡器初始化函数rf_init，此函数仅打开读卡器电源打开通信接口，不判断卡是否在读卡器天线范围内；
    /// 2、开机后，除刷新卡状态函数rf_get_status外，须对卡身份进行验证，必须在卡片进入读卡器天线范围内后操作；
    /// 3、对卡片的任何操作，均需要对卡身份进行验证；
    /// 4、本读卡器动态连接库函数分为三类：【开/关机函数、演示函数、卡操作函数】。
    /// </summary>
    [global::System.Security.SecurityCritical]
    public class CardMHNewClass
    {
        /// <summary>
        /// rf_init returns an int handle, not Int16, and that value is what every other import
        /// takes as icdev. Each import loads the library from a fixed absolute path, so a missing
        /// file shows up as DllNotFoundException on the first call, not when the type loads.
        /// </summary>
        [DllImport("C:/QuavoZa/CybeRenTools/mwrf32.dll", CallingConvention = CallingConvention.StdCall, SetLastError = true)]

        public static extern int rf_init(  Int16 port,int  baud);

         [DllImport("C:/QuavoZa/CybeRenTools/mwrf32.dll", CallingConvention = CallingConvention.StdCall, SetLastError = true)]
        public static extern Int16 rf_exit(int icdev);

          [DllImport("C:/QuavoZa/CybeRenTools/mwrf32.dll", CallingConvention = CallingConvention.StdCall, SetLastError = true)]
        public static extern Int16 rf_beep(int icdev, int msec);

          /// <summary>
          /// The byte[] is passed as a pointer to its first element, and the native side cannot see
          /// its length, so the caller must allocate it large enough; URF_N uses 30 bytes for the
          /// same call.
          /// </summary>
          [DllImport("C:/QuavoZa/CybeRenTools/mwrf32.dll", CallingConvention = CallingConvention.StdCall, SetLastError = true)]
         public static extern Int16 rf_get_status(int icdev, byte[] state);

          [DllImport("C:/QuavoZa/CybeRenTools/mwrf32.dll", CallingConvention = CallingConvention.StdCall, SetLastError = true)]
         public static extern Int16 rf_load_key(int icdev, int mode, int secnr, byte[] keybuff);

          [DllImport("C:/QuavoZa/CybeRenTools/mwrf32.dll", CallingConvention = CallingConvention.StdCall, SetLastError = true)]
         public static extern Int16 rf_load_key_hex(int icdev, int mode, int secnr, byte[] keybuff);

          /// <summary>
          /// a_hex and hex_a write into the second array, so the caller sizes that output buffer
          /// for len input bytes before the call.
          /// </summary>
          [DllImport("C:/QuavoZa/CybeRenTools/mwrf32.dll", CallingConvention = CallingConvention.StdCall, SetLastError = true)]
         public static extern Int16 a_hex(byte[] asc, byte[] hex, int len);

         [DllImport("C:/QuavoZa/CybeRenTools/mwrf32.dll", CallingConvention = CallingConvention.StdCall, SetLastError = true)]
         public static extern Int16 hex_a(byte[] hex, byte[] asc, int len);

         // 复位相关函数
         [DllImport("C:/QuavoZa/CybeRenTools/mwrf32.dll", CallingConvention = CallingConvention.StdCall, SetLastError = true)]
         public static extern Int16 rf_reset(int icdev, int msec);

         // M1卡相关函数
         [DllImport("C:/QuavoZa/CybeRenTools/mwrf32.dll", CallingConvention = CallingConvention.StdCall, SetLastError = true)]
         public static extern Int16 rf_request(int icdev, int mode, out UInt16 tagtype);

         /// <summary>
         /// The out parameters of rf_request, rf_anticoll and rf_select are passed by reference;
         /// the serial returned here is the value rf_select takes as snr.
         /// </summary>
         [DllImport("C:/QuavoZa/CybeRenTools/mwrf32.dll", CallingConvention = CallingConvention.StdCall, SetLastError = true)]
         public static extern Int16 rf_anticoll(int icdev, int bcnt, out UInt32 snr);

         [DllImport("C:/QuavoZa/CybeRenTools/mwrf32.dll", CallingConvention = CallingConvention.StdCall, SetLastError = true)]
         public static extern Int16 rf_select(int icdev, UInt32 snr, out Byte size);


         [DllImport("C:/QuavoZa/CybeRenTools/mwrf32.dll", CallingConvention = CallingConvention.StdCall, SetLastError = true)]
         public static extern Int16 rf_authentication(int icdev, int mode, int secnr);


         /// <summary>
         /// Unlike rf_authentication, this import takes four arguments, with separate keynr and
         /// blocknr parameters.
         /// </summary>
         [DllImport("C:/QuavoZa/CybeRenTools/mwrf32.dll", CallingConvention = CallingConvention.StdCall, SetLastError = true)]
         public static extern Int16 rf_authentication_2(int icdev, int mode, int keynr, int blocknr);

         [DllImport("C:/QuavoZa/CybeRenTools/mwrf32.dll", CallingConvention = CallingConvention.StdCall, SetLastError = true)]
         public static extern Int16 rf_read(int icdev, int blocknr, byte[] databuff);

         [DllImport("C:/QuavoZa/CybeRenTools/mwrf32.dll", CallingConvention = CallingConvention.StdCall, SetLastError = true)]
         public static extern Int16 rf_read_hex(int icdev, int blocknr, byte[] databuff);

         [DllImport("C:/QuavoZa/CybeRenTools/mwrf32.dll", CallingConvention = CallingConvention.StdCall, SetLastError = true)]
         public static extern Int16 rf_write_hex(int icdev, int blocknr, byte[] databuff);

         [DllImport("C:/QuavoZa/CybeRenTools/mwrf32.dll", CallingConvention = CallingConvention.StdCall, SetLastError = true)]
         public static extern Int16 rf_write(int icdev, int blocknr, byte[] databuff);

         [DllImport("C:/QuavoZa/CybeRenTools/mwrf32.dll", CallingConvention = CallingConvention.StdCall, SetLastError = true)]
         public static extern Int16 rf_halt(int icdev);

         /// <summary>
         /// rf_card returns the serial in a caller-supplied array, not an out integer, so that
         /// buffer must exist before the call.
         /// </summary>
         [DllImport("C:/QuavoZa/CybeRenTools/mwrf32.dll", CallingConvention = CallingConvention.StdCall, SetLastError = true)]
         public static extern Int16 rf_card(int icdev, int mode, byte[] snr);

         [DllImport("C:/QuavoZa/CybeRenTools/mwrf32.dll", CallingConvention = CallingConvention.StdCall, SetLastError = true)]
         public static extern Int16 rf_changeb3(int icdev, int sector, byte[] keya, int B0, int B1, int B2, int B3, int Bk, byte[] keyb);




    }
}
