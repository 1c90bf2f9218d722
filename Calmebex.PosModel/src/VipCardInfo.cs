namespace Calmebex.PosModel
{
    /// <summary>
    /// 服务器返回的会员卡信息；VipCardID 为 -1 表示卡号错误
    /// </summary>
    public class VipCardInfo
    {
        public int VipCardID { get; set; }
        public string VipCardCode { get; set; }
        public int VipCardTypeID { get; set; }
        public string EFullName { get; set; }
        public string tel { get; set; }
        public string comment { get; set; }
        public int BID { get; set; }
        public bool isCz { get; set; }
        public bool isJf { get; set; }

        /// <summary>
        /// 储值余额
        /// </summary>
        public decimal czYeMoney { get; set; }

        /// <summary>
        /// 本门店可用的储值余额
        /// </summary>
        public decimal stypeczyemoney { get; set; }

        /// <summary>
        /// 卡上总积分
        /// </summary>
        public decimal totalCent { get; set; }

        /// <summary>
        /// 卡密码，空表示没有密码
        /// </summary>
        public string pWord { get; set; }

        /// <summary>
        /// "2" 停用，"3" 挂失
        /// </summary>
        public string deleted { get; set; }

        public string EndDate { get; set; }

        /// <summary>
        /// 服务器当前日期
        /// </summary>
        public string serverDate { get; set; }
    }
}
