/*
 * Builds a BillIndex from a dictionary of header values, a DataTable of goods lines and an
 * optional balance context, filling same-named public fields by reflection. Header fields come
 * from matching keys. Each goods row becomes a BillDetail through AssemblyDetailPro, after
 * SumGoodTable has optionally merged identical lines. Each payment in the context becomes an
 * account, and balance-style payments with the same type, name and remark are merged into one.
 * SID, KID, POSID and EID are set last from PosConfigInfo and UserInfo.
 */
using System;
using System.Reflection;
using System.Data;
using Calmebex.Enums;
using Calmebex.PosModel;
using System.Collections.Generic;

namespace Calmebex.PosBLL
{
    public  static class DataAssembly
    {
        /// <summary>
        /// 组装表头
        /// </summary>
        /// <param name="BillData"></param>
        public static BillIndex AssemblyBillPro(int style, IDictionary<string, Object> BillData, BalanceContext context = null)
        {
            Type t1 = typeof(BillIndex);
            BillIndex bi = new BillIndex();
            List<BillDetail> bdList = new List<BillDetail>();
            List<BillAccout> baList = new List<BillAccout>();
            // filedl and filed2 hold the details and accounts fields found during the header copy,
            // so that the two lists can be assigned after they are built.
            FieldInfo filedl = null;
            FieldInfo filed2 = null;
            var filedn = t1.GetFields();
            foreach (FieldInfo filed in filedn)
            {
                // A field is copied only when its key exists and the value's text is not empty.
                // The details and accounts fields are always skipped here. Convert.ChangeType
                // throws when a value cannot be turned into the field's type.
                if (filed != null && filed.Name != "details" && filed.Name != "accounts" && BillData.ContainsKey(filed.Name) && BillData[filed.Name].ToString() != "")
                {
                    filed.SetValue(bi, Convert.ChangeType(BillData[filed.Name], filed.FieldType));
                }
                else
                {
                    if (filed.Name == "details")
                        filedl = filed;
                    else if (filed.Name == "accounts")
                        filed2 = filed;
                }
            }

            //商品明细赋值
            DataTable billdt = BillData["dgvMain"] as DataTable;
            // Lines are merged only for style 0 with the samegoodsumqty setting on. The merge
            // edits the table taken from "dgvMain" in place, removing rows from it.
            if (style == 0 && PosConfigInfo.samegoodsumqty) {
                   billdt = SumGoodTable(billdt);
            }
            for (int i = 0; i < billdt.Rows.Count; i++)
            {
                BillDetail bd = AssemblyDetailPro<BillDetail>(billdt.Rows[i]);
                // Promotion IDs from the header go only onto lines whose PromoType is 1; every
                // other line gets an empty string. Each row must have a showpromoname column.
                bd.PromoIDs = bd.PromoType == 1 && BillData.ContainsKey("PromoIDs") ? BillData["PromoIDs"].ToString() : "";
                bd.PromoName = billdt.Rows[i]["showpromoname"].ToString(); //促销名称
                bdList.Add(bd);
                // Each line's quantity is added to TotalQty, starting from whatever value it holds
                // after the header copy.
                bi.TotalQty += bd.Qty;//总数量
                
            }
            // BillIndex must declare a public field named details; the list is set through the
            // field found in the header loop.
            filedl.SetValue(bi, bdList);

            //付款方式赋值
            bi.IsMulAccountPay = Convert.ToBoolean(BillData["IsMulAccountPay"]);
            // Without a balance context, the accounts list is stored empty.
            if (context != null)
            {
                foreach (var item in context.Result)
                {
                    BillAccout ba = new BillAccout();
                    // Only balance-style payments are merged. For example, two such payments of 30
                    // and 20 with the same account type, style name and remark become one account
                    // of 50. Payments of any other style always get their own account.
                    if (item.Style == PayStyle.balancepaystyle)
                    {
                        // Find looks only at accounts already added earlier in this same loop.
                        BillAccout oldba = baList.Find(x =>
                        {
                            if (x.ATypeID == item.ATypeID && x.Paystyle == item.STyleName && x.Comment == item.ReMark)
                            {
                                return true;
                            }
                            return false;
                        });
                        if (oldba != null)
                        {
                            oldba.ATotal += item.Money;
                            oldba.VipTotal += item.VipTotal;
                            oldba.CentToMoney += item.CentToMoney;
                            // The merged entry keeps the other VIP fields of the first matching
                            // payment; later ones add their money, VIP amount and points-to-cash.
                            continue;
                        }
                    }

                    // The account's bill number is copied from bi.PosBillNumberID as the header
                    // copy set it.
                    ba.BillNumberId = bi.PosBillNumberID;
                    ba.ATotal = item.Money;
                    ba.ATypeID = item.ATypeID; //支付入账类型ID 
                    ba.Paystyle = item.STyleName;
                    ba.FullName = item.STyleName;
                    ba.Comment = item.ReMark;//付款备注
                    ba.VipCardID = item.VipCardId;//VIP卡ID
                    ba.VipTotal = item.VipTotal;//VIP卡支付金额
                    ba.VipCardCode = item.VipCardCode;//VIP卡号
                    ba.CentToMoney = item.CentToMoney;//积分抵现金额;
                    ba.VipBeforeMoney = item.VipBeforeMoney;//Vip卡余额
                    ba.VipCardIsJf = item.VipCardIsJf;//前台是否开启可积分，可记消费金额
                    ba.VipCardTypeId = item.VipCardTypeId;// Vip 卡类型ID
                    ba.BeforeCent = (long)item.BeforeCent;//卡上总积分
                    baList.Add(ba);
                }
            }
            filed2.SetValue(bi, baList);
            // These four IDs overwrite any same-named values copied from the header dictionary.
            bi.SID = PosConfigInfo.SID;
            bi.KID = PosConfigInfo.KID;
            bi.POSID = PosConfigInfo.ID;
            bi.EID = UserInfo.EID;

            return bi;
        }

