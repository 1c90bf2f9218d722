/*
 * Wraps the URF_N variant of the native reader library and uses a few of its calls to write and
 * read a VIP code on a contactless card. InitVipInfo, SetRF330VipInfo and GetRF330VipInfo each
 * open the reader with rf_init and keep the handle in the shared CardInit field. Each one calls
 * rf_exit in a finally block, so the reader is closed on every return path. Reading and writing
 * first run SeekCard (reset, request, anticollision, select) and then Auth, which authenticates
 * sector 3, before they touch block sector * 4 + 1. Those two methods return strings of the form
 * right@message@@ or wrong@message@@.
 */
using System;
using System.Text;
using System.Runtime.InteropServices;
using GarveTo.InterFace;

namespace GarveTo.Class
{
    /// <summary>
    /// URF_N 机电设备 URF_N型
    /// URF_N机电设备的所有函数提供给客户，客户可以按照函数说明作二次开发来实现需要的功能。
    /// </summary>
    [global::System.Security.SecuritySafeCritical]
    class URF_N:OcxFunction
    {
        /// <summary>
        /// Every import in this class binds to this library file. DllImport needs a compile-time
        /// constant, so the path is a const.
        /// </summary>
        const string dllPath = "C:/QuavoZa/CybeRenTools/mwrf32_URF_N.dll";
        /// <summary>
        /// Status of the most recent native call, shared by all methods and overwritten by each
        /// one; 0 means success, as the import summaries state. Because this and CardInit are
        /// instance fields, one instance must not serve two operations at the same time.
        /// </summary>
        int st;

        //--------------------------------------开机/关机 函数--------------------------------
        /// <summary>
        /// 读写器初始化
        /// </summary>
        /// <param name="port">端口号:0-13表示COM1-COM14 100-115表示LPT1-LPT16</param>
        /// <param name="baud">波特率：9600；14400；19200；38400；57600；115200</param>
        /// <returns>返回值为-1时，表示操作失败；其它值为操作成功</returns>
        [DllImport(dllPath, CallingConvention = CallingConvention.StdCall, SetLastError = true)]
        public static extern int rf_init(Int16 port, int baud);

        /// <summary>
        /// 读写器关闭
        /// </summary>
        /// <param name="icdev">由rf_init函数返回的通信标识符</param>
        /// <returns>0-操作成功	其它-操作失败</returns>
        [DllImport(dllPath, CallingConvention = CallingConvention.StdCall, SetLastError = true)]
        public static extern Int16 rf_exit(int icdev);

        /// <summary>
        /// 刷新卡状态
        /// </summary>
        /// <param name="icdev">由rf_init函数返回的通信标识符</param>
        /// <param name="state">返回状态信息，总长度30字节</param>
        /// <returns>0-操作成功	其它-操作失败</returns>
        [DllImport(dllPath, CallingConvention = CallingConvention.StdCall, SetLastError = true)]
        public static extern Int16 rf_get_status(int icdev, byte[] state);

        /// <summary>
        /// 读写器蜂鸣
        /// </summary>
        /// <param name="icdev">由rf_init函数返回的通信标识符</param>
        /// <param name="msec">蜂鸣时间，单位:10ms</param>
        /// <returns>0-操作成功	其它-操作失败</returns>
        [DllImport(dllPath, CallingConvention = CallingConvention.StdCall, SetLastError = true)]
        public static extern Int16 rf_beep(int icdev, int msec);
        //------------------------------------------------------------------------------------

        //--------------------------------------演示函数---------------------------------------
        /// <summary>
        /// 装入Mifare one 卡密钥（密钥为ASCII码形式）
        /// </summary>
        /// <param name="icdev">由rf_init函数返回的通信标识符</param>
        /// <param name="mode">认证模式：0或4 - A密钥认证    都为4时表示装入一个由参数keybuf指定的密钥；都为0时表示装入一个缺省值作密钥</param>
        /// <param name="secnr">OCX:扇区号.动态链接库:密钥序号（即密码的存放序号,0-15）</param>
        /// <param name="keybuff">A密钥(当mode为0时无效)扇区密钥（6位ASCII码形式密钥） </param>
        /// <returns>0-操作成功	其它-操作失败</returns>
        [DllImport(dllPath, CallingConvention = CallingConvention.StdCall, SetLastError = true)]
        public static extern Int16 rf_load_key(int icdev, int mode, int secnr, byte[] keybuff);

