/*
 * Extends DataGridView with column totals and row highlighting under the mouse. When IsSumColumns
 * is true and SummaryColumnsList is not empty, a finished binding, added or removed rows and
 * ResetSummaryList recompute every listed column. An edited cell recomputes only its own column,
 * and only if that column is listed. Each total is reported through SummaryValueChanged with one
 * reused SummaryValueEventArgs instance. Hover highlighting saves a row's colour on mouse enter
 * and restores it on mouse leave; these colours are static fields, so every grid in the process
 * shares them.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using Calmebex.PosSkin;
using System.Windows.Forms;

namespace ZalneVio.Controls
{
    /// <summary>
    /// 数据表格控件
    /// </summary>
    [System.Drawing.ToolboxBitmap(typeof(System.Windows.Forms.DataGridView))]
    public class DataGridViewPos : System.Windows.Forms.DataGridView
    {
        #region Fields
        /// <summary>
        /// IsSumColumns and SummaryColumnsList drive the totals, while SumControlName and
        /// SumColumnName are not read anywhere else in this class.
        /// </summary>
        private bool _isSumColumns = false;
        private Control controlName ;
        private string columnName;
        /// <summary>
        /// Static, so the highlight colour and the saved colours below are shared by every
        /// DataGridViewPos instance, and setting MouseOverHighColor on one grid changes it for all
        /// of them.
        /// </summary>
        private static Color _MouseOverHighColor = Color.SkyBlue;
        /// <summary>
        /// Holds the row colour saved on mouse enter; mouse leave restores it, and a cell click
        /// copies it to _BeforCellSelect.
        /// </summary>
        private static Color _BeforInCellsColor;
        private static Color _BeforCellSelect;
        #endregion
        #region Constructors
        /// <summary>
        /// Initializes a new instance of the <see cref="DataGridViewPos"/> class.
        /// </summary>
        public DataGridViewPos()
            : base()
        {
            // Double buffering, with all painting done in WM_PAINT, reduces flicker when rows are
            // recoloured.
            this.SetStyle(ControlStyles.OptimizedDoubleBuffer | ControlStyles.AllPaintingInWmPaint, true);
            this.UpdateStyles();
        }
        #endregion

        #region Properties

        /// <summary>
        /// 获取或设置值是否合计列
        /// </summary>
        [CategoryAttribute("CustomProperty"), BrowsableAttribute(true),
        Description("是否启用列合计")]
        public bool IsSumColumns
        {
            get
            {
                return _isSumColumns;
            }
            set
            {
                _isSumColumns = value;
            }
        }


        /// <summary>
        /// 放置合计值的控件名
        /// </summary>
        [Description("Form中显示合计的控件")]
        [BrowsableAttribute(true),CategoryAttribute("CustomProperty")]
        public Control SumControlName
        {
            get { return controlName; }
            set { controlName = value; }
        }

        /// <summary>
        /// 合计的列名
        /// </summary>
        [Description("合计的列名")]
        [CategoryAttribute("CustomProperty"), BrowsableAttribute(true)]
        public string SumColumnName
        {
            get { return columnName; }
            set { columnName = value; }
        }


        /// <summary>
        /// 获取或设置鼠标经过时的高亮颜色
        /// </summary>

        [CategoryAttribute("OtherStyle"), BrowsableAttribute(true),
        DefaultValueAttribute(typeof(Color),"SkyBlue"),
         Description("鼠标经过时的高亮颜色")]
        public Color MouseOverHighColor
        {
            get { return _MouseOverHighColor; }
            set { _MouseOverHighColor = value; }
        }


        /// <summary>
        /// 获取或设置是否启用把整行高亮，如启用，SelectionMode也会被设置
        /// </summary>
        [CategoryAttribute("OtherStyle"), BrowsableAttribute(true),
        DefaultValueAttribute(false),
         Description("是否启用鼠标经过时颜色高亮，如启用，SelectionMode也会被设为FullRowSelect")]
        public bool UseMouseOverStyle
        {
            get { return _UseMouseOverStyle; }
            // True switches to FullRowSelect and false to RowHeaderSelect, so turning the style
            // off also replaces any other SelectionMode set earlier.
            set
            {
                if (value)
                    this.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
                else
                    this.SelectionMode = DataGridViewSelectionMode.RowHeaderSelect;

                this._UseMouseOverStyle = value;
            }
        }
        
        /// <summary>
        /// 默认单元格的样式
        /// </summary>
        private DataGridViewCellStyle _DefaultCellStyle = new DataGridViewCellStyle();


        //显示统计列表
        private List<string> summaryColumnsList = new List<string>();
        private bool _UseMouseOverStyle = false;
        /// <summary>
        /// Names of the columns to total. A null list counts as empty in isSum, which turns summing
        /// off.
        /// </summary>
        public List<string> SummaryColumnsList
        {
            get { return summaryColumnsList; }
            set { summaryColumnsList = value; }
        }
       
        #endregion

        #region Overrides

        /// <summary>
        /// Each layout pass resets the default back colour and selection colours from the skin
        /// colour table, so design-time values for these are overwritten.
        /// </summary>
        protected override void OnLayout(LayoutEventArgs e)
        {
            base.OnLayout(e);
            this.DefaultCellStyle.BackColor = Color.WhiteSmoke;
            this.DefaultCellStyle.SelectionBackColor = new SkinFormColorTable().CaptionActive;
            this.DefaultCellStyle.SelectionForeColor = new SkinFormColorTable().Fore;
        }       
        /// <summary>
        /// Numbers the row headers 1 to n, clears the first selected row so that no row looks
        /// preselected, then recomputes all totals.
        /// </summary>
        protected override void OnDataBindingComplete(DataGridViewBindingCompleteEventArgs e)
        {
            base.OnDataBindingComplete(e);
            //设置序列号
            if (this.Rows.Count > 0)
            {
                for (int i = 0; i < this.Rows.Count; i++)
                {
                    this.Rows[i].HeaderCell.Value = (i + 1).ToString();
                }
                //去除预选择状态
                if(this.SelectedRows.Count>0)
                this.SelectedRows[0].Selected = false;
            }
            ControlListSetValue();
                
        }
        /// <summary>
        /// When the mouse leaves a data cell of an unselected row, restores the colour saved on
        /// enter. Header cells have index -1 and are ignored.
        /// </summary>
        protected override void OnCellMouseLeave(DataGridViewCellEventArgs e)
        {
            base.OnCellMouseLeave(e);
            if (this.UseMouseOverStyle)
            {
                //鼠标离开单元格区域
                if (e.RowIndex > -1 && e.ColumnIndex > -1)
                {
                    if (!this.Rows[e.RowIndex].Selected)
                    {
                        this.Rows[e.RowIndex].DefaultCellStyle.BackColor = _BeforInCellsColor;
                    }
                }
            }
        }
        /// <summary>
        /// The colour is saved even when highlighting is off; only the recolouring depends on
        /// UseMouseOverStyle. Selected rows are neither saved nor recoloured.
        /// </summary>
        protected override void OnCellMouseEnter(DataGridViewCellEventArgs e)
        {
            base.OnCellMouseEnter(e);
            //鼠标进入单元格区域
            if (e.RowIndex > -1 && e.ColumnIndex > -1)
            {
                if (!this.Rows[e.RowIndex].Selected)
                {
                    _BeforInCellsColor = this.Rows[e.RowIndex].DefaultCellStyle.BackColor;
                   
                    if (this.UseMouseOverStyle)
                    {
                        this.Rows[e.RowIndex].DefaultCellStyle.BackColor = _MouseOverHighColor;
                    }
                }
            }
        }

        /// <summary>
        /// Edits to headers (negative index) are ignored. Otherwise only the edited column is
        /// summed again, and only if SummaryColumnsList contains it.
        /// </summary>
        protected override void OnCellValueChanged(DataGridViewCellEventArgs e)
        {
            base.OnCellValueChanged(e);

            if (e.RowIndex < 0 || e.ColumnIndex < 0)
                return;
            ControlListSetValue(this.Rows[e.RowIndex].Cells[e.ColumnIndex].OwningColumn.Name);
            
        }

        /// <summary>
        /// Restores the row being left to the colour captured at the last cell click.
        /// </summary>
        protected override void OnRowLeave(DataGridViewCellEventArgs e)
        {
            base.OnRowLeave(e);
            this.Rows[e.RowIndex].DefaultCellStyle.BackColor = _BeforCellSelect;
        }

        /// <summary>
        /// Keeps the clicked row's colour from before the hover, so OnRowLeave can restore it after
        /// the row was highlighted.
        /// </summary>
        protected override void OnCellClick(DataGridViewCellEventArgs e)
        {
            base.OnCellClick(e);
            _BeforCellSelect = _BeforInCellsColor;
        }

        #endregion

        #region Members
        /// <summary>
        /// Sums one column over all rows. A null cell counts as 0, and text that decimal.TryParse
        /// rejects is skipped; for example, "1.5", null, "abc" and 2 give 3.5. A column the grid
        /// lacks gives a total of 0, and the event still fires.
        /// </summary>
        private void ControlSetValue(string item)
        {
            if (!isSum)
                return;
            decimal i = 0;
            for (int j = 0; j < Rows.Count; j++)
            {
                if (this.Columns.Contains(item))
                {
                    decimal value;
                    if (decimal.TryParse((this.Rows[j].Cells[item].Value ?? "0").ToString(), out value)) i += value;
                }
            }
            // The shared eventArgs is overwritten for each column, so a handler that keeps the
            // instance later sees newer totals.
            eventArgs.SummaryColumnsName = item;
            eventArgs.SummaryTotalValue = i;
            this.FireEvent(eventArgs);
        }
        /// <summary>
        /// Raises one event per listed column in list order, so a name listed twice is summed and
        /// raised twice.
        /// </summary>
        private void ControlListSetValue()
        {
            if (!isSum)
                return;
            for (int i = 0; i < summaryColumnsList.Count; i++)
            {
                string s = summaryColumnsList[i];
                this.ControlSetValue(s); ;
            }
        }
        /// <summary>
        /// Computes the same sum as ControlSetValue, but only for a column named in the list.
        /// </summary>
        private void ControlListSetValue(string column)
        {
            if (!isSum)
                return;
            string[] columns = this.SummaryColumnsList.ToArray();
            if (Array.IndexOf<string>(columns, column) >= 0)
            {
                decimal i = 0;
                for (int j = 0; j < Rows.Count; j++)
                {
                    decimal value;
                    if (decimal.TryParse((this.Rows[j].Cells[column].Value ?? "0").ToString(), out value))
                    {
                        i += value;
                    }
                }
                eventArgs.SummaryColumnsName = column;
                eventArgs.SummaryTotalValue = i;
                this.FireEvent(eventArgs);
            }
        }
        /// <summary>
        /// Summing is active only when IsSumColumns is true and the list holds at least one name.
        /// </summary>
        private bool isSum
        {
            get
            {
                return _isSumColumns && (SummaryColumnsList ?? new List<string>()).Count > 0;
            }
        }

        #endregion


        /// <summary>
        /// Adding rows recomputes all totals once per base notification.
        /// </summary>
        protected override void OnRowsAdded(DataGridViewRowsAddedEventArgs e)
        {
            base.OnRowsAdded(e);
            ControlListSetValue();
        }

        /// <summary>
        /// Removing rows recomputes all totals once per base notification.
        /// </summary>
        protected override void OnRowsRemoved(DataGridViewRowsRemovedEventArgs e)
        {
            base.OnRowsRemoved(e);
            ControlListSetValue();        
        }
        /// <summary>
        /// Raises the last computed totals again without recomputing them; before any sum, the args
        /// hold a null column name and a total of 0.
        /// </summary>
        public void RaiseSummaryValue()
        {
            FireEvent(eventArgs);
        }
        /// <summary>
        /// 重新计算并触发每个合计列的合计值（手工填完行之后调用）
        /// </summary>
        public void ResetSummaryList()
        {
            ControlListSetValue();
        }


        /// <summary>
        /// Backing delegate for SummaryValueChanged.
        /// </summary>
        private SummaryValueHander ar;
        private SummaryValueEventArgs eventArgs = new SummaryValueEventArgs();
        [Description("当合计值改变时触发")]
        public event SummaryValueHander SummaryValueChanged
        {
            // Lock-free add: combines the handler with the current delegate and stores the result
            // only if ar is unchanged, retrying when another thread changed it in between.
            add
            {
                SummaryValueHander preHandler;
                SummaryValueHander newHandler;
                do
                {
                    preHandler = ar;
                    newHandler = (SummaryValueHander)(Delegate.Combine(preHandler, value));
                }
                while (System.Threading.Interlocked.CompareExchange<SummaryValueHander>(ref ar, newHandler, preHandler) != preHandler);
            }
            // Lock-free remove, using the same compare-and-swap retry as add.
            remove
            {
                SummaryValueHander preHandler;
                SummaryValueHander newHandler;
                do
                {
                    preHandler = ar;
                    newHandler = (SummaryValueHander)(Delegate.Remove(preHandler, value));
                }
                while (System.Threading.Interlocked.CompareExchange<SummaryValueHander>(ref ar, newHandler, preHandler) != preHandler);
            }
        }

        /// <summary>
        /// Invokes the attached handlers with this grid as sender, and does nothing when none is
        /// attached.
        /// </summary>
        private void FireEvent(SummaryValueEventArgs e)
        {
            //控制器注册了事件
            if (ar != null)
            {
                //激活事件
                ar(this, e);
            }
        }

    }
    /// <summary>
    /// Carries one column's name and total; the setters are internal, so only this assembly can
    /// fill them.
    /// </summary>
    public class SummaryValueEventArgs : EventArgs
    {
        private decimal _summaryTotalValue = 0;
        private string _summaryColumnsName;
        public decimal SummaryTotalValue
        {
            get { return _summaryTotalValue; }
            internal set
            {
                this._summaryTotalValue = value;
            }
        }

        public string SummaryColumnsName
        {
            get { return _summaryColumnsName; }
            internal set { _summaryColumnsName = value; }
        }
        public SummaryValueEventArgs()
        { 
        }
        public SummaryValueEventArgs(decimal summaryValue,string summaryName)
        {
            this.SummaryColumnsName = summaryName;
            this.SummaryTotalValue = summaryValue;
        }
    }
}
