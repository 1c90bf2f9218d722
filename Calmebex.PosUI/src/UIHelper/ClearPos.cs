/*
 * Runs the cashier's shift handover from the retail screen. NewClearPos must be called first to
 * store the screen, because every step writes its status to that form's tip label. DoClearPos
 * checks that no sale is open and that the shift was not already handed over. When a cash-out is
 * required it runs that first, then shows the handover dialog, and on OK it sets the ShiftTurn
 * state and closes the retail screen.
 */
using System;
using System.Windows.Forms;
using Calmebex.PosBLL;
using Calmebex.PosModel;
using Calmebex.Enums;

namespace Calmebex.PosUI.UIHelper
{
    /// <summary>
    /// 交班处理帮助类
    /// </summary>
    static class ClearPos
    {
        /// <summary>
        /// Set only by NewClearPos; until then the methods that touch the tip label have no form to
        /// use.
        /// </summary>
        private static RetailForm retailForm;

        internal static void NewClearPos(Form form)
        {
            // The cast throws if any form other than RetailForm is passed in.
            retailForm = (RetailForm)form;
        }

        /// <summary>
        /// 交班处理
        /// </summary>
        internal static void DoClearPos()
        {
            // A handover is refused while a sale is in progress; only the empty state may go on.
            if (RetailVar.RetailCurrState != RetailState.Empty)
            {
                retailForm.lblTip.Text = "当前处于非空单状态，不能进行交班！";
            }
            else
            {
                //检查是否已经交班
                if (ClearPosManager.IsClearOver(UserInfo.EID))
                {
                    retailForm.lblTip.Text = "当前交班状态无效";
                    return;
                }
                // When the cash-out setting is on and no cash-out is done yet, the handover runs
                // only after the cash-out step reports success.
                if (PosComSysdataCache.ForceInOutMoney)           //强制出入金，交班出现在出入金之后
                {
                    if (!ClearPosManager.IsFinishOutMoney())
                    {
                        // If the cash-out step returns false, the handover is dropped and the tip
                        // label is left unchanged.
                        if (DoInOrOutMoney.OutMoneyClear()) ClearPosMain();//出入金
                    }
                    else
                        ClearPosMain();
                }
                else
                    ClearPosMain();
            }
        }

        /// <summary>
        /// 交班过程
        /// </summary>
        private static void ClearPosMain()
        {
            retailForm.lblTip.Text = "交班中";
            string message = string.Empty;
            // Any message the data call sets is not shown here; a null result shows only a generic
            // tip.
            ClearPosEntity clearEntity = ClearPosManager.GetClearData(UserInfo.EID, ref message);
            if (clearEntity == null)
            {
                retailForm.lblTip.Text = "没有找到交班数据！";
                return;
            }
            //交班时不用查询交班情况
            ClearPosForm clearForm = new ClearPosForm(clearEntity, true);
            clearForm.ShowDialog();
            // Any result other than OK leaves the cashier logged in and ready for new sales.
            if (clearForm.DialogResult == DialogResult.OK)
            {
                retailForm.lblTip.Text = "交班已完成，请开始新的交易";
                //交班后回到登录界面，由下一位收银员登录
                RetailVar.SetRetailCurrState(RetailState.ShiftTurn);
                // Closing the retail form after the ShiftTurn state is set lets the next cashier
                // log in.
                retailForm.Close();
            }
            else
            {
                retailForm.lblTip.Text = "开始新的交易......";
            }
        }

        /// <summary>
        /// Handler that sets the same completion tip as the OK path.
        /// </summary>
        private static void clearForm_FormClosed(object sender, EventArgs e)
        {
            retailForm.lblTip.Text = "交班已完成，请开始新的交易";
        }

        /// <summary>
        /// 交班明细查询
        /// </summary>
        internal static void QueryClearPos()
        {
            // Opens a modal dialog for looking up handover details; nothing is read back from it.
            QueryClearPosInput InputForm = new QueryClearPosInput();
            InputForm.ShowDialog();
        }

    }
}
