/*
 * Shows a read-only grid of shift-handover records and prints the selected one. On load the form
 * asks ClearPosManager for ClearPosEntity rows using the dictionary given to the constructor, and
 * writes one grid row per entity. Amounts are written as "0.00" text, or as "***" masks when the
 * normal config flag NotShowClearposMoney is 1. Printing, from the Print button or the P key,
 * reads the current row back into a new ClearPosEntity and hands it to PrintBill. Esc or the
 * cancel button closes the form. The grid is the only state that loading and printing share.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Calmebex.PosSkin;
using Calmebex.PosBLL;
using Calmebex.PosModel;
using ZalneVio.Controls.TouchScreenControl;
namespace Calmebex.PosUI
{
    public partial class ClearPosReport : SkinForm
    {
        /// <summary>
        /// 热键类
        /// </summary>
        protected HotKey hotKey = new HotKey();
        //查询参数集合
        private Dictionary<String, String> queryParameter;
        /// <summary>
        /// 构造
        /// </summary>
        public ClearPosReport()
        {
            // InitializeComponent must run first, because the lines below index into the grid's
            // columns and would find an empty collection without it.
            InitializeComponent();
            //使窗口能接受热键
            this.KeyPreview = true;
            // The form reference is handed to the hotkey helper before InitializeInvoke and the
            // Esc registration below.
            this.hotKey.FormObj = this;
            // Indexes 29 and 30 are CustomPay1Money and CustomPay2Money, by their position in the
            // designer's AddRange list. Their headers are replaced with the configured custom
            // payment names, so reordering the designer columns would relabel other columns
            // instead.
            this.dgvClearPos.Columns[29].HeaderCell.Value = PosBLL.PosConfigInfo.CustomPayName1;
            this.dgvClearPos.Columns[30].HeaderCell.Value = PosBLL.PosConfigInfo.CustomPayName2;
            hotKey.InitializeInvoke();
            //注册Esc
            hotKey.RegisterHotKey(Keys.Escape, HotKeyEsc);
        }
        /// <summary>
        /// 构造
        /// </summary>
        /// <param name="_queryParameter">查询参数</param>
        public ClearPosReport(Dictionary<String, String> _queryParameter)
        {
            // Same setup as the parameterless constructor, except the query dictionary is stored.
            // The other constructor leaves queryParameter null, and Load passes that null on to
            // GetClearPosData.
            InitializeComponent();
            //查询参数
            queryParameter = _queryParameter;
            //使窗口能接受热键
            this.KeyPreview = true;
            this.hotKey.FormObj = this;
            this.dgvClearPos.Columns[29].HeaderCell.Value = PosBLL.PosConfigInfo.CustomPayName1;
            this.dgvClearPos.Columns[30].HeaderCell.Value = PosBLL.PosConfigInfo.CustomPayName2;
            hotKey.InitializeInvoke();
            //注册Esc
            hotKey.RegisterHotKey(Keys.Escape, HotKeyEsc);
        }

        /// <summary>
        /// 退出
        /// </summary>
        private void HotKeyEsc()
        {

            // Reached both from the Esc hotkey and from the cancel button.
            this.Close();
        }

        /// <summary>
        /// 重写ProcessCmdKey函数 , WM_KEYDOWN 会调用
        /// <remarks>(当且仅当处理按键消息时才调用此函数)</remarks> 
        /// </summary>
        /// <param name="msg"></param>
        /// <param name="keyData"></param>
        /// <returns></returns>
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            //打印
            if (keyData == Keys.P)
            {
                //检查权限
                if (!UIHelper.Limit.LIMIT_NPOS_CLEANINGMACHINE_PRINT) return true;
                // Only a bare P matches, because keyData carries modifier bits, so Shift+P or
                // Ctrl+P fall through to the base call.
                this.HotKeyPrint();
                // Returning true marks the key as handled, so P never reaches the grid. The same
                // happens when the permission check above fails, which makes the key do nothing at
                // all.
                return true;
            }
            // Every other key takes the normal WinForms command-key path.
            return base.ProcessCmdKey(ref msg, keyData);
        }

        /// <summary>
        /// 打印
        /// </summary>
        private void HotKeyPrint()
        {

            // CurrentRow is the row of the current cell. It is null when the grid has no rows, for
            // example when GetClearPosData returned null or an empty list, and printing then does
            // nothing.
            DataGridViewRow DgvRowClearPos = this.dgvClearPos.CurrentRow;

            if (DgvRowClearPos == null)
                return;
            // Cells are looked up by column name, which the grid matches without regard to case.
            // This is why both "Eid" and "EID" reach the same column. ToMoney turns a null cell,
            // or one holding the mask text, into 0. The money cells hold text formatted with "0.00", which is
            // converted back here using the current culture. The printed slip is always marked as
            // cleared (IsClear = 1), whatever the row's status column shows.
            PrintBill.PrintClearPosBill(new ClearPosEntity()
            {
                EID = Convert.ToInt32(DgvRowClearPos.Cells["EID"].Value),
                Usercode = DgvRowClearPos.Cells["UserCode"].Value.ToString(),
                Employee = DgvRowClearPos.Cells["Employee"].Value.ToString(),
                StartTime = DgvRowClearPos.Cells["StartTime"].Value.ToString(),
                EndTime = DgvRowClearPos.Cells["EndTime"].Value.ToString(),
                PosNumber = DgvRowClearPos.Cells["PosNumber"].Value.ToString(),
                PosFullName = DgvRowClearPos.Cells["PosFullName"].Value.ToString(),
                InMoney = ToMoney(DgvRowClearPos.Cells["CashInMoney"].Value),
                TotalMoney = ToMoney(DgvRowClearPos.Cells["TotalMoney"].Value),            
                PreferenceMoney = ToMoney(DgvRowClearPos.Cells["PreferenceMoney"].Value),
                TotalInMoney = ToMoney(DgvRowClearPos.Cells["TotalInMoney"].Value),
                OutMoney = ToMoney(DgvRowClearPos.Cells["CashOutMoney"].Value),
                DifferenceMoney = ToMoney(DgvRowClearPos.Cells["CashDiffMoney"].Value),
                AlipayMoney = ToMoney(DgvRowClearPos.Cells["AliPayMoney"].Value),
                WxpayMoney = ToMoney(DgvRowClearPos.Cells["WxPayMoney"].Value),
                AllInpayMoney = ToMoney(DgvRowClearPos.Cells["AllInPayMoney"].Value),
                JFPayMoney = ToMoney(DgvRowClearPos.Cells["JFPayMoney"].Value),
                BankMoney = ToMoney(DgvRowClearPos.Cells["BankMoney"].Value),
                CashMoney = ToMoney(DgvRowClearPos.Cells["CashMoney"].Value),
                ChangeMoney = ToMoney(DgvRowClearPos.Cells["ChangeMoney"].Value),
                DealBTypeMoney = ToMoney(DgvRowClearPos.Cells["DealBTypeMoney"].Value),
                VipCardMoney = ToMoney(DgvRowClearPos.Cells["VipCardMoney"].Value),
                VipCardChargeMoney = ToMoney(DgvRowClearPos.Cells["VipCardChargeMoney"].Value),
                PreMoney = ToMoney(DgvRowClearPos.Cells["PreMoney"].Value),//抹零金额
                CouponPayMoney = ToMoney(DgvRowClearPos.Cells["CouponPayMoney"].Value),//优惠券金额
                CustomPay1Money = ToMoney(DgvRowClearPos.Cells["CustomPay1Money"].Value),
                CustomPay2Money = ToMoney(DgvRowClearPos.Cells["CustomPay2Money"].Value),
                IsClear=1
            });
        }

        /// <summary>
        /// 金额单元格转换, 非数字(如 "***")为 0
        /// </summary>
        private static decimal ToMoney(object value)
        {
            // Used only by HotKeyPrint to turn grid cells back into decimals.
            decimal result;
            // Example: "12.50" gives 12.50m under a culture that uses '.' as its decimal
            // separator, while "***" fails to parse and gives 0m. A row that was masked on load
            // therefore prints with zero amounts.
            return decimal.TryParse(Convert.ToString(value), out result) ? result : 0m;
        }
        /// <summary>
        /// 窗体加载
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ClearPosReport_Load(object sender, EventArgs e)
        {
            //显示打印按钮
            this.btnPrint.Visible = UIHelper.Limit.LIMIT_NPOS_CLEANINGMACHINE_PRINT;
            // A null result returns before any row is added, which leaves the grid empty and makes
            // printing a no-op.
            List<ClearPosEntity> listClearPos = ClearPosManager.GetClearPosData(queryParameter);
            if (listClearPos == null) return;
            int rowIndex;
            DataGridViewRow DgvRowClearPos;
            foreach (ClearPosEntity clearPos in listClearPos)
            {
                // Rows.Add() with no arguments appends one empty row built from the template and
                // returns its index. The cells are then filled by column name.
                rowIndex = this.dgvClearPos.Rows.Add();
                DgvRowClearPos = this.dgvClearPos.Rows[rowIndex];
                DgvRowClearPos.Cells["Eid"].Value = clearPos.EID;
                DgvRowClearPos.Cells["UserCode"].Value = clearPos.Usercode;
                DgvRowClearPos.Cells["Employee"].Value = clearPos.Employee;
                DgvRowClearPos.Cells["StartTime"].Value = clearPos.StartTime;
                DgvRowClearPos.Cells["EndTime"].Value = clearPos.EndTime;
                // The POS number and name come from this terminal's configuration, not from the
                // entity, so every row shows the same terminal.
                DgvRowClearPos.Cells["PosNumber"].Value = PosConfigInfo.UserCode;
                DgvRowClearPos.Cells["PosFullname"].Value = PosConfigInfo.FullName;
                // The config is fetched again on each pass of the loop, so the mask decision is
                // made per row.
                PosComSysSataMD psd = PosComSysdataManager.GetNormalConfigInfo();
                //判断是否不显示交班金额
                if (psd.NotShowClearposMoney == 1)
                {
                    // The masked cells hold "***" instead of figures. HotKeyPrint later converts
                    // these to 0 through ToMoney.
                    DgvRowClearPos.Cells["TotalMoney"].Value = "***";                 
                                     
                    DgvRowClearPos.Cells["PreMoney"].Value = "***";//抹零金额
                    DgvRowClearPos.Cells["PreferenceMoney"].Value = "***";
                    DgvRowClearPos.Cells["TotalInMoney"].Value = "***";//应收
                    DgvRowClearPos.Cells["BankMoney"].Value = "***";
                    DgvRowClearPos.Cells["VipCardMoney"].Value = "***";
                    DgvRowClearPos.Cells["WxPayMoney"].Value = "***";
                    DgvRowClearPos.Cells["JFPayMoney"].Value = "***";
                    DgvRowClearPos.Cells["CashMoney"].Value = "***";
                    DgvRowClearPos.Cells["DealBTypeMoney"].Value = "***";
                    DgvRowClearPos.Cells["AliPayMoney"].Value = "***";               
                    DgvRowClearPos.Cells["CashInMoney"].Value = "***";//现金入款
                    DgvRowClearPos.Cells["ChangeMoney"].Value = "***";
                    DgvRowClearPos.Cells["CashDiffMoney"].Value = "***";//现金差异
                    DgvRowClearPos.Cells["saveinczmoney"].Value = "***";
                    DgvRowClearPos.Cells["CashOutMoney"].Value = "***";//现金出款
                    DgvRowClearPos.Cells["CashTotalMoney"].Value = "***";

                    DgvRowClearPos.Cells["VipCardChargeMoney"].Value = "***";
                    DgvRowClearPos.Cells["CouponPayMoney"].Value = "***";//优惠券金额
                    DgvRowClearPos.Cells["CouponOutMoney"].Value = "***";//发券金额
                    DgvRowClearPos.Cells["CustomPay1Money"].Value = "***";
                    DgvRowClearPos.Cells["CustomPay2Money"].Value = "***";
                   

                }
                else
                {
                    // The "0.00" format always gives two decimals and rounds beyond them. For
                    // example, 12.5 becomes "12.50" and 3.456 becomes "3.46". These strings are
                    // what HotKeyPrint parses back.
                    DgvRowClearPos.Cells["TotalMoney"].Value = clearPos.TotalMoney.ToString("0.00");               
                    DgvRowClearPos.Cells["PreMoney"].Value = clearPos.PreMoney.ToString("0.00");//抹零金额
                    DgvRowClearPos.Cells["PreferenceMoney"].Value = clearPos.PreferenceMoney.ToString("0.00");
                    DgvRowClearPos.Cells["TotalInMoney"].Value = clearPos.TotalInMoney.ToString("0.00");//应收
                    DgvRowClearPos.Cells["BankMoney"].Value = clearPos.BankMoney.ToString("0.00");
                    DgvRowClearPos.Cells["VipCardMoney"].Value = clearPos.VipCardMoney.ToString("0.00");
                    DgvRowClearPos.Cells["WxPayMoney"].Value = clearPos.WxpayMoney.ToString("0.00");
                    DgvRowClearPos.Cells["JFPayMoney"].Value = clearPos.JFPayMoney.ToString("0.00");
                    DgvRowClearPos.Cells["CashMoney"].Value = clearPos.CashMoney.ToString("0.00");
                    DgvRowClearPos.Cells["DealBTypeMoney"].Value = clearPos.DealBTypeMoney.ToString("0.00");
                    DgvRowClearPos.Cells["AliPayMoney"].Value = clearPos.AlipayMoney.ToString("0.00");
                    DgvRowClearPos.Cells["AllInpayMoney"].Value = clearPos.AllInpayMoney.ToString("0.00");
                   
                    DgvRowClearPos.Cells["CashInMoney"].Value = clearPos.InMoney.ToString("0.00");//现金入款
                    DgvRowClearPos.Cells["ChangeMoney"].Value = clearPos.ChangeMoney.ToString("0.00");
                    DgvRowClearPos.Cells["CashDiffMoney"].Value = clearPos.DifferenceMoney.ToString("0.00");//现金差异
                    DgvRowClearPos.Cells["saveinczmoney"].Value = clearPos.saveinczmoney.ToString("0.00");
                    DgvRowClearPos.Cells["CashOutMoney"].Value = clearPos.OutMoney.ToString("0.00");//现金出款

                    DgvRowClearPos.Cells["CashTotalMoney"].Value = clearPos.CashMoney.ToString("0.00");
                    DgvRowClearPos.Cells["VipCardChargeMoney"].Value = clearPos.VipCardChargeMoney;
                    DgvRowClearPos.Cells["CouponPayMoney"].Value = clearPos.CouponPayMoney.ToString("0.00");//优惠券金额
                    DgvRowClearPos.Cells["CouponOutMoney"].Value = clearPos.CouponOutMoney.ToString("0.00");//发券金额
                    DgvRowClearPos.Cells["CustomPay1Money"].Value = clearPos.CustomPay1Money.ToString("0.00");
                    DgvRowClearPos.Cells["CustomPay2Money"].Value = clearPos.CustomPay2Money.ToString("0.00");
                }

                // 1 shows as "√". Any other value, including 0, shows as "乂".
                DgvRowClearPos.Cells["IsClear"].Value = clearPos.IsClear == 1 ? "√" : "乂";               
            }
        }
         #region 触摸屏按钮
        /// <summary>
        /// 打印
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnPrint_Click(object sender, EventArgs e)
        {
            // Shares the P-key path. The permission is checked only through this button's
            // visibility, which Load sets from the same flag that ProcessCmdKey tests.
            this.HotKeyPrint();
        }

        /// <summary>
        /// 取消
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void buttonPos1_Click(object sender, EventArgs e)
        {
            // Shares the Esc path, so both simply close the form.
            this.HotKeyEsc();
        }
        #endregion
    }
}