        /// <summary>
        /// 装入Mifare one卡密钥（密钥为HEX码形式）
        /// </summary>
        /// <param name="icdev">由rf_init函数返回的通信标识符</param>
        /// <param name="mode">认证模式：0或4 - A密钥认证    都为4时表示装入一个由参数keybuf指定的密钥；都为0时表示装入一个缺省值作密钥  </param>
        /// <param name="secnr">OCX:扇区号 动态链接库:密钥序号（即密码的存放序号,0-15）</param>
        /// <param name="keybuff">A密钥(当mode为0时无效)扇区密钥（6字节长度）</param>
        /// <returns>0-操作成功	其它-操作失败</returns>
        [DllImport(dllPath, CallingConvention = CallingConvention.StdCall, SetLastError = true)]
        public static extern Int16 rf_load_key_hex(int icdev, int mode, int secnr, byte[] keybuff);

        /// <summary>
        /// 将ASCII码转为HEX码
        /// </summary>
        /// <param name="asc">ASCII码</param>
        /// <param name="hex">转换后的HEX码</param>
        /// <param name="len">asc的长度</param>
        /// <returns>0-操作成功	其它-操作失败</returns>
        [DllImport(dllPath, CallingConvention = CallingConvention.StdCall, SetLastError = true)]
        public static extern Int16 a_hex(byte[] asc, byte[] hex, int len);

        /// <summary>
        /// 将HEX码转为ASCII码
        /// </summary>
        /// <param name="hex">HEX码</param>
        /// <param name="asc">转换后的ASCII码</param>
        /// <param name="len">hex的长度</param>
        /// <returns>0-操作成功	其它-操作失败</returns>
        [DllImport(dllPath, CallingConvention = CallingConvention.StdCall, SetLastError = true)]
        public static extern Int16 hex_a(byte[] hex, byte[] asc, int len);
        //-------------------------------------------------------------------------------------
        /// <summary>
        /// 复位函数
        /// </summary>
        /// <param name="icdev">由rf_init函数返回的通信标识符</param>
        /// <param name="msec">复位时间</param>
        /// <returns>0-操作成功	其它-操作失败</returns>
        [DllImport(dllPath, CallingConvention = CallingConvention.StdCall, SetLastError = true)]
        public static extern Int16 rf_reset(int icdev, int msec);


        //------------------------------------------------------------------------------------

        //--------------------------------------卡操作函数--------------------------------------
        /// <summary>
        /// 清标志位
        /// </summary>
        /// <param name="icdev">由rf_init函数返回的通信标识符</param>
        /// <param name="_b">0：清除标志字节的CLKGEN位  1：清除标志字节的noParity位  2：清除标志字节的CONPARITY位  3： 清除标志字节的ANTISEL位 4：清除标志字节的TimerIRQ位  </param>
        /// <returns>0-操作成功	其它-操作失败</returns>
        [DllImport(dllPath, CallingConvention = CallingConvention.StdCall, SetLastError = true)]
        public static extern Int16 rf_clr_control_bit(int icdev, int _b);

        /// <summary>
        ///  设置标志位
        /// </summary>
        /// <param name="icdev">由rf_init函数返回的通信标识符</param>
        /// <param name="_b">0：设置标志字节的CLKGEN位  1：设置标志字节的noParity位  2：设置标志字节的CONPARITY位  3： 设置标志字节的ANTISEL位 4：设置标志字节的TimerIRQ位  </param>
        /// <returns>0-操作成功	其它-操作失败</returns>
        [DllImport(dllPath, CallingConvention = CallingConvention.StdCall, SetLastError = true)]
        public static extern Int16 rf_set_control_bit(int icdev, int _b);

