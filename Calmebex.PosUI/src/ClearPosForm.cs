/*
 * Shows a shift-handover slip built from a ClearPosEntity and either prints it or submits the
 * handover. The Load handler fills the labels through SetClearData and then adjusts the button and
 * title for the current mode. When IsScanClearPosBill is set, the print button, P and Enter all
 * ask for confirmation and call ClearPosManager.SetClearData. On success they print if permitted,
 * invalidate caches and close with DialogResult.OK. Otherwise the same button and key only print,
 * and only when the print permission is on.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using Calmebex.PosSkin;
using Calmebex.PosBLL;
using Calmebex.PosModel;
using Calmebex.PosUI;
using Calmebex.PosUI.Properties;
using Calmebex.AppUtils;
using Calmebex.AppUtils.Logging;
using Calmebex.MessageBoxForm;

namespace Calmebex.PosUI
{
    public partial class ClearPosForm : SkinForm
    {
        /// <summary>
        /// Replaced by the constructor argument; SetClearData swaps a null here for an empty
        /// entity, so later code never sees null.
        /// </summary>
        private ClearPosEntity clearData = new ClearPosEntity();//交班初始单据 

        protected HotKey hotKey = new HotKey();

        /// <summary>
        /// Chooses between submitting the handover and only printing it; only the two-argument
        /// constructor sets it.
        /// </summary>
        private bool IsScanClearPosBill = false;
        /// <summary>
        /// This constructor registers no hot keys and keeps the empty entity, so the form shows
        /// zeros and answers only to its buttons.
        /// </summary>
        public ClearPosForm()
        {
            InitializeComponent();
        }

        public ClearPosForm(ClearPosEntity data, bool isScanClearPosBill = false)
        {
            InitializeComponent();
            IsScanClearPosBill = isScanClearPosBill;
            // KeyPreview lets the form see key presses before the focused control, so the
            // registered keys work wherever focus is.
            this.KeyPreview = true;
            hotKey.FormObj = this;
            hotKey.InitializeInvoke();
            hotKey.RegisterHotKey(Keys.Escape, HotKeyEsc);
            hotKey.RegisterHotKey(Keys.P, HotKeyPrint);
            hotKey.RegisterHotKey(Keys.Enter, HotKeyEnter);
            clearData = data;
        }

        /// <summary>
        /// Enter submits only in scan mode; in print-only mode it does nothing.
        /// </summary>
        private void HotKeyEnter()
        {
            if (IsScanClearPosBill)
            {
                HotKeyPrint();
            }
        }

        private void HotKeyPrint()
        {
            if (IsScanClearPosBill)
            {
                DialogResult dlResult = ExtMessageBox.Show("确定要进行交班吗？", "交班提示", MessageBoxButtons.YesNo);
                if (dlResult != DialogResult.Yes)
                {
                    return;
                }

                // A null result counts as failure: the else branch reports it and leaves the form
                // open so the user can retry.
                ClearPosEntity result = ClearPosManager.SetClearData(UserInfo.EID, clearData);
                if (result != null)
                {
                    if (UIHelper.Limit.LIMIT_NPOS_CLEANINGMACHINE_PRINT)   //小票打印监控-交班小票打印
                    {
                        // Prints clearData, the local entity that already holds the combined
                        // TotalInMoney, not the returned result.
                        PrintBill.PrintClearPosBill(clearData);
                    }

                    CacheList.InvalidateAllCache();

                    ExtMessageBox.Show("交班成功", "交班提示");
                    Log.InfoFormat("操作员【{0}】于【{1}】执行了交班操作", UserInfo.FullName, DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff"));
                    // Setting DialogResult closes a modal dialog and tells the caller the handover
                    // went through.
                    this.DialogResult = System.Windows.Forms.DialogResult.OK;
                }
                else
                {
                    ExtMessageBox.Show("交班失败，请稍后再试", "交班提示");
                }
            }
            else
            {
                // Without the print permission the print-only path does nothing, which matches the
                // button being hidden at load.
                if (!UIHelper.Limit.LIMIT_NPOS_CLEANINGMACHINE_PRINT)   //小票打印监控-交班小票打印
                {
                    return;
                }

                PrintBill.PrintClearPosBill(clearData);
            }
        }

        private void ClearPosForm_Load(object sender, EventArgs e)
        {
            SetClearData();

            // Visibility follows the print permission, but scan mode always shows the button and
            // relabels it, because there it submits rather than only prints.
            this.btnPrint.Visible = UIHelper.Limit.LIMIT_NPOS_CLEANINGMACHINE_PRINT;
            this.btnPrint.Text = "打印<P>";
            this.labelPos34.Text = "交班单";
            if (IsScanClearPosBill)
            {
                this.btnPrint.Visible = true;
                this.btnPrint.Text = "交班";
                this.labelPos34.Text = "交班单预览";
            }

            //消费卡和校园卡自定义类型名称
            labelOneCard.Text = PosConfigInfo.CustomPayName1 + "金额：";
            // The two custom payment captions take their names from configuration; their amounts
            // are shown in CustomPay1Money and CustomPay2Money.
            labelCampusCard.Text = PosConfigInfo.CustomPayName2 + "金额：";

            //Mono 不画放不下一整行的文字：金额标签至少一行高
            foreach (Control item in Controls)
                if (item is Label && item.Height < ((Label)item).PreferredHeight) item.Height = ((Label)item).PreferredHeight;
        }

        private void HotKeyEsc()
        {
            this.Close();
        }

        /// <summary>
        /// 设置交班数据
        /// </summary>
        private void SetClearData()
        {
            if (clearData == null) clearData = new ClearPosEntity();
            var posConfig = PosComSysdataManager.GetNormalConfigInfo();
            // This adds saveinczmoney into the entity itself, in both modes, so the slip printed or
            // submitted later carries the combined total. Each call adds it again, so this must run
            // once per form.
            clearData.TotalInMoney = clearData.TotalInMoney + clearData.saveinczmoney;

            // 是否启用交班单隐藏金额开关
            if (posConfig.NotShowClearposMoney == 1)
            {
                // Masking checks only the form's direct controls and matches on Name. Value labels
                // such as TotalMoney or CashDiffMoney become "***", while caption labels named
                // labelPosN keep their text.
                foreach (Control item in Controls)
                {
                    if (item is Label)
                    {
                        var label = item as Label;
                        if (label.Name.Contains("Money"))
                        {
                            label.Text = "***";
                        }
                    }
                }
            }
            else
            {
                //销售统计
                CashInMoney.Text = clearData.InMoney.ToString("0.00");
                TotalMoney.Text = clearData.TotalMoney.ToString("0.00");
                PreferenceMoney.Text = clearData.PreferenceMoney.ToString("0.00");
                TotalInMoney.Text = clearData.TotalInMoney.ToString("0.00");
                CashOutMoney.Text = clearData.OutMoney.ToString("0.00");
                CashDiffMoney.Text = clearData.DifferenceMoney.ToString("0.00");
                PreMoney.Text = clearData.PreMoney.ToString("0.00");
                WxMoney.Text = clearData.WxpayMoney.ToString("0.00");
                AliPayMoney.Text = clearData.AlipayMoney.ToString("0.00");
                AllInPayMoney.Text = clearData.AllInpayMoney.ToString("0.00");
                JFPayMoney.Text = clearData.JFPayMoney.ToString("0.00");
                DealBTypeMoney.Text = clearData.DealBTypeMoney.ToString("0.00");
                BankMoney.Text = clearData.BankMoney.ToString("0.00");
                CashMoney.Text = clearData.CashMoney.ToString("0.00");
                VipCardMoney.Text = clearData.VipCardMoney.ToString("0.00");
                ChangeMoney.Text = clearData.ChangeMoney.ToString("0.00");
                CashTotalMoney.Text = clearData.CashMoney.ToString("0.00");
                VipChargeMoney.Text = clearData.VipCardChargeMoney.ToString("0.00");
                CouponMoney.Text = clearData.CouponPayMoney.ToString("0.00");
                CouponOutMoney.Text = clearData.CouponOutMoney.ToString("0.00");
                CustomPay1Money.Text = clearData.CustomPay1Money.ToString("0.00");
                CustomPay2Money.Text = clearData.CustomPay2Money.ToString("0.00");
            }

            //交班基本设置
            EUserCode.Text = clearData.Usercode.ToString();
            EFullName.Text = clearData.Employee;
            StartTime.Text = clearData.StartTime;
            EndTime.Text = clearData.EndTime;
            PosUserCode.Text = clearData.PosNumber;
            PosName.Text = clearData.PosFullName;
            // lblIsClear is hidden by the designer; IsClear equal to 1 gives the check mark, and
            // any other value gives the other mark.
            lblIsClear.Text = clearData.IsClear == 1 ? "√" : "乂";

        }
        //打印
        private void btnPrint_Click(object sender, EventArgs e)
        {
            // The button and the P key share one path, so scan-mode confirmation and the
            // permission checks apply to both.
            HotKeyPrint();
        }
        private void panel2_Paint(object sender, PaintEventArgs e)
        {

        }
        private void buttonPos1_Click(object sender, EventArgs e)
        {
            // The cancel button closes the form the same way Escape does.
            HotKeyEsc();
        }
    }
}
