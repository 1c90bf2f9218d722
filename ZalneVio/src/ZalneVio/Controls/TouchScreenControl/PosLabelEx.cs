/*
 * A label that, when AutoResizeParent is on, sets its parent's width after each of its own size
 * changes. The new width is its right edge plus its right margin and the parent's right padding,
 * e.g. Right 120, margin 3 and padding 5 give 128.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace ZalneVio.Controls.TouchScreenControl
{
    /// <summary>
    /// 标签：AutoResizeParent为true时，标签大小改变后父容器跟着调整宽度，正好容下标签
    /// </summary>
    public class PosLabelEx : Label
    {
        [Category("CustomProperty"), DefaultValue(false), Description("标签大小改变时是否调整父容器的宽度")]
        public bool AutoResizeParent { get; set; }

        protected override void OnSizeChanged(EventArgs e)
        {
            base.OnSizeChanged(e);
            if (AutoResizeParent && this.Parent != null)
                this.Parent.Width = this.Right + this.Margin.Right + this.Parent.Padding.Right;
        }
    }
}