        /// <summary>
        /// 显示函数(1622设备专用)
        /// </summary>
        /// <param name="icdev">由rf_init函数返回的通信标识符</param>
        /// <param name="mode">模式选择：	V2--置显示方向为自后向前移位抵消（flip)     V3--置显示方向为自前向后移位抵消（nonflip)</param>
        /// <param name="disp">8位数据，从低位到高位顺序，分别代表LCD屏上的左起第8位到第1位，逻辑1对应该位显示，要恢复显示只需要将该位清为0；DISP数组顺序，DISP[0]为低字数据（左起第九位）,DISP[1]为高字数据（左起第八位）。</param>
        /// <returns>0-操作成功	其它-操作失败</returns>
        [DllImport(dllPath, CallingConvention = CallingConvention.StdCall, SetLastError = true)]
        public static extern Int16 rf_disp8(int icdev, Int16 mode, byte[] disp);

        /// <summary>
        /// 显示函数(1623设备专用)
        /// </summary>
        /// <param name="icdev">由rf_init函数返回的通信标识符</param>
        /// <param name="mode">模式选择(V2--显示光标闪烁),(V3--显示数字被选择,其高低位叠位)</param>
        /// <param name="digit">需要显示的数据,请见程序员指南</param>
        /// <returns>0-操作成功	其它-操作失败</returns>
        [DllImport(dllPath, CallingConvention = CallingConvention.StdCall, SetLastError = true)]
        public static extern Int16 rf_disp(int icdev, Int16 mode, int digit);

        /// <summary>
        /// DES加密函数
        /// </summary>
        /// <param name="key">DES钥匙（12个ASCII码）</param>
        /// <param name="ptrsource">待加密数据（ASCII码）</param>
        /// <param name="len">待加密数据长度（ASCII码）长度为8的倍数</param>
        /// <param name="ptrdest">运算后密文（ASCII码）</param>
        /// <returns>0-操作成功	其它-操作失败</returns>
        [DllImport(dllPath, CallingConvention = CallingConvention.StdCall, SetLastError = true)]
        public static extern Int16 rf_encrypt(byte[] key, byte[] ptrsource, int len, byte[] ptrdest);

        /// <summary>
        /// DES解密函数
        /// </summary>
        /// <param name="key">DES钥匙（12个ASCII码）</param>
        /// <param name="ptrsource">待解密的密文（ASCII码）</param>
        /// <param name="len">待解密数据（ASCII码）长度为8的倍数</param>
        /// <param name="ptrdest">运算后明文（ASCII码）</param>
        /// <returns>0-操作成功	其它-操作失败</returns>
        [DllImport(dllPath, CallingConvention = CallingConvention.StdCall, SetLastError = true)]
        public static extern Int16 rf_decrypt(byte[] key, byte[] ptrsource, int len, byte[] ptrdest);

        /// <summary>
        /// 串行EEPROM读取
        /// </summary>
        /// <param name="icdev">由rf_init函数返回的通信标识符</param>
        /// <param name="offset">读取开始地址偏置值(1622设备)，在1623上设为0</param>
        /// <param name="len">读取长度(1622设备),在1623上设为0</param>
        /// <param name="databuff">读出的数据缓冲区</param>
        /// <returns>0-操作成功	其它-操作失败</returns>
        [DllImport(dllPath, CallingConvention = CallingConvention.StdCall, SetLastError = true)]
        public static extern Int16 rf_srd_eeprom(int icdev, int offset, int len, byte[] databuff);

        /// <summary>
        /// 串行EEPROM写入
        /// </summary>
        /// <param name="icdev">由rf_init函数返回的通信标识符</param>
        /// <param name="offset">写入开始地址偏置值(1622设备)，在1623上设为0</param>
        /// <param name="len">写入长度(1622设备)</param>
        /// <param name="databuff">将要写的入数据</param>
        /// <returns>0-操作成功	其它-操作失败</returns>
        [DllImport(dllPath, CallingConvention = CallingConvention.StdCall, SetLastError = true)]
        public static extern Int16 rf_swr_eeprom(int icdev, int offset, int len, byte[] databuff);

