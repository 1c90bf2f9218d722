/*
 * Holds the current operator's permission string and answers whether a given OperatorLimit is
 * granted by reading the character at that limit's enum value. The named boolean properties are
 * shortcuts that check the stored string.
 */
namespace Calmebex.PosUI.UIHelper
{
    /// <summary>
    /// 当前操作员的权限：登录时得到的权限串（每一位对应一个 OperatorLimit 的值，'1' 为有权限）
    /// </summary>
    public static class Limit
    {
        /// <summary>
        /// 当前操作员的权限串
        /// </summary>
        public static string LimitString { get; set; }

        /// <summary>
        /// 权限串 lim 中是否有权限 limit（超出权限串长度的视为没有）
        /// </summary>
        public static bool HasLimit(OperatorLimit limit, string lim)
        {
            int index = (int)limit;
            // For example, with "0110" a limit whose enum value is 2 reads '1' and is granted,
            // while a limit with value 4 lies past the end and is refused; a null or empty string
            // refuses every limit.
            return !string.IsNullOrEmpty(lim) && index >= 0 && index < lim.Length && lim[index] == '1';
        }

        /// <summary>
        /// 当前操作员是否有权限 limit
        /// </summary>
        public static bool HasLimit(OperatorLimit limit)
        {
            // LimitString is read on every call, so replacing it after login takes effect
            // immediately.
            return HasLimit(limit, LimitString);
        }

        /// <summary>
        /// Each property rereads LimitString through HasLimit; none of them caches a result.
        /// </summary>
        public static bool LIMIT_CHECKCOSTPRICE { get { return HasLimit(OperatorLimit.LIMIT_CHECKCOSTPRICE); } }
        public static bool LIMIT_NPOS_CLEANINGMACHINE_PRINT { get { return HasLimit(OperatorLimit.LIMIT_NPOS_CLEANINGMACHINE_PRINT); } }
        public static bool LIMIT_NPOS_DAYACCOUNTDEL { get { return HasLimit(OperatorLimit.LIMIT_NPOS_DAYACCOUNTDEL); } }
        public static bool LIMIT_NPOS_DAYACCOUNTSEARCH { get { return HasLimit(OperatorLimit.LIMIT_NPOS_DAYACCOUNTSEARCH); } }
        public static bool LIMIT_NPOS_INMONEY { get { return HasLimit(OperatorLimit.LIMIT_NPOS_INMONEY); } }
        public static bool LIMIT_NPOS_INOUTMONEYSEARCH { get { return HasLimit(OperatorLimit.LIMIT_NPOS_INOUTMONEYSEARCH); } }
        public static bool LIMIT_NPOS_OUTMONEY { get { return HasLimit(OperatorLimit.LIMIT_NPOS_OUTMONEY); } }
        public static bool LIMIT_NPOS_SEARCHOTHENCLEANINGMACHINE { get { return HasLimit(OperatorLimit.LIMIT_NPOS_SEARCHOTHENCLEANINGMACHINE); } }
        public static bool LIMIT_POS_TRANS_BILL_SHOWCELL { get { return HasLimit(OperatorLimit.LIMIT_POS_TRANS_BILL_SHOWCELL); } }
        public static bool LIMIT_POS_TRANS_GETCHECK_QUERY_EXPORT { get { return HasLimit(OperatorLimit.LIMIT_POS_TRANS_GETCHECK_QUERY_EXPORT); } }
        public static bool LIMIT_POS_TRANS_PTYPE_REPORT { get { return HasLimit(OperatorLimit.LIMIT_POS_TRANS_PTYPE_REPORT); } }
    }
}
