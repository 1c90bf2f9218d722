/*
 * Holds one electronic-scale interface configuration as plain settable properties with no logic or
 * validation.
 */
using System;

namespace Calmebex.PosModel
{
    /// <summary>
    /// 电子秤接口设置（ElectronicScaleInterfaceConfig），从服务器下载后按属性名同步到本地表
    /// </summary>
    public class ElectronicScaleInterfaceConfigModel
    {
        public int ID { get; set; }
        public string InterfaceCode { get; set; }
        public string InterfaceName { get; set; }
        public int ElectronicScaleTypeId { get; set; }
        public int EntryCodeFormatId { get; set; }
        /// <summary>
        /// SendPrice is a string, while SendCode and SendName are ints; no value is converted or
        /// checked here.
        /// </summary>
        public string SendPrice { get; set; }
        /// <summary>
        /// QtyDigitLenth and MoneyDigitLenth keep the spelling shown; nothing here limits their
        /// range.
        /// </summary>
        public int QtyDigitLenth { get; set; }
        public int MoneyDigitLenth { get; set; }
        public int SendCode { get; set; }
        public int SendName { get; set; }
        public string Comment { get; set; }
        public DateTime CreateDate { get; set; }
        public DateTime UpdateTime { get; set; }
        public string EtypeId { get; set; }
        public string UpdateE { get; set; }
    }
}
