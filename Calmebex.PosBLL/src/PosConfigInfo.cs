/*
 * Exposes the POS terminal's configuration as static members. The static constructor builds a
 * cache with GetData as its loader. GetData copies the service's config row into a PosConfigInfoMD
 * and, as a side effect, refreshes the PayStyle pay-type table. Most properties read the cached
 * model, turning 0/1 integers into booleans and integers into enums. KtypeId, BtypeId and StypeId
 * query the service on every read instead, and the custom pay members load PayStyle on demand.
 * InvalidateCache and SetPosConfig hand off to the cache.
 */
using System.Data;
using Calmebex.AppUtils;
using Calmebex.Enums;
using Calmebex.PosDAL.IDAL;
using Calmebex.PosModel;

namespace Calmebex.PosBLL
{
    public static class PosConfigInfo
    {
        /// <summary>
        /// The same factory-picked service feeds both the cached load and the direct per-call
        /// reads.
        /// </summary>
        private static IPosConfigInfo loginService = Calmebex.PosDAL.DALFactory.AbstractDALFactory<IPosConfigInfo>.ChooseFactory();
        private static CacheUtils<PosConfigInfoMD> utils;
        /// <summary>
        /// The pay-type table is public and settable. It is filled by each GetData run and by the
        /// custom pay members when it is still null.
        /// </summary>
        public static DataTable PayStyle;
        static PosConfigInfo()
        {
            
            // key must be assigned before the cache is built, because it is passed to the cache
            // and used in GetData's error log.
            key = "PosConfigInfo";
            utils = new CacheUtils<PosConfigInfoMD>(new GetConfigData(GetData), key);
        }
        public static PosConfigInfoMD GetData()
        {
            PosConfigInfoMD tmp = new PosConfigInfoMD();
            // On any exception, the error is logged and the partly filled or empty model is still
            // returned. Properties then read defaults such as 0 or null instead of throwing.
            try
            {
                StringHelper.ConvertProperties<PosConfigInfoMD>(loginService.GetRowData(), tmp);
                PayStyle = loginService.GetPosPayType();
            }
            catch (System.Exception ex)
            {
                Calmebex.AppUtils.Logging.Log.ErrorFormat("读取{0}缓存失败。原因如下：{1}", key, ex);
            }
            return tmp;
        }
        public static void InvalidateCache()
        {
            utils.InvalidateCache();
        }
        #region properties
        private static string key;
        #region 代理配置

        /// <summary>
        /// A plain static value that is not part of the cached model, so cache resets do not touch
        /// it.
        /// </summary>
        public static string BillCode { get; set; }
        private static PosConfigInfoMD rowData
        {
            get
            {
                // Every property below that uses rowData goes through the cache on each read.
                return utils.Data;
            }
        }
        /// <summary>
        /// 获取小票打印格式配置
        /// </summary>
        public static DataTable GetPosColumnConfig()
        {
            // The terminal ID passed here comes from the cached model.
            return loginService.GetPosColumnConfig(ID);
        }
        public static void SetPosConfig(PosConfigInfoMD model)
        {
            utils.ResetData(model);
        }
        public static string KtypeId
        {
            get
            {
                // Reads the row straight from the service on every call, bypassing the cache. A
                // missing ktypeid column makes the indexer throw.
                return loginService.GetRowData()["ktypeid"].ToString();
            }
        }

        /// <summary>
        /// 销售单位btypeId;
        /// </summary>
        public static string BtypeId
        {
            get
            {
                // Same direct, uncached read as KtypeId, on the btypeid column.
                return loginService.GetRowData()["btypeid"].ToString();
            }
        }
        public static string StypeId
        {
            get
            {
                // Same direct, uncached read as KtypeId, on the stypeid column.
                return loginService.GetRowData()["stypeid"].ToString();
            }
        }
        public static int ID
        {
            get
            {
                return rowData.ID;
            }
        }
        public static string UserCode
        {
            get
            {
                return rowData.UserCode;
            }
        }
        public static string FullName
        {
            get
            {
                return rowData.FullName;
            }
        }

        public static string KUserCode
        {
            get { return rowData.KUserCode; }
            // Setters write to the object returned by utils.Data; nothing is sent to the service.
            set { rowData.KUserCode = value; }
        }

        public static string KFullName
        {
            get { return rowData.KFullName; }
            set { rowData.KFullName = value; }
        }     

        public static string bfullname
        {
            get { return rowData.bfullname; }
            set { rowData.bfullname = value; }
        }

