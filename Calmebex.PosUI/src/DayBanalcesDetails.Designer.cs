using Calmebex.PosSkin;
using ZalneVio.Controls;
using ZalneVio.Controls.TouchScreenControl;
namespace Calmebex.PosUI
{
    public partial class DayBanalcesDetails : Calmebex.PosSkin.SkinForm
    {
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows窗体设计器生成的代码

        private System.Windows.Forms.DataGridViewTextBoxColumn vcardcode;
        private System.Windows.Forms.DataGridViewTextBoxColumn vbilldate;
        private System.Windows.Forms.DataGridViewTextBoxColumn vbilltime;
        private System.Windows.Forms.DataGridViewTextBoxColumn vcheckoutmoney;
        private System.Windows.Forms.DataGridViewTextBoxColumn vchargemoney;
        private System.Windows.Forms.DataGridViewTextBoxColumn vcashtotal;
        private System.Windows.Forms.DataGridViewTextBoxColumn vbanktotal;
        private System.Windows.Forms.DataGridViewTextBoxColumn vwxtotal;
        private System.Windows.Forms.DataGridViewTextBoxColumn vallinpaytotal;
        private System.Windows.Forms.DataGridViewTextBoxColumn valipaytotal;
        private System.Windows.Forms.DataGridViewTextBoxColumn vpremoney;
        private System.Windows.Forms.DataGridViewTextBoxColumn vprefrencemoney;
        private System.Windows.Forms.DataGridViewTextBoxColumn vchangemoney;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn1;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn2;
        private System.Windows.Forms.DataGridViewTextBoxColumn cbillcode;
        private System.Windows.Forms.DataGridViewTextBoxColumn cbilldate;
        private System.Windows.Forms.DataGridViewTextBoxColumn cbilltime;
        private System.Windows.Forms.DataGridViewTextBoxColumn couponmoney;
        private System.Windows.Forms.DataGridViewTextBoxColumn ccashtotal;
        private System.Windows.Forms.DataGridViewTextBoxColumn cbanktotal;
        private System.Windows.Forms.DataGridViewTextBoxColumn cwxtotal;
        private System.Windows.Forms.DataGridViewTextBoxColumn callinpaymoney;
        private System.Windows.Forms.DataGridViewTextBoxColumn calipaytotal;
        private System.Windows.Forms.DataGridViewTextBoxColumn cpremoney;
        private System.Windows.Forms.DataGridViewTextBoxColumn cprefrencemoney;
        private System.Windows.Forms.DataGridViewTextBoxColumn cchangemoney;
        private System.Windows.Forms.DataGridViewTextBoxColumn CustomPay1;
        private System.Windows.Forms.DataGridViewTextBoxColumn CustomPay2;
        private System.Windows.Forms.DataGridViewTextBoxColumn date;
        private System.Windows.Forms.DataGridViewTextBoxColumn Time;
        private System.Windows.Forms.DataGridViewTextBoxColumn billcode;
        private System.Windows.Forms.DataGridViewTextBoxColumn pName;
        private System.Windows.Forms.DataGridViewTextBoxColumn usercode;
        private System.Windows.Forms.DataGridViewTextBoxColumn Specification;
        private System.Windows.Forms.DataGridViewTextBoxColumn type;
        private System.Windows.Forms.DataGridViewTextBoxColumn unit;
        private System.Windows.Forms.DataGridViewTextBoxColumn retailprice;
        private System.Windows.Forms.DataGridViewTextBoxColumn discount;
        private System.Windows.Forms.DataGridViewTextBoxColumn price;
        private System.Windows.Forms.DataGridViewTextBoxColumn qty;
        private System.Windows.Forms.DataGridViewTextBoxColumn ptypeTotal;
        private System.Windows.Forms.DataGridViewTextBoxColumn efullname;
        private System.Windows.Forms.DataGridViewTextBoxColumn saleefullname;
        private System.Windows.Forms.DataGridViewTextBoxColumn saleeusercode;
        private System.Windows.Forms.DataGridViewTextBoxColumn PosNo;
        private System.Windows.Forms.DataGridViewTextBoxColumn BillDate;
        private System.Windows.Forms.DataGridViewTextBoxColumn BillTime;
        private System.Windows.Forms.DataGridViewTextBoxColumn total;
        private System.Windows.Forms.DataGridViewTextBoxColumn CashMoneyTotal;
        private System.Windows.Forms.DataGridViewTextBoxColumn bankTotal;
        private System.Windows.Forms.DataGridViewTextBoxColumn vipCodeTotal;
        private System.Windows.Forms.DataGridViewTextBoxColumn JFPay;
        private System.Windows.Forms.DataGridViewTextBoxColumn VipCodeNo;
        private System.Windows.Forms.DataGridViewTextBoxColumn preferencemoney;
        private System.Windows.Forms.DataGridViewTextBoxColumn ChangeMoneyTotal;
        private System.Windows.Forms.DataGridViewTextBoxColumn SaveInCzMoney;
        private System.Windows.Forms.DataGridViewTextBoxColumn dealbtype;
        private System.Windows.Forms.DataGridViewTextBoxColumn Alipay;
        private System.Windows.Forms.DataGridViewTextBoxColumn WxPay;
        private System.Windows.Forms.DataGridViewTextBoxColumn AllInpay;
        private System.Windows.Forms.DataGridViewTextBoxColumn Coupon;
        private System.Windows.Forms.DataGridViewTextBoxColumn salebilltype;
        private System.Windows.Forms.DataGridViewTextBoxColumn checke;
        private System.Windows.Forms.DataGridViewTextBoxColumn isuploadtext;
        private System.Windows.Forms.DataGridViewTextBoxColumn CustomPay1Money;
        private System.Windows.Forms.DataGridViewTextBoxColumn CustomPay2Money;


