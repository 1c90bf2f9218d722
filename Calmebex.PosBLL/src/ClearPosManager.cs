/*
 * Assembles and stores the point-of-sale clearing (清机) summary. GetClearData reads everything
 * recorded since the clearing start time through the shared static data service: in and out money,
 * sales total rows and per-account amounts. It then folds in VIP card charges and coupon bills
 * through the two private helpers before deriving change and the difference figure. SetClearData
 * marks a summary as cleared and saves it under the current clear ID, and the two GetClearPosData
 * overloads read saved summaries back with their money fields passed through ToTotal(). Operator
 * and terminal details come from the static UserInfo and PosConfigInfo.
 */
using Calmebex.Enums;
using Calmebex.PosDAL.DALFactory;
using Calmebex.PosDAL.IDAL;
using Calmebex.PosModel;
using Calmebex.PosModel.Coupon;
using System;
using System.Collections.Generic;
using System.Data;

namespace Calmebex.PosBLL
{
    /// <summary>
    /// 清机
    /// </summary>
    public class ClearPosManager
    {
        /// <summary>
        /// Created once by the factory for this interface and shared by every method in the class.
        /// </summary>
        static IClearPosService clearPosService = AbstractDALFactory<IClearPosService>.ChooseFactory();
             
        /// <summary>
        /// 是否清机结束或未交班
        /// </summary>
        /// <returns></returns>
        public static bool IsFinishOutMoney()
        {         
            return clearPosService.IsFinishOutMoney();
        }

        /// <summary>
        /// 获取清机数据
        /// </summary>
        /// <param name="EID"></param>
        /// <returns></returns>
        public static ClearPosEntity GetClearPosData(int EID)
        {
            ClearPosEntity entity = clearPosService.GetClearPosData(EID);
            if(entity == null)
                return entity;

            // Each money field is replaced by its ToTotal() result; the two coupon amounts are
            // left as read, unlike in the list overload.
            entity.CreditMoney = entity.CreditMoney.ToTotal();
            entity.DifferenceMoney = entity.DifferenceMoney.ToTotal();
            entity.InMoney = entity.InMoney.ToTotal();
            entity.PreferenceMoney = entity.PreferenceMoney.ToTotal();
            entity.TotalInMoney = entity.TotalInMoney.ToTotal();
            entity.TotalMoney = entity.TotalMoney.ToTotal();
            entity.OutMoney = entity.OutMoney.ToTotal();
            entity.CustomPay1Money = entity.CustomPay1Money.ToTotal();
            entity.CustomPay2Money = entity.CustomPay2Money.ToTotal();
            return entity;
        }

        /// <summary>
        /// 获取清机数据
        /// </summary>
        /// <returns></returns>
        public static List<ClearPosEntity> GetClearPosData(Dictionary<string,string> queryParameter)
        {
            List<ClearPosEntity> list = clearPosService.GetClearPosData(queryParameter);
            // A null list is returned as is; an empty list passes through the loop unchanged.
            if(list == null)
                return list;

            foreach (ClearPosEntity item in list)
            {
                item.CreditMoney = item.CreditMoney.ToTotal();
                item.DifferenceMoney = item.DifferenceMoney.ToTotal();
                item.InMoney = item.InMoney.ToTotal();
                item.PreferenceMoney = item.PreferenceMoney.ToTotal();
                item.TotalInMoney = item.TotalInMoney.ToTotal();
                item.TotalMoney = item.TotalMoney.ToTotal();
                item.OutMoney = item.OutMoney.ToTotal();
                item.CouponPayMoney = item.CouponPayMoney.ToTotal();
                item.CouponOutMoney = item.CouponOutMoney.ToTotal();
                item.CustomPay1Money = item.CustomPay1Money.ToTotal();
                item.CustomPay2Money = item.CustomPay2Money.ToTotal();
            }
            return list;
        }
       
        /// <summary>
        /// 是否清机结束或未交班
        /// </summary>
        /// <returns></returns>
        public static bool IsClearOver(int EID)
        {
            return clearPosService.IsClearOver(EID);
        }

