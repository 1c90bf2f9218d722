/*
 * Adds a constructor that runs the default form setup, then sets the title, hides export, presets
 * the warehouse box to this POS's warehouse and shows only the listed grid columns.
 */
using System;
using System.Windows.Forms;
using Calmebex.PosBLL;

namespace Calmebex.PosUI
{
    public partial class PtypeDeliveryStatForm
    {
        /// <summary>
        /// 要货申请单、门店配送验收：同一查询（GetDeliveryList），要货仓库默认为本仓库，只显示 columns 中的列，不导出
        /// </summary>
        public PtypeDeliveryStatForm(string title, params string[] columns)
            : this()
        {
            this.labelPos1.Text = title;
            this.btnExport.Visible = false;
            this.txtInktype.Text = PosConfigInfo.KFullName;
            this.txtInktype.Tag = PosConfigInfo.KID.ToString();
            foreach (DataGridViewColumn column in this.dataGridViewPos1.Columns)
                column.Visible = Array.IndexOf(columns, column.DataPropertyName) >= 0;
        }
    }
}
