/*
 * Wraps a single static BillPrint instance that every member shares, including the instance
 * methods. It exposes cash drawer opening, the printer configuration form and customer-display
 * output. ScreenOut turns each ScreenType into the numeric code BillPrint expects: UnitPrice 1,
 * SumPrice 2, Receivables 3, GiveChange 4. Any other value writes only the debug line and sends
 * nothing.
 */
using Calmebex.Printer;

namespace Calmebex.PosUI.NewPrint.Print
{
    public class PrintUtils
    {
        public void OpenMoneyBox()
        {
            print.OpenCashBox();
        }
        public void OpenConfigForm()
        {
            print.ShowPosCfg();
        }

        static BillPrint print = new BillPrint();
        public static void ScreenOut(ScreenType type, string money)
        {
            System.Diagnostics.Debug.WriteLine("客显类型:" + type.ToString() + "金额:" + money);
            switch (type)
            {
                case ScreenType.UnitPrice:
                    print.ScreenOut(1, money);
                   
                    break;
                case ScreenType.SumPrice:
                    print.ScreenOut(2, money);
                    
                    break;
                case ScreenType.Receivables:
                    print.ScreenOut(3, money);
                    
                    break;
                case ScreenType.GiveChange:
                    print.ScreenOut(4, money);
                    
                    break;
                default:
                    break;

            }
        }


    }
}