        /// <summary>
        /// 设置清机资料
        /// </summary>
        /// <param name="EID"></param>
        /// <param name="data"></param>
        /// <returns></returns>
        public static ClearPosEntity SetClearData(int EID, ClearPosEntity data)
        {
            // An empty clear ID means there is no clearing record to save against, so nothing is
            // written and data is left untouched.
            string id = clearPosService.GetClearID(EID);
            if(id == string.Empty)
                return null;
            // IsClear is set on the caller's object before saving, so it stays 1 even when the
            // save fails and null is returned.
            data.IsClear = 1;
            bool success =  clearPosService.SavePosClearInfo(data, id);
            if (success)
                return data;
            else
                return null;
        }

        /// <summary>
        /// 获取清机资料
        /// </summary>
        /// <param name="EID"></param>
        /// <param name="id"></param>
        /// <returns></returns>
        public static ClearPosEntity GetClearData(int EID, ref string id)
        {
            // id is written through the ref parameter first, so the caller receives the clear ID
            // even when a later step returns null.
            id = clearPosService.GetClearID(EID);
            if(id == string.Empty)
                return null;
            // Every query below is bounded by this start time string; without one there is no
            // period to summarise.
            string start = clearPosService.GetClearStartTime(EID);
            if (start == string.Empty)
                return null;
            decimal inMoney = clearPosService.GetInMoney(EID,start);
            // The stored out amount is negated here, so a recorded 50 becomes -50 and the
            // DifferenceMoney formula below ends up adding it back.
            decimal outMoney = -clearPosService.GetOutMoney(EID, start);
            DataTable dt = clearPosService.GetTotalMoney(EID, start);
            // preferenceMoney and prefrenceMoney are separate sums: the first reads the
            // preferencemoney column, the second reads premoney, feeds PreMoney and is taken off
            // TotalInMoney.
            decimal totalMoney = 0, preferenceMoney = 0, prefrenceMoney = 0, totalInMoney = 0, saveinczmoney = 0, changemoney = 0;

            // Each row of the totals table is summed column by column; a null row adds 0.
            foreach (DataRow dr in dt.Rows)
            {
                totalMoney += dr == null ? 0 : Convert.ToDecimal(dr["totalmoney"]);
                preferenceMoney += dr == null ? 0 : Convert.ToDecimal(dr["preferencemoney"]);
                prefrenceMoney += dr == null ? 0 : Convert.ToDecimal(dr["premoney"]);
                totalInMoney += dr == null ? 0 : Convert.ToDecimal(dr["totalinmoney"]);
                saveinczmoney += dr == null ? 0 : Convert.ToDecimal(dr["saveinczmoney"]);
                changemoney += dr == null ? 0 : Convert.ToDecimal(dr["changemoney"]);
            }

            List<BillAccout> lstAccount = clearPosService.GetAccountMoney(EID, start);
            decimal vipThemyMoney = 0;
            ClearPosEntity clearInfo = new ClearPosEntity();
            // Kept on the entity so it can be added to VipCardChargeMoney after the VIP charge
            // helper has run.
            clearInfo.saveinczmoney = saveinczmoney;
            if (lstAccount != null)
            {
                // Account amounts go into the per-payment fields by user code: bill type 305 adds
                // the amount and 307 subtracts it, while other bill types and unlisted codes are
                // ignored. For example a 305 row with code "1" of 100 and a 307 row with code "1"
                // of 30 leave CashMoney at 70.
                foreach(var item in lstAccount)
                {
                    if (item.Billtype == 305)
                    {
                        switch (item.UserCode)
                        {
                            case "3":
                                clearInfo.WxpayMoney += item.ATotal;
                                break;
                            case "9":
                                clearInfo.JFPayMoney += item.ATotal;
                                break;
                            case "4":
                                clearInfo.AlipayMoney += item.ATotal;
                                break;
                            case "6":
                                clearInfo.DealBTypeMoney += item.ATotal;
                                break;
                            case "1":
                                clearInfo.CashMoney += item.ATotal;
                                break;
                            case "10":
                                clearInfo.BankMoney += item.ATotal;
                                break;
                            case "5":
                                clearInfo.VipCardMoney += item.ATotal;
                                break;
                            case "8":
                                clearInfo.CouponPayMoney += item.ATotal;
                                break;
                            case "2":
                                clearInfo.AllInpayMoney += item.ATotal;
                                break;
                            case "998":
                                clearInfo.CustomPay1Money += item.ATotal;
                                break;
                            case "999":
                                clearInfo.CustomPay2Money += item.ATotal;
                                break;
                            default:
                                break;
                        }
                    }
                    if (item.Billtype == 307)
                    {
                        switch (item.UserCode)
                        {
                            case "3":
                                clearInfo.WxpayMoney -= item.ATotal;
                                break;
                            case "9":
                                clearInfo.JFPayMoney -= item.ATotal;
                                break;
                            case "4":
                                clearInfo.AlipayMoney -= item.ATotal;
                                break;
                            case "6":
                                clearInfo.DealBTypeMoney -= item.ATotal;
                                break;
                            case "1":
                                clearInfo.CashMoney -= item.ATotal;
                                break;
                            case "10":
                                clearInfo.BankMoney -= item.ATotal;
                                break;
                            case "5":
                                clearInfo.VipCardMoney -= item.ATotal;
                                break;
                            case "8":
                                clearInfo.CouponPayMoney -= item.ATotal;
                                break;
                            case "2":
                                clearInfo.AllInpayMoney -= item.ATotal;
                                break;
                            case "998":
                                clearInfo.CustomPay1Money -= item.ATotal;
                                break;
                            case "999":
                                clearInfo.CustomPay2Money -= item.ATotal;
                                break;
                            default:
                                break;
                        }
                    }
                }

            }

            // The entity is stamped with the operator, the terminal and a period running from the
            // stored start to the current time.
            clearInfo.EID = EID;
            clearInfo.Usercode = UserInfo.UserCode;
            clearInfo.Employee = UserInfo.FullName;
            clearInfo.StartTime = start;
            //清机单含充值预付款
            clearInfo.PreMoney = prefrenceMoney + vipThemyMoney;
            clearInfo.EndTime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
            clearInfo.PosNumber = PosConfigInfo.UserCode;
            clearInfo.PosFullName = PosConfigInfo.FullName;
            // Money fields get ToTotal() of the sums, but DifferenceMoney below is computed from
            // the raw inMoney and outMoney.
            clearInfo.InMoney= inMoney.ToTotal();
            clearInfo.OutMoney = outMoney.ToTotal();
            clearInfo.TotalMoney = totalMoney.ToTotal();
            clearInfo.PreferenceMoney = preferenceMoney.ToTotal();
            clearInfo.TotalInMoney = totalInMoney.ToTotal();
            // The premoney sum is taken out of the received total: totalinmoney 500 and premoney
            // 50 give TotalInMoney 450.
            clearInfo.TotalInMoney = clearInfo.TotalInMoney - prefrenceMoney;

            // Order matters: the VIP charge helper and then the coupon helper add onto the fields
            // set above, including TotalInMoney, PreMoney, PreferenceMoney and the per-payment
            // amounts, so those assignments must come first.
            SummeryVipChargeMoney(clearInfo, start, EID);//统计会员卡充值流水

            //优惠券发券退券收银金额统计
            clearInfo.VipCardChargeMoney += clearInfo.saveinczmoney;
            SumCouponBillMoney(clearInfo, start, EID);

            // Both helpers deduct change from the cash they add and add it to ChangeMoney; here
            // the sales change joins it and the whole ChangeMoney is put back into CashMoney.
            clearInfo.ChangeMoney += changemoney;
            clearInfo.CashMoney += clearInfo.ChangeMoney;
            // Worked example: inMoney 200, stored out 50 (outMoney -50), CashMoney 370 and
            // ChangeMoney 20 give 200 + 370 + 50 - 20 = 600 before ToTotal().
            clearInfo.DifferenceMoney = (inMoney + clearInfo.CashMoney - outMoney - clearInfo.ChangeMoney).ToTotal();

            return clearInfo;
        }

