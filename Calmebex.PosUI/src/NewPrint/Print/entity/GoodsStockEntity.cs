/*
 * Holds what a stock-count printout needs: the POS name, the stock name and the list of stock
 * rows.
 */
using System.Collections.Generic;
using Calmebex.PosModel;

namespace Calmebex.PosUI.NewPrint.Print.entity
{
    /// <summary>
    /// 库存盘点打印的数据
    /// </summary>
    public class GoodsStockEntity
    {
        public string PosName;
        public string StockName;
        public List<GoodsStockInfo> list;
    }
}
