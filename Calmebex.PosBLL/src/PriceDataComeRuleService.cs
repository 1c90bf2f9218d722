/*
 * Fetches rule-based prices through an IPriceRule data service and normalises the amounts with
 * DigitUtils before returning them. The service comes from AbstractDALFactory once, in a static
 * field, and all instances share it. The weighed and custom-price lookups also pass along the
 * price-type string read from PosConfigInfo.
 */
namespace Calmebex.PosBLL
{
    using System.Data;
    using Calmebex.PosModel;
    using Calmebex.PosDAL.IDAL;
    using Calmebex.PosDAL.DALFactory;

    public class PriceDataComeRuleService
    {
        static IPriceRule priceRuleService = AbstractDALFactory<IPriceRule>.ChooseFactory();
        /// <summary>
        /// 获取满足优先级最高的价格信息
        /// </summary>
        public DataRow GetPriceFormRule(string pid, string eid, string vipcardtypeid, string unitid, string unitrate, bool IsCombinePrice, string itemid, string iscombined, int bid)
        {
            // The data layer picks the highest-priority price row for this product, enterprise,
            // VIP card type, unit and combination settings.
            DataRow dr = priceRuleService.GetRowPrice(pid, eid, vipcardtypeid, unitid, unitrate, IsCombinePrice, itemid, iscombined, bid);
            // When no rule matches, the result is null rather than an empty row.
            if (dr == null) return null;

            // Overwrites the three amount columns in place on the returned row, so the caller gets
            // normalised values.
            dr["discountprice"] = DigitUtils.ToPrice(dr["discountprice"]);
            dr["discount"] = DigitUtils.ToDiscount(dr["discount"]);
            dr["price"] = DigitUtils.ToPrice(dr["price"]);

            return dr;
        }
        /// <summary>
        /// 获取全场规则里面的称重商品的优先价(商户自定义名称)信息
        /// </summary>
        public decimal GetRowStypePrice(string pid, string unitid, bool isstypeprice)
        {
            // The configured price-type string is read on every call and passed to the data layer
            // along with the product and unit.
            string pretype = PosConfigInfo.PrePriceTypeString();
            decimal price = priceRuleService.GetRowStypePrice(pid, unitid, isstypeprice, pretype);
            return DigitUtils.ToPrice(price);
        }

        public decimal GetRowStypePrice(string pid, bool isstypeprice)
        {
            // Same as the unit overload, without a unit filter.
            string pretype = PosConfigInfo.PrePriceTypeString();
            decimal price = priceRuleService.GetRowStypePrice(pid, isstypeprice, pretype);
            return DigitUtils.ToPrice(price);
        }

        public decimal GetRowWeightPrice(string pid, bool isstypeprice)
        {
            // Weighed-goods price without a unit filter; the result is normalised with ToPrice.
            string pretype = PosConfigInfo.PrePriceTypeString();
            decimal price = priceRuleService.GetRowWeightPrice(pid, isstypeprice, pretype);
            return DigitUtils.ToPrice(price);
        }

        public decimal GetRowWeightPrice(string pid, string unitid, bool isstypeprice)
        {
            string pretype = PosConfigInfo.PrePriceTypeString();
            decimal price = priceRuleService.GetRowWeightPrice(pid, unitid, isstypeprice, pretype);
            return DigitUtils.ToPrice(price);
        }
    }
}