        /// <summary>
        /// 明细组装
        /// </summary>
        /// <param name="dr"></param>
        /// <returns></returns>
        public static U AssemblyDetailPro<U>(DataRow dr) where U:new()
        {
            // Fills each public field of U from the column of the same name. Absent columns and
            // values whose text is empty are skipped, and DBNull also prints as empty, so those
            // fields keep U's defaults. Properties are not filled.
            Type t1 = typeof(U);
            U bd = new U();
            var filedn = t1.GetFields();
            foreach (FieldInfo filed in filedn)
            {
                if (filed != null && dr.Table.Columns.Contains(filed.Name) && dr[filed.Name].ToString() != "")
                {
                    filed.SetValue(bd, Convert.ChangeType(dr[filed.Name], filed.FieldType));
                }
            }
            return bd;
        }
        /// <summary>
        /// 合并重复商品
        /// </summary>
        /// <param name="dt"></param>
        /// <returns></returns>
        public static DataTable SumGoodTable(DataTable dt)
        {
            //采用串行序列号 一个串号对应多个商品的情况不能使用合并功能
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                // Each row with a pid absorbs every later row with the same pid and equal retail
                // price, unit, discount, item name, gift flag, saleeid, goods number, valid date,
                // produce date, bill comment and coupon code. Under actual costing the cost price
                // must also match. Absorbed rows are removed from the table.
                DataRow dr = dt.Rows[i];
                // A row without a pid is never a merge target, and it cannot be absorbed either,
                // because its pid never equals a non-empty one.
                if (dr["pid"] == null || string.IsNullOrEmpty(dr["pid"].ToString())) { continue; }
                decimal Sqty = DigitUtils.ToQty(dr["qty"]);                //商品数量
                string Sserial = (dr["serial"] ?? "").ToString();   //序列号                
                decimal Sretailtotal = DigitUtils.ToTotal(dr["retailtotal"]); //零售金额
                decimal Stotal = DigitUtils.ToTotal(dr["total"]);//应收/退货金额
                // Walks backward from the end, so removing drNext does not shift the rows that are
                // still to be visited.
                for (int j = dt.Rows.Count - 1; j > i; j--)
                {
                    DataRow drNext = dt.Rows[j];
                    if (!drNext["pid"].Equals(dr["pid"])) //商品编码相同时才能合并 活动同一商品合并要名称也相同
                    {
                        continue;
                    }
                    if (!(drNext["retailprice"].Equals(dr["retailprice"]) && drNext["unitid"].Equals(dr["unitid"]) && drNext["discount"].Equals(dr["discount"]) &&
                        drNext["itemname"].Equals(dr["itemname"]) && drNext["IsGift"].Equals(dr["IsGift"]) && drNext["saleeid"].Equals(dr["saleeid"]) && drNext["goodsnumber"].Equals(dr["goodsnumber"]) &&
                        drNext["validdate"].Equals(dr["validdate"]) && drNext["producedate"].Equals(dr["producedate"]) && drNext["billcomment"].Equals(dr["billcomment"])
                        && drNext["couponcode"].Equals(dr["couponcode"]) &&
                        (SysDataCache.costway != CostWay.ActualCost || (SysDataCache.costway == CostWay.ActualCost && DigitUtils.ToPrice(drNext["goodscostprice"] ??"0") == DigitUtils.ToPrice(dr["goodscostprice"]??"0")))
                        ))
                        //当零售价格相同时，才能合并商品单位 商品折扣 商品名称 赠品标识 导购员ID 货品条码 有效日期 生产日期
                    {
                        continue;
                    }
                    string pid = drNext["pid"].ToString();
                    //合并串号
                    if (PtypeManager.IfPtypeSerial( pid))
                    {
                        // Serials of serial-tracked goods are joined with the я separator; for
                        // example, "A" and "B" give "AяB".
                        Sserial += "я" + (drNext["serial"] ?? "").ToString(); 
                    }
                    // Quantities and totals are summed. For example, lines of qty 2, total 10 and
                    // qty 3, total 15 become one line of qty 5, total 25. The first row's values
                    // pass through DigitUtils, while absorbed values use Convert.ToDecimal
                    // directly.
                    Sqty += Convert.ToDecimal(drNext["qty"]);
                    Sretailtotal += Convert.ToDecimal(drNext["retailtotal"]);
                    Stotal += Convert.ToDecimal(drNext["total"]);
                    dt.Rows.Remove(drNext);
                }
                // A merged line whose quantity nets to zero, such as 2 and -2, is removed. i steps
                // back so that the row moving into this position is not skipped.
                if (Sqty == 0)
                {
                    dt.Rows.Remove(dr);
                    i = i - 1;
                    continue;
                }
                decimal Sprice = Convert.ToDecimal(dr["price"]); //单价
                decimal Sretailprice = Convert.ToDecimal(dr["retailprice"]);//零售价
                dr["qty"] = Sqty;
                dr["total"] = Stotal;
                dr["serial"] = Sserial;
                dr["retailtotal"] = Sretailtotal;
            }
            // Runs after all merging so that serials joined from blank entries are tidied in one
            // pass.
            CombineSerial(dt);
            return dt;
        }
        /// <summary>
        /// 序列号中不能含有空值
        /// </summary>
        /// <param name="dt"></param>
        private static void CombineSerial(DataTable dt)
        {
            // Drops empty segments from each serial list. For example, "яAяяB" splits into "",
            // "A", "", "B" and is rebuilt as "AяB". Rows with an empty serial are left alone.
            foreach (DataRow dr in dt.Rows)
            {
                string serval = (dr["serial"] ?? "").ToString();
                if (string.IsNullOrEmpty(serval))
                {
                    continue;
                }
                string[] serialarr = serval.Split('я');
                var result = new System.Text.StringBuilder();
                foreach (var str in serialarr)
                {
                    if (string.IsNullOrEmpty(str))
                    { continue; }
                    result.Append(str + "я");
                }
                dr["serial"] = result.ToString().TrimEnd('я');
            }
        }
    }
}