        /// <summary>
        /// 设置端口
        /// </summary>
        /// <param name="icdev">由rf_init函数返回的通信标识符</param>
        /// <param name="_byte">设置端口的值:V2--(数值范围:0-2);V3--(数值范围:0-3)</param>
        /// <returns>0-操作成功	其它-操作失败</returns>
        [DllImport(dllPath, CallingConvention = CallingConvention.StdCall, SetLastError = true)]
        public static extern Int16 rf_setport(int icdev, byte _byte);

        /// <summary>
        /// 获取端口
        /// </summary>
        /// <param name="icdev">由rf_init函数返回的通信标识符</param>
        /// <param name="_byte">返回的端口的值</param>
        /// <returns>0-操作成功	其它-操作失败</returns>
        [DllImport(dllPath, CallingConvention = CallingConvention.StdCall, SetLastError = true)]
        public static extern Int16 rf_getport(int icdev, out byte _byte);

        /// <summary>
        /// 获取时间
        /// </summary>
        /// <param name="icdev">由rf_init函数返回的通信标识符</param>
        /// <param name="time">返回的 BCD码形式的时钟值</param>
        /// <returns>0-操作成功	其它-操作失败</returns>
        [DllImport(dllPath, CallingConvention = CallingConvention.StdCall, SetLastError = true)]
        public static extern Int16 rf_gettime(int icdev, byte[] time);

        /// <summary>
        /// 获取时间转换为十六进制数（读卡器高版本）
        /// </summary>
        /// <param name="icdev">由rf_init函数返回的通信标识符</param>
        /// <param name="time">返回的 BCD码形式的时钟值</param>
        /// <returns>0-操作成功	其它-操作失败</returns>
        [DllImport(dllPath, CallingConvention = CallingConvention.StdCall, SetLastError = true)]
        public static extern Int16 rf_gettime_hex(int icdev, byte[] time);

        /// <summary>
        /// 设置时间(十六进制输入,V3)
        /// </summary>
        /// <param name="icdev">由rf_init函数返回的通信标识符</param>
        /// <param name="time"> 待设置的时钟值,输入为16进制形式（精确到秒）方便外部处理</param>
        /// <returns>0-操作成功	其它-操作失败</returns>
        [DllImport(dllPath, CallingConvention = CallingConvention.StdCall, SetLastError = true)]
        public static extern Int16 rf_settime_hex(int icdev, byte[] time);

        /// <summary>
        /// 设置时间
        /// </summary>
        /// <param name="icdev">由rf_init函数返回的通信标识符</param>
        /// <param name="time">待设置的时钟值,输入为16进制形式（精确到秒）方便外部处理</param>
        /// <returns>0-操作成功	其它-操作失败</returns>
        [DllImport(dllPath, CallingConvention = CallingConvention.StdCall, SetLastError = true)]
        public static extern Int16 rf_settime(int icdev, byte[] time);

        /// <summary>
        /// 亮度调整(1623)
        /// </summary>
        /// <param name="icdev">由rf_init函数返回的通信标识符</param>
        /// <param name="bright">=1:低    =2:中     =3:高</param>
        /// <returns>0-操作成功	其它-操作失败</returns>
        [DllImport(dllPath, CallingConvention = CallingConvention.StdCall, SetLastError = true)]
        public static extern Int16 rf_setbright(int icdev, byte bright);

        /// <summary>
        /// 设置控制方式
        /// </summary>
        /// <param name="icdev">由rf_init函数返回的通信标识符</param>
        /// <param name="mode">控制方式编码:=1:触发并蜂鸣     =2:只蜂鸣       =3:空</param>
        /// <returns>0-操作成功	其它-操作失败</returns>
        [DllImport(dllPath, CallingConvention = CallingConvention.StdCall, SetLastError = true)]
        public static extern Int16 rf_ctl_mode(int icdev, int mode);

        /// <summary>
        /// 设置控制方式(1623)
        /// </summary>
        /// <param name="icdev">由rf_init函数返回的通信标识符</param>
        /// <param name="mode">显示方式编码:=1:数字点阵亮      =2:数字点阵与LCD分别亮     =3:LCD上的数字亮       =4:非法</param>
        /// <returns>0-操作成功	其它-操作失败</returns>
        [DllImport(dllPath, CallingConvention = CallingConvention.StdCall, SetLastError = true)]
        public static extern Int16 rf_disp_mode(int icdev, int mode);

