/*
 * A base form for list pickers and queries. A subclass adds filter boxes with AddFilter and grid
 * columns with AddColumn in its own constructor, then overrides Query to fill the grid and Pick to
 * act on the current row. OnLoad binds the virtual keyboard to the filters, or hides the filter
 * bar when there are none, then runs Query once. It focuses the grid if it has rows, otherwise the
 * first filter. Ok is reached from the OK button, from a double-click on a read-only grid, and
 * from Enter outside the filters. It closes the form with OK only when Pick returns true.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Calmebex.PosSkin;
using Calmebex.PosUI.Properties;
using Calmebex.PosUI.Touch.VKeyBoard;
using ZalneVio.Controls;

namespace Calmebex.PosUI
{
    /// <summary>
    /// 寄存、取货、客户、经手人、库存等选择/查询窗体的共同外观：标题、查询条件、列表、确定/取消。
    /// Enter 在查询框里为查询，在别处为确定；Esc 关闭。窗体显示时先查询一次。
    /// </summary>
    public class ListSelectorForm : SkinForm
    {
        protected LabelPos lblTitle;
        protected Panel panelFilter;
        protected ButtonPos btnFilter;
        protected DataGridViewPos grid;
        protected ButtonPos btnOk;
        protected ButtonPos btnCancel;
        /// <summary>
        /// Filter boxes in the order they were added; OnLoad uses them for keyboard binding and
        /// first focus, and ProcessCmdKey uses them to decide whether Enter queries or confirms.
        /// </summary>
        private readonly List<Control> filters = new List<Control>();
        /// <summary>
        /// X position in panelFilter where the next filter label goes; each AddFilter call moves it
        /// right.
        /// </summary>
        private int filterLeft = 10;

        public ListSelectorForm(string title, int width)
        {
            // The layout follows width. For width 700, the title is 692 wide, the grid is 678 wide
            // at x 11, the query button is at x 590, Cancel is at x 180 and OK is at x 375.
            this.SuspendLayout();
            lblTitle = new LabelPos();
            lblTitle.AutoSize = false;
            lblTitle.Font = new Font("宋体", 18F, FontStyle.Bold);
            lblTitle.TextAlign = ContentAlignment.MiddleCenter;
            lblTitle.Location = new Point(4, 20);
            lblTitle.Size = new Size(width - 8, 40);
            lblTitle.Text = title;

            panelFilter = new Panel();
            panelFilter.BackColor = Color.WhiteSmoke;
            panelFilter.Location = new Point(0, 66);
            panelFilter.Size = new Size(width, 57);

            btnFilter = NewButton("查询", Resources.button_b3b3b3, new Point(width - 110, 7), 100);
            // Query is virtual, so the button runs the subclass's override.
            btnFilter.Click += (s, e) => Query();
            panelFilter.Controls.Add(btnFilter);

            grid = new DataGridViewPos();
            grid.AutoGenerateColumns = false;
            grid.AllowUserToAddRows = false;
            grid.AllowUserToDeleteRows = false;
            grid.AllowUserToResizeRows = false;
            grid.AlternatingRowsDefaultCellStyle.BackColor = Color.FromArgb(235, 235, 235);
            grid.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            grid.BackgroundColor = Color.FromArgb(250, 250, 250);
            grid.CellBorderStyle = DataGridViewCellBorderStyle.None;
            grid.ColumnHeadersBorderStyle = DataGridViewHeaderBorderStyle.None;
            grid.ColumnHeadersDefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            grid.ColumnHeadersDefaultCellStyle.BackColor = Color.FromArgb(153, 153, 153);
            grid.ColumnHeadersDefaultCellStyle.Font = new Font("宋体", 9F);
            grid.ColumnHeadersDefaultCellStyle.ForeColor = Color.White;
            grid.ColumnHeadersHeight = 30;
            grid.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            grid.DefaultCellStyle.BackColor = Color.WhiteSmoke;
            grid.DefaultCellStyle.Font = new Font("宋体", 9F);
            grid.DefaultCellStyle.ForeColor = Color.FromArgb(1, 1, 1);
            grid.DefaultCellStyle.SelectionBackColor = Color.FromArgb(230, 230, 230);
            grid.DefaultCellStyle.SelectionForeColor = Color.FromArgb(1, 1, 1);
            grid.EnableHeadersVisualStyles = false;
            grid.IsSumColumns = false;
            grid.Location = new Point(11, 135);
            grid.MouseOverHighColor = Color.LightSkyBlue;
            grid.MultiSelect = false;
            grid.RowHeadersVisible = false;
            grid.RowTemplate.Height = 30;
            grid.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            grid.Size = new Size(width - 22, 287);
            grid.ReadOnly = true;
            // 只读的列表双击即确定；可录入的列表（取货数量）双击只是编辑
            grid.CellDoubleClick += (s, e) => { if (e.RowIndex >= 0 && grid.ReadOnly) Ok(); };

            btnCancel = NewButton("取  消", Resources.button_b3b3b3, new Point(width / 2 - 170, 428), 135);
            // Cancel closes through DialogResult and CancelButton without calling Pick.
            btnCancel.DialogResult = DialogResult.Cancel;
            btnOk = NewButton("确  定", Resources.button_23b659, new Point(width / 2 + 25, 428), 150);
            btnOk.Click += (s, e) => Ok();
            UIHelper.UICtrl.InitOkCancelClickedBg(btnOk, btnCancel);
            UIHelper.UICtrl.InitOkCancelClickedBg(null, btnFilter);

            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = Color.White;
            this.ClientSize = new Size(width, 479);
            this.ControlBox = false;
            this.Controls.Add(lblTitle);
            this.Controls.Add(panelFilter);
            this.Controls.Add(grid);
            this.Controls.Add(btnCancel);
            this.Controls.Add(btnOk);
            this.CancelButton = btnCancel;
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.RoundStyle = RoundStyle.None;
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.ShowTitle = true;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Builds the flat, image-backed 45-pixel-high button used for query, OK and cancel; the
        /// caller sets text, image, position and width.
        /// </summary>
        private static ButtonPos NewButton(string text, Image image, Point location, int width)
        {
            ButtonPos button = new ButtonPos();
            button.AutoBackGroungIamge = false;
            button.BackColor = Color.Transparent;
            button.BackgroundImage = image;
            button.BackgroundImageLayout = ImageLayout.Stretch;
            button.FlatAppearance.BorderSize = 0;
            button.FlatStyle = FlatStyle.Flat;
            button.Font = new Font("宋体", 18F);
            button.ForeColor = Color.FromArgb(75, 75, 75);
            button.Location = location;
            button.Size = new Size(width, 45);
            button.Text = text;
            button.UseVisualStyleBackColor = false;
            return button;
        }

        /// <summary>
        /// 在查询条件栏上依次加一个“标签+输入框”
        /// </summary>
        protected TextBoxPos AddFilter(string label, int width)
        {
            LabelPos lbl = new LabelPos();
            lbl.AutoSize = true;
            lbl.BackColor = Color.Transparent;
            lbl.Font = new Font("宋体", 14F);
            lbl.Location = new Point(filterLeft, 18);
            lbl.Text = label;
            panelFilter.Controls.Add(lbl);
            // The label's rendered width sets where the box starts, plus 4 px. With filterLeft 10
            // and a 60 px label, the box goes at 74; a 120 px box then moves filterLeft to 206 for
            // the next filter.
            filterLeft += TextRenderer.MeasureText(label, lbl.Font).Width + 4;

            TextBoxPos txt = new TextBoxPos();
            txt.BorderColor = Color.FromArgb(204, 204, 204);
            txt.BorderStyle = BorderStyle.FixedSingle;
            txt.Font = new Font("宋体", 14F);
            txt.Location = new Point(filterLeft, 13);
            txt.Size = new Size(width, 29);
            txt.WaterMarkTextColor = Color.DarkGray;
            panelFilter.Controls.Add(txt);
            filterLeft += width + 12;
            filters.Add(txt);
            return txt;
        }

        /// <summary>
        /// 列名与绑定的数据列同名
        /// </summary>
        protected DataGridViewTextBoxColumn AddColumn(string name, string header, bool visible = true)
        {
            DataGridViewTextBoxColumn column = new DataGridViewTextBoxColumn();
            column.Name = name;
            column.DataPropertyName = name;
            column.HeaderText = header;
            column.ReadOnly = true;
            // A hidden column is still bound to the data column of the same name, so each row
            // carries that value without showing it.
            column.Visible = visible;
            grid.Columns.Add(column);
            return column;
        }

        /// <summary>
        /// 按查询条件刷新列表
        /// </summary>
        protected virtual void Query()
        {
        }

        /// <summary>
        /// 确定当前行；返回 true 时窗体以 OK 关闭
        /// </summary>
        protected virtual bool Pick()
        {
            // The base accepts any current row.
            return true;
        }

        private void Ok()
        {
            // Hiding OK makes the list view-only, so double-click and Enter do nothing; an empty
            // grid has no current row, so nothing happens either.
            if (!btnOk.Visible || grid.CurrentRow == null) return;
            if (Pick()) this.DialogResult = DialogResult.OK;
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // Filters must be added before the form loads, in the subclass constructor; when there
            // are none, the bar is hidden but the grid keeps its position.
            if (filters.Count > 0)
                VkManager.Bind(this, filters, null);
            else
                panelFilter.Visible = false;
            // The query runs before focus is chosen, so RowCount reflects the first results.
            Query();
            if (grid.RowCount > 0)
                this.ActiveControl = grid;
            else if (filters.Count > 0)
                this.ActiveControl = filters[0];
        }

        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            if (keyData == Keys.Escape)
            {
                this.Close();
                return true;
            }
            if (keyData == Keys.Return)
            {
                // Enter in a filter box runs the query instead of confirming a row.
                if (filters.Contains(this.ActiveControl))
                    Query();
                else
                {
                    // Commits a cell still being edited, such as a typed quantity in an editable
                    // grid, so Pick reads the new value.
                    grid.EndEdit();
                    Ok();
                }
                return true;
            }
            return base.ProcessCmdKey(ref msg, keyData);
        }
    }
}
