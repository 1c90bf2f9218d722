/*
 * Picks a customer from local data: Query fills the grid from BTypeManager.Get using the trimmed
 * quick-find text, and Pick copies the current row's bid and fullname into the public BID and
 * BFullName fields.
 */
using System;
using Calmebex.PosBLL;
using ZalneVio.Controls;

namespace Calmebex.PosUI
{
    /// <summary>
    /// 切换客户：按编号或名称选择往来单位（本机的客户资料）
    /// </summary>
    public class BtypeSelector : ListSelectorForm
    {
        public int BID;
        public string BFullName;
        private TextBoxPos txtFilter;

        public BtypeSelector()
            : base("客户信息选择列表", 504)
        {
            txtFilter = AddFilter("快速查找", 240);
            AddColumn("bid", "bid", false);
            AddColumn("usercode", "客户编号");
            AddColumn("fullname", "客户名称");
        }

        protected override void Query()
        {
            grid.DataSource = BTypeManager.Get(txtFilter.Text.Trim());
        }

        /// <summary>
        /// Reads the grid's current row and always reports success.
        /// </summary>
        protected override bool Pick()
        {
            BID = Convert.ToInt32(grid.CurrentRow.Cells["bid"].Value);
            BFullName = Convert.ToString(grid.CurrentRow.Cells["fullname"].Value);
            return true;
        }
    }
}