        /// <summary>
        /// 查询库版本
        /// </summary>
        /// <param name="ver">返回的版本信息，长度15字节</param>
        /// <returns>0-操作成功	其它-操作失败</returns>
        [DllImport(dllPath, CallingConvention = CallingConvention.StdCall, SetLastError = true)]
        public static extern Int16 lib_ver(byte[] ver);

        //-------------------------------------------------------------------------------------

        //--------------------------------------M1卡操作函数----------------------------------
        /// <summary>
        /// 卡片请求函数，验证卡的身份
        /// </summary>
        /// <param name="icdev">由rf_init函数返回的通信标识符</param>
        /// <param name="mode">模式：0=IDLE表示请求范围内未体眠卡	1=ALL	请求范围内全部卡</param>
        /// <param name="tagtype">卡类型代码：0x0004已断电卡；0x0002已休眠卡；0x0001存储器卡；0x0044、0x0042、0x0041 CPU卡；0x4400、0x4200、0x4100  PRO卡</param>
        /// <returns>0-操作成功	其它-操作失败</returns>
        [DllImport(dllPath, CallingConvention = CallingConvention.StdCall, SetLastError = true)]
        public static extern Int16 rf_request(int icdev, int mode, out UInt16 tagtype);

        /// <summary>
        /// 卡防碰撞函数
        /// </summary>
        /// <param name="icdev">由rf_init函数返回的通信标识符</param>
        /// <param name="bcnt">防碰撞等级为Mifare1卡：bcnt=0	防碰撞等级N为Mifare pro卡：bcnt=N</param>
        /// <param name="snr">返回该Mifare1卡的序列号（4字节）</param>
        /// <returns>0-操作成功	其它-操作失败</returns>
        [DllImport(dllPath, CallingConvention = CallingConvention.StdCall, SetLastError = true)]
        public static extern Int16 rf_anticoll(int icdev, int bcnt, out UInt32 snr);

        /// <summary>
        /// 卡片选定函数
        /// </summary>
        /// <param name="icdev">由rf_init函数返回的通信标识符</param>
        /// <param name="snr">被选定卡的序列号（4字节）</param>
        /// <param name="size">返回所选定卡的容量（存储器卡）</param>
        /// <returns>0-操作成功	其它-操作失败</returns>
        [DllImport(dllPath, CallingConvention = CallingConvention.StdCall, SetLastError = true)]
        public static extern Int16 rf_select(int icdev, UInt32 snr, out Byte size);

        /// <summary>
        /// 指定密钥类型验证
        /// </summary>
        /// <param name="icdev">由rf_init函数返回的通信标识符</param>
        /// <param name="mode">认证模式：0或4 - A密钥认证	1或5 - B密钥认证 为4和5时表示装入一个由function  load_key装入的密钥     为0和1时表示装入一个缺省值作密钥 </param>
        /// <param name="secnr">扇区号（仅适用于存储器卡类型）</param>
        /// <returns>0-操作成功	其它-操作失败</returns>
        [DllImport(dllPath, CallingConvention = CallingConvention.StdCall, SetLastError = true)]
        public static extern Int16 rf_authentication(int icdev, int mode, int secnr);

        /// <summary>
        /// 写块函数
        /// </summary>
        /// <param name="icdev">由rf_init函数返回的通信标识符</param>
        /// <param name="blocknr">块号</param>
        /// <param name="databuff">要写入的数据</param>
        /// <returns>0-操作成功	其它-操作失败</returns>
        [DllImport(dllPath, CallingConvention = CallingConvention.StdCall, SetLastError = true)]
        public static extern Int16 rf_write(int icdev, int blocknr, byte[] databuff);

