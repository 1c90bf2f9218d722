/*
 * Watches a configured member-card reader on a background thread and raises OnVipReaded with the
 * card number whenever a new, positive numeric card value is read. The constructor loads the
 * reader configuration and creates the thread, Init starts it, and Dispose stops the loop. The
 * reader type comes from a numeric setting that both reading and writing map the same way, and an
 * unknown setting turns both into no-ops. Handlers are called on the reader thread, not on the UI
 * thread.
 */
using System;
using System.Threading;
using Calmebex.PosBLL;
using Calmebex.PosModel;
using Calmebex.Peripheral;
using Calmebex.MessageBoxForm;

namespace Calmebex.PosUI
{
    /// <summary>
    /// 会员读卡帮助类
    /// </summary>
    public class AutoVipHelper : IDisposable
    {
        /// <summary>
        /// Backing delegate for OnVipReaded; the loop reads it into a local before calling it.
        /// </summary>
        private ReadedValue vipReaded;
        public event ReadedValue OnVipReaded
        {
            add
            {
                vipReaded += value;
            }
            remove
            {
                vipReaded -= value;
            }
        }

        /// <summary>
        /// 是否可以读卡
        /// </summary>
        private bool CanRead = true;

        /// <summary>
        /// 本项目的读卡线程
        /// </summary>
        private Thread th;

        #region 构造函数

        /// <summary>
        /// 初始化
        /// </summary>
        public AutoVipHelper()
        {
            // The configuration is read once here; later changes to it are not picked up by this
            // instance.
            vipCardConfig = CommonUtils.GetVipCardConfigInfo();
            th = new Thread(DoRead);
            // As a background thread it does not keep the application alive on exit.
            th.IsBackground = true;
        }

        /// <summary>
        /// Must be called once after construction, because the thread is created but not started in
        /// the constructor. A second call would try to start the same thread again.
        /// </summary>
        public void Init()
        {
            th.Start();
        }

        #endregion

        #region 私有方法

        private VipCardConfigModel vipCardConfig;

        /// <summary>
        /// 获取会员卡读取器类型
        /// </summary>
        /// <returns></returns>
        public EVipCardType GetVipCardType()
        {
            EVipCardType vipCardType = EVipCardType.无;
            // Settings 1 to 4 select a reader. Any other value leaves 无, which means no reader.
            switch (vipCardConfig.VipCardType)
            {
                case 1:
                    vipCardType = EVipCardType.爱码威读卡器;
                    break;
                case 2:
                    vipCardType = EVipCardType.HID读卡器;
                    break;
                case 3:
                    vipCardType = EVipCardType.IDX读卡器;
                    break;
                case 4:
                    vipCardType = EVipCardType.MF511读卡器;
                    break;
            }
            return vipCardType;
        }

        /// <summary>
        /// 读取会员号
        /// </summary>
        public void DoRead()
        {
            // With no reader configured the thread ends at once and no events are ever raised.
            EVipCardType vipCardType = GetVipCardType();
            if (vipCardType == EVipCardType.无)
            {
                return;
            }

            VipCardReadHelper helper = new VipCardReadHelper(vipCardType, vipCardConfig.VipCardPort, vipCardConfig.VipCardBet);
            // A new helper is built and opened for this thread. If opening fails, a message is
            // shown and the thread ends, so no reading happens until a new instance is created.
            helper.VipCardReaderInit(0);
            if (!helper.IsInitSucc)
            {
                ExtMessageBox.Show("会员卡读取失败，请确认设备是否正常！", "系统提示");
                return;
            }

            // Polls every 500 ms until Dispose clears CanRead.
            while (CanRead)
            {
                string vipNo = string.Empty;
                // The false argument is a plain poll. The call with true further down is sent only
                // after a valid new card.
                vipNo = helper.VipCardReaderRead(false);

                // An exact "wrong" reply, in any letter case, shows a message and ends the thread
                // for good.
                if (vipNo.ToLower().Equals("wrong"))//读取会员卡异常
                {
                    ExtMessageBox.Show("会员卡异常，请检测会员卡是否正确放置！", "系统提示");
                    return;
                }
                else
                {
                    int vipid = 0;
                    // Values that are not numbers, or are zero or negative, are skipped. A value
                    // such as "00123" parses to 123 and is raised as "123", so leading zeros are
                    // dropped.
                    int.TryParse(vipNo, out vipid);

                    if (vipid > 0)//必需要有大于0的数字字符串
                    {
                        string sval = vipid.ToString();
                        ReadedValue handler = vipReaded;
                        // A card equal to the last raised value is ignored until a different card
                        // is read. With no handler attached, preValue is not updated and the
                        // read-complete call is not sent.
                        if (!sval.Equals(preValue) && handler != null)//防止连续读取同一张会员卡的值
                        {
                            //读取正确才关闭蜂鸣器,发送指令消除卡表面信息
                            helper.VipCardReaderRead(true);
                            // preValue is set before the handler runs, so a handler that throws
                            // still won't see this card again on the next poll.
                            preValue = sval;
                            handler(sval);
                        }
                    }
                }
                Thread.Sleep(500);
            }
        }
        /// <summary>
        /// The last card number raised; it is only read and written on the reader thread.
        /// </summary>
        private string preValue;

        /// <summary>
        /// 给会员卡写值
        /// </summary>
        /// <param name="vipcardid">会员卡写入值</param>
        /// <param name="errmsg">写入错误信息</param>
        /// <returns>是否写入成功</returns>
        public bool DoWriteCard(string vipcardid, out string errmsg)
        {
            // errmsg is cleared first, so it is empty on the no-reader path.
            errmsg = "";
            EVipCardType vipCardType = EVipCardType.无;
            switch (vipCardConfig.VipCardType)
            {
                case 1:
                    vipCardType = EVipCardType.爱码威读卡器;
                    break;
                case 2:
                    vipCardType = EVipCardType.HID读卡器;
                    break;
                case 3:
                    vipCardType = EVipCardType.IDX读卡器;
                    break;
                case 4:
                    vipCardType = EVipCardType.MF511读卡器;
                    break;
            }

            // With no reader configured, this reports success without writing anything.
            if (vipCardType == EVipCardType.无)
            {
                return true;
            }

            // Each write opens its own helper, separate from the one the reading thread holds, on
            // the same configured port.
            VipCardReadHelper helper = new VipCardReadHelper(vipCardType, vipCardConfig.VipCardPort, vipCardConfig.VipCardBet);
            helper.VipCardReaderInit(0);
            return helper.VipCardReaderWrite(vipcardid, out errmsg);
        }

        #endregion

        #region IDisposable 成员

        /// <summary>
        /// Stops the reading loop. Calling it before Init is harmless, because the thread is still
        /// Unstarted.
        /// </summary>
        public void Dispose()
        {
            // The loop sees this at its next check, so it usually ends within one poll.
            CanRead = false;
            // While the thread sleeps its state is WaitSleepJoin, not Running, so Abort is skipped
            // and the loop ends through CanRead after it wakes.
            if (th.ThreadState == ThreadState.Running) th.Abort();
        }

        #endregion
    }
}
