/*
 * Base class for running a promotion. A subclass supplies the rule form and the code that applies
 * the chosen rule to the retail bill. This class builds that form, fills it with what the bill's
 * lines offer, and records the promotion on the bill afterwards. Execute shows the form modally
 * and applies the rule from its OkClick; ExecuteAuto loads the form's data without showing it and
 * applies the rule only if IsRuleMet accepts it. Both paths end in EndPromo unless the subclass
 * set cancelPromo. The form is kept in targetForm so GetRuleData reads from the same form that was
 * shown or loaded.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using Calmebex.AppUtils;
using Calmebex.Enums;
using Calmebex.PosBLL;
using Calmebex.PosModel;

namespace Calmebex.PosUI.Promo
{
    /// <summary>
    /// 促销执行页的基类：打开促销规则页面（手工促销）或不显示页面直接读取规则（结算时自动促销），
    /// 由子类把规则执行到零售单上
    /// </summary>
    public abstract class PromoTypeExecuteBasePager
    {
        /// <summary>
        /// Extra values copied into the rule form's PageParams before the fixed keys are set; never
        /// null after construction.
        /// </summary>
        private Dictionary<string, object> pageParams;
        /// <summary>
        /// Rule form made by CreateTargetForm, either in Execute or lazily in GetRuleData;
        /// GetRuleData only creates one while this is null.
        /// </summary>
        private BaseForm targetForm;
        /// <summary>
        /// Cache for GetPromoPtype holding pconfig, ptype and doublediscount, loaded on first use.
        /// </summary>
        private Dictionary<string, object> promoPtype;
        /// <summary>
        /// Set only inside the form's OkClick handler, so closing the form any other way makes
        /// Execute return false.
        /// </summary>
        private bool executed = false;

        /// <summary>
        /// 促销说明，执行后记入单据
        /// </summary>
        protected string promoDesc = string.Empty;

        /// <summary>
        /// 促销被取消（不满足条件或放弃选择）
        /// </summary>
        protected bool cancelPromo = false;

        protected PromoTypeExecuteBasePager(Dictionary<string, object> pageParams, PromoContext listParams)
        {
            // A null pageParams becomes an empty dictionary so CreateTargetForm can loop over it
            // without a check.
            this.pageParams = pageParams ?? new Dictionary<string, object>();
            this.Context = listParams;
        }

        /// <summary>
        /// 促销上下文
        /// </summary>
        public PromoContext Context { get; private set; }

        /// <summary>
        /// 促销规则页面
        /// </summary>
        protected abstract BaseForm GetTargetForm();

        /// <summary>
        /// 把促销规则执行到零售单
        /// </summary>
        protected abstract void PromoDetailsExecuteResult(object sender, CancelEventArgs e);

        /// <summary>
        /// 手工促销：显示促销规则页面，确定后执行
        /// </summary>
        /// <returns>促销已执行</returns>
        public bool Execute()
        {
            targetForm = CreateTargetForm();
            // This handler runs while the dialog is still open. The subclass may set cancelPromo
            // there, and executed records that OK was pressed at all.
            targetForm.OkClick += delegate(object sender, CancelEventArgs e)
            {
                PromoDetailsExecuteResult(sender, e);
                executed = true;
            };
            targetForm.ShowDialog(Context.OwningForm);
            // EndPromo must run before Dispose because it calls GetRuleData, which reads the rule
            // from targetForm.
            if (executed && !cancelPromo)
                EndPromo();
            targetForm.Dispose();
            return executed && !cancelPromo;
        }

        /// <summary>
        /// 自动促销：不显示页面，满足促销条件时直接执行
        /// </summary>
        /// <returns>促销已执行</returns>
        public bool ExecuteAuto()
        {
            try
            {
                // GetRuleData creates and loads targetForm here without showing it. A rule that
                // IsRuleMet rejects returns false with no change to the bill.
                if (!IsRuleMet(GetRuleData()))
                    return false;
                // The pager passes itself as sender and a fresh CancelEventArgs in place of the
                // arguments the form's OkClick would pass.
                PromoDetailsExecuteResult(this, new CancelEventArgs());
                if (!cancelPromo)
                    EndPromo();
            }
            finally
            {
                // The form is disposed even when the rule check or the subclass throws.
                if (targetForm != null)
                    targetForm.Dispose();
            }
            return !cancelPromo;
        }

        /// <summary>
        /// 促销规则：显示过的页面返回页面上选定的规则，否则加载页面数据（不显示）后返回
        /// </summary>
        public Dictionary<string, object> GetRuleData()
        {
            // Only a form not yet created is created and loaded here; a form shown by Execute is
            // read as it is.
            if (targetForm == null)
            {
                targetForm = CreateTargetForm();
                ((IPromoReturn<Dictionary<string, object>>)targetForm).LoadData();
            }
            // The form from GetTargetForm must implement IRuleDataForm, and on the unshown path
            // IPromoReturn as well, or these casts throw InvalidCastException.
            return ((IRuleDataForm)targetForm).GetRuleData();
        }

        /// <summary>
        /// 统计参与促销的商品：按商品汇总基本单位数量和金额
        /// </summary>
        /// <param name="listData">零售单商品行</param>
        /// <param name="totalMoney">参与促销的金额</param>
        /// <param name="action">促销规则页面</param>
        /// <param name="Pconfig">1 只有指定商品参与促销</param>
        /// <param name="doublediscount">1 折上折有效</param>
        /// <returns>details 商品列表（ptypeid,fullname,usercode,qty,totalmoney），totalqty 总数量</returns>
        protected virtual Dictionary<string, object> QueryPromoPtypeQty(IList<Dictionary<string, object>> listData, ref decimal totalMoney, BaseForm action, string Pconfig, int doublediscount)
        {
            // Lines of the same product are merged into one detail by pid. Example: lines with qty
            // 2 at unitrate 6 and qty 1 at unitrate 1 give one detail with qty 13 (after
            // DigitUtils.ToQty rounding), and totalmoney is the sum of both totals.
            List<Dictionary<string, object>> details = new List<Dictionary<string, object>>();
            decimal totalqty = 0;
            foreach (Dictionary<string, object> item in listData)
            {
                if (!IsPromoData(item, Pconfig, doublediscount))
                    continue;
                string pid = item["pid"].ToString();
                // qty times unitrate puts every line into the same unit before summing.
                decimal qty = DigitUtils.ToQty(Convert.ToDecimal(item["qty"]) * Convert.ToDecimal(item["unitrate"]));
                decimal total = Convert.ToDecimal(item["total"]);
                Dictionary<string, object> detail = details.Find(d => d["ptypeid"].ToString() == pid);
                if (detail == null)
                {
                    detail = new Dictionary<string, object>() { { "ptypeid", pid }, { "fullname", item["fullname"] }, { "usercode", item["usercode"] }, { "qty", 0m }, { "totalmoney", 0m } };
                    details.Add(detail);
                }
                detail["qty"] = (decimal)detail["qty"] + qty;
                detail["totalmoney"] = (decimal)detail["totalmoney"] + total;
                totalqty += qty;
                // totalMoney is a ref parameter, so it is added to rather than replaced;
                // CreateTargetForm passes in 0.
                totalMoney += total;
            }
            return new Dictionary<string, object>() { { "details", details }, { "totalqty", totalqty } };
        }

        /// <summary>
        /// 零售单中参与本促销的商品行
        /// </summary>
        protected List<DataGridViewRow> GetPromoRows()
        {
            RetailForm retail = (RetailForm)Context.OwningForm;
            Dictionary<string, object> ptype = GetPromoPtype();
            // Index i is used for both listData and dgvMain.Rows, so ConvertDGVData2List must
            // return one entry per grid row in grid order.
            IList<Dictionary<string, object>> listData = StringHelper.ConvertDGVData2List(retail.dgvMain);
            List<DataGridViewRow> rows = new List<DataGridViewRow>();
            for (int i = 0; i < listData.Count; i++)
            {
                if (IsPromoData(listData[i], Convert.ToString(ptype["pconfig"]), Convert.ToInt32(ptype["doublediscount"])))
                    rows.Add(retail.dgvMain.Rows[i]);
            }
            return rows;
        }

        /// <summary>
        /// 商品行是否参与促销：赠品、更正行和数量不为正的行不参与；指定商品时只有指定的商品参与；
        /// 折上折无效时已打折的商品不参与
        /// </summary>
        private bool IsPromoData(Dictionary<string, object> item, string pconfig, int doublediscount)
        {
            // The checks run in order and the first failing one decides. The product list is
            // consulted only when pconfig is "1".
            if (Convert.ToString(item["isgift"]) == "1" || Convert.ToString(item["state"]).StartsWith("J-"))
                return false;
            if (Convert.ToDecimal(item["qty"]) <= 0)
                return false;
            // When doublediscount is not 1, only lines with a discount of exactly 1 pass, so a
            // line at 0.9 is left out. When doublediscount is 1 the discount is not checked.
            if (doublediscount != 1 && Convert.ToDecimal(item["discount"]) != 1)
                return false;
            if (pconfig == "1")
            {
                string pid = Convert.ToString(item["pid"]);
                // The ptype entry is cast to IList and each element to a Dictionary, so the cached
                // settings must have that shape.
                foreach (Dictionary<string, object> p in (IList)GetPromoPtype()["ptype"])
                {
                    if (Convert.ToString(p["ptypeid"]) == pid)
                        return true;
                }
                return false;
            }
            return true;
        }

        /// <summary>
        /// 促销方案的商品设置：pconfig，ptype 指定商品，doublediscount
        /// </summary>
        private Dictionary<string, object> GetPromoPtype()
        {
            // Loaded once per pager instance; later calls reuse the same dictionary.
            if (promoPtype == null)
                promoPtype = PromoManager.GetPromoPtypeQty(Context.PromoIndexID.ToString());
            return promoPtype;
        }

        /// <summary>
        /// 创建促销规则页面并传入页面参数
        /// </summary>
        private BaseForm CreateTargetForm()
        {
            // The subclass's form is created first so QueryPromoPtypeQty can receive it as its
            // action argument.
            BaseForm form = GetTargetForm();
            RetailForm retail = (RetailForm)Context.OwningForm;
            Dictionary<string, object> ptype = GetPromoPtype();
            decimal totalMoney = 0;
            Dictionary<string, object> ptypeinfo = QueryPromoPtypeQty(StringHelper.ConvertDGVData2List(retail.dgvMain), ref totalMoney, form,
                Convert.ToString(ptype["pconfig"]), Convert.ToInt32(ptype["doublediscount"]));
            // Caller-supplied params are copied first, so promoid, ptypeinfo and totalmoney always
            // overwrite any same keys from pageParams.
            foreach (KeyValuePair<string, object> item in pageParams)
                form.PageParams[item.Key] = item.Value;
            form.PageParams["promoid"] = Context.PromoIndexID.ToString();
            form.PageParams["ptypeinfo"] = ptypeinfo;
            form.PageParams["totalmoney"] = totalMoney;
            return form;
        }

        /// <summary>
        /// 规则是否满足：没有规则、没有赠送商品或没有可执行的明细时不满足
        /// </summary>
        private static bool IsRuleMet(Dictionary<string, object> rule)
        {
            // Checked in order: an empty rule fails; a rule with ptypelist, or else details,
            // passes only if that entry is a non-empty list; any other non-empty rule passes.
            // Example: a rule whose ptypelist is empty fails even if details has items, because
            // ptypelist is checked first.
            if (rule == null || rule.Count == 0)
                return false;
            if (rule.ContainsKey("ptypelist"))
                return rule["ptypelist"] is IList && ((IList)rule["ptypelist"]).Count > 0;
            if (rule.ContainsKey("details"))
                return rule["details"] is IList && ((IList)rule["details"]).Count > 0;
            return true;
        }

        /// <summary>
        /// 促销执行后记下促销方案，零售单进入促销状态
        /// </summary>
        private void EndPromo()
        {
            RetailForm retail = (RetailForm)Context.OwningForm;
            string promoid = Context.PromoIndexID.ToString();
            //执行页没有给出促销说明时用规则中的说明
            if (string.IsNullOrEmpty(promoDesc) && GetRuleData().ContainsKey("promotionmsg"))
                promoDesc = GetRuleData()["promotionmsg"].ToString();
            // PromoRuleId and PromoName keep only the latest promotion, while PromoIDs and
            // PromotionMsg accumulate. After promotions 5 and 8, PromoIDs is "5,8", and the
            // messages are joined with a full-width semicolon.
            RetailVar.PromoRuleId = Context.PromoIndexID;
            RetailVar.PromoIDs = string.IsNullOrEmpty(RetailVar.PromoIDs) ? promoid : RetailVar.PromoIDs + "," + promoid;
            RetailVar.PromoName = Context.PromoName;
            RetailVar.PromotionMsg = string.IsNullOrEmpty(RetailVar.PromotionMsg) ? promoDesc : RetailVar.PromotionMsg + "；" + promoDesc;
            RetailVar.SetRetailCurrState(RetailState.Promo);
            // The tip label shows only this promotion's description, not the accumulated message.
            retail.lblTip.Text = promoDesc;
        }
    }
}
