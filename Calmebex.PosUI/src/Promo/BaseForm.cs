/*
 * The base form for promotion rule pages. An executing pager fills PageParams and subscribes to
 * OkClick. When a subclass calls DoOk, the handlers run first and can set Cancel to keep the form
 * open; otherwise the dialog closes with OK.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Calmebex.PosSkin;

namespace Calmebex.PosUI.Promo
{
    /// <summary>
    /// 促销规则页面的基类：促销执行页（Pager）传入页面参数，点击确定时通知执行页执行促销
    /// </summary>
    public class BaseForm : SkinForm
    {
        /// <summary>
        /// The dictionary starts empty, so reads work before a pager assigns its own.
        /// </summary>
        private Dictionary<string, object> pageParams = new Dictionary<string, object>();

        /// <summary>
        /// 页面参数：promoid 促销方案ID，ptypeinfo 参与促销的商品，totalmoney 参与促销的金额
        /// </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Dictionary<string, object> PageParams
        {
            get { return pageParams; }
            // The setter replaces the whole dictionary rather than merging into it.
            set { pageParams = value; }
        }

        /// <summary>
        /// 标题字体
        /// </summary>
        public Font CaptionFont { get; set; }

        /// <summary>
        /// 标题栏高度
        /// </summary>
        public int CaptionHeight { get; set; }

        /// <summary>
        /// 点击确定时触发，执行页在这里执行促销
        /// </summary>
        public event CancelEventHandler OkClick;

        /// <summary>
        /// 确定：通知执行页，未被取消时窗口返回OK
        /// </summary>
        protected void DoOk()
        {
            // If there are no subscribers, Cancel stays false and the form closes with OK.
            CancelEventArgs e = new CancelEventArgs();
            if (OkClick != null)
                OkClick(this, e);
            if (!e.Cancel)
                this.DialogResult = DialogResult.OK;
        }
    }
}
