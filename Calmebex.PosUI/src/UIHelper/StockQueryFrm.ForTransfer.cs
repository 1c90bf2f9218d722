/*
 * Checks a requested goods quantity against stock queried through StockQueryFrm and, when the user
 * agrees, opens a StockQueryFrm for the shortfall. The RetailForm used by GetStockGoodsCount lives
 * in a static field, set by NewStockQueryForTransfer or CheckEditGoodsCountIsEnough. TransferGoods
 * does not set it, so one of those two must run first.
 */
using Calmebex.PosUI.UIHelper;
using System.Windows.Forms;
using Calmebex.MessageBoxForm;

namespace Calmebex.PosUI.UIHelper
{
    static class StockQueryForTransfer
    {
        /// <summary>
        /// Shared by every caller; the last form stored wins.
        /// </summary>
        private static RetailForm retail { get; set; }

        public static void NewStockQueryForTransfer(RetailForm Retail)
        {
            retail = Retail;
        }

        /// <summary>
        /// 检查修改后的商品数量与对应总部库存
        /// </summary>
        /// <param name="goodsCount"></param>
        /// <param name="filter"></param>
        /// <returns>假如数量修改大于库存量,返回False,否则返回True</returns>
        internal static bool CheckEditGoodsCountIsEnough(decimal goodsCount, string filter, RetailForm retailForm)
        {
            retail = retailForm;
            var stockGoodsCount = GetStockGoodsCount(filter);
            // A null stock count counts as enough, so only a known count can refuse: 5 against 3
            // returns false, and 3 against 3 returns true.
            if (stockGoodsCount.HasValue && goodsCount > stockGoodsCount) return false;
            return true;
        }

        /// <summary>
        /// 发起调货请求
        /// </summary>
        /// <param name="goodsCount">要购买的商品数量</param>
        /// <param name="filter">查询条件</param>
        /// <param name="retailForm">查询前台实例</param>
        internal static void TransferGoods(decimal goodsCount, string filter, RetailForm retailForm)
        {
            var result = ExtMessageBox.Show("当前商品'" + filter +
                                            "'库存不足，是否发起调货申请？", "消息提示",
                MessageBoxButtons.YesNo);
            if (result != DialogResult.Yes) return;
            // Expects the query to return a value; a null result makes Value throw
            // InvalidOperationException.
            var stockGoodsCount = GetStockGoodsCount(filter).Value;
            // Only the shortfall is requested, for example 5 wanted with 3 in stock gives 2.
            var transfCount = goodsCount - stockGoodsCount;
            StockQueryFrm SQFrm = new StockQueryFrm(transfCount, filter,retailForm);//新建库存查询窗体
            SQFrm.ShowDialog();
            SQFrm.Dispose();
        }


        private static decimal? GetStockGoodsCount(string filter)
        {
            StockQueryFrm SQFrm = new StockQueryFrm(filter, retail);//新建库存查询窗体
            decimal? stockGoodsCount = SQFrm.QueryGoodsCount();
            SQFrm.Dispose();
            return stockGoodsCount;
        }
    }
}
