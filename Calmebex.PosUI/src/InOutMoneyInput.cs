/*
 * Collects the query conditions for cash-in/out records and hands them back through
 * queryParameter. Load prefills the current user's code and name, selects 全部, and enables the
 * staff fields only when the search permission is granted. Enter (hot key or button) writes five
 * trimmed or formatted values into the dictionary and closes with OK. Esc or Cancel closes without
 * filling the dictionary.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Calmebex.PosBLL;
using Calmebex.PosSkin;
using Calmebex.PosUI.Touch.VKeyBoard;
using ZalneVio.Controls;

namespace Calmebex.PosUI
{
    /// <summary>
    /// 出入款查询条件：职员、日期范围、出入款类型
    /// </summary>
    public class InOutMoneyInput : SkinForm
    {
        /// <summary>
        /// 查询参数（UserCode、FullName、StartTime、EndTime、State：0入款 1出款 2全部）
        /// </summary>
        public Dictionary<string, string> queryParameter = new Dictionary<string, string>();

        protected HotKey hotKey = new HotKey();

        public InOutMoneyInput()
        {
            InitializeComponent();
            this.KeyPreview = true;
            hotKey.FormObj = this;
            hotKey.InitializeInvoke();
            hotKey.RegisterHotKey(Keys.Escape, HotKeyEsc);
            hotKey.RegisterHotKey(Keys.Enter, HotKeyEnter);

            UIHelper.UICtrl.InitOkCancelClickedBg(btnEnter, btnCancel);

            // Only the two text boxes get the on-screen keyboard; the date pickers and the combo
            // box are not bound.
            VkManager.Bind(this, new List<Control>() { this.txtUserCode, this.txtFullName }, null);
        }

        private void InOutMoneyInput_Load(object sender, EventArgs e)
        {
            this.txtUserCode.Text = UserInfo.UserCode;
            this.txtFullName.Text = UserInfo.FullName;
            // Index 2 is 全部 in the item order 入款, 出款, 全部.
            this.cbState.SelectedIndex = 2;
            // 没有查看记录权限时只能查自己的出入款
            txtUserCode.Enabled = txtFullName.Enabled = UIHelper.Limit.LIMIT_NPOS_INOUTMONEYSEARCH;
        }

        private void HotKeyEsc()
        {
            Close();
        }

        private void HotKeyEnter()
        {
            queryParameter["UserCode"] = txtUserCode.Text.Trim();
            queryParameter["FullName"] = txtFullName.Text.Trim();
            // The format keeps only the date, so StartTime and EndTime are day strings such as the
            // same text when one day is picked for both.
            queryParameter["StartTime"] = dtpStartTime.Value.ToString("yyyy-MM-dd");
            queryParameter["EndTime"] = dtpEndTime.Value.ToString("yyyy-MM-dd");
            // State is the combo index as text: 0 for 入款, 1 for 出款 and 2 for 全部, matching the item
            // order added in InitializeComponent.
            queryParameter["State"] = cbState.SelectedIndex.ToString();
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
        private LabelPos lblUserCode;
        private LabelPos lblFullName;
        private LabelPos lblDate;
        private LabelPos lblTo;
        private LabelPos lblState;
        private TextBoxPos txtUserCode;
        private TextBoxPos txtFullName;
        private DateTimePicker dtpStartTime;
        private DateTimePicker dtpEndTime;
        private ComboBoxPos cbState;
        private ButtonPos btnEnter;
        private ButtonPos btnCancel;

        /// <summary>
        /// Creates a transparent 17pt label at the given position, so the field labels share one
        /// style. The caller still has to add each label to Controls.
        /// </summary>
        private LabelPos NewLabel(string text, int x, int y)
        {
            LabelPos label = new LabelPos();
            label.AutoSize = true;
            label.BackColor = System.Drawing.Color.Transparent;
            label.Font = new System.Drawing.Font("宋体", 17F);
            label.Location = new System.Drawing.Point(x, y);
            label.Text = text;
            return label;
        }

        private void InitializeComponent()
        {
            System.Drawing.Font font = new System.Drawing.Font("宋体", 17F);
            this.lblTitle = new Label();
            this.lblUserCode = NewLabel("职员编号：", 18, 43);
            this.lblFullName = NewLabel("职    员：", 18, 82);
            this.lblDate = NewLabel("查询时间：", 18, 121);
            this.lblTo = NewLabel("至", 281, 122);
            this.lblState = NewLabel("类    型：", 18, 160);
            this.txtUserCode = new TextBoxPos();
            this.txtFullName = new TextBoxPos();
            this.dtpStartTime = new DateTimePicker();
            this.dtpEndTime = new DateTimePicker();
            this.cbState = new ComboBoxPos();
            this.btnEnter = new ButtonPos();
            this.btnCancel = new ButtonPos();
            this.SuspendLayout();

            this.lblTitle.AutoSize = true;
            this.lblTitle.Font = new System.Drawing.Font("微软雅黑", 14.25F);
            this.lblTitle.Location = new System.Drawing.Point(185, 6);
            this.lblTitle.Text = "出入款查询";

            this.txtUserCode.BorderStyle = BorderStyle.FixedSingle;
            this.txtUserCode.Font = font;
            this.txtUserCode.Location = new System.Drawing.Point(132, 38);
            this.txtUserCode.Size = new System.Drawing.Size(322, 33);
            this.txtUserCode.TabIndex = 0;

            this.txtFullName.BorderStyle = BorderStyle.FixedSingle;
            this.txtFullName.Font = font;
            this.txtFullName.Location = new System.Drawing.Point(132, 78);
            this.txtFullName.Size = new System.Drawing.Size(322, 33);
            this.txtFullName.TabIndex = 1;

            this.dtpStartTime.Font = font;
            this.dtpStartTime.Format = DateTimePickerFormat.Short;
            this.dtpStartTime.Location = new System.Drawing.Point(133, 118);
            this.dtpStartTime.Size = new System.Drawing.Size(143, 33);
            this.dtpStartTime.TabIndex = 2;

            this.dtpEndTime.Font = font;
            this.dtpEndTime.Format = DateTimePickerFormat.Short;
            this.dtpEndTime.Location = new System.Drawing.Point(313, 118);
            this.dtpEndTime.Size = new System.Drawing.Size(141, 33);
            this.dtpEndTime.TabIndex = 3;

            this.cbState.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cbState.Font = font;
            this.cbState.Items.AddRange(new object[] { "入款", "出款", "全部" });
            this.cbState.Location = new System.Drawing.Point(132, 157);
            this.cbState.Size = new System.Drawing.Size(322, 31);
            this.cbState.TabIndex = 4;

            this.btnCancel.AutoBackGroungIamge = false;
            this.btnCancel.BackgroundImage = global::Calmebex.PosUI.Properties.Resources.button_b3b3b3;
            this.btnCancel.BackgroundImageLayout = ImageLayout.Stretch;
            this.btnCancel.FlatAppearance.BorderSize = 0;
            this.btnCancel.FlatStyle = FlatStyle.Flat;
            this.btnCancel.Font = new System.Drawing.Font("宋体", 18F);
            this.btnCancel.Location = new System.Drawing.Point(105, 205);
            this.btnCancel.Size = new System.Drawing.Size(135, 45);
            this.btnCancel.TabIndex = 6;
            this.btnCancel.Text = "取  消";
            this.btnCancel.Click += new EventHandler(this.btnCancel_Click);

            this.btnEnter.AutoBackGroungIamge = false;
            this.btnEnter.BackgroundImage = global::Calmebex.PosUI.Properties.Resources.button_23b659;
            this.btnEnter.BackgroundImageLayout = ImageLayout.Stretch;
            this.btnEnter.FlatAppearance.BorderSize = 0;
            this.btnEnter.FlatStyle = FlatStyle.Flat;
            this.btnEnter.Font = new System.Drawing.Font("宋体", 18F);
            this.btnEnter.Location = new System.Drawing.Point(258, 205);
            this.btnEnter.Size = new System.Drawing.Size(150, 45);
            this.btnEnter.TabIndex = 5;
            this.btnEnter.Text = "确  定";
            this.btnEnter.Click += new EventHandler(this.btnEnter_Click);

            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(460, 260);
            this.ControlBox = false;
            this.Controls.AddRange(new Control[] { this.lblTitle, this.lblUserCode, this.lblFullName, this.lblDate, this.lblTo, this.lblState,
                this.txtUserCode, this.txtFullName, this.dtpStartTime, this.dtpEndTime, this.cbState, this.btnEnter, this.btnCancel });
            this.Name = "InOutMoneyInput";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.ShowTitle = true;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "出入款查询";
            this.Load += new EventHandler(this.InOutMoneyInput_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion
    }
}