        private ZalneVio.Controls.PanelPos panelPos2;
        private ZalneVio.Controls.PanelPos panelPos6;
        private ZalneVio.Controls.CheckBoxPos ChkByBillTime;
        private ZalneVio.Controls.CheckBoxPos ChkByBuisnessDate;
        private ZalneVio.Controls.DateTimePickerPos EndDateOfDay; 
        private ZalneVio.Controls.LabelPos labelPos8;
        private ZalneVio.Controls.DateTimePickerPos DateOfDay; 
        private ZalneVio.Controls.TextBoxPos SaveInCzTotal;
        private ZalneVio.Controls.LabelPos labSaveInCzTotal;
        private ZalneVio.Controls.LabelPos labelPos17;
        private ZalneVio.Controls.TextBoxPos textBoxPos1;
        private ZalneVio.Controls.LabelPos LblGridCharge;
        private ZalneVio.Controls.PanelPos panelPos3;
        private ZalneVio.Controls.LabelPos labelPos7;
        private ZalneVio.Controls.LabelPos labelPos6;
        private ZalneVio.Controls.LabelPos labelPos5;
        private ZalneVio.Controls.LabelPos labelPos4;
        private ZalneVio.Controls.LabelPos labelPos3;
        private ZalneVio.Controls.LabelPos labelPos2;
        private ZalneVio.Controls.TextBoxPos SumVipCodeTotal;
        private ZalneVio.Controls.TextBoxPos txtSumQty;
        private ZalneVio.Controls.TextBoxPos SumBankTotal;
        private ZalneVio.Controls.TextBoxPos SumChangeMoney;
        private ZalneVio.Controls.TextBoxPos SumCashTotal;
        private ZalneVio.Controls.TextBoxPos sumTotalMoney;
        private ZalneVio.Controls.TextBoxPos sumPreferenceMoney;
        private ZalneVio.Controls.LabelPos labelPos9;
        private ZalneVio.Controls.TextBoxPos sumPtypeTotal;
        private ZalneVio.Controls.LabelPos labelPos10;
        private ZalneVio.Controls.LabelPos labelAlipay;
        private ZalneVio.Controls.TextBoxPos sumAlipayMoney;
        private ZalneVio.Controls.LabelPos labelWxPay;
        private ZalneVio.Controls.TextBoxPos sumWxpayMoney;
        private ZalneVio.Controls.TextBoxPos sumdealbtypetotal;
        private ZalneVio.Controls.LabelPos labelPos14;
        private ZalneVio.Controls.LabelPos labelPos15;
        private ZalneVio.Controls.PanelPos panelPos1;
        private ZalneVio.Controls.TouchScreenControl.TouchScreenButton btnQuery;
        private ZalneVio.Controls.ComboBoxPos comBoxsaleman;
        private ZalneVio.Controls.LabelPos labelPos13;
        private ZalneVio.Controls.TextBoxPos txtFullname;
        private ZalneVio.Controls.LabelPos labelPos12;
        private ZalneVio.Controls.TextBoxPos txtUsercode;
        private ZalneVio.Controls.LabelPos labelPos11;
        private ZalneVio.Controls.ComboBoxPos comBoxUser;
        private ZalneVio.Controls.LabelPos labelPos1;
        private ZalneVio.Controls.PanelPos panelPos4;
        private ZalneVio.Controls.PanelPos panelPos5;
        private ZalneVio.Controls.DataGridViewPos dgNo;
        private ZalneVio.Controls.LabelPos labGrid2;
        private ZalneVio.Controls.LabelPos labGrid1;
        private ZalneVio.Controls.LabelPos labelPos16;
        private ZalneVio.Controls.TouchScreenControl.TouchScreenButton btnCannel;
        private ZalneVio.Controls.TouchScreenControl.TouchScreenButton btnExport;
        private ZalneVio.Controls.DataGridViewPos GridCharge;
        private ZalneVio.Controls.DataGridViewPos GridCoupon;
        private ZalneVio.Controls.DataGridViewPos dataGridPtype;
        private ZalneVio.Controls.LabelPos labelPos18;
        private ZalneVio.Controls.TextBoxPos tbCZtotal;
        private ZalneVio.Controls.LabelPos labelPos19;
        private ZalneVio.Controls.LabelPos lblGridCoupon;
        private ZalneVio.Controls.LabelPos labelPos20;
        private ZalneVio.Controls.TextBoxPos sumCouponPayMoney;
        private ZalneVio.Controls.LabelPos labelPos21;
        private ZalneVio.Controls.TextBoxPos sumCouponOutMoney;
        private ZalneVio.Controls.LabelPos labelPos22;
        private ZalneVio.Controls.TextBoxPos sumTotalInMoney;
        private ZalneVio.Controls.LabelPos labelPos23;
        private ZalneVio.Controls.TextBoxPos sumJFPayMoney;
        private ZalneVio.Controls.LabelPos labelJFPay;
        private ZalneVio.Controls.LabelPos labelPos24;
        private ZalneVio.Controls.TextBoxPos sumAllInPayMoney;
        private ZalneVio.Controls.LabelPos lblCustomPay2;
        private ZalneVio.Controls.TextBoxPos sumCampusCardMoney;
        private ZalneVio.Controls.LabelPos lblCustomPay1;
        private ZalneVio.Controls.TextBoxPos sumOneCardMoney;

        #endregion

        private int userValue;
        private string pusercode;
        private string pfullname;
        private int saleuserValue;
    }
}
