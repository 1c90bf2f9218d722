/*
 * Holds the fields of a new membership card as plain properties with no validation.
 */
namespace Calmebex.PosModel.Vip
{
    /// <summary>
    /// 新办会员卡，按属性名序列化后发给服务器
    /// </summary>
    public class vipCard
    {
        public string vipcardcode { get; set; }
        public string vipcardtypeid { get; set; }
        public string etypeid { get; set; }
        public string btypeid { get; set; }
        public string bname { get; set; }
        /// <summary>
        /// bsex is an int code with no range check.
        /// </summary>
        public int bsex { get; set; }
        /// <summary>
        /// bbirthday, createdate and enddate are strings, so the caller decides their format.
        /// </summary>
        public string bbirthday { get; set; }
        public string bidcard { get; set; }
        public string btel { get; set; }
        public string baddr { get; set; }
        public string bpostcode { get; set; }
        public string btrade { get; set; }
        public string pycode { get; set; }
        public string comment { get; set; }
        public string createdate { get; set; }
        public string enddate { get; set; }
        /// <summary>
        /// discounttype is a decimal and deleted is an int; iscz is the only bool here, and it
        /// reads as false when unset.
        /// </summary>
        public decimal discounttype { get; set; }
        public int deleted { get; set; }
        public bool iscz { get; set; }
    }
}
