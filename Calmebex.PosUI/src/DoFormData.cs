/*
 * Loads a stored retail bill back into the retail form: header amounts, detail grid rows and
 * member card details fetched from a remote service. NewDoFormData must run first, because it
 * stores the form in a static field that every other method writes to. doMainData calls
 * GetVipCardInfoById, which can clear the shared RetailVar.GetVipSuccess flag. The bill's money
 * and promotion fields are copied only while that flag stays true. GetVipCardInfoByIdWhilePrint
 * makes the same service call but returns only the card code, and it turns every failure into an
 * empty string.
 */
using System;
using Calmebex.Enums;
using System.Windows.Forms;
using Calmebex.PosBLL;
using Calmebex.AppUtils;
using System.Collections.Generic;
using Calmebex.PosModel;
using LitJson;
using Calmebex.AppUtils.Logging;

namespace Calmebex.PosUI
{
    public static class DoFormData
    {
        #region 设置form
        /// <summary>
        /// Shared target of every method here. It stays null until NewDoFormData runs, so an
        /// earlier call throws NullReferenceException on the first form access.
        /// </summary>
        private static RetailForm mainForm;
        public static void NewDoFormData(Form form)
        {
            // Casting through object lets any Form be passed, but a form that is not a RetailForm
            // throws InvalidCastException here.
            mainForm = (RetailForm)(object)form;
        }
        #endregion

        /// <summary>
        /// 主表对控件赋值
        /// </summary>
        /// <param name="bill"></param>
        internal static void doMainData(BillIndex bill)
        {
            // Reset on each call so a failure from a previous bill does not block this one. Only
            // the offline branch below or a failed card request sets it to false.
            RetailVar.GetVipSuccess = true;
            // The network check runs before the null check, so a null bill falls through to the
            // else branch and is skipped; a bill without a card (VipCardID <= 0) still loads
            // offline.
            if (NetWork.SystemNetWorkStatus != NetWorkStatus.ConnectToService && bill != null && bill.VipCardID>0)
            {
                mainForm.lblTip.Text = "联网失败！";               
                RetailVar.GetVipSuccess = false;              
            }
            else 
            {
                if (bill != null)
                {
                    GetVipCardInfoById(bill.VipCardID, bill.Draft);
                   
                    // An unknown, expired, disabled or lost card still leaves this flag true, so
                    // the bill fields load without a card. Only a failed network check or request
                    // skips them.
                    if (RetailVar.GetVipSuccess)
                    {
                        RetailVar.posBillNumberID = bill.PosBillNumberID;
                        mainForm.BillCode.Text = bill.BillCode;
                        mainForm.TotalMoney.Text = bill.TotalMoney.ToString("0.00");
                        mainForm.PreferenceMoney.Text = bill.PreferenceMoney.ToString("0.00");
                        // Bill type 307 stores cash with the opposite sign, so the value is
                        // negated for display; a stored -12.50 shows as 12.50.
                        mainForm.CashMoney.Text = (bill.BillType == 307 ? (-bill.CashMoney) : bill.CashMoney).ToString("0.00");
                        mainForm.ChangeMoney=(bill.ChangeMoney).ToString("0.00");
                        mainForm.PreMoney = (bill.PreMoney).ToString("0.00");
                        mainForm.lbMoling.Visible = true;
                        mainForm.lbmolingshow.Visible = true;                   
                        mainForm.lbmolingshow.Text = (bill.PreMoney).ToString("0.00");    
                        mainForm.CouponCode = bill.CouponCode;
                        RetailVar.PromoRuleId = (decimal)bill.PromoRuleId;
                        RetailVar.PromotionMsg = bill.PromotionMsg;
                        RetailVar.BillDescription = bill.BillDescription;//挂单描述
                    }
                }
            }           
        }

