/*
 * A single-line text dialog shared by several retail inputs. The constructor sets the title,
 * caption and initial text and binds the virtual keyboard to the one text box. When the form is
 * shown, the text is focused and selected so that typing replaces it. Enter or OK closes the
 * dialog with OK, and Esc or Cancel closes it with Cancel. The caller then reads Value, which is
 * trimmed but not otherwise checked.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using ZalneVio.Controls;
using Calmebex.PosSkin;
using Calmebex.PosUI.Properties;
using Calmebex.PosUI.Touch.VKeyBoard;

namespace Calmebex.PosUI
{
    /// <summary>
    /// 零售界面的输入框：改价、单项折扣、整单折扣、整单折让、明细备注、整单说明共用，
    /// 确定后由 Value 返回输入的文字，由调用方检查
    /// </summary>
    public class InputValueForm : SkinForm
    {
        private LabelPos lblCaption;
        private TextBoxPos txtValue;
        private ButtonPos btnOk;
        private ButtonPos btnCancel;

        /// <summary>
        /// 输入的内容（已去掉两端空格）
        /// </summary>
        public string Value
        {
            get { return txtValue.Text.Trim(); }
        }

        /// <param name="title">标题，如“手工改价”</param>
        /// <param name="caption">输入框前的说明，如“单价：”</param>
        /// <param name="value">输入框的初始内容</param>
        public InputValueForm(string title, string caption, string value)
        {
            InitializeComponent();
            Text = title;
            lblCaption.Text = caption;
            // A null initial value shows an empty box.
            txtValue.Text = value ?? string.Empty;
            UIHelper.UICtrl.InitOkCancelClickedBg(btnOk, btnCancel);
            VkManager.Bind(this, new List<Control> { txtValue }, txtValue);
        }

        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);
            // Focus and selection are done on Shown, not in the constructor, because the box can
            // only take focus once the form is visible.
            txtValue.Focus();
            txtValue.SelectAll();
        }

        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            // Enter and Esc are caught before the text box sees them; setting DialogResult on a
            // modal form closes it, and returning true marks the key as handled.
            if (keyData == Keys.Enter)
            {
                DialogResult = DialogResult.OK;
                return true;
            }
            if (keyData == Keys.Escape)
            {
                DialogResult = DialogResult.Cancel;
                return true;
            }
            return base.ProcessCmdKey(ref msg, keyData);
        }

        private void InitializeComponent()
        {
            lblCaption = new LabelPos();
            txtValue = new TextBoxPos();
            btnOk = new ButtonPos();
            btnCancel = new ButtonPos();
            SuspendLayout();

            lblCaption.AutoSize = true;
            lblCaption.BackColor = Color.Transparent;
            lblCaption.Font = new Font("宋体", 17F);
            lblCaption.Location = new Point(20, 62);

            txtValue.BorderStyle = BorderStyle.FixedSingle;
            txtValue.Font = new Font("宋体", 18F);
            txtValue.Location = new Point(20, 95);
            txtValue.Size = new Size(420, 35);
            txtValue.TabIndex = 0;

            btnCancel.BackgroundImage = Resources.button_b3b3b3;
            btnCancel.BackgroundImageLayout = ImageLayout.Stretch;
            btnCancel.FlatStyle = FlatStyle.Flat;
            btnCancel.FlatAppearance.BorderSize = 0;
            btnCancel.Font = new Font("宋体", 18F);
            btnCancel.Location = new Point(60, 155);
            btnCancel.Size = new Size(135, 45);
            btnCancel.Text = "取  消";
            btnCancel.DialogResult = DialogResult.Cancel;

            btnOk.BackgroundImage = Resources.button_23b659;
            btnOk.BackgroundImageLayout = ImageLayout.Stretch;
            btnOk.FlatStyle = FlatStyle.Flat;
            btnOk.FlatAppearance.BorderSize = 0;
            btnOk.Font = new Font("宋体", 18F);
            btnOk.Location = new Point(250, 155);
            btnOk.Size = new Size(150, 45);
            btnOk.Text = "确  定";
            btnOk.DialogResult = DialogResult.OK;

            BackColor = Color.White;
            ClientSize = new Size(460, 215);
            Controls.AddRange(new Control[] { lblCaption, txtValue, btnOk, btnCancel });
            AcceptButton = btnOk;
            CancelButton = btnCancel;
            ShowIcon = false;
            ShowInTaskbar = false;
            ShowTitle = true;
            StartPosition = FormStartPosition.CenterScreen;
            ResumeLayout(false);
        }
    }
}
