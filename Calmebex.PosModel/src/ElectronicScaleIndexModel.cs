/*
 * Holds one scale interface's send record: the goods to send and the scale addresses to send them
 * to.
 */
using System;
using System.Collections.Generic;

namespace Calmebex.PosModel
{
    /// <summary>
    /// 一个电子秤接口的下发记录（ElectronicScaleIndex），带要下发的商品和秤的IP地址
    /// </summary>
    public class ElectronicScaleIndexModel
    {
        public int InterfaceId { get; set; }
        public string Comment { get; set; }
        public bool IsSend { get; set; }
        public DateTime CreateDate { get; set; }
        public DateTime LastSendDate { get; set; }
        public DateTime LastUpdate { get; set; }
        public List<ElectronicScalePtypeModel> ptypeList { get; set; }
        public List<ElectronicScaleIpAddressModel> ipAddressList { get; set; }

        /// <summary>
        /// Both lists start empty, so a new record can be filled or iterated at once; the three
        /// DateTime values still read as DateTime.MinValue until set.
        /// </summary>
        public ElectronicScaleIndexModel()
        {
            ptypeList = new List<ElectronicScalePtypeModel>();
            ipAddressList = new List<ElectronicScaleIpAddressModel>();
        }
    }
}