        /// <summary>
        /// 克隆原小票信息
        /// </summary>
        /// <param name="details"></param>
        internal static void doDetailData(List<BillDetail> details)
        {
            // Existing rows are cleared first so the grid holds only this bill's lines; an empty
            // list leaves the grid empty.
            mainForm.dgvMain.Rows.Clear();
            foreach (BillDetail detail in details)
            {
                // Rows.Add() returns the new row's index, which is used to fetch the row. The
                // cells are then filled by column name, so each name must exist in dgvMain or the
                // indexer throws.
                int index = mainForm.dgvMain.Rows.Add();
                DataGridViewRow row = mainForm.dgvMain.Rows[index];
                row.Cells["pid"].Value = detail.PID;
                row.Cells["tax"].Value = detail.Tax;
                row.Cells["fullname"].Value = detail.FullName;
                row.Cells["standard"].Value = detail.Standard;
                row.Cells["itemname"].Value = detail.itemname;
                row.Cells["unitname"].Value = detail.UnitName;
                row.Cells["retailprice"].Value = detail.RetailPrice;
                row.Cells["discount"].Value = detail.Discount;
                row.Cells["price"].Value = detail.Price;
                row.Cells["qty"].Value = detail.Qty;
                row.Cells["oldqty"].Value = detail.OldQty;
                row.Cells["retailtotal"].Value = detail.RetailTotal;
                row.Cells["total"].Value = detail.Total;
                row.Cells["unitid"].Value = detail.UnitID;
                row.Cells["unitrate"].Value = detail.UnitRate;
                // Every loaded row starts in state 0, whatever the stored detail held.
                row.Cells["state"].Value = 0;
                row.Cells["itemid"].Value = detail.itemid;
                row.Cells["iscombined"].Value = detail.iscombined;
                row.Cells["id"].Value = detail.ID;
                row.Cells["barcode"].Value = detail.BarCode;
                row.Cells["isgift"].Value = detail.IsGift;
                row.Cells["billcomment"].Value = detail.BillComment;
                row.Cells["usercode"].Value = detail.UserCode;
                row.Cells["promotype"].Value = detail.PromoType;
                row.Cells["name"].Value = detail.Name;
                row.Cells["saleeid"].Value = detail.saleeid;
                row.Cells["saleefullname"].Value = detail.saleefullname;
                row.Cells["saleeusercode"].Value = detail.saleeusercode;
                row.Cells["validdate"].Value = detail.validdate;
                row.Cells["producedate"].Value = detail.producedate;
                row.Cells["goodsnumber"].Value = detail.goodsnumber;
                row.Cells["goodscostprice"].Value = detail.goodscostprice;
                row.Cells["serial"].Value = detail.serial;
                row.Cells["couponcode"].Value = detail.couponcode;
                row.Cells["pricesource"].Value = detail.pricesource;
                row.Cells["ifserial"].Value = detail.ifserial;
                // An empty promotion name and "无" both display as "无", and any other name is shown
                // unchanged. A null name is not equal to "", so it is stored as null.
                row.Cells["showpromoname"].Value = (detail.PromoName == "" || detail.PromoName == "无" ? "无" : detail.PromoName);
                row.Cells["type"].Value = detail.Type;
            }
        }