        /// <summary>
        /// 读块函数
        /// </summary>
        /// <param name="icdev">由rf_init函数返回的通信标识符</param>
        /// <param name="blocknr">块号（存储器卡类型：绝对块号）（UL卡类型：总计16块）（CPU卡博士CPU型卡类型：总共=16k+38块，前16k用于存取数据）（CPU卡DES CPU卡类型：总共=16k+16块，前16k用于存取数据）（CPU卡INFIN认证类型：总共=16k+48块，前16k用于存取数据）</param>
        /// <param name="databuff">读出的数据（16字节（UL卡：仅4字节，byte[0]-byte[3] 占前四个字节，后十二个字节不用），用作操作卡时不能操作厂商值的块，如果操作将无法解读该卡的厂商值）</param>
        /// <returns>0-操作成功	其它-操作失败</returns>
        [DllImport(dllPath, CallingConvention = CallingConvention.StdCall, SetLastError = true)]
        public static extern Int16 rf_read(int icdev, int blocknr, byte[] databuff);

        public string SetDeKaVipInfo(string VipCode)
        {
            return "";
        }


        public string GetKeKaVipInfo()
        {
            return "";
        }



        public string InitVipInfo(int beep)
        {
            return "";       
        }

        public string GetVipInfo(string VipCardPassWord, string CompanyMark)
        {
            return "";
        }



        public string SetRDVipInfo(string VipCode, int port, int baud)
        {
            return "";
        }





        public string SetVipInfo(string VipCardPassWord, string CompanyMark, string VipCode, string VipPassWord)
        {
            return "";
        }

        public string SetMWVipInfo(string VipCode)
        {
            return "";
        }

        public string GetMWVipInfo()
        {
            return "";
        }




        public string GetRDVipInfo(int port, int baud, int beep)
        {
            return "";
        }









        /// <summary>
        /// 修改vip卡的密码
        /// </summary>
        /// <param name="VipOldCardPassWord"></param>
        /// <param name="VipNewCardPassWord"></param>
        /// <returns></returns>
        public string SetVipCardPassWord(string VipOldCardPassWord, string VipNewCardPassWord)
        {
            return "";
        }

        /// <summary>
        /// Handle from the most recent rf_init. Every later call in the same operation reuses it,
        /// and so does Auth. It starts at -1, the failure value the rf_init summary documents.
        /// </summary>
        int CardInit = -1;
        byte[] snr = new byte[5];
        int mode = 0;
        /// <summary>
        /// Sector used for both authentication and data. With four blocks per sector, sector 3
        /// spans blocks 12 to 15, and the data block is 3 * 4 + 1 = 13.
        /// </summary>
        int sector = 3;
        public int sec = 1;

        /// <summary>
        /// 初始化加蜂鸣
        /// </summary>
        /// <param name="port"></param>
        /// <param name="baud"></param>
        /// <param name="beep"></param>
        /// <returns></returns>
        public string InitVipInfo(int port, int baud, int beep)
        {
            // port is narrowed to Int16, so a value outside -32768 to 32767 wraps silently. Per
            // the rf_init summary, 0 opens COM1 and 100 opens LPT1.
            CardInit = rf_init((Int16)port, (int)baud);
            if (CardInit > 0)
            {
                try
                {
                    // rf_get_status writes a 30-byte status block, so the buffer has exactly that
                    // size; a smaller array would let the native code write past its end.
                    byte[] state = new byte[30];
                    // A nonzero status returns an empty string rather than a wrong@ message, so
                    // callers of this overload detect failure by testing for empty.
                    st = rf_get_status(CardInit, state);
                    if (st == 0)
                    {
                        // Only beep == 1 sounds the buzzer, for 5 units of 10 ms, which is 50 ms.
                        // Any other value, including 2, stays silent.
                        if (beep == 1)
                            rf_beep(CardInit, 5);
                        // Decodes all 30 bytes with Encoding.Default. Trim removes white space
                        // only, so unused NUL bytes in the buffer stay in the returned string.
                        return Encoding.Default.GetString(state).Trim();
                    }
                    else
                        return "";
                }
                catch
                {
                    rf_exit(CardInit);
                    return "";
                }
                finally
                {
                    // The finally block runs after either return in the try, so the reader is
                    // closed even when the status read succeeds.
                    rf_exit(CardInit);
                }
            }
            else
                return "";
        }