        //发优惠券
        private static void SumCouponBillMoney(ClearPosEntity data,string starttime,int EID)
        {
            // With no end time ClearQuery covers every coupon bill from the start time on; it
            // returns null when there are none, hence the early return. Convert.ToDateTime throws
            // if the start string cannot be parsed.
            List<CouponManager.CouponClearData> datas= CouponManager.ClearQuery(EID, Convert.ToDateTime(starttime), null);
            if (datas == null) return;

            foreach (var item in datas)
            {
                // ClearQuery has already taken PreMoney off TotalInMoney, so adding it back gives
                // the bill's full amount: a bill of 100 with 30 prepaid adds 100 here, 70 to
                // TotalInMoney and 30 to PreMoney.
                data.CouponOutMoney += item.TotalInMoney + item.PreMoney;//实际发出去的优惠券=收款+充值预付款
                data.TotalInMoney += item.TotalInMoney;
                data.PreferenceMoney += item.PreferenceMoney;
                data.ChangeMoney += item.ChangeMoney;
                data.PreMoney += item.PreMoney;//优惠券CouponPayMoney中包含预付款金额
                data.WxpayMoney += item.WxpayMoney;
                data.AlipayMoney += item.AlipayMoney;
                data.AllInpayMoney += item.AllInpayMoney;
                // ClearQuery reports cash before change, so the bill's change is deducted here;
                // GetClearData later adds ChangeMoney back into CashMoney.
                data.CashMoney += (item.CashMoney - item.ChangeMoney);
                data.DealBTypeMoney += item.DealBTypeMoney;
                                
            }
        }
        //会员卡充值收银金额统计
        private static void SummeryVipChargeMoney(ClearPosEntity entity,string startTime,int eid)
        {
            // Charges are read from the clearing start time on; a null or empty result leaves the
            // entity unchanged.
            List<VipCardChargeIndex> data = VipCardChargeIndexManager.Query(eid, Convert.ToDateTime(startTime));
            if (data == null || data.Count == 0) return;
            foreach (VipCardChargeIndex item in data)
            {
                entity.VipCardChargeMoney += item.ChargeMoney;
                entity.PreMoney += item.PreMoney;
                entity.PreferenceMoney += item.PrefrenceMoney;
                entity.TotalInMoney += item.CheckOutMoney;
                entity.ChangeMoney += item.ChangeMoney;

                // A charge without account rows still counts toward the totals above; it just adds
                // nothing to any payment field.
                if (item.Accounts == null) continue;
                foreach (var account in item.Accounts)
                {
                    // Each account adds to the matching payment field; credit card and VIP card
                    // both go to BankMoney, and styles not listed are ignored.
                    switch (account.PaySTyle)
                    {
                        case (PayStyle.WeChatPay):
                            entity.WxpayMoney += account.Money;
                            break;
                        case (PayStyle.AliPay):
                            entity.AlipayMoney += account.Money;
                            break;
                        case (PayStyle.AllInPay):
                            entity.AllInpayMoney += account.Money;
                            break;
                        case (PayStyle.DealBType):
                            entity.DealBTypeMoney += account.Money;
                            break;
                        case (PayStyle.Cash):
                            // The charge's change is deducted from its cash amount, matching the
                            // change added to ChangeMoney above, which GetClearData later adds
                            // back into CashMoney.
                            entity.CashMoney += (account.Money - item.ChangeMoney);
                            break;
                        case (PayStyle.CreditCard):
                        case (PayStyle.VipCard):
                            entity.BankMoney += account.Money;
                            break;
                        case PayStyle.CustomPay1:
                            entity.CustomPay1Money += account.Money;
                            break;
                        case PayStyle.CustomPay2:
                            entity.CustomPay2Money += account.Money;
                            break;
                        default:
                            break;
                    }
                }
            }
        }
    }
}
