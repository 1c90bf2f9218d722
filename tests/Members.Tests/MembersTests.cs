using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Calmebex.PosUI;
using Calmebex.PosUI.Coupon;
using Calmebex.PosUI.Vip;
using Sell.Tests;
using Xunit;
using ZalneVio.Controls;
using Timer = System.Windows.Forms.Timer;

namespace Members.Tests
{
    /// <summary>
    /// Member cards and coupons on the sale screen (issue 12) against the ERP stand-in: card 8001 金卡 (九折, 储值,
    /// 积分 1200, 100 分换 5 元), 8003 停用; coupon Q90-0001 九折券. 康师傅 6920152400012 4.50 (会员价 4.00),
    /// 农夫山泉 6921168509256 2.00, 水杯 6970000000070 15.00.
    /// </summary>
    public class MembersTests : SaleScreen, IClassFixture<SellFixture>
    {
        private const string Noodles = "6920152400012", Water = "6921168509256", Cup = "6970000000070";

        public MembersTests(SellFixture till)
        {
            // the download leaves the till offline; the next start's splash screen finds the server (联机)
            Calmebex.AppUtils.NetWork.SystemNetWorkStatus = Calmebex.Enums.NetWorkStatus.Success;
        }

        /// <summary>A function as the dispatcher runs it (its key or button).</summary>
        private void Run(string function)
        {
            typeof(RetailForm).GetMethod("RunFunction", BindingFlags.NonPublic | BindingFlags.Instance, null, new[] { typeof(string) }, null)
                .Invoke(retail, new object[] { function });
            Application.DoEvents();
        }

        private static void Call(object form, string handler)
        {
            form.GetType().GetMethod(handler, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(form, new object[] { form, EventArgs.Empty });
        }

        /// <summary>Every message box while the timer runs is confirmed (receipts, 保存成功 ...); texts kept.</summary>
        private static Timer ConfirmBoxes(List<string> texts)
        {
            Timer timer = new Timer { Interval = 50 };
            timer.Tick += (s, e) =>
            {
                MessageBoxForm.MessageForm box = Application.OpenForms.OfType<MessageBoxForm.MessageForm>().LastOrDefault(f => f.Visible);
                if (box == null || box.DialogResult == DialogResult.OK) return;
                texts.Add(box.label1.Text);
                box.DialogResult = DialogResult.OK;
            };
            timer.Start();
            return timer;
        }

        private static void AnswerCard(string code)
        {
            Answer<VipCardInput>(form =>
            {
                Field<TextBoxPos>(form, "txtVipCardCode").Text = code;
                Field<ButtonPos>(form, "btnOk").PerformClick();
            });
        }

        [Fact]
        public void VipCard_RepricesTheLines_StoppedCardIsRefused()
        {
            AnswerCard("8003");
            Run("InputVipCard");
            Assert.Equal("该会员卡已停用", Tip);

            Enter(Noodles);
            Enter(Water);
            AnswerBox(DialogResult.OK);     // 已有明细，录入会员卡后重新计算价格
            AnswerCard("8001");
            Run("InputVipCard");
            Assert.Equal(4.00m, Number(0, "price"));    // 会员价
            Assert.Equal(1.80m, Number(1, "price"));    // 卡类型九折
            Assert.Equal(5.80m, Due);
        }

        [Fact]
        public void DiscountCoupon_RepricesTheLines_SameCouponAgainIsRefused()
        {
            Enter(Cup);
            Answer<CouponInputForm>(form =>
            {
                Field<TextBoxPos>(form, "txtCouponCode").Text = "Q90-0001";
                Field<ButtonPos>(form, "btnOk").PerformClick();
            });
            Run("btnCouponInput");
            Assert.Equal(13.50m, Number(0, "price"));
            Assert.Equal(13.50m, Due);

            string refused = null;
            Answer<CouponInputForm>(form =>
            {
                Field<TextBoxPos>(form, "txtCouponCode").Text = "Q90-0001";
                Field<ButtonPos>(form, "btnOk").PerformClick();
                refused = Field<LabelPos>(form, "lblTip").Text;
                form.DialogResult = DialogResult.Cancel;
            });
            Run("btnCouponInput");
            Assert.Equal("该优惠券已录入！", refused);
            Assert.Equal(13.50m, Due);
        }

        [Fact]
        public void Recharge_RaisesTheCardBalanceOnTheServer()
        {
            string before = null, after = null;
            List<string> boxes = new List<string>();
            Timer confirm = ConfirmBoxes(boxes);
            Answer<VipCardManageForm>(form =>
            {
                Field<TextBoxPos>(form, "txtVipCardCode").Text = "8001";
                Field<ButtonPos>(form, "btnQuery").PerformClick();
                before = Field<LabelPos>(form, "lblCardInfo").Text;
                Answer<VipCardChargeForm>(charge =>
                {
                    Field<TextBoxPos>(charge, "txtChargeMoney").Text = "100";
                    Field<ButtonPos>(charge, "btnOk").PerformClick();
                });
                Field<ButtonPos>(form, "btnCharge").PerformClick();
                after = Field<LabelPos>(form, "lblCardInfo").Text;     // 充值后按卡标识重新查询
                form.DialogResult = DialogResult.Cancel;
            });
            Run("btnmanagevip");
            confirm.Dispose();
            Func<string, decimal> balance = info => decimal.Parse(info.Split(new[] { "储值余额：" }, StringSplitOptions.None)[1].Split(' ')[0]);
            Assert.Equal(balance(before) + 100m, balance(after));
            Assert.Contains(boxes, b => b.StartsWith("充值成功，卡余额："));
        }

        [Fact]
        public void CentToMoney_IsSavedAndListedByTheQuery()
        {
            List<string> boxes = new List<string>();
            Timer confirm = ConfirmBoxes(boxes);
            string billcode = null, money = null;
            Answer<VipCentToMoney>(form =>
            {
                Field<TextBoxPosTouch>(form, "txb_VipCardCode").Text = "8001";
                Call(form, "txb_VipCardCode_Leave");
                Field<TextBoxPosTouch>(form, "txb_ChangeCent").Text = "100";
                Call(form, "txb_ChangeCent_Leave");
                money = Field<TextBoxPosTouch>(form, "txb_ChangeMoney").Text;
                billcode = Field<TextBoxPosTouch>(form, "txb_billCode").Text;
                Call(form, "btnOk_Click");
            });
            Run("btnVipCentToMoney");
            Assert.Equal(5m, decimal.Parse(money));     // 100 分换 5 元
            Assert.Contains("保存成功", boxes);

            DataGridView bills = null;
            Answer<VipCentToMoneyQuery>(form =>
            {
                Field<TextBoxPos>(form, "txtVipCardCode").Text = "8001";
                Field<ButtonPos>(form, "btnQuery").PerformClick();
                bills = Field<DataGridViewPos>(form, "dgvBills");
                form.DialogResult = DialogResult.Cancel;
            });
            Run("btnVipCentToMoneyQuery");
            confirm.Dispose();
            DataGridViewRow row = bills.Rows.Cast<DataGridViewRow>().Single(r => (string)r.Cells["billcode"].Value == billcode);
            Assert.Equal("100", row.Cells["changecent"].Value);
            Assert.Equal(5m, decimal.Parse((string)row.Cells["changemoney"].Value));
        }
    }
}