        /// <summary>
        /// Writes a hexadecimal VIP code into block 13 of the card and reports the outcome as a
        /// right@ or wrong@ string. Each failure branch inside the try calls rf_exit before it
        /// returns.
        /// </summary>
        public string SetRF330VipInfo(string VipCode, int port, int baud)
        {
            // Each call opens the reader again and overwrites CardInit, whatever handle an earlier
            // method left there.
            CardInit = rf_init((Int16)port, (int)baud);
            if (CardInit >= 0)
            {
                try
                {
                    // SeekCard must succeed before Auth, because authentication acts on the card
                    // that rf_select has just selected. Any nonzero status in that chain ends the
                    // write with the card-search failure message.
                    if (!SeekCard(CardInit))
                    {
                        rf_exit(CardInit);
                        return "wrong@读写卡设备(URF_N)寻卡失败！(本功能只适用于读写卡)@@";
                    }

                    if (!Auth(CardInit))
                    {
                        rf_exit(CardInit);
                        return "wrong@读写卡设备(URF_N)认证失败！(本功能只适用于读写卡)@@";
                    }

                    // Scans for the first character outside 0-9, a-f and A-F and stops there. So i
                    // equals VipCode.Length only when every character is a hex digit. An empty
                    // code passes and is written as 16 NUL bytes. A null code throws inside the
                    // try and comes back as wrong@ with the exception message.
                    int i = 0;
                    for (; i < VipCode.Length; i++)
                    {
                        if ((VipCode[i] >= '0' && VipCode[i] <= '9') || (VipCode[i] >= 'a' && VipCode[i] <= 'f') || (VipCode[i] >= 'A' && VipCode[i] <= 'F')) { }
                        else
                        {
                            break;
                        }
                    }

                    // On rejection, nothing is written to the card. For example, a code containing
                    // a space or the letter G fails here.
                    if (i != VipCode.Length)
                    {
                        rf_exit(CardInit);
                        return "wrong@读写卡设备(URF_N)写入失败数据必须为十六进制数！(本功能只适用于读写卡)@@";
                    }


                    // PadRight fills the code to 16 characters, the block size the rf_read summary
                    // gives. For example, "1A2B" becomes 1A2B followed by 12 NULs, which is 16
                    // bytes. A code longer than 16 characters is not cut down, so the array grows
                    // with it.
                    byte[] data_Ascll = System.Text.Encoding.Default.GetBytes(VipCode.PadRight(16, '\0'));
                    byte[] data = new byte[data_Ascll.Length];
                    a_hex(data_Ascll, data, data_Ascll.Length);
                    // Writes to the same block that GetRF330VipInfo reads, so a code written here
                    // is read back there.
                    st = rf_write(CardInit, (int)(sector * 4 + 1), data_Ascll);
                    if (st == 0)
                    {
                        // Success always gives a 50 ms beep (5 × 10 ms), because this method takes
                        // no beep argument.
                        rf_beep(CardInit, 5);
                        return "right@写入成功@@";
                    }
                    else
                    {
                        rf_exit(CardInit);
                        return "wrong@读写卡设备(URF_N)写入失败！(本功能只适用于读写卡)@@";
                    }
                }
                catch (Exception e)
                {
                    // Any exception, including one from a null argument, becomes a wrong@ string.
                    // The finally block still runs afterwards.
                    rf_exit(CardInit);
                    return "wrong@" + e.Message + "@@";
                }
                finally
                {
                    rf_exit(CardInit);
                }
            }
            else
            {
                rf_exit(CardInit);
                return "wrong@读写卡设备(URF_N)初始化失败！(本功能只适用于读写卡)@@";
            }

        }

