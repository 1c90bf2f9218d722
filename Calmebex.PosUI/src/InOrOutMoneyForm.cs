/*
 * Confirms a single cash-in or cash-out entry prepared by the caller and records it. The caller
 * fills gridDataSource with rows of seven values in grid column order. Load copies those rows into
 * the grid, while Enter (hot key or button) reads only the first row. Saving writes a cash detail
 * record and a cash flow amount, sets isOk, and then prints a slip through PosInOrOutMoneyPrint,
 * which serializes the fields into a print document. A print failure is logged and shown but does
 * not undo the save.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;
using Calmebex.AppUtils.Logging;
using Calmebex.MessageBoxForm;
using Calmebex.PosBLL;
using Calmebex.PosModel;
using Calmebex.PosSkin;
using Calmebex.PosUI.NewPrint.Print;
using Calmebex.PosUI.Touch.VKeyBoard;
using Galbenia.Web.Ajax;
using ZalneVio.Controls;

namespace Calmebex.PosUI
{
    /// <summary>
    /// 出款/入款确认：显示本次出入款，录入摘要，确定后记钱箱流水并打印出入款小票
    /// </summary>
    public class InOrOutMoneyForm : SkinForm
    {
        /// <summary>
        /// 出入款行：职员编号、职员名称、出入款类型、时间、POS机编号、POS机名称、金额
        /// </summary>
        public List<ArrayList> gridDataSource = new List<ArrayList>();

        /// <summary>
        /// 出入款已保存
        /// </summary>
        public bool isOk = false;

        protected HotKey hotKey = new HotKey();

        /// <summary>
        /// KeyPreview lets the form see keys before its controls, and the HotKey helper maps Esc
        /// and Enter to the two handlers. Only the comment box is bound to the virtual keyboard.
        /// </summary>
        public InOrOutMoneyForm()
        {
            InitializeComponent();
            this.KeyPreview = true;
            hotKey.FormObj = this;
            hotKey.InitializeInvoke();
            hotKey.RegisterHotKey(Keys.Escape, HotKeyEsc);
            hotKey.RegisterHotKey(Keys.Enter, HotKeyEnter);
            VkManager.Bind(this, new List<Control>() { this.txtComment }, null);
        }

        private void InOrOutMoneyForm_Load(object sender, EventArgs e)
        {
            lblTitle.Text = this.Text + "确认";
            // Each ArrayList must hold code, name, kind, time, POS number, POS name and amount in
            // this order, because HotKeyEnter reads them by index 0 to 6.
            foreach (ArrayList row in gridDataSource)
                dgvMoney.Rows.Add(row.ToArray());
            txtComment.Focus();
        }

        private void HotKeyEsc()
        {
            this.Close();
        }

        /// <summary>
        /// 保存出入款：钱箱存取明细（出款记负数）和当天钱箱现金，然后打印小票、开钱箱
        /// </summary>
        private void HotKeyEnter()
        {
            // isOk stops a repeated Enter from saving the same entry again; with no rows there is
            // nothing to save.
            if (isOk || gridDataSource.Count == 0)
                return;
            ArrayList row = gridDataSource[0];
            string moneyKind = row[2].ToString();
            string time = row[3].ToString();
            decimal amount = Convert.ToDecimal(row[6]);
            // Only the exact text 入款 counts as money in; any other kind is stored as a negative
            // amount. For example, 出款 of 50 gives total -50 and Type 1.
            decimal total = moneyKind == "入款" ? amount : -amount;

            // The time text must be at least ten characters long, because FlowDate takes its first
            // ten characters as the day and Substring throws on a shorter string.
            PosCashDetailManager.AddPosCashDetail(new PosCashDetail()
            {
                Datetime = time,
                FlowDate = time.Substring(0, 10),
                Total = total,
                EID = UserInfo.EID,
                OperatorID = UserInfo.EID,
                Type = moneyKind == "入款" ? 0 : 1,
                Comment = txtComment.Text.Trim()
            });
            // The cash flow entry carries the same signed total as the detail record.
            PosCashFlowManager.AddPosCashFlow(new PosCashFlow() { CashTotal = total });
            // Set before printing, so the entry still counts as saved if printing throws.
            isOk = true;

            //打印出入款小票、开钱箱；打印机出错时出入款已经保存，只作提示
            try
            {
                PosInOrOutMoneyPrint print = new PosInOrOutMoneyPrint();
                // The slip shows the unsigned amount with two decimals; the sign exists only in
                // the saved records.
                print.GetData(new Dictionary<string, string>()
                {
                    { "usercode", row[0].ToString() },
                    { "fullname", row[1].ToString() },
                    { "kind", moneyKind },
                    { "time", time },
                    { "posnumber", row[4].ToString() },
                    { "posname", row[5].ToString() },
                    { "total", amount.ToString("0.00") },
                    { "comment", txtComment.Text.Trim() }
                });
                print.PosPrint(true);
            }
            catch (Exception ex)
            {
                Log.Error("出入款小票打印失败", ex);
                ExtMessageBox.Show("小票打印出现异常：" + ex.Message, "打印提示");
            }
            // Reached after a print failure too, so the form closes with OK whenever the save
            // succeeded.
            this.DialogResult = DialogResult.OK;
        }

        private void btnEnter_Click(object sender, EventArgs e)
        {
            HotKeyEnter();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            HotKeyEsc();
        }

        #region 界面
        private Label lblTitle;
        private DataGridViewPos dgvMoney;
        private LabelPos lblComment;
        private TextBoxPos txtComment;
        private ButtonPos btnEnter;
        private ButtonPos btnCancel;

        private void InitializeComponent()
        {
            this.lblTitle = new Label();
            this.dgvMoney = new DataGridViewPos();
            this.lblComment = new LabelPos();
            this.txtComment = new TextBoxPos();
            this.btnEnter = new ButtonPos();
            this.btnCancel = new ButtonPos();
            ((System.ComponentModel.ISupportInitialize)(this.dgvMoney)).BeginInit();
            this.SuspendLayout();

            this.lblTitle.AutoSize = true;
            this.lblTitle.Font = new System.Drawing.Font("微软雅黑", 14.25F);
            this.lblTitle.Location = new System.Drawing.Point(300, 4);

            string[,] columns = { { "UserCode", "职员编号" }, { "FullName", "职员名称" }, { "MoneyKind", "类型" },
                { "DateTime", "时间" }, { "PosNumber", "POS机编号" }, { "PosName", "POS机名称" }, { "Total", "金额" } };
            for (int i = 0; i < columns.GetLength(0); i++)
            {
                DataGridViewTextBoxColumn column = new DataGridViewTextBoxColumn();
                column.Name = columns[i, 0];
                column.HeaderText = columns[i, 1];
                column.ReadOnly = true;
                this.dgvMoney.Columns.Add(column);
            }
            this.dgvMoney.Columns["DateTime"].Width = 150;
            this.dgvMoney.AllowUserToAddRows = false;
            this.dgvMoney.AllowUserToDeleteRows = false;
            this.dgvMoney.BackgroundColor = System.Drawing.Color.White;
            this.dgvMoney.ColumnHeadersHeight = 32;
            this.dgvMoney.Location = new System.Drawing.Point(11, 40);
            this.dgvMoney.ReadOnly = true;
            this.dgvMoney.RowHeadersVisible = false;
            this.dgvMoney.RowTemplate.Height = 30;
            this.dgvMoney.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.dgvMoney.Size = new System.Drawing.Size(758, 90);
            this.dgvMoney.TabStop = false;

            this.lblComment.AutoSize = true;
            this.lblComment.BackColor = System.Drawing.Color.Transparent;
            this.lblComment.Font = new System.Drawing.Font("宋体", 17F);
            this.lblComment.Location = new System.Drawing.Point(11, 147);
            this.lblComment.Text = "摘    要：";

            this.txtComment.BorderStyle = BorderStyle.FixedSingle;
            this.txtComment.Font = new System.Drawing.Font("宋体", 17F);
            this.txtComment.Location = new System.Drawing.Point(130, 142);
            this.txtComment.MaxLength = 100;
            this.txtComment.Size = new System.Drawing.Size(639, 33);
            this.txtComment.TabIndex = 0;

            this.btnCancel.AutoBackGroungIamge = false;
            this.btnCancel.BackgroundImage = global::Calmebex.PosUI.Properties.Resources.button_b3b3b3;
            this.btnCancel.BackgroundImageLayout = ImageLayout.Stretch;
            this.btnCancel.FlatAppearance.BorderSize = 0;
            this.btnCancel.FlatStyle = FlatStyle.Flat;
            this.btnCancel.Font = new System.Drawing.Font("宋体", 18F);
            this.btnCancel.Location = new System.Drawing.Point(230, 195);
            this.btnCancel.Size = new System.Drawing.Size(135, 45);
            this.btnCancel.TabIndex = 2;
            this.btnCancel.Text = "取消<Esc>";
            this.btnCancel.Click += new EventHandler(this.btnCancel_Click);

            this.btnEnter.AutoBackGroungIamge = false;
            this.btnEnter.BackgroundImage = global::Calmebex.PosUI.Properties.Resources.button_23b659;
            this.btnEnter.BackgroundImageLayout = ImageLayout.Stretch;
            this.btnEnter.FlatAppearance.BorderSize = 0;
            this.btnEnter.FlatStyle = FlatStyle.Flat;
            this.btnEnter.Font = new System.Drawing.Font("宋体", 18F);
            this.btnEnter.Location = new System.Drawing.Point(415, 195);
            this.btnEnter.Size = new System.Drawing.Size(150, 45);
            this.btnEnter.TabIndex = 1;
            this.btnEnter.Text = "确定<Enter>";
            this.btnEnter.Click += new EventHandler(this.btnEnter_Click);

            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(780, 252);
            this.ControlBox = false;
            this.Controls.Add(this.lblTitle);
            this.Controls.Add(this.dgvMoney);
            this.Controls.Add(this.lblComment);
            this.Controls.Add(this.txtComment);
            this.Controls.Add(this.btnEnter);
            this.Controls.Add(this.btnCancel);
            this.Name = "InOrOutMoneyForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.ShowTitle = true;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Load += new EventHandler(this.InOrOutMoneyForm_Load);
            ((System.ComponentModel.ISupportInitialize)(this.dgvMoney)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion
    }
}

namespace Calmebex.PosUI.NewPrint.Print
{
    /// <summary>
    /// POS出入款小票打印
    /// </summary>
    public class PosInOrOutMoneyPrint : Print<Dictionary<string, string>>
    {
        public PosInOrOutMoneyPrint() : base("POS出入款打印配置文件") { }

        /// <summary>
        /// Builds the print payload from eight header fields taken from the dictionary, a fixed
        /// detail column layout and an empty item list. The payload is then serialized into the
        /// inherited json field. Every key read here must be present, or the dictionary indexer
        /// throws KeyNotFoundException.
        /// </summary>
        public override void GetData(Dictionary<string, string> dir)
        {
            BillData data = new BillData();
            data.reportName = "POS出入款打印配置文件";
            data.reportNumber = -1;
            data.masterFields = new MasterField[]{
                                                   new MasterField("职员编号", "jsr", dir["usercode"]),
                                                   new MasterField("职员名称", "", dir["fullname"]),
                                                   new MasterField("类型", "", dir["kind"]),
                                                   new MasterField("时间", "", dir["time"]),
                                                   new MasterField("POS机编号", "", dir["posnumber"]),
                                                   new MasterField("POS机名称", "", dir["posname"]),
                                                   new MasterField("金额", "", dir["total"]),
                                                   new MasterField("摘要", "", dir["comment"])
                                               };
            data.detailFields = new DetailField[]{
                                                   new DetailField("商品名称", "goodsname"),
                                                   new DetailField("商品原价", "price"),
                                                   new DetailField("商品编号", "barcode"),
                                                   new DetailField("数量单位", "number"),
                                                   new DetailField("单价", "singlePrice"),
                                                   new DetailField("金额", "money")
                                               };
            DetailData detailData = new DetailData();
            detailData.itemCount = 1;
            detailData.itemList = new List<IDictionary<string, string>>();
            data.detailData = detailData;
            this.json = JavaScriptSerializer.CreateInstance().Serialize(data);
        }
    }
}
