/*
 * Carries the form that runs a promotion together with the chosen promotion id and name;
 * PromoHelper.CreatePager builds one per promotion.
 */
using System.Windows.Forms;

namespace Calmebex.PosUI.Promo
{
    /// <summary>
    /// 促销执行的上下文：执行促销的前台窗体和所选的促销方案
    /// </summary>
    public class PromoContext
    {
        public PromoContext(Form owningForm)
        {
            // OwningForm is set only here, because its setter is private.
            OwningForm = owningForm;
        }

        /// <summary>
        /// 执行促销的前台窗体（零售单）
        /// </summary>
        public Form OwningForm { get; private set; }

        /// <summary>
        /// 促销方案ID
        /// </summary>
        public int PromoIndexID { get; set; }

        /// <summary>
        /// 促销方案名称
        /// </summary>
        public string PromoName { get; set; }

        public PromoContext Clone()
        {
            // MemberwiseClone is shallow: the copy shares the same OwningForm, and changing id or
            // name on the copy leaves the original unchanged.
            return (PromoContext)this.MemberwiseClone();
        }
    }
}