        public static string CompanyName
        {
            get
            {
                return rowData.CompanyName;
            }
        }
        public static string CompanyTel
        {
            get
            {
                return rowData.CompanyTel;
            }
        }
        public static int SID
        {
            get
            {
                return rowData.SID;
            }
        }
        public static int StypePriceType
        {
            get
            {
                return rowData.StypePriceType;
            }
        }   
        public static string SUserCode
        {
            get
            {
                return rowData.SUserCode;
            }
        }
        public static string SFullName
        {
            get
            {
                return rowData.SFullName;
            }
        }
        /// <summary>
        /// 单位ID btypeid
        /// </summary>
        public static int BID
        {
            get
            {
                return rowData.BID;
            }
            set
            {
                // Writes into the cached model only, like the other setters.
                rowData.BID = value;
            }
        }
        /// <summary>
        /// 仓库
        /// </summary>
        public static int KID
        {
            get
            {
                return rowData.KID;

            }
            set
            {
                rowData.KID = value;
            }
        }
        /// <summary>
        /// 刷卡类型
        /// </summary>
        public static int BankCardID
        {
            get
            {
                return rowData.BankCardID;
            }
        }
        /// <summary>
        /// 现金类型
        /// </summary>
        public static int CashID
        {
            get
            {
                return rowData.CashID;
            }
        }

        /// <summary>
        /// 扣可用余额类型
        /// </summary>
        public static int VIPMoneyID
        {
            get
            {
                return rowData.VIPMoneyID;
            }
        }

        /// <summary>
        /// 优惠券
        /// </summary>
        public static int CouponMoneyID
        {
            get
            {
                return rowData.CouponMoneyID;
            }
        }

        /// <summary>
        /// 权限校验方式：passtype
        /// </summary>
        public static int PassType
        {
            get
            {
                return rowData.PassType;
            }
        }
        /// <summary>
        /// 是否允许选择导购员
        /// </summary>
        public static int PermitSaleEmployee
        {
            get
            {
                return rowData.PermitSaleEmployee;
            }
        }
        /// <summary>
        /// 是否记住操作员账号
        /// </summary>
        public static bool rememberemployee
        {
            // Flags like this are true only for a stored value of exactly 1; any other number
            // reads false.
            get { return rowData.rememberemployee == 1; }
        }
        /// <summary>
        /// 是否开启启用多账户支付
        /// </summary>
        public static bool enablemultipleaccounts
        {
            get { return rowData.enablemultipleaccounts == 1; }
        }
        /// <summary>
        /// 是否启用往来单位功能
        /// </summary>
        public static bool enablebtype
        {
            get { return rowData.enablebtype == 1; }
        }
        /// <summary>
        /// 是否自动匹配促销活动[1、自动匹配2、手动选择]
        /// </summary>
        public static bool autopromotions
        {
            // A stored 1 (automatic matching) reads true; 2 (manual choice) or any other value
            // reads false.
            get { return rowData.autopromotions == 1; }
        }
        /// <summary>
        /// POS机是否直接过账[0、需要过账1、无需过账]
        /// </summary>
        public static bool posnotposting
        {
            // A stored 1 (no posting needed) reads true, and 0 reads false.
            get { return rowData.posnotposting == 1; }
        }
        /// <summary>
        /// 金额清零方式： canclezeroway
        /// </summary>
        public static CancleZeroWay canclezeroway
        {
            // Integer-to-enum casts do no range check: a number with no matching member passes
            // through as that number.
            get { return (CancleZeroWay)rowData.canclezeroway; }
        }


        /// <summary>
        /// 金额清零类型： canclezerotype
        /// </summary>
        public static CancleZeroType canclezerotype
        {
            get { return (CancleZeroType)rowData.canclezerotype; }
        }


        /// <summary>
        /// 销售价低于最低销售价提示lowlowestsaleprice
        /// </summary>
        public static PricePrompt lowlowestsaleprice
        {
            get { return (PricePrompt)rowData.lowlowestsaleprice; }
        }


        /// <summary>
        /// 售价低于最后进价提示  lowlastbuyprice
        /// </summary>
        public static PricePrompt lowlastbuyprice
        {
            get { return (PricePrompt)rowData.lowlastbuyprice; }
        }

        /// <summary>
        /// 售价高于最高售价提示 highhighestsaleprice
        /// </summary>
        public static PricePrompt highhighestsaleprice
        {
            get { return (PricePrompt)rowData.highhighestsaleprice; }
        }
        /// <summary>
        /// 售价低于平均成本提示 lowavgcostprice
        /// </summary>
        public static PricePrompt lowavgcostprice
        {
            get { return (PricePrompt)rowData.lowavgcostprice; }
        }

