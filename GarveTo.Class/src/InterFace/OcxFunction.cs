/*
 * Declares the full set of member-card calls each card-device driver provides. Each call returns a
 * result string in the form documented on the interface. A caller picks the pair of set/get calls
 * that matches the device in use.
 */
namespace GarveTo.InterFace
{
    /// <summary>
    /// 读写卡设备(OCX)的会员卡函数：每种读写卡设备实现这一组函数，本设备不支持的返回""。
    /// 结果为 "right@信息@@" 或 "wrong@信息@@"，读卡成功时为卡上的会员号。
    /// </summary>
    public interface OcxFunction
    {
        string SetDeKaVipInfo(string VipCode);
        string GetKeKaVipInfo();
        string InitVipInfo(int beep);
        /// <summary>
        /// This overload also takes the serial port and baud rate.
        /// </summary>
        string InitVipInfo(int port, int baud, int beep);
        string GetVipInfo(string VipCardPassWord, string CompanyMark);
        string SetVipInfo(string VipCardPassWord, string CompanyMark, string VipCode, string VipPassWord);
        string SetVipCardPassWord(string VipOldCardPassWord, string VipNewCardPassWord);
        string SetRDVipInfo(string VipCode, int port, int baud);
        string GetRDVipInfo(int port, int baud, int beep);
        string SetMWVipInfo(string VipCode);
        string GetMWVipInfo();
        string SetRF330VipInfo(string VipCode, int port, int baud);
        string GetRF330VipInfo(int port, int baud, int beep);
        string SetUCULCVipInfo(string VipCode);
        string GetUCULCVipInfo();
    }
}
