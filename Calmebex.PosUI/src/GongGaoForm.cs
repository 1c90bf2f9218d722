/*
 * Shows a read-only list of announcements with their title, send time and sender, and shows the
 * selected one's content in a text box below. The parameterless constructor loads the table from
 * SysGongGao.GetTop5Day. The other constructor takes any table that has those columns plus
 * content. A selection change refreshes the content box, and Esc, Enter or the close button closes
 * the form.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Calmebex.PosBLL;
using Calmebex.PosSkin;
using ZalneVio.Controls;

namespace Calmebex.PosUI
{
    /// <summary>
    /// 系统公告：最近5天收到的公告，或刚收到的新公告（列 title、content、sendtime、FullName）
    /// </summary>
    public class GongGaoForm : SkinForm
    {
        private DataGridViewPos dgvGongGao;
        private DataGridViewTextBoxColumn title;
        private DataGridViewTextBoxColumn sendtime;
        private DataGridViewTextBoxColumn FullName;
        private TextBox txtContent;
        private ButtonPos btnClose;

        /// <summary>
        /// 最近5天的公告
        /// </summary>
        public GongGaoForm()
            : this(SysGongGao.GetTop5Day())
        {
        }

        /// <summary>
        /// 显示给定的公告
        /// </summary>
        public GongGaoForm(DataTable gongGao)
        {
            InitializeComponent();
            // Without this the grid would add a column for every table column, content included;
            // only the three designer columns bound by DataPropertyName are wanted.
            dgvGongGao.AutoGenerateColumns = false;
            dgvGongGao.DataSource = gongGao;
        }

        private void dgvGongGao_SelectionChanged(object sender, EventArgs e)
        {
            // CurrentRow is null when the table is empty, so the content box is cleared.
            DataRowView row = dgvGongGao.CurrentRow == null ? null : dgvGongGao.CurrentRow.DataBoundItem as DataRowView;
            txtContent.Text = row == null ? string.Empty : Convert.ToString(row["content"]);
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void GongGaoForm_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Escape || e.KeyCode == Keys.Return) this.Close();
        }

        private void InitializeComponent()
        {
            this.dgvGongGao = new DataGridViewPos();
            this.title = new DataGridViewTextBoxColumn();
            this.sendtime = new DataGridViewTextBoxColumn();
            this.FullName = new DataGridViewTextBoxColumn();
            this.txtContent = new TextBox();
            this.btnClose = new ButtonPos();
            ((System.ComponentModel.ISupportInitialize)(this.dgvGongGao)).BeginInit();
            this.SuspendLayout();
            // 
            // dgvGongGao
            // 
            this.dgvGongGao.AllowUserToAddRows = false;
            this.dgvGongGao.AllowUserToDeleteRows = false;
            this.dgvGongGao.BackgroundColor = Color.White;
            this.dgvGongGao.Columns.AddRange(new DataGridViewColumn[] { this.title, this.sendtime, this.FullName });
            this.dgvGongGao.Location = new Point(10, 36);
            this.dgvGongGao.MultiSelect = false;
            this.dgvGongGao.Name = "dgvGongGao";
            this.dgvGongGao.ReadOnly = true;
            this.dgvGongGao.RowHeadersVisible = false;
            this.dgvGongGao.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.dgvGongGao.Size = new Size(560, 180);
            this.dgvGongGao.TabIndex = 0;
            this.dgvGongGao.SelectionChanged += new EventHandler(this.dgvGongGao_SelectionChanged);
            // 
            // columns
            // 
            this.title.DataPropertyName = "title";
            this.title.HeaderText = "标题";
            this.title.Name = "title";
            this.title.Width = 250;
            this.sendtime.DataPropertyName = "sendtime";
            this.sendtime.HeaderText = "发送时间";
            this.sendtime.Name = "sendtime";
            this.sendtime.Width = 170;
            this.FullName.DataPropertyName = "FullName";
            this.FullName.HeaderText = "发送人";
            this.FullName.Name = "FullName";
            this.FullName.Width = 120;
            // 
            // txtContent
            // 
            this.txtContent.BackColor = Color.White;
            this.txtContent.Location = new Point(10, 224);
            this.txtContent.Multiline = true;
            this.txtContent.Name = "txtContent";
            this.txtContent.ReadOnly = true;
            this.txtContent.ScrollBars = ScrollBars.Vertical;
            this.txtContent.Size = new Size(560, 150);
            this.txtContent.TabStop = false;
            // 
            // btnClose
            // 
            this.btnClose.Location = new Point(480, 384);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new Size(90, 28);
            this.btnClose.TabIndex = 1;
            this.btnClose.Text = "关闭<Esc>";
            this.btnClose.Click += new EventHandler(this.btnClose_Click);
            // 
            // GongGaoForm
            // 
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = Color.White;
            this.ClientSize = new Size(580, 422);
            this.Controls.Add(this.dgvGongGao);
            this.Controls.Add(this.txtContent);
            this.Controls.Add(this.btnClose);
            this.KeyPreview = true;
            this.Name = "GongGaoForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.ShowTitle = true;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "系统公告";
            this.KeyDown += new KeyEventHandler(this.GongGaoForm_KeyDown);
            ((System.ComponentModel.ISupportInitialize)(this.dgvGongGao)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
