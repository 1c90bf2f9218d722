/*
 * Dialog that lists the VIP cards passed in and lets the user pick one. OK, or Enter through the
 * designer's KeyPreview, copies the hidden VipCard_ID of the current row into vipCardID and sets
 * DialogResult to OK.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Calmebex.PosUI.UIHelper;
using Calmebex.PosModel;

namespace Calmebex.PosUI
{
    public partial class VipCardFrm : Calmebex.PosSkin.SkinForm
    {
        public VipCardFrm(List<VipCardInfo> param)
        {
            InitializeComponent();

            this.dataGridViewPos1.AutoGenerateColumns = false;
            this.dataGridViewPos1.DataSource = param;
            UIHelper.UICtrl.InitOkCancelClickedBg(btnOk, btnCancel);
        }

        /// <summary>
        /// Stays -1 when the dialog is cancelled or the grid is empty.
        /// </summary>
        public int vipCardID = -1;

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            // With no rows, OK leaves vipCardID and DialogResult unchanged and the dialog open.
            if (this.dataGridViewPos1.RowCount == 0) return;
            this.vipCardID = Convert.ToInt32(this.dataGridViewPos1.CurrentRow.Cells["VipCard_ID"].Value);
            this.DialogResult = System.Windows.Forms.DialogResult.OK;
        }

        private void VipCardFrm_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return) this.btnOk_Click(sender, e);
            
        }

		private void VipCardFrm_Load(object sender, EventArgs e)
		{
            // Selects the first card so Enter works without a click.
            if (this.dataGridViewPos1.Rows.Count > 0)
            {
                this.dataGridViewPos1.Rows[0].Selected = true;
            }
		}

    }
}
