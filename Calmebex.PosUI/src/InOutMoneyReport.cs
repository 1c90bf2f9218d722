/*
 * Shows a read-only grid of cash in/out records and the grid's total of the Total column in a
 * label below it. On load, the query parameters passed to the constructor go to
 * PosCashDetailManager.GetCashDetail, and the returned table is bound to columns built in
 * InitializeComponent. Esc, through the registered hot key, and the cancel button both close the
 * form by way of HotKeyEsc.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using Calmebex.PosBLL;
using Calmebex.PosSkin;
using ZalneVio.Controls;
using ZalneVio.Controls.TouchScreenControl;

namespace Calmebex.PosUI
{
    /// <summary>
    /// 出入款记录
    /// </summary>
    public class InOutMoneyReport : SkinForm
    {
        protected HotKey hotKey = new HotKey();

        //查询参数集合
        private Dictionary<string, string> queryParameter;

        public InOutMoneyReport(Dictionary<string, string> _queryParameter)
        {
            InitializeComponent();
            queryParameter = _queryParameter;
            this.KeyPreview = true;
            this.hotKey.FormObj = this;
            hotKey.InitializeInvoke();
            hotKey.RegisterHotKey(Keys.Escape, HotKeyEsc);
        }

        private void HotKeyEsc()
        {
            this.Close();
        }

        private void InOutMoneyReport_Load(object sender, EventArgs e)
        {
            DataTable dt = PosCashDetailManager.GetCashDetail(queryParameter);
            // A null result leaves the grid with its columns but no rows, and the label keeps its
            // initial "合计金额：0.00".
            if (dt == null) return;
            // Columns are matched to table columns by DataPropertyName, so auto-generation is off
            // to keep other table columns out of the grid.
            dgvCashDetail.AutoGenerateColumns = false;
            dgvCashDetail.DataSource = dt;
        }

        private void dgvCashDetail_SummaryValueChanged(object sender, SummaryValueEventArgs e)
        {
            // The grid is set to sum its Total column and reports the total here; a total of 12.5
            // shows as "合计金额：12.50".
            lblSum.Text = "合计金额：" + e.SummaryTotalValue.ToString("0.00");
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.HotKeyEsc();
        }

        #region 界面
        private Label lblTitle;
        private LabelPos lblSum;
        private DataGridViewPos dgvCashDetail;
        private TouchScreenButton btnCancel;

        private void InitializeComponent()
        {
            this.lblTitle = new Label();
            this.lblSum = new LabelPos();
            this.dgvCashDetail = new DataGridViewPos();
            this.btnCancel = new TouchScreenButton();
            ((System.ComponentModel.ISupportInitialize)(this.dgvCashDetail)).BeginInit();
            this.SuspendLayout();

            this.lblTitle.AutoSize = true;
            this.lblTitle.Font = new System.Drawing.Font("微软雅黑", 14.25F);
            this.lblTitle.Location = new System.Drawing.Point(300, 6);
            this.lblTitle.Text = "出入款记录";

            string[,] columns = { { "EUserCode", "职员编号" }, { "EFullName", "职员名称" }, { "State", "类型" },
                { "DateTime", "时间" }, { "PUserCode", "POS机编号" }, { "PFullName", "POS机名称" }, { "Total", "金额" } };
            for (int i = 0; i < columns.GetLength(0); i++)
            {
                DataGridViewTextBoxColumn column = new DataGridViewTextBoxColumn();
                column.Name = columns[i, 0];
                column.DataPropertyName = columns[i, 0];
                column.HeaderText = columns[i, 1];
                column.ReadOnly = true;
                this.dgvCashDetail.Columns.Add(column);
            }
            this.dgvCashDetail.Columns["DateTime"].Width = 150;
            this.dgvCashDetail.Columns["Total"].DefaultCellStyle.Format = "0.00";
            this.dgvCashDetail.AllowUserToAddRows = false;
            this.dgvCashDetail.AllowUserToDeleteRows = false;
            this.dgvCashDetail.BackgroundColor = System.Drawing.Color.White;
            this.dgvCashDetail.ColumnHeadersHeight = 32;
            this.dgvCashDetail.IsSumColumns = true;
            this.dgvCashDetail.SummaryColumnsList = new List<string>() { "Total" };
            this.dgvCashDetail.Location = new System.Drawing.Point(11, 43);
            this.dgvCashDetail.ReadOnly = true;
            this.dgvCashDetail.RowHeadersVisible = false;
            this.dgvCashDetail.RowTemplate.Height = 23;
            this.dgvCashDetail.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.dgvCashDetail.Size = new System.Drawing.Size(758, 393);
            this.dgvCashDetail.SummaryValueChanged += new SummaryValueHander(this.dgvCashDetail_SummaryValueChanged);

            this.lblSum.AutoSize = true;
            this.lblSum.BackColor = System.Drawing.Color.Transparent;
            this.lblSum.Font = new System.Drawing.Font("宋体", 12F);
            this.lblSum.Location = new System.Drawing.Point(11, 460);
            this.lblSum.Text = "合计金额：0.00";

            this.btnCancel.BackColor = System.Drawing.Color.Transparent;
            this.btnCancel.BackgroundImage = global::Calmebex.PosUI.Properties.Resources.button_b3b3b3;
            this.btnCancel.BackgroundImageLayout = ImageLayout.Stretch;
            this.btnCancel.FlatAppearance.BorderSize = 0;
            this.btnCancel.FlatStyle = FlatStyle.Flat;
            this.btnCancel.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.btnCancel.ForeColor = System.Drawing.Color.White;
            this.btnCancel.Location = new System.Drawing.Point(616, 450);
            this.btnCancel.Size = new System.Drawing.Size(153, 38);
            this.btnCancel.Text = "取  消";
            this.btnCancel.Click += new EventHandler(this.btnCancel_Click);

            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(780, 503);
            this.Controls.Add(this.lblTitle);
            this.Controls.Add(this.dgvCashDetail);
            this.Controls.Add(this.lblSum);
            this.Controls.Add(this.btnCancel);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "InOutMoneyReport";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.ShowTitle = true;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "出入款查询";
            this.Load += new EventHandler(this.InOutMoneyReport_Load);
            ((System.ComponentModel.ISupportInitialize)(this.dgvCashDetail)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion
    }
}