        /// <summary>
        /// 收银界面条码查询方式：codesearchway
        /// </summary>
        public static int codesearchway
        {
            get { return rowData.codesearchway; }
        }


        /// <summary>
        /// 库存查询范围 stockqueryrange
        /// </summary>
        public static StockQueryRange stockqueryrange
        {
            get { return (StockQueryRange)rowData.stockqueryrange; }
        }

        public static bool permitmakevipcard
        {
            get
            {
                // Returns true regardless of the stored configuration.
                return true;
            }
        }

        public static bool permitvipcardrecharge
        {
            get
            {
                // Returns true regardless of the stored configuration.
                return true;
            }
        }
        /// <summary>
        /// 5、POS机显示批次号    permitshowbatchno
        /// </summary>
        public static bool permitshowbatchno
        {
            get { return rowData.permitshowbatchno == 1; }
        }

        /// <summary>
        /// 6、POS机保存无货单    permitsavenonnumber
        /// </summary>
        public static bool permitsavenonnumber
        {
            get { return rowData.permitsavenonnumber == 1; }
        }

        /// <summary>
        /// displayadvpic 显示广告商品插播图[0不显示 1显示]
        /// </summary>
        public static bool displayadvpic
        {
            get { return rowData.displayadvpic == 1; }
        }

        /// <summary>
        /// displayptypepic商品图片[0不显示 1显示]
        /// </summary>
        public static bool displayptypepic
        {
            get { return rowData.displayptypepic == 1; }
        }

        /// <summary>
        /// 停留秒数 frequencysecond
        /// </summary>
        public static int frequencysecond
        {
            get { return rowData.frequencysecond; }
        }

        /// <summary>
        /// 支付入账类型ID 支付宝
        /// </summary>
        public static int AlipayID
        {
            get { return rowData.alipayid; }
        }

        ///  <summary>
        ///  通联扫码支付
        ///  </summary>
        public static int AllInPayID
        {
            get { return rowData.allinpayid; }
        }

        ///  <summary>
        /// 微信支付
        /// </summary>
        public static int WxPayID
        {
            get { return rowData.wxpayid; }
        }
        ///  <summary>
        /// 积分宝支付
        /// </summary>
        public static int JFPayID
        {
            get { return rowData.JFPayId; }
        }

        public static int DealBtypeAtypeid
        {
            get
            {
                // A fixed -1, not read from configuration.
                return -1;
            }
        }
        /// <summary>
        /// 自定义支付类型
        /// </summary>
        public static int CustomPay1
        {
            // Loads the pay types on demand; throws when no pay type has usercode 998, or when
            // AtypeProject is not an integer; the name properties below do not have those
            // failures.
            get
            {
                // The pay table is loaded here only if neither GetData nor an earlier call has
                // filled it.
                if (PayStyle == null)
                    PayStyle = loginService.GetPosPayType();
                DataRow[] dr = PayStyle.Select(" usercode=998");
                return int.Parse(dr[0]["AtypeProject"].ToString());
            }
        }
     
        /// <summary>
        /// Mirrors CustomPay1 for usercode 999, with the same failures when no such row exists or
        /// AtypeProject is not an integer.
        /// </summary>
        public static int CustomPay2
        {
            get
            {
                if (PayStyle == null)
                    PayStyle = loginService.GetPosPayType();
                DataRow[] dr = PayStyle.Select(" usercode=999");
                return int.Parse(dr[0]["AtypeProject"].ToString());
            }
        }
        /// <summary>
        /// 自定义支付名称
        /// </summary>
        public static string CustomPayName1
        {
            get
            {

                if (PayStyle == null)
                    PayStyle = loginService.GetPosPayType();
                DataRow[] dr = PayStyle.Select(" usercode=998");
                // Returns an empty string when no pay type has usercode 998.
                return dr.Length > 0 ? dr[0]["FullName"].ToString() : "";
            }

        }
        public static string CustomPayName2
        {
            get
            {
                if (PayStyle == null)
                    PayStyle = loginService.GetPosPayType();
                DataRow[] dr = PayStyle.Select(" usercode=999");
                // Returns an empty string when no pay type has usercode 999.
                return dr.Length > 0 ? dr[0]["FullName"].ToString() : "";
            }
        }
        /// <summary>
        /// 拼音编码
        /// </summary>
        public static string pycode
        {
            get
            {
                return rowData.pycode;
            }
        }