        /// <summary>
        /// Reads block 13 after the same search and authentication steps as SetRF330VipInfo, and
        /// returns the block's text. beep sets the buzzer length in 10 ms units; 0 or less means no
        /// sound.
        /// </summary>
        public string GetRF330VipInfo(int port, int baud, int beep)
        {
            CardInit = rf_init((Int16)port, (int)baud);

            if (CardInit >= 0)
            {
                try
                {

                    if (!SeekCard(CardInit))
                    {
                        rf_exit(CardInit);
                        return "wrong@读写卡设备寻卡失败！(本功能只适用于读写卡)@@";
                    }

                    if (!Auth(CardInit))
                    {
                        rf_exit(CardInit);
                        return "wrong@读写卡设备认证失败！(本功能只适用于读写卡)@@";
                    }

                    // rf_read fills 16 bytes, so with 32-byte buffers the bytes after the first 16
                    // stay 0 and are dropped with the other trailing NULs when decoded.
                    byte[] buff = new byte[32];
                    byte[] buff1 = new byte[32];
                    for (int i = 0; i < 32; i++)
                    {
                        buff[i] = 0;
                        buff1[i] = 0;
                    }
                    // Block sector * 4 + 1, which is 13, is the block that SetRF330VipInfo writes.
                    st = rf_read(CardInit, sector * 4 + 1, buff);//置入扇区
                    if (st == 0)
                    {

                        hex_a(buff, buff1, 16);
                        // A positive beep value passes straight through; for example, beep = 10
                        // gives 100 ms.
                        if (beep > 0) rf_beep(CardInit, beep);//是否动作指示音
                        // Returns the block bytes decoded with Encoding.Default, with trailing
                        // NULs removed. A block holding 1A2B, then 12 NULs, plus the 16 zero bytes
                        // beyond it, yields "1A2B". Only trailing NULs are removed, so a NUL in
                        // the middle stays in the string.
                        return Encoding.Default.GetString(buff).TrimEnd('\0');
                    }
                    else
                    {
                        rf_exit(CardInit);
                        // The native status st is put in parentheses in the message, so callers
                        // can tell failure causes apart.
                        return "wrong@读写卡设备读取数据失败！(本功能只适用于读写卡)(" + st + ")@@";
                    }
                }
                catch (Exception e)
                {
                    rf_exit(CardInit);
                    return "wrong@" + e.Message + "@@";
                }
                finally
                {
                    rf_exit(CardInit);
                }
            }
            // Reached only when rf_init returns a negative handle, because every path through the
            // try returns.
            rf_exit(CardInit);
            return "wrong@读卡失败！(本功能只适用于读写卡)@@";

        }


        /// <summary>
        /// 搜索是否有卡
        /// </summary>
        /// <param name="icdev"></param>
        /// <returns></returns>
        private bool SeekCard(int icdev)
        {
            // Only the status codes decide the result. The tag type and size are received but
            // never checked, so any card that completes the chain counts as found.
            UInt16 tagtype;
            Byte size;
            UInt32 snr;

            // Resets the reader with a reset time of 3 before polling. Its status is not checked,
            // so a failed reset only shows up as a failed request.
            rf_reset(icdev, 3);
            // Mode 1 requests all cards in the field, per the rf_request summary, so a card that
            // is not idle is still answered.
            st = rf_request(icdev, 1, out tagtype);
            if (st != 0)
                return false;
            else
            {
                // bcnt 0 is the anticollision level the summary gives for Mifare1 cards. The
                // 4-byte serial comes back as a UInt32 and is passed unchanged to rf_select.
                st = rf_anticoll(icdev, 0, out snr);
                if (st != 0)
                    return false;
                else
                {
                    string comparestr = snr.ToString("X");
                    // Selecting by serial makes this card the target of the authentication and
                    // block access that follow.
                    st = rf_select(icdev, snr, out size);
                    if (st != 0) return false; else return true;
                }
            }
        }

        //验证是否有效卡
        private bool Auth(int icdev)
        {
            // Mode 0 means A-key authentication with a default key value, per the
            // rf_authentication summary, applied to sector 3. A zero status is the only success.
            st = rf_authentication(CardInit, 0, sector);
            if (st == 0) return true; else return false;
        }

        public string SetUCULCVipInfo(string VipCode)
        {
            return "";
        }

        public string GetUCULCVipInfo()
        {
            return "";
        }


    }
}
