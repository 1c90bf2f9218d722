/*
 * An EventArgs whose only payload is the finished settlement's context.
 */
using System;

namespace Calmebex.PosModel
{
    /// <summary>
    /// 结算完成时带出结算结果
    /// </summary>
    public class BalanceEventArgs : EventArgs
    {
        public BalanceContext Context { get; set; }
    }
}
