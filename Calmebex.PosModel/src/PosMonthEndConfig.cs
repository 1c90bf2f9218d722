/*
 * Holds one month-end cutoff for a POS; year and month are unchecked ints, and enddate and endtime
 * are separate DateTime values.
 */
using System;

namespace Calmebex.PosModel
{
    /// <summary>
    /// 月结日期设置（PosMonthEndConfig）
    /// </summary>
    public class PosMonthEndConfig
    {
        public int posid { get; set; }
        public int year { get; set; }
        public int month { get; set; }
        public DateTime enddate { get; set; }
        public DateTime endtime { get; set; }
    }
}