        /// <summary>
        /// 根据ID获取会员卡信息.
        /// </summary>
        /// <param name="VipCardID">会员卡ID</param>
        public static void GetVipCardInfoById(int VipCardID,int draft)
        {
            // A non-positive ID means no card: the card labels are cleared, no request is sent and
            // GetVipSuccess is left as it was.
            if (VipCardID <= 0)
            {
                mainForm.lblVipCardInfo.Text = string.Empty;
                mainForm.VipCardCode.Text = string.Empty;
                mainForm.lblcZyeMoney.Text = string.Empty;
                mainForm.BeforeCent.Text = string.Empty;
                return;
            }
            
            // The body carries the card ID and the current database name. The address appends a
            // fixed method path to the service base URL, and the request gives up after 30000 ms.
            JsonData jsonData = new JsonData();
            jsonData["VipCardID"] = VipCardID;
            jsonData["database"] = MasterFormManager.DataBase;

            string ServiceAddress = string.Format("{0}GalbeniaServer/GalbeniaServer.Pos.PosLoginService.ajax/GetVipCardInfoByID",
                MasterFormManager.ServiceUrl);

            ServiceRequestParams parameter =
                new ServiceRequestParams { Address = ServiceAddress, MethodParams = jsonData, Timeout = 30000 };
            HttpRequestResult<string, string> result = InvokeService.ServiceRequest<string>(parameter);

            // A failed request sets GetVipSuccess to false, which makes doMainData skip the bill's
            // fields.
            if (!result.Status)
            {
                mainForm.lblTip.Text = "联网失败！";
                RetailVar.GetVipSuccess = false;
                return;
            }
            else if (result.Value != "null")
            {
                // Any reply other than the literal text "null" is parsed into VipCardInfo, and a
                // parsed VipCardID of -1 counts as a wrong card number.
                VipCardInfo vipItem = JsonMapper.ToObject<VipCardInfo>(result.Value);
                if (vipItem.VipCardID == -1)
                {
                    mainForm.lblTip.Text = "会员卡卡号错误";
                }
                else
                {
                    // Only drafts (draft == 1) are checked for expiry, disabled or lost status;
                    // these returns leave the sale without a member card.
                    if (draft == 1)   // 判断草稿单的会员卡有效期
                    {
                        // RetailVar.VipCardId is set to -1 and the labels are blanked before the
                        // checks, so that is the state any early return leaves behind.
                        RetailVar.VipCardId = -1;
                        mainForm.lblVipCardInfo.Text = mainForm.VipCardCode.Text = string.Empty;

                        // Only the date parts are compared, so a card that ends on the server's
                        // current day still passes.
                        if (Convert.ToDateTime(vipItem.EndDate).Date < Convert.ToDateTime(vipItem.serverDate).Date)
                        {
                            mainForm.lblTip.Text = string.Format("该会员卡已过有效期,服务器当前日期为【{0}】", vipItem.serverDate);
                            return;
                        }

                        if (vipItem.deleted == "2")
                        {
                            mainForm.lblTip.Text = "该会员卡已停用";
                            return;
                        }

                        if (vipItem.deleted == "3")
                        {
                            mainForm.lblTip.Text = "该会员卡已挂失";
                            return;
                        }
                    }
                    // Non-draft cards reach this point without the checks above, and drafts reach
                    // it only after passing all three. The card's ID, type, balance and flags are
                    // kept in RetailVar for the rest of the sale.
                    RetailVar.VipCardId = vipItem.VipCardID;
                    RetailVar.VipCardTypeId = vipItem.VipCardTypeID;
                    RetailVar.VipCardIsCz = vipItem.isCz;
                    RetailVar.VipCardIsJf = vipItem.isJf;
                    RetailVar.VipBeforeMoney = vipItem.czYeMoney;
                    mainForm.lblVipCardInfo.Text = string.Format("{0},持卡人：{1},卡余额:{2},卡积分：{3}"
                , vipItem.VipCardCode
                , vipItem.EFullName
                , vipItem.czYeMoney
                , vipItem.totalCent);
                    RetailVar.BID = vipItem.BID;    //保存卡专柜信息
                    RetailVar.VipCardName = vipItem.EFullName;  //保存会员卡名
                    //初始化会员信息
                    mainForm.VipCardCode.Text = vipItem.VipCardCode;
                    mainForm.lblcZyeMoney.Text = vipItem.czYeMoney.ToString();
                    mainForm.BeforeCent.Text = vipItem.totalCent.ToString();
                }
            }
            else
            {
                mainForm.lblTip.Text = "会员卡卡号错误";
            }       
        }


        /// <summary>
        /// Used while printing. It returns the card code only for a positive ID, a connected
        /// network and a matching card, and returns an empty string otherwise. It never touches the
        /// form or RetailVar.
        /// </summary>
        public static string GetVipCardInfoByIdWhilePrint(int VipCardID)
        {
            if (VipCardID <= 0)
            {
                return string.Empty;
            }

            // Any exception, including a parse failure, is logged and becomes an empty string so
            // printing can continue.
            try
            {
                // When offline, the request is skipped rather than left to run until the 30000 ms
                // timeout.
                if(NetWork.SystemNetWorkStatus != NetWorkStatus.ConnectToService)
                    return string.Empty;
                JsonData jsonData = new JsonData();
                jsonData["VipCardID"] = VipCardID;
                jsonData["database"] = MasterFormManager.DataBase;

                string ServiceAddress = string.Format("{0}GalbeniaServer/GalbeniaServer.Pos.PosLoginService.ajax/GetVipCardInfoByID",
                    MasterFormManager.ServiceUrl);

                ServiceRequestParams parameter =
                    new ServiceRequestParams { Address = ServiceAddress, MethodParams = jsonData, Timeout = 30000 };
                HttpRequestResult<string, string> result = InvokeService.ServiceRequest<string>(parameter);

                if (!result.Status)
                {
                    return string.Empty;
                }
                else if (result.Value != "null")
                {
                    VipCardInfo vipItem = JsonMapper.ToObject<VipCardInfo>(result.Value);
                    if (vipItem.VipCardID == -1)
                    {
                        return string.Empty;
                    }
                    return  vipItem.VipCardCode;
                }
                return string.Empty;
            }
            catch
            {
                Log.Error("错误日志：打印时重新取会员卡号异常发生在DoFormData.cs 位置220行");
                return string.Empty;
            }

        }
    }
}
