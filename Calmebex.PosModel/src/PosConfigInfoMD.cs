/*
 * Holds one store and POS configuration as plain settable properties: code and name pairs, numeric
 * ids, payment account ids and many integer switches. Of the switches, only enablemonthend is a
 * bool; the others are ints, so an unset switch reads as 0.
 */
namespace Calmebex.PosModel
{
    /// <summary>
    /// 门店/POS机设置（PosConfigInfo）。
    /// Property names are the column names of the local table: the downloaded settings become a
    /// table row by these names, and the cached settings are read back from the row by them.
    /// </summary>
    public class PosConfigInfoMD
    {
        public int ID { get; set; }
        /// <summary>
        /// UserCode/FullName, KUserCode/KFullName and SUserCode/SFullName are code-and-name pairs
        /// next to the ids SID, BID and KID; nothing keeps a pair consistent with its id.
        /// </summary>
        public string UserCode { get; set; }
        public string FullName { get; set; }
        public string KUserCode { get; set; }
        public string KFullName { get; set; }
        public string SUserCode { get; set; }
        public string SFullName { get; set; }
        public int StypePriceType { get; set; }
        public string CompanyName { get; set; }
        public string CompanyTel { get; set; }
        public int SID { get; set; }
        public int BID { get; set; }
        public int KID { get; set; }
        public string bfullname { get; set; }
        /// <summary>
        /// BankCardID, CashID, VIPMoneyID and CouponMoneyID read as 0 when unset, so a 0 here
        /// cannot be told apart from a missing account.
        /// </summary>
        public int BankCardID { get; set; }
        public int CashID { get; set; }
        public int VIPMoneyID { get; set; }
        public int CouponMoneyID { get; set; }
        /// <summary>
        /// From PassType down, most entries are int switches with no range checks; the meaning of
        /// each value is decided by the code that reads it.
        /// </summary>
        public int PassType { get; set; }
        public int PermitSaleEmployee { get; set; }
        public int rememberemployee { get; set; }
        public int enablemultipleaccounts { get; set; }
        public int enablebtype { get; set; }
        public int autopromotions { get; set; }
        public int posnotposting { get; set; }
        public int canclezeroway { get; set; }
        public int canclezerotype { get; set; }
        public int lowlowestsaleprice { get; set; }
        public int lowlastbuyprice { get; set; }
        public int highhighestsaleprice { get; set; }
        public int lowavgcostprice { get; set; }
        public int codesearchway { get; set; }
        public int stockqueryrange { get; set; }
        public int permitmakevipcard { get; set; }
        public int permitvipcardrecharge { get; set; }
        public int permitshowbatchno { get; set; }
        public int permitshowbatchtime { get; set; }
        public int permitsavenonnumber { get; set; }
        public int displayadvpic { get; set; }
        public int displayptypepic { get; set; }
        public int frequencysecond { get; set; }
        /// <summary>
        /// alipayid, allinpayid, wxpayid and JFPayId follow the same pattern as the account ids
        /// above and also read as 0 when unset.
        /// </summary>
        public int alipayid { get; set; }
        public int allinpayid { get; set; }
        public int wxpayid { get; set; }
        public int JFPayId { get; set; }
        public string pycode { get; set; }
        /// <summary>
        /// enablemonthend is the only bool here, so unlike the int switches it can hold only two
        /// states.
        /// </summary>
        public bool enablemonthend { get; set; }
        public int allowtransfergoods { get; set; }
        public int samegoodsumqty { get; set; }
        public int pricebillindexid { get; set; }
        public int serialptypejs { get; set; }
        public int forefroegroundstock { get; set; }
        /// <summary>
        /// vippriceset and weightpriceset are free strings; nothing here checks their format.
        /// </summary>
        public string vippriceset { get; set; }
        public string weightpriceset { get; set; }
        public int barcodetype { get; set; }
        public int prepricenum { get; set; }
    }
}