        /// <summary>
        /// 启用月结
        /// </summary>
        public static bool EnableMonthEnd
        {
            get
            {
                // Read as a boolean straight from the model, unlike the 0/1 integer flags.
                return rowData.enablemonthend;
            }
        }

        /// <summary>
        /// 允许调拨新增商品
        /// </summary>
        public static bool AllowTransferGoods
        {
            get
            {
                return rowData.allowtransfergoods == 1;
            }
        }

        /// <summary>
        /// 同样商品只显示一条数据设置
        /// </summary>
        public static bool samegoodsumqty
        {
            get { return rowData.samegoodsumqty==1; }
        }

        /// <summary>
        /// 首次打开价签应用程序读取显示配置
        /// </summary>
        public static int pricebillindexid
        {
            get { return rowData.pricebillindexid; }
        }

        /// <summary>
        /// serialptypejs
        /// 配置中传1 计算为按册返回2为补位后面按册
        /// </summary>
        public static int serialptypejs
        {
            get { return rowData.serialptypejs; }
        }


        /// <summary>
        /// [0、收银界面余额退款（模拟退款方式为目的）1、收银界面输入清空（不模拟退款方式）]
        /// </summary>
        private static int autozerouiValue;
        /// <summary>
        /// Backed by a plain static field rather than the cached model, so it starts at 0 and is
        /// not touched by cache resets.
        /// </summary>
        public static int autozeroui
        {
            get { return PosConfigInfo.autozerouiValue; }
            set { PosConfigInfo.autozerouiValue = value; }
        }

        /// <summary>
        /// forefroegroundstock
        /// </summary>
        public static bool ForeFroegroundStock
        {
            get { return rowData.forefroegroundstock == 1; }
        }

        /// <summary>
        /// 配置会员价设置
        /// </summary>
        public static string vippriceset
        {
            get {
                // "0" is returned when the model holds null, as after a failed load.
                if (null == rowData.vippriceset)
                    return "0";
                return rowData.vippriceset; 
            }
        }

        public static string weightpriceset
        {
            get
            {
                // "1" is returned when the model holds null.
                if (null == rowData.weightpriceset)
                    return "1";
                return rowData.weightpriceset;

            }
        }


        /// <summary>
        /// 配置前台打印条码
        /// </summary> 
        public static int barcodetype
        {
            get { return rowData.barcodetype; }
        }
        /// <summary>
        /// 适用于客户端明细中输入条码 根据当前小票方式对应的价格方案来显示实际扣率
        /// </summary> 
        public static PrePriceType preprice
        {
            // Unchecked cast, like the other enum properties.
            get { return (PrePriceType)rowData.prepricenum; }
        }
        /// <summary>
        /// PrePriceType转字符串
        /// </summary>
        public static string PrePriceTypeString()
        {
            string pre = "";
            // Maps the stored price scheme to a price column name. Dspprice maps to "retailprice",
            // the same as Retailprice. A number matching no case returns an empty string.
            switch (rowData.prepricenum)
            {
                case (int)PrePriceType.Retailprice:
                    pre = "retailprice";
                    break;
                case (int)PrePriceType.Presaleprice1:
                    pre = "presaleprice1";
                    break;
                case (int)PrePriceType.Presaleprice2:
                    pre = "presaleprice2";
                    break;
                case (int)PrePriceType.Presaleprice3:
                    pre = "presaleprice3";
                    break;
                case (int)PrePriceType.Presaleprice4:
                    pre = "presaleprice4";
                    break;
                case (int)PrePriceType.Presaleprice5:
                    pre = "presaleprice5";
                    break;
                case (int)PrePriceType.Presaleprice6:
                    pre = "presaleprice6";
                    break;
                case (int)PrePriceType.Presaleprice7:
                    pre = "presaleprice7";
                    break;
                case (int)PrePriceType.Presaleprice8:
                    pre = "presaleprice8";
                    break;
                case (int)PrePriceType.Presaleprice9:
                    pre = "presaleprice9";
                    break;
                case (int)PrePriceType.Presaleprice10:
                    pre = "presaleprice10";
                    break;
                case (int)PrePriceType.Dspprice:
                    pre = "retailprice";
                    break;
                case (int)PrePriceType.TopSalePrice:
                    pre = "topsaleprice";
                    break;
                case (int)PrePriceType.LowSalePrice:
                    pre = "lowsaleprice";
                    break;
            }
            return pre;
        }
        #endregion
        #endregion
    }
}
