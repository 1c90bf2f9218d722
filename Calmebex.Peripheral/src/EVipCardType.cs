/*
 * Declares the reader and scale type numbers kept in settings, plus the delegate that hands a read
 * card number to a listener.
 */
namespace Calmebex.Peripheral
{
    /// <summary>
    /// 读卡器类型。值为读卡器设置里保存的序号(1-4)；读卡器设置界面用型号名，会员读卡用中文名，两组同值。
    /// </summary>
    public enum EVipCardType
    {
        None = 0,
        /// <summary>
        /// Each alias shares its model name's value, so a stored number maps to one value under
        /// both names, and ToString on it may return either name.
        /// </summary>
        无 = None,
        MH1024 = 1,
        爱码威读卡器 = MH1024,
        MH1000 = 2,
        HID读卡器 = MH1000,
        MT308 = 3,
        IDX读卡器 = MT308,
        MHURF_N = 4,
        MF511读卡器 = MHURF_N
    }

    /// <summary>
    /// 通讯秤类型，按通讯秤配置里的序号(1-9)
    /// </summary>
    public enum ElecScaleType
    {
        Dingjian = 1,
        /// <summary>
        /// Unassigned members count up from Dingjian, so Debao is 2 and Kubotech is 9.
        /// </summary>
        Debao,
        Kaishi,
        Dingjianpbx,
        Jianyu,
        Dahuani,
        Tuolido,
        nakesi,
        Kubotech
    }

    /// <summary>
    /// 读到会员卡号
    /// </summary>
    public delegate void ReadedValue(string value);
}
