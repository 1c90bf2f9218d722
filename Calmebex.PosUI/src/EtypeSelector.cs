/*
 * Lets the user pick a salesperson from a filtered grid with three columns bound to saleeid,
 * usercode and fullname. Query rebinds the grid to the employee lookup for the trimmed filter
 * text. Pick stores the current row's cells for the caller and reports success.
 */
using System.Windows.Forms;
using Calmebex.PosBLL;
using ZalneVio.Controls;

namespace Calmebex.PosUI
{
    /// <summary>
    /// 经手人选择（本机的营业员）：cellCollection 为选中行的单元格（SaleEid、UserCode、Fullname）
    /// </summary>
    public class EtypeSelector : ListSelectorForm
    {
        public DataGridViewCellCollection cellCollection;
        private TextBoxPos txtFilter;

        public EtypeSelector()
            : base("经手人选择", 504)
        {
            txtFilter = AddFilter("快速查找", 240);
            AddColumn("SaleEid", "SaleEid", false).DataPropertyName = "saleeid";
            AddColumn("UserCode", "编号").DataPropertyName = "usercode";
            AddColumn("Fullname", "姓名").DataPropertyName = "fullname";
        }

        protected override void Query()
        {
            grid.DataSource = new Employee().GetSaleManWithCondition(txtFilter.Text.Trim());
        }

        protected override bool Pick()
        {
            // Keeps the whole cell collection, so the caller reads SaleEid, UserCode and Fullname
            // by the column names set in the constructor.
            cellCollection = grid.CurrentRow.Cells;
            return true;
        }
    }
}
