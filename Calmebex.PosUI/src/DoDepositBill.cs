/*
 * Opens the WinForms dialogs for deposit bills. A selector dialog is shown modally, and only when
 * it returns OK is the chosen bill stored in a shared static field and passed to the matching
 * goods dialog. Constructing an instance resets both static fields for every caller. The search
 * entry opens a query dialog with no selection step.
 */
using System.Windows.Forms;
using Calmebex.PosModel;

namespace Calmebex.PosUI
{
    public class DoDepositBill
    {
        /// <summary>
        /// Static, so it is shared across instances and overwritten by each confirmed selection.
        /// </summary>
        static BillIndex index;
        static DepositBillIndex depositIndex;
        public DoDepositBill()
        {
            index = new Calmebex.PosModel.BillIndex();
            depositIndex = new Calmebex.PosModel.DepositBillIndex();
        }

        public static void ShowDepositBill()
        {
            DepositBillSelector selector = new DepositBillSelector();
            DialogResult rs = selector.ShowDialog();
            if (rs == DialogResult.OK)
            {
                index = selector.selectedBill;
                ShowDepositGoods(index);
            }
        }

        /// <summary>
        /// The parameter hides the static field of the same name.
        /// </summary>
        public static void ShowDepositGoods(BillIndex index)
        {
            DepositGoods depositGoods = new DepositGoods(index);
            // Blocks until the dialog closes; its result is ignored.
            depositGoods.ShowDialog();
        }


        /// <summary>
        /// 订金提货
        /// </summary>
        public static void ShowPickUpBill()
        {
            PickUpSelector selector = new PickUpSelector();
            DialogResult rs = selector.ShowDialog();
            if (rs == DialogResult.OK)
            {
                // Runs only on OK, so a cancelled pick-up leaves the previous selection in place.
                depositIndex = selector.selectedBill;
                ShowPickUpGoods(depositIndex);
            }
        }

        public static void ShowPickUpGoods(DepositBillIndex index)
        {
            PickUpGoods pickUpGoods = new PickUpGoods(index);
            pickUpGoods.ShowDialog();
        }

        public static void ShowDepositSearch()
        {
            PickUpQuery query = new PickUpQuery();
            query.ShowDialog();
        }
    }
}
