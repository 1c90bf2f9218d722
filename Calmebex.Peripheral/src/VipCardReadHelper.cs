/*
 * Reads and writes a member number on a contactless card through one of two reader libraries,
 * chosen by the reader type. The type, port index and baud are fixed at construction. Each call
 * opens the device, does its work and closes it again, so no handle is held between calls.
 * Failures on both paths use the wrong@...@@ shape. The public methods reduce this to simpler
 * results: a number, "" or "wrong" for reads, and a flag with a message for writes.
 */
using System;
using System.Text;
using Calmebex.AppUtils.Logging;
using GarveTo.Class;

namespace Calmebex.Peripheral
{
    /// <summary>
    /// 会员卡读写。爱码威(MH1024)、HID(MH1000)、IDX(MT308)读卡器用明华读写卡库 CardMHNewClass，
    /// MF511(MHURF_N)用 URF_N。会员号存于第3扇区第1块(块13)，以缺省密钥A认证。
    /// 结果同 URF_N："right@信息@@" / "wrong@信息@@"，读卡成功时为卡上的会员号。
    /// </summary>
    public class VipCardReadHelper
    {
        /// <summary>
        /// The member number sits in block Sector * 4 + 1, which for sector 3 is block 13.
        /// </summary>
        private const int Sector = 3;
        /// <summary>
        /// Marks the no-card failure; VipCardReaderRead looks for it so it can return "" instead of
        /// "wrong".
        /// </summary>
        private const string NoCard = "寻卡失败";

        private EVipCardType cardType;
        private int port;
        private int baud;
        private bool isInitSucc;

        /// <summary>
        /// comIndex: 0-13 为 COM1-COM14
        /// </summary>
        public VipCardReadHelper(EVipCardType type, int comIndex, int baud)
        {
            this.cardType = type;
            this.port = comIndex;
            this.baud = baud;
        }

        /// <summary>
        /// 读卡器是否已打开成功
        /// </summary>
        public bool IsInitSucc
        {
            get { return isInitSucc; }
        }

        /// <summary>
        /// 打开读卡器并读其状态，beep 为 1 时鸣叫
        /// </summary>
        public bool VipCardReaderInit(int beep)
        {
            try
            {
                // With type None neither branch runs, so isInitSucc keeps its previous value,
                // which is false on a new instance.
                if (cardType == EVipCardType.MHURF_N)
                {
                    // Any non-empty reply from InitVipInfo counts as an opened reader.
                    isInitSucc = new URF_N().InitVipInfo(port, baud, beep) != "";
                }
                else if (cardType != EVipCardType.None)
                {
                    // The reader is opened only to check it; the handle is closed straight away,
                    // and MhRead and MhWrite reopen it themselves.
                    int icdev = CardMHNewClass.rf_init((short)port, baud);
                    // A handle of zero or below means the port could not be opened, and the status
                    // call is then skipped.
                    isInitSucc = icdev > 0 && CardMHNewClass.rf_get_status(icdev, new byte[30]) == 0;
                    if (isInitSucc && beep == 1) CardMHNewClass.rf_beep(icdev, 5);
                    if (icdev > 0) CardMHNewClass.rf_exit(icdev);
                }
            }
            catch (Exception ex)
            {
                Log.Error("读卡器初始化失败", ex);
                isInitSucc = false;
            }
            return isInitSucc;
        }

        /// <summary>
        /// 读会员号：读卡器上没有卡时为 ""，认证不过或读块出错时为 "wrong"。beep 为 true 时读到后鸣叫。
        /// </summary>
        public string VipCardReaderRead(bool beep)
        {
            string result;
            try
            {
                // The URF_N reader takes a beep value of 5 or 0, where the other readers take a
                // flag.
                result = cardType == EVipCardType.MHURF_N ? new URF_N().GetRF330VipInfo(port, baud, beep ? 5 : 0) : MhRead(beep);
            }
            catch (Exception ex)
            {
                Log.Error("会员卡读取失败", ex);
                return "wrong";
            }
            // Anything that does not start with wrong@ is passed through unchanged as the card
            // value.
            if (!result.StartsWith("wrong@")) return result;
            // A failure that contains NoCard, such as "wrong@读写卡设备寻卡失败！@@" from MhSeekAuth,
            // becomes ""; every other failure becomes "wrong".
            return result.Contains(NoCard) ? "" : "wrong";
        }

