/*
 * Runs one promotion on the current bill. It checks that the bill is in Write or Promo state and
 * has rows, then lets the cashier pick from the schemes PromoHelper finds applicable. A scheme
 * already applied is refused. Otherwise the pager PromoHelper builds for the scheme is executed,
 * and the grid is redrawn only when execution reports success.
 */
using System.Data;
using System.Windows.Forms;
using Calmebex.Enums;
using Calmebex.PosModel;
using Calmebex.PosUI.Promo;

namespace Calmebex.PosUI
{
    /// <summary>
    /// 零售单：促销
    /// </summary>
    public partial class RetailForm
    {
        /// <summary>
        /// 促销：从当前单据适用的促销方案中选择一个执行
        /// </summary>
        partial void Do_btnPromotion()
        {
            if (RetailVar.RetailCurrState != RetailState.Write && RetailVar.RetailCurrState != RetailState.Promo)
            {
                lblTip.Text = "当前状态下【促销】功能无效！";
                return;
            }
            if (dgvMain.Rows.Count == 0)
            {
                lblTip.Text = "没有可促销的商品";
                return;
            }
            DataTable promoList = PromoHelper.GetPromoList(this);
            if (promoList == null || promoList.Rows.Count == 0)
            {
                lblTip.Text = "当前单据没有适用的促销方案";
                return;
            }
            DataRow promo;
            // The selected row is read before the selector is disposed; Cancel leaves the bill
            // unchanged.
            using (PromoSelector selector = new PromoSelector(promoList))
            {
                if (selector.ShowDialog(this) != DialogResult.OK) return;
                promo = selector.SelectedPromo;
            }
            // PromoIDs is a comma-separated list, and wrapping both sides in commas makes the
            // match exact: id 1 is not found in "11,12" because ",1," is not in ",11,12,".
            if (("," + RetailVar.PromoIDs + ",").Contains("," + promo["id"] + ","))
            {
                lblTip.Text = "该促销方案已经执行";
                return;
            }
            PromoTypeExecuteBasePager pager = PromoHelper.CreatePager(promo, this);
            // A null pager means PromoHelper has no handler for that scheme, and nothing is
            // changed.
            if (pager == null)
            {
                lblTip.Text = "不支持的促销方式";
                return;
            }
            if (pager.Execute())
                DoChangeGrid();
        }
    }
}