        /// <summary>
        /// 把会员号写入卡上；失败时 errmsg 为原因
        /// </summary>
        public bool VipCardReaderWrite(string value, out string errmsg)
        {
            string result;
            try
            {
                result = cardType == EVipCardType.MHURF_N ? new URF_N().SetRF330VipInfo(value, port, baud) : MhWrite(value);
            }
            catch (Exception ex)
            {
                // Exceptions are wrapped in the same wrong@...@@ shape, so the message extraction
                // below works on them too.
                result = "wrong@" + ex.Message + "@@";
            }
            // Stripping the markers turns "wrong@读写卡设备认证失败！@@" into "读写卡设备认证失败！"; a result in
            // neither format is kept whole as the message.
            errmsg = result.StartsWith("right@") ? "" : result.Replace("wrong@", "").Replace("@@", "");
            return errmsg == "";
        }

        /// <summary>
        /// 寻卡，再以缺省密钥A认证会员号所在扇区；成功时返回 ""
        /// </summary>
        private static string MhSeekAuth(int icdev)
        {
            ushort tagtype;
            uint snr;
            byte size;
            CardMHNewClass.rf_reset(icdev, 3);
            // The card must be requested, anticollided and selected in that order before
            // authentication, and any nonzero return stops the sequence.
            if (CardMHNewClass.rf_request(icdev, 1, out tagtype) != 0 || CardMHNewClass.rf_anticoll(icdev, 0, out snr) != 0
                || CardMHNewClass.rf_select(icdev, snr, out size) != 0)
                return "wrong@读写卡设备" + NoCard + "！@@";
            // Authenticates sector 3 with key mode 0; block 13 cannot be read or written until
            // this succeeds.
            if (CardMHNewClass.rf_authentication(icdev, 0, Sector) != 0)
                return "wrong@读写卡设备认证失败！@@";
            return "";
        }

        private string MhRead(bool beep)
        {
            int icdev = CardMHNewClass.rf_init((short)port, baud);
            if (icdev <= 0) return "wrong@读写卡设备初始化失败！@@";
            try
            {
                string err = MhSeekAuth(icdev);
                if (err != "") return err;
                byte[] buff = new byte[16];
                if (CardMHNewClass.rf_read(icdev, Sector * 4 + 1, buff) != 0) return "wrong@读写卡设备读取数据失败！@@";
                if (beep) CardMHNewClass.rf_beep(icdev, 5);
                // Trims the zero padding that MhWrite leaves, so a shorter number comes back
                // without trailing nulls.
                return Encoding.Default.GetString(buff).TrimEnd('\0');
            }
            finally
            {
                // Runs on every return path, including the early error returns, so the device is
                // released each time.
                CardMHNewClass.rf_exit(icdev);
            }
        }

        private string MhWrite(string value)
        {
            int icdev = CardMHNewClass.rf_init((short)port, baud);
            if (icdev <= 0) return "wrong@读写卡设备初始化失败！@@";
            try
            {
                string err = MhSeekAuth(icdev);
                if (err != "") return err;
                // 一块16字节，会员号后补0
                byte[] buff = new byte[16];
                // A value whose encoded bytes exceed 16 makes GetBytes throw, and
                // VipCardReaderWrite turns that into a wrong@ message; any unused bytes stay zero.
                Encoding.Default.GetBytes(value, 0, value.Length, buff, 0);
                if (CardMHNewClass.rf_write(icdev, Sector * 4 + 1, buff) != 0) return "wrong@读写卡设备写入失败！@@";
                // Beeps on every successful write; unlike reads, there is no flag to turn this
                // off.
                CardMHNewClass.rf_beep(icdev, 5);
                return "right@写入成功@@";
            }
            finally
            {
                CardMHNewClass.rf_exit(icdev);
            }
        }
    }
}
